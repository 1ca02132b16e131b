/*
 * Runs the user permission query for one user or user group and keeps only rows of one operation
 * type. The stored procedure parameter table gets a single row naming the selected user or group
 * and the operation type, both from page parameters. Each result is filtered by that type again
 * and copied into a new view before base result handling.
 */
namespace ZalveZa.SBBase.Presentation {
    using System.Data;
    using ZalveZa.Presentation;
    
    public partial class UserPermissionConfig4PermQ_Query : PresentationQuery {
        protected override void OnPerformQuery(PerformQueryEventArgs e) {
            base.OnPerformQuery(e);
        }

        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            DataView dv;

            dv = (DataView)args.ResultData;
            dv.RowFilter = "OperationType=" + this.PageParms["OperationType"];
            // ToTable copies only the rows passing the filter, so the stored result no longer
            // depends on the source view's filter.
            this._CurrentResultData = (DataView)dv.ToTable().DefaultView;
            args.ResultData = this._CurrentResultData;

            base.OnHandleQueryResult(args);
        }

        protected override DataTable MakeListPageBySPParmTable()
        {
            DataTable dt = base.MakeListPageBySPParmTable();
            dt.Columns.Add("UserID", typeof(int));
            dt.Columns.Add("UserGroupID", typeof(int));
            dt.Columns.Add("OperationType", typeof(int));

            DataRow dr = dt.NewRow();
            // Any SelectedObject other than User is treated as a user group, and the unused ID
            // column stays DBNull.
            if (PageParms["SelectedObject"].Equals("User"))
            {
                dr["UserID"] = PageParms["SelectedObjectID"];
            }
            else
            {
                dr["UserGroupID"] = PageParms["SelectedObjectID"];
            }
            dr["OperationType"] = PageParms["OperationType"];

            dt.Rows.Add(dr);

            dt.AcceptChanges();

            return dt;
        }
    }
}
