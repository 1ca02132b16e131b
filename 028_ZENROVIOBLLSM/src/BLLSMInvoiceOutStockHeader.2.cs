/*
 * Approves, unapproves and generates outbound delivery bills (发货单). Each method first reads and
 * checks the header and detail rows outside any transaction, then wraps its database writes in a
 * delegate that is handed to ExecuteInTransaction. Optional steps run through DB_ hook fields, and
 * each hook is called only when it has been assigned. Approval and unapproval work on an existing
 * OutStockHeaderNo. Generation instead fills in the caller's detail table from current stock-out
 * and invoice data, then inserts a new header with its matched details and returns the new id
 * through its out parameter.
 */
namespace ZENROVIO.BLLSM
{
	using System;
	using System.Data;
	using System.Text;
	using CYSAREX.DWPUB.BLL;
	using ZENROVIO.BLLCommon;
	using CYSAREX.DWPUB.Contants;
	using ZENROVIO.DALProfile;
	
	#region BLLSMInvoiceOutStockHeader
	/// <summary>
	/// <content>
	/// 名称:发货单 /BLLSMInvoiceOutStockHeader.cs
	/// 摘要: /发货单  BLL业务逻辑层
	/// </content>
	/// </summary>
	public partial class BLLSMInvoiceOutStockHeader : BLLObjectBase
	{
        #region 发货单 审核
        /// <summary>
        /// 发货单 审核
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void BLLSMInvoiceOutStockHeader_Approve(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID OutStockHeaderNo)
        {
            t_Desc BillCodeDesc = new t_Desc();
            t_Desc ActualAddress = new t_Desc();
            t_nDesc OutStockDescription = new t_nDesc();

            DataTable dt;
            DBHelper.ExecInTransDelegate invokeFun;

            // The header table is disposed when this block ends, so the fields needed later are
            // copied out before it closes. No row means the bill no longer exists.
            using (DataTable dtHeader = (DataTable)mSMInvoiceOutStockHeader.GetSMInvoiceOutStockHeader(args, OutStockHeaderNo))
            {
                if (dtHeader.Rows.Count <= 0)
                {
                    throw new Exception("该发货单已不存在,请检查后重新操作");
                }

                DataRow dr = dtHeader.Rows[0];

                int VersionDone;

                // A null or blank BillVersionDone counts as 0, which means not submitted. Any
                // other text must parse as an integer, or Convert.ToInt32 throws a
                // FormatException; for example "3 " trims to "3" and gives 3.
                if (dr["BillVersionDone"] == DBNull.Value || dr["BillVersionDone"].ToString().TrimEnd().CompareTo("") == 0)
                {
                    VersionDone = 0;
                }
                else
                {
                    VersionDone = Convert.ToInt32(dr["BillVersionDone"].ToString().TrimEnd());
                }


                // ApproveStatus is parsed the same way, with blank or null giving 0. Here 2 is the
                // value that marks the bill as already approved.
                int Status = dr["ApproveStatus"] == DBNull.Value || dr["ApproveStatus"].ToString().TrimEnd().CompareTo("") == 0 ? 0 : Convert.ToInt32(dr["ApproveStatus"].ToString().TrimEnd());

                BillCodeDesc.SetValueWithObject(dr["BillCode"]);
                ActualAddress.SetValueWithObject(dr["ActualAddress"]);
                OutStockDescription.SetValueWithObject(dr["OutStockDescription"]);

                // Both checks run before any transaction starts, so a rejected bill leads to no
                // writes. The submission check comes before the duplicate-approval check.
                if (VersionDone == 0)
                {
                    throw new Exception("该发货单未提交,不能进行审核");
                }
                if (Status == 2)
                {
                    throw new Exception("该发货单已审核,不能重复审核");
                }

                BillCodeDesc.IsNullToEmpty();
                ActualAddress.IsNullToEmpty();
                OutStockDescription.IsNullToEmpty();
            }

            // The detail table is loaded outside the transaction and captured by the delegate
            // below. A null or empty result stops approval.
            dt = (DataTable)mSMInvoiceOutStockHeader.GetSMInvoiceOutStockDetail(args, OutStockHeaderNo);

            if (dt == null || dt.Rows.Count <= 0)
            {
                throw new Exception("没有找到对应单据明细,审核失败");
            }

            // The steps in this delegate run in the order written inside one ExecuteInTransaction
            // call. Any exception thrown here propagates out of ExecuteInTransaction to the
            // caller.
            invokeFun = delegate
            {
				string strState;
				// The stock-status hook is optional. When it is set, it must return a non-null
				// string, because ToUpper is called on the result. A case-insensitive match with
				// the InTransit enum name refuses approval before the header is finished.
				if (DB_GetSMStockStatusBySMInvoiceOutStockHeader != null)
				{
					strState = DB_GetSMStockStatusBySMInvoiceOutStockHeader(args, OutStockHeaderNo);
					if (strState.ToUpper() == EnumInventoryStatus.InTransit.ToString().ToUpper())
					{
						new t_Desc("OutStockHeaderNo");
						throw new Exception("有货在途中，发货后运输时间确认，才能审核通过！");
					}
				}
 				                
				// The header is finished first. The stock audit, the CST update,
				// qualification-failure handling and cost-detail insertion then follow in that
				// order.
				mSMInvoiceOutStockHeader.FinishSMInvoiceOutStockHeader(args, OutStockHeaderNo, SessionID);

                if (dt.Rows.Count > 0)
                {
					if (DB_AuditSMStockEx != null)
					{
						DB_AuditSMStockEx(args,SessionID,LoginName, OutStockHeaderNo);
					}                    
                }

				// Unlike the other calls here, this CST update takes no DALExecuteArgs.
				mSMInvoiceOutStockHeader.UpdateSMinvoiceOutStockOnCST(SessionID, OutStockHeaderNo);
				
				if (DB_DealSMQualificationFailProcess != null)
				{
					DB_DealSMQualificationFailProcess(args, SessionID, OutStockHeaderNo);
				}
				if (DB_InsertCSTCostDetailBySMMain != null)
				{
					DB_InsertCSTCostDetailBySMMain(args, SessionID, LoginName, OutStockHeaderNo);
				}
            };

            ExecuteInTransaction(args, invokeFun);
        }
        #endregion

        #region 发货单 反审核
        /// <summary>
        /// 发货单 反审核
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void BLLSMInvoiceOutStockHeader_UnApprove(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID OutStockHeaderNo)
        {
            // Holds the trimmed BillCode, or "" when the column is DBNull.
            string ExcludedBillCode = "";

            DataTable dt;
            DBHelper.ExecInTransDelegate invokeFun;

            using (DataTable dtHeader = (DataTable)mSMInvoiceOutStockHeader.GetSMInvoiceOutStockHeader(args, OutStockHeaderNo))
            {
                if (dtHeader.Rows.Count <= 0)
                {
                    throw new Exception("该发货单已不存在,请检查后重新操作");
                }

                DataRow dr = dtHeader.Rows[0];
                int VersionDone;

                if (dr["BillVersionDone"] == DBNull.Value || dr["BillVersionDone"].ToString().TrimEnd().CompareTo("") == 0)
                {
                    VersionDone = 0;
                }
                else
                {
                    VersionDone = Convert.ToInt32(dr["BillVersionDone"].ToString().TrimEnd());
                }

                int Status = dr["ApproveStatus"] == DBNull.Value || dr["ApproveStatus"].ToString().TrimEnd().CompareTo("") == 0 ? 0 : Convert.ToInt32(dr["ApproveStatus"].ToString().TrimEnd());

                ExcludedBillCode = ((dr["BillCode"] == DBNull.Value) ? "" : dr["BillCode"].ToString().Trim());

                // Only status 0 blocks unapproval, so any other ApproveStatus value passes this
                // check.
                if (Status == 0)
                {
                    throw new Exception("该发货单未审核,不能进行反审核");
                }
            }

            // As in approval, the detail rows are read before the transaction, and an empty result
            // rejects the request without writing anything.
            dt = (DataTable)mSMInvoiceOutStockHeader.GetSMInvoiceOutStockDetail(args, OutStockHeaderNo);

            if (dt == null || dt.Rows.Count <= 0)
            {
                throw new Exception("没有找到对应单据明细,反审核失败");
            }

            invokeFun = delegate
            {
				// The invoice detail is read before the header is un-finished. The later decision
				// to call UpdateSMInvoiceUnApprove is therefore based on the rows as they stood
				// before this unapproval.
				DataTable dtInvoice = (DataTable)mSMInvoiceOutStockHeader.GetSMInvoiceDetail(args, OutStockHeaderNo);

				// The header is reverted first, and the stock unapproval hook runs after it.
				mSMInvoiceOutStockHeader.UnFinishSMInvoiceOutStockHeader(args, OutStockHeaderNo, SessionID);

				if (DB_UnApproveSMStockEx != null)
				{
					DB_UnApproveSMStockEx(args, SessionID, LoginName, OutStockHeaderNo);
				}

				// The invoice-side reversal runs only when linked invoice detail rows were found.
				if (dtInvoice != null && dtInvoice.Rows.Count > 0)
				{
					mSMInvoiceOutStockHeader.UpdateSMInvoiceUnApprove(SessionID, OutStockHeaderNo);
				}

				mSMInvoiceOutStockHeader.UpdateSMinvoiceOutStockOnCST(SessionID, OutStockHeaderNo);
				// This runs between the CST update and the capacity rollback.
				ClearAllowSocketBy(args, SessionID, OutStockHeaderNo);

				if (DB_RollBackSMCapacityEx != null)
				{
					DB_RollBackSMCapacityEx(args, SessionID, OutStockHeaderNo);
				}
				// The same cost-detail hook is also called at the end of approval, so both paths
				// refresh cost detail for the bill.
				if (DB_InsertCSTCostDetailBySMMain != null)
				{
					DB_InsertCSTCostDetailBySMMain(args, SessionID, LoginName, OutStockHeaderNo);
				}

				// The two order-status hooks run last, after stock, CST, capacity and cost have
				// been reverted.
				if (DB_AfterUnApproveUpdateStatusForOrderSM != null)
				{
					DB_AfterUnApproveUpdateStatusForOrderSM(args, SessionID, LoginName, OutStockHeaderNo);
				}
				if (DB_AfterUnApproveUpdateStatusForOrderSMByOrderIDEX != null)
				{
					DB_AfterUnApproveUpdateStatusForOrderSMByOrderIDEX(args, SessionID, LoginName, OutStockHeaderNo);
				}
            };

            ExecuteInTransaction(args, invokeFun);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ClearAllowSocketBy(DALExecuteArgs args, t_BigID SessionID, t_BigID OutStockHeaderNo)
        {
        }
        #endregion

        #region 产生发货单
        /// <summary>
        /// 产生发货单
        /// </summary>
        /// <param name="args"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void BLLSMInvoiceOutStockHeader_GenSMInvoiceOutStock(DALExecuteArgs args,out t_BigID OutStockHeaderNo, t_DTSmall BillDate, t_Object DTDetail)
        {
            t_nDesc HeaderRemark = new t_nDesc();

			// The out parameter is assigned at once, so it is definitely assigned on every path.
			// It receives the new id only at the very end.
			OutStockHeaderNo = new t_BigID();

            HeaderRemark.IsNullToEmpty();
            t_BigID HeaderId = new t_BigID();
            t_nDesc BillCoding = new t_nDesc();

            // The as cast yields null when DTDetail.Value is not a DataTable.
            DataTable dtDetail = DTDetail.Value as DataTable;

            t_ID BillTypeRef = new t_ID(222);

            DataTable dtPre;
            DataTable SNDetail;
            DBHelper.ExecInTransDelegate invokeFun;

            dtPre = (DataTable)mBDBillCoding.FindBillCoding(args, BillTypeRef);
            t_Table CurrentTable = new t_Table(dtPre);

            new t_Desc("OutStockHeaderNo");
            new t_nDesc("SMInvoiceOutStockHeader");
            // Builds a one-row table with BillDate and Description. A column stays DBNull when its
            // input has no value. AcceptChanges marks the row unchanged before the table is
            // wrapped as PreviousTable.
            DataTable dt = new DataTable();

            dt.Columns.Add("BillDate", typeof(DateTime));
            dt.Columns.Add("Description", typeof(string));

            DataRow drM = dt.NewRow();
            dt.Rows.Add(drM);
            if (BillDate.Value.HasValue)
                drM["BillDate"] = BillDate.Value;
            if (HeaderRemark.Value != null)
                drM["Description"] = HeaderRemark.Value;
            dt.AcceptChanges();
            t_Table PreviousTable = new t_Table(dt);

            // These plan columns are added when absent so that the assignments from invoice detail
            // in the loop below do not fail on a missing column.
            if (dtDetail.Columns.Contains("FramOutStockPlanQty") == false)
                dtDetail.Columns.Add("FramOutStockPlanQty", typeof(int));
            if (dtDetail.Columns.Contains("FanOutStockPlanQty") == false)
                dtDetail.Columns.Add("FanOutStockPlanQty", typeof(int));
            if (dtDetail.Columns.Contains("GlassOutStockPlanQty") == false)
                dtDetail.Columns.Add("GlassOutStockPlanQty", typeof(int));
            if (dtDetail.Columns.Contains("WaistOutStockPlanQty") == false)
                dtDetail.Columns.Add("WaistOutStockPlanQty", typeof(int));
            if (dtDetail.Columns.Contains("BoardOutStockPlanQty") == false)
                dtDetail.Columns.Add("BoardOutStockPlanQty", typeof(int));
            if (dtDetail.Columns.Contains("FittingOutStockPlanQty") == false)
                dtDetail.Columns.Add("FittingOutStockPlanQty", typeof(int));
            if (dtDetail.Columns.Contains("OtherOutStockPlanQty") == false)
                dtDetail.Columns.Add("OtherOutStockPlanQty", typeof(int));
            if (dtDetail.Columns.Contains("OutStockPlanTime") == false)
                dtDetail.Columns.Add("OutStockPlanTime", typeof(DateTime));

            if (dtDetail != null)
            {
                // Each row must have an InvoiceDetailID convertible to Int64 and a SNCodeStr
                // column.
                foreach (DataRow dr in dtDetail.Rows)
                {
                    t_BigID id = new t_BigID(Convert.ToInt64(dr["InvoiceDetailID"]));
                    string SNCodeStr = dr["SNCodeStr"].ToString().Trim();
                    // Serial checks and stock-out copying happen only for rows whose trimmed
                    // SNCodeStr is non-blank.
                    if (SNCodeStr.CompareTo("") != 0)
                    {
                        // Looks up existing outbound serial rows for this serial string with
                        // header id 0. Any match throws, with one message line per found row, so a
                        // single conflict stops the whole generation before any write.
                        using (DataTable dtSMSN = (DataTable)mSMInvoiceOutStockDetailSN.GetSMInvoiceOutStockDetailSN(args, new t_BigID(0L), new t_nDesc(SNCodeStr)))
                        {
                            if (dtSMSN.Rows.Count > 0)
                            {
                                StringBuilder errorMsg = new StringBuilder();
                                errorMsg.AppendLine("");
                                foreach (DataRow drSMSN in dtSMSN.Rows)
                                {
                                    string SNCode = drSMSN["SNCode"].ToString().Trim();
                                    string SNBillCoding = drSMSN["BillCoding"].ToString().Trim();
                                    errorMsg.AppendLine(string.Format("", SNCode, SNBillCoding));
                                }
                                throw new Exception(errorMsg.ToString());
                            }
                        }
                        // When stock-out data exists for this detail id and serial string, its
                        // first row supplies the Current* quantity columns. Those columns are not
                        // added above, so dtDetail must already contain them.
                        using (DataTable dtSMStockOut = (DataTable)mSMInvoiceOutStockHeader.GetSMStockOutBySN(args, id, SNCodeStr))
                        {
                            if (dtSMStockOut != null && dtSMStockOut.Rows.Count > 0)
                            {

                                dr["CurrentFittingOutStockPlanQty"] = dtSMStockOut.Rows[0]["FittingQty"];
                                dr["CurrentOutStockPlanQty"] = dtSMStockOut.Rows[0]["SNQty"];
                                dr["CurrentBoardOutStockPlanQty"] = dtSMStockOut.Rows[0]["WaistQty"];
                                dr["CurrentGlassOutStockPlanQty"] = dtSMStockOut.Rows[0]["GlassQty"];
                                dr["CurrentWaistOutStockPlanQty"] = dtSMStockOut.Rows[0]["BoardQty"];
                                dr["CurrentFanOutStockPlanQty"] = dtSMStockOut.Rows[0]["FanQty"];
                                dr["CurrentFramOutStockPlanQty"] = dtSMStockOut.Rows[0]["FrameQty"];
                                dr["CurrentOtherOutStockPlanQty"] = dtSMStockOut.Rows[0]["OtherQty"];
                            }
                        }
                    }

                    // The invoice detail found by detail id (header id 0) overwrites the plan
                    // quantities and plan time from its first row. With no row, the added columns
                    // keep DBNull for this detail.
                    using (DataTable dtSMStockOutDetail = (DataTable)mSMInvoiceDetail.GetSMInvoiceDetail(args, new t_BigID(0L), id))
                    {
                        if (dtSMStockOutDetail.Rows.Count > 0)
                        {
                            dr["GlassOutStockPlanQty"] = dtSMStockOutDetail.Rows[0]["GlassOutStockPlanQty"];
                            dr["OtherOutStockPlanQty"] = dtSMStockOutDetail.Rows[0]["OtherOutStockPlanQty"];
                            dr["WaistOutStockPlanQty"] = dtSMStockOutDetail.Rows[0]["WaistOutStockPlanQty"];
                            dr["FanOutStockPlanQty"] = dtSMStockOutDetail.Rows[0]["FanOutStockPlanQty"];
                            dr["BoardOutStockPlanQty"] = dtSMStockOutDetail.Rows[0]["BoardOutStockPlanQty"];
                            dr["FittingOutStockPlanQty"] = dtSMStockOutDetail.Rows[0]["FittingOutStockPlanQty"];
                            dr["FramOutStockPlanQty"] = dtSMStockOutDetail.Rows[0]["FramOutStockPlanQty"];
                            dr["OutStockPlanTime"] = dtSMStockOutDetail.Rows[0]["OutStockPlanTime"];
                        }
                    }
                }
            }

            invokeFun = delegate
            {
                // Inside the transaction, any existing serial detail rows for HeaderId abort
                // generation with a duplicate bill-number error, before the insert.
                SNDetail = (DataTable)mSMInvoiceOutStockDetailSN.GetSMInvoiceOutStockDetailSN1(args, HeaderId, new t_BigID(0L), new t_nDesc("OutStockHeaderNo"));
                if (SNDetail.Rows.Count > 0)
                {
                    throw new Exception("单据编号已存在,生成发货单失败");

                }

                // The header and its matched details are inserted from dtDetail as enriched by the
                // loop above.
                mSMInvoiceOutStockHeader.InsertSMInvoiceOutStockHeaderMatch(args, HeaderId, new t_Table(dtDetail));
            };

            ExecuteInTransaction(args, invokeFun);

            // Runs only if ExecuteInTransaction returned normally. If it threw, the caller's
            // OutStockHeaderNo stays the fresh t_BigID assigned at the start.
            OutStockHeaderNo.Value = HeaderId.Value;
        } 
        #endregion
    }
	#endregion
}
