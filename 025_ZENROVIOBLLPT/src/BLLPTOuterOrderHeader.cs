/*
 * Implements the business operations for outer orders: create, edit and delete, submit and
 * unsubmit, approve and unapprove, confirming outgoing raw material and incoming colour split,
 * complete and uncomplete, and building a whole order from prepared detail tables. The constructor
 * obtains five data-access objects, and every operation works through them. Most state changes
 * follow one pattern: read the header row, copy its status columns into typed values, pass them to
 * a verify call on the shared bill object, and only then change the header. Steps that write more
 * than one thing run inside one DBHelper.ExecInTrans call. OnGetSPTypeMethod maps numeric
 * operation codes to the names of these public methods.
 */
using System;
using System.Linq;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALPT;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.IDALBD;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLPT
{
    /// <summary>
    /// 委外订单管理 
    /// </summary>
    public class BLLPTOuterOrderHeader : BLLObjectBase
    {
        /// <summary>
        /// Header data access, used both to read header rows and for every header state change in
        /// this class.
        /// </summary>
        public IDALPTOuterOrderHeader mPTOuterOrderHeader;
        /// <summary>
        /// Data access for the outgoing raw-material detail rows of an order, read by the confirm
        /// checks and written by the two create methods.
        /// </summary>
        public IDALPTOuterOrdeOutStockDetail mPTOuterOrdeOutStockDetail;
        /// <summary>
        /// Data access for the incoming detail rows, each looked up by its outgoing detail row
        /// during colour-split confirmation and inserted by the glue create method.
        /// </summary>
        public IDALPTOuterOrdeInStockDetail mPTOuterOrdeInStockDetail;
        /// <summary>
        /// Data access for the colour configuration rows of an order, checked before colour-split
        /// confirmation and filled by CreateFromOptimize.
        /// </summary>
        public IDALPTOuterOrderColorConfig mPTOuterOrderColorConfig;
        /// <summary>
        /// Shared bill object whose verify calls receive the header's status fields before each
        /// state change, and whose RefCancelDel runs when an order is deleted.
        /// </summary>
        public IDALBDBill mBDBill;

        /// <summary>
        /// Builds all five data-access objects, four from the PT factory and the bill object from
        /// the BD factory; every method below uses these fields without null checks.
        /// </summary>
        public BLLPTOuterOrderHeader()
            : base()
        {
            mPTOuterOrderHeader = (IDALPTOuterOrderHeader)DataOpeartion.CreatePTOuterOrderHeader();
            mBDBill = (IDALBDBill)ZENROVIO.DALFactoryBD.DataOpeartion.CreateBDBill();
            mPTOuterOrdeOutStockDetail = (IDALPTOuterOrdeOutStockDetail)DataOpeartion.CreatePTOuterOrdeOutStockDetail();
            mPTOuterOrdeInStockDetail = (IDALPTOuterOrdeInStockDetail)DataOpeartion.CreatePTOuterOrdeInStockDetail();
            mPTOuterOrderColorConfig = (IDALPTOuterOrderColorConfig)DataOpeartion.CreatePTOuterOrderColorConfig();
        }
        #region basic operation

        /// <summary>
        /// Returns the public method name for an operation code, for example 2003105 gives
        /// "BLLPTOuterOrderHeader_ConfirmOutStock"; any code not listed gives an empty string. Each
        /// string must match a method name in this class exactly, so renaming a method means
        /// changing its string here too.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            switch (iSPType)
            {
                case 2003100:
                    return "BLLPTOuterOrderHeader_Insert";
                case 2003101:
                    return "BLLPTOuterOrderHeader_Update";
                case 2003102:
                    return "BLLPTOuterOrderHeader_Delete";
                case 2003111:
                    return "BLLPTOuterOrderHeader_BillVersionDone";
                case 2003112:
                    return "BLLPTOuterOrderHeader_UnBillVersionDone";
                case 2003103:
                    return "BLLPTOuterOrderHeader_Approve";
                case 2003104:
                    return "BLLPTOuterOrderHeader_UnApprove";
                case 2003105:
                    return "BLLPTOuterOrderHeader_ConfirmOutStock";
                case 2003106:
                    return "BLLPTOuterOrderHeader_UnConfirmOutStock";
                case 2003107:
                    return "BLLPTOuterOrderHeader_ConfirmInStock";
                case 2003108:
                    return "BLLPTOuterOrderHeader_UnConfirmInStock";
                case 2003109:
                    return "BLLPTOuterOrderHeader_Complete";
                case 2003110:
                    return "BLLPTOuterOrderHeader_UnComplete";
                // These two codes map to the create methods, whose names have no "BLL" prefix.
                case 2003113:
                    return "PTOuterOrderHeader_CreateFromOptimize";
                case 2003114:
                    return "PTOuterOrderHeader_CreateGlueFromOptimize";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Creates a header row and returns the new order number and order name through the out
        /// parameters, filled by the data-access Insert.
        /// </summary>
        public void BLLPTOuterOrderHeader_Insert(DALExecuteArgs args,
            t_BigID SessionID,
            out t_BigID OuterOrderHeaderNo,
            out t_Desc PTOuterOrderName,
            t_BigID SupplierNCodeID,
            t_nDesc Description,
            t_DTSmall BillDate,
            t_nDesc DispatchAddress,
            t_Status OuterOrderMaterialType,
            t_BigID WarehouseNCodeID,
            t_BigID PutMeterialHeaderNo,
            t_BigID BDBillClassID)

        {
            // The data-access Insert takes its arguments in a different order from this method's
            // parameters: BDBillClassID comes before SupplierNCodeID, and OuterOrderMaterialType
            // comes before DispatchAddress. Keep this order if either signature changes.
            mPTOuterOrderHeader.Insert(args,SessionID,
                out OuterOrderHeaderNo,out PTOuterOrderName,BDBillClassID, SupplierNCodeID, Description, BillDate,
                 OuterOrderMaterialType, DispatchAddress, WarehouseNCodeID);


        }

        /// <summary>
        /// Saves header edits. When the supplier changes, the stored colour data is updated for the
        /// new supplier in the same transaction as the header update.
        /// </summary>
        public void BLLPTOuterOrderHeader_Update(DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID OuterOrderHeaderNo,
            t_Desc PTOuterOrderName,
            t_BigID BDBillClassID,
            t_BigID SupplierNCodeID,
            t_nDesc Description,
            t_DTSmall BillDate,
            t_nDesc DispatchAddress,
            t_BigID WarehouseNCodeID)
        {
            // The comparison runs before the header is written, so it sees the supplier still
            // stored; after Update the stored value would already equal SupplierNCodeID.
            bool IsChangeSupplier = mPTOuterOrderHeader.IsChangeSupplierID(args, OuterOrderHeaderNo, SupplierNCodeID);
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs o)
            {
                // The colour update and the header update share transaction o, so a failure in
                // either rolls back both.
                if (IsChangeSupplier)
                {
                    mPTOuterOrderHeader.PTOuterOrderHeader_UpdateColor(o, OuterOrderHeaderNo, SupplierNCodeID);
                }
                mPTOuterOrderHeader.Update(o, SessionID, OuterOrderHeaderNo,
                    PTOuterOrderName,
                    BDBillClassID,
                    SupplierNCodeID,
                    Description,
                    BillDate,
                    DispatchAddress,
                    WarehouseNCodeID);
            });
        }

        /// <summary>
        /// Deletes an order in three stages: the data layer's delete verification, reading the bill
        /// class, and then releasing the bill reference together with deleting the header.
        /// </summary>
        public void BLLPTOuterOrderHeader_Delete(DALExecuteArgs args,
            t_BigID SessionID,
            t_BigID OuterOrderHeaderNo)
        {
            t_nDesc Err;
            mPTOuterOrderHeader.DeleteVerify(args, OuterOrderHeaderNo, out Err);
            // Any non-blank message returned by DeleteVerify stops the delete before anything is
            // written, and the message becomes the exception text.
            if (!string.IsNullOrWhiteSpace(Err.Value))
            {
                throw new Exception(Err.Value);
            }
            t_ID BDBillClassID;
            using (DataTable dt = mPTOuterOrderHeader.GetOuterOrderHeader(args, OuterOrderHeaderNo) as DataTable)
            {
                // RefCancelDel needs the order's bill class, so it is read from the first header
                // row before the transaction opens.
                BDBillClassID = new t_ID(Convert.ToInt32(dt.Rows[0]["BDBillClassID"]));
            }

            // The bill reference is released and the header deleted in one transaction, so neither
            // change can remain without the other.
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs o)
            {
                mBDBill.RefCancelDel(o, BDBillClassID, OuterOrderHeaderNo);
                mPTOuterOrderHeader.Delete(o, SessionID, OuterOrderHeaderNo);
            });


        }

        #endregion
        #region  单据状态
        /// <summary>
        /// Submits an order. The header's status columns are loaded, checked by Bill_SubmitVerify,
        /// and then Submit marks the header. The two calls do not share a transaction.
        /// </summary>
        public void BLLPTOuterOrderHeader_BillVersionDone(DALExecuteArgs args,
            t_BigID SessionID, t_BigID OuterOrderHeaderNo)
        {

            t_ID BDBillClassID = new t_ID();
            t_Bool BillVersionDone = new t_Bool();
            t_Status ApproveStatus = new t_Status();
            t_Bool IsCompleted = new t_Bool();
            t_Bool IsCanceled = new t_Bool();
            t_nUser LastUpdateUser;

            using (DataTable dt = mPTOuterOrderHeader.GetPTOuterOrderHeaderInfo(args, OuterOrderHeaderNo) as DataTable)
            {
                // When no row is found, or a column is DBNull, the typed values keep their newly
                // constructed state and the verify call judges them as they are.
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    if (dr["BDBillClassID"] != DBNull.Value) BDBillClassID.SetValueWithObject(dr["BDBillClassID"]);
                    if (dr["BillVersionDone"] != DBNull.Value) BillVersionDone.SetValueWithObject(dr["BillVersionDone"]);
                    if (dr["ApproveStatus"] != DBNull.Value) ApproveStatus.SetValueWithObject(dr["ApproveStatus"]);
                    if (dr["IsCompleted"] != DBNull.Value) IsCompleted.SetValueWithObject(dr["IsCompleted"]);
                    if (dr["IsCanceled"] != DBNull.Value) IsCanceled.SetValueWithObject(dr["IsCanceled"]);
                }
            }
            // The login name from args is the user recorded by the verify call.
            LastUpdateUser = new t_nUser(args.LoginName);
            // Verification runs before Submit so that the header is not changed when the bill's
            // current state does not allow submitting.
            mBDBill.Bill_SubmitVerify(args, SessionID, LastUpdateUser, BDBillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);

            mPTOuterOrderHeader.Submit(args, SessionID, OuterOrderHeaderNo);
        }

        /// <summary>
        /// Withdraws a submit. It loads the same status columns plus BillDate, checks them with
        /// Bill_UnSubmitVerify, and then calls UnSubmit on the header.
        /// </summary>
        public void BLLPTOuterOrderHeader_UnBillVersionDone(DALExecuteArgs args,
               t_BigID SessionID, t_BigID OuterOrderHeaderNo)
        {


            t_ID BDBillClassID = new t_ID();
            t_Bool BillVersionDone = new t_Bool();
            t_Status ApproveStatus = new t_Status();
            t_Bool IsCompleted = new t_Bool();
            t_Bool IsCanceled = new t_Bool();
            t_DTSmall BillDate = new t_DTSmall();
            t_nUser LastUpdateUser;

            using (DataTable dt = mPTOuterOrderHeader.GetPTOuterOrderHeaderInfo(args, OuterOrderHeaderNo) as DataTable)
            {
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    if (dr["BDBillClassID"] != DBNull.Value) BDBillClassID.SetValueWithObject(dr["BDBillClassID"]);
                    if (dr["BillVersionDone"] != DBNull.Value) BillVersionDone.SetValueWithObject(dr["BillVersionDone"]);
                    if (dr["ApproveStatus"] != DBNull.Value) ApproveStatus.SetValueWithObject(dr["ApproveStatus"]);
                    if (dr["IsCompleted"] != DBNull.Value) IsCompleted.SetValueWithObject(dr["IsCompleted"]);
                    if (dr["IsCanceled"] != DBNull.Value) IsCanceled.SetValueWithObject(dr["IsCanceled"]);
                    if (dr["BillDate"] != DBNull.Value) BillDate.SetValueWithObject(dr["BillDate"]);
                }
            }
            LastUpdateUser = new t_nUser(args.LoginName);
            // Verification comes first, so UnSubmit only runs after the current status values have
            // passed Bill_UnSubmitVerify.
            mBDBill.Bill_UnSubmitVerify(args, SessionID, LastUpdateUser, BDBillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);


            mPTOuterOrderHeader.UnSubmit(args, SessionID, OuterOrderHeaderNo);

        }

        #endregion

        #region 审核
        /// <summary>
        /// Approves an order. The material type read from the header decides both how the submit
        /// flag is presented to Bill_ApproveVerify and which header call records the approval.
        /// </summary>
        public void BLLPTOuterOrderHeader_Approve(DALExecuteArgs args,
             t_BigID SessionID, t_BigID OuterOrderHeaderNo)
        {

            t_ID BDBillClassID = new t_ID();
            t_Bool BillVersionDone = new t_Bool();
            t_Status ApproveStatus = new t_Status();
            t_Bool IsCompleted = new t_Bool();
            t_Bool IsCanceled = new t_Bool();
            t_DTSmall BillDate = new t_DTSmall();
            t_nUser LastUpdateUser = new t_nUser(args.LoginName);
            t_Status OuterOrderMaterialType = new t_Status();
            using (DataTable dt = mPTOuterOrderHeader.GetPTOuterOrderHeaderInfo(args, OuterOrderHeaderNo) as DataTable)
            {
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    if (dr["BDBillClassID"] != DBNull.Value) BDBillClassID.SetValueWithObject(dr["BDBillClassID"]);
                    if (dr["BillVersionDone"] != DBNull.Value) BillVersionDone.SetValueWithObject(dr["BillVersionDone"]);
                    if (dr["ApproveStatus"] != DBNull.Value) ApproveStatus.SetValueWithObject(dr["ApproveStatus"]);
                    if (dr["IsCompleted"] != DBNull.Value) IsCompleted.SetValueWithObject(dr["IsCompleted"]);
                    if (dr["IsCanceled"] != DBNull.Value) IsCanceled.SetValueWithObject(dr["IsCanceled"]);
                    if (dr["BillDate"] != DBNull.Value) BillDate.SetValueWithObject(dr["BillDate"]);
                    if (dr["OuterOrderMaterialType"] != DBNull.Value) OuterOrderMaterialType.SetValueWithObject(dr["OuterOrderMaterialType"]);
                }
            }

            // For any material type other than 1, the submit flag is forced to 1 before
            // verification. For example, type 2 with a stored BillVersionDone of 0 is verified as
            // submitted. Only the local value changes; the header column is not written here.
            if (OuterOrderMaterialType.Value != 1)
            {
                BillVersionDone.Value = 1;
            }
            // BillDate is passed to this verify call as well as the status fields.
            mBDBill.Bill_ApproveVerify(args, SessionID, LastUpdateUser, BDBillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled, BillDate);
            // Type 1 orders go through PTOuterOrderHeader_Approve; every other type goes through
            // PTOuterOrderHeader_SubmitApprove.
            if (OuterOrderMaterialType.Value == 1)
            {
                mPTOuterOrderHeader.PTOuterOrderHeader_Approve(args, OuterOrderHeaderNo);
            }
            else
            {
                mPTOuterOrderHeader.PTOuterOrderHeader_SubmitApprove(args, OuterOrderHeaderNo);
            }

        }

        /// <summary>
        /// Reverses an approval. It reads the same fields as Approve but does not override
        /// BillVersionDone, and it uses the same type-1 branch to choose the header call.
        /// </summary>
        public void BLLPTOuterOrderHeader_UnApprove(DALExecuteArgs args,
             t_BigID SessionID, t_BigID OuterOrderHeaderNo)
        {


            t_ID BDBillClassID = new t_ID();
            t_Bool BillVersionDone = new t_Bool();
            t_Status ApproveStatus = new t_Status();
            t_Bool IsCompleted = new t_Bool();
            t_Bool IsCanceled = new t_Bool();
            t_DTSmall BillDate = new t_DTSmall();
            t_nUser LastUpdateUser = new t_nUser(args.LoginName);
            t_Status OuterOrderMaterialType = new t_Status();
            using (DataTable dt = mPTOuterOrderHeader.GetPTOuterOrderHeaderInfo(args, OuterOrderHeaderNo) as DataTable)
            {
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    if (dr["BDBillClassID"] != DBNull.Value) BDBillClassID.SetValueWithObject(dr["BDBillClassID"]);
                    if (dr["BillVersionDone"] != DBNull.Value) BillVersionDone.SetValueWithObject(dr["BillVersionDone"]);
                    if (dr["ApproveStatus"] != DBNull.Value) ApproveStatus.SetValueWithObject(dr["ApproveStatus"]);
                    if (dr["IsCompleted"] != DBNull.Value) IsCompleted.SetValueWithObject(dr["IsCompleted"]);
                    if (dr["IsCanceled"] != DBNull.Value) IsCanceled.SetValueWithObject(dr["IsCanceled"]);
                    if (dr["BillDate"] != DBNull.Value) BillDate.SetValueWithObject(dr["BillDate"]);
                    if (dr["OuterOrderMaterialType"] != DBNull.Value) OuterOrderMaterialType.SetValueWithObject(dr["OuterOrderMaterialType"]);
                }
            }
            // The order number is also passed to Bill_UnApproveVerify, as text in a t_Desc, in
            // addition to the status fields and BillDate.
            mBDBill.Bill_UnApproveVerify(args, SessionID, LastUpdateUser, BDBillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled, BillDate, new t_Desc(OuterOrderHeaderNo.Value.ToString()));

            // The branch mirrors Approve: type 1 uses PTOuterOrderHeader_UnApprove and other types
            // use PTOuterOrderHeader_UnSubmitApprove.
            if (OuterOrderMaterialType.Value == 1)
            {
                mPTOuterOrderHeader.PTOuterOrderHeader_UnApprove(args, OuterOrderHeaderNo);
            }
            else
            {
                mPTOuterOrderHeader.PTOuterOrderHeader_UnSubmitApprove(args, OuterOrderHeaderNo);
            }
        }

        #endregion
        #region 出入库
        /// <summary>
        /// Confirms the outgoing raw material. The header must exist and pass Bill_SubmitVerify,
        /// and there must be at least one outgoing detail, each with a secondary quantity above
        /// zero. Only then are the header confirmed and submitted together.
        /// </summary>
        public void BLLPTOuterOrderHeader_ConfirmOutStock(DALExecuteArgs args,
            t_BigID SessionID, t_BigID OuterOrderHeaderNo)
        {
            t_ID BDBillClassID = new t_ID();
            t_Bool BillVersionDone = new t_Bool();
            t_Status ApproveStatus = new t_Status();
            t_Bool IsCompleted = new t_Bool();
            t_Bool IsCanceled = new t_Bool();
            DataTable dtHeader = this.mPTOuterOrderHeader.PTOuterOrderHeader_Get(args, OuterOrderHeaderNo) as DataTable;
            // A null table and an empty table are treated alike, as a missing header.
            if (dtHeader == null || dtHeader.Rows.Count == 0)
            {
                throw new Exception("单头信息不存在！");
            }
            DataRow drHeader = dtHeader.Rows[0];
            // A DBNull column becomes 0 before it is stored, so every status value passed to
            // verification is set, unlike the read pattern above, which leaves DBNull fields
            // untouched.
            BDBillClassID.SetValueWithObject(drHeader["BDBillClassID"] == DBNull.Value ? 0 : Convert.ToInt32(drHeader["BDBillClassID"]));
            BillVersionDone.SetValueWithObject(drHeader["BillVersionDone"] != DBNull.Value ? Convert.ToByte(drHeader["BillVersionDone"]) : 0);
            ApproveStatus.SetValueWithObject(drHeader["ApproveStatus"] != DBNull.Value ? Convert.ToByte(drHeader["ApproveStatus"]) : 0);
            IsCompleted.SetValueWithObject(drHeader["IsCompleted"] != DBNull.Value ? Convert.ToByte(drHeader["IsCompleted"]) : 0);
            IsCanceled.SetValueWithObject(drHeader["IsCanceled"] != DBNull.Value ? Convert.ToByte(drHeader["IsCanceled"]) : 0);

            t_nUser LastUpdateUser = new t_nUser(args.LoginName);
            mBDBill.Bill_SubmitVerify(args, SessionID, LastUpdateUser, BDBillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);

            // The detail checks come after bill verification and before any write, so a failed
            // check leaves the order unchanged.
            using (DataTable dt = mPTOuterOrdeOutStockDetail.GetOuterOrdeOutStockDetailByHeaderNo(args, OuterOrderHeaderNo) as DataTable)
            {
                // An order with no outgoing detail rows cannot be confirmed.
                if (dt.Rows.Count <= 0)
                {
                    throw new Exception("确认出库原料失败！请至少输入一条明细。");
                }
                int indexCount = dt.Rows.Count;
                for (int index = 0; index < indexCount; index++)
                {
                    DataRow r = dt.Rows[index];
                    // A null SndOrderQty becomes "0" and so fails the check below. Other values
                    // are trimmed of trailing spaces before decimal conversion, so "12.5 " passes
                    // as 12.5, while "0" or "-1" stops the whole confirmation at the first bad
                    // row.
                    string SndOrderQty = r["SndOrderQty"] == DBNull.Value ? "0" : r["SndOrderQty"].ToString().TrimEnd();
                    if (Convert.ToDecimal(SndOrderQty) <= decimal.Zero)
                    {
                        throw new Exception("所输入的支数必须大于零。");
                    }
                }
            }
            // ConfirmOutStock and Submit share one transaction, so the order is never left
            // confirmed but not submitted.
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs o)
            {
                mPTOuterOrderHeader.ConfirmOutStock(o, OuterOrderHeaderNo);
                mPTOuterOrderHeader.Submit(o, SessionID, OuterOrderHeaderNo);
            });
        }

        /// <summary>
        /// Withdraws the outgoing-material confirmation. This is refused when the colour split has
        /// already been confirmed or the order does not exist.
        /// </summary>
        public void BLLPTOuterOrderHeader_UnConfirmOutStock(DALExecuteArgs args,
             t_BigID OuterOrderHeaderNo)
        {
            using (DataTable dt = mPTOuterOrderHeader.GetOuterOrderHeader(args, OuterOrderHeaderNo) as DataTable)
            {
                if (dt.Rows.Count > 0)
                {
                    // A non-zero IsConfirmInStock blocks the reversal. Colour-split confirmation
                    // therefore has to be reversed before outgoing confirmation can be.
                    if (Convert.ToInt32(dt.Rows[0]["IsConfirmInStock"]) != 0)
                    {
                        throw new Exception("该委外订单已分色确认，反出库原料确认失败！");
                    }
                }
                else
                {
                    throw new Exception("该委外订单不存在，请重新查看！");
                }
            }
            // A single call wrapped in ExecInTrans, so it runs in a transaction like the other
            // writes.
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs o)
            {
                mPTOuterOrderHeader.UnConfirmOutStock(o, OuterOrderHeaderNo);
            });
        }

        /// <summary>
        /// Confirms the colour split. Checks run in this order: the header exists,
        /// Bill_SubmitVerify passes, colour configuration rows exist, outgoing material is already
        /// confirmed, and every outgoing detail has at least one incoming detail. Then confirmation
        /// and submit are written together.
        /// </summary>
        public void BLLPTOuterOrderHeader_ConfirmInStock(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterOrderHeaderNo)
        {
            DataTable dtHeader = this.mPTOuterOrderHeader.PTOuterOrderHeader_Get(args, OuterOrderHeaderNo) as DataTable;
            if (dtHeader == null || dtHeader.Rows.Count == 0)
            {
                throw new Exception("单头信息不存在！");
            }
            DataRow drHeader = dtHeader.Rows[0];
            t_ID BDBillClassID = new t_ID();
            t_Bool BillVersionDone = new t_Bool();
            t_Status ApproveStatus = new t_Status();
            t_Bool IsCompleted = new t_Bool();
            t_Bool IsCanceled = new t_Bool();
            BDBillClassID.SetValueWithObject(drHeader["BDBillClassID"] == DBNull.Value ? 0 : Convert.ToInt32(drHeader["BDBillClassID"]));
            BillVersionDone.SetValueWithObject(drHeader["BillVersionDone"] != DBNull.Value ? Convert.ToByte(drHeader["BillVersionDone"]) : 0);
            ApproveStatus.SetValueWithObject(drHeader["ApproveStatus"] != DBNull.Value ? Convert.ToByte(drHeader["ApproveStatus"]) : 0);
            IsCompleted.SetValueWithObject(drHeader["IsCompleted"] != DBNull.Value ? Convert.ToByte(drHeader["IsCompleted"]) : 0);
            IsCanceled.SetValueWithObject(drHeader["IsCanceled"] != DBNull.Value ? Convert.ToByte(drHeader["IsCanceled"]) : 0);
            t_nUser LastUpdateUser = new t_nUser(args.LoginName);

            mBDBill.Bill_SubmitVerify(args, SessionID, LastUpdateUser, BDBillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);

            using (DataTable dtColorConfig = this.mPTOuterOrderColorConfig.GetColorConfig(args, OuterOrderHeaderNo) as DataTable)
            {
                // An order with no colour configuration rows cannot be confirmed.
                if (dtColorConfig.Rows.Count <= 0)
                {
                    throw new Exception("分色配置尚未设好，分色确认失败！");
                }
            }
            using (DataTable dt = this.mPTOuterOrderHeader.GetOuterOrderHeader(args, OuterOrderHeaderNo) as DataTable)
            {
                if (dt.Rows.Count > 0)
                {
                    // This is the counterpart of the check in UnConfirmOutStock: colour-split
                    // confirmation needs IsConfirmOutStock to be non-zero.
                    if (Convert.ToInt32(dt.Rows[0]["IsConfirmOutStock"]) == 0)
                    {
                        throw new Exception("该委外订单仍未进行出库原料确认，分色确认失败！");
                    }
                }
                else
                {
                    throw new Exception("该委外订单不存在，请重新查看！");
                }
            }
            // Each outgoing detail is looked up on its own; one outgoing row with no matching
            // incoming rows stops the confirmation. For example, with outgoing rows A and B, where
            // only A has incoming rows, the check fails on B.
            using (DataTable dtOutStockDetail = this.mPTOuterOrdeOutStockDetail.GetOuterOrdeOutStockDetailByHeaderNo(args, OuterOrderHeaderNo) as DataTable)
            {
                int indexCount = dtOutStockDetail.Rows.Count;
                for (int index = 0; index < indexCount; index++)
                {
                    DataRow r1 = dtOutStockDetail.Rows[index];
                    // The outgoing detail ID is the key for finding the incoming rows that belong
                    // to it.
                    t_BigID OuterOrdeOutStockDetailID = new t_BigID(r1["OuterOrdeOutStockDetailID"]);
                    DataTable dtInStockDetail = this.mPTOuterOrdeInStockDetail.GetOuterOrdeInStockDetailByOut(args, OuterOrdeOutStockDetailID) as DataTable;
                    if (dtInStockDetail.Rows.Count <= 0)
                    {
                        throw new Exception("存在明细未设置分色支数，分色确认失败！");
                    }
                }
            }

            // ConfirmInStock and Submit are written in one transaction, in the same way as
            // ConfirmOutStock.
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs o)
            {
                this.mPTOuterOrderHeader.ConfirmInStock(o, OuterOrderHeaderNo);
                this.mPTOuterOrderHeader.Submit(o, SessionID, OuterOrderHeaderNo);
            });

        }

        /// <summary>
        /// Withdraws the colour-split confirmation. Bill_UnSubmitVerify is its only check, and then
        /// UnSubmit and UnConfirmInStock are written together.
        /// </summary>
        public void BLLPTOuterOrderHeader_UnConfirmInStock(DALExecuteArgs args, t_BigID SessionID, t_BigID OuterOrderHeaderNo)
        {
            DataTable dtHeader = this.mPTOuterOrderHeader.PTOuterOrderHeader_Get(args, OuterOrderHeaderNo) as DataTable;
            if (dtHeader == null || dtHeader.Rows.Count == 0)
            {
                throw new Exception("单头信息不存在！");
            }
            DataRow drHeader = dtHeader.Rows[0];
            t_ID BDBillClassID = new t_ID();
            t_Bool BillVersionDone = new t_Bool();
            t_Status ApproveStatus = new t_Status();
            t_Bool IsCompleted = new t_Bool();
            t_Bool IsCanceled = new t_Bool();
            // DBNull columns become 0 here, as in the two confirm methods.
            BDBillClassID.SetValueWithObject(drHeader["BDBillClassID"] == DBNull.Value ? 0 : Convert.ToInt32(drHeader["BDBillClassID"]));
            BillVersionDone.SetValueWithObject(drHeader["BillVersionDone"] != DBNull.Value ? Convert.ToByte(drHeader["BillVersionDone"]) : 0);
            ApproveStatus.SetValueWithObject(drHeader["ApproveStatus"] != DBNull.Value ? Convert.ToByte(drHeader["ApproveStatus"]) : 0);
            IsCompleted.SetValueWithObject(drHeader["IsCompleted"] != DBNull.Value ? Convert.ToByte(drHeader["IsCompleted"]) : 0);
            IsCanceled.SetValueWithObject(drHeader["IsCanceled"] != DBNull.Value ? Convert.ToByte(drHeader["IsCanceled"]) : 0);
            t_nUser LastUpdateUser = new t_nUser(args.LoginName);
            mBDBill.Bill_UnSubmitVerify(args, SessionID, LastUpdateUser, BDBillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
            // Both header changes share transaction o, so a failure in either leaves both the
            // submit and the confirmation in place.
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs o)
            {
                this.mPTOuterOrderHeader.UnSubmit(o, SessionID, OuterOrderHeaderNo);
                this.mPTOuterOrderHeader.UnConfirmInStock(o, OuterOrderHeaderNo);
            });
        }
        #endregion
        #region  状态操作部分
        /// <summary>
        /// Marks an order complete once Bill_CompleteVerify accepts the status fields read from the
        /// header.
        /// </summary>
        public void BLLPTOuterOrderHeader_Complete(DALExecuteArgs args,
            t_BigID SessionID, t_BigID OuterOrderHeaderNo)
        {
            t_ID BDBillClassID = new t_ID();
            t_Bool BillVersionDone = new t_Bool();
            t_Status ApproveStatus = new t_Status();
            t_Bool IsCompleted = new t_Bool();
            t_Bool IsCanceled = new t_Bool();
            t_DTSmall BillDate = new t_DTSmall();
            t_nUser LastUpdateUser = new t_nUser(args.LoginName);

            using (DataTable dt = this.mPTOuterOrderHeader.GetPTOuterOrderHeaderInfo(args, OuterOrderHeaderNo) as DataTable)
            {
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    if (dr["BDBillClassID"] != DBNull.Value) BDBillClassID.SetValueWithObject(dr["BDBillClassID"]);
                    if (dr["BillVersionDone"] != DBNull.Value) BillVersionDone.SetValueWithObject(dr["BillVersionDone"]);
                    if (dr["ApproveStatus"] != DBNull.Value) ApproveStatus.SetValueWithObject(dr["ApproveStatus"]);
                    if (dr["IsCompleted"] != DBNull.Value) IsCompleted.SetValueWithObject(dr["IsCompleted"]);
                    if (dr["IsCanceled"] != DBNull.Value) IsCanceled.SetValueWithObject(dr["IsCanceled"]);
                    if (dr["BillDate"] != DBNull.Value) BillDate.SetValueWithObject(dr["BillDate"]);
                }
            }

            // The completion check uses the same status fields as the other verify calls; BillDate
            // is not passed to it.
            this.mBDBill.Bill_CompleteVerify(args, SessionID, LastUpdateUser, BDBillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);

            this.mPTOuterOrderHeader.PTOuterOrderHeader_Complete(args, OuterOrderHeaderNo);
        }

        /// <summary>
        /// Reopens a completed order. It reads the same fields as Complete and checks them with
        /// Bill_UnCompleteVerify before the header is changed.
        /// </summary>
        public void BLLPTOuterOrderHeader_UnComplete(DALExecuteArgs args,
            t_BigID SessionID, t_BigID OuterOrderHeaderNo)
        {


            t_ID BDBillClassID = new t_ID();
            t_Bool BillVersionDone = new t_Bool();
            t_Status ApproveStatus = new t_Status();
            t_Bool IsCompleted = new t_Bool();
            t_Bool IsCanceled = new t_Bool();
            t_DTSmall BillDate = new t_DTSmall();
            t_nUser LastUpdateUser;
            LastUpdateUser = new t_nUser(args.LoginName);
            using (DataTable dt = this.mPTOuterOrderHeader.GetPTOuterOrderHeaderInfo(args, OuterOrderHeaderNo) as DataTable)
            {
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    if (dr["BDBillClassID"] != DBNull.Value) BDBillClassID.SetValueWithObject(dr["BDBillClassID"]);
                    if (dr["BillVersionDone"] != DBNull.Value) BillVersionDone.SetValueWithObject(dr["BillVersionDone"]);
                    if (dr["ApproveStatus"] != DBNull.Value) ApproveStatus.SetValueWithObject(dr["ApproveStatus"]);
                    if (dr["IsCompleted"] != DBNull.Value) IsCompleted.SetValueWithObject(dr["IsCompleted"]);
                    if (dr["IsCanceled"] != DBNull.Value) IsCanceled.SetValueWithObject(dr["IsCanceled"]);
                    if (dr["BillDate"] != DBNull.Value) BillDate.SetValueWithObject(dr["BillDate"]);
                }
            }
            this.mBDBill.Bill_UnCompleteVerify(args, SessionID, LastUpdateUser, BDBillClassID, BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
            this.mPTOuterOrderHeader.PTOuterOrderHeader_UnComplete(args, OuterOrderHeaderNo);

        }
        #endregion
        #region 粘鞋原料部分

        /// <summary>
        /// Creates a full order in one transaction from prepared tables: the header, one
        /// colour-configuration row for each colour ID, and one outgoing detail for each row in
        /// DTOutStockDetail. Supplier colour names are resolved before the outgoing rows are
        /// inserted. The new order number and name are returned through the out parameters.
        /// </summary>
        public void PTOuterOrderHeader_CreateFromOptimize(DALExecuteArgs args,
            t_BigID SessionID,
            out t_BigID OuterOrderHeaderNo,
            out t_Desc PTOuterOrderName,
            t_BigID SupplierNCodeID,
            t_nDesc Description,
            t_DTSmall BillDate,
            t_nDesc DispatchAddress,
            t_Status OuterOrderMaterialType,
            t_BigID WarehouseNCodeID,
            t_BigID PutMeterialHeaderNo,
            t_BigID BDBillClassID,
            t_Table DTColorConfig,
            t_Table DTInStockDetail,
            t_Table DTOutStockDetail)
        {

            // The out parameters are assigned before any other step because C# does not allow out
            // parameters inside the anonymous delegate. The delegate writes to the
            // NewOuterOrderHeaderNo and NewPTOuterOrderName locals instead, and their values are
            // copied out after the transaction.
            OuterOrderHeaderNo = new t_BigID();
            PTOuterOrderName = new t_Desc();
            t_BigID NewOuterOrderHeaderNo = new t_BigID();
            t_Desc NewPTOuterOrderName = new t_Desc();
            DataTable dtColorConfig = DTColorConfig.Value;
            DataTable dtOutStockDetail = DTOutStockDetail.Value;
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs o)
            {
                mPTOuterOrderHeader.Insert(o, SessionID, out NewOuterOrderHeaderNo,
                    out NewPTOuterOrderName, BDBillClassID, SupplierNCodeID, Description, BillDate,
                    OuterOrderMaterialType, DispatchAddress, WarehouseNCodeID);

                // Each colour row holds one ID or a comma-separated list of IDs. For example,
                // "101,102," inserts 101 and 102, and the empty entry after the trailing comma is
                // skipped.
                foreach (DataRow r1 in dtColorConfig.Rows)
                {
                    string NCodeItemIDstr = r1["NCodeItemIDstr"].ToString();
                    if (NCodeItemIDstr.Contains(","))
                    {
                        string[] arrayOutNo = NCodeItemIDstr.Split(',');//面料的多条自动供色判断是否用逗号分割
                        for (int noIndex = 0; noIndex < arrayOutNo.Length; noIndex++)
                        {
                            string no = arrayOutNo[noIndex];
                            if (no != "")
                            {
                                mPTOuterOrderColorConfig.Insert(o, NewOuterOrderHeaderNo, new t_BigID(Convert.ToInt64(no)));
                            }
                        }
                    }
                    else
                    {
                        // A value with no comma is converted to a long and inserted as a single
                        // ID.
                        mPTOuterOrderColorConfig.Insert(o, NewOuterOrderHeaderNo, new t_BigID(Convert.ToInt64(NCodeItemIDstr)));
                    }
                }

                // The SupplierColor column is added when the table lacks it, so the loop below can
                // write to it and the insert can read it from every row.
                if (dtOutStockDetail.Columns.Contains("SupplierColor") == false)
                {
                    dtOutStockDetail.Columns.Add("SupplierColor", typeof(string));
                }
                // All colour pairs for the supplier are loaded once, and each outgoing row looks
                // up its colour in this table.
                DataTable dtHeaderColor = mPTOuterOrderHeader.GetSupplierALLColor(args, SupplierNCodeID) as DataTable;
                foreach (DataRow drOut in dtOutStockDetail.Rows)
                {
                    string strOut = "";
                    // A null or blank ItemAttrib4 skips the row, leaving its SupplierColor as it
                    // was, which is DBNull when the column was only just added.
                    if (drOut["ItemAttrib4"] != DBNull.Value)
                    {
                        strOut = drOut["ItemAttrib4"].ToString().Trim();
                    }
                    else
                    {
                        strOut = "";
                    }
                    if (strOut == "")
                    {
                        continue;
                    }
                    // Single quotes are doubled for the DataTable.Select filter; a colour of
                    // O'Neil becomes 'O''Neil'. The first match supplies the supplier colour. With
                    // no match, the order's own colour text is used unchanged.
                    DataRow[] ds = dtHeaderColor.Select(string.Format("BillColor = '{0}'", strOut.Replace("'", "''")));
                    if (ds.Length == 0)
                    {
                        drOut["SupplierColor"] = strOut;
                    }
                    else
                    {
                        drOut["SupplierColor"] = ds[0]["SupplierColor"];
                    }
                }

                // Every outgoing row is inserted under the new header. The fields in the trailing
                // group after InputMode are passed as freshly constructed empty values, and the
                // resolved SupplierColor is the last argument.
                foreach (DataRow r in dtOutStockDetail.Rows)
                {
                    t_BigID OuterOrdeOutStockDetailID;
                    mPTOuterOrdeOutStockDetail.Insert(o, SessionID, out OuterOrdeOutStockDetailID, NewOuterOrderHeaderNo,
                        new t_BigID(r["ItemNCodeID"]),
                        new t_ID(r["UOMID"]),
                        new t_Qty(r["OrderQty"]),
                        new t_ID(r["SndUOMID"]),
                        new t_Float(r["SndUOMRate"]),
                        new t_Qty(r["SndOrderQty"]),
                        new t_Qty(r["ItemAttrib1"]),
                        new t_Qty(r["ItemAttrib2"]),
                        new t_Qty(r["ItemAttrib3"]),
                        new t_nDesc(r["ItemAttrib4"]),
                        new t_nDesc(r["ItemAttrib5"]),
                        new t_nDesc(r["ItemAttrib6"]),
                        new t_DTSmall(r["CustomerRequireDate"]),
                        new t_nDesc(r["Description"]),
                        new t_Bool(r["IsLockRate"]),
                        new t_Qty(r["CommonQty"]),
                        new t_BigID(r["StockBillUOMID"]),
                        new t_BigID(r["StockBillDetailID"]),
                        new t_BigID(r["StockBillNo"]),
                        new t_BigID(r["OuterOrdeInStockDetailID"]),
                        new t_Desc(r["DisconnectType"]),
                        new t_ID(r["InputIndex"]),
                        new t_Status(r["InputMode"]),
                        new t_nLongDesc(),
                        new t_nLongDesc(),
                        new t_BigID(),
                        new t_BigID(),
                        new t_Price(),
                        new t_Amount(),
                        new t_nDesc(r["SupplierColor"]));
                }
            });
            // Copied only after ExecInTrans has returned. If the transaction throws, the caller
            // gets an exception instead of these values.
            OuterOrderHeaderNo.Value = NewOuterOrderHeaderNo.Value;
            PTOuterOrderName.Value = NewPTOuterOrderName.Value;




        }

        /// <summary>
        /// Creates a glue order: the header, its outgoing details and its incoming details, all in
        /// one transaction. Unlike CreateFromOptimize it writes no colour configuration, and it
        /// resolves supplier colours before the transaction opens.
        /// </summary>
        public void PTOuterOrderHeader_CreateGlueFromOptimize(DALExecuteArgs args,
            t_BigID SessionID,
            out t_BigID OuterOrderHeaderNo,
            out t_Desc PTOuterOrderName,
            t_BigID SupplierNCodeID,
            t_nDesc Description,
            t_DTSmall BillDate,
            t_nDesc DispatchAddress,
            t_Status OuterOrderMaterialType,
            t_BigID WarehouseNCodeID,
            t_BigID PutMeterialHeaderNo,
            t_BigID BDBillClassID,
            t_Table DTInStockDetail,
            t_Table DTOutStockDetail)
        {

            // As in CreateFromOptimize, the out parameters are set here and filled from locals
            // after the delegate has run, because out parameters cannot be used inside it.
            OuterOrderHeaderNo = new t_BigID();
            PTOuterOrderName = new t_Desc();
            t_BigID NewOuterOrderHeaderNo = new t_BigID();
            t_Desc NewPTOuterOrderName = new t_Desc();
            DataTable dtInStockDetail = DTInStockDetail.Value;
            DataTable dtOutStockDetail = DTOutStockDetail.Value;
            // The SupplierColor column is added if missing, so that the mapping and the later
            // inserts can read and write it on every row.
            if (dtOutStockDetail.Columns.Contains("SupplierColor") == false)
            {
                dtOutStockDetail.Columns.Add("SupplierColor", typeof(string));
            }
            DataTable dtHeaderColor = mPTOuterOrderHeader.GetSupplierALLColor(args, SupplierNCodeID) as DataTable;
            foreach (DataRow drOut in dtOutStockDetail.Rows)
            {
                string SupplierColorstr;
                if (drOut["ItemAttrib4"] != DBNull.Value)
                {
                    SupplierColorstr = drOut["ItemAttrib4"].ToString().Trim();
                }
                else
                {

                    SupplierColorstr = "";
                }
                // A blank colour after trimming skips the row, leaving its SupplierColor
                // unchanged.
                if (SupplierColorstr == "")
                {
                    continue;
                }
                // Quotes are escaped for the Select filter. The first matching supplier colour is
                // used; with no match, the bill colour text is kept.
                DataRow[] ds = dtHeaderColor.Select(string.Format("BillColor = '{0}'", SupplierColorstr.Replace("'", "''")));
                if (ds.Length == 0)
                {
                    drOut["SupplierColor"] = SupplierColorstr;
                }
                else
                {
                    drOut["SupplierColor"] = ds[0]["SupplierColor"];
                }
            }
            DBHelper.ExecInTrans(args, delegate(DALExecuteArgs o)
           {
               // The header insert uses the same argument order as in the other create paths.
               mPTOuterOrderHeader.Insert(o, SessionID, out NewOuterOrderHeaderNo,
                   out NewPTOuterOrderName, BDBillClassID, SupplierNCodeID, Description, BillDate,
                   OuterOrderMaterialType, DispatchAddress, WarehouseNCodeID);

               foreach (DataRow r in dtOutStockDetail.Rows)
               {
                   t_BigID OuterOrdeOutStockDetailID;
                   mPTOuterOrdeOutStockDetail.Insert(o, SessionID, out OuterOrdeOutStockDetailID, NewOuterOrderHeaderNo,
                       new t_BigID(r["ItemNCodeID"]),
                       new t_ID(r["UOMID"]),
                       new t_Qty(r["OrderQty"]),
                       new t_ID(r["SndUOMID"]),
                       new t_Float(r["SndUOMRate"]),
                       new t_Qty(r["SndOrderQty"]),
                       new t_Qty(r["ItemAttrib1"]),
                       new t_Qty(r["ItemAttrib2"]),
                       new t_Qty(r["ItemAttrib3"]),
                       new t_nDesc(r["ItemAttrib4"]),
                       new t_nDesc(r["ItemAttrib5"]),
                       new t_nDesc(r["ItemAttrib6"]),
                       new t_DTSmall(r["CustomerRequireDate"]),
                       new t_nDesc(r.IsNull("Description") ? "" : r["Description"]),
                       new t_Bool(r["IsLockRate"]),
                       new t_Qty(r["CommonQty"]),
                       new t_BigID(r["StockBillUOMID"]),
                       new t_BigID(r["StockBillDetailID"]),
                       new t_BigID(r["StockBillNo"]),
                       new t_BigID(r["OuterOrdeInStockDetailID"]),
                       new t_Desc(r["DisconnectType"]),
                       new t_ID(r["InputIndex"]),
                       new t_Status(r["InputMode"]),
                       new t_nLongDesc(),
                       new t_nLongDesc(),
                       new t_BigID(),
                       new t_BigID(),
                       new t_Price(),
                       new t_Amount(),
                       new t_nDesc(r["SupplierColor"]));
               }

               // Incoming detail rows are inserted after the outgoing rows and under the same new
               // header. Each row takes its own machining price and amount and its two child
               // colours from the table.
               foreach (DataRow r in dtInStockDetail.Rows)
               {
                   t_BigID OuterOrdeInStockDetailID;
                   mPTOuterOrdeInStockDetail.DALPTOuterOrdeInStockDetail_Insert(o, out OuterOrdeInStockDetailID, NewOuterOrderHeaderNo,
                       new t_BigID(r["ItemNCodeID"]),
                       new t_ID(r["UOMID"]),
                       new t_Qty(r["OrderQty"]),
                       new t_ID(r["SndUOMID"]),
                       new t_Float(r["SndUOMRate"]),
                       new t_Qty(r["SndOrderQty"]),
                       new t_Qty(r["ItemAttrib1"]),
                       new t_Qty(r["ItemAttrib2"]),
                       new t_Qty(r["ItemAttrib3"]),
                       new t_nDesc(r["ItemAttrib4"]),
                       new t_nDesc(r["ItemAttrib5"]),
                       new t_nDesc(r["ItemAttrib6"]),
                       new t_DTSmall(r["CustomerRequireDate"]),
                       new t_nDesc(r.IsNull("Description") ? "" : r["Description"]),
                       new t_Bool(r["IsLockRate"]),
                       new t_Qty(r["CommonQty"]),
                       new t_BigID(r["StockBillUOMID"]),
                       new t_Price(r["MachiningPrice"]),
                       new t_Amount(r["MachiningAmount"]),
                       new t_ID(r["InputIndex"]),
                       new t_Status(new byte?(r["InputMode"] == DBNull.Value ? (byte)0 : Convert.ToByte(r["InputMode"]))),
                       new t_nDesc(r["ChildAItemColor"]),
                       new t_nDesc(r["ChildBItemColor"]));
               }
           });
            // The new order number and name reach the caller only if every insert in the
            // transaction succeeded.
            OuterOrderHeaderNo.Value = NewOuterOrderHeaderNo.Value;
            PTOuterOrderName.Value = NewPTOuterOrderName.Value;



        }



        #endregion


    }


}
