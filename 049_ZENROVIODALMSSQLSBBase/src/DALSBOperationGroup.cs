/*
 * Reads and writes rows of the SBOperationGroup table with SQL text commands run through DBHelper,
 * passing the caller's DALExecuteArgs straight through. Each method builds a fresh
 * TSDbParameterCollection whose parameter names match the @ placeholders in its SQL, so there is
 * no state shared between calls. The insert and existence check work per code. The single-column
 * edits update one row by code. The forbidden-flag edit and the delete act on a list of codes
 * placed directly into an IN clause. Row counts returned by DBHelper are stored in locals and not
 * returned.
 */
namespace ZENROVIO.DALMSSQLSBBase
{
    using System;
    using System.Data;
    using ZENROVIO.IDALSBBase;
    using ZENROVIO.DALProfile;
    using CYSAREX.DWPUB.BLL;
    using CYSAREX.DWPUB.Contants;

    public class DALSBOperationGroup : IDALSBOperationGroup
    {
        /// <summary>
        /// Creates one operation group with its parent code, description and three forbidden flags,
        /// and writes nothing if the code already exists.
        /// </summary>
        public void OperationGroup_AddSubmit(DALExecuteArgs args, t_Desc OperationGroupCode, t_nDesc OperationGroup, t_Desc ParentOperationGroupCode, t_nDesc Description, t_Bool Forbidden2MT, t_Bool Forbidden2RENVATOR, t_Bool Forbidden2SOLRELIA)
        {
            string text;
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("OperationGroupCode", OperationGroupCode));
            parameters.Add(new TSDbParameter("OperationGroup", OperationGroup));
            parameters.Add(new TSDbParameter("ParentOperationGroupCode", ParentOperationGroupCode));
            parameters.Add(new TSDbParameter("Description", Description));
            parameters.Add(new TSDbParameter("Forbidden2MT", Forbidden2MT));
            parameters.Add(new TSDbParameter("Forbidden2RENVATOR", Forbidden2RENVATOR));
            parameters.Add(new TSDbParameter("Forbidden2SOLRELIA", Forbidden2SOLRELIA));
            // The existence test and the insert are sent as one batch, so a duplicate code is
            // skipped silently instead of raising an error.
            text = @"if not exists(select 1 from SBOperationGroup where OperationGroupCode=@OperationGroupCode )
begin
    insert dbo.SBOperationGroup
        (OperationGroupCode,OperationGroup,ParentOperationGroupCode,Description,Forbidden2MT,Forbidden2RENVATOR,Forbidden2SOLRELIA)
    values 
        (@OperationGroupCode,@OperationGroup,@ParentOperationGroupCode,@Description,@Forbidden2MT,@Forbidden2RENVATOR,@Forbidden2SOLRELIA)
end";
            int success = DBHelper.ExecuteNonQuery(args, CommandType.Text, text, parameters, true);
        }

        /// <summary>
        /// Returns true when no row has this code and false when one does, so true means the code
        /// is still unused.
        /// </summary>
        public bool OperationGroup_Select(DALExecuteArgs args, t_Desc OperationGroupCode)
        {
            string text;
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            text = "select 1 from SBOperationGroup where OperationGroupCode=@OperationGroupCode";
            parameters.Add(new TSDbParameter("OperationGroupCode", OperationGroupCode));
            DataTable dtst = DBHelper.ExecuteQueryUnCommitted(args, text, parameters);
            // A null table is treated the same as an empty result and yields true.
            if (dtst!=null &&  dtst.Rows.Count>0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets the same three flag values on every group whose code appears in
        /// OperationGroupCodeAll.
        /// </summary>
        public void SBOperationGroup_EditForbidden(DALExecuteArgs args, t_Desc OperationGroupCodeAll, t_Bool Forbidden2MT, t_Bool Forbidden2RENVATOR, t_Bool Forbidden2SOLRELIA)
        {
            string text;
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("Forbidden2MT", Forbidden2MT));
            parameters.Add(new TSDbParameter("Forbidden2RENVATOR", Forbidden2RENVATOR));
            parameters.Add(new TSDbParameter("Forbidden2SOLRELIA", Forbidden2SOLRELIA));
            // Value is copied verbatim into the parentheses: a value of 'A','B' gives in
            // ('A','B'). It must therefore already be valid SQL list text, and an empty value
            // gives in (), which SQL Server rejects.
            text = String.Format(
@"
update SBOperationGroup
set	Forbidden2MT=@Forbidden2MT,
	Forbidden2RENVATOR=@Forbidden2RENVATOR,
	Forbidden2SOLRELIA=@Forbidden2SOLRELIA
where OperationGroupCode in ({0})", OperationGroupCodeAll.Value);
            int success = DBHelper.ExecuteNonQuery(args, CommandType.Text, text, parameters, true);
        }

        /// <summary>
        /// Changes only the description of the one group matching the code; an unknown code updates
        /// no rows.
        /// </summary>
        public void SBOperationGroup_EditDescription(DALExecuteArgs args, t_Desc OperationGroupCode, t_nDesc Description)
        {
            string text;
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("OperationGroupCode", OperationGroupCode));
            parameters.Add(new TSDbParameter("Description", Description));
            text =
@"
update SBOperationGroup
set	Description=@Description
where OperationGroupCode = @OperationGroupCode";
            int success = DBHelper.ExecuteNonQuery(args, CommandType.Text, text, parameters, true);
        }

        /// <summary>
        /// Renames the group matching the code and leaves its code, parent and flags unchanged.
        /// </summary>
        public void SBOperationGroup_EditOperationGroup(DALExecuteArgs args, t_Desc OperationGroupCode, t_nDesc OperationGroup)
        {
            string text;
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            parameters.Add(new TSDbParameter("OperationGroupCode", OperationGroupCode));
            parameters.Add(new TSDbParameter("OperationGroup", OperationGroup));
            text =
@"
update SBOperationGroup
set	OperationGroup=@OperationGroup
where OperationGroupCode = @OperationGroupCode";
            int success = DBHelper.ExecuteNonQuery(args, CommandType.Text, text, parameters, true);
        }

        /// <summary>
        /// Deletes every group whose code is in the list, using the same verbatim IN splice as the
        /// flag edit; the parameter collection stays empty.
        /// </summary>
        public void SBOperationGroup_Delete(DALExecuteArgs args, t_Desc OperationGroupCodeAll)
        {
            string text;
            TSDbParameterCollection parameters = new TSDbParameterCollection();
            text = String.Format(@"delete SBOperationGroup where OperationGroupCode in ({0})", OperationGroupCodeAll.Value);
            int success = DBHelper.ExecuteNonQuery(args, CommandType.Text, text, parameters, true);
        }
    }
}
