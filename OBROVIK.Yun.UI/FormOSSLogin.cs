using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OBROVIK.Common;
using OBROVIK.Yun.Aliyun;
using OBROVIK.Yun.Interfaces;

namespace OBROVIK.Yun.UI
{
    /// <summary>
    /// 登录OSS：用输入的AccessKey获取Bucket列表，成功后像系统设置一样保存
    /// </summary>
    public class FormOSSLogin : Form
    {
        private Label labelAccessKeyID;
        private Label labelAccessKeySecret;
        private TextBox textBoxAccessKeyId;
        private TextBox textBoxAccessKeySecret;
        private CheckBox checkBoxRecordPass;
        private ButtonEx buttonLogin;

        public FormOSSLogin()
        {
            InitializeComponent();
        }

        private void FormOSSLogin_Load(object sender, EventArgs e)
        {
            textBoxAccessKeyId.Text = FormMain.m_ini.GetSysAccessKeyId();
            checkBoxRecordPass.Checked = FormMain.m_ini.GetSysRecordPass() != "0";
        }

        private void buttonLogin_Click(object sender, EventArgs e)
        {
            string strAccessKeyId = textBoxAccessKeyId.Text.Trim();
            string strAccessKeySecret = textBoxAccessKeySecret.Text.Trim();
            if (strAccessKeyId.Length == 0 || strAccessKeySecret.Length == 0)
            {
                MessageBoxEx.Show(this, "请输入AccessKeyId和AccessKeySecret。", "星盾", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            buttonLogin.Enabled = false;
            Application.DoEvents();
            CYunAuthCfg cfg = new CYunAuthCfg();
            cfg.YunType = "oss";
            cfg.AccessKeyId = strAccessKeyId;
            cfg.AccessKeySecret = strAccessKeySecret;
            cfg.Endpoint = GlobalOSS.GetEndpointByBucket("");
            List<_BucketInfo> buckets = new List<_BucketInfo>();
            string strResult = Factory.GetSDK(cfg).ListAllBuckets(ref buckets);
            buttonLogin.Enabled = true;
            if (strResult.Length != 0)
            {
                MessageBoxEx.Show(this, "登录失败：" + strResult, "星盾", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            FormMain.m_ini.SetSysAccessKeyId(strAccessKeyId);
            FormMain.m_ini.SetSysAccessKeySecret(strAccessKeySecret);
            GlobalOSS.m_TempAccessKeySecret = strAccessKeySecret;
            if (checkBoxRecordPass.Checked)
            {
                FormMain.m_ini.SetSysRecordPass("1");
            }
            else
            {
                FormMain.m_ini.SetSysRecordPass("0");
                FormMain.m_ini.SetSysAccessKeySecret("");
            }
            FormMain.m_bLoginSucc = true;
            // 注销后主界面是隐藏的，由主界面的定时器重新显示
            FormMain.m_ini.SetSysFormState("1");
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.labelAccessKeyID = new System.Windows.Forms.Label();
            this.labelAccessKeySecret = new System.Windows.Forms.Label();
            this.textBoxAccessKeyId = new System.Windows.Forms.TextBox();
            this.textBoxAccessKeySecret = new System.Windows.Forms.TextBox();
            this.checkBoxRecordPass = new System.Windows.Forms.CheckBox();
            this.buttonLogin = new OBROVIK.Common.ButtonEx();
            this.SuspendLayout();
            // 
            // labelAccessKeyID
            // 
            this.labelAccessKeyID.AutoSize = true;
            this.labelAccessKeyID.Location = new System.Drawing.Point(20, 24);
            this.labelAccessKeyID.Name = "labelAccessKeyID";
            this.labelAccessKeyID.Text = "AccessKeyId：";
            // 
            // textBoxAccessKeyId
            // 
            this.textBoxAccessKeyId.Location = new System.Drawing.Point(130, 20);
            this.textBoxAccessKeyId.Name = "textBoxAccessKeyId";
            this.textBoxAccessKeyId.Size = new System.Drawing.Size(230, 21);
            this.textBoxAccessKeyId.TabIndex = 0;
            // 
            // labelAccessKeySecret
            // 
            this.labelAccessKeySecret.AutoSize = true;
            this.labelAccessKeySecret.Location = new System.Drawing.Point(20, 58);
            this.labelAccessKeySecret.Name = "labelAccessKeySecret";
            this.labelAccessKeySecret.Text = "AccessKeySecret：";
            // 
            // textBoxAccessKeySecret
            // 
            this.textBoxAccessKeySecret.Location = new System.Drawing.Point(130, 54);
            this.textBoxAccessKeySecret.Name = "textBoxAccessKeySecret";
            this.textBoxAccessKeySecret.PasswordChar = '*';
            this.textBoxAccessKeySecret.Size = new System.Drawing.Size(230, 21);
            this.textBoxAccessKeySecret.TabIndex = 1;
            // 
            // checkBoxRecordPass
            // 
            this.checkBoxRecordPass.AutoSize = true;
            this.checkBoxRecordPass.Location = new System.Drawing.Point(130, 88);
            this.checkBoxRecordPass.Name = "checkBoxRecordPass";
            this.checkBoxRecordPass.TabIndex = 2;
            this.checkBoxRecordPass.Text = "下次自动登录";
            // 
            // buttonLogin
            // 
            this.buttonLogin.Location = new System.Drawing.Point(285, 118);
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.Scheme = OBROVIK.Common.ButtonEx.Schemes.Blue;
            this.buttonLogin.Size = new System.Drawing.Size(75, 25);
            this.buttonLogin.TabIndex = 3;
            this.buttonLogin.Text = "登录";
            this.buttonLogin.Click += new System.EventHandler(this.buttonLogin_Click);
            // 
            // FormOSSLogin
            // 
            this.AcceptButton = this.buttonLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 160);
            this.Controls.Add(this.labelAccessKeyID);
            this.Controls.Add(this.textBoxAccessKeyId);
            this.Controls.Add(this.labelAccessKeySecret);
            this.Controls.Add(this.textBoxAccessKeySecret);
            this.Controls.Add(this.checkBoxRecordPass);
            this.Controls.Add(this.buttonLogin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOSSLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登录OSS - 星盾·云备份（阿里云版）";
            this.Load += new System.EventHandler(this.FormOSSLogin_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
