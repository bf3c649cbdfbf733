// Stand-in for DevExpress namespaces (outside UI suite, not served here): namespaces the code imports without using a type of them.
// A namespace exists in an assembly only through a type, so each holds one internal marker.
namespace DevExpress.XtraCharts { internal static class Przestrzen { } }
namespace DevExpress.XtraScheduler.Drawing { internal static class Przestrzen { } }
namespace DevExpress.XtraScheduler.Commands { internal static class Przestrzen { } }
namespace DevExpress.XtraGrid.Scrolling { internal static class Przestrzen { } }
namespace DevExpress.XtraGrid.Drawing { internal static class Przestrzen { } }
namespace DevExpress.XtraVerticalGrid.Rows { internal static class Przestrzen { } }
namespace DevExpress.XtraVerticalGrid.ViewInfo { internal static class Przestrzen { } }
namespace DevExpress.XtraTreeList.StyleFormatConditions { internal static class Przestrzen { } }
namespace DevExpress.XtraTreeList.Columns { internal static class Przestrzen { } }
