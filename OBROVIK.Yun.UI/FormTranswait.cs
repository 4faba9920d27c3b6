/*
 * Shows the pending transfer queue kept in a task file under the working directory, and lets the
 * user start transfers, delete chosen entries or clear the whole queue. A timer polls the file and
 * reloads it only when its length changes. On reload, ObrovikFileCache.GetTransWaitList fills
 * m_task_wait, then ShowListProc rebuilds the rows and icons and writes the count onto the parent
 * window's button. Each row index equals its entry's index in m_task_wait, and deletion depends on
 * that to remove both together before writing the list back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using OBROVIK.Common;
using OBROVIK.Yun.Aliyun;
using OBROVIK.Yun.Interfaces;

namespace OBROVIK.Yun.UI
{
    // 本文件主要实现：传输队列管理集合
    public class FormTranswait : Form
    {
        /// <summary>
        /// Set in the constructor; the timer checks this file for existence and length on every
        /// tick.
        /// </summary>
        private string m_TransWaitFile = "";       // 滚动传输队列文件
        /// <summary>
        /// Filled by ReloadTransWait in file order; ShowListProc adds exactly one row per entry, so
        /// row i shows m_task_wait[i].
        /// </summary>
        private List<CTransInfo> m_task_wait = new List<CTransInfo>();
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ColumnHeader columnHeaderSize;
        private System.Windows.Forms.ColumnHeader columnHeaderBucket;
        private System.Windows.Forms.ColumnHeader columnHeaderUpOrDown;
        private System.Windows.Forms.ColumnHeader columnHeaderFileName;
        private System.Windows.Forms.ColumnHeader columnHeaderSrcFile;
        private System.Windows.Forms.ColumnHeader columnHeaderProcess;
        private System.Windows.Forms.ColumnHeader columnHeaderUsetime;
        public ListViewProgress listViewObject;
        private System.Windows.Forms.ColumnHeader columnHeaderSpeed;
        private System.Windows.Forms.ColumnHeader columnHeaderDstFile;
        private Label labelStatus;
        private ToolTip toolTip;
        public Timer timer;
        private ImageList imageListTrans;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem 删除该条传输任务ToolStripMenuItem;
        private ToolStripMenuItem 删除传输对垒ToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItemRefresh;
        private ToolStripMenuItem 开始传输ToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private FormTransList _formTransList;        // 上级窗口
        private FormMain _formMain;
        /// <summary>
        /// Only the length is compared, so an edit that keeps the same length is not reloaded.
        /// Starting at 0 means an existing non-empty file loads on the first tick, but an empty one
        /// does not.
        /// </summary>
        private long m_LastModifySize = 0;           // 上次文件大小

        /// <summary>
        /// 构造本文件
        /// </summary>
        /// <param name="formMain"></param>
        /// <param name="formTransList"></param>
        public FormTranswait( FormMain formMain, FormTransList formTransList )
        {
            InitializeComponent();
            _formTransList = formTransList;
            _formMain = formMain;
            // The subfolder is concatenated directly onto the working directory, with no separator
            // added here.
            m_TransWaitFile = ObrovikApi.GetCurrWorkingDir() + "task\\oss_trans_wait.tmp";
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer starts at a 1000 ms interval and is not enabled here. The Bucket and time
        /// columns have width 0, so they stay hidden although rows still fill them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.开始传输ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.删除该条传输任务ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除传输对垒ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemRefresh = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListTrans = new System.Windows.Forms.ImageList(this.components);
            this.labelStatus = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.timer = new System.Windows.Forms.Timer(this.components);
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
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.开始传输ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.删除该条传输任务ToolStripMenuItem,
            this.删除传输对垒ToolStripMenuItem,
            this.toolStripMenuItem2,
            this.toolStripMenuItemRefresh});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(191, 104);
            // 
            // 开始传输ToolStripMenuItem
            // 
            this.开始传输ToolStripMenuItem.Name = "开始传输ToolStripMenuItem";
            this.开始传输ToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.开始传输ToolStripMenuItem.Text = "开始传输";
            this.开始传输ToolStripMenuItem.Click += new System.EventHandler(this.开始传输ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(187, 6);
            // 
            // 删除该条传输任务ToolStripMenuItem
            // 
            this.删除该条传输任务ToolStripMenuItem.Name = "删除该条传输任务ToolStripMenuItem";
            this.删除该条传输任务ToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.删除该条传输任务ToolStripMenuItem.Text = "删除选中的传输任务";
            this.删除该条传输任务ToolStripMenuItem.Click += new System.EventHandler(this.删除该条传输任务ToolStripMenuItem_Click);
            // 
            // 删除传输对垒ToolStripMenuItem
            // 
            this.删除传输对垒ToolStripMenuItem.Name = "删除传输对垒ToolStripMenuItem";
            this.删除传输对垒ToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.删除传输对垒ToolStripMenuItem.Text = "清理整个待传输的队列";
            this.删除传输对垒ToolStripMenuItem.Click += new System.EventHandler(this.删除传输对垒ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(187, 6);
            // 
            // toolStripMenuItemRefresh
            // 
            this.toolStripMenuItemRefresh.Name = "toolStripMenuItemRefresh";
            this.toolStripMenuItemRefresh.Size = new System.Drawing.Size(190, 22);
            this.toolStripMenuItemRefresh.Text = "刷新";
            this.toolStripMenuItemRefresh.Click += new System.EventHandler(this.toolStripMenuItemRefresh_Click);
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
            this.labelStatus.Location = new System.Drawing.Point(12, 536);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(41, 12);
            this.labelStatus.TabIndex = 4;
            this.labelStatus.Text = "label1";
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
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
            this.listViewObject.Location = new System.Drawing.Point(-1, 3);
            this.listViewObject.Name = "listViewObject";
            this.listViewObject.OwnerDraw = true;
            this.listViewObject.ProgressColor = System.Drawing.Color.Red;
            this.listViewObject.ProgressColumIndex = -1;
            this.listViewObject.ProgressTextColor = System.Drawing.Color.Black;
            this.listViewObject.Size = new System.Drawing.Size(855, 521);
            this.listViewObject.SmallImageList = this.imageListTrans;
            this.listViewObject.TabIndex = 3;
            this.listViewObject.UseCompatibleStateImageBehavior = false;
            this.listViewObject.View = System.Windows.Forms.View.Details;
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
            // FormTranswait
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(891, 557);
            this.Controls.Add(this.listViewObject);
            this.Controls.Add(this.labelStatus);
            this.Name = "FormTranswait";
            this.Text = "FormTranswait";
            this.Load += new System.EventHandler(this.FormTranswait_Load);
            this.Resize += new System.EventHandler(this.FormTranswait_Resize);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void FormTranswait_Load( object sender, EventArgs e )
        {
            // Filling the form triggers Resize, which sizes the last two columns from the form
            // width.
            this.listViewObject.Dock = DockStyle.Fill;
            this.toolTip.SetToolTip(this.listViewObject, "等待传输的文件列表，正在传输中列表文件传输完成后，将会自动加载待传输列表文件。");

        }

        /// <summary>
        /// 定时器处理程序：定时将传输等待文件读入到列表中集合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick( object sender, EventArgs e )
        {
            // The timer stays off while a possible reload runs, and is restarted with the 2 s
            // interval at the end of the tick.
            this.timer.Enabled = false;
            // 先判断文件是否存在，然后判断文件是否修改
            if ( ObrovikFile.IsFileExists(m_TransWaitFile) )
            {
                // 如果文件存在，则判断是否修改
                long iFileSize = ObrovikFile.GetFileLengh(m_TransWaitFile);
                // Example: the file grows from 0 to 512 bytes, so it reloads; the next tick still
                // sees 512, so nothing happens.
                if ( iFileSize != m_LastModifySize )
                {
                    m_LastModifySize = iFileSize;
                    ReloadTransWait();
                }
            }
            else
            {
                // 万一想要显示的文件在系统中不存在，就自动清理
                if ( this.listViewObject.Items.Count != 0 )
                {
                    // m_LastModifySize is not reset here. If the file reappears with the same
                    // length as before, it is not reloaded.
                    this.listViewObject.Items.Clear();
                    this._formTransList.buttonTransWait.Text = "待传输(0)";
                }
                else
                {
                    this._formTransList.buttonTransWait.Text = "待传输(0)";
                }
            }
            // After any tick the polling settles at 2 s, even after a 100 ms refresh.
            this.timer.Interval = 2000;	// 都完成了还是看2秒
            this.timer.Enabled = true;
        }

        /// <summary>
        /// 重新装入传输的文件
        /// </summary>
        private void ReloadTransWait()
        {
            // 先清理列表
            if ( this.listViewObject.Items.Count != 0 )
            {
                this.listViewObject.Items.Clear();
            }
            // Rows and entries are both emptied first, so the list is rebuilt from the file alone.
            m_task_wait.Clear();
            int iRet = ObrovikFileCache.GetTransWaitList(ref m_task_wait, true);
            // -1 is treated as the file being busy, and the read is retried once; the result of
            // the retry is not checked.
            if ( iRet == -1 )
            {
                // 并发了，再次读取一次
                ObrovikFileCache.GetTransWaitList(ref m_task_wait, true);
            }
            // 显示出来
            if ( m_task_wait.Count == 0 )
            {
                // With an empty queue no rows are drawn, and the parent's button text is left as
                // it was.
                return;
            }
            ShowListProc();
        }

        /// <summary>
        /// 写入列表函数
        /// </summary>
        private void ShowListProc()
        {
            string FileName = "";
            string FileSize = "";
            string UpOrDown = "";
            this.listViewObject.Items.Clear();
            // Icons are rebuilt along with the rows, one per entry, so the item's image index
            // Count - 1 equals its row index.
            this.imageListTrans.Images.Clear();

            ObrovikIcon Hi = new ObrovikIcon();
            for ( int Index = 0; Index < m_task_wait.Count; Index++ )
            {
                // A local path longer than two characters picks the icon; otherwise the remote
                // path's file type is used.
                if ( m_task_wait[Index].localPath.Length > 2 )
                {
                    imageListTrans.Images.Add(Hi.GetIconByFileType(m_task_wait[Index].localPath, false));
                }
                else
                {
                    imageListTrans.Images.Add(Hi.GetIconByFileType(m_task_wait[Index].remotePath, false));
                }
                // 优先选择本地对垒名称
                FileName = ObrovikFile.GetDirNameFromPath(m_task_wait[Index].localPath);
                // An empty or "-" local name falls back to the remote path's name.
                if ( FileName.Length == 0 || FileName == "-" )
                {
                    FileName = ObrovikFile.GetDirNameFromPath(m_task_wait[Index].remotePath);
                }

                ListViewItem lvi = new ListViewItem( FileName, this.imageListTrans.Images.Count - 1 );
                lvi.SubItems[0].Text = FileName;
                lvi.SubItems.Add(m_task_wait[Index].bucketName);
                if ( m_task_wait[Index].transType == ETransType.Upload )
                {
                    UpOrDown = "上传";
                    // Upload sizes are read from the local file at display time; download and
                    // delete entries show "-".
                    FileSize = ObrovikApi.ConvertBytesToKbEx(ObrovikFile.GetFileLengh(m_task_wait[Index].localPath));
                }
                else if ( m_task_wait[Index].transType == ETransType.Download )
                {
                    UpOrDown = "下载";
                    FileSize = "-";
                }
                else if (m_task_wait[Index].transType == ETransType.Delete )
                {
                    UpOrDown = "删除";
                    FileSize = "-";
                }
                else
                {
                    UpOrDown = "-";
                }
                lvi.SubItems.Add(FileSize);
                lvi.SubItems.Add(UpOrDown);
                // Subitems must follow the column order: name, bucket, size, direction, progress,
                // speed, time, source, target.
                lvi.SubItems.Add("0");	    // 进度
                lvi.SubItems.Add( "0" );    // 速度
                lvi.SubItems.Add(m_task_wait[Index].usetime);    // 用时，应该是剩余时间
                lvi.SubItems.Add(m_task_wait[Index].localPath);
                // The target column joins bucket and remote path, e.g. bucket "b1" with "a/x.txt"
                // gives "b1/a/x.txt".
                lvi.SubItems.Add(m_task_wait[Index].bucketName + "/" + m_task_wait[Index].remotePath );	// 源文件处理，需要兼容绝对文件
                this.listViewObject.Items.Add(lvi);
            }
            // The count comes from the rows just added, so it matches m_task_wait.
            this._formTransList.buttonTransWait.Text = "待传输(" + this.listViewObject.Items.Count + ")";
        }

        private void FormTranswait_Resize(object sender, EventArgs e)
        {
            // The source and target columns split whatever width is left beyond 650 pixels; a form
            // 950 wide gives each 150.
            this.listViewObject.Columns[7].Width = (this.Width - 650) / 2;
            this.listViewObject.Columns[8].Width = this.listViewObject.Columns[7].Width;
        }

        private void 删除传输对垒ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult dr;
            // An empty list returns without asking.
            if ( this.listViewObject.Items.Count == 0 )
            {
                return;
            }
            dr = MessageBoxEx.Show(this,"确定要清理当前等待传输的任务列表吗？", "云存储助手", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (dr != System.Windows.Forms.DialogResult.OK )
            {
                return;
            }
            try
            {
                // The stored queue is cleared before the rows; any exception is swallowed, and
                // m_task_wait and the button text are not changed here.
                ObrovikFileCache.ClearTransWaitList();
                this.listViewObject.Items.Clear();
            }
            catch ( Exception )
            {
            }
        }

        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItemRefresh_Click(object sender, EventArgs e)
        {
            // A refresh only runs a tick sooner; the list is reloaded only if the file length
            // differs from m_LastModifySize.
            this.timer.Interval = 100;
            this.timer.Enabled = true;
        }

        private void 删除该条传输任务ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if ( this.listViewObject.Items.Count == 0 )
            {
                return;
            }
            if ( this.listViewObject.Items.Count == 0 )
            {
                return;
            }
            // Selected rows are counted first so the confirmation can show the number.
            int iTotalSel = 0;
            for ( int index = 0 ; index < this.listViewObject.Items.Count ; index++ )
            {
                if ( this.listViewObject.Items[index].Selected == true )
                {
                    iTotalSel++;
                }
            }
            if ( iTotalSel != 0 )
            {
                DialogResult dr = MessageBoxEx.Show(this,  "确定删除选中的 " + iTotalSel.ToString() + " 条待传输任务吗？", "云存储助手", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if ( dr != System.Windows.Forms.DialogResult.OK )
                {
                    return;
                }
            }
            if ( iTotalSel != 0 )
            {
                // Removing from the end keeps the indexes of rows not yet visited valid. The same
                // index is used for m_task_wait and the row.
                for ( int index = this.listViewObject.Items.Count - 1; index >= 0; index-- )
                {
                    if ( this.listViewObject.Items[index].Selected == true )
                    {
                        try
                        {
                            m_task_wait.RemoveAt(index);
                            this.listViewObject.Items[index].Remove();
                        }
                        catch ( Exception )
                        {
                            MessageBoxEx.Show(this,"系统执行出错！", "云存储助手", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            // The loop stops at the first failure; entries removed before it are
                            // still written below.
                            break;
                        }
                    }
                }
                // 写文件
                ObrovikFileCache.SetTransWaitList(m_task_wait);
                this._formTransList.buttonTransWait.Text = "待传输(" + this.listViewObject.Items.Count + ")";
            }
            else
            {
                MessageBoxEx.Show(this, "未选择想要删除的传输任务。", "云存储助手", MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
        }

        private void listViewObject_KeyPress( object sender, KeyPressEventArgs e )
        {
            // KeyChar 1 is the control character that Ctrl+A produces, so that key selects every
            // row.
            if ( this.listViewObject.Focused && Convert.ToInt32(e.KeyChar) == 1 )
            {
                SelectAllList();
            }
        }

        /// <summary>
        /// 选择列表中的所有记录
        /// </summary>
        private void SelectAllList()
        {
            int index;
            if ( this.listViewObject.Items.Count == 0 )
            {
                return;
            }
            for ( index = 0; index < this.listViewObject.Items.Count; index++ )
            {
                this.listViewObject.Items[index].Selected = true;
            }
        }

        private void 开始传输ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // If a transfer is already running, the click does nothing.
            if ( GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bTransing )
            {
                return;
            }
            GlobalOSS.m_TransStatus = GlobalOSS.TransStatus.bTransing;
            // Besides the global transfer state, the stored auto-run setting is set to "1".
            GlobalOSS.m_ini.SetSysAutoRun("1");         // 同时设置成自动传输，以便在后台有效
        }


    }
}
