// Stand-in for DevExpress.XtraGrid.Columns: GridColumn (one column of a grid view: the field it shows, its caption,
// place, width, display format and editor) and GridColumnCollection (a view's columns).
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
  public partial class GridColumn : Component
  {
    private string _caption, _fieldName;
    private bool _visible;
    private int _visibleIndex = -1, _width = 75;
    private RepositoryItem _defaultEdit;

    public string Name { get; set; }
    public string Caption { get => string.IsNullOrEmpty(_caption) ? _fieldName : _caption; set { _caption = value; Changed(); } }
    public string FieldName { get => _fieldName; set { _fieldName = value; _defaultEdit = null; Changed(); } }
    public bool Visible { get => _visible; set { _visible = value; Changed(); } }
    /// <summary>Position among the visible columns; a negative index hides the column.</summary>
    public int VisibleIndex { get => _visible ? _visibleIndex : -1; set { _visibleIndex = value; _visible = value >= 0; Changed(); } }
    public int Width { get => _width; set { _width = value; Changed(); } }
    public FormatInfo DisplayFormat { get; } = new FormatInfo();
    public RepositoryItem ColumnEdit { get; set; }

    /// <summary>The view the column belongs to, set when it is added to the view's Columns.</summary>
    public ColumnView View { get; internal set; }

    /// <summary>The type of the bound field, from the view's data source.</summary>
    public Type ColumnType => View?.GetFieldType(FieldName) ?? typeof(object);

    /// <summary>The editor in use: ColumnEdit, or a default one for the field type (a check editor for bool).</summary>
    public RepositoryItem RealColumnEdit
    {
      get
      {
        if (ColumnEdit != null) return ColumnEdit;
        var wanted = ColumnType == typeof(bool) ? typeof(RepositoryItemCheckEdit) : typeof(RepositoryItem);
        if (_defaultEdit == null || _defaultEdit.GetType() != wanted) _defaultEdit = (RepositoryItem)Activator.CreateInstance(wanted);
        return _defaultEdit;
      }
    }

    private void Changed() { View?.OnColumnsChanged(); }
  }

  public partial class GridColumnCollection : Collection<GridColumn>
  {
    private readonly ColumnView _view;

    public GridColumnCollection(ColumnView view) { _view = view; }

    public GridColumn this[string fieldName] => ColumnByFieldName(fieldName);

    public GridColumn ColumnByFieldName(string fieldName)
    {
      foreach (var column in this)
        if (string.Equals(column.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)) return column;
      return null;
    }

    public void AddRange(GridColumn[] columns) { foreach (var column in columns) Add(column); }

    protected override void InsertItem(int index, GridColumn item) { item.View = _view; base.InsertItem(index, item); _view.OnColumnsChanged(); }
    protected override void SetItem(int index, GridColumn item) { item.View = _view; base.SetItem(index, item); _view.OnColumnsChanged(); }
    protected override void RemoveItem(int index) { this[index].View = null; base.RemoveItem(index); _view.OnColumnsChanged(); }
    protected override void ClearItems() { foreach (var column in this) column.View = null; base.ClearItems(); _view.OnColumnsChanged(); }
  }
}
