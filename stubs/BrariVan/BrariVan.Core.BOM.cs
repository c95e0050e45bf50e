// Stand-in for the maker's business and data layer (BrariVan.Core.BOM): the members the Dashboard add-in calls.
using System.Collections.Generic;

namespace BrariVan.Core.BOM
{
    /// <summary>A field of a view definition, named by its column.</summary>
    public class FieldObject
    {
        public FieldObject(string fieldName) { FieldName = fieldName; }

        public string FieldName { get; private set; }
    }

    /// <summary>Record ids, e.g. the keys of the rows to drill across to.</summary>
    public class IdCollection : List<int>
    {
    }

}
