/*
 * Manages the header of an other-receivable bill (其他应收单) through five operations: insert, update,
 * delete, approve and unapprove. Each one follows the same path: validate the input, ask the bill
 * service m_IBLLBDBill (and, for inserts, m_IBLLBDBillCoding) whether the action is allowed, then
 * run the data writes through the header and detail DAL objects inside one DBHelper.ExecInTrans
 * call. Update, Delete, Approve and UnApprove first load the stored header row by OtherReceiveNo
 * and throw when it is absent, so the bill must already exist. The status columns of that row feed
 * the verification calls, and a DBNull column leaves the matching local at its initial value.
 * OnGetSPTypeMethod maps numeric operation codes onto the names of these five methods.
 */
using System;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using System.Data;
using ZENROVIO.IDALRP;
using ZENROVIO.DALFactoryRP;

namespace ZENROVIO.BLLRP
{
    /// <summary>
    /// The four collaborators below are set once in the constructor and never reassigned, so every
    /// call on one instance shares the same DAL and BLL objects.
    /// </summary>
    public class BLLRPOtherReceiveHeader : BLLObjectBase
    {
        /// <summary>
        /// Header DAL, used for the stored-row reads, the insert, update and delete, and the
        /// submit/approve state changes.
        /// </summary>
        IDALRPOtherReceiveHeader vDALRPOtherReceiveHeader;
        /// <summary>
        /// Detail DAL; in this class only Delete uses it, to remove a bill's detail rows before its
        /// header.
        /// </summary>
        IDALRPOtherReceiveDetail vDALRPOtherReceiveDetail;

        /// <summary>
        /// Bill-level service used for duplicate-number lookups, number bookkeeping after a write,
        /// and the per-action status verifications.
        /// </summary>
        ZENROVIO.IBLLBD.IBLLBDBill m_IBLLBDBill;
        /// <summary>
        /// Used only by Insert, to read the bill class table and to generate a number when none is
        /// given.
        /// </summary>
        ZENROVIO.IBLLBD.IBLLBDBillCoding m_IBLLBDBillCoding;

        /// <summary>
        /// The DAL objects come from the DataOpeartion factory and the BLL objects from
        /// BLLHelper.RaiseGetBLLObjectEvent with fixed numeric keys; each result is cast to the
        /// interface this class needs, so a result of another type fails here with an
        /// InvalidCastException rather than at first use.
        /// </summary>
        public BLLRPOtherReceiveHeader()
        {
            vDALRPOtherReceiveHeader = (IDALRPOtherReceiveHeader)DataOpeartion.CreateRPOtherReceiveHeader();
            vDALRPOtherReceiveDetail = (IDALRPOtherReceiveDetail)DataOpeartion.CreateRPOtherReceiveDetail();

            m_IBLLBDBill = (ZENROVIO.IBLLBD.IBLLBDBill)BLLHelper.RaiseGetBLLObjectEvent(1009900);
            m_IBLLBDBillCoding = (ZENROVIO.IBLLBD.IBLLBDBillCoding)BLLHelper.RaiseGetBLLObjectEvent(39401);

        }

        /// <summary>
        /// Translates an operation code into the name of one of this class's public methods; for
        /// example, 1109503 gives "Approve" and 1109504 gives "UnApprove".
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string methodName = "";

            switch (iSPType)
            {
                case 1109500:
                    methodName = "Insert";
                    break;
                case 1109501:
                    methodName = "Update";
                    break;
                case 1109502:
                    methodName = "Delete";
                    break;
                case 1109503:
                    methodName = "Approve";
                    break;
                case 1109504:
                    methodName = "UnApprove";
                    break;
                // Any other code, including a neighbouring one such as 1109505, falls through and
                // returns the empty string set above.
                default:
                    break;
            }
            return methodName;
        }
        /// <summary>
        /// 插入其他应收单表头
        /// </summary>
        /// <param name="args">连接通道参数</param>
        /// <param name="SessionID">会话标识</param>
        /// <param name="OtherReceiveNo">其他应收单编号</param>
        /// <param name="CustomerNCodeID">客户标识</param>
        /// <param name="BillDate">单据日期</param>
        /// <param name="InvoiceName">单据名称</param>
        /// <param name="DepartmentNCodeID">部门标识</param>
        /// <param name="MarkUserNCodeID">制单人标识</param>
        /// <param name="Description">备注</param>
        /// <param name="RefStockBillNo">关联单据编号</param>
        /// <param name="RefStockBillType">关联单据类型</param>
        /// <param name="SupplierNCodeID">供应商标识</param>
        /// <param name="RPOtherReceiveUseType">其他应收单使用类型</param>
        public void Insert(
            DALExecuteArgs args,
            t_BigID SessionID,
            out t_BigID OtherReceiveNo,
            t_BigID CustomerNCodeID,
            t_DTSmall BillDate,
            ref t_nDesc InvoiceName,
            t_BigID DepartmentNCodeID,
            t_BigID MarkUserNCodeID,
            t_nDesc Description,
            t_BigID RefStockBillNo,
            t_Status RefStockBillType,
            t_BigID SupplierNCodeID,
            t_Status RPOtherReceiveUseType)
        {
            // The out parameter gets a value up front because the method writes to its Value
            // member at the end, which C# allows only once the parameter is definitely assigned;
            // vOtherReceiveNo starts at the default and is filled by the DAL insert.
            OtherReceiveNo = default(t_BigID);
            t_BigID vOtherReceiveNo = default(t_BigID);

            //获得单据类型
            DataTable ProfitClass = (DataTable)(m_IBLLBDBillCoding.GetBDBillClass(args, new t_ID(224)));
            t_ID vClassID = default(t_ID);
            t_ID vVersionID = default(t_ID);


            // Insert uses class 224 both for the class lookup above and for the header insert
            // itself.
            vClassID = new t_ID(224);
            long? vCustomerNCodeIDValue = default(long?);
            long? vSupplierNCodeIDValue;
            // Only whether each ID has a value matters below; the numbers themselves are not
            // checked here.
            vCustomerNCodeIDValue = CustomerNCodeID.Value;
            vSupplierNCodeIDValue = SupplierNCodeID.Value;



            t_nDesc vTableName = new t_nDesc("RPOtherReceiveHeader");
            t_Desc vCodeKeyName = new t_Desc("OtherReceiveNo");

            // A copy is made so Verify_New can fill a generated number without touching the
            // caller's value until the insert succeeds. IsNullToEmpty turns null into an empty
            // value so the empty-name test below does not fail on null.
            t_nDesc vInvoiceName = new t_nDesc(InvoiceName.Value);
            vInvoiceName.IsNullToEmpty();

            // The table read from GetBDBillClass is wrapped here so it can be handed to Verify_New
            // when a number has to be generated.
            t_Table vRowCount = new t_Table(ProfitClass);

            // Exactly one of customer and supplier must be set. Customer 5 with no supplier
            // passes, and supplier only passes through the empty branch. Neither set throws the
            // first message, and both set throws the second.
            if (!vCustomerNCodeIDValue.HasValue)
            {
                if (vSupplierNCodeIDValue.HasValue)
                {
                }
                else
                {
                    throw (new Exception("客户与供应商要输入其中一个。"));
                }
            }
            else if (vSupplierNCodeIDValue.HasValue)
            {
                throw (new Exception("不能同时输入客户与供应商。"));
            }

            // An empty name leads to a generated number. Otherwise the given name is checked for
            // uniqueness through GetBDBill_New, which receives the still-default vOtherReceiveNo
            // as the bill's own key, and any returned row rejects the insert before anything is
            // written.
            if (vInvoiceName.Value.ToString() == "")
            {
                // Verify_New receives the wrapped class table and writes the generated name back
                // into vInvoiceName through ref, along with a version ID through out.
                m_IBLLBDBillCoding.Verify_New(args, vClassID, BillDate, vRowCount, ref vInvoiceName, out vVersionID);
            }
            else if (((DataTable)(m_IBLLBDBill.GetBDBill_New(args, new t_Desc(vInvoiceName.Value), vClassID, vCodeKeyName, vOtherReceiveNo, vTableName))).Rows.Count > 0)
            {
                throw (new Exception("单据编号已存在，修改失败"));
            }

            // The header insert must come first inside the transaction because it produces
            // vOtherReceiveNo, which UpdateBillCoding_New then receives together with the name;
            // the insert itself writes a status of 0.
            DBHelper.ExecInTrans(args, (DALExecuteArgs o) =>
            {
                vDALRPOtherReceiveHeader.Insert(o,
                    out vOtherReceiveNo,
                    CustomerNCodeID,
                    DepartmentNCodeID,
                    MarkUserNCodeID,
                    Description,
                    RefStockBillNo,
                    RefStockBillType,
                    new t_Status((byte)0),
                    BillDate,
                    vClassID,
                    vInvoiceName,
                    SupplierNCodeID,
                    RPOtherReceiveUseType
                    );

                m_IBLLBDBill.UpdateBillCoding_New(o, vInvoiceName, vCodeKeyName, vOtherReceiveNo, vTableName, default(t_Desc));
            }
            );

            // If a check above or the transaction throws, these lines never run, so OtherReceiveNo
            // keeps the default set at the start and the caller's InvoiceName is not overwritten.
            OtherReceiveNo.Value = vOtherReceiveNo.Value;
            InvoiceName.Value = vInvoiceName.Value;
        }

        /// <summary>
        /// 更新其他应收单表头
        /// </summary>
        /// <param name="args">连接通道参数</param>
        /// <param name="SessionID">会话标识</param>
        /// <param name="OtherReceiveNo">其他应收单编号</param>
        /// <param name="InvoiceName">单据名称</param>
        /// <param name="BillDate">单据日期</param>
        /// <param name="CustomerNCodeID">客户标识</param>
        /// <param name="DepartmentNCodeID">部门标识</param>
        /// <param name="MarkUserNCodeID">制单人标识</param>
        /// <param name="Description">备注</param>
        /// <param name="RefStockBillNo">关联单据编号</param>
        /// <param name="RefStockBillType">关联单据类型</param>
        /// <param name="SupplierNCodeID">供应商标识</param>
        /// <param name="RPOtherReceiveUseType">其他应收单使用类型</param>
        public void Update(
            DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID OtherReceiveNo,
            t_nDesc InvoiceName,
            t_DTSmall BillDate,
            t_BigID CustomerNCodeID,
            t_BigID DepartmentNCodeID,
            t_BigID MarkUserNCodeID,
            t_nDesc Description,
            t_BigID RefStockBillNo,
            t_Status RefStockBillType,
            t_BigID SupplierNCodeID,
            t_Status RPOtherReceiveUseType)
        {
            long? vCustomerNCodeIDValue = default(long?);
            long? vSupplierNCodeIDValue;
            // The same customer/supplier rule as Insert applies, and it is checked before the
            // stored row is read, so a bad pair fails without a database call.
            vCustomerNCodeIDValue = CustomerNCodeID.Value;
            vSupplierNCodeIDValue = SupplierNCodeID.Value;

            if (!vCustomerNCodeIDValue.HasValue)
            {
                if (vSupplierNCodeIDValue.HasValue)
                {
                }
                else
                {
                    throw (new Exception("客户与供应商要输入其中一个。"));
                }
            }
            else if (vSupplierNCodeIDValue.HasValue)
            {
                throw (new Exception("不能同时输入客户与供应商。"));
            }

            t_nDesc vTableName = new t_nDesc("RPOtherReceiveHeader");
            t_Desc vCodeKeyName = new t_Desc("OtherReceiveNo");

            // The stored row supplies the status flags; a null table or zero rows means the bill
            // is gone, and the method throws before anything is changed.
            using (DataTable vBillRowS = (DataTable)(vDALRPOtherReceiveHeader.GetRPOtherReceiveHeaderByOtherReceiveNo(args, OtherReceiveNo)))
            {
                if (vBillRowS != null && vBillRowS.Rows.Count != 0)
                {


                    {

                        // Only the first row is read; any further rows for the same OtherReceiveNo
                        // are ignored.
                        DataRow currentRow = vBillRowS.Rows[0];

                        t_Bool IsCompleted = new t_Bool();
                        t_Bool IsCanceled = new t_Bool();
                        t_Status ApproveStatus = new t_Status();
                        t_nUser vLoginName = new t_nUser((string)args.LoginName);
                        t_Bool vBillVersionDone = default(t_Bool);



                        // Each flag is copied only when its column is not DBNull, otherwise it
                        // keeps its initial value; Bill_VerifyUpdateStatus then judges from these
                        // four values, together with the session and login name, whether the edit
                        // may go ahead.
                        if (currentRow["BillVersionDone"] != System.DBNull.Value)
                        {
                            vBillVersionDone.SetValueWithObject(currentRow["BillVersionDone"]);
                        }

                        if (currentRow["ApproveStatus"] != System.DBNull.Value)
                            ApproveStatus.SetValueWithObject(currentRow["ApproveStatus"]);
                        if (currentRow["IsCompleted"] != System.DBNull.Value)
                            IsCompleted.SetValueWithObject(currentRow["IsCompleted"]);
                        if (currentRow["IsCanceled"] != System.DBNull.Value)
                            IsCanceled.SetValueWithObject(currentRow["IsCanceled"]);

                        ///BillVersionDone==1 验证版本号，==0 跳过版本号验证
                        m_IBLLBDBill.Bill_VerifyUpdateStatus(args, SessionID, vLoginName, vBillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
                    }
                }
                else
                {
                    throw (new Exception("单据已不存在"));
                }
            }

            //判断单据编码是否合法
            if (InvoiceName.Value != "")
            {
                // Unlike Insert, Update passes the bill's own OtherReceiveNo to GetBDBill_New. An
                // empty name skips this check entirely and is handed unchanged to
                // UpdateBillCoding_New.
                if (((DataTable)(m_IBLLBDBill.GetBDBill_New(args, new t_Desc(InvoiceName.Value), new t_ID(224), vCodeKeyName, OtherReceiveNo, vTableName))).Rows.Count > 0)
                {
                    throw (new Exception("单据编号已存在，修改失败"));
                }
            }

            {

                //
                //更新单据编码及表头
                //

                DBHelper.ExecInTrans(args, (DALExecuteArgs o) =>
                {
                    // Because OtherReceiveNo is already known, the coding update can run before
                    // the header write; both calls use the transaction args o, and the header is
                    // written with class 224 again.
                    m_IBLLBDBill.UpdateBillCoding_New(o, InvoiceName, vCodeKeyName, OtherReceiveNo, vTableName, default(t_Desc));

                    vDALRPOtherReceiveHeader.Update(o,
                        OtherReceiveNo,
                        CustomerNCodeID,
                        DepartmentNCodeID,
                        MarkUserNCodeID,
                        Description,
                        RefStockBillNo,
                        RefStockBillType,
                        BillDate,
                        new t_ID(224),
                        SupplierNCodeID,
                        RPOtherReceiveUseType);
                }
            );
            }


        }
        /// <summary>
        /// 删除其他应收单表头
        /// </summary>
        /// <param name="args">连接通道参数</param>
        /// <param name="SessionID">会话标识</param>
        /// <param name="OtherReceiveNo">其他应收单编号</param>
        public void Delete(
            DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID OtherReceiveNo)
        {

            // This read only feeds Bill_DeleteVerify; a missing bill throws before any delete
            // runs.
            using (DataTable vBillRowS2 = (DataTable)(vDALRPOtherReceiveHeader.GetRPOtherReceiveHeaderByOtherReceiveNo(args, OtherReceiveNo)))
            {
                if (vBillRowS2 != null && vBillRowS2.Rows.Count != 0)
                {

                    {

                        // Class ID 225 is passed to Bill_DeleteVerify along with the stored flags,
                        // which are copied under the same DBNull rule as in Update.
                        t_ID vBillClassID = new t_ID(225);
                        t_Bool vBillVersionDone = new t_Bool();
                        t_Status ApproveStatus = new t_Status();
                        t_Bool IsCompleted = new t_Bool();
                        t_Bool IsCanceled = new t_Bool();
                        t_nUser vLoginName = new t_nUser((string)args.LoginName);

                        DataRow currentRow = vBillRowS2.Rows[0];

                        if (currentRow["BillVersionDone"] != System.DBNull.Value)
                        {
                            vBillVersionDone.SetValueWithObject(currentRow["BillVersionDone"]);
                        }
                        if (currentRow["ApproveStatus"] != System.DBNull.Value)
                            ApproveStatus.SetValueWithObject(currentRow["ApproveStatus"]);
                        if (currentRow["IsCompleted"] != System.DBNull.Value)
                            IsCompleted.SetValueWithObject(currentRow["IsCompleted"]);
                        if (currentRow["IsCanceled"] != System.DBNull.Value)
                            IsCanceled.SetValueWithObject(currentRow["IsCanceled"]);

                        ///BillVersionDone==1 验证版本号，==0 跳过版本号验证
                        m_IBLLBDBill.Bill_DeleteVerify(args, SessionID, vLoginName, vBillClassID, vBillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
                    }
                }
                else
                {
                    throw (new Exception("单据已不存在"));
                }
            }

            DataTable vBillRowS = (DataTable)(vDALRPOtherReceiveHeader.GetRPOtherReceiveHeaderByOtherReceiveNo(args, OtherReceiveNo));
            // The status row is read again here rather than taken from the check above; a stored
            // ApproveStatus of 2 blocks deletion even when Bill_DeleteVerify has passed, and a
            // DBNull value is treated as not approved.
            if (vBillRowS.Rows.Count > 0 && vBillRowS.Rows[0]["ApproveStatus"] != System.DBNull.Value && Convert.ToInt32(vBillRowS.Rows[0]["ApproveStatus"]) == 2)
            {
                throw (new Exception("该其他应收单已审核，删除失败"));
            }
            else
            {
                // Detail rows are removed before the header, and both deletes run inside one
                // ExecInTrans call under the same args o.
                DBHelper.ExecInTrans(args, (DALExecuteArgs o) =>
                {
                    vDALRPOtherReceiveDetail.DeleteByOtherReceiveNo(o, OtherReceiveNo);

                    vDALRPOtherReceiveHeader.Delete(o, OtherReceiveNo);
                }
                );
            }
        }
        /// <summary>
        /// 其他应收单表头审核
        /// </summary>
        /// <param name="args">连接通道参数</param>
        /// <param name="SessionID">会话标识</param>
        /// <param name="OtherReceiveNo">其他应收单编号</param>
        public void Approve(
            DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID OtherReceiveNo)
        {

            // These locals are filled from the stored row below. BillDate is read too because
            // Bill_ApproveVerify takes it, while the update and delete checks do not.
            t_ID vBillClassID = new t_ID(225);
            t_Bool vBillVersionDone = default(t_Bool);
            t_Status ApproveStatus = new t_Status();
            t_Bool IsCompleted = new t_Bool();
            t_Bool IsCanceled = new t_Bool();
            t_nUser vLoginName = new t_nUser((string)args.LoginName);
            t_DTSmall vBillDate = new t_DTSmall();

            using (DataTable vBillRowS2 = (DataTable)(vDALRPOtherReceiveHeader.GetRPOtherReceiveHeaderByOtherReceiveNo(args, OtherReceiveNo)))
            {
                if (vBillRowS2 != null && vBillRowS2.Rows.Count != 0)
                {

                    {

                        DataRow currentRow = vBillRowS2.Rows[0];



                        if (currentRow["BillVersionDone"] != System.DBNull.Value)
                        {
                            vBillVersionDone.SetValueWithObject(currentRow["BillVersionDone"]);
                        }
                        if (currentRow["ApproveStatus"] != System.DBNull.Value)
                            ApproveStatus.SetValueWithObject(currentRow["ApproveStatus"]);
                        if (currentRow["IsCompleted"] != System.DBNull.Value)
                            IsCompleted.SetValueWithObject(currentRow["IsCompleted"]);
                        if (currentRow["IsCanceled"] != System.DBNull.Value)
                            IsCanceled.SetValueWithObject(currentRow["IsCanceled"]);

                        // A DBNull BillDate leaves vBillDate as the instance constructed above.
                        if (currentRow["BillDate"] != System.DBNull.Value)
                            vBillDate.SetValueWithObject(currentRow["BillDate"]);
                    }
                }
                else
                {
                    throw (new Exception("单据已不存在"));
                }
            }

            {

                ///BillVersionDone==1 验证版本号，==0 跳过版本号验证
                m_IBLLBDBill.Bill_SubmitVerify(args, SessionID, vLoginName, vBillClassID, vBillVersionDone, ApproveStatus, IsCompleted, IsCanceled);

                // Submission and approval happen in one call. Bill_SubmitVerify sees the stored
                // BillVersionDone, then the flag is forced to 1, so Bill_ApproveVerify runs with
                // the version check on whatever the row held; ApproveStatus is not changed between
                // the two checks.
                vBillVersionDone.SetValueWithObject((object)1);

                m_IBLLBDBill.Bill_ApproveVerify(args, SessionID, vLoginName, vBillClassID, vBillVersionDone, ApproveStatus, IsCompleted, IsCanceled, vBillDate);

                // Submit is written before approve in the same transaction, matching the order of
                // the two checks above.
                DBHelper.ExecInTrans(args, (DALExecuteArgs o) =>
                {
                    vDALRPOtherReceiveHeader.RPOtherReceiveHeader_Submit(o, OtherReceiveNo);
                    vDALRPOtherReceiveHeader.RPOtherReceiveHeader_Approve(o, OtherReceiveNo);


                }
            );
            }
        }
        /// <summary>
        /// 其他应收单表头反审核
        /// </summary>
        /// <param name="args">连接通道参数</param>
        /// <param name="SessionID">会话标识</param>
        /// <param name="OtherReceiveNo">其他应收单编号</param>
        public void UnApprove(
            DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID OtherReceiveNo)
        {

            t_ID vBillClassID = new t_ID(225);
            t_Bool vBillVersionDone = default(t_Bool);
            t_Status ApproveStatus = new t_Status();
            t_Bool IsCompleted = new t_Bool();
            t_Bool IsCanceled = new t_Bool();
            t_nUser vLoginName = new t_nUser((string)args.LoginName);
            t_DTSmall vBillDate = new t_DTSmall();

            using (DataTable vBillRowS2 = (DataTable)(vDALRPOtherReceiveHeader.GetRPOtherReceiveHeaderByOtherReceiveNo(args, OtherReceiveNo)))
            {
                if (vBillRowS2 != null && vBillRowS2.Rows.Count != 0)
                {

                    DataRow currentRow = vBillRowS2.Rows[0];



                    if (currentRow["BillVersionDone"] != System.DBNull.Value)
                    {
                        vBillVersionDone.SetValueWithObject(currentRow["BillVersionDone"]);
                    }
                    if (currentRow["ApproveStatus"] != System.DBNull.Value)
                        ApproveStatus.SetValueWithObject(currentRow["ApproveStatus"]);
                    if (currentRow["IsCompleted"] != System.DBNull.Value)
                        IsCompleted.SetValueWithObject(currentRow["IsCompleted"]);
                    if (currentRow["IsCanceled"] != System.DBNull.Value)
                        IsCanceled.SetValueWithObject(currentRow["IsCanceled"]);

                    if (currentRow["BillDate"] != System.DBNull.Value)
                        vBillDate.SetValueWithObject(currentRow["BillDate"]);
                }
                else
                {
                    throw (new Exception("单据已不存在"));
                }
            }

            // An unapprove is refused as soon as GetRPReceiveDetailByOtherReceiveNo returns any
            // row, and this is checked before the bill-level verifications; the error text reports
            // that a receipt has already been generated from this bill.
            DataTable vReceiveRowS = (DataTable)(vDALRPOtherReceiveHeader.GetRPReceiveDetailByOtherReceiveNo(args, OtherReceiveNo));
            if (vReceiveRowS.Rows.Count > 0)
            {
                throw (new Exception("该其他应收单已生成收款单，反审核失败"));
            }

            {

                ///BillVersionDone==1 验证版本号，==0 跳过版本号验证
                m_IBLLBDBill.Bill_UnApproveVerify(args, SessionID, vLoginName, vBillClassID, vBillVersionDone, ApproveStatus, IsCompleted, IsCanceled, vBillDate, new t_Desc(OtherReceiveNo.Value.ToString()));

                // After Bill_UnApproveVerify accepts the stored status, ApproveStatus is set to 0,
                // so Bill_UnSubmitVerify checks the bill as already unapproved. This matches the
                // state the transaction below leaves it in. Bill_UnApproveVerify also receives the
                // bill number as text, so 1024 becomes "1024".
                ApproveStatus.SetValueWithObject((object)0);


                m_IBLLBDBill.Bill_UnSubmitVerify(args, SessionID, vLoginName, vBillClassID, vBillVersionDone, ApproveStatus, IsCompleted, IsCanceled);

                // Unapprove is written before unsubmit, the reverse of Approve's
                // submit-then-approve order, so the bill is stepped back through the same two
                // state changes.
                DBHelper.ExecInTrans(args, (DALExecuteArgs o) =>
                {
                    vDALRPOtherReceiveHeader.RPOtherReceiveHeader_UnApprove(o, OtherReceiveNo);
                    vDALRPOtherReceiveHeader.RPOtherReceiveHeader_UnSubmit(o, OtherReceiveNo);


                }
            );
            }
        }
    }
}
