namespace OBROVIK.Yun.UI
{
    partial class FormMain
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.StatusPanel = new System.Windows.Forms.Panel();
            this.buttonTest = new System.Windows.Forms.Button();
            this.labelUpdateCheck = new System.Windows.Forms.Label();
            this.labelHelp = new System.Windows.Forms.Label();
            this.labelSuggest = new System.Windows.Forms.Label();
            this.labelSpeed = new System.Windows.Forms.Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.labelTransCount = new System.Windows.Forms.Label();
            this.MainPanel = new System.Windows.Forms.Panel();
            this.timerTrans = new System.Windows.Forms.Timer(this.components);
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStripNotify = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.显示主窗口ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.退出QToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListNotify = new System.Windows.Forms.ImageList(this.components);
            this.timerNotifyIcon = new System.Windows.Forms.Timer(this.components);
            this.timerShowForm = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStripBucket = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新建BucketToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改BucketToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除BucketToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.刷新ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HeadPanel = new System.Windows.Forms.Panel();
            this.buttonLogout = new System.Windows.Forms.Button();
            this.pictureBoxObrovikAdv = new System.Windows.Forms.PictureBox();
            this.linkLabelAdv = new System.Windows.Forms.LinkLabel();
            this.buttonFileList = new System.Windows.Forms.Button();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.pictureBoxTitle = new System.Windows.Forms.PictureBox();
            this.pictureBoxIconEmpty = new System.Windows.Forms.PictureBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonRestore = new System.Windows.Forms.Button();
            this.buttonMax = new System.Windows.Forms.Button();
            this.buttonMin = new System.Windows.Forms.Button();
            this.buttonMyOSS = new System.Windows.Forms.Button();
            this.buttonSysSet = new System.Windows.Forms.Button();
            this.buttonTransList = new System.Windows.Forms.Button();
            this.timerAdv = new System.Windows.Forms.Timer(this.components);
            this.pictureBoxIconShow = new System.Windows.Forms.PictureBox();
            this.StatusPanel.SuspendLayout();
            this.contextMenuStripNotify.SuspendLayout();
            this.contextMenuStripBucket.SuspendLayout();
            this.HeadPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxObrovikAdv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTitle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIconEmpty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIconShow)).BeginInit();
            this.SuspendLayout();
            // 
            // StatusPanel
            // 
            this.StatusPanel.BackColor = System.Drawing.Color.Transparent;
            this.StatusPanel.Controls.Add(this.buttonTest);
            this.StatusPanel.Controls.Add(this.labelUpdateCheck);
            this.StatusPanel.Controls.Add(this.labelHelp);
            this.StatusPanel.Controls.Add(this.labelSuggest);
            this.StatusPanel.Controls.Add(this.labelSpeed);
            this.StatusPanel.Controls.Add(this.labelStatus);
            this.StatusPanel.Controls.Add(this.labelTransCount);
            this.StatusPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.StatusPanel.Location = new System.Drawing.Point(0, 660);
            this.StatusPanel.Margin = new System.Windows.Forms.Padding(6, 3, 6, 6);
            this.StatusPanel.Name = "StatusPanel";
            this.StatusPanel.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.StatusPanel.Size = new System.Drawing.Size(958, 37);
            this.StatusPanel.TabIndex = 4;
            this.StatusPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.StatusPanel_Paint);
            this.StatusPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.StatusPanel_MouseDown);
            this.StatusPanel.Resize += new System.EventHandler(this.StatusPanel_Resize);
            // 
            // buttonTest
            // 
            this.buttonTest.Location = new System.Drawing.Point(647, 6);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(75, 23);
            this.buttonTest.TabIndex = 8;
            this.buttonTest.Text = "测试";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Visible = false;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // labelUpdateCheck
            // 
            this.labelUpdateCheck.AutoSize = true;
            this.labelUpdateCheck.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelUpdateCheck.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelUpdateCheck.ForeColor = System.Drawing.Color.Gray;
            this.labelUpdateCheck.Location = new System.Drawing.Point(876, 13);
            this.labelUpdateCheck.Name = "labelUpdateCheck";
            this.labelUpdateCheck.Size = new System.Drawing.Size(53, 12);
            this.labelUpdateCheck.TabIndex = 4;
            this.labelUpdateCheck.Text = "升级检查";
            this.labelUpdateCheck.Click += new System.EventHandler(this.labelUpdateCheck_Click);
            // 
            // labelHelp
            // 
            this.labelHelp.AutoSize = true;
            this.labelHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelHelp.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelHelp.ForeColor = System.Drawing.Color.Gray;
            this.labelHelp.Location = new System.Drawing.Point(806, 13);
            this.labelHelp.Name = "labelHelp";
            this.labelHelp.Size = new System.Drawing.Size(53, 12);
            this.labelHelp.TabIndex = 3;
            this.labelHelp.Text = "帮助文档";
            this.labelHelp.Click += new System.EventHandler(this.labelHelp_Click);
            // 
            // labelSuggest
            // 
            this.labelSuggest.AutoSize = true;
            this.labelSuggest.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelSuggest.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelSuggest.ForeColor = System.Drawing.Color.Gray;
            this.labelSuggest.Location = new System.Drawing.Point(734, 13);
            this.labelSuggest.Name = "labelSuggest";
            this.labelSuggest.Size = new System.Drawing.Size(53, 12);
            this.labelSuggest.TabIndex = 2;
            this.labelSuggest.Text = "意见反馈";
            this.labelSuggest.Click += new System.EventHandler(this.labelSuggest_Click);
            // 
            // labelSpeed
            // 
            this.labelSpeed.AutoSize = true;
            this.labelSpeed.Location = new System.Drawing.Point(437, 13);
            this.labelSpeed.Name = "labelSpeed";
            this.labelSpeed.Size = new System.Drawing.Size(71, 12);
            this.labelSpeed.TabIndex = 1;
            this.labelSpeed.Text = "传输速度：-";
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(8, 13);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(167, 12);
            this.labelStatus.TabIndex = 0;
            this.labelStatus.Text = "欢迎使用 星盾·云备份系统";
            this.labelStatus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.StatusPanel_MouseDown);
            // 
            // labelTransCount
            // 
            this.labelTransCount.AutoSize = true;
            this.labelTransCount.BackColor = System.Drawing.Color.Transparent;
            this.labelTransCount.Location = new System.Drawing.Point(332, 13);
            this.labelTransCount.Name = "labelTransCount";
            this.labelTransCount.Size = new System.Drawing.Size(71, 12);
            this.labelTransCount.TabIndex = 7;
            this.labelTransCount.Text = "待传文件：0";
            this.labelTransCount.Visible = false;
            // 
            // MainPanel
            // 
            this.MainPanel.BackColor = System.Drawing.Color.Transparent;
            this.MainPanel.Location = new System.Drawing.Point(4, 131);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Padding = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.MainPanel.Size = new System.Drawing.Size(147, 501);
            this.MainPanel.TabIndex = 5;
            this.MainPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.MainPanel_Paint);
            // 
            // timerTrans
            // 
            this.timerTrans.Tick += new System.EventHandler(this.timerTrans_Tick);
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.contextMenuStripNotify;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "星盾·云备份（阿里云版）";
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            // 
            // contextMenuStripNotify
            // 
            this.contextMenuStripNotify.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.显示主窗口ToolStripMenuItem,
            this.退出QToolStripMenuItem});
            this.contextMenuStripNotify.Name = "contextMenuStripNotify";
            this.contextMenuStripNotify.Size = new System.Drawing.Size(131, 48);
            // 
            // 显示主窗口ToolStripMenuItem
            // 
            this.显示主窗口ToolStripMenuItem.Name = "显示主窗口ToolStripMenuItem";
            this.显示主窗口ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.显示主窗口ToolStripMenuItem.Text = "显示主窗口";
            this.显示主窗口ToolStripMenuItem.Click += new System.EventHandler(this.显示主窗口ToolStripMenuItem_Click);
            // 
            // 退出QToolStripMenuItem
            // 
            this.退出QToolStripMenuItem.Name = "退出QToolStripMenuItem";
            this.退出QToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.退出QToolStripMenuItem.Text = "退出(&Q)";
            this.退出QToolStripMenuItem.Click += new System.EventHandler(this.退出QToolStripMenuItem_Click);
            // 
            // imageListNotify
            // 
            this.imageListNotify.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListNotify.ImageStream")));
            this.imageListNotify.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListNotify.Images.SetKeyName(0, "normal.ico");
            this.imageListNotify.Images.SetKeyName(1, "up_1.ico");
            this.imageListNotify.Images.SetKeyName(2, "up_2.ico");
            this.imageListNotify.Images.SetKeyName(3, "up_3.ico");
            this.imageListNotify.Images.SetKeyName(4, "down_1.ico");
            this.imageListNotify.Images.SetKeyName(5, "down_2.ico");
            this.imageListNotify.Images.SetKeyName(6, "down_3.ico");
            this.imageListNotify.Images.SetKeyName(7, "del_1.ico");
            this.imageListNotify.Images.SetKeyName(8, "del_2.ico");
            // 
            // timerNotifyIcon
            // 
            this.timerNotifyIcon.Interval = 500;
            this.timerNotifyIcon.Tick += new System.EventHandler(this.timerNotifyIcon_Tick);
            // 
            // timerShowForm
            // 
            this.timerShowForm.Interval = 1000;
            this.timerShowForm.Tick += new System.EventHandler(this.timerShowForm_Tick);
            // 
            // contextMenuStripBucket
            // 
            this.contextMenuStripBucket.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新建BucketToolStripMenuItem,
            this.修改BucketToolStripMenuItem,
            this.删除BucketToolStripMenuItem,
            this.toolStripMenuItem1,
            this.刷新ToolStripMenuItem});
            this.contextMenuStripBucket.Name = "contextMenuStripBucket";
            this.contextMenuStripBucket.Size = new System.Drawing.Size(131, 98);
            // 
            // 新建BucketToolStripMenuItem
            // 
            this.新建BucketToolStripMenuItem.Name = "新建BucketToolStripMenuItem";
            this.新建BucketToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.新建BucketToolStripMenuItem.Text = "新建Bucket";
            // 
            // 修改BucketToolStripMenuItem
            // 
            this.修改BucketToolStripMenuItem.Name = "修改BucketToolStripMenuItem";
            this.修改BucketToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.修改BucketToolStripMenuItem.Text = "修改Bucket";
            // 
            // 删除BucketToolStripMenuItem
            // 
            this.删除BucketToolStripMenuItem.Name = "删除BucketToolStripMenuItem";
            this.删除BucketToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.删除BucketToolStripMenuItem.Text = "删除Bucket";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(127, 6);
            // 
            // 刷新ToolStripMenuItem
            // 
            this.刷新ToolStripMenuItem.Name = "刷新ToolStripMenuItem";
            this.刷新ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.刷新ToolStripMenuItem.Text = "刷新";
            // 
            // HeadPanel
            // 
            this.HeadPanel.BackColor = System.Drawing.Color.Transparent;
            this.HeadPanel.Controls.Add(this.buttonLogout);
            this.HeadPanel.Controls.Add(this.pictureBoxObrovikAdv);
            this.HeadPanel.Controls.Add(this.linkLabelAdv);
            this.HeadPanel.Controls.Add(this.buttonFileList);
            this.HeadPanel.Controls.Add(this.pictureBoxLogo);
            this.HeadPanel.Controls.Add(this.pictureBoxTitle);
            this.HeadPanel.Controls.Add(this.pictureBoxIconEmpty);
            this.HeadPanel.Controls.Add(this.buttonClose);
            this.HeadPanel.Controls.Add(this.buttonRestore);
            this.HeadPanel.Controls.Add(this.buttonMax);
            this.HeadPanel.Controls.Add(this.buttonMin);
            this.HeadPanel.Controls.Add(this.buttonMyOSS);
            this.HeadPanel.Controls.Add(this.buttonSysSet);
            this.HeadPanel.Controls.Add(this.buttonTransList);
            this.HeadPanel.Location = new System.Drawing.Point(1, 1);
            this.HeadPanel.Name = "HeadPanel";
            this.HeadPanel.Size = new System.Drawing.Size(946, 105);
            this.HeadPanel.TabIndex = 0;
            this.HeadPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.HeadPanel_Paint);
            this.HeadPanel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.HeadPanel_MouseDoubleClick);
            this.HeadPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HeadPanel_MouseDown);
            this.HeadPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HeadPanel_MouseMove);
            // 
            // buttonLogout
            // 
            this.buttonLogout.FlatAppearance.BorderSize = 0;
            this.buttonLogout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLogout.ForeColor = System.Drawing.Color.Green;
            this.buttonLogout.Image = ((System.Drawing.Image)(resources.GetObject("buttonLogout.Image")));
            this.buttonLogout.Location = new System.Drawing.Point(830, 39);
            this.buttonLogout.Name = "buttonLogout";
            this.buttonLogout.Padding = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.buttonLogout.Size = new System.Drawing.Size(65, 55);
            this.buttonLogout.TabIndex = 18;
            this.buttonLogout.UseVisualStyleBackColor = true;
            this.buttonLogout.Click += new System.EventHandler(this.buttonLogout_Click);
            // 
            // pictureBoxObrovikAdv
            // 
            this.pictureBoxObrovikAdv.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxObrovikAdv.Image")));
            this.pictureBoxObrovikAdv.Location = new System.Drawing.Point(222, 36);
            this.pictureBoxObrovikAdv.Name = "pictureBoxObrovikAdv";
            this.pictureBoxObrovikAdv.Size = new System.Drawing.Size(182, 63);
            this.pictureBoxObrovikAdv.TabIndex = 17;
            this.pictureBoxObrovikAdv.TabStop = false;
            this.pictureBoxObrovikAdv.Click += new System.EventHandler(this.pictureBoxObrovikAdv_Click);
            this.pictureBoxObrovikAdv.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HeadPanel_MouseMove);
            // 
            // linkLabelAdv
            // 
            this.linkLabelAdv.LinkColor = System.Drawing.Color.Gray;
            this.linkLabelAdv.Location = new System.Drawing.Point(645, 12);
            this.linkLabelAdv.Name = "linkLabelAdv";
            this.linkLabelAdv.Size = new System.Drawing.Size(214, 12);
            this.linkLabelAdv.TabIndex = 16;
            this.linkLabelAdv.TabStop = true;
            this.linkLabelAdv.Text = "星盾，服务器安全专家";
            this.linkLabelAdv.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelAdv_LinkClicked);
            // 
            // buttonFileList
            // 
            this.buttonFileList.FlatAppearance.BorderSize = 0;
            this.buttonFileList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonFileList.ForeColor = System.Drawing.Color.Green;
            this.buttonFileList.Image = ((System.Drawing.Image)(resources.GetObject("buttonFileList.Image")));
            this.buttonFileList.Location = new System.Drawing.Point(580, 39);
            this.buttonFileList.Margin = new System.Windows.Forms.Padding(0);
            this.buttonFileList.Name = "buttonFileList";
            this.buttonFileList.Padding = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.buttonFileList.Size = new System.Drawing.Size(65, 55);
            this.buttonFileList.TabIndex = 15;
            this.buttonFileList.UseVisualStyleBackColor = true;
            this.buttonFileList.Click += new System.EventHandler(this.buttonFileList_Click);
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLogo.Image")));
            this.pictureBoxLogo.Location = new System.Drawing.Point(4, 36);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(199, 67);
            this.pictureBoxLogo.TabIndex = 14;
            this.pictureBoxLogo.TabStop = false;
            this.pictureBoxLogo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HeadPanel_MouseMove);
            // 
            // pictureBoxTitle
            // 
            this.pictureBoxTitle.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxTitle.Image")));
            this.pictureBoxTitle.Location = new System.Drawing.Point(3, 1);
            this.pictureBoxTitle.Name = "pictureBoxTitle";
            this.pictureBoxTitle.Size = new System.Drawing.Size(200, 34);
            this.pictureBoxTitle.TabIndex = 13;
            this.pictureBoxTitle.TabStop = false;
            this.pictureBoxTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HeadPanel_MouseMove);
            // 
            // pictureBoxIconEmpty
            // 
            this.pictureBoxIconEmpty.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxIconEmpty.Image")));
            this.pictureBoxIconEmpty.Location = new System.Drawing.Point(924, 62);
            this.pictureBoxIconEmpty.Name = "pictureBoxIconEmpty";
            this.pictureBoxIconEmpty.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxIconEmpty.TabIndex = 6;
            this.pictureBoxIconEmpty.TabStop = false;
            this.pictureBoxIconEmpty.Visible = false;
            // 
            // buttonClose
            // 
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClose.ForeColor = System.Drawing.Color.Gray;
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.Location = new System.Drawing.Point(918, 5);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(22, 21);
            this.buttonClose.TabIndex = 6;
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonRestore
            // 
            this.buttonRestore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonRestore.ForeColor = System.Drawing.Color.Gray;
            this.buttonRestore.Image = ((System.Drawing.Image)(resources.GetObject("buttonRestore.Image")));
            this.buttonRestore.Location = new System.Drawing.Point(894, 32);
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.Size = new System.Drawing.Size(22, 21);
            this.buttonRestore.TabIndex = 5;
            this.buttonRestore.UseVisualStyleBackColor = true;
            this.buttonRestore.Click += new System.EventHandler(this.buttonRestore_Click);
            // 
            // buttonMax
            // 
            this.buttonMax.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonMax.ForeColor = System.Drawing.Color.Gray;
            this.buttonMax.Image = ((System.Drawing.Image)(resources.GetObject("buttonMax.Image")));
            this.buttonMax.Location = new System.Drawing.Point(894, 5);
            this.buttonMax.Name = "buttonMax";
            this.buttonMax.Size = new System.Drawing.Size(22, 21);
            this.buttonMax.TabIndex = 4;
            this.buttonMax.UseVisualStyleBackColor = true;
            this.buttonMax.Click += new System.EventHandler(this.buttonMax_Click);
            // 
            // buttonMin
            // 
            this.buttonMin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonMin.ForeColor = System.Drawing.Color.Gray;
            this.buttonMin.Image = ((System.Drawing.Image)(resources.GetObject("buttonMin.Image")));
            this.buttonMin.Location = new System.Drawing.Point(870, 5);
            this.buttonMin.Name = "buttonMin";
            this.buttonMin.Size = new System.Drawing.Size(22, 21);
            this.buttonMin.TabIndex = 3;
            this.buttonMin.UseVisualStyleBackColor = true;
            this.buttonMin.Click += new System.EventHandler(this.buttonMin_Click);
            // 
            // buttonMyOSS
            // 
            this.buttonMyOSS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonMyOSS.FlatAppearance.BorderSize = 0;
            this.buttonMyOSS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonMyOSS.Image = ((System.Drawing.Image)(resources.GetObject("buttonMyOSS.Image")));
            this.buttonMyOSS.Location = new System.Drawing.Point(477, 39);
            this.buttonMyOSS.Name = "buttonMyOSS";
            this.buttonMyOSS.Size = new System.Drawing.Size(65, 55);
            this.buttonMyOSS.TabIndex = 0;
            this.buttonMyOSS.UseVisualStyleBackColor = false;
            this.buttonMyOSS.Visible = false;
            this.buttonMyOSS.Click += new System.EventHandler(this.buttonMyOSS_Click);
            // 
            // buttonSysSet
            // 
            this.buttonSysSet.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonSysSet.FlatAppearance.BorderSize = 0;
            this.buttonSysSet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSysSet.ForeColor = System.Drawing.Color.Green;
            this.buttonSysSet.Image = ((System.Drawing.Image)(resources.GetObject("buttonSysSet.Image")));
            this.buttonSysSet.Location = new System.Drawing.Point(747, 39);
            this.buttonSysSet.Name = "buttonSysSet";
            this.buttonSysSet.Padding = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.buttonSysSet.Size = new System.Drawing.Size(65, 55);
            this.buttonSysSet.TabIndex = 1;
            this.buttonSysSet.UseVisualStyleBackColor = false;
            this.buttonSysSet.Click += new System.EventHandler(this.buttonSysSet_Click);
            // 
            // buttonTransList
            // 
            this.buttonTransList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.buttonTransList.FlatAppearance.BorderSize = 0;
            this.buttonTransList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonTransList.ForeColor = System.Drawing.Color.Green;
            this.buttonTransList.Image = ((System.Drawing.Image)(resources.GetObject("buttonTransList.Image")));
            this.buttonTransList.Location = new System.Drawing.Point(664, 39);
            this.buttonTransList.Name = "buttonTransList";
            this.buttonTransList.Padding = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.buttonTransList.Size = new System.Drawing.Size(65, 55);
            this.buttonTransList.TabIndex = 2;
            this.buttonTransList.UseVisualStyleBackColor = false;
            this.buttonTransList.Click += new System.EventHandler(this.buttonTransList_Click);
            // 
            // timerAdv
            // 
            this.timerAdv.Interval = 3000;
            this.timerAdv.Tick += new System.EventHandler(this.timerAdv_Tick);
            // 
            // pictureBoxIconShow
            // 
            this.pictureBoxIconShow.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxIconShow.Image")));
            this.pictureBoxIconShow.Location = new System.Drawing.Point(919, 168);
            this.pictureBoxIconShow.Name = "pictureBoxIconShow";
            this.pictureBoxIconShow.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxIconShow.TabIndex = 7;
            this.pictureBoxIconShow.TabStop = false;
            this.pictureBoxIconShow.Visible = false;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.ClientSize = new System.Drawing.Size(958, 697);
            this.Controls.Add(this.pictureBoxIconShow);
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.StatusPanel);
            this.Controls.Add(this.HeadPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(958, 697);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "星盾·云备份（阿里云版）";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.SizeChanged += new System.EventHandler(this.FormMain_SizeChanged);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormMain_DragDrop);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormMain_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseDown);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            this.StatusPanel.ResumeLayout(false);
            this.StatusPanel.PerformLayout();
            this.contextMenuStripNotify.ResumeLayout(false);
            this.contextMenuStripBucket.ResumeLayout(false);
            this.HeadPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxObrovikAdv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTitle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIconEmpty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIconShow)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.Panel StatusPanel;
        private System.Windows.Forms.Label labelUpdateCheck;
        private System.Windows.Forms.Label labelHelp;
        private System.Windows.Forms.Label labelSuggest;
        public System.Windows.Forms.Label labelSpeed;
        public System.Windows.Forms.Label labelStatus;
        public System.Windows.Forms.Timer timerTrans;
        public System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripNotify;
        private System.Windows.Forms.ToolStripMenuItem 显示主窗口ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 退出QToolStripMenuItem;
        private System.Windows.Forms.ImageList imageListNotify;
        private System.Windows.Forms.Timer timerNotifyIcon;
        private System.Windows.Forms.Timer timerShowForm;
        private System.Windows.Forms.Button buttonSysSet;
        private System.Windows.Forms.Button buttonMyOSS;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripBucket;
        private System.Windows.Forms.ToolStripMenuItem 新建BucketToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修改BucketToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除BucketToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 刷新ToolStripMenuItem;
        public System.Windows.Forms.Button buttonTransList;
        public System.Windows.Forms.Label labelTransCount;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonMax;
        private System.Windows.Forms.Button buttonMin;
        private System.Windows.Forms.Panel HeadPanel;
        private System.Windows.Forms.Button buttonRestore;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.PictureBox pictureBoxTitle;
        private System.Windows.Forms.Button buttonFileList;
        private System.Windows.Forms.LinkLabel linkLabelAdv;
        private System.Windows.Forms.Timer timerAdv;
        private System.Windows.Forms.PictureBox pictureBoxIconEmpty;
        private System.Windows.Forms.PictureBox pictureBoxIconShow;
        private System.Windows.Forms.PictureBox pictureBoxObrovikAdv;
        private System.Windows.Forms.Button buttonLogout;
        private System.Windows.Forms.Button buttonTest;
    }
}
