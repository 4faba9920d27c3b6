/*
 * Supplies icons at 16x16 or 32x32. GetIconByFileType ignores the path and returns a new blank
 * bitmap of that size. ConvertToIcon scales the given image to that size, or uses the blank bitmap
 * when the image is null, and wraps the result as an Icon.
 */
using System.Drawing;

namespace OBROVIK.Common
{
    /// <summary>
    /// 列表和托盘使用的图标；文件类型图标为空白占位图
    /// </summary>
    public class ObrovikIcon
    {
        static Size GetIconSize(bool bLarge)
        {
            return bLarge ? new Size(32, 32) : new Size(16, 16);
        }

        public Image GetIconByFileType(string strPath, bool bLarge)
        {
            Size size = GetIconSize(bLarge);
            return new Bitmap(size.Width, size.Height);
        }

        public Icon ConvertToIcon(Image image, bool bLarge)
        {
            Bitmap bmp = image == null ? (Bitmap)GetIconByFileType("", bLarge) : new Bitmap(image, GetIconSize(bLarge));
            return Icon.FromHandle(bmp.GetHicon());
        }
    }
}
