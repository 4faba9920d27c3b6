using System.Windows.Forms;

namespace OBROVIK.Yun.UI
{
    /// <summary>
    /// 双缓冲的ListView，刷新时不闪烁
    /// </summary>
    public class ListViewNF : ListView
    {
        public ListViewNF()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }
    }
}
