// Stand-in for DevExpress.XtraEditors.Popup/.Registrator/.Drawing/.ViewInfo: the combo box's item popup (here the
// object a ComboBoxEdit draws and accepts its list items through), the editor registry custom editors add to, and
// the painter/view-info types they name.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraEditors.Popup
{
  /// <summary>
  /// Here a plain object with no window, unlike the DevExpress PopupBaseForm, which is a form that
  /// opens as the editor's drop-down.
  /// </summary>
  public class PopupBaseForm
  {
    protected PopupBaseForm(Control ownerEdit) { OwnerEdit = ownerEdit; }
    public Control OwnerEdit { get; }
  }

  /// <summary>The list of a combo box: draws each item through ListBox.DrawItem handlers and decides whether a
  /// chosen item is taken (OnListBox_SelectedIndexChanged).</summary>
  public class PopupListBoxForm : PopupBaseForm
  {
    private bool _accepted;

    public PopupListBoxForm(ComboBoxEdit ownerEdit) : base(ownerEdit)
    {
      ListBox = new PopupListBox(ownerEdit);
    }

    public PopupListBox ListBox { get; }

    /// <summary>Takes the chosen item; derived popups may refuse some by not calling the base.</summary>
    protected virtual void OnListBox_SelectedIndexChanged(object sender, EventArgs e) { _accepted = true; }

    internal bool AcceptItem(int index)
    {
      ListBox.CurrentIndex = index;
      _accepted = false;
      OnListBox_SelectedIndexChanged(ListBox, EventArgs.Empty);
      return _accepted;
    }

    internal bool DrawItem(object item, DrawItemEventArgs e)
    {
      var args = new ListBoxDrawItemEventArgs(item, e);
      ListBox.RaiseDrawItem(args);
      return args.Handled;
    }
  }

  /// <summary>The item list of a combo box editor.</summary>
  public class PopupListBox
  {
    private readonly ComboBoxEdit _owner;

    internal PopupListBox(ComboBoxEdit owner) { _owner = owner; }

    internal int CurrentIndex { get; set; } = -1;

    public event ListBoxDrawItemEventHandler DrawItem;
    public event MouseEventHandler MouseUp;

    public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    public object SelectedItem => GetItem(CurrentIndex);
    /// <summary>
    /// The point is ignored in this stub, which always gives the current index; the DevExpress list
    /// box gives the index of the item under the point.
    /// </summary>
    public int IndexFromPoint(Point point) { return CurrentIndex; }
    public object GetItem(int index) { return index >= 0 && index < _owner.Properties.Items.Count ? _owner.Properties.Items[index] : null; }

    internal void RaiseDrawItem(ListBoxDrawItemEventArgs e) { DrawItem?.Invoke(this, e); }
    internal void RaiseMouseUp(MouseEventArgs e) { MouseUp?.Invoke(this, e); }
  }
}

namespace DevExpress.XtraEditors
{
  public class ListBoxDrawItemEventArgs : EventArgs
  {
    internal ListBoxDrawItemEventArgs(object item, DrawItemEventArgs e)
    {
      Item = item;
      Index = e.Index;
      Bounds = e.Bounds;
      Cache = new GraphicsCache(e.Graphics);
      Appearance.Font = e.Font;
      Appearance.ForeColor = e.ForeColor;
      Appearance.BackColor = e.BackColor;
    }

    public object Item { get; }
    public int Index { get; }
    public Rectangle Bounds { get; }
    public GraphicsCache Cache { get; }
    public AppearanceObject Appearance { get; } = new AppearanceObject();
    public bool Handled { get; set; }
  }

  public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);
}

namespace DevExpress.XtraEditors.Registrator
{
  [AttributeUsage(AttributeTargets.Class)]
  public sealed class UserRepositoryItemAttribute : Attribute
  {
    public UserRepositoryItemAttribute(string registerMethodName) { RegisterMethodName = registerMethodName; }
    public string RegisterMethodName { get; }
  }

  /// <summary>An editor kind: its name, editor class and settings (repository item) class.</summary>
  public class EditorClassInfo
  {
    /// <summary>
    /// The view-info type, painter, design-time flag and image are dropped here, while DevExpress
    /// keeps them on the class info.
    /// </summary>
    public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, object painter, bool designTimeVisible, Image image)
    {
      Name = name; EditorType = editorType; PropertiesType = propertiesType;
    }

    public string Name { get; }
    public Type EditorType { get; }
    public Type PropertiesType { get; }
  }

  public class EditorClassInfoCollection : List<EditorClassInfo>
  {
    public EditorClassInfo this[string name] => Find(info => info.Name == name);
  }

  public class EditorRegistrationInfo
  {
    /// <summary>
    /// Editors starts empty in this stub and holds only what is added to it, while DevExpress's
    /// default registry already lists its built-in editors.
    /// </summary>
    public static EditorRegistrationInfo Default { get; } = new EditorRegistrationInfo();
    public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();
  }
}

namespace DevExpress.XtraEditors.Drawing
{
  public class ButtonEditPainter
  {
  }
}

namespace DevExpress.XtraEditors.ViewInfo
{
  public class ButtonEditViewInfo
  {
  }

  /// <summary>Where a list box's items lie.</summary>
  public class BaseListBoxViewInfo
  {
    private readonly ListBox _listBox;

    internal BaseListBoxViewInfo(ListBox listBox) { _listBox = listBox; }

    public ItemInfo GetItemInfoByPoint(Point point)
    {
      var index = _listBox.IndexFromPoint(point);
      return index < 0 || index == ListBox.NoMatches ? null : new ItemInfo { Index = index, Item = _listBox.Items[index] };
    }

    public class ItemInfo
    {
      public int Index { get; set; }
      public object Item { get; set; }
    }
  }
}
