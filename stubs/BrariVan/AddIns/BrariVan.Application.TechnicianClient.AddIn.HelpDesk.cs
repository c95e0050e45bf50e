// Stand-in for the Technician Client's HelpDesk add-in (BrariVan.Application.TechnicianClient.AddIn.HelpDesk): the members the Dashboard add-in calls.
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

namespace BrariVan.Application.TechnicianClient.AddIn.HelpDesk
{
    public class HelpDeskAddIn
    {
        public static HelpDeskAddIn Instance { get; set; }
        public ApplicationModule HelpDeskModule { get; set; }
    }

    public class OpenWorkOrderCommand : ApplicationCommand
    {
        public OpenWorkOrderCommand(ApplicationModule module) : base(module) { }
        public object Data { get; set; }
    }

}
