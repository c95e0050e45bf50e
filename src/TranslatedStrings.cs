using BrariVan.Core.Localization;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
  /// <summary>
  /// Description:   Handling of localized strings.
  /// </summary>
  internal static class TranslatedStrings
  {
    #region Constants

    private const int GroupByMetadataId = 4891;

    private const int ByMetadataId = 4892;

    private const int AndMetadataId = 4893;

    private const int FilteredByMetadataId = 4894;

    private const int NoSecondDimensionMetadataId = 4890;

    #endregion

    #region Private variables

    private static string _groupedByTranslated = null;
    private static string _by = null;
    private static string _and = null;
    private static string _filteredBy = null;
    private static string _none = null;

    #endregion

    #region Public properties

    internal static string GroupedByTranslated
    {
      get
      {
        // An empty string counts as unset just like null, so if the localizer returns empty text
        // the lookup runs again on every read instead of being stored.
        if (string.IsNullOrEmpty(_groupedByTranslated))
        {
          // The lookup goes through DashboardAddIn.Instance on first access, so the add-in must be
          // set up before any of these properties is read.
          _groupedByTranslated = DashboardAddIn.Instance.Localizer.GetLocalizedString(GroupByMetadataId, LocalizerDataType.AGN, " grouped by ");
        }

        return _groupedByTranslated;
      }
    }

    public static string By
    {
      get
      {
        if (string.IsNullOrEmpty(_by))
        {
          _by = DashboardAddIn.Instance.Localizer.GetLocalizedString(ByMetadataId, LocalizerDataType.AGN, " by ");
        }

        return _by;
      }
    }

    public static string And
    {
      get
      {
        if (string.IsNullOrEmpty(_and))
        {
          _and = DashboardAddIn.Instance.Localizer.GetLocalizedString(AndMetadataId, LocalizerDataType.AGN, " and ");
        }

        return _and;
      }
    }

    public static string FilteredBy
    {
      get
      {
        // The default keeps a {0} format item, so the value is a format pattern that takes one
        // argument; the leading comma and the surrounding spaces are part of the returned text.
        if (string.IsNullOrEmpty(_filteredBy))
        {
          _filteredBy = DashboardAddIn.Instance.Localizer.GetLocalizedString(FilteredByMetadataId, LocalizerDataType.AGN, ", (filtered by {0}) ");
        }

        return _filteredBy;
      }
    }

    public static string None
    {
      get
      {
        if (string.IsNullOrEmpty(_none))
        {
          _none = DashboardAddIn.Instance.Localizer.GetLocalizedString(NoSecondDimensionMetadataId, LocalizerDataType.AGN, "<none>");
        }

        return _none;
      }
    }

    #endregion
  }
}
