/*
 * Shows failed transfer records in a details-view list and offers a context menu to view, open,
 * clear and re-queue them. The constructor turns each column's position into an index field, and
 * every handler uses those indices to read sub-item text from the focused or selected rows.
 * Handlers branch on the exact text of the direction column: upload, download or delete.
 * Re-queueing builds CTransInfo entries, adds them to ObrovikFileCache's waiting list, calls
 * FormMain.AlertStartTrans, and then shows a label that timerHideAlert hides later. Clearing
 * deletes one day's log file, named from FormTransList's date picker, and resets lists and
 * counters on that form as well.
 */
namespace OBROVIK.Yun.UI
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using OBROVIK.Common;
    using OBROVIK.Yun.Interfaces;

    /// <summary>
    /// Lists failed transfers. Rows are read back by column, so every row's sub-items must follow
    /// the column order set in InitializeComponent.
    /// </summary>
    public class FormLogError : Form
    {
        /// <summary>
        /// Owns the context menu and both timers, so disposing it in Dispose releases all three.
        /// </summary>
        private IContainer components;
        private Label labelShowAlert;
        /// <summary>
        /// Public, so code outside this form can fill it. Rows added there must follow the column
        /// order that the m_i indices assume.
        /// </summary>
        public ListViewNF listViewLog;
        private ColumnHeader columnHeaderBucket;
        private ColumnHeader columnHeaderDstFile;
        private ColumnHeader columnHeaderNote;
        private ColumnHeader columnHeaderSize;
        private ColumnHeader columnHeaderSrcFile;
        private ColumnHeader columnHeaderSucc;
        private ColumnHeader columnHeaderTime;
        private ColumnHeader columnHeaderUpOrDown;
        private ColumnHeader columnHeaderUsetime;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem 查看详情ToolStripMenuItem;
        private ToolStripMenuItem 打开文件ToolStripMenuItem;
        private ToolStripMenuItem 打开日志目录ToolStripMenuItem;
        private ToolStripMenuItem 打开文件路径ToolStripMenuItem;
        private ToolStripMenuItem 清理所有日志ToolStripMenuItem;
        private ToolStripMenuItem 重传选中的失败任务ToolStripMenuItem;
        /// <summary>
        /// Each m_i field holds a SubItems index. It is set once in the constructor and never
        /// changes afterwards.
        /// </summary>
        private int m_iBucket;
        private int m_iDstFile;
        private int m_iNote;
        private int m_iSize;
        private int m_iSrcFile;
        private int m_iSucc;
        private int m_iTime;
        private int m_iUpOrDown;
        private int m_iUsetime;
        /// <summary>
        /// Public, so other code can enable it. Its only tick handler switches it off again.
        /// </summary>
        public Timer timerLog;
        /// <summary>
        /// Used here only to call AlertStartTrans after failed rows have been queued.
        /// </summary>
        private FormMain _formMain;
        /// <summary>
        /// Supplies the date picker text for the log file name, the success and failure counter
        /// buttons, and the finished-log form whose list is cleared along with this one.
        /// </summary>
        private FormTransList _formTransList;
        private Timer timerHideAlert;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem2;

        public FormLogError(FormMain formMain, FormTransList formTransList)
        {
            // InitializeComponent must run first, because it creates every control and column that
            // the following lines read.
            this.InitializeComponent();
            this._formTransList = formTransList;
            this._formMain = formMain;
            // Filling the form replaces the designer's fixed location and size, so the list
            // follows the form's size.
            this.listViewLog.Dock = DockStyle.Fill;
            // These are read right after InitializeComponent, so each index equals the column's
            // position in the order the columns were added. They are then used as SubItems
            // indices.
            this.m_iTime = this.columnHeaderTime.DisplayIndex;
            this.m_iBucket = this.columnHeaderBucket.DisplayIndex;
            this.m_iUpOrDown = this.columnHeaderUpOrDown.DisplayIndex;
            this.m_iSrcFile = this.columnHeaderSrcFile.DisplayIndex;
            this.m_iDstFile = this.columnHeaderDstFile.DisplayIndex;
            this.m_iSize = this.columnHeaderSize.DisplayIndex;
            this.m_iSucc = this.columnHeaderSucc.DisplayIndex;
            this.m_iUsetime = this.columnHeaderUsetime.DisplayIndex;
            this.m_iNote = this.columnHeaderNote.DisplayIndex;
            // A 1-pixel-wide, 16-pixel-high image list makes every row at least 16 pixels tall
            // without reserving visible icon space.
            ImageList list = new ImageList();
            list.ImageSize = new Size(1, 16);
            this.listViewLog.SmallImageList = list;
            // The list starts empty. Rows are added from outside this form.
            this.listViewLog.Items.Clear();
        }

        private void FormLogError_Load(object sender, EventArgs e)
        {
            // The designer gives the label a placeholder text and leaves it visible, so it is
            // blanked and hidden until a re-queue shows it.
            this.labelShowAlert.Text = "";
            this.labelShowAlert.Visible = false;
        }

        private void FormLogError_Resize(object sender, EventArgs e)
        {
            // The local and remote address columns (positions 3 and 4) share whatever width is
            // left after 580 pixels for the others. For example, a 980-pixel form gives (980 -
            // 580) / 2 = 200 each.
            this.listViewLog.Columns[3].Width = (base.Width - 580) / 2;
            // The remote column copies the local column's computed width, keeping the two equal.
            this.listViewLog.Columns[4].Width = this.listViewLog.Columns[3].Width;
            // This roughly centres the alert label over the list.
            this.labelShowAlert.Left = (this.listViewLog.Width / 2) - 100;
            this.labelShowAlert.Top = (this.listViewLog.Height / 2) - 50;
        }

        private void 查看详情ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Does nothing on an empty list or with no focused row. It uses the focused row, not
            // the selection.
            if (this.listViewLog.Items.Count != 0)
            {
                if (this.listViewLog.FocusedItem != null)
                {
                    // Eight of the nine columns are read; the size column is left out. Each row
                    // needs at least nine sub-items, because the note index is 8. A shorter row
                    // makes the SubItems indexer throw.
                    string strBucket = this.listViewLog.FocusedItem.SubItems[this.m_iBucket].Text;
                    string strUpOrDown = this.listViewLog.FocusedItem.SubItems[this.m_iUpOrDown].Text;
                    string strUsetime = this.listViewLog.FocusedItem.SubItems[this.m_iUsetime].Text;
                    string strSrcFile = this.listViewLog.FocusedItem.SubItems[this.m_iSrcFile].Text;
                    string strDstFile = this.listViewLog.FocusedItem.SubItems[this.m_iDstFile].Text;
                    string strNote = this.listViewLog.FocusedItem.SubItems[this.m_iNote].Text;
                    string strSucc = this.listViewLog.FocusedItem.SubItems[this.m_iSucc].Text;
                    string strTime = this.listViewLog.FocusedItem.SubItems[this.m_iTime].Text;
                    // The note comes last, after a blank line, because it may be long.
                    string mainText = $"Bucket名：{strBucket}\n方式：{strUpOrDown}\n源文件：{strSrcFile}\n目标文件：{strDstFile}\n耗时：{strUsetime}\n结果：{strSucc}\n时间：{strTime}\n\n备注：{strNote}";
                    // Passing this form as owner makes the box modal to it.
                    MessageBoxEx.Show(this, mainText, "青松", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void 打开文件路径ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.listViewLog.Items.Count != 0)
            {
                if (this.listViewLog.FocusedItem != null)
                {
                    // Only upload and download rows open anything. Any other direction, such as a
                    // deletion, is ignored.
                    string strUpOrDown = this.listViewLog.FocusedItem.SubItems[this.m_iUpOrDown].Text;
                    // These comparisons are exact ordinal string equality, so any other spelling
                    // of the direction matches neither branch.
                    if (strUpOrDown == "上传")
                    {
                        // The local-address column is read, and the remote address is not used.
                        string path = this.listViewLog.FocusedItem.SubItems[this.m_iSrcFile].Text;
                        ObrovikFile.ApiOpenExplorer(path);
                    }
                    else if (strUpOrDown == "下载")
                    {
                        // A download row also passes the local-address column, so both branches
                        // open the same column's path.
                        string strFile = this.listViewLog.FocusedItem.SubItems[this.m_iSrcFile].Text;
                        ObrovikFile.ApiOpenExplorer(strFile);
                    }
                }
            }
        }

        private void 打开文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.listViewLog.Items.Count != 0)
            {
                if (this.listViewLog.FocusedItem != null)
                {
                    string strUpOrDown = this.listViewLog.FocusedItem.SubItems[this.m_iUpOrDown].Text;
                    // Same branching as the path handler, but the file itself is handed to
                    // ApiOpenTxtFile.
                    if (strUpOrDown == "上传")
                    {
                        string filename = this.listViewLog.FocusedItem.SubItems[this.m_iSrcFile].Text;
                        ObrovikFile.ApiOpenTxtFile(filename);
                    }
                    else if (strUpOrDown == "下载")
                    {
                        // For downloads this is again the local-address column.
                        string strFile = this.listViewLog.FocusedItem.SubItems[this.m_iSrcFile].Text;
                        ObrovikFile.ApiOpenTxtFile(strFile);
                    }
                }
            }
        }

        private void 打开日志目录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The working directory is concatenated directly, so it must already end with a
            // separator.
            string path = ObrovikApi.GetCurrWorkingDir() + @"log\oss\";
            // The directory is opened as built. Whether it exists is not checked first.
            ObrovikFile.ApiOpenExplorer(path);
        }

        private void 清理所有日志ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The log name is "oss_" plus the transfer list's date picker text plus ".log". The
            // picker's display format must match how log files are named, or no file is found.
            string strDate = this._formTransList.dateTimePicker.Text;
            // The path has the form working directory + log\oss\oss_ + picker text + .log.
            string strLogFile = ObrovikApi.GetCurrWorkingDir() + @"log\oss\oss_" + strDate + ".log";
            // When the file does not exist, no confirmation is asked and the code falls through to
            // clear the lists directly.
            if (ObrovikFile.IsFileExists(strLogFile))
            {
                string msg = "确定要删除日志文件：" + strLogFile + " 吗？";
                if (MessageBoxEx.Show(this, msg, "青松", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        // A failure, such as the file being locked, is caught and reported.
                        // Execution then continues to the clearing below.
                        File.Delete(strLogFile);
                    }
                    catch (Exception exception)
                    {
                        MessageBoxEx.Show(this, "删除出错：" + exception.Message, "青松", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                else
                {
                    // Answering No leaves the file, both lists and both counters unchanged.
                    return;
                }
            }
            // The lists and both counters are reset even when the file did not exist or the
            // delete failed, but not when the user answered No. The finished log's list on the
            // transfer list form is cleared too.
            this.listViewLog.Items.Clear();
            this._formTransList.buttonSucced.Text = "已完成(0)";
            this._formTransList.buttonFailed.Text = "已失败(0)";
            // The finished list lives on another form, reached through FormTransList's
            // m_FormLogFinished field.
            this._formTransList.m_FormLogFinished.listViewLog.Items.Clear();
        }

        /// <summary>
        /// Nothing happens on an empty list. With rows but no selection, a prompt is shown instead
        /// of a confirmation.
        /// </summary>
        private void 重传选中的失败任务ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.listViewLog.Items.Count != 0)
            {
                // Selected rows are greyed while the confirmation is open. This color is kept to
                // restore them afterwards.
                Color backColor = this.listViewLog.BackColor;
                // Counts the rows selected before the dialog opens. This count is used in both the
                // confirmation and the final alert.
                int iSelected = 0;
                for (int i = 0; i < this.listViewLog.Items.Count; i++)
                {
                    if (this.listViewLog.Items[i].Selected)
                    {
                        iSelected++;
                        // The grey background marks which rows the confirmation refers to while it
                        // is open.
                        this.listViewLog.Items[i].BackColor = Color.Gray;
                    }
                }
                if (iSelected != 0)
                {
                    // For example, three selected rows produce a question naming 3 items.
                    string msg = "确定重传失败的 " + iSelected + " 个项目吗？";
                    if (MessageBoxEx.Show(this, msg, "青松", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    {
                        // On cancel, every row is reset to the saved color, not only the selected
                        // ones.
                        for (int j = 0; j < this.listViewLog.Items.Count; j++)
                        {
                            // Rows outside the selection were never greyed, so resetting them is
                            // harmless.
                            this.listViewLog.Items[j].BackColor = backColor;
                        }
                    }
                    else
                    {
                        // The selection is read again after the dialog. Only rows still selected
                        // are restored and queued.
                        for (int k = 0; k < this.listViewLog.Items.Count; k++)
                        {
                            if (this.listViewLog.Items[k].Selected)
                            {
                                // Each queued row gets its color back before it is read. The rows
                                // stay in the list after queuing.
                                this.listViewLog.Items[k].BackColor = backColor;
                                string bucketName = this.listViewLog.Items[k].SubItems[this.m_iBucket].Text;
                                string strUpOrDown = this.listViewLog.Items[k].SubItems[this.m_iUpOrDown].Text;
                                string localPath = this.listViewLog.Items[k].SubItems[this.m_iSrcFile].Text;
                                string remotePath = this.listViewLog.Items[k].SubItems[this.m_iDstFile].Text;
                                // A row whose direction matches none of the three cases is still
                                // queued, with only the bucket name set.
                                CTransInfo transInfo = new CTransInfo();
                                transInfo.bucketName = bucketName;
                                if (strUpOrDown == "上传")
                                {
                                    transInfo.localPath = localPath;
                                    transInfo.remotePath = remotePath;
                                    transInfo.transType = ETransType.Upload;
                                }
                                else if (strUpOrDown == "下载")
                                {
                                    transInfo.localPath = localPath;
                                    transInfo.remotePath = remotePath;
                                    transInfo.transType = ETransType.Download;
                                }
                                else if (strUpOrDown == "删除")
                                {
                                    // A deletion has no local file, so "-" fills the local path.
                                    transInfo.localPath = "-";
                                    transInfo.remotePath = remotePath;
                                    transInfo.transType = ETransType.Delete;
                                }
                                // One entry is added per still-selected row, in list order from
                                // top to bottom.
                                ObrovikFileCache.AddWaitTransList(transInfo);
                            }
                        }
                        // Entries are all queued before the main form is told to start
                        // transferring.
                        this._formMain.AlertStartTrans();
                        // The number reported is iSelected from the first pass, not a count of the
                        // entries queued after the dialog.
                        this.labelShowAlert.Text = iSelected + " 个文件加入到传输队列，请耐心等待。";
                        this.labelShowAlert.Visible = true;
                        // timerHideAlert runs every 2000 ms. Its handler turns it off, so
                        // the alert hides once, about two seconds later.
                        this.timerHideAlert.Enabled = true;
                    }
                }
                else
                {
                    // The prompt offers Yes and No with No as the default, and its answer is not
                    // checked.
                    string text = "请先选择需要删除的项目再操作。";
                    MessageBoxEx.Show(this, text, "青松", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                }
            }
        }

        /// <summary>
        /// Controls added to Controls are disposed by base.Dispose. components covers the
        /// non-control parts.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                // Disposes the context menu and both timers, which were created with this
                // container.
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The column AddRange call fixes the sub-item indices as time 0, bucket 1, direction 2,
        /// local 3, remote 4, size 5, status 6, elapsed time 7 and note 8. The constructor's m_i
        /// fields and the Resize handler's positions 3 and 4 depend on this order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.listViewLog = new ListViewNF();
            this.columnHeaderTime = new ColumnHeader();
            this.columnHeaderBucket = new ColumnHeader();
            this.columnHeaderUpOrDown = new ColumnHeader();
            this.columnHeaderSrcFile = new ColumnHeader();
            this.columnHeaderDstFile = new ColumnHeader();
            this.columnHeaderSize = new ColumnHeader();
            this.columnHeaderSucc = new ColumnHeader();
            this.columnHeaderUsetime = new ColumnHeader();
            this.columnHeaderNote = new ColumnHeader();
            this.contextMenuStrip = new ContextMenuStrip(this.components);
            this.查看详情ToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.打开文件ToolStripMenuItem = new ToolStripMenuItem();
            this.打开文件路径ToolStripMenuItem = new ToolStripMenuItem();
            this.清理所有日志ToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.重传选中的失败任务ToolStripMenuItem = new ToolStripMenuItem();
            this.打开日志目录ToolStripMenuItem = new ToolStripMenuItem();
            this.timerLog = new Timer(this.components);
            this.labelShowAlert = new Label();
            this.timerHideAlert = new Timer(this.components);
            this.contextMenuStrip.SuspendLayout();
            base.SuspendLayout();
            this.listViewLog.AllowDrop = true;
            this.listViewLog.Columns.AddRange(new ColumnHeader[] { this.columnHeaderTime, this.columnHeaderBucket, this.columnHeaderUpOrDown, this.columnHeaderSrcFile, this.columnHeaderDstFile, this.columnHeaderSize, this.columnHeaderSucc, this.columnHeaderUsetime, this.columnHeaderNote });
            this.listViewLog.ContextMenuStrip = this.contextMenuStrip;
            this.listViewLog.ForeColor = Color.Maroon;
            this.listViewLog.FullRowSelect = true;
            this.listViewLog.GridLines = true;
            this.listViewLog.Location = new Point(3, 12);
            this.listViewLog.Name = "listViewLog";
            this.listViewLog.Size = new Size(855, 528);
            this.listViewLog.TabIndex = 2;
            this.listViewLog.UseCompatibleStateImageBehavior = false;
            this.listViewLog.View = View.Details;
            this.listViewLog.DoubleClick += new EventHandler(this.listViewLog_DoubleClick);
            this.columnHeaderTime.Text = "时间";
            this.columnHeaderTime.Width = 136;
            this.columnHeaderBucket.Text = "Bucket";
            this.columnHeaderBucket.Width = 70;
            this.columnHeaderUpOrDown.Text = "方向";
            this.columnHeaderUpOrDown.Width = 50;
            this.columnHeaderSrcFile.Text = "本地地址";
            this.columnHeaderSrcFile.Width = 200;
            this.columnHeaderDstFile.Text = "远程地址";
            this.columnHeaderDstFile.Width = 200;
            this.columnHeaderSize.Text = "大小";
            this.columnHeaderSize.TextAlign = HorizontalAlignment.Right;
            this.columnHeaderSize.Width = 80;
            this.columnHeaderSucc.Text = "状态";
            this.columnHeaderSucc.Width = 40;
            this.columnHeaderUsetime.Text = "耗时";
            this.columnHeaderUsetime.TextAlign = HorizontalAlignment.Center;
            this.columnHeaderNote.Text = "备注";
            this.columnHeaderNote.Width = 120;
            this.contextMenuStrip.Items.AddRange(new ToolStripItem[] { this.查看详情ToolStripMenuItem, this.toolStripMenuItem1, this.打开文件ToolStripMenuItem, this.打开文件路径ToolStripMenuItem, this.清理所有日志ToolStripMenuItem, this.toolStripMenuItem2, this.重传选中的失败任务ToolStripMenuItem, this.打开日志目录ToolStripMenuItem });
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new Size(179, 148);
            this.查看详情ToolStripMenuItem.Name = "查看详情ToolStripMenuItem";
            this.查看详情ToolStripMenuItem.Size = new Size(178, 22);
            this.查看详情ToolStripMenuItem.Text = "查看详情";
            this.查看详情ToolStripMenuItem.Click += new EventHandler(this.查看详情ToolStripMenuItem_Click);
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(175, 6);
            this.打开文件ToolStripMenuItem.Name = "打开文件ToolStripMenuItem";
            this.打开文件ToolStripMenuItem.Size = new Size(178, 22);
            this.打开文件ToolStripMenuItem.Text = "打开文件";
            this.打开文件ToolStripMenuItem.Click += new EventHandler(this.打开文件ToolStripMenuItem_Click);
            this.打开文件路径ToolStripMenuItem.Name = "打开文件路径ToolStripMenuItem";
            this.打开文件路径ToolStripMenuItem.Size = new Size(178, 22);
            this.打开文件路径ToolStripMenuItem.Text = "打开文件路径";
            this.打开文件路径ToolStripMenuItem.Click += new EventHandler(this.打开文件路径ToolStripMenuItem_Click);
            this.清理所有日志ToolStripMenuItem.Name = "清理所有日志ToolStripMenuItem";
            this.清理所有日志ToolStripMenuItem.Size = new Size(178, 22);
            this.清理所有日志ToolStripMenuItem.Text = "清除当天日志";
            this.清理所有日志ToolStripMenuItem.Click += new EventHandler(this.清理所有日志ToolStripMenuItem_Click);
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(175, 6);
            this.重传选中的失败任务ToolStripMenuItem.Name = "重传选中的失败任务ToolStripMenuItem";
            this.重传选中的失败任务ToolStripMenuItem.Size = new Size(178, 22);
            this.重传选中的失败任务ToolStripMenuItem.Text = "重传选中的失败任务";
            this.重传选中的失败任务ToolStripMenuItem.Click += new EventHandler(this.重传选中的失败任务ToolStripMenuItem_Click);
            this.打开日志目录ToolStripMenuItem.Name = "打开日志目录ToolStripMenuItem";
            this.打开日志目录ToolStripMenuItem.Size = new Size(178, 22);
            this.打开日志目录ToolStripMenuItem.Text = "打开日志目录";
            this.打开日志目录ToolStripMenuItem.Click += new EventHandler(this.打开日志目录ToolStripMenuItem_Click);
            this.timerLog.Interval = 500;
            this.timerLog.Tick += new EventHandler(this.timerLog_Tick);
            this.labelShowAlert.AutoSize = true;
            this.labelShowAlert.BackColor = Color.FromArgb(192, 255, 192);
            this.labelShowAlert.BorderStyle = BorderStyle.FixedSingle;
            this.labelShowAlert.Font = new Font("宋体", 10.5f, FontStyle.Regular, GraphicsUnit.Point, 134);
            this.labelShowAlert.ForeColor = Color.Blue;
            this.labelShowAlert.Location = new Point(424, 291);
            this.labelShowAlert.Name = "labelShowAlert";
            this.labelShowAlert.Padding = new Padding(5);
            this.labelShowAlert.Size = new Size(145, 26);
            this.labelShowAlert.TabIndex = 7;
            this.labelShowAlert.Text = "添加到重传队列成功";
            this.labelShowAlert.TextAlign = ContentAlignment.MiddleCenter;
            this.timerHideAlert.Interval = 2000;
            this.timerHideAlert.Tick += new EventHandler(this.timerHideAlert_Tick);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            base.ClientSize = new Size(951, 608);
            base.Controls.Add(this.labelShowAlert);
            base.Controls.Add(this.listViewLog);
            base.Name = "FormLogError";
            this.Text = "FormLogError";
            base.Load += new EventHandler(this.FormLogError_Load);
            base.Resize += new EventHandler(this.FormLogError_Resize);
            this.contextMenuStrip.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// The sender and event arguments are passed along unchanged. The details handler ignores
        /// them.
        /// </summary>
        private void listViewLog_DoubleClick(object sender, EventArgs e)
        {
            // A double-click shows the same details as the context menu item.
            this.查看详情ToolStripMenuItem_Click(sender, e);
        }

        private void timerHideAlert_Tick(object sender, EventArgs e)
        {
            // Disabling first means the timer cannot tick again before the label is hidden, so one
            // enable gives one hide.
            this.timerHideAlert.Enabled = false;
            this.labelShowAlert.Visible = false;
        }

        private void timerLog_Tick(object sender, EventArgs e)
        {
            // The handler only disables the timer, so each enabling gives at most one tick, about
            // 500 ms later.
            this.timerLog.Enabled = false;
        }

        /// <summary>
        /// A void delegate type that takes no parameters, nested in this form.
        /// </summary>
        public delegate void ActionNull();
    }
}
