// Stand-in for the maker's business and data layer (BrariVan.Business.Inventory): the members the Dashboard add-in calls.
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
using BrariVan.Core.DataAccess;

namespace BrariVan.Business.Inventory
{
    public class AssetReconciliation
    {
        public static string BuildBarCodeValidDeviceDataFilter() { throw new NotImplementedException(); }
    }

    public class Inventory : System.IDisposable
    {
        public void Dispose() { throw new NotImplementedException(); }
        public int AssetsAuditedFirstTimeCount(DBSession session) { throw new NotImplementedException(); }
        public int AllAuditedAssetsCount(DBSession session) { throw new NotImplementedException(); }
        public int BarcodedAssetsMissingCount(DBSession session, string missingDate) { throw new NotImplementedException(); }
        public int BarcodedAssetsNewCount(DBSession session, string filter) { throw new NotImplementedException(); }
        public int DiscoveredAssetsMissingCount(DBSession session, string missingDate) { throw new NotImplementedException(); }
        public int DiscoveredAssetsNewCount(DBSession session) { throw new NotImplementedException(); }
    }

    public class InventoryFactory
    {
        public static Inventory GetInstance(Credentials credentials) { throw new NotImplementedException(); }
    }

}
