/*
 * Lists the buckets of the configured cloud storage account and lets the user pick one. Load docks
 * the list and enables the timer. The first tick turns the timer off and calls MakeBuckets, and
 * the refresh menu item runs it again by re-enabling the timer. MakeBuckets fills the info line
 * from the transfer cache and ini settings, builds an OSS SDK from the ini credentials, fills
 * GlobalOSS.m_buckets and adds one icon per bucket. Double-clicking an item records it as the last
 * and current bucket, shows the file list form and closes this one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OBROVIK.Common;
using OBROVIK.Yun.Aliyun;

namespace OBROVIK.Yun.UI
{
    public partial class FormBucketList : Form
    {
        public FormBucketList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Built in MakeBuckets; stays null until the credential check there passes.
        /// </summary>
        private Yun.Interfaces.ISDK sdk;

        /// <summary>
        /// Reads config.ini in the current working directory for credentials and the last bucket,
        /// while the info line reads from FormMain.m_ini instead.
        /// </summary>
        private Yun.Aliyun.IniReader m_ini = new OBROVIK.Yun.Aliyun.IniReader(ObrovikApi.GetCurrWorkingDir() + "config.ini");

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {

        }

        private void FormBucketList_Load(object sender, EventArgs e)
        {
            this.listViewBucket.Dock = DockStyle.Fill;
            // Loading through the timer lets the form paint before the slow connection work
            // starts.
            this.timerBucket.Enabled = true;
            this.listViewBucket.View = View.LargeIcon;
        }

        private void MakeBuckets()
        {
            // 自动设置传输队列中文件的总数
            labelInfo.Text = "正在统计中";
            // All of this runs on the UI thread, so DoEvents lets the label repaint before the
            // blocking cache reads.
            Application.DoEvents();

            List<CTransInfo> lsWaitTrans = new List<CTransInfo>();
            ObrovikFileCache.GetTransWaitList(ref lsWaitTrans, false);
            List<CTransInfo> lsIngTrans = new List<CTransInfo>();
            ObrovikFileCache.GetTransIngList(ref lsIngTrans, false);
            // In-progress and waiting entries are counted together, e.g. 3 running plus 5 waiting
            // shows 8.
            int nTransTotalCount = lsIngTrans.Count + lsWaitTrans.Count;

            // 上次传输的Bucket和时间
            string strLastBucket = FormMain.m_ini.GetSysLastBucket();
            // An empty ini value means nothing has been transferred yet, so a placeholder is shown
            // instead.
            if (strLastBucket.Length == 0)
            {
                strLastBucket = "(从未传输)";
            }
            string strLastTime = FormMain.m_ini.GetSysLastTime();
            if (strLastTime.Length == 0)
            {
                strLastTime = "(从未传输)";
            }
            string strInfo = "待传输队列：" + nTransTotalCount + "，上次传输时间：" + strLastTime + "，最后一次查看的Bucket为：" + strLastBucket;
            labelInfo.Text = strInfo;
            Application.DoEvents();

            // Items are cleared before connecting, so a failed refresh leaves the list empty.
            this.listViewBucket.Items.Clear();

            // 连接到服务器
            this.labelHead.Text = "正在连接到OSS，请稍等。。。";
            Application.DoEvents();
            Yun.Interfaces.CYunAuthCfg config = new Yun.Interfaces.CYunAuthCfg();
            config.YunType = "oss";
            config.AccessKeyId = m_ini.GetSysAccessKeyId();
            config.AccessKeySecret = m_ini.GetSysAccessKeySecret();
            // The endpoint is looked up from the last used bucket. Login is refused unless both
            // keys are non-empty and the endpoint contains .aliyuncs.com.
            config.Endpoint = Yun.Aliyun.GlobalOSS.GetEndpointByBucket(m_ini.GetSysLastBucket());
            if (config.AccessKeyId.Length == 0 || config.AccessKeySecret.Length == 0 || config.Endpoint.IndexOf(".aliyuncs.com") == -1)
            {
                this.labelHead.Text = "OSS登录失败，请点击【重试】按钮重试。";
                Application.DoEvents();
                MessageBoxEx.Show(this, "发生错误：OSS登录信息不正确，请检查。", "云存储助手", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            this.sdk = Factory.GetSDK(config);
            // 获取所有的bucket
            string strErrMsg;
            // Fills the shared GlobalOSS.m_buckets by reference and reports failure as a non-empty
            // message string.
            strErrMsg = this.sdk.ListAllBuckets(ref GlobalOSS.m_buckets);
            if (strErrMsg.Length > 0)
            {
                this.labelHead.Text = "OSS登录失败，请点击【重试】按钮重试。";
                Application.DoEvents();
                MessageBoxEx.Show(this, "发生错误：" + strErrMsg, "云存储助手", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            this.listViewBucket.SmallImageList = this.imageListBucket;
            this.listViewBucket.LargeImageList = this.imageListBucket;
            // The hidden picture box only carries the bucket icon. The first add puts it at index
            // 0, the image index each item below uses.
            this.imageListBucket.Images.Add(this.pictureBoxBucket.Image);
            int i;
            for (i = 0; i < GlobalOSS.m_buckets.Count; i++)
            {
                ListViewItem lvi = new ListViewItem("", 0);
                lvi.SubItems[0].Text = GlobalOSS.m_buckets[i].Name;
                this.listViewBucket.Items.Add(lvi);
            }

            this.labelHead.Text = "连接成功，账户下一共有Bucket " + GlobalOSS.m_buckets.Count + " 个，请选择需要操作的Bucket";
            Application.DoEvents();
        }

        private void timerBucket_Tick(object sender, EventArgs e)
        {
            // The timer is turned off first so MakeBuckets, which pumps messages and can show
            // dialogs, is not entered again by another tick.
            this.timerBucket.Enabled = false;
            MakeBuckets();
        }

        private void listViewBucket_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.listViewBucket.Items.Count == 0)
            {
                return;
            }

            if (this.listViewBucket.FocusedItem != null)
            {
                string strBucket;
                // The first subitem of a ListViewItem is its own text, which holds the bucket
                // name.
                strBucket = this.listViewBucket.FocusedItem.SubItems[0].Text;
                if (strBucket.Length > 0)
                {
                    // 保存bucket
                    m_ini.SetSysLastBucket(this.listViewBucket.FocusedItem.SubItems[0].Text);
                    // CurrBucket is set before the file list form becomes visible, so the choice
                    // is already in place when it shows.
                    GlobalOSS.CurrBucket = strBucket;

                    FormMain.m_FormFileList.Visible = true;
                    this.Close();
                }
                else
                {
                    MessageBoxEx.Show(this, "系统错误，获取Bucket名称失败。");
                }
            }
        }

        private void listViewBucket_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void 刷新ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Refresh goes through the same timer path, so the reload runs on the next tick.
            this.timerBucket.Enabled = true;
        }
    }
}
