// Stand-in for the maker's business and data layer (BrariVan.Core.Licensing): the members the Dashboard add-in calls.

namespace BrariVan.Core.Licensing
{
    public enum LicenseItemName { Dashboard }

}
