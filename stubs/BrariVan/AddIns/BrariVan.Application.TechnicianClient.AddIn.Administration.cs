// Stand-in for the Technician Client's Administration add-in (BrariVan.Application.TechnicianClient.AddIn.Administration): the members the Dashboard add-in calls.
using System;
using System.Collections.Generic;

using BrariVan.Application.Framework.AOM;

namespace BrariVan.Application.TechnicianClient.AddIn.Administration
{
    public partial class AdministrationModule : ApplicationModule
    {
        public AdministrationModule(string key, ApplicationAddIn addIn) : base(key, addIn) { }
        private BrariVan.Business.Administration.Administration _service;
        /// <summary>The Administration service (technicians, announcements).</summary>
        public BrariVan.Business.Administration.Administration Service
        {
            get { return _service ?? (_service = new BrariVan.Business.Administration.Administration()); }
        }
        public AdministrationModuleEvents Events { get; set; }
    }

    public partial class DisplayConfigurationWizardCommand
    {
        public static bool IsConfigWizardAvailable { get; set; }
    }

    /// <summary>An interval after which an asset not seen again counts as missing: seen last before MissingDate.</summary>
    public class MissingTimeFrame
    {
        public MissingTimeFrame(string name, DateTime missingDate)
        {
            Name = name;
            MissingDate = missingDate;
        }

        public string Name { get; private set; }
        public DateTime MissingDate { get; private set; }

        public override string ToString() { return Name; }
    }

    /// <summary>The missing intervals the asset summary offers, their dates counted back from today.</summary>
    public class MissingTimeFrameCollection : List<MissingTimeFrame>
    {
        public MissingTimeFrameCollection()
        {
            DateTime today = DateTime.Today;
            Add(new MissingTimeFrame("1 Week", today.AddDays(-7)));
            Add(new MissingTimeFrame("2 Weeks", today.AddDays(-14)));
            Add(new MissingTimeFrame("1 Month", today.AddMonths(-1)));
            Add(new MissingTimeFrame("3 Months", today.AddMonths(-3)));
            Add(new MissingTimeFrame("6 Months", today.AddMonths(-6)));
            Add(new MissingTimeFrame("1 Year", today.AddYears(-1)));
        }
    }

}
