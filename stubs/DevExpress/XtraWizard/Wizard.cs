// Stand-in for DevExpress.XtraWizard: WizardControl on panels. It shows one page at a time under a title bar, with
// Back / Next / Finish / Cancel buttons; moving raises SelectedPageChanging (cancellable, the target page can be
// changed), Finish raises FinishClick and closes the form with OK, Cancel closes it with Cancel.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
  public enum Direction { Forward, Backward }
  public enum WizardStyle { Wizard97, WizardAero }

  public class BaseWizardPage : Panel
  {
    private string _descriptionText;

    public BaseWizardPage() { Dock = DockStyle.Fill; Visible = false; }

    public string DescriptionText { get => _descriptionText; set { _descriptionText = value; OnTextChanged(EventArgs.Empty); } }
  }

  public class WizardPage : BaseWizardPage
  {
  }

  public class CompletionWizardPage : BaseWizardPage
  {
    /// <summary>
    /// Only stored: the completion page never displays it, and the button caption comes from the
    /// control's own FinishText. In DevExpress this text is shown in the completion page's body.
    /// </summary>
    public string FinishText { get; set; }
  }

  public class WizardPageChangingEventArgs : CancelEventArgs
  {
    public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }
    public BaseWizardPage PrevPage { get; }
    public BaseWizardPage Page { get; set; }
    public Direction Direction { get; }
  }

  public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

  public class WizardPageChangedEventArgs : EventArgs
  {
    public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }
    public BaseWizardPage PrevPage { get; }
    public BaseWizardPage Page { get; }
    public Direction Direction { get; }
  }

  public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

  public class WizardPageCollection : Collection<BaseWizardPage>
  {
    private readonly WizardControl _owner;

    internal WizardPageCollection(WizardControl owner) { _owner = owner; }

    public void AddRange(BaseWizardPage[] pages) { foreach (var page in pages) Add(page); }

    protected override void InsertItem(int index, BaseWizardPage item) { base.InsertItem(index, item); _owner.OnPageAdded(item); }
  }

  public class WizardControl : Panel, ISupportInitialize
  {
    private readonly Panel _pageHost = new Panel { Dock = DockStyle.Fill };
    private readonly Label _title = new Label { Dock = DockStyle.Top, Height = 28, Font = new Font(Control.DefaultFont.FontFamily, 11f, FontStyle.Bold), Padding = new Padding(12, 8, 0, 0), BackColor = SystemColors.Window };
    private readonly Label _description = new Label { Dock = DockStyle.Top, Height = 26, Padding = new Padding(24, 2, 0, 0), BackColor = SystemColors.Window };
    private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
    private readonly Button _back = new Button { Text = "< Back", AutoSize = true };
    private readonly Button _next = new Button { Text = "Next >", AutoSize = true };
    private readonly Button _cancel = new Button { Text = "Cancel", AutoSize = true };
    private BaseWizardPage _selectedPage;

    public WizardControl()
    {
      Pages = new WizardPageCollection(this);
      Dock = DockStyle.Fill;
      _buttons.Controls.Add(_cancel);
      _buttons.Controls.Add(_next);
      _buttons.Controls.Add(_back);
      Controls.Add(_pageHost);
      Controls.Add(_description);
      Controls.Add(_title);
      Controls.Add(_buttons);
      _back.Click += (s, e) => GoTo(Direction.Backward);
      _next.Click += (s, e) => { if (_selectedPage is CompletionWizardPage) Finish(); else GoTo(Direction.Forward); };
      _cancel.Click += (s, e) => Cancel();
    }

    public event WizardPageChangingEventHandler SelectedPageChanging;
    public event WizardPageChangedEventHandler SelectedPageChanged;
    public event CancelEventHandler FinishClick;
    public event CancelEventHandler CancelClick;

    public WizardPageCollection Pages { get; }
    /// <summary>
    /// Only stored: both styles give the same layout here, whereas DevExpress draws WizardAero
    /// differently from Wizard97.
    /// </summary>
    public WizardStyle WizardStyle { get; set; }
    public string FinishText { get; set; } = "Finish";

    /// <summary>The page shown; setting it raises no changing event.</summary>
    public BaseWizardPage SelectedPage
    {
      get => _selectedPage;
      set { if (value != null && Pages.Contains(value)) Show(value); }
    }

    internal void OnPageAdded(BaseWizardPage page)
    {
      page.Visible = false;
      _pageHost.Controls.Add(page);
      page.TextChanged += (s, e) => { if (page == _selectedPage) ShowTitle(); };
      if (_selectedPage == null) Show(page);
    }

    private void Show(BaseWizardPage page)
    {
      if (_selectedPage != null) _selectedPage.Visible = false;
      _selectedPage = page;
      page.Visible = true;
      page.BringToFront();
      ShowTitle();
      _back.Enabled = Pages.IndexOf(page) > 0;
      _next.Text = page is CompletionWizardPage ? FinishText : "Next >";
    }

    private void ShowTitle()
    {
      _title.Text = _selectedPage.Text;
      _description.Text = _selectedPage.DescriptionText;
    }

    private void GoTo(Direction direction)
    {
      if (_selectedPage == null) return;
      var index = Pages.IndexOf(_selectedPage) + (direction == Direction.Forward ? 1 : -1);
      if (index < 0 || index >= Pages.Count) return;
      var previous = _selectedPage;
      var e = new WizardPageChangingEventArgs(previous, Pages[index], direction);
      SelectedPageChanging?.Invoke(this, e);
      if (e.Cancel || e.Page == null) return;
      Show(e.Page);
      SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(previous, e.Page, direction));
    }

    private void Finish()
    {
      var e = new CancelEventArgs();
      FinishClick?.Invoke(this, e);
      if (e.Cancel) return;
      var form = FindForm();
      if (form != null) { form.DialogResult = DialogResult.OK; form.Close(); }
    }

    private void Cancel()
    {
      var e = new CancelEventArgs();
      CancelClick?.Invoke(this, e);
      if (e.Cancel) return;
      var form = FindForm();
      if (form != null) { form.DialogResult = DialogResult.Cancel; form.Close(); }
    }

    public void BeginInit() { }
    public void EndInit() { }
  }
}
