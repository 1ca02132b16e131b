/*
 * Reads and writes rows of the dbo.ERP_SPType table, keyed by an SPType value the caller supplies,
 * through DBHelper. The read formats the key into its SQL text, while Delete, Insert and Update
 * bind named TSDbParameter values and run DBHelper.ExecuteNonQuery. Insert and Update bind the
 * same ten fields and call IsNullToEmpty on the same three arguments, so a change to the column
 * list has to be made in both.
 */
namespace ZENROVIO.DALMSSQLSBBase
{
    using System.Data;
    using System.Data.SqlClient;
    using ZENROVIO.DALProfile;
    using ZENROVIO.IDALSBBase;
    using CYSAREX.DWPUB.BLL;

    public class DALERPSPType : IDALERPSPType
    {
        public DataTable GetBySPType(DALExecuteArgs args, t_ID SPType)
        {
            // SPType.Value is formatted straight into the text, so for SPType 7 the query is
            // select p.* from ERP_SPType p where p.SPType=7.
            string strSQl = string.Format("select p.* from ERP_SPType p where p.SPType={0}", SPType.Value);
            return (DataTable)DBHelper.ExecuteQueryUnCommitted(args, strSQl);
        }

        public void Delete(DALExecuteArgs args, t_ID SPType)
        {
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("SPType", SPType));
            string sqlText = "delete dbo.ERP_SPType where SPType = @SPType";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, parameters, false);
        }

        /// <summary>
        /// SPType is written as given rather than generated by the database, so the caller chooses
        /// the key.
        /// </summary>
        public void Insert(DALExecuteArgs args, t_ID SPType, t_Desc SPName, t_Desc PKey, t_Desc ParentPKey, t_Code DBCode, t_nDesc OptName_manual, t_Desc OptInGroupCode, t_ID OptSubToBizObjID, t_Status OptSPKind, t_Status SPProgramType)
        {
            // IsNullToEmpty is called on PKey, ParentPKey and OptName_manual only, before they are
            // bound; the other arguments are bound as they are.
            PKey.IsNullToEmpty();
            ParentPKey.IsNullToEmpty();
            OptName_manual.IsNullToEmpty();
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("SPType", SPType));
            parameters.Add(new TSDbParameter("SPName", SPName));
            parameters.Add(new TSDbParameter("PKey", PKey));
            parameters.Add(new TSDbParameter("ParentPKey", ParentPKey));
            parameters.Add(new TSDbParameter("DBCode", DBCode));
            parameters.Add(new TSDbParameter("OptName_manual", OptName_manual));
            parameters.Add(new TSDbParameter("OptInGroupCode", OptInGroupCode));
            parameters.Add(new TSDbParameter("OptSubToBizObjID", OptSubToBizObjID));
            parameters.Add(new TSDbParameter("OptSPKind", OptSPKind));
            string sqlText = @"
insert	dbo.ERP_SPType
(	SPType, SPName, PKey, ParentPKey, DBCode, 
	OptName_manual, OptInGroupCode, OptSubToBizObjID, OptSPKind,SPProgramType )
values(	@SPType, @SPName, @PKey, @ParentPKey, @DBCode, 
	@OptName_manual, @OptInGroupCode, @OptSubToBizObjID, @OptSPKind, @SPProgramType )";
            // SPProgramType is added after the SQL text is set but before execution, and the
            // values list refers to it as @SPProgramType, so this line must stay ahead of
            // ExecuteNonQuery.
            parameters.Add(new TSDbParameter("SPProgramType", SPProgramType));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, parameters, false);
        }

        /// <summary>
        /// Finds the row by SPType, which appears only in the where clause and so never changes,
        /// and overwrites the other nine columns with the given values.
        /// </summary>
        public void Update(DALExecuteArgs args, t_ID SPType, t_Desc SPName, t_Desc PKey, t_Desc ParentPKey, t_Code DBCode, t_nDesc OptName_manual, t_Desc OptInGroupCode, t_ID OptSubToBizObjID, t_Status OptSPKind, t_Status SPProgramType)
        {
            PKey.IsNullToEmpty();
            ParentPKey.IsNullToEmpty();
            OptName_manual.IsNullToEmpty();
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("SPType", SPType));
            parameters.Add(new TSDbParameter("SPName", SPName));
            parameters.Add(new TSDbParameter("PKey", PKey));
            parameters.Add(new TSDbParameter("ParentPKey", ParentPKey));
            parameters.Add(new TSDbParameter("DBCode", DBCode));
            parameters.Add(new TSDbParameter("OptName_manual", OptName_manual));
            parameters.Add(new TSDbParameter("OptInGroupCode", OptInGroupCode));
            parameters.Add(new TSDbParameter("OptSubToBizObjID", OptSubToBizObjID));
            parameters.Add(new TSDbParameter("OptSPKind", OptSPKind));
            string sqlText = @"
update	dbo.ERP_SPType
set	SPName = @SPName,
	PKey = @PKey,
	ParentPKey = @ParentPKey,
	DBCode = @DBCode,
	OptName_manual = @OptName_manual,
	OptInGroupCode = @OptInGroupCode,
	OptSubToBizObjID = @OptSubToBizObjID,
	OptSPKind = @OptSPKind,
    SPProgramType=@SPProgramType
where	SPType = @SPType";
            parameters.Add(new TSDbParameter("SPProgramType", SPProgramType));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlText, parameters, false);
        }
    }
}
