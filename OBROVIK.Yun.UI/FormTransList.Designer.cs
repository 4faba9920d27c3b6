namespace OBROVIK.Yun.UI
{
    partial class FormTransList
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTransList));
            this.HeadPanel = new System.Windows.Forms.Panel();
            this.buttonTransWait = new OBROVIK.Common.ButtonEx();
            this.buttonClose = new System.Windows.Forms.Button();
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.buttonFailed = new OBROVIK.Common.ButtonEx();
            this.buttonSucced = new OBROVIK.Common.ButtonEx();
            this.buttonTransing = new OBROVIK.Common.ButtonEx();
            this.buttonRefresh = new OBROVIK.Common.ButtonEx();
            this.textBoxKey = new System.Windows.Forms.TextBox();
            this.BodyPanel = new System.Windows.Forms.Panel();
            this.timerCycle = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.HeadPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeadPanel
            // 
            this.HeadPanel.Controls.Add(this.buttonTransWait);
            this.HeadPanel.Controls.Add(this.buttonClose);
            this.HeadPanel.Controls.Add(this.dateTimePicker);
            this.HeadPanel.Controls.Add(this.buttonFailed);
            this.HeadPanel.Controls.Add(this.buttonSucced);
            this.HeadPanel.Controls.Add(this.buttonTransing);
            this.HeadPanel.Controls.Add(this.buttonRefresh);
            this.HeadPanel.Controls.Add(this.textBoxKey);
            this.HeadPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeadPanel.Location = new System.Drawing.Point(0, 0);
            this.HeadPanel.Name = "HeadPanel";
            this.HeadPanel.Size = new System.Drawing.Size(929, 42);
            this.HeadPanel.TabIndex = 1;
            this.HeadPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.HeadPanel_Paint);
            // 
            // buttonTransWait
            // 
            this.buttonTransWait.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.buttonTransWait.DefaultScheme = true;
            this.buttonTransWait.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonTransWait.Hint = "";
            this.buttonTransWait.Location = new System.Drawing.Point(126, 10);
            this.buttonTransWait.Name = "buttonTransWait";
            this.buttonTransWait.Scheme = OBROVIK.Common.ButtonEx.Schemes.Blue;
            this.buttonTransWait.Size = new System.Drawing.Size(116, 25);
            this.buttonTransWait.TabIndex = 1;
            this.buttonTransWait.Text = "待传输(0)";
            this.buttonTransWait.Click += new System.EventHandler(this.buttonTransWait_Click_1);
            // 
            // buttonClose
            // 
            this.buttonClose.FlatAppearance.BorderSize = 0;
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.Location = new System.Drawing.Point(894, 9);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(27, 25);
            this.buttonClose.TabIndex = 23;
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Visible = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.CustomFormat = "yyyy-MM-dd";
            this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker.Location = new System.Drawing.Point(500, 13);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.Size = new System.Drawing.Size(85, 21);
            this.dateTimePicker.TabIndex = 4;
            this.dateTimePicker.ValueChanged += new System.EventHandler(this.dateTimePicker_ValueChanged);
            // 
            // buttonFailed
            // 
            this.buttonFailed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.buttonFailed.DefaultScheme = true;
            this.buttonFailed.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonFailed.Hint = "";
            this.buttonFailed.Location = new System.Drawing.Point(375, 10);
            this.buttonFailed.Name = "buttonFailed";
            this.buttonFailed.Scheme = OBROVIK.Common.ButtonEx.Schemes.Blue;
            this.buttonFailed.Size = new System.Drawing.Size(116, 25);
            this.buttonFailed.TabIndex = 3;
            this.buttonFailed.Text = "已失败";
            this.buttonFailed.Click += new System.EventHandler(this.buttonFailed_Click);
            // 
            // buttonSucced
            // 
            this.buttonSucced.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.buttonSucced.DefaultScheme = true;
            this.buttonSucced.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonSucced.Hint = "";
            this.buttonSucced.Location = new System.Drawing.Point(251, 10);
            this.buttonSucced.Name = "buttonSucced";
            this.buttonSucced.Scheme = OBROVIK.Common.ButtonEx.Schemes.Blue;
            this.buttonSucced.Size = new System.Drawing.Size(116, 25);
            this.buttonSucced.TabIndex = 2;
            this.buttonSucced.Text = "已完成";
            this.buttonSucced.Click += new System.EventHandler(this.buttonSucced_Click);
            // 
            // buttonTransing
            // 
            this.buttonTransing.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.buttonTransing.DefaultScheme = true;
            this.buttonTransing.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonTransing.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonTransing.Hint = "";
            this.buttonTransing.Location = new System.Drawing.Point(1, 10);
            this.buttonTransing.Name = "buttonTransing";
            this.buttonTransing.Scheme = OBROVIK.Common.ButtonEx.Schemes.Blue;
            this.buttonTransing.Size = new System.Drawing.Size(116, 25);
            this.buttonTransing.TabIndex = 0;
            this.buttonTransing.Text = "传输中(0)";
            this.buttonTransing.Click += new System.EventHandler(this.buttonTransing_Click);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.buttonRefresh.DefaultScheme = true;
            this.buttonRefresh.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonRefresh.Hint = "";
            this.buttonRefresh.Location = new System.Drawing.Point(743, 12);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Scheme = OBROVIK.Common.ButtonEx.Schemes.Blue;
            this.buttonRefresh.Size = new System.Drawing.Size(45, 22);
            this.buttonRefresh.TabIndex = 6;
            this.buttonRefresh.Text = "搜索";
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // textBoxKey
            // 
            this.textBoxKey.Location = new System.Drawing.Point(592, 13);
            this.textBoxKey.Name = "textBoxKey";
            this.textBoxKey.Size = new System.Drawing.Size(144, 21);
            this.textBoxKey.TabIndex = 5;
            // 
            // BodyPanel
            // 
            this.BodyPanel.Location = new System.Drawing.Point(0, 48);
            this.BodyPanel.Name = "BodyPanel";
            this.BodyPanel.Size = new System.Drawing.Size(869, 515);
            this.BodyPanel.TabIndex = 3;
            this.BodyPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.BodyPanel_Paint);
            // 
            // timerCycle
            // 
            this.timerCycle.Interval = 1000;
            this.timerCycle.Tick += new System.EventHandler(this.timerCycle_Tick);
            // 
            // FormTransList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(929, 599);
            this.Controls.Add(this.BodyPanel);
            this.Controls.Add(this.HeadPanel);
            this.Name = "FormTransList";
            this.Text = "FormTransList";
            this.Load += new System.EventHandler(this.FormTransList_Load);
            this.Resize += new System.EventHandler(this.FormTransList_Resize);
            this.HeadPanel.ResumeLayout(false);
            this.HeadPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel HeadPanel;
        private OBROVIK.Common.ButtonEx buttonRefresh;
        public System.Windows.Forms.DateTimePicker dateTimePicker;
        public OBROVIK.Common.ButtonEx buttonFailed;
        public OBROVIK.Common.ButtonEx buttonSucced;
        public OBROVIK.Common.ButtonEx buttonTransing;
        private System.Windows.Forms.Panel BodyPanel;
        private System.Windows.Forms.Timer timerCycle;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button buttonClose;
        public OBROVIK.Common.ButtonEx buttonTransWait;
        public System.Windows.Forms.TextBox textBoxKey;
    }
}
