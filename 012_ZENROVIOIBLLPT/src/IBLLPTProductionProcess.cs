using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

//************************************************
// 生产工序
//************************************************
namespace ZENROVIO.IBLLPT
{
    /// <summary>
    /// 生产工序
    /// </summary>
    public interface IBLLPTProductionProcess
    {
        #region -- 函数 --

        #region Insert(插入数据)

        /// <summary>
        /// 生产工序，插入数据
        /// </summary>
        /// <param name="args">通过DALExecuteArgs类的对象，以网络透明方式执行数据库操作</param>
        /// <param name="ProductionProcessID">生产工序IDOUT类型：t_BigID</param>
        /// <param name="InvoiceDetailID">单据明细表ID IN, t_BigID</param>
        /// <param name="WorkProcedureNCodeID">工序ID IN, t_BigID</param>
        /// <param name="DepartmentNCodeID">车间ID IN, t_BigID</param>
        /// <param name="PlanBeginDate">计划开始时间IN, t_DTSmall</param>
        /// <param name="PlanEndDate">计划结束时间IN, t_DTSmall</param>
        /// <param name="CurrentDate">完成时间IN, t_DTSmall</param>
        /// <param name="ProcedureFinishQty">在这道工序已完成的数量IN, t_ID</param>
        /// <param name="ProcedureFinish">工序已完成IN, t_Bool</param>
        /// <param name="Description">工序可用描述IN, t_nDesc</param>
        /// <param name="DescriptionType">描述类型IN, t_Status</param>
        /// <param name="ProductionQty">生产总数量IN, t_ID</param>
        /// <param name="ProductionProcessSN">工序序列号IN, t_nDesc</param>
        /// <param name="WorkProcedureCheckType">工序待查类型IN, t_Status</param>
        /// <param name="DetailIndex">工序顺次IN, t_ID</param>
        /// <param name="PrintCount">打印次数IN, t_ID</param>
        /// <param name="PrintTime">打印时间IN, t_DTSmall</param>
        /// <param name="ProcedureProductionQty">流入工序数量IN, t_ID</param>
        /// <param name="WorkProcedureQty">工序数量IN, t_ID</param>
        /// <param name="ActualBeginDate">实际开始时间IN, t_DTSmall</param>
        /// <param name="ActualEndDate">实际结束时间IN, t_DTSmall</param>
        /// <param name="ActualCompleteQty">实际完工数IN, t_ID</param>
        /// <param name="ProcedureCancelQty">该工序报废数量IN, t_ID</param>
        /// <param name="CancelQty">报废总数量IN, t_ID</param>
        /// <param name="WorkProcedureType">工序类型IN, t_Status</param>
        /// <param name="WorkTeamNCodeID">班组ID IN, t_BigID</param>
        void Insert(DALExecuteArgs args, out t_BigID ProductionProcessID, t_BigID InvoiceDetailID, t_BigID WorkProcedureNCodeID, t_BigID DepartmentNCodeID, t_DTSmall PlanBeginDate, t_DTSmall PlanEndDate, t_DTSmall CurrentDate, t_ID ProcedureFinishQty, t_Bool ProcedureFinish, t_nDesc Description, t_Status DescriptionType, t_ID ProductionQty, t_nDesc ProductionProcessSN, t_Status WorkProcedureCheckType, t_ID DetailIndex, t_ID PrintCount, t_DTSmall PrintTime, t_ID ProcedureProductionQty, t_ID WorkProcedureQty, t_DTSmall ActualBeginDate, t_DTSmall ActualEndDate, t_ID ActualCompleteQty, t_ID ProcedureCancelQty, t_ID CancelQty, t_Status WorkProcedureType, t_BigID WorkTeamNCodeID);

        #endregion

        #region GetWorkProcedure
        /// <summary>
        /// 获取工艺流程工序
        /// </summary>
        /// <param name="args">通过DALExecuteArgs类的对象，以网络透明方式执行数据库操作</param>
        /// <param name="RouteNCodeID">工艺流程IN</param>
        /// <param name="DTWorkProcedure">工艺流程DataTable OUT</param>
        void GetWorkProcedure(DALExecuteArgs args, t_BigID RouteNCodeID, out t_Table DTWorkProcedure);
        #endregion

        #region DetailByInvoiceDetail
        /// <summary>
        /// 查看生产工序信息
        /// </summary>
        /// <param name="args">数据对象</param>
        /// <param name="InvoiceDetailID">单据明细表ID IN, t_BigID</param>
        void DetailByInvoiceDetail(DALExecuteArgs args, t_BigID InvoiceDetailID);
        #endregion
        #region CopyProductionProcess
        /// <summary>
        /// 复制生产工序
        /// </summary>
        /// <param name="args">通过DALExecuteArgs类的对象，以网络透明方式执行数据库操作</param>
        /// <param name="InvoiceDetailIDOld">老的单据明细IN, t_BigID</param>
        /// <param name="InvoiceDetailIDNew">新的单据明细IN, t_BigID</param>
        void CopyProductionProcess(DALExecuteArgs args, t_BigID InvoiceDetailIDOld, t_BigID InvoiceDetailIDNew);
        #endregion
        #region AutoPlanPruduceDate
        /// <summary>
        /// 自动计划产量和日期
        /// </summary>
        /// <param name="args">通过DALExecuteArgs类的对象，以网络透明方式执行数据库操作</param>
        /// <param name="InvoiceNo">单据号IN, t_BigID</param>
        void AutoPlanPruduceDate(DALExecuteArgs args, t_BigID InvoiceNo);

        #endregion
        #region PTRouteChanged
        /// <summary>
        /// 工艺路线变更
        /// </summary>
        /// <param name="args">通过DALExecuteArgs类的对象，以网络透明方式执行数据库操作</param>
        /// <param name="ItemNCodeID">商品ID IN, t_BigID</param>
        /// <param name="RouteNCodeID">工艺路线ID IN, t_BigID</param>
        void PTRouteChanged(DALExecuteArgs args, t_BigID ItemNCodeID, t_BigID RouteNCodeID);
        #endregion
        #region DeleteAllByInvoiceDetailID
        /// <summary>
        /// 根据单据明细表ID删除所有的关联数据
        /// </summary>
        /// <param name="args">通过DALExecuteArgs类的对象，以网络透明方式执行数据库操作</param>
        /// <param name="InvoiceDetailID">单据明细表ID IN, t_BigID</param>
        void DeleteAllByInvoiceDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID);
        #endregion

        #region PTProductionProcessSN_Insert
        /// <summary>
        /// 插入生产工序序列号
        /// </summary>
        /// <param name="args">通过DALExecuteArgs类的对象，以网络透明方式执行数据库操作</param>
        /// <param name="InvoiceDetailID">单据明细ID IN, t_BigID</param>
        /// <param name="ProductionProcessID">生产工序ID IN, t_BigID</param>
        void PTProductionProcessSN_Insert(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID ProductionProcessID);
        #endregion
        #region PTProductioinProcessSN_DeleteByInvoiceDetailID
        /// <summary>
        /// 根据单据明细表ID删除所有的关联数据
        /// </summary>
        /// <param name="args">通过DALExecuteArgs类的对象，以网络透明方式执行数据库操作</param>
        /// <param name="InvoiceDetailID">单据明细表ID IN, t_BigID</param>
        void PTProductioinProcessSN_DeleteByInvoiceDetailID(DALExecuteArgs args, t_BigID InvoiceDetailID);
        #endregion
        #region UpdateWorkProcedureQty
        /// <summary>
        /// 更新工序的数量
        /// </summary>
        /// <param name="args">通过DALExecuteArgs类的对象，以网络透明方式执行数据库操作</param>
        /// <param name="InvoiceDetailID">单据明细ID IN, t_BigID</param>
        /// <param name="WorkProcedureNCodeID">工序ID IN, t_BigID</param>
        /// <param name="WorkProcedureQty">工序数量IN, t_Qty</param>
        void UpdateWorkProcedureQty(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID WorkProcedureNCodeID, t_Qty WorkProcedureQty);
        #endregion
        #endregion
    }
}
