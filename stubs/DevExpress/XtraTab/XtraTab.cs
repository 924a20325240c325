// Stand-in for DevExpress.XtraTab: XtraTabControl on TabControl, with pages that can be hidden (PageVisible) and a
// close button ("x") drawn in each tab header raising CloseButtonClick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
  public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders, InAllTabPagesAndTabControlHeader, InActiveTabPageAndTabControlHeader, InTabControlHeader }

  public class XtraTabPage : TabPage
  {
    private bool _pageVisible = true;

    public bool PageVisible
    {
      get => _pageVisible;
      set { _pageVisible = value; TabControl?.UpdatePages(); }
    }

    public DefaultBoolean ShowCloseButton { get; set; } = DefaultBoolean.Default;

    internal XtraTabControl TabControl { get; set; }
  }

  public class TabPageChangedEventArgs : EventArgs
  {
    public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
    public XtraTabPage PrevPage { get; }
    public XtraTabPage Page { get; }
  }

  public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

  /// <summary>All pages of the control, shown or hidden.</summary>
  public class XtraTabPageCollection : IEnumerable<XtraTabPage>
  {
    private readonly XtraTabControl _owner;
    private readonly List<XtraTabPage> _pages = new List<XtraTabPage>();

    internal XtraTabPageCollection(XtraTabControl owner) { _owner = owner; }

    public int Count => _pages.Count;
    public XtraTabPage this[int index] => _pages[index];

    public void Add(XtraTabPage page) { page.TabControl = _owner; _pages.Add(page); _owner.UpdatePages(); }
    public void AddRange(XtraTabPage[] pages) { foreach (var page in pages) { page.TabControl = _owner; _pages.Add(page); } _owner.UpdatePages(); }
    public int IndexOf(XtraTabPage page) { return _pages.IndexOf(page); }

    public IEnumerator<XtraTabPage> GetEnumerator() { return _pages.GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  }

  public class XtraTabControl : TabControl, ISupportInitialize
  {
    private const int CloseWidth = 16;
    private XtraTabPage _lastPage;
    private bool _updating;

    public XtraTabControl()
    {
      TabPages = new XtraTabPageCollection(this);
      DrawMode = TabDrawMode.OwnerDrawFixed;
      Padding = new Point(12 + CloseWidth / 2, 4);
    }

    public event TabPageChangedEventHandler SelectedPageChanged;
    public event EventHandler CloseButtonClick;

    public new XtraTabPageCollection TabPages { get; }
    /// <summary>
    /// Defaults to InAllTabPageHeaders in this stub, whereas DevExpress defaults this property to
    /// Default.
    /// </summary>
    public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; } = ClosePageButtonShowMode.InAllTabPageHeaders;

    public XtraTabPage SelectedTabPage
    {
      get => base.SelectedTab as XtraTabPage;
      set { if (value != null && base.TabPages.Contains(value)) base.SelectedTab = value; }
    }

    /// <summary>Shows the visible pages, in their order.</summary>
    internal void UpdatePages()
    {
      var shown = TabPages.Where(p => p.PageVisible).ToList();
      if (base.TabPages.Cast<TabPage>().SequenceEqual(shown)) return;
      var selected = SelectedTabPage;
      _updating = true;
      SuspendLayout();
      base.TabPages.Clear();
      foreach (var page in shown) base.TabPages.Add(page);
      if (selected != null && shown.Contains(selected)) base.SelectedTab = selected;
      ResumeLayout();
      _updating = false;
      OnSelectedIndexChanged(EventArgs.Empty);
    }

    protected override void OnSelectedIndexChanged(EventArgs e)
    {
      base.OnSelectedIndexChanged(e);
      var page = SelectedTabPage;
      if (page == _lastPage || (_updating)) return;
      var previous = _lastPage;
      _lastPage = page;
      SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(previous, page));
    }

    private bool HasCloseButton(XtraTabPage page)
    {
      if (page.ShowCloseButton != DefaultBoolean.Default) return page.ShowCloseButton == DefaultBoolean.True;
      // Only InAllTabPageHeaders and InActiveTabPageHeader put a close button in page headers
      // here. InAllTabPagesAndTabControlHeader and InActiveTabPageAndTabControlHeader give page
      // headers no button, and no button is ever drawn in the control header. In DevExpress, both
      // of those modes show page-header buttons as well as one in the control header.
      return ClosePageButtonShowMode == ClosePageButtonShowMode.InAllTabPageHeaders || (ClosePageButtonShowMode == ClosePageButtonShowMode.InActiveTabPageHeader && page == SelectedTabPage);
    }

    private Rectangle CloseRect(int index)
    {
      var tab = GetTabRect(index);
      return new Rectangle(tab.Right - CloseWidth - 2, tab.Top + (tab.Height - CloseWidth) / 2, CloseWidth, CloseWidth);
    }

    protected override void OnDrawItem(DrawItemEventArgs e)
    {
      var page = base.TabPages[e.Index] as XtraTabPage;
      var bounds = e.Bounds;
      if (page != null && HasCloseButton(page)) bounds.Width -= CloseWidth;
      TextRenderer.DrawText(e.Graphics, base.TabPages[e.Index].Text, Font, bounds, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
      if (page != null && HasCloseButton(page))
        TextRenderer.DrawText(e.Graphics, "x", Font, CloseRect(e.Index), SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
      base.OnDrawItem(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      base.OnMouseUp(e);
      for (var i = 0; i < base.TabPages.Count; i++)
      {
        var page = base.TabPages[i] as XtraTabPage;
        if (page != null && HasCloseButton(page) && CloseRect(i).Contains(e.Location))
        {
          CloseButtonClick?.Invoke(this, new ClosePageButtonEventArgs(page, page));
          return;
        }
      }
    }

    public void BeginInit() { }
    public void EndInit() { }
  }
}

namespace DevExpress.XtraTab.ViewInfo
{
  public class ClosePageButtonEventArgs : EventArgs
  {
    public ClosePageButtonEventArgs(object prevPage, object page) { PrevPage = prevPage; Page = page; }
    public object PrevPage { get; }
    public object Page { get; }
  }
}
