// Stand-in for DevExpress.XtraBars.Ribbon: the ribbon as two ToolStrips (a header with the application menu button,
// the quick access items and one tab button per page; below it the selected page's groups, separated), the
// application menu, the ribbon status bar (a StatusStrip) and the ribbon form, which runs item shortcuts.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
  public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, MacOffice, TabletOffice, OfficeUniversal }

  public class RibbonPageGroup : Component
  {
    public RibbonPageGroup() { ItemLinks = new BarItemLinkCollection(() => Page?.Ribbon?.RebuildLater()); }

    public string Text { get; set; }
    public string Name { get; set; }
    public bool Visible { get; set; } = true;
    public bool AllowMinimize { get; set; } = true;
    public bool AllowTextClipping { get; set; } = true;
    public bool ShowCaptionButton { get; set; } = true;
    public BarItemLinkCollection ItemLinks { get; }

    internal RibbonPage Page { get; set; }
  }

  public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
  {
    private readonly RibbonPage _page;

    internal RibbonPageGroupCollection(RibbonPage page) { _page = page; }

    public void AddRange(RibbonPageGroup[] groups) { foreach (var group in groups) Add(group); }

    protected override void InsertItem(int index, RibbonPageGroup item) { item.Page = _page; base.InsertItem(index, item); _page.Ribbon?.RebuildLater(); }
  }

  public class RibbonPage : Component
  {
    private string _text;
    private bool _visible = true;

    public RibbonPage() { Groups = new RibbonPageGroupCollection(this); }

    public string Text { get => _text; set { _text = value; Ribbon?.RebuildLater(); } }
    public string Name { get; set; }
    public bool Visible { get => _visible; set { _visible = value; Ribbon?.RebuildLater(); } }
    public RibbonPageGroupCollection Groups { get; }

    internal RibbonControl Ribbon { get; set; }
  }

  public class RibbonPageCollection : Collection<RibbonPage>
  {
    private readonly RibbonControl _ribbon;

    internal RibbonPageCollection(RibbonControl ribbon) { _ribbon = ribbon; }

    public void AddRange(RibbonPage[] pages) { foreach (var page in pages) Add(page); }

    protected override void InsertItem(int index, RibbonPage item) { item.Ribbon = _ribbon; base.InsertItem(index, item); _ribbon.RebuildLater(); }
  }

  public class RibbonQuickAccessToolbar
  {
    internal RibbonQuickAccessToolbar(RibbonControl ribbon) { ItemLinks = new BarItemLinkCollection(ribbon.RebuildLater); }
    public BarItemLinkCollection ItemLinks { get; }
  }

  /// <summary>The bar manager behind a ribbon.</summary>
  public class RibbonBarManager : BarManager
  {
    internal RibbonBarManager(RibbonControl ribbon) { Ribbon = ribbon; }
    public RibbonControl Ribbon { get; }
  }

  public class RibbonControl : Control, ISupportInitialize
  {
    private readonly ToolStrip _header = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top, Padding = new Padding(2) };
    private readonly ToolStrip _body = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top, LayoutStyle = ToolStripLayoutStyle.Flow, AutoSize = true, Padding = new Padding(4) };
    private readonly ToolStripDropDownButton _appButton = new ToolStripDropDownButton("File") { ShowDropDownArrow = false, Font = new Font(Control.DefaultFont, FontStyle.Bold) };
    private RibbonPage _selectedPage;
    private bool _initializing, _rebuildPosted;
    private ApplicationMenu _applicationMenu;

    public RibbonControl()
    {
      Manager = new RibbonBarManager(this);
      Items = new BarItemCollection(Manager);
      Pages = new RibbonPageCollection(this);
      Toolbar = new RibbonQuickAccessToolbar(this);
      ExpandCollapseItem = new BarButtonItem();
      Dock = DockStyle.Top;
      Controls.Add(_body);
      Controls.Add(_header);
      Height = 120;
    }

    public event EventHandler SelectedPageChanged;

    public BarItemCollection Items { get; }
    public RibbonPageCollection Pages { get; }
    public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
    public RibbonQuickAccessToolbar Toolbar { get; }
    public BarButtonItem ExpandCollapseItem { get; }
    public RibbonBarManager Manager { get; }
    public RibbonStatusBar StatusBar { get; set; }
    public object Images { get; set; }
    public object LargeImages { get; set; }
    public int MaxItemId { get; set; }
    public bool AutoSizeItems { get; set; }
    public RibbonControlStyle RibbonStyle { get; set; }

    public object ApplicationButtonDropDownControl
    {
      get => _applicationMenu;
      // A value that is not an ApplicationMenu is stored as null here, so the getter returns null
      // and no application button is shown. DevExpress also accepts other drop-down controls, such
      // as a PopupMenu or a backstage view, and keeps the object that was set.
      set { _applicationMenu = value as ApplicationMenu; RebuildLater(); }
    }

    public RibbonPage SelectedPage
    {
      get => _selectedPage ?? Pages.FirstOrDefault(p => p.Visible);
      set
      {
        if (_selectedPage == value) return;
        _selectedPage = value;
        Rebuild();
        SelectedPageChanged?.Invoke(this, EventArgs.Empty);
      }
    }

    public void BeginInit() { _initializing = true; }
    public void EndInit() { _initializing = false; Rebuild(); }

    internal void RebuildLater()
    {
      if (_initializing || _rebuildPosted) return;
      if (!IsHandleCreated) { Rebuild(); return; }
      _rebuildPosted = true;
      BeginInvoke((MethodInvoker)(() => { _rebuildPosted = false; Rebuild(); }));
    }

    protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); Rebuild(); }

    private static void Release(ToolStrip strip)
    {
      foreach (ToolStripItem old in strip.Items) (old.Tag as BarItemLink)?.Item.ReleaseView(old);
      strip.Items.Clear();
    }

    /// <summary>Rebuilds the header (application button, quick access items, page tabs) and the selected page.</summary>
    private void Rebuild()
    {
      if (_initializing) return;
      SuspendLayout();
      Release(_header);
      Release(_body);
      if (_applicationMenu != null)
      {
        _appButton.DropDown = _applicationMenu.PopupMenu.CreateDropDown(null, Manager);
        _header.Items.Add(_appButton);
      }
      _header.Items.AddRange(Toolbar.ItemLinks.CreateViews(false, Manager).ToArray());
      if (_header.Items.Count > 0) _header.Items.Add(new ToolStripSeparator());
      var selected = SelectedPage;
      foreach (var page in Pages.Where(p => p.Visible))
      {
        var tab = new ToolStripButton(page.Text ?? page.Name) { Checked = page == selected, Tag = page };
        tab.Click += (s, e) => SelectedPage = (RibbonPage)((ToolStripItem)s).Tag;
        _header.Items.Add(tab);
      }
      if (selected != null)
        foreach (var group in selected.Groups.Where(g => g.Visible))
        {
          // Groups are told apart only by a separator, and their Text is never shown. A DevExpress
          // ribbon draws each group's caption below its items.
          if (_body.Items.Count > 0) _body.Items.Add(new ToolStripSeparator());
          _body.Items.AddRange(group.ItemLinks.CreateViews(false, Manager).ToArray());
        }
      ResumeLayout(true);
      PerformLayout();
    }

    protected override void OnLayout(LayoutEventArgs e)
    {
      var height = _header.PreferredSize.Height + _body.GetPreferredSize(new Size(Math.Max(Width, 100), 0)).Height;
      if (Height != height) Height = height;
      base.OnLayout(e);
    }
  }

  /// <summary>The menu of the ribbon's application button.</summary>
  public class ApplicationMenu : Component, ISupportInitialize
  {
    public ApplicationMenu() { PopupMenu = new PopupMenu(); }
    public ApplicationMenu(IContainer container) : this() { container?.Add(this); }

    internal PopupMenu PopupMenu { get; }

    public BarItemLinkCollection ItemLinks => PopupMenu.ItemLinks;
    public MenuDrawMode MenuDrawMode { get; set; }
    public string Name { get; set; }
    public RibbonControl Ribbon { get => PopupMenu.Ribbon; set => PopupMenu.Ribbon = value; }

    public void BeginInit() { }
    public void EndInit() { }
  }

  public class RibbonStatusBar : StatusStrip
  {
    private RibbonControl _ribbon;

    public RibbonStatusBar()
    {
      ItemLinks = new BarItemLinkCollection(Rebuild);
      Dock = DockStyle.Bottom;
    }

    public BarItemLinkCollection ItemLinks { get; }
    public RibbonControl Ribbon { get => _ribbon; set { _ribbon = value; Rebuild(); } }

    private void Rebuild()
    {
      foreach (ToolStripItem old in Items) (old.Tag as BarItemLink)?.Item.ReleaseView(old);
      Items.Clear();
      Items.AddRange(ItemLinks.CreateViews(false, _ribbon?.Manager).ToArray());
      var first = Items.OfType<ToolStripStatusLabel>().FirstOrDefault();
      if (first != null) first.Spring = true;
    }
  }

  /// <summary>A form with a ribbon; runs the ribbon items' shortcuts.</summary>
  public class RibbonForm : XtraForm
  {
    public RibbonControl Ribbon { get; set; }
    public RibbonStatusBar StatusBar { get; set; }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      var item = Ribbon?.Items.FirstOrDefault(i => i.ItemShortcut != null && i.ItemShortcut.Key == keyData && i.Enabled && i.IsVisible);
      if (item != null) { item.PerformClick(); return true; }
      return base.ProcessCmdKey(ref msg, keyData);
    }
  }
}
