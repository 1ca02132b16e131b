/*
 * Reads and writes other-payment header rows in dbo.RPOtherPaymentHeader on SQL Server. Each
 * method packs its arguments into a new TSDbParameterCollection, builds a fixed parameterized SQL
 * string, and passes both with the DALExecuteArgs to DBHelper. Insert returns the new key through
 * scope_identity and an output parameter. Update, Delete and the four status methods target rows
 * by OtherPaymentNo, and the status methods stamp the caller from args.LoginName with getdate().
 * Between them, Insert, Update and the status methods keep BillVersion, BillVersionDone and
 * ApproveStatus, while the two readers return whole rows as DataTables.
 */
using System.Runtime.CompilerServices;
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALRP;

namespace ZENROVIO.DALMSSQLRP
{
    public partial class DALRPOtherPaymentHeader : IDALRPOtherPaymentHeader
    {
		/// <summary>
		/// Creates a header row and hands back its server-generated key. The row starts at
		/// BillVersion 1, with all three Original amount columns at 0 and CreatedBy taken from the
		/// login in args.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Insert(DALExecuteArgs args, out t_BigID OtherPaymentNo, t_BigID SupplierNCodeID, t_BigID DepartmentNCodeID, t_BigID MarkUserNCodeID, t_BigID MakeOutManNCodeID, t_DTSmall PaymentDeadline, t_nDesc Description, t_Status IsRedBill, t_DTSmall BillDate, t_ID BDBillClassID, t_nDesc BillCoding,t_BigID CustomerNCodeID)
		{
			TSDbParameterCollection parameters = null;
            string strSql = null;
            // C# requires an out parameter to be assigned before it is read, and the next line
            // reads it to seed the output parameter.
            OtherPaymentNo = default(t_BigID);
            parameters = new TSDbParameterCollection();
            // This parameter gets an extra true flag, and its Value is read back after execution.
            // That read-back is how the identity set by the SQL reaches the caller.
            parameters.Add(new TSDbParameter("OtherPaymentNo", OtherPaymentNo, true));
            parameters.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
            // The login name is cast to string, wrapped as t_nUser, and written into CreatedBy, so
            // the caller never passes the creator explicitly.
            parameters.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            parameters.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
            parameters.Add(new TSDbParameter("MarkUserNCodeID", MarkUserNCodeID));
            parameters.Add(new TSDbParameter("MakeOutManNCodeID", MakeOutManNCodeID));
            parameters.Add(new TSDbParameter("PaymentDeadline", PaymentDeadline));
            parameters.Add(new TSDbParameter("Description", Description));
            parameters.Add(new TSDbParameter("IsRedBill", IsRedBill));
            parameters.Add(new TSDbParameter("BillDate", BillDate));
            parameters.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
            parameters.Add(new TSDbParameter("BillCoding", BillCoding));
            parameters.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            // OtherPaymentNo is absent from the column list because the server generates it.
            // scope_identity() returns the identity from this insert's own scope, so an identity
            // produced by a trigger on another table does not replace it.
            strSql =  "" + "\r\n" + 
                "            insert into dbo.RPOtherPaymentHeader" + "\r\n" + 
                "                ( SupplierNCodeID, DepartmentNCodeID, MarkUserNCodeID, MakeOutManNCodeID, PaymentDeadline, Description, OriginalInvoiceAmount, OriginalGenPaymentAmount, OriginalPaymentAmount," + "\r\n" + 
                "                  IsRedBill, BDBillClassID, CreatedBy, CreateTime, BillDate, BillCoding, BillVersion," + "\r\n" + 
                "                CustomerNCodeID )" + "\r\n" + 
                "            values(@SupplierNCodeID, @DepartmentNCodeID, @MarkUserNCodeID, @MakeOutManNCodeID, @PaymentDeadline, @Description, 0, 0, 0," + "\r\n" + 
                "                  @IsRedBill, @BDBillClassID, @LoginName, getdate(), @BillDate, @BillCoding, 1," + "\r\n" + 
                "                @CustomerNCodeID)" + "\r\n" + 
                "\r\n" + 
                "            set @OtherPaymentNo = scope_identity()" + "\r\n";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
            // The output value is copied into the out argument only after ExecuteNonQuery has run.
            // Reading it earlier would give back the default assigned above.
            OtherPaymentNo.SetValueWithObject(((TSDbParameter)parameters["OtherPaymentNo"]).Value);
        }

		/// <summary>
		/// Overwrites the editable fields of the rows matching OtherPaymentNo and raises
		/// BillVersion by one, for example from 1 to 2. IsRedBill, BillCoding and the amount
		/// columns are not part of this statement and keep their values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Update(DALExecuteArgs args, t_BigID OtherPaymentNo, t_BigID SupplierNCodeID, t_BigID DepartmentNCodeID, t_BigID MarkUserNCodeID, t_BigID MakeOutManNCodeID, t_DTSmall PaymentDeadline, t_nDesc Description,t_DTSmall BillDate,t_ID BDBillClassID,t_BigID CustomerNCodeID)
		{
			TSDbParameterCollection parameters = null;
            string strSql = null;
            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("OtherPaymentNo", OtherPaymentNo));
            parameters.Add(new TSDbParameter("SupplierNCodeID", SupplierNCodeID));
            parameters.Add(new TSDbParameter("DepartmentNCodeID", DepartmentNCodeID));
            parameters.Add(new TSDbParameter("MarkUserNCodeID", MarkUserNCodeID));
            parameters.Add(new TSDbParameter("MakeOutManNCodeID", MakeOutManNCodeID));
            parameters.Add(new TSDbParameter("PaymentDeadline", PaymentDeadline));
            parameters.Add(new TSDbParameter("Description", Description));
            parameters.Add(new TSDbParameter("BillDate", BillDate));
            parameters.Add(new TSDbParameter("BDBillClassID", BDBillClassID));
            parameters.Add(new TSDbParameter("CustomerNCodeID", CustomerNCodeID));
            // BillVersion is computed in SQL from its current value, so the caller needs no
            // version number. Each call adds exactly one.
            strSql =  "" + "\r\n" + 
                "            update  dbo.RPOtherPaymentHeader" + "\r\n" + 
                "            set SupplierNCodeID = @SupplierNCodeID," + "\r\n" + 
                "                DepartmentNCodeID = @DepartmentNCodeID," + "\r\n" + 
                "                MarkUserNCodeID = @MarkUserNCodeID," + "\r\n" + 
                "                MakeOutManNCodeID = @MakeOutManNCodeID," + "\r\n" + 
                "                PaymentDeadline = @PaymentDeadline," + "\r\n" + 
                "                Description = @Description," + "\r\n" +
                "                BillDate = @BillDate," + "\r\n" +
                "                BDBillClassID = @BDBillClassID," + "\r\n" +
                "\t            BillVersion = BillVersion + 1 ," + "\r\n" +
                "                CustomerNCodeID = @CustomerNCodeID" + "\r\n" +
                "            where   OtherPaymentNo = @OtherPaymentNo" + "\r\n"
                ;
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
        }

		/// <summary>
		/// Removes header rows by OtherPaymentNo. It touches no other table, so any related
		/// RPPaymentDetail rows are left as they are.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Delete(DALExecuteArgs args, t_BigID OtherPaymentNo)
		{
			TSDbParameterCollection parameters = null;
            string strSql = null;
            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("OtherPaymentNo", OtherPaymentNo));
            strSql =  "" + "\r\n" + 
                "            delete dbo.RpOtherPaymentHeader" + "\r\n" + 
                "            where  OtherPaymentNo = @OtherPaymentNo" + "\r\n";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
        }

        /// <summary>
        /// Returns every column of the RPPaymentDetail rows linked to one header through
        /// OtherPaymentNo. The DataTable's columns follow that table's schema, because the query
        /// uses select *.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetRPPaymentDetailByOtherPaymentNo(DALExecuteArgs args, t_BigID OtherPaymentNo)
		{
			TSDbParameterCollection parameters = null;
            string strSql = null;
            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("OtherPaymentNo", OtherPaymentNo));
            strSql =  "" + "\r\n" + 
                "            select * from dbo.RPPaymentDetail" + "\r\n" + 
                "            where OtherPaymentNo = @OtherPaymentNo" + "\r\n";
            // Reads go through ExecuteQueryUnCommitted and take no CommandType argument, unlike
            // the writes, which use ExecuteNonQuery with CommandType.Text.
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSql, parameters);
        }

		/// <summary>
		/// Returns the header row or rows for one OtherPaymentNo, with every column. If nothing
		/// matches, the result has no rows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable GetRPOtherPaymentHeaderByOtherPaymentNo(DALExecuteArgs args,t_BigID OtherPaymentNo)
		{
			TSDbParameterCollection parameters = null;
            string strSql = null;
            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("OtherPaymentNo", OtherPaymentNo));
            strSql =  "" + "\r\n" + 
                "select  * " + "\r\n" + 
                "from    dbo.RPOtherPaymentHeader h" + "\r\n" + 
                "where   OtherPaymentNo = @OtherPaymentNo" + "\r\n";
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSql, parameters);
        }

		/// <summary>
		/// Sets BillVersionDone to 1 and records who finished the version and when, without
		/// changing BillVersion. For example, a bill at version 2 stays at 2 after this call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RPOtherPaymentHeader_Submit(DALExecuteArgs args, t_BigID OtherPaymentNo)
		{
			TSDbParameterCollection parameters = null;
            string strSql = null;
            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            parameters.Add(new TSDbParameter("OtherPaymentNo", OtherPaymentNo));
            // The same login fills both VersionDoneBy and ChangedBy, and getdate() stamps both
            // times in one statement.
            strSql =  "" + "\r\n" + 
                "update\tdbo.RPOtherPaymentHeader" + "\r\n" + 
                "set\tBillVersionDone = 1," + "\r\n" + 
                "\tVersionDoneBy = @LoginName," + "\r\n" + 
                "\tVersionDoneTime = getdate()," + "\r\n" + 
                "\tChangedBy = @LoginName," + "\r\n" + 
                "\tChangeTime = getdate()" + "\r\n" + 
                "where\tOtherPaymentNo = @OtherPaymentNo" + "\r\n";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
        }

		/// <summary>
		/// Sets ApproveStatus to 2 and stamps ApproveBy and ApproveTime. This statement does not
		/// check BillVersionDone, so any rule that a bill must be submitted before approval has to
		/// be held by the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RPOtherPaymentHeader_Approve(DALExecuteArgs args, t_BigID OtherPaymentNo)
		{
			TSDbParameterCollection parameters = null;
            string strSql = null;
            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            parameters.Add(new TSDbParameter("OtherPaymentNo", OtherPaymentNo));
            strSql =  "" + "\r\n" + 
                "update\tdbo.RPOtherPaymentHeader" + "\r\n" + 
                "set\tApproveStatus = 2," + "\r\n" + 
                "\tApproveBy = @LoginName," + "\r\n" + 
                "\tApproveTime = getdate()," + "\r\n" + 
                "\tChangedBy = @LoginName," + "\r\n" + 
                "\tChangeTime = getdate()" + "\r\n" + 
                "where\tOtherPaymentNo = @OtherPaymentNo" + "\r\n";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
        }

		/// <summary>
		/// Reverses a submit: BillVersionDone goes back to 0, VersionDoneBy becomes an empty string
		/// and VersionDoneTime becomes null. BillVersion is also raised, so insert, update, submit
		/// and unsubmit take a bill from version 1 to 2 and then to 3.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RPOtherPaymentHeader_UnSubmit(DALExecuteArgs args, t_BigID OtherPaymentNo)
		{
			TSDbParameterCollection parameters = null;
            string strSql = null;
            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            parameters.Add(new TSDbParameter("OtherPaymentNo", OtherPaymentNo));
            strSql =  "" + "\r\n" + 
                "update\tdbo.RPOtherPaymentHeader" + "\r\n" + 
                "set\tBillVersionDone = 0," + "\r\n" + 
                "\tBillVersion = BillVersion + 1," + "\r\n" + 
                "\tVersionDoneBy = ''," + "\r\n" + 
                "\tVersionDoneTime = null," + "\r\n" + 
                "\tChangedBy = @LoginName," + "\r\n" + 
                "\tChangeTime = getdate()" + "\r\n" + 
                "where\tOtherPaymentNo = @OtherPaymentNo" + "\r\n";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
        }

		/// <summary>
		/// Reverses an approval by setting ApproveStatus to 0. ApproveBy is cleared to an empty
		/// string rather than null, while ApproveTime is set to null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RPOtherPaymentHeader_UnApprove(DALExecuteArgs args, t_BigID OtherPaymentNo)
		{
			TSDbParameterCollection parameters = null;
            string strSql = null;
            parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            parameters.Add(new TSDbParameter("OtherPaymentNo", OtherPaymentNo));
            // ChangedBy and ChangeTime are still stamped, so the last change records who withdrew
            // the approval.
            strSql =  "" + "\r\n" + 
                "update\tdbo.RPOtherPaymentHeader" + "\r\n" + 
                "set\tApproveStatus = 0," + "\r\n" + 
                "\tApproveBy = ''," + "\r\n" + 
                "\tApproveTime = null," + "\r\n" + 
                "\tChangedBy = @LoginName," + "\r\n" + 
                "\tChangeTime = getdate()" + "\r\n" + 
                "where\tOtherPaymentNo = @OtherPaymentNo" + "\r\n";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, parameters, true);
        }

		/// <summary>
		/// The constructor takes no arguments and makes two calls. The methods shown keep no data
		/// on the instance between calls, because each one builds its own parameters and SQL.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DALRPOtherPaymentHeader()
		{
			c.h.dr();
			_CreateObject(this);
		}
	}
}
