// Stand-in for the plain DevExpress.XtraEditors controls: LabelControl (Label), SimpleButton (Button), GroupControl
// (GroupBox), PanelControl and PopupContainerControl (Panel), XtraUserControl (UserControl), XtraMessageBox
// (MessageBox) and DXErrorProvider (ErrorProvider).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
  public class LabelControl : Label
  {
    public LabelControl()
    {
      AutoSize = true;
      Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
    }

    public AppearanceObject Appearance { get; } = new AppearanceObject();
    public DashStyle LineStyle { get; set; }
    public DefaultBoolean AllowHtmlString { get; set; }
  }

  public class SimpleButton : Button
  {
    /// <summary>The image list (an ImageCollection); images are placeholders, so buttons show their text.</summary>
    public new object ImageList { get; set; }
    public AppearanceObject Appearance { get; } = new AppearanceObject();

    /// <summary>As on Windows: the form takes the button's DialogResult before the Click handlers and closes after them,
    /// so a handler that sets it back to None keeps the form open. Mono's Button closes the form before the handlers;
    /// its Form holds the result in the field dialog_result, set here without closing.</summary>
    protected override void OnClick(EventArgs e)
    {
      var form = FindForm();
      var result = DialogResult;
      if (form == null || result == DialogResult.None) { base.OnClick(e); return; }
      typeof(Form).GetField("dialog_result", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, result);
      DialogResult = DialogResult.None;
      try { base.OnClick(e); }
      finally { DialogResult = result; }
      if (form.DialogResult != DialogResult.None) form.DialogResult = form.DialogResult;
    }
  }

  public class GroupControl : GroupBox, ISupportInitialize
  {
    public bool UseDisabledStatePainter { get; set; } = true;
    public AppearanceObject Appearance { get; } = new AppearanceObject();
    public void BeginInit() { }
    public void EndInit() { }
  }

  public class PanelControl : Panel, ISupportInitialize
  {
    public new BorderStyles BorderStyle
    {
      get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default;
      set => base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
    }

    public void BeginInit() { }
    public void EndInit() { }
  }

  /// <summary>A panel shown as the drop-down of a popup container editor.</summary>
  public class PopupContainerControl : PanelControl
  {
    private Image _contentImage;

    public PopupContainerControl()
    {
      Visible = false;
      Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
    }

    public AppearanceObject Appearance { get; } = new AppearanceObject();
    public Image ContentImage { get => _contentImage; set { _contentImage = value; BackgroundImage = value; } }
    public ContentAlignment ContentImageAlignment { get; set; }
  }

  public class XtraUserControl : UserControl
  {
  }

  public static class XtraMessageBox
  {
    public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
      return MessageBox.Show(owner, text, caption, buttons, icon);
    }

    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
      return MessageBox.Show(text, caption, buttons, icon);
    }
  }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
  /// <summary>Error icons beside controls.</summary>
  public class DXErrorProvider : ErrorProvider
  {
    public DXErrorProvider() { }
    public DXErrorProvider(IContainer container) : base(container) { }

    /// <summary>The icon sits inside the editor at its right end, left of its buttons (as DevExpress draws it),
    /// so an editor at the edge of its group keeps its icon in view.</summary>
    public new void SetError(Control control, string text)
    {
      int buttons = control is BaseEdit && !(control is TextEdit) ? SystemInformation.VerticalScrollBarWidth : 0;
      foreach (Control child in control.Controls) if (child.Dock == DockStyle.Right) buttons += child.Width;
      SetIconPadding(control, -(18 + buttons));
      base.SetError(control, text ?? string.Empty);
      if (control.Parent != null)
        foreach (Control icon in new System.Collections.ArrayList(control.Parent.Controls))
          if (icon.GetType().DeclaringType == typeof(ErrorProvider)) icon.BringToFront();
    }
    public void ClearErrors() { Clear(); }
  }
}
