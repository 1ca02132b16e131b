/*
 * Reads and writes rows of dbo.BDReportTemplateField, which link a report template to business
 * object ids and their field names, along with a PrintDisplay flag. Each method builds a
 * TSDbParameterCollection, composes SQL text and passes both to DBHelper with the caller's
 * DALExecuteArgs. Delete and GetDisplayFieldNames take the object ids as one comma-separated
 * string. ToSafeIdList reduces that string to parsed whole numbers before they are formatted into
 * the IN clause, while the template id stays a bound parameter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Globalization;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALBD;
using System.Runtime.CompilerServices;

namespace ZENROVIO.DALMSSQLBD
{
    public class DALBDReportTemplateField : IDALBDReportTemplateField
    {
        #region Method
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BDReportTemplateField_Update(DALExecuteArgs args, t_BigID ReportTemplateFieldID, t_ID ReportTemplateID, t_ID BizObjID, t_Desc FieldName, t_Bool PrintDisplay, t_nDesc Description, t_nText SelectFields)
        {
            TSDbParameterCollection prms = new TSDbParameterCollection();

            prms.Add(new TSDbParameter("ReportTemplateFieldID", ReportTemplateFieldID));
            prms.Add(new TSDbParameter("ReportTemplateID", ReportTemplateID));
            prms.Add(new TSDbParameter("BizObjID", BizObjID));
            prms.Add(new TSDbParameter("FieldName", FieldName));

            prms.Add(new TSDbParameter("PrintDisplay", PrintDisplay));
            Description.IsNullToEmpty();
            prms.Add(new TSDbParameter("Description", Description));
            // The statement assigns only PrintDisplay, matched by ReportTemplateFieldID, so the
            // other columns of the row keep their stored values whatever is passed in.
            string sql = @"
update	dbo.BDReportTemplateField
set	--ReportTemplateID = @ReportTemplateID,
	--BizObjID = @BizObjID,
	--FieldName = @FieldName,
	PrintDisplay = @PrintDisplay--,
	--Description = @Description,
	--SelectFields = @SelectFields
where	ReportTemplateFieldID = @ReportTemplateFieldID
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, prms, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BDReportTemplateField_Insert(DALExecuteArgs args, ref t_BigID ReportTemplateFieldID, t_ID ReportTemplateID, t_ID BizObjID, t_Desc FieldName, t_Bool PrintDisplay, t_nDesc Description, t_nText SelectFields)
        {
            TSDbParameterCollection prms = new TSDbParameterCollection();

            prms.Add(new TSDbParameter("ReportTemplateID", ReportTemplateID));
            prms.Add(new TSDbParameter("BizObjID", BizObjID));
            prms.Add(new TSDbParameter("FieldName", FieldName));
            PrintDisplay.IsNullToZero();

            prms.Add(new TSDbParameter("PrintDisplay", PrintDisplay));
            Description.IsNullToEmpty();
            prms.Add(new TSDbParameter("Description", Description));
            prms.Add(new TSDbParameter("ReportTemplateFieldID", ReportTemplateFieldID, true));
            string sql = @"
insert	dbo.BDReportTemplateField
(	ReportTemplateID, BizObjID, FieldName, PrintDisplay, Description )
values(	@ReportTemplateID, @BizObjID, @FieldName, @PrintDisplay, @Description )
set	@ReportTemplateFieldID = scope_identity()
";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, prms, true);
            ReportTemplateFieldID.SetValueWithObject(((TSDbParameter)prms["ReportTemplateFieldID"]).Value);
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BDReportTemplateField_Delete(DALExecuteArgs args, t_ID ReportTemplateID, t_nDesc BizObjIDStr)
        {
            TSDbParameterCollection prms = new TSDbParameterCollection();

            // Deletes every row of the template whose BizObjID is in the list. The list is
            // formatted into the SQL text because an IN list cannot be bound as one parameter. An
            // empty or null string gives IN (NULL), which deletes nothing.
            string sql = string.Format(@"
delete	dbo.BDReportTemplateField
where   ReportTemplateID = @ReportTemplateID
        and BizObjID in ({0})
", ToSafeIdList(Convert.ToString(BizObjIDStr.Value)));

            prms.Add(new TSDbParameter("ReportTemplateID", ReportTemplateID));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, prms, true);
        }
        #region BDReportTemplateField_GetDisplayFieldNames
        /// <summary>
		/// GetDisplayFieldNames
		/// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public DataTable BDReportTemplateField_GetDisplayFieldNames(DALExecuteArgs args , t_ID ReportTemplateID , t_nDesc BizObjIDStr)
		{
#region sql
			string sql ;
			TSDbParameterCollection prms ;
            prms = new TSDbParameterCollection();

			prms.Add( new TSDbParameter("ReportTemplateID" , ReportTemplateID) );
			// Returns only rows with PrintDisplay = 1, as BizObjID and FieldName pairs, for the
			// given template and object ids. With no usable id the result has no rows.
			sql = string.Format(@"
select  BizObjID, FieldName
from    dbo.BDReportTemplateField
where   ReportTemplateID = @ReportTemplateID
        and BizObjID in ({0})
        and PrintDisplay = 1
", ToSafeIdList(Convert.ToString(BizObjIDStr.Value)));
#endregion
			return (DataTable)DBHelper.ExecuteQueryUnCommitted(args ,sql , prms );
		}

		#endregion

        /// <summary>
        /// Turns a comma-separated id string into a list that is spliced straight into the SQL
        /// text, so only digits and commas reach the statement. Input with no whole numbers
        /// yields NULL, which matches no row.
        /// </summary>
        private static string ToSafeIdList(string idList)
        {
            if (string.IsNullOrEmpty(idList))
            {
                return "NULL";
            }
            List<string> ids = new List<string>();
            foreach (string part in idList.Split(','))
            {
                long id;
                // Spaces and single quotes around each piece are dropped before parsing, so "3,
                // '7',x" yields 3 and 7 while x is skipped. NumberStyles.Integer allows a leading
                // sign, and values outside the long range fail to parse and are skipped too.
                if (long.TryParse(part.Trim().Trim('\''), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                {
                    ids.Add(id.ToString(CultureInfo.InvariantCulture));
                }
            }
            // The output is rebuilt from the parsed numbers, so the example above becomes "3,7".
            return ids.Count == 0 ? "NULL" : string.Join(",", ids.ToArray());
        }
        #endregion
    }
}
