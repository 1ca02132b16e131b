/*
 * Stores and reads the per-subject price rows of an invoice detail in the SQL Server table
 * WEBSMInvoiceDetailWPPrice, each row tied to its detail by WEBInvoiceDetailID. Both insert
 * overloads send one text batch that adds a row and hands the new identity back through an output
 * parameter. The first also overwrites the parent detail's UnitPrice with a total the caller
 * computes. The second stores door and district names instead of a door-info ID. Delete and read
 * act on all rows of one detail at once.
 */
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWebOrder;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWebOrder
{
    public class DALWEBSMInvoiceDetailWPPrice : IDALWEBSMInvoiceDetailWPPrice
    {
        /// <summary>
        /// 插入数据
        /// </summary>
        public void WEBSMInvoiceDetailWPPrice_Insert(DALExecuteArgs args,
            out t_BigID WEBInvoiceDetailWPPriceID, 
            t_BigID WEBInvoiceDetailWPDoorInfoID, 
            t_nDesc WPSubjectName, 
            t_Status WPSubjectType, 
            t_Price UnitPrice, 
            t_Qty PriceQty, 
            t_Price Amount, 
            t_BigID WEBInvoiceDetailID,
            t_Price TotalUnitPrice,
            t_nDesc WEBInvoiceDetailUnit)
        {
            // A C# out parameter must be assigned before it is read, so it is defaulted here and
            // then passed as the output parameter's starting value below.
            WEBInvoiceDetailWPPriceID = default(t_BigID);
            // The parent WEBSMInvoiceDetail UnitPrice is replaced, not added to, by
            // TotalUnitPrice, so the caller supplies the finished total. scope_identity is read
            // after the update but still yields the inserted row's ID, because an UPDATE produces
            // no identity value.
            string sql = @"


insert dbo.WEBSMInvoiceDetailWPPrice
    (WEBInvoiceDetailWPDoorInfoID, WPSubjectName, WPSubjectType, UnitPrice, 
    PriceQty, Amount, WEBInvoiceDetailID, Unit)
values
    (@WEBInvoiceDetailWPDoorInfoID, @WPSubjectName, @WPSubjectType, @UnitPrice, 
    @PriceQty, @Amount, @WEBInvoiceDetailID, @Unit)

update WEBSMInvoiceDetail set UnitPrice=@TotalUnitPrice where WEBInvoiceDetailID=@WEBInvoiceDetailID

set	@WEBInvoiceDetailWPPriceID = scope_identity()
";
            TSDbParameterCollection cmdparms = new TSDbParameterCollection();

            // The true argument flags this as the parameter whose value the batch sets, so it can
            // be read back after execution.
            cmdparms.Add(new TSDbParameter("WEBInvoiceDetailWPPriceID", WEBInvoiceDetailWPPriceID, true));
            cmdparms.Add(new TSDbParameter("WEBInvoiceDetailWPDoorInfoID", WEBInvoiceDetailWPDoorInfoID));
            cmdparms.Add(new TSDbParameter("WPSubjectName", WPSubjectName));
            cmdparms.Add(new TSDbParameter("WPSubjectType", WPSubjectType));
            cmdparms.Add(new TSDbParameter("UnitPrice", UnitPrice));
            cmdparms.Add(new TSDbParameter("PriceQty", PriceQty));
            cmdparms.Add(new TSDbParameter("Amount", Amount));
            cmdparms.Add(new TSDbParameter("WEBInvoiceDetailID", WEBInvoiceDetailID));
            cmdparms.Add(new TSDbParameter("TotalUnitPrice", TotalUnitPrice));
            cmdparms.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            cmdparms.Add(new TSDbParameter("Unit", WEBInvoiceDetailUnit));


            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, cmdparms, false);

            // Copies the identity written by the batch into the caller's out variable; without
            // this step the caller would only see the default assigned at the start.
            WEBInvoiceDetailWPPriceID.SetValueWithObject(((TSDbParameter)cmdparms["WEBInvoiceDetailWPPriceID"]).Value);
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        public void WEBSMInvoiceDetailWPPrice_Insert(DALExecuteArgs args,
            out t_BigID WEBInvoiceDetailWPPriceID,
            t_BigID WEBInvoiceDetailID,
            t_nDesc WPSubjectName,
            t_Status WPSubjectType,
            t_Price UnitPrice,
            t_Qty PriceQty,
            t_Price Amount,
            t_nDesc WPDoorName,
            t_nDesc WPDistrictName,
            t_nDesc WEBInvoiceDetailUnit)
        {
            WEBInvoiceDetailWPPriceID = default(t_BigID);
            // Unlike the first overload, this batch leaves WEBSMInvoiceDetail untouched and
            // records door and district names as plain text rather than a
            // WEBInvoiceDetailWPDoorInfoID.
            string sql = @"
insert into	dbo.WEBSMInvoiceDetailWPPrice
    (WEBInvoiceDetailID, WPSubjectName, WPSubjectType, UnitPrice, PriceQty, 
     Amount, WPDoorName, WPDistrictName, Unit)
values
    (@WEBInvoiceDetailID, @WPSubjectName, @WPSubjectType, @UnitPrice, @PriceQty, 
    @Amount, @WPDoorName, @WPDistrictName, @Unit)

set	@WEBInvoiceDetailWPPriceID = scope_identity()
";
            TSDbParameterCollection cmdparms = new TSDbParameterCollection();

            cmdparms.Add(new TSDbParameter("WEBInvoiceDetailWPPriceID", WEBInvoiceDetailWPPriceID, true));
            cmdparms.Add(new TSDbParameter("WEBInvoiceDetailID", WEBInvoiceDetailID));
            cmdparms.Add(new TSDbParameter("WPSubjectName", WPSubjectName));
            cmdparms.Add(new TSDbParameter("WPSubjectType", WPSubjectType));
            cmdparms.Add(new TSDbParameter("UnitPrice", UnitPrice));
            cmdparms.Add(new TSDbParameter("PriceQty", PriceQty));
            cmdparms.Add(new TSDbParameter("Amount", Amount));
            cmdparms.Add(new TSDbParameter("WPDoorName", WPDoorName));
            cmdparms.Add(new TSDbParameter("WPDistrictName", WPDistrictName));
            cmdparms.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));
            cmdparms.Add(new TSDbParameter("Unit",WEBInvoiceDetailUnit));


            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, cmdparms, false);

            // Reads the output parameter back so the caller receives the new row's identity.
            WEBInvoiceDetailWPPriceID.SetValueWithObject(((TSDbParameter)cmdparms["WEBInvoiceDetailWPPriceID"]).Value);
        }
        /// <summary>
        /// Removes every price row belonging to one invoice detail in a single statement; a detail
        /// with no rows simply affects nothing.
        /// </summary>
        public void WEBSMInvoiceDetailWPPrice_Delete(DALExecuteArgs args, t_BigID WEBInvoiceDetailID)
        {
            string sql = @"

delete dbo.WEBSMInvoiceDetailWPPrice
where	WEBInvoiceDetailID = @WEBInvoiceDetailID
";
            TSDbParameterCollection cmdparms = new TSDbParameterCollection();

            cmdparms.Add(new TSDbParameter("WEBInvoiceDetailID", WEBInvoiceDetailID));
            cmdparms.Add(new TSDbParameter("LoginName", new t_nUser(args.LoginName)));


            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, cmdparms, false);
        }
        /// <summary>
        /// Returns all columns of every price row for the detail as a DataTable, in whatever order
        /// the server yields, since the query has no ORDER BY.
        /// </summary>
        public DataTable GetWEBSMInvoiceDetailWPPrice(DALExecuteArgs args, t_BigID WEBInvoiceDetailID)
        {
            string sql = @"
select * 
from dbo.WEBSMInvoiceDetailWPPrice 
where WEBInvoiceDetailID = @WEBInvoiceDetailID";

            TSDbParameterCollection cmdparms = new TSDbParameterCollection();
            cmdparms.Add(new TSDbParameter("WEBInvoiceDetailID", WEBInvoiceDetailID));
            return (DataTable)DBHelper.ExecuteQuery(args, sql, cmdparms);
        }
    }
}
