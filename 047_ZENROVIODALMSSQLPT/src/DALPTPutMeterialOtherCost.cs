/*
 * Stores and deletes rows of the PTPutMeterialOtherCost table in SQL Server, keyed by
 * PutMeterialHeaderNo. Each public method fills a TSDbParameterCollection, builds fixed SQL text
 * and runs it through DBHelper using the static helpers at the end. The insert then reads the
 * generated key back out of that same collection.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALPT;
namespace ZENROVIO.DALMSSQLPT
{
	public class DALPTPutMeterialOtherCost :IDALPTPutMeterialOtherCost
	{
		public  void PTPutMeterialOtherCost_Insert(DALExecuteArgs args,out  t_BigID PutMeterialOtherCostID,t_BigID PutMeterialHeaderNo,t_nDesc CostText,t_Qty CostQty,t_Price CostPrice,t_Float CostManagePercent,t_Status PutMeterialCostType)
		{
			TSDbParameterCollection TSPc;
			string TSsql;
			// An out parameter must be assigned before it can be passed on, so this default is the
			// placeholder value given to the key parameter that the SQL later sets.
			PutMeterialOtherCostID=default(t_BigID);
			TSPc = new TSDbParameterCollection();
			TSPc.Add(new TSDbParameter(@"PutMeterialOtherCostID",PutMeterialOtherCostID, true));
			ZENROVIO.DALMSSQLPT.DALPTPutMeterialOtherCost.AddParameter(TSPc, new TSDbParameter(@"PutMeterialHeaderNo",PutMeterialHeaderNo));
			ZENROVIO.DALMSSQLPT.DALPTPutMeterialOtherCost.AddParameter(TSPc, new TSDbParameter(@"CostText",CostText));
			ZENROVIO.DALMSSQLPT.DALPTPutMeterialOtherCost.AddParameter(TSPc, new TSDbParameter(@"CostQty",CostQty));
			ZENROVIO.DALMSSQLPT.DALPTPutMeterialOtherCost.AddParameter(TSPc, new TSDbParameter(@"CostPrice",CostPrice));
			ZENROVIO.DALMSSQLPT.DALPTPutMeterialOtherCost.AddParameter(TSPc, new TSDbParameter(@"CostManagePercent",CostManagePercent));
			ZENROVIO.DALMSSQLPT.DALPTPutMeterialOtherCost.AddParameter(TSPc, new TSDbParameter(@"PutMeterialCostType",PutMeterialCostType));
			// string.Format with an empty argument array returns the text unchanged as long as it
			// holds no braces. The batch ends by storing scope_identity(), the key generated by
			// this insert.
			TSsql=(string)ZENROVIO.DALMSSQLPT.DALPTPutMeterialOtherCost.FormatSql("\r\ninsert PTPutMeterialOtherCost\r\n    (PutMeterialHeaderNo,CostText,CostQty,CostPrice,CostManagePercent,PutMeterialCostType)\r\nvalues\r\n    (@PutMeterialHeaderNo,@CostText,@CostQty,@CostPrice,@CostManagePercent,@PutMeterialCostType)\r\n    set @PutMeterialOtherCostID = scope_identity()\r\n", new object[0]);
			ZENROVIO.DALMSSQLPT.DALPTPutMeterialOtherCost.ExecuteNonQuery(args,CommandType.Text,TSsql, TSPc, true);
			// The lookup uses the same name the parameter was added under, so the two strings must
			// stay identical.
			PutMeterialOtherCostID.SetValueWithObject(((TSDbParameter)ZENROVIO.DALMSSQLPT.DALPTPutMeterialOtherCost.GetParameter(TSPc,"PutMeterialOtherCostID")).Value);
		}
		public  void PTPutMeterialOtherCost_Delete(DALExecuteArgs args,t_BigID PutMeterialHeaderNo)
		{
			TSDbParameterCollection TSPc;
			TSPc = new TSDbParameterCollection();
			ZENROVIO.DALMSSQLPT.DALPTPutMeterialOtherCost.AddParameter(TSPc, new TSDbParameter(@"PutMeterialHeaderNo",PutMeterialHeaderNo));
			// Removes every cost row of the header at once, not a single row.
			string TSsql="\r\ndelete PTPutMeterialOtherCost \r\nwhere PutMeterialHeaderNo=@PutMeterialHeaderNo\r\n";
			ZENROVIO.DALMSSQLPT.DALPTPutMeterialOtherCost.ExecuteNonQuery(args,CommandType.Text,TSsql, TSPc, true);
		}
		/// <summary>
		/// These helpers take object and cast back, so a wrong argument type fails at run time with
		/// InvalidCastException instead of at compile time.
		/// </summary>
		internal static void AddParameter(object TSPc,object TSDbParameter)
		{
			((TSDbParameterCollection)TSPc).Add((TSDbParameter)TSDbParameter);
		}
		internal static object FormatSql(object TSsql,object TSArgs)
		{
			return string.Format((string)TSsql, (object[])TSArgs);
		}
		internal static int ExecuteNonQuery(object TSDService,CommandType TSCommandType,object TSsql,object TSPc,bool TSBExsistsThenUpdate)
		{
			return DBHelper.ExecuteNonQuery((DALExecuteArgs)TSDService, TSCommandType, (string)TSsql, (TSDbParameterCollection)TSPc, TSBExsistsThenUpdate);
		}
		internal static object GetParameter(object TSDbParameterCollection,object TSName)
		{
			return ((TSDbParameterCollection)TSDbParameterCollection)[(string)TSName];
		}
	}
}
