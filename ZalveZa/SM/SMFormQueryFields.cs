// Fields of SM forms that their pieces use and no piece declares (lost with their designer pieces), typed from
// their use: each form's query, kept where it is created for the button handlers, and its result adapter.
namespace ZalveZa.SM
{
    public partial class frmOutStockProduct
    {
        /// <summary>The product stock-out query the form opens on load.</summary>
        private ZalveZa.SM.Presentation.frmOutStockProduct_Query _QueryAction;
    }
}

namespace ZalveZa.SM.Controls
{
    public partial class TSSNFormula
    {
        /// <summary>The SN formula query the control opens, and the grid result it hands back.</summary>
        private ZalveZa.SM.Presentation.TSSNFormula_Query m_PresentationQuery;
        private ZalveZa.SM.Adapter.TSSNFormula_Result resultPage;
    }
}

namespace ZalveZa.SM.SteelImage
{
    public partial class BOMSteelImage
    {
        /// <summary>The steel image query the form opens on load.</summary>
        private ZalveZa.SM.Presentation.BOMSteelImage_Query BOMSteelImage_Query;

        /// <summary>The obfuscator runtime's start-up call the constructor makes first; the runtime is not part of the
        /// project, so it does nothing here.</summary>
        private static void TSMessageBox_Initialize() { }
    }
}

namespace ZalveZa.SM.SNForm
{
    public partial class SMInvoiceHeader4CurrentStock_q
    {
        /// <summary>The obfuscator runtime's start-up call the constructor makes first; the runtime is not part of the
        /// project, so it does nothing here.</summary>
        private static void InitPageCommon() { }
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4CurrentStock_Result
    {
        /// <summary>The stock page's tooltip, handed over when the page opens the result (SMInvoiceHeader4CurrentStock_q);
        /// nothing in the result's files reads it.</summary>
        internal System.Windows.Forms.ToolTip mToolTipStock;
    }
}
