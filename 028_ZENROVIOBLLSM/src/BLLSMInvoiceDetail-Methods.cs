/*
 * Moves invoice lines into and out of stock. The stock-in methods look up the line or the invoice,
 * check the operator's customer permission with operation type 4, and then write through the
 * detail or header data objects. InStock turns three flag arguments into a status code and stores
 * it, then runs bill auto-completion and a refresh of the line. UnInStock and UnInStockByInvoiceNo
 * reverse stock-in for one line or a whole invoice, and refuse when nothing was stocked in. Their
 * paired writes run inside DALArgsExecInTrans so they commit or fail together. OutStock hands
 * every argument to OutStock_Inner.
 */
using System;
using System.Data;

using ZENROVIO.DALProfile; //进行数据库访问时所要引用的命名空间
using CYSAREX.DWPUB.BLL; //声明用到的类型的命名空间
using ZENROVIO.BLLCommon;

namespace ZENROVIO.BLLSM
{
    /// <summary>
    /// BLLSMInvoiceDetail 的摘要说明。
    /// </summary>
    public partial class BLLSMInvoiceDetail : BLLObjectBase, IBLLSM.IBLLSMInvoiceDetail
    {
        #region IBLLSMInvoiceDetail 成员

        #region InStock
        #region method

        #region  InStock
        /// <summary>
        /// 入库处理的主要方法
        /// </summary>
        /// <param name="args"></param>
        /// <param name="SessionID"></param>
        /// <param name="InvoiceDetailID">InvoiceDetail的唯一标识</param>
        /// <param name="IsUnInStock">是否是取消入库</param>
        /// <param name="IsPartInStock">是否是部分入库</param>
        /// <param name="IsInStocked">是否已入库</param>
        /// <param name="CurrentInStockedQty">当前入库数量</param>
        public void InStock(DALExecuteArgs args,
                            CYSAREX.DWPUB.BLL.t_BigID SessionID,
                            CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID,
                            CYSAREX.DWPUB.BLL.t_Bool IsUnInStock,
                            CYSAREX.DWPUB.BLL.t_Bool IsPartInStock,
                            CYSAREX.DWPUB.BLL.t_Bool IsInStocked,
                            CYSAREX.DWPUB.BLL.t_Qty CurrentInStockedQty)
        {
            // The line's row is read once here and supplies two things: the customer for the
            // permission check and the InvoiceNo used for auto-completion below.
            DataTable dataTable = mSMInvoiceDetail.GetSingle(args, new CYSAREX.DWPUB.BLL.t_BigID(),
                InvoiceDetailID);
            // When no row comes back, the permission check is skipped and billID below is built
            // from null.
            if (dataTable.Rows.Count > 0)
            {
                DataRow dr = dataTable.Rows[0];
                // The current operator is checked against the line's customer with operation type
                // 4, the same code every permission check in this file uses.
                mSBPermissionCustomerData.CheckOperateType(args,
                    new CYSAREX.DWPUB.BLL.t_nUser(GetOperator(args)),
                    new CYSAREX.DWPUB.BLL.t_BigID(dr["CustomerNCodeID"]),
                    new CYSAREX.DWPUB.BLL.t_Status((byte)4));
            }

            // Both bill-state guards run before the config read and the status write, so if either
            // throws, the line's stored state is left unchanged.
            VerifyBillNotModified(mIBLLSMModifyBillHeader, args, InvoiceDetailID);
            this.VerifyBillIsClosed(args, InvoiceDetailID);

            CYSAREX.DWPUB.BLL.t_BigID inOutStockType = new CYSAREX.DWPUB.BLL.t_BigID();//入库类型
            CYSAREX.DWPUB.BLL.t_SmallID configType = new CYSAREX.DWPUB.BLL.t_SmallID();
            t_Status Status_t = new t_Status();
            CYSAREX.DWPUB.BLL.t_Qty inStockQty = new CYSAREX.DWPUB.BLL.t_Qty();
            CYSAREX.DWPUB.BLL.t_BigID billID = new CYSAREX.DWPUB.BLL.t_BigID(dataTable.Rows.Count > 0 ? dataTable.Rows[0]["InvoiceNo"] : null);//订单的InvoiceNo
            #region 入库类型
            // The configured value read under this key decides whether the flag arguments below
            // set a status at all.
            mSBConfig.GetBigint(
                args,
                SessionID,
                new CYSAREX.DWPUB.BLL.t_Desc("SMInvoiceDetailInOutStockType"),
                out inOutStockType,
                out configType);
            #endregion

            #region 更新订单状态
            // The flags are mapped only when the configured value is 0; for any other value
            // Status_t keeps the value it was constructed with.
            if (inOutStockType.Value == 0)
            {
                // The flags are tested in order, so the first one set wins. For example,
                // IsUnInStock=0, IsPartInStock=1 and IsInStocked=1 gives 1. All three at zero
                // leave Status_t as constructed.
                if (IsUnInStock.Value != 0)
                    Status_t.Value = 0;
                else if (IsPartInStock.Value != 0)
                    Status_t.Value = 1;
                else if (IsInStocked.Value != 0)
                    Status_t.Value = 2;
            }
            // The status is written in every case, whether or not the flags were mapped above.
            mSMInvoiceDetail.UpdateState(
                args,
                SessionID,
                InvoiceDetailID,
                Status_t,
                inStockQty);
            #endregion

            #region 自动结单
            // billID is the line's InvoiceNo, read with the line above (empty when the line is
            // not found).
            this.BillAutoComplete(args, billID);//调用结单
            #endregion
            #region 自动刷新订单的类型
            // The line is refreshed after the state write and auto-completion, with an empty ID
            // and status 0, the same arguments UnInStock uses.
            this.mBLLAutoFlesh.FleshInvDetailByInvDetailID(args, new CYSAREX.DWPUB.BLL.t_BigID(), InvoiceDetailID, new CYSAREX.DWPUB.BLL.t_Status((byte)0));
            #endregion
        }
        #endregion
        #endregion
        #endregion

        #region UnInStock
        #region Method

        /// <summary>
        /// 按InvoiceDetailID进行取消入库
        /// </summary>
        /// <param name="args">数据库参数</param>
        /// <param name="SessionID">SessionID</param>
        /// <param name="InvoiceDetailID"></param>
        public void UnInStock(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID SessionID,
                                CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID)
        {
            CYSAREX.DWPUB.BLL.t_BigID InvoiceNo;

            // Here the bill-state guards come before the lookup, the reverse of InStock's order.
            VerifyBillNotModified(mIBLLSMModifyBillHeader, args, InvoiceDetailID);
            this.VerifyBillIsClosed(args, InvoiceDetailID);

            InvoiceNo = new CYSAREX.DWPUB.BLL.t_BigID();
            // This lookup passes SessionID, while InStock passes an empty t_BigID to
            // GetSingle.
            using (DataTable dataTable = mSMInvoiceDetail.GetSingle(args, SessionID,
                    InvoiceDetailID))
            {
                // A missing line is an error here, while InStock carries on without a row.
                if (dataTable.Rows.Count > 0)
                {
                    DataRow dr3 = dataTable.Rows[0];
                    #region 权限判定
                    this.mSBPermissionCustomerData.CheckOperateType(args,
                            new CYSAREX.DWPUB.BLL.t_nUser(GetOperator(args)),
                            new CYSAREX.DWPUB.BLL.t_BigID(dr3["CustomerNCodeID"]),
                            new CYSAREX.DWPUB.BLL.t_Status((byte)4));
                    #endregion
                    // Convert.ToInt64 throws if InvoiceNo is DBNull.
                    InvoiceNo.Value = Convert.ToInt64(dr3["InvoiceNo"]);//出入单总物流号
                    // A DBNull or blank status counts as "0", so Convert.ToInt32 below always gets
                    // a value to parse. For example, "  " becomes "0" and the line is rejected as
                    // never stocked in. A non-numeric status makes Convert.ToInt32 throw
                    // FormatException.
                    string inStockStatus = (dr3["InStockStatus"] == DBNull.Value
                        || dr3["InStockStatus"].ToString().TrimEnd() == "")
                        ? "0" : dr3["InStockStatus"].ToString().TrimEnd();
                    if (Convert.ToInt32(inStockStatus) == 0)
                        throw (new Exception("该订单并未入库，无法进行取消入库！"));
                }
                else
                    throw (new Exception("找不到该订单，请重新查询！"));//查询的订单没有找到
            }

            // If any out-stock detail exists for this line, the cancellation stops before any
            // write. Only the first row's BillCoding is reported, with error code 90013, and it is
            // an empty string when DBNull.
            using (DataTable outStockDataTable =
                (DataTable)QueryOutStockDetailByInvoiceDetail(mSMInvoiceOutStockDetail, args, SessionID, InvoiceDetailID))
            {
                if (outStockDataTable.Rows.Count > 0)
                {
                    DataRow dr2 = outStockDataTable.Rows[0];
                    string billCoding = dr2["BillCoding"] == DBNull.Value ? "" : dr2["BillCoding"].ToString().Trim();
                    throw (new TSDbException(90013, billCoding));
                }
            }

            // CancelInfo and Update_OITEMQTY run in this order inside one transaction, so the
            // cancellation and the quantity update commit or roll back together.
            this.DALArgsExecInTrans(args,
                delegate
                {
                    this.mSMInvoiceDetail.CancelInfo(
                           args,
                           SessionID,
                           InvoiceDetailID);
                    this.mSMInvoiceDetail.Update_OITEMQTY(args,
                           SessionID,
                           InvoiceDetailID);
                });

            // The refresh runs after the transaction, outside it. Unlike InStock, this method
            // triggers no auto-completion.
            this.mBLLAutoFlesh.FleshInvDetailByInvDetailID(args, new CYSAREX.DWPUB.BLL.t_BigID(), InvoiceDetailID, new CYSAREX.DWPUB.BLL.t_Status((byte)0));
        }
        #endregion
        #endregion

        #region UnInStockByInvoiceNo
        #region method
        /// <summary>
        /// 根据InvoiceNo取消入库
        /// </summary>
        /// <param name="InvoiceNo">下传订单号</param>
        public void UnInStockByInvoiceNo(DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID SessionID, CYSAREX.DWPUB.BLL.t_BigID InvoiceNo)
        {
            DBHelper.ExecInTransDelegate execHandle;

            // This looks up the invoice header rather than a line, and a missing header throws.
            using (DataTable dataTable =
                mSMInvoiceHeader.GetSingle(args, InvoiceNo))
            {
                if (dataTable.Rows.Count > 0)
                {
                    #region 权限判定
                    this.mSBPermissionCustomerData.CheckOperateType(args,
                            new CYSAREX.DWPUB.BLL.t_nUser(GetOperator(args)),
                            new CYSAREX.DWPUB.BLL.t_BigID(dataTable.Rows[0]["CustomerNCodeID"]),
                            new CYSAREX.DWPUB.BLL.t_Status((byte)4));
                    #endregion
                    // The same blank-to-"0" rule as in UnInStock is applied, but to the header's
                    // InvoiceInStockStatus, so the whole invoice is rejected when it was never
                    // stocked in.
                    string inStockStatus = (dataTable.Rows[0]["InvoiceInStockStatus"] == DBNull.Value ||
                         dataTable.Rows[0]["InvoiceInStockStatus"].ToString().TrimEnd() == "")
                        ? "0" : dataTable.Rows[0]["InvoiceInStockStatus"].ToString().TrimEnd();
                    if (Convert.ToInt32(inStockStatus) == 0)
                        throw (new Exception("该订单并未入库，无法进行取消入库！"));
                }
                else
                    throw (new Exception("找不到该订单，请重新查询！"));
            }

            DataTable invoiceDetailTable = this.mSMInvoiceDetail.Get_InvoiceDetailByInvoiceNo(args, SessionID, InvoiceNo);

            #region execHandle
            // The delegate is only built here; nothing in it runs until DALArgsExecInTrans invokes
            // it below.
            execHandle = delegate
            {
                //取消入库并释放修改库存信息
                this.mSMInvoiceDetail.UnInStockByInvoiceNo(
                      args,
                      SessionID,
                      InvoiceNo);

                #region 自动结单
                // Auto-completion runs inside the same transaction as the cancellation, so a
                // failure in either one rolls back both.
                BillAutoComplete(args, InvoiceNo);//调用结单
                #endregion
            };
            #endregion

            this.DALArgsExecInTrans(args, execHandle);
        }
        #endregion
        #endregion

        #region OutStock
        #region method

        /// <summary>
        /// 执行出库处理的方法
        /// </summary>
        /// <param name="args">args</param>
        /// <param name="SessionID">SessionID</param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="IsUnOutStock"></param>
        /// <param name="IsPartOutStock"></param>
        /// <param name="IsOutStocked"></param>
        /// <param name="OutStockFactQty"></param>
        public void OutStock(
            DALExecuteArgs args,
            CYSAREX.DWPUB.BLL.t_BigID SessionID,
            CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID, CYSAREX.DWPUB.BLL.t_Bool IsUnOutStock, CYSAREX.DWPUB.BLL.t_Bool IsPartOutStock,
            CYSAREX.DWPUB.BLL.t_Bool IsOutStocked, CYSAREX.DWPUB.BLL.t_Qty OutStockFactQty)
        {
           // Every argument is passed through unchanged, and no permission or bill-state check
           // happens at this level.
           OutStock_Inner(args, SessionID, InvoiceDetailID, IsUnOutStock, IsPartOutStock, IsOutStocked, OutStockFactQty);
        }
        #endregion
        #endregion
        #endregion


    }
}
