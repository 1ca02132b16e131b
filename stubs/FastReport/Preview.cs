// A stand-in for FastReport .NET's preview control and UI-style setting: an empty control that holds the
// document the report prepared for it; it draws nothing. Also the namespaces of the engine that client files
// import without using any of their types (each holds only an internal marker, so
// that the imports resolve).
using System.Collections.Generic;
using System.Windows.Forms;

namespace FastReport.Preview
{
    public class PreviewControl : UserControl
    {
        public PreviewButtons Buttons { get; set; }
        public FastReport.Utils.UIStyle UIStyle { get; set; }
        /// <summary>The prepared rows of the report last shown here.</summary>
        public IList<PreparedRow> Document { get; internal set; }
    }
}

namespace FastReport.Utils
{
    public enum UIStyle { Office2007Black }
}

namespace FastReport.Design { internal static class NamespaceMarker { } }
namespace FastReport.Design.StandardDesigner { internal static class NamespaceMarker { } }
namespace FastReport.Design.PageDesigners { internal static class NamespaceMarker { } }
namespace FastReport.Export { internal static class NamespaceMarker { } }
namespace FastReport.Export.Pdf { internal static class NamespaceMarker { } }
namespace FastReport.Export.PDF { internal static class NamespaceMarker { } }
namespace FastReport.Export.Image { internal static class NamespaceMarker { } }
namespace FastReport.Export.RichText { internal static class NamespaceMarker { } }
namespace FastReport.Bars { internal static class NamespaceMarker { } }
namespace FastReport.Table { internal static class NamespaceMarker { } }
namespace FastReport.Dialog { internal static class NamespaceMarker { } }
