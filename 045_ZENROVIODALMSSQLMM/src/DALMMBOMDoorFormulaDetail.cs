/*
 * Reads and writes rows of dbo.MMBOMDoorFormulaDetail, each holding a condition formula and a
 * value formula under a BOMDoorFormulaID. Insert, Update and the delete methods send parameterized
 * SQL text through DBHelper.ExecuteNonQuery using the caller's DALExecuteArgs, while GetList
 * passes a where clause to GetPage.Work. DeleteBOMDoorFormulaDetailID removes a formula's details
 * except the IDs in a comma list, which BuildIDList first reparses as integers. No state is kept
 * between calls.
 */
using System;
using System.Data;
using System.Globalization;
using CYSAREX.Data.Contants;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALMM;
using ZENROVIO.DBWork;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLMM
{
	public class DALMMBOMDoorFormulaDetail : IDALMMBOMDoorFormulaDetail
	{
		public void Insert(DALExecuteArgs args, out t_BigID BOMDoorFormulaDetailID, t_BigID BOMDoorFormulaID, t_nDesc ConditionFormula, t_nDesc ValueFormula)
		{
			// An out value must be assigned before it is read; the parameter built from it is then
			// set by the SQL and read back once the command has run.
			BOMDoorFormulaDetailID = default(t_BigID);
			TSDbParameterCollection parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("BOMDoorFormulaDetailID", BOMDoorFormulaDetailID, true));
			parameters.Add(new TSDbParameter("BOMDoorFormulaID", BOMDoorFormulaID));
			parameters.Add(new TSDbParameter("ConditionFormula", ConditionFormula));
			parameters.Add(new TSDbParameter("ValueFormula", ValueFormula));
			// scope_identity() returns the identity generated in this scope, so identities created
			// by triggers on other tables do not leak into the result.
			string commandText = "\r\n            insert into dbo.MMBOMDoorFormulaDetail(BOMDoorFormulaID,ConditionFormula,ValueFormula)\r\n                values(@BOMDoorFormulaID,@ConditionFormula,@ValueFormula)\r\n            set\t@BOMDoorFormulaDetailID = scope_identity()\r\n";
			DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, parameters, true);
			BOMDoorFormulaDetailID.SetValueWithObject(parameters["BOMDoorFormulaDetailID"].Value);
		}

		public void Update(DALExecuteArgs args, t_BigID BOMDoorFormulaDetailID, t_BigID BOMDoorFormulaID, t_nDesc ConditionFormula, t_nDesc ValueFormula)
		{
			TSDbParameterCollection parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("BOMDoorFormulaDetailID", BOMDoorFormulaDetailID));
			parameters.Add(new TSDbParameter("BOMDoorFormulaID", BOMDoorFormulaID));
			parameters.Add(new TSDbParameter("ConditionFormula", ConditionFormula));
			parameters.Add(new TSDbParameter("ValueFormula", ValueFormula));
			// If no row has the given ID, the update changes nothing and raises no SQL error.
			string commandText = "\r\n            update dbo.MMBOMDoorFormulaDetail\r\n            set BOMDoorFormulaID=@BOMDoorFormulaID,\r\n                ConditionFormula=@ConditionFormula,\r\n                ValueFormula=@ValueFormula\r\n            where BOMDoorFormulaDetailID=@BOMDoorFormulaDetailID\r\n";
			DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, parameters, true);
		}

		public void Delete(DALExecuteArgs args, t_BigID BOMDoorFormulaDetailID)
		{
			TSDbParameterCollection parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("BOMDoorFormulaDetailID", BOMDoorFormulaDetailID));
			string commandText = "\r\n            delete dbo.MMBOMDoorFormulaDetail\r\n            where BOMDoorFormulaDetailID=@BOMDoorFormulaDetailID\r\n";
			DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, parameters, true);
		}

		public void GetList(DALExecuteArgs args, t_BigID BOMDoorFormulaDetailID)
		{
			// For an ID of 42 this gives "BOMDoorFormulaDetailID = 42".
			string where = "BOMDoorFormulaDetailID = " + BOMDoorFormulaDetailID.Value;
			int recordCount = 0;
			enDataProxyError error = default(enDataProxyError);
			string message = "";
			int pageCount = 0;
			string info = null;
			GetPage.Work(0, 0, true, args.DBName, 0L, args.LoginName, 1105703, "", null, where, 0, null, 0, 0, true, false, out pageCount, out info, out error, out recordCount, out message);
		}

		public void DeleteBOMDoorFormulaDetailID(DALExecuteArgs args, t_BigID BOMDoorFormulaID, t_nDesc BOMDoorConditionFormulaDetailID)
		{
			TSDbParameterCollection parameters = new TSDbParameterCollection();
			parameters.Add(new TSDbParameter("BOMDoorFormulaID", BOMDoorFormulaID));
			string idList = BuildIDList(Convert.ToString(BOMDoorConditionFormulaDetailID.Value));
			// An idList of "5,7" appends "and BOMDoorFormulaDetailID not in (5,7)"; a null or
			// empty list deletes every detail of the formula.
			string commandText = string.Format("\r\ndelete\tdbo.MMBOMDoorFormulaDetail\r\nwhere\tBOMDoorFormulaID = @BOMDoorFormulaID{0}\r\n", string.IsNullOrEmpty(idList) ? "" : " and \r\n        BOMDoorFormulaDetailID not in (" + idList + ")");
			DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, parameters, true);
		}

		private static string BuildIDList(string value)
		{
			// Null or empty input is returned unchanged, so the caller drops the not-in clause.
			if (string.IsNullOrEmpty(value))
			{
				return value;
			}
			string[] items = value.Split(',');
			for (int i = 0; i < items.Length; i++)
			{
				long id;
				// Each item is trimmed of spaces and single quotes, so " '12' " parses as 12; an
				// empty item, as in "5,,7", throws before any SQL runs.
				if (!long.TryParse(items[i].Trim().Trim('\''), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
				{
					throw new ArgumentException("The ID list may only contain numbers.", "BOMDoorConditionFormulaDetailID");
				}
				// Rewriting each number with the invariant culture leaves only digits and a minus
				// sign in the SQL text, so "+5" becomes "5".
				items[i] = id.ToString(CultureInfo.InvariantCulture);
			}
			return string.Join(",", items);
		}
	}
}
