/*
 * Shows a borderless about dialog that puts the configured version into its label at load, lets
 * the user drag the window from any point, and opens related web pages from its links and banner
 * label. Dragging works by releasing mouse capture and sending a non-client left-button-down on
 * the caption, so Windows moves the form as if its title bar were held. Enter or Escape closes it.
 */
using OBROVIK.Common;
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace OBROVIK.Yun.UI
{
    public partial class FormAboutUs : Form
    {
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam,
            int lParam);
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Paired with HT_CAPTION, this message makes Windows treat the press as one on the title
        /// bar.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        public FormAboutUs()
        {
            InitializeComponent();
        }

        private void FormAboutUs_Load(object sender, EventArgs e)
        {
            // With no border this is the client size, 3 pixels smaller each way than the
            // designer's 470 by 319.
            this.Width = 467;
            this.Height = 316;
            labelSoftVersion.Text = "版本号：V" + Config.strVersion;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormAboutUs_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Capture is released first so the window can start the caption drag.
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    
        private void linkLabelSoft_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Each link builds an http URL from the configured domain and a path, with the soft
            // label as the query string.
            ObrovikApi.ApiOpenUrl("http://" + Config.strObrovikDomain + "/soft/?" + Config.strSoftLabel);
        }

        private void linkLabelService_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ObrovikApi.ApiOpenUrl("http://" + Config.strObrovikDomain + "/Special/Service/?" + Config.strSoftLabel);
        }

        private void linkLabelDaiwei_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ObrovikApi.ApiOpenUrl("http://" + Config.strObrovikDomain + "/security/?" + Config.strSoftLabel);
        }

        private void linkLabelHost_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ObrovikApi.ApiOpenUrl("http://" + Config.strObrovikDomain + "/soft/hostmaster/?" + Config.strSoftLabel);
        }

        private void labelAdv_Click(object sender, EventArgs e)
        {
            ObrovikApi.ApiOpenUrl("http://" + Config.strObrovikDomain + "/?" + Config.strSoftLabel);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return || keyData == Keys.Escape)
            {
                this.Close();
                // True marks the key as handled.
                return true;
            }
            return false;
        }
    }
}
