/*
 * Shows the properties of GlobalOSS.CurrBucket. Region and ACL are fetched on load, while object
 * count, total size and time of the last count are read from the settings in GlobalOSS.m_ini. The
 * recount button calls the SDK's GetSizeListEx on the UI thread, saves the new totals and the
 * current time to those settings, and redisplays them through ShowSize. On error, the previously
 * saved values are shown again.
 */
using System;
using System.Windows.Forms;
using OBROVIK.Common;
using OBROVIK.Yun.Aliyun;

namespace OBROVIK.Yun.UI
{
    /// <summary>
    /// 当前Bucket的属性：名称、地域、读写权限，以及上次统计的对象个数和总大小
    /// </summary>
    public class FormOSSInfo : Form
    {
        private Label labelName;
        private Label labelArea;
        private Label labelAcl;
        private Label labelCount;
        private Label labelSize;
        private Label labelSizeTime;
        private ButtonEx buttonCount;
        private ButtonEx buttonOK;

        public FormOSSInfo()
        {
            InitializeComponent();
        }

        private void FormOSSInfo_Load(object sender, EventArgs e)
        {
            string strEndpoint = GlobalOSS.GetEndpointByBucket(GlobalOSS.CurrBucket);
            labelName.Text = "Bucket名称：" + GlobalOSS.CurrBucket;
            // The region name lookup is told whether the inner-server setting is "1".
            labelArea.Text = "所属地域：" + Config.GetAreanameByEndpointKey(strEndpoint, FormMain.m_ini.GetSysInnerServer() == "1");
            labelAcl.Text = "读写权限：" + Factory.GetSDK(strEndpoint).GetBucketAcl(GlobalOSS.CurrBucket);
            ShowSize();
        }

        private void ShowSize()
        {
            string strSize = GlobalOSS.m_ini.GetBucketTotalSize(GlobalOSS.CurrBucket);
            long iSize;
            labelCount.Text = "对象个数：" + GlobalOSS.m_ini.GetBucketTotalCount(GlobalOSS.CurrBucket);
            // A missing or non-numeric saved size shows as an empty value.
            labelSize.Text = "总大小：" + (long.TryParse(strSize, out iSize) ? ObrovikApi.ConvertBytesToStr(iSize) : "");
            labelSizeTime.Text = "统计时间：" + GlobalOSS.m_ini.GetBucketSizeTime(GlobalOSS.CurrBucket);
        }

        private void buttonCount_Click(object sender, EventArgs e)
        {
            buttonCount.Enabled = false;
            labelSizeTime.Text = "正在统计中...";
            // Lets the "counting" text repaint before the blocking call.
            Application.DoEvents();
            string strSize = "";
            long iSize = 0, iCount = 0;
            // 同时刷新文件列表使用的目录大小缓存
            string strRet = Factory.GetSDK(GlobalOSS.GetEndpointByBucket(GlobalOSS.CurrBucket)).GetSizeListEx(GlobalOSS.CurrBucket, ref strSize, ref iSize, ref iCount);
            buttonCount.Enabled = true;
            if (strRet.Length != 0)
            {
                // Replaces the "counting" text with the last saved statistics.
                ShowSize();
                MessageBoxEx.Show(this, "统计发生错误：" + strRet, "星盾", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Totals are stored as strings, and ShowSize parses the size back into a number for
            // display.
            GlobalOSS.m_ini.SetBucketTotalSize(GlobalOSS.CurrBucket, iSize.ToString());
            GlobalOSS.m_ini.SetBucketTotalCount(GlobalOSS.CurrBucket, iCount.ToString());
            GlobalOSS.m_ini.SetBucketSizeTime(GlobalOSS.CurrBucket, ObrovikApi.GetCurrDateTime());
            ShowSize();
        }

        private void InitializeComponent()
        {
            this.labelName = new System.Windows.Forms.Label();
            this.labelArea = new System.Windows.Forms.Label();
            this.labelAcl = new System.Windows.Forms.Label();
            this.labelCount = new System.Windows.Forms.Label();
            this.labelSize = new System.Windows.Forms.Label();
            this.labelSizeTime = new System.Windows.Forms.Label();
            this.buttonCount = new OBROVIK.Common.ButtonEx();
            this.buttonOK = new OBROVIK.Common.ButtonEx();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(20, 20);
            this.labelName.Name = "labelName";
            // 
            // labelArea
            // 
            this.labelArea.AutoSize = true;
            this.labelArea.Location = new System.Drawing.Point(20, 46);
            this.labelArea.Name = "labelArea";
            // 
            // labelAcl
            // 
            this.labelAcl.AutoSize = true;
            this.labelAcl.Location = new System.Drawing.Point(20, 72);
            this.labelAcl.Name = "labelAcl";
            // 
            // labelCount
            // 
            this.labelCount.AutoSize = true;
            this.labelCount.Location = new System.Drawing.Point(20, 98);
            this.labelCount.Name = "labelCount";
            // 
            // labelSize
            // 
            this.labelSize.AutoSize = true;
            this.labelSize.Location = new System.Drawing.Point(20, 124);
            this.labelSize.Name = "labelSize";
            // 
            // labelSizeTime
            // 
            this.labelSizeTime.AutoSize = true;
            this.labelSizeTime.Location = new System.Drawing.Point(20, 150);
            this.labelSizeTime.Name = "labelSizeTime";
            // 
            // buttonCount
            // 
            this.buttonCount.Location = new System.Drawing.Point(174, 184);
            this.buttonCount.Name = "buttonCount";
            this.buttonCount.Scheme = OBROVIK.Common.ButtonEx.Schemes.Blue;
            this.buttonCount.Size = new System.Drawing.Size(75, 25);
            this.buttonCount.TabIndex = 0;
            this.buttonCount.Text = "重新统计";
            this.buttonCount.Click += new System.EventHandler(this.buttonCount_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(255, 184);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Scheme = OBROVIK.Common.ButtonEx.Schemes.Blue;
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "确定";
            // 
            // FormOSSInfo
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(354, 224);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelArea);
            this.Controls.Add(this.labelAcl);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.labelSize);
            this.Controls.Add(this.labelSizeTime);
            this.Controls.Add(this.buttonCount);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOSSInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Bucket属性";
            this.Load += new System.EventHandler(this.FormOSSInfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
