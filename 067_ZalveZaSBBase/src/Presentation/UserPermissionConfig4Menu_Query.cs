/*
 * Reshapes operation-group results into a table of menu rows only, meaning codes containing ".M".
 * Each kept row is tagged with whether its parent also has add and/or query entries. A first pass
 * keeps the ".M" rows and collects IDs cut from the ".A" and ".Q" codes. A second pass matches
 * each kept row's parent code against those lists and writes "A&Q", "A" or "Q" into an added
 * OperationAQType column.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZalveZa.Common;
using ZalveZa.Presentation;

namespace ZalveZa.SBBase.Presentation
{
    /// <summary>
    /// 用户权限配置查询
    /// </summary>
    public partial class UserPermissionConfig4Menu_Query : PresentationQuery
    {
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {

            DataView dataView = (DataView)args.ResultData;
            DataTable dtOrginalDataView = dataView.Table;
            // Clone copies the schema but no rows, so the extra column exists only on the reshaped
            // table.
            DataTable dtUpdatedTable = dtOrginalDataView.Clone();
            dtUpdatedTable.Columns.Add("OperationAQType", typeof(String));

            List<string> listAOperationGroupID = new List<string>();
            List<string> listQOperationGroupID = new List<string>();

            // Keeps an unfiltered copy of every group, including non-menu rows.
            mdvOperationGroup = dataView.ToTable().DefaultView;

            foreach (DataRowView drv in dataView)
            {
                string operationGroupCode = drv["OperationGroupCode"].ToString().TrimEnd(new char[] { });
                string parentOperationGroupCode = drv["ParentOperationGroupCode"].ToString().TrimEnd(new char[] { });
                if (operationGroupCode.Contains(".M"))
                {
                    dtUpdatedTable.ImportRow(drv.Row);
                }
                if (operationGroupCode.Contains(".A"))
                {
                    // The ID drops the first character and the last four. For example, a
                    // 10-character code yields characters 1 to 5.
                    listAOperationGroupID.Add(operationGroupCode.Substring(1, operationGroupCode.Length - 5));
                }
                if (operationGroupCode.Contains(".Q"))
                {
                    listQOperationGroupID.Add(operationGroupCode.Substring(1, operationGroupCode.Length - 5));
                }
            }

            foreach (DataRow dr in dtUpdatedTable.Rows)
            {
                // The parent ID drops only its first character, so it matches when it equals a
                // trimmed ".A" or ".Q" ID. Rows matching neither list keep a DBNull tag.
                string parentID =((string)dr["ParentOperationGroupCode"].ToString().TrimEnd(new char[] { })).Substring(1, ((string)dr["ParentOperationGroupCode"].ToString().TrimEnd(new char[] { })).Length - 1); ;
                if (listAOperationGroupID.Contains(parentID) && listQOperationGroupID.Contains(parentID))
                {
                    dr["OperationAQType"] = "A&Q";
                    continue;
                }
                else if (listAOperationGroupID.Contains(parentID))
                {
                    dr["OperationAQType"] = "A";
                    continue;
                }
                else if (listQOperationGroupID.Contains(parentID))
                {
                    dr["OperationAQType"] = "Q";
                    continue;
                }
            }
            args.ResultData = dtUpdatedTable.DefaultView;
            base.OnHandleQueryResult(args);
        }
    }
}
