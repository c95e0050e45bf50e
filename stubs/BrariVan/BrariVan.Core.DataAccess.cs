// Stand-in for the maker's business and data layer (BrariVan.Core.DataAccess): the members the Dashboard add-in calls.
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
using BrariVan.Core.Credential;

namespace BrariVan.Core.DataAccess
{
    public class DBSession : System.IDisposable
    {
        public static DBSession OpenNew(Credentials credentials) { throw new NotImplementedException(); }
        public DBSession Connect() { throw new NotImplementedException(); }
        public bool IsOpen { get; set; }
        public void Close() { throw new NotImplementedException(); }
        public void SaveChanges() { throw new NotImplementedException(); }
        public void Dispose() { throw new NotImplementedException(); }
    }

}
