/*
 * Confirmation dialog for deleting the bucket named in GlobalOSS.EditBucketName. DeleteBucketEx
 * runs on the UI thread while the dialog waits. The dialog closes with OK only if it returns an
 * empty string.
 */
using System;
using System.Windows.Forms;
using OBROVIK.Common;
using OBROVIK.Yun.Aliyun;

namespace OBROVIK.Yun.UI
{
    /// <summary>
    /// 删除Bucket：确认后连同其中的所有对象一起删除
    /// </summary>
    public class FormBucketDelete : Form
    {
        private Label labelNote;
        private ButtonEx buttonOK;
        private ButtonEx buttonCancel;

        public FormBucketDelete()
        {
            InitializeComponent();
            labelNote.Text = "确定要删除Bucket：" + GlobalOSS.EditBucketName + " 吗？\n\n其中的所有文件都将被删除，且不可恢复！";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            buttonOK.Enabled = false;
            labelNote.Text = "正在删除Bucket：" + GlobalOSS.EditBucketName + " ...";
            // Lets the status label repaint before the blocking delete call.
            Application.DoEvents();
            string strRet = Factory.GetSDK(GlobalOSS.EditBucketEndpoint).DeleteBucketEx(GlobalOSS.EditBucketName);
            buttonOK.Enabled = true;
            // On failure the dialog stays open, so the user can try again or cancel.
            if (strRet.Length != 0)
            {
                labelNote.Text = "删除Bucket失败。";
                MessageBoxEx.Show(this, strRet, "星盾", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.labelNote = new System.Windows.Forms.Label();
            this.buttonOK = new OBROVIK.Common.ButtonEx();
            this.buttonCancel = new OBROVIK.Common.ButtonEx();
            this.SuspendLayout();
            // 
            // labelNote
            // 
            this.labelNote.Location = new System.Drawing.Point(20, 20);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(320, 60);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(184, 92);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Scheme = OBROVIK.Common.ButtonEx.Schemes.Blue;
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "删除";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(265, 92);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Scheme = OBROVIK.Common.ButtonEx.Schemes.Blue;
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "取消";
            // 
            // FormBucketDelete
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(360, 132);
            this.Controls.Add(this.labelNote);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBucketDelete";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "删除Bucket";
            this.ResumeLayout(false);
        }
    }
}
