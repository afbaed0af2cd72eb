/*
 * Holds one picked color with its time and screen point, and builds display strings from those
 * values each time they are read.
 */
using System;
using System.Drawing;

namespace SaaS.OfficialWebSite.ColorPicker
{
    /// <summary>一条取色记录。</summary>
    internal sealed class ColorPickRecord
    {
        /// <summary>取色时间。</summary>
        public DateTime PickedAt { get; set; }

        /// <summary>屏幕坐标。</summary>
        public Point ScreenPoint { get; set; }

        /// <summary>取到的颜色。</summary>
        public Color Color { get; set; }

        /// <summary>时间文本。</summary>
        public string TimeText
        {
            // Same pattern as the history file, but it uses the current culture, so this text is
            // for display rather than for saving.
            get { return PickedAt.ToString("yyyy-MM-dd HH:mm:ss"); }
        }

        /// <summary>坐标文本。</summary>
        public string CoordinateText
        {
            get { return string.Format("X: {0}, Y: {1}", ScreenPoint.X, ScreenPoint.Y); }
        }

        /// <summary>RGB 文本。</summary>
        public string RgbText
        {
            get { return ColorFormats.ToRgb(Color); }
        }

        /// <summary>HEX 文本。</summary>
        public string HexText
        {
            // ColorHistory writes this text as the fourth field and reads it back with
            // ColorTranslator.FromHtml.
            get { return ColorFormats.ToCssHex(Color); }
        }

        /// <summary>HSL 文本。</summary>
        public string HslText
        {
            get { return ColorFormats.ToHsl(Color); }
        }
    }
}
