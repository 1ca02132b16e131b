/*
 * Static helpers that cast `object` arguments to their real types and forward them to DAL
 * interfaces or to `DataTable`, `DataView` and string members, plus nested state classes for
 * inserting a receive header and for reversing an approved receipt. Each helper is a single cast
 * and call, so an argument of the wrong type throws `InvalidCastException` at the cast.
 * `ReceiveContext` carries an `InsertHeaderContext` whose `Owner` supplies the DAL objects, and
 * after the header insert it writes the returned receive number onto each invoice listed in
 * `Description`. `ApproveState` reads an `UnApproveContext` and runs the unapprove, unsubmit,
 * invoice, credit, fund-book and detail-deletion steps in a fixed order through the owner's DAL
 * fields.
 */
#pragma warning disable 1591

namespace ZENROVIO.BLLSM
{
	using System;
	using System.Collections;
	using System.Data;
	using ZENROVIO.BLLCommon;
	using ZENROVIO.DALProfile;
	using ZENROVIO.IDALSM;
	using CYSAREX.DWPUB.BLL;

	public partial class BLLSMReceiveAmount : BLLObjectBase
	{
		internal static object FetchInvoiceDetailsByInvoiceNo(object dal, object executeArgs, t_BigID invoiceNo, t_BigID headerId)
		{
			return ((IDALSMInvoiceDetail)dal).GetSMInvoiceDetailByInvoiceNoFew((DALExecuteArgs)executeArgs, invoiceNo, headerId);
		}

		internal static object JoinThreeStrings(object first, object second, object third)
		{
			return string.Concat((string)first, (string)second, (string)third);
		}

		internal static void AutoCompleteInvoiceHeader(object dal, object executeArgs, t_BigID invoiceNo, t_Bool complete)
		{
			((IDALSMInvoiceHeader)dal).AutoComplete((DALExecuteArgs)executeArgs, invoiceNo, complete);
		}

		internal static object GetUnReceivedBill(object dal, object executeArgs, t_BigID customerId)
		{
			return ((IDALSMReceiveAmount)dal).GetUnRecieveBill((DALExecuteArgs)executeArgs, customerId);
		}

		internal static object GetDefaultView(object table)
		{
			// `DefaultView` is one shared view per table, so a sort set on it through
			// `SetSortExpression` is seen by every later reader of that view.
			return ((DataTable)table).DefaultView;
		}

		internal static void SetSortExpression(object view, object sort)
		{
			((DataView)view).Sort = (string)sort;
		}

		internal static object CloneTableSchema(object table)
		{
			// `Clone` copies columns and constraints but no rows, giving an empty table with the
			// same shape to fill.
			return ((DataTable)table).Clone();
		}

		internal static object GetColumns(object table)
		{
			return ((DataTable)table).Columns;
		}

		/// <summary>
		/// Resolves a runtime type handle to a `Type`, as `typeof` does, so the result can be
		/// passed to `AddColumn`.
		/// </summary>
		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		internal static object AddColumn(object columns, object columnName, Type columnType)
		{
			// Returns the new `DataColumn`; adding a name the table already has throws
			// `DuplicateNameException`.
			return ((DataColumnCollection)columns).Add((string)columnName, columnType);
		}

		internal static object GetRowEnumerator2(object view)
		{
			// Enumerates `DataRowView` items in the view's current sort and filter order, not the
			// table's row order.
			return ((DataView)view).GetEnumerator();
		}

		internal static object GetRowValue(object rowView, object columnName)
		{
			return ((DataRowView)rowView)[(string)columnName];
		}

		internal static object CreateNewRow(object table)
		{
			// The new row has the table's schema but is not part of `Rows` until it is passed to
			// `AddDataRow`.
			return ((DataTable)table).NewRow();
		}

		internal static void SetRowValue(object row, object columnName, object value)
		{
			((DataRow)row)[(string)columnName] = value;
		}

		internal static bool IsBlankString(object text)
		{
			// True for null, for an empty string and for whitespace only.
			return string.IsNullOrWhiteSpace((string)text);
		}

		internal static object ConcatTwoStrings(object first, object second)
		{
			return string.Concat((string)first, (string)second);
		}

		internal static object ConcatObjects(object first, object second)
		{
			// The object overload of `Concat` turns null into an empty string, so a null argument
			// adds nothing rather than throwing.
			return string.Concat(first, second);
		}

		internal static void AddDataRow(object rows, object row)
		{
			((DataRowCollection)rows).Add((DataRow)row);
		}

		internal static object FormatThreeArgs(object format, object arg0, object arg1, object arg2)
		{
			// The format may refer to indexes 0 to 2 only; a higher index throws
			// `FormatException`.
			return string.Format((string)format, arg0, arg1, arg2);
		}

		internal static object GetUnReceivedBillDetails(object dal, object executeArgs, t_nDesc filter)
		{
			return ((IDALSMReceiveAmount)dal).GetUnRecieveBill4Detail((DALExecuteArgs)executeArgs, filter);
		}

		internal static object FormatOneArg(object format, object arg0)
		{
			return string.Format((string)format, arg0);
		}

		internal static object SelectRows(object table, object filter)
		{
			// Returns a `DataRow` array matching the filter expression, which is empty when no row
			// matches.
			return ((DataTable)table).Select((string)filter);
		}

		internal static void AcceptTableChanges(object table)
		{
			((DataTable)table).AcceptChanges();
		}

		/// <summary>
		/// Holds every argument for the receive-header insert so they can travel as one object;
		/// `ReceiveNo` is filled by the insert's out parameter.
		/// </summary>
		private sealed class InsertHeaderContext
		{
			public t_BigID ReceiveId;
			public t_nUser UserId;
			public t_BigID ReceiveNo;
			public t_nDesc Note;
			public t_BigID CustomerId;
			public t_BigID CompanyId;
			public t_Amount Amount;
			public t_Amount PaidAmount;
			public t_Float ExchangeRate;
			public t_BigID BankId;
			public t_nDesc BankDesc;
			public t_BigID AccountId;
			public t_DTSmall DateValue;
			public t_BigID ReferenceId;
			public t_nDesc Memo;
			public t_Status StatusValue;
			public t_Amount DiscountAmount;
			public t_Amount TaxAmount;
			public t_Amount ChargeAmount;
			public t_Amount FeeAmount;
			public t_Amount BalanceAmount;
			public t_Amount RoundingAmount;
			public t_BigDesc Description;
			public BLLSMReceiveAmount Owner;
		}

		private sealed class ReceiveContext
		{
			public t_ID HeaderId;
			public InsertHeaderContext Parameters;

			internal void ProcessReceiveHeader(DALExecuteArgs executeArgs)
			{
				// `ReceiveNo` must be set by this insert before the loop below, which stamps that
				// number onto each listed invoice.
				Parameters.Owner.mSMReceiveAmount.InsertHeader(executeArgs, Parameters.ReceiveId, Parameters.UserId, out Parameters.ReceiveNo, Parameters.Note, Parameters.CustomerId, Parameters.CompanyId, Parameters.Amount, Parameters.PaidAmount, Parameters.ExchangeRate, Parameters.BankId, Parameters.BankDesc, Parameters.AccountId, Parameters.DateValue, Parameters.ReferenceId, Parameters.Memo, Parameters.StatusValue, Parameters.DiscountAmount, Parameters.TaxAmount, HeaderId, Parameters.ChargeAmount, Parameters.FeeAmount, Parameters.BalanceAmount, Parameters.RoundingAmount);
				// `Description` is read as a comma-separated list of invoice ids; when it is null,
				// no invoice is touched.
				if (Parameters.Description.Value != null)
				{
					string[] invoiceNos = (string[])SplitString(Parameters.Description.Value, new char[] { ',' });
					for (int i = 0; i < invoiceNos.Length; i++)
					{
						string invoiceNo = invoiceNos[i];
						// Only exactly empty entries are skipped: "12,,34" splits into "12", ""
						// and "34" and leads to two updates.
						if (IsEqualString(invoiceNo, ""))
						{
							continue;
						}
						// `Convert.ToInt64` throws `FormatException` on any non-numeric entry,
						// which ends the loop with the earlier invoices already updated.
						long invoiceId = ToLongValue(invoiceNo);
						UpdateInvoiceReceiveNo(Parameters.Owner.mSMInvoiceHeaderEX, executeArgs, new t_BigID(new long?(invoiceId)), Parameters.ReceiveNo);
					}
				}
			}

			internal static object SplitString(object text, object separators)
			{
				return ((string)text).Split((char[])separators);
			}

			internal static bool IsEqualString(object first, object second)
			{
				return (string)first == (string)second;
			}

			internal static long ToLongValue(object text)
			{
				return Convert.ToInt64((string)text);
			}

			internal static void UpdateInvoiceReceiveNo(object dal, object executeArgs, t_BigID invoiceId, t_BigID receiveNo)
			{
				((IDALSMInvoiceHeaderEX)dal).DALSMInvoiceHeaderEX_UpdateReceiveNo((DALExecuteArgs)executeArgs, invoiceId, receiveNo);
			}
		}

		/// <summary>
		/// Shared state for `ApproveState`; `ExecuteArgs` here is used only for the config lookup,
		/// while the other steps use the argument passed to `ProcessReceiveDetails`.
		/// </summary>
		private sealed class UnApproveContext
		{
			public t_BigID HeaderId;
			public t_BigID CustomerId;
			public t_nUser UserId;
			public DataTable DetailTable;
			public t_Bool ShouldApprove;
			public DALExecuteArgs ExecuteArgs;
			public BLLSMReceiveAmount Owner;
		}

		private sealed partial class ApproveState
		{
			public t_BigID ReceiveHeaderId;
			public t_Status DetailStatus;
			public t_Amount DetailAmount;
			public DataTable SourceTable;
			public DataTable SourceDetailTable;
			public UnApproveContext Context;

			internal void ProcessReceiveDetails(DALExecuteArgs executeArgs)
			{
				// The sequence runs unapprove, then header unapprove, then unsubmit, and only then
				// `CheckAdvanceCoversPayments` for `ReceiveHeaderId`.
				UnapproveReceiveAmount(Context.Owner.mSMReceiveAmount, executeArgs, Context.HeaderId);
				UnapproveHeader(Context.Owner.mSMReceiveAmount, executeArgs, Context.CustomerId, Context.UserId, Context.HeaderId);
				UnsubmitReceiveAmount(Context.Owner.mSMReceiveAmount, executeArgs, Context.HeaderId);
				Context.Owner.CheckAdvanceCoversPayments(executeArgs, ReceiveHeaderId);

				IEnumerator enumerator = (IEnumerator)GetRowsEnumerator(GetRows(Context.DetailTable));
				try
				{
					while (MoveNextItem(enumerator))
					{
						DataRow row = (DataRow)GetCurrentItem(enumerator);
						// `DBNull.Value` is a singleton, so comparing references is enough to find
						// missing invoice numbers.
						if (GetRowField(row, "InvoiceNo") == (object)DBNull.Value)
						{
							continue;
						}
						// Rows whose trimmed `InvoiceHeaderType` gives false from
						// `IsDifferentText` against "1" are skipped; only the others reach
						// `SaveInvoiceHeader`.
						if (!IsDifferentText(TrimText(GetRowField(row, "InvoiceHeaderType").ToString()), "1"))
						{
							continue;
						}
						Context.Owner.SaveInvoiceHeader(executeArgs, new t_BigID(GetRowField(row, "InvoiceNo")));
					}
				}
				finally
				{
					// Disposes the enumerator when it supports disposal, as a `foreach` loop
					// would.
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
					{
						DisposeItem(disposable);
					}
				}

				// The order credit is updated with id 1 and `DetailAmount` only when
				// `ShouldApprove` is 1 and `DetailStatus` is 1.
				if (Context.ShouldApprove.Value == 1 && DetailStatus.Value == 1)
				{
					UpdateOrderCreditUsed(Context.Owner.mBDCustomer, executeArgs, ReceiveHeaderId, new t_ID(new int?(1)), DetailAmount);
				}

				DeleteFundBook(Context.Owner.mSMReceiveAmount, executeArgs, Context.HeaderId);

				// For status 2, each invoice in `SourceTable` gets `UnAllowOutStock2` and then has
				// auto-complete set to 0.
				if (DetailStatus.Value == 2)
				{
					enumerator = (IEnumerator)GetRowsEnumerator(GetRows(SourceTable));
					try
					{
						while (MoveNextItem(enumerator))
						{
							DataRow row = (DataRow)GetCurrentItem(enumerator);
							if (GetRowField(row, "InvoiceNo") == (object)DBNull.Value)
							{
								continue;
							}
							t_BigID invoiceNo = new t_BigID(GetRowField(row, "InvoiceNo"));
							UnAllowOutStock2(Context.Owner.mSMInvoiceHeader, executeArgs, Context.CustomerId, invoiceNo);
							AutoCompleteInvoiceHeader(Context.Owner.mSMInvoiceHeader, executeArgs, invoiceNo, new t_Bool(new byte?((byte)0)));
						}
					}
					finally
					{
						IDisposable disposable = enumerator as IDisposable;
						if (disposable != null)
						{
							DisposeItem(disposable);
						}
					}
				}

				t_Bool receiveNotForInvoice = default(t_Bool);
				t_SmallID smallId;
				// Reads the "TSReceiveNot4Invoice" flag through `Context.ExecuteArgs`; the second
				// out value is not used.
				Context.Owner.mSBConfig.GetBool(Context.ExecuteArgs, Context.CustomerId, new t_Desc("TSReceiveNot4Invoice"), out receiveNotForInvoice, out smallId);
				// The deletions below run only when the flag is 1 and `DetailStatus` is 1;
				// otherwise the method ends after the fund-book delete and the status 2 work.
				if (receiveNotForInvoice.Value != 1 || DetailStatus.Value != 1)
				{
					return;
				}

				if (Context.DetailTable != null && GetCount(GetRows(Context.DetailTable)) > 0)
				{
					// The row count is read once before the loop, and each row's `ReceiveDetailID`
					// is passed to `DeleteDetail`.
					int count = GetCount(GetRows(Context.DetailTable));
					for (int i = 0; i < count; i++)
					{
						DataRow row = (DataRow)GetRow(GetRows(Context.DetailTable), i);
						t_BigID receiveDetailId = new t_BigID(GetRowField(row, "ReceiveDetailID"));
						DeleteDetail(Context.Owner.receiveAmountDetail, executeArgs, Context.CustomerId, Context.UserId, receiveDetailId);
					}
				}

				enumerator = (IEnumerator)GetRowsEnumerator(GetRows(SourceDetailTable));
				try
				{
					while (MoveNextItem(enumerator))
					{
						DataRow row = (DataRow)GetCurrentItem(enumerator);
						t_BigID sourceDetailId = default(t_BigID);
						// `SetValueWithObject` takes the raw column value, including `DBNull`,
						// without a cast.
						sourceDetailId.SetValueWithObject(GetRowField(row, "ReceiveDetailSourceDetailID"));
						t_ID deletedId = default(t_ID);
						// Passes an empty id as the first key and the header id as scope; the
						// `deletedId` returned by ref is not used.
						Context.Owner.receiveDetailSource.Delete(executeArgs, Context.CustomerId, Context.UserId, default(t_BigID), sourceDetailId, Context.HeaderId, ref deletedId);
					}
				}
				finally
				{
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
					{
						DisposeItem(disposable);
					}
				}
			}

			internal static void UnapproveReceiveAmount(object dal, object executeArgs, t_BigID headerId)
			{
				((IDALSMReceiveAmount)dal).SMReceiveAmount_UnApprove((DALExecuteArgs)executeArgs, headerId);
			}

			internal static void UnapproveHeader(object dal, object executeArgs, t_BigID companyId, t_nUser userId, t_BigID headerId)
			{
				((IDALSMReceiveAmount)dal).HeaderUnApprove((DALExecuteArgs)executeArgs, companyId, userId, headerId);
			}

			internal static void UnsubmitReceiveAmount(object dal, object executeArgs, t_BigID headerId)
			{
				((IDALSMReceiveAmount)dal).SMReceiveAmount_UnSubmit((DALExecuteArgs)executeArgs, headerId);
			}

			internal static object GetRows(object table)
			{
				return ((DataTable)table).Rows;
			}

			internal static object GetRowsEnumerator(object collection)
			{
				// `Rows` derives from `InternalDataCollectionBase`, whose enumerator yields
				// `DataRow` objects.
				return ((InternalDataCollectionBase)collection).GetEnumerator();
			}

			internal static object GetCurrentItem(object enumerator)
			{
				return ((IEnumerator)enumerator).Current;
			}

			internal static object GetRowField(object row, object columnName)
			{
				return ((DataRow)row)[(string)columnName];
			}
		}
	}
}
#pragma warning restore 1591
