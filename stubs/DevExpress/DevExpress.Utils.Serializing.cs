// Stand-in for DevExpress (DevExpress.Utils.Serializing), which no registry here serves: the members the Dashboard add-in calls.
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

namespace DevExpress.Utils.Serializing
{
    public class XmlXtraSerializer : XtraSerializer
    {
    }

    public class XtraSerializablePropertyAttribute : System.Attribute
    {
        public XtraSerializablePropertyAttribute() { }
        public XtraSerializablePropertyAttribute(XtraSerializationVisibility visibility) { }
    }

    public enum XtraSerializationVisibility { Visible }

    public class XtraSerializer
    {
    }

}
