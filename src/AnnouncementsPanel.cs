/*
 * Shows the dashboard's announcements as an HTML page inside a WebBrowser control, and lets the
 * user add or delete them. BindPanelToData prepares the browser and loads every announcement into
 * _announcements through a short-lived DBSession. PostBindPanelToData then renders the page and
 * subscribes to the administration module's AnnouncementChange event, and each time that event
 * fires the list is reloaded and the page rebuilt. Delete links use a custom "delete:" scheme that
 * the Navigating handler intercepts, and other links open in a new window. Handlers are detached
 * when the handle is destroyed and again in Dispose.
 */
using System;
using System.Net;
using System.Text;
using System.Windows.Forms;
using BrariVan.Application.Framework.AOM;
using BrariVan.Application.Framework.WinForms;
using BrariVan.Application.TechnicianClient.AddIn.Administration;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
    public class AnnouncementsPanel : BrariVanPanel
    {
        #region Fields
        /// <summary>
        /// Scheme of the links written by DeletableAnnouncementItemHtml;
        /// announcementsBrowser_Navigating compares Uri.Scheme against it to spot a delete request.
        /// </summary>
        public const string DeleteScheme = "delete";
        /// <summary>
        /// Setting DocumentText makes the WebBrowser navigate to about:blank first, so this address
        /// is let through in Navigating instead of being opened in a new window.
        /// </summary>
        public const string AboutBlankAbsoluteURI = "about:blank";    
        
        public const string AnnouncementLinkWindow = "AnnouncementLinkWindow";
        /// <summary>
        /// Opens the div with id 'content', which EndOfAnnouncementsPage closes; every item markup
        /// is appended between the two.
        /// </summary>
        public const string StartOfAnnouncementsPage =
            @"<!DOCTYPE HTML PUBLIC '-//W3C//DTD HTML 4.01 Transitional//EN'
            'http://www.w3.org/TR/html4/loose.dtd'>
            <html>
            <head>
            <meta http-equiv='Content-Type' content='text/html; charset=iso-8859-1'>
            <title>Untitled Document</title>
            <style>
            <!--
                body,div,a{font-family:arial,sans-serif;font-size: 9pt;}
				body{margin:0;}
                div.top{background-color:#E0E0E0;text-align:right;margin:0em;padding:.3em;}
                div.top div{display:inline;white-space:nowrap}
                div.top div.left{font-weight:bold;float:left}
                div.top div.right{padding-right:.3em;}

                div.right a:link {color: #0000CE}     
                div.right a:visited {color: #0000CE}  
                div.right a:hover {color: #0000CE}
                div.right a:active {color: #0000CE}   

                div.announcement {margin-left:1.5em ;margin-top:.5em;margin-right:0em;margin-bottom: 1em;}
                #content{width:99%;}
                #content>div.top{display:table;width:99%}
                #content>div.top div{display:table-cell}
                #content>div.top div.left{float:left;text-align:left;}
                #content>div.top div.right{text-align:right}
            -->
            </style>
            </head>
            <body><div id='content'>";

        /// <summary>
        /// Placeholders: {0} header text, {1} announcement Id, {2} localized delete text, {3}
        /// encoded message. For Id 42 the link is href='delete:42', and Navigating parses "42" back
        /// out of the path.
        /// </summary>
        public const string DeletableAnnouncementItemHtml = 
            @"<div class='top'>
                <div class='left'>{0}</div>
                <div class='right'><a href='delete:{1}'>{2}</a></div>
            </div>
            <div class='announcement'>{3}</div>";

        /// <summary>
        /// Same layout as the deletable item, but the Id and delete text sit only in attributes of
        /// an empty span, so no clickable link is shown.
        /// </summary>
        public const string NonDeletableAnnouncementItemHtml = 
            @"<div class='top'>
                <div class='left'>{0}</div>
                <div class='right'><span id='{1}' deleteLinkText='{2}'></span></div>
            </div>
            <div class='announcement'>{3}</div>";

        public const string EndOfAnnouncementsPage = "</div></body></html>";

        /// <summary>
        /// Localizer label ids. The header label is used as a format string with {0} the created
        /// date and {1} the HTML-encoded creator name.
        /// </summary>
        public const int AnnouncementHeaderId = 3391;
        public const int DeleteLinkTextId = 3392;

        /// <summary>
        /// Label id whose localized text is passed to the delete confirmation dialog.
        /// </summary>
        public const int AnnoucementId = 3374;
        
        /// <summary>
        /// Null until the first GetAllAnnouncements call; every reload replaces the whole
        /// collection, which both page building and delete lookup read.
        /// </summary>
        private AnnouncementCollection _announcements;
        
        #endregion Fields

        #region Constructors
        public AnnouncementsPanel()
        {
            InitializeComponent();

            // Localized captions and the add-link handler are wired only when TDE.IsRunning;
            // otherwise the designer default texts stay.
            if (TDE.IsRunning)
            {
                SetUpPanel();
            }
        }

     
        private void SetUpPanel()
        {
            announcementsHomePageEntityPanel.LinkText =
                DashboardAddIn.Instance.Localizer.GetLabelLocalized(3377, "Add Announcement");

            announcementsHomePageEntityPanel.GroupCaptionText =
                DashboardAddIn.Instance.Localizer.GetLabelLocalized(3389, "Announcements");
            announcementsHomePageEntityPanel.HyperLinkClick +=
                OnAddAnnouncementHyperLinkClick;
        }

        /// <summary>
        /// The browser is configured before data loads, so the Navigating handler is attached
        /// before PostBindPanelToData first sets DocumentText.
        /// </summary>
        protected override void BindPanelToData()
        {
            SetUpWebBrowser();
            GetAllAnnouncements();
        }
  
        protected override void PostBindPanelToData()
        {
            ShowAnnouncements();

            // Subscribed after the first render, so later changes, including deletes made by this
            // panel, reload and re-render the list.
            AdministrationAddIn.Instance.AdministrationModule.Events.AnnouncementChange +=
                Events_AnnouncementChange;
        }

        void Events_AnnouncementChange(object sender, AnnouncementChangeEventArgs e)
        {
            // Reloads from the database and rebuilds the whole page rather than patching one item.
            RefreshAnnouncements();
        }

        private void SetUpWebBrowser()
        {
            // Drop, context menu and shortcuts are turned off, so navigation can start only from
            // links in the generated page.
            announcementsBrowser.AllowWebBrowserDrop = false;
            announcementsBrowser.IsWebBrowserContextMenuEnabled = false;
            announcementsBrowser.WebBrowserShortcutsEnabled = false;
            announcementsBrowser.ScriptErrorsSuppressed = true;
            
            // Every link click passes through this handler, which catches delete links and sends
            // other links to new windows.
            announcementsBrowser.Navigating +=
                announcementsBrowser_Navigating;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);

            // Detaches the browser and module handlers once the window handle is gone.
            ReleaseEventHandlers();
        }

        #endregion Constructors

        #region Public Methods

        public void RefreshAnnouncements()
        {
            GetAllAnnouncements();
            ShowAnnouncements();
        }
        #endregion Public Methods

        #region Helper Methods

        private void ShowAnnouncements()
        {
            string html = BuildAnnouncementsHtmlPage();
            // Replaces the entire document; this assignment fires the about:blank navigation that
            // the Navigating handler ignores.
            announcementsBrowser.DocumentText = html;
        }

        private string BuildAnnouncementsHtmlPage()
        {
            // An administrator gets a delete link on every announcement, whoever created it.
            bool isAdministrator =
               TDE.Security.IsAdministrator();

            string clientName =
                TDE.Session.ClientFullName;

            string deleteLinkText =
                DashboardAddIn.Instance.Localizer.GetLabelLocalized(DeleteLinkTextId);
            
            string headerItem =
                DashboardAddIn.Instance.Localizer.GetLabelLocalized(AnnouncementHeaderId);
            
            StringBuilder sb =
                new StringBuilder();

            sb.Append(StartOfAnnouncementsPage);

            bool userCreatedAnnouncement;
            string createdLink;
            string formatString;
            string announcement;

            #region Loop though announcements
            foreach (Announcement oAnnouncement in _announcements)
            {
                // The creator name must equal the session's client full name exactly, with
                // String.Equals being case-sensitive; a name that differs only in letter case
                // gives the non-deletable markup unless the user is an administrator.
                userCreatedAnnouncement = (isAdministrator || oAnnouncement.CreatedBy.Name.Equals(clientName));

                // The creator name is HTML-encoded before insertion, while the date is formatted
                // as it stands.
                createdLink = String.Format(headerItem, oAnnouncement.CreatedDate, WebUtility.HtmlEncode(oAnnouncement.CreatedBy.Name));

                formatString = userCreatedAnnouncement ?
                    DeletableAnnouncementItemHtml : NonDeletableAnnouncementItemHtml;

                announcement = string.Format(formatString, 
                    createdLink, 
                    oAnnouncement.Id, 
                    deleteLinkText, 
                    // The message is shown as text; its line breaks are saved as <br> (AddAnnouncementDialog.Persist).
                    WebUtility.HtmlEncode(oAnnouncement.Message).Replace("&lt;br&gt;", "<br>"));
                
                // An empty collection yields only the page start and end, so nothing is shown
                // inside the content div.
                sb.AppendLine(announcement);
            }
            #endregion Loop though announcements

            sb.Append(EndOfAnnouncementsPage);

            string html =
                sb.ToString();

            return html;
        }

        /// <summary>
        /// Each call opens its own session and connects inside a using block; the finally block
        /// closes the session even when the service throws, and the exception still propagates.
        /// </summary>
        private void GetAllAnnouncements()
        {
            DBSession session =
                DBSession.OpenNew(TDE.Credentials);
            try
            {
                using (session.Connect())
                {
                    _announcements =
                        AdministrationAddIn.Instance.AdministrationModule
                        .Service.GetAllAnnouncements(session);
                }
            }
            finally
            {
                session.Close();
            }
        }

        /// <summary>
        /// Takes the first announcement whose Id matches, using the list from the last load.
        /// </summary>
        public void DeleteAnnouncement(int announcementId)
        {
            Announcement OAnnouncement = null;
           
            foreach (Announcement oCurrentAnnouncement in _announcements)
            {
                if (oCurrentAnnouncement.Id == announcementId)
                {
                    OAnnouncement = oCurrentAnnouncement;
                    break;
                }
            }

            // Confirmation comes before any database work; any answer other than Yes leaves the
            // data and page unchanged.
            DialogResult result =
                DashboardAddIn.Instance.ShowDialog(
                    WarningId.ConfirmElementDelete, InformationId.DeleteConfirmation,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation,
                    DashboardAddIn.Instance.Localizer.GetLabelLocalized(AnnoucementId));

            if (result == DialogResult.Yes)
            {
                DBSession session =
                    DBSession.OpenNew(TDE.Credentials);
                try
                {
                    using (session.Connect())
                    {
                        AdministrationAddIn.Instance.AdministrationModule
                            .Service.DeleteAnnouncement(session, OAnnouncement);
                         // The delete is committed while the connection from Connect is still
                         // open.
                         session.SaveChanges();
                    }

                    // The change event is raised only after SaveChanges returns; its subscribers,
                    // this panel included, reload the list, so the deleted item disappears from
                    // the page.
                    AnnouncementChangeEventArgs eventArgs =
                        new AnnouncementChangeEventArgs(OAnnouncement, EditableObjectChangeType.Deleted);
                    AdministrationAddIn.Instance.AdministrationModule
                        .Events.AnnouncementChanged(this, eventArgs); 
                }
                finally
                {
                    session.Close();
                }
            }
        }

        private void AddAnnouncement()
        {
            HomePageExplorer HomePageExplorer =
                TDE.ActiveExplorer as HomePageExplorer;

            // Adding works only from a HomePageExplorer; in any other explorer the click does
            // nothing.
            if (HomePageExplorer == null)
                return;

            // Looks up the command registered under the key "AddAnnouncement" and runs it with
            // this panel as sender.
            AddAnnouncementCommand  addAnnouncementCommand =
                HomePageExplorer.
                ExplorerCommands["AddAnnouncement"] as AddAnnouncementCommand;
            CommandExecutionEventArgs executionArgs =
                new CommandExecutionEventArgs("AddAnnouncement");
            addAnnouncementCommand.Execute(this, executionArgs);
        }

        #endregion Helper Methods

        #region Event Handlers

        private void OnAddAnnouncementHyperLinkClick(object sender, LinkLabelLinkClickedEventArgs e)
        {
            AddAnnouncement();
        }

        private void announcementsBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            Uri targetURI = e.Url;
            if (targetURI.Scheme.Equals(DeleteScheme))
            {
                // For delete:42 the AbsolutePath is "42"; int.Parse throws if the path is not a
                // whole number.
                int announcementId =
                    int.Parse(targetURI.AbsolutePath);
                
                DeleteAnnouncement(announcementId);
                // Cancelling stops the browser from trying to open the custom scheme and keeps the
                // current page.
                e.Cancel = true;
            }
            else if (!targetURI.AbsoluteUri.Equals(AboutBlankAbsoluteURI))
            {
                // Only navigations with no target frame are redirected; Navigate with true opens
                // the address in a new window, and cancelling keeps the announcements page in
                // place.
                if (String.IsNullOrEmpty(e.TargetFrameName))
                {
                    announcementsBrowser.Navigate(targetURI, true);
                    e.Cancel = true;   
                }
            }
        }
        #endregion Event Handlers

        private void ReleaseEventHandlers()
        {
            // Removes both subscriptions made in SetUpWebBrowser and PostBindPanelToData.
            announcementsBrowser.Navigating -=
                announcementsBrowser_Navigating;

            AdministrationAddIn.Instance.AdministrationModule.Events.AnnouncementChange -=
                     Events_AnnouncementChange;
        }

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Host panel that shows the caption and the add link; by InitializeComponent its group
        /// control contains the browser.
        /// </summary>
        private HomePageEntityPanel announcementsHomePageEntityPanel;
        private System.Windows.Forms.WebBrowser announcementsBrowser;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribes from the module event here too, so the panel is detached even on a
            // dispose path where OnHandleDestroyed did not run.
            AdministrationAddIn.Instance.AdministrationModule.Events.AnnouncementChange -=
                 Events_AnnouncementChange;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf1 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataLeaf metadataLeaf2 = new BrariVan.Application.Framework.WinForms.MetadataLeaf();
            BrariVan.Application.Framework.WinForms.MetadataContainer metadataContainer1 = new BrariVan.Application.Framework.WinForms.MetadataContainer();
            this.announcementsHomePageEntityPanel = new BrariVan.Application.TechnicianClient.AddIn.Dashboard.HomePageEntityPanel();
            this.announcementsBrowser = new System.Windows.Forms.WebBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.announcementsHomePageEntityPanel.GroupControl)).BeginInit();
            this.announcementsHomePageEntityPanel.GroupControl.SuspendLayout();
            this.announcementsHomePageEntityPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // announcementsHomePageEntityPanel
            // 
            this.announcementsHomePageEntityPanel.ActiveLinkColor = System.Drawing.Color.Red;
            this.announcementsHomePageEntityPanel.BackColor = System.Drawing.SystemColors.Window;
            this.announcementsHomePageEntityPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.announcementsHomePageEntityPanel.GroupBackColor = System.Drawing.Color.Empty;
            this.announcementsHomePageEntityPanel.GroupCaptionBackColor = System.Drawing.Color.Empty;
            this.announcementsHomePageEntityPanel.GroupCaptionForeColor = System.Drawing.Color.Empty;
            this.announcementsHomePageEntityPanel.GroupCaptionText = "Group Caption";
            // 
            // announcementsHomePageEntityPanel.GroupControl
            // 
            this.announcementsHomePageEntityPanel.GroupControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.announcementsHomePageEntityPanel.GroupControl.CausesValidation = false;
            this.announcementsHomePageEntityPanel.GroupControl.Controls.Add(this.announcementsBrowser);
            this.announcementsHomePageEntityPanel.GroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.announcementsHomePageEntityPanel.GroupControl.Location = new System.Drawing.Point(5, 5);
            this.announcementsHomePageEntityPanel.GroupControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
            this.announcementsHomePageEntityPanel.GroupControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.announcementsHomePageEntityPanel.GroupControl.Name = "HomePageEntityGroupControl";
            this.announcementsHomePageEntityPanel.GroupControl.Size = new System.Drawing.Size(384, 269);
            this.announcementsHomePageEntityPanel.GroupControl.TabIndex = 2;
            this.announcementsHomePageEntityPanel.GroupControl.Text = "Group Caption";
            this.announcementsHomePageEntityPanel.LinkColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.announcementsHomePageEntityPanel.LinkLabel.ActiveLinkColor = System.Drawing.Color.Red;
            this.announcementsHomePageEntityPanel.LinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.announcementsHomePageEntityPanel.LinkLabel.BackColor = System.Drawing.Color.Transparent;
            this.announcementsHomePageEntityPanel.LinkLabel.LinkColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.announcementsHomePageEntityPanel.LinkLabel.Location = new System.Drawing.Point(158, 0);
            this.announcementsHomePageEntityPanel.LinkLabel.Name = "HomePageEntityLinkLabel";
            this.announcementsHomePageEntityPanel.LinkLabel.Size = new System.Drawing.Size(223, 13);
            this.announcementsHomePageEntityPanel.LinkLabel.TabIndex = 0;
            this.announcementsHomePageEntityPanel.LinkLabel.TabStop = true;
            this.announcementsHomePageEntityPanel.LinkLabel.Text = "Action Label";
            this.announcementsHomePageEntityPanel.LinkLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.announcementsHomePageEntityPanel.LinkLabel.VisitedLinkColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.announcementsHomePageEntityPanel.LinkText = "Action Label";
            this.announcementsHomePageEntityPanel.LinkVisible = true;
            this.announcementsHomePageEntityPanel.Location = new System.Drawing.Point(0, 0);
            metadataLeaf1.ComponentName = "innerGroupControl";
            metadataLeaf1.Id = 3389;
            metadataLeaf1.ThisComponent = this.announcementsHomePageEntityPanel.GroupControl;
            metadataLeaf2.ComponentName = "actionLinkLabel";
            metadataLeaf2.Id = 3390;
            metadataLeaf2.ThisComponent = this.announcementsHomePageEntityPanel.LinkLabel;
            this.announcementsHomePageEntityPanel.MetadataIds.Add(metadataLeaf1);
            this.announcementsHomePageEntityPanel.MetadataIds.Add(metadataLeaf2);
            this.announcementsHomePageEntityPanel.Name = "announcementsHomePageEntityPanel";
            this.announcementsHomePageEntityPanel.Padding = new System.Windows.Forms.Padding(5);
            this.announcementsHomePageEntityPanel.Size = new System.Drawing.Size(394, 279);
            this.announcementsHomePageEntityPanel.TabIndex = 0;
            this.announcementsHomePageEntityPanel.VisitedLinkColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.announcementsHomePageEntityPanel.ConsolidateMetadataIds();
            // 
            // announcementsBrowser
            // 
            this.announcementsBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.announcementsBrowser.Location = new System.Drawing.Point(2, 20);
            this.announcementsBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.announcementsBrowser.Name = "announcementsBrowser";
            this.announcementsBrowser.Size = new System.Drawing.Size(380, 247);
            this.announcementsBrowser.TabIndex = 1;
            // 
            // AnnouncementsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.announcementsHomePageEntityPanel);
            metadataContainer1.ComponentName = "HomePageEntityPanel";
            metadataContainer1.MetadataIds.Add(metadataLeaf1);
            metadataContainer1.MetadataIds.Add(metadataLeaf2);
            metadataContainer1.ThisComponent = this.announcementsHomePageEntityPanel;
            this.MetadataIds.Add(metadataContainer1);
            this.Name = "AnnouncementsPanel";
            this.Size = new System.Drawing.Size(394, 279);
            this.ConsolidateMetadataIds();
            ((System.ComponentModel.ISupportInitialize)(this.announcementsHomePageEntityPanel.GroupControl)).EndInit();
            this.announcementsHomePageEntityPanel.GroupControl.ResumeLayout(false);
            this.announcementsHomePageEntityPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
