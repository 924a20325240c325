// Stand-in for DevExpress.XtraBars: bar items (buttons, check items, sub-menus, editors, static text, button
// groups) shown as ToolStrip items. An item may be linked into several places (ribbon groups, menus, popup menus,
// status bars); each place gets its own ToolStripItem ("view") kept in step with the item's caption, state and
// visibility. Clicking a view raises the item's ItemClick.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
  public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
  public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
  public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
  public enum BarCanDockStyle { Floating = 1, Top = 2, Left = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
  public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
  public enum MenuDrawMode { Default, LargeImagesText, SmallImagesText, LargeImagesTextDescription }

  public class BarShortcut
  {
    public BarShortcut(Keys key) { Key = key; }
    public Keys Key { get; }
  }

  public class ItemClickEventArgs : EventArgs
  {
    public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
    public BarItem Item { get; }
    public BarItemLink Link { get; }
  }

  public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

  /// <summary>One appearance of an item in a bar, menu or ribbon group.</summary>
  public class BarItemLink
  {
    internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
    public BarItem Item { get; }
    public bool BeginGroup { get; set; }
    internal BarButtonGroup Group { get; set; }
  }

  public class BarItemLinkCollection : Collection<BarItemLink>
  {
    private readonly Action _changed;

    internal BarItemLinkCollection(Action changed) { _changed = changed; }

    public BarItemLink Add(BarItem item) { return Add(item, false); }
    public BarItemLink Add(BarItem item, bool beginGroup) { var link = new BarItemLink(item, beginGroup); Add(link); return link; }
    /// <summary>
    /// The keyTip, dropDownKeyTip and userDefined arguments are ignored here; DevExpress keeps the
    /// key tips on the new link for ribbon keyboard navigation.
    /// </summary>
    public BarItemLink Add(BarItem item, bool beginGroup, string keyTip, string dropDownKeyTip, bool userDefined) { return Add(item, beginGroup); }

    protected override void InsertItem(int index, BarItemLink item) { base.InsertItem(index, item); _changed?.Invoke(); }
    protected override void RemoveItem(int index) { base.RemoveItem(index); _changed?.Invoke(); }
    protected override void ClearItems() { base.ClearItems(); _changed?.Invoke(); }

    /// <summary>Makes the views of these links, separators before links that begin a group.</summary>
    internal List<ToolStripItem> CreateViews(bool inMenu, BarManager manager)
    {
      var views = new List<ToolStripItem>();
      foreach (var link in this)
      {
        if (link.BeginGroup && views.Count > 0) views.Add(new ToolStripSeparator());
        views.AddRange(link.Item.CreateViews(link, inMenu, manager));
      }
      return views;
    }
  }

  public class LinkPersistInfo
  {
    public LinkPersistInfo(BarItem item) : this(item, false) { }
    public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
    public BarItem Item { get; }
    public bool BeginGroup { get; }
  }

  /// <summary>The designer's list of links: adding here adds to the owner's ItemLinks.</summary>
  public class LinksInfo : Collection<LinkPersistInfo>
  {
    private readonly BarItemLinkCollection _links;

    internal LinksInfo(BarItemLinkCollection links) { _links = links; }

    public void AddRange(LinkPersistInfo[] infos) { foreach (var info in infos) Add(info); }

    protected override void InsertItem(int index, LinkPersistInfo item) { base.InsertItem(index, item); _links.Add(item.Item, item.BeginGroup); }
  }

  public abstract class BarItem : Component
  {
    private readonly List<ToolStripItem> _views = new List<ToolStripItem>();
    private string _caption;
    private bool _enabled = true;
    private BarItemVisibility _visibility;

    public event ItemClickEventHandler ItemClick;

    public string Caption { get => _caption; set { _caption = value; Sync(); } }
    public int Id { get; set; }
    public string Name { get; set; }
    public bool Enabled { get => _enabled; set { _enabled = value; Sync(); } }
    public BarItemVisibility Visibility { get => _visibility; set { _visibility = value; Sync(); } }
    public object Tag { get; set; }
    /// <summary>
    /// ImageIndex and LargeImageIndex are only stored, and no view made or updated in this file
    /// gets an image from them; DevExpress draws the item's glyph from the manager's image
    /// collection.
    /// </summary>
    public int ImageIndex { get; set; } = -1;
    public int LargeImageIndex { get; set; } = -1;
    public BarShortcut ItemShortcut { get; set; }
    public Guid CategoryGuid { get; set; }
    public string Hint { get; set; }
    public BarItemPaintStyle PaintStyle { get; set; }

    /// <summary>The bar manager (or ribbon's) the item is registered with.</summary>
    public BarManager Manager { get; internal set; }

    internal bool IsVisible => _visibility != BarItemVisibility.Never && _visibility != BarItemVisibility.OnlyInCustomizing;

    public void PerformClick() { OnClick(null); }

    internal bool HasItemClickHandlers => ItemClick != null;

    internal virtual void OnClick(BarItemLink link) { ItemClick?.Invoke(this, new ItemClickEventArgs(this, link)); }

    /// <summary>Makes the views of a link; most items have one.</summary>
    internal virtual IEnumerable<ToolStripItem> CreateViews(BarItemLink link, bool inMenu, BarManager manager)
    {
      var view = CreateView(link, inMenu, manager);
      view.Tag = link;
      view.MouseEnter += (s, e) => { var m = Manager ?? manager; if (m != null) m.HighlightedLink = link; };
      _views.Add(view);
      UpdateView(view);
      yield return view;
    }

    internal abstract ToolStripItem CreateView(BarItemLink link, bool inMenu, BarManager manager);

    /// <summary>Forgets views that were taken out of their strip.</summary>
    internal void ReleaseView(ToolStripItem view) { _views.Remove(view); }

    internal virtual void Sync() { foreach (var view in _views.ToList()) UpdateView(view); }

    protected internal virtual void UpdateView(ToolStripItem view)
    {
      view.Text = DisplayCaption;
      view.AutoToolTip = false;
      view.ToolTipText = Hint;
      view.Enabled = _enabled;
      var link = view.Tag as BarItemLink;
      var available = IsVisible && (link?.Group == null || link.Group.IsVisible);
      // Mono lays a strip out again only when told: an item shown later would stay in the overflow
      if (view.Available != available) { view.Available = available; view.Owner?.PerformLayout(); }
      var menuItem = view as ToolStripMenuItem;
      if (menuItem != null && ItemShortcut != null) menuItem.ShortcutKeyDisplayString = TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString(ItemShortcut.Key);
    }

    internal virtual string DisplayCaption => Caption ?? Name;

    protected void ClickFrom(object view) { if (_enabled) OnClick(((ToolStripItem)view).Tag as BarItemLink); }

    protected override void Dispose(bool disposing)
    {
      if (disposing) foreach (var view in _views.ToList()) view.Dispose();
      base.Dispose(disposing);
    }
  }

  public class BarButtonItem : BarItem
  {
    private bool _down;
    private PopupMenu _dropDownControl;

    public BarButtonStyle ButtonStyle { get; set; }
    public bool ActAsDropDown { get; set; }
    public PopupMenu DropDownControl { get => _dropDownControl; set => _dropDownControl = value; }
    public bool Down { get => _down; set { _down = value; Sync(); } }

    internal override void OnClick(BarItemLink link)
    {
      if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown) Down = !Down;
      base.OnClick(link);
    }

    internal override ToolStripItem CreateView(BarItemLink link, bool inMenu, BarManager manager)
    {
      var hasDropDown = ButtonStyle == BarButtonStyle.DropDown && _dropDownControl != null;
      if (inMenu)
      {
        var menuItem = new ToolStripMenuItem();
        if (hasDropDown) menuItem.DropDown = _dropDownControl.CreateDropDown(link, manager);
        else menuItem.Click += (s, e) => ClickFrom(s);
        return menuItem;
      }
      if (hasDropDown && ActAsDropDown) return new ToolStripDropDownButton { DropDown = _dropDownControl.CreateDropDown(link, manager) };
      if (hasDropDown)
      {
        var split = new ToolStripSplitButton { DropDown = _dropDownControl.CreateDropDown(link, manager) };
        // Mono draws a narrow arrow: a button nobody handles clicks of opens its drop-down from the button part too.
        split.ButtonClick += (s, e) => { if (HasItemClickHandlers) ClickFrom(s); else if (Enabled) ((ToolStripSplitButton)s).ShowDropDown(); };
        return split;
      }
      var button = new ToolStripButton();
      button.Click += (s, e) => ClickFrom(s);
      return button;
    }

    protected internal override void UpdateView(ToolStripItem view)
    {
      base.UpdateView(view);
      var button = view as ToolStripButton;
      if (button != null) button.Checked = _down;
      var menuItem = view as ToolStripMenuItem;
      if (menuItem != null) menuItem.Checked = _down;
    }
  }

  public class BarCheckItem : BarItem
  {
    private bool _checked;

    public bool Checked { get => _checked; set { _checked = value; Sync(); } }

    internal override void OnClick(BarItemLink link)
    {
      Checked = !Checked;
      base.OnClick(link);
    }

    internal override ToolStripItem CreateView(BarItemLink link, bool inMenu, BarManager manager)
    {
      ToolStripItem view = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
      view.Click += (s, e) => ClickFrom(s);
      return view;
    }

    protected internal override void UpdateView(ToolStripItem view)
    {
      base.UpdateView(view);
      var menuItem = view as ToolStripMenuItem;
      if (menuItem != null) menuItem.Checked = _checked;
      var button = view as ToolStripButton;
      if (button != null) button.Checked = _checked;
    }
  }

  /// <summary>A sub-menu of links.</summary>
  public class BarSubItem : BarItem
  {
    public BarSubItem()
    {
      ItemLinks = new BarItemLinkCollection(null);
      LinksPersistInfo = new LinksInfo(ItemLinks);
    }

    public BarItemLinkCollection ItemLinks { get; }
    public LinksInfo LinksPersistInfo { get; }

    internal override ToolStripItem CreateView(BarItemLink link, bool inMenu, BarManager manager)
    {
      var view = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
      view.DropDownItems.Add(new ToolStripSeparator());
      view.DropDownOpening += (s, e) =>
      {
        foreach (ToolStripItem old in view.DropDownItems) (old.Tag as BarItemLink)?.Item.ReleaseView(old);
        view.DropDownItems.Clear();
        view.DropDownItems.AddRange(ItemLinks.CreateViews(true, Manager ?? manager).ToArray());
      };
      return view;
    }
  }

  /// <summary>Items shown side by side; hiding the group hides them.</summary>
  public class BarButtonGroup : BarItem
  {
    public BarButtonGroup() { ItemLinks = new BarItemLinkCollection(null); }

    public BarItemLinkCollection ItemLinks { get; }

    internal override IEnumerable<ToolStripItem> CreateViews(BarItemLink link, bool inMenu, BarManager manager)
    {
      foreach (var child in ItemLinks)
      {
        var childLink = new BarItemLink(child.Item, child.BeginGroup) { Group = this };
        foreach (var view in child.Item.CreateViews(childLink, inMenu, manager)) yield return view;
      }
    }

    internal override ToolStripItem CreateView(BarItemLink link, bool inMenu, BarManager manager) { return new ToolStripSeparator(); }

    internal override void Sync() { foreach (var link in ItemLinks) link.Item.Sync(); }
  }

  /// <summary>Static text; with AllowHtmlText, &lt;href=url&gt;text&lt;/href&gt; parts are links raising HyperlinkClick.</summary>
  public class BarStaticItem : BarItem
  {
    private static readonly Regex Href = new Regex(@"<href\s*=\s*""?([^"">]*)""?\s*>(.*?)</href>|<a\s+href\s*=\s*""?([^"">]*)""?\s*>(.*?)</a>", RegexOptions.IgnoreCase);

    public event HyperlinkClickEventHandler HyperlinkClick;

    public DefaultBoolean AllowHtmlText { get; set; }
    public BorderStyles Border { get; set; }
    public StringAlignment TextAlignment { get; set; }

    private string Link
    {
      get
      {
        var match = AllowHtmlText == DefaultBoolean.True && Caption != null ? Href.Match(Caption) : Match.Empty;
        return match.Success ? (match.Groups[1].Success && match.Groups[1].Length > 0 ? match.Groups[1].Value : match.Groups[3].Value) : null;
      }
    }

    internal override string DisplayCaption
    {
      get
      {
        if (AllowHtmlText != DefaultBoolean.True || Caption == null) return base.DisplayCaption;
        var text = Href.Replace(Caption, m => m.Groups[2].Success && m.Groups[2].Length > 0 ? m.Groups[2].Value : m.Groups[4].Value);
        return Regex.Replace(text, "<[^>]+>", string.Empty);
      }
    }

    internal override ToolStripItem CreateView(BarItemLink link, bool inMenu, BarManager manager)
    {
      // The label made here is always left-aligned, and TextAlignment is not applied to it, unlike
      // DevExpress, which aligns the static item's caption by TextAlignment.
      var label = inMenu ? new ToolStripLabel() : new ToolStripStatusLabel { TextAlign = ContentAlignment.MiddleLeft };
      label.Click += (s, e) =>
      {
        var url = Link;
        if (url != null) HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs { Link = url, Text = DisplayCaption });
      };
      return label;
    }

    protected internal override void UpdateView(ToolStripItem view)
    {
      base.UpdateView(view);
      ((ToolStripLabel)view).IsLink = Link != null;
      view.Enabled = true;
    }
  }

  /// <summary>An editor in a bar: the editor its repository item (Edit) names, hosted with the caption before it.</summary>
  public class BarEditItem : BarItem
  {
    private object _editValue;
    private bool _setting;
    private readonly List<BaseEdit> _editors = new List<BaseEdit>();

    public event EventHandler EditValueChanged;

    public RepositoryItem Edit { get; set; }
    public HorzAlignment CaptionAlignment { get; set; }
    public int Width { get; set; } = 120;

    public object EditValue
    {
      get => _editValue;
      set
      {
        if (Equals(_editValue, value)) return;
        _editValue = value;
        _setting = true;
        try { foreach (var editor in _editors) editor.EditValue = value; } finally { _setting = false; }
        EditValueChanged?.Invoke(this, EventArgs.Empty);
      }
    }

    internal override ToolStripItem CreateView(BarItemLink link, bool inMenu, BarManager manager)
    {
      BaseEdit editor;
      // Only combo box and spin repository items get their own editor here, and any other
      // repository item, or none, gets a plain TextEdit; DevExpress creates the editor that
      // belongs to the repository item's type, such as a check or date editor.
      if (Edit is RepositoryItemComboBox) editor = new ComboBoxEdit();
      else if (Edit is RepositoryItemSpinEdit) editor = new SpinEdit();
      else editor = new TextEdit();
      if (Edit != null) editor.UseProperties(Edit);
      editor.Width = Width;
      _setting = true;
      try { editor.EditValue = _editValue; } finally { _setting = false; }
      editor.EditValueChanged += (s, e) => { if (!_setting) EditValue = ((BaseEdit)s).EditValue; };
      _editors.Add(editor);
      var label = new Label { AutoSize = true, Location = new Point(0, 4) };
      var panel = new Panel { BackColor = Color.Transparent, Margin = Padding.Empty };
      panel.Controls.Add(label);
      panel.Controls.Add(editor);
      var host = new ToolStripControlHost(panel) { AutoSize = false };
      // The editor follows the caption, whose size is known once it is shown in the bar's font.
      panel.Layout += (s, e) =>
      {
        editor.Location = new Point(label.Visible ? label.Right + 4 : 0, 1);
        var size = new Size(editor.Right + 2, Math.Max(editor.Height, 20) + 2);
        if (host.Size != size) host.Size = size;
      };
      return host;
    }

    protected internal override void UpdateView(ToolStripItem view)
    {
      base.UpdateView(view);
      var panel = ((ToolStripControlHost)view).Control;
      var label = panel.Controls[0];
      var editor = panel.Controls[1];
      label.Text = DisplayCaption;
      label.Visible = !string.IsNullOrEmpty(Caption);
      panel.Enabled = Enabled;
      panel.PerformLayout();
    }
  }
}
