// Stand-in for DevExpress.XtraEditors list controls: ListBoxControl on ListBox and CheckedListBoxControl on
// CheckedListBox (items are CheckedListBoxItems unless bound to a DataSource; ItemCheck fires after a user's change).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
  public class ListBoxControl : ListBox, ISupportInitialize
  {
    public ListBoxControl() { IntegralHeight = false; }

    public int ItemCount => Items.Count;

    /// <summary>The chosen item itself when the list is not bound.</summary>
    public new object SelectedValue => DataSource == null ? SelectedItem : base.SelectedValue;

    public new IList<int> SelectedIndices => base.SelectedIndices.Cast<int>().ToList();

    /// <summary>
    /// Descending gives an ascending sort in this stub, because it only turns ListBox.Sorted on;
    /// DevExpress's ListBoxControl sorts descending for it.
    /// </summary>
    public SortOrder SortOrder { get => Sorted ? SortOrder.Ascending : SortOrder.None; set => Sorted = value != SortOrder.None; }

    public AppearanceObject Appearance { get; } = new AppearanceObject();

    public void MakeItemVisible(int index) { if (index >= 0 && index < Items.Count) TopIndex = index; }
    public void UnSelectAll() { if (SelectionMode != SelectionMode.None) ClearSelected(); }
    public object GetItem(int index) { return index >= 0 && index < Items.Count ? Items[index] : null; }
    public BaseListBoxViewInfo GetViewInfo() { return new BaseListBoxViewInfo(this); }

    /// <summary>
    /// BeginInit and EndInit do nothing in this stub, so settings take effect at once; in
    /// DevExpress they bracket a batch of settings that is applied at EndInit.
    /// </summary>
    public void BeginInit() { }
    public void EndInit() { }
  }

  public class ListBoxFindItemArgs
  {
    public ListBoxFindItemArgs(int index, object itemValue) { Index = index; ItemValue = itemValue; }
    public int Index { get; }
    public object ItemValue { get; }
    public bool IsFound { get; set; }
  }

  public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
  {
    private int _setting;

    public CheckedListBoxControl() { IntegralHeight = false; Items = new CheckedListBoxItemCollection(this); }

    public new event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;

    public new CheckedListBoxItemCollection Items { get; }

    private object _dataSource;

    /// <summary>Kept for the designer only: the list always lets the user pick an item, so checking by click works.</summary>
    public new SelectionMode SelectionMode { get; set; } = SelectionMode.One;

    /// <summary>Any list or enumerable (a Dictionary shows its KeyValuePairs); enumerables are copied into a typed list.</summary>
    public new object DataSource
    {
      get => _dataSource;
      set
      {
        _dataSource = value;
        if (value == null || value is IList || value is System.ComponentModel.IListSource) { base.DataSource = value; return; }
        var enumerable = value.GetType().GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
        base.DataSource = enumerable != null
          ? Activator.CreateInstance(typeof(List<>).MakeGenericType(enumerable.GetGenericArguments()[0]), value)
          : ((IEnumerable)value).Cast<object>().ToList();
      }
    }
    public int ItemCount => base.Items.Count;
    public AppearanceObject Appearance { get; } = new AppearanceObject();

    public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle
    {
      get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? DevExpress.XtraEditors.Controls.BorderStyles.NoBorder : DevExpress.XtraEditors.Controls.BorderStyles.Default;
      set => base.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
    }

    /// <summary>The checked items: the bound data items, or the CheckedListBoxItems when unbound.</summary>
    public new IList CheckedItems => base.CheckedItems.Cast<object>().ToList();

    /// <summary>An item's value: its CheckedListBoxItem.Value, or the bound item's ValueMember.</summary>
    public object GetItemValue(int index)
    {
      var item = base.Items[index];
      return item is CheckedListBoxItem ? ((CheckedListBoxItem)item).Value : FilterItemOnProperty(item, ValueMember);
    }

    public object GetItem(int index)
    {
      var item = base.Items[index];
      return item is CheckedListBoxItem ? ((CheckedListBoxItem)item).Value : item;
    }

    public int FindItem(int startIndex, bool upDown, Action<ListBoxFindItemArgs> predicate)
    {
      for (var i = startIndex; i >= 0 && i < base.Items.Count; i += upDown ? 1 : -1)
      {
        var args = new ListBoxFindItemArgs(i, GetItemValue(i));
        predicate(args);
        if (args.IsFound) return i;
      }
      return -1;
    }

    public void SetItemCheckState(int index, CheckState state)
    {
      _setting++;
      try { base.SetItemCheckState(index, state); } finally { _setting--; }
      var item = base.Items[index] as CheckedListBoxItem;
      if (item != null) item.SetStateSilently(state);
    }

    public void CheckAll() { for (var i = 0; i < base.Items.Count; i++) SetItemCheckState(i, CheckState.Checked); }
    public void UnCheckAll() { for (var i = 0; i < base.Items.Count; i++) SetItemCheckState(i, CheckState.Unchecked); }

    internal void OnItemCheckStateSet(CheckedListBoxItem item)
    {
      var index = base.Items.IndexOf(item);
      if (index < 0) return;
      _setting++;
      try { base.SetItemCheckState(index, item.CheckState); } finally { _setting--; }
    }

    protected override void OnItemCheck(System.Windows.Forms.ItemCheckEventArgs ice)
    {
      var item = base.Items[ice.Index] as CheckedListBoxItem;
      if (_setting == 0 && item != null && !item.Enabled) ice.NewValue = ice.CurrentValue;
      base.OnItemCheck(ice);
      if (_setting > 0 || ice.NewValue == ice.CurrentValue) return;
      if (item != null) item.SetStateSilently(ice.NewValue);
      // The list applies the new state after this returns; DX raises ItemCheck once it is applied.
      int index = ice.Index;
      var state = ice.NewValue;
      BeginInvoke((MethodInvoker)(() => ItemCheck?.Invoke(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(index, state))));
    }

    public void BeginInit() { }
    public void EndInit() { }
  }

  /// <summary>The items of an unbound checked list: objects added are wrapped in CheckedListBoxItems.</summary>
  public class CheckedListBoxItemCollection : IEnumerable
  {
    private readonly CheckedListBoxControl _owner;

    internal CheckedListBoxItemCollection(CheckedListBoxControl owner) { _owner = owner; }

    private CheckedListBox.ObjectCollection Base => ((CheckedListBox)_owner).Items;

    public int Count => Base.Count;
    public CheckedListBoxItem this[int index] => Base[index] as CheckedListBoxItem ?? new CheckedListBoxItem(Base[index]);

    public int Add(object value)
    {
      var item = value as CheckedListBoxItem ?? new CheckedListBoxItem(value);
      item.Owner = _owner;
      var index = Base.Add(item);
      if (item.CheckState != CheckState.Unchecked) _owner.OnItemCheckStateSet(item);
      return index;
    }

    public void Add(object value, bool isChecked) { Add(new CheckedListBoxItem(value, isChecked)); }
    public void AddRange(object[] values) { foreach (var value in values) Add(value); }
    public void Clear() { Base.Clear(); }
    public void Remove(object item) { Base.Remove(item); }
    public void RemoveAt(int index) { Base.RemoveAt(index); }

    public IEnumerator GetEnumerator()
    {
      return Enumerable.Range(0, Count).Select(i => this[i]).ToList().GetEnumerator();
    }
  }
}
