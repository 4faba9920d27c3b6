namespace OBROVIK.Yun.UI
{
    partial class FormAboutUs
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAboutUs));
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelSoftName = new System.Windows.Forms.Label();
            this.labelSoftVersion = new System.Windows.Forms.Label();
            this.labelSoftFunction = new System.Windows.Forms.Label();
            this.labelAdv = new System.Windows.Forms.Label();
            this.buttonOK = new OBROVIK.Common.ButtonEx();
            this.linkLabelDaiwei = new System.Windows.Forms.LinkLabel();
            this.linkLabelService = new System.Windows.Forms.LinkLabel();
            this.linkLabelSoft = new System.Windows.Forms.LinkLabel();
            this.linkLabelHost = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClose.ForeColor = System.Drawing.Color.Gray;
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.Location = new System.Drawing.Point(436, 7);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(22, 21);
            this.buttonClose.TabIndex = 9;
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelSoftName
            // 
            this.labelSoftName.AutoSize = true;
            this.labelSoftName.BackColor = System.Drawing.Color.Transparent;
            this.labelSoftName.Location = new System.Drawing.Point(209, 77);
            this.labelSoftName.Name = "labelSoftName";
            this.labelSoftName.Size = new System.Drawing.Size(209, 12);
            this.labelSoftName.TabIndex = 0;
            this.labelSoftName.Text = "软件名：星盾·云备份（阿里云版）";
            this.labelSoftName.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormAboutUs_MouseMove);
            // 
            // labelSoftVersion
            // 
            this.labelSoftVersion.AutoSize = true;
            this.labelSoftVersion.BackColor = System.Drawing.Color.Transparent;
            this.labelSoftVersion.Location = new System.Drawing.Point(209, 113);
            this.labelSoftVersion.Name = "labelSoftVersion";
            this.labelSoftVersion.Size = new System.Drawing.Size(89, 12);
            this.labelSoftVersion.TabIndex = 1;
            this.labelSoftVersion.Text = "版本号：V1.0.0";
            this.labelSoftVersion.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormAboutUs_MouseMove);
            // 
            // labelSoftFunction
            // 
            this.labelSoftFunction.BackColor = System.Drawing.Color.Transparent;
            this.labelSoftFunction.Location = new System.Drawing.Point(209, 151);
            this.labelSoftFunction.Name = "labelSoftFunction";
            this.labelSoftFunction.Size = new System.Drawing.Size(232, 35);
            this.labelSoftFunction.TabIndex = 2;
            this.labelSoftFunction.Text = "软件功能：快捷备份数据到阿里云OSS，支持断点续传，支持多线程传输。";
            this.labelSoftFunction.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormAboutUs_MouseMove);
            // 
            // labelAdv
            // 
            this.labelAdv.AutoSize = true;
            this.labelAdv.BackColor = System.Drawing.Color.Transparent;
            this.labelAdv.ForeColor = System.Drawing.Color.Blue;
            this.labelAdv.Location = new System.Drawing.Point(209, 208);
            this.labelAdv.Name = "labelAdv";
            this.labelAdv.Size = new System.Drawing.Size(137, 12);
            this.labelAdv.TabIndex = 3;
            this.labelAdv.Text = "星盾，服务器安全专家";
            this.labelAdv.Click += new System.EventHandler(this.labelAdv_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.Color.FromArgb(0, 212, 208, 200);
            this.buttonOK.DefaultScheme = true;
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonOK.Hint = "";
            this.buttonOK.Location = new System.Drawing.Point(211, 243);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Scheme = default(OBROVIK.Common.ButtonEx.Schemes);
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "关闭";
            this.buttonOK.Visible = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // linkLabelDaiwei
            // 
            this.linkLabelDaiwei.AutoSize = true;
            this.linkLabelDaiwei.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelDaiwei.Location = new System.Drawing.Point(39, 292);
            this.linkLabelDaiwei.Name = "linkLabelDaiwei";
            this.linkLabelDaiwei.Size = new System.Drawing.Size(53, 12);
            this.linkLabelDaiwei.TabIndex = 5;
            this.linkLabelDaiwei.TabStop = true;
            this.linkLabelDaiwei.Text = "安全防护";
            this.linkLabelDaiwei.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDaiwei_LinkClicked);
            // 
            // linkLabelService
            // 
            this.linkLabelService.AutoSize = true;
            this.linkLabelService.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelService.Location = new System.Drawing.Point(143, 292);
            this.linkLabelService.Name = "linkLabelService";
            this.linkLabelService.Size = new System.Drawing.Size(53, 12);
            this.linkLabelService.TabIndex = 6;
            this.linkLabelService.TabStop = true;
            this.linkLabelService.Text = "技术服务";
            this.linkLabelService.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelService_LinkClicked);
            // 
            // linkLabelSoft
            // 
            this.linkLabelSoft.AutoSize = true;
            this.linkLabelSoft.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelSoft.Location = new System.Drawing.Point(252, 292);
            this.linkLabelSoft.Name = "linkLabelSoft";
            this.linkLabelSoft.Size = new System.Drawing.Size(53, 12);
            this.linkLabelSoft.TabIndex = 7;
            this.linkLabelSoft.TabStop = true;
            this.linkLabelSoft.Text = "软件大全";
            this.linkLabelSoft.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSoft_LinkClicked);
            // 
            // linkLabelHost
            // 
            this.linkLabelHost.AutoSize = true;
            this.linkLabelHost.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelHost.Location = new System.Drawing.Point(356, 292);
            this.linkLabelHost.Name = "linkLabelHost";
            this.linkLabelHost.Size = new System.Drawing.Size(53, 12);
            this.linkLabelHost.TabIndex = 8;
            this.linkLabelHost.TabStop = true;
            this.linkLabelHost.Text = "主机大师";
            this.linkLabelHost.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelHost_LinkClicked);
            // 
            // FormAboutUs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(470, 319);
            this.Controls.Add(this.linkLabelHost);
            this.Controls.Add(this.linkLabelSoft);
            this.Controls.Add(this.linkLabelService);
            this.Controls.Add(this.linkLabelDaiwei);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelAdv);
            this.Controls.Add(this.labelSoftFunction);
            this.Controls.Add(this.labelSoftVersion);
            this.Controls.Add(this.labelSoftName);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormAboutUs";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormAboutUs";
            this.Load += new System.EventHandler(this.FormAboutUs_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormAboutUs_MouseMove);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelSoftName;
        private System.Windows.Forms.Label labelSoftVersion;
        private System.Windows.Forms.Label labelSoftFunction;
        private System.Windows.Forms.Label labelAdv;
        private OBROVIK.Common.ButtonEx buttonOK;
        private System.Windows.Forms.LinkLabel linkLabelDaiwei;
        private System.Windows.Forms.LinkLabel linkLabelService;
        private System.Windows.Forms.LinkLabel linkLabelSoft;
        private System.Windows.Forms.LinkLabel linkLabelHost;
    }
}
