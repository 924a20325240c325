/*
 * Turns filter text typed by the user into DataView RowFilter syntax by parsing it as a DevExpress
 * criteria expression and rewriting that as a DataSet WHERE clause.
 */
using DevExpress.Data.Filtering;

namespace TrueLastLogon.Data.Filtering
{
  /// <summary>
  /// Represents a parser which allows to parse user entered clauses in the format 
  /// compatible with the <see cref="System.Data.DataView.RowFilter" /> property.
  /// </summary>
  public class DataFilterParser
  {
    /// <summary>
    /// Returns the filter expression that corresponds to a filter criteria that represent the filter 
    /// text specified by the user.
    /// </summary>
    /// <remarks>
    /// This function takes the filter specified by the user and parses it using the DevExpress
    /// filter string parser to create a filter expression that can be applied to the
    /// DataView's <see cref="System.Data.DataView.RowFilter" /> property.
    /// 
    /// We use the DevExpress library because it was hard to deal with some string representation
    /// of DateTimes because they are formatted with user's current culture, while the rowfilter
    /// parser always expected the date in US format.
    /// </remarks>
    /// <param name="filter">The filter text specified by the user.</param>
    public static string GetDataViewFilterExpression(string filter)
    {
      // Null, empty or whitespace-only text returns null, which means no filter.
      if (filter == null || filter.Trim() == string.Empty)
        return null;

      try
      {
        // Both parsing and conversion can throw. Any failure returns the text unchanged, so
        // invalid input reaches RowFilter as typed and fails, or is applied, there.
        var criteria = CriteriaOperator.Parse(filter);
        var filterString = CriteriaToWhereClauseHelper.GetDataSetWhere(criteria);
        return filterString;
      }
      catch
      {
        return filter;
      }
    }
  }
}
