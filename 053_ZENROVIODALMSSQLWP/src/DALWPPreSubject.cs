/*
 * Inserts, updates and deletes rows of dbo.WPPreSubject. Each row holds a subject's name, type,
 * unit and description, a SQL text and several formula strings. Every method binds its values as
 * named parameters and runs one text command through DBHelper with the caller's DALExecuteArgs.
 * The SQL text and formulas are stored as plain column values; nothing in this class runs or
 * checks them.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;

namespace ZENROVIO.DALMSSQLWP
{
    public class DALWPPreSubject : IDALWPPreSubject
    {
        public void Insert(DALExecuteArgs args, out t_BigID PreSubjectID,
            t_nDesc WPSubjectName,
            t_Status WPSubjectType,
            t_nText DataSourceSQL,
            t_Formula OutPutFieldName,
            t_Formula FactQtyFormula,
            t_Formula PriceQtyFormula,
            t_Formula PriceFormula,
            t_nDesc SubjectUOM,
            t_nDesc Description)
        {
            TSDbParameterCollection colms = null;

            string sql = @"
insert dbo.WPPreSubject(WPSubjectName, WPSubjectType, DataSourceSQL, OutPutFieldName, 
    FactQtyFormula, PriceQtyFormula, PriceFormula, SubjectUOM, Description)
values(@WPSubjectName, @WPSubjectType, @DataSourceSQL, @OutPutFieldName, 
    @FactQtyFormula, @PriceQtyFormula, @PriceFormula, @SubjectUOM, @Description)

set @PreSubjectID = scope_identity()
";

            // An out parameter must be assigned before it can be read, so it is defaulted before
            // being bound as @PreSubjectID.
            PreSubjectID = default(t_BigID);
            colms = new TSDbParameterCollection();
            colms.Add(new TSDbParameter("PreSubjectID", PreSubjectID, true));
            colms.Add(new TSDbParameter("WPSubjectName", WPSubjectName));
            colms.Add(new TSDbParameter("WPSubjectType", WPSubjectType));
            colms.Add(new TSDbParameter("DataSourceSQL", DataSourceSQL));
            colms.Add(new TSDbParameter("OutPutFieldName", OutPutFieldName));
            colms.Add(new TSDbParameter("FactQtyFormula", FactQtyFormula));
            colms.Add(new TSDbParameter("PriceQtyFormula", PriceQtyFormula));
            colms.Add(new TSDbParameter("PriceFormula", PriceFormula));
            colms.Add(new TSDbParameter("SubjectUOM", SubjectUOM));
            colms.Add(new TSDbParameter("Description", Description));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, colms, true);
            // Copies the value the SQL wrote into @PreSubjectID back into the out parameter, found
            // by the name it was added under. A new row with identity 17 yields PreSubjectID 17.
            PreSubjectID.SetValueWithObject(colms["PreSubjectID"].Value);
        }

        /// <summary>
        /// Overwrites all nine data columns of the matching row at once. A caller changing one
        /// formula must still pass the current values of the other eight, or those columns are
        /// replaced. An unmatched PreSubjectID updates nothing.
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID PreSubjectID,
            t_nDesc WPSubjectName,
            t_Status WPSubjectType,
            t_nText DataSourceSQL,
            t_Formula OutPutFieldName,
            t_Formula FactQtyFormula,
            t_Formula PriceQtyFormula,
            t_Formula PriceFormula,
            t_nDesc SubjectUOM,
            t_nDesc Description)
        {
            TSDbParameterCollection colms = null;

            string sql = @"
update  dbo.WPPreSubject
set     WPSubjectName = @WPSubjectName,
        WPSubjectType = @WPSubjectType,
        DataSourceSQL = @DataSourceSQL,
        OutPutFieldName = @OutPutFieldName,
        FactQtyFormula = @FactQtyFormula,
        PriceQtyFormula = @PriceQtyFormula,
        PriceFormula = @PriceFormula,
        SubjectUOM = @SubjectUOM,
        Description = @Description
where   PreSubjectID = @PreSubjectID
";
            colms = new TSDbParameterCollection();
            colms.Add(new TSDbParameter("PreSubjectID", PreSubjectID));
            colms.Add(new TSDbParameter("WPSubjectName", WPSubjectName));
            colms.Add(new TSDbParameter("WPSubjectType", WPSubjectType));
            colms.Add(new TSDbParameter("DataSourceSQL", DataSourceSQL));
            colms.Add(new TSDbParameter("OutPutFieldName", OutPutFieldName));
            colms.Add(new TSDbParameter("FactQtyFormula", FactQtyFormula));
            colms.Add(new TSDbParameter("PriceQtyFormula", PriceQtyFormula));
            colms.Add(new TSDbParameter("PriceFormula", PriceFormula));
            colms.Add(new TSDbParameter("SubjectUOM", SubjectUOM));
            colms.Add(new TSDbParameter("Description", Description));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, colms, true);
        }

        /// <summary>
        /// Removes rows whose PreSubjectID matches; an unknown ID deletes nothing.
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID PreSubjectID)
        {
            TSDbParameterCollection colms = null;

            string sql = @"
delete  dbo.WPPreSubject
where   PreSubjectID = @PreSubjectID
";
            colms = new TSDbParameterCollection();
            colms.Add(new TSDbParameter("PreSubjectID", PreSubjectID));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sql, colms, true);
        }
    }
}
