// Stand-in for DevExpress (DevExpress.Utils), which no registry here serves: the members the Dashboard add-in calls.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    /// <summary>Colours and text options of an element; Empty colours mean "use the control's default".</summary>
    public class AppearanceObject
    {
        private readonly AppearanceOptions _options = new AppearanceOptions();
        private readonly TextOptions _textOptions = new TextOptions();
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public AppearanceOptions Options { get { return _options; } }
        public TextOptions TextOptions { get { return _textOptions; } }
    }

    public class AppearanceOptions
    {
        public bool UseTextOptions { get; set; }
    }

    public class FormatInfo
    {
        [DevExpress.Utils.Serializing.XtraSerializableProperty]
        public FormatType FormatType { get; set; }
        [DevExpress.Utils.Serializing.XtraSerializableProperty]
        public string FormatString { get; set; }

        /// <summary>The value as text: formatted with FormatString when FormatType says so, else its plain text.</summary>
        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return "";
            IFormattable formattable = value as IFormattable;
            if (formattable != null && FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString))
            {
                bool numeric = value is decimal || value is double || value is float || value is int || value is long || value is short || value is byte;
                if ((FormatType == FormatType.Numeric && numeric) || (FormatType == FormatType.DateTime && value is DateTime))
                    return formattable.ToString(FormatString, null);
                if (FormatType == FormatType.Custom)
                    return string.Format("{0:" + FormatString + "}", value);
            }
            if (value is decimal || value is double || value is float) return ((IFormattable)value).ToString("#,0.##", null);
            return value.ToString();
        }
    }

    public enum FormatType { None, Numeric, DateTime, Custom }

    public enum HorzAlignment { Near }

    public class OptionsLayoutBase
    {
        private static readonly OptionsLayoutBase _fullLayout = new OptionsLayoutBase();
        /// <summary>The options that store the whole layout.</summary>
        public static OptionsLayoutBase FullLayout { get { return _fullLayout; } }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

}
