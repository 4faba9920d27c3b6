/*
 * Runs the tab that shows in-progress cloud storage transfers: uploads, downloads and deletes
 * against OSS buckets. ConvertWaitList expands pending entries from ObrovikFileCache into per-file
 * tasks and writes them out as part files. InitTransfile loads one part into the m_task_ing
 * buffer, and MakeBufferToListview mirrors that buffer into listViewObject; the code relies on row
 * i showing m_task_ing[i]. timer_Tick acts as the scheduler: it polls progress, retires finished
 * tasks with optional logging, starts thread-pool workers (ThreadForTrans) up to
 * ProgressProc.iMaxTransThreadCont, and moves GlobalOSS.m_TransStatus from pausing or stopping to
 * paused or stopped. Workers write results onto their shared CTransInfo objects and raise the
 * static m_bTransListChanged flag. The menu handlers change the global state and edit the buffer
 * and the rows together.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using OBROVIK.Common;
using System.IO;

using Thread = System.Threading.Thread;
using ThreadStart = System.Threading.ThreadStart;
using OBROVIK.Yun.Interfaces;
using OBROVIK.Yun.Aliyun;

namespace OBROVIK.Yun.UI
{
    public partial class FormTransing : Form
    {
        /// <summary>
        /// SDK built from the saved credentials in the constructor; each transfer builds its own
        /// SDK in ThreadForTrans.
        /// </summary>
        ISDK m_sdk=null;
        /// <summary>
        /// Counts rows retired in timer_Tick since the in-progress list was last written to disk;
        /// when it reaches m_SaveConfigCount the list is saved and the count is reset.
        /// </summary>
        int m_iDelListCount = 0;

        public static object LockTransList = new object();
        /// <summary>
        /// Held while MakeBufferToListview and DeleteBuffAndListview add or remove ListView rows.
        /// </summary>
        public static object m_LockTransListview = new object();
        /// <summary>
        /// Guards m_task_ing while timer_Tick walks it on the UI thread and SetTransResult updates
        /// it from worker threads; being static, it is one lock shared by every instance of the
        /// form.
        /// </summary>
        public static object m_LockTransingBuffer = new object();
        public static object m_LockTransingBufferChangeFlag = new object();
        /// <summary>
        /// Set by each worker when it finishes; timer_Tick does nothing while it is false. It
        /// starts true so that the first ticks run.
        /// </summary>
        public static bool m_bTransListChanged = true;
        /// <summary>
        /// In-memory slice of the in-progress list, holding the part currently loaded from
        /// ObrovikFileCache; its order matches the ListView rows.
        /// </summary>
        List<CTransInfo> m_task_ing = new List<CTransInfo>();
        /// <summary>
        /// Scratch list for the raw pending entries while ConvertWaitList expands them.
        /// </summary>
        List<CTransInfo> m_task_wait = new List<CTransInfo>();

        /// <summary>
        /// Row budget for the ListView: MakeBufferToListview stops at twice this value (200 rows
        /// with the default 100), and timer_Tick uses it to decide when to top the list up.
        /// </summary>
        int m_MaxListviewShow=100;
        /// <summary>
        /// Threshold for saving the in-progress list in timer_Tick: after 50 retired rows, or on
        /// every changed tick once fewer than 50 tasks remain.
        /// </summary>
        int m_SaveConfigCount = 50;

        // checkpoint 目录
        string m_CheckPointDir=ObrovikApi.GetCurrWorkingDir()+@"cache\checkpoint\";
        /// <summary>
        /// Set when rows are loaded or retired or a start is requested; timer_Tick then rebuilds
        /// the caption, may save the list, and clears the flag.
        /// </summary>
        bool m_bChangedList = false;
        /// <summary>
        /// Set by ShowListProc when it loaded rows; once the ListView empties, timer_Tick clears it
        /// and sets the main form's m_bUpdateList.
        /// </summary>
        bool m_bUpdateFilelist = false;
        FormMain _mainForm;
        FormTransList _formTransList;

        /// <summary>
        /// Last seen modification time of config.ini. It starts at the default DateTime, so the
        /// first tick that passes timer_Tick's early checks reads the thread limit, unless the file
        /// time equals that default.
        /// </summary>
        DateTime m_IniChangeTime = new DateTime();
        string m_IniPath="";
        
        /// <summary>
        /// Column positions taken from each header's DisplayIndex in the constructor and used as
        /// sub-item indices. They match the SubItems order built in MakeBufferToListview only while
        /// the columns keep their defined order.
        /// </summary>
        private int m_iFileName;
        private int m_iBucket;
        private int m_iSize;
        private int m_iUpOrDown;
        private int m_iProcess;
        private int m_iSpeed;
        private int m_iUsetime;
        private int m_iSrcFile;
        private int m_iDstFile;
        /// <summary>
        /// Gate for the default mode of SetItemsSpeedText: the menu handlers set it false, make one
        /// call, and then set it true again.
        /// </summary>
        bool m_bInited = false;


        /// <summary>
        /// Builds the default SDK from the stored credentials and captures the column indices. It
        /// then arms timerInit, so Init runs from the message loop on the first timerInit tick and
        /// not inside the constructor.
        /// </summary>
        public FormTransing(FormMain mainForm, FormTransList formTransList)
        {
            InitializeComponent();
            _mainForm = mainForm;
            _formTransList = formTransList;

            // Row icons come from imageListTrans; ShowListProc clears its images on every reload.
            this.listViewObject.SmallImageList = this.imageListTrans;

            CYunAuthCfg c = new CYunAuthCfg();
            c.YunType = "oss";
            c.AccessKeyId = FormMain.m_ini.GetSysAccessKeyId();
            c.AccessKeySecret = FormMain.m_ini.GetSysAccessKeySecret();
            c.Endpoint = GlobalOSS.GetEndpointByBucket(FormMain.m_ini.GetSysLastBucket());

            // If either key is missing or the endpoint lacks .aliyuncs.com, the constructor
            // returns here. No SDK is built, the column indices stay 0, timerInit is never enabled
            // (so Init and timer_Tick never run), and the scan-count thread is not started.
            if (c.AccessKeyId.Length == 0 || c.AccessKeySecret.Length == 0 || c.Endpoint.IndexOf(".aliyuncs.com") == -1)
            {
                return;
            }
            m_sdk = Factory.GetSDK(c);

            m_sdk.SendEvent = (args) => { this.ShowEvent(args); };

            m_iFileName=this.columnHeaderFileName.DisplayIndex;
            m_iBucket = this.columnHeaderBucket.DisplayIndex;
            m_iSize=this.columnHeaderSize.DisplayIndex;
            m_iUpOrDown=this.columnHeaderUpOrDown.DisplayIndex;
            m_iProcess=this.columnHeaderProcess.DisplayIndex;
            m_iSpeed=this.columnHeaderSpeed.DisplayIndex;
            m_iUsetime=this.columnHeaderUsetime.DisplayIndex;
            m_iSrcFile=this.columnHeaderSrcFile.DisplayIndex;
            m_iDstFile=this.columnHeaderDstFile.DisplayIndex;

            // timerInit fires once: timerInit_Tick disables itself, enables timer, and calls Init.
            timerInit.Enabled = true;

            // A background thread does not keep the process alive after the foreground threads
            // end; its loop never exits on its own.
            Thread t = new Thread(new ThreadStart(ThreadShowScanCount));
            t.IsBackground = true;
            t.Start();

        }
        /// <summary>
        /// Once a second, while ObrovikFileCache reports a non-zero scan count, writes that count
        /// to the main form's status label and adds the queue-building notice when
        /// m_bMakeTransFiles is set. A zero count leaves the label alone, so timer_Tick's captions
        /// stay visible.
        /// </summary>
        private void ThreadShowScanCount()
        {
            while (true)
            {
                if (ObrovikFileCache.m_iFileScanCount != 0)
                {
                    string strScan = "扫描到文件：" + ObrovikFileCache.m_iFileScanCount.ToString() + " 个";
                    if (ObrovikFileCache.m_bMakeTransFiles == true)
                    {
                        strScan += "，正在生成传输队列。";
                    }
                    // Invoke blocks this thread until the UI thread has set the label. Before the
                    // handle exists or after the form is gone it throws, and this round is skipped.
                    try
                    {
                        this.Invoke(new ActionNull(() =>
                        {
                            _mainForm.labelStatus.Text = strScan;
                        }));
                    }
                    catch (InvalidOperationException) { }
                }
                Thread.Sleep(1000);
            }
        }


        private void FormTransing_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Estimates the remaining tasks as the buffered count plus a full m_iMaxListPerFile for
        /// each part file beyond the loaded one. Example: 40 buffered, m_iTransIngCount 3 and 1000
        /// per file give 40 + 2 × 1000 = 2040. With one part file or none, nothing is added.
        /// </summary>
        public long GetTransTaskingCount()
        {
            long iTasking = m_task_ing.Count;
            if (ObrovikFileCache.m_iTransIngCount > 1)
            {
                iTasking += (ObrovikFileCache.m_iTransIngCount - 1) * ObrovikFileCache.m_iMaxListPerFile;
            }
            return iTasking;
        }
    
        // 初始化
        private void Init()
        {
            // Loads an existing in-progress list if there is one. Otherwise, if pending entries
            // exist, ConvertWaitList first writes them out as in-progress parts. With neither, the
            // ListView stays empty until timer_Tick finds work.
            listViewObject.Dock = System.Windows.Forms.DockStyle.Fill;
            toolTip.SetToolTip(this.listViewObject, "传输列表，鼠标右键查看更多功能。");

            this.listViewObject.ProgressTextColor = Color.Black;
            this.listViewObject.ProgressColor = Color.MediumSeaGreen;
            // Column 4 is the 进度 column. The designer leaves ProgressColumIndex at -1, and this
            // points it at that column; timer_Tick writes the percent text there.
            this.listViewObject.ProgressColumIndex = 4;

            // timer_Tick compares this file's modification time to detect edits to the thread
            // limit.
            m_IniPath=ObrovikApi.GetCurrWorkingDir()+"config.ini";


            if (ObrovikFileCache.CheckTransIngExist()==true)
            {
                InitTransfile();
                ShowListProc();

            }
            else
            {
                if (ObrovikFileCache.CheckTransWaitExist() == true)
                {
                    ConvertWaitList();
                    InitTransfile();
                    ShowListProc();
                }
            }
        }
        private void ShowEvent(ProgressArgs args)
        {
        }
        /// <summary>
        /// Writes one cell for timer_Tick and the pause helpers. Nothing is written while the form
        /// is hidden, and an error from a bad row or column is swallowed. Application.DoEvents lets
        /// other UI messages, menu clicks included, run in the middle of the caller's loop.
        /// </summary>
        private void SetListviewData(int iRow,int iColumn,string strData)
        {
            if (this.Visible == false)
            {
                return;
            }
            try
            {
                listViewObject.Items[iRow].SubItems[iColumn].Text = strData;
                Application.DoEvents();
            }
            catch(Exception)
            {
            }
        }
        // 真实的传输线程
        private void ThreadForTrans(object task)
        {
            // Runs on a thread-pool thread, once per task started by timer_Tick. timer_Tick
            // assigns m_task_ing[i].status through the list indexer, so CTransInfo is a reference
            // type and t is the same object held in the buffer. The status, size, time and note
            // set here are read directly by the next tick.
            CLogInfo li=new CLogInfo();
            CTransInfo t = (CTransInfo)task;
            li.bucketName = t.bucketName;
            li.diskType = "oss";
            li.srcPath = t.localPath;
            li.dstPath = t.remotePath;

            string strFile = ObrovikFile.GetFileNameFromPath(t.localPath);
            if (strFile.Length == 0)
            {
                strFile = ObrovikFile.GetFileNameFromPath(t.remotePath);
            }
            if (strFile.Length == 0)
            {
                strFile = t.remotePath;
            }
            // Start of the span stored in usetime; the span includes creating the SDK and, for
            // downloads, the metadata lookup.
            DateTime tStart = System.DateTime.Now;

            try
            {
                // Upload, Download and every other type each build a fresh SDK for the task's
                // bucket endpoint from the GlobalOSS credentials. The SDK is kept in t.sdk so
                // timer_Tick can poll its progress, and its events are tagged with the task's
                // path, direction and bucket.
                if (t.transType == ETransType.Upload)
                {
                    string strRet = "";
                    // The tray status passed is 1 in the upload branch, 2 in the download branch,
                    // 3 in the delete branch, and 0 elsewhere in this form when work ends.
                    _mainForm.SetNotifyStatus(1);

                    try
                    {
                        CYunAuthCfg c = new CYunAuthCfg();
                        c.YunType = "oss";
                        c.AccessKeyId = GlobalOSS.GetSysAccessKeyId();
                        c.AccessKeySecret = GlobalOSS.GetSysAccessKeySecret();
                        c.Endpoint = GlobalOSS.GetEndpointByBucket(t.bucketName);
                        t.sdk = Factory.GetSDK(c);
                        t.sdk.SendEvent = (args) =>
                        {
                            args.fileName = t.remotePath;
                            args.bIsUp = true;
                            args.bucketName = t.bucketName;
                            this.ShowEvent(args);
                        };
                        strRet = t.sdk.UploadObjectsProc(t.bucketName, t.remotePath, t.localPath);
                        DateTime tEnd = System.DateTime.Now;
                        t.usetime = ObrovikApi.GetTimeSpanFormat(tStart, tEnd);
                        t.iFileSize = ObrovikFile.GetFileLengh(t.localPath);
                        // The return of UploadObjectsProc decides the outcome. An empty string or
                        // "same" counts as success and is kept as the note. Any other text marks a
                        // failure with that text as the note, unless the SDK reports ePaused; then
                        // the task goes back to ePaused, and timer_Tick restarts it while
                        // transfers are running.
                        if ((strRet == "same") || strRet.Length == 0)
                        {
                            t.status = ETransStatus.eSucc;
                            t.note = strRet;
                        }
                        else
                        {
                            if (t.sdk.GetRetStatus() == ETransStatus.ePaused)
                            {
                                t.status = ETransStatus.ePaused;
                            }
                            else 
                            {
                                t.status = ETransStatus.eFail;
                                t.note = strRet;
                            }

                        }
                        SetTransResult(t);
                    }
                    catch
                    {
                        // Any exception from the SDK marks the task failed with a fixed
                        // interruption note; the size is still read from the local file.
                        strRet = "传输被异常中断。";
                        DateTime tEnd = System.DateTime.Now;
                        t.usetime = ObrovikApi.GetTimeSpanFormat(tStart, tEnd);
                        t.iFileSize = ObrovikFile.GetFileLengh(t.localPath);
                        t.status = ETransStatus.eFail;
                        t.note = strRet;
                        SetTransResult(t);
                    }
                }
                else if (t.transType == ETransType.Download)
                {
                    _mainForm.SetNotifyStatus(2);
                    string strRet = "";

                    string strFilePath = "";
                    long fileLen = 0;
                    string strObjectType = "";

                    CYunAuthCfg c = new CYunAuthCfg();
                    c.YunType = "oss";
                    c.AccessKeyId = GlobalOSS.GetSysAccessKeyId();
                    c.AccessKeySecret = GlobalOSS.GetSysAccessKeySecret();
                    c.Endpoint = GlobalOSS.GetEndpointByBucket(t.bucketName);
                    t.sdk = Factory.GetSDK(c);
                    t.sdk.SendEvent = (args) =>
                    {
                        args.fileName = t.remotePath;
                        args.bIsUp = false;
                        args.bucketName = t.bucketName;
                        this.ShowEvent(args);
                    };

                    // Reads the remote object's size first, so the log and the size column can
                    // show it while the download runs.
                    t.sdk.GetObjectInfo(t.bucketName, t.remotePath, ref strFilePath, ref fileLen, ref strObjectType);
                    t.iFileSize = fileLen;


                    string strReturn = "";
                    try
                    {
                        strReturn = t.sdk.DownloadObjectsProc(t.bucketName, t.remotePath, t.localPath);
                        DateTime timeEnd = System.DateTime.Now;
                        t.usetime = ObrovikApi.GetTimeSpanFormat(tStart, timeEnd);
                        // Same outcome rules as the upload branch: empty or "same" is success, and
                        // anything else is paused or failed depending on GetRetStatus.
                        if ((strReturn == "same") || strReturn.Length == 0)
                        {
                            t.status = ETransStatus.eSucc;
                            t.note = strReturn;
                        }
                        else
                        {
                            if (t.sdk.GetRetStatus() == ETransStatus.ePaused)
                            {
                                t.status = ETransStatus.ePaused;
                            }
                            else
                            {
                                t.status = ETransStatus.eFail;
                                t.note = strReturn;
                            }
                        }
                        SetTransResult(t);
                    }
                    catch 
                    {
                        strReturn = "传输被异常中断。";
                        DateTime timeEnd = System.DateTime.Now;
                        t.usetime = ObrovikApi.GetTimeSpanFormat(tStart, timeEnd);
                        t.iFileSize = fileLen;
                        t.status = ETransStatus.eFail; ;
                        t.note = strReturn;
                        SetTransResult(t);
                    }
                }
                else
                {
                    // Any type other than Upload and Download is handled as a delete of
                    // t.remotePath.
                    _mainForm.SetNotifyStatus(3);
                    Application.DoEvents();

                    long iRet = 0;
                    try
                    {
                        CYunAuthCfg c = new CYunAuthCfg();
                        c.YunType = "oss";
                        c.AccessKeyId = GlobalOSS.GetSysAccessKeyId();
                        c.AccessKeySecret = GlobalOSS.GetSysAccessKeySecret();
                        c.Endpoint = GlobalOSS.GetEndpointByBucket(t.bucketName);
                        t.sdk = Factory.GetSDK(c);
                        t.sdk.SendEvent = (args) =>
                        {
                            args.fileName = t.remotePath;
                            args.bIsUp = false;
                            args.bucketName = t.bucketName;
                            this.ShowEvent(args);
                        };

                        iRet = t.sdk.DeleteObjectsProc(t.bucketName, t.remotePath);

                        DateTime timeEnd = System.DateTime.Now;
                        t.usetime = ObrovikApi.GetTimeSpanFormat(tStart, timeEnd);
                        // DeleteObjectsProc returns a count; any non-zero count is success and
                        // zero is failure. Example: a return of 12 gives the note 删除文件数：12.
                        if (iRet != 0)
                        {
                            t.status = ETransStatus.eSucc;
                            t.note = "删除文件数：" + iRet.ToString();
                            SetTransResult(t);
                        }
                        else
                        {
                            t.status = ETransStatus.eFail;
                            t.note = "删除发生错误";
                            SetTransResult(t);
                        }
                    }
                    catch 
                    {
                        t.status = ETransStatus.eFail;
                        t.note = "删除发生错误";
                        SetTransResult(t);
                    }
                }
            }
            catch
            {
                // Reached when the download's SDK or metadata lookup throws: the task fails
                // instead of staying in transfer.
                t.status = ETransStatus.eFail;
                t.note = "传输被异常中断。";
                SetTransResult(t);
            }

            // Wakes timer_Tick, which returns early while this flag is false.
            m_bTransListChanged = true;

        }
       
        // 获取传输结果放到缓存
        private void SetTransResult(CTransInfo t)
        {
            // Copies the outcome onto the first buffer entry with the same remotePath, searching
            // only the first iMaxTransThreadCont entries. It runs on the worker thread under
            // m_LockTransingBuffer, so it cannot interleave with timer_Tick's locked walk of the
            // list.
            lock (m_LockTransingBuffer)
            {
                for (int i = 0; i < m_task_ing.Count; i++)
                {
                    if (i >= ProgressProc.iMaxTransThreadCont)
                    {
                        break;
                    }
                    if (m_task_ing[i].remotePath == t.remotePath)
                    {
                        m_task_ing[i].usetime = t.usetime;
                        m_task_ing[i].status = t.status;
                        m_task_ing[i].iFileSize = t.iFileSize;
                        break;
                    }

                }
            }
        }

        // 初始化传输队列
        private void InitTransfile()
        {
            // Loads the current in-progress part into m_task_ing (the true argument is passed
            // through to ObrovikFileCache), then calls GetTransIngFileCount.
            ObrovikFileCache.GetTransIngList(ref m_task_ing, true);
            ObrovikFileCache.GetTransIngFileCount();
        }
        // 将未转换为传输文件转码
        private void ConvertWaitList()
        {
            // Turns the pending list into in-progress part files. Entries whose text ends in '/'
            // or '\' are folders and are expanded into one task per file; other entries are copied
            // unchanged. m_task_ing serves as the write buffer and is flushed with
            // AddTransIngListPart whenever it fills, so it is empty on return and InitTransfile
            // must follow.
            ObrovikFileCache.m_iFileScanCount = 0;
            ObrovikFileCache.m_bMakeTransFiles = false;
            m_task_wait.Clear();
            int iRet = ObrovikFileCache.GetTransWaitList(ref m_task_wait, false);
            // A return of -1 triggers one more read into the same list.
            if (iRet == -1)
            {
                ObrovikFileCache.GetTransWaitList(ref m_task_wait, false);
            }
            // The old in-progress list is dropped before the new parts are written.
            m_task_ing.Clear();
            ObrovikFileCache.ClearTransIngList();
            string bucket = "";
            string strPath = "";
            for (int i = 0; i < m_task_wait.Count; i++)
            {
                strPath = m_task_wait[i].line;

                if ((strPath.LastIndexOf('/') == strPath.Length - 1) || (strPath.LastIndexOf('\\') == strPath.Length - 1))
                {
                    CTransInfo ti = new CTransInfo();
                    // Folder entries that fail to parse are skipped.
                    if(ObrovikFileCache.AnalysisTransInfo(ref ti,strPath)==false)
                    {
                        continue;
                    }
                    if (ti.transType == ETransType.Upload)
                    {
                       // 从 文件替换文件夹
                        List<string> lsAll = new List<string>();
                        // Collects the files under ti.localPath that match the "*" pattern.
                        ObrovikFile.ParseDirectory(ref lsAll, ti.localPath, "*");
                        int fileCount=0;
                        bool bDiscard = false;
                        for (int j = 0; j < lsAll.Count; j++)
                        {
                            fileCount++;
                            // fileCount is incremented before the test. With m_iMaxListPerFile
                            // 1000, the flush happens on the 1000th file, so the first part holds
                            // 999 entries and the 1000th file starts the next part.
                            if (fileCount >= ObrovikFileCache.m_iMaxListPerFile)
                            {
                                ObrovikFileCache.AddTransIngListPart(m_task_ing);
                                
                                m_task_ing.Clear();
                                
                                fileCount=0;
                                // Halts the expansion while GetTransIngFileCount() is at least
                                // m_iMaxTransIngCount. Yes re-reads MaxTransFile from config.ini,
                                // accepts only values of 10 or more, and tests again, so the
                                // prompt repeats until the limit is raised. No, or a value that
                                // fails to parse, drops the rest of this folder.
                                while (true)
                                {
                                    if (ObrovikFileCache.GetTransIngFileCount() < ObrovikFileCache.m_iMaxTransIngCount)
                                    {
                                        break;
                                    }
                                    string strMaxFile="文件总数超过 "+ObrovikFileCache.m_iMaxTransIngCount.ToString()+" 个，多余的任务将会丢弃。\n\n可增大config.ini文件中的MaxTransFile参数，默认1000。\n\n增大后可以点击“是”，丢弃超过的请点击“否”";
                                    if (System.Windows.Forms.MessageBox.Show(this, strMaxFile,
                                        "云存储助手", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        int iMax=0;
                                        string strMax = FormMain.m_ini.GetSysMaxTransFile();
                                        if (!string.IsNullOrEmpty(strMax))
                                        {
                                            try
                                            {
                                                iMax = System.Convert.ToInt32(strMax);
                                                if (iMax >= 10)
                                                {
                                                    ObrovikFileCache.m_iMaxTransIngCount = iMax;
                                                }
                                            }
                                            catch (Exception)
                                            {
                                                MessageBox.Show(this, strMaxFile,
                                                    "云存储助手", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation);
                                                bDiscard = true;
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        bDiscard = true;
                                        break;
                                    }
                                }
                                if (bDiscard)
                                {
                                    break;
                                }

                            }
                            // The remote path is ti.remotePath plus the part of the file path
                            // after ti.localPath (less its leading separators), with backslashes
                            // turned into slashes and one pass of "//" to "/". Example: localPath
                            // "D:\a\", file "D:\a\b\c.txt" and remotePath "x/" give "x//b\c.txt",
                            // then "x//b/c.txt", then "x/b/c.txt".
                            strPath = ti.remotePath + "/" + lsAll[j].Substring(ti.localPath.Length, lsAll[j].Length - ti.localPath.Length).TrimStart('\\', '/');
                            strPath = strPath.Replace("\\", "/");
                            strPath = strPath.Replace("//", "/");

                            CTransInfo subTask = new CTransInfo();
                            subTask.bucketName=ti.bucketName;
                            subTask.transType = ti.transType;
                            subTask.localPath = lsAll[j];
                            subTask.remotePath = strPath;
                            // Only subtasks for which MakeTrans2String returns true are queued.
                            if (ObrovikFileCache.MakeTrans2String(ref subTask))
                            {
                                m_task_ing.Add(subTask);
                            }
                        }
                    }
                    else if (ti.transType == ETransType.Download)
                    {
                        // 从 文件替换文件夹
                        List<_ObjectInfo> filelist = new List<_ObjectInfo>();
                        List<_ObjectInfo> dirlist = new List<_ObjectInfo>();
                        string m_marker = "";
                        ObrovikFileCache.m_iFileScanCount = 0;
                        ObrovikFileCache.m_bMakeTransFiles = false;

                        // Listing the remote folder needs an SDK built from the saved credentials.
                        // If they are incomplete, the whole method returns here, before the final
                        // flush and before the pending list is cleared.
                        CYunAuthCfg c = new CYunAuthCfg();
                        c.YunType = "oss";
                        c.AccessKeyId = FormMain.m_ini.GetSysAccessKeyId();
                        c.AccessKeySecret = FormMain.m_ini.GetSysAccessKeySecret();
                        c.Endpoint = GlobalOSS.GetEndpointByBucket(ti.bucketName);

                        if (c.AccessKeyId.Length == 0 || c.AccessKeySecret.Length == 0 || c.Endpoint.IndexOf(".aliyuncs.com") == -1)
                        {
                            return;
                        }
                        ISDK sdk = Factory.GetSDK(c);
                        // Lists ti.remotePath once with an empty marker, and each entry in dirlist
                        // becomes one download task. A listing error is shown and this folder is
                        // skipped.
                        string strError = sdk.ListObjectsProc(ti.bucketName, ti.remotePath, "", ref filelist, ref dirlist, ref m_marker);
                        ObrovikFileCache.m_iFileScanCount = 0;
                        ObrovikFileCache.m_bMakeTransFiles = false;
                        if (strError.Length != 0)
                        {
                            MessageBoxEx.Show("遍历[" + ti.bucketName + "]的" + ti.remotePath + "发生错误：" + strError,
                                "云存储助手", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            continue;
                        }
                        int fileCount = 0;
                        for (int j = 0; j < dirlist.Count; j++)
                        {
                            CTransInfo subTask = new CTransInfo();
                            fileCount++;
                            // Here the test is greater-than after the increment, so with 1000 per
                            // file the first part holds 1000 entries.
                            if (fileCount > ObrovikFileCache.m_iMaxListPerFile)
                            {
                                ObrovikFileCache.AddTransIngListPart(m_task_ing);

                                m_task_ing.Clear();

                                fileCount = 0;
                            }
                            subTask.bucketName = ti.bucketName;
                            // The local path is the folder's local root plus the key, with '/'
                            // turned to '\' and one pass collapsing doubled backslashes; the
                            // remote path gets two '//' passes. Example: localPath "D:\dl\" and
                            // key "a/b.txt" give "D:\dl\a\b.txt". remotePath "x/" gives
                            // "x//a/b.txt" and then "x/a/b.txt".
                            subTask.localPath = ti.localPath + dirlist[j].Key;
                            subTask.localPath = subTask.localPath.Replace("/", "\\");
                            subTask.localPath = subTask.localPath.Replace("\\\\","\\");
                            subTask.remotePath = ti.remotePath + "/" + dirlist[j].Key;
                            subTask.remotePath = subTask.remotePath.Replace("\\", "/");
                            subTask.remotePath = subTask.remotePath.Replace("//", "/");
                            subTask.remotePath = subTask.remotePath.Replace("//", "/");
                            subTask.transType = ti.transType;

                            if (ObrovikFileCache.MakeTrans2String(ref subTask))
                            {
                                m_task_ing.Add(subTask);
                            }
                        }

                    }
                    else if (ti.transType == ETransType.Delete)
                    {
                        // A folder delete stays one task; ThreadForTrans passes its remote path to
                        // DeleteObjectsProc.
                        m_task_ing.Add(ti);
                    }                    
                }
                else
                {
                    // Plain file entries are queued unchanged.
                    m_task_ing.Add(m_task_wait[i]);
                }
            }
            // Writes the last partial buffer and then empties it; the pending list is cleared only
            // after every part has been written.
            ObrovikFileCache.AddTransIngListPart(m_task_ing);
            m_task_ing.Clear();

            ObrovikFileCache.ClearTransWaitList();
            ObrovikFileCache.m_iFileScanCount = 0;
            ObrovikFileCache.m_bMakeTransFiles = false;

        }


        // 显示传输列表
        private void ShowListProc()
        {
            // Rebuilds the ListView from the start of m_task_ing and updates the tab caption. The
            // count adds the waiting tab's rows and a full part for each extra part file; above
            // 10000 it is split into 万 units, so 23456 shows as 2万3456个. The main status label is
            // set here only when the buffer is empty.
            listViewObject.Items.Clear();
            imageListTrans.Images.Clear();
            MakeBufferToListview();
            
            if (listViewObject.Items.Count != 0)
            {
                // A non-empty load tells timer_Tick to refresh the caption and to notify the main
                // form once these rows are done.
                m_bUpdateFilelist = true;
                m_bChangedList = true;
            }

            long iTasking = m_task_ing.Count+_formTransList.m_FormTranswait.listViewObject.Items.Count;
            if (ObrovikFileCache.m_iTransIngCount > 1)
            {
                iTasking += (ObrovikFileCache.m_iTransIngCount - 1) * ObrovikFileCache.m_iMaxListPerFile;
            }
            string str="";
            if (iTasking > 10000)
            {
                long i = iTasking / 10000;
                str = i.ToString() + "万";
            }
            str += (iTasking % 10000).ToString() + "个";

            _formTransList.buttonTransing.Text = "传输中(" + iTasking.ToString() + ")";
            if (m_task_ing.Count == 0)
            {
                string ret = "剩余文件约：" + str;
                _mainForm.labelStatus.Text = ret;
            }
        }
        // 定时检查传输列表
        private void timer_Tick(object sender, EventArgs e)
        {
            // Scheduler, run every timer.Interval on the UI thread. The steps run in order:
            // refresh the thread limit, poll and retire tasks under the buffer lock, build the
            // caption, start workers or settle a pause or stop, then reload and top up the
            // ListView. It returns at once while no worker has signalled or while a file scan is
            // still counting.
            if (m_bTransListChanged == false)
            {
                return;
            }
            if (ObrovikFileCache.m_iFileScanCount != 0)
            {
                return;
            }
            // The timer is off for the whole tick and turned back on at the end. SetListviewData
            // and the prompts reachable through ConvertWaitList pump messages, which would
            // otherwise let a second tick start inside this one.
            timer.Enabled = false;


            // The limit is re-read only when config.ini's modification time changes. Values
            // outside 1 to 20, or values that fail to parse, keep the current limit, and a limit
            // below 1 falls back to 5.
            DateTime iniDateTime = ObrovikFile.GetFileModifyTime(m_IniPath);
            if (m_IniChangeTime != iniDateTime)
            {
                m_IniChangeTime = iniDateTime;
                // 设置最大传输个数
                string strMaxThread = FormMain.m_ini.GetSysMaxThread();
                if (!string.IsNullOrEmpty(strMaxThread))
                {
                    int thread = 0;
                    try
                    {
                        thread = Convert.ToInt32(strMaxThread);
                        if (thread >= 1 && thread <= 20)
                        {
                            ProgressProc.iMaxTransThreadCont = thread;
                        }
                    }
                    catch
                    {
                    }
                }
            }            
            if (ProgressProc.iMaxTransThreadCont < 1)
            {
                ProgressProc.iMaxTransThreadCont = 5;
            }

            int iWorkAlive = 0;

            CLogInfo l = new CLogInfo();

            string strSpeedUp = "";
            string strSpeedDown = "";
            long iSpeedKB_up = 0;
            long iSpeedKB_down = 0;

            ETransStatus iUpState = ETransStatus.eNull;

   
           
            // Snapshot of the row count: only tasks that have a row are visited, so each index
            // passed to SetListviewData has a row.
            int iListviewCount = this.listViewObject.Items.Count;

            lock (m_LockTransingBuffer)
            {
                for (int i = 0; i < m_task_ing.Count; i++)
                {
                    // Stops once the thread limit of running tasks has been counted; finished
                    // tasks further down are retired on a later tick.
                    if (iWorkAlive >= ProgressProc.iMaxTransThreadCont || i >= iListviewCount)
                    {
                        break;
                    }
                    if (m_task_ing[i].status == ETransStatus.eTransing) 
                    {
                        iWorkAlive++;
                        try
                        {
                            // Progress comes from the task's own SDK. args.used false means
                            // nothing has been reported yet, and the row is left unchanged. Any
                            // exception while polling is swallowed, and the row keeps its old
                            // text.
                            ProgressArgs args = m_task_ing[i].sdk.GetProgressArgs();

                            if (args.used == true)
                            {

                                SetListviewData(i, m_iProcess, args.PercentDone.ToString());

                                string strUpSpeed = "";
                                if (m_task_ing[i].transType == ETransType.Upload)
                                {
                                    strUpSpeed = ObrovikApi.ConvertSpeedToString(args.SpeedKB_up);
                                    SetListviewData(i, m_iSpeed, strUpSpeed);
                                    iSpeedKB_up += args.SpeedKB_up;
                                }
                                else
                                {
                                    // Downloads also refresh the size column, which
                                    // MakeBufferToListview fills with "-" until ThreadForTrans has
                                    // read the object size.
                                    string strFileSize = ObrovikApi.ConvertBytesToKbEx( m_task_ing[i].iFileSize);
                                    SetListviewData(i, m_iSize, strFileSize);

                                    string strspeed = ObrovikApi.ConvertSpeedToString(args.SpeedKB_down);
                                    SetListviewData(i, m_iSpeed, strspeed);
                                    iSpeedKB_down += args.SpeedKB_down;
                                }
                            }

                        }
                        catch (Exception)
                        {
                        }
                    }
                    else if(m_task_ing[i].status ==ETransStatus.eFail || m_task_ing[i].status == ETransStatus.eSucc)
                    {
                        // A finished task is logged only when the matching GlobalOSS switch for
                        // failures or successes is on; inside that branch its last speed is added
                        // to the totals shown this tick.
                        bool bLog = false;
                        if (m_task_ing[i].status == ETransStatus.eFail)
                        {
                            l.succOrfail = "失败";
                            if (GlobalOSS.m_bRecordFailLog == true)
                            {
                                bLog = true;
                            }
                        }
                        else
                        {
                            l.succOrfail = "成功";
                            if (GlobalOSS.m_bRecordSuccLog == true)
                            {
                                bLog = true;
                            }
                        }
                        if (bLog == true)
                        {
                            try
                            {
                                ProgressArgs args = m_task_ing[i].sdk.GetProgressArgs();
                                l.note = m_task_ing[i].note;


                                l.srcPath = m_task_ing[i].localPath;
                                l.dstPath = m_task_ing[i].remotePath;


                                if (m_task_ing[i].transType == ETransType.Upload)
                                {
                                    if (args.used == true)
                                    {
                                        iSpeedKB_up += args.SpeedKB_up;
                                    }

                                    l.upOrdown = "上传";
                                }
                                else if (m_task_ing[i].transType == ETransType.Download)
                                {
                                    if (args.used == true)
                                    {
                                        iSpeedKB_down += args.SpeedKB_down;
                                    }

                                    l.upOrdown = "下载";
                                }
                                else
                                {
                                    l.upOrdown = "删除";
                                }

                                l.usedTime = m_task_ing[i].usetime;
                                l.iSize = m_task_ing[i].iFileSize;
                                l.bucketName = m_task_ing[i].bucketName;
                                l.srcPath = m_task_ing[i].localPath;
                                ObrovikLog.WriteLog(l);
                            }
                            catch (Exception)
                            {

                            }
                        }

                        if (i >= this.listViewObject.Items.Count)
                        {
                            break;
                        }
                        // The row and the buffer entry are removed at the same index to keep them
                        // aligned; stepping i back makes the next pass look at the task that moved
                        // into this slot.
                        this.listViewObject.Items[i].Remove();
                        m_task_ing.RemoveAt(i);
                        if (i >= 0)
                        {
                            i--;
                        }
                        // Counts toward the periodic save and marks the list as changed, so the
                        // caption and the saved list are refreshed below.
                        m_iDelListCount++;
                        m_bChangedList = true;
                        _formTransList.buttonTransing.Text = "传输中(" + m_task_ing.Count.ToString() + ")";

                        }
                    else if (m_task_ing[i].status == ETransStatus.ePaused)
                    {
                        // Paused tasks only show 已暂停 and are not counted as running.
                        SetListviewData(i, m_iSpeed, "已暂停");
                    }
                }
            }

            
            // Same remaining-count estimate and 万 formatting as ShowListProc, recomputed after
            // this tick's retirements.
            long iTasking = m_task_ing.Count + this._formTransList.m_FormTranswait.listViewObject.Items.Count;
            if (ObrovikFileCache.m_iTransIngCount > 1)
            {
                iTasking += (ObrovikFileCache.m_iTransIngCount - 1) * ObrovikFileCache.m_iMaxListPerFile;
            }
            string str = "";
            if (iTasking > 10000)
            {
                long i = iTasking / 10000;
                str = i.ToString() + "万";
            }
            str += (iTasking % 10000).ToString() + "个";

            string strCaption = "";
            // The caption follows the global transfer state. Reaching stopped, paused, or running
            // with nothing left also sets the tray status to 0.
            if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bStoping)
            {
                strCaption = "正在停止中，剩余文件约：" + str;
            }
            else if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bPausing)
            {
                strCaption = "正在暂停中，剩余文件约：" + str;
            }
            else if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bStoped)
            {
                strCaption = "传输已停止，剩余文件约：" + str;
                _mainForm.SetNotifyStatus(0);
            }
            else if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bPaused)
            {
                strCaption = "传输已暂停，剩余文件约：" + str;
                _mainForm.SetNotifyStatus(0);
            }
            else if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bTransing && iTasking == 0)
            {
                // While the error or finished log tab is visible, the completion caption stays
                // empty.
                if (_formTransList.m_FormLogError.Visible == false && _formTransList.m_FormLogFinished.Visible == false)
                {
                    strCaption = "传输完成，没有传输队列。";
                }
                _mainForm.SetNotifyStatus(0);
            }
            // 传输列表有变化
            if (m_bChangedList == true)
            {
                m_bChangedList = false;

                if (strCaption.Length == 0)
                {
                    if (this.Visible == true)
                    {
                        strCaption = "正在传输中，剩余文件约：" + str;
                    }
                }
                // Saves the buffer after every 50 retired rows, or on every changed tick once
                // fewer than 50 tasks remain, and only while an in-progress list exists on disk.
                // Example: 400 tasks retiring 5 per tick are saved every 10 changed ticks; with 49
                // left, every change is saved.
                if (m_iDelListCount >= m_SaveConfigCount || m_task_ing.Count < m_SaveConfigCount)
                {
                    m_iDelListCount = 0;
                    if (ObrovikFileCache.CheckTransIngExist() == true)
                    {
                        ObrovikFileCache.SetTransIngList(m_task_ing);
                    }
                }
                // With nothing left and none of the four tabs visible, the caption becomes 没有传输任务.
                // While running with tasks buffered and neither log tab visible, it shows the
                // remaining count.
                if (iTasking == 0)
                {
                    if (_formTransList.m_FormLogError.Visible == false 
                        && _formTransList.m_FormLogFinished.Visible == false
                        && _formTransList.m_FormTransing.Visible == false
                        && _formTransList.m_FormTranswait.Visible ==false)
                    {
                        strCaption = "没有传输任务。";
                    }
                }
                else if(m_task_ing.Count!=0 && GlobalOSS.m_TransStatus==GlobalOSS.TransStatus.bTransing)
                {
                    if (_formTransList.m_FormLogError.Visible == false
                        && _formTransList.m_FormLogFinished.Visible == false)
                    {
                        strCaption = "正在传输文件，剩余文件约：" + str;
                    }
                }
            }
            // 暂停的情况下
            if (iUpState == ETransStatus.ePausing)
            {
                _mainForm.labelStatus.Text = "正在暂停传输...";
                timer.Interval = 1000;
            }
            else
            {
                // 没有传输队列的情况下
                if (m_task_ing.Count == 0)
                {
                    // With an empty buffer and no tab visible, the label reads 没有传输任务. Otherwise
                    // it takes the caption only when the caption is non-empty and differs from the
                    // label. In both cases the tick rate drops back to one second.
                    if (_formTransList.m_FormLogError.Visible == false
                        && _formTransList.m_FormLogFinished.Visible == false
                        && _formTransList.m_FormTransing.Visible == false
                        && _formTransList.m_FormTranswait.Visible == false)
                    {
                        _mainForm.labelStatus.Text = "没有传输任务。";
                    }
                    else
                    {
                        if (_mainForm.labelStatus.Text != strCaption && strCaption.Length != 0)
                        {
                            _mainForm.labelStatus.Text = strCaption;
                        }
                    }

                    _mainForm.SetNotifyStatus(0);

                    timer.Interval = 1000;
                }
                else
                {
                    if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bStoping)
                    {
                        if (strCaption.Length != 0)
                        {
                            _mainForm.labelStatus.Text = strCaption;
                        }
                    }
                    else
                    {
                        if (strCaption.Length != 0)
                        {
                            _mainForm.labelStatus.Text = strCaption;
                        }
                    }
                }
            }
            // 显示文件的传输速度
            try
            {
                strSpeedUp = ObrovikApi.ConvertSpeedToString(iSpeedKB_up);
                strSpeedDown = ObrovikApi.ConvertSpeedToString(iSpeedKB_down);
                // The totals are the sums over running and just-finished tasks gathered in the
                // loop above.
                _mainForm.labelSpeed.Text = "传输速度：(↑" + strSpeedUp + ",↓" + strSpeedDown + ")";

                iListviewCount = this.listViewObject.Items.Count;  // 重取ListView条目数
                if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bTransing)
                {
                    // 如果没有达到最大传输任务，则继续开始传输任务
                    if (iWorkAlive < ProgressProc.iMaxTransThreadCont && iWorkAlive < m_task_ing.Count)
                    {
                        // Runs only while transfers are running and fewer workers are alive than
                        // both the limit and the buffer size. Tasks in eNull or ePaused are set to
                        // eTransing before being queued, so the next tick counts them as alive and
                        // does not start them twice. While this loop runs, the tick rate rises to
                        // 300 ms.
                        for (int i = 0; i < m_task_ing.Count; i++)
                        {
                            if (i >= iListviewCount)
                            {
                                break;
                            }
                            timer.Interval = 300;
                            if (m_task_ing[i].status == ETransStatus.eNull || m_task_ing[i].status == ETransStatus.ePaused)
                            {
                                SetListviewData(i, m_iSpeed, "等待中");
                                m_task_ing[i].status = ETransStatus.eTransing;
                                AddOneTransThread(m_task_ing[i]);
                                iWorkAlive++;
                            }
                            if (iWorkAlive >= ProgressProc.iMaxTransThreadCont)
                            {
                                break;
                            }
                        }
                    }
                }
                else if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bPausing)
                {
                    // Pausing becomes paused once each of the first iMaxTransThreadCont tasks is
                    // ePaused or eNull; a single task in any other state keeps it pausing. An
                    // empty buffer leaves the state unchanged.
                    bool bPaused=false;
                    for (int i = 0; i < m_task_ing.Count; i++)
                    {
                        if (i >= ProgressProc.iMaxTransThreadCont)
                        {
                            break;
                        }
                        if (m_task_ing[i].status == ETransStatus.ePaused || m_task_ing[i].status == ETransStatus.eNull)
                        {
                            bPaused=true;
                        }
                        else
                        {
                            bPaused=false;
                            break;
                        }
                    }
                    if (bPaused == true)
                    {
                        GlobalOSS.m_TransStatus = GlobalOSS.TransStatus.bPaused;
                    }
                }
                else if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bStoping)
                {
                    // Same test for stopping; the resulting bStoped is what
                    // 删除传输对垒ToolStripMenuItem_Click and DeleteTranslist wait for.
                    bool bStoped = false;
                    for (int i = 0; i < m_task_ing.Count; i++)
                    {
                        if (i >= ProgressProc.iMaxTransThreadCont)
                        {
                            break;
                        }
                        if (m_task_ing[i].status == ETransStatus.ePaused || m_task_ing[i].status == ETransStatus.eNull)
                        {
                            bStoped = true;
                        }
                        else
                        {
                            bStoped = false;
                            break;
                        }
                    }
                    if (bStoped == true)
                    {
                        GlobalOSS.m_TransStatus = GlobalOSS.TransStatus.bStoped;
                    }
                }
            }
            catch (Exception)
            {

            }

            //显示传输队列
            if (m_bUpdateFilelist == true)
            {
                // Once every loaded row has been retired, the main form is asked to refresh
                // through m_bUpdateList, once per load.
                if (listViewObject.Items.Count == 0)
                {
                    m_bUpdateFilelist = false;
                    _mainForm.m_bUpdateList = true;
                    timer.Interval = 1000;
                }
            }
            // 刷新传输队列
            if (listViewObject.Items.Count == 0 && m_task_ing.Count == 0)
            {
                // When both the rows and the buffer are empty, the next in-progress part is
                // loaded; if no part is left, the pending list is converted first.
                if (ObrovikFileCache.CheckTransIngExist() == true)
                {
                    InitTransfile();
                    ShowListProc();
                }
                else
                {
                    if (ObrovikFileCache.CheckTransWaitExist() == true)
                    {
                        ConvertWaitList();
                        InitTransfile();
                        ShowListProc();
                    }
                }
            }
            // 添加传输队列
            if (m_task_ing.Count >= m_MaxListviewShow && this.listViewObject.Items.Count<=ProgressProc.iMaxTransThreadCont*2)
            {
                // Tops up the ListView. Example with m_MaxListviewShow 100 and a limit of 5: a
                // buffer of 500 refills only when 10 or fewer rows remain, up to 200 rows. A
                // buffer under 100 is synced whenever its count differs from the row count. An
                // empty ListView with buffered tasks is filled.
                MakeBufferToListview();
            }
            else if (m_task_ing.Count < m_MaxListviewShow && m_task_ing.Count != this.listViewObject.Items.Count)
            {
                MakeBufferToListview();
            }
            else if (this.listViewObject.Items.Count == 0 && m_task_ing.Count != 0)
            {
                MakeBufferToListview();
            }

            this.timer.Enabled = true;
        }

        // 将缓存中的文件列表添加到显示用的ListView
        private void MakeBufferToListview()
        {
            // Appends rows for the m_task_ing entries that have none yet, starting at index
            // Items.Count; rows must therefore be removed together with the buffer entry at the
            // same index. It stops at 2 × m_MaxListviewShow rows and does nothing if the list is
            // already past that.
            if (this.listViewObject.Items.Count > m_MaxListviewShow*2)
            {
                return;
            }
            string strLocalPath = "";
            string strFileSize = "";
            string strUpOrDown = "";
            ObrovikIcon hicon = new ObrovikIcon();
            for (int i = listViewObject.Items.Count; i < m_task_ing.Count; i++)
            {
                // The first column shows the containing folder of the local path, or of the remote
                // path when the local result is empty or "-".
                strLocalPath = ObrovikFile.GetDirNameFromPath(m_task_ing[i].localPath);
                if (strLocalPath.Length == 0 || strLocalPath == "-")
                {
                    strLocalPath = ObrovikFile.GetDirNameFromPath(m_task_ing[i].remotePath);
                }

                ListViewItem li = new ListViewItem(strLocalPath);

                li.SubItems[0].Text = strLocalPath;
                // Sub-items follow the column order: bucket, size, direction, progress starting at
                // "0", empty speed, time used, local path, then bucket/remotePath. The m_i*
                // indices address them.
                li.SubItems.Add(m_task_ing[i].bucketName);


                if (m_task_ing[i].transType == ETransType.Upload)
                {
                    strUpOrDown = "上传";
                    // Uploads show the local file's size at once; downloads and deletes show "-"
                    // until timer_Tick fills in the size of a running download.
                    strFileSize = ObrovikApi.ConvertBytesToKbEx(ObrovikFile.GetFileLengh(m_task_ing[i].localPath));
                }
                else if (m_task_ing[i].transType == ETransType.Download)
                {
                    strUpOrDown = "下载";
                    strFileSize = "-";
                }
                else if(m_task_ing[i].transType == ETransType.Delete)
                {
                    strUpOrDown = "删除";
                    strFileSize = "-";
                }
                else
                {
                    strUpOrDown = "-";
                }
                li.SubItems.Add(strFileSize);
                li.SubItems.Add(strUpOrDown);
                li.SubItems.Add("0");
                li.SubItems.Add("");
                li.SubItems.Add(m_task_ing[i].usetime);
                li.SubItems.Add(m_task_ing[i].localPath);
                li.SubItems.Add(m_task_ing[i].bucketName + "/" + m_task_ing[i].remotePath);

                lock (m_LockTransListview)
                {
                    listViewObject.Items.Add(li);

                }
                if (this.listViewObject.Items.Count >= m_MaxListviewShow * 2)
                {
                    return;
                }
            }
        }
        // 增加一个传输任务
        private void AddOneTransThread(CTransInfo node)
        {
            // Queues ThreadForTrans on the thread pool; the caller has already set the task to
            // eTransing.
            ThreadPool.QueueUserWorkItem(ThreadForTrans, node);
        }


        private void toolStripMenuItemRefresh_Click(object sender, EventArgs e)
        {

        }

        private void timerStart_Tick(object sender, EventArgs e)
        {

        }

        private void timerNext_Tick(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Delegate used with Invoke to run a parameterless lambda on the UI thread.
        /// </summary>
        public delegate void ActionNull();
        private void timerCycle_Tick(object sender, EventArgs e)
        {
        }
        // 设置当前的传输速度为“暂停中~”
        private void SetItemsSpeedPause()
        {
            // Rewrites the speed column of every row after a pause request. Running or pausing
            // tasks read 暂停中~, finished ones read 已完成 with progress 100, and the rest read 已暂停.
            // The state for row i is taken from m_task_ing[i].
            if (listViewObject.Items.Count <= 0)
            {
                return;
            }
            for (int i = 0; i < listViewObject.Items.Count; i++)
            {
                if (m_task_ing[i].status == ETransStatus.eTransing || m_task_ing[i].status == ETransStatus.ePausing)
                {
                    listViewObject.Items[i].SubItems[m_iSpeed].Text = "暂停中~";
                }
                else if (m_task_ing[i].status == ETransStatus.eSucc)
                {
                    listViewObject.Items[i].SubItems[m_iSpeed].Text = "已完成";
                    SetListviewData(i, m_iProcess, "100");
                }
                else
                {
                    listViewObject.Items[i].SubItems[m_iSpeed].Text = "已暂停";
                }

            }
        }
        // 设置指定范围内的传输速度为指定字符串
        private void SetItemsSpeedText(string strText,bool bAll=false,int iCount=0)
        {
            // Writes strText into the speed column. With bAll it covers the first iCount rows, and
            // at least one, because the count is checked after each write. Otherwise it runs only
            // while m_bInited is false: it walks up from the last row, does nothing if the last
            // row already holds strText, otherwise overwrites every row, and then sets m_bInited.
            string strOld = "";
            bool bClose = true;
            if (listViewObject.Items.Count <= 0)
            {
                return;
            }
            if (bAll == true)
            {
                int j = 0;
                for (int i = 0; i < listViewObject.Items.Count; i++)
                {
                    if (m_task_ing[i].status == ETransStatus.eTransing)
                    {
                        listViewObject.Items[i].SubItems[m_iSpeed].Text = strText;
                    }
                    else
                    {

                        listViewObject.Items[i].SubItems[m_iSpeed].Text = strText;
                    }
                    j++;
                    if (j >= iCount)
                    {
                        break;
                    }
                }
            }
            else
            {
                if (m_bInited == true)
                {
                    return;
                }
                for (int i = listViewObject.Items.Count - 1; i >= 0; i--)
                {
                    if (bClose == true)
                    {
                        strOld = listViewObject.Items[i].SubItems[m_iSpeed].Text;
                        if (strOld == strText)
                        {
                            break;
                        }
                        bClose = false;
                    }
                    listViewObject.Items[i].SubItems[m_iSpeed].Text = strText;
                }

                m_bInited = true;
            }
        }
        // 删除缓存和显示的内容
        private void DeleteBuffAndListview(string strFileName)
        {
            // Removes the first row whose bucket/remotePath equals strFileName among the first 10
            // buffer entries, taking the buffer lock and then the ListView lock. Only the ListView
            // row is removed; the m_task_ing entry stays.
            lock (FormTransing.m_LockTransingBuffer)
            {
                for (int i = 0; i < m_task_ing.Count; i++)
                {
                    if (i >= 10)
                    {
                        break;
                    }
                    if (strFileName == m_task_ing[i].bucketName + "/" + m_task_ing[i].remotePath)
                    {
                        lock (FormTransing.m_LockTransListview)
                        {
                            listViewObject.Items[i].Remove();
                            break;
                        }
                    }
                }
            }

        }
        // 传输下一个文件
        private void timerTransNext_Tick(object sender, EventArgs e)
        {
        }

        private void listViewObject_DragDrop(object sender, DragEventArgs e)
        {
        }

        private void listViewObject_DragEnter(object sender, DragEventArgs e)
        {
        }


        /// <summary>
        /// Resuming from paused or stopped first clears the speed column through one
        /// SetItemsSpeedText call. The auto-run setting is saved as "1" and the global state is set
        /// to running; timer_Tick starts workers on its next pass, and m_bChangedList makes it
        /// redraw the caption.
        /// </summary>
        private void 开始传输ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bPaused 
                || GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bStoped)
            {
                m_bInited = false;
                SetItemsSpeedText("", false, 0);
                m_bInited = true;
            }

            GlobalOSS.m_ini.SetSysAutoRun("1");
  

            GlobalOSS.m_TransStatus = GlobalOSS.TransStatus.bTransing;
            m_bChangedList = true;
        }

        /// <summary>
        /// Asks for confirmation only when rows exist and the global state is bSucc; otherwise it
        /// pauses at once. Both paths set bPausing, mark the rows through SetItemsSpeedPause, and
        /// save auto-run as "0". timer_Tick later turns bPausing into bPaused.
        /// </summary>
        private void 暂停传输ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (listViewObject.Items.Count != 0 && GlobalOSS.m_TransStatus==GlobalOSS.TransStatus.bSucc)
            {
                DialogResult dr = MessageBoxEx.Show(this, "当前有正在传输的任务，确定要停止传输吗？",
                    "云存储助手", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr == DialogResult.OK)
                {
                    GlobalOSS.m_TransStatus = GlobalOSS.TransStatus.bPausing;
                    // Resets the main form's speed label to zero.
                    _mainForm.Invoke(new ActionNull(() =>
                    {
                        _mainForm.labelSpeed.Text = "传输速度：(↑0KB/s,↓0KB/s)";
                    }));

                    _mainForm.SetNotifyStatus(0);

                    m_bInited = false;
                    SetItemsSpeedPause();
                    m_bInited = true;
                    GlobalOSS.m_ini.SetSysAutoRun("0");
                }
                else
                {
                    return;
                }
            }
            else
            {
                GlobalOSS.m_TransStatus = GlobalOSS.TransStatus.bPausing;
                m_bInited = false;
                SetItemsSpeedPause();
                m_bInited = true;
                GlobalOSS.m_ini.SetSysAutoRun("0");
            }


        }
        /// <summary>
        /// After confirmation, a running queue is first asked to stop. The loop pumps messages for
        /// up to 200 × 20 ms, about 4 s, so timer_Tick can run and report bStoped. The state is
        /// then forced to stopped, and the in-progress file, rows and buffer are cleared.
        /// Checkpoints are cleared even when the list was already empty, but not when the prompt is
        /// cancelled.
        /// </summary>
        private void 删除传输对垒ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (listViewObject.Items.Count != 0)
            {
                DialogResult dr = MessageBoxEx.Show(this, "确定要删除当前的传输队列吗？",
                    "云存储助手", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr == DialogResult.OK)
                {
                    if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bTransing)
                    {
                        GlobalOSS.m_TransStatus = GlobalOSS.TransStatus.bStoping;

                        try
                        {
                            for (int i = 0; i < 200; i++)
                            {
                                Thread.Sleep(20);
                                Application.DoEvents();
                                if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bStoped)
                                {
                                    break;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            return;
                        }
                    }
                    GlobalOSS.m_TransStatus = GlobalOSS.TransStatus.bStoped;
                    listViewObject.Items.Clear();
                    ObrovikFileCache.ClearTransIngList();
                    _mainForm.SetNotifyStatus(0);

                    listViewObject.Items.Clear();
                    m_task_ing.Clear();
                    _formTransList.buttonTransing.Text = "传输中(" + m_task_ing.Count.ToString() + ")";
                }
                else
                {
                    return;
                }

            }

            // 删除checkpoint文件
            ObrovikFileCache.ClearCheckPoint();
        }
        /// <summary>
        /// Clears both queues and is callable from other forms. Unless the queue is already paused
        /// or stopped, it requests a stop and pumps messages for up to 200 × 100 ms, about 20 s,
        /// waiting for timer_Tick to report bStoped. It then sets the state back to running and
        /// clears the pending list, the in-progress list, the rows and the buffer; with no rows it
        /// only sets running.
        /// </summary>
        public void DeleteTranslist()
        {
            if (this.listViewObject.Items.Count != 0)
            {
                if (GlobalOSS.m_TransStatus != GlobalOSS.TransStatus.bPaused && GlobalOSS.m_TransStatus != GlobalOSS.TransStatus.bStoped)
                {
                    try
                    {
                        GlobalOSS.m_TransStatus = GlobalOSS.TransStatus.bStoping;
                        for (int i = 0; i < 200; i++)
                        {
                            Thread.Sleep(100);
                            Application.DoEvents();
                            if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bStoped)
                            {
                                break;
                            }
                        }
                    }
                    catch (Exception)
                    { 
                    }
                }
                GlobalOSS.m_TransStatus = GlobalOSS.TransStatus.bTransing;
                ObrovikFileCache.ClearTransWaitList();
                ObrovikFileCache.ClearTransIngList();
                this.listViewObject.Items.Clear();
                m_task_ing.Clear();
                _mainForm.SetNotifyStatus(0);

            }
            else
            {
                GlobalOSS.m_TransStatus = GlobalOSS.TransStatus.bTransing;
            }
            _formTransList.buttonTransing.Text = "传输中(" + m_task_ing.Count.ToString() + ")";
        }

        /// <summary>
        /// Character code 22 pastes files from the clipboard into the upload queue; code 1 selects
        /// every row while the list has focus.
        /// </summary>
        private void listViewObject_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToInt32(e.KeyChar) == 22)
            {
                GetClipboardFile();
            }
            if (listViewObject.Focused && Convert.ToInt32(e.KeyChar) == 1)
            {
                SelectAllList();
            }
        }
        // 全选
        private void SelectAllList()
        {
            for (int i = 0; i < listViewObject.Items.Count; i++)
            {
                listViewObject.Items[i].Selected = true;
            }
        }

        // 获取剪贴板文件和目录
        private void GetClipboardFile()
        {
            // After confirmation, queues the clipboard's files and folders as pending uploads to
            // the last used bucket at GlobalOSS.CurrPath. Nothing is transferred here;
            // ConvertWaitList expands the entries when the in-progress list runs dry.
            StringCollection sFile = ObrovikApi.GetClipboardFiles();
            if (sFile.Count == 0)
            {
                MessageBoxEx.Show(this, "发生错误：请先在资源管理器中复制文件，再粘贴上传到云端。",
                    "云存储助手", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // 设置当前的bucket
            string strCurrBucket = FormMain.m_ini.GetSysLastBucket();
            if (strCurrBucket.Length == 0)
            {
                MessageBoxEx.Show(this, "您当前未选择Bucket，请在文件列表中选择当前使用的Bucket。",
                    "云存储助手", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            GlobalOSS.CurrBucket = strCurrBucket;

            string message = "剪贴板中有" + sFile.Count.ToString() +  "个文件或目录，确定上传到："
                + GlobalOSS.CurrBucket + "/" + GlobalOSS.CurrPath + " 吗？";
            DialogResult dr = MessageBoxEx.Show(this, message, "云存储助手", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (dr != DialogResult.OK)
            {
                return;
            }

            string strLocalFile = "";
            string strLocalPath = "";
            string strRemotePath = "";

            // 将剪贴板中的文件传入到结构队列
            try
            {
                for (int i = 0; i < sFile.Count; i++)
                {
                    strLocalFile = sFile[i];
                    if (strLocalFile.Length == 0)
                    {
                        // An empty entry ends the loop.
                        break;
                    }
                    if (ObrovikFile.IsDirExists(strLocalFile))
                    {
                        DirectoryInfo di = new DirectoryInfo(strLocalFile);
                        // Folders get a local path with exactly one trailing backslash and a
                        // remote path ending in '/'. Example: D:\photos with CurrPath img/ gives
                        // D:\photos\ and img//photos/, which collapses to img/photos/; with an
                        // empty CurrPath the remote path is photos/.
                        strLocalPath = strLocalFile.TrimEnd('\\') + "\\";

                        if (GlobalOSS.CurrPath.Length == 0)
                        {
                            strRemotePath = di.Name + "/";
                        }
                        else
                        {
                            strRemotePath = GlobalOSS.CurrPath + "/" + di.Name + "/";
                        }
                        strRemotePath = strRemotePath.Replace("//", "/");
                    }
                    else
                    {
                        strLocalPath = strLocalFile;
                        // Files are appended to CurrPath directly, so D:\a.txt with CurrPath img/
                        // gives img/a.txt.
                        strRemotePath = GlobalOSS.CurrPath + ObrovikFile.GetFileNameFromPath(strLocalFile);
                    }
                    ObrovikFileCache.AddWaitTransList(new CTransInfo
                    {
                        bucketName = GlobalOSS.CurrBucket,
                        localPath = strLocalPath,
                        remotePath = strRemotePath,
                        transType = ETransType.Upload
                    });
                }

                // The count shown is the clipboard count; any exception above skips this message
                // without a notice.
                message = "已加入上传队列：" + sFile.Count.ToString() + "个。";
                MessageBoxEx.Show(this, message, "云存储助手", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }

            catch
            {
            }
        }

        private void listViewObject_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void labelStatus_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Deleting and opening the folder are enabled only while paused or stopped and an item has
        /// focus. Opening additionally needs exactly one selected row whose direction column reads
        /// 上传.
        /// </summary>
        private void contextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bPaused
                || GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bStoped)
            {
                删除该条传输任务ToolStripMenuItem.Enabled = true;
                打开该文件所在路径ToolStripMenuItem.Enabled = true;
            }
            else
            {
                删除该条传输任务ToolStripMenuItem.Enabled = false;
                打开该文件所在路径ToolStripMenuItem.Enabled = false;
                return;
            }
            if (listViewObject.FocusedItem == null)
            {
                打开该文件所在路径ToolStripMenuItem.Enabled = false;
                删除该条传输任务ToolStripMenuItem.Enabled = false;
                return;
            }
            打开该文件所在路径ToolStripMenuItem.Enabled = false;
            if (listViewObject.SelectedItems.Count == 1 && listViewObject.SelectedItems[0].SubItems[m_iUpOrDown].Text == "上传")
            {
                打开该文件所在路径ToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Columns 7 and 8, source and destination, share the form width left after 650 pixels.
        /// Example: a width of 950 gives each column (950 − 650) / 2 = 150.
        /// </summary>
        private void FormTransing_Resize(object sender, EventArgs e)
        {
            listViewObject.Columns[7].Width = (this.Width - 650) / 2;
            listViewObject.Columns[8].Width = listViewObject.Columns[7].Width;
        }
        private void DeleteSelectedObjects()
        {
            if (listViewObject.Items.Count == 0)
            {
                return;
            }
            if (listViewObject.Items.Count == 0)
            {
                return;
            }
            // Selected rows are grayed while the confirmation is shown; on cancel they get their
            // original background back.
            System.Drawing.Color bg = listViewObject.BackColor;
            int iDelCount = 0;
            for (int i = 0; i < listViewObject.Items.Count; i++)
            {
                if (listViewObject.Items[i].Selected == true)
                {
                    listViewObject.Items[i].BackColor = System.Drawing.Color.Gray;
                    iDelCount++;
                }

            }
            if (iDelCount != 0)
            {
                DialogResult dr = MessageBoxEx.Show(this, "确定删除选中的 " + iDelCount.ToString() + " 条任务吗？",
                   "云存储助手", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question);
                if (dr != DialogResult.OK)
                {
                    for (int i = 0; i < listViewObject.Items.Count; i++)
                    {
                        if (listViewObject.Items[i].Selected == true)
                        {
                            listViewObject.Items[i].BackColor = bg;
                        }
                    }
                    return;
                }
            }

            if (iDelCount != 0)
            {

                CLogInfo l = new CLogInfo();

                // Walks from the last row up, so removing index i does not shift rows still to be
                // visited; the buffer entry and the row at i are removed together.
                for (int i = listViewObject.Items.Count - 1; i >= 0; i--)
                {
                    if (listViewObject.Items[i].Selected == true)
                    {
                        try
                        {
                            // Deletes any resume checkpoint for the task, named by a direction
                            // prefix plus the remote path with '/' turned into '_'. Example:
                            // remotePath a/b.txt gives oss_up_a_b.txt.tmp and oss_dn_a_b.txt.tmp
                            // under m_CheckPointDir.
                            string strCheckFile = m_CheckPointDir + "oss_up_" + m_task_ing[i].remotePath.Replace("/", "_") + ".tmp";
                            if (ObrovikFile.IsFileExists(strCheckFile) == true)
                            {
                                File.Delete(strCheckFile);
                            }
                            strCheckFile = m_CheckPointDir + "oss_dn_" + m_task_ing[i].remotePath.Replace("/", "_") + ".tmp";
                            if (ObrovikFile.IsFileExists(strCheckFile) == true)
                            {
                                File.Delete(strCheckFile);
                            }


                            // With failure logging on, each cancelled task is logged as a failure
                            // with a manual-cancel note.
                            if (GlobalOSS.m_bRecordFailLog == true)
                            {
                                l.note = "被用户手动取消传输";

                                l.bucketName = m_task_ing[i].bucketName;
                                l.diskType = "oss";
                                l.dstPath = m_task_ing[i].remotePath;


                                if (m_task_ing[i].transType == ETransType.Upload)
                                {
                                    l.upOrdown = "上传";
                                }
                                else if (m_task_ing[i].transType == ETransType.Download)
                                {
                                    l.upOrdown = "下载";
                                }
                                else if (m_task_ing[i].transType == ETransType.Delete)
                                {
                                    l.upOrdown = "删除";
                                }
                                else
                                {
                                    l.upOrdown = "其他";
                                }

                                l.usedTime = m_task_ing[i].usetime;
                                l.iSize = m_task_ing[i].iFileSize;
                                l.bucketName = m_task_ing[i].bucketName;
                                l.srcPath = m_task_ing[i].localPath;
                                l.succOrfail = "失败";
                                ObrovikLog.WriteLog(l);
                            }

                            m_task_ing.RemoveAt(i);
                            listViewObject.Items[i].Remove();

                        }
                        catch (Exception)
                        {
                            // On any error the loop stops and earlier removals remain; the list is
                            // still saved below.
                            MessageBoxEx.Show(this, "系统执行出错！",
                    "云存储助手", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        }
                    }

                }

                // The reduced buffer is written back, so the removed tasks do not come back on the
                // next reload.
                ObrovikFileCache.SetTransIngList(m_task_ing);
                _formTransList.buttonTransing.Text = "传输中(" + m_task_ing.Count.ToString() + ")";
            }
            else
            {
                MessageBoxEx.Show(this, "未选择想要删除的传输任务。",
                    "云存储助手", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void 删除该条传输任务ToolStripMenuItem_Click(object sender, EventArgs e)
        {



            DeleteSelectedObjects();

        }

        /// <summary>
        /// Delete on the focused list removes the selected tasks only while paused or stopped, and
        /// the key is consumed. Any other key returns false without being handled here.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (listViewObject.Focused && keyData == Keys.Delete)
            {
                if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bPaused || GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bStoped)
                {
                    DeleteSelectedObjects();
                    return true;
                }
            }


            return false;
        }

        /// <summary>
        /// Needs a focused item and exactly one selected row; opens Explorer on the text of that
        /// row's source-path column.
        /// </summary>
        private void 打开该文件所在路径ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.listViewObject.Items.Count == 0)
            {
                return;
            }
            if (this.listViewObject.FocusedItem == null)
            {
                return;
            }
            if (this.listViewObject.SelectedItems.Count != 1)
            {
                return;
            }
            string strPath = listViewObject.SelectedItems[0].SubItems[m_iSrcFile].Text;
            ObrovikFile.ApiOpenExplorer(strPath);
        }

        /// <summary>
        /// One-shot: turns itself off, starts the scheduler timer, handles pending messages, and
        /// then loads the queue through Init.
        /// </summary>
        private void timerInit_Tick(object sender, EventArgs e)
        {
            timerInit.Enabled=false;
            timer.Enabled = true;
            Application.DoEvents();
            Init();

        }

    }
}
