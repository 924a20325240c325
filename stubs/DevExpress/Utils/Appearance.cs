// Stand-in for DevExpress.Utils (GUI part): appearance settings (font and colours an editor or cell applies), text
// alignment, the hyperlink event of HTML captions, DX mouse arguments; DevExpress.Utils.Drawing, DevExpress.Skins
// (a header painter drawing group captions) and DevExpress.Images (the built-in image cache, here blank images).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
  public enum HorzAlignment { Default, Near, Center, Far }
  public enum VertAlignment { Default, Top, Center, Bottom }

  public class AppearanceOptions
  {
    public bool UseBackColor { get; set; }
    public bool UseForeColor { get; set; }
    public bool UseFont { get; set; }
  }

  public class TextOptions
  {
    public HorzAlignment HAlignment { get; set; }
    public VertAlignment VAlignment { get; set; }
  }

  /// <summary>Font and colours; a control applies them when they change.</summary>
  public class AppearanceObject
  {
    private Color _backColor = Color.Empty, _foreColor = Color.Empty;
    private Font _font;

    internal event EventHandler Changed;

    public Color BackColor { get => _backColor; set { _backColor = value; Options.UseBackColor = true; OnChanged(); } }
    public Color ForeColor { get => _foreColor; set { _foreColor = value; Options.UseForeColor = true; OnChanged(); } }
    public Font Font { get => _font; set { _font = value; Options.UseFont = true; OnChanged(); } }
    public AppearanceOptions Options { get; } = new AppearanceOptions();
    public TextOptions TextOptions { get; } = new TextOptions();

    public void Assign(AppearanceObject source)
    {
      if (source == null) return;
      _backColor = source.BackColor; _foreColor = source.ForeColor; _font = source.Font;
      TextOptions.HAlignment = source.TextOptions.HAlignment;
      TextOptions.VAlignment = source.TextOptions.VAlignment;
      OnChanged();
    }

    private void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

    /// <summary>Applies the set colours and font to a control.</summary>
    internal void ApplyTo(Control control)
    {
      if (_backColor != Color.Empty) control.BackColor = _backColor;
      if (_foreColor != Color.Empty) control.ForeColor = _foreColor;
      if (_font != null) control.Font = _font;
    }
  }

  public class HyperlinkClickEventArgs : EventArgs
  {
    public string Link { get; set; }
    public string Text { get; set; }
  }

  public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);

  /// <summary>Mouse arguments with a Handled flag.</summary>
  public class DXMouseEventArgs : MouseEventArgs
  {
    public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta) : base(button, clicks, x, y, delta) { }

    public bool Handled { get; set; }

    public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
    {
      return e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
    }
  }
}

namespace DevExpress.Utils.Drawing
{
  public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }

  /// <summary>The graphics a custom draw event paints on.</summary>
  public class GraphicsCache
  {
    public GraphicsCache(Graphics graphics) { Graphics = graphics; }
    public Graphics Graphics { get; }
  }

  public class ObjectInfoArgs
  {
    public ObjectState State { get; set; }
    public Rectangle Bounds { get; set; }
    public GraphicsCache Cache { get; set; }
  }

  public class HeaderObjectInfoArgs : ObjectInfoArgs
  {
    public AppearanceObject Appearance { get; } = new AppearanceObject();
    public string Caption { get; set; }
    /// <summary>The caption's place, in the same coordinates as Bounds.</summary>
    public Rectangle CaptionRect { get; set; }
  }
}

namespace DevExpress.Skins
{
  /// <summary>Paints a column-header-like box with a centered caption.</summary>
  public class SkinHeaderObjectPainter
  {
    public SkinHeaderObjectPainter(UserLookAndFeel lookAndFeel) { }

    public void DrawObject(HeaderObjectInfoArgs info)
    {
      var g = info.Cache.Graphics;
      var bounds = info.Bounds;
      g.FillRectangle(SystemBrushes.Control, bounds);
      g.DrawRectangle(SystemPens.ControlDark, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
      var caption = info.CaptionRect.IsEmpty ? bounds : info.CaptionRect;
      var font = info.Appearance.Font ?? Control.DefaultFont;
      using (var bold = new Font(font, FontStyle.Bold))
        TextRenderer.DrawText(g, info.Caption, bold, caption, SystemColors.ControlText,
          TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
    }
  }
}

namespace DevExpress.Images
{
  /// <summary>The product's image library; images are blank placeholders of the size the path names.</summary>
  public class ImageResourceCache
  {
    public static ImageResourceCache Default { get; } = new ImageResourceCache();

    public Image GetImage(string path)
    {
      var size = path != null && path.Contains("32x32") ? 32 : 16;
      return new Bitmap(size, size);
    }
  }
}

namespace DevExpress.Data
{
  public class SelectionChangedEventArgs : EventArgs
  {
  }

  public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
