/*
 * Stand-in for DevExpress WinForms (not served here): appearance, look-and-feel, skin and text
 * helpers that the UI calls. Skins are not drawn; colors and fonts are those of Windows Forms.
 */
using System.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum FormatType { None, Numeric, DateTime, Custom }

    public enum HorzAlignment { Default, Near, Center, Far }

    public class FormatInfo
    {
        public string FormatString { get; set; }
        public FormatType FormatType { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class AppearanceObject
    {
        public Color BackColor { get; set; } = SystemColors.Window;
        public Font Font { get; set; }
        public Color ForeColor { get; set; } = SystemColors.WindowText;
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        public void DrawBackground(GraphicsCache cache, Rectangle bounds)
        {
            using (var brush = new SolidBrush(this.BackColor))
            {
                cache.Graphics.FillRectangle(brush, bounds);
            }
        }
    }

    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics)
        {
            this.Graphics = graphics;
        }

        public Graphics Graphics { get; }
    }
}

namespace DevExpress.Utils.Text
{
    public static class TextUtils
    {
        public static void DrawString(Graphics g, string text, Font font, Color foreColor, Rectangle bounds)
        {
            using (var brush = new SolidBrush(foreColor))
            {
                g.DrawString(text, font, brush, bounds);
            }
        }

        public static Size GetStringSize(Graphics g, string text, Font font, StringFormat format, int maxWidth)
        {
            return Size.Ceiling(g.MeasureString(text, font, maxWidth, format));
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        public bool UseDefaultLookAndFeel { get; set; } = true;

        /// <summary>
        /// The skin name is ignored, so the look stays that of Windows Forms. In DevExpress this
        /// applies the named skin.
        /// </summary>
        public void SetSkinStyle(string skinName)
        {
        }
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        /// <summary>
        /// This is empty here, as is BonusSkins.Register. DevExpress would skin form title bars and
        /// register its bonus skins.
        /// </summary>
        public static void EnableFormSkins()
        {
        }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static void Register()
        {
        }
    }
}
