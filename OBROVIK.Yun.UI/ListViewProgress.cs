using System.Drawing;
using System.Windows.Forms;

namespace OBROVIK.Yun.UI
{
    /// <summary>
    /// 自绘的ListView：ProgressColumIndex列的数字（0-100）画成进度条和百分比，其余照常显示
    /// </summary>
    public class ListViewProgress : ListViewNF
    {
        public int ProgressColumIndex { get; set; } = -1;
        public Color ProgressColor { get; set; } = Color.Red;
        public Color ProgressTextColor { get; set; } = Color.Black;

        public ListViewProgress()
        {
            OwnerDraw = true;
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            e.DrawDefault = View != View.Details;
            base.OnDrawItem(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            int iPercent;
            if (e.ColumnIndex != ProgressColumIndex || !int.TryParse(e.SubItem.Text, out iPercent))
            {
                e.DrawDefault = true;
                base.OnDrawSubItem(e);
                return;
            }
            iPercent = System.Math.Max(0, System.Math.Min(100, iPercent));
            e.DrawBackground();
            Rectangle rect = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, (e.Bounds.Width - 4) * iPercent / 100, e.Bounds.Height - 4);
            using (SolidBrush brush = new SolidBrush(ProgressColor))
            {
                e.Graphics.FillRectangle(brush, rect);
            }
            TextRenderer.DrawText(e.Graphics, iPercent + "%", Font, e.Bounds, ProgressTextColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            base.OnDrawSubItem(e);
        }
    }
}
