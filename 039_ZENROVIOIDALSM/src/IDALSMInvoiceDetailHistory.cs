using System.Linq;
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.IDALSM
{
    /// <summary>
    /// Saves a sales-order line, with its BOM, doors and SN counts, under a change bill, and
    /// restores it back. The copy and restore methods take IDs that other methods return, so the
    /// order of the calls matters.
    /// </summary>
    public interface IDALSMInvoiceDetailHistory
    {
        #region 查
        /// <summary>
        /// The table name is passed as plain text, so it must name an existing table.
        /// </summary>
        DataTable GetTableColumn(DALExecuteArgs args, t_Desc TableName);
        /// <summary>
        /// 展示订单变更明细信息(变后)
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ModifyBillHeaderID"></param>
        /// <returns>
        /// Select * from SMInvoiceDetailHistory where ModifyBillHeaderID='&+变更单据编号&'
        ///</returns>
        DataTable GetHistoryDetail(DALExecuteArgs args,t_BigID ModifyBillHeaderID);
        /// <summary>
        /// 展示订单变更明细信息(变前)
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <returns>
        /// Select * from SMInvoiceDetail where InvoiceDetailID='&+变更单据编号&'
        ///</returns>
        DataTable GetSourceDetail(DALExecuteArgs args,t_BigID InvoiceDetailID);

        /// <summary>
        /// 展示订单变更明细信息(变前、变后共同字段)
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <returns>
        /// 查看表SMInvoiceDetail、SMInvoiceDetailHistory结构后，将循环遍历结果集赋予新结果集，以便于实现逻辑、遍历字段的方便
        /// SMInvoiceDetail、SMInvoiceDetailHistory这两张表的字段存在顺序不一致或个数不一致问题，需要遍历能统一
        ///</returns>
        DataTable GetSourceDetailFew(DALExecuteArgs args, t_BigID InvoiceDetailID);

        /// <summary>
        /// 展示订单变更明细SN信息(变后)
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ModifyBillHeaderID"></param>
        /// <returns></returns>
        DataTable GetHistoryDetailSN(DALExecuteArgs args, t_BigID ModifyBillHeaderID);

        /// <summary>
        /// 展示订单变更明细SN信息(变前)
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <returns></returns>
        DataTable GetSourceDetailSN(DALExecuteArgs args, t_BigID InvoiceDetailID);

        /// <summary>
        /// 获取子门变后(历史)明细的BOM参照资料
        /// </summary>
        /// <param name="args"></param>
        /// <param name="HistoryBOMHeaderID"></param>
        /// <returns></returns>
        DataTable GetHistoryParmValue(DALExecuteArgs args, t_BigID HistoryBOMHeaderID);

        /// <summary>
        /// 获取子门变后(历史)明细的BOM参照资料(此方法仅获取 BOM门型名称 BOM门型参照表ID BOM门型参照表名 BOM门型参照表类型数据)
        /// </summary>
        /// <param name="args"></param>
        /// <param name="HistoryBOMHeaderID"></param>
        /// <returns></returns>
        DataTable GetHistoryParmValueFew(DALExecuteArgs args, t_BigID HistoryBOMHeaderID);
        #endregion

        #region 增

        /// <summary>
        /// Takes the new BOM header ID as a separate argument, so the caller copies the BOM header
        /// first (CopyBOMHeader returns that ID) and passes it in here. The history row then points
        /// at the copied BOM rather than the live one, which later edits can change.
        /// </summary>
        void InsertHistoryDetail(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID NewBOMHeaderID, DataTable dtHistory, t_BigID ModifyBillHeaderID);
        /// <summary>
        /// SN counterpart of InsertHistoryDetail. It takes the same history table and the same
        /// change bill ID.
        /// </summary>
        void InsertHistoryDetailSN(DALExecuteArgs args, t_BigID InvoiceDetailID, DataTable dtHistory, t_BigID ModifyBillHeaderID);
        
        /// <summary>
        ///  复制订单的BOM资料，增加一条到BOMHeader，产生一个新的BOMHeaderID
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMHeaderID"></param>
        /// <param name="NewBOMHeaderID"></param>
        void CopyBOMHeader(DALExecuteArgs args, t_BigID BOMHeaderID, out t_BigID NewBOMHeaderID);
        /// <summary>
        /// Copies parameter values from the old header to the new one, so the new header ID must
        /// already exist from CopyBOMHeader.
        /// </summary>
        void CopyBOMParmValue(DALExecuteArgs args, t_BigID OldBOMHeaderID, t_BigID NewBOMHeaderID);
        /// <summary>
        /// Same ordering rule as CopyBOMParmValue: the target header comes from CopyBOMHeader.
        /// </summary>
        void CopyDetailCustomer(DALExecuteArgs args, t_BigID OldBOMHeaderID, t_BigID NewBOMHeaderID);

        /// <summary>
        /// Needs the ID of an already copied door info row, so CopySMInvoiceDetailWPDoorInfo must
        /// run first. The new door ID it returns is then the input CopySMInvoiceDetailWPDistrict
        /// expects.
        /// </summary>
        void CopySMInvoiceDetailWPDoor(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorID, t_BigID NewInvoiceDetailWPDoorInfoID, t_BigID ModifyBillHeaderID, out t_BigID NewInvoiceDetailWPDoorID);

        /// <summary>
        /// Takes both the old and the new door ID, so it can only run after
        /// CopySMInvoiceDetailWPDoor has produced the new one. Districts are copied under their own
        /// door.
        /// </summary>
        void CopySMInvoiceDetailWPDistrict(DALExecuteArgs args, t_BigID InvoiceDetailWPDoorID, t_BigID NewInvoiceDetailWPDoorID, t_BigID ModifyBillHeaderID);
        
        /// <summary>
        /// First step of the door copy chain. Its output ID feeds CopySMInvoiceDetailWPDoor.
        /// </summary>
        void CopySMInvoiceDetailWPDoorInfo(DALExecuteArgs args, t_BigID OldInvoiceDetailWPDoorInfoID, out t_BigID NewInvoiceDetailWPDoorInfoID);

        /// <summary>
        /// Pictures are saved under the change bill header. ResumeWPDoorPicture later looks them up
        /// with the same pair of IDs.
        /// </summary>
        void CopyWPDoorPicture(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID ModifyBillHeaderID);
        #endregion

        #region 删
        /// <summary>
        /// Removes history by detail ID alone, so it affects every change bill recorded for that
        /// detail.
        /// </summary>
        void Delete(DALExecuteArgs args,t_BigID InvoiceDetailID);
        /// <summary>
        /// Removes parameter values under a history BOM header only. The current BOM header is a
        /// different ID and is not named here.
        /// </summary>
        void DeleteHistoryBOMParmValue(DALExecuteArgs args, t_BigID HistoryBOMHeaderID);
        #endregion

        #region 改
        /// <summary>
        /// 还原子门BOM资料
        /// </summary>
        /// <param name="args"></param>
        /// <param name="HistoryBOMHeaderID"></param>
        /// <param name="CurrentBOMHeaderID"></param>
        void ResumeBOMParmValue(DALExecuteArgs args, t_BigID HistoryBOMHeaderID, t_BigID CurrentBOMHeaderID);

        /// <summary>
        /// 还原当前订单的BOM客户资料
        /// </summary>
        /// <param name="args"></param>
        /// <param name="HistoryBOMHeaderID"></param>
        /// <param name="CurrentBOMHeaderID"></param>
        void ResumeDetailCustomer(DALExecuteArgs args, t_BigID HistoryBOMHeaderID, t_BigID CurrentBOMHeaderID);
        /// <summary>
        /// 还原明细资料
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        void ResumeDetailInfo(DALExecuteArgs args, t_BigID InvoiceDetailID);

        /// <summary>
        /// 还原明细SN资料
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="ModifyBillHeaderID"></param>
        /// <param name="dtDetailSN"></param>
        void ResumeDetailSN(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID ModifyBillHeaderID, DataTable dtDetailSN);

        /// <summary>
        /// Clears the current doors of a detail, which a caller would do before ResumeAllWPDoor.
        /// Running the restore without it may leave the current and the restored doors side by
        /// side.
        /// </summary>
        void DeleleAllWPDoorByInvoice(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID InvoiceDetailWPDoorInfoID);

        /// <summary>
        /// Restores the doors saved under a given change bill, keyed by the bill header and the
        /// detail.
        /// </summary>
        void ResumeAllWPDoor(DALExecuteArgs args, t_BigID ModifyBillHeaderID, t_BigID InvoiceDetailID);

        /// <summary>
        /// Counterpart of CopyWPDoorPicture and keyed the same way, by change bill and detail.
        /// </summary>
        void ResumeWPDoorPicture(DALExecuteArgs args, t_BigID ModifyBillHeaderID, t_BigID InvoiceDetailID);

        /// <summary>
        /// The restore uses the passed table of history rows rather than reading them here, so the
        /// caller loads that table first, for example from GetHistoryDetail.
        /// </summary>
        void ResumeInvoiceDetail(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID ModifyBillHeaderID, DataTable dtHistoryInvoiceDetail);
        
        /// <summary>
        /// Writes one parameter column on a BOM header by column name. DoorParmDBType goes
        /// alongside the name, so the name and the type have to describe the same column.
        /// </summary>
        void MMBOMHeaderParmColumnValue_Update(DALExecuteArgs args, t_BigID BOMHeaderID, t_Status DoorParmDBType, t_nDesc ColumnName, t_nDesc BOMDoorParmValue);

        #endregion
    }
}
