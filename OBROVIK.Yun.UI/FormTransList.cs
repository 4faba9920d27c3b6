/*
 * Hosts four child forms as switchable pages inside BodyPanel: in-progress transfers, waiting
 * transfers, finished logs and failed logs. The constructor embeds all four as borderless,
 * non-top-level controls and shows only the in-progress page. Each header button hides the other
 * three pages, shows its own, bolds its own button and writes a summary into the main form's
 * labelStatus. The date picker, key box and search button are shown only on the two log pages. A
 * search, triggered by the button, Enter in the key box, a date change, or a new-log flag polled
 * by timerCycle, works by enabling the finished-log form's timerLog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OBROVIK.Common;
using OBROVIK.Yun.Interfaces;
using System.Drawing;

namespace OBROVIK.Yun.UI
{
    public partial class FormTransList : Form
    {
        /// <summary>
        /// These child pages are built in the constructor, and each one receives both the main form
        /// and this form.
        /// </summary>
        public FormTransing m_FormTransing;
        public FormLogFinished m_FormLogFinished;
        public FormLogError m_FormLogError;
        public FormTranswait m_FormTranswait;
        private FormMain _mainForm;

        /// <summary>
        /// Cleared on every refresh together with both log list views.
        /// </summary>
        public List<string> m_listLog = new List<string>();
        public FormTransList(FormMain mainForm)
        {
            InitializeComponent();

            // The pages must exist before Load runs, because Load switches on timers that they
            // own.
            m_FormTransing = new FormTransing(mainForm, this);
            m_FormLogFinished = new FormLogFinished(mainForm, this);
            m_FormLogError = new FormLogError(mainForm, this);
            m_FormTranswait = new FormTranswait(mainForm, this);

            _mainForm = mainForm;
            dateTimePicker.CustomFormat = "yyyy-MM-dd";

            BodyPanel.Dock = DockStyle.Fill;

            m_FormTransing.FormBorderStyle = FormBorderStyle.None;
            m_FormTransing.Dock = DockStyle.Fill;
            // A Form can be added to another control's Controls collection only when TopLevel is
            // false; WinForms throws otherwise.
            m_FormTransing.TopLevel = false;
            // Clearing first leaves BodyPanel holding only the four pages that are added below.
            BodyPanel.Controls.Clear();
            BodyPanel.Controls.Add(m_FormTransing);
            // The in-progress page starts visible, and the other three are added hidden.
            m_FormTransing.Show();

            m_FormTranswait.FormBorderStyle = FormBorderStyle.None;
            m_FormTranswait.Dock = DockStyle.Fill;
            m_FormTranswait.TopLevel = false;
            BodyPanel.Controls.Add(m_FormTranswait);
            m_FormTranswait.Hide();


            m_FormLogFinished.FormBorderStyle = FormBorderStyle.None;
            m_FormLogFinished.Dock = DockStyle.Fill;
            m_FormLogFinished.TopLevel = false;
            BodyPanel.Controls.Add(m_FormLogFinished);
            m_FormLogFinished.Hide();

            m_FormLogError.FormBorderStyle = FormBorderStyle.None;
            m_FormLogError.Dock = DockStyle.Fill;
            m_FormLogError.TopLevel = false;
            BodyPanel.Controls.Add(m_FormLogError);
            m_FormLogError.Hide();

            // The search controls start hidden to match the initial in-progress page.
            buttonRefresh.Visible = false;
            textBoxKey.Visible = false;
            dateTimePicker.Visible = false;
        }

        private void FormTransList_Load(object sender, EventArgs e)
        {
            timerCycle.Enabled = true;
            // This starts the same log timer that SearchLog enables.
            m_FormLogFinished.timerLog.Enabled = true;



            toolTip.SetToolTip(buttonTransing, "正在传输的文件列表。");
            toolTip.SetToolTip(buttonTransWait, "等待传输的文件列表。");                
            toolTip.SetToolTip(buttonSucced, "查看已经传输完成的文件日志。");
            toolTip.SetToolTip(buttonFailed, "查看已经传输失败的文件日志。");
            toolTip.SetToolTip(dateTimePicker, "选择需要查看的日志日期。");
            toolTip.SetToolTip(textBoxKey,"输入需要检索的关键词。");
            toolTip.SetToolTip(buttonRefresh, "开始检索。");

            m_FormTranswait.timer.Enabled = true;

            Font f1;
            // The bold font marks the in-progress button as the selected page at startup.
            f1 = new Font(buttonTransing.Font.Name, buttonTransing.Font.Size, FontStyle.Bold);
            buttonTransing.Font = f1;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter is taken over only while the key box has focus. There it runs the search and
            // returns true, so the key is not handled any further.
            if (textBoxKey.Focused)          //判断是否处于关键词输入框中
            {
                if (keyData == Keys.Return)
                {
                    buttonRefresh_Click(this, EventArgs.Empty);
                    return true;
                }
            }           

            return false;
        }

        private void BodyPanel_Paint(object sender, PaintEventArgs e)
        {

        }

        private void buttonTransing_Click(object sender, EventArgs e)
        {
            ShowTransingSheet();
        }
        public void ShowTransingSheet()
        {
            m_FormLogFinished.Hide();
            m_FormLogError.Hide();
            m_FormTranswait.Hide();
            m_FormTransing.Show();

            // The selected button gets bold and the other three get regular, all built from
            // buttonTransing's face and size.
            Font f1;
            f1 = new Font(buttonTransing.Font.Name, buttonTransing.Font.Size, FontStyle.Bold);
            buttonTransing.Font = f1;
            Font f2;
            f2 = new Font(buttonTransing.Font.Name, buttonTransing.Font.Size, FontStyle.Regular);
            buttonTransWait.Font = f2;            
            buttonSucced.Font = f2;
            buttonFailed.Font = f2;
            // DoEvents lets the page switch repaint before the task count is read and formatted.
            Application.DoEvents();


            Int64 iTasking = m_FormTransing.GetTransTaskingCount();
            string strCount = "";
            // Splits the count into units of ten thousand. For example, 123456 gives 123456 /
            // 10000 = 12 and 123456 % 10000 = 3456, which prints "12万3456个". A count of 500 prints
            // "500个", and 10000 prints "1万0个".
            if (iTasking >= 10000)
            {
                Int64 iTenThousands = iTasking / 10000;
                strCount = iTenThousands.ToString() + "万";
            }
            strCount = strCount + (iTasking % 10000).ToString() + "个";

            string status = "传输中的文件列表：" + strCount;

            _mainForm.labelStatus.Text = status;

            Application.DoEvents();

            buttonRefresh.Visible = false;
            textBoxKey.Visible = false;
            dateTimePicker.Visible = false;
        }

        private void buttonSucced_Click(object sender, EventArgs e)
        {
            Font f2;
            f2 = new Font(buttonTransing.Font.Name, buttonTransing.Font.Size, FontStyle.Bold);
            buttonSucced.Font = f2;
            Font f1;
            f1 = new Font(buttonTransing.Font.Name, buttonTransing.Font.Size, FontStyle.Regular);
            buttonTransing.Font = f1;
            buttonTransWait.Font = f1;
            buttonFailed.Font = f1;
            string strStatus;
            // The totals come from counters kept on the main form.
            strStatus = "当天日志总数：" + _mainForm.m_iTotalLog.ToString() + "，显示已完成的前：" + _mainForm.m_iSuccLog.ToString() + " 条。";
            _mainForm.labelStatus.Text = strStatus;
            Application.DoEvents();


            m_FormTransing.Hide();
            m_FormLogError.Hide();
            m_FormTranswait.Hide();
            m_FormLogFinished.Show();
            // Only the two log pages show the date, key and search controls.
            buttonRefresh.Visible = true;
            textBoxKey.Visible = true;
            dateTimePicker.Visible = true;
        }

        private void buttonFailed_Click(object sender, EventArgs e)
        {
            Font f2;
            f2 = new Font(buttonTransing.Font.Name, buttonTransing.Font.Size, FontStyle.Bold);
            buttonFailed.Font = f2;
            Font f1;
            f1 = new Font(buttonTransing.Font.Name, buttonTransing.Font.Size, FontStyle.Regular);
            buttonTransWait.Font = f1;
            buttonSucced.Font = f1;

            buttonTransing.Font = f1;
            string strStatus;
            // Same pattern as the finished page, but it shows the main form's failed-log counter.
            strStatus = "当天日志总数：" + _mainForm.m_iTotalLog.ToString() + "，显示已失败的前：" + _mainForm.m_iFailLog.ToString() + " 条。";
            _mainForm.labelStatus.Text = strStatus;
            Application.DoEvents();

            m_FormTransing.Hide();
            m_FormLogFinished.Hide();
            m_FormTranswait.Hide();
            m_FormLogError.Show();
            buttonRefresh.Visible = true;
            textBoxKey.Visible = true;
            dateTimePicker.Visible = true;            
        }

        private void timerCycle_Tick(object sender, EventArgs e)//定时器
        {
            // The flag is cleared before searching, so each raised flag causes at most one search
            // per one-second tick.
            if (ObrovikLog.m_bAddNew == true)
            {
                ObrovikLog.m_bAddNew = false;
                SearchLog();
            }
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            // A refresh resets m_iLastShowAll and clears both log views and m_listLog before
            // searching again.
            m_iLastShowAll = 0;
            m_FormLogFinished.listViewLog.Items.Clear();
            m_FormLogError.listViewLog.Items.Clear();
            m_listLog.Clear();
            // The button is disabled only for the duration of the SearchLog call. That call just
            // enables a timer, so the button comes back at once.
            buttonRefresh.Enabled = false;
            SearchLog();
            buttonRefresh.Enabled = true;
        }

        public int m_iLastShowAll = 0;

        private void SearchLog()
        {
            // A search only switches on the finished-log form's timer. Repeat calls while the
            // timer is already on change nothing.
            m_FormLogFinished.timerLog.Enabled = true;
        }

        private void HeadPanel_Paint(object sender, PaintEventArgs e)
        {

        }

        private void StatusPanel_Paint(object sender, PaintEventArgs e)
        {

        }

        private void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            // Changing the date runs a full refresh, which clears the existing log lists.
            buttonRefresh_Click(sender,e);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {           
            _mainForm.ShowFilelistForm();
        }

        private void FormTransList_Resize(object sender, EventArgs e)
        {
            // Keeps the close button 27 pixels from the form's outer width as the form resizes.
            buttonClose.Left = this.Width - 27;
        }

        private void buttonTransWait_Click(object sender, EventArgs e)
        {
            // Forwards to the waiting-page handler that the designer wires to the button's Click
            // event.
            buttonTransWait_Click_1(sender, e);
        }

        private void buttonTransWait_Click_1(object sender, EventArgs e)
        {
            Font f2;
            f2 = new Font(buttonTransing.Font.Name, buttonTransing.Font.Size, FontStyle.Bold);
            buttonTransWait.Font = f2;
            Font f1;
            f1 = new Font(buttonTransing.Font.Name, buttonTransing.Font.Size,FontStyle.Regular);
            buttonTransing.Font = f1;
            buttonSucced.Font = f1;
            buttonFailed.Font = f1;

            m_FormLogFinished.Hide();
            m_FormLogError.Hide();
            m_FormTransing.Hide();
            m_FormTranswait.Show();

            string strStatus;
            // The waiting count is read straight from the item count of the waiting page's list
            // view.
            strStatus = "等待传输的文件列表：" + m_FormTranswait.listViewObject.Items.Count.ToString() + " 条";
            _mainForm.labelStatus.Text = strStatus;
            Application.DoEvents();
            buttonRefresh.Visible = false;
            textBoxKey.Visible = false;
            dateTimePicker.Visible = false;
        }

    }
}
