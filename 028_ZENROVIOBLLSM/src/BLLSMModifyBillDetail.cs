/*
 * Drives the modify workflow for one invoice detail row: BeginModify and CancelModify each read
 * the detail's current modify and stock status, reject calls that don't fit that state, then run a
 * pair of DAL writes through DBHelper.ExecInTrans. The writes are the modify record through
 * mSMModifyBillDetail and the detail's modify status through mSMInvoiceDetail. OnGetSPTypeMethod
 * maps numeric type codes to these method names. When the detail lookup returns no rows, both
 * methods return without writing anything.
 */
using System;
using System.Collections.Generic;


using ZENROVIO.DALProfile;
using ZENROVIO.DALFactorySM;
using ZENROVIO.IDALSM;
using ZENROVIO.BLLCommon;

using CYSAREX.DWPUB.BLL;
using System.Data;

namespace ZENROVIO.BLLSM
{
    public class BLLSMModifyBillDetail:BLLObjectBase
    {
        /// <summary>
        /// Created by the constructor through the DataOpeartion factory; every method below assumes
        /// it is non-null.
        /// </summary>
        public IDALSMInvoiceDetail mSMInvoiceDetail = null;

        public IDALSMModifyBillDetail mSMModifyBillDetail = null;
        public BLLSMModifyBillDetail()
        {
            mSMInvoiceDetail = (IDALSMInvoiceDetail)DataOpeartion.CreateSMInvoiceDetail();
            mSMModifyBillDetail = (IDALSMModifyBillDetail)DataOpeartion.CreateSMModifyBillDetail();
        }

        /// <summary>
        /// Maps a type code to a method name in this class, e.g. 1010102 gives "SaveModify"; any
        /// other code gives an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string mName = "";
            switch (iSPType)
            {
                case 1010100:
                    mName = "BeginModify";
                    break;
                case 1010101:
                    mName = "CancelModify";
                    break;
                case 1010102:
                    mName = "SaveModify";
                    break;
                default:
                    break;
            }
            return mName;
        }

        /// <summary>
        /// 开始改单
        /// args：数据库参数对象
        /// InvoiceDetailID：销售单ID
        /// CurrentModifyBillDetailID：出参数，返回当前正在操作的改单ID
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="CurrentModifyBillDetailID"></param>
        public void BeginModify(DALExecuteArgs args, t_BigID InvoiceDetailID, out t_BigID CurrentModifyBillDetailID)
        {
            //获取生产单数据（需锁定）
            DataTable tables = (DataTable)mSMInvoiceDetail.GetSMInvoiceDetailByInvoiceDetailIDFew(args, new t_BigID(), InvoiceDetailID);

            // Both ids start empty. ModifiedBillDetailId is filled only by SubmitModify inside the
            // delegate.
            t_BigID ModifyBillDetailId = new t_BigID();
            t_BigID ModifiedBillDetailId = new t_BigID();
            // Assigned before the row check so the out parameter is set on every return; with no
            // matching row the caller gets an empty id.
            CurrentModifyBillDetailID = new t_BigID();

            //校验该发货单明细是否已提交改单
            if (tables.Rows.Count > 0)
            {
                DataRow row = tables.Rows[0];

                ModifyBillDetailId.SetValueWithObject(row["InvoiceNo"]);

                // A null DetailModifyStatus counts as 0; OutStockStatus on the next lines is
                // handled the same way.
                int DetailModifyStatus = (row["DetailModifyStatus"] == System.DBNull.Value) ? 0 : Convert.ToInt32(row["DetailModifyStatus"]);

                //校验销售单货有数量大于0
                int OutStockStatus = (row["OutStockStatus"] == System.DBNull.Value) ? 0 : Convert.ToInt32(row["OutStockStatus"]);

                // A detail already in Modifying or Att_Modifying cannot begin a new modify, so at
                // most one modify is open per detail.
                if (DetailModifyStatus == (int)EM_DetailModifyStatus.Modifying)
                {
                    throw(new Exception("该生产单已开始改单，无法执行本次操作！"));
                }
                else if (DetailModifyStatus == (int)EM_DetailModifyStatus.Att_Modifying)
                {
                    throw (new Exception("该生产单已提交改单申请，无法执行本次操作！"));
                }

                // A detail whose stock status is STOCKED_FULL is rejected even when no modify is
                // open.
                if (OutStockStatus == (int)EM_OutStockStatus.STOCKED_FULL)
                {
                    throw(new Exception("该生产单已完全发货，无法执行改单操作！"));
                }

                // SubmitModify must run first because it produces ModifiedBillDetailId, which
                // ChangeModifyStatus then stores with status 1. Both calls go in one delegate
                // passed to DBHelper.ExecInTrans.
                DBHelper.ExecInTransDelegate mDelegate = new DBHelper.ExecInTransDelegate(delegate(DALExecuteArgs arg)
                {
                    mSMModifyBillDetail.SubmitModify(arg, out ModifiedBillDetailId, InvoiceDetailID, ModifyBillDetailId);
                    mSMInvoiceDetail.ChangeModifyStatus(arg, InvoiceDetailID, new t_Status(1), ModifiedBillDetailId);
                });

                DBHelper.ExecInTrans(args, mDelegate);

                // The new id is copied only after ExecInTrans returns. C# does not allow an out
                // parameter to be used inside an anonymous method, so the delegate writes a local
                // and the value is copied into the out parameter here.
                CurrentModifyBillDetailID.Value = ModifiedBillDetailId.Value;
            }
        }

        /// <summary>
        /// 取消改单
        /// args：数据库参数对象
        /// InvoiceDetailID：销售单ID
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        public void CancelModify(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            //获取生产单数据（需锁定）
            DataTable tables = (DataTable)mSMInvoiceDetail.GetSMInvoiceDetailByInvoiceDetailIDFew(args, new t_BigID(), InvoiceDetailID);

            t_BigID id_BeginModifyID = new t_BigID();

            //校验该发货单明细是否已提交改单
            if (tables.Rows.Count > 0)
            {
                DataRow row = tables.Rows[0];

                id_BeginModifyID.SetValueWithObject(row["InvoiceNo"]);

                int DetailModifyStatus = (row["DetailModifyStatus"] == System.DBNull.Value) ? 0 : Convert.ToInt32(row["DetailModifyStatus"]);

                int OutStockStatus = (row["OutStockStatus"] == System.DBNull.Value) ? 0 : Convert.ToInt32(row["OutStockStatus"]);

                // Cancelling is refused when no modify has started or when a modify request has
                // already been submitted. Any other status value continues to the writes below.
                if (DetailModifyStatus == (int)EM_DetailModifyStatus.Nomodify)
                {
                    throw (new Exception("该生产单已未开始改单，无法执行本次操作！"));
                }
                else if (DetailModifyStatus == (int)EM_DetailModifyStatus.Att_Modifying)
                {
                    throw (new Exception("该生产单已提交改单申请，无法执行本次操作！"));
                }

                DBHelper.ExecInTransDelegate mDelegate = new DBHelper.ExecInTransDelegate(delegate(DALExecuteArgs arg)
                {
                    mSMModifyBillDetail.CancelModify(arg, InvoiceDetailID);
                    // Resets the detail to status 0 with an empty id, the same status column that
                    // BeginModify sets to 1.
                    mSMInvoiceDetail.ChangeModifyStatus(arg, InvoiceDetailID, new t_Status(0), new t_BigID());
                });

                DBHelper.ExecInTrans(args, mDelegate);
            }
        }

        /// <summary>
        /// Builds a new list of 13 invoice detail column names on each call, so callers may change
        /// the result freely.
        /// </summary>
        private   List<string>  InvoiceDetailContant()
        {
            return new List<string>()
            {
                "ItemNCodeID",
                "InvoiceQty",
                "OriginalBillPrice",
                "OriginalTotalAmount",
                "DiscountRate",
                "OriginalDiscountAmount",
                "Description",

                "DoorPricePolicy",
                "DoorComputePriceQty",
                "DoorPriceAddMinus",
                "DoorPriceAddMinusDesc",

                "SNQty",   //总装顺序号
                "IsSpecial"
            };
        }

    }
}
