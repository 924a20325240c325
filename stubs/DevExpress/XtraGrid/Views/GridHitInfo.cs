// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo: what a point of a grid view is over.
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
  public enum GridHitTest { None, RowCell, Column, EmptyRow }

  public partial class GridHitInfo
  {
    public GridHitTest HitTest { get; set; }
    public int RowHandle { get; set; } = -1;
    public bool InRow => RowHandle >= 0;
  }
}
