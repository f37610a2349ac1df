// Stand-in for the Infragistics document/report library: the older namespace names that
// 002_A/src/SelbeZo/UI/MainForm.CustomCode.cs imports without using any type from them.
namespace Infragistics.Documents.Report.Report { public static class NamespaceAnchor { } }
namespace Infragistics.Documents.Report.Section { public static class NamespaceAnchor { } }
namespace Infragistics.Documents.Report.Text { public static class NamespaceAnchor { } }
