// Stand-in for the maker's business and data layer (BrariVan.Core.BOM): the members the Dashboard add-in calls.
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

namespace BrariVan.Core.BOM
{
    public class FieldObject
    {
        public FieldObject(string fieldName) { }
    }

    public class IdCollection
    {
        public void Add(int id) { throw new NotImplementedException(); }
    }

}
