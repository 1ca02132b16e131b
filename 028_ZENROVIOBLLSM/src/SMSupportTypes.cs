// Pieces of the SM business classes that their files use and no file declares, written from their callers.
namespace ZENROVIO.BLLSM
{
    /// <summary>A sales line's change state (SMInvoiceDetail.DetailModifyStatus, as the DAL's change SQL sets it:
    /// 0 none, 1 being changed, 3 change submitted for approval).</summary>
    internal enum EM_DetailModifyStatus
    {
        Nomodify = 0,
        Modifying = 1,
        Att_Modifying = 3,
    }

    /// <summary>A sales line's out-stock state (SMInvoiceDetail.OutStockStatus: 2 fully shipped, as the DAL sets it).</summary>
    internal enum EM_OutStockStatus
    {
        STOCKED_FULL = 2,
    }

    /// <summary>The error texts the SM classes format.</summary>
    internal static class ErrorString
    {
        /// <summary>{0} the SN code, {1} the bill coding that already uses it.</summary>
        public const string SM_InvoiceOutStockSNUsedError = "SN {0} is already used by bill {1}.";
    }

    /// <summary>The SP codes the SM classes ask the registry for their helper BLL objects by.</summary>
    internal enum BLLINameProfile
    {
        /// <summary>BLLInvoiceSN (029 registers 1013300-1013320; the SM classes ask for it by 1013302).</summary>
        InvoiceSN = 1013302,
    }
}
