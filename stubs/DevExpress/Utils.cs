// Stand-in for DevExpress.Utils and DevExpress.Data (appearances, formats, shared enums): the members the parts call.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    public enum EditorShowMode
    {
        Default,
        MouseDown,
        MouseUp,
        Click,
        MouseDownFocused
    }

    public enum FormatType
    {
        None,
        Numeric,
        DateTime,
        Custom
    }

    public enum Trimming
    {
        Default,
        None,
        Character,
        Word,
        EllipsisCharacter,
        EllipsisWord,
        EllipsisPath
    }

    /// <summary>
    /// A format string and the kind of value it formats.
    /// </summary>
    public class FormatInfo
    {
        public string FormatString { get; set; }

        public FormatType FormatType { get; set; }

        public string Format(object value)
        {
            if (value == null)
                return string.Empty;
            return FormatType == FormatType.None || string.IsNullOrEmpty(FormatString)
                ? Convert.ToString(value)
                : string.Format("{0:" + FormatString + "}", value);
        }
    }

    public class TextOptions
    {
        public Trimming Trimming { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }

        public bool UseForeColor { get; set; }

        public bool UseFont { get; set; }

        public bool UseTextOptions { get; set; }

        public bool UseBorderColor { get; set; }
    }

    /// <summary>
    /// Colours and font of a part of a control; the control applies them when they change.
    /// </summary>
    public class AppearanceObject
    {
        private Color backColor = Color.Empty;
        private Color foreColor = Color.Empty;
        private Font font;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions();
            BackColor2 = Color.Empty;
        }

        public event EventHandler Changed;

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; OnChanged(); }
        }

        public Color BackColor2 { get; set; }

        public Color BorderColor { get; set; }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; OnChanged(); }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; OnChanged(); }
        }

        public AppearanceOptions Options { get; private set; }

        public TextOptions TextOptions { get; private set; }

        public AppearanceObject Clone()
        {
            return new AppearanceObject { backColor = backColor, foreColor = foreColor, font = font, BackColor2 = BackColor2 };
        }

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }
}

namespace DevExpress.Data
{
    public enum UnboundColumnType
    {
        Bound,
        Integer,
        Decimal,
        DateTime,
        String,
        Boolean,
        Object
    }

    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }
}
