// Stand-in for the GUI side of the DevExpress grid (on top of the data model in XtraGrid/): the events a user's
// actions raise (focus, selection, right-click menu, editor showing, row count and data source changes), row
// selection by row handle, data updates, unbound column values, sort info, style conditions, the filter
// (ActiveFilterString, applied to a bound DataTable's DefaultView together with the filter the program sets there)
// with a filter panel and a filter editor, and the pop-up cell editor (a PopupContainerControl shown under the cell).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.Data
{
  /// <summary>
  /// UnboundColumnType lists the same members as in DevExpress, but the only unbound columns this
  /// stub fills are those whose value comes from CustomUnboundColumnData (unbound expressions are
  /// not evaluated here).
  /// </summary>
  public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
  public enum ColumnSortOrder { None, Ascending, Descending }
}

namespace DevExpress.XtraGrid
{
  public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }

  /// <summary>Colours a row (or cell) whose values meet a condition; expressions of the form [!]IsNullOrEmpty([Field]).</summary>
  public class StyleFormatCondition
  {
    private static readonly Regex IsNullOrEmpty = new Regex(@"^\s*(!|Not\s+)?\s*IsNullOrEmpty\(\s*\[([^\]]+)\]\s*\)\s*$", RegexOptions.IgnoreCase);

    public AppearanceObject Appearance { get; } = new AppearanceObject();
    public bool ApplyToRow { get; set; }
    public GridColumn Column { get; set; }
    public FormatConditionEnum Condition { get; set; }
    public string Expression { get; set; }
    public object Value1 { get; set; }

    internal bool Matches(ColumnView view, int rowHandle)
    {
      // Only Expression conditions of the form [!]IsNullOrEmpty([Field]) and Equal conditions on a
      // column ever match in this stub. Any other expression or operator gives false, unlike
      // DevExpress, which evaluates full criteria expressions and every FormatConditionEnum
      // operator.
      if (Condition == FormatConditionEnum.Expression)
      {
        var match = IsNullOrEmpty.Match(Expression ?? string.Empty);
        if (!match.Success) return false;
        var empty = string.IsNullOrEmpty(Convert.ToString(view.GetRowCellValue(rowHandle, match.Groups[2].Value)));
        return match.Groups[1].Success ? !empty : empty;
      }
      if (Condition == FormatConditionEnum.Equal && Column != null) return Equals(view.GetRowCellValue(rowHandle, Column), Value1);
      return false;
    }
  }

  public class StyleFormatConditionCollection : Collection<StyleFormatCondition>
  {
    public void AddRange(StyleFormatCondition[] conditions) { foreach (var condition in conditions) Add(condition); }
  }

  public partial class GridControl
  {
    private object _lastDataSource;
    private int _lastRowCount = -1, _lastFocusedRow = -1;
    private CurrencyManager _pausedBinding;

    public object MenuManager { get; set; }
    public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

    private GridView GuiView => MainView as GridView;

    /// <summary>Applies the view's options to the DataGridView: read-only cells (edits go through pop-up editors),
    /// whole-row selection, one or many rows.</summary>
    internal void ApplyViewOptions()
    {
      ReadOnly = true;
      AllowUserToDeleteRows = false;
      AllowUserToResizeRows = false;
      SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      var view = GuiView;
      if (view == null) return;
      MultiSelect = view.OptionsSelection.MultiSelect;
      RowHeadersVisible = view.OptionsView.ShowIndicator;
      AllowUserToOrderColumns = view.OptionsCustomization.AllowColumnMoving;
      if (view.OptionsView.EnableAppearanceEvenRow) AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(245, 245, 245);
      if (view.Appearance.SelectedRow.BackColor != Color.Empty)
      {
        DefaultCellStyle.SelectionBackColor = view.Appearance.SelectedRow.BackColor;
        DefaultCellStyle.SelectionForeColor = ForeColor;
      }
      view.UpdateFilterPanel();
    }

    protected override void OnCreateControl()
    {
      base.OnCreateControl();
      ApplyViewOptions();
    }

    protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
    {
      base.OnDataBindingComplete(e);
      ApplyViewOptions();
      if (!ReferenceEquals(_lastDataSource, DataSource))
      {
        _lastDataSource = DataSource;
        _lastRowCount = -1; // a new source tells its row count even when it has as many rows
        GuiView?.OnGuiDataSourceChanged();
      }
      CheckRowCount();
    }

    private void CheckRowCount()
    {
      var view = GuiView;
      if (view == null || view.InDataUpdate || view.RowCount == _lastRowCount) return;
      _lastRowCount = view.RowCount;
      view.RaiseRowCountChanged();
    }

    protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e) { base.OnRowsAdded(e); CheckRowCount(); }
    protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e) { base.OnRowsRemoved(e); CheckRowCount(); }

    /// <summary>From the view's BeginDataUpdate to its EndDataUpdate the grid neither paints nor follows the changes of
    /// its source, as the grid does: Mono's grid stops listening to its binding, and reads the source anew at the end.</summary>
    internal void BeginDataUpdate()
    {
      _pausedBinding = DataSource == null ? null : BindingContext?[DataSource, DataMember] as CurrencyManager;
      if (_pausedBinding == null) return;
      _pausedBinding.ListChanged -= GridHandler<ListChangedEventHandler>("OnListChanged");
      _pausedBinding.PositionChanged -= GridHandler<EventHandler>("OnListPositionChanged");
    }

    internal void EndDataUpdate()
    {
      if (_pausedBinding != null)
      {
        _pausedBinding.ListChanged += GridHandler<ListChangedEventHandler>("OnListChanged");
        _pausedBinding.PositionChanged += GridHandler<EventHandler>("OnListPositionChanged");
        _pausedBinding.Refresh();
        _pausedBinding = null;
      }
      CheckRowCount();
      Invalidate();
    }

    /// <summary>The handler with which Mono's grid follows its binding.</summary>
    private T GridHandler<T>(string method) where T : class
    {
      return Delegate.CreateDelegate(typeof(T), this, typeof(DataGridView).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)) as T;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      if (GuiView?.InDataUpdate != true) base.OnPaint(e);
    }

    protected override void OnSelectionChanged(EventArgs e)
    {
      base.OnSelectionChanged(e);
      GuiView?.RaiseSelectionChanged();
    }

    protected override void OnCurrentCellChanged(EventArgs e)
    {
      base.OnCurrentCellChanged(e);
      var row = CurrentCell?.RowIndex ?? -1;
      if (row == _lastFocusedRow) return;
      var previous = _lastFocusedRow;
      _lastFocusedRow = row;
      GuiView?.RaiseFocusedRowChanged(previous, row);
    }

    protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e) { base.OnColumnWidthChanged(e); GuiView?.PlaceAutoFilterBoxes(); }
    protected override void OnColumnDisplayIndexChanged(DataGridViewColumnEventArgs e) { base.OnColumnDisplayIndexChanged(e); GuiView?.PlaceAutoFilterBoxes(); }
    protected override void OnScroll(ScrollEventArgs e) { base.OnScroll(e); GuiView?.PlaceAutoFilterBoxes(); }
    protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); GuiView?.PlaceAutoFilterBoxes(); }

    protected override void OnSorted(EventArgs e)
    {
      base.OnSorted(e);
      GuiView?.OnGuiSorted();
    }

    protected override void OnCellClick(DataGridViewCellEventArgs e)
    {
      base.OnCellClick(e);
      if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
      var view = GuiView;
      var column = Columns[e.ColumnIndex].Tag as GridColumn;
      if (view == null || column == null) return;
      view.FocusedColumn = column;
      if (view.HasPopupEditor(e.RowIndex, column)) view.ShowPopupEditor();
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      // A right click focuses and selects the row under the mouse first, as the grid does.
      if (e.Button == MouseButtons.Right)
      {
        var hit = HitTest(e.X, e.Y);
        if (hit.RowIndex >= 0 && hit.RowIndex < Rows.Count && !Rows[hit.RowIndex].Selected)
        {
          ClearSelection();
          CurrentCell = Rows[hit.RowIndex].Cells[Math.Max(0, hit.ColumnIndex)];
          Rows[hit.RowIndex].Selected = true;
        }
        // Mono's grid reselects the clicked row alone: the selected rows stay selected, as in the grid.
        var selected = SelectedRows.Cast<DataGridViewRow>().ToList();
        base.OnMouseDown(e);
        foreach (var row in selected) row.Selected = true;
        return;
      }
      // Mono's grid drops the selection on a Ctrl+click: the other rows stay selected and the clicked one toggles, as in the grid.
      var clicked = HitTest(e.X, e.Y);
      if (e.Button == MouseButtons.Left && ModifierKeys == Keys.Control && MultiSelect && clicked.RowIndex >= 0 && clicked.ColumnIndex >= 0)
      {
        var others = SelectedRows.Cast<DataGridViewRow>().Where(r => r.Index != clicked.RowIndex).ToList();
        var wasSelected = Rows[clicked.RowIndex].Selected;
        base.OnMouseDown(e);
        foreach (var row in others) row.Selected = true;
        Rows[clicked.RowIndex].Selected = !wasSelected;
        return;
      }
      base.OnMouseDown(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      base.OnMouseUp(e);
      if (e.Button == MouseButtons.Right) GuiView?.RaisePopupMenuShowing(e.Location);
    }

    protected override void OnRowPrePaint(DataGridViewRowPrePaintEventArgs e)
    {
      var view = GuiView;
      // Only ApplyToRow conditions with a ForeColor take effect here, and only the row's fore
      // colour is set. DevExpress applies the whole appearance (back colour, font and so on) and
      // also colours single cells.
      if (view != null && e.RowIndex >= 0 && e.RowIndex < Rows.Count)
        foreach (var condition in view.FormatConditions.Where(c => c.ApplyToRow && c.Appearance.ForeColor != Color.Empty))
          Rows[e.RowIndex].DefaultCellStyle.ForeColor = condition.Matches(view, e.RowIndex) ? condition.Appearance.ForeColor : Color.Empty;
      base.OnRowPrePaint(e);
    }
  }
}

namespace DevExpress.XtraGrid.Columns
{
  public enum AutoFilterCondition { Default, Like, Equals, Contains, BeginsWith, EndsWith }

  public class OptionsColumn
  {
    public bool AllowEdit { get; set; } = true;
    public bool ReadOnly { get; set; }
    public bool AllowSort { get; set; } = true;
  }

  public class OptionsColumnFilter
  {
    public AutoFilterCondition AutoFilterCondition { get; set; }
    public bool AllowFilter { get; set; } = true;
  }

  public partial class GridColumn
  {
    public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
    public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
    public UnboundColumnType UnboundType { get; set; }
  }

  public class GridColumnSortInfo
  {
    public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
    public GridColumn Column { get; }
    public ColumnSortOrder SortOrder { get; }
  }

  public class GridColumnSortInfoCollection : ReadOnlyCollection<GridColumnSortInfo>
  {
    internal GridColumnSortInfoCollection(IList<GridColumnSortInfo> list) : base(list) { }
  }
}

namespace DevExpress.XtraGrid.Views.Base
{
  public enum ShowFilterPanelMode { Default, ShowAlways, Never }

  public class FocusedRowChangedEventArgs : EventArgs
  {
    public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
    public int PrevFocusedRowHandle { get; }
    public int FocusedRowHandle { get; }
  }

  public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

  public class CustomColumnDataEventArgs : EventArgs
  {
    public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row) { Column = column; ListSourceRowIndex = listSourceRowIndex; Row = row; IsGetData = true; }
    public GridColumn Column { get; }
    public int ListSourceRowIndex { get; }
    public object Row { get; }
    /// <summary>
    /// IsGetData is fixed at true in this stub. DevExpress also raises CustomUnboundColumnData with
    /// IsGetData false when an edited unbound value is to be stored.
    /// </summary>
    public bool IsGetData { get; }
    public object Value { get; set; }
  }

  public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

  public class FilterControlEventArgs : EventArgs
  {
    public FilterControlEventArgs(Control filterControl) { FilterControl = filterControl; }
    public Control FilterControl { get; }
    public bool ShowFilterEditor { get; set; } = true;
  }

  public delegate void FilterControlEventHandler(object sender, FilterControlEventArgs e);

  public partial class ColumnView
  {
    private GridColumn _focusedColumn;
    private int _dataUpdates;

    public event CustomColumnDataEventHandler CustomUnboundColumnData;

    internal bool InDataUpdate => _dataUpdates > 0;

    #region Rows and selection

    public int FocusedRowHandle
    {
      get => GridControl?.CurrentCell?.RowIndex ?? -1;
      set
      {
        var grid = GridControl;
        if (grid == null || value < 0 || value >= grid.Rows.Count || grid.Columns.Count == 0) return;
        var column = grid.CurrentCell?.ColumnIndex ?? 0;
        grid.CurrentCell = grid.Rows[value].Cells[Math.Max(0, column)];
      }
    }

    public GridColumn FocusedColumn
    {
      get => _focusedColumn ?? (GridControl?.CurrentCell != null ? GridControl.Columns[GridControl.CurrentCell.ColumnIndex].Tag as GridColumn : null) ?? VisibleColumns.FirstOrDefault();
      set => _focusedColumn = value;
    }

    public object GetFocusedRow() { return GetRow(FocusedRowHandle); }

    /// <summary>The row handle of a data source row: the list index.</summary>
    public int GetRowHandle(int dataSourceIndex) { return dataSourceIndex; }

    public int[] GetSelectedRows()
    {
      var grid = GridControl;
      if (grid == null) return new int[0];
      var rows = grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).ToList();
      if (rows.Count == 0) rows.AddRange(grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex).Distinct());
      rows.Sort();
      return rows.ToArray();
    }

    public int SelectedRowsCount => GetSelectedRows().Length;

    public void SelectRow(int rowHandle)
    {
      var grid = GridControl;
      if (grid != null && rowHandle >= 0 && rowHandle < grid.Rows.Count) grid.Rows[rowHandle].Selected = true;
    }

    public void ClearSelection() { GridControl?.ClearSelection(); }

    public void BeginDataUpdate()
    {
      if (_dataUpdates++ == 0) GridControl?.BeginDataUpdate();
    }

    public void EndDataUpdate()
    {
      if (_dataUpdates > 0) _dataUpdates--;
      if (_dataUpdates == 0) GridControl?.EndDataUpdate();
    }

    public void BestFitColumns() { GridControl?.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells); }


    /// <summary>Unbound columns get their value from CustomUnboundColumnData; a dotted field name is a property path.</summary>
    partial void GetCustomCellValue(int rowHandle, GridColumn column, ref object value)
    {
      if (column.UnboundType != UnboundColumnType.Bound && CustomUnboundColumnData != null)
      {
        // The row handle is passed as the list source index. This stub makes handles equal list
        // indexes, where DevExpress maps between the two once rows are sorted or filtered.
        var e = new CustomColumnDataEventArgs(column, rowHandle, GetRow(rowHandle));
        CustomUnboundColumnData(this, e);
        value = e.Value;
        return;
      }
      if (value != null || column.FieldName == null || !column.FieldName.Contains(".")) return;
      object current = GetRow(rowHandle);
      foreach (var part in column.FieldName.Split('.'))
      {
        if (current == null) break;
        current = TypeDescriptor.GetProperties(current).Find(part, true)?.GetValue(current);
      }
      value = current;
    }

    #endregion
  }
}

namespace DevExpress.XtraGrid.Views.Grid
{
  public enum GridMultiSelectMode { RowSelect, CellSelect }
  public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

  public partial class GridOptionsCustomization
  {
    public bool AllowColumnMoving { get; set; } = true;
    public bool AllowFilter { get; set; } = true;
    public bool AllowSort { get; set; } = true;
  }

  public partial class GridOptionsSelection
  {
    public bool MultiSelect { get; set; }
    public GridMultiSelectMode MultiSelectMode { get; set; }
  }

  public partial class GridOptionsView
  {
    public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
  }

  public class GridOptionsDetail { public bool EnableMasterViewMode { get; set; } = true; }
  public class GridOptionsMenu { public bool EnableColumnMenu { get; set; } = true; }
  public class GridOptionsNavigation { public bool UseTabKey { get; set; } = true; }

  public class GridViewAppearances
  {
    public AppearanceObject FocusedRow { get; } = new AppearanceObject();
    public AppearanceObject SelectedRow { get; } = new AppearanceObject();
    public AppearanceObject Row { get; } = new AppearanceObject();
  }

  public class CustomRowCellEditEventArgs : EventArgs
  {
    public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem item) { RowHandle = rowHandle; Column = column; RepositoryItem = item; }
    public int RowHandle { get; }
    public GridColumn Column { get; }
    public RepositoryItem RepositoryItem { get; set; }
  }

  public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

  public class PopupMenuShowingEventArgs : EventArgs
  {
    public PopupMenuShowingEventArgs(GridHitInfo hitInfo) { HitInfo = hitInfo; }
    public GridHitInfo HitInfo { get; }
    public bool Allow { get; set; } = true;
  }

  public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

  public partial class GridView
  {
    private string _activeFilter = string.Empty, _presetFilter, _appliedFilter;
    private DataView _filteredView;
    private GridColumnSortInfoCollection _sortInfo;
    private Panel _filterPanel, _autoFilterRow;
    private ToolStripDropDown _popup;

    public event EventHandler DataSourceChanged;
    public event EventHandler RowCountChanged;
    public event FocusedRowChangedEventHandler FocusedRowChanged;
    public event SelectionChangedEventHandler SelectionChanged;
    public event CancelEventHandler ShowingEditor;
    public event CustomRowCellEditEventHandler CustomRowCellEdit;
    public event PopupMenuShowingEventHandler PopupMenuShowing;
    public event FilterControlEventHandler FilterEditorCreated;

    public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
    public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
    public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
    public GridViewAppearances Appearance { get; } = new GridViewAppearances();
    public StyleFormatConditionCollection FormatConditions { get; } = new StyleFormatConditionCollection();
    /// <summary>
    /// FocusRectStyle is stored only; nothing in this stub draws by it, unlike DevExpress, which
    /// draws the focus rectangle in the chosen style.
    /// </summary>
    public DrawFocusRectStyle FocusRectStyle { get; set; }
    /// <summary>
    /// GroupCount is always 0 here, since this stub has no grouping; in DevExpress it counts the
    /// grouped columns.
    /// </summary>
    public int GroupCount => 0;

    partial void GetSelectedRowHandles(ref int[] rowHandles) { rowHandles = GetSelectedRows(); }

    internal void OnGuiDataSourceChanged()
    {
      _sortInfo = null;
      HookFilter();
      ApplyFilter(); // the view's filter stays on a new source
      DataSourceChanged?.Invoke(this, EventArgs.Empty);
    }

    internal void RaiseRowCountChanged() { RowCountChanged?.Invoke(this, EventArgs.Empty); }
    internal void RaiseSelectionChanged() { SelectionChanged?.Invoke(this, new SelectionChangedEventArgs()); }
    internal void RaiseFocusedRowChanged(int previous, int row) { FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(previous, row)); }
    internal void OnGuiSorted() { _sortInfo = null; }

    internal void RaisePopupMenuShowing(Point location)
    {
      PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(CalcHitInfo(location)));
    }

    public GridHitInfo CalcHitInfo(Point point)
    {
      var info = new GridHitInfo();
      var grid = GridControl;
      if (grid == null) return info;
      var hit = grid.HitTest(point.X, point.Y);
      if (hit.Type == DataGridViewHitTestType.Cell || hit.Type == DataGridViewHitTestType.RowHeader)
      {
        info.RowHandle = hit.RowIndex;
        // A hit on the row header gives GridHitTest.None here, where DevExpress reports
        // RowIndicator.
        info.HitTest = hit.Type == DataGridViewHitTestType.Cell ? GridHitTest.RowCell : GridHitTest.None;
      }
      else if (hit.Type == DataGridViewHitTestType.ColumnHeader) info.HitTest = GridHitTest.Column;
      else info.HitTest = GridHitTest.EmptyRow;
      return info;
    }


    #region Sorting

    /// <summary>The grid's sort: the column the user sorted by, if any.</summary>
    public GridColumnSortInfoCollection SortInfo
    {
      get
      {
        if (_sortInfo != null) return _sortInfo;
        var list = new List<GridColumnSortInfo>();
        var grid = GridControl;
        var sorted = grid?.SortedColumn?.Tag as GridColumn;
        if (sorted != null && grid.SortOrder != System.Windows.Forms.SortOrder.None)
          list.Add(new GridColumnSortInfo(sorted, grid.SortOrder == System.Windows.Forms.SortOrder.Ascending ? ColumnSortOrder.Ascending : ColumnSortOrder.Descending));
        return _sortInfo = new GridColumnSortInfoCollection(list);
      }
    }

    #endregion

    #region Editor

    private RepositoryItem GetCellEdit(int rowHandle, GridColumn column)
    {
      var e = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
      CustomRowCellEdit?.Invoke(this, e);
      return e.RepositoryItem;
    }

    internal bool HasPopupEditor(int rowHandle, GridColumn column) { return GetCellEdit(rowHandle, column) is RepositoryItemPopupContainerEdit; }

    /// <summary>Activates the focused cell's editor (asking ShowingEditor); cells are read-only, so nothing more shows.</summary>
    public void ShowEditor() { CanShowEditor(); }

    private bool CanShowEditor()
    {
      if (GridControl == null || FocusedColumn == null || FocusedRowHandle < 0 || !OptionsBehavior.Editable) return false;
      var e = new CancelEventArgs();
      ShowingEditor?.Invoke(this, e);
      return !e.Cancel;
    }

    /// <summary>Opens a clicked cell's pop-up container editor: its control shows under the cell.</summary>
    internal void ShowPopupEditor()
    {
      if (!CanShowEditor()) return;
      var grid = GridControl;
      var column = FocusedColumn;
      var row = FocusedRowHandle;
      var popupEdit = GetCellEdit(row, column) as RepositoryItemPopupContainerEdit;
      var control = popupEdit?.PopupControl;
      if (control == null) return;
      var gridColumn = grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == column);
      if (gridColumn == null) return;
      var cell = grid.GetCellDisplayRectangle(gridColumn.Index, row, false);
      _popup?.Close();
      control.Parent?.Controls.Remove(control);
      control.Visible = true;
      control.Location = Point.Empty;
      _popup = new ToolStripDropDown { Padding = Padding.Empty };
      _popup.Items.Add(new ToolStripControlHost(control) { AutoSize = false, Size = control.Size, Margin = Padding.Empty });
      _popup.Show(grid, new Point(cell.Left, cell.Bottom));
    }

    #endregion

    #region Filter

    /// <summary>The filter (in the filter language); on a bound DataTable it narrows the table's DefaultView, on
    /// top of the filter the program puts there itself.</summary>
    public string ActiveFilterString
    {
      get => _activeFilter;
      set
      {
        var previous = _activeFilter;
        _activeFilter = value ?? string.Empty;
        if (!_applyingAutoFilter && _autoFilterRow != null)
        {
          _applyingAutoFilter = true;
          foreach (Control box in _autoFilterRow.Controls) box.Text = string.Empty;
          _applyingAutoFilter = false;
        }
        HookFilter();
        if (!ApplyFilter()) { _activeFilter = previous; ApplyFilter(); }
        UpdateFilterPanel();
      }
    }

    private void HookFilter()
    {
      var view = (DataSource as DataTable)?.DefaultView ?? DataSource as DataView;
      if (view == _filteredView) return;
      if (_filteredView != null) _filteredView.ListChanged -= FilteredView_ListChanged;
      _filteredView = view;
      _presetFilter = view?.RowFilter;
      _appliedFilter = null;
      if (view != null) view.ListChanged += FilteredView_ListChanged;
    }

    private void FilteredView_ListChanged(object sender, ListChangedEventArgs e)
    {
      if (e.ListChangedType != ListChangedType.Reset || _filteredView.RowFilter == _appliedFilter) return;
      _presetFilter = _filteredView.RowFilter;
      ApplyFilter();
    }

    /// <summary>Puts the filter on the bound view; false when the filter text is not a valid filter.</summary>
    private bool ApplyFilter()
    {
      if (_filteredView == null) return true;
      string active = null;
      if (!string.IsNullOrEmpty(_activeFilter))
      {
        try { active = CriteriaToWhereClauseHelper.GetDataSetWhere(CriteriaOperator.Parse(_activeFilter)); }
        catch (Exception) { active = _activeFilter; }
      }
      var combined = string.IsNullOrEmpty(active) ? _presetFilter
        : string.IsNullOrEmpty(_presetFilter) ? active : string.Format("({0}) AND ({1})", _presetFilter, active);
      _appliedFilter = combined ?? string.Empty;
      try
      {
        if (_filteredView.RowFilter != _appliedFilter) _filteredView.RowFilter = _appliedFilter;
        return true;
      }
      catch (Exception e) when (e is EvaluateException || e is SyntaxErrorException)
      {
        return false;
      }
    }

    /// <summary>Shows the filter text under the grid (a panel docked below it in its parent) with Edit and Clear buttons.</summary>
    internal void UpdateFilterPanel()
    {
      var grid = GridControl;
      if (grid == null || grid.Parent == null) return;
      UpdateAutoFilterRow();
      var show = OptionsView.ShowFilterPanelMode == ShowFilterPanelMode.ShowAlways
        || (OptionsView.ShowFilterPanelMode == ShowFilterPanelMode.Default && !string.IsNullOrEmpty(_activeFilter));
      if (_filterPanel == null && show)
      {
        _filterPanel = new Panel { Dock = DockStyle.Bottom, Height = 24, BackColor = SystemColors.Control };
        var clear = new Button { Text = "x", Width = 24, Dock = DockStyle.Left, FlatStyle = FlatStyle.Flat };
        var edit = new Button { Text = "Edit Filter", AutoSize = true, Dock = DockStyle.Right };
        var label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true };
        clear.Click += (s, e) => ActiveFilterString = string.Empty;
        edit.Click += (s, e) => ShowFilterEditor(null);
        _filterPanel.Controls.Add(label);
        _filterPanel.Controls.Add(clear);
        _filterPanel.Controls.Add(edit);
      }
      if (_filterPanel == null) return;
      if (_filterPanel.Parent != grid.Parent)
      {
        _filterPanel.Parent?.Controls.Remove(_filterPanel);
        grid.Parent.Controls.Add(_filterPanel);
      }
      _filterPanel.Visible = show && grid.Visible;
      _filterPanel.Controls[0].Text = _activeFilter;
      _filterPanel.Controls[1].Enabled = !string.IsNullOrEmpty(_activeFilter);
    }

    /// <summary>The auto filter row: a text box above each shown column; what the user types there filters the rows
    /// (text columns by the column's AutoFilterCondition, begins-with by default; numbers and true/false by equality).</summary>
    internal void UpdateAutoFilterRow()
    {
      var grid = GridControl;
      if (!OptionsView.ShowAutoFilterRow || grid?.Parent == null) return;
      if (_autoFilterRow == null) _autoFilterRow = new Panel { Dock = DockStyle.Top, Height = 22 };
      if (_autoFilterRow.Parent != grid.Parent)
      {
        _autoFilterRow.Parent?.Controls.Remove(_autoFilterRow);
        grid.Parent.Controls.Add(_autoFilterRow);
      }
      _autoFilterRow.Visible = grid.Visible;
      foreach (DataGridViewColumn gridColumn in grid.Columns)
      {
        var column = gridColumn.Tag as GridColumn;
        if (column == null || _autoFilterRow.Controls.Cast<Control>().Any(c => c.Tag == column)) continue;
        var box = new TextBox { Tag = column, BorderStyle = BorderStyle.FixedSingle };
        box.TextChanged += (s, e) => ApplyAutoFilter();
        _autoFilterRow.Controls.Add(box);
      }
      foreach (var box in _autoFilterRow.Controls.Cast<Control>().ToList())
        if (!grid.Columns.Cast<DataGridViewColumn>().Any(c => c.Tag == box.Tag)) { _autoFilterRow.Controls.Remove(box); box.Dispose(); }
      PlaceAutoFilterBoxes();
    }

    /// <summary>Puts each filter box over its column.</summary>
    internal void PlaceAutoFilterBoxes()
    {
      var grid = GridControl;
      if (_autoFilterRow == null || grid == null) return;
      foreach (Control box in _autoFilterRow.Controls)
      {
        var gridColumn = grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == box.Tag);
        var rect = gridColumn == null ? Rectangle.Empty : grid.GetColumnDisplayRectangle(gridColumn.Index, false);
        box.Visible = rect.Width > 0;
        box.Bounds = new Rectangle(grid.Left + rect.Left, 0, rect.Width, _autoFilterRow.Height);
      }
    }

    private bool _applyingAutoFilter;

    private void ApplyAutoFilter()
    {
      if (_applyingAutoFilter) return;
      var parts = new List<string>();
      foreach (Control box in _autoFilterRow.Controls)
      {
        var text = box.Text.Trim();
        var column = (GridColumn)box.Tag;
        if (text.Length == 0 || column.FieldName == null) continue;
        var field = "[" + column.FieldName + "]";
        var type = Nullable.GetUnderlyingType(column.ColumnType) ?? column.ColumnType;
        decimal number;
        bool flag;
        if (type == typeof(string) || type == typeof(object))
        {
          var quoted = "'" + text.Replace("'", "''") + "'";
          parts.Add(column.OptionsFilter.AutoFilterCondition == AutoFilterCondition.Contains ? "Contains(" + field + ", " + quoted + ")"
            : column.OptionsFilter.AutoFilterCondition == AutoFilterCondition.Equals ? field + " = " + quoted
            : column.OptionsFilter.AutoFilterCondition == AutoFilterCondition.EndsWith ? "EndsWith(" + field + ", " + quoted + ")"
            : "StartsWith(" + field + ", " + quoted + ")");
        }
        else if (type == typeof(bool) && bool.TryParse(text, out flag)) parts.Add(field + " = " + (flag ? "True" : "False"));
        else if (type != typeof(DateTime) && decimal.TryParse(text, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out number))
          parts.Add(field + " = " + number.ToString(System.Globalization.CultureInfo.InvariantCulture));
      }
      _applyingAutoFilter = true;
      try { ActiveFilterString = string.Join(" And ", parts); } finally { _applyingAutoFilter = false; }
    }

    /// <summary>Lets the user edit the filter text (the filter language, columns in brackets).</summary>
    public void ShowFilterEditor(GridColumn defaultColumn)
    {
      // The filter editor here is a plain text box holding the filter string, unlike the
      // DevExpress filter editor, which edits the criteria as a tree of conditions.
      // FilterControlEventArgs.FilterControl is that text box, not a FilterControl.
      using (var form = new Form { Text = "Filter Editor", StartPosition = FormStartPosition.CenterParent, Size = new Size(520, 260), MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
      {
        var columns = string.Join(", ", VisibleColumns.Select(c => "[" + c.FieldName + "]"));
        var text = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical, Text = _activeFilter };
        var hint = new Label { Dock = DockStyle.Top, Height = 36, Text = "Columns: " + columns, AutoEllipsis = true };
        var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
        var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
        var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
        buttons.Controls.Add(cancel);
        buttons.Controls.Add(ok);
        form.Controls.Add(text);
        form.Controls.Add(hint);
        form.Controls.Add(buttons);
        form.AcceptButton = ok;
        form.CancelButton = cancel;
        var created = new FilterControlEventArgs(text);
        FilterEditorCreated?.Invoke(this, created);
        if (!created.ShowFilterEditor) return;
        while (form.ShowDialog(GridControl?.FindForm()) == DialogResult.OK)
        {
          ActiveFilterString = text.Text.Trim();
          if (_activeFilter == text.Text.Trim()) break;
          MessageBox.Show(form, "The filter is not valid: " + text.Text.Trim(), "Filter Editor", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }

    #endregion
  }
}
