/*
 * Holds the home page's commands: a shared base, then commands to add an announcement, edit the
 * asset summary settings and refresh the page. Each command is always enabled, clones itself by
 * building a new instance on the same module, and reports failures with its own
 * HomePageModuleErrorCode. The add command puts a new announcement in Result, or null and a cancel
 * flag if the dialog is not confirmed.
 */
using BrariVan.Application.Framework.AOM;
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
	#region HomePageCommand
	public abstract class HomePageCommand : ApplicationCommand
	{
		protected HomePageCommand(ApplicationModule module) : base(module)
		{
		}

		/// <summary>
		/// Casts the base module, so it throws InvalidCastException if the command was built with a
		/// module of another kind.
		/// </summary>
		protected HomePageModule HomePageModule
		{
			get { return (HomePageModule) base.Module; }
		}
	}
	#endregion

	#region AddAnnouncementCommand
	[CommandHandler("AddAnnouncement")]
	public sealed class AddAnnouncementCommand : HomePageCommand
	{
		public AddAnnouncementCommand(ApplicationModule module) : base(module)
		{
		}

		protected override bool IsEnablingPrerequisiteMet
		{
			get { return true; }
		}

		/// <summary>
		/// Builds a fresh command on the same module, then lets CloneProperties copy the base state
		/// onto it.
		/// </summary>
		public override object Clone() 
		{
			AddAnnouncementCommand command = new AddAnnouncementCommand(Module);
			CloneProperties(command);
			return command;
		}

		protected override ErrorCode ErrorCode
		{
			get { return HomePageModuleErrorCode.AddAnnouncementError; }
		}

		/// <summary>
		/// Fills in creation time, author and expiry before the dialog opens, so the dialog starts
		/// from those values.
		/// </summary>
		protected override void ExecuteCore(object sender, CommandExecutionEventArgs args)
		{
			Announcement = new BrariVan.Core.BOM.Administration.Announcement();
			Announcement.CreatedDate = System.DateTime.Now;
			Announcement.CreatedBy = GetTechnicianInfo();
			// Midnight tomorrow minus one minute, so the default expiry is today at 23:59.
			Announcement.ExpirationDate = System.DateTime.Today.AddDays(1).AddMinutes(-1);

			using (AddAnnouncementDialog dialog = new AddAnnouncementDialog(Announcement, EditableObjectChangeType.Insert))
			{
				System.Windows.Forms.DialogResult result = dialog.ShowDialog();

				// Any result other than OK clears Result and sets Cancel, so callers get a null
				// Announcement.
				if(result != System.Windows.Forms.DialogResult.OK)
				{
					Announcement = null;
					args.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Looks up the current technician by the session's client identifier through the
		/// administration service, using a database session of its own.
		/// </summary>
		private BrariVan.Core.BOM.Administration.TechnicianInfo GetTechnicianInfo() 
		{
			BrariVan.Core.BOM.Administration.TechnicianInfo technicianInfo = null;
			int clientIdentifier = TDE.Session.ClientIdentifier;
			BrariVan.Core.DataAccess.DBSession session = BrariVan.Core.DataAccess.DBSession.OpenNew(TDE.Credentials);

			try
			{
				using(session = session.Connect())
				{
					technicianInfo = TechnicianClient.AddIn.Administration.AdministrationAddIn.Instance.AdministrationModule.Service.GetTechnicianInfo(session, clientIdentifier );
				}
			}
			finally
			{
				// Runs even if the lookup throws, so the session is closed on every path.
				session.Close();
			}

			return technicianInfo;
		}

		public BrariVan.Core.BOM.Administration.Announcement Announcement
		{
			get { return (BrariVan.Core.BOM.Administration.Announcement) Result; }
			private set { Result = value; }
		}
	}
	#endregion

	#region EditAssetSummaryPreferencesCommand
	[CommandHandler("EditAssetSummaryPreferences")]
	public sealed class EditAssetSummaryPreferencesCommand : HomePageCommand
	{
		public EditAssetSummaryPreferencesCommand(ApplicationModule module) : base(module)
		{
		}

		protected override bool IsEnablingPrerequisiteMet
		{
			get { return true; }
		}

		public override object Clone() 
		{
			EditAssetSummaryPreferencesCommand command = new EditAssetSummaryPreferencesCommand(Module);
			CloneProperties(command);
			return command;
		}

		protected override ErrorCode ErrorCode
		{
			get { return HomePageModuleErrorCode.EditAssetSummaryPreferencesError; }
		}

		protected override void ExecuteCore(object sender, CommandExecutionEventArgs args)
		{
			HomePageExplorer explorer = TDE.ActiveExplorer as HomePageExplorer;

			// Does nothing when the active explorer is not the home page.
			if(explorer == null) return;

			// The dialog gets the panel's own preferences object, not a copy.
			AssetSummaryPreferences preferences = explorer.HomePagePanel.SummaryPreferences;
			AssetSummaryPreferencesDialog dlg = new AssetSummaryPreferencesDialog(preferences);

			// The summary is rebuilt only after OK, not on cancel.
			if(dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				explorer.HomePagePanel.UpdateSummaryInfo();
			}
			dlg.Dispose();
		}
	}
	#endregion

	#region RefreshHomePageCommand
	[CommandHandler("RefreshHomePage")]
	public sealed class RefreshHomePageCommand : HomePageCommand
	{
		public RefreshHomePageCommand(ApplicationModule module) : base(module)
		{
		}

		protected override bool IsEnablingPrerequisiteMet
		{
			get { return true; }
		}

		public override object Clone() 
		{
			RefreshHomePageCommand command = new RefreshHomePageCommand(Module);
			CloneProperties(command);
			return command;
		}

		protected override ErrorCode ErrorCode
		{
			get { return HomePageModuleErrorCode.RefreshHomePageError; }
		}

		protected override void ExecuteCore(object sender, CommandExecutionEventArgs args)
		{
			this.HomePageModule.Refresh();
		}
	}
	#endregion

}
