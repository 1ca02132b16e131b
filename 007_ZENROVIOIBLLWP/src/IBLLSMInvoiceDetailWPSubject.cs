/*
 * Declares one invoice-detail operation that takes session, login, BOM, program and SQL-text
 * arguments and returns a table through an out parameter.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IBLLWP
{
    /// <summary>
    /// 门窗主题
    /// </summary>
    public interface IBLLSMInvoiceDetailWPSubject
    {
        void GetInvoiceDetailWPSubject4SN(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID InvoiceDetailID,
            t_BigID BOMHeaderID, t_BigID ProgramID, t_nText TempMMBOMDetailSQL, out t_Table DTSNResult);
    }
}
