// Stand-in for DevExpress.Utils: DefaultBoolean, FormatInfo/FormatType (display formats), ImageCollection and
// ImageCollectionStreamer (a designer image list; the stream only carries images when one was serialized).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
  public enum DefaultBoolean { True, False, Default }

  public enum FormatType { None, Numeric, DateTime, Custom }

  public partial class FormatInfo
  {
    public string FormatString { get; set; } = string.Empty;
    public FormatType FormatType { get; set; }

    /// <summary>Formats a value with FormatString ("{0:...}" composite or a plain format), or ToString.</summary>
    public string GetDisplayText(object value)
    {
      if (value == null || value is DBNull) return string.Empty;
      if (string.IsNullOrEmpty(FormatString)) return Convert.ToString(value, CultureInfo.CurrentCulture);
      if (FormatString.Contains("{0")) return string.Format(CultureInfo.CurrentCulture, FormatString, value);
      var formattable = value as IFormattable;
      return formattable != null ? formattable.ToString(FormatString, CultureInfo.CurrentCulture) : value.ToString();
    }
  }

  public partial class ImageCollectionStreamer
  {
    public Image[] Images { get; set; }
  }

  public partial class ImageCollection : Component, ISupportInitialize
  {
    private readonly ImageList _imageList = new ImageList();

    public ImageCollection() { }
    public ImageCollection(IContainer container) { container?.Add(this); }

    public ImageList.ImageCollection Images => _imageList.Images;

    public Size ImageSize { get => _imageList.ImageSize; set => _imageList.ImageSize = value; }

    /// <summary>Takes the designer's serialized images; a null stream (no images stored) leaves the list empty.</summary>
    public ImageCollectionStreamer ImageStream
    {
      get => new ImageCollectionStreamer { Images = Images.Cast<Image>().ToArray() };
      set
      {
        if (value?.Images == null) return;
        Images.AddRange(value.Images);
      }
    }

    public void BeginInit() { }
    public void EndInit() { }
  }
}
