/*
 * Rolls back an approved out-stock bill through its header's UnApprove routine, then reworks each
 * detail row in order. For each row it sets the linked invoice detail's status and quantity from
 * label counts, drops an excluded code from the row's bill code list, clears the address and
 * description, refreshes invoice completion, and applies the quantity change to any linked
 * finished-product invoice detail. Once every row is done, the bill's SN code status is set to 2.
 * Writes go through the passed args, while some lookups use the context's own ExecuteArgs.
 */
using System;
using System.Data;

using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALSM;
using ZENROVIO.DALFactorySM;
using InvoiceCompletion;

namespace ZENROVIO.BLLSM
{
	public partial class BLLSMInvoiceOutStockHeader : BLLObjectBase
	{
		private sealed partial class OutStockContext
		{
			internal void OutStockInvoice(DALExecuteArgs o)
			{
				this.Owner.mSMInvoiceOutStockHeader.DALSMInvoiceOutStockHeader_UnApprove(o, this.BillId, this.Operator, this.HeaderId);

				foreach (DataRow row in this.DetailTable.Rows)
				{
					//发货单明细ID
					t_BigID paraInvoiceDetailID=new t_BigID(row["InvoiceDetailID"]);
					//发货单ID
					t_BigID paraInvoiceNo = new t_BigID(row["InvoiceNo"]);
					//发货状态修改字段
					t_Status paraInStockStatus = new t_Status(row["InStockStatus"]);
					//发货数量修改字段
					t_Qty paraInStockedQty = new t_Qty(row["InStockedQty"]);
					t_Status paraInStockStatusUpdate=null;
					t_Qty paraInStockedQtyUpdate = null;

					int intSNQty;
					int intDetailQty;
					int intSNTotalQty;

					intSNQty = Convert.ToInt32(row["SNQty"]);  //发货单标签数
					intDetailQty = Convert.ToInt32(row["OutStockedQty"]);  //发货数量
					intSNTotalQty = Convert.ToInt32(row["OutStockDetailTotalSNQty"]);  //标签累计总数

					// A row fails when the labels already shipped exceed this shipment, for
					// example 6 shipped against a label total of 8, and the exception stops the
					// rest of the loop.
					if ((intDetailQty - intSNTotalQty) < 0) //发货数量和已发数量的差如果小于0 表示该标签数已经被使用，不能进行审核操作
					{
						throw new Exception("本次发货数与已发货数的和大于标签数，审核失败！");
					}

					// Status 0 with quantity 0 applies when shipped plus label total equals the
					// label count, for example 6 + 4 = 10. Otherwise status 1 keeps the
					// difference, for example 6 − 2 = 4.
					if ((intDetailQty + intSNTotalQty) == intSNQty)  //如果发货单中的标签数等于发货数量，审核修改状态为0，数量为0
					{
						paraInStockStatusUpdate = new t_Status((byte)0);
						paraInStockedQtyUpdate = new t_Qty(0m);
					}
					else
					{
						paraInStockStatusUpdate = new t_Status((byte)1);
						paraInStockedQtyUpdate = new t_Qty((decimal)(intDetailQty - intSNTotalQty));//若总数减已发总数的差为负数，说明标签内数量已经别使用，不能审核
					}


					this.Owner.mSMInvoiceDetail.OutStock(o, this.BillId,
						paraInvoiceDetailID,paraInStockStatus,paraInStockedQty,
						paraInStockStatusUpdate,
						paraInStockedQtyUpdate);

					// The list is rebuilt only when an excluded code is set and the row has a
					// non-blank code. For example, "A,B,,C" with "B" excluded becomes "A,C", and
					// empty entries are dropped even when the code is absent.
					if (this.ExcludedBillCode != "" && row["BillCode"]!=System.DBNull.Value && (row["BillCode"].ToString()).Trim() != "")
					{
						string str = row["BillCode"].ToString().Trim();
						string strFor = "";
						foreach (string obj in str.Split(','))
						{
							if (obj != this.ExcludedBillCode && obj != "")
							{
								if (strFor != "")
									strFor = strFor + ",";
								strFor = strFor + obj;
							}
						}
						this.Owner.mSMInvoiceDetailEX.SaveBillCode(o, paraInvoiceDetailID, new t_Desc(strFor));
					}

					this.Owner.mSMInvoiceDetailEX.SaveActualAddress(o, paraInvoiceDetailID, null);

					this.Owner.mSMInvoiceDetail.OutStockDescription_Update(o, this.BillId,
						new t_nUser(this.ExecuteArgs.LoginName),
						paraInvoiceDetailID,null);

					//发货单状态修改
					t_Bool paraBool;
					// The out flag from the completion refresh decides whether the invoice header
					// is auto-completed.
					CompletionUpdater.RefreshInvoiceCompletion(o, paraInvoiceNo, out paraBool);
					this.Owner.mSMInvoiceHeader.AutoComplete(o, paraInvoiceNo, paraBool);

					#region  成品发货单发货数累计修改状态
					long invoiceNo = 0;
					long invoiceDetailId = 0;
					decimal decFinishProductQty = 0;
					using (DataTable dtBack1 = this.Owner.mSMInvoiceDetailEX.GetSMInvoiceDetailEXFew(this.ExecuteArgs, paraInvoiceDetailID) as DataTable)
					{
						if (dtBack1.Rows.Count > 0)
						{
							if (dtBack1.Rows[0]["FinishProductInvoiceDetailID"] != System.DBNull.Value)
							{
								invoiceDetailId = Convert.ToInt64(dtBack1.Rows[0]["FinishProductInvoiceDetailID"]);
							}
							else
							{
								invoiceDetailId = 0;
							}
						}
					}

					// A zero id, from a missing EX row or a null link, skips the finished-product
					// update.
					if (invoiceDetailId > 0)
					{
						DataTable dtBack4 = this.Owner.mSMInvoiceDetail.GetSMInvoiceDetailByInvoiceDetailIDFew(this.ExecuteArgs, null, new t_BigID(invoiceDetailId)) as DataTable;
						if (dtBack4.Rows.Count > 0)
						{
							invoiceNo = Convert.ToInt64(dtBack4.Rows[0]["InvoiceNo"]);
							if (dtBack4.Rows[0]["OutStockedQty"] != System.DBNull.Value)
							{
								decFinishProductQty = Convert.ToDecimal(dtBack4.Rows[0]["OutStockedQty"]);
							}
							else
							{
								decFinishProductQty = decimal.Zero;
							}
						}

						// The label total is subtracted from the linked detail's shipped quantity,
						// for example 20 − 4 = 16. If no detail row was found, the result is
						// negative.
						decFinishProductQty = decFinishProductQty - intSNTotalQty;

						// invoiceNo stays 0 when the lookup returned no rows, so nothing is
						// written then.
						if (invoiceDetailId > 0 && invoiceNo > 0)
						{
							this.Owner.mSMInvoiceDetail.OutStock(o, this.BillId, new t_BigID(invoiceDetailId),
								paraInStockStatus, paraInStockedQty,
								paraInStockStatusUpdate,
								new t_Qty(decFinishProductQty));

							int intBack = 0;
							DataTable dtBack2 = this.Owner.mSMInvoiceHeader.GetSMInvoiceHeaderFew(o, new t_BigID(invoiceNo)) as DataTable;
							// The flag becomes 1 only when both the dispatch status and the
							// in-stock status read "2". Otherwise the header is passed 0.
							if (dtBack2.Rows.Count > 0
								&& dtBack2.Rows[0]["InvoiceDispatchStatus"] != System.DBNull.Value && (dtBack2.Rows[0]["InvoiceDispatchStatus"].ToString()).Trim() == "2"
								&& dtBack2.Rows[0]["InvoiceInStockStatus"] != System.DBNull.Value && (dtBack2.Rows[0]["InvoiceInStockStatus"].ToString()).Trim() == "2")
							{
								intBack = 1;
							}
							this.Owner.mSMInvoiceHeader.AutoComplete(this.ExecuteArgs, new t_BigID(invoiceNo), new t_Bool(intBack));
						}
					}
					#endregion
				}

				// This runs after all rows succeed, and uses status 2 to mark the bill as shipped.
				this.Owner.mSMInvoiceOutStockHeader.DALSMInvoiceOutStockHeader_UpdateSNCodeOutStockStatus(o, this.HeaderId,
					//将出库单状态设为已发货
					new t_Status((byte)2)
					);
			}
		}

		private sealed partial class BuildContext
		{
			public t_BigID HeaderId;
			public t_nDesc Description;
			public t_DTSmall DispatchType;
			public t_nDesc HeaderRemark;
			public t_nDesc BillCoding;
			public t_Table CurrentTable;
			public t_Table PreviousTable;
			public DataTable DetailRows;
			public DALExecuteArgs ExecArgs;
			public BLLSMInvoiceOutStockHeader Owner;
		}
	}
}
