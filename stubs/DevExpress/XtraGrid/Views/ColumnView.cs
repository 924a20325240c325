// Stand-in for DevExpress.XtraGrid.Views.Base: BaseView (a view shown by a GridControl) and ColumnView (a view of
// rows and columns over the grid's data source). The data model is described in GridView.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
  public partial class BaseView : Component, ISupportInitialize
  {
    private GridControl _gridControl;

    public string Name { get; set; }

    public GridControl GridControl
    {
      get => _gridControl;
      set
      {
        _gridControl = value;
        if (value != null && value.MainView == null) value.MainView = this;
      }
    }

    /// <summary>Called by the GridControl when its DataSource changes.</summary>
    protected internal virtual void OnDataSourceChanged() { }

    public void BeginInit() { }
    public void EndInit() { }
  }

  public partial class ColumnView : BaseView
  {
    public ColumnView() { Columns = new GridColumnCollection(this); }

    public GridColumnCollection Columns { get; }

    /// <summary>The grid's data source (a DataView, DataTable, list ...).</summary>
    public object DataSource => GridControl?.DataSource;

    /// <summary>The visible columns in VisibleIndex order.</summary>
    public ReadOnlyCollection<GridColumn> VisibleColumns =>
      Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex < 0 ? int.MaxValue : c.VisibleIndex).ToList().AsReadOnly();

    /// <summary>The rows: the bound list itself, so a row handle is an index into it.</summary>
    protected IList List => (DataSource as IListSource)?.GetList() ?? DataSource as IList;

    public int RowCount => List?.Count ?? 0;
    public int DataRowCount => RowCount;

    public object GetRow(int rowHandle)
    {
      var list = List;
      return list != null && rowHandle >= 0 && rowHandle < list.Count ? list[rowHandle] : null;
    }

    public DataRow GetDataRow(int rowHandle) => (GetRow(rowHandle) as DataRowView)?.Row;

    public object GetRowCellValue(int rowHandle, string fieldName)
    {
      var column = Columns.ColumnByFieldName(fieldName) ?? new GridColumn { FieldName = fieldName };
      return GetRowCellValue(rowHandle, column);
    }

    public object GetRowCellValue(int rowHandle, GridColumn column)
    {
      var row = GetRow(rowHandle);
      var property = row == null || column.FieldName == null ? null : GetItemProperties()?.Find(column.FieldName, true);
      object value = property?.GetValue(row);
      GetCustomCellValue(rowHandle, column, ref value);
      return value;
    }

    /// <summary>Hook for unbound columns: may replace the value found in the data source.</summary>
    partial void GetCustomCellValue(int rowHandle, GridColumn column, ref object value);

    /// <summary>The text a cell shows: its editor's display text, with the column's DisplayFormat applied.</summary>
    public string GetRowCellDisplayText(int rowHandle, GridColumn column)
    {
      return column.RealColumnEdit.GetDisplayText(column.DisplayFormat, GetRowCellValue(rowHandle, column));
    }

    /// <summary>The rows a print or export takes, as row handles in view order; all rows here.</summary>
    protected internal virtual int[] GetPrintRowHandles() => Enumerable.Range(0, RowCount).ToArray();

    internal Type GetFieldType(string fieldName)
    {
      return fieldName == null ? null : GetItemProperties()?.Find(fieldName, true)?.PropertyType;
    }

    /// <summary>The fields of a row: from a typed list (DataView), else from the first row's type.</summary>
    protected internal PropertyDescriptorCollection GetItemProperties()
    {
      var list = List;
      if (list is ITypedList) return ((ITypedList)list).GetItemProperties(null);
      return list != null && list.Count > 0 ? TypeDescriptor.GetProperties(list[0]) : null;
    }

    /// <summary>Called when a column is added, removed or changed: the grid control shows the new column set.</summary>
    protected internal virtual void OnColumnsChanged() { GridControl?.OnViewColumnsChanged(this); }
  }
}
