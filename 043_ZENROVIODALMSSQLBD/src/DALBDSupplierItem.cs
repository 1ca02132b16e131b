/*
 * Stores and reads supplier-item rows in dbo.BDSupplierItem, which link a supplier code to an item
 * code along with the supplier's own name, code and description for that item. Every method builds
 * a TSDbParameterCollection, runs literal SQL through DBHelper with the caller's DALExecuteArgs,
 * and either returns a DataTable or copies values back from parameters. Insert returns the new
 * row's generated ID. One lookup takes a comma-separated ID list that is filtered down to integers
 * and spliced into the SQL text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALBD;
using ZENROVIO.DALProfile;
using System.Data;

namespace ZENROVIO.DALMSSQLBD
{
    public class DALBDSupplierItem : IDALBDSupplierItem
    {
		/// <summary>
		/// The new ID is not supplied by the caller. SupplierItemID is created empty, registered
		/// with a third constructor argument of true, filled by the SQL and then read back from the
		/// parameter collection after execution.
		/// </summary>
		public void Insert(DALExecuteArgs args, out t_BigID SupplierItemID, t_BigID SupplierNCodeID, t_BigID ItemNCodeID, t_nDesc SupplierItemName, t_nDesc SupplierItemNCode, t_nDesc Description)
        {
			string SQLString;
			TSDbParameterCollection dbParametersI;
            SupplierItemID = new t_BigID();
            dbParametersI = new TSDbParameterCollection();
            dbParametersI.Add(new TSDbParameter("SupplierItemID", SupplierItemID, true));
            dbParametersI.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            dbParametersI.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
            dbParametersI.Add(new TSDbParameter("SupplierItemName", SupplierItemName));
            dbParametersI.Add(new TSDbParameter("SupplierItemNCode", SupplierItemNCode));
            dbParametersI.Add(new TSDbParameter("Description", Description));

			// scope_identity() returns the identity generated by this insert in the current scope,
			// so rows inserted elsewhere, such as by triggers, do not change the returned ID.
			SQLString = @"
insert dbo.BDSupplierItem( ItemNCodeID, SupplierNCodeID, SupplierItemName, SupplierItemNCode,Description )
values(@ItemNCodeID, @SupplierNCodeID, @SupplierItemName, @SupplierItemNCode, @Description)

set	@SupplierItemID = scope_identity()
";
			DBHelper.ExecuteNonQuery(args, CommandType.Text, SQLString, dbParametersI, true);
			// This reads the value the batch assigned to @SupplierItemID and copies it into the
			// out argument.
			SupplierItemID.SetValueWithObject(dbParametersI["SupplierItemID"].Value);
		}

		/// <summary>
		/// Overwrites all five data columns of the row with the given SupplierItemID. If no row has
		/// that ID, the statement matches nothing.
		/// </summary>
		public void Update(DALExecuteArgs args, t_BigID SupplierItemID, t_BigID SupplierNCodeID, t_BigID ItemNCodeID, t_nDesc SupplierItemName, t_nDesc SupplierItemNCode, t_nDesc Description)
		{
			TSDbParameterCollection dbParameters;
			string SQLString;
			dbParameters = new TSDbParameterCollection();
			dbParameters.Add(new TSDbParameter("SupplierItemID",SupplierItemID));
			dbParameters.Add(new TSDbParameter("SupplierNCodeID",SupplierNCodeID));
            dbParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            dbParameters.Add(new TSDbParameter("SupplierItemName", SupplierItemName));
            dbParameters.Add(new TSDbParameter("SupplierItemNCode", SupplierItemNCode));
            dbParameters.Add(new TSDbParameter("Description", Description));

			SQLString =@"
update dbo.BDSupplierItem
set ItemNCodeID = @ItemNCodeID,
    SupplierNCodeID = @SupplierNCodeID,
    SupplierItemName = @SupplierItemName,
    SupplierItemNCode = @SupplierItemNCode,
    Description = @Description
where SupplierItemID = @SupplierItemID

";
			DBHelper.ExecuteNonQuery(args, CommandType.Text, SQLString, dbParameters, true);
		}

		public void Delete(DALExecuteArgs args, t_BigID SupplierItemID)
		{
			TSDbParameterCollection dbParameters;
			string SQLString;
			dbParameters = new TSDbParameterCollection();
			dbParameters.Add(new TSDbParameter("SupplierItemID", SupplierItemID));

			SQLString =@"
delete dbo.BDSupplierItem
where SupplierItemID = @SupplierItemID
";
			DBHelper.ExecuteNonQuery(args, CommandType.Text, SQLString, dbParameters, true);
		}

		/// <summary>
		/// Matches only rows whose four columns all equal the given values. In SQL, a comparison
		/// with NULL is never true, so a row with a NULL in any of these columns can't be found
		/// this way.
		/// </summary>
		public DataTable BDSupplierItem_Get(DALExecuteArgs args, t_BigID SupplierNCodeID,t_BigID ItemNCodeID,t_nDesc SupplierItemName, t_nDesc SupplierItemNCode)
		{
			TSDbParameterCollection dbParameters;
			string SQLString;

			dbParameters = new TSDbParameterCollection();
			dbParameters.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
            dbParameters.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            dbParameters.Add(new TSDbParameter("SupplierItemName", SupplierItemName));
            dbParameters.Add(new TSDbParameter("SupplierItemNCode", SupplierItemNCode));

			SQLString =@"
select *
from dbo.BDSupplierItem
where SupplierNCodeID = @SupplierNCodeID and
        SupplierItemName = @SupplierItemName and
        SupplierItemNCode = @SupplierItemNCode and
        ItemNCodeID = @ItemNCodeID
";
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, SQLString, dbParameters);
		}

		public DataTable BDSupplierItem_Get(DALExecuteArgs args, t_BigID SupplierNCodeID)
		{

			TSDbParameterCollection dbParameters;
			string SQLString;

			dbParameters = new TSDbParameterCollection();
			dbParameters.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));

			SQLString =@"
select *
from dbo.BDSupplierItem
where SupplierNCodeID = @SupplierNCodeID
";
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, SQLString, dbParameters);
		}

		/// <summary>
		/// MuitItemNCodeID is not sent as a parameter. Its text is turned into a list of numbers by
		/// BuildIdList and written straight into the IN clause.
		/// </summary>
		public DataTable BDSupplierItem_Get(DALExecuteArgs args, t_BigID SupplierNCodeID, t_nDesc MuitItemNCodeID)
		{
			TSDbParameterCollection dbParameters;
			string SQLString;
			dbParameters = new TSDbParameterCollection();
			dbParameters.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));

			SQLString = @"
select *
from dbo.BDSupplierItem
where SupplierNCodeID = @SupplierNCodeID and
        ItemNCodeID in ( " + BuildIdList(MuitItemNCodeID.Value) + @")
";
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, SQLString, dbParameters);
		}

		/// <summary>
		/// Splits on commas and keeps only the pieces that parse as 64-bit integers. For example,
		/// "12, '34',x" gives "12,34". Null input, or input with no valid numbers, gives "null", so
		/// "in (null)" matches no rows.
		/// </summary>
		private static string BuildIdList(string ids)
		{
			List<string> list = new List<string>();
			if (ids != null)
			{
				foreach (string item in ids.Split(','))
				{
					long id;
					// Spaces are trimmed before and after removing the quotes, so "' 7 '" becomes
					// " 7 " and then "7".
					if (long.TryParse(item.Trim().Trim('\'').Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
					{
						list.Add(id.ToString(CultureInfo.InvariantCulture));
					}
				}
			}
			return list.Count == 0 ? "null" : string.Join(",", list.ToArray());
		}
    }
}
