/*
 * Implements the order lifecycle steps on an invoice header: allow production, undo it, allow
 * shipping and undo shipping. Each step first runs the detail-modifying check and then reads a few
 * header columns. The forward steps and undo-shipping check permission and the ApproveStatus,
 * IsAllowProduce and IsAllowOutStock flags, so allow-shipping only passes after allow-production
 * has set IsAllowProduce. The shipping steps call BillAutoComplete and end with the same
 * CallStartReFlesh call as allow-production, while undo-production performs its writes through a
 * delegate given to ExecuteInTransaction.
 */
using System;
using ZENROVIO.IDALSM;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLSN;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLPT;
using ZENROVIO.IBLLSBBase;
namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceHeader : BLLObjectBase, IBLLSMInvoiceHeader
    {
        /// <summary>
        /// 取字段去尾空格后的文本，为空时返回"0"
        /// </summary>
        private static string GetFieldTextOrZero(DataRow row, string columnName)
        {
            // NULL and whitespace-only text both become "0" so the Int32.Parse/decimal.Parse
            // callers get a number; e.g. "  " trims to "" and returns "0", while non-numeric text
            // such as "abc" is returned unchanged and makes the parser throw.
            if (row[columnName] == System.DBNull.Value)
            {
                return "0";
            }
            string lText = row[columnName].ToString().TrimEnd();
            return lText == "" ? "0" : lText;
        }

        #region 允许生产

        /// <summary>
        /// 回传确认允许生产
        /// 订单允许生产
        /// </summary> 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AllowProduce_UnTran(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo, t_DTSmall AllowProduceTime)
        {
            // AllowProduceTime is written back when empty, so the single DateTime.Now value
            // reaches the header update, CallSuperAllowProduce2 and every detail row below.
            DateTime? lQueryAllowProduceTime = AllowProduceTime.Value;

            if (!lQueryAllowProduceTime.HasValue)
            {
                AllowProduceTime.Value = System.DateTime.Now;
            }

            CallVerifyDetailModifying((IBLLSMModifyBillHeader)GetBLLObject(1009901), args, InvoiceNo);

            using (DataTable lHeaderInfo = (DataTable)CallGetSMInvoiceHeaderFew(mSMInvoiceHeader, args, InvoiceNo))
            {
                if (lHeaderInfo.Rows.Count > 0)
                {
                    #region 单据批准后才允许生产、发货
                    // The permission check runs before any status flag is parsed.
                    InvokePermissionVerify(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), new t_BigID(lHeaderInfo.Rows[0]["CustomerNCodeID"]), new t_Status((byte)4));

                    // Example: a NULL ApproveStatus becomes "0", then 0, and fails the != 2 test
                    // below with the "not confirmed" message.
                    int lApproveStatus = System.Int32.Parse(GetFieldTextOrZero(lHeaderInfo.Rows[0], "ApproveStatus"));
                    int lIsAllowProduce = System.Int32.Parse(GetFieldTextOrZero(lHeaderInfo.Rows[0], "IsAllowProduce"));
                    decimal totalAmount = decimal.Parse(GetFieldTextOrZero(lHeaderInfo.Rows[0], "OriginalInvoiceAmount"));

                    // Checks run in this order, so an unconfirmed order that is already allowed
                    // reports the confirmation error, not the duplicate one.
                    if (lApproveStatus != 2)
                    {
                        throw new Exception("该订单并未回传确认，无法允许生产！");
                    }
                    if (lIsAllowProduce != 0)
                    {
                        throw new Exception("该订单已经处于允许生产状态，无需再次执行允许生产！");
                    }

                    // A NULL or blank OriginalInvoiceAmount parses as 0 and also takes this
                    // branch.
                    if (totalAmount == 0)
                    {
                        CallUpdateGatheringStatus(mSMInvoiceHeader, args, InvoiceNo);
                    }

                    CallAllowProduce(mSMInvoiceHeader, args, SessionID, InvoiceNo, AllowProduceTime);//修改单据标志位

                    // The second header update runs only when GetPMCManagerFlag returns false;
                    // both updates receive the same AllowProduceTime.
                    if (!GetPMCManagerFlag())
                    {
                        CallSuperAllowProduce2(mSMInvoiceHeader, args, InvoiceNo, AllowProduceTime);
                    }
                    #endregion 单据批准后才允许生产、发货

                    // Detail coding happens only when the header row was found and every check
                    // passed.
                    CallMakeDetailCoding(mIBLLSMInvoiceDetail, args, InvoiceNo);
                }
            }

            #region 将允许生产的发票明细的开工时间赋值为系统当前时间。
            // This block sits outside the header check, so it also runs when the header query
            // returns no rows.
            using (DataTable lDetailDT = (DataTable)CallGetDetailByInvoiceNoFew(mSMInvoiceDetail, args, SessionID, InvoiceNo))
            {
                foreach (DataRow dr in lDetailDT.Rows)
                {
                    // A NULL UnNeedArrangeFlow counts as false; only rows with the flag set get a
                    // start time and a CallPlanned call.
                    if (dr["UnNeedArrangeFlow"] != System.DBNull.Value && System.Convert.ToBoolean(dr["UnNeedArrangeFlow"]))
                    {
                        t_BigID ltmp = new t_BigID(dr["InvoiceDetailID"]);
                        t_Qty SNQty = new t_Qty(dr["SNQty"]);

                        CallAllowProduce2(mSMInvoiceDetail, args, ltmp, AllowProduceTime);
                        // An empty t_BigID is passed in this position. All processed lines
                        // share the same AllowProduceTime.
                        CallPlanned(mSMInvoiceDetail, args, SessionID, new t_nUser((string)GetLoginName(args)), new t_BigID(), ltmp, AllowProduceTime);
                    }
                }
            }
            #endregion 将允许生产的发票明细的开工时间赋值为系统当前时间。

            #region 自动备货
            // Refresh runs with an empty ID and status 0; AllowOutStock and UnAllowOutStock end
            // with the identical call.
            CallStartReFlesh(mBLLAutoFlesh, args, InvoiceNo, new t_BigID(), new t_Status((byte)0));
            #endregion
        }
        #endregion 允许生产

        #region 反允许生产

        /// <summary>
        /// 订单反允许生产
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UnAllowProduce(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
        {
            //用于传参
            System.Data.DataTable lHeaderInfo = null;
            //用于传参
            t_BigID lIColumnStockRecodeBillID = new t_BigID();
            //用于传参
            t_Status lStatus = new t_Status();

            // Unlike the other three steps, undo-production checks no status flags and calls no
            // InvokePermissionVerify.
            CallVerifyDetailModifying((IBLLSMModifyBillHeader)GetBLLObject(1009901), args, InvoiceNo);

            #region 执行查询
            // The header is read before and outside the delegate; the delegate reads Rows[0], so
            // an empty result throws there.
            lHeaderInfo = (DataTable)CallGetSMInvoiceHeaderFew(mSMInvoiceHeader, args, InvoiceNo);
            #endregion 执行查询

            #region 在事务中执行 
            // Everything inside uses args1, the arguments ExecuteInTransaction passes in, not the
            // outer args.
            DBHelper.ExecInTransDelegate execInTrans = delegate(DALExecuteArgs args1)
            {
                #region 订单反允许人信息

                #region 将订单反允许生产人、反允许生产时间写入并保存数据库
                mSMInvoiceHeader.UnAllowProduce(args1, SessionID, InvoiceNo);

                #endregion

                // Records an UnProduce action against the customer taken from the header row read
                // above.
                mSBPermissionCustomerData.SavePermissionCustomerData_UnTran(args1, new t_nUser(args1.UserID), new t_BigID(lHeaderInfo.Rows[0]["CustomerNCodeID"]), new t_Status(CustomerActionType.UnProduce.ToByte()));
                #endregion

                #region 取消发票明细的开工时间赋值为系统当前时间。 

                // The true argument is passed for every call from this method.
                mIBLLSMInvoiceDetail.UnAllowProduce(args1, InvoiceNo, true);
                #endregion 取消发票明细的开工时间赋值为系统当前时间。 

                #region 自动备料
                // A default-constructed ID and status are passed; neither is assigned anywhere in
                // this method.
                mBLLAutoFlesh.AddSOForIUForUnFleshForOM_UnTran(args1, InvoiceNo, lIColumnStockRecodeBillID, lStatus);
                #endregion
            };

            // None of the four writes happen until this call runs the delegate.
            ExecuteInTransaction(args, execInTrans);
            #endregion 在事务中执行
        }
        #endregion 反允许生产
        
        #region 允许发货

        /// <summary>
        /// 订单允许发货
        /// </summary> 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AllowOutStock(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo, t_DTSmall AllowOutStockTime)
        {
            // Same defaulting as in AllowProduce_UnTran: the parameter object is filled with
            // DateTime.Now when empty.
            DateTime? lQueryAllowOutStockTime = AllowOutStockTime.Value;

            if (!lQueryAllowOutStockTime.HasValue)
            {
                AllowOutStockTime.Value = System.DateTime.Now;
            }

            CallVerifyDetailModifying((IBLLSMModifyBillHeader)GetBLLObject(1009901), args, InvoiceNo);

            using (DataTable lHeaderDT = (DataTable)CallGetSMInvoiceHeaderFew(mSMInvoiceHeader, args, InvoiceNo))
            {
                if (lHeaderDT.Rows.Count > 0)
                {
                    #region 单据批准后才允许生产、发货
                    InvokePermissionVerify(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), new t_BigID(lHeaderDT.Rows[0]["CustomerNCodeID"]), new t_Status((byte)4));

                    int lApproveStatus = System.Int32.Parse(GetFieldTextOrZero(lHeaderDT.Rows[0], "ApproveStatus"));
                    int lIsAllowProduce = System.Int32.Parse(GetFieldTextOrZero(lHeaderDT.Rows[0], "IsAllowProduce"));
                    int lIsAllowOutStock = System.Int32.Parse(GetFieldTextOrZero(lHeaderDT.Rows[0], "IsAllowOutStock"));

                    if (lHeaderDT.Rows[0]["GatheringStatus"] != System.DBNull.Value)
                    {
                        int lGatheringStatus = System.Convert.ToInt32(lHeaderDT.Rows[0]["GatheringStatus"]);
                    }

                    // Example: ApproveStatus 2 with IsAllowProduce 0 throws "not allowed to
                    // produce" before IsAllowOutStock is looked at.
                    if (lApproveStatus != 2)
                    {
                        throw new Exception("该订单并未回传确认，无法允许发货！");
                    }
                    if (lIsAllowProduce == 0)
                    {
                        throw new Exception("该订单并未允许生产，无法允许发货！");
                    }
                    if (lIsAllowOutStock != 0)
                    {
                        throw new Exception("该订单已经允许发货，无需再次允许发货！");
                    }
                    #endregion 单据批准后才允许生产、发货

                    // The flag update precedes BillAutoComplete, so the auto-completion step sees
                    // the order already marked as allowed to ship.
                    CallAllowOutStock(mSMInvoiceHeader, args, SessionID, InvoiceNo, AllowOutStockTime);//修改单据标志位 

                    BillAutoComplete(args, InvoiceNo);//自动备货完成
                }
            }

            // Runs whether or not the header row was found.
            CallStartReFlesh(mBLLAutoFlesh, args, InvoiceNo, new t_BigID(), new t_Status((byte)0));
        }
        #endregion 允许发货

        #region 反允许发货

        /// <summary>
        /// 订单反允许发货
        /// </summary> 
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UnAllowOutStock(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
        {
            // Takes no time argument; only the session and invoice number reach
            // CallUnAllowOutStock.
            CallVerifyDetailModifying((IBLLSMModifyBillHeader)GetBLLObject(1009901), args, InvoiceNo);

            using (DataTable rdHeader = (DataTable)CallGetSMInvoiceHeaderFew(mSMInvoiceHeader, args, InvoiceNo))
            {
                if (rdHeader.Rows.Count > 0)
                {
                    #region 单据批准后才允许生产、发货
                    InvokePermissionVerify(mSBPermissionCustomerData, args, new t_nUser((string)GetLoginName(args)), new t_BigID(rdHeader.Rows[0]["CustomerNCodeID"]), new t_Status((byte)4));

                    int lApproveStatus = System.Int32.Parse(GetFieldTextOrZero(rdHeader.Rows[0], "ApproveStatus"));
                    int lIsAllowProduce = System.Int32.Parse(GetFieldTextOrZero(rdHeader.Rows[0], "IsAllowProduce"));
                    int lIsAllowOutStock = System.Int32.Parse(GetFieldTextOrZero(rdHeader.Rows[0], "IsAllowOutStock"));

                    if (lApproveStatus != 2)
                    {
                        throw new Exception("该订单并未回传确认，无法反允许发货！");
                    }
                    if (lIsAllowProduce == 0)
                    {
                        throw new Exception("该订单并未允许生产，无法反允许发货！");
                    }
                    // This is the mirror of AllowOutStock's last check: IsAllowOutStock must be
                    // non-zero here, and NULL counts as 0 and is rejected.
                    if (lIsAllowOutStock == 0)
                    {
                        throw new Exception("该订单并不处于允许发货状态，无法进行反允许发货操作！");
                    }
                    #endregion 单据批准后才允许生产、发货

                    CallUnAllowOutStock(mSMInvoiceHeader, args, SessionID, InvoiceNo);

                    // BillAutoComplete runs after the flag is cleared, as it runs after the flag
                    // is set in AllowOutStock.
                    BillAutoComplete(args, InvoiceNo);
                }
            }

            CallStartReFlesh(mBLLAutoFlesh, args, InvoiceNo, new t_BigID(), new t_Status((byte)0));
        }
        #endregion 反允许发货
    }
}
