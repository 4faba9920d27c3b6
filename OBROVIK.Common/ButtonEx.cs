/*
 * A WinForms button that can carry a hint text and shows it as its tooltip. The ToolTip object is
 * created the first time a non-empty hint is set, and is reused after that. Scheme and
 * DefaultScheme are only stored by this class.
 */
using System.Windows.Forms;

namespace OBROVIK.Common
{
    /// <summary>
    /// 带配色方案和提示文字的按钮，Hint不为空时作为按钮的ToolTip
    /// </summary>
    public class ButtonEx : Button
    {
        public enum Schemes
        {
            Blue
        }

        private string m_Hint = "";
        private ToolTip m_ToolTip = null;

        public ButtonEx()
        {
            // 设计器会给按钮设置透明的背景色
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public Schemes Scheme { get; set; }

        public bool DefaultScheme { get; set; }

        public string Hint
        {
            get
            {
                return m_Hint;
            }
            set
            {
                // Null is stored as an empty string, so the getter never returns null.
                m_Hint = value ?? "";
                if (m_ToolTip == null && m_Hint.Length != 0)
                {
                    m_ToolTip = new ToolTip();
                }
                if (m_ToolTip != null)
                {
                    // Passing null removes the tooltip text when the hint goes back to empty, but
                    // the ToolTip instance stays.
                    m_ToolTip.SetToolTip(this, m_Hint.Length != 0 ? m_Hint : null);
                }
            }
        }
    }
}
