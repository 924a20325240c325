// Stand-in for DevExpress.XtraEditors.Repository: the editor settings a grid column uses (RepositoryItem), the check
// editor's display words (RepositoryItemCheckEdit) and whether export takes a cell's value or its display text.
using System;
using System.ComponentModel;
using System.Globalization;

namespace DevExpress.XtraEditors.Repository
{
  public enum ExportMode { Default, Value, DisplayText }

  public partial class RepositoryItem : Component, ISupportInitialize
  {
    public string Name { get; set; }
    public ExportMode ExportMode { get; set; }

    /// <summary>The text the editor shows for a value.</summary>
    public virtual string GetDisplayText(Utils.FormatInfo format, object value)
    {
      return (format ?? new Utils.FormatInfo()).GetDisplayText(value);
    }

    public void BeginInit() { }
    public void EndInit() { }
  }

  public partial class RepositoryItemCheckEdit : RepositoryItem
  {
    public string DisplayValueChecked { get; set; }
    public string DisplayValueUnchecked { get; set; }

    public override string GetDisplayText(Utils.FormatInfo format, object value)
    {
      if (value is bool)
      {
        var text = (bool)value ? DisplayValueChecked : DisplayValueUnchecked;
        if (text != null) return text;
      }
      return base.GetDisplayText(format, value);
    }
  }
}

namespace DevExpress.XtraEditors.Repository
{
  /// <summary>The repository items a control keeps (GridControl.RepositoryItems and the like).</summary>
  public partial class RepositoryItemCollection : System.Collections.ObjectModel.Collection<RepositoryItem>
  {
    public void AddRange(RepositoryItem[] items) { foreach (var item in items) Add(item); }
  }
}
