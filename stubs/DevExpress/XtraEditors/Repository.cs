// Stand-in for DevExpress.XtraEditors.Repository (GUI part): the settings objects ("Properties") of the editors and
// of the editors a ribbon or grid cell shows. An editor applies them when they change (PropertiesChanged).
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
  public partial class RepositoryItem
  {
    private bool _readOnly;
    private BorderStyles _borderStyle;

    /// <summary>Raised when a setting changes, so the editor showing it can apply it.</summary>
    internal event EventHandler PropertiesChanged;

    public event EventHandler EditValueChanged;

    public virtual string EditorTypeName => GetType().Name.Replace("RepositoryItem", "");
    public bool ReadOnly { get => _readOnly; set { _readOnly = value; OnPropertiesChanged(); } }
    public BorderStyles BorderStyle { get => _borderStyle; set { _borderStyle = value; OnPropertiesChanged(); } }
    public bool AutoHeight { get; set; } = true;
    public AppearanceObject Appearance { get; } = new AppearanceObject();

    protected internal void OnPropertiesChanged() { PropertiesChanged?.Invoke(this, EventArgs.Empty); }

    internal void RaiseEditValueChanged(object editor) { EditValueChanged?.Invoke(editor, EventArgs.Empty); }
  }

  public partial class RepositoryItemCheckEdit
  {
    private string _caption;
    private CheckStyles _checkStyle;

    public string Caption { get => _caption; set { _caption = value; OnPropertiesChanged(); } }
    public CheckStyles CheckStyle { get => _checkStyle; set { _checkStyle = value; OnPropertiesChanged(); } }
    /// <summary>Radio-style check editors with the same index (and parent) uncheck each other.</summary>
    public int RadioGroupIndex { get; set; } = -1;
  }

  public class MaskProperties
  {
    public string EditMask { get; set; }
  }

  public class RepositoryItemTextEdit : RepositoryItem
  {
    private char _passwordChar;

    public event CustomDisplayTextEventHandler CustomDisplayText;

    public MaskProperties Mask { get; } = new MaskProperties();
    public FormatInfo EditFormat { get; } = new FormatInfo();
    public char PasswordChar { get => _passwordChar; set { _passwordChar = value; OnPropertiesChanged(); } }
    public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;

    internal bool HasCustomDisplayText => CustomDisplayText != null;

    /// <summary>The text shown for a value, after the CustomDisplayText handlers.</summary>
    internal string GetDisplayText(object editor, object value, CustomDisplayTextEventHandler editorHandler)
    {
      // The starting text is only Convert.ToString of the value, with no display format applied as
      // DevExpress does before the CustomDisplayText handlers run.
      var e = new CustomDisplayTextEventArgs(value, Convert.ToString(value));
      CustomDisplayText?.Invoke(editor, e);
      editorHandler?.Invoke(editor, e);
      return e.DisplayText;
    }
  }

  public class RepositoryItemMemoEdit : RepositoryItemTextEdit
  {
    private bool _acceptsReturn = true, _wordWrap = true;
    private ScrollBars _scrollBars = ScrollBars.Vertical;

    public bool AcceptsReturn { get => _acceptsReturn; set { _acceptsReturn = value; OnPropertiesChanged(); } }
    public bool WordWrap { get => _wordWrap; set { _wordWrap = value; OnPropertiesChanged(); } }
    public ScrollBars ScrollBars { get => _scrollBars; set { _scrollBars = value; OnPropertiesChanged(); } }
  }

  public class RepositoryItemButtonEdit : RepositoryItemTextEdit
  {
    private TextEditStyles _textEditStyle;

    public RepositoryItemButtonEdit() { Buttons = new EditorButtonCollection(OnPropertiesChanged); }

    public EditorButtonCollection Buttons { get; }
    public TextEditStyles TextEditStyle { get => _textEditStyle; set { _textEditStyle = value; OnPropertiesChanged(); } }
  }

  public class RepositoryItemComboBox : RepositoryItemButtonEdit
  {
    private bool _sorted;

    public RepositoryItemComboBox() { Items = new ComboBoxItemCollection(OnPropertiesChanged); }

    public ComboBoxItemCollection Items { get; }
    public bool Sorted { get => _sorted; set { _sorted = value; OnPropertiesChanged(); } }
    public bool ImmediatePopup { get; set; }
  }

  /// <summary>
  /// Has no settings of its own in this stub, while the DevExpress class carries the checked
  /// combo's own item list and related settings.
  /// </summary>
  public class RepositoryItemCheckedComboBoxEdit : RepositoryItemButtonEdit
  {
  }

  public class RepositoryItemPopupContainerEdit : RepositoryItemButtonEdit
  {
    public PopupContainerControl PopupControl { get; set; }
    public bool PopupSizeable { get; set; } = true;
    public bool ShowPopupCloseButton { get; set; } = true;
  }

  public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
  {
    private decimal _minValue, _maxValue;
    private bool _isFloatValue = true;

    public decimal MinValue { get => _minValue; set { _minValue = value; OnPropertiesChanged(); } }
    public decimal MaxValue { get => _maxValue; set { _maxValue = value; OnPropertiesChanged(); } }
    public bool IsFloatValue { get => _isFloatValue; set { _isFloatValue = value; OnPropertiesChanged(); } }
  }

  public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
  {
  }

  public class RepositoryItemDateEdit : RepositoryItemButtonEdit
  {
    public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
  }

  public class RepositoryItemRadioGroup : RepositoryItem
  {
    public RepositoryItemRadioGroup() { Items = new RadioGroupItemCollection(OnPropertiesChanged); }

    public RadioGroupItemCollection Items { get; }
  }

  /// <summary>Items of a combo box: any objects, shown by ToString().</summary>
  public class ComboBoxItemCollection : Collection<object>
  {
    private readonly Action _changed;

    public ComboBoxItemCollection(Action changed) { _changed = changed; }

    public void AddRange(ICollection items) { foreach (var item in items) Items.Add(item); _changed(); }
    public void AddRange(object[] items) { AddRange((ICollection)items); }

    protected override void InsertItem(int index, object item) { base.InsertItem(index, item); _changed(); }
    protected override void SetItem(int index, object item) { base.SetItem(index, item); _changed(); }
    protected override void RemoveItem(int index) { base.RemoveItem(index); _changed(); }
    protected override void ClearItems() { base.ClearItems(); _changed(); }
  }
}
