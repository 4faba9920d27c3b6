/*
 * Asks for a folder name. On OK it stores the trimmed name in FormMain.m_NewFolder and closes with
 * DialogResult.OK. An empty name shows an error and keeps the dialog open.
 */
using System;
using System.Windows.Forms;
using OBROVIK.Common;

namespace OBROVIK.Yun.UI
{
    /// <summary>
    /// 新建目录：输入目录名，交给文件列表创建
    /// </summary>
    public class FormFolderCreate : Form
    {
        private Label labelFolderName;
        private TextBox textBoxFolderName;
        private ButtonEx buttonOK;

        public FormFolderCreate()
        {
            InitializeComponent();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string strFolder = textBoxFolderName.Text.Trim();
            if (strFolder.Length == 0)
            {
                MessageBoxEx.Show(this, "请输入目录名称。", "星盾", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The name is passed back through this static field, not through a property of the
            // form.
            FormMain.m_NewFolder = strFolder;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.labelFolderName = new System.Windows.Forms.Label();
            this.textBoxFolderName = new System.Windows.Forms.TextBox();
            this.buttonOK = new OBROVIK.Common.ButtonEx();
            this.SuspendLayout();
            // 
            // labelFolderName
            // 
            this.labelFolderName.AutoSize = true;
            this.labelFolderName.Location = new System.Drawing.Point(20, 24);
            this.labelFolderName.Name = "labelFolderName";
            this.labelFolderName.Text = "目录名称：";
            // 
            // textBoxFolderName
            // 
            this.textBoxFolderName.Location = new System.Drawing.Point(90, 20);
            this.textBoxFolderName.Name = "textBoxFolderName";
            this.textBoxFolderName.Size = new System.Drawing.Size(220, 21);
            this.textBoxFolderName.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(235, 56);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Scheme = OBROVIK.Common.ButtonEx.Schemes.Blue;
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "确定";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // FormFolderCreate
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 96);
            this.Controls.Add(this.labelFolderName);
            this.Controls.Add(this.textBoxFolderName);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFolderCreate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新建目录";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
