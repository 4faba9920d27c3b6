/*
 * Drives the browser panel for cloud object storage: a left list of buckets, a right list of
 * folders and objects under the current path, a clickable path bar, back and forward history, and
 * a search box. Load checks the stored keys, builds an SDK through Factory and starts timerBucket.
 * Its tick calls ReloadBuckets, which fills the bucket list through MakeBuckets and then calls
 * ReloadObjectsList. That method picks a bucket, rebuilds the SDK for the bucket's endpoint and
 * calls ReloadObjects to fetch and show the listing. Navigation and search change
 * GlobalOSS.CurrPath, textBoxKey and m_SearchWholeBucket, then call back into those two methods.
 * Uploads, downloads and deletes become CTransInfo entries queued through
 * ObrovikFileCache.AddWaitTransList, and timerUpdateList reloads the view when the main form
 * raises m_bUpdateList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OBROVIK.Common;
using OBROVIK.Yun.Aliyun;
using OBROVIK.Yun.Interfaces;

namespace OBROVIK.Yun.UI
{
    public partial class FormFileList : Form
    {
        /// <summary>
        /// Replaced by a fresh Factory.GetSDK result in Load, in MakeBuckets when it reloads, and
        /// on every ReloadObjectsList, so it follows the endpoint of the bucket being opened.
        /// </summary>
        ISDK m_sdk;                           //SDK类，使用统一的
        /// <summary>
        /// Owning form; used to start queued transfers (AlertStartTrans), to enable its timerTrans
        /// once, and as the holder of the m_bUpdateList flag that timerUpdateList polls.
        /// </summary>
        FormMain            _mainForm;
        /// <summary>
        /// Set in Load from the display index of the hidden last column and then used as a SubItems
        /// index. With the designer's column order this is 5, the sixth subitem ReloadObjects adds:
        /// the real key relative to the current folder.
        /// </summary>
        int m_iFileNameTrue = 0;//真实文件名
        /// <summary>
        /// True when the listing follows a bucket switch or the initial load, and false for
        /// searches and refreshes. ReloadObjects reads it only to choose the text of labelNoFile
        /// when nothing is listed.
        /// </summary>
        public bool m_InitResult = false;

        /// <summary>
        /// Mirrors the inner-server ini flag ("1" means true). It is read when the area label is
        /// built, when a connection failure is reported, and when the URL hint is chosen.
        /// </summary>
        private bool m_bEcsInternal = false;                //登录信息是否内网传输

        /// <summary>
        /// Starts true; the first listing that gets past the connection check enables the main
        /// form's timerTrans and clears this flag, so that happens only once per form.
        /// </summary>
        bool m_bTimerTrans = true;
        /// <summary>
        /// Visited folder paths with a cursor; an index of -1 means the history is empty.
        /// ReloadObjects appends to it, Forward and Backward move the cursor, and a bucket switch
        /// clears it.
        /// </summary>
        List<string> m_HistoryPathArray = new List<string>();
        int m_iHistoryPathIndex = -1;
        string m_LastBucket = "";
        /// <summary>
        /// When true, ReloadObjects passes an empty string instead of "/" as the third argument of
        /// ListObjectsProc. Plain navigation and Forward/Backward reset it to false.
        /// </summary>
        bool m_SearchWholeBucket = false;
        /// <summary>
        /// Per-bucket size cache; ReloadObjects points it at the bucket, reloads its buffer, and
        /// asks it for each row's size and file count.
        /// </summary>
        SizeCache m_dir_cache = new SizeCache();
        /// <summary>
        /// Bucket list background captured at the end of Load, used to un-highlight every bucket
        /// row except the one just opened.
        /// </summary>
        private Color m_ListBackColor;
        /// <summary>
        /// Local folder (with trailing backslash) most recently queued for upload by the folder
        /// menu or drag-drop; queuing the same folder again right away asks for confirmation first.
        /// </summary>
        private string m_LastSendFile = "";

        /// <summary>
        /// Text that timerClearNote puts back into labelNote. Each action saves the current note
        /// here before overwriting it with a queued message.
        /// </summary>
        private string m_LastLabel = "";    //原始显示信息
        /// <summary>
        /// Derived from the bucket ACL in ReloadObjectsList: "publicread" or "publicreadwrite"
        /// (case-insensitive) gives true, anything else false. Only the URL dialog reads it.
        /// </summary>
        bool m_bObjectCanRead = true;


        /// <summary>
        /// The main form is kept so queue operations can alert it and its refresh flag can be
        /// polled.
        /// </summary>
        public FormFileList(FormMain mainForm)
        {
            InitializeComponent();
            this._mainForm = mainForm;
        }

        /// <summary>
        /// Finishes layout, clears status labels and sets tooltips, then validates the login
        /// settings. The bucket timer is started only if they pass, so a failed check leaves both
        /// lists empty.
        /// </summary>
        private void FormFileList_Load(object sender, EventArgs e)
        {
            // The designer places these panels at fixed sizes; docking them here makes them follow
            // the window from the first layout on.
            this.BodyPanel.Dock = DockStyle.Fill;
            this.listViewBucket.Dock = DockStyle.Fill;
            this.listViewObject.Dock = DockStyle.Fill;
            this.PanelLeft.Dock = DockStyle.Left;
            this.listViewObject.AllowDrop = true;

            labelPosition.Text = "";
            labelNote.Text = "";
            labelSearchResult.Visible = false;
            // Starts the 5-second one-shot that hides labelSearchResult; it is re-armed each time
            // that label is shown.
            timerClearSearchResult.Enabled = true;

            listViewObject.SmallImageList = imageListObject;

            this.listViewBucket.SmallImageList = imageListBucket;
            // Bucket rows built in MakeBuckets use image index 2, the slot after the two keyed
            // stream images, which this appended picture fills.
            imageListBucket.Images.Add(pictureBoxBucket.Image);
            //****************************************
            //提示信息
            //****************************************
            toolTip.SetToolTip(listViewBucket, "选择需要管理的Bucket");
            toolTip.SetToolTip(buttonDelete, "从OSS上删除选中的文件");
            toolTip.SetToolTip(buttonDownload, "从OSS上下载选中的文件");
            toolTip.SetToolTip(buttonUpload, "上传本地文件到OSS");
            toolTip.SetToolTip(listViewObject, "OSS文件列表，鼠标右键查看更多功能。");
            toolTip.SetToolTip(textBoxKey, "支持“前缀+*+后缀”搜索，如：\n\n1、只输入一个字符串，表示搜索以该字符串为前缀的对象；\n\n2、输入“*.jpg”，可以搜索所有含有“.jpg”的对象。\n\n3、前缀区分大小写，后缀不区分大小写。\n\n4、输入“dir1*.exe”可以搜索在dir1目录下的exe文件。\n\n5、不含*表示搜索完整文件名。");
            toolTip.SetToolTip(buttonBackward, "向后");
            toolTip.SetToolTip(buttonForward, "向前");
            toolTip.SetToolTip(buttonReload, "刷新");
            toolTip.SetToolTip(buttonToParent, "返回父目录");

            // Column 2 holds the update time, right-aligned like the size column.
            listViewObject.Columns[2].TextAlign = HorizontalAlignment.Right;     //右对齐

            //****************************************
            //获取location...
            //****************************************
            CYunAuthCfg cfg = new CYunAuthCfg();
            // Same config shape as in MakeBuckets and ReloadObjectsList; the endpoint comes from
            // whatever bucket GlobalOSS currently holds, possibly none yet.
            cfg.YunType = "oss";
            cfg.AccessKeyId = GlobalOSS.GetSysAccessKeyId();
            cfg.AccessKeySecret = GlobalOSS.GetSysAccessKeySecret();
            cfg.Endpoint = GlobalOSS.GetEndpointByBucket(GlobalOSS.CurrBucket);
            // Taken before validation, so the index is set even when the login check below fails.
            m_iFileNameTrue = columnHeaderFileNameTrue.DisplayIndex;

            // All three must hold: a non-empty key id, a non-empty secret, and an endpoint
            // containing ".aliyuncs.com". Any failure shows an error and returns before the SDK
            // and timers are created.
            if (cfg.AccessKeyId.Length == 0 || cfg.AccessKeySecret.Length == 0 || cfg.Endpoint.IndexOf(".aliyuncs.com") == -1)
            {
                MessageBoxEx.Show(this, "发生错误：OSS登录信息不正确，请检查。", "jalranix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            m_sdk = Factory.GetSDK(cfg);     //获取SDK实例=去找工厂
            // The bucket listing runs from the timer tick, after Load has returned, rather than
            // inside Load; the tick disables the timer, so it fires once.
            timerBucket.Enabled = true;
            // Polls the main form's refresh flag every 1000 ms.
            this.timerUpdateList.Enabled = true;

            // Captured only when validation passed, since the failed branch returns above.
            m_ListBackColor = listViewBucket.BackColor;
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        //重新获取buckets，并填入处理框
        void MakeBuckets(bool bReload = false)
        {
            // The bucket opened last time is read from the ini and made current before listing, so
            // the endpoint used below matches it.
            string sListViewBucketSelect = GlobalOSS.m_ini.GetSysLastBucket();
            m_LastBucket = sListViewBucketSelect;
            listViewBucket.Items.Clear();             //先把集合清空
            GlobalOSS.CurrBucket = sListViewBucketSelect;      //初始值
            
            // A reload rebuilds the SDK from scratch, which the create, edit, delete and refresh
            // bucket paths request after changing accounts or buckets.
            if (bReload)
            {
                CYunAuthCfg cfg = new CYunAuthCfg();
                cfg.YunType = "oss";
                cfg.AccessKeyId = GlobalOSS.GetSysAccessKeyId();
                cfg.AccessKeySecret = GlobalOSS.GetSysAccessKeySecret();
                cfg.Endpoint = GlobalOSS.GetEndpointByBucket(GlobalOSS.CurrBucket);
                m_sdk = Factory.GetSDK(cfg);
            }

            labelBucketCount.Text = "Bucket数：0";
            // Lets the cleared count repaint before the blocking network call.
            System.Windows.Forms.Application.DoEvents();

            // Fills GlobalOSS.m_buckets by reference; a non-empty returned string is an error
            // message.
            string sRet = m_sdk.ListAllBuckets(ref GlobalOSS.m_buckets);          //SDK获取全部的Bucket

            if (sRet.Length != 0)
            {
                MessageBoxEx.Show(this, "获取Bucket列表发生错误：" + sRet, "jalranix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Even on failure the create row is added, so the list still offers a way to
                // create a bucket.
                AddCreateBucketItem();
                return;
            }

            GlobalOSS.m_Endpoint = "";

            for (int i = 0; i < GlobalOSS.m_buckets.Count; i++)
            {
                // Image 2 is the picture appended in Load; the second column gets the location
                // plus ".aliyuncs.com" and is kept at width 0 as hidden data.
                ListViewItem item = new ListViewItem(GlobalOSS.m_buckets[i].Name, 2);

                item.SubItems[0].Text = GlobalOSS.m_buckets[i].Name;                     //bucket名
                // This hidden endpoint column is what the edit and delete bucket menus read as
                // SubItems[1].
                item.SubItems.Add(GlobalOSS.m_buckets[i].Location + ".aliyuncs.com");      //bucket位置
                listViewBucket.Items.Add(item);
            }

            // Endpoint reset to the one for the bucket restored from the ini, after being cleared
            // at the start.
            GlobalOSS.m_Endpoint = GlobalOSS.GetEndpointByBucket(sListViewBucketSelect);     //默认值
            labelBucketCount.Text = "Bucket数：" + GlobalOSS.m_buckets.Count.ToString();

            // The create row is always appended last; ReloadObjectsList, RefreshSelectBucket and
            // contextMenuStripBucket_Opening tell it apart from buckets by that position or by its
            // text.
            this.AddCreateBucketItem();

        }//void MakeBuckets(bool bReload = false)  ---> THE END

        /// <summary>
        /// Appends the "create bucket" pseudo-row with image 1 and an empty second column, so
        /// SubItems[1] exists like on bucket rows.
        /// </summary>
        private void AddCreateBucketItem()
        {
            ListViewItem item = new ListViewItem("新建Bucket", 1);

            item.SubItems[0].Text = "新建Bucket";
            item.SubItems.Add("");
            listViewBucket.Items.Add(item);
        }

        //清空listViewObject框，刷新它
        private bool ReloadObjects(string strBucket, string strSubPath)
        {
            if (strBucket == null || strBucket.Length == 0)
            {
                MessageBoxEx.Show(this, "发生错误，请选择一个Bucket再继续。", "jalranix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The list is cleared and "searching" is shown before any network work; DoEvents below
            // lets that paint.
            this.listViewObject.Items.Clear();          //清空
            this.labelSearchResult.Text = "搜索中...";
            this.labelSearchResult.Visible = true;
            labelNoFile.Visible = false;
            // The note is only written while the form is visible, so a listing run while hidden
            // leaves it untouched.
            if (this.Visible)
            {
                this.labelNote.Text = "正在获取文件列表...";
            }
            System.Windows.Forms.Application.DoEvents();

            // A path different from the one under the cursor drops every forward entry and appends
            // the new one; the same path (a refresh, Forward or Backward) leaves history alone.
            // Example: ["", "a/", "a/b/"] with the cursor at 1, then opening "c/", gives ["",
            // "a/", "c/"] with the cursor at 2.
            if (m_HistoryPathArray.Count != 0)
            {
                if (strSubPath != m_HistoryPathArray[m_iHistoryPathIndex])
                {
                    if (m_iHistoryPathIndex != m_HistoryPathArray.Count - 1)
                    {
                        m_HistoryPathArray.RemoveRange(m_iHistoryPathIndex + 1, m_HistoryPathArray.Count - m_iHistoryPathIndex - 1);
                    }
                    m_HistoryPathArray.Add(strSubPath);
                    m_iHistoryPathIndex = m_HistoryPathArray.Count - 1;
                }
            }
            else
            {
                // First entry: the cursor moves from -1 to 0.
                m_HistoryPathArray.Add(strSubPath);
                m_iHistoryPathIndex++;
            }
            // Back needs an entry before the cursor and forward needs one after it; the parent
            // button follows CurrPath, so it is off at the bucket root.
            if (m_iHistoryPathIndex <= 0)
            {
                buttonBackward.Enabled = false;
            }
            else
            {
                buttonBackward.Enabled = true;
            }
            if (m_iHistoryPathIndex == m_HistoryPathArray.Count - 1)
            {
                buttonForward.Enabled = false;
            }
            else
            {
                buttonForward.Enabled = true;
            }
            if (GlobalOSS.CurrPath.Length == 0)
            {
                buttonToParent.Enabled = false;
            }
            else
            {
                buttonToParent.Enabled = true;
            }
            

            // The size cache is switched to this bucket and reloaded before rows ask it for sizes.
            m_dir_cache.SetCacheFileType("oss", strBucket);
            m_dir_cache.ReadFileToBuf();

            this.listViewObject.Items.Clear();
            // Icons are rebuilt from empty so each row's image index can be taken as the last
            // image added.
            this.imageListObject.Images.Clear();
            System.Windows.Forms.Application.DoEvents();


            List<_ObjectInfo> listObj = new List<_ObjectInfo>();
            List<_ObjectInfo> listDir = new List<_ObjectInfo>();
            string sExt = "";
            string sPrefix = "";

            // Search text: without '*' the whole text is a key prefix; with '*' the left part is
            // the prefix and the right part, lowercased, is a substring filter. Example: folder
            // "img/" and text "cat*.JPG" list under "img/cat" and keep keys containing ".jpg".
            string subPath = textBoxKey.Text;       //子路径(搜索）
            
            
            if (subPath.Length != 0)
            {
                if (subPath.IndexOf('*') == -1)
                {
                    sPrefix = subPath;
                    strSubPath += sPrefix;
                }
                else
                {
                    string[] items = subPath.Split('*');
                    // ReloadObjectsList rejects more than one '*', so when reached from there the
                    // split gives exactly two parts.
                    if (items.Length >= 2)
                    {

                        sPrefix = items[0];
                        sExt = items[1];

                        sExt = sExt.ToLower();
                        strSubPath += sPrefix;
                    }
                }
            }
            //2014-6-26增加读显示的图标图片
            ObrovikIcon hwsicon = new ObrovikIcon();
            // Normal listings pass "/"; whole-bucket and subfolder searches pass an empty string
            // instead.
            string tmpSearch = "/";

            if (m_SearchWholeBucket)
            {
                tmpSearch = "";     //指定的区域
            }

            // Receives an out value from ListObjectsProc and is then reused below to hold each
            // lowercased key for the suffix test.
            string sBucket = "";

            // Fills both lists by reference. Keys are taken as relative to strSubPath, which
            // already includes the search prefix.
            string strResult = m_sdk.ListObjectsProc(strBucket, strSubPath, tmpSearch, ref listObj, ref listDir, ref sBucket);
            // Only a result containing this connection-failure text aborts. Any other returned
            // text falls through and shows whatever the lists hold.
            if (strResult.IndexOf("无法连接到远程服务器") != -1)
            {
                string strMsg = "发生错误：" + strResult;
                labelNote.Text = strResult;
                labelSearchResult.Visible = false;
                // With the internal flag on, the ini switch is reset to "0", so the next
                // ReloadObjectsList reads it as off.
                if (m_bEcsInternal)
                {
                    strMsg += "\n\n可能是内网传输设置错误，软件将取消ECS内网，请重试。";
                    FormMain.m_ini.SetSysInnerServer("0");
                }
                MessageBoxEx.Show(this, strMsg, "jalranix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }


            string strFullPath = "";
            string strObjectName = "";
            //增加文件
            for (int i = 0; i < listObj.Count; i++)
            {
                // The filter is a "contains" test on the lowercased key, not an "ends with" test:
                // ".jpg" also keeps "a.jpg.bak".
                if (sExt.Length != 0)
                {
                    sBucket = listObj[i].Key.ToLower();
                    if (sBucket.IndexOf(sExt) == -1)
                    {
                        continue;
                    }
                }
                // Icons stop being added at 1000. Past that, or when an add fails, the row below
                // reuses index Count − 1, the last icon that did get in.
                if (imageListObject.Images.Count < 1000)
                {
                    try
                    {
                        imageListObject.Images.Add(hwsicon.GetIconByFileType(listObj[i].Key, false));
                    }
                    catch (System.Exception ex)
                    {
                    }
                }

                // The cache is looked up by the full key, folder plus search prefix plus key, e.g.
                // "img/" + "cat" + "s/" gives "img/cats/".
                strFullPath = strSubPath + listObj[i].Key;

                long iRealSize = 0;
                long filenum = 0;
                iRealSize = m_dir_cache.GetSizeFromBuf(strFullPath, ref filenum);

                // The trailing '/' is cut for display only: "photos/" shows as "photos".
                strObjectName = listObj[i].Key;
                if (strObjectName.LastIndexOf('/') == strObjectName.Length - 1)
                {
                    strObjectName = ObrovikApi.GetLeftSubstring(strObjectName, strObjectName.Length - 1);
                }

                ListViewItem item = new ListViewItem(strObjectName, this.imageListObject.Images.Count - 1);

                // The shown name adds the search prefix back, so it reads relative to the current
                // folder like the real path stored in the last column.
                strObjectName = sPrefix + listObj[i].Key;
                if (strObjectName.LastIndexOf('/') == strObjectName.Length - 1)
                {
                    strObjectName = ObrovikApi.GetLeftSubstring(strObjectName, strObjectName.Length - 1);
                }

                item.SubItems[0].Text = strObjectName;                      //文件名                         
                // A size of 0 from the cache (also what it gives for a key it lacks) shows as "-",
                // and so does a file count of 0.
                if (iRealSize == 0)
                {
                    item.SubItems.Add("-");
                }
                else
                {
                    item.SubItems.Add(ObrovikApi.ConvertBytesToKbEx(iRealSize));  //大小
                }
                item.SubItems.Add("-");                  //修改时间

                if (filenum == 0)
                {
                    item.SubItems.Add("-");
                }
                else
                {
                    item.SubItems.Add(ObrovikApi.FormatNum(filenum));  //文件个数
                }
                item.SubItems.Add("-");                                     //处理
                // The real path keeps any trailing '/', which is how listViewObject_DoubleClick
                // tells folders from files. Download and delete prepend CurrPath to it.
                item.SubItems.Add(sPrefix + listObj[i].Key);                     //保存真实路径
                this.listViewObject.Items.Add(item);                      //写到OBJECT框
            }

            for (int i = 0; i < listDir.Count; i++)
            {
                if (sExt.Length != 0)
                {
                    sBucket = listDir[i].Key.ToLower();
                    if (sBucket.IndexOf(sExt) == -1)
                    {
                        continue;
                    }
                }
                // Rows from the second list get an image only when their own icon was added;
                // otherwise they are built without an image index.
                bool bCanListIcon = false;
                if (imageListObject.Images.Count < 1000)
                {
                    try
                    {
                        imageListObject.Images.Add(hwsicon.GetIconByFileType(listDir[i].Key, false));
                        bCanListIcon = true;
                    }
                    catch (System.Exception ex)
                    {
                    }
                }

                
                if (bCanListIcon)
                {
                    strObjectName = listDir[i].Key;
                    if (strObjectName.LastIndexOf('/') == strObjectName.Length - 1)
                    {
                        strObjectName = ObrovikApi.GetLeftSubstring(strObjectName, strObjectName.Length - 1);
                    }

                    ListViewItem item = new ListViewItem(strObjectName, this.imageListObject.Images.Count - 1);
                    item.SubItems[0].Text = sPrefix + strObjectName;                        //文件名
                    item.SubItems.Add(ObrovikApi.ConvertBytesToKbEx(listDir[i].Size));          //大小
                    // Rows from this list take their size and time from the entry itself, not from
                    // the size cache.
                    item.SubItems.Add(listDir[i].LastModified.ToString("yyyy-MM-dd HH:mm:ss"));             //时间
                    item.SubItems.Add("-");                                                 //文件个数
                    item.SubItems.Add("-");                                                 //处理
                    item.SubItems.Add(sPrefix + listDir[i].Key);                            //保存真实路径
                    this.listViewObject.Items.Add(item);                                    //写到OBJECT框
                }
                else
                {
                    strObjectName = listDir[i].Key;
                    if (strObjectName.LastIndexOf('/') == strObjectName.Length - 1)
                    {
                        strObjectName = ObrovikApi.GetLeftSubstring(strObjectName, strObjectName.Length - 1);
                    }
                    ListViewItem item = new ListViewItem(strObjectName);
                    item.SubItems[0].Text = sPrefix + strObjectName;                  //文件名
                    item.SubItems.Add(ObrovikApi.ConvertBytesToKbEx(listDir[i].Size));        //大小

                    item.SubItems.Add(listDir[i].LastModified.ToString("yyyy-MM-dd HH:mm:ss"));             //时间

                    item.SubItems.Add("-");                     //文件个数
                    item.SubItems.Add("-");                     //处理
                    item.SubItems.Add(sPrefix + listDir[i].Key);                 //保存真实路径
                    this.listViewObject.Items.Add(item);      //写到OBJECT框
                }
            }

            // The first listing that gets past the connection check starts the main form's
            // transfer timer.
            if (m_bTimerTrans)
            {
                m_bTimerTrans = false;
                this._mainForm.timerTrans.Enabled = true;
            }

            if (this.Visible)
            {
                // The count is taken after filtering, so it reports the rows actually shown.
                int i = this.listViewObject.Items.Count;
                m_LastLabel = "列表完毕，符合条件数：" + i.ToString() + " 个。";

                this.labelNote.Text = m_LastLabel;
            }

            if (listViewObject.Items.Count == 0)
            {
                labelSearchResult.Visible = false;
                
                labelNoFile.Visible = true;
                // After a bucket switch an empty list is reported as an empty folder; after a
                // search it is reported as nothing matching the search.
                if (m_InitResult)
                {
                    labelNoFile.Text = "没有目录和文件";
                }
                else
                {
                    labelNoFile.Text = "未找到满足条件的对象";
                }
            }
            else
            {
                labelSearchResult.Visible = false;
            }
            // An empty result still counts as success, so ReloadObjectsList goes on to read the
            // ACL and re-enable buttons.
            return true;

        }//private bool ReloadObjects(string strBucket,string strSubPath) ---> THE END

        /// <summary>
        /// Disables itself first, so each enable (from Load or after creating a folder) gives
        /// exactly one reload.
        /// </summary>
        private void timerBucket_Tick(object sender, EventArgs e)
        {
            this.timerBucket.Enabled = false;
            this.ReloadBuckets(false);
        }

        /// <summary>
        /// Fills the bucket list, then lists the bucket it opens. bReload rebuilds the SDK first,
        /// as after a new login or a deleted bucket.
        /// </summary>
        public void ReloadBuckets(bool bReload)
        {
            // With no saved bucket (at start, after a new login, after the open bucket was
            // deleted) the list starts as at start: no search text, folder history restarted.
            if (GlobalOSS.m_ini.GetSysLastBucket().Length == 0)
            {
                m_HistoryPathArray.Clear();
                m_iHistoryPathIndex = -1;
                textBoxKey.Text = "";
            }
            // With bReload false the SDK from Load or the last listing is reused for the bucket
            // call.
            this.MakeBuckets(bReload);
            System.Windows.Forms.Application.DoEvents();

            // Plain folder listing, with an empty result reported as an empty folder.
            m_SearchWholeBucket = false;
            m_InitResult = true;
            ReloadObjectsList();
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Chooses which bucket to open, rebuilds the SDK for its endpoint, redraws the path bar
        /// and lists CurrPath, then reads the bucket ACL. The bucket becomes the saved last bucket
        /// only after a successful listing.
        /// </summary>
        private void ReloadObjectsList()
        {
            string strSubPath = textBoxKey.Text;
            // "a*b*c" splits into three parts and is refused; "*.mp3" splits into two and passes.
            string[] strItems = strSubPath.Split('*');
            if (strItems.Length > 2)
            {
                MessageBoxEx.Show(this, "搜索条件，只允许一个“*”号，如“*.mp3”，请重新输入。", "jalranix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string bucketSelect = "";
            labelPosition.Text = "";
            System.Windows.Forms.Application.DoEvents();

            // An empty bucket list means MakeBuckets has not run yet, so there is nothing to pick.
            if (this.listViewBucket.Items.Count == 0)
            {
                return;
            }
            // Pick order: the focused row, else the ini's last bucket. The create row or an empty
            // name also falls back to the ini value, and if that is empty too, to the first row.
            if (listViewBucket.FocusedItem == null)
            {
                bucketSelect = GlobalOSS.m_ini.GetSysLastBucket();
            }
            else
            {
                bucketSelect = this.listViewBucket.FocusedItem.Text;
            }

            if (bucketSelect == "新建Bucket" || bucketSelect.Length == 0)
            {
                bucketSelect = GlobalOSS.m_ini.GetSysLastBucket();
            }
            if (string.IsNullOrEmpty(bucketSelect))
            {
                // The create row is always last, so the first row is a bucket only when there are
                // two rows or more. With no bucket, none is open.
                if (listViewBucket.Items.Count > 1)
                {
                    bucketSelect = listViewBucket.Items[0].Text;
                }
                else
                {
                    GlobalOSS.CurrBucket = "";
                    listViewObject.Items.Clear();
                    labelNoFile.Visible = false;
                    labelNote.Text = "";
                    panelPath.Controls.Clear();
                    return;
                }
            }

            // Action buttons are off while the listing runs and are switched back on only at the
            // end, after ReloadObjects succeeded and the ACL was read.
            this.buttonRefresh.Enabled = false;
            this.buttonCreateDir.Enabled = false;
            this.buttonUpload.Enabled = false;
            this.buttonDownload.Enabled = false;
            this.buttonDelete.Enabled = false;
            this.buttonCreateBucket.Enabled = false;
            // Set before building the config, because GetEndpointByBucket works from the current
            // bucket name.
            GlobalOSS.CurrBucket = bucketSelect;

            CYunAuthCfg cfg = new CYunAuthCfg();
            cfg.YunType = "oss";
            // Keys are read through FormMain.m_ini here, while Load and MakeBuckets go through
            // GlobalOSS.
            cfg.AccessKeyId = FormMain.m_ini.GetSysAccessKeyId();
            cfg.AccessKeySecret = FormMain.m_ini.GetSysAccessKeySecret();      //AccessKey有效性
            cfg.Endpoint = GlobalOSS.GetEndpointByBucket(GlobalOSS.CurrBucket);
            if (cfg.AccessKeyId.Length == 0 || cfg.AccessKeySecret.Length == 0)   //AccessKey有效性
            {
                return;
            }
            m_sdk = Factory.GetSDK(cfg);     //获取SDK实例=去找工厂


            if (FormMain.m_ini.GetSysInnerServer() == "1")
            {
                m_bEcsInternal = true;
            }
            else
            {
                m_bEcsInternal = false;
            }

            GlobalOSS.m_Endpoint = cfg.Endpoint;
            // The area label is derived from the endpoint and the internal flag together.
            labelPosition.Text = Config.GetAreanameByEndpointKey(GlobalOSS.m_Endpoint,m_bEcsInternal);
            System.Windows.Forms.Application.DoEvents();
            // The endpoint is pushed into the SDK again after construction, before any listing
            // call.
            m_sdk.SetEndpoint(GlobalOSS.m_Endpoint);

            // The path bar is drawn before the listing, so it shows the target path even if the
            // listing fails.
            MakePathTree(GlobalOSS.CurrPath);
            bool bRet = this.ReloadObjects(bucketSelect, GlobalOSS.CurrPath);
            if (!bRet)
            {
                return;
            }

            //修改显示
            string strAcl = m_sdk.GetBucketAcl(GlobalOSS.CurrBucket);
            // The ACL string is compared lowercased, so any casing of the two public values
            // counts.
            strAcl = strAcl.ToLower();
            if (strAcl == "publicreadwrite")
            {
                m_bObjectCanRead = true;
            }
            else if (strAcl == "publicread")
            {
                m_bObjectCanRead = true;
            }
            else
            {
                m_bObjectCanRead = false;
            }

            //重置，这个BUCKET可用
            GlobalOSS.CurrBucket = bucketSelect;
            if (bucketSelect.Length != 0)
            {
                // Saved only on success, so the next start or ReloadBuckets reopens a bucket that
                // listed correctly.
                GlobalOSS.m_ini.SetSysLastBucket(GlobalOSS.CurrBucket);
            }
            
            this.buttonRefresh.Enabled = true;
            this.buttonCreateDir.Enabled = true;
            this.buttonUpload.Enabled = true;
            this.buttonDownload.Enabled = true;
            this.buttonDelete.Enabled = true;
            this.buttonCreateBucket.Enabled = true;
            // The opened bucket is painted silver and focused, which also makes it the FocusedItem
            // the next ReloadObjectsList picks; all other rows get the saved background.
            for (int i = 0; i < listViewBucket.Items.Count; i++)
            {
                if (listViewBucket.Items[i].Text == bucketSelect)
                {
                    listViewBucket.Items[i].BackColor = System.Drawing.Color.Silver;
                    listViewBucket.Items[i].Focused = true;
                }
                else
                {
                    listViewBucket.Items[i].BackColor = m_ListBackColor;
                }
            }
        }//ReloadObjectsList ---> THE END

        /// <summary>
        /// Rebuilds the path bar as a "location" label followed by one clickable label per segment
        /// of "bucket/path". Each segment's Tag holds the path up to and including it, which
        /// panelPath_Click turns back into CurrPath.
        /// </summary>
        private void MakePathTree(string strPathBase)
        {
            // Example: bucket "bk" and path "a/b/" give "bk/a/b/", which splits into "bk", "a",
            // "b" and a final empty part that is skipped.
            strPathBase = GlobalOSS.CurrBucket + "/" + strPathBase;

            panelPath.Controls.Clear();
            Label lbl = new Label();
            lbl.Margin = new System.Windows.Forms.Padding(0);
            lbl.Padding = new System.Windows.Forms.Padding(0);
            lbl.AutoSize = true;
            lbl.Text = "位置：";

            // A Graphics on the label's handle measures the text so the segments can be laid out
            // side by side; it is disposed right after.
            System.Drawing.Graphics graph = System.Drawing.Graphics.FromHwnd(lbl.Handle);
            System.Drawing.SizeF stringsize = graph.MeasureString(lbl.Text, lbl.Font);
            graph.Dispose();

            panelPath.Controls.Add(lbl);
            if (strPathBase.Length == 0)
            {
                return;
            }

            string subPath = "";
            List<Label> pathArray = new List<Label>();

            // Segments start 2 px before the end of the location text, and each one advances by
            // its measured width minus 4, so neighbours overlap slightly.
            int iMoveWidth = Convert.ToInt32(stringsize.Width) - 2;

            //------------------------------
            //生成文件树分级目录列表
            //------------------------------
            string[] pathlist = strPathBase.Split('/');
            for (int i = 0; i < pathlist.Length; i++)
            {
                if (pathlist[i].Length == 0 && i == pathlist.Length - 1)
                    continue;
                //生成路径字符
                Label lb = new Label();
                lb.Margin = new System.Windows.Forms.Padding(0);
                lb.Padding = new System.Windows.Forms.Padding(0);
                lb.AutoSize = true;
                // Tags accumulate: "bk/", then "bk/a/", then "bk/a/b/".
                subPath += pathlist[i] + "/";
                lb.Tag = subPath;   //相对路径
                lb.Name = "lb_" + i.ToString();
                lb.Text = pathlist[i] + "/";
                // Each segment reuses panelPath_Click, which only acts when the sender is a Label.
                lb.MouseClick+=new MouseEventHandler(panelPath_Click);
               
                //---------------------------------
                //计算长度...
                //---------------------------------
                System.Drawing.Graphics graph2 = System.Drawing.Graphics.FromHwnd(lb.Handle);
                System.Drawing.SizeF stringsize2 = graph2.MeasureString(lb.Text, lb.Font);
                graph2.Dispose();

                lb.Left = iMoveWidth;
                iMoveWidth += Convert.ToInt32(stringsize2.Width) - 4;

                lb.Cursor = Cursors.Hand;
                pathArray.Add(lb);
            }
            // Reversed so the deepest segment is added first; the order of the Controls collection
            // decides which overlapping label is drawn on top.
            pathArray.Reverse();
            
            foreach (Label l in pathArray)
            {
                panelPath.Controls.Add(l);
            }

        }//private void MakePathTree(string strPathBase) ---> THE END

        private void panelPath_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Jumps to the folder of a clicked path segment. Clicks on the panel itself arrive with
        /// the panel as sender, fail the Label test and do nothing.
        /// </summary>
        private void panelPath_Click(object sender, EventArgs e)
        {
            MouseEventArgs me = (MouseEventArgs)e;

            Label l = sender as Label;
            if (l == null)
            {
                return;
            }

            m_SearchWholeBucket = false;

            string subPath = (string)l.Tag;
            // The bucket part is cut off by length: Tag "bk/a/" keeps 5 − 2 − 1 = 2 characters,
            // "a/", while the root tag "bk/" keeps 0.
            if (subPath.IndexOf(GlobalOSS.CurrBucket + "/") == 0)
            {
                GlobalOSS.CurrPath = ObrovikApi.GetRightSubstring(subPath, subPath.Length - GlobalOSS.CurrBucket.Length - 1);
            }
            this.MakePathTree(GlobalOSS.CurrPath);
            // ReloadObjects is called directly: bucket and SDK stay as they are and the search
            // text still applies.
            this.ReloadObjects(GlobalOSS.CurrBucket, GlobalOSS.CurrPath);
        }

        /// <summary>
        /// Opens a folder row: only a real path ending in '/' counts; files are ignored.
        /// </summary>
        private void listViewObject_DoubleClick(object sender, EventArgs e)
        {
            if (listViewObject.Items.Count == 0)
            {
                return;
            }
            if (listViewObject.FocusedItem != null)
            {
                string getPath = listViewObject.FocusedItem.SubItems[m_iFileNameTrue].Text;
                if (ObrovikApi.GetRightSubstring(getPath, 1) != "/")
                {
                    return;
                }
                // The real path is relative to the current folder, so appending it works: "a/" +
                // "b/" gives "a/b/". For search rows it includes the search prefix.
                GlobalOSS.CurrPath += getPath;
                MakePathTree(GlobalOSS.CurrPath);

                this.ReloadObjects(GlobalOSS.CurrBucket, GlobalOSS.CurrPath);
            }
        }

        private void buttonUpload_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Queues downloads of the selected rows. Selected rows are grayed as a mark while the
        /// folder is confirmed or chosen: a saved download folder needs a Yes, and without one a
        /// folder browser opens.
        /// </summary>
        private void buttonDownload_Click(object sender, EventArgs e)
        {
            //1=取选择并标记颜色
            //背景设为灰色
            Color color = listViewObject.BackColor;
            int iCount = 0;
            for (int i = 0; i < listViewObject.Items.Count; i++)
            {
                if (listViewObject.Items[i].Selected)
                {
                    listViewObject.Items[i].BackColor = Color.Gray;
                    iCount++;
                }
            }
            if (iCount == 0)
            {
                MessageBoxEx.Show(this, "未选择对象，请选中需要下载的对象。", "jalranix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //2=弹出选择路径对话框(如果选择了文件，取文件目录）、
            string strDownPath = FormMain.m_ini.GetSysDownPath();

            if (strDownPath.Length != 0)
            {
                string sText = "确定将选中的[" + iCount.ToString() + "]个对象下载到：" + strDownPath + " 吗？";
                // Declining restores the selected rows' color and queues nothing.
                if (MessageBoxEx.Show(this, sText, "jalranix", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                {
                    for (int i = 0; i < listViewObject.Items.Count; i++)
                    {
                        if (listViewObject.Items[i].Selected)
                        {
                            listViewObject.Items[i].BackColor = color;
                        }
                    }
                    return;
                }
            }
            else
            {
                strDownPath = ObrovikFile.GetFolderBrowser();
            }
            
            // An empty path, e.g. a cancelled folder browser, ends here without queuing anything.
            if (strDownPath.Length == 0)
            {
                return;
            }

            // Ensures one trailing backslash: "D:\down" becomes "D:\down\", "D:\" stays "D:\", and a
            // share's leading "\\" stays.
            strDownPath = strDownPath.TrimEnd('\\') + "\\";

            string strLocalPath = "";   //本地路径
            string strRemotePath = "";  //远程路径
            int iTransCount = 0;
            for (int i = 0; i < listViewObject.Items.Count; i++)
            {
                if (listViewObject.Items[i].Selected)
                {
                    string sGetPath = listViewObject.Items[i].SubItems[m_iFileNameTrue].Text;  //显示文字

                    // The local path mirrors the key under the download folder: "D:\down\" +
                    // "a/b.txt" becomes "D:\down\a\b.txt".
                    strLocalPath = strDownPath + sGetPath;          //拼地址
                    strLocalPath = strLocalPath.Replace("/", "\\");
                    // A row whose resolved local path falls outside the download folder is skipped
                    // and its color restored.
                    if (!IsPathInFolder(strDownPath, strLocalPath))
                    {
                        listViewObject.Items[i].BackColor = color;
                        continue;
                    }

                    // The remote key is the current folder plus the row's real path, the same join
                    // used by the other download and delete paths.
                    strRemotePath = GlobalOSS.CurrPath + sGetPath;  //拼地址

                    //工作线程…
                    CTransInfo transinfo = new CTransInfo();
                    transinfo.bucketName = GlobalOSS.CurrBucket;
                    transinfo.localPath = strLocalPath;
                    transinfo.remotePath = strRemotePath;
                    transinfo.transType = ETransType.Download;     //下载

                    // Only queued here; the transfer itself starts after AlertStartTrans.
                    ObrovikFileCache.AddWaitTransList(transinfo);
                    iTransCount++;
                    listViewObject.Items[i].BackColor = color;
                }
            }//for

            // The note and the toast appear only if at least one row was queued.
            if (iTransCount != 0)
            {
                this._mainForm.AlertStartTrans();
                m_LastLabel = labelNote.Text;
                labelNote.Text = "已加入下载队列，请耐心等待";
                timerClearNote.Enabled = true;

                labelSearchResult.Text = labelNote.Text;
                labelSearchResult.Visible = true;
                timerClearSearchResult.Enabled = true;

            }

        }

        //判断本地路径是否位于下载目录之内
        private static bool IsPathInFolder(string baseDir, string localPath)
        {
            // Both paths are resolved with GetFullPath before the prefix test, so "D:\down\..\x"
            // becomes "D:\x" and fails against "D:\down\". The comparison ignores case, and any
            // exception from an invalid path returns false, which makes callers skip that row.
            try
            {
                string root = System.IO.Path.GetFullPath(baseDir);
                // The trailing separator keeps a sibling such as "D:\down2\x" from matching the
                // root "D:\down".
                if (!root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                {
                    root += System.IO.Path.DirectorySeparatorChar;
                }
                string full = System.IO.Path.GetFullPath(localPath);
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the object menu's items from the current state. With an empty list the URL and both
        /// download items are off and the delete item keeps its last state. Otherwise the URL item
        /// needs a focused row, and delete and download need a selection.
        /// </summary>
        private void contextMenuStripObject_Opening(object sender, CancelEventArgs e)
        {
            if (listViewObject.Items.Count == 0)
            {
                查看详情ToolStripMenuItem.Enabled = false;
                下载ToolStripMenuItem.Enabled = false;
                下载到ToolStripMenuItem.Enabled = false;
            }
            else
            {
                if (listViewObject.FocusedItem != null)
                {
                    查看详情ToolStripMenuItem.Enabled = true;
                }
                else
                {
                    查看详情ToolStripMenuItem.Enabled = false;
                }

                bool bIsSelect = false;
                for (int i = 0; i < listViewObject.Items.Count; i++)
                {
                    if (listViewObject.Items[i].Selected)
                    {
                        bIsSelect = true;
                        break;
                    }
                }

                if (bIsSelect)
                {
                    删除ToolStripMenuItem.Enabled = true;
                    下载ToolStripMenuItem.Enabled = true;
                    下载到ToolStripMenuItem.Enabled = true;
                }
                else
                {
                    删除ToolStripMenuItem.Enabled = false;
                    下载ToolStripMenuItem.Enabled = false;
                    下载到ToolStripMenuItem.Enabled = false;
                }
            }

            //增加剪贴板判断
            System.Collections.Specialized.StringCollection files = ObrovikApi.GetClipboardFiles();
            // Paste is offered only when the clipboard holds files.
            if (files.Count == 0)
            {
                粘贴文件ToolStripMenuItem.Enabled = false;
            }
            else
            {
                粘贴文件ToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Queues one upload entry for a whole local folder, placed under the current folder with
        /// the local folder's name. For example, "C:\pics" with current folder "a/" gives the
        /// remote "a//pics/", which the replace collapses to "a/pics/".
        /// </summary>
        private void 上传目录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string strDir = ObrovikFile.GetFolderBrowser();
            string strLocalDir = "";
            string remoteDir = "";

            if (strDir.Length != 0)
            {
                // The local path always ends in exactly one backslash, which is also the form
                // compared with m_LastSendFile.
                strLocalDir = strDir.TrimEnd('\\') + "\\";

                if (m_LastSendFile == strLocalDir)
                {
                    //对目录的重复检查
                    DialogResult drx = MessageBoxEx.Show(this, "您上一次已经添加过对目录 " + m_LastSendFile + " 的传输任务，确定要重复添加吗？", "jalranix", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    if (drx != System.Windows.Forms.DialogResult.Yes)
                    {
                        return;
                    }
                }
                // Recorded even when the user confirmed a repeat, so only back-to-back repeats are
                // caught.
                m_LastSendFile = strLocalDir;
                

                System.IO.DirectoryInfo dinfo = new System.IO.DirectoryInfo(strDir);
                if (GlobalOSS.CurrPath.Length == 0)
                {
                    remoteDir = dinfo.Name + "/";
                }
                else
                {
                    remoteDir = GlobalOSS.CurrPath + "/" + dinfo.Name + "/";
                    remoteDir = remoteDir.Replace("//", "/");
                }
                //工作线程…
                CTransInfo transinfo = new CTransInfo();
                transinfo.bucketName = GlobalOSS.CurrBucket;
                transinfo.localPath = strLocalDir;
                transinfo.remotePath = remoteDir;
                transinfo.transType = ETransType.Upload;     //上传

                ObrovikFileCache.AddWaitTransList(transinfo);

                this._mainForm.AlertStartTrans();
                m_LastLabel = labelNote.Text;
                labelNote.Text = "已加入上传队列，请耐心等待";
                timerClearNote.Enabled = true;

                labelSearchResult.Text = labelNote.Text;
                labelSearchResult.Visible = true;
                timerClearSearchResult.Enabled = true;
            }
        }

        /// <summary>
        /// Queues one upload per file picked in the file dialog, each named after the file and
        /// placed in the current folder.
        /// </summary>
        private void 上传文件ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            //获取要上传的文件列表，确定是否继续上传
            List<String> strfile = new List<String>();

            int i = ObrovikFile.GetFileBrowserEx("", ref strfile, "");
            // A non-zero return from the file dialog means files were chosen; the variable is then
            // reused as the loop index.
            if (i != 0)
            {
                string[] strFiles = strfile.ToArray();
                for (i = 0; i < strFiles.Length; i++)
                {
                    //2013-12-27文件转移后，上传报错文件未找到
                    string strDstFile = ObrovikFile.GetFileNameFromPath(strFiles[i]);
                    string strDstPath = GlobalOSS.CurrPath;
                    string strLocalPath = strFiles[i];

                    // The remote key is the current folder plus the bare file name: "a/" + "x.txt"
                    // gives "a/x.txt".
                    strDstPath = GlobalOSS.CurrPath + strDstFile;

                    //工作线程…
                    CTransInfo transinfo = new CTransInfo();
                    transinfo.bucketName = GlobalOSS.CurrBucket;
                    transinfo.localPath = strLocalPath;
                    transinfo.remotePath = strDstPath;
                    transinfo.transType = ETransType.Upload;     //上传

                    ObrovikFileCache.AddWaitTransList(transinfo);

                }
                this._mainForm.AlertStartTrans();
                m_LastLabel = labelNote.Text;
                // The count in the message is the number of files picked; every one of them was
                // queued.
                labelNote.Text = strFiles.Length.ToString() + "个文件已加入到传输队列，请耐心等待";
                timerClearNote.Enabled = true;

                labelSearchResult.Text = labelNote.Text;
                labelSearchResult.Visible = true;
                timerClearSearchResult.Enabled = true;
            }

        }

        /// <summary>
        /// Like buttonDownload_Click, except a missing default folder is chosen by browsing and can
        /// then be saved as the default. The local path is the folder plus the real path with '/'
        /// left as is; GetFullPath in IsPathInFolder accepts '/' as a separator.
        /// </summary>
        private void 下载ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //右键下载
            if (listViewObject.Items.Count == 0)
            {
                return;
            }
            if (listViewObject.Items.Count == 0)
            {
                return;
            }

            Color color = listViewObject.BackColor;
            int iCount = 0;

            for (int i = 0; i < listViewObject.Items.Count; i++)
            {
                if (listViewObject.Items[i].Selected)
                {
                    listViewObject.Items[i].BackColor = Color.Gray;
                    iCount++;
                }
            }

            if (iCount != 0)
            {
                //根目录：选一次，所有选中项共用
                string strDstFile = FormMain.m_ini.GetSysDownPath();
                if (strDstFile.Length == 0)
                {
                    strDstFile = ObrovikFile.GetFolderBrowser();
                    // Saving as the default is offered only for a folder that exists.
                    if (ObrovikFile.IsDirExists(strDstFile))
                    {
                        string strText = "希望将：" + strDstFile + " 设置成默认下载路径吗？";
                        if (MessageBoxEx.Show(this, strText, "jalranix", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            FormMain.m_ini.SetSysDownPath(strDstFile);
                        }
                    }
                }
                if (strDstFile.Length == 0)
                {
                    // Cancelled: the grayed rows get their color back.
                    for (int i = 0; i < listViewObject.Items.Count; i++)
                    {
                        if (listViewObject.Items[i].Selected)
                        {
                            listViewObject.Items[i].BackColor = color;
                        }
                    }
                    return;
                }

                // Normalised to one trailing backslash, as in buttonDownload_Click.
                strDstFile = strDstFile.TrimEnd('\\') + "\\";

                for (int i = 0; i < listViewObject.Items.Count; i++)
                {
                    if (listViewObject.Items[i].Selected)
                    {
                        string getPath = listViewObject.Items[i].SubItems[m_iFileNameTrue].Text;

                        //接收到的路径
                        if (strDstFile.Length != 0 && IsPathInFolder(strDstFile, strDstFile + getPath))
                        {
                            string strLocalPath = strDstFile + getPath;
                            string strRemotePath = GlobalOSS.CurrPath + getPath;
                            System.Windows.Forms.Application.DoEvents();

                            //工作线程…
                            CTransInfo transinfo = new CTransInfo();
                            transinfo.bucketName = GlobalOSS.CurrBucket;
                            transinfo.localPath = strLocalPath;
                            transinfo.remotePath = strRemotePath;
                            transinfo.transType = ETransType.Download;     //下载

                            ObrovikFileCache.AddWaitTransList(transinfo);
                        }
                        // Each selected row gets its color back whether or not it was queued.
                        listViewObject.Items[i].BackColor = color;
                    }
                }
                this._mainForm.AlertStartTrans();
                m_LastLabel = labelNote.Text;
                labelNote.Text = "已加入下载队列，请耐心等待";
                timerClearNote.Enabled = true;

                labelSearchResult.Text = labelNote.Text;
                labelSearchResult.Visible = true;
                timerClearSearchResult.Enabled = true;
            }
            else
            {
                // With nothing selected a Yes/No prompt is shown and its answer is ignored.
                MessageBoxEx.Show(this, "请先选择需要下载的项目。", "jalranix", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            }
        }

        /// <summary>
        /// Queues deletes of the selected rows after a Yes. On No, every row's color is reset, not
        /// only the selected ones. Each queued entry uses "-" as its local path.
        /// </summary>
        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listViewObject.Items.Count == 0)
            {
                return;
            }
            Color color = listViewObject.BackColor;
            int iSelectCount = 0;
            for (int i = 0; i < listViewObject.Items.Count; i++)
            {
                if (listViewObject.Items[i].Selected)
                {
                    iSelectCount++;
                    listViewObject.Items[i].BackColor = Color.Gray;
                }
            }

            if (iSelectCount != 0)
            {
                if (MessageBoxEx.Show(this, "确定删除选中的 " + iSelectCount.ToString() + " 个项目吗？删除后不可恢复哦！", "jalranix", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.Yes)
                {
                    //亮显
                    for (int i = 0; i < listViewObject.Items.Count; i++)
                    {
                        // Restores the color of every row, which returns the grayed selection to
                        // normal.
                        listViewObject.Items[i].BackColor = color;
                    }
                    return;
                }

                for (int i = 0; i < listViewObject.Items.Count; i++)
                {
                    if (listViewObject.Items[i].Selected)
                    {
                        string getPath = listViewObject.Items[i].SubItems[m_iFileNameTrue].Text;

                        // The real path is relative to the current folder, search rows included,
                        // and a folder keeps its trailing '/', as in DeleteSelectedObjects.
                        string subName = GlobalOSS.CurrPath + getPath;

                        //工作线程…
                        CTransInfo transinfo = new CTransInfo();
                        transinfo.bucketName = GlobalOSS.CurrBucket;
                        transinfo.localPath = "-";
                        transinfo.remotePath = subName;
                        transinfo.transType = ETransType.Delete;     //删除类型，查看线程或者ossExec

                        ObrovikFileCache.AddWaitTransList(transinfo);
                    }
                }

                this._mainForm.AlertStartTrans();
                m_LastLabel = labelNote.Text;
                labelNote.Text = "已加入传输队列，请耐心等待";
                timerClearNote.Enabled = true;
                labelSearchResult.Text = labelNote.Text;
                labelSearchResult.Visible = true;
                timerClearSearchResult.Enabled = true;

            }
            else
            {
                MessageBoxEx.Show(this, "请先选择需要删除的项目再操作。", "jalranix", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            }
        }

        private void 刷新列表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Refresh repeats the current-folder search: no whole-bucket mode and a search-style
            // empty message.
            this.当前目录ToolStripMenuItem_Click(sender, e);
        }

        private void 全选ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listViewObject.Items.Count; i++)
            {
                listViewObject.Items[i].Selected = true;
            }
        }

        /// <summary>
        /// Flips the selection of every row.
        /// </summary>
        private void 反选ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < listViewObject.Items.Count; i++)
            {
                if (listViewObject.Items[i].Selected)
                {
                    listViewObject.Items[i].Selected = false;
                }
                else
                {
                    listViewObject.Items[i].Selected = true;
                }
            }
        }

        /// <summary>
        /// Uploads dropped files and folders. Folders are handled like the folder upload menu,
        /// including the repeat check, and files go into the current folder under their own names.
        /// iNow counts what was actually queued.
        /// </summary>
        private void listViewObject_DragDrop(object sender, DragEventArgs e)
        {
            string strTemp = ((Array)e.Data.GetData(DataFormats.FileDrop)).GetValue(0).ToString();
            string strRemote = "";
            string strFile = "";
            string strDir = "";
            int allFileNum = 0;

            if (e.Data.GetDataPresent(DataFormats.FileDrop, false) == true)
            {
                string[] fileArr = (string[])e.Data.GetData(DataFormats.FileDrop);


                foreach (string file in fileArr)
                {
                    allFileNum++;
                }

                if (allFileNum != 0)
                {
                    if (MessageBoxEx.Show(this, "选择了 " + allFileNum.ToString() + " 个对象，需要上传吗？\n\n如果文件过多，需要等待一段时间哦", "jalranix", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        int iNow = 0;
                        foreach (string file in fileArr)
                        {
                            strFile = file;
                            if (strFile.Length != 0)
                            {
                                if (ObrovikFile.IsDirExists(strFile))
                                {
                                    //目录名
                                    System.IO.DirectoryInfo dinfo = new System.IO.DirectoryInfo(strFile);
                                    // A folder's local path ends in one backslash; its remote key
                                    // is the current folder plus the folder name plus '/'.
                                    strDir = strFile.TrimEnd('\\') + "\\";


                                    if (m_LastSendFile == strDir)
                                    {
                                        //对目录的检查
                                        DialogResult drx = MessageBoxEx.Show(this, "您上一次已经添加过对目录 " + m_LastSendFile + " 的传输任务，确定要重复添加吗？", "jalranix", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                                        if (drx != System.Windows.Forms.DialogResult.Yes)
                                        {
                                            // Declining a repeat skips only this folder; the other
                                            // dropped items are still queued.
                                            continue;
                                        }
                                    }
                                    m_LastSendFile = strDir;                                
                                    
                                    if (GlobalOSS.CurrPath.Length == 0)
                                    {
                                        strRemote = dinfo.Name + "/";
                                    }
                                    else
                                    {
                                        strRemote = GlobalOSS.CurrPath + "/" + dinfo.Name + "/";
                                    }
                                    // Collapses the double slash produced when the current folder
                                    // already ends in '/'.
                                    strRemote = strRemote.Replace("//", "/");
                                }
                                else
                                {
                                    strDir = strFile;
                                    strRemote = GlobalOSS.CurrPath + ObrovikFile.GetFileNameFromPath(strFile);
                                }
                                //工作线程…
                                CTransInfo transinfo = new CTransInfo();
                                transinfo.bucketName = GlobalOSS.CurrBucket;
                                transinfo.localPath = strDir;
                                transinfo.remotePath = strRemote;
                                transinfo.transType = ETransType.Upload;     //上传
                                iNow++;
                                ObrovikFileCache.AddWaitTransList(transinfo);
                            }
                        }
                        // If every folder was declined, nothing was queued and no alert or message
                        // is shown.
                        if (iNow == 0)
                        {
                            return;
                        }

                        this._mainForm.AlertStartTrans();
                        m_LastLabel = labelNote.Text;
                        labelNote.Text = iNow.ToString() + "个文件已加入到传输队列，请耐心等待";
                        timerClearNote.Enabled = true;

                        labelSearchResult.Text = labelNote.Text;
                        labelSearchResult.Visible = true;
                        timerClearSearchResult.Enabled = true;
                    }
                }

            }

        }//private void listViewObject_DragDrop(object sender, DragEventArgs e) ---> THE END

        private void listViewObject_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop , false) == true)
            {
                // Announcing Link for file drops is what lets the drop reach
                // listViewObject_DragDrop; any other data is refused.
                e.Effect = DragDropEffects.Link;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void BodyPanel_Paint(object sender, PaintEventArgs e)
        {

        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            DeleteSelectedObjects();
        }

        /// <summary>
        /// Delete path behind the Delete key and the delete button. With nothing selected it
        /// reports an error; on No every row's color is reset. The queued rows stay gray until the
        /// next listing rebuilds the list.
        /// </summary>
        private void DeleteSelectedObjects()
        {
            //删除
            //1=取选择并标记颜色
            //背景设为灰色
            Color color = listViewObject.BackColor;
            int iCount = 0;
            for (int i = 0; i < this.listViewObject.Items.Count; i++)
            {
                if (listViewObject.Items[i].Selected)
                {
                    iCount++;
                    listViewObject.Items[i].BackColor = Color.Gray;
                }
            }

            if (iCount == 0)
            {
                MessageBoxEx.Show(this, "未选择对象，请选中需要删除的对象。", "jalranix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string sDelText = "确定将选中的[" + iCount.ToString() + "]个对象删除吗？\n\n注意，删除后无法恢复哦！";
            if (MessageBoxEx.Show(this, sDelText, "jalranix", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
            {
                for (int i = 0; i < listViewObject.Items.Count; i++)
                {
                    listViewObject.Items[i].BackColor = color;
                }
                return;
            }

            //2=确定OK后进入删除程序
            //工作线程…

            string strRemotePath = "";  //远程路径
            int iDelCount = 0;
            for (int i = 0; i < listViewObject.Items.Count; i++)
            {
                if (listViewObject.Items[i].Selected)
                {
                    string sText = listViewObject.Items[i].SubItems[m_iFileNameTrue].Text;  //显示文字
                    // Folder rows keep their trailing '/', so the queued key names the folder key,
                    // e.g. "a/" + "old/" gives "a/old/".
                    strRemotePath = GlobalOSS.CurrPath + sText;  //拼地址

                    //工作线程…
                    CTransInfo transinfo = new CTransInfo();
                    transinfo.bucketName = GlobalOSS.CurrBucket;
                    transinfo.localPath = "-";
                    transinfo.remotePath = strRemotePath;
                    transinfo.transType = ETransType.Delete;     //删除类型，查看线程或者ossExec

                    ObrovikFileCache.AddWaitTransList(transinfo);
                    iDelCount++;
                }
            }
            this._mainForm.AlertStartTrans();
            m_LastLabel = labelNote.Text;
            labelNote.Text = iDelCount.ToString() + "个文件已加入到删除队列，请耐心等待";
            timerClearNote.Enabled = true;

            labelSearchResult.Text = labelNote.Text;
            labelSearchResult.Visible = true;
            timerClearSearchResult.Enabled = true;

        }//private void DeleteSelectedObjects() ---> THE END

        /// <summary>
        /// One-shot, 5 s after a queue message: it puts back the note saved in m_LastLabel.
        /// </summary>
        private void timerClearNote_Tick(object sender, EventArgs e)
        {
            timerClearNote.Enabled = false;
            this.labelNote.Text = m_LastLabel;
        }

        private void timerObject_Tick(object sender, EventArgs e)
        {
        }

        //人工形成刷新列表，外部是有
        private void timerUpdateList_Tick(object sender, EventArgs e)
        {
            //传输工作线程通知要刷新
            if (_mainForm.m_bUpdateList)
            {
                _mainForm.m_bUpdateList = false;
                当前目录ToolStripMenuItem_Click(sender, e);
            }
        }

        /// <summary>
        /// Uploads clipboard files and folders into the current folder after confirmation, with the
        /// same mapping as drag-drop but no repeat check. An empty entry stops the loop, and an
        /// exception ends it silently after whatever was already queued.
        /// </summary>
        private void 粘贴文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //上传到服务器
            System.Collections.Specialized.StringCollection files = ObrovikApi.GetClipboardFiles();
            if (files.Count == 0)
            {
                MessageBoxEx.Show(this, "发生错误：请先在资源管理器中复制文件，再粘贴上传到云端。", "jalranix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //提示
            string strPrompt = "剪贴板中有" + files.Count.ToString() + "个文件或目录，确定上传到：" + GlobalOSS.CurrBucket + "/" + GlobalOSS.CurrPath + " 吗？";
            DialogResult dr = MessageBoxEx.Show(this, strPrompt, "jalranix", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (dr != DialogResult.OK)
            {
                return;
            }

            string strFile = "";
            string strDir = "";
            string strRemote = "";
            try
            {
                for (int i = 0; i < files.Count; i++)
                {
                    strFile = files[i];
                    if (strFile.Length == 0)
                    {
                        break;
                    }

                    if (ObrovikFile.IsDirExists(strFile))
                    {
                        //目录名
                        System.IO.DirectoryInfo dinfo = new System.IO.DirectoryInfo(strFile);
                        strDir = strFile.TrimEnd('\\') + "\\";

                        if (GlobalOSS.CurrPath.Length == 0)
                        {
                            strRemote = dinfo.Name + "/";
                        }
                        else
                        {
                            strRemote = GlobalOSS.CurrPath + "/" + dinfo.Name + "/";
                        }
                        strRemote = strRemote.Replace("//", "/");
                    }
                    else
                    {
                        strDir = strFile;
                        strRemote = GlobalOSS.CurrPath + ObrovikFile.GetFileNameFromPath(strFile);
                    }


                    //工作线程…
                    CTransInfo transinfo = new CTransInfo();
                    transinfo.bucketName = GlobalOSS.CurrBucket;
                    transinfo.localPath = strDir;
                    transinfo.remotePath = strRemote;
                    transinfo.transType = ETransType.Upload;     //上传

                    ObrovikFileCache.AddWaitTransList(transinfo);
                }//for

                this._mainForm.AlertStartTrans();
                m_LastLabel = labelNote.Text;
                // The message uses the clipboard count, not the number actually queued.
                labelNote.Text = files.Count.ToString() + "个文件已加入到传输队列，请耐心等待";
                timerClearNote.Enabled = true;

                labelSearchResult.Text = labelNote.Text;
                labelSearchResult.Visible = true;
                timerClearSearchResult.Enabled = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shortcut keys, active only while the object list has focus. KeyPress sees characters, so
        /// Ctrl+letter arrives as a control code and 100 is a lowercase 'd' only.
        /// </summary>
        private void FormFileList_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (listViewObject.Focused)
            {
                if (Convert.ToInt32(e.KeyChar) == 22)      // 22 = Ctrl + V
                {
                    粘贴文件ToolStripMenuItem_Click(sender, e);
                }
                if (Convert.ToInt32(e.KeyChar) == 1)      // 1 = Ctrl + A
                {
                    全选ToolStripMenuItem_Click(sender, e);
                }
                // Backspace goes up one folder.
                if (Convert.ToInt32(e.KeyChar) == 8)                    // BACKSPACE键
                {
                    this.buttonToParent_Click(sender, e);
                }
                if (Convert.ToInt32(e.KeyChar) == 100)                    // 'd'键
                {
                    this.buttonDelete_Click(sender, e);
                }
            }
        }

        private void FormFileList_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        { }

        /// <summary>
        /// Runs before KeyPress. Returning true consumes a key; false lets it continue to the
        /// focused control and to KeyPress.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (listViewObject.Focused)
            {
                // Ctrl+V is passed on unhandled, so the paste reaches FormFileList_KeyPress as
                // character 22.
                if (keyData == (Keys.V | Keys.Control))      // Ctrl + V
                {
                }
                else if (keyData == Keys.F5)
                {
                    // F5 reruns the full bucket-and-folder listing, keeping the current mode
                    // flags.
                    ReloadObjectsList();
                    return true;
                }
                else if (keyData == Keys.Delete)
                {
                    DeleteSelectedObjects();
                    return true;
                }
                else if (keyData == Keys.Left)
                {
                    // Left and Right move through history, but the key is not consumed, so the
                    // list still gets it.
                    Backward();
                }
                else if (keyData == Keys.Right)
                {
                    Forward();
                }
            }
            else if (textBoxKey.Focused)
            {
                // Enter in the search box runs a current-folder search.
                if (keyData == Keys.Return)
                {
                    m_SearchWholeBucket = false;
                    m_InitResult = false;
                    ReloadObjectsList();
                    return true;
                }
            }

            return false;
        }

        private void buttonTest_Click(object sender, EventArgs e)
        {
            System.IO.FileStream fs = System.IO.File.Open("Z:\\16010018.ZIP", System.IO.FileMode.Open, System.IO.FileAccess.Read);
            fs.Close();
        }

        /// <summary>
        /// Same as the right-click download, except the target folder is always asked for and never
        /// saved as the default.
        /// </summary>
        private void 下载到ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //右键下载
            if (listViewObject.Items.Count == 0)
            {
                return;
            }

            //1、判定路径
            Color color = listViewObject.BackColor;
            int iCount = 0;

            for (int i = 0; i < listViewObject.Items.Count; i++)
            {
                if (listViewObject.Items[i].Selected)
                {
                    listViewObject.Items[i].BackColor = Color.Gray;
                    iCount++;
                }
            }

            if (iCount != 0)
            {
                //查找路径
                string strDstFile = ObrovikFile.GetFolderBrowser();
                // A cancelled folder choice returns here.
                if (strDstFile.Length == 0)
                {
                    return;
                }

                strDstFile = strDstFile.TrimEnd('\\') + "\\";


                //2、开始下载
                string getPath = "";
                for (int i = 0; i < listViewObject.Items.Count; i++)
                {
                    if (listViewObject.Items[i].Selected)
                    {
                        getPath = listViewObject.Items[i].SubItems[m_iFileNameTrue].Text;

                        //接收到的路径
                        if (strDstFile.Length != 0 && IsPathInFolder(strDstFile, strDstFile + getPath))
                        {
                            string strLocalPath = strDstFile + getPath;
                            string strRemotePath = GlobalOSS.CurrPath + getPath;
                            System.Windows.Forms.Application.DoEvents();

                            //工作线程…
                            CTransInfo transinfo = new CTransInfo();
                            transinfo.bucketName = GlobalOSS.CurrBucket;
                            transinfo.localPath = strLocalPath;
                            transinfo.remotePath = strRemotePath;
                            transinfo.transType = ETransType.Download;     //下载

                            ObrovikFileCache.AddWaitTransList(transinfo);
                        }
                        listViewObject.Items[i].BackColor = color;
                    }
                }
                this._mainForm.AlertStartTrans();
                m_LastLabel = labelNote.Text;
                labelNote.Text = "已加入传输队列，请耐心等待";
                timerClearNote.Enabled = true;

                labelSearchResult.Text = labelNote.Text;
                labelSearchResult.Visible = true;
                timerClearSearchResult.Enabled = true;
            }
            else
            {
                MessageBoxEx.Show(this, "请先选择需要下载的项目。", "jalranix", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            }
        }

        //查看URL信息
        private void 查看详情ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listViewObject.Items.Count == 0)
            {
                return;
            }
            if (listViewObject.FocusedItem != null)
            {
                string getPath = listViewObject.FocusedItem.SubItems[m_iFileNameTrue].Text;

                // The endpoint is looked up with an empty bucket name, not the current bucket.
                string sUrl = "http://" + GlobalOSS.CurrBucket + "." + GlobalOSS.GetEndpointByBucket("") + "/" + GlobalOSS.CurrPath + getPath;

                string strFormat = "";
                try
                {
                    // Clipboard access can throw, for example when another process holds the
                    // clipboard; that path shows the address together with the error instead.
                    Clipboard.SetText(sUrl);
                    strFormat = "内容：\n\n" + sUrl + "\n\n复制到剪贴板成功，";
                    // The hint follows the ACL read in ReloadObjectsList, with a separate wording
                    // when internal transfer is on.
                    if (m_bObjectCanRead)
                    {
                        if (m_bEcsInternal)
                        {
                            strFormat += "可将该地址粘贴到阿里云ECS服务器的浏览器打开下载。";
                        }
                        else
                        {
                            strFormat += "\n\n可将该地址粘贴到浏览器打开下载。";
                        }
                    }
                    else
                    {
                        strFormat += "当前Bucket为私有，无法通过地址下载该文件。";
                    }

                    MessageBoxEx.Show(this, strFormat, "jalranix", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (System.Exception ec)
                {
                    strFormat = "内容：\n\n" + sUrl + "\n\n复制到剪贴板失败，错误信息：" + ec.Message;
                    MessageBoxEx.Show(this, strFormat, "jalranix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
        }//查看URL信息

        private void 创建目录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonCreateDir_Click(sender, e);
        }//创建目录

        private void listViewBucket_DoubleClick(object sender, EventArgs e)
        {
        }

        private void listViewObject_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The designer wires this handler to DoubleClick; it forwards to the folder-opening logic.
        /// </summary>
        private void listViewObject_DoubleClick_1(object sender, EventArgs e)
        {
            listViewObject_DoubleClick(sender, e);
        }

        private void listViewBucket_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        //创建Bucket的菜单
        private void 创建BucketToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CreateBucketMenu();
        }

        //创建Bucket的菜单
        private void CreateBucketMenu()
        {
            GlobalOSS.EditBucketName = "";
            GlobalOSS.EditBucketEndpoint = "";
            FormBucketCreate formCreate = new FormBucketCreate();
            DialogResult dr = formCreate.ShowDialog();
            if (dr == DialogResult.OK)
            {
                //显示Bucket列表
                this.MakeBuckets(true);
            }
        }

        private void 刷新ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Rebuilds the bucket list with a fresh SDK without relisting objects.
            this.MakeBuckets(true);
        }

        /// <summary>
        /// Enables edit and delete only when a row is selected, and cancels the whole menu for the
        /// create row. The scan ends at the first selected row, or at the last row when nothing is
        /// selected. For example, with two buckets plus the create row and no selection it ends at
        /// index 2 = Count − 1, so the menu is cancelled.
        /// </summary>
        private void contextMenuStripBucket_Opening(object sender, CancelEventArgs e)
        {
            if (listViewBucket.Items.Count == 0)
            {
                修改BucketToolStripMenuItem.Enabled = false;
            }
            else
            {
                if (listViewBucket.SelectedItems.Count == 0)
                {
                    修改BucketToolStripMenuItem.Enabled = false;
                    删除BucketToolStripMenuItem.Enabled = false;
                }
                else
                {
                    修改BucketToolStripMenuItem.Enabled = true;
                    删除BucketToolStripMenuItem.Enabled = true;
                }
            }

            int iSelectIndex = -1;
            for (int i = 0; i < listViewBucket.Items.Count; i++)
            {
                iSelectIndex++;
                if (listViewBucket.Items[i].Selected)
                {
                    break;
                }
            }
            if (listViewBucket.Items.Count == iSelectIndex + 1)
            {
                e.Cancel = true;
            }
        }

        private void 修改BucketToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listViewBucket.Items.Count == 0)
            {
                return;
            }
            if (listViewBucket.SelectedItems.Count == 0)
            {
                return;
            }

            // Name and hidden endpoint column of the selected row are handed to the dialog through
            // GlobalOSS.
            GlobalOSS.EditBucketName = listViewBucket.SelectedItems[0].Text;
            GlobalOSS.EditBucketEndpoint = listViewBucket.SelectedItems[0].SubItems[1].Text;
            
            // An empty name ends here without opening the dialog.
            if (GlobalOSS.EditBucketName.Length == 0)
            {
                return;
            }

            FormBucketCreate formCreate = new FormBucketCreate();
            DialogResult dr = formCreate.ShowDialog();
            if (dr == DialogResult.OK)
            {
                //显示Bucket列表
                this.MakeBuckets(true);
            }
        }

        private void 删除BucketToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listViewBucket.Items.Count == 0)
            {
                return;
            }
            if (listViewBucket.SelectedItems.Count == 0)
            {
                return;
            }

            //界面变化
            GlobalOSS.EditBucketName = listViewBucket.SelectedItems[0].Text;
            // Same hand-over as for edit; FormBucketDelete works from these GlobalOSS fields.
            GlobalOSS.EditBucketEndpoint = listViewBucket.SelectedItems[0].SubItems[1].Text;
            if (GlobalOSS.EditBucketName.Length == 0)
            {
                return;
            }

            FormBucketDelete formDelete = new FormBucketDelete();
            DialogResult dr = formDelete.ShowDialog();
            if (dr == DialogResult.OK)
            {
                //显示Bucket列表
                GlobalOSS.CurrBucket = "";
                // A deleted bucket is no longer the one to open, so the first bucket is.
                if (GlobalOSS.m_ini.GetSysLastBucket() == GlobalOSS.EditBucketName)
                {
                    GlobalOSS.m_ini.SetSysLastBucket("");
                    GlobalOSS.CurrPath = "";
                }
                // CurrBucket was just cleared; ReloadBuckets sets it again from the saved last
                // bucket, or opens the first one.
                this.ReloadBuckets(true);
            }

        }

        private void FormFileList_Resize(object sender, EventArgs e)
        {
            // Keeps the name column and the search controls anchored to the right edge: at width
            // 957 the name column is 467, the search box sits at 751 and the search button at 911.
            listViewObject.Columns[0].Width = this.Width - 490;
            textBoxKey.Left = this.Width - 206;
            buttonRefresh.Left = this.Width - 46;
            labelPosition.Left = this.Width - 102;
            panelPath.Width = this.Width - 377;
            panelPath.Left = BodyPanel.Left;


            //搜索
            labelSearchResult.Left = BodyPanel.Width / 2 - 100;
            labelSearchResult.Top = BodyPanel.Height / 2 - 50;
            labelNoFile.Left = labelSearchResult.Left;
        }

        private void PanelLeft_Paint(object sender, PaintEventArgs e)
        {

        }

        private void 当前目录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_SearchWholeBucket = false;
            m_InitResult = false;
            this.ReloadObjectsList();
        }

        /// <summary>
        /// Whole-bucket search: the folder is reset to the root and the listing call gets an empty
        /// third argument.
        /// </summary>
        private void 整个BucketToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_SearchWholeBucket = true;
            GlobalOSS.CurrPath = "";
            m_InitResult = false;
            this.ReloadObjectsList();

        }

        /// <summary>
        /// Same mode as the whole-bucket search, but starting from the current folder instead of
        /// the root.
        /// </summary>
        private void 当前目录和子目录ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            m_SearchWholeBucket = true;
            m_InitResult = false;
            ReloadObjectsList();
        }

        /// <summary>
        /// Any mouse button on the search button opens the search-scope menu; the button's Click
        /// handler does nothing. The point uses the button's HeadPanel coordinates, which match the
        /// form because HeadPanel sits at (0, 0).
        /// </summary>
        private void buttonRefresh_MouseDown(object sender, MouseEventArgs e)
        {
            Point point = new Point(buttonRefresh.Left + 20, buttonRefresh.Top + 10);
            contextMenuStripSearch.Show(this, point);

        }

        /// <summary>
        /// Goes up one level with ReloadObjects directly, so bucket, SDK and search text stay as
        /// they are.
        /// </summary>
        private void buttonToParent_Click(object sender, EventArgs e)
        {
            if (GlobalOSS.CurrPath.Length != 0)
            {
                GlobalOSS.CurrPath = ObrovikApi.GetParentPath(GlobalOSS.CurrPath, '/');
                MakePathTree(GlobalOSS.CurrPath);

                ReloadObjects(GlobalOSS.CurrBucket, GlobalOSS.CurrPath);
            }
        }

        private void labelAdvButtom_Click(object sender, EventArgs e)
        {
            ObrovikApi.ApiOpenUrl("http://" + Config.strObrovikDomain + "/?" + Config.strSoftLabel);
        }

        /// <summary>
        /// Creates a folder at once through the SDK rather than through the queue, logs the result,
        /// and shows it in the toast. The name comes from FormMain.m_NewFolder after the dialog
        /// closes with OK.
        /// </summary>
        private void buttonCreateDir_Click(object sender, EventArgs e)
        {
            bool bRet = false;
            string sNewFolder = "";
            FormFolderCreate fd = new FormFolderCreate();

            DialogResult dr = fd.ShowDialog();
            if (dr == DialogResult.OK)
            {
                sNewFolder = FormMain.m_NewFolder;
                if (sNewFolder.Length != 0)
                {
                    // "a/" + "/" + "new" gives "a//new", which the replace collapses to "a/new".
                    string sDstPath = GlobalOSS.CurrPath + "/" + sNewFolder;
                    sDstPath = sDstPath.Replace("//", "/");
                    //写日志
                    CLogInfo loginfo = new CLogInfo();
                    loginfo.bucketName = GlobalOSS.CurrBucket;
                    loginfo.diskType = "oss";
                    loginfo.dstPath = sDstPath;
                    loginfo.iSize = 0;
                    loginfo.upOrdown = "建目录";
                    if (m_sdk.CreateFolder(GlobalOSS.CurrBucket, sDstPath))
                    {
                        loginfo.succOrfail = "成功";
                        bRet = true;
                    }
                    else
                    {
                        loginfo.succOrfail = "失败";
                    }

                    this.labelSearchResult.Text = "新建目录 " + sNewFolder + " " + loginfo.succOrfail;
                    this.labelSearchResult.Visible = true;
                    this.timerClearSearchResult.Enabled = true;

                    ObrovikLog.WriteLog(loginfo);
                }
            }
            //刷新当前Bucket
            if (bRet)
            {
                // A successful create re-arms the one-shot bucket timer, which relists buckets and
                // the current folder on its next tick.
                this.timerBucket.Enabled = true;
            }
        }

        /// <summary>
        /// Reload repeats the current-folder search, like the refresh menu.
        /// </summary>
        private void buttonReload_Click(object sender, EventArgs e)
        {
            当前目录ToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Moves the history cursor forward and relists through ReloadObjectsList. Because the new
        /// CurrPath equals the entry under the cursor, ReloadObjects leaves the history unchanged.
        /// </summary>
        void Forward()
        {
            if (m_iHistoryPathIndex < m_HistoryPathArray.Count - 1)
            {
                m_iHistoryPathIndex++;
                string sPath = m_HistoryPathArray[m_iHistoryPathIndex];
                GlobalOSS.CurrPath = sPath;
                m_SearchWholeBucket = false;
                this.ReloadObjectsList();
            }
        }

        private void buttonForward_Click(object sender, EventArgs e)
        {
            Forward();
        }

        /// <summary>
        /// Mirror of Forward; it needs an entry before the cursor.
        /// </summary>
        void Backward()
        {
            if (m_iHistoryPathIndex > 0 && m_HistoryPathArray.Count > 1)
            {
                m_iHistoryPathIndex--;
                string sPath = m_HistoryPathArray[m_iHistoryPathIndex];
                GlobalOSS.CurrPath = sPath;
                m_SearchWholeBucket = false;
                this.ReloadObjectsList();
            }
        }

        private void buttonBackward_Click(object sender, EventArgs e)
        {
            Backward();
        }

        private void 关于我们ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormAboutUs formAbout = new FormAboutUs();
            formAbout.ShowDialog();
        }

        /// <summary>
        /// Opens the bucket info dialog; on OK the current folder is listed again as a search-style
        /// refresh. The size-count menu opens the same dialog.
        /// </summary>
        private void 属性ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormOSSInfo formInfo = new FormOSSInfo();
            formInfo.ShowInTaskbar = false;
            DialogResult dr = formInfo.ShowDialog();
            if (dr == DialogResult.OK)
            {
                m_SearchWholeBucket = false;
                m_InitResult = false;
                this.ReloadObjectsList();
            }
        }

        private void labelCreateBucket_Click(object sender, EventArgs e)
        {
            this.创建BucketToolStripMenuItem_Click(sender, e);
        }

        //创建Bucket的菜单
        private void buttonCreateBucket_Click(object sender, EventArgs e)
        {
            this.创建BucketToolStripMenuItem_Click(sender, e);
        }

        private void listViewBucket_Click(object sender, EventArgs e)
        {

            RefreshSelectBucket();
        }

        //刷新点击事件形成调用
        private void RefreshSelectBucket()
        {
            if (this.listViewBucket.Items.Count == 0)
            {
                return;
            }
            if (listViewBucket.SelectedItems == null)
            {
                return;
            }

            //界面变化
            int index = -1;
            for (int i = 0; i < this.listViewBucket.Items.Count; i++)
            {
                index = index + 1;
                if (this.listViewBucket.Items[i].Selected)
                {
                    break;
                }
            }

            if (index != listViewBucket.Items.Count - 1)
            {
                GlobalOSS.CurrPath = "";
                m_HistoryPathArray.Clear();
                m_iHistoryPathIndex = -1;
                textBoxKey.Text = "";

                m_SearchWholeBucket = false;
                m_InitResult = true;
                this.ReloadObjectsList();
            }
            else
            {
                CreateBucketMenu();
            }

        }

        /// <summary>
        /// The upload button's menu items share their handlers with the object menu's upload
        /// submenu.
        /// </summary>
        private void 上传文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            上传文件ToolStripMenuItem1_Click(sender, e);
        }

        private void 上传目录ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            上传目录ToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Any mouse button on the upload button opens the upload menu just above the bottom of the
        /// form; the button's Click handler does nothing.
        /// </summary>
        private void buttonUpload_MouseDown(object sender, MouseEventArgs e)
        {
            Point point = new Point(buttonUpload.Left + 20, this.Height - 20);
            contextMenuStripUpload.Show(this, point);
        }

        private void listViewBucket_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void 规则说明ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same rules text as the search box tooltip set in Load.
            string strText = "支持“前缀+*+后缀”搜索，如：\n\n1、只输入一个字符串，表示搜索以该字符串为前缀的对象；\n\n2、输入“*.jpg”，可以搜索所有含有“.jpg”的对象。\n\n3、前缀区分大小写，后缀不区分大小写。\n\n4、输入“dir1*.exe”可以搜索在dir1目录下的exe文件。\n\n5、不含*表示搜索完整文件名。";
            MessageBoxEx.Show(this, strText, "jalranix", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void 打开软件目录ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ObrovikFile.ApiOpenExplorer(ObrovikApi.GetCurrWorkingDir());
        }

        private void labelSearchResult_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// One-shot, 5 s: hides the toast and stops until the next action re-arms it.
        /// </summary>
        private void timerClearSearchResult_Tick(object sender, EventArgs e)
        {
            this.timerClearSearchResult.Enabled = false;
            if (this.labelSearchResult.Visible)
            {
                labelSearchResult.Visible = false;
            }
        }

        private void 统计大小ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            属性ToolStripMenuItem_Click(sender, e);
        }
    }//public partial class FormFileList : Form ---> THE END
}
