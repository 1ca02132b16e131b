/*
 * Manages stock-check documents: it creates a header and, if configured, its detail rows, edits,
 * deletes, approves and unapproves them, and turns a count's differences into stock bills. Every
 * write goes through DBHelper.ExecInTrans with a delegate. Values meant for out parameters are
 * gathered in locals that the delegate captures, then copied out after the call returns. Create,
 * Approve and UnApprove first check the fiscal period of the relevant date. Approve then runs the
 * header approval and GetStockBill in the same delegate, in that order. UnApprove works back
 * through the four bills whose numbers are stored on the header, and the color methods pass
 * quoted, comma-joined name lists to the data layer.
 */
namespace ZENROVIO.BLLIM
{
    #region 命名空间
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;

    using ZENROVIO.BLLCommon;
    using ZENROVIO.DALProfile;
    using ZENROVIO.DBWork;
    using ZENROVIO.Install;
    using CYSAREX.DWPUB.BLL;
    using CYSAREX.DWPUB.Contants;

    using ZENROVIO.IBLLBD;
    using ZENROVIO.IDALIM;
    using ZENROVIO.DALFactoryIM;
    using ZENROVIO.IBLLIM;


using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IDALSM;
using ZENROVIO.DALFactorySM;

    #endregion

    /// <summary>
    /// Business logic for stock-check headers. It keeps no per-document state between calls, so
    /// methods re-read the header row through StockCheckHeader_Get whenever they need its columns.
    /// </summary>
    public class BLLStockCheckHeader : BLLObjectBase
    {
        /// <summary>
        /// Detail-line service used by GetStockBill to add one line to the generated stock bill for
        /// each filtered count row. It is resolved in the constructor by a numeric lookup.
        /// </summary>
        public IBLLStockBillDetail mIBLLStockBillDetail;
        /// <summary>
        /// Data access for the stock-check header, its detail rows, color lists and warehouse and
        /// unit lookups. Nearly every method goes through it.
        /// </summary>
        public IDALStockCheckHeader mIDALStockCheckHeader;
        /// <summary>
        /// Stock-bill header data access. UnApprove uses it only to check whether each linked bill
        /// still exists before unapproving and deleting it.
        /// </summary>
        public IDALStockBillHeader mIDALStockBillHeader;
        /// <summary>
        /// Bill rule service. Its Bill_ApproveVerify and Bill_UnApproveVerify calls run before
        /// Approve and UnApprove make any change.
        /// </summary>
        public ZENROVIO.IBLLBD.IBLLBDBill mBDBill;
        /// <summary>
        /// Fiscal-period data access. ValidateStatus reports the state of a year and month, and
        /// state 2 stops Create and Approve, and stops UnApprove when a combined bill is linked.
        /// </summary>
        public IDALFDFiscalPeriod mIDALFDFiscalPeriod;
        /// <summary>
        /// Concrete stock-bill header logic, created with new rather than looked up. It inserts and
        /// approves the bill made by GetStockBill, and it unapproves and deletes the linked bills
        /// in UnApprove.
        /// </summary>
        private BLLStockBillHeader mBLLStockBillHeader;
        /// <summary>
        /// Invoice header data access, used here only to read the IMStockCheckNotCreateDetail
        /// setting in Create.
        /// </summary>
        public IDALSMInvoiceHeader mSMInvoiceHeader;
        /// <summary>
        /// Configuration service that supplies the TSGenStockBillSndQty threshold read at the start
        /// of GetStockBill.
        /// </summary>
        public IBLLSBConfig mBLLSBConfig;

        /// <summary>
        /// Sets up every dependency once. Data objects come from the IM and SM factories, and the
        /// service objects come from BLLHelper.RaiseGetBLLObjectEvent with numeric keys. A cast
        /// fails here if a lookup returns an object of another type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BLLStockCheckHeader()
            : base()
        {
            this.mBLLStockBillHeader = new BLLStockBillHeader();
            this.mIDALStockCheckHeader = (IDALStockCheckHeader)
                ZENROVIO.DALFactoryIM.DataOpeartion.CreateStockCheckHeader();
            this.mBDBill = (ZENROVIO.IBLLBD.IBLLBDBill)BLLHelper.RaiseGetBLLObjectEvent(1009900);
            this.mIBLLStockBillDetail = (IBLLStockBillDetail)
                BLLHelper.RaiseGetBLLObjectEvent(1014400);
            this.mIDALStockBillHeader = (IDALStockBillHeader)
                ZENROVIO.DALFactoryIM.DataOpeartion.CreateIMStockBillHeader();
            this.mIDALFDFiscalPeriod = (IDALFDFiscalPeriod)
                ZENROVIO.DALFactoryIM.DataOpeartion.CreateFDFiscalPeriod();
            this.mSMInvoiceHeader = (IDALSMInvoiceHeader)
                ZENROVIO.DALFactorySM.DataOpeartion.CreateSMInvoiceHeader();
            this.mBLLSBConfig = (IBLLSBConfig)BLLHelper.RaiseGetBLLObjectEvent(1009800);
        }

        /// <summary>
        /// Maps a numeric operation code to the name of the method in this class that performs it.
        /// The nested switch only splits the lookup into two groups, and any code not listed yields
        /// an empty string. For example, 42405 gives "Approve", 2000210 gives
        /// "IMStockCheckColorSetting_Update", and 42402 gives "".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string result;
            switch (iSPType)
            {
                case 1113502:
                    result = "IMStockCheckColor_Delete";
                    break;
                case 1113600:
                    result = "IMStockCheckColorConfig_Save";
                    break;
                default:
                    switch (iSPType)
                    {
                        case 42400:
                            result = "Delete";
                            break;
                        case 42401:
                            result = "GetStockBill";
                            break;
                        case 42403:
                            result = "Update";
                            break;
                        case 42404:
                            result = "Create";
                            break;
                        case 42405:
                            result = "Approve";
                            break;
                        case 42406:
                            result = "UnApprove";
                            break;
                        default:
                            // Code 2000210 is matched by this if in the inner default branch.
                            // Every other unmatched code ends here with an empty string.
                            if (iSPType != 2000210)
                            {
                                result = "";
                            }
                            else
                            {
                                result = "IMStockCheckColorSetting_Update";
                            }
                            break;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Creates a new stock-check header and, unless configuration says otherwise, fills its
        /// detail rows from stock as of EndDate, using the item code range, attribute ranges and
        /// flags. Defaults are applied before the fiscal check, so a missing EndDate is checked
        /// against the current month. The new number and name reach the out parameters only after
        /// the transaction delegate has run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Create(DALExecuteArgs args, out t_BigID StockCheckNo, out t_nDesc StockCheckName, 
            t_BigID WarehouseNCodeID, t_BigID DepartmentNCodeID, t_nDesc Description, 
            t_nUser Operator, t_BigID OperatorNCodeID, t_DTSmall EndDate, t_nDesc ItemNCode, 
            t_nDesc ItemNCodeTo, t_Bool IncludeNoOccurItems, t_Qty ItemAttrib1, t_Qty ItemAttrib1To, 
            t_Qty ItemAttrib2, t_Qty ItemAttrib2To, t_Qty ItemAttrib3, t_Qty ItemAttrib3To, 
            t_nDesc ItemAttrib4, t_nDesc ItemAttrib6, t_Bool IncludeForbidden, 
            t_BigID MeterialSeriesNCodeID, t_Status StockCheckType, t_Bool IMInstantStock,
            t_Bool IncluedeHiddenItem, t_Bool IncluedeNonStockItem)
        {
            // Out parameters must be assigned before the method returns and cannot be set inside a
            // lambda. So they start at default and are filled from captured locals at the end.
            StockCheckNo = default(t_BigID);
            StockCheckName = default(t_nDesc);
            IncludeForbidden.IsNullToZero();
            // Captured once, so the detail insert receives the same timestamp that was used as the
            // default end date.
            t_DTSmall currentDate = new t_DTSmall(new DateTime?(DateTime.Now));
            t_BigID newStockCheckNo = default(t_BigID);
            t_nDesc newStockCheckName = default(t_nDesc);
            // No end date means a count of stock as it is now: the instant-stock flag is forced to
            // 1 and the end date becomes the current time. A caller that gives an end date keeps
            // its own IMInstantStock value.
            if (!EndDate.Value.HasValue)
            {
                IMInstantStock.Value = new byte?((byte)1);
                EndDate.Value = currentDate.Value;
            }
            // Hidden items are included unless the caller says otherwise; an explicit 0 is kept.
            if (!IncluedeHiddenItem.Value.HasValue)
            {
                IncluedeHiddenItem.Value = new byte?((byte)1);
            }
            ItemAttrib4.IsNullToEmpty();
            ItemAttrib6.IsNullToEmpty();

            t_ID yearID = default(t_ID);
            t_Status periodID = default(t_Status);
            t_Bool isOpened = default(t_Bool);
            t_Status fiscalPeriodState = default(t_Status);
            t_Status ARFiscalPeriodState = default(t_Status);
            // The fiscal period is the calendar year and month of EndDate. For example, an end
            // date in November checks period 11 of that year.
            yearID.Value = new int?(EndDate.Value.Value.Year);
            periodID.Value = new byte?(Convert.ToByte(EndDate.Value.Value.Month));
            this.mIDALFDFiscalPeriod.ValidateStatus(args, default(t_BigID), yearID, periodID, out isOpened, 
                                                     out fiscalPeriodState, out ARFiscalPeriodState);
            // Period state 2 blocks creation. Any other state, including null, lets Create
            // continue.
            if (fiscalPeriodState.Value == 2)
            {
                throw new Exception("该会计期间已经结账，不能生成盘点表");
            }

            // The header insert and the detail insert share one delegate, so ExecInTrans runs them
            // together. Insert itself calls ExecInTrans again with the inner args.
            DBHelper.ExecInTransDelegate InCommand_Create = args2 =>
                {
                    this.Insert(args2, out newStockCheckNo, out newStockCheckName,
                                WarehouseNCodeID, DepartmentNCodeID, Description,
                                Operator, OperatorNCodeID, EndDate, StockCheckType);
                    t_nDesc notCreateDetail = default(t_nDesc);
                    // Only the exact string "0" creates detail rows. A null or any other value
                    // leaves the new count without details.
                    this.mSMInvoiceHeader.GetSBConfigValue(args, new t_nDesc("IMStockCheckNotCreateDetail"), out notCreateDetail);
                    if (notCreateDetail.Value == "0")
                    {
                        // A default t_nDesc sits in the argument slot between ItemAttrib4 and
                        // ItemAttrib6, so no value is passed for that slot.
                        this.mIDALStockCheckHeader.InsertDetail(args2, newStockCheckNo, WarehouseNCodeID,
                                                                IncludeNoOccurItems, EndDate, currentDate,
                                                                ItemNCode, ItemNCodeTo,
                                                                ItemAttrib1, ItemAttrib1To, ItemAttrib2, ItemAttrib2To,
                                                                ItemAttrib3, ItemAttrib3To,
                                                                ItemAttrib4, default(t_nDesc), ItemAttrib6,
                                                                IncludeForbidden, IMInstantStock, MeterialSeriesNCodeID,
                                                                IncluedeHiddenItem, IncluedeNonStockItem);
                    }
                };
            DBHelper.ExecInTrans(args, InCommand_Create);
            // Copied after ExecInTrans returns. If the delegate throws, the exception propagates
            // and these assignments are never reached.
            StockCheckName.Value = newStockCheckName.Value;
            StockCheckNo.Value = newStockCheckNo.Value;
        }

        /// <summary>
        /// Writes only the header row. The name and a numeric id come from GenStockCheckName for
        /// the chosen warehouse. The row is stored unapproved with status 0, the login name, the
        /// current time and today's date. The generated number comes back through StockCheckNo.
        /// Create calls this method inside its own transaction delegate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Insert(DALExecuteArgs args, out t_BigID StockCheckNo, out t_nDesc StockCheckName, 
            t_BigID WarehouseNCodeID, t_BigID DepartmentNCodeID, t_nDesc Description,
            t_nUser Operator, t_BigID OperatorNCodeID, t_DTSmall EndDate, t_Status StockCheckType)
        {
            var bllbd = (ZENROVIO.IBLLBD.IBLLBDBill)BLLHelper.RaiseGetBLLObjectEvent(1009900);
            t_BigID newStockCheckNo = default(t_BigID);
            t_nDesc StockCheckName2 = default(t_nDesc);
            StockCheckNo = default(t_BigID);
            StockCheckName = default(t_nDesc);
            t_ID id = default(t_ID);
            // Name generation runs before the insert delegate, so the name and id are fixed before
            // the row is written.
            this.mIDALStockCheckHeader.GenStockCheckName(args, ref StockCheckName2, ref id, WarehouseNCodeID);
            // newStockCheckNo is passed by ref and filled by the data layer. The lambda captures
            // it so the value is still visible after ExecInTrans returns.
            DBHelper.ExecInTransDelegate InCommand_Insert = args2 =>
                this.mIDALStockCheckHeader.Insert(args2, ref newStockCheckNo, StockCheckName2, id, 
                    WarehouseNCodeID, DepartmentNCodeID, Description, Operator, OperatorNCodeID, 
                    new t_Bool(new byte?((byte)0)), EndDate, new t_nUser((string)args.LoginName), 
                    new t_DTSmall(new DateTime?(DateTime.Now)), StockCheckType, new t_Status(new byte?((byte)0)), 
                    new t_DTSmall(new DateTime?(DateTime.Today)), StockCheckName2);
            DBHelper.ExecInTrans(args, InCommand_Insert);
            StockCheckName.Value = StockCheckName2.Value;
            StockCheckNo.Value = newStockCheckNo.Value;
        }

        /// <summary>
        /// Edits the header fields that can change after creation. A null description or operator
        /// is turned into an empty string first, the date slot is left default, and the fixed value
        /// 4 is passed as ItemVersion. Unlike the other writers, it calls the data layer directly
        /// with args rather than through ExecInTrans.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Update(DALExecuteArgs args, t_BigID StockCheckNo, t_nDesc StockCheckName, t_BigID DepartmentNCodeID, t_nDesc Description, t_nUser Operator, t_BigID OperatorNCodeID)
        {
            Description.IsNullToEmpty();
            Operator.IsNullToEmpty();
            t_ID ItemVersion = new t_ID(new int?(4));
            this.mIDALStockCheckHeader.Update(args, StockCheckNo, StockCheckName, DepartmentNCodeID, Description, Operator, OperatorNCodeID, default(t_DTSmall), ItemVersion, StockCheckName);
        }

        /// <summary>
        /// Approves a count and generates the stock bill chosen by GenType. If the header row is
        /// missing, nothing happens: the outputs stay default and IsCreateStockBill stays true.
        /// Otherwise the fiscal period of BillDate and the bill rules are checked before any write,
        /// then header approval and GetStockBill run in one delegate.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Approve(DALExecuteArgs args, t_BigID SessionID, t_BigID StockCheckNo, t_Status GenType, out t_BigID GenStockBillNo, out t_nDesc GenStockBillName, out t_Bool IsCreateStockBill)
        {
            GenStockBillNo = default(t_BigID);
            GenStockBillName = default(t_nDesc);
            // Starts as true. It becomes 0 only when GetStockBill finds no detail row that
            // qualifies for the requested bill.
            IsCreateStockBill = new t_Bool((object)true);
            // The header row supplies BillDate and the status columns. Only Rows[0] is read.
            DataTable dataTable = (DataTable)this.mIDALStockCheckHeader.StockCheckHeader_Get(args, StockCheckNo);
            try
            {
                if (dataTable.Rows.Count > 0)
                {
                    // BillDate, not EndDate, picks the fiscal period that is checked for approval.
                    t_DTSmall dateTime = new t_DTSmall(dataTable.Rows[0]["BillDate"]);
                    t_ID yearID = default(t_ID);
                    t_Status periodID = default(t_Status);
                    t_Bool isOpened = default(t_Bool);
                    t_Status fiscalPeriodState = default(t_Status);
                    t_Status ARFiscalPeriodState = default(t_Status);
                    yearID.Value = new int?(dateTime.Value.Value.Year);
                    periodID.Value = new byte?(Convert.ToByte(dateTime.Value.Value.Month));
                    this.mIDALFDFiscalPeriod.ValidateStatus(args, default(t_BigID), yearID, periodID, out isOpened, out fiscalPeriodState, out ARFiscalPeriodState);

                    if (fiscalPeriodState.Value == 2)
                    {
                        throw new Exception("该会计期间已经结账，无法执行审核操作！");
                    }

                    var subRow = dataTable.Rows[0];
                    t_BigID genStockBillNo = default(t_BigID);
                    t_nDesc genStockBillName = default(t_nDesc);
                    t_Bool isCreateStockBill = default(t_Bool);
                    t_Bool ASAccount = default(t_Bool);
                    t_Status approveStatus = default(t_Status);
                    t_Bool allComplete = default(t_Bool);
                    t_Bool isCPList = default(t_Bool);
                    t_nUser approvePerson = new t_nUser((string)args.LoginName);

                    // Each status column is copied only when it is not DBNull, so a null column
                    // reaches Bill_ApproveVerify as a default value.
                    if (subRow["BillVersionDone"] != DBNull.Value)
                    {
                        ASAccount.SetValueWithObject(subRow["BillVersionDone"]);
                    }
                    if (subRow["ApproveStatus"] != DBNull.Value)
                    {
                        approveStatus.SetValueWithObject(subRow["ApproveStatus"]);
                    }
                    if (subRow["IsCompleted"] != DBNull.Value)
                    {
                        allComplete.SetValueWithObject(subRow["IsCompleted"]);
                    }
                    if (subRow["IsCanceled"] != DBNull.Value)
                    {
                        isCPList.SetValueWithObject(subRow["IsCanceled"]);
                    }
                    t_ID log_Count = new t_ID(new int?(4));
                    // The rule check runs before the delegate. If it throws, neither the approval
                    // nor the bill generation below runs.
                    this.mBDBill.Bill_ApproveVerify(args, SessionID, approvePerson, log_Count, ASAccount, 
                        approveStatus, allComplete, isCPList, dateTime);

                    // The header is approved before GetStockBill runs, and both calls sit in the
                    // one delegate passed to ExecInTrans. The generated number, name and flag go
                    // into captured locals because the lambda cannot assign the out parameters.
                    DBHelper.ExecInTransDelegate InCommand = args2 =>
                        {
                            this.mIDALStockCheckHeader.IMStockCheckHeader_Approve(args2, StockCheckNo);
                            this.GetStockBill(args2, StockCheckNo, GenType, out genStockBillNo, out genStockBillName, out isCreateStockBill);
                        };
                    DBHelper.ExecInTrans(args, InCommand);
                    GenStockBillNo.Value = genStockBillNo.Value;
                    GenStockBillName.Value = genStockBillName.Value;
                    IsCreateStockBill.Value = isCreateStockBill.Value;
                }
            }
            finally
            {
                // The header table is disposed whether approval succeeds or throws.
                if (dataTable != null)
                {
                    dataTable.Dispose();
                }
            }
        }

        /// <summary>
        /// Reverses approval. It reads the four bill numbers linked to the header and checks the
        /// fiscal period and bill rules. Then, in one delegate, it unapproves the header,
        /// unapproves and deletes each linked bill that still exists, and finally calls
        /// UnApproveCheckHeader. A missing header row makes the call do nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UnApprove(DALExecuteArgs args, t_BigID SessionID, t_BigID StockCheckNo)
        {
            // Only the first returned header row is used. It gives BillDate, the four link columns
            // and the status columns.
            DataTable dataTable = (DataTable)this.mIDALStockCheckHeader.StockCheckHeader_Get(args, StockCheckNo);
            try
            {
                if (dataTable.Rows.Count > 0)
                {
                    DataRow o = dataTable.Rows[0];

                    t_BigID genStockBillNoIn = default(t_BigID);
                    t_BigID genStockBillNoOut = default(t_BigID);
                    t_BigID SndAdjustStockBillNo = default(t_BigID);
                    t_BigID genStockBillNoInOut = default(t_BigID);
                    t_DTSmall dateTime = new t_DTSmall(o["BillDate"]);

                    // A DBNull link leaves its number at default, and that number is still passed
                    // to GetStockBillHeader below. Only a returned row triggers unapprove and
                    // delete.
                    if (o["ToPlusStockBillNo"] != DBNull.Value)
                    {
                        genStockBillNoIn.Value = new long?(Convert.ToInt64(o["ToPlusStockBillNo"]));
                    }
                    if (o["ToMinusStockBillNo"] != DBNull.Value)
                    {
                        genStockBillNoOut.Value = new long?(Convert.ToInt64(o["ToMinusStockBillNo"]));
                    }
                    if (o["SndUOMAdjustStockBillNo"] != DBNull.Value)
                    {
                        SndAdjustStockBillNo.Value = new long?(Convert.ToInt64(o["SndUOMAdjustStockBillNo"]));
                    }
                    if (o["ToPlusMinusStockBillNo"] != DBNull.Value)
                    {
                        genStockBillNoInOut.Value = new long?(Convert.ToInt64(o["ToPlusMinusStockBillNo"]));
                    }

                    t_ID yearID = default(t_ID);
                    t_Status periodID = default(t_Status);
                    t_Bool isOpened = default(t_Bool);
                    t_Status fiscalPeriodState = default(t_Status);
                    t_Status ARFiscalPeriodState = default(t_Status);
                    yearID.Value = new int?(dateTime.Value.Value.Year);
                    periodID.Value = new byte?(Convert.ToByte(dateTime.Value.Value.Month));
                    this.mIDALFDFiscalPeriod.ValidateStatus(args, default(t_BigID), yearID, periodID, out isOpened, out fiscalPeriodState, out ARFiscalPeriodState);

                    // A closed period (state 2) blocks unapproval only when ToPlusMinusStockBillNo
                    // is set. With only the other links present, unapproval goes ahead even in a
                    // closed period.
                    if (fiscalPeriodState.Value == 2 && o["ToPlusMinusStockBillNo"] != DBNull.Value)
                    {
                        throw new Exception("该会计期间已经结账，无法执行反审核操作！");
                    }

                    t_Bool ASAccount = default(t_Bool);
                    t_Status approveStatus = default(t_Status);
                    t_Bool allComplete = default(t_Bool);
                    t_Bool isCPList = default(t_Bool);
                    t_nUser approvePerson = new t_nUser((string)args.LoginName);
                    if (o["BillVersionDone"] != DBNull.Value)
                    {
                        ASAccount.SetValueWithObject(o["BillVersionDone"]);
                    }
                    if (o["ApproveStatus"] != DBNull.Value)
                    {
                        approveStatus.SetValueWithObject(o["ApproveStatus"]);
                    }
                    if (o["IsCompleted"] != DBNull.Value)
                    {
                        allComplete.SetValueWithObject(o["IsCompleted"]);
                    }
                    if (o["IsCanceled"] != DBNull.Value)
                    {
                        isCPList.SetValueWithObject(o["IsCanceled"]);
                    }
                    t_ID log_Count = new t_ID(new int?(4));
                    // Unlike the approve check, this verify call also receives the stock-check
                    // number as text.
                    this.mBDBill.Bill_UnApproveVerify(args, SessionID, approvePerson, log_Count, ASAccount, approveStatus, allComplete, isCPList, dateTime, new t_Desc(StockCheckNo.Value.ToString()));

                    // Order inside the delegate matters: the header is unapproved first, then each
                    // linked bill is unapproved before it is deleted, and UnApproveCheckHeader
                    // runs last, after all four lookups.
                    DBHelper.ExecInTransDelegate InCommand = args2 =>
                        {
                            this.mIDALStockCheckHeader.IMStockCheckHeader_UnApprove(args2, StockCheckNo);

                            //入库单据
                            DataTable dt = (DataTable)this.mIDALStockBillHeader.GetStockBillHeader(args2, genStockBillNoIn);
                            try
                            {
                                // Each bill is looked up again with args2 inside the delegate, so
                                // only bills that still exist at this point are unapproved and
                                // deleted. The same pattern repeats for the other three links.
                                if (dt.Rows.Count > 0)
                                {
                                    this.mBLLStockBillHeader.IMStockBillHeader_UnApprove(args2, new t_BigID(new long?(0L)), genStockBillNoIn);
                                    this.mBLLStockBillHeader.IMStockBillHeader_Delete(args2, genStockBillNoIn);
                                }
                            }
                            finally
                            {
                                if (dt != null)
                                {
                                    ((IDisposable)dt).Dispose();
                                }
                            }

                            //出库单据
                            DataTable dt2 = (DataTable)this.mIDALStockBillHeader.GetStockBillHeader(args2, genStockBillNoOut);
                            try
                            {
                                if (dt2.Rows.Count > 0)
                                {
                                    this.mBLLStockBillHeader.IMStockBillHeader_UnApprove(args2, new t_BigID(new long?(0L)), genStockBillNoOut);
                                    this.mBLLStockBillHeader.IMStockBillHeader_Delete(args2, genStockBillNoOut);
                                }
                            }
                            finally
                            {
                                if (dt2 != null)
                                {
                                    ((IDisposable)dt2).Dispose();
                                }
                            }

                            //调整栋数单据
                            DataTable dt3 = (DataTable)this.mIDALStockBillHeader.GetStockBillHeader(args2, SndAdjustStockBillNo);
                            try
                            {
                                if (dt3.Rows.Count > 0)
                                {
                                    this.mBLLStockBillHeader.IMStockBillHeader_UnApprove(args2, new t_BigID(new long?(0L)), SndAdjustStockBillNo);
                                    this.mBLLStockBillHeader.IMStockBillHeader_Delete(args2, SndAdjustStockBillNo);
                                }
                            }
                            finally
                            {
                                if (dt3 != null)
                                {
                                    ((IDisposable)dt3).Dispose();
                                }
                            }

                            // The fourth link, ToPlusMinusStockBillNo, is handled the same way as
                            // the other three.
                            DataTable dt4 = (DataTable)this.mIDALStockBillHeader.GetStockBillHeader(args2, genStockBillNoInOut);
                            try
                            {
                                if (dt4.Rows.Count > 0)
                                {
                                    this.mBLLStockBillHeader.IMStockBillHeader_UnApprove(args2, new t_BigID(new long?(0L)), genStockBillNoInOut);
                                    this.mBLLStockBillHeader.IMStockBillHeader_Delete(args2, genStockBillNoInOut);
                                }
                            }
                            finally
                            {
                                if (dt4 != null)
                                {
                                    ((IDisposable)dt4).Dispose();
                                }
                            }
                            // Runs after every linked bill has been handled, and receives only the
                            // stock-check number.
                            this.mIDALStockCheckHeader.UnApproveCheckHeader(args2, StockCheckNo);
                        };
                    DBHelper.ExecInTrans(args, InCommand);
                }
            }
            finally
            {
                if (dataTable != null)
                {
                    dataTable.Dispose();
                }
            }
        }

        /// <summary>
        /// Builds one stock bill from a count's detail differences and approves it. GenType 1, 2
        /// and 3 pick rows for bill types 103, 123 and 104, and each may be generated only once per
        /// count. GenType 4 uses the combined filter and type 223; any other value gets type 223
        /// with no row filter. The method returns early with IsCreateStockBill at 0 when no row
        /// qualifies, and throws when the requested type already has a bill number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void GetStockBill(DALExecuteArgs args, t_BigID StockCheckNo, t_Status GenType, out t_BigID GenStockBillNo, out t_nDesc GenStockBillName, out t_Bool IsCreateStockBill)
        {
            t_nDesc warehouseName = default(t_nDesc);
            t_BigID warehouseNCodeID = default(t_BigID);
            t_BigID departmentNCodeID = default(t_BigID);
            t_DTSmall endDate = default(t_DTSmall);
            t_ID documentType = default(t_ID);
            GenStockBillNo = default(t_BigID);
            GenStockBillName = default(t_nDesc);
            // A fresh view is assigned so the variable is set on every path. It is replaced below
            // by the detail table's default view.
            DataView filteredDetails = new DataView();
            IsCreateStockBill = new t_Bool((object)true);
            t_nDesc stockCheckName = default(t_nDesc);
            t_Qty diffRateLimit;
            t_SmallID smallID;
            // The threshold, with null treated as zero, is squared inside the row filters. For a
            // limit of 0.5, the filter keeps locked-rate rows whose StockDiffComQty squared is at
            // least 0.25, meaning an absolute difference of 0.5 or more.
            this.mBLLSBConfig.GetDecimal(args, default(t_BigID), new t_Desc("TSGenStockBillSndQty"), out diffRateLimit, out smallID);
            diffRateLimit.IsNullToZero();

            DataTable dataTable = (DataTable)this.mIDALStockCheckHeader.StockCheckHeader_Get(args, StockCheckNo);
            try
            {
                if (dataTable.Rows.Count > 0)
                {
                    // Only the first header row is read. WarehouseNCodeID is converted without a
                    // DBNull test, so the header must have a warehouse.
                    DataRow dataRow = dataTable.Rows[0];
                    warehouseNCodeID.Value = new long?(Convert.ToInt64(dataRow["WarehouseNCodeID"]));
                    // The trimmed warehouse name is kept for the text tests further down that
                    // choose generateStatus.
                    warehouseName.Value = dataRow["WarehouseNCodeName"].ToString().TrimEnd(new char[0]);
                    if (dataRow["DepartmentNCodeID"] != DBNull.Value)
                    {
                        departmentNCodeID.Value = new long?(Convert.ToInt64(dataRow["DepartmentNCodeID"]));
                    }
                    if (dataRow["EndDate"] != DBNull.Value)
                    {
                        endDate.Value = new DateTime?(Convert.ToDateTime(dataRow["EndDate"]));
                    }
                    // Missing links count as 0, so only a positive stored number blocks a new
                    // bill.
                    long toPlusStockBillNo = dataRow["ToPlusStockBillNo"] == DBNull.Value ? 0L : Convert.ToInt64(dataRow["ToPlusStockBillNo"]);
                    long toMinusStockBillNo = dataRow["ToMinusStockBillNo"] == DBNull.Value ? 0L : Convert.ToInt64(dataRow["ToMinusStockBillNo"]);
                    long sndUOMAdjustStockBillNo = dataRow["SndUOMAdjustStockBillNo"] == DBNull.Value ? 0L : Convert.ToInt64(dataRow["SndUOMAdjustStockBillNo"]);

                    // Each of GenType 1, 2 and 3 may produce a bill only once. The exception
                    // message ends with the existing bill number so the user knows which bill to
                    // delete. GenType 4 has no such check.
                    if ((GenType.Value == 1 && toPlusStockBillNo > 0L) ||
                        (GenType.Value == 2 && toMinusStockBillNo > 0L) ||
                        (GenType.Value == 3 && sndUOMAdjustStockBillNo > 0L))
                    {
                        if (GenType.Value == 1)
                        {
                            GenStockBillNo.Value = new long?(toPlusStockBillNo);
                        }
                        else if (GenType.Value == 2)
                        {
                            GenStockBillNo.Value = new long?(toMinusStockBillNo);
                        }
                        else if (GenType.Value == 3)
                        {
                            GenStockBillNo.Value = new long?(sndUOMAdjustStockBillNo);
                        }
                        throw new Exception("盘点单据输出不成功:仓库盘点单据已生成过,如果要重新生成盘点单据,请将以下单据删除: " + GenStockBillNo.Value);
                    }
                    // The count's name is carried onto the generated bill header.
                    stockCheckName.SetValueWithObject(dataRow["StockCheckName"]);
                }
            }
            finally
            {
                if (dataTable != null)
                {
                    ((IDisposable)dataTable).Dispose();
                }
            }

            // filteredDetails is the table's default view and is filtered later inside the save
            // delegate. dataView is a separate view, used only for the up-front test of whether
            // any row qualifies.
            DataTable detailTable = (DataTable)this.mIDALStockCheckHeader.StockCheckDetail_GetByHeader(args, StockCheckNo);
            try
            {
                filteredDetails = detailTable.DefaultView;
                DataView dataView = new DataView(detailTable);
                // Combined filter: unlocked rows need a nonzero StockDiffQty. Locked-rate rows
                // need a nonzero SndStockDiffQty, or, when that is zero, a StockDiffComQty whose
                // square reaches the squared threshold. With a threshold of 0, every locked row
                // with zero SndStockDiffQty and a non-null StockDiffComQty passes.
                dataView.RowFilter = "( IsLockRate=0 and StockDiffQty <> 0) or (IsLockRate=1 and (SndStockDiffQty <> 0 or (SndStockDiffQty = 0 and (StockDiffComQty * StockDiffComQty) >= "
                    + (diffRateLimit.Value * diffRateLimit.Value) + " )) )";
                // If no row passes the combined filter, types 1 to 4 get no bill: the flag goes to
                // 0 and the method returns before anything is written.
                if (dataView.Count == 0)
                {
                    if (GenType.Value == 1 || GenType.Value == 2 || GenType.Value == 3 || GenType.Value == 4)
                    {
                        IsCreateStockBill.Value = new byte?((byte)0);
                        return;
                    }
                }
                else if (GenType.Value == 1)
                {
                    // Type 1 keeps rows with StockDiffQty above zero whatever SndStockDiffQty is,
                    // plus rows where StockDiffQty is zero and SndStockDiffQty is above zero (a
                    // null SndStockDiffQty is read as 0).
                    dataView.RowFilter = "\r\n( (\tStockDiffQty > 0\t \t\tand\r\n\t\t\t\tisnull( SndStockDiffQty, 0 ) = 0 )\tor\r\n\t\t\t  (\tStockDiffQty > 0\t \t\tand\r\n\t\t\t\tisnull( SndStockDiffQty, 0 ) <> 0 ) or\r\n              ( StockDiffQty = 0 and isnull( SndStockDiffQty, 0 ) > 0 )\r\n)";
                    if (dataView.Count == 0)
                    {
                        IsCreateStockBill.Value = new byte?((byte)0);
                        return;
                    }
                }
                else if (GenType.Value == 2)
                {
                    // Type 2 mirrors type 1, with below-zero tests in place of above-zero ones.
                    dataView.RowFilter = "\r\n( (\tStockDiffQty < 0\t \t\tand\r\n\t\t\t\tisnull( SndStockDiffQty, 0 ) = 0 )\tor\r\n\t\t\t  (\tStockDiffQty < 0\t \t\tand\r\n\t\t\t\tisnull( SndStockDiffQty, 0 ) <> 0 ) or\r\n              ( StockDiffQty = 0 and isnull( SndStockDiffQty, 0 ) < 0 )\r\n)";
                    if (dataView.Count == 0)
                    {
                        IsCreateStockBill.Value = new byte?((byte)0);
                        return;
                    }
                }
                else if (GenType.Value == 3)
                {
                    // Type 3 keeps only rows whose StockDiffQty is zero but whose SndStockDiffQty
                    // is not.
                    dataView.RowFilter = "(\tStockDiffQty = 0\t \tand\r\n\t\t\t\t\tSndStockDiffQty <> 0\t)";
                    if (dataView.Count == 0)
                    {
                        IsCreateStockBill.Value = new byte?((byte)0);
                        return;
                    }
                }
            }
            finally
            {
                if (detailTable != null)
                {
                    ((IDisposable)detailTable).Dispose();
                }
            }

            // Bill document type by GenType: 1 gives 103, 2 gives 123, 3 gives 104, and 4 or any
            // other value gives 223.
            switch (GenType.Value.GetValueOrDefault())
            {
                case 1:
                    documentType.Value = new int?(103);
                    break;
                case 2:
                    documentType.Value = new int?(123);
                    break;
                case 3:
                    documentType.Value = new int?(104);
                    break;
                case 4:
                default:
                    documentType.Value = new int?(223);
                    break;
            }

            t_Status generateStatus = default(t_Status);
            // generateStatus comes from the first of three fixed substrings found in the warehouse
            // name, tested in the order 1, 2, 3. A name containing none of them leaves it null.
            if (warehouseName.Value.Contains("型材"))
            {
                generateStatus.Value = new byte?((byte)1);
            }
            else if (warehouseName.Value.Contains("玻璃"))
            {
                generateStatus.Value = new byte?((byte)2);
            }
            else if (warehouseName.Value.Contains("配件"))
            {
                generateStatus.Value = new byte?((byte)3);
            }

            t_nDesc stockBillName = default(t_nDesc);
            t_BigID locationNCodeID = default(t_BigID);
            // The warehouse's default location is used for detail rows that have no location of
            // their own. If the warehouse row or that column is missing, it stays null.
            DataTable warehouseTable = (DataTable)this.mIDALStockCheckHeader.IMWarehouse_Get(args, warehouseNCodeID);
            try
            {
                if (warehouseTable.Rows.Count > 0)
                {
                    if (warehouseTable.Rows[0]["DefaultLocationNCodeID"] != DBNull.Value)
                    {
                        locationNCodeID.Value = new long?(Convert.ToInt64(warehouseTable.Rows[0]["DefaultLocationNCodeID"]));
                    }
                }
            }
            finally
            {
                if (warehouseTable != null)
                {
                    ((IDisposable)warehouseTable).Dispose();
                }
            }

            t_BigID stockBillNo = default(t_BigID);
            // Everything written for the bill runs in this one delegate. It inserts the header
            // with endDate and generateStatus, then the filtered lines, then approves the header.
            DBHelper.ExecInTransDelegate InCommand_Save = args2 =>
            {
                // stockBillNo is filled here and then used by every detail insert and link update
                // in the loop.
                this.mBLLStockBillHeader.IMStockBillHeader_Insert(args2, out stockBillNo, out stockBillName, warehouseNCodeID, documentType,
                    new t_Status(new byte?((byte)0)), departmentNCodeID, default(t_BigID), default(t_BigID), stockCheckName, default(t_BigID),
                    new t_nUser(""), default(t_BigID), new t_nUser(""), default(t_BigID), new t_nUser(""), default(t_BigID), endDate,
                    default(t_Status), default(t_Status), new t_nDesc(""), default(t_BigID), default(t_nDesc), default(t_nDesc),
                    generateStatus, default(t_nDesc), default(t_BigID), default(t_Qty), default(t_Status));

                // The same filters as the check above are applied again to filteredDetails; the
                // type 3 filter here just lacks the outer parentheses. No filter is set for a
                // GenType outside 1 to 4, so all detail rows are used.
                if (GenType.Value == 1)
                {
                    filteredDetails.RowFilter = "\r\n( (\tStockDiffQty > 0\t \t\tand\r\n\t\t\t\tisnull( SndStockDiffQty, 0 ) = 0 )\tor\r\n\t\t\t  (\tStockDiffQty > 0\t \t\tand\r\n\t\t\t\tisnull( SndStockDiffQty, 0 ) <> 0 ) or\r\n              ( StockDiffQty = 0 and isnull( SndStockDiffQty, 0 ) > 0 )\r\n)";
                }
                else if (GenType.Value == 2)
                {
                    filteredDetails.RowFilter = "\r\n( (\tStockDiffQty < 0\t \t\tand\r\n\t\t\t\tisnull( SndStockDiffQty, 0 ) = 0 )\tor\r\n\t\t\t  (\tStockDiffQty < 0\t \t\tand\r\n\t\t\t\tisnull( SndStockDiffQty, 0 ) <> 0 ) or\r\n              ( StockDiffQty = 0 and isnull( SndStockDiffQty, 0 ) < 0 )\r\n)";
                }
                else if (GenType.Value == 3)
                {
                    filteredDetails.RowFilter = "\r\nStockDiffQty = 0\t \tand\r\n\t\t\t\tSndStockDiffQty <> 0\r\n";
                }
                else if (GenType.Value == 4)
                {
                    filteredDetails.RowFilter = "\r\n( IsLockRate=0 and StockDiffQty <> 0) or (IsLockRate=1 and (SndStockDiffQty <> 0 or (SndStockDiffQty = 0 and (StockDiffComQty * StockDiffComQty) >= "
                        + (diffRateLimit.Value * diffRateLimit.Value) + " )) )\r\n";
                }

                foreach (DataRowView rowView in filteredDetails)
                {
                    // Only a row without its own location falls back to the warehouse default
                    // location; a row that has a location keeps its own.
                    t_BigID locationID = default(t_BigID);
                    if (rowView["LocationNCodeID"] == DBNull.Value)
                    {
                        locationID.Value = locationNCodeID.Value;
                    }
                    else
                    {
                        locationID.SetValueWithObject(rowView["LocationNCodeID"]);
                    }
                    t_BigID itemNCodeID = default(t_BigID);
                    t_Qty itemAttrib1 = default(t_Qty);
                    t_Qty itemAttrib2 = default(t_Qty);
                    t_Qty itemAttrib3 = default(t_Qty);
                    t_nDesc itemAttrib4 = default(t_nDesc);
                    t_nDesc itemAttrib5 = default(t_nDesc);
                    t_nDesc itemAttrib6 = default(t_nDesc);
                    t_ID uomID = default(t_ID);
                    t_ID sndUOMID = default(t_ID);
                    t_Qty stockBookQty = default(t_Qty);
                    t_Qty stockCheckQty = default(t_Qty);
                    t_Qty sndStockBookQty = default(t_Qty);
                    t_Qty sndStockCheckQty = default(t_Qty);
                    t_Qty sndStockDiffQty = default(t_Qty);
                    t_Bool isLockRate = default(t_Bool);
                    t_Price stockCheckPrice = default(t_Price);
                    t_Qty stockDiffComQty = default(t_Qty);
                    t_Amount stockDiffAmount = default(t_Amount);
                    itemNCodeID.SetValueWithObject(rowView["ItemNCodeID"]);
                    itemAttrib1.SetValueWithObject(rowView["ItemAttrib1"]);
                    itemAttrib2.SetValueWithObject(rowView["ItemAttrib2"]);
                    itemAttrib3.SetValueWithObject(rowView["ItemAttrib3"]);
                    itemAttrib4.SetValueWithObject(rowView["ItemAttrib4"]);
                    itemAttrib5.SetValueWithObject(rowView["ItemAttrib5"]);
                    itemAttrib6.SetValueWithObject(rowView["ItemAttrib6"]);
                    uomID.SetValueWithObject(rowView["UOMID"]);
                    // A null secondary unit becomes 0, which sends types 1 to 3 into the
                    // no-secondary-unit branch below.
                    sndUOMID.SetValueWithObject(rowView["SndUOMID"] == DBNull.Value ? (object)0 : rowView["SndUOMID"]);
                    stockBookQty.SetValueWithObject(rowView["StockBookQty"]);
                    stockCheckQty.SetValueWithObject(rowView["StockCheckQty"]);
                    sndStockBookQty.SetValueWithObject(rowView["SndStockBookQty"]);
                    sndStockCheckQty.SetValueWithObject(rowView["SndStockCheckQty"]);
                    sndStockDiffQty.SetValueWithObject(rowView["SndStockDiffQty"]);
                    isLockRate.SetValueWithObject(rowView["IsLockRate"]);
                    stockDiffComQty.SetValueWithObject(rowView["StockDiffComQty"]);
                    stockCheckPrice.SetValueWithObject(rowView["StockCheckPrice"]);
                    stockDiffAmount.SetValueWithObject(rowView["StockDiffAmount"]);

                    // diffQty is the absolute primary difference, so the direction comes from the
                    // bill type rather than the sign of the quantity. A count of 8 against a book
                    // quantity of 10 gives 2.
                    t_Qty diffQty = new t_Qty(new decimal?(Math.Abs((stockCheckQty.Value - stockBookQty.Value).Value)));
                    t_Qty sndDiffQty = default(t_Qty);
                    t_Float convertRate = default(t_Float);
                    // A null StockDiffQty counts as 0.
                    object stockDiffValue = rowView["StockDiffQty"] == DBNull.Value ? (object)0 : rowView["StockDiffQty"];
                    // A row with a primary difference is tagged with GenType. A row that differs
                    // only in the secondary unit is tagged 3.
                    t_Status detailStatus = Convert.ToDecimal(stockDiffValue) != 0m ? GenType : new t_Status(new byte?((byte)3));
                    t_Price unitPrice = default(t_Price);
                    t_Price checkPrice = default(t_Price);
                    t_Amount diffAmount = default(t_Amount);

                    if (GenType.Value == 4)
                    {
                        detailStatus.Value = new byte?((byte)4);
                        t_Status convertRateDirect = default(t_Status);
                        DataTable uomTable = (DataTable)this.mIDALStockCheckHeader.MMUOM_Get(args2, sndUOMID);
                        try
                        {
                            if (uomTable.Rows.Count > 0)
                            {
                                convertRateDirect.Value = new byte?(Convert.ToByte(uomTable.Rows[0]["ConvertRateDirect"]));
                            }
                        }
                        finally
                        {
                            if (uomTable != null)
                            {
                                ((IDisposable)uomTable).Dispose();
                            }
                        }
                        if (convertRateDirect.Value == 0 && diffQty.Value != 0m)
                        {
                            convertRate.Value = sndDiffQty.Value / diffQty.Value;
                        }
                        else if (sndDiffQty.Value != 0m)
                        {
                            convertRate.Value = diffQty.Value / sndDiffQty.Value;
                        }
                        diffQty.Value = stockDiffComQty.Value;
                        sndDiffQty.Value = sndStockDiffQty.Value;
                        unitPrice.Value = stockCheckPrice.Value;
                        checkPrice.Value = stockCheckPrice.Value;
                        diffAmount.Value = stockDiffAmount.Value;
                    }
                    else
                    {
                        // Only a positive SndUOMID brings the secondary unit into the calculation.
                        // Otherwise the secondary quantity is passed as null.
                        if (sndUOMID.Value > 0)
                        {
                            t_Status convertRateDirect = default(t_Status);
                            DataTable uomTable = (DataTable)this.mIDALStockCheckHeader.MMUOM_Get(args2, sndUOMID);
                            try
                            {
                                if (uomTable.Rows.Count > 0)
                                {
                                    convertRateDirect.Value = new byte?(Convert.ToByte(uomTable.Rows[0]["ConvertRateDirect"]));
                                }
                            }
                            finally
                            {
                                if (uomTable != null)
                                {
                                    ((IDisposable)uomTable).Dispose();
                                }
                            }
                            // ConvertRateDirect 0 gives rate = secondary / primary; any other
                            // value gives primary / secondary. Each division is skipped when its
                            // divisor is zero, which leaves the rate null. Example for type 1:
                            // book 10 and count 12 give diffQty 2; secondary book 5 and count 6
                            // give 1; direction 0 then gives 0.5 and direction 1 gives 2.
                            switch (GenType.Value)
                            {
                                case 1:
                                    sndDiffQty.Value = sndStockCheckQty.Value - sndStockBookQty.Value;
                                    if (convertRateDirect.Value == 0 && diffQty.Value != 0m)
                                    {
                                        convertRate.Value = sndDiffQty.Value / diffQty.Value;
                                    }
                                    else if (sndDiffQty.Value != 0m)
                                    {
                                        convertRate.Value = diffQty.Value / sndDiffQty.Value;
                                    }
                                    break;
                                case 2:
                                    // For type 2, a negative secondary difference is made positive
                                    // (secondary book 6 and count 5 give 1). A zero or positive
                                    // difference is kept as it is.
                                    if (sndStockCheckQty.Value - sndStockBookQty.Value < 0m)
                                    {
                                        sndDiffQty.Value = new decimal?(Math.Abs((sndStockCheckQty.Value - sndStockBookQty.Value).Value));
                                    }
                                    else
                                    {
                                        sndDiffQty.Value = sndStockCheckQty.Value - sndStockBookQty.Value;
                                    }
                                    if (convertRateDirect.Value == 0 && diffQty.Value != 0m)
                                    {
                                        convertRate.Value = sndDiffQty.Value / diffQty.Value;
                                    }
                                    else if (sndDiffQty.Value != 0m)
                                    {
                                        convertRate.Value = diffQty.Value / sndDiffQty.Value;
                                    }
                                    break;
                                // Type 3 keeps the signed secondary difference and computes no
                                // rate.
                                case 3:
                                    sndDiffQty.Value = sndStockCheckQty.Value - sndStockBookQty.Value;
                                    break;
                            }
                        }
                        else
                        {
                            sndDiffQty.Value = null;
                        }
                        // The price comes from the item price lookup by item and two attributes.
                        // The amount is that price times the absolute quantity, so 2 × 3.5 gives
                        // 7.0.
                        this.mIDALStockCheckHeader.GetMeterialPrice(args2, itemNCodeID, itemAttrib1, itemAttrib4, ref unitPrice);
                        checkPrice.Value = unitPrice.Value;
                        diffAmount.Value = unitPrice.Value * diffQty.Value;
                    }

                    t_BigID stockBillDetailNo;
                    // locationID is passed by ref, so the detail insert may change it. diffQty and
                    // uomID each appear in two argument positions.
                    this.mIBLLStockBillDetail.IMStockBillDetail_Insert(args2, out stockBillDetailNo, stockBillNo, ref locationID, itemNCodeID,
                        itemAttrib1, itemAttrib2, itemAttrib3, itemAttrib4, itemAttrib5, itemAttrib6, uomID, diffQty, sndUOMID, convertRate,
                        sndDiffQty, new t_Status(new byte?((byte)0)), default(t_Price), ref unitPrice, ref checkPrice, default(t_Price),
                        ref diffAmount, new t_nDesc(""), default(t_BigID), default(t_BigID), new t_nDesc(""), isLockRate, uomID, diffQty,
                        detailStatus, new t_Price(new decimal?(0m)), default(t_ID), default(t_Qty), new t_Amount(new decimal?(0m)),
                        default(t_Qty), default(t_Qty), default(t_nDesc), default(t_Qty), default(t_Price), default(t_Amount),
                        default(t_BigID), default(t_BigID), default(t_BigID), default(t_BigID), default(t_BigID), default(t_BigID));
                    // The header is given the new bill number and GenType after every inserted
                    // line. This call therefore runs once per line, and not at all when no row
                    // passes the filter.
                    this.mIDALStockCheckHeader.UpdateGenStockBillNo(args2, StockCheckNo, stockBillNo, GenType);
                }
                // Approval follows the last line insert, and it runs even when the loop added no
                // line.
                this.mBLLStockBillHeader.IMStockBillHeader_Approve(args2, new t_BigID(new long?(0L)), stockBillNo);
            };
            // The bill number and name are copied out after ExecInTrans returns. IsCreateStockBill
            // stays true on this path.
            DBHelper.ExecInTrans(args, InCommand_Save);
            GenStockBillNo.Value = stockBillNo.Value;
            GenStockBillName.Value = stockBillName.Value;
        }


        /// <summary>
        /// Deletes a count through the data layer inside ExecInTrans, but only when
        /// StockCheckHeader_Get finds its header row. An unknown number is ignored without an
        /// error.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Delete(DALExecuteArgs args, t_BigID StockCheckNo)
        {
            DataTable dataTable = (DataTable)this.mIDALStockCheckHeader.StockCheckHeader_Get(args, StockCheckNo);
            try
            {
                if (dataTable.Rows.Count > 0)
                {
                    DBHelper.ExecInTransDelegate InCommand = args2 => this.mIDALStockCheckHeader.Delete(args2, StockCheckNo);
                    DBHelper.ExecInTrans(args, InCommand);
                }
            }
            finally
            {
                if (dataTable != null)
                {
                    ((IDisposable)dataTable).Dispose();
                }
            }
        }

        /// <summary>
        /// Stores the color names given as a comma-separated string for a count. Blank or
        /// whitespace-only input does nothing. Otherwise each non-empty name is inserted, and every
        /// name is quoted with single quotes doubled and joined into a list. That list is passed to
        /// IMStockCheckColorConfig_Delete after the inserts, in the same delegate. For example,
        /// "Red,Light'Blue" inserts both names and passes 'Red','Light''Blue'.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void IMStockCheckColorConfig_Save(DALExecuteArgs args, t_BigDesc sbNCodeItem, t_BigID StockCheckNo)
        {
            sbNCodeItem.IsNullToEmpty();

            // TrimEnd with an empty array removes trailing white space, so whitespace-only input
            // trims to empty and is skipped.
            if ((((string)sbNCodeItem.Value.ToString().TrimEnd(new char[0])) != ""))
            {
                DBHelper.ExecInTransDelegate InCommand_IMStockCheckColorConfig_Save = delegate (DALExecuteArgs args2)
                {
                    StringBuilder strColor = new StringBuilder();
                    // Empty entries, as in "A,,B", still add '' to the quoted list but are not
                    // inserted.
                    if (sbNCodeItem.Value.Contains(","))
                    {
                        string[] dataColor = sbNCodeItem.Value.Split(new char[] { ',' });
                        for (int i = 0; (i < dataColor.Length); i = (i + 1))
                        {
                            string colorNameItem = dataColor[i];
                            strColor.Append(string.Format("'{0}',", colorNameItem.Replace("'", "''")));
                            if (colorNameItem != "")
                            {
                                this.mIDALStockCheckHeader.IMStockCheckColorConfig_Insert(args2, new t_BigDesc(colorNameItem), StockCheckNo);
                            }
                        }
                    }
                    else
                    {
                        strColor.Append(string.Format("'{0}',", sbNCodeItem.ToString().Replace("'", "''")));
                        this.mIDALStockCheckHeader.IMStockCheckColorConfig_Insert(args2, new t_BigDesc(sbNCodeItem.Value), StockCheckNo);
                    }
                    // The trailing comma left by the loop is trimmed before the list is passed on.
                    this.mIDALStockCheckHeader.IMStockCheckColorConfig_Delete(args2, StockCheckNo, new t_nDesc(strColor.ToString().TrimEnd(new char[] { ',' })));
                };
                DBHelper.ExecInTrans(args, InCommand_IMStockCheckColorConfig_Save);
            }
        }

        /// <summary>
        /// Removes the count's color data through IMStockCheckColor_Delete inside a transaction,
        /// but only when the header exists. Otherwise it returns without writing anything.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void IMStockCheckColor_Delete(DALExecuteArgs args, t_BigID StockCheckNo)
        {

            DataTable dataTable = (DataTable)this.mIDALStockCheckHeader.StockCheckHeader_Get(args, StockCheckNo);
            try
            {
                if (dataTable.Rows.Count > 0)
                {
                    DBHelper.ExecInTransDelegate InCommand = args2 => this.mIDALStockCheckHeader.IMStockCheckColor_Delete(args2, StockCheckNo);
                    DBHelper.ExecInTrans(args, InCommand);
                }
            }
            finally
            {
                if (dataTable != null)
                {
                    ((IDisposable)dataTable).Dispose();
                }
            }
        }

        /// <summary>
        /// Changes a count's color selection. Names in ColorNameDel are quoted, comma-joined and
        /// passed to IMStockCheckColorSetting_Delete first. Names in ColorNameAdd are then inserted
        /// into the color config, and their detail rows are added through
        /// IMStockCheckColorInsertDetail for the given warehouse, end date and flags. Both steps
        /// share one delegate, and each is skipped when its input is null or white space.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public void IMStockCheckColorSetting_Update(DALExecuteArgs args, t_BigID StockCheckNo, 
            t_BigID WarehouseNCodeID, t_Bool IncludeNoOccurItems, t_DTSmall EndDate, 
            t_Bool IncludeForbidden, t_Bool ReadCurrent, t_BigID MeterialSeriesNCodeID, 
            t_BigDesc ColorNameAdd, t_BigDesc ColorNameDel)
        {
            // The current time is taken once and passed to the detail insert together with
            // EndDate.
            t_DTSmall currentDate = new t_DTSmall(new DateTime?(DateTime.Now));
            // A series id of 0 is replaced by default, so no series value is passed.
            // Convert.ToInt32 of a null boxed value is 0, so a null id ends up here too.
            if (Convert.ToInt32((object)MeterialSeriesNCodeID.Value) == 0)
            {
                MeterialSeriesNCodeID = default(t_BigID);
            }

            DBHelper.ExecInTransDelegate InCommand = args2 =>
            {
                // Deletion runs before addition inside the delegate. Empty entries in the delete
                // list still become '' in the quoted list.
                if (!string.IsNullOrWhiteSpace(ColorNameDel.Value))
                {
                    string[] dataColor = ColorNameDel.Value.Split(new char[] { ',' });
                    StringBuilder strColor = new StringBuilder();
                    for (int i = 0; (i < dataColor.Length); i = (i + 1))
                    {
                        strColor.Append(string.Format("'{0}',", dataColor[i].Replace("'", "''")));
                    }
                    this.mIDALStockCheckHeader.IMStockCheckColorSetting_Delete(args2, StockCheckNo, new t_nDesc(strColor.ToString().TrimEnd(new char[] { ',' })));
                }
                if (!string.IsNullOrWhiteSpace(ColorNameAdd.Value))
                {
                    StringBuilder strColor = new StringBuilder();
                    // A single name with no comma is inserted as given, while names split from a
                    // list are inserted only when non-empty.
                    if (ColorNameAdd.Value.Contains(","))
                    {
                        foreach (string colorNameItem in ColorNameAdd.Value.Split(new char[] { ',' }))
                        {
                            strColor.Append(string.Format("'{0}',", colorNameItem.Replace("'", "''")));
                            if (colorNameItem != "")
                            {
                                this.mIDALStockCheckHeader.IMStockCheckColorConfig_Insert(args2, new t_BigDesc(colorNameItem), StockCheckNo);
                            }
                        }
                    }
                    else
                    {
                        this.mIDALStockCheckHeader.IMStockCheckColorConfig_Insert(args2, ColorNameAdd, StockCheckNo);
                        strColor.Append(string.Format("'{0}',", ColorNameAdd.Value.Replace("'", "''")));
                    }
                    // Item code and attribute filters are passed as defaults. The detail insert is
                    // driven by the warehouse, the dates, the flags, the series and the quoted
                    // list of added names, such as 'Red','Blue'.
                    this.mIDALStockCheckHeader.IMStockCheckColorInsertDetail(args2, StockCheckNo, WarehouseNCodeID, IncludeNoOccurItems,
                        EndDate, currentDate, default(t_nDesc), default(t_nDesc), default(t_Qty), default(t_Qty), default(t_Qty),
                        default(t_Qty), default(t_Qty), default(t_Qty), default(t_nDesc), default(t_nDesc), default(t_nDesc),
                        IncludeForbidden, ReadCurrent, MeterialSeriesNCodeID,
                        new t_BigDesc(strColor.ToString().TrimEnd(new char[] { ',' })));
                }
            };
            DBHelper.ExecInTrans(args, InCommand);
        }
    }
}
