/*
 * Nested helper classes of BLLSMInvoiceDetail hold the ids, tables and owner reference that one
 * operation needs, and their methods pass a single DALExecuteArgs to every step. RunUnarrangeBill
 * reverses stock-in, stock-out and upstream references for one detail, then recalculates bill
 * completion around the order-follow update. ProcessDetailRows does a per-row reversal over a
 * DataTable and ends with one completion pass. GenerateDetailCoding asks the coding rule for a
 * detail code. When that yields nothing with state 0, it searches for a free prefix_number code
 * and stores it. InvoiceDetailContext only carries fields.
 */
using System;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLSM;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;

namespace ZENROVIO.BLLSM
{
	public partial class BLLSMInvoiceDetail : BLLObjectBase, ZENROVIO.IBLLSM.IBLLSMInvoiceDetail
	{
		/// <summary>
		/// 取消排产时的单据处理
		/// </summary>
		private sealed partial class BomImageSaveContext
		{
			/// <summary>
			/// 取消排产：撤消出入库、撤消上游引用、重写单据完成状态及订单履约情况
			/// </summary>
			/// <param name="o">数据库操作的相关参数。</param>
			internal void RunUnarrangeBill(DALExecuteArgs o)
			{
				InvoiceDetailOwner.mSMInvoiceDetail.UnInStock(o, InvoiceNo, InvoiceDetailId);		// 入库库存撤消
				InvoiceDetailOwner.mSMInvoiceDetail.UnOutStock(o, InvoiceNo, InvoiceDetailId);		// 出库库存撤消
				InvoiceDetailOwner.mSMInvoiceDetail.UnPlanned(o, InvoiceNo, OperatorId, ImageId, InvoiceDetailId);	// 更新上游引用表信息(反操作)

				// Completion is recalculated once before and once after the order-follow update
				// for CurrentActionType.UnArrangeBill, which receives a default id as its last
				// argument.
				InvoiceDetailOwner.BillAutoComplete(o, BillId);

				RegisterControl.OrderFollowManager.OrderFollowAction(o, CurrentActionType.UnArrangeBill, BillId, default(t_BigID));

				InvoiceDetailOwner.BillAutoComplete(o, BillId);
			}
		}

		/// <summary>
		/// 按单据明细行逐行撤消
		/// </summary>
		private sealed class DetailRowsContext
		{
			public DataTable DetailTable;
			public t_BigID InvoiceNo;
			public t_nUser OperatorId;
			public t_BigID InvoiceDetailId;
			public t_BigID BillId;
			public BLLSMInvoiceDetail InvoiceDetailOwner;

			/// <summary>
			/// 循环每一行明细记录：校验、撤消入库、撤消上游引用、重写钩稽信息
			/// </summary>
			/// <param name="o">数据库操作的相关参数。</param>
			internal void ProcessDetailRows(DALExecuteArgs o)
			{
				// An empty table skips the loop, but BillAutoComplete still runs for the bill.
				int count = DetailTable.Rows.Count;
				for (int i = 0; i < count; i++)
				{
					DataRow dr = DetailTable.Rows[i];

					t_BigID DetailID = default(t_BigID);
					// Convert.ToInt64 throws on a DBNull value, so processing stops at that row.
					DetailID.Value = Convert.ToInt64(dr["InvoiceDetailID"]);

					// Each row is verified before any of its reversals run.
					InvoiceDetailOwner.mIBLLSMModifyBillHeader.VerifyBillIsModify(o, DetailID);		// 校验单据数据是否被修改
					InvoiceDetailOwner.mSMInvoiceDetail.UnInStock(o, InvoiceNo, DetailID);			// 入库库存撤消
					// Here the context's InvoiceDetailId is passed before the row's own id,
					// whereas RunUnarrangeBill passes ImageId and then InvoiceDetailId.
					InvoiceDetailOwner.mSMInvoiceDetail.UnPlanned(o, InvoiceNo, OperatorId, InvoiceDetailId, DetailID);	// 更新上游引用表信息(反操作)

					InvoiceDetailOwner.mBLLAutoFlesh.StartReFlesh(o, default(t_BigID), DetailID, new t_Status((byte)0));	// 重写钩稽信息
				}

				InvoiceDetailOwner.BillAutoComplete(o, BillId);
			}
		}

		/// <summary>
		/// 生成单据明细行编码
		/// </summary>
		private sealed class CustomBrandState
		{
			public t_BigID InvoiceDetailId;
			public t_Table PrimaryTable;
			public t_Table SecondaryTable;
			public t_Desc CodingDescription;
			public t_nDesc Coding;
			public t_nDesc CodingPrefix;
			public t_BigID DetailIndexId;
			public BLLSMInvoiceDetail InvoiceDetailOwner;

			/// <summary>
			/// 按编码规则生成明细编码，规则未生成编码时按 前缀_序号 生成不重复的编码
			/// </summary>
			/// <param name="o">数据库操作的相关参数。</param>
			internal void GenerateDetailCoding(DALExecuteArgs o)
			{
				t_Bool CodingState = default(t_Bool);
				InvoiceDetailOwner.mBDBillCodingRule.CreateBillCoding_New(o, new t_BigID(220L), InvoiceDetailId, PrimaryTable, SecondaryTable, CodingDescription, ref Coding, new t_Bool((byte)1), out CodingState);
				Coding.IsNullToEmpty();

				// A code made only of trailing spaces counts as empty and falls through to the
				// state check.
				if (Coding.Value.TrimEnd() != "")		// 已生成编码
				{
					return;
				}

				byte? State = CodingState.Value;
				// The fallback runs only when the state is present and equals 0. Otherwise Coding
				// is left as the rule returned it.
				if (!(State.HasValue && State.Value == 0))
				{
					return;
				}

				t_ID IndexNO = new t_ID(0);
				bool IsExists;
				do
				{
					IndexNO.Value = IndexNO.Value + 1;
					// Numbers below 10 get a leading zero, so prefix "A" tries "A_01" through
					// "A_09", then "A_10". The search stops at the first code not already present
					// for this detail.
					if (IndexNO.Value < 10)
					{
						Coding.Value = CodingPrefix.Value + "_0" + IndexNO.Value;
					}
					else
					{
						Coding.Value = CodingPrefix.Value + "_" + IndexNO.Value;
					}

					IsExists = InvoiceDetailOwner.mSMInvoiceDetail.VerfiyDetailCodingIsExists(o, InvoiceDetailId, new t_Desc(Coding.Value));
				} while (IsExists);

				// The index that produced the free code is saved together with the code itself.
				InvoiceDetailOwner.mSMInvoiceDetail.UpdateDetailIndex(o, DetailIndexId, IndexNO);				// 细码更新
				InvoiceDetailOwner.mSMInvoiceDetail.UpdateDetailCoding(o, InvoiceDetailId, new t_Desc(Coding.Value));	// 编码更新
			}
		}

		/// <summary>
		/// 单据明细相关数据
		/// </summary>
		private sealed partial class InvoiceDetailContext
		{
			public t_BigID HeaderId;
			public DataTable DetailsTable;
			public t_Qty Attrib1Quantity;
			public t_Qty Attrib2Quantity;
			public t_Qty Attrib3Quantity;
			public t_nDesc Attrib4Description;
			public t_nDesc Attrib5Description;
			public t_nDesc Attrib6Description;
			public t_nDesc LotDescription;
			public DataTable SourceTable;
			public t_BigID RouteId;
			public t_Qty ProductionQuantity;
			public t_BigID TaskRecordId;
			public t_BigID LocationId;
			public t_DTSmall CreatedDate;
			public t_nDesc Label;
			public t_BigID ItemId;
			public t_ID IndexId;
			public t_BigID ReferenceId;
			public t_BigID ParentId;
			public BLLSMInvoiceDetail InvoiceDetailOwner;
		}
	}
}
