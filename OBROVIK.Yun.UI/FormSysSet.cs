/*
 * Shows and edits the application's stored settings: OSS access keys, internal-network use,
 * auto-start, tray icon, virtual disk, transfer concurrency, log recording and download folder.
 * Load prepares the borderless window and starts a timer whose first tick copies values from the
 * shared FormMain.m_ini store into the controls. Saving validates the input, writes it back, and
 * applies the tray, disk, log and auto-run choices at once through the main form, Settings and the
 * static Aliyun.GlobalOSS fields. Test Login builds an SDK from the typed keys and treats a bucket
 * listing as the connection check. The window paints its own border and colour bands, and mouse
 * presses are handed to Windows as caption clicks so it can be dragged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using OBROVIK.Common;
using OBROVIK.Yun.Interfaces;

namespace OBROVIK.Yun.UI
{
    /// <summary>
    /// 系统设置
    /// </summary>
    public class FormSysSet : Form
    {
        /// <summary>
        /// Window message and hit-test code passed to SendMessage in FormSysSet_MouseDown, so a
        /// press on the form or the title picture is handled as if it were on a caption bar.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        /// <summary>
        /// Win32 imports used only by the drag handler, which calls ReleaseCapture and then
        /// SendMessage with the caption hit-test.
        /// </summary>
        [DllImportAttribute("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Main window passed to the constructor; buttonSave_Click uses its notifyIcon to show or
        /// hide the tray icon at once, so it must not be null when saving.
        /// </summary>
        private FormMain _mainForm = null;
        /// <summary>
        /// Designer container that owns the timer and the tool tip and is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label labelStatus;
        private GroupBox groupBox;
        private CheckBox checkBoxShowPanel2;
        private CheckBox checkBoxShowPanel;
        private Label label4;
        private TextBox textBoxDownPath;
        private TextBox textBoxMaxThread;
        private Label label3;
        private Label label2;
        private Label label1;
        /// <summary>
        /// Used as a one-shot trigger: enabled in Load, then switched off on its first tick.
        /// </summary>
        private Timer timer;
        private ButtonEx buttonSave;
        private CheckBox checkBoxInnerServer;
        private CheckBox checkBoxRecordPass;
        private Label labelAccessKeySecret;
        private Label labelAccessKeyID;
        private ButtonEx buttonSelPath;
        private TextBox textBoxAccessKeyId;
        private TextBox textBoxAccessKeySecret;
        private ButtonEx buttonTestLogin;
        private Button buttonClose;
        private PictureBox pictureBoxTitle;
        private LinkLabel linkLabelHow;
        private Label label5;
        private CheckBox checkBoxAutoRun;
        private Label label7;
        private CheckBox checkBoShowDisk2;
        private Label label8;
        private ToolTip toolTip;
        private CheckBox checkBoxFailLog;
        private CheckBox checkBoxSuccLog;
        private Label label6;

        /// <summary>
        /// Builds the controls before storing the main form; settings are not read here but on the
        /// first timer tick.
        /// </summary>
        public FormSysSet(FormMain formMain)
        {
            this.InitializeComponent();
            _mainForm = formMain;
        }

        /// <summary>
        /// The designer places the title picture at (-1, 0) with size 200x33; the values set here
        /// override that before the form is shown.
        /// </summary>
        private void FormSysSet_Load(object sender, EventArgs e)
        {
            this.BackColor = System.Drawing.Color.White;
            // The title picture sits just inside the 1-pixel border, sized to match the painted
            // title band.
            this.pictureBoxTitle.Left = 1;
            this.pictureBoxTitle.Top = 1;
            this.pictureBoxTitle.Height = 35;
            this.pictureBoxTitle.Width = 199;

            // The max-thread hint states the same default of 5 and upper limit of 20 that
            // buttonSave_Click enforces.
            toolTip.SetToolTip(this.textBoxAccessKeyId, "输入阿里云OSS的AccessKeyID");
            toolTip.SetToolTip(this.textBoxAccessKeySecret, "输入阿里云OSS的AccessKeySecret");
            toolTip.SetToolTip(this.checkBoxRecordPass, "记住AccessKeySecret，下次打开软件可以自动登录OSS。");
            toolTip.SetToolTip(this.checkBoxInnerServer, "若本机为阿里云ECS服务器，选中后可开启内网传输。");
            toolTip.SetToolTip(this.checkBoxAutoRun,"启动操作系统后自动启动软件");
            toolTip.SetToolTip(this.textBoxMaxThread, "最大传输并发数，默认5，最大20，越大越快但越消耗资源。");
            toolTip.SetToolTip(this.checkBoxShowPanel2, "显示托盘图标");
            toolTip.SetToolTip(this.checkBoShowDisk2, "显示虚拟磁盘，可以在“我的电脑”中直接打开。");
            toolTip.SetToolTip(this.textBoxDownPath, "本地默认下载存储目录。");
            toolTip.SetToolTip(this.checkBoxSuccLog, "记录传输成功日志");
            toolTip.SetToolTip(this.checkBoxFailLog, "记录传输失败日志。");

            // Settings are filled in from the timer so that loading happens after the form has
            // appeared.
            timer.Enabled = true;
        }

        /// <summary>
        /// Every setting comes back from FormMain.m_ini as a string and each checkbox rule below is
        /// an exact string compare, so any value other than "1" or "0" falls into the else branch.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // Switch the timer off first so the settings are read only once and later ticks cannot
            // overwrite the user's edits.
            timer.Enabled = false;

            // Runs once on the first tick, after Load has returned, and fills every control from
            // the stored configuration.
            this.textBoxAccessKeyId.Text = FormMain.m_ini.GetSysAccessKeyId();
            this.textBoxAccessKeySecret.Text = FormMain.m_ini.GetSysAccessKeySecret();
            // An empty stored secret means it was not remembered, so show the secret kept in
            // memory for this session instead.
            if (this.textBoxAccessKeySecret.Text.Length == 0)
            {
                this.textBoxAccessKeySecret.Text = Aliyun.GlobalOSS.m_TempAccessKeySecret;
            }
            // The sign-in, internal-network, auto-start and tray options are on only when the
            // stored value is exactly "1", so a missing value means off.
            if (FormMain.m_ini.GetSysRecordPass() == "1")
            {
                this.checkBoxRecordPass.Checked = true;
            }
            else
            {
                this.checkBoxRecordPass.Checked = false;
            }
            if (FormMain.m_ini.GetSysInnerServer() == "1")
            {
                this.checkBoxInnerServer.Checked = true;
            }
            else
            {
                this.checkBoxInnerServer.Checked = false;
            }

            // The box shows only the stored flag; whether an auto-run entry actually exists is not
            // checked here.
            if (FormMain.m_ini.GetSysAutoRun() == "1")
            {
                this.checkBoxAutoRun.Checked = true;
            }
            else
            {
                this.checkBoxAutoRun.Checked = false;
            }

            // The box reflects the stored flag, not the current visibility of the main form's tray
            // icon.
            if (FormMain.m_ini.GetSysShowPanel() == "1")
            {
                this.checkBoxShowPanel2.Checked = true;
            }
            else
            {
                this.checkBoxShowPanel2.Checked = false;
            }

            // The disk and log options are off only for an exact "0", so a missing or empty value
            // means on.
            if (FormMain.m_ini.GetSysShowDisk() == "0")
            {
                this.checkBoShowDisk2.Checked = false;
            }
            else
            {
                this.checkBoShowDisk2.Checked = true;
            }

            // The stored text is shown without range checking; it is validated only when saving.
            this.textBoxMaxThread.Text = FormMain.m_ini.GetSysMaxThread();
            if (this.textBoxMaxThread.Text.Length == 0)
            {
                this.textBoxMaxThread.Text = "5";
            }

            if (FormMain.m_ini.GetSysRecordSuccLog() == "0")
            {
                this.checkBoxSuccLog.Checked = false;
                // Loading also pushes the log flags into the global state, so opening the dialog
                // applies them even without saving.
                Aliyun.GlobalOSS.m_bRecordSuccLog = false;
            }
            else
            {
                this.checkBoxSuccLog.Checked = true;
                Aliyun.GlobalOSS.m_bRecordSuccLog = true;
            }
            if (FormMain.m_ini.GetSysRecordFailLog() == "0")
            {
                this.checkBoxFailLog.Checked = false;
                Aliyun.GlobalOSS.m_bRecordFailLog = false;
            }
            else
            {
                this.checkBoxFailLog.Checked = true;
                Aliyun.GlobalOSS.m_bRecordFailLog = true;
            }

            // Shown as stored, which after a save ends with a backslash.
            this.textBoxDownPath.Text = FormMain.m_ini.GetSysDownPath();
        }

        private void buttonConnect_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes the settings in a fixed order and applies the tray, disk, log and auto-run
        /// choices at once. The early return on short keys leaves both the configuration and the
        /// live state untouched. A failed auto-run registration only shows a message, and the
        /// remaining settings are still saved.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Example: an ID of "abcd" (4 characters) stops the save with the error below, while
            // "abcde" passes.
            string strAccessKeyId = this.textBoxAccessKeyId.Text.Trim();
            string strAccessKeySecret = this.textBoxAccessKeySecret.Text.Trim();
            // Nothing is saved unless both keys have at least 5 characters after trimming.
            if (strAccessKeyId.Length < 5 || strAccessKeySecret.Length < 5)
            {
                MessageBoxEx.Show("输入的AccessKeyId或AccessKeySecret不能低于5位，请重新输入。", "星盾", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Trimmed values are written, so spaces typed around the keys are never stored.
            string strTemp = this.textBoxAccessKeyId.Text.Trim();
            FormMain.m_ini.SetSysAccessKeyId(strTemp);
            strTemp = this.textBoxAccessKeySecret.Text.Trim();
            FormMain.m_ini.SetSysAccessKeySecret(strTemp);
            if (strTemp.Length != 0)
            {
                // Keeps the secret in memory for this run, even if it is erased from configuration
                // just below.
                Aliyun.GlobalOSS.m_TempAccessKeySecret = strTemp;
            }
            if (this.checkBoxRecordPass.Checked == true)
            {
                FormMain.m_ini.SetSysRecordPass("1");
            }
            else
            {
                FormMain.m_ini.SetSysRecordPass("0");
                // If sign-in is not remembered, this overwrites the secret that was just written,
                // so it is never left in the configuration.
                FormMain.m_ini.SetSysAccessKeySecret("");
            }
            if (this.checkBoxInnerServer.Checked == true)
            {
                FormMain.m_ini.SetSysInnerServer("1");
            }
            else
            {
                FormMain.m_ini.SetSysInnerServer("0");
            }

            // Both stay empty when the box is unchecked; the removal branch uses its own copy of
            // the key name.
            string strAutoRunKey = "";
            string strAutoRunValue = "";
            if (this.checkBoxAutoRun.Checked == true)
            {
                // Adding and removing must use the same key name, or unchecking would not remove
                // the entry.
                strAutoRunKey = "hwsoss";
                // Quoting the executable path stops a folder name with spaces from splitting the
                // command line.
                strAutoRunValue = "\"" + ObrovikApi.GetCurrWorkingDir() + "OBROVIK.Yun.UI.exe\" -auto";
                if (ObrovikRegister.AddAutoRun(strAutoRunKey, strAutoRunValue) == true)
                {
                    // "1" is stored only when registration succeeds; on failure the previous
                    // stored value stays.
                    FormMain.m_ini.SetSysAutoRun("1");
                }
                else
                {
                    MessageBoxEx.Show("请注意：设置开机自动运行失败！", "星盾", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                string strKey = "hwsoss";
                ObrovikRegister.DelAutoRun(strKey);
                // "0" is stored whatever the removal returns.
                FormMain.m_ini.SetSysAutoRun("0");
            }
            

            if (this.checkBoxShowPanel2.Checked == true)
            {
                FormMain.m_ini.SetSysShowPanel("1");
                // The tray icon is changed at once, not only on the next start.
                _mainForm.notifyIcon.Visible = true;
            }
            else
            {
                FormMain.m_ini.SetSysShowPanel("0");
                _mainForm.notifyIcon.Visible = false;
            }
            if (this.checkBoShowDisk2.Checked == true)
            {
                FormMain.m_ini.SetSysShowDisk("1");
                // Install or Uninstall runs on every save, not only when the choice changes.
                Settings.Install();
            }
            else
            {
                FormMain.m_ini.SetSysShowDisk("0");
                Settings.Uninstall();
            }
            string strNum = this.textBoxMaxThread.Text;
            if (this.textBoxMaxThread.Text.Length == 0)
            {
                this.textBoxMaxThread.Text = "5";
            }
            int iNum = 0;
            try
            {
                // Empty, non-numeric or too-large text throws here and falls back to 5. Examples:
                // "25" gives 5 after the notice, "abc" gives 5 silently, "8" is kept.
                iNum = Convert.ToInt32(strNum);
                if (iNum > 20 || iNum < 1)
                {
                    MessageBoxEx.Show(this, "提醒，并发传输线程数输入错误，允许范围为：1 ~ 20\n\n系统将自动恢复成默认值5.", "星盾", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.textBoxMaxThread.Text = "5";
                }
            }
            catch
            {
                this.textBoxMaxThread.Text = "5";
            }
            // At this point the box holds either text that parsed to a value from 1 to 20, or "5",
            // and that text is what gets stored.
            FormMain.m_ini.SetSysMaxThread(this.textBoxMaxThread.Text);

            // As on loading, the log flags take effect in the global state immediately and are
            // written back as "1" or "0".
            if (this.checkBoxSuccLog.Checked == true)
            {
                Aliyun.GlobalOSS.m_bRecordSuccLog = true;
                FormMain.m_ini.SetSysRecordSuccLog("1");
            }
            else
            {
                Aliyun.GlobalOSS.m_bRecordSuccLog = false;
                FormMain.m_ini.SetSysRecordSuccLog("0");
            }
            if (this.checkBoxFailLog.Checked == true)
            {
                Aliyun.GlobalOSS.m_bRecordFailLog = true;
                FormMain.m_ini.SetSysRecordFailLog("1");
            }
            else
            {
                Aliyun.GlobalOSS.m_bRecordFailLog = false;
                FormMain.m_ini.SetSysRecordFailLog("0");
            }

            if (this.textBoxDownPath.Text.Length != 0)
            {
                // The folder is created if it is missing before its path is stored.
                if (ObrovikFile.IsDirExists(this.textBoxDownPath.Text) == false)
                {
                    ObrovikFile.CreateDirTree(this.textBoxDownPath.Text);
                }
            }
            strTemp = this.textBoxDownPath.Text;
            if (strTemp.Length != 0)
            {
                // Appends a separator unless one is there already. Example:
                // "D:\Down" becomes "D:\Down\", and "D:\Down\" stays "D:\Down\". An empty path is
                // stored empty.
                strTemp = strTemp.TrimEnd('\\') + "\\";
            }
            FormMain.m_ini.SetSysDownPath(strTemp);
            

            MessageBoxEx.Show(this, "保存完毕！", "星盾", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Closes the form once everything is saved.
            this.Close();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            int WM_KEYDOWN = 0x100;
            int WM_SYSKEYDOWN = 0x104;
            // Both key-down kinds are checked so Escape closes the dialog, even as a system key.
            // Returning false still lets normal key handling run.
            if (msg.Msg == WM_KEYDOWN | msg.Msg == WM_SYSKEYDOWN)
            {
                switch (keyData)
                {
                    case Keys.Escape:
                        this.Close();
                        break;
                }
            }
            return false;
        }

        private void FormSysSet_Paint(object sender, PaintEventArgs e)
        {
            // The form has no border style, so a 1-pixel green border is drawn by hand.
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, Color.Green,1,ButtonBorderStyle.Solid, Color.Green, 1, ButtonBorderStyle.Solid, Color.Green, 1, ButtonBorderStyle.Solid, Color.Green, 1, ButtonBorderStyle.Solid);
            // The colour bands are drawn through a separate Graphics from CreateGraphics rather
            // than e.Graphics; it is disposed at the end along with both brushes.
            Graphics g = this.CreateGraphics();

            // Example for the 520x400 client size: the title band is 520 - 199 = 321 pixels wide,
            // covering x 198 to 518 inside the right border at 519.
            Brush bTitle = new SolidBrush(Color.FromArgb(102, 204, 204));
            // The title band starts at x = 198, where the 199-pixel title picture placed at x = 1
            // ends, and is 35 pixels high to match it.
            g.FillRectangle(bTitle, 198, 1, this.Width - 199, 35);

            // With a height of 400 the footer starts at y = 400 - 31 = 369 and ends at 398, just
            // above the bottom border at 399.
            Brush bBottom = new SolidBrush(Color.FromArgb(102, 204, 204));
            // The footer strip is 30 pixels high, inside the border.
            g.FillRectangle(bBottom, 1, this.Height - 31, this.Width - 2, 30);
            bTitle.Dispose();
            bBottom.Dispose();
            g.Dispose();


        }

        private void groupBox_Paint(object sender, PaintEventArgs e)
        {
            if (this.groupBox.Visible == false)
            {
                return;
            }

            Pen p = new Pen(Color.Gray, 1);
            // Separator line at y = 120 in the group box, inset 20 pixels from each side.
            Point p1 = new Point(20, 120);
            // Coordinates are relative to the group box; at its 495-pixel width the line runs from
            // x 20 to 475, between the key checkboxes ending near y 104 and the option rows
            // starting at 141.
            Point p2 = new Point(this.groupBox.Width - 20, 120);
            Graphics g = groupBox.CreateGraphics();
            g.DrawLine(p, p1, p2);
            g.Dispose();
            p.Dispose();
        }

        /// <summary>
        /// Checks only the typed keys and the internal-network choice; the stored settings are not
        /// read or changed here.
        /// </summary>
        private void buttonTestLogin_Click(object sender, EventArgs e)
        {
            string strAccessKeyId = this.textBoxAccessKeyId.Text.Trim();
            string strAccessKeySecret = this.textBoxAccessKeySecret.Text.Trim();
            // Testing only needs non-empty keys, unlike the 5-character rule applied when saving.
            if (strAccessKeyId.Length == 0 || strAccessKeySecret.Length == 0)
            {
                MessageBoxEx.Show(this, "参数错误！", "星盾", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (checkBoxInnerServer.Checked == true)
            {
                // Cancelling here leaves the controls untouched, because they have not been
                // disabled yet.
                DialogResult dr = MessageBoxEx.Show(this, "您选择了ECS内网，如果本机不是ECS服务器，可能导致连接失败，确认继续吗？", "星盾", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dr != DialogResult.OK)
                {
                    return;
                }
            }

            this.textBoxAccessKeyId.Enabled = false;
            this.textBoxAccessKeySecret.Enabled = false;
            this.buttonTestLogin.Text = "测试中";
            this.buttonTestLogin.Enabled = false;
            // Lets the disabled controls and the "testing" caption repaint before the blocking
            // call below runs on the UI thread.
            Application.DoEvents();
            // sdk is assigned only inside the try, so a failure in Factory.GetSDK is reported
            // through the exception message like any other error.
            OBROVIK.Yun.Interfaces.ISDK sdk;
            OBROVIK.Yun.Interfaces.CYunAuthCfg cfg = new OBROVIK.Yun.Interfaces.CYunAuthCfg();
            cfg.YunType = "oss";
            cfg.AccessKeyId = strAccessKeyId;
            cfg.AccessKeySecret = strAccessKeySecret;
            // No bucket is known yet, so the endpoint is looked up for an empty bucket name.
            cfg.Endpoint = Aliyun.GlobalOSS.GetEndpointByBucket("");
            string strResult = "";
            try
            {
                sdk = Factory.GetSDK(cfg);
                // The bucket list itself is not used; only the returned text decides success.
                List<OBROVIK.Yun.Interfaces._BucketInfo> lstBucketInfo = new List<_BucketInfo>();
                strResult = sdk.ListAllBuckets(ref lstBucketInfo);
            }
            catch (Exception ex)
            {
                strResult = ex.Message;
            }
            // An empty result means the bucket listing succeeded. Any returned text or exception
            // message is shown as the error.
            if (strResult.Length == 0)
            {
                MessageBoxEx.Show(this, "恭喜，连接OSS服务器正常！", "星盾", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBoxEx.Show(this, "连接OSS服务器出错：" + strResult, "星盾", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Controls are re-enabled whatever the result, since every error was caught above.
            this.textBoxAccessKeyId.Enabled = true;
            this.textBoxAccessKeySecret.Enabled = true;
            this.buttonTestLogin.Enabled = true;
            this.buttonTestLogin.Text = "测试";
        }

        private void groupBox_Enter(object sender, EventArgs e)
        {

        }

        private void buttonSelPath_Click(object sender, EventArgs e)
        {
            string strPath = ObrovikFile.GetFolderBrowser();
            // An empty string means the folder browser was cancelled, so the current path is kept.
            if (strPath.Length == 0)
            {
                return;
            }
            this.textBoxDownPath.Text = strPath;
        }

        /// <summary>
        /// Attached to both the form and the title picture, so either surface can be used to drag
        /// the window.
        /// </summary>
        private void FormSysSet_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // The mouse capture is released first so Windows can take the press as a caption
                // drag. Without it, dragging the borderless window would not start.
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void checkBoxInnerServer_CheckedChanged(object sender, EventArgs e)
        {
            // This message only informs and never unchecks the box. It also appears when a stored
            // "1" is loaded into the box on opening.
            if (this.checkBoxInnerServer.Checked == true)
            {
                MessageBoxEx.Show(this, "您选择了ESC内网传输，该传输方式仅限于本机和OSS机器之间的内网快速传输。\n\n注意，若选择此项，外网服务器将会无法传输。", "星盾", 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Opens the public site with the configured label appended as the query string.
        /// </summary>
        private void linkLabelAliyun_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ObrovikApi.ApiOpenUrl("https://www.aliyun.com/?" + Config.strSoftLabel);
        }

        /// <summary>
        /// The help page address is built from the configured domain.
        /// </summary>
        private void linkLabelHow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ObrovikApi.ApiOpenUrl("http://" + Config.strObrovikDomain + "/help/hwsoss/1713.html");
        }

        /// <summary>
        /// Disposes the designer container, and with it the timer and tool tip, before the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, nests most of them in the group box, and wires the handlers this
        /// class relies on: Load, Paint, the timer Tick, and the drag MouseDown on both the form
        /// and the title picture. The form is borderless with a 520x400 client size, which is why
        /// it paints its own frame.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSysSet));
            this.labelStatus = new System.Windows.Forms.Label();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.checkBoxFailLog = new System.Windows.Forms.CheckBox();
            this.checkBoxSuccLog = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.checkBoxAutoRun = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.linkLabelHow = new System.Windows.Forms.LinkLabel();
            this.buttonTestLogin = new OBROVIK.Common.ButtonEx();
            this.checkBoxInnerServer = new System.Windows.Forms.CheckBox();
            this.checkBoxRecordPass = new System.Windows.Forms.CheckBox();
            this.labelAccessKeySecret = new System.Windows.Forms.Label();
            this.labelAccessKeyID = new System.Windows.Forms.Label();
            this.buttonSelPath = new OBROVIK.Common.ButtonEx();
            this.buttonSave = new OBROVIK.Common.ButtonEx();
            this.checkBoShowDisk2 = new System.Windows.Forms.CheckBox();
            this.checkBoxShowPanel2 = new System.Windows.Forms.CheckBox();
            this.checkBoxShowPanel = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxAccessKeyId = new System.Windows.Forms.TextBox();
            this.textBoxAccessKeySecret = new System.Windows.Forms.TextBox();
            this.textBoxDownPath = new System.Windows.Forms.TextBox();
            this.textBoxMaxThread = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.buttonClose = new System.Windows.Forms.Button();
            this.pictureBoxTitle = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTitle)).BeginInit();
            this.SuspendLayout();
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(294, 276);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(17, 12);
            this.labelStatus.TabIndex = 11;
            this.labelStatus.Text = "..";
            this.labelStatus.Visible = false;
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.checkBoxFailLog);
            this.groupBox.Controls.Add(this.checkBoxSuccLog);
            this.groupBox.Controls.Add(this.label8);
            this.groupBox.Controls.Add(this.checkBoxAutoRun);
            this.groupBox.Controls.Add(this.label5);
            this.groupBox.Controls.Add(this.linkLabelHow);
            this.groupBox.Controls.Add(this.buttonTestLogin);
            this.groupBox.Controls.Add(this.checkBoxInnerServer);
            this.groupBox.Controls.Add(this.checkBoxRecordPass);
            this.groupBox.Controls.Add(this.labelAccessKeySecret);
            this.groupBox.Controls.Add(this.labelAccessKeyID);
            this.groupBox.Controls.Add(this.buttonSelPath);
            this.groupBox.Controls.Add(this.buttonSave);
            this.groupBox.Controls.Add(this.checkBoShowDisk2);
            this.groupBox.Controls.Add(this.checkBoxShowPanel2);
            this.groupBox.Controls.Add(this.checkBoxShowPanel);
            this.groupBox.Controls.Add(this.label4);
            this.groupBox.Controls.Add(this.labelStatus);
            this.groupBox.Controls.Add(this.textBoxAccessKeyId);
            this.groupBox.Controls.Add(this.textBoxAccessKeySecret);
            this.groupBox.Controls.Add(this.textBoxDownPath);
            this.groupBox.Controls.Add(this.textBoxMaxThread);
            this.groupBox.Controls.Add(this.label3);
            this.groupBox.Controls.Add(this.label7);
            this.groupBox.Controls.Add(this.label6);
            this.groupBox.Controls.Add(this.label2);
            this.groupBox.Controls.Add(this.label1);
            this.groupBox.Location = new System.Drawing.Point(13, 49);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(495, 304);
            this.groupBox.TabIndex = 5;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "系统设置";
            this.groupBox.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBox_Paint);
            this.groupBox.Enter += new System.EventHandler(this.groupBox_Enter);
            // 
            // checkBoxFailLog
            // 
            this.checkBoxFailLog.AutoSize = true;
            this.checkBoxFailLog.Location = new System.Drawing.Point(264, 206);
            this.checkBoxFailLog.Name = "checkBoxFailLog";
            this.checkBoxFailLog.Size = new System.Drawing.Size(96, 16);
            this.checkBoxFailLog.TabIndex = 10;
            this.checkBoxFailLog.Text = "记录失败日志";
            this.checkBoxFailLog.UseVisualStyleBackColor = true;
            // 
            // checkBoxSuccLog
            // 
            this.checkBoxSuccLog.AutoSize = true;
            this.checkBoxSuccLog.Location = new System.Drawing.Point(140, 206);
            this.checkBoxSuccLog.Name = "checkBoxSuccLog";
            this.checkBoxSuccLog.Size = new System.Drawing.Size(96, 16);
            this.checkBoxSuccLog.TabIndex = 9;
            this.checkBoxSuccLog.Text = "记录成功日志";
            this.checkBoxSuccLog.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(398, 145);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 19;
            this.label8.Text = "个，最大20个";
            // 
            // checkBoxAutoRun
            // 
            this.checkBoxAutoRun.AutoSize = true;
            this.checkBoxAutoRun.Location = new System.Drawing.Point(140, 145);
            this.checkBoxAutoRun.Name = "checkBoxAutoRun";
            this.checkBoxAutoRun.Size = new System.Drawing.Size(15, 14);
            this.checkBoxAutoRun.TabIndex = 5;
            this.checkBoxAutoRun.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Enabled = false;
            this.label5.Location = new System.Drawing.Point(327, 117);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(173, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "方便在“我的电脑”中打开软件";
            this.label5.Visible = false;
            // 
            // linkLabelHow
            // 
            this.linkLabelHow.AutoSize = true;
            this.linkLabelHow.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelHow.Location = new System.Drawing.Point(409, 32);
            this.linkLabelHow.Name = "linkLabelHow";
            this.linkLabelHow.Size = new System.Drawing.Size(53, 12);
            this.linkLabelHow.TabIndex = 16;
            this.linkLabelHow.TabStop = true;
            this.linkLabelHow.Text = "填写方法";
            this.linkLabelHow.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelHow_LinkClicked);
            // 
            // buttonTestLogin
            // 
            this.buttonTestLogin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.buttonTestLogin.DefaultScheme = true;
            this.buttonTestLogin.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonTestLogin.Hint = "";
            this.buttonTestLogin.Location = new System.Drawing.Point(411, 57);
            this.buttonTestLogin.Name = "buttonTestLogin";
            this.buttonTestLogin.Scheme = OBROVIK.Common.ButtonEx.Schemes.Blue;
            this.buttonTestLogin.Size = new System.Drawing.Size(50, 23);
            this.buttonTestLogin.TabIndex = 4;
            this.buttonTestLogin.Text = "测试";
            this.buttonTestLogin.Click += new System.EventHandler(this.buttonTestLogin_Click);
            // 
            // checkBoxInnerServer
            // 
            this.checkBoxInnerServer.AutoSize = true;
            this.checkBoxInnerServer.Location = new System.Drawing.Point(274, 88);
            this.checkBoxInnerServer.Name = "checkBoxInnerServer";
            this.checkBoxInnerServer.Size = new System.Drawing.Size(90, 16);
            this.checkBoxInnerServer.TabIndex = 3;
            this.checkBoxInnerServer.Text = "ECS内网传输";
            this.checkBoxInnerServer.UseVisualStyleBackColor = true;
            this.checkBoxInnerServer.CheckedChanged += new System.EventHandler(this.checkBoxInnerServer_CheckedChanged);
            // 
            // checkBoxRecordPass
            // 
            this.checkBoxRecordPass.AutoSize = true;
            this.checkBoxRecordPass.Location = new System.Drawing.Point(140, 88);
            this.checkBoxRecordPass.Name = "checkBoxRecordPass";
            this.checkBoxRecordPass.Size = new System.Drawing.Size(96, 16);
            this.checkBoxRecordPass.TabIndex = 2;
            this.checkBoxRecordPass.Text = "下次自动登录";
            this.checkBoxRecordPass.UseVisualStyleBackColor = true;
            // 
            // labelAccessKeySecret
            // 
            this.labelAccessKeySecret.AutoSize = true;
            this.labelAccessKeySecret.Location = new System.Drawing.Point(18, 61);
            this.labelAccessKeySecret.Name = "labelAccessKeySecret";
            this.labelAccessKeySecret.Size = new System.Drawing.Size(119, 12);
            this.labelAccessKeySecret.TabIndex = 15;
            this.labelAccessKeySecret.Text = "Access Key Secret：";
            // 
            // labelAccessKeyID
            // 
            this.labelAccessKeyID.AutoSize = true;
            this.labelAccessKeyID.Location = new System.Drawing.Point(18, 32);
            this.labelAccessKeyID.Name = "labelAccessKeyID";
            this.labelAccessKeyID.Size = new System.Drawing.Size(95, 12);
            this.labelAccessKeyID.TabIndex = 14;
            this.labelAccessKeyID.Text = "Access Key ID：";
            // 
            // buttonSelPath
            // 
            this.buttonSelPath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.buttonSelPath.DefaultScheme = true;
            this.buttonSelPath.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonSelPath.Hint = "";
            this.buttonSelPath.Location = new System.Drawing.Point(411, 233);
            this.buttonSelPath.Name = "buttonSelPath";
            this.buttonSelPath.Scheme = OBROVIK.Common.ButtonEx.Schemes.Blue;
            this.buttonSelPath.Size = new System.Drawing.Size(50, 23);
            this.buttonSelPath.TabIndex = 12;
            this.buttonSelPath.Text = "浏览";
            this.buttonSelPath.Click += new System.EventHandler(this.buttonSelPath_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(212)))), ((int)(((byte)(208)))), ((int)(((byte)(200)))));
            this.buttonSave.DefaultScheme = true;
            this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.None;
            this.buttonSave.Hint = "";
            this.buttonSave.Location = new System.Drawing.Point(201, 270);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Scheme = OBROVIK.Common.ButtonEx.Schemes.Blue;
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 13;
            this.buttonSave.Text = "保存";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // checkBoShowDisk2
            // 
            this.checkBoShowDisk2.AutoSize = true;
            this.checkBoShowDisk2.Location = new System.Drawing.Point(347, 176);
            this.checkBoShowDisk2.Name = "checkBoShowDisk2";
            this.checkBoShowDisk2.Size = new System.Drawing.Size(15, 14);
            this.checkBoShowDisk2.TabIndex = 8;
            this.checkBoShowDisk2.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowPanel2
            // 
            this.checkBoxShowPanel2.AutoSize = true;
            this.checkBoxShowPanel2.Location = new System.Drawing.Point(140, 175);
            this.checkBoxShowPanel2.Name = "checkBoxShowPanel2";
            this.checkBoxShowPanel2.Size = new System.Drawing.Size(15, 14);
            this.checkBoxShowPanel2.TabIndex = 7;
            this.checkBoxShowPanel2.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowPanel
            // 
            this.checkBoxShowPanel.AutoSize = true;
            this.checkBoxShowPanel.Location = new System.Drawing.Point(140, 176);
            this.checkBoxShowPanel.Name = "checkBoxShowPanel";
            this.checkBoxShowPanel.Size = new System.Drawing.Size(15, 14);
            this.checkBoxShowPanel.TabIndex = 5;
            this.checkBoxShowPanel.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 238);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "默认下载存放目录：";
            // 
            // textBoxAccessKeyId
            // 
            this.textBoxAccessKeyId.Location = new System.Drawing.Point(140, 29);
            this.textBoxAccessKeyId.Name = "textBoxAccessKeyId";
            this.textBoxAccessKeyId.Size = new System.Drawing.Size(251, 21);
            this.textBoxAccessKeyId.TabIndex = 0;
            // 
            // textBoxAccessKeySecret
            // 
            this.textBoxAccessKeySecret.Location = new System.Drawing.Point(140, 58);
            this.textBoxAccessKeySecret.Name = "textBoxAccessKeySecret";
            this.textBoxAccessKeySecret.PasswordChar = '*';
            this.textBoxAccessKeySecret.Size = new System.Drawing.Size(251, 21);
            this.textBoxAccessKeySecret.TabIndex = 1;
            // 
            // textBoxDownPath
            // 
            this.textBoxDownPath.Location = new System.Drawing.Point(140, 235);
            this.textBoxDownPath.Name = "textBoxDownPath";
            this.textBoxDownPath.Size = new System.Drawing.Size(251, 21);
            this.textBoxDownPath.TabIndex = 11;
            // 
            // textBoxMaxThread
            // 
            this.textBoxMaxThread.Location = new System.Drawing.Point(347, 141);
            this.textBoxMaxThread.Name = "textBoxMaxThread";
            this.textBoxMaxThread.Size = new System.Drawing.Size(44, 21);
            this.textBoxMaxThread.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(235, 176);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "映射虚拟磁盘：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(18, 145);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(89, 12);
            this.label7.TabIndex = 1;
            this.label7.Text = "开机自动运行：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(18, 206);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 12);
            this.label6.TabIndex = 1;
            this.label6.Text = "日志记录方式：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 176);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "显示托盘图标：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(235, 145);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "最大并发传输：";
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // buttonClose
            // 
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClose.ForeColor = System.Drawing.Color.Gray;
            this.buttonClose.Image = ((System.Drawing.Image)(resources.GetObject("buttonClose.Image")));
            this.buttonClose.Location = new System.Drawing.Point(491, 6);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(22, 21);
            this.buttonClose.TabIndex = 20;
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // pictureBoxTitle
            // 
            this.pictureBoxTitle.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxTitle.Image")));
            this.pictureBoxTitle.Location = new System.Drawing.Point(-1, 0);
            this.pictureBoxTitle.Name = "pictureBoxTitle";
            this.pictureBoxTitle.Size = new System.Drawing.Size(200, 33);
            this.pictureBoxTitle.TabIndex = 21;
            this.pictureBoxTitle.TabStop = false;
            this.pictureBoxTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormSysSet_MouseDown);
            // 
            // FormSysSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 400);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.pictureBoxTitle);
            this.Controls.Add(this.groupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormSysSet";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "系统设置 - 星盾·云备份（阿里云版）";
            this.Load += new System.EventHandler(this.FormSysSet_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormSysSet_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormSysSet_MouseDown);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTitle)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
