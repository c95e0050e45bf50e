/*
 * Holds a FilterParameter together with a filter string in a serializable object whose only logic,
 * IsEmpty, judges emptiness from the parameter alone.
 */
using BrariVan.Utility.Filter;

namespace BrariVan.Application.TechnicianClient.AddIn.Dashboard
{
  using System;

  [Serializable]
  public class Filter
  {
    private FilterParameter _filterParameter;
    private string _filterString;

    public FilterParameter FilterParameter
    {
      get
      {
        return this._filterParameter;
      }
      set
      {
        this._filterParameter = value;
      }
    }

    public string FilterString
    {
      get
      {
        return this._filterString;
      }
      set
      {
        this._filterString = value;
      }
    }

    public Filter(FilterParameter filterParameter, string filterstring)
    {
      FilterParameter = filterParameter;
      FilterString = filterstring;
    }

    /// <summary>
    /// Returns true for a null parameter or one whose Type is EmptyParameter. FilterString is not
    /// checked, so a filter that has text but no usable parameter still counts as empty.
    /// </summary>
    public bool IsEmpty()
    {
      return FilterParameter == null || FilterParameter.Type == ParameterType.EmptyParameter;
    }
  }
}
