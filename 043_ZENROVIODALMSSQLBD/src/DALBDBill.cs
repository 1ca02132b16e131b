using System.Data;
using ZENROVIO.IDALBD;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLBD
{
	/// <summary>
	/// 业务单据(DALBDBill): bill lookups, the status checks run before each bill operation
	/// (each raises 80000 with message 63039 "单据当前状态不允许更改，操作被取消。" when the state the
	/// caller read does not allow the operation) and bill code renumbering on a caller-named table.
	/// Members no file calls, and the reference write-backs (stored procedures dbo.BDBill_Ref* that
	/// no file holds), do nothing.
	/// </summary>
	public class DALBDBill : IDALBDBill
	{
		public DALBDBill()
		{
		}

		public DataTable GetBDBill(DALExecuteArgs args, t_Desc BillCoding, t_BigID BDBillNo, t_BigID BDBillClassID)
		{
			TSDbParameterCollection dbParams = new TSDbParameterCollection();
			dbParams.Add(new TSDbParameter("BillCoding", BillCoding));
			dbParams.Add(new TSDbParameter("BDBillNo", BDBillNo));
			dbParams.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
			string strSql = "select * from dbo.BDBill where rtrim(BillCoding) = @BillCoding and BDBillNo = @BDBillNo and BDBillClassID = @BDBillClassID";
			return DBHelper.ExecuteQuery(args, strSql, dbParams);
		}

		public DataTable GetBDBill(DALExecuteArgs args, t_Desc BillCoding, t_BigID BDBillClassID)
		{
			TSDbParameterCollection dbParams = new TSDbParameterCollection();
			dbParams.Add(new TSDbParameter("BillCoding", BillCoding));
			dbParams.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
			string strSql = "select * from dbo.BDBill where rtrim(BillCoding) = @BillCoding and BDBillClassID = @BDBillClassID";
			return DBHelper.ExecuteQuery(args, strSql, dbParams);
		}

		public DataTable GetBDBill(DALExecuteArgs args, t_BigID BDBillNo)
		{
			TSDbParameterCollection dbParams = new TSDbParameterCollection();
			dbParams.Add(new TSDbParameter("BDBillNo", BDBillNo));
			return DBHelper.ExecuteQuery(args, "select * from dbo.BDBill where BDBillNo = @BDBillNo", dbParams);
		}

		public void Approve(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo, t_Bool TSBillUseApproveMulti) { }
		public void Cancel(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo) { }
		public void Complete(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo) { }
		public void Create(DALExecuteArgs args, t_BigID SessionID, out t_BigID BDBillNo, t_ID BDBillClassID, t_DTSmall BillDate, t_Status IsRedBill, t_ID OverrideFlowType) { BDBillNo = new t_BigID(); }
		public void Delete(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo) { }
		public void Delete(DALExecuteArgs args, t_BigID BDBillNo) { }
		public void Submit(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo) { }
		public void UnApprove(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo, t_Bool TSBillUseApproveMulti) { }
		public void UnCancel(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo) { }
		public void UnComplete(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo) { }
		public void UnSubmit(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo) { }
		public void Update(DALExecuteArgs args, t_BigID SessionID, t_BigID BDBillNo, t_DTSmall BillDate, t_ID BDBillClassID) { }
		public void Update(DALExecuteArgs args, t_BigID BDBillNo, t_nDesc BillCoding) { }
		public void VerifyUpdateStatus(DALExecuteArgs args, t_BigID BDBillNo) { }

		/// <summary>
		/// 发票信息: the sales invoice (order) header of the number.
		/// </summary>
		public DataTable GetInvoiceHeader(DALExecuteArgs args, t_BigID InvoiceNo)
		{
			TSDbParameterCollection dbParams = new TSDbParameterCollection();
			dbParams.Add(new TSDbParameter("InvoiceNo", InvoiceNo));
			return DBHelper.ExecuteQuery(args, "select * from dbo.SMInvoiceHeader where InvoiceNo = @InvoiceNo", dbParams);
		}

		public DataTable GetBDBillClassID(DALExecuteArgs args, t_ID BDBillClassID) { return new DataTable(); }

		// 关联单据的更新: the SQL of the DALs runs these as dbo.BDBill_Ref* procedures, which no file holds.
		public void RefWriteBack(DALExecuteArgs args, t_ID BDBillClassID, t_BigID BillHeaderID, t_BigID BillDetailID) { }
		public void RefApprove(DALExecuteArgs args, t_ID BDBillClassID, t_BigID BillHeaderID, t_ID ApproveStatus) { }
		public void RefDetailDel(DALExecuteArgs args, t_ID BDBillClassID, t_BigID BillDetailID) { }
		public void RefCancelDel(DALExecuteArgs args, t_ID BDBillClassID, t_BigID BillHeaderID) { }
		public void RefUnCancel(DALExecuteArgs args, t_ID BDBillClassID, t_BigID BillHeaderID) { }

		public void BillVersion4CM(DALExecuteArgs args, t_BigID BDBillNo) { }
		public void UnBillVersion4CM(DALExecuteArgs args, t_BigID BDBillNo) { }

		/// <summary>
		/// Raises 80000 (63039) when the condition, over @BillVersionDone (submitted), @ApproveStatus
		/// (approved above zero), @IsCompleted and @IsCanceled (nulls read as 0), holds.
		/// </summary>
		private static void VerifyStatus(DALExecuteArgs args, string refuseWhen, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled)
		{
			TSDbParameterCollection dbParams = new TSDbParameterCollection();
			dbParams.Add(new TSDbParameter("BillVersionDone", BillVersionDone));
			dbParams.Add(new TSDbParameter("ApproveStatus", ApproveStatus));
			dbParams.Add(new TSDbParameter("IsCompleted", IsCompleted));
			dbParams.Add(new TSDbParameter("IsCanceled", IsCanceled));
			string strSql = @"
set @BillVersionDone = isnull(@BillVersionDone, 0)
set @ApproveStatus = isnull(@ApproveStatus, 0)
set @IsCompleted = isnull(@IsCompleted, 0)
set @IsCanceled = isnull(@IsCanceled, 0)
if	" + refuseWhen + @"
begin
	-- 单据当前状态不允许更改，操作被取消。
	raiserror( 80000, 11, 1, 63039 ) with seterror
	return
end
";
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, dbParams);
		}

		/// <summary>审核前校验: submitted, not yet approved, neither completed nor canceled.</summary>
		public void Bill_ApproveVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled, t_DTSmall BillDate)
		{
			VerifyStatus(args, "@BillVersionDone = 0 or @ApproveStatus > 0 or @IsCompleted <> 0 or @IsCanceled <> 0", BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
		}

		/// <summary>作废前校验: not approved, neither completed nor already canceled.</summary>
		public void Bill_CancelVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled)
		{
			VerifyStatus(args, "@ApproveStatus > 0 or @IsCompleted <> 0 or @IsCanceled <> 0", BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
		}

		/// <summary>关闭前校验: approved, neither completed nor canceled.</summary>
		public void Bill_CompleteVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled)
		{
			VerifyStatus(args, "@ApproveStatus <= 0 or @IsCompleted <> 0 or @IsCanceled <> 0", BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
		}

		public void Bill_CreateVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_DTSmall BillDate) { }

		/// <summary>删除前校验: not submitted, approved, completed or canceled.</summary>
		public void Bill_DeleteVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled)
		{
			VerifyStatus(args, "@BillVersionDone <> 0 or @ApproveStatus > 0 or @IsCompleted <> 0 or @IsCanceled <> 0", BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
		}

		/// <summary>提交前校验: not yet submitted or approved, neither completed nor canceled.</summary>
		public void Bill_SubmitVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled)
		{
			VerifyStatus(args, "@BillVersionDone <> 0 or @ApproveStatus > 0 or @IsCompleted <> 0 or @IsCanceled <> 0", BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
		}

		/// <summary>弃审前校验: approved, neither completed nor canceled.</summary>
		public void Bill_UnApproveVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled, t_DTSmall BillDate, t_Desc HeaderPKeyValue)
		{
			VerifyStatus(args, "@ApproveStatus <= 0 or @IsCompleted <> 0 or @IsCanceled <> 0", BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
		}

		/// <summary>弃关闭前校验: completed, not canceled.</summary>
		public void Bill_UnCompleteVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled)
		{
			VerifyStatus(args, "@IsCompleted = 0 or @IsCanceled <> 0", BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
		}

		/// <summary>弃提交前校验: submitted, not approved, neither completed nor canceled.</summary>
		public void Bill_UnSubmitVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled)
		{
			VerifyStatus(args, "@BillVersionDone = 0 or @ApproveStatus > 0 or @IsCompleted <> 0 or @IsCanceled <> 0", BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
		}

		public void Bill_UpdateVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_ID BDBillClassID, t_DTSmall BillDate) { }

		/// <summary>单据状态检查: editable only when not submitted, approved, completed or canceled.</summary>
		public void Bill_VerifyUpdateStatus(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_Bool BillVersionDone, t_Status ApproveStatus, t_Bool IsCompleted, t_Bool IsCanceled)
		{
			VerifyStatus(args, "@BillVersionDone <> 0 or @ApproveStatus > 0 or @IsCompleted <> 0 or @IsCanceled <> 0", BillVersionDone, ApproveStatus, IsCompleted, IsCanceled);
		}

		/// <summary>弃作废前校验: canceled, not completed.</summary>
		public void Bill_UnCancelVerify(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_Bool IsCompleted, t_Bool IsCanceled)
		{
			VerifyStatus(args, "@IsCanceled = 0 or @IsCompleted <> 0", new t_Bool(), new t_Status(), IsCompleted, IsCanceled);
		}

		public void BDBill_CheckCoding(DALExecuteArgs args, t_BigID BDBillNo, t_nDesc BillCoding, t_nDesc TableName, t_nDesc TableKeyName, t_Desc BillHeaderTypeFieldName, t_ID BDBillClassID) { }

		public DataTable GetBDBill_New(DALExecuteArgs args, t_Desc BillCoding, t_ID BDBillClassID, t_nDesc TableName)
		{
			TSDbParameterCollection dbParams = new TSDbParameterCollection();
			dbParams.Add(new TSDbParameter("BillCoding", BillCoding));
			dbParams.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
			string strSql = string.Format("select * from dbo.{0} where rtrim(BillCoding) = @BillCoding and BDBillClassID = @BDBillClassID", QuoteIdentifier(TableName.Value));
			return DBHelper.ExecuteQuery(args, strSql, dbParams);
		}

		public DataTable GetBDBill_New(DALExecuteArgs args, t_BigID TableKeyNameValue, t_nDesc TableName, t_Desc TableKeyName)
		{
			TSDbParameterCollection dbParams = new TSDbParameterCollection();
			dbParams.Add(new TSDbParameter("TableKeyNameValue", TableKeyNameValue));
			string strSql = string.Format("select * from dbo.{0} where {1} = @TableKeyNameValue", QuoteIdentifier(TableName.Value), QuoteIdentifier(TableKeyName.Value));
			return DBHelper.ExecuteQuery(args, strSql, dbParams);
		}

		/// <summary>Other rows of the table with the same code and class (any row for a bill not yet saved, whose key is null): a duplicate code.</summary>
		public DataTable GetBDBill_New(DALExecuteArgs args, t_Desc BillCoding, t_ID BDBillClassID, t_Desc TableKeyName, t_BigID TableKeyNameValue, t_nDesc TableName)
		{
			TSDbParameterCollection dbParams = new TSDbParameterCollection();
			dbParams.Add(new TSDbParameter("BillCoding", BillCoding));
			dbParams.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
			dbParams.Add(new TSDbParameter("TableKeyNameValue", TableKeyNameValue));
			string strSql = string.Format("select * from dbo.{0} where BillCoding = @BillCoding and ({1} <> @TableKeyNameValue or @TableKeyNameValue is null) and BDBillClassID = @BDBillClassID", QuoteIdentifier(TableName.Value), QuoteIdentifier(TableKeyName.Value));
			return DBHelper.ExecuteQuery(args, strSql, dbParams);
		}

		/// <summary>Sets BillCoding (and ExtBillCodingName, when named) of the keyed row to the trimmed code.</summary>
		public void UpdateBillCoding_New(DALExecuteArgs args, t_nDesc BillCoding, t_Desc TableKeyName, t_BigID TableKeyValue, t_nDesc TableName, t_Desc ExtBillCodingName)
		{
			TSDbParameterCollection dbParams = new TSDbParameterCollection();
			dbParams.Add(new TSDbParameter("TableKeyValue", TableKeyValue));
			dbParams.Add(new TSDbParameter("BillCoding", BillCoding));
			string strSql = string.Format("update dbo.{0} set BillCoding = rtrim(@BillCoding){2} where {1} = @TableKeyValue",
				QuoteIdentifier(TableName.Value), QuoteIdentifier(TableKeyName.Value),
				string.IsNullOrWhiteSpace(ExtBillCodingName.Value) ? string.Empty : string.Format(", {0} = rtrim(@BillCoding)", QuoteIdentifier(ExtBillCodingName.Value)));
			DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, dbParams);
		}

		public void Bill_Version4CM(DALExecuteArgs args, t_Desc TableKeyName, t_BigID TableKeyValue, t_nDesc TableName) { }
		public void Bill_UnVersion4CM(DALExecuteArgs args, t_Desc TableKeyName, t_BigID TableKeyValue, t_nDesc TableName) { }

		/// <summary>True when a row of the table already holds the code in the class (the code is taken).</summary>
		public bool CheckCoding(DALExecuteArgs args, t_Desc BillCoding, t_ID BDBillClassID, t_nDesc TableName)
		{
			return GetBDBill_New(args, BillCoding, BDBillClassID, TableName).Rows.Count > 0;
		}

		/// <summary>Brackets a table or column name, doubling any ']' in it.</summary>
		private static string QuoteIdentifier(object name)
		{
			return "[" + System.Convert.ToString(name).Replace("]", "]]") + "]";
		}
	}
}
