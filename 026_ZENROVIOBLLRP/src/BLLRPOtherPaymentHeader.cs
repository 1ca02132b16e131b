/*
 * Business logic for "other payment" header records: creating, updating, deleting, approving and
 * unapproving them, with detail rows deleted alongside their header. Every public operation
 * validates first and writes last. Insert, Update and Delete reject bad input or a missing header.
 * Update, Delete, Approve and UnApprove read the stored header row and pass its status flags to
 * the shared bill service's verify methods. Only after these checks do they run the data-layer
 * writes inside DBHelper.ExecInTrans. The four fields set in the constructor are the only state
 * shared between calls, and every method reaches the data layer and the bill services through
 * them.
 */
using System;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALRP;
using ZENROVIO.DALFactoryRP;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLBD;


namespace ZENROVIO.BLLRP
{
    /// <summary>
    /// Runs every operation through the header data layer, the detail data layer and two bill
    /// services that it resolves once at construction.
    /// </summary>
    public class BLLRPOtherPaymentHeader : BLLObjectBase
    {
        private IDALRPOtherPaymentHeader db;
        private IDALRPOtherPaymentDetail db_OPDetail;
        private IBLLBDBill bllBill;
        private IBLLBDBillCoding bllBillCoding;

        /// <summary>
        /// The data-layer objects come from the DataOpeartion factory, and the bill services are
        /// resolved by numeric key through BLLHelper.RaiseGetBLLObjectEvent. Each result is cast to
        /// its interface, so a provider of the wrong type fails here with an invalid cast rather
        /// than on first use.
        /// </summary>
        public BLLRPOtherPaymentHeader()
        {
            db = (IDALRPOtherPaymentHeader)DataOpeartion.CreateRPOtherPaymentHeader();
            db_OPDetail = (IDALRPOtherPaymentDetail)DataOpeartion.CreateRPOtherPaymentDetail();
            bllBill = (IBLLBDBill)BLLHelper.RaiseGetBLLObjectEvent(1009900);
            bllBillCoding = (IBLLBDBillCoding)BLLHelper.RaiseGetBLLObjectEvent(39401);
        }

        #region 获取存储过程名称

        /// <summary>
        /// Maps a stored-procedure type code to the operation name Insert, Update, Delete, Approve
        /// or UnApprove. Any code outside the five listed returns String.Empty rather than
        /// throwing, so callers must handle an empty name.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string str = String.Empty;
            switch (iSPType)
            {
                case 1109700:
                    str = "Insert";
                    break;
                case 1109701:
                    str = "Update";
                    break;
                case 1109702:
                    str = "Delete";
                    break;
                case 1109703:
                    str = "Approve";
                    break;
                case 1109704:
                    str = "UnApprove";
                    break;
            }
            return str;
        }

        #endregion

        /// <summary>
        /// Creates a header and returns its new key in OtherPaymentNo. The number actually stored
        /// goes back through InvoiceName: if the caller passes an empty name, a number is
        /// generated; otherwise the given name is checked for duplicates. Both outputs are written
        /// only after the transaction completes, so on any exception OtherPaymentNo stays an empty
        /// value and InvoiceName keeps the caller's input.
        /// </summary>
        public void Insert(DALExecuteArgs args, t_BigID SessionID, out t_BigID OtherPaymentNo, t_DTSmall BillDate, ref t_nDesc InvoiceName, t_BigID SupplierNCodeID, t_BigID DepartmentNCodeID, t_BigID MarkUserNCodeID, t_BigID MakeOutManNCodeID, t_DTSmall PaymentDeadline, t_nDesc Description,t_BigID CustomerNCodeID)
        {
            OtherPaymentNo = new t_BigID();
            // Works on a copy so InvoiceName is not changed if validation or the insert throws;
            // IsNullToEmpty lets the empty-string test below treat null and "" alike.
            t_nDesc tInvoiceName = new t_nDesc(InvoiceName.Value);
            tInvoiceName.IsNullToEmpty();
            // Has no value until db.Insert sets it, so the duplicate lookup below runs without an
            // existing header key.
            t_BigID tOtherPaymentNo = new t_BigID();
            t_ID tIDPageSessionID = new t_ID(225);

            // The bill class table is fetched only for the numbering call below, which reads it
            // when a number must be generated.
            DataTable dt = (DataTable)bllBillCoding.GetBDBillClass(args, tIDPageSessionID);
            t_Table tBillClass = new t_Table(dt);
            t_Desc tDesc_Field = new t_Desc("OtherPaymentNo");
            t_nDesc tNDesc_Module = new t_nDesc("RPOtherPaymentHeader");

            #region 基本验证

            //客户供应商只能输入一个
            if (SupplierNCodeID.Value == null && CustomerNCodeID.Value == null)
            {
                throw new Exception("客户与供应商要输入其中一个。");
            }

            // Together with the previous check, this enforces that exactly one of supplier and
            // customer is set. For example, supplier 10 with customer null passes, while both null
            // or both set throws.
            if (SupplierNCodeID.Value != null && CustomerNCodeID.Value != null)
            {
                throw new Exception("不能同时输入客户与供应商。");
            }
            #endregion

            DataTable dtBankAccount = new DataTable();
            dtBankAccount.Columns.Add("BillDate", typeof(DateTime));
            dtBankAccount.Columns.Add("SupplierNCodeID", typeof(long));
            dtBankAccount.Columns.Add("DepartmentNCodeID", typeof(long));
            dtBankAccount.Columns.Add("MarkUserNCodeID", typeof(long));
            dtBankAccount.Columns.Add("MakeOutManNCodeID", typeof(long));
            dtBankAccount.Columns.Add("PaymentDeadline", typeof(DateTime));
            dtBankAccount.Columns.Add("Description", typeof(string));
            DataRow drBankAccount = dtBankAccount.NewRow();
            dtBankAccount.Rows.Add(drBankAccount);

            if (BillDate.Value.HasValue)
            {
                drBankAccount["BillDate"] = BillDate.Value;
            }
            if (SupplierNCodeID.Value.HasValue)
            {
                drBankAccount["SupplierNCodeID"] = SupplierNCodeID.Value;
            }
            if (DepartmentNCodeID.Value.HasValue)
            {
                drBankAccount["DepartmentNCodeID"] = DepartmentNCodeID.Value;
            }
            if (MarkUserNCodeID.Value.HasValue)
            {
                drBankAccount["MarkUserNCodeID"] = MarkUserNCodeID.Value;
            }
            if (MakeOutManNCodeID.Value.HasValue)
            {
                drBankAccount["MakeOutManNCodeID"] = MakeOutManNCodeID.Value;
            }
            if (PaymentDeadline.Value.HasValue)
            {
                drBankAccount["PaymentDeadline"] = PaymentDeadline.Value;
            }
            if (Description.Value != null)
            {
                drBankAccount["Description"] = Description.Value;
            }
            dtBankAccount.AcceptChanges();
            t_Table tBankAccount = new t_Table(dtBankAccount);

            t_ID ivCodeID = new t_ID();

            // An empty name asks the bill-coding service to generate a number, which is written
            // back into tInvoiceName by ref. A supplied name is instead looked up, and any
            // matching row rejects the insert.
            if (tInvoiceName.Value.ToString() == "")
            {
                bllBillCoding.Verify_New(args, tIDPageSessionID, BillDate, tBillClass, ref tInvoiceName, out ivCodeID);
            }
            else if (bllBill.GetBDBill_New(args, new t_Desc(tInvoiceName.Value), tIDPageSessionID, tDesc_Field, tOtherPaymentNo, tNDesc_Module).Rows.Count > 0)
            {
                throw new Exception("单据编号已存在，修改失败");
            }

            #region 执行添加

            // The header row is inserted first because UpdateBillCoding_New needs the key that
            // db.Insert returns through tOtherPaymentNo. Both calls receive the same iargs, so
            // they run inside one ExecInTrans call.
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs iargs)
            {
                // New headers are always written with status 0; Approve and UnApprove move the
                // status on later.
                db.Insert(iargs, out tOtherPaymentNo, SupplierNCodeID, DepartmentNCodeID, MarkUserNCodeID, MakeOutManNCodeID, PaymentDeadline, Description, new t_Status(0), BillDate, tIDPageSessionID, tInvoiceName, CustomerNCodeID);
                bllBill.UpdateBillCoding_New(iargs, tInvoiceName, tDesc_Field, tOtherPaymentNo, tNDesc_Module, new t_Desc());
            });
            #endregion

            OtherPaymentNo.Value = tOtherPaymentNo.Value;
            InvoiceName.Value = tInvoiceName.Value;
        }

        /// <summary>
        /// Rewrites an existing header. It checks the supplier/customer rule, confirms the header
        /// still exists, and lets the bill service decide from the stored status flags whether
        /// editing is allowed. A non-empty number is checked for duplicates, and then the numbering
        /// and the header fields are written together.
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID SessionID, t_BigID OtherPaymentNo, t_DTSmall BillDate, t_nDesc InvoiceName, t_BigID SupplierNCodeID, t_BigID DepartmentNCodeID, t_BigID MarkUserNCodeID, t_BigID MakeOutManNCodeID, t_DTSmall PaymentDeadline, t_nDesc Description, t_BigID CustomerNCodeID)
        {
            t_ID tIDPageSessionID = new t_ID(225);
            t_Desc tDesc_Field = new t_Desc("OtherPaymentNo");
            t_nDesc tNDesc_Module = new t_nDesc("RPOtherPaymentHeader");

            #region 基本验证

            //客户供应商只能输入一个
            if (SupplierNCodeID.Value == null && CustomerNCodeID.Value == null)
            {
                throw new Exception("客户与供应商要输入其中一个。");
            }

            if (SupplierNCodeID.Value != null && CustomerNCodeID.Value != null)
            {
                throw new Exception("不能同时输入客户与供应商。");
            }
            #endregion

            DataRow drBankAccount;

            // A null table and an empty table are both reported as a header that no longer exists.
            DataTable dt = (DataTable)this.db.GetRPOtherPaymentHeaderByOtherPaymentNo(args, OtherPaymentNo);
            if (dt == null)
            {
                throw new Exception("单据已不存在");

            }
            if (dt.Rows.Count == 0)
            {
                throw new Exception("单据已不存在");
            }
            try
            {
                t_Bool billVersionDone = new t_Bool();
                t_Status stCode = new t_Status();
                t_Bool completed = new t_Bool();
                t_Bool canceled = new t_Bool();
                t_nUser loginName = new t_nUser((string)args.LoginName);
                // Flags stored as DBNull are skipped, so the matching local keeps the value it was
                // created with when it reaches the verify call.
                drBankAccount = dt.Rows[0];
                if (drBankAccount["BillVersionDone"] != System.DBNull.Value)
                {
                    billVersionDone.SetValueWithObject(drBankAccount["BillVersionDone"]);
                }
                if (drBankAccount["ApproveStatus"] != System.DBNull.Value)
                {
                    stCode.SetValueWithObject(drBankAccount["ApproveStatus"]);
                }
                if (drBankAccount["IsCompleted"] != System.DBNull.Value)
                {
                    completed.SetValueWithObject(drBankAccount["IsCompleted"]);
                }
                if (drBankAccount["IsCanceled"] != System.DBNull.Value)
                {
                    canceled.SetValueWithObject(drBankAccount["IsCanceled"]);
                }
                // The stored flags are checked here, before any write, so an edit the service
                // refuses throws an exception and leaves the header unchanged.
                bllBill.Bill_VerifyUpdateStatus(args, SessionID, loginName, billVersionDone, stCode, completed, canceled);
            }
            finally
            {
                // dt is disposed in finally, so it is released even when the status check throws.
                if (dt != null)
                {
                    dt.Dispose();
                }

            }

            // Only an empty string skips the duplicate lookup; the header's own key is passed
            // along with the number being checked.
            if (InvoiceName.Value != "")
            {
                if (bllBill.GetBDBill_New(args, new t_Desc(InvoiceName.Value), tIDPageSessionID, tDesc_Field, OtherPaymentNo, tNDesc_Module).Rows.Count > 0)
                {
                    throw new Exception("单据编号已存在，修改失败");
                }
            }

            #region 执行修改

            // Unlike Insert, the key already exists, so the numbering update can run before the
            // header update in the same transaction.
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs iargs)
            {
                bllBill.UpdateBillCoding_New(iargs, InvoiceName, tDesc_Field, OtherPaymentNo, tNDesc_Module, new t_Desc());
                db.Update(iargs, OtherPaymentNo, SupplierNCodeID, DepartmentNCodeID, MarkUserNCodeID, MakeOutManNCodeID, PaymentDeadline, Description, BillDate, tIDPageSessionID, CustomerNCodeID);

            });
            #endregion
            InvoiceName.Value = InvoiceName.Value;
        }

        /// <summary>
        /// Deletes a header and its detail rows once the bill service accepts the stored status
        /// flags and the header is not in approve status 2.
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID OtherPaymentNo)
        {
            DataRow drBankAccount;

            // This first read feeds only Bill_DeleteVerify, and its table is disposed before the
            // approval check below.
            DataTable dt = (DataTable)this.db.GetRPOtherPaymentHeaderByOtherPaymentNo(args, OtherPaymentNo);
            if (dt == null)
            {
                throw new Exception("单据已不存在");

            }
            if (dt.Rows.Count == 0)
            {
                throw new Exception("单据已不存在");
            }
            t_ID ivCodeID = new t_ID(225);
            try
            {
                drBankAccount = dt.Rows[0];
                t_nUser loginName = new t_nUser((string)args.LoginName);
                t_Bool completed = new t_Bool();
                t_Status stCode = new t_Status();
                t_Bool canceled = new t_Bool();
                t_Bool billVersionDone = new t_Bool();
                if (drBankAccount["ApproveStatus"] != System.DBNull.Value)
                {
                    stCode.SetValueWithObject(drBankAccount["ApproveStatus"]);
                }
                if (drBankAccount["IsCompleted"] != System.DBNull.Value)
                {
                    completed.SetValueWithObject(drBankAccount["IsCompleted"]);
                }
                if (drBankAccount["IsCanceled"] != System.DBNull.Value)
                {
                    canceled.SetValueWithObject(drBankAccount["IsCanceled"]);
                }
                if (drBankAccount["BillVersionDone"] != System.DBNull.Value)
                {
                    billVersionDone.SetValueWithObject(drBankAccount["BillVersionDone"]);
                }
                bllBill.Bill_DeleteVerify(args, SessionID, loginName, ivCodeID, billVersionDone, stCode, completed, canceled);
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }

            }

            // The header is read a second time for the approval test. Rows.Count is read without a
            // null test here, unlike the first read.
            DataTable dtMaster = (DataTable)this.db.GetRPOtherPaymentHeaderByOtherPaymentNo(args, OtherPaymentNo);

            // ApproveStatus 2 blocks deletion. A DBNull status, or no row at all, lets the delete
            // go ahead to the transaction.
            if (dtMaster.Rows.Count > 0 && dtMaster.Rows[0]["ApproveStatus"] != System.DBNull.Value && Convert.ToInt32(dtMaster.Rows[0]["ApproveStatus"]) == 2)
            {
                throw new Exception("该其他支出单已审核，删除失败");
            }
            // Detail rows are deleted before the header, and both deletes run in a single
            // ExecInTrans call.
            DBHelper.ExecInTransDelegate delegateTransExec = delegate(DALExecuteArgs iargs)
            {
                db_OPDetail.DeleteByOtherPaymentNo(iargs, OtherPaymentNo);
                db.Delete(iargs, OtherPaymentNo);
            };
            DBHelper.ExecInTrans(args, delegateTransExec);
        }

        /// <summary>
        /// 审核单据
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="OtherPaymentNo"></param>
        public void Approve(DALExecuteArgs args, t_BigID SessionID, t_BigID OtherPaymentNo)
        {
            DataRow drBankAccount;
            t_ID ivCodeID = new t_ID(225);
            t_Bool billVersionDone = new t_Bool();
            t_Status stCode = new t_Status();
            t_Bool Completed = new t_Bool();
            t_Bool Canceled = new t_Bool();
            t_nUser usrID = new t_nUser((string)args.LoginName);
            t_DTSmall dtSmall = new t_DTSmall();

            // A missing header throws before any verification; the later checks assume one row.
            DataTable dt = (DataTable)this.db.GetRPOtherPaymentHeaderByOtherPaymentNo(args, OtherPaymentNo);
            if (dt == null)
            {
                throw new Exception("单据已不存在");

            }
            if (dt.Rows.Count == 0)
            {
                throw new Exception("单据已不存在");
            }
            try
            {
                drBankAccount = dt.Rows[0];

                if (drBankAccount["ApproveStatus"] != System.DBNull.Value)
                {
                    stCode.SetValueWithObject(drBankAccount["ApproveStatus"]);
                }
                if (drBankAccount["IsCompleted"] != System.DBNull.Value)
                {
                    Completed.SetValueWithObject(drBankAccount["IsCompleted"]);
                }
                if (drBankAccount["IsCanceled"] != System.DBNull.Value)
                {
                    Canceled.SetValueWithObject(drBankAccount["IsCanceled"]);
                }
                if (drBankAccount["BillVersionDone"] != System.DBNull.Value)
                {
                    billVersionDone.SetValueWithObject(drBankAccount["BillVersionDone"]);
                }
                // The bill date is read only here and in UnApprove, where the approve and
                // unapprove checks receive it.
                if (drBankAccount["BillDate"] != System.DBNull.Value)
                {
                    dtSmall.SetValueWithObject(drBankAccount["BillDate"]);
                }
                // Submission is checked with the stored flags, and the local BillVersionDone is
                // then set to 1 before the approval check. The approval check therefore sees the
                // flag as set even when the stored value was 0 or DBNull, because both steps
                // happen in this one call.
                bllBill.Bill_SubmitVerify(args, SessionID, usrID, ivCodeID, billVersionDone, stCode, Completed, Canceled);
                billVersionDone.SetValueWithObject(1);
                bllBill.Bill_ApproveVerify(args, SessionID, usrID, ivCodeID, billVersionDone, stCode, Completed, Canceled, dtSmall);
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }

            }
            // Submit and approve are written together in that order, so the header is not left
            // submitted but unapproved by a failure between them.
            DBHelper.ExecInTransDelegate delegateTransExec = delegate(DALExecuteArgs iargs)
            {
                db.RPOtherPaymentHeader_Submit(iargs, OtherPaymentNo);
                db.RPOtherPaymentHeader_Approve(iargs, OtherPaymentNo);

            };

            DBHelper.ExecInTrans(args, delegateTransExec);


        }

        /// <summary>
        /// 反审核
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="OtherPaymentNo"></param>
        public void UnApprove(DALExecuteArgs args, t_BigID SessionID, t_BigID OtherPaymentNo)
        {
            DataRow drBankAccount;
            t_ID ivCodeID = new t_ID(225);
            t_Bool billVersionDone = new t_Bool();
            t_Status stCode = new t_Status();
            t_Bool Completed = new t_Bool();
            t_Bool Canceled = new t_Bool();
            t_nUser usrID = new t_nUser((string)args.LoginName);
            t_DTSmall dtSmall = new t_DTSmall();


            // Unlike Approve, no verify call runs inside this try block; the block only copies the
            // stored flags and bill date, and the checks follow after the payment test.
            DataTable dt = (DataTable)this.db.GetRPOtherPaymentHeaderByOtherPaymentNo(args, OtherPaymentNo);
            if (dt == null)
            {
                throw new Exception("单据已不存在");

            }
            if (dt.Rows.Count == 0)
            {
                throw new Exception("单据已不存在");
            }
            try
            {
                drBankAccount = dt.Rows[0];
                if (drBankAccount["IsCompleted"] != System.DBNull.Value)
                {
                    Completed.SetValueWithObject(drBankAccount["IsCompleted"]);
                }
                if (drBankAccount["BillVersionDone"] != System.DBNull.Value)
                {
                    billVersionDone.SetValueWithObject(drBankAccount["BillVersionDone"]);
                }
                if (drBankAccount["ApproveStatus"] != System.DBNull.Value)
                {
                    stCode.SetValueWithObject(drBankAccount["ApproveStatus"]);
                }
                if (drBankAccount["IsCanceled"] != System.DBNull.Value)
                {
                    Canceled.SetValueWithObject(drBankAccount["IsCanceled"]);
                }
                if (drBankAccount["BillDate"] != System.DBNull.Value)
                {
                    dtSmall.SetValueWithObject(drBankAccount["BillDate"]);
                }
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }

            }

            // Any payment detail row found for this header blocks unapproval. For example, a count
            // of 1 throws, while a count of 0 lets the bill checks run.
            if (int.Parse(db.GetRPPaymentDetailByOtherPaymentNo(args,OtherPaymentNo).Rows.Count.ToString()) > 0)
            {
                throw new Exception("该其他支出单已生成付款单，反审核失败");
            }

            // The header key is also passed as text, giving the unapprove check the bill it
            // concerns.
            bllBill.Bill_UnApproveVerify(args, SessionID, usrID, ivCodeID, billVersionDone, stCode, Completed, Canceled, dtSmall, new t_Desc(OtherPaymentNo.Value.ToString()));
            // The status is set to 0 before the unsubmit check so that check sees the state the
            // unapprove step will leave behind.
            stCode.SetValueWithObject(0);
            bllBill.Bill_UnSubmitVerify(args, SessionID, usrID, ivCodeID, billVersionDone, stCode, Completed, Canceled);

            // Unapprove runs before unsubmit, the reverse of Approve's submit-then-approve order,
            // and both steps run in one transaction.
            DBHelper.ExecInTransDelegate delegateTransExec = delegate(DALExecuteArgs iargs)
            {
                db.RPOtherPaymentHeader_UnApprove(iargs, OtherPaymentNo);
                db.RPOtherPaymentHeader_UnSubmit(iargs, OtherPaymentNo);
            };
            DBHelper.ExecInTrans(args, delegateTransExec);

        }

    }


}
