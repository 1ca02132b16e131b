/*
 * Edit-side record loader for the multi-step approval view. When the framework asks for a record,
 * it queries the bill table for the approval columns and returns the first matching row. It
 * returns null when any key setting is empty or no row comes back.
 */
using System;
using System.Data;
using ZalveZa.BizObj;
using ZalveZa.Presentation;

namespace ZalveZa.UIBase
{
	public partial class BillMultiApprove_Edit : PresentationEdit
	{
		private string pkColumnName;

		private string pkValue;

		private string tableName;

		protected override void OnGetRecord(GetRecordEventArgs e)
		{
			// Can be null; see GetHeadDataRow.
			e.DataRecord = GetHeadDataRow();
		}

		private DataRow GetHeadDataRow()
		{
			// Any empty setting returns null before the query is built.
			if (string.IsNullOrEmpty(pkColumnName))
			{
				return null;
			}
			if (string.IsNullOrEmpty(pkValue))
			{
				return null;
			}
			if (string.IsNullOrEmpty(tableName))
			{
				return null;
			}
			// Table, key column and key value are placed into the SQL text as-is, with no quoting.
			// Each ApproveStepStatusN is 0 when that step's approver is null or empty, and 2
			// otherwise.
			DataView dataView = (DataView)BizObjHelper.fct(string.Format("\r\nselect\tBillCoding,\r\n\t\tApproveStatus,\r\n\t\tApproveBy,\r\n\t\tApproveTime,\r\n\t\tIsCompleted,\r\n\t\tCompleteBy,\r\n\t\tCompleteTime,\r\n\t\tIsCanceled,\r\n\t\tCancelBy,\r\n\t\tCancelTime,\r\n\t\tApproveByStep1,\r\n\t\tApproveByStep2,\r\n\t\tApproveByStep3,\r\n\t\tApproveByStep4,\r\n\t\tApproveByStep5,\r\n\t\tApproveByStep6,\r\n\t\tApproveDesc1,\r\n\t\tApproveDesc2,\r\n\t\tApproveDesc3,\r\n\t\tApproveDesc4,\r\n\t\tApproveDesc5,\r\n\t\tApproveDesc6,\r\n\t\t( case when isnull(ApproveByStep1, '') = '' then 0 else 2 end ) as ApproveStepStatus1,\r\n\t\t( case when isnull(ApproveByStep2, '') = '' then 0 else 2 end ) as ApproveStepStatus2,\r\n\t\t( case when isnull(ApproveByStep3, '') = '' then 0 else 2 end ) as ApproveStepStatus3,\r\n\t\t( case when isnull(ApproveByStep4, '') = '' then 0 else 2 end ) as ApproveStepStatus4,\r\n\t\t( case when isnull(ApproveByStep5, '') = '' then 0 else 2 end ) as ApproveStepStatus5,\r\n\t\t( case when isnull(ApproveByStep6, '') = '' then 0 else 2 end ) as ApproveStepStatus6,\r\n\t\tApproveTime1,\r\n\t\tApproveTime2,\r\n\t\tApproveTime3,\r\n\t\tApproveTime4,\r\n\t\tApproveTime5,\r\n\t\tApproveTime6\r\nfrom\tdbo.{0}\r\nwhere   {1} = {2}\r\n", tableName, pkColumnName, pkValue));
			if (dataView == null)
			{
				return null;
			}
			if (dataView.Count <= 0)
			{
				return null;
			}
			// Only the first row is used, even if several rows match.
			return dataView[0].Row;
		}
	}
}
