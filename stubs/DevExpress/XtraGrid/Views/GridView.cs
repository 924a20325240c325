// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView and the option objects it carries.
//
// Data model: a GridControl is a DataGridView; its DataSource (a DataView, DataTable or list) holds the rows. A view
// (GridView : ColumnView : BaseView) is the GridControl's MainView: it keeps the GridColumns (FieldName = property of
// the row, Caption, Visible/VisibleIndex, Width, DisplayFormat, ColumnEdit/RealColumnEdit) and reads rows straight
// from the bound list: a row handle is an index into the DataSource's list (for a DataView, in the
// view's filter and sort order; filter or sort the DataView to change the rows). The GridControl shows the visible
// columns in VisibleIndex order as DataGridView columns with cells formatted by GetRowCellDisplayText.
// PrintableComponentLink prints/exports the view's VisibleColumns over GetPrintRowHandles(); with
// OptionsPrint.PrintSelectedRowsOnly that asks the partial hook GetSelectedRowHandles for the selected rows.
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
  public partial class GridView : ColumnView
  {
    public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
    public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
    public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
    public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
    public GridOptionsView OptionsView { get; } = new GridOptionsView();

    protected internal override int[] GetPrintRowHandles()
    {
      if (!OptionsPrint.PrintSelectedRowsOnly) return base.GetPrintRowHandles();
      int[] rowHandles = null;
      GetSelectedRowHandles(ref rowHandles);
      return rowHandles ?? base.GetPrintRowHandles();
    }

    /// <summary>Hook for the selected rows (row handles in view order), for printing the selected rows only.</summary>
    partial void GetSelectedRowHandles(ref int[] rowHandles);

    /// <summary>Without AutoPopulateColumns off, a view without columns makes one per field of a new data source.</summary>
    protected internal override void OnDataSourceChanged()
    {
      if (!OptionsBehavior.AutoPopulateColumns || Columns.Count > 0 || DataSource == null) return;
      var properties = GetItemProperties();
      for (var i = 0; properties != null && i < properties.Count; i++)
        Columns.Add(new Columns.GridColumn { FieldName = properties[i].Name, Visible = true, VisibleIndex = i });
    }
  }

  public partial class GridOptionsBehavior
  {
    public DefaultBoolean AllowAddRows { get; set; } = DefaultBoolean.Default;
    public DefaultBoolean AllowDeleteRows { get; set; } = DefaultBoolean.Default;
    public bool AutoPopulateColumns { get; set; } = true;
    public bool Editable { get; set; } = true;
    public bool ReadOnly { get; set; }
  }

  public partial class GridOptionsCustomization
  {
    public bool AllowGroup { get; set; } = true;
  }

  public partial class GridOptionsPrint
  {
    public bool AutoWidth { get; set; } = true;
    public bool PrintSelectedRowsOnly { get; set; }
  }

  public partial class GridOptionsSelection
  {
    public bool EnableAppearanceFocusedCell { get; set; } = true;
  }

  public partial class GridOptionsView
  {
    public bool ColumnAutoWidth { get; set; } = true;
    public bool EnableAppearanceEvenRow { get; set; }
    public bool ShowAutoFilterRow { get; set; }
    public bool ShowGroupPanel { get; set; } = true;
    public bool ShowIndicator { get; set; } = true;
  }
}
