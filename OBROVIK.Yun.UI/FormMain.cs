/*
 * Runs the main window of a borderless desktop backup client. It places a file-list form and a
 * transfer-list form inside MainPanel and switches between them. It also draws its own header and
 * status bar, and handles drag, maximize, restore and minimize by hand. Settings come from
 * config.ini through the static m_ini, and several handlers move the shared
 * GlobalOSS.m_TransStatus between paused, transferring, stopping and success. Timers check once
 * for queued transfers, blink the tray icon, poll config.ini for a request to show the window and
 * rotate the header link text, while a worker thread checks for a newer version and updates
 * controls through Invoke.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Runtime.InteropServices;
using OBROVIK.Yun.Aliyun;
using OBROVIK.Yun.Interfaces;
using OBROVIK.Common;

namespace OBROVIK.Yun.UI
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// These are the Win32 message for a left press in the non-client area and the caption
        /// hit-test code. Sending them together makes Windows start a title-bar drag on this
        /// borderless form.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        /// <summary>
        /// ReleaseCapture runs before SendMessage so the control under the mouse gives up the mouse
        /// capture and the window manager can take over the drag.
        /// </summary>
        [DllImportAttribute("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();
        /// <summary>
        /// Supplies the rotating header link texts. m_strAdvUrl holds the target of the current
        /// text; timerAdv_Tick sets it by reference and linkLabelAdv opens it.
        /// </summary>
        private ObrovikAdv m_adv = new ObrovikAdv();
        private string m_strAdvUrl = "";

        public static string m_NewFolder = "";
        /// <summary>
        /// Static, so other code can reach the file-list form; each FormMain constructor sets it
        /// again.
        /// </summary>
        public static FormFileList m_FormFileList = null;
        /// <summary>
        /// Assigned once in the constructor. The closing, tray-exit and logout paths read its
        /// transferring list.
        /// </summary>
        public readonly FormTransList m_FormTransList = null;
        /// <summary>
        /// Shared settings store opened from config.ini in the current working directory; string
        /// values "1" and "0" act as switches.
        /// </summary>
        public static IniReader m_ini = new IniReader(ObrovikApi.GetCurrWorkingDir() + "config.ini");

        public int m_iTotalLog;
        public int m_iSuccLog;
        public int m_iFailLog;
        public bool m_bUpdateList = false;
        public int m_iTransCount = 0;
        public static bool m_bLoginSucc = false;

        /// <summary>
        /// Limits the "running in background" balloon to the first minimize-to-tray of this form
        /// instance.
        /// </summary>
        private bool m_bNotifyMsgShowed = false;
        /// <summary>
        /// True only when labelUpdateCheck starts the check, so the "already latest" message
        /// appears for manual checks and stays silent for the start-up check.
        /// </summary>
        private bool m_bAlert = false;
        /// <summary>
        /// Tray animation type stored by SetNotifyStatus; 0 means idle, and any other value makes
        /// ChangeNotifyIcon blink.
        /// </summary>
        private int m_iTransType = 0;
        private int m_iCurrImgIndex = 0;
        private int m_iLastImgIndex = 0;
        /// <summary>
        /// Tells which of the two blink frames is currently set on the tray icon.
        /// </summary>
        private bool m_bShowIcon = false;
        /// <summary>
        /// Last type ChangeNotifyIcon saw, so the idle frame is restored only once after blinking
        /// stops.
        /// </summary>
        private int m_iLastType = 0;

        /// <summary>
        /// Built in FormMain_Load from the hidden pictureBoxIconEmpty and pictureBoxIconShow
        /// images; ChangeNotifyIcon alternates between them.
        /// </summary>
        private Icon m_icoEmpty;
        private Icon m_icoShow;
        private bool m_bAdvSucc = false;

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public FormMain()
        {
            // Must run first, because every control used below, MainPanel included, is created
            // there.
            InitializeComponent();
            // Unhandled exceptions on the UI thread go to Application_ThreadException, which lets
            // the user choose to go on or quit.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            // A form with no border would cover the taskbar when maximized. Limiting
            // MaximizedBounds to the primary screen's working area keeps the taskbar visible.
            MaximizedBounds = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;

            // Both child forms receive this window so they can call back into it, for example
            // through its public labels and methods.
            m_FormFileList = new FormFileList(this);
            m_FormTransList = new FormTransList(this);

            // A form can sit inside another control only when TopLevel is false; with no border
            // and Dock.Fill it fills MainPanel like a panel. The file list starts visible and the
            // transfer list hidden, and the header button colours in FormMain_Load match that.
            m_FormFileList.FormBorderStyle = FormBorderStyle.None;
            m_FormFileList.Dock = DockStyle.Fill;
            m_FormFileList.TopLevel = false;
            MainPanel.Controls.Add(m_FormFileList);
            m_FormFileList.Show();

            m_FormTransList.FormBorderStyle = FormBorderStyle.None;
            m_FormTransList.Dock = DockStyle.Fill;
            m_FormTransList.TopLevel = false;
            MainPanel.Controls.Add(m_FormTransList);
            m_FormTransList.Hide();
        }

        /// <summary>
        /// Retry and Ignore return and let the application keep running, while Abort exits. If the
        /// error dialog itself throws, a fallback box is shown and the application exits whatever
        /// button is pressed there.
        /// </summary>
        private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            DialogResult result = DialogResult.Cancel;

            try
            {
                result = ShowThreadExceptionDialog("抱歉，请反馈错误", e.Exception);
            }
            catch
            {
                try
                {
                    MessageBox.Show("Fatal Windows Forms Error", "Fatal Windows Forms Error", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Stop);
                }
                finally
                {
                    Application.Exit();
                }
            }

            if (result == DialogResult.Abort)
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// Builds the dialog text from the exception message and stack trace; the button the user
        /// picks decides whether the handler exits.
        /// </summary>
        private static DialogResult ShowThreadExceptionDialog(string title, Exception e)
        {
            string errorMsg = "发生错误，错误信息：\n\n";
            errorMsg += e.Message + "\n\nStack Trace:\n" + e.StackTrace;
            return MessageBox.Show(errorMsg, title, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Stop);
        }

        #endregion

        #region 窗口事件

        private void FormMain_Load(object sender, EventArgs e)
        {
            BackColor = Color.White;
            // The title carries the version string from Config.
            Text = "星盾·云备份（阿里云版）_V" + Config.strVersion;
            ObrovikIcon hwsicon = new ObrovikIcon();
            // The two blink frames are converted once here, so ChangeNotifyIcon only swaps icon
            // references.
            m_icoEmpty = hwsicon.ConvertToIcon(pictureBoxIconEmpty.Image, false);
            m_icoShow = hwsicon.ConvertToIcon(pictureBoxIconShow.Image, false);
            // The tray icon appears only when the setting is exactly "1". While it is hidden,
            // FormMain_Resize does not hide the window on minimize and the blink timer does
            // nothing.
            if (m_ini.GetSysShowPanel() == "1")
            {
                notifyIcon.Visible = true;
                SetIconImage(0);
            }
            else
            {
                notifyIcon.Visible = false;
            }
            
            // These sizes make the title image fill rows 1 to 35 and the logo rows 35 to 100 at
            // the left. HeadPanel_Paint leaves that area free when it fills the header bands from
            // x = 198.
            pictureBoxTitle.Left = 1;
            pictureBoxTitle.Top = 1;
            pictureBoxTitle.Height = 35;
            pictureBoxTitle.Width = 199;
            pictureBoxLogo.Left = 1;
            pictureBoxLogo.Top = 35;
            pictureBoxLogo.Height = 65;
            pictureBoxLogo.Width = 199;
            
            // timerNotifyIcon ticks every 500 ms and timerShowForm every 1000 ms, as set in the
            // designer.
            timerNotifyIcon.Enabled = true;
            timerShowForm.Enabled = true;
            toolTip.SetToolTip(buttonMyOSS, "查看当前OSS信息");
            toolTip.SetToolTip(buttonSysSet, "系统设置");
            toolTip.SetToolTip(buttonTransList, "打开传输列表");
            toolTip.SetToolTip(buttonFileList, "打开文件管理");

            // Docking is set here, so HeadPanel takes the top, StatusPanel the bottom and
            // MainPanel the space between them.
            HeadPanel.Dock = DockStyle.Top;
            StatusPanel.Dock = DockStyle.Bottom;
            MainPanel.Dock = DockStyle.Fill;

            StatusPanel.BackColor = Color.FromArgb(102, 204, 204);
            buttonRestore.Visible = false;
            buttonRestore.Left = buttonMax.Left;
            buttonRestore.Top = buttonMax.Top;
            labelTransCount.BackColor = Color.FromArgb(102, 204, 204);
            linkLabelAdv.BackColor = Color.FromArgb(102, 204, 204);
            linkLabelAdv.ForeColor = Color.FromArgb(47, 47, 47);
            // m_adv is initialized before timerAdv starts, because the first tick after 3000 ms
            // asks it for the next text.
            m_adv.Init();
            timerAdv.Enabled = true;
            
            // The teal back colour marks the active view, and the file list is the one shown
            // first.
            buttonFileList.BackColor = Color.FromArgb(102, 204, 204);
            buttonTransList.BackColor = Color.Transparent;

            Show();
            // Mono's font autoscale moves the header controls after the first Resize, so place them again.
            FormMain_Resize(this, EventArgs.Empty);
 
            // The check runs unless the setting is "0", so an empty value counts as on. m_bAlert
            // is cleared so an up-to-date result stays silent.
            string strUpdateAlert = m_ini.GetSysNewVerAlert();
            if (strUpdateAlert.Length == 0 || strUpdateAlert!="0")
            {
                m_bAlert = false;
                Thread threadCheck = new Thread(new ThreadStart(ThreadCheckNewVersion));
                threadCheck.Start();
            }
        }

        /// <summary>
        /// 检查版本更新
        /// </summary>
        public delegate void ActionNull();
        /// <summary>
        /// Runs on a worker thread. labelUpdateCheck is disabled through Invoke for the whole
        /// check, then enabled again at the end. A reply counts only if it contains the closing
        /// version tag; the version, update link and notes are then cut out from between their
        /// tags.
        /// </summary>
        private void ThreadCheckNewVersion()
        {
            this.Invoke(new ActionNull(() =>
            {
                labelUpdateCheck.Enabled = false;
            }));
            string strUrl = "http://api.cloudbackup.example/free_update.asp?v=" + Config.strVersion + "&label=" + Config.strSoftLabel;
            string strRet = ObrovikApi.GetHttpData(strUrl);
            if (strRet.IndexOf("</OBROVIKVersion>") != -1)
            {
                string strVersion = ObrovikApi.GetHtmlData(strRet, "<OBROVIKVersion>", "</OBROVIKVersion>");
                string strUpdateUrl=ObrovikApi.GetHtmlData(strRet, "<OBROVIKUpdateUrl>", "</OBROVIKUpdateUrl>");
                string strAbout = ObrovikApi.GetHtmlData(strRet, "<OBROVIKUpdateAbout>", "</OBROVIKUpdateAbout>");
                if (strVersion.Length != 0)
                {
                    // string.Compare orders the two version strings as text, and the prompt
                    // appears only when the server's string sorts after the local one. For
                    // example, "2.1" against "2.0" gives a positive result and a prompt, while
                    // "2.0" against "2.0" gives 0 and falls to the up-to-date branch.
                    int iRet = string.Compare(strVersion, Config.strVersion);
                    if (iRet > 0)
                    {
                        String strMsg = "发现新版本：" + strVersion + "\n\n相关信息：" + strAbout + "\n\n点击“是”查看新版信息。";
                        DialogResult result = MessageBoxEx.Show(this, strMsg, "星盾", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            // The link from the reply is opened only if it is an absolute http or
                            // https URL.
                            if (IsWebUrl(strUpdateUrl))
                            {
                                ObrovikApi.ApiOpenUrl(strUpdateUrl);
                            }
                        }
                        else
                        {
                            // Declining the update offers to turn off the start-up check. "Yes"
                            // stores "0", which FormMain_Load reads to skip the check, and "No"
                            // stores "1".
                            result = MessageBoxEx.Show(this, "是否屏蔽自动提示新版本信息？", "星盾", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == DialogResult.Yes)
                            {
                                m_ini.SetSysNewVerAlert("0");
                            }
                            else
                            {
                                m_ini.SetSysNewVerAlert("1");
                            }
                        }
                    }
                    else
                    {
                        if (m_bAlert)
                        {
                            MessageBoxEx.Show(this, "当前版本：" + strVersion + " 已是最新版本，无需升级。", "星盾", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            this.Invoke(new ActionNull(() =>
            {
                labelUpdateCheck.Enabled = true;
            }));
        }

        private static bool IsWebUrl(string strUrl)
        {
            Uri uri;
            return Uri.TryCreate(strUrl.Trim(), UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }

        private void ThreadTest()
        {
            
        }
        private void ShowEvent(ProgressArgs args)
        {
            
        }

        /// <summary>
        /// A left press on the client area starts a window drag as if the title bar had been
        /// pressed; StatusPanel and labelStatus route here too.
        /// </summary>
        private void FormMain_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, FormMain.WM_NCLBUTTONDOWN, FormMain.HT_CAPTION, 0);
            }
        }

        #endregion

        #region 按钮事件

        /// <summary>
        /// 查看我的OSS信息
        /// </summary>
        private void buttonMyOSS_Click(object sender, EventArgs e)
        {
            // The dialog is modal and kept off the taskbar, as is the settings dialog below, which
            // also receives this form.
            FormOSSInfo form = new FormOSSInfo();
            form.ShowInTaskbar = false;
            form.ShowDialog();
        }

        /// <summary>
        /// 系统设置
        /// </summary>
        private void buttonSysSet_Click(object sender, EventArgs e)
        {
            FormSysSet form = new FormSysSet(this);
            form.ShowInTaskbar = false;
            form.ShowDialog();
        }

        private void MainPanel_Paint(object sender, PaintEventArgs e)
        {
            // Draws only the one-pixel left and right green edges; the top and bottom widths are
            // 0.
            ControlPaint.DrawBorder(e.Graphics, MainPanel.ClientRectangle,
            Color.Green, 1, ButtonBorderStyle.Solid,
            Color.Green, 0, ButtonBorderStyle.Solid,
            Color.Green, 1, ButtonBorderStyle.Solid,
            Color.Green, 0, ButtonBorderStyle.Solid);
        }
        /// <summary>
        /// Swaps the embedded forms and moves the teal highlight from the file-list button to the
        /// transfer-list button; ShowFilelistForm does the reverse.
        /// </summary>
        private void buttonTransList_Click(object sender, EventArgs e)
        {
            m_FormFileList.Hide();
            m_FormTransList.Show();
            m_FormTransList.ShowTransingSheet();
            buttonTransList.BackColor = Color.FromArgb(102, 204, 204);
            buttonFileList.BackColor = Color.Transparent;
        }

        /// <summary>
        /// 切换传输list
        /// </summary>
        public void ChangeTransForm()
        {
            // Toggles between the two embedded views. Going back to the file list reports how many
            // objects its list view holds, and this path does not recolour the header buttons.
            if (m_FormTransList.Visible)
            {
                m_FormTransList.Hide();
                m_FormFileList.Show();
                labelStatus.Text = "当前目录一共有对象：" + m_FormFileList.listViewObject.Items.Count.ToString() + " 个。";
            }
            else
            {
                m_FormFileList.Hide();
                m_FormTransList.Show();
                m_FormTransList.ShowTransingSheet();
            }
        }

        /// <summary>
        /// The timer turns itself off first, so each enable gives exactly one check. When pending
        /// tasks exist and no transfer state is set yet, an auto-run value of "1" starts at once.
        /// Otherwise the user is asked: "Yes" starts and turns auto-run on for next time, and "No"
        /// pauses and shows that in labelTransCount. Every other case sets the state to
        /// transferring.
        /// </summary>
        private void timerTrans_Tick(object sender, EventArgs e)
        {
            timerTrans.Enabled = false;
            if (ObrovikFileCache.CheckNeedTransTask() == true && GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bNull)
            {
                if (m_ini.GetSysAutoRun() == "1")
                {
                    GlobalOSS.m_TransStatus = GlobalOSS.TransStatus.bTransing;
                    buttonTransList_Click(sender, e);
                }
                else
                {
                    DialogResult result = MessageBoxEx.Show(this, "有未完成的传输队列，是否需要立即传输？", "星盾", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        GlobalOSS.m_TransStatus = GlobalOSS.TransStatus.bTransing;
                        buttonTransList_Click(sender, e);
                        m_ini.SetSysAutoRun("1");
                    }
                    else
                    {
                        GlobalOSS.m_TransStatus = GlobalOSS.TransStatus.bPaused;
                        labelTransCount.Text = "传输暂停";
                    }
                }
            }
            else
            {
                GlobalOSS.m_TransStatus = GlobalOSS.TransStatus.bTransing;
            }
        }
        #endregion

        #region 窗体基本事件
        private void FormMain_Resize(object sender, EventArgs e)
        {
            // With the tray icon shown, minimizing hides the window so only the tray icon remains,
            // and the balloon appears on the first such hide only.
            if (notifyIcon.Visible)
            { 
                //最小化，隐藏窗体
                if (WindowState == System.Windows.Forms.FormWindowState.Minimized)
                {
                    Visible = false;
                    if (!m_bNotifyMsgShowed)
                    {
                        m_bNotifyMsgShowed = true;
                        notifyIcon.ShowBalloonTip(2000, "星盾", "云备份（阿里云版）正在后台运行！", ToolTipIcon.Info);
                    }
                }
            }
            // The maximize and restore buttons share one spot, and which one shows follows the
            // window state.
            if (WindowState == System.Windows.Forms.FormWindowState.Normal)
            {
                buttonRestore.Visible = false;
                buttonMax.Visible = true;
            }
            else if (WindowState == System.Windows.Forms.FormWindowState.Maximized)
            {
                buttonRestore.Visible = true;
                buttonMax.Visible = false;
            }
            // Header and status controls are placed from the right edge. At the minimum width of
            // 958 this gives file list 618, transfer list 698, settings 778, logout 858, close
            // 928, maximize 903, minimize 878, speed label 447 and update-check label 884.
            buttonFileList.Left = this.Width - 340;
            buttonTransList.Left = this.Width - 260;
            buttonSysSet.Left = this.Width - 180;
            buttonLogout.Left = this.Width - 100;
            linkLabelAdv.Left = this.Width - 316;
            buttonClose.Left = this.Width - 30;
            buttonMax.Left = this.Width - 55;
            buttonMin.Left = this.Width - 80;
            buttonRestore.Left = buttonMax.Left;
            buttonClose.Enabled = false;
            buttonClose.Enabled = true;
            buttonMax.Enabled = false;
            buttonMax.Enabled = true;
            buttonMin.Enabled = false;
            buttonMin.Enabled = true;
            buttonRestore.Enabled = false;
            buttonRestore.Enabled = true;
            labelSpeed.Left = this.Width - 511;
            labelSuggest.Left = this.Width - 216;
            labelHelp.Left = this.Width - 145;
            labelUpdateCheck.Left = this.Width - 74;
            // Both are invalidated so the hand-drawn borders and header bands follow the new size.
            StatusPanel.Invalidate();
            this.Invalidate();
        }

        //窗体关闭
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The warning about running transfers appears only in the transferring state and
            // only when the transferring list has items. Every other case gets the plain exit
            // confirmation.
            if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bTransing)
            {
                // Checked only in the transferring state. With an empty list the code falls
                // through to the plain confirmation below.
                if (m_FormTransList.m_FormTransing.listViewObject.Items.Count != 0)
                {
                    DialogResult result = MessageBoxEx.Show(this, "有队列正在传输，确定退出吗？\n\n你也可以选择“最小化”隐藏主界面。", "星盾", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        // Switches the shared state to stopping. It then keeps the message loop
                        // running for about one second (10 × 100 ms) before the process ends, so
                        // any code reading m_TransStatus has time to see the change.
                        GlobalOSS.m_TransStatus = GlobalOSS.TransStatus.bStoping;
                        for (int i = 0; i < 10; i++)
                        {
                            Thread.Sleep(100);
                            Application.DoEvents();
                        }
                        // The tray icon is disposed before the process exits so it does not stay
                        // behind in the notification area.
                        notifyIcon.Dispose();
                        System.Environment.Exit(System.Environment.ExitCode);
                        Dispose();
                        Close();
                        return;
                    }
                    else
                    {
                        // Setting Cancel keeps the window open and the transfers running.
                        e.Cancel = true;
                        return;
                    }
                }
            }
            // Shown for every other case, including the paused state and a transferring state with
            // no queued items.
            DialogResult dr = MessageBoxEx.Show(this, "请问确定要退出软件吗？\n\n你也可以选择“最小化”隐藏主界面。", "星盾", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
            {
                notifyIcon.Dispose();
                System.Environment.Exit(System.Environment.ExitCode);
                Dispose();
                Close();
            }
            else
            {
                e.Cancel = true;
                return;
            }
            notifyIcon.Dispose();
        }

        private void labelSuggest_Click(object sender, EventArgs e)
        {
            // The feedback and help pages are built from the configured domain and the software
            // label.
            ObrovikApi.ApiOpenUrl("http://" + Config.strObrovikDomain + "/help/jianyi.html#" + Config.strSoftLabel);
        }

        private void labelHelp_Click(object sender, EventArgs e)
        {
            ObrovikApi.ApiOpenUrl("http://" + Config.strObrovikDomain + "/help/hwsoss/?" + Config.strSoftLabel);
        }

        private void labelUpdateCheck_Click(object sender, EventArgs e)
        {
            // Setting m_bAlert makes the worker also report when no newer version exists. The
            // check runs on its own thread so the window stays responsive.
            m_bAlert = true;
            Thread threadCheck = new Thread(new ThreadStart(ThreadCheckNewVersion));
            threadCheck.Start();
        }

        #endregion

        //notify事件
        #region Notify事件
        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // The window comes back from the tray only when both the access key id and secret are
            // stored. After logout clears the secret, the tray cannot bring the window back.
            if (m_ini.GetSysAccessKeySecret().Length != 0 && m_ini.GetSysAccessKeyId().Length != 0)
            {
                Visible = true;
                WindowState = FormWindowState.Normal;
            }
        }

        private void 显示主窗口ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same rule as the double-click: stored keys are required before the window is shown
            // again.
            if (m_ini.GetSysAccessKeySecret().Length != 0 && m_ini.GetSysAccessKeyId().Length != 0)
            {
                Visible = true;
                WindowState = FormWindowState.Normal;
            }
        }

        private void 退出QToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // As in FormClosing, the transfer warning comes only in the transferring state with
            // items in the transferring list. This path exits at once, without the one-second
            // wait used in FormClosing.
            if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bTransing && m_FormTransList.m_FormTransing.listViewObject.Items.Count != 0)
            {
                DialogResult result = MessageBox.Show("有传输任务正在进行中，是否需要结束程序？", "星盾", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // Choosing "No" in either box leaves the application running with nothing
                    // changed.
                    notifyIcon.Dispose();
                    System.Environment.Exit(System.Environment.ExitCode);
                    Dispose();
                    Close();
                }
            }
            else
            {
                DialogResult result = MessageBox.Show("确认退出系统吗？", "星盾", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    notifyIcon.Dispose();
                    System.Environment.Exit(System.Environment.ExitCode);
                    Dispose();
                    Close();
                }
            }
        }

        public void SetIconImage(int index)
        {
        }

        /// <summary>
        /// Ignored while the tray icon is hidden and for types above 3. The stored type is picked
        /// up by the next 500 ms blink tick.
        /// </summary>
        public void SetNotifyStatus(int iType = 0)
        {
            if (!notifyIcon.Visible)
            {
                return;
            }
            if (iType > 3)
            {
                return;
            }

            try
            {
                m_iTransType = iType;
            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// timerNotifyIcon calls this every 500 ms while the tray icon is shown. For a non-zero
        /// type the icon alternates between the empty and normal frames, one full blink per second.
        /// When the type returns to 0, the normal frame is set once and m_iLastType stops further
        /// swaps, so the icon never stays stuck on the empty frame.
        /// </summary>
        public void ChangeNotifyIcon()
        {
            int iCurrType = 0;
            try
            {
                iCurrType = m_iTransType;
            }
            catch (Exception)
            {
                iCurrType = 0;
            }
            if (iCurrType != 0)
            {
                if (m_bShowIcon)
                {
                    notifyIcon.Icon = m_icoEmpty;
                    m_bShowIcon = false;
                }
                else
                {
                    notifyIcon.Icon = m_icoShow;
                    m_bShowIcon = true;
                }
                m_iLastType = iCurrType;
            }
            else
            {
                //恢复
                if (m_iLastType != iCurrType)
                {
                    m_iLastType = iCurrType;
                    notifyIcon.Icon = m_icoShow;
                }
            }
        }

        private void timerNotifyIcon_Tick(object sender, EventArgs e)
        {
            if (notifyIcon.Visible)
            {
                ChangeNotifyIcon();
            }
        }

        /// <summary>
        /// Polls config.ini each second. A stored "1" is a one-shot request to show the window, and
        /// it is reset to "0" so it acts only once.
        /// </summary>
        private void timerShowForm_Tick(object sender, EventArgs e)
        {
            if (m_ini.GetSysFormState() == "1")
            {
                Visible = true;
                WindowState = FormWindowState.Normal; 
                m_ini.SetSysFormState("0");
            }
        }

        #endregion

        private void HeadPanel_MouseDown(object sender, MouseEventArgs e)
        {
            
        }

        /// <summary>
        /// Dragging by the status bar works the same way as dragging the client area.
        /// </summary>
        private void StatusPanel_MouseDown(object sender, MouseEventArgs e)
        {
            FormMain_MouseDown(sender, e);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Goes through FormMain_FormClosing, so the same confirmations apply.
            Close();
        }

        private void buttonMax_Click(object sender, EventArgs e)
        {
            // Changing WindowState raises Resize, which also repositions the header controls for
            // the new width.
            WindowState = FormWindowState.Maximized;
            buttonMax.Visible = false;
            buttonRestore.Visible = true;

        }

        private void buttonMin_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void buttonRestore_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Normal;
            buttonMax.Visible = true;
            buttonRestore.Visible = false;
        }

        private void FormMain_Paint(object sender, PaintEventArgs e)
        {
            Pen p = new Pen(Color.Blue, 6f);
            Point p1 = new Point(20, 10);
            Point p2 = new Point(470, 130);

            Graphics graphics = this.CreateGraphics();
            graphics.DrawLine(p, p1, p2);
            p1 = new Point(20, 2);
            p2 = new Point(470, 260);
            graphics.DrawLine(p, p1, p2);
            graphics.Dispose();
            p.Dispose();
        }

        private void HeadPanel_Paint(object sender, PaintEventArgs e)
        {
            // Draws the left, top and right edges, then fills two bands from x = 198 to the form
            // width. The first is a 34-pixel teal band behind the window buttons and the second a
            // 65-pixel light band behind the main buttons, matching the image heights set in
            // FormMain_Load.
            ControlPaint.DrawBorder(e.Graphics, HeadPanel.ClientRectangle,
            Color.Green, 1, ButtonBorderStyle.Solid,
            Color.Green, 1, ButtonBorderStyle.Solid,
            Color.Green, 1, ButtonBorderStyle.Solid,
            Color.Green, 0, ButtonBorderStyle.Solid);
            Graphics g = HeadPanel.CreateGraphics();
            Brush b1 = new SolidBrush(Color.FromArgb(102, 204, 204));
            g.FillRectangle(b1, 198, 1, this.Width - 199, 34);
            Brush b2 = new SolidBrush(Color.FromArgb(230, 249, 252));
            g.FillRectangle(b2, 198, 35, this.Width - 199, 65);
            b1.Dispose();
            b2.Dispose();
            g.Dispose();
        }

        private void StatusPanel_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, StatusPanel.ClientRectangle,
            Color.Green, 1, ButtonBorderStyle.Solid,
            Color.Green, 1, ButtonBorderStyle.Solid,
            Color.Green, 1, ButtonBorderStyle.Solid,
            Color.Green, 1, ButtonBorderStyle.Solid);
            Graphics g = HeadPanel.CreateGraphics();
            Brush b1 = new SolidBrush(Color.FromArgb(102, 204, 204));
            g.FillRectangle(b1, 697, this.Height - 10, 20, 35);
            b1.Dispose();
            g.Dispose();
        }

        private void HeadPanel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking the header toggles between maximized and normal, using the visible
            // button to tell which state is current.
            if (buttonMax.Visible == true)
            {
                WindowState = FormWindowState.Maximized;
                buttonMax.Visible = false;
                buttonRestore.Visible = true;
            }
            else
            {
                WindowState = FormWindowState.Normal;
                buttonMax.Visible = true;
                buttonRestore.Visible = false;
            }
        }

        private void StatusPanel_Resize(object sender, EventArgs e)
        {
            // Repaints the whole form whenever the status bar changes size.
            this.Invalidate();
        }

        private void FormMain_DragDrop(object sender, DragEventArgs e)
        {
            
        }

        private void FormMain_SizeChanged(object sender, EventArgs e)
        {
            
        }

        private void HeadPanel_MouseMove(object sender, MouseEventArgs e)
        {
            // Moving with the left button held over the header, title, logo or advert image starts
            // a window drag. HeadPanel_MouseDown is empty, so the drag begins on the first move.
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, FormMain.WM_NCLBUTTONDOWN, FormMain.HT_CAPTION, 0);
            }
            
        }

        private void buttonFileList_Click(object sender, EventArgs e)
        {
            ShowFilelistForm();
        }

        /// <summary>
        /// Public so other code can switch back to the file view; it also moves the highlight to
        /// the file-list button.
        /// </summary>
        public void ShowFilelistForm()
        {
            m_FormTransList.Hide();
            m_FormFileList.Show();
            buttonFileList.BackColor = Color.FromArgb(102, 204, 204);
            buttonTransList.BackColor = Color.Transparent;
        }

        private void linkLabelAdv_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ObrovikApi.ApiOpenUrl(m_strAdvUrl);
        }

        private void timerAdv_Tick(object sender, EventArgs e)
        {
            // Turning the timer off and on around the update restarts its 3000 ms countdown, so
            // each new text stays up for a full interval.
            timerAdv.Enabled = false;
            string strTitle = "";
            strTitle = m_adv.GetNextAdv(ref m_strAdvUrl);
            linkLabelAdv.Text = strTitle;
            timerAdv.Enabled = true;
        }

        private void pictureBoxObrovikAdv_Click(object sender, EventArgs e)
        {
            ObrovikApi.ApiOpenUrl("http://" + Config.strObrovikDomain + "/?"+Config.strSoftLabel);
        }

        private void buttonLogout_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBoxEx.Show(this, "注销登录将会删除登录信息，并清理传输中的任务，确定继续吗？", "星盾", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {

                // Logout empties the transfer list and clears the secret both in memory and in
                // config.ini, and forgets the last bucket. The access key id is kept.
                m_FormTransList.m_FormTransing.DeleteTranslist();
                Hide();
                GlobalOSS.m_TempAccessKeySecret = "";
                m_ini.SetSysAccessKeySecret("");
                m_ini.SetSysLastBucket("");
                GlobalOSS.CurrPath = "";

                // The main window stays hidden while the modal login dialog is open. After a
                // login the file list loads again with the new keys.
                FormOSSLogin form = new FormOSSLogin();
                // If the login dialog closes without OK, the main window stays hidden and the
                // buckets are not reloaded.
                if (form.ShowDialog() == DialogResult.OK)
                {
                    m_FormFileList.ReloadBuckets(true);
                }
            }
            
        }

        public bool AlertStartTrans()
        {
            // A paused state asks the user: Cancel returns false and leaves it paused, while OK
            // switches to transferring. A success state is moved to transferring without asking,
            // and any other state is left unchanged. The result is true unless the user cancels.
            if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bPaused)
            {
                DialogResult result = MessageBoxEx.Show(this, "当前为暂停传输状态，是否立即开始传输？", "星盾", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result == DialogResult.OK)
                {
                    GlobalOSS.m_TransStatus = GlobalOSS.TransStatus.bTransing;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (GlobalOSS.m_TransStatus == GlobalOSS.TransStatus.bSucc)
            {
                GlobalOSS.m_TransStatus = GlobalOSS.TransStatus.bTransing;
            }
            return true;


        }

        private void buttonTest_Click(object sender, EventArgs e)
        {
            
        }
    }
}
