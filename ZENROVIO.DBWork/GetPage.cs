using System;
using System.Data;
using CYSAREX.Data.Contants;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DBWork
{
    /// <summary>
    /// One page of a business object's view on the server side, as the client's GetPage asks for it: the
    /// select type names the view (dbo.ERP_SPType), the fields, criteria and order are the caller's.
    /// Errors come back through the out arguments, not as exceptions.
    /// </summary>
    public static class GetPage
    {
        public static DataTable Work(int iBizObjID, int iNCodeClassID, bool bNotCheck, string strDBName, long lSessionID,
            string strLoginName, int iSelectType, string strSelectFields, DataSet dsListPage, string strFieldsCriteria,
            int iTopRowCount, string[] orderBy, int iRecordCountPerPage, int iToPageIndex, bool bFromFirstPage, bool bFromLastPage,
            out int iTotalRecordCount, out string strPKey, out enDataProxyError errorDataProxy, out int errorDataBase,
            out string errorDescription)
        {
            iTotalRecordCount = 0;
            strPKey = "";
            errorDataProxy = enDataProxyError.None;
            errorDataBase = 0;
            errorDescription = "";
            DALExecuteArgs args = new DALExecuteArgs { DBName = strDBName, LoginName = strLoginName };
            try
            {
                TSDbParameterCollection parameters = new TSDbParameterCollection();
                parameters.Add(new TSDbParameter("SPType", new CYSAREX.DWPUB.BLL.t_ID(iSelectType)));
                DataTable spType = DBHelper.ExecuteQuery(args, "select SPName from dbo.ERP_SPType where SPType = @SPType", parameters);
                if (spType.Rows.Count == 0)
                {
                    errorDataProxy = enDataProxyError.HandledError;
                    errorDescription = "No view is configured for select type " + iSelectType + " (ERP_SPType).";
                    return null;
                }
                string view = spType.Rows[0]["SPName"].ToString().Trim();
                string sql = "select " + (string.IsNullOrWhiteSpace(strSelectFields) ? "*" : strSelectFields) + " from dbo." + view.Replace("dbo.", "")
                    + (string.IsNullOrWhiteSpace(strFieldsCriteria) ? "" : " where " + strFieldsCriteria)
                    + (orderBy == null || orderBy.Length == 0 ? "" : " order by " + string.Join(",", orderBy));
                DataTable all = DBHelper.ExecuteQuery(args, sql);
                int total = all.Rows.Count;
                if (iTopRowCount > 0 && total > iTopRowCount) total = iTopRowCount;
                int first = 0, count = total;
                if (iRecordCountPerPage > 0)
                {
                    int pages = Math.Max(1, (total + iRecordCountPerPage - 1) / iRecordCountPerPage);
                    int page = bFromLastPage ? pages : bFromFirstPage ? 1 : Math.Min(pages, Math.Max(1, iToPageIndex));
                    first = (page - 1) * iRecordCountPerPage;
                    count = Math.Min(iRecordCountPerPage, total - first);
                }
                DataTable result = all.Clone();
                for (int i = first; i < first + count; i++) result.ImportRow(all.Rows[i]);
                iTotalRecordCount = total;
                return result;
            }
            catch (System.Data.Common.DbException ex)
            {
                errorDataProxy = enDataProxyError.SQLError;
                errorDataBase = ex.ErrorCode;
                errorDescription = ex.Message;
                return null;
            }
        }

        /// <summary>Drops what is kept of a view's select info after its columns change; Work keeps nothing
        /// between calls, so there is nothing to drop.</summary>
        public static void RemoveSelectInfoCache(string name)
        {
        }
    }
}
