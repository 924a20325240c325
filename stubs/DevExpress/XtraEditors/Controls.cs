// Stand-in for DevExpress.XtraEditors.Controls: editor buttons, editor enums and the editors' event arguments.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Controls
{
  public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, OK, Plus, Minus, Redo, Undo, Delete, Ellipsis, Combo, DropDown, SpinUp, SpinDown, SpinRight, SpinLeft, Search, Clear, Separator }
  public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
  public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
  public enum CheckStyles { Standard, Radio, UserDefined }

  public class EditorButton
  {
    public EditorButton() : this(ButtonPredefines.Combo) { }
    public EditorButton(ButtonPredefines kind) { Kind = kind; }

    public ButtonPredefines Kind { get; set; }
    public string Caption { get; set; }
    public bool Visible { get; set; } = true;
    public bool Enabled { get; set; } = true;

    /// <summary>The text the stand-in's button shows.</summary>
    internal string Text
    {
      get
      {
        // A Caption is shown here for any Kind of button. In DevExpress the caption is shown only
        // when Kind is Glyph, and the other kinds draw their predefined glyph.
        if (!string.IsNullOrEmpty(Caption)) return Caption;
        switch (Kind)
        {
          case ButtonPredefines.Ellipsis: return "...";
          case ButtonPredefines.Close: case ButtonPredefines.Delete: case ButtonPredefines.Clear: return "x";
          case ButtonPredefines.Plus: return "+";
          case ButtonPredefines.Minus: return "-";
          case ButtonPredefines.OK: return "OK";
          default: return "v";
        }
      }
    }
  }

  public class EditorButtonCollection : Collection<EditorButton>
  {
    private readonly Action _changed;

    public EditorButtonCollection(Action changed) { _changed = changed; }

    public void AddRange(EditorButton[] buttons) { foreach (var button in buttons) Items.Add(button); _changed(); }

    protected override void InsertItem(int index, EditorButton item) { base.InsertItem(index, item); _changed(); }
    protected override void RemoveItem(int index) { base.RemoveItem(index); _changed(); }
    protected override void ClearItems() { base.ClearItems(); _changed(); }
  }

  public class ButtonPressedEventArgs : EventArgs
  {
    public ButtonPressedEventArgs(EditorButton button) { Button = button; }
    public EditorButton Button { get; }
  }

  public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

  public class ChangingEventArgs : System.ComponentModel.CancelEventArgs
  {
    public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
    public object OldValue { get; }
    public object NewValue { get; set; }
  }

  public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

  public class CustomDisplayTextEventArgs : EventArgs
  {
    public CustomDisplayTextEventArgs(object value, string displayText) { Value = value; DisplayText = displayText; }
    public object Value { get; }
    public string DisplayText { get; set; }
  }

  public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

  public class ItemCheckEventArgs : EventArgs
  {
    public ItemCheckEventArgs(int index, CheckState state) { Index = index; State = state; }
    public int Index { get; }
    public CheckState State { get; }
  }

  public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

  /// <summary>An item of a checked list box: its value, check state and whether the user may check it.</summary>
  public class CheckedListBoxItem
  {
    private CheckState _checkState;

    public CheckedListBoxItem() { }
    public CheckedListBoxItem(object value) { Value = value; }
    public CheckedListBoxItem(object value, bool isChecked) { Value = value; _checkState = isChecked ? CheckState.Checked : CheckState.Unchecked; }

    public object Value { get; set; }
    public string Description { get; set; }
    public bool Enabled { get; set; } = true;

    public CheckState CheckState
    {
      get => _checkState;
      set { _checkState = value; Owner?.OnItemCheckStateSet(this); }
    }

    internal CheckedListBoxControl Owner { get; set; }

    internal void SetStateSilently(CheckState state) { _checkState = state; }

    public override string ToString() { return Description ?? Convert.ToString(Value); }
  }

  /// <summary>An item of a radio group: the value it stands for and its caption.</summary>
  public class RadioGroupItem
  {
    public RadioGroupItem() { }
    public RadioGroupItem(object value, string description) { Value = value; Description = description; }

    public object Value { get; set; }
    public string Description { get; set; }
    public bool Enabled { get; set; } = true;
  }

  public class RadioGroupItemCollection : Collection<RadioGroupItem>
  {
    private readonly Action _changed;

    public RadioGroupItemCollection(Action changed) { _changed = changed; }

    public void AddRange(RadioGroupItem[] items) { foreach (var item in items) Items.Add(item); _changed(); }

    protected override void InsertItem(int index, RadioGroupItem item) { base.InsertItem(index, item); _changed(); }
    protected override void RemoveItem(int index) { base.RemoveItem(index); _changed(); }
    protected override void ClearItems() { base.ClearItems(); _changed(); }
  }
}
