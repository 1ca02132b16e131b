using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.IDALSM
{
    /// <summary>
    /// 对表格SMInvoiceDetailWPDistrictFittingItem类的操作
    /// </summary>
    public interface IDALSMInvoiceDetailWPDistrictFittingItem
    {
        #region 增
        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <param name="InvoiceDetailWPDistrictID"></param>
        /// <param name="FittingPutModePlaceID"></param>
        /// <param name="ItemNCodeID"></param>
        /// <param name="ItemNQty"></param>
        /// <param name="BOMDoorStructID">配件的调用站位ID</param>
        void SMInvoiceDetailWPDistrictFittingItem_Insert(DALExecuteArgs args, ref t_BigID InvoiceDetailWPDistrictFittingItemID, t_BigID InvoiceDetailWPDistrictID, t_BigID FittingPutModePlaceID, t_BigID ItemNCodeID, t_Qty ItemNQty, t_BigID BOMDoorStructID);

        #endregion
    }
}
