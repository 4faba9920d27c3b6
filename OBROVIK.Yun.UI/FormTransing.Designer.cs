namespace OBROVIK.Yun.UI
{
    partial class FormTransing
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
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.开始传输ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.暂停传输ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.打开该文件所在路径ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除该条传输任务ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除传输对垒ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.imageListTrans = new System.Windows.Forms.ImageList(this.components);
            this.labelStatus = new System.Windows.Forms.Label();
            this.timerCycle = new System.Windows.Forms.Timer(this.components);
            this.timerTransNext = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.listViewObject = new ListViewProgress();
            this.columnHeaderFileName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderBucket = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSize = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderUpOrDown = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderProcess = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSpeed = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderUsetime = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSrcFile = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDstFile = new System.Windows.Forms.ColumnHeader();
            this.timerInit = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.开始传输ToolStripMenuItem,
            this.暂停传输ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.打开该文件所在路径ToolStripMenuItem,
            this.删除该条传输任务ToolStripMenuItem,
            this.删除传输对垒ToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(275, 120);
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // 开始传输ToolStripMenuItem
            // 
            this.开始传输ToolStripMenuItem.Name = "开始传输ToolStripMenuItem";
            this.开始传输ToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
            this.开始传输ToolStripMenuItem.Text = "开始传输";
            this.开始传输ToolStripMenuItem.Click += new System.EventHandler(this.开始传输ToolStripMenuItem_Click);
            // 
            // 暂停传输ToolStripMenuItem
            // 
            this.暂停传输ToolStripMenuItem.Name = "暂停传输ToolStripMenuItem";
            this.暂停传输ToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
            this.暂停传输ToolStripMenuItem.Text = "暂停传输";
            this.暂停传输ToolStripMenuItem.Click += new System.EventHandler(this.暂停传输ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(271, 6);
            // 
            // 打开该文件所在路径ToolStripMenuItem
            // 
            this.打开该文件所在路径ToolStripMenuItem.Name = "打开该文件所在路径ToolStripMenuItem";
            this.打开该文件所在路径ToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
            this.打开该文件所在路径ToolStripMenuItem.Text = "打开该文件所在路径";
            this.打开该文件所在路径ToolStripMenuItem.Click += new System.EventHandler(this.打开该文件所在路径ToolStripMenuItem_Click);
            // 
            // 删除该条传输任务ToolStripMenuItem
            // 
            this.删除该条传输任务ToolStripMenuItem.Name = "删除该条传输任务ToolStripMenuItem";
            this.删除该条传输任务ToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
            this.删除该条传输任务ToolStripMenuItem.Text = "删除选中的传输任务（需先暂停传输）";
            this.删除该条传输任务ToolStripMenuItem.Click += new System.EventHandler(this.删除该条传输任务ToolStripMenuItem_Click);
            // 
            // 删除传输对垒ToolStripMenuItem
            // 
            this.删除传输对垒ToolStripMenuItem.Name = "删除传输对垒ToolStripMenuItem";
            this.删除传输对垒ToolStripMenuItem.Size = new System.Drawing.Size(274, 22);
            this.删除传输对垒ToolStripMenuItem.Text = "清理正在传输的队列";
            this.删除传输对垒ToolStripMenuItem.Click += new System.EventHandler(this.删除传输对垒ToolStripMenuItem_Click);
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // imageListTrans
            // 
            this.imageListTrans.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListTrans.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListTrans.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(0, 512);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(41, 12);
            this.labelStatus.TabIndex = 2;
            this.labelStatus.Text = "label1";
            this.labelStatus.Click += new System.EventHandler(this.labelStatus_Click);
            // 
            // timerCycle
            // 
            this.timerCycle.Interval = 1000;
            this.timerCycle.Tick += new System.EventHandler(this.timerCycle_Tick);
            // 
            // timerTransNext
            // 
            this.timerTransNext.Tick += new System.EventHandler(this.timerTransNext_Tick);
            // 
            // listViewObject
            // 
            this.listViewObject.AllowDrop = true;
            this.listViewObject.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderFileName,
            this.columnHeaderBucket,
            this.columnHeaderSize,
            this.columnHeaderUpOrDown,
            this.columnHeaderProcess,
            this.columnHeaderSpeed,
            this.columnHeaderUsetime,
            this.columnHeaderSrcFile,
            this.columnHeaderDstFile});
            this.listViewObject.ContextMenuStrip = this.contextMenuStrip;
            this.listViewObject.FullRowSelect = true;
            this.listViewObject.GridLines = true;
            this.listViewObject.Location = new System.Drawing.Point(-2, 12);
            this.listViewObject.Name = "listViewObject";
            this.listViewObject.OwnerDraw = true;
            this.listViewObject.ProgressColor = System.Drawing.Color.Red;
            this.listViewObject.ProgressColumIndex = -1;
            this.listViewObject.ProgressTextColor = System.Drawing.Color.Black;
            this.listViewObject.Size = new System.Drawing.Size(849, 476);
            this.listViewObject.TabIndex = 1;
            this.listViewObject.UseCompatibleStateImageBehavior = false;
            this.listViewObject.View = System.Windows.Forms.View.Details;
            this.listViewObject.SelectedIndexChanged += new System.EventHandler(this.listViewObject_SelectedIndexChanged);
            this.listViewObject.DragDrop += new System.Windows.Forms.DragEventHandler(this.listViewObject_DragDrop);
            this.listViewObject.DragEnter += new System.Windows.Forms.DragEventHandler(this.listViewObject_DragEnter);
            this.listViewObject.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listViewObject_KeyPress);
            // 
            // columnHeaderFileName
            // 
            this.columnHeaderFileName.Tag = "columnHeaderFileName";
            this.columnHeaderFileName.Text = "文件名";
            this.columnHeaderFileName.Width = 310;
            // 
            // columnHeaderBucket
            // 
            this.columnHeaderBucket.Text = "所属Bucket";
            this.columnHeaderBucket.Width = 0;
            // 
            // columnHeaderSize
            // 
            this.columnHeaderSize.Text = "大小";
            this.columnHeaderSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderSize.Width = 110;
            // 
            // columnHeaderUpOrDown
            // 
            this.columnHeaderUpOrDown.Text = "方向";
            // 
            // columnHeaderProcess
            // 
            this.columnHeaderProcess.Text = "进度";
            this.columnHeaderProcess.Width = 80;
            // 
            // columnHeaderSpeed
            // 
            this.columnHeaderSpeed.Text = "速度";
            this.columnHeaderSpeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // columnHeaderUsetime
            // 
            this.columnHeaderUsetime.Text = "所用时间";
            this.columnHeaderUsetime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeaderUsetime.Width = 0;
            // 
            // columnHeaderSrcFile
            // 
            this.columnHeaderSrcFile.Text = "文件源";
            this.columnHeaderSrcFile.Width = 150;
            // 
            // columnHeaderDstFile
            // 
            this.columnHeaderDstFile.Text = "文件目标";
            this.columnHeaderDstFile.Width = 150;
            // 
            // timerInit
            // 
            this.timerInit.Tick += new System.EventHandler(this.timerInit_Tick);
            // 
            // FormTransing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(873, 554);
            this.Controls.Add(this.listViewObject);
            this.Controls.Add(this.labelStatus);
            this.Name = "FormTransing";
            this.Text = "FormTransing";
            this.Load += new System.EventHandler(this.FormTransing_Load);
            this.Resize += new System.EventHandler(this.FormTransing_Resize);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public ListViewProgress listViewObject;
        private System.Windows.Forms.ColumnHeader columnHeaderFileName;
        private System.Windows.Forms.ColumnHeader columnHeaderBucket;
        private System.Windows.Forms.ColumnHeader columnHeaderSize;
        private System.Windows.Forms.ColumnHeader columnHeaderUpOrDown;
        private System.Windows.Forms.ColumnHeader columnHeaderProcess;
        private System.Windows.Forms.ColumnHeader columnHeaderSpeed;
        private System.Windows.Forms.ColumnHeader columnHeaderUsetime;
        private System.Windows.Forms.ColumnHeader columnHeaderSrcFile;
        private System.Windows.Forms.ColumnHeader columnHeaderDstFile;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.ImageList imageListTrans;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Timer timerCycle;
        private System.Windows.Forms.Timer timerTransNext;
        private System.Windows.Forms.ToolStripMenuItem 开始传输ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 暂停传输ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除传输对垒ToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 删除该条传输任务ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 打开该文件所在路径ToolStripMenuItem;
        private System.Windows.Forms.Timer timerInit;
    }
}
