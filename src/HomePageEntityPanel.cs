/*
 * A panel for design-time editing that wraps a group control with a top-right link label. It
 * exposes the group's caption text and colors, and the link's text, colors and visibility, as
 * pass-through properties shown under "Group" and "HyperLink" in the property grid. Nothing is
 * stored in the panel itself; every getter and setter reads or writes the inner control directly.
 * Clicking the link is forwarded to HyperLinkClick subscribers with the original sender and
 * arguments.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BrariVan.Application.Framework.WinForms;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard {
    [System.ComponentModel.Designer(typeof(HomePageEntityPanelDesigner))]
    public partial class HomePageEntityPanel : BrariVanPanel {
        /// <summary>
        /// Must run before any property is used, since every property reaches into the inner
        /// controls that InitializeComponent creates.
        /// </summary>
        public HomePageEntityPanel() {
            this.InitializeComponent();
        }

        #region GroupControl Properties
        [System.ComponentModel.Category("Group")]
        public String GroupCaptionText {
            get {
                return this.innerGroupControl.Text;
            }
            set {
                this.innerGroupControl.Text = value;
            }
        }
        [System.ComponentModel.Category("Group")]
        public Color GroupCaptionBackColor {
            get {
                return this.innerGroupControl.AppearanceCaption.BackColor;
            }
            set {
                this.innerGroupControl.AppearanceCaption.BackColor = value;
            }
        }
        [System.ComponentModel.Category("Group")]
        public Color GroupCaptionForeColor {
            get {
                return this.innerGroupControl.AppearanceCaption.ForeColor;
            }
            set {
                this.innerGroupControl.AppearanceCaption.ForeColor = value;
            }
        }
        [System.ComponentModel.Category("Group")]
        public Color GroupBackColor {
            get {
                return this.innerGroupControl.Appearance.BackColor;
            }
            set {
                this.innerGroupControl.Appearance.BackColor = value;
            }
        }

        /// <summary>
        /// Content serialization makes the designer save edits made to the inner group control's
        /// own properties; HomePageEntityPanelDesigner makes that control selectable at design
        /// time.
        /// </summary>
        [System.ComponentModel.Category("Group")]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public BrariVanGroupControl GroupControl {
            get {
                return this.innerGroupControl;
            }
        }
        #endregion

        #region LinkLabel Properties

        [System.ComponentModel.Category("HyperLink")]
        public String LinkText {
            get {
                return this.actionLinkLabel.Text;
            }
            set {
                this.actionLinkLabel.Text = value;
            }
        }

        [System.ComponentModel.Category("HyperLink")]
        public Color LinkColor {
            get {
                return this.actionLinkLabel.LinkColor;
            }
            set {
                this.actionLinkLabel.LinkColor = value;
            }
        }

        [System.ComponentModel.Category("HyperLink")]
        public Color ActiveLinkColor {
            get {
                return this.actionLinkLabel.ActiveLinkColor;
            }
            set {
                this.actionLinkLabel.ActiveLinkColor = value;
            }
        }

        [System.ComponentModel.Category("HyperLink")]
        public Color VisitedLinkColor {
            get {
                return this.actionLinkLabel.VisitedLinkColor;
            }
            set {
                this.actionLinkLabel.VisitedLinkColor = value;
            }
        }

        /// <summary>
        /// Hides or shows only the link label; the group control stays visible either way.
        /// </summary>
        [System.ComponentModel.Category("HyperLink")]
        public bool LinkVisible {
            get {
                return this.actionLinkLabel.Visible;
            }
            set {
                this.actionLinkLabel.Visible = value;
            }
        }

        /// <summary>
        /// Like GroupControl, content-serialized so design-time edits to the inner link label are
        /// kept.
        /// </summary>
        [System.ComponentModel.Category("HyperLink")]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public BrariVanLinkLabel LinkLabel {
            get {
                return this.actionLinkLabel;
            }
        }


        /// <summary>
        /// Raised with the inner link label as sender, since the click handler passes its own
        /// arguments straight through.
        /// </summary>
        [System.ComponentModel.Category("HyperLink")]
        public event EventHandler<LinkLabelLinkClickedEventArgs> HyperLinkClick;

        #endregion

        #region Raise Events
        /// <summary>
        /// The delegate is copied to a local before the null check, so a subscriber removed in
        /// between cannot leave a null to call; with no subscribers nothing happens.
        /// </summary>
        protected void RaiseHyperLinkClick(Object sender, LinkLabelLinkClickedEventArgs e) {
            EventHandler<LinkLabelLinkClickedEventArgs> handler = this.HyperLinkClick;
            if (handler != null) {
                handler(sender, e);
            }
        }
        #endregion Raise Events

        #region Private Methods

        /// <summary>
        /// Hooked to the link label's LinkClicked event in InitializeComponent.
        /// </summary>
        private void actionLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            this.RaiseHyperLinkClick(sender, e);
        }
        #endregion
    }
}
