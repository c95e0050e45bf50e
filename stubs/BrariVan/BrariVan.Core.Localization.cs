// Stand-in for the maker's business and data layer (BrariVan.Core.Localization): the members the Dashboard add-in calls.
using BrariVan.Business.Core.Localization;

namespace BrariVan.Core.Localization
{
    public class Help_Desk
    {
        public const int ModulesNameLabelKeyID = 1001;
    }

    /// <summary>Texts by metadata id (the label table of the database).</summary>
    public interface ILocalizer
    {
        string this[int metadataId] { get; }
        string GetLabelLocalized(int metadataId);
        string GetLabelLocalized(int metadataId, string defaultText);
    }

    public class LK
    {
        public const int STRTITLE_VIEWS_MANAGE = 1002;
        public const int STRTITLE_VIEWS_SAVE_CURRENT = 1003;
        public const int STRTITLE_VIEWS_SAVE_CURRENT_AS = 1004;
        public const int STRTITLE_VIEWS_ABANDON_CHANGES = 1005;
        public const int STRBTN_REFRESH = 1006;
        public const int STRTITLE_VIEWS_SYSTEM_DEFAULT = 1007;
        public const int STRTITLE_VIEWS_PUBLIC = 1008;
        public const int STRNAME_POINT_IN_TIME_DATA_TYPE_NAME_LOCAL_KEY = 1009;
        public const int STRNAME_TRENDEDVALUES_DATA_TYPE_NAME_LOCAL_KEY = 1010;
        public const int STRBOMCVTABCURRENTVIEW = 1011;
    }

    public class Localization
    {
        private static readonly LocalizationManager DefaultLocalizer = new LocalizationManager();

        public static ILocalizer GetDefaultLocalizer()
        {
            return DefaultLocalizer;
        }
    }

    /// <summary>The kind of a localized text: labels, and the AGN texts (phrases put together at run time).</summary>
    public enum LocalizerDataType { Label, AGN }

}
