// Stand-in for DevExpress (DevExpress.LookAndFeel), which no registry here serves: the members the Dashboard add-in calls.

namespace DevExpress.LookAndFeel
{
    /// <summary>
    /// Only Flat and Office2003 exist in this stub; the DevExpress enum also has UltraFlat,
    /// Style3D, WindowsXP and Skin.
    /// </summary>
    public enum LookAndFeelStyle { Flat, Office2003 }

    /// <summary>How a control draws itself: its style (Flat or Office 2003), unless it uses the default look.</summary>
    public class UserLookAndFeel
    {
        public UserLookAndFeel() { UseDefaultLookAndFeel = true; Style = LookAndFeelStyle.Flat; }
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; }
        public string SkinName { get; set; }
        /// <summary>The style the control actually draws with.</summary>
        public LookAndFeelStyle ActiveStyle { get { return UseDefaultLookAndFeel ? LookAndFeelStyle.Office2003 : Style; } }
        public void SetOffice2003Style() { UseDefaultLookAndFeel = false; Style = LookAndFeelStyle.Office2003; }
    }

}
