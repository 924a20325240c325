// Stand-in for the DevExpress.XtraEditors editors: each is a container hosting the WinForms control that does the
// work (TextBox, ComboBox, NumericUpDown, DateTimePicker, RadioButtons), with the DX value model: EditValue,
// EditValueChanged/EditValueChanging, and a Properties object (repository item) the editor applies when it changes.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
  /// <summary>Base of the editors: hosts an inner control filling it.</summary>
  public class BaseEdit : Panel
  {
    private RepositoryItem _properties;
    private object _editValue;

    protected BaseEdit(Control inner)
    {
      Inner = inner;
      inner.Dock = DockStyle.Fill;
      Controls.Add(inner);
      SetStyle(ControlStyles.Selectable, false);
      Size = new Size(100, 20);
    }

    protected Control Inner { get; }

    public event EventHandler EditValueChanged;
    public event ChangingEventHandler EditValueChanging;
    public event CustomDisplayTextEventHandler CustomDisplayText;

    public object MenuManager { get; set; }
    public virtual string EditorTypeName => GetType().Name;
    public new bool TabStop { get => Inner.TabStop; set => Inner.TabStop = value; }

    /// <summary>The settings, made through the editor registry by EditorTypeName (as custom editors register).</summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public RepositoryItem Properties
    {
      get
      {
        if (_properties == null)
        {
          var info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
          _properties = info != null ? (RepositoryItem)Activator.CreateInstance(info.PropertiesType) : CreateProperties();
          _properties.PropertiesChanged += (s, e) => ApplyProperties();
          ApplyProperties();
        }
        return _properties;
      }
    }

    protected virtual RepositoryItem CreateProperties() { return new RepositoryItemTextEdit(); }

    /// <summary>Shows through a repository item kept elsewhere (a bar or grid editor's Edit).</summary>
    internal void UseProperties(RepositoryItem properties)
    {
      _properties = properties;
      _properties.PropertiesChanged += (s, e) => ApplyProperties();
      ApplyProperties();
    }

    /// <summary>Applies the Properties to the inner control.</summary>
    protected virtual void ApplyProperties() { }

    public virtual object EditValue
    {
      get => _editValue;
      set
      {
        if (Equals(_editValue, value)) return;
        var e = new ChangingEventArgs(_editValue, value);
        EditValueChanging?.Invoke(this, e);
        if (e.Cancel) { ShowValue(); return; }
        _editValue = value;
        ShowValue();
        OnEditValueChanged();
      }
    }

    /// <summary>Shows EditValue in the inner control.</summary>
    protected virtual void ShowValue() { }

    protected virtual void OnEditValueChanged()
    {
      EditValueChanged?.Invoke(this, EventArgs.Empty);
      Properties.RaiseEditValueChanged(this);
      OnTextChanged(EventArgs.Empty);
    }

    internal bool HasCustomDisplayText => CustomDisplayText != null || (Properties as RepositoryItemTextEdit)?.HasCustomDisplayText == true;

    protected string GetDisplayText(object value)
    {
      var properties = Properties as RepositoryItemTextEdit;
      if (properties != null) return properties.GetDisplayText(this, value, CustomDisplayText);
      var e = new CustomDisplayTextEventArgs(value, Convert.ToString(value));
      CustomDisplayText?.Invoke(this, e);
      return e.DisplayText;
    }

    public override string Text { get => Convert.ToString(EditValue) ?? string.Empty; set => EditValue = value; }

    protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Inner?.Focus(); }
  }

  /// <summary>A one-line text editor on a TextBox; with CustomDisplayText handlers it shows the display text while
  /// the user is not editing.</summary>
  public class TextEdit : BaseEdit
  {
    private bool _showing;

    public TextEdit() : this(new TextBox()) { }

    protected TextEdit(TextBox box) : base(box)
    {
      TextBox = box;
      box.TextChanged += (s, e) => { if (!_showing) base.EditValue = box.Text; };
      box.Enter += (s, e) => { _editing = true; ShowValue(); };
      box.Leave += (s, e) => { _editing = false; ShowValue(); };
    }

    private bool _editing;

    protected TextBox TextBox { get; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;

    public override object EditValue { get => base.EditValue; set => base.EditValue = value; }

    protected override void ShowValue()
    {
      if (TextBox == null) return;
      var text = !_editing && HasCustomDisplayText ? GetDisplayText(EditValue) : Convert.ToString(EditValue);
      if (TextBox.Text == text) return;
      _showing = true;
      TextBox.Text = text;
      _showing = false;
    }

    protected override void ApplyProperties()
    {
      if (TextBox == null) return;
      TextBox.ReadOnly = Properties.ReadOnly;
      TextBox.PasswordChar = Properties.PasswordChar;
      if (Properties.BorderStyle == BorderStyles.NoBorder) TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
    }
  }

  public class MemoEdit : TextEdit
  {
    public MemoEdit() : base(new TextBox { Multiline = true, AutoSize = false, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true }) { }

    protected override RepositoryItem CreateProperties() { return new RepositoryItemMemoEdit(); }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;

    protected override void ApplyProperties()
    {
      base.ApplyProperties();
      if (TextBox == null) return;
      TextBox.AcceptsReturn = Properties.AcceptsReturn;
      TextBox.WordWrap = Properties.WordWrap;
      TextBox.ScrollBars = Properties.ScrollBars;
    }
  }

  /// <summary>A text editor with buttons at its right (Properties.Buttons) raising ButtonClick.</summary>
  public class ButtonEdit : TextEdit
  {
    public ButtonEdit() { }

    public event ButtonPressedEventHandler ButtonClick;
    public event ButtonPressedEventHandler ButtonPressed;

    protected override RepositoryItem CreateProperties() { return new RepositoryItemButtonEdit(); }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

    protected override void ApplyProperties()
    {
      base.ApplyProperties();
      if (TextBox == null) return;
      if (Properties.TextEditStyle != TextEditStyles.Standard) TextBox.ReadOnly = true;
      foreach (var old in Controls.OfType<EditButtonControl>().ToList()) { Controls.Remove(old); old.Dispose(); }
      foreach (var editorButton in Properties.Buttons.Where(b => b.Visible))
      {
        var button = new EditButtonControl { Text = editorButton.Text, Dock = DockStyle.Right, Width = 22, Enabled = editorButton.Enabled, Tag = editorButton };
        button.MouseDown += (s, e) => ButtonPressed?.Invoke(this, new ButtonPressedEventArgs((EditorButton)((Control)s).Tag));
        button.Click += (s, e) => { if (!Properties.ReadOnly) ButtonClick?.Invoke(this, new ButtonPressedEventArgs((EditorButton)((Control)s).Tag)); };
        Controls.Add(button);
      }
    }
  }

  /// <summary>A small push button drawn by hand (Mono's Button hides text in so small a button).</summary>
  internal class EditButtonControl : Control
  {
    private bool _pressed;

    public EditButtonControl() { SetStyle(ControlStyles.Selectable, false); SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true); }

    protected override void OnMouseDown(MouseEventArgs e) { _pressed = true; Invalidate(); base.OnMouseDown(e); }
    protected override void OnMouseUp(MouseEventArgs e) { _pressed = false; Invalidate(); base.OnMouseUp(e); }

    protected override void OnPaint(PaintEventArgs e)
    {
      ControlPaint.DrawButton(e.Graphics, ClientRectangle, !Enabled ? ButtonState.Inactive : _pressed ? ButtonState.Pushed : ButtonState.Normal);
      TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? SystemColors.ControlText : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
    }
  }

  /// <summary>A combo box editor on a ComboBox. EditValue is the chosen item itself (or the typed text).
  /// Its item list is drawn through the popup form CreatePopupForm gives, so custom editors can draw or refuse items.</summary>
  public class ComboBoxEdit : BaseEdit
  {
    private readonly ComboBox _combo;
    private bool _showing;
    private PopupBaseForm _popupForm;
    private int _lastIndex = -1;

    public ComboBoxEdit() : this(new ComboBox { DropDownStyle = ComboBoxStyle.DropDown }) { }

    private ComboBoxEdit(ComboBox combo) : base(combo)
    {
      _combo = combo;
      // Items are drawn through the popup form only where an editor gives its own (Mono hides the button of drawn lists).
      if (GetType().GetMethod(nameof(CreatePopupForm), BindingFlags.NonPublic | BindingFlags.Instance).DeclaringType != typeof(ComboBoxEdit))
        combo.DrawMode = DrawMode.OwnerDrawFixed;
      combo.DrawItem += Combo_DrawItem;
      combo.SelectedIndexChanged += Combo_SelectedIndexChanged;
      combo.TextChanged += (s, e) => { if (!_showing && combo.SelectedIndex < 0 && combo.DropDownStyle == ComboBoxStyle.DropDown) base.EditValue = combo.Text; };
    }

    public event EventHandler SelectedIndexChanged;

    protected override RepositoryItem CreateProperties() { return new RepositoryItemComboBox(); }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;

    /// <summary>The popup the item list is drawn through; editors may give their own.</summary>
    protected virtual PopupBaseForm CreatePopupForm() { return new PopupListBoxForm(this); }

    private PopupListBoxForm PopupForm => (_popupForm ?? (_popupForm = CreatePopupForm())) as PopupListBoxForm;

    public int SelectedIndex { get => _combo.SelectedIndex; set => _combo.SelectedIndex = value; }

    public object SelectedItem
    {
      get => _combo.SelectedItem;
      set { var index = Properties.Items.IndexOf(value); if (index >= 0) SelectedIndex = index; else EditValue = value; }
    }

    public override object EditValue
    {
      get => base.EditValue;
      set { base.EditValue = value; }
    }

    protected override void ShowValue()
    {
      if (_combo == null) return;
      _showing = true;
      var index = base.EditValue == null ? -1 : Properties.Items.IndexOf(base.EditValue);
      if (_combo.SelectedIndex != index) _combo.SelectedIndex = index;
      if (index < 0 && _combo.DropDownStyle == ComboBoxStyle.DropDown) _combo.Text = Convert.ToString(base.EditValue);
      _lastIndex = index;
      _showing = false;
    }

    private void Combo_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (_showing) return;
      var index = _combo.SelectedIndex;
      if (index >= 0 && !PopupForm.AcceptItem(index)) { _showing = true; _combo.SelectedIndex = _lastIndex; _showing = false; return; }
      _lastIndex = index;
      base.EditValue = index >= 0 ? _combo.Items[index] : null;
      SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>Grows to the combo box's own height (as the editor's AutoHeight does), so its button shows whole.</summary>
    protected override void OnLayout(LayoutEventArgs levent)
    {
      base.OnLayout(levent);
      if (_combo != null && Properties.AutoHeight && Height < _combo.PreferredHeight) Height = _combo.PreferredHeight;
    }

    private void Combo_DrawItem(object sender, DrawItemEventArgs e)
    {
      if (e.Index < 0) return;
      var item = _combo.Items[e.Index];
      if (PopupForm.DrawItem(item, e)) return;
      e.DrawBackground();
      TextRenderer.DrawText(e.Graphics, Convert.ToString(item), e.Font, e.Bounds, (e.State & DrawItemState.Selected) != 0 ? SystemColors.HighlightText : _combo.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
    }

    protected override void ApplyProperties()
    {
      if (_combo == null) return;
      _showing = true;
      var style = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
      if (_combo.DropDownStyle != style) _combo.DropDownStyle = style;
      // ReadOnly disables the whole combo box here, so it turns gray and cannot take focus. A
      // read-only DevExpress editor stays enabled and focusable and only refuses changes.
      _combo.Enabled = !Properties.ReadOnly;
      var items = Properties.Items.ToArray();
      if (!_combo.Items.Cast<object>().SequenceEqual(items))
      {
        _combo.BeginUpdate();
        _combo.Items.Clear();
        _combo.Items.AddRange(items);
        _combo.EndUpdate();
        var widest = items.Select(i => TextRenderer.MeasureText(Convert.ToString(i) ?? string.Empty, _combo.Font).Width).DefaultIfEmpty(0).Max();
        _combo.DropDownWidth = Math.Max(Math.Max(1, _combo.Width), widest + SystemInformation.VerticalScrollBarWidth + 24);
      }
      _showing = false;
      ShowValue();
    }
  }

  /// <summary>A numeric editor on a NumericUpDown; Value is EditValue as a decimal.</summary>
  public class SpinEdit : BaseEdit
  {
    private readonly NumericUpDown _spin;
    private bool _showing;

    public SpinEdit() : this(new NumericUpDown { Minimum = int.MinValue, Maximum = int.MaxValue }) { }

    private SpinEdit(NumericUpDown spin) : base(spin)
    {
      _spin = spin;
      base.EditValue = 0m;
      spin.ValueChanged += (s, e) => { if (!_showing) base.EditValue = spin.Value; };
      // typed digits count at once, as a bar editor's value is posted when another bar item is clicked
      spin.TextChanged += (s, e) => { decimal typed; if (!_showing && decimal.TryParse(spin.Text, out typed)) base.EditValue = Math.Min(spin.Maximum, Math.Max(spin.Minimum, typed)); };
    }

    protected override RepositoryItem CreateProperties() { return new RepositoryItemSpinEdit(); }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;

    public decimal Value { get => Convert.ToDecimal(EditValue ?? 0m); set => EditValue = value; }

    public override object EditValue
    {
      get => base.EditValue;
      // Null and DBNull become 0 in this stub, so EditValue is never null. A DevExpress SpinEdit
      // can hold null and then shows empty text.
      set => base.EditValue = value == null || value is DBNull ? 0m : Convert.ToDecimal(value);
    }

    protected override void ShowValue()
    {
      if (_spin == null) return;
      _showing = true;
      _spin.Value = Math.Min(_spin.Maximum, Math.Max(_spin.Minimum, Value));
      _showing = false;
    }

    protected override void ApplyProperties()
    {
      if (_spin == null) return;
      _showing = true;
      var unbounded = Properties.MinValue == 0 && Properties.MaxValue == 0;
      // When MinValue and MaxValue are both 0, the range falls back to the int range, so values
      // beyond ±2,147,483,647 are clamped. In DevExpress, two zero bounds leave the value with no
      // limit at all.
      _spin.Maximum = unbounded ? int.MaxValue : Properties.MaxValue;
      _spin.Minimum = unbounded ? int.MinValue : Properties.MinValue;
      _spin.DecimalPlaces = Properties.IsFloatValue ? 2 : 0;
      _spin.ReadOnly = Properties.ReadOnly;
      _spin.Increment = 1;
      _showing = false;
      ShowValue();
    }
  }

  /// <summary>A date editor on a DateTimePicker.</summary>
  public class DateEdit : BaseEdit
  {
    private readonly DateTimePicker _picker;
    private bool _showing;

    public DateEdit() : this(new DateTimePicker { Format = DateTimePickerFormat.Short }) { }

    protected DateEdit(DateTimePicker picker) : base(picker)
    {
      _picker = picker;
      base.EditValue = picker.Value;
      picker.ValueChanged += (s, e) => { if (!_showing) base.EditValue = picker.Value; };
    }

    protected override RepositoryItem CreateProperties() { return new RepositoryItemDateEdit(); }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;

    public DateTime DateTime { get => EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; set => EditValue = value; }

    protected override void ShowValue()
    {
      // A null or non-DateTime EditValue leaves the picker showing its previous date. A DevExpress
      // DateEdit with a null value shows empty text instead.
      if (_picker == null || !(EditValue is DateTime)) return;
      _showing = true;
      var value = (DateTime)EditValue;
      _picker.Value = value < _picker.MinDate ? _picker.MinDate : value > _picker.MaxDate ? _picker.MaxDate : value;
      _showing = false;
    }

    /// <summary>
    /// ReadOnly disables the picker, which grays it out and stops focus. A read-only DevExpress
    /// DateEdit stays enabled and only blocks edits.
    /// </summary>
    protected override void ApplyProperties() { if (_picker != null) _picker.Enabled = !Properties.ReadOnly; }
  }

  /// <summary>A time editor on a DateTimePicker with up/down buttons; Time keeps the date part.</summary>
  public class TimeEdit : DateEdit
  {
    public TimeEdit() : base(new DateTimePicker { Format = DateTimePickerFormat.Time, ShowUpDown = true }) { }

    protected override RepositoryItem CreateProperties() { return new RepositoryItemTimeEdit(); }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public new RepositoryItemTimeEdit Properties => (RepositoryItemTimeEdit)((BaseEdit)this).Properties;

    public DateTime Time { get => DateTime; set => DateTime = value; }

    protected override void ApplyProperties() { if (Inner != null) Inner.Enabled = !Properties.ReadOnly; }
  }

  /// <summary>Radio buttons for Properties.Items; EditValue is the chosen item's Value.</summary>
  public class RadioGroup : BaseEdit
  {
    private readonly Panel _panel;
    private bool _showing;

    public RadioGroup() : this(new Panel()) { }

    private RadioGroup(Panel panel) : base(panel) { _panel = panel; }

    public event EventHandler SelectedIndexChanged;

    protected override RepositoryItem CreateProperties() { return new RepositoryItemRadioGroup(); }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)base.Properties;

    public int SelectedIndex
    {
      get { for (var i = 0; i < Properties.Items.Count; i++) if (Equals(Properties.Items[i].Value, EditValue)) return i; return -1; }
      set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null;
    }

    protected override void ShowValue()
    {
      if (_panel == null) return;
      _showing = true;
      foreach (RadioButton button in _panel.Controls) button.Checked = Equals(((RadioGroupItem)button.Tag).Value, EditValue);
      _showing = false;
    }

    protected override void ApplyProperties()
    {
      if (_panel == null) return;
      _panel.Controls.Clear();
      var top = 2;
      foreach (var item in Properties.Items)
      {
        // ReadOnly disables every radio button, which grays them out. A read-only DevExpress
        // RadioGroup is not drawn as disabled.
        var button = new RadioButton { Text = item.Description, Tag = item, Enabled = item.Enabled && !Properties.ReadOnly, Location = new Point(4, top), AutoSize = true };
        button.CheckedChanged += (s, e) =>
        {
          var radio = (RadioButton)s;
          if (_showing || !radio.Checked) return;
          EditValue = ((RadioGroupItem)radio.Tag).Value;
          SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        };
        _panel.Controls.Add(button);
        top += 24;
      }
      ShowValue();
    }
  }

  /// <summary>A check box; EditValue is the checked state (bool), so it can be data bound.</summary>
  public class CheckEdit : CheckBox
  {
    private RepositoryItemCheckEdit _properties;

    public CheckEdit() { }

    public event EventHandler EditValueChanged;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public RepositoryItemCheckEdit Properties
    {
      get
      {
        if (_properties == null)
        {
          _properties = new RepositoryItemCheckEdit();
          _properties.PropertiesChanged += (s, e) => ApplyProperties();
        }
        return _properties;
      }
    }

    public object MenuManager { get; set; }

    /// <summary>
    /// EditValue here is always the bool Checked state, and any other value passes through
    /// Convert.ToBoolean, with null giving false. In DevExpress, EditValue holds the ValueChecked,
    /// ValueUnchecked or ValueGrayed object of Properties.
    /// </summary>
    public object EditValue { get => Checked; set => Checked = value is bool ? (bool)value : Convert.ToBoolean(value ?? false); }

    private void ApplyProperties()
    {
      if (Properties.Caption != null) Text = Properties.Caption;
      AutoCheck = !Properties.ReadOnly;
    }

    protected override void OnClick(EventArgs e)
    {
      // A radio-style check editor stays checked when clicked again.
      if (Properties.CheckStyle == CheckStyles.Radio && Checked && AutoCheck) { AutoCheck = false; base.OnClick(e); AutoCheck = true; return; }
      base.OnClick(e);
    }

    protected override void OnCheckedChanged(EventArgs e)
    {
      if (Checked && Properties.CheckStyle == CheckStyles.Radio && Parent != null)
        foreach (var other in Parent.Controls.OfType<CheckEdit>())
          if (other != this && other.Properties.CheckStyle == CheckStyles.Radio && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex) other.Checked = false;
      base.OnCheckedChanged(e);
      EditValueChanged?.Invoke(this, EventArgs.Empty);
      Properties.RaiseEditValueChanged(this);
    }
  }
}
