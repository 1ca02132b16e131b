using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.IDALSM
{
    /// <summary>
    /// Extension data stored per order detail: glass readiness and stock-in, repair info, print
    /// count, address and codes, process parameters and the A/B child door colours.
    /// </summary>
    public interface IDALSMInvoiceDetailEX
    {
        #region 获取

        /// <summary>
        /// Reads the extension row of one order detail. The glass fields below are kept on this
        /// row.
        /// </summary>
        DataTable GetSMInvoiceDetailEX(DALExecuteArgs args, t_BigID InvoiceDetailID);

        /// <summary>
        /// 获取玻璃数量
        /// </summary>
        /// <param name="InvoiceDetailID"></param>
        /// <returns>0DW.0001.DetailQty 当前开工数量,0DW.0001.UsedQty 累计领用数量,0DW.0001.UnUsedQty 未领用成品数量</returns>
        DataTable GetGlassTotalQty(DALExecuteArgs args, t_BigID InvoiceDetailID);
        #endregion

        #region 修改
        /// <summary>
        ///    更新前端接口调用状况
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="IsGlassAllReady">前端 调用ProductionInform 接口后返回结果,全部已预生产为True,否则为False</param>
        void UpdateGlassAllReady(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Bool IsGlassAllReady);

        /// <summary>
        ///     验证当前订单是否是定制门
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="CustomBrand"></param>
        /// <param name="HasGlass"></param>
        /// <remarks>
        ///     HasGlass:当定制门时,工厂给投影麦提供的默认玻璃品牌为: CustomBrand:“定制玻璃”;当是非定制门时，并且玻璃为空时，返回:""
        /// </remarks>
        void VerifyHasGlass(DALExecuteArgs args, t_BigID InvoiceDetailID, out t_nDesc CustomBrand, out t_Bool HasGlass);

        /// <summary>
        /// 更新返修资料
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="RepairResion"></param>
        /// <param name="RepairPrincipal"></param>
        /// <param name="RepairPrice"></param>
        void UpdateRepairInfo(DALExecuteArgs args, t_BigID InvoiceDetailID, t_nDesc RepairResion,
                                t_Status RepairPrincipal, t_Price RepairPrice);
        

        /// <summary>
        /// 插入返修资料
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="RepairResion"></param>
        /// <param name="RepairPrincipal"></param>
        /// <param name="RepairPrice"></param>
        void InsertRepairInfo(DALExecuteArgs args, t_BigID InvoiceDetailID, t_nDesc RepairResion,
                                t_Status RepairPrincipal, t_BigID RepairInvoiceDetailID, t_nDesc RepairDetailCoding, t_Price RepairPrice);


        
        /// <summary>
        ///     根据明细ID获取:需要根据PMC调整的8个属性
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <returns></returns>
        DataTable GetSMInvoiceDetailEXFew(DALExecuteArgs args, t_BigID InvoiceDetailID);

        /// <summary>
        ///     DALSMInvoiceDetailEX_GetSMInvoiceDetailEXFewField 根据明细ID获取:玻璃产品需要的业务属性及入库 pmc确认字段
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <returns></returns>
        DataTable DALSMInvoiceDetailEX_GetSMInvoiceDetailEXFewField(DALExecuteArgs args, t_BigID InvoiceDetailID);


        /// <summary>
        ///     更新入库数量
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="GlassInStockQty"></param>
        void UpdateGlassInStockQty(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Qty GlassInStockQty);

        /// <summary>
        ///     更新信息,同时完成齐套与已生产状态
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="GlassInStockQty"></param>
        void UpdateGlassInStockQty(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Qty GlassInStockQty, t_Bool IsGlassAllReady);

        /// <summary>
        ///     更新玻璃打印次数
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        void UpdateGlassPurchasePrintCount(DALExecuteArgs args, t_BigID InvoiceDetailID);

        /// <summary>
        ///    保存门店的实际地址
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="ActualAddress"></param>
        void SaveActualAddress(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Desc ActualAddress);

        /// <summary>
        ///      保存单据二维码
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="BillCode"></param>
        void SaveBillCode(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Desc BillCode);

        /// <summary>
        ///      保存铝码信息
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="PMCDescription"></param>
        void SavePMCDescription(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigDesc PMCDescription);

        /// <summary>
        ///       保存玻璃品牌
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="CustomBrand"></param>
        void SaveCustomBrand(DALExecuteArgs args, t_BigID InvoiceDetailID, t_nDesc CustomBrand);

        /// <summary>
        ///    更新BOMHeader表里加工参数ID
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="GlassStyleID"></param>
        /// <param name="OpenModeID"></param>
        /// <param name="PutModeID"></param>
        /// <param name="GlassStyleValue"></param>
        /// <param name="OpenModeValue"></param>
        /// <param name="PutModeValue"></param>
        void UpdateCMParmsID(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID GlassStyleID,
                                t_BigID OpenModeID, t_BigID PutModeID, t_nDesc GlassStyleValue,
                                t_nDesc OpenModeValue, t_nDesc PutModeValue);

        /// <summary>
        ///     把所有明细的扣料Qty=理论QTY
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceNo"></param>
        void UpdateTheoryQty(DALExecuteArgs args, t_BigID InvoiceNo);


        /// <summary>
        ///    记录骨架使用的成品明细ID
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="FinishProductInvoiceDetailID"></param>
        void DALSMInvoiceDetailEX_UpdateFinishProductInvoiceDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID FinishProductInvoiceDetailID);

        /// <summary>
        ///     根据骨架的成品明细ID返回被使用的数量
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="InvoiceQty"></param>
        void DALSMInvoiceDetailEX_UpdateFinishProductUsedQty(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Qty InvoiceQty);

        /// <summary>
        ///   保存AB两门子配色
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="ChildAItemColor"></param>
        /// <param name="ChildBItemColor"></param>
        /// <param name="IsNeedProduce"></param>
        void DALSMInvoiceDetailEX_SaveABChildItemColor(DALExecuteArgs args, t_BigID InvoiceDetailID, t_nDesc ChildAItemColor, t_nDesc ChildBItemColor, t_Bool IsNeedProduce);
        #endregion
    }
}
