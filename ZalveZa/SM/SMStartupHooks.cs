// The obfuscator runtime's start-up calls that SM (068) classes make with the new instance (azim, atkc, azih,
// PrepareBasePage, InitializePageBase, aj.cv.azil), and the designer containers and designer pieces that are
// lost with their .Designer files. The runtime is not part of the project: the calls do nothing here.
namespace RuntimeSupport.Startup
{
    partial class RuntimeStartup
    {
        private static void azim(RuntimeStartup target) { }
    }
}

namespace RuntimeSupport.Holders
{
    partial class PlaceholderFields
    {
        private static void atkc(PlaceholderFields target) { }
    }
}

namespace RuntimeSupport.Binding
{
    partial class DelegateFieldBinder
    {
        private static void azih(DelegateFieldBinder target) { }
    }
}

/// <summary>The runtime's start-up entry that SM's obfuscated helper classes (q, r, t and the order pages) call first.</summary>
internal static class aj
{
    internal static class cv
    {
        internal static void azil() { }
    }
}

namespace n
{
    /// <summary>The argument of the runtime's internal event handler; nothing in the files reads it.</summary>
    internal class ax { }

    partial class IntegerHolder
    {
        private static void aes(IntegerHolder target) { }
    }
}

namespace ZalveZa.BaseType.Enums { }

namespace ZalveZa.SM
{
    partial class frmParmValueLimit
    {
        private static void PrepareBasePage(frmParmValueLimit target) { }
    }

    partial class SMItemParam_d
    {
        private static void InitializePageBase(SMItemParam_d target) { }
    }

    partial class MMBOMDoorFormula_b
    {
        private System.ComponentModel.IContainer components;
    }
}

namespace ZalveZa.SM.SNForm
{
    partial class SNCode_q
    {
        private System.ComponentModel.IContainer components;
    }
}

namespace ZalveZa.SM.Controls
{
    partial class TSParamEditMode
    {
        /// <summary>The designer piece is lost; InitialUI builds the link panel and its two links.</summary>
        private void InitializeComponent() { }
    }
}

namespace ZalveZa.SM.Controls
{
    partial class TSImportMoreDescription
    {
        /// <summary>The description query (biz object 11086) the page opens on load.</summary>
        private ZalveZa.SM.Presentation.TSImportMoreDescription_Query Query;
    }
}

namespace ZalveZa.SM
{
    /// <summary>The system's document settings that SM's parameter-config arguments (IParmConfigArgs) start from: the
    /// registered parameter control type and whether accessory parameters include the quality set. Nothing in the
    /// files sets them, so they keep their defaults (control type 0, ordinary accessory parameters).</summary>
    internal static class SystemDocConfig
    {
        internal static int RegParmControlType;
        internal static bool ContainQualitySet;
    }
}

namespace r
{
    partial class BomPanelLayout
    {
        private static void ezs(BomPanelLayout target) { }
    }
}

namespace ZalveZa.SM
{
    partial class TSBillStatus
    {
        private static void hkf(TSBillStatus target) { }
    }
}

namespace ZalveZa.SM
{
    /// <summary>The system-log message formats SM's price-item form (frmSMInvoiceAdjustPriceItem) writes with: the
    /// format's own wording is in no file, so the message is the summary it is given.</summary>
    internal static class PropertyName
    {
        internal const string VT_SYSLOG_KEY_FOUR = "{0}";
    }
}
