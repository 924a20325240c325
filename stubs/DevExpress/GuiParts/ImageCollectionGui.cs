// Stand-in for the GUI side of DevExpress.Utils.ImageCollection: the designer's image stream read from a .resx (there
// the number of images; the images are blank placeholders) and images the designer inserts from the image library.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace DevExpress.Utils
{
  [TypeConverter(typeof(ImageCollectionStreamerConverter))]
  public partial class ImageCollectionStreamer
  {
  }

  /// <summary>Reads an image stream written as its image count: that many blank 16x16 images.</summary>
  public class ImageCollectionStreamerConverter : TypeConverter
  {
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
    {
      return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
    }

    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      var text = value as string;
      if (text == null) return base.ConvertFrom(context, culture, value);
      int count;
      int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out count);
      return new ImageCollectionStreamer { Images = Enumerable.Range(0, Math.Max(0, count)).Select(i => (Image)new Bitmap(16, 16)).ToArray() };
    }
  }

  public partial class ImageCollection
  {
    public void InsertGalleryImage(string key, string resourcePath, Image image, int index)
    {
      if (image == null) return;
      if (index >= 0 && index < Images.Count) { Images[index] = image; Images.SetKeyName(index, key); }
      else Images.Add(key, image);
    }
  }
}
