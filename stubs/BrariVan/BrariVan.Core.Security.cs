// Stand-in for the maker's business and data layer (BrariVan.Core.Security): the members the Dashboard add-in calls.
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

namespace BrariVan.Core.Security
{
    public class ComponentSecurableOperations
    {
        protected static SecurableOperation CreateOperation(string domain, string permission, string name, SecurableOperationPermission operationPermission) { throw new NotImplementedException(); }
        protected void AddOperation(SecurableOperation operation) { throw new NotImplementedException(); }
        public SecurableOperationCollection Operations { get; set; }
    }

    public enum SecurableDataPermission { ViewAll }

    public class SecurableOperation
    {
    }

    public class SecurableOperationCollection
    {
    }

    public enum SecurableOperationPermission { View }

}
