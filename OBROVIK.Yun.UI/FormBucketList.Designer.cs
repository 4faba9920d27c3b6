namespace OBROVIK.Yun.UI
{
    partial class FormBucketList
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBucketList));
            this.HeadPanel = new System.Windows.Forms.Panel();
            this.labelHead = new System.Windows.Forms.Label();
            this.InfoPanel = new System.Windows.Forms.Panel();
            this.labelInfo = new System.Windows.Forms.Label();
            this.imageListBucket = new System.Windows.Forms.ImageList(this.components);
            this.listViewBucket = new System.Windows.Forms.ListView();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.刷新ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.创建BucketToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除BucketToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timerBucket = new System.Windows.Forms.Timer(this.components);
            this.pictureBoxBucket = new System.Windows.Forms.PictureBox();
            this.HeadPanel.SuspendLayout();
            this.InfoPanel.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBucket)).BeginInit();
            this.SuspendLayout();
            // 
            // HeadPanel
            // 
            this.HeadPanel.Controls.Add(this.labelHead);
            this.HeadPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeadPanel.Location = new System.Drawing.Point(0, 0);
            this.HeadPanel.Name = "HeadPanel";
            this.HeadPanel.Size = new System.Drawing.Size(829, 33);
            this.HeadPanel.TabIndex = 1;
            // 
            // labelHead
            // 
            this.labelHead.AutoSize = true;
            this.labelHead.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelHead.Location = new System.Drawing.Point(187, 8);
            this.labelHead.Name = "labelHead";
            this.labelHead.Size = new System.Drawing.Size(464, 16);
            this.labelHead.TabIndex = 0;
            this.labelHead.Text = "连接成功，账户下一共有Bucket 4 个，请选择需要操作的Bucket";
            // 
            // InfoPanel
            // 
            this.InfoPanel.Controls.Add(this.labelInfo);
            this.InfoPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.InfoPanel.Location = new System.Drawing.Point(0, 33);
            this.InfoPanel.Name = "InfoPanel";
            this.InfoPanel.Size = new System.Drawing.Size(829, 33);
            this.InfoPanel.TabIndex = 2;
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.Location = new System.Drawing.Point(4, 12);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(479, 12);
            this.labelInfo.TabIndex = 0;
            this.labelInfo.Text = "待传输：2000，上次传输时间：2017-8-7 10:52:20，最后一次传输的Bucket为：obrovik-test";
            // 
            // imageListBucket
            // 
            this.imageListBucket.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListBucket.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListBucket.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // listViewBucket
            // 
            this.listViewBucket.ContextMenuStrip = this.contextMenuStrip;
            this.listViewBucket.Location = new System.Drawing.Point(0, 72);
            this.listViewBucket.Name = "listViewBucket";
            this.listViewBucket.Size = new System.Drawing.Size(720, 531);
            this.listViewBucket.TabIndex = 3;
            this.listViewBucket.UseCompatibleStateImageBehavior = false;
            this.listViewBucket.SelectedIndexChanged += new System.EventHandler(this.listViewBucket_SelectedIndexChanged);
            this.listViewBucket.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewBucket_MouseDoubleClick);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.刷新ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.创建BucketToolStripMenuItem,
            this.删除BucketToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(131, 76);
            // 
            // 刷新ToolStripMenuItem
            // 
            this.刷新ToolStripMenuItem.Name = "刷新ToolStripMenuItem";
            this.刷新ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.刷新ToolStripMenuItem.Text = "刷新";
            this.刷新ToolStripMenuItem.Click += new System.EventHandler(this.刷新ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(127, 6);
            // 
            // 创建BucketToolStripMenuItem
            // 
            this.创建BucketToolStripMenuItem.Name = "创建BucketToolStripMenuItem";
            this.创建BucketToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.创建BucketToolStripMenuItem.Text = "新建Bucket";
            // 
            // 删除BucketToolStripMenuItem
            // 
            this.删除BucketToolStripMenuItem.Name = "删除BucketToolStripMenuItem";
            this.删除BucketToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.删除BucketToolStripMenuItem.Text = "删除Bucket";
            // 
            // timerBucket
            // 
            this.timerBucket.Tick += new System.EventHandler(this.timerBucket_Tick);
            // 
            // pictureBoxBucket
            // 
            this.pictureBoxBucket.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxBucket.Image")));
            this.pictureBoxBucket.Location = new System.Drawing.Point(726, 168);
            this.pictureBoxBucket.Name = "pictureBoxBucket";
            this.pictureBoxBucket.Size = new System.Drawing.Size(35, 29);
            this.pictureBoxBucket.TabIndex = 4;
            this.pictureBoxBucket.TabStop = false;
            this.pictureBoxBucket.Visible = false;
            // 
            // FormBucketList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(829, 628);
            this.Controls.Add(this.pictureBoxBucket);
            this.Controls.Add(this.listViewBucket);
            this.Controls.Add(this.InfoPanel);
            this.Controls.Add(this.HeadPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormBucketList";
            this.Text = "FormBucketList";
            this.Load += new System.EventHandler(this.FormBucketList_Load);
            this.HeadPanel.ResumeLayout(false);
            this.HeadPanel.PerformLayout();
            this.InfoPanel.ResumeLayout(false);
            this.InfoPanel.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBucket)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel HeadPanel;
        private System.Windows.Forms.Label labelHead;
        private System.Windows.Forms.Panel InfoPanel;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.ImageList imageListBucket;
        private System.Windows.Forms.ListView listViewBucket;
        private System.Windows.Forms.Timer timerBucket;
        private System.Windows.Forms.PictureBox pictureBoxBucket;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem 刷新ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 创建BucketToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除BucketToolStripMenuItem;
    }
}
