/*
 * Declares the data-access contract for sales invoice headers. It covers full and lighter "Few"
 * reads, insert and update, amount updates, and pairs of opposite status operations such as Submit
 * and UnSubmit, AllowProduce and UnAllowProduce, and Cancel and UnCancel. Every member takes a
 * DALExecuteArgs first, and most are keyed by InvoiceNo. Insert and CopyInvoiceHeader return the
 * new InvoiceNo through an out parameter, which the other members then take.
 */
using System.Data;

using ZENROVIO.DALProfile;

using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALSM
{
    public interface IDALSMInvoiceHeader
    {
        #region 轻量级查询销售单信息（优化性能，界面点击确定、复制时不在加载这么多信息）

        /// <summary>
        /// The three Few variants share one single-key signature, so they can be swapped at a call
        /// site without changing its arguments.
        /// </summary>
        DataTable GetSMInvoiceHeaderFew(DALProfile.DALExecuteArgs args,
                t_BigID InvoiceNo);

        DataTable GetSMInvoiceHeaderFewCopy(DALProfile.DALExecuteArgs args,
                t_BigID InvoiceNo);

        DataTable GetSMInvoiceHeaderFewInsert(DALProfile.DALExecuteArgs args,
                t_BigID InvoiceNo);

        #endregion

        DataTable GetSMInvoiceHeader(DALProfile.DALExecuteArgs args,
                t_BigID InvoiceNo);

        /// <summary>
        /// SessionID goes in and the new InvoiceNo comes out. InvoiceDailySeq, RepairInvoiceName,
        /// RepairInvoiceNo, IsRedBill and InvoiceHeaderType appear only here and not in Update, so
        /// this interface can set them only on insert.
        /// </summary>
        void Insert(DALProfile.DALExecuteArgs args, 
                t_BigID SessionID,
                out t_BigID InvoiceNo,
                t_nDesc InvoiceName,
                t_ID InvoiceDailySeq,
                t_Status SalesMode,
                t_BigID CustomerNCodeID,
                t_BigID DepartmentNCodeID,
                t_nUser MarkUser,
                t_BigID MarkUserNCodeID,
                t_DTSmall ReceiveDeadline,
                t_BigDesc Description,
                t_nDesc ContractNumber,
                t_BigID SalesTypeNCodeID,
                t_nDesc CustomConsigneeBy,
                t_nDesc DispatchAddress,
                t_nDesc OrderCustomerAddress,
                t_DTSmall CustomerRequireDate, 
                t_nText DescriptionLong, 
                t_nDesc MakeBillEmpNCodeName,
                t_Status PreferenceBill,
                t_nDesc RepairInvoiceName,
                t_BigID RepairInvoiceNo,
                t_nDesc EngineeringAddress, 
                t_Status ProduceMode,
                t_Status IsRedBill,
                t_DTSmall BillDate,
                t_ID BDBillClassID,
                t_Status InvoiceHeaderType,
                t_BigID WarehouseNCodeID,
                t_BigID FittingWarehouseNCodeID
            );

        /// <summary>
        /// Takes InvoiceNo as input and needs the SessionID. The parameter order differs from
        /// Insert: there is no daily sequence, repair or red-bill argument, so positional calls
        /// cannot be copied between the two.
        /// </summary>
        void Update(DALProfile.DALExecuteArgs args,
                t_BigID SessionID,
                t_BigID InvoiceNo,
                t_nDesc InvoiceName,
                t_Status SalesMode,
                t_BigID CustomerNCodeID,
                t_BigID DepartmentNCodeID,
                t_nUser MarkUser,
                t_BigID MarkUserNCodeID,
                t_DTSmall ReceiveDeadline,
                t_BigDesc Description,
                t_nDesc ContractNumber,
                t_BigID SalesTypeNCodeID,
                t_nDesc CustomConsigneeBy,
                t_nDesc DispatchAddress,
                t_nDesc OrderCustomerAddress,
                t_DTSmall CustomerRequireDate, 
                t_nText DescriptionLong, 
                t_nDesc MakeBillEmpNCodeName,
                t_Status PreferenceBill,
                t_nDesc EngineeringAddress, 
                t_Status ProduceMode,
                t_DTSmall BillDate,
                t_ID BDBillClassID,
                t_BigID WarehouseNCodeID,
                t_BigID FittingWarehouseNCodeID
            );

        /// <summary>
        /// The caller supplies all four amounts. UpdateHeaderAmount on the following line takes no
        /// amounts at all, only InvoiceNo.
        /// </summary>
        void UpdateAmount(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo, 
            t_Amount OriginalTotalAmount4Tax, 
            t_Amount OriginalTotalAmount4TaxReal,
            t_Amount TotalAmount4Tax,
            t_Amount TotalAmount4TaxReal
            );

        void UpdateHeaderAmount(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo);

        /// <summary>
        /// Requires a SessionID as well as the InvoiceNo.
        /// </summary>
        void Delete(DALProfile.DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo);

        /// <summary>
        /// This member, UnApprove, Submit and UnSubmit share the identical list InvoiceNo,
        /// OriginalInvoiceAmount and CustomerNCodeID. The SMInvoiceHeader_ versions further down
        /// take only InvoiceNo and, for some, a time.
        /// </summary>
        void UpdateCustomerCreditApproveAmount(DALProfile.DALExecuteArgs args,
                                               t_BigID InvoiceNo,
                                               t_Amount OriginalInvoiceAmount,
                                               t_BigID CustomerNCodeID);

        void UnApprove(DALProfile.DALExecuteArgs args,
                                               t_BigID InvoiceNo,
                                               t_Amount OriginalInvoiceAmount,
                                               t_BigID CustomerNCodeID);

        void Submit(DALProfile.DALExecuteArgs args,
                                               t_BigID InvoiceNo,
                                               t_Amount OriginalInvoiceAmount,
                                               t_BigID CustomerNCodeID);

        void UnSubmit(DALProfile.DALExecuteArgs args,
                                               t_BigID InvoiceNo,
                                               t_Amount OriginalInvoiceAmount,
                                               t_BigID CustomerNCodeID);

        /// <summary>
        /// Takes a session and an invoice and returns nothing.
        /// </summary>
        void VerifyStatus(DALProfile.DALExecuteArgs args, t_BigID SessionID,
                                                          t_BigID InvoiceNo);

        /// <summary>
        /// AllowProduce takes a time, while UnAllowProduce takes none. AllowOutStock and
        /// UnAllowOutStock follow the same pattern.
        /// </summary>
        void AllowProduce(DALProfile.DALExecuteArgs args, t_BigID SessionID,
            t_BigID InvoiceNo, t_DTSmall AllowProduceTime);

        void UnAllowProduce(DALProfile.DALExecuteArgs args, t_BigID SessionID,
            t_BigID InvoiceNo);

        void AllowOutStock(DALProfile.DALExecuteArgs args, t_BigID SessionID,
            t_BigID InvoiceNo, t_DTSmall AllowOutStockTime);

        void UnAllowOutStock(DALProfile.DALExecuteArgs args, t_BigID SessionID,
            t_BigID InvoiceNo);

        /// <summary>
        /// The new header's InvoiceNo comes back through the out parameter. GetOldInvoiceHeaderInfo
        /// on the next line reads by the source OldInvoiceNo.
        /// </summary>
        void CopyInvoiceHeader(DALProfile.DALExecuteArgs args, out t_BigID InvoiceNo, t_BigID OldInvoiceNo);
        DataTable GetOldInvoiceHeaderInfo(DALProfile.DALExecuteArgs args, t_BigID OldInvoiceNo);

        /// <summary>
        /// Overloaded by argument count. A call with two IDs binds here, with BOMDoorHeaderID
        /// first. A call with one ID binds to the single-argument overload below. The Few variants
        /// follow the same split.
        /// </summary>
        DataTable GetMMBOMHeaderParmValue(DALProfile.DALExecuteArgs args, t_BigID BOMDoorHeaderID, t_BigID BOMHeaderID);
        ///轻量级  加速数据取得
        DataTable GetMMBOMHeaderParmValueFew(DALProfile.DALExecuteArgs args, t_BigID BOMDoorHeaderID, t_BigID BOMHeaderID);
        DataTable GetMMBOMHeaderParmValue(DALProfile.DALExecuteArgs args, t_BigID BOMHeaderID);
        ///轻量级  加速数据取得
        DataTable GetMMBOMHeaderParmValueFew(DALProfile.DALExecuteArgs args, t_BigID BOMHeaderID);

        //保存收款说明识别符
        void SaveReceiveDescription(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo, t_nDesc ReceiveDescription);

        /// <summary>
        /// 原先采购回写应收账款的回写逻辑：采购入库单审核时，如果应回款模式为放行时，则把入库时的金额回写每一张跟此入库单关联的销售订单的已回款金额，
        /// 悖逆的回写逻辑：采购入库单审核时，全部的销售订单已回款都为0，用户从销售订单菜单去回款，操作流程为：录入回款金额、然后如果需要审核时，审核后才
        /// 会累加到已回款金额里。不需要审核时，录入回款金额后则此金额直接累加到已回款金额里。
        /// </summary>
        /// <param name="InvoiceNo"></param>
        void UpdateGatheringStatus(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo);

        /// <summary>
        /// 销售单的自动完成
        /// </summary>
        /// <param name="InvoiceNo">销售单号</param>
        /// <param name="IsCompleted">是否自动完成</param>
        void AutoComplete(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo, t_Bool IsCompleted);

        /// <summary>
        /// Keyed by a detail ID rather than InvoiceNo, and takes no IsCompleted flag, unlike
        /// AutoComplete.
        /// </summary>
        void AutoCompleteByDetailID(DALProfile.DALExecuteArgs args, t_BigID InvoiceDetailID);

        DataTable GetRPReceiveDetail(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo);

        /// <summary>
        /// Cancel and UnCancel form a pair with identical single-key signatures.
        /// </summary>
        void Cancel(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo);
        void UnCancel(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo);

        void UnCompleted(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo);

        /// <summary>
        /// Keyed by customer ID rather than by invoice.
        /// </summary>
        DataTable GetCustomerInfo(DALProfile.DALExecuteArgs args, t_BigID CustomerNCodeID);

        void SaveAllowOutStockDesc(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo, t_nDesc AllowOutStockDesc);

        void UpdateEXInvoiceHeaderInStockDesc(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo, 
                                                t_BigDesc InStockDesc);

        /// <summary>
        /// Unlike SaveAllowOutStockDesc and the other single-field setters here, this one also
        /// requires a SessionID.
        /// </summary>
        void UpdateCustomerRequireDate(DALProfile.DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo, t_DTSmall CustomerRequireDate);

        /// <summary>
        /// The numbered Done calls and their Un counterparts, plus SetLimitTime and ReSetLimitTime,
        /// each take only InvoiceNo.
        /// </summary>
        void SuperBillVersionDone1(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo);
        void SuperBillVersionDone2(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo);
        void UnSuperBillVersionDone1(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo);
        void UnSuperBillVersionDone2(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo);
        void SetLimitTime(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo);
        void ReSetLimitTime(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo);

        /// <summary>
        /// The value comes back only through the out parameter, looked up by ConfigKey text.
        /// </summary>
        void GetSBConfigValue(DALProfile.DALExecuteArgs args, t_nDesc ConfigKey, out t_nDesc ConfigValue);

        /// <summary>
        /// Takes a time, and its Un counterpart takes none. Neither needs the SessionID that
        /// AllowProduce uses.
        /// </summary>
        void SuperAllowProduce2(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo, t_DTSmall AllowProduceTime2);
        void UnSuperAllowProduce2(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo);

        void Approve4CM(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo);

        void UnApprove4CM(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo);

        /// <summary>
        /// Not tied to an invoice. Two quantities are returned through out parameters for a date
        /// range given by DateStart and DateEnd.
        /// </summary>
        void GetInvoiceQty4CM(DALProfile.DALExecuteArgs args,
                        out t_Qty TotalInvoiceQty, out t_Qty ApproveInvoiceQty,
                        t_DTSmall DateStart, t_DTSmall DateEnd);

        void ReApproved(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo);
        void UnReApproved(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo);

        /// <summary>
        /// SMInvoiceHeader_Approve and SMInvoiceHeader_Submit each take a time, while their Un
        /// counterparts take only InvoiceNo.
        /// </summary>
        void SMInvoiceHeader_Approve(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo, t_DTSmall ApproveTime);

        void SMInvoiceHeader_UnApprove(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo);

        void SMInvoiceHeader_Submit(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo, t_DTSmall VersionDoneTime);

        void SMInvoiceHeader_UnSubmit(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo);

        /// <summary>
        /// Stores two app order IDs against the header. SMInvoiceHeader_ExistsAppOrder on the next
        /// line checks by the temp ID only.
        /// </summary>
        void SMInvoiceHeader_UpdateAppOrderHeaderID(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo, t_BigID AppOrderHeaderID,t_BigID AppOrderHeaderTempID);

        bool SMInvoiceHeader_ExistsAppOrder(DALProfile.DALExecuteArgs args, t_BigID AppOrderHeaderTempID);
        /// <summary>
        /// 根据销售订单号取 转台号
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceNo"></param>
        /// <returns></returns>
         DataTable SMInvoiceHeader_GetTranslationHeaderNoByInvoiceNo(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceNo);

        /// <summary>
        /// Looks up by warehouse name text, not by ID, and returns the rows as a DataTable.
        /// </summary>
        DataTable SMInvoiceHeader_GetWarehouseNCodeIDByName(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_nDesc WarehouseNCodeName);

        /// <summary>
        /// 产品单号check
        /// </summary>
        DataTable SMInvoiceHeader_VeriyInvoiceName(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_Desc InvoiceName);

        /// <summary>
        /// 获取最大的序号
        /// </summary>
        void SMInvoiceHeader_GetMaxID4eMaterialSell(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_Desc BillCodingFront, CYSAREX.DWPUB.BLL.t_DTSmall BillDate, out t_ID MaxID);

        /// <summary>
        /// 销售单编码 是否重复
        /// </summary>
        /// <param name="args1"></param>
        /// <param name="BillCoding"></param>
        /// <param name="InvoiceNo"></param>
        /// <returns></returns>
        bool ExistsBillCoding(DALProfile.DALExecuteArgs args1, t_nDesc BillCoding, t_BigID InvoiceNo);

        /// <summary>
        /// The preference flag is passed as a t_Status. Insert and Update take the same type.
        /// </summary>
        void DALSMInvoiceHeader_ChangePreferenceBill(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo, t_Status PreferenceBill);
        DataTable GetData4CodeRule(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo);
        /// <summary>
        /// The out-stock and in-stock checks each take only InvoiceNo. ExistsStockBill adds a bill
        /// class ID argument.
        /// </summary>
        bool DALSMInvoiceHeader_VerifyExistsOutStockBill(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo);
        bool DALSMInvoiceHeader_VerifyExistsInStockBill(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo);
        bool ExistsStockBill(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo, t_ID StockBillBDBillClassID);
        /// <summary>
        /// Sets the out-stock type, as a t_Status, by InvoiceNo.
        /// </summary>
        void UpdateEXInvoiceHeaderOutStockType(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo, t_Status OutStockType);

        /// <summary>
        /// 判断各条销售单明细的产品是否都能满足负库存，如果不能满足则返回不能满足负库存的明细行
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceNo"></param>
        /// <returns></returns>
        DataTable ValidateMinusStockQty(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo, t_Bool IsFromApprove);

        /// <summary>
        /// 根据销售单号获取对应的可自动新增出入库单的,自动新增出入库单类型
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceNo"></param>
        /// <returns></returns>
        DataTable GetIMAutoGen(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo);

        /// <summary>
        /// Takes the same InvoiceNo as GetIMAutoGen plus a BDBillClassID argument.
        /// </summary>
        DataTable GetIMAutoGenByBDBillClassID(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo, t_ID BDBillClassID);


        #region 关联标准单据的相关存储过程
        //通用的更新表头数据
        /// <summary>
        /// 更新EXInvoiceHeader表的自定义字段
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceNo"></param>
        /// <param name="FieldName">字段名称</param>
        /// <param name="FieldValue">字段值</param>
        void UpdateEXInvoiceHeaderFieldValue(DALProfile.DALExecuteArgs args, t_BigID InvoiceNo, string FieldName, ITSDbType FieldValue);
        #endregion
    }
}
