// Stand-in for the maker's business and data layer (BrariVan.Utility.Filter): the members the Dashboard add-in calls.
using System;
using System.Collections.Generic;

namespace BrariVan.Utility.Filter
{
    /// <summary>
    /// A condition on the fields of a view: FieldName compared with Values (Equal, NotEqual, Like: the first
    /// value; In: any of them), or the Parameters joined by And / Or. EmptyParameter: no condition.
    /// </summary>
    [Serializable]
    public class FilterParameter
    {
        public FilterParameter()
        {
            Type = ParameterType.EmptyParameter;
            Values = new List<string>();
            Parameters = new List<FilterParameter>();
        }

        public ParameterType Type { get; set; }
        public string FieldName { get; set; }
        public List<string> Values { get; set; }
        public List<FilterParameter> Parameters { get; set; }
    }

    public enum ParameterType { EmptyParameter, Equal, NotEqual, In, Like, And, Or }

}
