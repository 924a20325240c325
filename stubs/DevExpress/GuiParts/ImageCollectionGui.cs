// Stand-in for the GUI side of DevExpress.Utils.ImageCollection: images the designer inserts from the built-in
// image library at a given index.
using System.Drawing;

namespace DevExpress.Utils
{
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
