// Stand-in for the maker's business and data layer (BrariVan.Business.Administration): the members the Dashboard add-in calls.
using System;
using System.Data;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;

namespace BrariVan.Business.Administration
{
    /// <summary>The Administration service: technicians, announcements, technician preferences.</summary>
    public class Administration
    {
        private const string AnnouncementQuery =
            "SELECT a.id, a.message, a.created_date, a.expiration_date, a.visible_in_self_service, " +
            "t.id AS technician_id, t.principal_name, t.full_name, t.email, t.is_administrator " +
            "FROM announcement a JOIN technician t ON t.id = a.created_by ";

        public TechnicianInfo GetTechnicianInfo(DBSession session, int clientIdentifier)
        {
            DataTable table = session.Query("SELECT id AS technician_id, principal_name, full_name, email, is_administrator " +
                                            "FROM technician WHERE id = @p0", clientIdentifier);
            return table.Rows.Count == 0 ? null : ReadTechnician(table.Rows[0]);
        }

        /// <summary>The announcements that have not expired, newest first.</summary>
        public AnnouncementCollection GetAllAnnouncements(DBSession session)
        {
            AnnouncementCollection announcements = new AnnouncementCollection();
            DataTable table = session.Query(AnnouncementQuery + "WHERE a.expiration_date > @p0 ORDER BY a.created_date DESC, a.id DESC",
                                            DateTime.Now);
            foreach (DataRow row in table.Rows)
            {
                Announcement announcement = new Announcement();
                announcement.Id = Convert.ToInt32(row["id"]);
                announcement.Message = Convert.ToString(row["message"]);
                announcement.CreatedDate = Convert.ToDateTime(row["created_date"]);
                announcement.ExpirationDate = Convert.ToDateTime(row["expiration_date"]);
                announcement.VisibilityMask = Convert.ToInt32(row["visible_in_self_service"]) != 0;
                announcement.CreatedBy = ReadTechnician(row);
                announcements.Add(announcement);
            }
            return announcements;
        }

        /// <summary>Deletes the announcement; the session's SaveChanges commits.</summary>
        public void DeleteAnnouncement(DBSession session, Announcement announcement)
        {
            session.Execute("DELETE FROM announcement WHERE id = @p0", announcement.Id);
        }

        /// <summary>Inserts a new announcement (Id 0; Id is set) or updates it; the session's SaveChanges commits.</summary>
        public void PersistAnnouncement(DBSession session, Announcement announcement)
        {
            if (announcement.CreatedBy == null)
            {
                throw new ArgumentException("An announcement needs its author (CreatedBy).", "announcement");
            }
            if (announcement.Id == 0)
            {
                session.Execute("INSERT INTO announcement (message, created_date, created_by, expiration_date, visible_in_self_service) " +
                                "VALUES (@p0, @p1, @p2, @p3, @p4)",
                                announcement.Message, announcement.CreatedDate, announcement.CreatedBy.Id,
                                announcement.ExpirationDate, announcement.VisibilityMask);
                announcement.Id = (int)session.LastInsertId;
            }
            else
            {
                session.Execute("UPDATE announcement SET message = @p0, created_date = @p1, created_by = @p2, expiration_date = @p3, " +
                                "visible_in_self_service = @p4 WHERE id = @p5",
                                announcement.Message, announcement.CreatedDate, announcement.CreatedBy.Id,
                                announcement.ExpirationDate, announcement.VisibilityMask, announcement.Id);
            }
        }

        private static TechnicianInfo ReadTechnician(DataRow row)
        {
            TechnicianInfo technician = new TechnicianInfo();
            technician.Id = Convert.ToInt32(row["technician_id"]);
            technician.PrincipalName = Convert.ToString(row["principal_name"]);
            technician.Name = Convert.ToString(row["full_name"]);
            technician.Email = row["email"] as string;
            technician.IsAdministrator = Convert.ToInt32(row["is_administrator"]) != 0;
            return technician;
        }

        /// <summary>The technicians' preferences.</summary>
        public static class ConfigurationManager
        {
            public static TechnicianPreferencesConfiguration GetTechnicianPreferencesConfiguration(string principalName)
            {
                using (DBSession session = DBSession.OpenNew(null).Connect())
                {
                    DataTable table = session.Query("SELECT auto_refresh_home_page, auto_refresh_interval FROM technician " +
                                                    "WHERE principal_name = @p0", principalName);
                    TechnicianPreferencesConfiguration configuration = new TechnicianPreferencesConfiguration();
                    if (table.Rows.Count > 0)
                    {
                        configuration.AutoRefreshHomePage = Convert.ToInt32(table.Rows[0]["auto_refresh_home_page"]) != 0;
                        configuration.AutoRefreshHomePageInterval = Convert.ToInt32(table.Rows[0]["auto_refresh_interval"]);
                    }
                    return configuration;
                }
            }

            public static void SaveTechnicianPreferencesConfiguration(string principalName, TechnicianPreferencesConfiguration configuration)
            {
                using (DBSession session = DBSession.OpenNew(null).Connect())
                {
                    session.Execute("UPDATE technician SET auto_refresh_home_page = @p0, auto_refresh_interval = @p1 WHERE principal_name = @p2",
                                    configuration.AutoRefreshHomePage, configuration.AutoRefreshHomePageInterval, principalName);
                    session.SaveChanges();
                }
            }
        }
    }

    public class TechnicianPreferencesConfiguration
    {
        public TechnicianPreferencesConfiguration()
        {
            AutoRefreshHomePageInterval = 10;
        }

        /// <summary>Minutes between refreshes of the home page.</summary>
        public int AutoRefreshHomePageInterval { get; set; }
        public bool AutoRefreshHomePage { get; set; }
    }

}
