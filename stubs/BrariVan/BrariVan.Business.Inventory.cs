// Stand-in for the maker's business and data layer (BrariVan.Business.Inventory): the members the Dashboard add-in calls.
using System;
using System.Globalization;
using BrariVan.Core.Credential;
using BrariVan.Core.DataAccess;

namespace BrariVan.Business.Inventory
{
    public class AssetReconciliation
    {
        /// <summary>The condition (SQL on the asset table) a barcoded asset meets when its device type takes barcodes.</summary>
        public static string BuildBarCodeValidDeviceDataFilter()
        {
            return "barcode IS NOT NULL AND barcode <> '' AND device_type IN (SELECT name FROM device_type WHERE barcode_valid = 1)";
        }
    }

    /// <summary>
    /// The Inventory service: counts of the assets found by discovery and by barcode scans. New assets are not
    /// reconciled into the inventory yet; missing ones are in it but were not seen since a date.
    /// </summary>
    public class Inventory : IDisposable
    {
        public void Dispose()
        {
        }

        public int DiscoveredAssetsNewCount(DBSession session)
        {
            return Count(session, "discovered_date IS NOT NULL AND reconciled = 0");
        }

        /// <summary>Reconciled discovered assets not discovered again since the date (text of a DateTime).</summary>
        public int DiscoveredAssetsMissingCount(DBSession session, string missingDate)
        {
            return Count(session, "discovered_date IS NOT NULL AND reconciled = 1 AND last_discovered_date < @p0", ParseDate(missingDate));
        }

        /// <summary>Barcoded assets not reconciled yet that meet the filter (AssetReconciliation.BuildBarCodeValidDeviceDataFilter).</summary>
        public int BarcodedAssetsNewCount(DBSession session, string filter)
        {
            string condition = "barcode_date IS NOT NULL AND reconciled = 0";
            if (!string.IsNullOrEmpty(filter))
            {
                condition += " AND (" + filter + ")";
            }
            return Count(session, condition);
        }

        /// <summary>Reconciled barcoded assets not scanned again since the date (text of a DateTime).</summary>
        public int BarcodedAssetsMissingCount(DBSession session, string missingDate)
        {
            return Count(session, "barcode_date IS NOT NULL AND reconciled = 1 AND last_scanned_date < @p0", ParseDate(missingDate));
        }

        public int AllAuditedAssetsCount(DBSession session)
        {
            return Count(session, "audit_count > 0");
        }

        public int AssetsAuditedFirstTimeCount(DBSession session)
        {
            return Count(session, "audit_count = 1");
        }

        private static int Count(DBSession session, string condition, params object[] args)
        {
            return Convert.ToInt32(session.Scalar("SELECT COUNT(*) FROM asset WHERE " + condition, args));
        }

        private static DateTime ParseDate(string date)
        {
            DateTime value;
            if (DateTime.TryParse(date, CultureInfo.CurrentCulture, DateTimeStyles.None, out value) ||
                DateTime.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
            {
                return value;
            }
            throw new FormatException("Not a date: " + date);
        }
    }

    public class InventoryFactory
    {
        public static Inventory GetInstance(Credentials credentials)
        {
            return new Inventory();
        }
    }

}
