/*
 * A docked toolbar panel for the home page explorer: it builds a tool strip holding a "New
 * Announcement" split button with a one-item drop-down, a separator and a help button. At
 * construction it adds the split button and menu item as observers of the explorer's
 * "AddAnnouncement" command and routes their clicks to the explorer's handlers. On disposal it
 * reverses both steps exactly once and drops its explorer reference.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Application.TechnicianClient.AddIn.HelpDesk;
using BrariVan.Core.Security;
using BrariVan.Framework.ErrorHandling;
using BrariVan.Core.BOM;
using BrariVan.Utility.Filter;
using BrariVan.Application.TechnicianClient.AddIn.Administration;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
    #region HomePageExplorerStandardToolStripPanel class

    internal class HomePageExplorerStandardToolStripPanel : BrariVanToolStripPanel
    {
        #region Constructor

/// <summary>
        /// Main constructor
        /// </summary>
        internal HomePageExplorerStandardToolStripPanel(HomePageExplorer homePageExplorer)
        {
            // The explorer must be stored first, because SetUpCommands and SetUpEventHandlers
            // dereference it and would throw on null.
            _homePageExplorer = homePageExplorer;
            // InitializeComponent must run before the setup calls so the items they register
            // already exist.
            InitializeComponent();
            // Registering with true here is undone with false in Dispose(bool), so the explorer
            // stops holding these items after disposal.
            SetUpCommands(true);
            SetUpEventHandlers(true);
        }

        #endregion

        #region Private methods
        /// <summary>
        /// With doAdd true, adds both announcement items to the observer list keyed
        /// "AddAnnouncement"; with false, removes the same two, keeping both calls symmetric.
        /// </summary>
        private void SetUpCommands(bool doAdd)
        {
            if (doAdd)
            {
                _homePageExplorer.ExplorerCommandObservers["AddAnnouncement"].Add(newToolStripSplitButton);
                _homePageExplorer.ExplorerCommandObservers["AddAnnouncement"].Add(newAnnouncementToolStripMenuItem);
            }
            else
            {
                _homePageExplorer.ExplorerCommandObservers["AddAnnouncement"].Remove(newToolStripSplitButton);
                _homePageExplorer.ExplorerCommandObservers["AddAnnouncement"].Remove(newAnnouncementToolStripMenuItem);
            }
        }

        /// <summary>
        /// Adds/Removes event handlers for this component
        /// </summary>
        private void SetUpEventHandlers(bool doAdd)
        {
            if (doAdd)
            {
                newAnnouncementToolStripMenuItem.Click += _homePageExplorer.OnAddAnnouncement;
                // A new EventHandler over the same target and method compares equal to this one,
                // so the matching -= at removal detaches it.
                helpToolStripButton.Click += new System.EventHandler(_homePageExplorer.OnHelp);
            }
            else
            {
                newAnnouncementToolStripMenuItem.Click -= _homePageExplorer.OnAddAnnouncement;
                helpToolStripButton.Click -= new System.EventHandler(_homePageExplorer.OnHelp);
            }
        }

        /// <summary>
        /// Loads the application metadata into this object.  This replaces
        /// the base method version since there is only one row of metadata
        /// for this object.
        /// </summary>
        protected override void ApplyMetadata()
        {
            // The flag makes repeated calls a no-op; only the menu item receives id 3377 here,
            // while the toolbar's other ids come from MetadataIds in InitializeComponent.
            if (!IsMetadataApplied)
            {
                _homePageExplorer.Form.ApplyMetadata(newAnnouncementToolStripMenuItem, 3377);
                IsMetadataApplied = true;
            }
        }

        #endregion

        #region Public methods

        #region ToolStrip property

        public override BrariVanToolStrip ToolStrip
        {
            get
            {
                // Returns the strip built in InitializeComponent, which is the only child control
                // added to the panel.
                return homePageToolStrip;
            }
        }

        #endregion

        private void helpToolStripButton_Click(object sender, EventArgs e)
        {
            AdministrationAddIn.Instance.ShowApplicationHelpWindow(TDE.ActiveExplorer.HelpContextId);
        }

        /// <summary>
        /// Dispose the given object
        /// </summary>
        public void Dispose()
        {
            // base.Dispose() on a Component leads to the Dispose(bool) override below with
            // disposing true.
            base.Dispose();
        }

        #endregion

        #region Disposal function

        /// <summary>
        /// Dispose of all resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when disposing is true, not from a finalizer.
            if (disposing)
            {
                // Once, whether the explorer, the parent control or IDisposable disposes the panel first.
                if (_homePageExplorer != null)
                {
                    CleanupPanelResources();

                    // Unhooking must happen before the field is cleared, since both setup methods
                    // dereference it.
                    SetUpCommands(false);
                    SetUpEventHandlers(false);
                    // Clearing the field is what makes a second Dispose skip the unhooking block.
                    _homePageExplorer = null;
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf1 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf2 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataContainer metadataContainer1 = new BrariVan.Application.Framework.WinForms.MetadataContainer();
            homePageToolStrip = new BrariVan.Application.Framework.WinForms.BrariVanToolStrip();
            toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            newToolStripSplitButton = new BrariVan.Application.Framework.WinForms.BrariVanToolStripSplitButton();
            newAnnouncementToolStripMenuItem = new BrariVan.Application.Framework.WinForms.BrariVanToolStripMenuItem();
            helpToolStripButton = new BrariVan.Application.Framework.WinForms.BrariVanToolStripButton();
            
            ((System.ComponentModel.ISupportInitialize)(homePageToolStrip)).BeginInit();
            homePageToolStrip.SuspendLayout();
            SuspendLayout();
            
            // homePageToolStrip
            // 
            homePageToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            homePageToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { newToolStripSplitButton, toolStripSeparator, helpToolStripButton });
            homePageToolStrip.Location = new System.Drawing.Point(0, 0);
            metadataLeaf1.ComponentName = null;
            metadataLeaf1.Id = -1;
            metadataLeaf1.ThisComponent = newToolStripSplitButton;
            metadataLeaf2.ComponentName = null;
            metadataLeaf2.Id = 584;
            metadataLeaf2.ThisComponent = helpToolStripButton;
            homePageToolStrip.MetadataIds.Add(metadataLeaf1);
            homePageToolStrip.MetadataIds.Add(metadataLeaf2);
            homePageToolStrip.Name = "homePageToolStrip";
            homePageToolStrip.SettingsKey = "HomePageToolbar.toolStripContainer.homePageToolStrip";
            homePageToolStrip.Size = new System.Drawing.Size(190, 25);
            homePageToolStrip.TabIndex = 0;
            homePageToolStrip.Text = "Standard Toolbar";
            homePageToolStrip.ToolStripMetadataId = 535;
            
            // toolStripSeparator
            // 
            toolStripSeparator.Name = "toolStripSeparator";
            toolStripSeparator.Size = new System.Drawing.Size(6, 25);
            
            // newToolStripSplitButton
            // 
            // This button does not have the default click event set because
            // the default action is NOT to add a new announcement.  Instead,
            // it represents a menu with several options.
            newToolStripSplitButton.DefaultItem = newAnnouncementToolStripMenuItem;
            newToolStripSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { newAnnouncementToolStripMenuItem });
            newToolStripSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            newToolStripSplitButton.Name = "newToolStripSplitButton";
            newToolStripSplitButton.SettingsKey = "HomePageExplorerStandardToolStripPanel.newToolStripSplitButton";
            newToolStripSplitButton.Size = new System.Drawing.Size(120, 22);
            newToolStripSplitButton.Text = "New Announcement";
            
            // newAnnouncementToolStripMenuItem
            // 
            newAnnouncementToolStripMenuItem.Image = global::BrariVan.Application.TechnicianClient.AddIn.Dashboard.Properties.Resources.NewAnnouncement;
            newAnnouncementToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            newAnnouncementToolStripMenuItem.Name = "newAnnouncementToolStripMenuItem";
            newAnnouncementToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            newAnnouncementToolStripMenuItem.Text = "New Announcement";
           
            // Help Button
            helpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            helpToolStripButton.Image = global::BrariVan.Application.TechnicianClient.AddIn.Dashboard.Properties.Resources.help;
            helpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            helpToolStripButton.Name = "helpToolStripButton";
            helpToolStripButton.Size = new System.Drawing.Size(23, 22);
            helpToolStripButton.Text = "Help";
            
            // HomePageExplorerStandardToolStripPanel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(homePageToolStrip);
            metadataContainer1.ComponentName = "homePageToolStrip";
            metadataContainer1.MetadataIds.Add(metadataLeaf1);
            metadataContainer1.MetadataIds.Add(metadataLeaf2);
            metadataContainer1.ThisComponent = homePageToolStrip;
            MetadataIds.Add(metadataContainer1);
            Name = "HomePageExplorerStandardToolStripPanel";
            Size = new System.Drawing.Size(256, 50);
            ConsolidateMetadataIds();

            ((System.Configuration.IPersistComponentSettings)(this.homePageToolStrip)).LoadComponentSettings();
            ((System.ComponentModel.ISupportInitialize)(this.homePageToolStrip)).EndInit();
            this.homePageToolStrip.ResumeLayout(false);
            this.homePageToolStrip.PerformLayout();
            ((System.Configuration.IPersistComponentSettings)(this.newToolStripSplitButton)).LoadComponentSettings();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Private data members

        /// <summary>
        /// Owner of the command observers and the click handlers; null after disposal.
        /// </summary>
        private HomePageExplorer _homePageExplorer = null;


        #endregion

        #region Component Members

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private BrariVanToolStripButton helpToolStripButton; 
        private BrariVanToolStrip homePageToolStrip;
        private BrariVanToolStripSplitButton newToolStripSplitButton;
        private BrariVanToolStripMenuItem newAnnouncementToolStripMenuItem;

        #endregion
    }

    #endregion
}
