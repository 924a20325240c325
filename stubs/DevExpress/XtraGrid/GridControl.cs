// Stand-in for DevExpress.XtraGrid.GridControl: a DataGridView showing its MainView's visible columns (data model in
// Views/GridView.cs).
using System;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
  public partial class GridControl : DataGridView
  {
    private BaseView _mainView;
    private bool _columnsDirty;

    /// <summary>
    /// In this stub the grid is a WinForms DataGridView that shows only the columns the view lists,
    /// with no automatic columns and no new-row line. In DevExpress the GridControl is its own
    /// control, and it draws the view's columns itself.
    /// </summary>
    public GridControl()
    {
      AutoGenerateColumns = false;
      AllowUserToAddRows = false;
    }

    public BaseView MainView
    {
      get => _mainView;
      set
      {
        _mainView = value;
        if (value != null && value.GridControl != this) value.GridControl = this;
        if (value != null && !ViewCollection.Contains(value)) ViewCollection.Add(value);
        OnViewColumnsChanged(value);
      }
    }

    public BaseViewCollection ViewCollection { get; } = new BaseViewCollection();

    public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

    protected override void OnDataSourceChanged(EventArgs e)
    {
      _pausedBinding = null; // Mono's grid binds the new source anew
      _mainView?.OnDataSourceChanged();
      base.OnDataSourceChanged(e);
    }

    /// <summary>Rebuilds the shown columns from the main view; put off until the grid has a window.</summary>
    internal void OnViewColumnsChanged(BaseView view)
    {
      // Column changes from any view other than MainView are dropped here. The shown columns are
      // rebuilt only from the main view.
      if (view != _mainView) return;
      _columnsDirty = true;
      if (IsHandleCreated) SyncColumns();
    }

    protected override void OnHandleCreated(EventArgs e)
    {
      base.OnHandleCreated(e);
      if (_columnsDirty) SyncColumns();
    }

    private void SyncColumns()
    {
      _columnsDirty = false;
      // Mono's grid paints from the first column it was scrolled to, even when fewer columns follow: scroll back.
      typeof(DataGridView).GetField("first_col_index", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this, 0);
      HorizontalScrollingOffset = 0;
      Columns.Clear();
      var view = _mainView as ColumnView;
      if (view == null) return;
      foreach (var column in view.VisibleColumns)
        Columns.Add(new DataGridViewTextBoxColumn { Name = column.Name ?? column.FieldName, DataPropertyName = column.FieldName, HeaderText = column.Caption, Width = column.Width, Tag = column });
      GuiView?.UpdateAutoFilterRow();
    }

    protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
    {
      var column = e.ColumnIndex >= 0 ? Columns[e.ColumnIndex].Tag as GridColumn : null;
      if (column != null && e.RowIndex >= 0)
      {
        e.Value = ((ColumnView)_mainView).GetRowCellDisplayText(e.RowIndex, column);
        e.FormattingApplied = true;
      }
      base.OnCellFormatting(e);
    }
  }

  public partial class BaseViewCollection : Collection<BaseView>
  {
    public void AddRange(BaseView[] views) { foreach (var view in views) if (!Contains(view)) Add(view); }
  }
}
