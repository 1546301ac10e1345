// Stand-in for DevExpress (DevExpress.Utils), written on System.Windows.Forms / System.Drawing.
// Only the members that the project's forms use; look-only settings are plain properties.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum FormatType { None, Numeric, DateTime, Custom }

    /// <summary>A format string and its kind (DisplayFormat / EditFormat).</summary>
    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; } = FormatType.None;

        internal bool IsSet => FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString);

        /// <summary>Formats a value; values that cannot take the format keep their own text.</summary>
        internal string Format(object value)
        {
            if (value == null || value is DBNull) return "";
            if (IsSet)
            {
                try
                {
                    if (FormatString.Contains("{0")) return string.Format(FormatString, value);
                    IFormattable f = value as IFormattable;
                    if (f != null) return f.ToString(FormatString, null);
                }
                catch (FormatException) { }
            }
            return value.ToString();
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    /// <summary>Colours and font of a piece of a control.</summary>
    public class AppearanceObject
    {
        private Color m_backColor = Color.Empty;
        private Color m_foreColor = Color.Empty;
        private Font m_font;

        internal event EventHandler Changed;

        public Color BackColor { get { return m_backColor; } set { m_backColor = value; OnChanged(); } }
        public Color ForeColor { get { return m_foreColor; } set { m_foreColor = value; OnChanged(); } }
        public Font Font { get { return m_font; } set { m_font = value; OnChanged(); } }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        private void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }
    }
}
