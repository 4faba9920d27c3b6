namespace OBROVIK.Yun.UI
{
    partial class FormFileList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFileList));
            this.HeadPanel = new System.Windows.Forms.Panel();
            this.buttonReload = new System.Windows.Forms.Button();
            this.buttonForward = new System.Windows.Forms.Button();
            this.buttonBackward = new System.Windows.Forms.Button();
            this.buttonToParent = new System.Windows.Forms.Button();
            this.contextMenuStripSearch = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.当前目录ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.当前目录和子目录ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.整个BucketToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.规则说明ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textBoxKey = new System.Windows.Forms.TextBox();
            this.panelPath = new System.Windows.Forms.Panel();
            this.StatusPanel = new System.Windows.Forms.Panel();
            this.labelBucketCount = new System.Windows.Forms.Label();
            this.labelAdvButtom = new System.Windows.Forms.Label();
            this.labelPosition = new System.Windows.Forms.Label();
            this.buttonTest = new System.Windows.Forms.Button();
            this.labelNote = new System.Windows.Forms.Label();
            this.contextMenuStripObject = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.上传ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.上传文件ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.上传目录ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.粘贴文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.下载ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.下载到ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.创建目录ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.全选ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.反选ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.刷新列表ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.统计大小ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.查看详情ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.关于我们ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.打开软件目录ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListObject = new System.Windows.Forms.ImageList(this.components);
            this.timerBucket = new System.Windows.Forms.Timer(this.components);
            this.timerObject = new System.Windows.Forms.Timer(this.components);
            this.timerClearNote = new System.Windows.Forms.Timer(this.components);
            this.timerUpdateList = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.PanelLeft = new System.Windows.Forms.Panel();
            this.contextMenuStripBucket = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.创建BucketToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改BucketToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除BucketToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.刷新ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.属性ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListBucket = new System.Windows.Forms.ImageList(this.components);
            this.BodyPanel = new System.Windows.Forms.Panel();
            this.labelNoFile = new System.Windows.Forms.Label();
            this.labelSearchResult = new System.Windows.Forms.Label();
            this.pictureBoxBucket = new System.Windows.Forms.PictureBox();
            this.contextMenuStripUpload = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.上传文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.上传目录ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.timerClearSearchResult = new System.Windows.Forms.Timer(this.components);
            this.buttonCreateBucket = new OBROVIK.Common.ButtonEx();
            this.buttonCreateDir = new OBROVIK.Common.ButtonEx();
            this.buttonDelete = new OBROVIK.Common.ButtonEx();
            this.buttonDownload = new OBROVIK.Common.ButtonEx();
            this.buttonUpload = new OBROVIK.Common.ButtonEx();
            this.buttonRefresh = new OBROVIK.Common.ButtonEx();
            this.listViewObject = new ListViewNF();
            this.columnHeaderFileName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSize = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTime = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderStoreType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDowith = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFileNameTrue = new System.Windows.Forms.ColumnHeader();
            this.listViewBucket = new ListViewNF();
            this.columnHeaderBucket = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPosition = new System.Windows.Forms.ColumnHeader();
            this.HeadPanel.SuspendLayout();
            this.contextMenuStripSearch.SuspendLayout();
            this.StatusPanel.SuspendLayout();
            this.contextMenuStripObject.SuspendLayout();
            this.PanelLeft.SuspendLayout();
            this.contextMenuStripBucket.SuspendLayout();
            this.BodyPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBucket)).BeginInit();
            this.contextMenuStripUpload.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeadPanel
            // 
            this.HeadPanel.Controls.Add(this.buttonReload);
            this.HeadPanel.Controls.Add(this.buttonForward);
            this.HeadPanel.Controls.Add(this.buttonBackward);
            this.HeadPanel.Controls.Add(this.buttonToParent);
            this.HeadPanel.Controls.Add(this.buttonRefresh);
            this.HeadPanel.Controls.Add(this.textBoxKey);
            this.HeadPanel.Controls.Add(this.panelPath);
            this.HeadPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeadPanel.Location = new System.Drawing.Point(0, 0);
            this.HeadPanel.Name = "HeadPanel";
            this.HeadPanel.Size = new System.Drawing.Size(957, 42);
            this.HeadPanel.TabIndex = 0;
            // 
            // buttonReload
            // 
            this.buttonReload.FlatAppearance.BorderSize = 0;
            this.buttonReload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonReload.Image = ((System.Drawing.Image)(resources.GetObject("buttonReload.Image")));
            this.buttonReload.Location = new System.Drawing.Point(89, 9);
            this.buttonReload.Name = "buttonReload";
            this.buttonReload.Size = new System.Drawing.Size(22, 23);
            this.buttonReload.TabIndex = 2;
            this.buttonReload.UseVisualStyleBackColor = true;
            this.buttonReload.Click += new System.EventHandler(this.buttonReload_Click);
            // 
            // buttonForward
            // 
            this.buttonForward.FlatAppearance.BorderSize = 0;
            this.buttonForward.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonForward.Image = ((System.Drawing.Image)(resources.GetObject("buttonForward.Image")));
            this.buttonForward.Location = new System.Drawing.Point(47, 9);
            this.buttonForward.Name = "buttonForward";
            this.buttonForward.Size = new System.Drawing.Size(22, 23);
            this.buttonForward.TabIndex = 1;
            this.buttonForward.UseVisualStyleBackColor = true;
            this.buttonForward.Click += new System.EventHandler(this.buttonForward_Click);
            // 
            // buttonBackward
            // 
            this.buttonBackward.FlatAppearance.BorderSize = 0;
            this.buttonBackward.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonBackward.Image = ((System.Drawing.Image)(resources.GetObject("buttonBackward.Image")));
            this.buttonBackward.Location = new System.Drawing.Point(5, 9);
            this.buttonBackward.Name = "buttonBackward";
            this.buttonBackward.Size = new System.Drawing.Size(22, 23);
            this.buttonBackward.TabIndex = 0;
            this.buttonBackward.UseVisualStyleBackColor = true;
            this.buttonBackward.Click += new System.EventHandler(this.buttonBackward_Click);
            // 
            // buttonToParent
            // 
            this.buttonToParent.FlatAppearance.BorderSize = 0;
            this.buttonToParent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonToParent.Image = ((System.Drawing.Image)(resources.GetObject("buttonToParent.Image")));
            this.buttonToParent.Location = new System.Drawing.Point(129, 9);
            this.buttonToParent.Name = "buttonToParent";
            this.buttonToParent.Size = new System.Drawing.Size(22, 23);
            this.buttonToParent.TabIndex = 3;
            this.buttonToParent.UseVisualStyleBackColor = true;
            this.buttonToParent.Click += new System.EventHandler(this.buttonToParent_Click);
            // 
            // contextMenuStripSearch
            // 
            this.contextMenuStripSearch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.当前目录ToolStripMenuItem,
            this.当前目录和子目录ToolStripMenuItem1,
            this.整个BucketToolStripMenuItem,
            this.toolStripMenuItem6,
            this.规则说明ToolStripMenuItem});
            this.contextMenuStripSearch.Name = "contextMenuStripSearch";
            this.contextMenuStripSearch.Size = new System.Drawing.Size(167, 98);
            // 
            // 当前目录ToolStripMenuItem
            // 
            this.当前目录ToolStripMenuItem.Name = "当前目录ToolStripMenuItem";
            this.当前目录ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.当前目录ToolStripMenuItem.Text = "当前目录";
            this.当前目录ToolStripMenuItem.Click += new System.EventHandler(this.当前目录ToolStripMenuItem_Click);
            // 
            // 当前目录和子目录ToolStripMenuItem1
            // 
            this.当前目录和子目录ToolStripMenuItem1.Name = "当前目录和子目录ToolStripMenuItem1";
            this.当前目录和子目录ToolStripMenuItem1.Size = new System.Drawing.Size(166, 22);
            this.当前目录和子目录ToolStripMenuItem1.Text = "当前目录及子目录";
            this.当前目录和子目录ToolStripMenuItem1.Click += new System.EventHandler(this.当前目录和子目录ToolStripMenuItem1_Click);
            // 
            // 整个BucketToolStripMenuItem
            // 
            this.整个BucketToolStripMenuItem.Name = "整个BucketToolStripMenuItem";
            this.整个BucketToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.整个BucketToolStripMenuItem.Text = "整个Bucket";
            this.整个BucketToolStripMenuItem.Click += new System.EventHandler(this.整个BucketToolStripMenuItem_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(163, 6);
            // 
            // 规则说明ToolStripMenuItem
            // 
            this.规则说明ToolStripMenuItem.Name = "规则说明ToolStripMenuItem";
            this.规则说明ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.规则说明ToolStripMenuItem.Text = "规则说明";
            this.规则说明ToolStripMenuItem.Click += new System.EventHandler(this.规则说明ToolStripMenuItem_Click);
            // 
            // textBoxKey
            // 
            this.textBoxKey.Location = new System.Drawing.Point(740, 11);
            this.textBoxKey.Name = "textBoxKey";
            this.textBoxKey.Size = new System.Drawing.Size(155, 21);
            this.textBoxKey.TabIndex = 5;
            // 
            // panelPath
            // 
            this.panelPath.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelPath.Location = new System.Drawing.Point(163, 11);
            this.panelPath.Name = "panelPath";
            this.panelPath.Size = new System.Drawing.Size(569, 21);
            this.panelPath.TabIndex = 4;
            this.panelPath.Click += new System.EventHandler(this.panelPath_Click);
            this.panelPath.Paint += new System.Windows.Forms.PaintEventHandler(this.panelPath_Paint);
            // 
            // StatusPanel
            // 
            this.StatusPanel.Controls.Add(this.labelBucketCount);
            this.StatusPanel.Controls.Add(this.buttonCreateBucket);
            this.StatusPanel.Controls.Add(this.buttonCreateDir);
            this.StatusPanel.Controls.Add(this.labelAdvButtom);
            this.StatusPanel.Controls.Add(this.labelPosition);
            this.StatusPanel.Controls.Add(this.buttonTest);
            this.StatusPanel.Controls.Add(this.labelNote);
            this.StatusPanel.Controls.Add(this.buttonDelete);
            this.StatusPanel.Controls.Add(this.buttonDownload);
            this.StatusPanel.Controls.Add(this.buttonUpload);
            this.StatusPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.StatusPanel.Location = new System.Drawing.Point(0, 523);
            this.StatusPanel.Name = "StatusPanel";
            this.StatusPanel.Size = new System.Drawing.Size(957, 43);
            this.StatusPanel.TabIndex = 0;
            // 
            // labelBucketCount
            // 
            this.labelBucketCount.AutoSize = true;
            this.labelBucketCount.Location = new System.Drawing.Point(5, 15);
            this.labelBucketCount.Name = "labelBucketCount";
            this.labelBucketCount.Size = new System.Drawing.Size(71, 12);
            this.labelBucketCount.TabIndex = 9;
            this.labelBucketCount.Text = "Bucket数：0";
            // 
            // labelAdvButtom
            // 
            this.labelAdvButtom.AutoSize = true;
            this.labelAdvButtom.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelAdvButtom.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelAdvButtom.ForeColor = System.Drawing.Color.Red;
            this.labelAdvButtom.Location = new System.Drawing.Point(584, 9);
            this.labelAdvButtom.Name = "labelAdvButtom";
            this.labelAdvButtom.Size = new System.Drawing.Size(148, 12);
            this.labelAdvButtom.TabIndex = 6;
            this.labelAdvButtom.Text = "jalranix，服务器安全专家";
            this.labelAdvButtom.Visible = false;
            this.labelAdvButtom.Click += new System.EventHandler(this.labelAdvButtom_Click);
            // 
            // labelPosition
            // 
            this.labelPosition.AutoSize = true;
            this.labelPosition.ForeColor = System.Drawing.Color.Teal;
            this.labelPosition.Location = new System.Drawing.Point(845, 16);
            this.labelPosition.Name = "labelPosition";
            this.labelPosition.Size = new System.Drawing.Size(29, 12);
            this.labelPosition.TabIndex = 5;
            this.labelPosition.Text = "位置";
            // 
            // buttonTest
            // 
            this.buttonTest.Location = new System.Drawing.Point(732, 11);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(75, 23);
            this.buttonTest.TabIndex = 4;
            this.buttonTest.Text = "测试";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Visible = false;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // labelNote
            // 
            this.labelNote.AutoSize = true;
            this.labelNote.Location = new System.Drawing.Point(484, 15);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(11, 12);
            this.labelNote.TabIndex = 3;
            this.labelNote.Text = "-";
            // 
            // contextMenuStripObject
            // 
            this.contextMenuStripObject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.上传ToolStripMenuItem,
            this.粘贴文件ToolStripMenuItem,
            this.下载ToolStripMenuItem,
            this.下载到ToolStripMenuItem,
            this.删除ToolStripMenuItem,
            this.创建目录ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.全选ToolStripMenuItem,
            this.反选ToolStripMenuItem,
            this.toolStripMenuItem3,
            this.刷新列表ToolStripMenuItem,
            this.统计大小ToolStripMenuItem,
            this.toolStripMenuItem4,
            this.查看详情ToolStripMenuItem,
            this.toolStripMenuItem7,
            this.关于我们ToolStripMenuItem,
            this.打开软件目录ToolStripMenuItem});
            this.contextMenuStripObject.Name = "contextMenuStripObject";
            this.contextMenuStripObject.Size = new System.Drawing.Size(161, 264);
            this.contextMenuStripObject.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripObject_Opening);
            // 
            // 上传ToolStripMenuItem
            // 
            this.上传ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.上传文件ToolStripMenuItem1,
            this.上传目录ToolStripMenuItem});
            this.上传ToolStripMenuItem.Name = "上传ToolStripMenuItem";
            this.上传ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.上传ToolStripMenuItem.Text = "上传";
            // 
            // 上传文件ToolStripMenuItem1
            // 
            this.上传文件ToolStripMenuItem1.Name = "上传文件ToolStripMenuItem1";
            this.上传文件ToolStripMenuItem1.Size = new System.Drawing.Size(118, 22);
            this.上传文件ToolStripMenuItem1.Text = "上传文件";
            this.上传文件ToolStripMenuItem1.Click += new System.EventHandler(this.上传文件ToolStripMenuItem1_Click);
            // 
            // 上传目录ToolStripMenuItem
            // 
            this.上传目录ToolStripMenuItem.Name = "上传目录ToolStripMenuItem";
            this.上传目录ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.上传目录ToolStripMenuItem.Text = "上传目录";
            this.上传目录ToolStripMenuItem.Click += new System.EventHandler(this.上传目录ToolStripMenuItem_Click);
            // 
            // 粘贴文件ToolStripMenuItem
            // 
            this.粘贴文件ToolStripMenuItem.Name = "粘贴文件ToolStripMenuItem";
            this.粘贴文件ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.粘贴文件ToolStripMenuItem.Text = "粘贴文件(&V)";
            this.粘贴文件ToolStripMenuItem.Click += new System.EventHandler(this.粘贴文件ToolStripMenuItem_Click);
            // 
            // 下载ToolStripMenuItem
            // 
            this.下载ToolStripMenuItem.Name = "下载ToolStripMenuItem";
            this.下载ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.下载ToolStripMenuItem.Text = "下载";
            this.下载ToolStripMenuItem.Click += new System.EventHandler(this.下载ToolStripMenuItem_Click);
            // 
            // 下载到ToolStripMenuItem
            // 
            this.下载到ToolStripMenuItem.Name = "下载到ToolStripMenuItem";
            this.下载到ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.下载到ToolStripMenuItem.Text = "下载到...";
            this.下载到ToolStripMenuItem.Click += new System.EventHandler(this.下载到ToolStripMenuItem_Click);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // 创建目录ToolStripMenuItem
            // 
            this.创建目录ToolStripMenuItem.Name = "创建目录ToolStripMenuItem";
            this.创建目录ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.创建目录ToolStripMenuItem.Text = "新建目录";
            this.创建目录ToolStripMenuItem.Click += new System.EventHandler(this.创建目录ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(157, 6);
            // 
            // 全选ToolStripMenuItem
            // 
            this.全选ToolStripMenuItem.Name = "全选ToolStripMenuItem";
            this.全选ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.全选ToolStripMenuItem.Text = "全选";
            this.全选ToolStripMenuItem.Click += new System.EventHandler(this.全选ToolStripMenuItem_Click);
            // 
            // 反选ToolStripMenuItem
            // 
            this.反选ToolStripMenuItem.Name = "反选ToolStripMenuItem";
            this.反选ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.反选ToolStripMenuItem.Text = "反选";
            this.反选ToolStripMenuItem.Click += new System.EventHandler(this.反选ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(157, 6);
            // 
            // 刷新列表ToolStripMenuItem
            // 
            this.刷新列表ToolStripMenuItem.Name = "刷新列表ToolStripMenuItem";
            this.刷新列表ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.刷新列表ToolStripMenuItem.Text = "刷新";
            this.刷新列表ToolStripMenuItem.Click += new System.EventHandler(this.刷新列表ToolStripMenuItem_Click);
            // 
            // 统计大小ToolStripMenuItem
            // 
            this.统计大小ToolStripMenuItem.Name = "统计大小ToolStripMenuItem";
            this.统计大小ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.统计大小ToolStripMenuItem.Text = "统计大小";
            this.统计大小ToolStripMenuItem.Click += new System.EventHandler(this.统计大小ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(157, 6);
            // 
            // 查看详情ToolStripMenuItem
            // 
            this.查看详情ToolStripMenuItem.Name = "查看详情ToolStripMenuItem";
            this.查看详情ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.查看详情ToolStripMenuItem.Text = "获取文件URL地址";
            this.查看详情ToolStripMenuItem.Click += new System.EventHandler(this.查看详情ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(157, 6);
            // 
            // 关于我们ToolStripMenuItem
            // 
            this.关于我们ToolStripMenuItem.Name = "关于我们ToolStripMenuItem";
            this.关于我们ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.关于我们ToolStripMenuItem.Text = "关于我们";
            this.关于我们ToolStripMenuItem.Click += new System.EventHandler(this.关于我们ToolStripMenuItem_Click);
            // 
            // 打开软件目录ToolStripMenuItem
            // 
            this.打开软件目录ToolStripMenuItem.Name = "打开软件目录ToolStripMenuItem";
            this.打开软件目录ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.打开软件目录ToolStripMenuItem.Text = "打开软件目录";
            this.打开软件目录ToolStripMenuItem.Click += new System.EventHandler(this.打开软件目录ToolStripMenuItem_Click);
            // 
            // imageListObject
            // 
            this.imageListObject.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListObject.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListObject.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // timerBucket
            // 
            this.timerBucket.Tick += new System.EventHandler(this.timerBucket_Tick);
            // 
            // timerObject
            // 
            this.timerObject.Tick += new System.EventHandler(this.timerObject_Tick);
            // 
            // timerClearNote
            // 
            this.timerClearNote.Interval = 5000;
            this.timerClearNote.Tick += new System.EventHandler(this.timerClearNote_Tick);
            // 
            // timerUpdateList
            // 
            this.timerUpdateList.Interval = 1000;
            this.timerUpdateList.Tick += new System.EventHandler(this.timerUpdateList_Tick);
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 10000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 100;
            this.toolTip.ShowAlways = true;
            // 
            // PanelLeft
            // 
            this.PanelLeft.Controls.Add(this.listViewBucket);
            this.PanelLeft.Location = new System.Drawing.Point(0, 48);
            this.PanelLeft.Name = "PanelLeft";
            this.PanelLeft.Size = new System.Drawing.Size(163, 472);
            this.PanelLeft.TabIndex = 7;
            this.PanelLeft.Paint += new System.Windows.Forms.PaintEventHandler(this.PanelLeft_Paint);
            // 
            // contextMenuStripBucket
            // 
            this.contextMenuStripBucket.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.创建BucketToolStripMenuItem,
            this.修改BucketToolStripMenuItem,
            this.删除BucketToolStripMenuItem,
            this.toolStripSeparator1,
            this.刷新ToolStripMenuItem,
            this.toolStripMenuItem5,
            this.属性ToolStripMenuItem});
            this.contextMenuStripBucket.Name = "contextMenuStrip";
            this.contextMenuStripBucket.Size = new System.Drawing.Size(131, 126);
            this.contextMenuStripBucket.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripBucket_Opening);
            // 
            // 创建BucketToolStripMenuItem
            // 
            this.创建BucketToolStripMenuItem.Name = "创建BucketToolStripMenuItem";
            this.创建BucketToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.创建BucketToolStripMenuItem.Text = "新建Bucket";
            this.创建BucketToolStripMenuItem.Click += new System.EventHandler(this.创建BucketToolStripMenuItem_Click);
            // 
            // 修改BucketToolStripMenuItem
            // 
            this.修改BucketToolStripMenuItem.Name = "修改BucketToolStripMenuItem";
            this.修改BucketToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.修改BucketToolStripMenuItem.Text = "修改Bucket";
            this.修改BucketToolStripMenuItem.Click += new System.EventHandler(this.修改BucketToolStripMenuItem_Click);
            // 
            // 删除BucketToolStripMenuItem
            // 
            this.删除BucketToolStripMenuItem.Name = "删除BucketToolStripMenuItem";
            this.删除BucketToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.删除BucketToolStripMenuItem.Text = "删除Bucket";
            this.删除BucketToolStripMenuItem.Click += new System.EventHandler(this.删除BucketToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(127, 6);
            // 
            // 刷新ToolStripMenuItem
            // 
            this.刷新ToolStripMenuItem.Name = "刷新ToolStripMenuItem";
            this.刷新ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.刷新ToolStripMenuItem.Text = "刷新";
            this.刷新ToolStripMenuItem.Click += new System.EventHandler(this.刷新ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(127, 6);
            // 
            // 属性ToolStripMenuItem
            // 
            this.属性ToolStripMenuItem.Name = "属性ToolStripMenuItem";
            this.属性ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.属性ToolStripMenuItem.Text = "属性";
            this.属性ToolStripMenuItem.Click += new System.EventHandler(this.属性ToolStripMenuItem_Click);
            // 
            // imageListBucket
            // 
            this.imageListBucket.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListBucket.ImageStream")));
            this.imageListBucket.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListBucket.Images.SetKeyName(0, "Bucket64_3.ico");
            this.imageListBucket.Images.SetKeyName(1, "AddBucket_32-3.gif");
            // 
            // BodyPanel
            // 
            this.BodyPanel.Controls.Add(this.labelNoFile);
            this.BodyPanel.Controls.Add(this.labelSearchResult);
            this.BodyPanel.Controls.Add(this.pictureBoxBucket);
            this.BodyPanel.Controls.Add(this.listViewObject);
            this.BodyPanel.Location = new System.Drawing.Point(163, 48);
            this.BodyPanel.Name = "BodyPanel";
            this.BodyPanel.Size = new System.Drawing.Size(750, 472);
            this.BodyPanel.TabIndex = 8;
            this.BodyPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.BodyPanel_Paint);
            // 
            // labelNoFile
            // 
            this.labelNoFile.AutoSize = true;
            this.labelNoFile.Location = new System.Drawing.Point(271, 44);
            this.labelNoFile.Name = "labelNoFile";
            this.labelNoFile.Size = new System.Drawing.Size(89, 12);
            this.labelNoFile.TabIndex = 7;
            this.labelNoFile.Text = "没有目录和文件";
            this.labelNoFile.Visible = false;
            // 
            // labelSearchResult
            // 
            this.labelSearchResult.AutoSize = true;
            this.labelSearchResult.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.labelSearchResult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSearchResult.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelSearchResult.ForeColor = System.Drawing.Color.Blue;
            this.labelSearchResult.Location = new System.Drawing.Point(271, 223);
            this.labelSearchResult.Name = "labelSearchResult";
            this.labelSearchResult.Padding = new System.Windows.Forms.Padding(5);
            this.labelSearchResult.Size = new System.Drawing.Size(103, 26);
            this.labelSearchResult.TabIndex = 6;
            this.labelSearchResult.Text = "没有找到对象";
            this.labelSearchResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelSearchResult.Click += new System.EventHandler(this.labelSearchResult_Click);
            // 
            // pictureBoxBucket
            // 
            this.pictureBoxBucket.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxBucket.Image")));
            this.pictureBoxBucket.Location = new System.Drawing.Point(706, 89);
            this.pictureBoxBucket.Name = "pictureBoxBucket";
            this.pictureBoxBucket.Size = new System.Drawing.Size(30, 22);
            this.pictureBoxBucket.TabIndex = 5;
            this.pictureBoxBucket.TabStop = false;
            this.pictureBoxBucket.Visible = false;
            // 
            // contextMenuStripUpload
            // 
            this.contextMenuStripUpload.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.上传文件ToolStripMenuItem,
            this.上传目录ToolStripMenuItem1});
            this.contextMenuStripUpload.Name = "contextMenuStripUpload";
            this.contextMenuStripUpload.Size = new System.Drawing.Size(119, 48);
            // 
            // 上传文件ToolStripMenuItem
            // 
            this.上传文件ToolStripMenuItem.Name = "上传文件ToolStripMenuItem";
            this.上传文件ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.上传文件ToolStripMenuItem.Text = "上传文件";
            this.上传文件ToolStripMenuItem.Click += new System.EventHandler(this.上传文件ToolStripMenuItem_Click);
            // 
            // 上传目录ToolStripMenuItem1
            // 
            this.上传目录ToolStripMenuItem1.Name = "上传目录ToolStripMenuItem1";
            this.上传目录ToolStripMenuItem1.Size = new System.Drawing.Size(118, 22);
            this.上传目录ToolStripMenuItem1.Text = "上传目录";
            this.上传目录ToolStripMenuItem1.Click += new System.EventHandler(this.上传目录ToolStripMenuItem1_Click);
            // 
            // timerClearSearchResult
            // 
            this.timerClearSearchResult.Interval = 5000;
            this.timerClearSearchResult.Tick += new System.EventHandler(this.timerClearSearchResult_Tick);
            // 
            // buttonCreateBucket
            // 
            this.buttonCreateBucket.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.buttonCreateBucket.DefaultScheme = true;
            this.buttonCreateBucket.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonCreateBucket.Hint = "";
            this.buttonCreateBucket.Location = new System.Drawing.Point(86, 9);
            this.buttonCreateBucket.Name = "buttonCreateBucket";
            this.buttonCreateBucket.Scheme = default(OBROVIK.Common.ButtonEx.Schemes);
            this.buttonCreateBucket.Size = new System.Drawing.Size(65, 25);
            this.buttonCreateBucket.TabIndex = 8;
            this.buttonCreateBucket.Text = "+ Bucket";
            this.buttonCreateBucket.Visible = false;
            this.buttonCreateBucket.Click += new System.EventHandler(this.buttonCreateBucket_Click);
            // 
            // buttonCreateDir
            // 
            this.buttonCreateDir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.buttonCreateDir.DefaultScheme = true;
            this.buttonCreateDir.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonCreateDir.Hint = "";
            this.buttonCreateDir.Location = new System.Drawing.Point(163, 9);
            this.buttonCreateDir.Name = "buttonCreateDir";
            this.buttonCreateDir.Scheme = default(OBROVIK.Common.ButtonEx.Schemes);
            this.buttonCreateDir.Size = new System.Drawing.Size(65, 25);
            this.buttonCreateDir.TabIndex = 0;
            this.buttonCreateDir.Text = "新建目录";
            this.buttonCreateDir.Click += new System.EventHandler(this.buttonCreateDir_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.buttonDelete.DefaultScheme = true;
            this.buttonDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonDelete.Hint = "";
            this.buttonDelete.Location = new System.Drawing.Point(402, 9);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Scheme = default(OBROVIK.Common.ButtonEx.Schemes);
            this.buttonDelete.Size = new System.Drawing.Size(75, 25);
            this.buttonDelete.TabIndex = 3;
            this.buttonDelete.Text = "删除";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonDownload
            // 
            this.buttonDownload.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.buttonDownload.DefaultScheme = true;
            this.buttonDownload.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonDownload.Hint = "";
            this.buttonDownload.Location = new System.Drawing.Point(320, 9);
            this.buttonDownload.Name = "buttonDownload";
            this.buttonDownload.Scheme = default(OBROVIK.Common.ButtonEx.Schemes);
            this.buttonDownload.Size = new System.Drawing.Size(75, 25);
            this.buttonDownload.TabIndex = 2;
            this.buttonDownload.Text = "下载";
            this.buttonDownload.Click += new System.EventHandler(this.buttonDownload_Click);
            // 
            // buttonUpload
            // 
            this.buttonUpload.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.buttonUpload.DefaultScheme = true;
            this.buttonUpload.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonUpload.Hint = "";
            this.buttonUpload.Location = new System.Drawing.Point(238, 9);
            this.buttonUpload.Name = "buttonUpload";
            this.buttonUpload.Scheme = default(OBROVIK.Common.ButtonEx.Schemes);
            this.buttonUpload.Size = new System.Drawing.Size(75, 25);
            this.buttonUpload.TabIndex = 1;
            this.buttonUpload.Text = "上传";
            this.buttonUpload.Click += new System.EventHandler(this.buttonUpload_Click);
            this.buttonUpload.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonUpload_MouseDown);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.buttonRefresh.ContextMenuStrip = this.contextMenuStripSearch;
            this.buttonRefresh.DefaultScheme = true;
            this.buttonRefresh.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonRefresh.Hint = "";
            this.buttonRefresh.Location = new System.Drawing.Point(902, 10);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Scheme = default(OBROVIK.Common.ButtonEx.Schemes);
            this.buttonRefresh.Size = new System.Drawing.Size(46, 22);
            this.buttonRefresh.TabIndex = 6;
            this.buttonRefresh.Text = "搜索";
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            this.buttonRefresh.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttonRefresh_MouseDown);
            // 
            // listViewObject
            // 
            this.listViewObject.AllowDrop = true;
            this.listViewObject.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderFileName,
            this.columnHeaderSize,
            this.columnHeaderTime,
            this.columnHeaderStoreType,
            this.columnHeaderDowith,
            this.columnHeaderFileNameTrue});
            this.listViewObject.ContextMenuStrip = this.contextMenuStripObject;
            this.listViewObject.FullRowSelect = true;
            this.listViewObject.Location = new System.Drawing.Point(23, 9);
            this.listViewObject.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.listViewObject.Name = "listViewObject";
            this.listViewObject.Size = new System.Drawing.Size(677, 460);
            this.listViewObject.TabIndex = 0;
            this.listViewObject.UseCompatibleStateImageBehavior = false;
            this.listViewObject.View = System.Windows.Forms.View.Details;
            this.listViewObject.SelectedIndexChanged += new System.EventHandler(this.listViewObject_SelectedIndexChanged);
            this.listViewObject.DragDrop += new System.Windows.Forms.DragEventHandler(this.listViewObject_DragDrop);
            this.listViewObject.DragEnter += new System.Windows.Forms.DragEventHandler(this.listViewObject_DragEnter);
            this.listViewObject.DoubleClick += new System.EventHandler(this.listViewObject_DoubleClick_1);
            // 
            // columnHeaderFileName
            // 
            this.columnHeaderFileName.Text = "文件名";
            this.columnHeaderFileName.Width = 560;
            // 
            // columnHeaderSize
            // 
            this.columnHeaderSize.Text = "大小";
            this.columnHeaderSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderSize.Width = 117;
            // 
            // columnHeaderTime
            // 
            this.columnHeaderTime.Text = "更新时间";
            this.columnHeaderTime.Width = 130;
            // 
            // columnHeaderStoreType
            // 
            this.columnHeaderStoreType.Text = "文件数";
            this.columnHeaderStoreType.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // columnHeaderDowith
            // 
            this.columnHeaderDowith.Text = "处理";
            this.columnHeaderDowith.Width = 0;
            // 
            // columnHeaderFileNameTrue
            // 
            this.columnHeaderFileNameTrue.Width = 0;
            // 
            // listViewBucket
            // 
            this.listViewBucket.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderBucket,
            this.columnHeaderPosition});
            this.listViewBucket.ContextMenuStrip = this.contextMenuStripBucket;
            this.listViewBucket.FullRowSelect = true;
            this.listViewBucket.LargeImageList = this.imageListBucket;
            this.listViewBucket.Location = new System.Drawing.Point(2, -1);
            this.listViewBucket.MultiSelect = false;
            this.listViewBucket.Name = "listViewBucket";
            this.listViewBucket.Size = new System.Drawing.Size(156, 470);
            this.listViewBucket.TabIndex = 1;
            this.listViewBucket.UseCompatibleStateImageBehavior = false;
            this.listViewBucket.View = System.Windows.Forms.View.Details;
            this.listViewBucket.SelectedIndexChanged += new System.EventHandler(this.listViewBucket_SelectedIndexChanged);
            this.listViewBucket.Click += new System.EventHandler(this.listViewBucket_Click);
            this.listViewBucket.DoubleClick += new System.EventHandler(this.listViewBucket_DoubleClick);
            this.listViewBucket.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewBucket_MouseDown);
            // 
            // columnHeaderBucket
            // 
            this.columnHeaderBucket.Text = "Bucket名";
            this.columnHeaderBucket.Width = 158;
            // 
            // columnHeaderPosition
            // 
            this.columnHeaderPosition.Text = "区域";
            this.columnHeaderPosition.Width = 0;
            // 
            // FormFileList
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(957, 566);
            this.Controls.Add(this.BodyPanel);
            this.Controls.Add(this.PanelLeft);
            this.Controls.Add(this.StatusPanel);
            this.Controls.Add(this.HeadPanel);
            this.KeyPreview = true;
            this.Name = "FormFileList";
            this.Text = "FormFileList";
            this.Load += new System.EventHandler(this.FormFileList_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormFileList_KeyPress);
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.FormFileList_PreviewKeyDown);
            this.Resize += new System.EventHandler(this.FormFileList_Resize);
            this.HeadPanel.ResumeLayout(false);
            this.HeadPanel.PerformLayout();
            this.contextMenuStripSearch.ResumeLayout(false);
            this.StatusPanel.ResumeLayout(false);
            this.StatusPanel.PerformLayout();
            this.contextMenuStripObject.ResumeLayout(false);
            this.PanelLeft.ResumeLayout(false);
            this.contextMenuStripBucket.ResumeLayout(false);
            this.BodyPanel.ResumeLayout(false);
            this.BodyPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBucket)).EndInit();
            this.contextMenuStripUpload.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel HeadPanel;
        private System.Windows.Forms.Panel StatusPanel;
        private System.Windows.Forms.ImageList imageListObject;
        private System.Windows.Forms.TextBox textBoxKey;
        private System.Windows.Forms.Panel panelPath;
        private OBROVIK.Common.ButtonEx buttonDelete;
        private OBROVIK.Common.ButtonEx buttonDownload;
        private OBROVIK.Common.ButtonEx buttonUpload;
        private System.Windows.Forms.Timer timerBucket;
        private System.Windows.Forms.Timer timerObject;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripObject;
        private System.Windows.Forms.ToolStripMenuItem 上传ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 上传文件ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 上传目录ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 下载ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 刷新列表ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 查看详情ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem 全选ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 反选ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        public System.Windows.Forms.Label labelNote;
        private System.Windows.Forms.Timer timerClearNote;
        private System.Windows.Forms.Timer timerUpdateList;
        private System.Windows.Forms.ToolStripMenuItem 粘贴文件ToolStripMenuItem;
        private System.Windows.Forms.Button buttonTest;
        private System.Windows.Forms.ToolStripMenuItem 下载到ToolStripMenuItem;
        private OBROVIK.Common.ButtonEx buttonRefresh;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStripMenuItem 创建目录ToolStripMenuItem;
        private System.Windows.Forms.Panel PanelLeft;
        private System.Windows.Forms.ColumnHeader columnHeaderBucket;
        private System.Windows.Forms.ColumnHeader columnHeaderPosition;
        private System.Windows.Forms.Panel BodyPanel;
        public ListViewNF listViewObject;
        private System.Windows.Forms.ColumnHeader columnHeaderFileName;
        private System.Windows.Forms.ColumnHeader columnHeaderSize;
        private System.Windows.Forms.ColumnHeader columnHeaderTime;
        private System.Windows.Forms.ColumnHeader columnHeaderStoreType;
        private System.Windows.Forms.ColumnHeader columnHeaderDowith;
        private ListViewNF listViewBucket;
        private System.Windows.Forms.ImageList imageListBucket;
        private System.Windows.Forms.PictureBox pictureBoxBucket;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripBucket;
        private System.Windows.Forms.ToolStripMenuItem 刷新ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem 创建BucketToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修改BucketToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除BucketToolStripMenuItem;
        private System.Windows.Forms.Label labelPosition;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSearch;
        private System.Windows.Forms.ToolStripMenuItem 当前目录ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 整个BucketToolStripMenuItem;
        private System.Windows.Forms.Button buttonToParent;
        private System.Windows.Forms.Label labelAdvButtom;
        private OBROVIK.Common.ButtonEx buttonCreateDir;
        private System.Windows.Forms.Button buttonReload;
        private System.Windows.Forms.Button buttonForward;
        private System.Windows.Forms.Button buttonBackward;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem 属性ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem 关于我们ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 打开软件目录ToolStripMenuItem;
        private System.Windows.Forms.Label labelSearchResult;
        private OBROVIK.Common.ButtonEx buttonCreateBucket;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripUpload;
        private System.Windows.Forms.ToolStripMenuItem 上传文件ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 上传目录ToolStripMenuItem1;
        private System.Windows.Forms.Label labelBucketCount;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem 规则说明ToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader columnHeaderFileNameTrue;
        private System.Windows.Forms.Timer timerClearSearchResult;
        private System.Windows.Forms.ToolStripMenuItem 当前目录和子目录ToolStripMenuItem1;
        private System.Windows.Forms.Label labelNoFile;
        private System.Windows.Forms.ToolStripMenuItem 统计大小ToolStripMenuItem;
    }
}
