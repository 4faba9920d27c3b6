/*
 * Measures the size a string takes when drawn in a given font inside a given layout box, using
 * GDI+ character-range measurement on a caller-supplied Graphics. The single static method sets up
 * a StringFormat with one range covering the whole text, measures it, rounds the bounds to whole
 * pixels and disposes the temporary objects; the class cannot be instantiated.
 */
using System.Drawing;
using System.Drawing.Text;


namespace OBROVIK.Common
{
    /// <summary>
    /// TextUtil 用于测量文本按照指定字体显示时所占的大小
    /// </summary>
    public class TextUtil
    {
        /// <summary>
        /// 测试文本内容按照指定的字体的宽度，返回文本的长宽，通过 Size 类型返回
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <param name="size"></param>
        /// <returns></returns>
        public static Size GetTextSize(Graphics graphics, string text, Font font, Size size)
        {
            // 参数检查：
            if (text.Length == 0) { return Size.Empty; }

            StringFormat format = new StringFormat();
            // FitBlackBox lets glyph parts overhang the layout rectangle instead of being clipped
            // to it.
            format.FormatFlags = StringFormatFlags.FitBlackBox;

            // The size argument bounds the layout, so text wider than size.Width wraps and the
            // measured height grows.
            RectangleF rect = new RectangleF(0, 0, size.Width, size.Height);
            CharacterRange[] ranges = { new CharacterRange(0, text.Length) };
            format.SetMeasurableCharacterRanges(ranges);

            // One region comes back per range; with a single range, regions[0] bounds the full
            // text.
            Region[] regions = graphics.MeasureCharacterRanges(text, font, rect, format);
            System.Drawing.RectangleF measureRect = regions[0].GetBounds(graphics);
            regions[0].Dispose();
            format.Dispose();

            // Each coordinate is rounded to the nearest integer, so a 40.6 by 12.4 measurement
            // becomes 41 by 12.
            Rectangle bounds = Rectangle.Round(measureRect);

            return (new Size(bounds.Width, bounds.Height));
        }

        /// <summary>
        /// The private constructor keeps callers to the static method.
        /// </summary>
        private TextUtil() { }

    }
}
