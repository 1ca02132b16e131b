using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.IDALSM
{
    /// <summary>
    /// SN counts per order detail in three sets (default, actual and in-stock), each split by
    /// frame, leaf, glass, board, waist, fitting and other. Insert methods also take the order
    /// header number, while update methods are keyed only by detail.
    /// </summary>
    public interface IDALSMInvoiceDetailSN
    {
        #region 查
        /// <summary>
        /// Default SN row for a detail. GetDefaultByIDExist is the variant that checks for
        /// existence.
        /// </summary>
        DataTable GetDefaultByID(DALExecuteArgs args,t_BigID InvoiceDetailID);
        /// <summary>
        /// Existence check for the default SN row, in the same style as VerifyIsCreateSNExist (1 if
        /// present, otherwise 0).
        /// </summary>
        DataTable GetDefaultByIDExist(DALExecuteArgs args, t_BigID InvoiceDetailID);
        /// <summary>
        /// Takes the order header number rather than a detail ID, so it returns counts for every
        /// detail under that order.
        /// </summary>
        DataTable GetSNQtyByHeader(DALExecuteArgs args, t_BigID InvoiceNo);

        /// <summary>
        ///     DALSMInvoiceDetailSN_GetSMInvoiceDetailByInvoiceDetailID明细ID获取SN及明细的所有属性
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <returns></returns>
        DataTable GetSMInvoiceDetailByInvoiceDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID);
        #endregion

        #region 修改
        /// <summary>
        /// 生成默认SN
        /// </summary>
        /// <param name="args"></param>
        /// <param name="DefaultFramSNQty"></param>
        /// <param name="DefaultFanSNQty"></param>
        /// <param name="DefaultGlassSNQty"></param>
        /// <param name="DefaultBoardSNQty"></param>
        /// <param name="DefaultWaistSNQty"></param>
        /// <param name="DefaultFittingSNQty"></param>
        /// <param name="DefaultOtherSNQty"></param>
        /// <param name="FactFramSNQty"></param>
        /// <param name="FactFanSNQty"></param>
        /// <param name="FactGlassSNQty"></param>
        /// <param name="FactBoardSNQty"></param>
        /// <param name="FactWaistSNQty"></param>
        /// <param name="FactFittingSNQty"></param>
        /// <param name="FactOtherSNQty"></param>
        void InsertDefaultSN(DALExecuteArgs args, t_BigID InvoiceNo, t_BigID InvoiceDetailID, t_ID DefaultFramSNQty, t_ID DefaultFanSNQty,
                                            t_ID DefaultGlassSNQty, t_ID DefaultBoardSNQty, t_ID DefaultWaistSNQty, t_ID DefaultFittingSNQty,
                                            t_ID DefaultOtherSNQty, t_ID FactFramSNQty, t_ID FactFanSNQty, t_ID FactGlassSNQty, t_ID FactBoardSNQty,
                                            t_ID FactWaistSNQty, t_ID FactFittingSNQty, t_ID FactOtherSNQty);

        /// <summary>
        /// 修改默认SN
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="DefaultFramSNQty"></param>
        /// <param name="DefaultFanSNQty"></param>
        /// <param name="DefaultGlassSNQty"></param>
        /// <param name="DefaultBoardSNQty"></param>
        /// <param name="DefaultWaistSNQty"></param>
        /// <param name="DefaultFittingSNQty"></param>
        /// <param name="DefaultOtherSNQty"></param>
        /// <param name="FactFramSNQty"></param>
        /// <param name="FactFanSNQty"></param>
        /// <param name="FactGlassSNQty"></param>
        /// <param name="FactBoardSNQty"></param>
        /// <param name="FactWaistSNQty"></param>
        /// <param name="FactFittingSNQty"></param>
        /// <param name="FactOtherSNQty"></param>
        void UpdateDefaultSN(DALExecuteArgs args, t_BigID InvoiceDetailID, t_ID DefaultFramSNQty, t_ID DefaultFanSNQty,
                                            t_ID DefaultGlassSNQty, t_ID DefaultBoardSNQty, t_ID DefaultWaistSNQty, t_ID DefaultFittingSNQty,
                                            t_ID DefaultOtherSNQty, t_ID FactFramSNQty, t_ID FactFanSNQty, t_ID FactGlassSNQty, t_ID FactBoardSNQty,
                                            t_ID FactWaistSNQty, t_ID FactFittingSNQty, t_ID FactOtherSNQty);

        /// <summary>
        /// 插入实际SN
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceNo"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="FactFramSNQty"></param>
        /// <param name="FactFanSNQty"></param>
        /// <param name="FactGlassSNQty"></param>
        /// <param name="FactBoardSNQty"></param>
        /// <param name="FactWaistSNQty"></param>
        /// <param name="FactFittingSNQty"></param>
        /// <param name="FactOtherSNQty"></param>
        void InsertFactSN(DALExecuteArgs args, t_BigID InvoiceNo, t_BigID InvoiceDetailID, t_ID FactFramSNQty, t_ID FactFanSNQty,
                                            t_ID FactGlassSNQty, t_ID FactBoardSNQty, t_ID FactWaistSNQty, t_ID FactFittingSNQty,
                                            t_ID FactOtherSNQty);

        /// <summary>
        /// 修改实际SN
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="FactFramSNQty"></param>
        /// <param name="FactFanSNQty"></param>
        /// <param name="FactGlassSNQty"></param>
        /// <param name="FactBoardSNQty"></param>
        /// <param name="FactWaistSNQty"></param>
        /// <param name="FactFittingSNQty"></param>
        /// <param name="FactOtherSNQty"></param>
        void UpdateFactSN(DALExecuteArgs args, t_BigID InvoiceDetailID, t_ID FactFramSNQty, t_ID FactFanSNQty,
                                            t_ID FactGlassSNQty, t_ID FactBoardSNQty, t_ID FactWaistSNQty, t_ID FactFittingSNQty,
                                            t_ID FactOtherSNQty);

        /// <summary>
        /// Deletes only the SN rows of a single detail.
        /// </summary>
        void DeleteByDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID);
        /// <summary>
        /// Deletes the SN rows of every detail under the order header. DeleteByDetailID only
        /// touches one detail.
        /// </summary>
        void DeleteByHeaderID(DALExecuteArgs args, t_BigID InvoiceNo);
        /// <summary>
        /// 修改SN描述
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceNo"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="SNDescription"></param>
        void ModifySNDescription(DALExecuteArgs args, t_BigID InvoiceNo, t_BigID InvoiceDetailID, t_nDesc SNDescription);


        /// <summary>
        /// 插入在库SN
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceNo"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="InStockFramSNQty"></param>
        /// <param name="InStockFanSNQty"></param>
        /// <param name="InStockGlassSNQty"></param>
        /// <param name="InStockBoardSNQty"></param>
        /// <param name="InStockWaistSNQty"></param>
        /// <param name="InStockFittingSNQty"></param>
        /// <param name="InStockOtherSNQty"></param>
        /// <param name="InStockDescription"></param>
        void InsertInStockSN(DALExecuteArgs args, t_BigID InvoiceNo, t_BigID InvoiceDetailID, t_ID InStockFramSNQty, t_ID InStockFanSNQty,
                                            t_ID InStockGlassSNQty, t_ID InStockBoardSNQty, t_ID InStockWaistSNQty, t_ID InStockFittingSNQty,
                                            t_ID InStockOtherSNQty, t_nDesc InStockDescription);

        /// <summary>
        /// 修改在库SN
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="InStockFramSNQty"></param>
        /// <param name="InStockFanSNQty"></param>
        /// <param name="InStockGlassSNQty"></param>
        /// <param name="InStockBoardSNQty"></param>
        /// <param name="InStockWaistSNQty"></param>
        /// <param name="InStockFittingSNQty"></param>
        /// <param name="InStockOtherSNQty"></param>
        /// <param name="InStockDescription"></param>
        void UpdateInStockSN(DALExecuteArgs args, t_BigID InvoiceDetailID, t_ID InStockFramSNQty, t_ID InStockFanSNQty,
                                            t_ID InStockGlassSNQty, t_ID InStockBoardSNQty, t_ID InStockWaistSNQty, t_ID InStockFittingSNQty,
                                            t_ID InStockOtherSNQty, t_nDesc InStockDescription);

        /// <summary>
        /// Copies SN counts from the old detail to the new one. The new ID comes first, so swapping
        /// the arguments copies in the wrong direction.
        /// </summary>
        void CopySNQty(DALExecuteArgs args, t_BigID InvoiceDetailIDNew, t_BigID InvoiceDetailIDOld);
        /// <summary>
        /// Marks the detail's SNs as all in stock at the given time. The 4SimpleBill variant covers
        /// simple bills.
        /// </summary>
        void IMSNAllInStock(DALExecuteArgs args, t_BigID InvoiceDetailID, t_DTSmall InStockTime);
        /// <summary>
        /// Variant of IMSNAllInStock for simple bills. It has the same arguments, so the choice
        /// between them depends on the bill type, not on the data passed.
        /// </summary>
        void IMSNAllInStock4SimpleBill(DALExecuteArgs args, t_BigID InvoiceDetailID, t_DTSmall InStockTime);

        /// <summary>
        /// 验证是否已经创建了生产单号
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <returns></returns>
        DataTable VerifyIsCreateSN(DALExecuteArgs args,t_BigID InvoiceDetailID);

        /// <summary>
        /// 验证是否已经创建了生产单号(有则为1,否则为0)验证当前明细是否存在生产单号
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <returns></returns>
        DataTable VerifyIsCreateSNExist(DALExecuteArgs args, t_BigID InvoiceDetailID);

        /// <summary>
        /// 验证是否已经在库,调用此方法需要在调用DALSMInvoiceDetailSN_VerifyIsCreateSN 方法后使用
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <returns></returns>
        DataTable VerifyIsInStock(DALExecuteArgs args, t_BigID InvoiceDetailID);

        /// <summary>
        /// 获取在库副数 + 发出副数
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <returns></returns>
        DataTable VerifyIsInStockFew(DALExecuteArgs args, t_BigID InvoiceDetailID);

        /// <summary>
        /// 直接入库做SN,不经过工艺表
        /// </summary>
        /// <param name="args1"></param>
        /// <param name="invoiceNo"></param>
        /// <param name="invoiceDetailID"></param>
        /// <param name="t_ID1"></param>
        /// <param name="t_ID2"></param>
        /// <param name="t_ID3"></param>
        /// <param name="t_ID4"></param>
        /// <param name="t_ID5"></param>
        /// <param name="t_ID6"></param>
        /// <param name="t_ID7"></param>
        /// <param name="t_ID8"></param>
        /// <param name="InStockTime"></param>
        void InStockAllDirect(DALExecuteArgs args1, t_BigID invoiceNo, t_BigID invoiceDetailID, t_ID t_ID1, t_ID t_ID2, t_ID t_ID3, t_ID t_ID4,
                                            t_ID t_ID5, t_ID t_ID6, t_ID t_ID7, t_ID t_ID8, t_DTSmall InStockTime);
        #endregion

    }
}
