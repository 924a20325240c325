// Stand-in for DevExpress namespaces the GUI only names in `using` lines: each holds one marker type so it exists.
namespace DevExpress.Utils.Menu { public static class MenuNamespaceMarker { } }
namespace DevExpress.Utils.Serializing { public static class SerializingNamespaceMarker { } }
namespace DevExpress.Export.Xl { public static class XlNamespaceMarker { } }
namespace DevExpress.XtraGrid.Registrator { public static class GridRegistratorNamespaceMarker { } }
namespace DevExpress.XtraGrid.Views.Layout { public static class LayoutViewNamespaceMarker { } }
namespace DevExpress.XtraGrid.Views.Layout.ViewInfo { public static class LayoutViewInfoNamespaceMarker { } }
namespace DevExpress.XtraTreeList.StyleFormatConditions { public static class TreeListFormatNamespaceMarker { } }
