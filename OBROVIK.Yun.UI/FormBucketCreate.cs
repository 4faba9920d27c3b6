/*
 * In create mode, this dialog creates a bucket in the chosen region with the chosen ACL. In edit
 * mode it locks the name and region and sets only the ACL. The load handler fills the region list
 * from Config.m_EndpointServer, and in edit mode it selects the bucket's current ACL as read
 * through the SDK. The OK handler creates the bucket when needed, then applies the ACL, and closes
 * with DialogResult.OK only if both return an empty string.
 */
using System;
using System.Windows.Forms;
using OBROVIK.Common;
using OBROVIK.Yun.Aliyun;

namespace OBROVIK.Yun.UI
{
    /// <summary>
    /// 新建Bucket和修改Bucket共用：GlobalOSS.EditBucketName为空时新建，否则只能修改读写权限
    /// </summary>
    public class FormBucketCreate : Form
    {
        private Label labelBucketName;
        private Label labelArea;
        private Label labelAcl;
        private TextBox textBoxBucketName;
        private ComboBox comboBoxArea;
        private ComboBox comboBoxAcl;
        private ButtonEx buttonOK;

        public FormBucketCreate()
        {
            InitializeComponent();
        }

        private bool IsEdit()
        {
            return GlobalOSS.EditBucketName.Length != 0;
        }

        private void FormBucketCreate_Load(object sender, EventArgs e)
        {
            foreach (EndpointServer server in Config.m_EndpointServer)
            {
                comboBoxArea.Items.Add(server.areaName);
            }
            // Index 0 is "private". In edit mode it stays selected if no item matches the ACL the
            // SDK returns.
            comboBoxAcl.SelectedIndex = 0;
            if (!IsEdit())
            {
                Text = "新建Bucket";
                comboBoxArea.SelectedIndex = 0;
                return;
            }

            Text = "修改Bucket";
            textBoxBucketName.Text = GlobalOSS.EditBucketName;
            textBoxBucketName.Enabled = false;
            comboBoxArea.SelectedItem = Config.GetAreanameByEndpointKey(GlobalOSS.EditBucketEndpoint);
            comboBoxArea.Enabled = false;
            // GetBucketAcl返回去掉“-”的小写名称，如publicread
            string strAcl = Factory.GetSDK(GlobalOSS.EditBucketEndpoint).GetBucketAcl(GlobalOSS.EditBucketName);
            for (int i = 0; i < comboBoxAcl.Items.Count; i++)
            {
                // For example, "public-read" becomes "publicread" before it is compared with the
                // returned value.
                if (comboBoxAcl.Items[i].ToString().Replace("-", "") == strAcl)
                {
                    comboBoxAcl.SelectedIndex = i;
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string strBucket = textBoxBucketName.Text.Trim();
            if (strBucket.Length == 0)
            {
                MessageBoxEx.Show(this, "请输入Bucket名称。", "星盾", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string strRet = "";
            Interfaces.ISDK sdk;
            if (IsEdit())
            {
                sdk = Factory.GetSDK(GlobalOSS.EditBucketEndpoint);
            }
            else
            {
                sdk = Factory.GetSDK(Config.GetEndpointKeyByAreaname(comboBoxArea.Text));
                strRet = sdk.CreateBucket(strBucket);
            }
            // The ACL is set only after a successful create. If the create succeeds but the ACL
            // call fails, the bucket exists, the error is shown and the dialog stays open.
            if (strRet.Length == 0)
            {
                // The hyphenated item text, such as "public-read", is what gets passed to the SDK.
                strRet = sdk.SetBucketAcl(strBucket, comboBoxAcl.Text);
            }
            if (strRet.Length != 0)
            {
                MessageBoxEx.Show(this, strRet, "星盾", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.labelBucketName = new System.Windows.Forms.Label();
            this.labelArea = new System.Windows.Forms.Label();
            this.labelAcl = new System.Windows.Forms.Label();
            this.textBoxBucketName = new System.Windows.Forms.TextBox();
            this.comboBoxArea = new System.Windows.Forms.ComboBox();
            this.comboBoxAcl = new System.Windows.Forms.ComboBox();
            this.buttonOK = new OBROVIK.Common.ButtonEx();
            this.SuspendLayout();
            // 
            // labelBucketName
            // 
            this.labelBucketName.AutoSize = true;
            this.labelBucketName.Location = new System.Drawing.Point(20, 24);
            this.labelBucketName.Name = "labelBucketName";
            this.labelBucketName.Text = "Bucket名称：";
            // 
            // textBoxBucketName
            // 
            this.textBoxBucketName.Location = new System.Drawing.Point(110, 20);
            this.textBoxBucketName.Name = "textBoxBucketName";
            this.textBoxBucketName.Size = new System.Drawing.Size(220, 21);
            this.textBoxBucketName.TabIndex = 0;
            // 
            // labelArea
            // 
            this.labelArea.AutoSize = true;
            this.labelArea.Location = new System.Drawing.Point(20, 58);
            this.labelArea.Name = "labelArea";
            this.labelArea.Text = "所属地域：";
            // 
            // comboBoxArea
            // 
            this.comboBoxArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxArea.Location = new System.Drawing.Point(110, 54);
            this.comboBoxArea.Name = "comboBoxArea";
            this.comboBoxArea.Size = new System.Drawing.Size(220, 20);
            this.comboBoxArea.TabIndex = 1;
            // 
            // labelAcl
            // 
            this.labelAcl.AutoSize = true;
            this.labelAcl.Location = new System.Drawing.Point(20, 92);
            this.labelAcl.Name = "labelAcl";
            this.labelAcl.Text = "读写权限：";
            // 
            // comboBoxAcl
            // 
            this.comboBoxAcl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAcl.Items.AddRange(new object[] { "private", "public-read", "public-read-write" });
            this.comboBoxAcl.Location = new System.Drawing.Point(110, 88);
            this.comboBoxAcl.Name = "comboBoxAcl";
            this.comboBoxAcl.Size = new System.Drawing.Size(220, 20);
            this.comboBoxAcl.TabIndex = 2;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(255, 124);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Scheme = OBROVIK.Common.ButtonEx.Schemes.Blue;
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "确定";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // FormBucketCreate
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 166);
            this.Controls.Add(this.labelBucketName);
            this.Controls.Add(this.textBoxBucketName);
            this.Controls.Add(this.labelArea);
            this.Controls.Add(this.comboBoxArea);
            this.Controls.Add(this.labelAcl);
            this.Controls.Add(this.comboBoxAcl);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBucketCreate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.FormBucketCreate_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
