// Stand-in for the maker's business and data layer (BrariVan.Business.Administration): the members the Dashboard add-in calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using System.Drawing.Imaging;
using System.Drawing.Printing;
using BrariVan.Core.BOM.Administration;
using BrariVan.Core.DataAccess;

namespace BrariVan.Business.Administration
{
    public class Administration
    {
        public TechnicianInfo GetTechnicianInfo(DBSession session, int clientIdentifier) { throw new NotImplementedException(); }
        public AnnouncementCollection GetAllAnnouncements(DBSession session) { throw new NotImplementedException(); }
        public void DeleteAnnouncement(DBSession session, Announcement announcement) { throw new NotImplementedException(); }
        public void PersistAnnouncement(DBSession session, Announcement announcement) { throw new NotImplementedException(); }

        public static class ConfigurationManager
        {
            public static TechnicianPreferencesConfiguration GetTechnicianPreferencesConfiguration(string principalName) { throw new NotImplementedException(); }
        }
    }

    public class TechnicianPreferencesConfiguration
    {
        public int AutoRefreshHomePageInterval { get; set; }
        public bool AutoRefreshHomePage { get; set; }
    }

}
