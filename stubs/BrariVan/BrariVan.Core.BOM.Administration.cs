// Stand-in for the maker's business and data layer (BrariVan.Core.BOM.Administration): the members the Dashboard add-in calls.
using System;
using System.Collections.Generic;

namespace BrariVan.Core.BOM.Administration
{
    /// <summary>An announcement shown on the home page until it expires. Id 0: not saved yet.</summary>
    public class Announcement
    {
        public int Id { get; set; }
        public string Message { get; set; }
        public DateTime CreatedDate { get; set; }
        public TechnicianInfo CreatedBy { get; set; }
        public DateTime ExpirationDate { get; set; }
        /// <summary>Whether self-service users see it too.</summary>
        public bool VisibilityMask { get; set; }
    }

    public class AnnouncementCollection : List<Announcement>
    {
    }

    public class TechnicianInfo
    {
        public int Id { get; set; }
        /// <summary>The technician's full name.</summary>
        public string Name { get; set; }
        public string PrincipalName { get; set; }
        public string Email { get; set; }
        public bool IsAdministrator { get; set; }
    }

}
