// Stand-in for the Technician Client's Administration add-in (BrariVan.Application.TechnicianClient.AddIn.Administration): the members the Dashboard add-in calls.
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
using BrariVan.Application.Framework.AOM;
using BrariVan.Business.Administration;
using BrariVan.Core.BOM.Administration;

namespace BrariVan.Application.TechnicianClient.AddIn.Administration
{
    public partial class AdministrationModule : ApplicationModule
    {
        public AdministrationModule(string key, ApplicationAddIn addIn) : base(key, addIn) { }
        public BrariVan.Business.Administration.Administration Service { get; set; }
        public AdministrationModuleEvents Events { get; set; }
    }

    public partial class DisplayConfigurationWizardCommand
    {
        public static bool IsConfigWizardAvailable { get; set; }
    }

    public class MissingTimeFrame
    {
        public string Name { get; set; }
        public DateTime MissingDate { get; set; }
    }

    public class MissingTimeFrameCollection : List<MissingTimeFrame>
    {
    }

}
