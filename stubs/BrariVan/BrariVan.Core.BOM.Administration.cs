// Stand-in for the maker's business and data layer (BrariVan.Core.BOM.Administration): the members the Dashboard add-in calls.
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
using BrariVan.Business.Administration;

namespace BrariVan.Core.BOM.Administration
{
    public class Announcement
    {
        public int Id { get; set; }
        public string Message { get; set; }
        public DateTime CreatedDate { get; set; }
        public TechnicianInfo CreatedBy { get; set; }
        public DateTime ExpirationDate { get; set; }
    }

    public class AnnouncementCollection : List<Announcement>
    {
    }

    public class TechnicianInfo
    {
        public string Name { get; set; }
    }

}
