// Stand-in for the maker's business and data layer (BrariVan.Business.Core.Localization): the members the Dashboard add-in calls.
using System;
using System.Collections.Generic;
using System.Data;
using BrariVan.Core.DataAccess;
using BrariVan.Core.Localization;

namespace BrariVan.Business.Core.Localization
{
    /// <summary>
    /// Texts by metadata id from the label table and by key from the resource_string table, read once per
    /// database file. A text the database does not have gives the default text, or "[id]" without one.
    /// </summary>
    public class LocalizationManager : ILocalizer
    {
        private readonly object _sync = new object();
        private string _loadedPath;
        private Dictionary<string, string> _labels;
        private Dictionary<string, string> _resources;

        public string this[int metadataId]
        {
            get { return GetLabelLocalized(metadataId); }
        }

        public string GetLabelLocalized(int metadataId)
        {
            return GetLocalizedString(metadataId, LocalizerDataType.Label, "[" + metadataId + "]");
        }

        public string GetLabelLocalized(int metadataId, string defaultText)
        {
            return GetLocalizedString(metadataId, LocalizerDataType.Label, defaultText);
        }

        public string GetLocalizedString(int metadataId, LocalizerDataType dataType, string defaultText)
        {
            string text;
            return Labels.TryGetValue(LabelKey(metadataId, dataType), out text) ? text : defaultText;
        }

        public string GetResourceString(string key)
        {
            string text;
            Load();
            return key != null && _resources.TryGetValue(key, out text) ? text : key;
        }

        public bool IsValidMetadataId(int metadataId)
        {
            return Labels.ContainsKey(LabelKey(metadataId, LocalizerDataType.Label));
        }

        private static string LabelKey(int metadataId, LocalizerDataType dataType)
        {
            return metadataId + "." + dataType;
        }

        private Dictionary<string, string> Labels
        {
            get
            {
                Load();
                return _labels;
            }
        }

        private void Load()
        {
            lock (_sync)
            {
                string path = DBSession.DatabasePath;
                if (_labels != null && _loadedPath == path)
                {
                    return;
                }
                Dictionary<string, string> labels = new Dictionary<string, string>();
                Dictionary<string, string> resources = new Dictionary<string, string>();
                using (DBSession session = DBSession.OpenNew(null).Connect())
                {
                    foreach (DataRow row in session.Query("SELECT metadata_id, data_type, text FROM label").Rows)
                    {
                        LocalizerDataType dataType = (LocalizerDataType)Enum.Parse(typeof(LocalizerDataType), Convert.ToString(row["data_type"]));
                        labels[LabelKey(Convert.ToInt32(row["metadata_id"]), dataType)] = Convert.ToString(row["text"]);
                    }
                    foreach (DataRow row in session.Query("SELECT key, text FROM resource_string").Rows)
                    {
                        resources[Convert.ToString(row["key"])] = Convert.ToString(row["text"]);
                    }
                }
                _labels = labels;
                _resources = resources;
                _loadedPath = path;
            }
        }
    }

}
