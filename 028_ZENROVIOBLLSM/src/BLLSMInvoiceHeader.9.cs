/*
 * Handles review-state changes on a sales invoice order: reversing the first or second review,
 * checking whether the order is under review, multi-level approve and unapprove, completion, and a
 * few pass-through updates. Most methods read the header row through mSMInvoiceHeader and check it
 * outside any transaction. They then hand the change to a context object whose method runs under
 * ExecuteInTransaction. UnVersionDoneBill reloads the header after its checks and starts a refresh
 * only once the transaction call has returned.
 */
using System;
using System.Data;
using InvoiceCompletion;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.IBLLSM;
using ZENROVIO.IDALSM;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLSM
{
	public partial class BLLSMInvoiceHeader : BLLObjectBase, IBLLSMInvoiceHeader
	{
		//订单反审核
		public void UnVersionDoneBill(DALExecuteArgs args, t_BigID InvoiceNo, t_Status VersionDoneType)
		{
			// The state object carries the invoice id, the requested reversal level and the loaded
			// review flags into SyncBillVersionDone, which runs later inside the transaction.
			BillVersionSyncState _state = new BillVersionSyncState();
			_state.Owner = this;
			_state.Status = VersionDoneType;
			_state.InvoiceId = InvoiceNo;
			t_Amount _nOriginalInvoiceAmount = new t_Amount(0);
			t_BigID _nCustomerNCodeID = new t_BigID();
			_state.BillVersionStatus = new t_Status();
			_state.VersionStatus = new t_Status();
			// Any existing receipt detail blocks the reversal, and this check happens before the
			// header row is even read.
			if (((DataTable)this.mSMInvoiceHeader.GetReceiveDetail(args, _state.InvoiceId)).Rows.Count > 0)
			{
				throw new Exception("订单[" + _state.InvoiceId.Value + "]订单已经生成过收款单，请先删除相关联的收款单据！");
			}
			//取出订单的基本数据
			DataTable _dtInvoiceDate = null;
			_dtInvoiceDate = (DataTable)this.mSMInvoiceHeader.GetSMInvoiceHeaderFew(args, _state.InvoiceId);
			try
			{
				// When no header row comes back, none of the checks below run and the method still
				// goes on to the transaction.
				if (_dtInvoiceDate.Rows.Count > 0)
				{
					DataRow _drOrderRow = _dtInvoiceDate.Rows[0];
					_state.BillVersionStatus.SetValueWithObject(_drOrderRow["BillVersionDone1"]);
					_state.VersionStatus.SetValueWithObject(_drOrderRow["BillVersionDone2"]);
					// Both flags go through IsNullToZero before they are compared with 0 further
					// down.
					_state.BillVersionStatus.IsNullToZero();
					_state.VersionStatus.IsNullToZero();

					int _nIsAllowProduce = 0;
					if (_drOrderRow["OriginalInvoiceAmount"] != DBNull.Value && Convert.ToString(_drOrderRow["OriginalInvoiceAmount"]).TrimEnd() != "")
					{
						_nOriginalInvoiceAmount.Value = Convert.ToDecimal(_drOrderRow["OriginalInvoiceAmount"]);
					}
					_nCustomerNCodeID.Value = Convert.ToInt64(_drOrderRow["CustomerNCodeID"]);

					// The nested conditional turns DBNull or blank text into "0" before
					// Convert.ToInt32. For example "1  " trims to "1" and gives 1, while "" gives
					// 0. Non-numeric text would make Convert.ToInt32 throw.
					_nIsAllowProduce = Convert.ToInt32((_drOrderRow["IsAllowProduce"] != DBNull.Value) ? (Convert.ToString(_drOrderRow["IsAllowProduce"]).TrimEnd() != "" ? Convert.ToString(_drOrderRow["IsAllowProduce"]).TrimEnd() : "0") : "0");
					int _nApproveStatus = Convert.ToInt32((_drOrderRow["ApproveStatus"] != DBNull.Value) ? (Convert.ToString(_drOrderRow["ApproveStatus"]).TrimEnd() != "" ? Convert.ToString(_drOrderRow["ApproveStatus"]).TrimEnd() : "0") : "0");
					int _nBillVersionDone = Convert.ToInt32((_drOrderRow["BillVersionDone"] != DBNull.Value) ? (Convert.ToString(_drOrderRow["BillVersionDone"]).TrimEnd() != "" ? Convert.ToString(_drOrderRow["BillVersionDone"]).TrimEnd() : "0") : "0");

					// Approval status is checked before IsAllowProduce, so an order with both set
					// reports the approval message.
					if (_nApproveStatus != 0)
					{
						throw new Exception("该订单已回传确认，无法进行反审核！");
					}
					if (_nIsAllowProduce != 0)
					{
						throw new Exception("该订单已允许生产，无法进行反审核！");
					}

					// Status 1 reverses the first review and needs BillVersionDone1 to be
					// non-zero. Status 2 needs BillVersionDone2 to be non-zero. Any other value
					// skips the level check.
					if (_state.Status.Value == 1)
					{
						//反一审
						if (_state.BillVersionStatus.Value == 0)
						{
							throw new Exception("该订单未执行一审，无法再次进行反审核！");
						}
					}
					else if (_state.Status.Value == 2)
					{
						//反二审
						if (_state.VersionStatus.Value == 0)
						{
							throw new Exception("该订单未执行二审，无法再次进行反审核！");
						}
					}
				}

			}
			finally
			{
				// The validation table is disposed whether or not one of the checks threw.
				if (_dtInvoiceDate != null)
					_dtInvoiceDate.Dispose();
			}
			//被操作单据
			_state.LoadedTable = (DataTable)this.mSMInvoiceHeader.GetSMInvoiceHeaderFew(args, _state.InvoiceId);
			// SyncBillVersionDone works on the freshly read LoadedTable, because the validation
			// copy has already been disposed.
			DBHelper.ExecInTransDelegate _for_Variable = new DBHelper.ExecInTransDelegate(_state.SyncBillVersionDone);
			ExecuteInTransaction(args, _for_Variable);
			// The refresh runs outside the transaction, with an empty id and status 0, and only if
			// ExecuteInTransaction returned without throwing.
			this.mBLLAutoFlesh.StartReFlesh(args, _state.InvoiceId, new t_BigID(), new t_Status((byte)0));
		}



		/// <summary>
		/// Throws only when either review flag equals exactly 1. A missing header row passes, and
		/// so does a flag value such as 2.
		/// </summary>
		public void VerifyBillIsVersionDone(DALExecuteArgs args, t_BigID InvoiceNo)
		{


			t_Status _nBillVerDone = new t_Status();
			t_Status _nBillVerDone2 = new t_Status();
			//取出相关进度单据的状态
			DataTable dtOrder = null;
			try
			{
				// The query sits inside the try. If it throws, dtOrder stays null and the finally
				// disposes nothing.
				dtOrder = (DataTable)(this.mSMInvoiceHeader).GetSMInvoiceHeaderFew(args, InvoiceNo);
				if (dtOrder.Rows.Count > 0)
				{
					//判断当前单据的进度
					DataRow _drOrder = dtOrder.Rows[0];
					string _nBillCode = (string)Convert.ToString(_drOrder["BillCoding"]).TrimEnd();
					_nBillVerDone.SetValueWithObject(_drOrder["BillVersionDone1"]);
					_nBillVerDone2.SetValueWithObject(_drOrder["BillVersionDone2"]);
					_nBillVerDone.IsNullToZero();
					_nBillVerDone2.IsNullToZero();

					if (_nBillVerDone.Value == 1 || _nBillVerDone2.Value == 1)
					{
						throw (new Exception("订单[" + _nBillCode + "]正在审核中，本次操作被取消！"));
					}
				}
			}
			finally
			{
				if (dtOrder != null)
					dtOrder.Dispose();
			}
		}

		/// <summary>
		/// 内销发票多级审核
		/// </summary>
		public void MultiApprove(DALExecuteArgs args, t_BigID InvoiceNo, t_Bool IsApprove1, t_Bool IsApprove2, t_Bool IsFinalApprove)
		{

			// IsApprove2 becomes VersionDone1Flag and IsFinalApprove becomes VersionDone2Flag. All
			// of the work happens in ProcessVersionDone within a single transaction.
			DBHelper.ExecInTransDelegate _for_Variable1 = new DBHelper.ExecInTransDelegate(new MultiApproveContext { Owner = this, SubmitFlag = IsApprove1, VersionDone1Flag = IsApprove2, VersionDone2Flag = IsFinalApprove, InvoiceId = InvoiceNo }.ProcessVersionDone);
			ExecuteInTransaction(args, _for_Variable1);
		}


		/// <summary>
		/// 内销发票多级反审核
		/// </summary>
		public void MultiUnApprove(DALExecuteArgs args, t_BigID InvoiceNo, t_Bool IsApprove1, t_Bool IsApprove2, t_Bool IsFinalApprove)
		{

			// The flags are mapped the same way as in MultiApprove, here to DoneFlag1 and
			// DoneFlag2, and UndoInvoiceState runs in one transaction.
			DBHelper.ExecInTransDelegate _for_Variable2 = new DBHelper.ExecInTransDelegate(new MultiUnApproveContext { Owner = this, SubmitFlag = IsApprove1, DoneFlag1 = IsApprove2, DoneFlag2 = IsFinalApprove, InvoiceId = InvoiceNo }.UndoInvoiceState);
			ExecuteInTransaction(args, _for_Variable2);
		}



		/// <summary>
		/// 完结订单
		/// </summary>
		public void BillAutoComplete(DALExecuteArgs args, t_BigID InvoiceNo)
		{

			t_Bool nIsOrderReturnRecogn;

			// RefreshInvoiceCompletion runs first and supplies the flag that AutoComplete needs.
			// This method does not wrap the two calls in ExecuteInTransaction.
			CompletionUpdater.RefreshInvoiceCompletion(args, InvoiceNo, out nIsOrderReturnRecogn);
			//变更状态
			this.mSMInvoiceHeader.AutoComplete(args, InvoiceNo, nIsOrderReturnRecogn);
		}


		public void UpdateCustomerRequireDate(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo, t_DTSmall CustomerRequireDate)
		{

			// Forwards SessionID along with the invoice id and date, with no checks at this level.
			this.mSMInvoiceHeader.UpdateCustomerRequireDate(args, SessionID, InvoiceNo, CustomerRequireDate);
		}

		public void ReApproved(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
		{

			// The modify-bill business object is fetched by its numeric id. If its verification
			// throws, ReApproved is never called.
			IBLLSMModifyBillHeader _bllModifyBillHeader = (IBLLSMModifyBillHeader)GetBLLObject(1009901);
			_bllModifyBillHeader.VerifyIfExistsDetailModifing(args, InvoiceNo);

			this.mSMInvoiceHeader.ReApproved(args, InvoiceNo);

		}



		public void UnReApproved(DALExecuteArgs args, t_BigID SessionID, t_BigID InvoiceNo)
		{

			// SessionID is accepted but only args and InvoiceNo are forwarded.
			this.mSMInvoiceHeader.UnReApproved(args, InvoiceNo);

		}

		/// <summary>
		/// 订单修改完成后保存
		/// </summary>
		public void ModifyEditSubmit(DALExecuteArgs args, t_BigID InvoiceNo, t_nDesc InvoiceName, t_Status IsRedBill, t_DTSmall BillDate, t_Status SalesMode, t_BigID CustomerNCodeID, t_BigID DepartmentNCodeID, t_nUser MarkUser, t_BigID MarkUserNCodeID, t_DTSmall ReceiveDeadline, t_BigDesc Description, t_nDesc ContractNumber, t_BigID SalesTypeNCodeID, t_nDesc CustomConsigneeBy, t_nDesc DispatchAddress, t_nDesc OrderCustomerAddress, t_DTSmall CustomerRequireDate, t_nText DescriptionLong, t_nDesc MakeBillEmpNCodeName, t_Status PreferenceBill, t_nDesc EngineeringAddress, t_Status ProduceMode)
		{
			// BillDate is passed in a different position than in this method's signature, and
			// IsRedBill is not passed at all. The t_ID(11) and empty ids are fixed arguments of
			// Update.
			this.mSMInvoiceHeader.Update(args, new t_BigID(), InvoiceNo, InvoiceName, SalesMode, CustomerNCodeID, DepartmentNCodeID, MarkUser, MarkUserNCodeID, ReceiveDeadline, Description, ContractNumber, SalesTypeNCodeID, CustomConsigneeBy, DispatchAddress, OrderCustomerAddress, CustomerRequireDate, DescriptionLong, MakeBillEmpNCodeName, PreferenceBill, EngineeringAddress, ProduceMode, BillDate, new t_ID(11), new t_BigID(), new t_BigID());
		}



		/// <summary>
		/// 确认内销发票订单第一次审核
		/// </summary>
		public void Approve4CM(DALExecuteArgs args, t_BigID InvoiceNo)
		{

			// The literal texts "InvoiceNo" and "SMInvoiceHeader" go into the context as
			// Description and Note, and ApproveBills runs inside the transaction.
			DBHelper.ExecInTransDelegate _for_Variable3 = new DBHelper.ExecInTransDelegate(new Approve4CMContext { Owner = this, InvoiceId = InvoiceNo, Description = new t_Desc("InvoiceNo"), Note = new t_nDesc("SMInvoiceHeader") }.ApproveBills);
			ExecuteInTransaction(args, _for_Variable3);

		}


		/// <summary>
		/// 确认订单反第一次审核
		/// </summary>
		public void UnApprove4CM(DALExecuteArgs args, t_BigID InvoiceNo)
		{

			// The same two literal texts fill BillDescription and BillNote, and
			// DescriptionContext.Execute does the reversal inside the transaction.
			DBHelper.ExecInTransDelegate _for_Variable4 = new DBHelper.ExecInTransDelegate(new DescriptionContext { Owner = this, InvoiceId = InvoiceNo, BillDescription = new t_Desc("InvoiceNo"), BillNote = new t_nDesc("SMInvoiceHeader") }.Execute);
			ExecuteInTransaction(args, _for_Variable4);

		}
	}
}
