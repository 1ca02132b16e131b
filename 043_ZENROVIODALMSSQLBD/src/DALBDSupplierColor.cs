/*
 * Reads and writes rows of the dbo.BDSupplierColor table by running text SQL through DBHelper,
 * with one command per method. Each command uses named parameters that match the @ placeholders in
 * its SQL. Insert adds a row and hands back the new key through an out argument, Update and Delete
 * find a row by that key, and BDSupplierColor_Get selects rows by supplier code and colour text.
 * The methods share no state; each passes the caller's DALExecuteArgs straight on to DBHelper.
 */
using ZENROVIO.DALProfile;
using ZENROVIO.IDALBD;
using CYSAREX.DWPUB.BLL;
using System.Data;
using System.Runtime.CompilerServices;

namespace ZENROVIO.DALMSSQLBD
{
	/// <summary>
	/// DALBDSupplierColor
	/// </summary>
	public class DALBDSupplierColor : IDALBDSupplierColor
	{
		#region IDALBDSupplierColor members

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Insert(DALExecuteArgs args, out t_BigID SupplierColorID, t_BigID SupplierNCodeID, t_nDesc SupplierColor, t_BigID SourceColorNCodeID, t_nDesc Description)
		{
			string strCommand;

			TSDbParameterCollection cmdParams = null;

			Description.IsNullToEmpty();
			// An out argument must be assigned before it can be passed into the parameter below;
			// this default only fills the slot until the SQL sets the real key.
			SupplierColorID = default(t_BigID);

			cmdParams = new TSDbParameterCollection();
			cmdParams.Add(new TSDbParameter("SupplierColorID", SupplierColorID, true));
			cmdParams.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
			cmdParams.Add(new TSDbParameter("SupplierColor", SupplierColor));
			cmdParams.Add(new TSDbParameter("SourceColorNCodeID", SourceColorNCodeID));
			cmdParams.Add(new TSDbParameter("Description", Description));

			// scope_identity() returns the identity made in this batch's scope, so identities
			// created by other scopes, such as triggers, are not returned.
			strCommand = @"
insert dbo.BDSupplierColor( SupplierNCodeID, SupplierColor, SourceColorNCodeID, Description)
values(@SupplierNCodeID, @SupplierColor, @SourceColorNCodeID, @Description)

set	@SupplierColorID = scope_identity()
";

			DBHelper.ExecuteNonQuery(args, CommandType.Text, strCommand, cmdParams, true);
			// Copies the value the command left in the parameter into the out argument, so the
			// caller receives the new row's key.
			SupplierColorID.SetValueWithObject(((TSDbParameter)cmdParams["SupplierColorID"]).Value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Update(DALExecuteArgs args, t_BigID SupplierColorID, t_BigID SupplierNCodeID, t_nDesc SupplierColor, t_nDesc Description)
		{
			string strCommand;

			TSDbParameterCollection cmdParams = null;

			Description.IsNullToEmpty();

			cmdParams = new TSDbParameterCollection();
			cmdParams.Add(new TSDbParameter("SupplierColorID", SupplierColorID));
			cmdParams.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
			cmdParams.Add(new TSDbParameter("SupplierColor", SupplierColor));
			cmdParams.Add(new TSDbParameter("Description", Description));

			// SourceColorNCodeID is not in the set list, so it keeps whatever value Insert stored;
			// a key that matches no row changes nothing.
			strCommand = @"
update dbo.BDSupplierColor
set SupplierNCodeID = @SupplierNCodeID,
    SupplierColor = @SupplierColor,
    Description = @Description
where SupplierColorID = @SupplierColorID

";

			DBHelper.ExecuteNonQuery(args, CommandType.Text, strCommand, cmdParams, true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Delete(DALExecuteArgs args, t_BigID SupplierColorID)
		{
			TSDbParameterCollection cmdParms = null;
			string strCommand;

			cmdParms = new TSDbParameterCollection();
			cmdParms.Add(new TSDbParameter("SupplierColorID", SupplierColorID));

			// If no row has this key, the delete removes nothing.
			strCommand = @"
delete dbo.BDSupplierColor
where SupplierColorID = @SupplierColorID
";

			DBHelper.ExecuteNonQuery(args, CommandType.Text, strCommand, cmdParms, true);
		}

		/// <summary>
		/// Used to get CYSAREX.DWMIS table <code>BDSupplierColor</code> dataTable in special program
		/// </summary>
		/// <returns>DataTable</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable BDSupplierColor_Get(DALExecuteArgs args, t_BigID SupplierNCodeID, t_nDesc SupplierColor)
		{
			TSDbParameterCollection cmdParms = null;
			string strCommand;

			cmdParms = new TSDbParameterCollection();
			cmdParms.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
			cmdParms.Add(new TSDbParameter("SupplierColor", SupplierColor));

			// Rows must match both the supplier code and the exact colour text; select * returns
			// every column the table has.
			strCommand = @"
select *
from dbo.BDSupplierColor
where SupplierNCodeID = @SupplierNCodeID and
        SupplierColor = @SupplierColor
";

			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strCommand, cmdParms);
		}

		#endregion

	}
}
