using OBROVIK.Common;
using System;
using System.Windows.Forms;
using System.IO;

namespace OBROVIK.Yun.UI
{
    /// <summary>
    /// Shows the completed transfers from one day's log file. Failed lines are added to the list of
    /// the error log form, not to this one.
    /// </summary>
    public class FormLogFinished : Form
    {
        private int m_iBucket;
        private int m_iSize;
        private int m_iUpOrDown;
        private int m_iUsetime;
        private int m_iSrcFile;
        private int m_iDstFile;
        private int m_iNote;
        private int m_iSucc;
        private int m_iTime;//列
        /// <summary>
        /// Cap on the rows in each list: the success list here and the failure list on the error
        /// form are limited separately.
        /// </summary>
        private int m_iMaxShow = 500;//运维工具最大显示条数。
        private FormTransList _formTransList;
        private FormMain _formMain;
        /// <summary>
        /// Set after the first tick, so loading the form again does not restart the timer.
        /// </summary>
        private bool m_bTimerExec;

        private System.ComponentModel.IContainer components;
        public ListViewNF listViewLog;
        private System.Windows.Forms.ColumnHeader columnHeaderBucket;
        private System.Windows.Forms.ColumnHeader columnHeaderSize;
        private System.Windows.Forms.ColumnHeader columnHeaderUpOrDown;
        private System.Windows.Forms.ColumnHeader columnHeaderUsetime;
        private System.Windows.Forms.ColumnHeader columnHeaderSrcFile;
        private System.Windows.Forms.ColumnHeader columnHeaderDstFile;
        private System.Windows.Forms.ColumnHeader columnHeaderNote;
        public System.Windows.Forms.Timer timerLog;
        private System.Windows.Forms.ColumnHeader columnHeaderTime;
        private System.Windows.Forms.ColumnHeader columnHeaderSucc;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem 查看详情ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 打开文件ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 打开文件路径ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 清理所有日志ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem 打开日志目录ToolStripMenuItem;

        public FormLogFinished(FormMain formMain, FormTransList formTransList)
        {
            InitializeComponent();
            _formTransList = formTransList;
            _formMain = formMain;
            this.listViewLog.Dock = DockStyle.Fill;
            // Each column's DisplayIndex is used as the field position in a tab-split log line and
            // as the subitem position. The designer adds the columns as time, bucket, direction,
            // source, destination, size, status, elapsed time, note, which gives 0 to 8.
            // Reordering the columns changes which log field lands where.
            this.m_iTime = columnHeaderTime.DisplayIndex;
            this.m_iBucket = columnHeaderBucket.DisplayIndex;
            this.m_iUpOrDown = columnHeaderUpOrDown.DisplayIndex;
            this.m_iSrcFile = columnHeaderSrcFile.DisplayIndex;
            this.m_iDstFile = columnHeaderDstFile.DisplayIndex;
            this.m_iSize = columnHeaderSize.DisplayIndex;
            this.m_iSucc = columnHeaderSucc.DisplayIndex;
            this.m_iUsetime = columnHeaderUsetime.DisplayIndex;
            this.m_iNote = columnHeaderNote.DisplayIndex;
        }

        private void FormLogFinished_Load(object sender, EventArgs e)
        {
            //解决ListView无法设置行高的问题
            ImageList imgList = new ImageList();
            // A 1×16 image list forces each row to be 16 pixels tall.
            imgList.ImageSize = new System.Drawing.Size(1, 16);
            this.listViewLog.SmallImageList = imgList;
            this.listViewLog.ForeColor = System.Drawing.Color.Green;
            if (!this.m_bTimerExec)
            {
                this.timerLog.Enabled = true;
            }
        }

        private void timerLog_Tick(object sender, EventArgs e)
        {
            // The timer fires only once: it disables itself before loading the log.
            this.timerLog.Enabled = false;
            this.m_bTimerExec = true;
            ShowLogProc();
        }

        public delegate void ActionNull();
        public void ShowLogProc()
        {
            // An empty key shows every line. Otherwise only lines containing the key
            // (case-sensitive) are shown.
            string key = _formTransList.textBoxKey.Text;
            if (this.Visible)
            {
                this._formMain.labelStatus.Text = "当天日志总数：获取中。。。";
            }
            Application.DoEvents();
            int iSuccCount = 0;
            int iFailCount = 0;
            string strDate = _formTransList.dateTimePicker.Text;
            if (string.IsNullOrEmpty(strDate))
            {
                // With no picker text, today's file is used, named oss_ plus the date in
                // yyyy-MM-dd format plus .log.
                strDate = DateTime.Now.ToString("yyyy-MM-dd");
            }
            string sfile = ObrovikApi.GetCurrWorkingDir() + "log\\oss\\oss_" + strDate + ".log";
            int iTotalLog = 0;
            bool bSucc = false;
            if (ObrovikFile.IsFileExists(sfile))
            {
                ObrovikFile.GetFileDataToList(ref _formTransList.m_listLog, sfile);
                iTotalLog = _formTransList.m_listLog.Count;
                _formMain.m_iTotalLog = iTotalLog;
                // The counts start from the rows already in both lists, so the cap applies to the
                // total across calls, not to each call.
                iSuccCount = this.listViewLog.Items.Count;
                iFailCount = this._formMain.m_FormTransList.m_FormLogError.listViewLog.Items.Count;

                int i;
                string[] strArr;
                ListViewItem lvi;
                //避免重复读取
                i = this._formMain.m_FormTransList.m_iLastShowAll;
                if (iTotalLog < i)
                {
                    this.listViewLog.Items.Clear();
                    this._formMain.m_FormTransList.m_FormLogError.listViewLog.Items.Clear();
                    this._formMain.m_FormTransList.m_iLastShowAll = 0;
                    i = 0;
                }
                for (; i < iTotalLog; i++)
                {
                    // The scan stops only when both lists are full. If one list is full, the scan
                    // goes on so the other can still fill.
                    if (iFailCount >= m_iMaxShow && iSuccCount >= m_iMaxShow) break;
                    if (key.Length != 0 && _formTransList.m_listLog[i].IndexOf(key) == -1)
                    {
                        continue;
                    }
                    // A line with a tab-delimited 失败 field is a failure. Every other line counts
                    // as a success.
                    if (_formTransList.m_listLog[i].IndexOf("\t失败\t") != -1)
                    {
                        if (iFailCount >= m_iMaxShow)
                        {
                            continue;
                        }
                        iFailCount++;
                        bSucc = false;
                    }
                    else
                    {
                        if (iSuccCount >= m_iMaxShow)
                        {
                            continue;
                        }
                        iSuccCount++;
                        bSucc = true;
                    }

                    strArr = _formTransList.m_listLog[i].Split('\t');
                    // Eight fields are needed because the highest fixed index, elapsed time, is 7.
                    // The note at index 8 is optional and is left blank when missing.
                    if (strArr.Length >= 8)
                    {
                        lvi = new ListViewItem(i.ToString());
                        // The line index passed to the constructor is replaced at once by the time
                        // field.
                        lvi.SubItems[0].Text = strArr[m_iTime];
                        lvi.SubItems.Add(strArr[m_iBucket]);
                        lvi.SubItems.Add(strArr[m_iUpOrDown]);
                        lvi.SubItems.Add(strArr[m_iSrcFile]);
                        lvi.SubItems.Add(strArr[m_iDstFile]);
                        lvi.SubItems.Add(strArr[m_iSize]);
                        lvi.SubItems.Add(strArr[m_iSucc]);
                        lvi.SubItems.Add(strArr[m_iUsetime]);
                        if (strArr.Length >= 9)
                        {
                            lvi.SubItems.Add(strArr[m_iNote]);
                        }
                        else
                        {
                            lvi.SubItems.Add("");
                        }
                        if (bSucc)
                        {
                            this.listViewLog.Items.Add(lvi);
                            this.listViewLog.Items[this.listViewLog.Items.Count - 1].EnsureVisible();
                        }
                        else
                        {
                            this._formMain.m_FormTransList.m_FormLogError.listViewLog.Items.Add(lvi);
                            this._formMain.m_FormTransList.m_FormLogError.listViewLog.Items[this._formMain.m_FormTransList.m_FormLogError.listViewLog.Items.Count - 1].EnsureVisible();
                        }
                    }
                }//end for
                // This is set even when the loop stopped at the cap, so lines past the cap are not
                // read again on later calls.
                this._formMain.m_FormTransList.m_iLastShowAll = iTotalLog;
            }//end if
            string strSc = iSuccCount.ToString();
            string strFa = iFailCount.ToString();
            // A count at the cap is shown with a trailing plus: 500 becomes "500+".
            if (iSuccCount >= m_iMaxShow)
            {
                strSc += "+";
            }
            if (iFailCount >= m_iMaxShow)
            {
                strFa += "+";
            }
            try
            {
                this._formTransList.buttonSucced.Text = "已完成(" + strSc + ")";
                this._formTransList.buttonFailed.Text = "已失败(" + strFa + ")";
                this._formMain.m_iSuccLog = iSuccCount;
                if (iSuccCount < m_iMaxShow)
                {
                    this._formTransList.buttonSucced.Text = "已完成(" + iSuccCount + ")";
                }
                else
                {
                    this._formTransList.buttonSucced.Text = "已完成(" + m_iMaxShow + "+)";
                }
                this._formMain.m_iFailLog = iFailCount;
                if (iFailCount < m_iMaxShow)
                {
                    this._formTransList.buttonFailed.Text = "已失败(" + iFailCount + ")";
                }
                else
                {
                    this._formTransList.buttonFailed.Text = "已失败(" + m_iMaxShow + "+)";
                }
                // The status line describes whichever list is visible. If neither is visible, the
                // status text is left as it was.
                if (this.Visible)
                {
                    this._formMain.labelStatus.Text = "当天日志总数：" + iTotalLog + "，显示已完成的前：" + iSuccCount + " 条。";
                }
                else if (this._formTransList.m_FormLogError.Visible)
                {
                    this._formMain.labelStatus.Text = "当天日志总数：" + iTotalLog + "，显示已失败的前：" + iFailCount + " 条。";
                }
            }
            catch (Exception e)
            {
                ObrovikLog.WriteSystemLog("ShowLogProc() - " + e.ToString());
            }
        }

        private void 查看详情ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listViewLog.Items.Count == 0) return;
            if (listViewLog.FocusedItem != null)
            {
                // The subitems are read by the same indexes used to build the row. This works only
                // because the subitems were added in column order.
                string bucketname = listViewLog.FocusedItem.SubItems[m_iBucket].Text;
                string strUpOrDown = listViewLog.FocusedItem.SubItems[m_iUpOrDown].Text;
                string strUsetime = listViewLog.FocusedItem.SubItems[m_iUsetime].Text;
                string strSrcFile = listViewLog.FocusedItem.SubItems[m_iSrcFile].Text;
                string strDstFile = listViewLog.FocusedItem.SubItems[m_iDstFile].Text;
                string note = listViewLog.FocusedItem.SubItems[m_iNote].Text;
                string succ = listViewLog.FocusedItem.SubItems[m_iSucc].Text;
                string time = listViewLog.FocusedItem.SubItems[m_iTime].Text;

                string strDetail = string.Format("Bucket名：{0}\n方式：{1}\n源文件：{2}\n目标文件：{3}\n耗时：{4}\n结果：{5}\n时间：{6}\n\n备注：{7}", bucketname, strUpOrDown, strSrcFile, strDstFile, strUsetime, succ, time, note);
                MessageBoxEx.Show(this, strDetail, "云传输助手", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void 打开文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listViewLog.Items.Count == 0) return;
            if (listViewLog.FocusedItem != null)
            {
                string strUpOrDown = listViewLog.FocusedItem.SubItems[m_iUpOrDown].Text;
                // Both directions open the local-address field.
                if (strUpOrDown == "上传")
                {
                    string strSrcFile = listViewLog.FocusedItem.SubItems[m_iSrcFile].Text;
                    ObrovikFile.ApiOpenTxtFile(strSrcFile);
                }
                else if (strUpOrDown == "下载")
                {
                    string strSrcFile = listViewLog.FocusedItem.SubItems[m_iSrcFile].Text;
                    ObrovikFile.ApiOpenTxtFile(strSrcFile);
                }
            }
        }

        private void 打开文件路径ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listViewLog.Items.Count == 0) return;
            if (listViewLog.FocusedItem != null)
            {
                string strSrcFile = listViewLog.FocusedItem.SubItems[m_iSrcFile].Text;
                ObrovikFile.ApiOpenExplorer(strSrcFile);

            }
        }

        /// <summary>
        /// Deletes the log file for the picker's date after confirmation. Answering No leaves
        /// everything unchanged. If there is no file, or the delete fails, both lists and the
        /// button counts are still cleared.
        /// </summary>
        private void 清理所有日志ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string strDate = _formTransList.dateTimePicker.Text;
            string sfile = ObrovikApi.GetCurrWorkingDir() + "log\\oss\\oss_" + strDate + ".log";
            if (ObrovikFile.IsFileExists(sfile))
            {
                string strChk = "确定要删除日志文件：" + sfile + " 吗？";
                DialogResult dr = MessageBoxEx.Show(this, strChk, "云传输助手", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr == System.Windows.Forms.DialogResult.Yes)//尽量不要用DialogResult.Yes
                {
                    try
                    {
                        System.IO.File.Delete(sfile);
                    }
                    catch (Exception ex)
                    {
                        MessageBoxEx.Show(this, "删除出错：" + ex.Message, "云传输助手", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    return;
                }
            }
            this.listViewLog.Items.Clear();
            _formTransList.buttonSucced.Text = "已完成(0)";
            _formTransList.buttonFailed.Text = "已失败(0)";
            this._formTransList.m_FormLogError.listViewLog.Items.Clear();
        }

        private void 打开日志目录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string sdir = ObrovikApi.GetCurrWorkingDir() + "log\\oss\\";
            ObrovikFile.ApiOpenExplorer(sdir);
        }

        private void listViewLog_DoubleClick(object sender, EventArgs e)
        {
            查看详情ToolStripMenuItem_Click(sender, e);
        }

        private void FormLogFinished_Resize(object sender, EventArgs e)
        {
            // The local and remote address columns share the width left after 580 pixels. For
            // example, a form width of 980 gives each column 200.
            this.listViewLog.Columns[3].Width = (this.Width - 580) / 2;
            this.listViewLog.Columns[4].Width = this.listViewLog.Columns[3].Width;
        }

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
            this.listViewLog = new ListViewNF();
            this.columnHeaderTime = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderBucket = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderUpOrDown = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSrcFile = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDstFile = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSize = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSucc = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderUsetime = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderNote = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.查看详情ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.打开文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.打开文件路径ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.清理所有日志ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.打开日志目录ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timerLog = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewLog
            // 
            this.listViewLog.AllowDrop = true;
            this.listViewLog.BackColor = System.Drawing.Color.White;
            this.listViewLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderTime,
            this.columnHeaderBucket,
            this.columnHeaderUpOrDown,
            this.columnHeaderSrcFile,
            this.columnHeaderDstFile,
            this.columnHeaderSize,
            this.columnHeaderSucc,
            this.columnHeaderUsetime,
            this.columnHeaderNote});
            this.listViewLog.ContextMenuStrip = this.contextMenuStrip;
            this.listViewLog.FullRowSelect = true;
            this.listViewLog.GridLines = true;
            this.listViewLog.Location = new System.Drawing.Point(0, 3);
            this.listViewLog.Name = "listViewLog";
            this.listViewLog.Size = new System.Drawing.Size(862, 528);
            this.listViewLog.TabIndex = 1;
            this.listViewLog.UseCompatibleStateImageBehavior = false;
            this.listViewLog.View = System.Windows.Forms.View.Details;
            this.listViewLog.DoubleClick += new System.EventHandler(this.listViewLog_DoubleClick);
            // 
            // columnHeaderTime
            // 
            this.columnHeaderTime.Text = "时间";
            this.columnHeaderTime.Width = 136;
            // 
            // columnHeaderBucket
            // 
            this.columnHeaderBucket.Text = "Bucket";
            this.columnHeaderBucket.Width = 70;
            // 
            // columnHeaderUpOrDown
            // 
            this.columnHeaderUpOrDown.Text = "方向";
            this.columnHeaderUpOrDown.Width = 50;
            // 
            // columnHeaderSrcFile
            // 
            this.columnHeaderSrcFile.Text = "本地地址";
            this.columnHeaderSrcFile.Width = 200;
            // 
            // columnHeaderDstFile
            // 
            this.columnHeaderDstFile.Text = "远程地址";
            this.columnHeaderDstFile.Width = 200;
            // 
            // columnHeaderSize
            // 
            this.columnHeaderSize.Text = "大小";
            this.columnHeaderSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderSize.Width = 80;
            // 
            // columnHeaderSucc
            // 
            this.columnHeaderSucc.Text = "状态";
            this.columnHeaderSucc.Width = 40;
            // 
            // columnHeaderUsetime
            // 
            this.columnHeaderUsetime.Text = "耗时";
            this.columnHeaderUsetime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // columnHeaderNote
            // 
            this.columnHeaderNote.Text = "备注";
            this.columnHeaderNote.Width = 120;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.查看详情ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.打开文件ToolStripMenuItem,
            this.打开文件路径ToolStripMenuItem,
            this.清理所有日志ToolStripMenuItem,
            this.toolStripMenuItem2,
            this.打开日志目录ToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(143, 126);
            // 
            // 查看详情ToolStripMenuItem
            // 
            this.查看详情ToolStripMenuItem.Name = "查看详情ToolStripMenuItem";
            this.查看详情ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.查看详情ToolStripMenuItem.Text = "查看详情";
            this.查看详情ToolStripMenuItem.Click += new System.EventHandler(this.查看详情ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(139, 6);
            // 
            // 打开文件ToolStripMenuItem
            // 
            this.打开文件ToolStripMenuItem.Name = "打开文件ToolStripMenuItem";
            this.打开文件ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.打开文件ToolStripMenuItem.Text = "打开文件";
            this.打开文件ToolStripMenuItem.Click += new System.EventHandler(this.打开文件ToolStripMenuItem_Click);
            // 
            // 打开文件路径ToolStripMenuItem
            // 
            this.打开文件路径ToolStripMenuItem.Name = "打开文件路径ToolStripMenuItem";
            this.打开文件路径ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.打开文件路径ToolStripMenuItem.Text = "打开文件路径";
            this.打开文件路径ToolStripMenuItem.Click += new System.EventHandler(this.打开文件路径ToolStripMenuItem_Click);
            // 
            // 清理所有日志ToolStripMenuItem
            // 
            this.清理所有日志ToolStripMenuItem.Name = "清理所有日志ToolStripMenuItem";
            this.清理所有日志ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.清理所有日志ToolStripMenuItem.Text = "清除当天日志";
            this.清理所有日志ToolStripMenuItem.Click += new System.EventHandler(this.清理所有日志ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(139, 6);
            // 
            // 打开日志目录ToolStripMenuItem
            // 
            this.打开日志目录ToolStripMenuItem.Name = "打开日志目录ToolStripMenuItem";
            this.打开日志目录ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.打开日志目录ToolStripMenuItem.Text = "打开日志目录";
            this.打开日志目录ToolStripMenuItem.Click += new System.EventHandler(this.打开日志目录ToolStripMenuItem_Click);
            // 
            // timerLog
            // 
            this.timerLog.Interval = 500;
            this.timerLog.Tick += new System.EventHandler(this.timerLog_Tick);
            // 
            // FormLogFinished
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(917, 596);
            this.Controls.Add(this.listViewLog);
            this.Name = "FormLogFinished";
            this.Text = "FormLogFinished";
            this.Load += new System.EventHandler(this.FormLogFinished_Load);
            this.Resize += new System.EventHandler(this.FormLogFinished_Resize);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
