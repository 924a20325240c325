// Stand-in for DevExpress.XtraBars bar management: PopupMenu (a ContextMenuStrip built from its links each time it
// opens, raising BeforePopup), BarManager with its bars (a bottom bar becomes a StatusStrip in the form) and dock
// controls, and the right-click menus it attaches to controls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
  public class PopupMenu : Component, ISupportInitialize
  {
    public PopupMenu() { ItemLinks = new BarItemLinkCollection(null); LinksPersistInfo = new LinksInfo(ItemLinks); }
    public PopupMenu(IContainer container) : this() { container?.Add(this); }

    public event CancelEventHandler BeforePopup;

    public BarItemLinkCollection ItemLinks { get; }
    public LinksInfo LinksPersistInfo { get; }
    public BarManager Manager { get; set; }
    public RibbonControl Ribbon { get; set; }
    public string Name { get; set; }
    private BarManager ActiveManager => Manager ?? Ribbon?.Manager;

    /// <summary>A drop-down showing the links; owner is the link that opens it (null for a context menu).</summary>
    internal ContextMenuStrip CreateDropDown(BarItemLink owner, BarManager manager)
    {
      var menu = new ContextMenuStrip();
      menu.Items.Add(new ToolStripSeparator());
      menu.Opening += (s, e) =>
      {
        var barManager = ActiveManager ?? manager;
        if (owner != null && barManager != null) barManager.HighlightedLink = owner;
        BeforePopup?.Invoke(this, e);
        if (e.Cancel) return;
        foreach (ToolStripItem old in menu.Items) (old.Tag as BarItemLink)?.Item.ReleaseView(old);
        menu.Items.Clear();
        menu.Items.AddRange(ItemLinks.CreateViews(true, barManager).ToArray());
        e.Cancel = menu.Items.Count == 0;
      };
      return menu;
    }

    public void ShowPopup(Point screenPoint)
    {
      var menu = CreateDropDown(null, ActiveManager);
      menu.Closed += (s, e) => menu.BeginInvoke((MethodInvoker)menu.Dispose);
      menu.Show(screenPoint);
    }

    public void BeginInit() { }
    public void EndInit() { }
  }

  public class BarItemCollection : Collection<BarItem>
  {
    private readonly BarManager _manager;

    internal BarItemCollection(BarManager manager) { _manager = manager; }

    public void AddRange(BarItem[] items) { foreach (var item in items) Add(item); }

    protected override void InsertItem(int index, BarItem item) { item.Manager = _manager; base.InsertItem(index, item); }
  }

  public class BarOptionsBar
  {
    public bool AllowQuickCustomization { get; set; } = true;
    public bool DrawDragBorder { get; set; } = true;
    public bool DrawSizeGrip { get; set; }
    public bool UseWholeRow { get; set; }
  }

  /// <summary>A toolbar or status bar of a BarManager.</summary>
  public class Bar
  {
    public Bar() { ItemLinks = new BarItemLinkCollection(() => Manager?.BuildBar(this)); LinksPersistInfo = new LinksInfo(ItemLinks); }

    public string BarName { get; set; }
    public string Text { get; set; }
    public BarCanDockStyle CanDockStyle { get; set; }
    public int DockCol { get; set; }
    public int DockRow { get; set; }
    public BarDockStyle DockStyle { get; set; }
    public BarOptionsBar OptionsBar { get; } = new BarOptionsBar();
    public BarItemLinkCollection ItemLinks { get; }
    public LinksInfo LinksPersistInfo { get; }
    internal BarManager Manager { get; set; }
    internal ToolStrip Strip { get; set; }
  }

  public class BarCollection : Collection<Bar>
  {
    private readonly BarManager _manager;

    internal BarCollection(BarManager manager) { _manager = manager; }

    public void AddRange(Bar[] bars) { foreach (var bar in bars) Add(bar); }

    protected override void InsertItem(int index, Bar item) { item.Manager = _manager; base.InsertItem(index, item); }
  }

  /// <summary>The place along a form's edge where bars dock.</summary>
  [ToolboxItem(false)]
  public class BarDockControl : Panel
  {
    public BarDockControl() { Size = Size.Empty; }
  }

  public class BarManager : Component, ISupportInitialize
  {
    private bool _initializing;

    public BarManager() { Items = new BarItemCollection(this); Bars = new BarCollection(this); }
    public BarManager(IContainer container) : this() { container?.Add(this); }

    public BarItemCollection Items { get; }
    public BarCollection Bars { get; }
    public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
    public Control Form { get; set; }
    public int MaxItemId { get; set; }
    public Bar StatusBar { get; set; }

    /// <summary>The link under the mouse (or whose drop-down opened last).</summary>
    public BarItemLink HighlightedLink { get; set; }

    /// <summary>Shows the popup menu when the control is right-clicked.</summary>
    public void SetPopupContextMenu(Control control, PopupMenu menu)
    {
      if (menu.Manager == null) menu.Manager = this;
      control.ContextMenuStrip = menu.CreateDropDown(null, this);
    }

    public void BeginInit() { _initializing = true; }

    public void EndInit()
    {
      _initializing = false;
      foreach (var bar in Bars) BuildBar(bar);
    }

    /// <summary>Puts a bar's strip in its dock control (or the form): a status bar as a StatusStrip.</summary>
    internal void BuildBar(Bar bar)
    {
      if (_initializing || Form == null) return;
      if (bar.Strip == null)
      {
        var bottom = bar == StatusBar || bar.DockStyle == BarDockStyle.Bottom;
        bar.Strip = bottom ? new StatusStrip { SizingGrip = bar.OptionsBar.DrawSizeGrip } : new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
        var dock = bottom ? DockStyle.Bottom : DockStyle.Top;
        // Bars are placed by their dock style alone, and DockRow, DockCol and CanDockStyle are
        // never read. DevExpress's BarManager uses DockRow and DockCol to order and arrange the
        // bars within a dock.
        var host = DockControls.FirstOrDefault(d => d.Dock == dock) ?? (DockControls.Count > (bottom ? 1 : 0) ? DockControls[bottom ? 1 : 0] : null);
        bar.Strip.Dock = dock;
        if (host != null)
        {
          host.Dock = dock;
          host.Height = bar.Strip.PreferredSize.Height;
          host.Controls.Add(bar.Strip);
        }
        else Form.Controls.Add(bar.Strip);
      }
      foreach (ToolStripItem old in bar.Strip.Items) (old.Tag as BarItemLink)?.Item.ReleaseView(old);
      bar.Strip.Items.Clear();
      bar.Strip.Items.AddRange(bar.ItemLinks.CreateViews(false, this).ToArray());
      if (bar.Strip.Parent is BarDockControl) bar.Strip.Parent.Height = bar.Strip.PreferredSize.Height;
      var status = bar.Strip as StatusStrip;
      if (status != null && bar.OptionsBar.UseWholeRow && status.Items.Count > 0) ((ToolStripStatusLabel)status.Items.OfType<ToolStripStatusLabel>().FirstOrDefault() ?? new ToolStripStatusLabel()).Spring = true;
    }
  }
}
