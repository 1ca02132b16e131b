/*
 * Inserts, updates and deletes rows in two SQL Server tables, WPDoorStructChartMaterial and
 * WPDoorStructChartParam, each pairing an image column with an ID column. Every method builds a
 * fresh TSDbParameterCollection and names its parameters to match the @ placeholders in its SQL
 * text. It then passes both, with the caller's DALExecuteArgs, to DBHelper.ExecuteNonQuery, and no
 * state is kept between calls. The two insert methods return the new row's identity through an out
 * argument, read back from the collection after the command has run.
 */
namespace ZENROVIO.DALMSSQLWP {
    using System.Data;
    using CYSAREX.DWPUB.BLL;
    using ZENROVIO.DALProfile;
    
    
    /// <summary>
    /// WP门结构图资料访问类。
    /// </summary>
    public class DALWPDoorStructChart : ZENROVIO.IDALWP.IDALWPDoorStructChart {
        
        /// <summary>
        /// 插入记录，并返回新记录的标识。
        /// </summary>
        public void WPDoorStructChartMaterial_Insert(DALExecuteArgs args, out t_BigID StructChartMaterialID, t_BigID MaterialStructID, t_Image ChartMaterialPic) {
            TSDbParameterCollection inputParameter = null;
            string SQLString = null;
            // The out argument must be assigned before it is bound. This default is only a
            // placeholder in the parameter flagged true, which the SQL batch then overwrites with
            // the new identity.
            StructChartMaterialID = default(t_BigID);
            inputParameter = new TSDbParameterCollection();
            // Parameter names must match the @ names in SQLString, or the placeholder in the SQL
            // is left unbound.
            inputParameter.Add(new TSDbParameter("StructChartMaterialID", StructChartMaterialID, true));
            inputParameter.Add(new TSDbParameter("MaterialStructID", MaterialStructID));
            inputParameter.Add(new TSDbParameter("ChartMaterialPic", ChartMaterialPic));
            // scope_identity() returns the identity generated in the current scope. A trigger
            // inserting into another table therefore cannot change the ID assigned here, and the
            // set runs in the same batch right after the insert.
            SQLString = @"
insert dbo.WPDoorStructChartMaterial(MaterialStructID, ChartMaterialPic)
values(@MaterialStructID, @ChartMaterialPic)

set @StructChartMaterialID = scope_identity()
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, SQLString, inputParameter, true);
            // The value can only be read back from the collection after ExecuteNonQuery has run,
            // so these two lines cannot be swapped.
            StructChartMaterialID.SetValueWithObject(((TSDbParameter)inputParameter["StructChartMaterialID"]).Value);
        }
        
        /// <summary>
        /// 更新记录。
        /// </summary>
        public void WPDoorStructChartMaterial_Update(DALExecuteArgs args, t_BigID StructChartMaterialID, t_BigID MaterialStructID, t_Image ChartMaterialPic) {
            TSDbParameterCollection inputParameter = null;
            string SQLString = null;
            inputParameter = new TSDbParameterCollection();
            inputParameter.Add(new TSDbParameter("StructChartMaterialID", StructChartMaterialID));
            inputParameter.Add(new TSDbParameter("MaterialStructID", MaterialStructID));
            inputParameter.Add(new TSDbParameter("ChartMaterialPic", ChartMaterialPic));
            // Both non-key columns are overwritten, so a caller must pass current values even for
            // the column it does not mean to change.
            SQLString = @"
update dbo.WPDoorStructChartMaterial set
    MaterialStructID = @MaterialStructID,
    ChartMaterialPic = @ChartMaterialPic
where StructChartMaterialID = @StructChartMaterialID
";
            // The affected row count is not inspected, so an ID that matches no row updates
            // nothing and raises no error from this method.
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, SQLString, inputParameter, true);
        }
        
        /// <summary>
        /// 按主键删除记录。
        /// </summary>
        public void WPDoorStructChartMaterial_Delete(DALExecuteArgs args, t_BigID StructChartMaterialID) {
            TSDbParameterCollection inputParameter = null;
            string SQLString = null;
            inputParameter = new TSDbParameterCollection();
            inputParameter.Add(new TSDbParameter("StructChartMaterialID", StructChartMaterialID));
            SQLString = @"
delete dbo.WPDoorStructChartMaterial 
where StructChartMaterialID = @StructChartMaterialID 
";
            // Deleting an ID that does not exist removes nothing, and this method does not report
            // it.
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, SQLString, inputParameter, true);
        }
        
        /// <summary>
        /// 插入记录，并返回新记录的标识。
        /// </summary>
        public void WPDoorStructChartParam_Insert(DALExecuteArgs args, out t_BigID StructChartParamID, t_BigID ConstParmID, t_Image ChartParamPic) {
            TSDbParameterCollection inputParameter = null;
            string SQLString = null;
            // Same pattern as the material insert: the placeholder is replaced by the identity set
            // at the end of the batch.
            StructChartParamID = default(t_BigID);
            inputParameter = new TSDbParameterCollection();
            inputParameter.Add(new TSDbParameter("StructChartParamID", StructChartParamID, true));
            inputParameter.Add(new TSDbParameter("ConstParmID", ConstParmID));
            inputParameter.Add(new TSDbParameter("ChartParamPic", ChartParamPic));
            SQLString = @"
insert dbo.WPDoorStructChartParam(ConstParmID, ChartParamPic)
values(@ConstParmID, @ChartParamPic)

set @StructChartParamID = scope_identity()
";
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, SQLString, inputParameter, true);
            // For example, if the insert generates identity 42, that value comes back through the
            // parameter and lands in StructChartParamID.
            StructChartParamID.SetValueWithObject(((TSDbParameter)inputParameter["StructChartParamID"]).Value);
        }
        
        /// <summary>
        /// 更新记录。
        /// </summary>
        public void WPDoorStructChartParam_Update(DALExecuteArgs args, t_BigID StructChartParamID, t_BigID ConstParmID, t_Image ChartParamPic) {
            TSDbParameterCollection inputParameter = null;
            string SQLString = null;
            inputParameter = new TSDbParameterCollection();
            inputParameter.Add(new TSDbParameter("StructChartParamID", StructChartParamID));
            inputParameter.Add(new TSDbParameter("ConstParmID", ConstParmID));
            inputParameter.Add(new TSDbParameter("ChartParamPic", ChartParamPic));
            SQLString = @"
update dbo.WPDoorStructChartParam set
    ConstParmID = @ConstParmID,
    ChartParamPic = @ChartParamPic
where StructChartParamID = @StructChartParamID
";
            // Like the material update, the row count is not checked, and both ConstParmID and
            // ChartParamPic are replaced.
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, SQLString, inputParameter, true);
        }
        
        /// <summary>
        /// 按主键删除记录。
        /// </summary>
        public void WPDoorStructChartParam_Delete(DALExecuteArgs args, t_BigID StructChartParamID) {
            TSDbParameterCollection inputParameter = null;
            string SQLString = null;
            inputParameter = new TSDbParameterCollection();
            inputParameter.Add(new TSDbParameter("StructChartParamID", StructChartParamID));
            SQLString = @"
delete dbo.WPDoorStructChartParam 
where StructChartParamID = @StructChartParamID 
";
            // A missing key deletes nothing and is not reported here.
            DBHelper.ExecuteNonQuery(args, System.Data.CommandType.Text, SQLString, inputParameter, true);
        }
    }
}
