/*
 * Implements updating and deleting an invoice header in the business layer. Both methods follow
 * the same path. First they check the caller's customer-data permission and that the bill may
 * still be changed. Then they read the stored header through CallGetSMInvoiceHeaderFew to inspect
 * its current state. Next they run the data-layer write through a delegate inside
 * ExecuteInTransaction, and finally call CallStartReFlesh for the invoice. Update passes status 4
 * to the permission check and 0 to the refresh, while Delete passes 5 and 1. Every check that
 * fails raises an Exception with a message before ExecuteInTransaction is reached.
 */
using System;
using System.Data;
using System.Linq;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALSM;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLPT;
using ZENROVIO.IBLLSL;
using ZENROVIO.IBLLSN;
using System.Runtime.CompilerServices;

using ZENROVIO.DALProfile;


using ZENROVIO.DALFactorySM;

using ZENROVIO.DALFactoryIM;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALFactoryPM;
using ZENROVIO.DALFactoryPT;

using CYSAREX.DWPUB.Contants;
using ZENROVIO.IBLLSBBase;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceHeader:BLLObjectBase ,IBLLSMInvoiceHeader
    {
        /// <summary>
        /// 修改
        /// </summary>		
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(DALExecuteArgs args,
                                t_BigID SessionID,
                                t_BigID InvoiceNo,
                                t_nDesc InvoiceName,
                                t_Status IsRedBill,
                                t_DTSmall BillDate,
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
                                t_Status ProduceMode)
        {

            // These locals are filled from the stored row. Each keeps its default if no row is
            // found, and the guarded ones also keep it if their column is DBNull. The four state
            // flags are later handed to CallVerifyUpdateStatus.
            t_BigID ArrivedFatherBillID = default(t_BigID);
            t_BigID ArrivedBillID = default(t_BigID);
            t_BigID OldMarkUserNCodeID = default(t_BigID);
            t_ID BDBillClassID = default(t_ID);
            t_ID OldPreferenceBill = default(t_ID);
            t_Bool BillVersionDone = default(t_Bool);
            t_Status ApproveStatus = default(t_Status);
            t_Bool IsCompleted = default(t_Bool);
            t_Bool IsCanceled = default(t_Bool);
            t_nUser ModifyUser = default(t_nUser);







            // The write is wrapped in a delegate so that ExecuteInTransaction can run it with its
            // own execution args inside a transaction.
            DBHelper.ExecInTransDelegate updateDelegate = null;
            DataTable invoiceTable = null;



            // This checks permission for the customer the caller is moving the invoice to. The
            // stored customer is checked separately once the row is loaded, so both the new and
            // the old customer go through a status-4 check.
            InvokePermissionVerify(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), CustomerNCodeID, new t_Status((byte)4));

            //验证原单据是否生效
            VerifyBillIsVersionDone(args, InvoiceNo);

            // These calls run before InvoiceName and PreferenceBill are compared further down and
            // before any value is written.
            InvoiceName.IsNullToEmpty();
            MakeBillEmpNCodeName.IsNullToEmpty();
            PreferenceBill.IsNullToZero();
            DescriptionLong.IsNullToEmpty();

            //查找原单据数据			
            using (invoiceTable = (DataTable)CallGetSMInvoiceHeaderFew(mSMInvoiceHeader, args, InvoiceNo))
            {
                // With no row, nothing is read from the table, the second permission check is
                // skipped, and every local keeps its default.
                if (invoiceTable.Rows.Count > 0)
                {
                    DataRow invoiceRow = invoiceTable.Rows[0];
                    // ArrivedBillID holds the stored customer, which the permission check on the
                    // next line verifies.
                    ArrivedFatherBillID.SetValueWithObject(invoiceRow["DepartmentNCodeID"]);
                    ArrivedBillID.SetValueWithObject(invoiceRow["CustomerNCodeID"]);
                    InvokePermissionVerify(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), ArrivedBillID, new t_Status((byte)4));
                    OldMarkUserNCodeID.SetValueWithObject(invoiceRow["MarkUserNCodeID"]);
                    // Nullable columns are copied only when present, so a DBNull leaves the local
                    // at its default instead of going through SetValueWithObject.
                    if ((invoiceRow["BDBillClassID"] != DBNull.Value))
                    {
                        BDBillClassID.SetValueWithObject(invoiceRow["BDBillClassID"]);
                    }

                    OldPreferenceBill.SetValueWithObject(invoiceRow["PreferenceBill"]);

                    if ((invoiceRow["BillVersionDone"] != DBNull.Value))
                    {
                        BillVersionDone.SetValueWithObject(invoiceRow["BillVersionDone"]);
                    }

                    if ((invoiceRow["ApproveStatus"] != DBNull.Value))
                    {
                        ApproveStatus.SetValueWithObject(invoiceRow["ApproveStatus"]);
                    }

                    if ((invoiceRow["IsCompleted"] != DBNull.Value))
                    {
                        IsCompleted.SetValueWithObject(invoiceRow["IsCompleted"]);
                    }

                    if ((invoiceRow["IsCanceled"] != DBNull.Value))
                    {
                        IsCanceled.SetValueWithObject(invoiceRow["IsCanceled"]);
                    }
                }
            }

            // A bill of type 2 is locked to that type, and no other type may become 2. For
            // example, stored 2 with new 1 fails on the first branch, and stored 1 with new 2
            // fails on the second. Stored 2 with new 2, or stored 0 with new 1, passes both tests.
            if (OldPreferenceBill.Value == 2 && PreferenceBill.Value != 2)
            {
                throw new Exception("无法将返修单切换到其他单据类型！");
            }
            else if (OldPreferenceBill.Value != PreferenceBill.Value && PreferenceBill.Value == 2)
            {
                throw new Exception("无法将常规订单或者加急订单切换到返修单类型！");
            }

            // The flags read from the stored row go to CallVerifyUpdateStatus together with the
            // current login, before anything is written.
            ModifyUser = new t_nUser((string)GetLoginName(args));
            CallVerifyUpdateStatus(mBDBill, args, SessionID, ModifyUser, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);

            // This only builds the write; nothing runs until ExecuteInTransaction. BDBillClassID
            // comes from the stored row rather than from the caller. The department, customer and
            // other fields come from the arguments.
            updateDelegate = delegate (DALExecuteArgs execArgs)
            {
                mSMInvoiceHeader.Update(execArgs,
                                        SessionID,
                                        InvoiceNo,
                                        InvoiceName,
                                        DepartmentNCodeID,
                                        BillDate,
                                        SalesMode,
                                        CustomerNCodeID,
                                        MarkUser,
                                        MarkUserNCodeID,
                                        CustomerRequireDate,
                                        ReceiveDeadline,
                                        BDBillClassID,
                                        Description,
                                        ContractNumber,
                                        SalesTypeNCodeID,
                                        CustomConsigneeBy,
                                        DispatchAddress,
                                        OrderCustomerAddress,
                                        DescriptionLong,
                                        MakeBillEmpNCodeName,
                                        PreferenceBill,
                                        EngineeringAddress,
                                        ProduceMode);
            };
            // The duplicate-code check runs only for a non-empty name and also receives InvoiceNo.
            // A duplicate throws before the transaction starts, so nothing is written.
            if (InvoiceName.Value != "" && CallExistsBillCoding(mSMInvoiceHeader, args, InvoiceName, InvoiceNo))
            {
                throw new Exception(string.Concat("订单编号[",InvoiceName.Value.ToString(),"]已存在，修改失败。"));
            }
            else
            {
                ExecuteInTransaction(args, updateDelegate);
            }

            // This runs only after ExecuteInTransaction returns, so a refresh is started only when
            // the write did not throw. Update passes status 0 here, while Delete passes 1.
            CallStartReFlesh(mBLLAutoFlesh, args, InvoiceNo, default(t_BigID), new t_Status((byte)0));		

        }


        /// <summary>
        /// 删除
        /// </summary>		
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete(DALExecuteArgs args,
                                t_BigID SessionID,
                                t_BigID InvoiceNo)
        {


            // These hold the parsed state flags. Each stays 0 when its column is DBNull or blank.
            DBHelper.ExecInTransDelegate deleteDelegate = null;
            DataTable invoiceTable = null;
            int billVersionDone = 0;
            int approveStatus = 0;
            int allowProduce = 0;

            // Both checks run before the row is read, so a bill they reject fails before any
            // permission check on its customer.
            VerifyBillIsVersionDone(args, InvoiceNo);
            CallVerifyStatus(mSMInvoiceHeader, args, SessionID, InvoiceNo);

            //判断单号是否存在 
            using (invoiceTable = (DataTable)CallGetSMInvoiceHeaderFew(mSMInvoiceHeader, args, InvoiceNo))
            {
                // If no row is found, none of the state checks run and the delete still goes
                // ahead.
                if (invoiceTable.Rows.Count > 0)
                {
                    // Delete checks the stored customer with status 5, where Update uses 4.
                    InvokePermissionVerify(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), new t_BigID(invoiceTable.Rows[0]["CustomerNCodeID"]),
                           new t_Status((byte)5));

                    // Values are trimmed before the blank test and before parsing, so "1 " becomes
                    // 1. A non-numeric value makes Convert.ToInt32 throw a FormatException.
                    if ((invoiceTable.Rows[0]["BillVersionDone"] != DBNull.Value
                        && invoiceTable.Rows[0]["BillVersionDone"].ToString().TrimEnd() != ""))
                    {
                        billVersionDone = Convert.ToInt32(invoiceTable.Rows[0]["BillVersionDone"].ToString().TrimEnd());
                    }
                    else
                    {
                        billVersionDone = 0;
                    }

                    if ((invoiceTable.Rows[0]["ApproveStatus"] != DBNull.Value
                        && invoiceTable.Rows[0]["ApproveStatus"].ToString().TrimEnd() != ""))
                    {
                        approveStatus = Convert.ToInt32(invoiceTable.Rows[0]["ApproveStatus"].ToString().TrimEnd());
                    }
                    else
                    {
                        approveStatus = 0;
                    }

                    if ((invoiceTable.Rows[0]["IsAllowProduce"] != DBNull.Value
                        && invoiceTable.Rows[0]["IsAllowProduce"].ToString().TrimEnd() != ""))
                    {//允许生产
                        allowProduce = Convert.ToInt32(invoiceTable.Rows[0]["IsAllowProduce"].ToString().TrimEnd());
                    }
                    else
                    {
                        allowProduce = 0;
                    }

                    // The order decides which message is shown: allowed production is reported
                    // first, then return confirmation, then approval. For example, IsAllowProduce
                    // 1 together with ApproveStatus 1 gives only the allowed-production message.
                    if (allowProduce != 0)
                    {
                        throw new Exception("所选的订单已经允许生产，无法进行删除！");
                    }
                    else if (approveStatus != 0)
                    {
                        throw new Exception("所选的订单已回传确认，无法进行删除！");
                    }
                    else if (billVersionDone != 0)
                    {
                        throw new Exception("所选的订单已审核，无法进行删除！");
                    }
                }
            }

            // The data-layer delete runs inside the transaction only after every check above has
            // passed.
            deleteDelegate = delegate (DALExecuteArgs execArgs)
            {
                mSMInvoiceHeader.Delete(execArgs, SessionID, InvoiceNo);
            };

            ExecuteInTransaction(args, deleteDelegate);
            // The refresh starts after the transaction, with status 1 for a delete.
            CallStartReFlesh(mBLLAutoFlesh, args, InvoiceNo, default(t_BigID), new t_Status((byte)1));
		    
        }

    }
}
