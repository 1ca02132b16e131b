/*
 * Inserts, updates, deletes and looks up rows of BDReportType, each holding a ReportTypeName and a
 * ReportType value keyed by ReportTypeID. Every method binds its values as named parameters and
 * runs the SQL through DBHelper with the caller's DALExecuteArgs. Insert hands the new identity
 * back through its out argument.
 */
using System.Data;
using System.Data.SqlClient;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALBD;
using System.Runtime.CompilerServices;

namespace ZENROVIO.DALMSSQLBD
{
    public class DALBDReportType : IDALBDReportType
    {
        #region Method

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(DALExecuteArgs args, out t_BigID ReportTypeID, t_nDesc ReportTypeName, t_BigID ReportType)
        {
            ReportTypeID = default(t_BigID);
            string sql;
            TSDbParameterCollection prms = new TSDbParameterCollection();
            prms.Add(new TSDbParameter("ReportTypeName", ReportTypeName));
            prms.Add(new TSDbParameter("ReportType", ReportType));
            prms.Add(new TSDbParameter("ReportTypeID", ReportTypeID, true));
            sql = " insert into BDReportType( ReportTypeName , ReportType ) \r\n" +
                               "values( @ReportTypeName , @ReportType )\r\n" +
                               "set @ReportTypeID = scope_identity()";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, prms, true);
            ReportTypeID.SetValueWithObject(((TSDbParameter)prms["ReportTypeID"]).Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(DALExecuteArgs args, t_BigID ReportTypeID, t_nDesc ReportTypeName, t_BigID ReportType)
        {
            string sql;
            TSDbParameterCollection prms = new TSDbParameterCollection();
            prms.Add(new TSDbParameter("ReportTypeName", ReportTypeName));
            prms.Add(new TSDbParameter("ReportType", ReportType));
            prms.Add(new TSDbParameter("ReportTypeID", ReportTypeID));
            // Both columns are overwritten for the matching id, and an id that matches no row
            // changes nothing.
            sql = " update BDReportType set ReportTypeName = @ReportTypeName , ReportType = @ReportType\r\n" +
                               "where ReportTypeID = @ReportTypeID";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, prms, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete(DALExecuteArgs args, t_BigID ReportTypeID)
        {
            string sql;
            TSDbParameterCollection prms = new TSDbParameterCollection();
            prms.Add(new TSDbParameter("ReportTypeID", ReportTypeID));
            // Deleting an id that does not exist affects no rows and does not make the statement
            // fail.
            sql = "delete BDReportType where ReportTypeID = @ReportTypeID ";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, prms, true);
        }
        #region GetReportTypeByName
        /// <summary>
        /// GetReportTypeByName
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable GetReportTypeByName(DALExecuteArgs args, t_nDesc ReportTypeName, t_BigID ReportType)
        {
            #region sql
            string sql;
            TSDbParameterCollection prms;
            prms = new TSDbParameterCollection();

            prms.Add(new TSDbParameter("ReportTypeName", ReportTypeName));
            prms.Add(new TSDbParameter("ReportType", ReportType));
            // Both the name and the type must match, so the same name can appear under different
            // ReportType values. An empty table means the pair is not yet stored, and select *
            // returns every column in the table's own order.
            sql = @"
select * from BDReportType 
where   ReportTypeName = @ReportTypeName and
        ReportType = @ReportType
";
            #endregion
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, sql, prms);
        }

        #endregion
        #endregion
    }
}
