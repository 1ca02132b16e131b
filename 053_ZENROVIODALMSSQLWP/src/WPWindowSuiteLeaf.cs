/*
 * Writes window suite leaf rows in dbo.WPWindowSuiteLeaf. Save inserts a new row, and Update
 * rewrites every data column of the row picked by WindowSuiteLeafID. The three narrower updates
 * rewrite FactorySeriesID and UnitProgramID plus one other column, and leave the rest as stored.
 * Every method builds a parameterised SQL text, fills a TSDbParameterCollection whose names match
 * that text's placeholders, and runs it through DBHelper.ExecuteNonQuery with the caller's
 * exeArgs. None of them returns a value, and all of them set ChangeTime from the server's
 * getdate().
 */
using System.Data;

using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;

using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
	/// <summary>
	/// WPWindowSuiteLeaf 数据访问实现。
	/// </summary>
	internal class WPWindowSuiteLeaf : IDALWP.IDALWPWindowSuiteLeaf
	{
		public WPWindowSuiteLeaf()
		{
		}

		#region IDALWPWindowSuiteLeaf 成员
		/// <summary>
		/// Inserts without condition: the statement checks for no existing row, so two calls with
		/// the same values ask for two rows. WindowSuiteLeafID is not among the inserted columns,
		/// so its value is not set by this call.
		/// </summary>
		public void WPWindowSuiteLeaf_Save(DALProfile.DALExecuteArgs exeArgs, t_BigID FactorySeriesID, t_BigID UnitProgramID, t_BigID ItemNCodeID, t_nDesc GauzeNCodeIDs, t_nDesc WindowSuiteLeafName, t_BigDesc SizeList) 
		{
                     string nonQueryStatement = 
@"
    insert dbo.WPWindowSuiteLeaf(FactorySeriesID,UnitProgramID,ItemNCodeID,GauzeNCodeIDs,WindowSuiteLeafName,SizeList,ChangeTime)
values(@FactorySeriesID, @UnitProgramID, @ItemNCodeID, @GauzeNCodeIDs, @WindowSuiteLeafName, @SizeList, getdate())       
";
            TSDbParameterCollection dbParArr = new TSDbParameterCollection();
            dbParArr.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            dbParArr.Add(new TSDbParameter("UnitProgramID", UnitProgramID));
            dbParArr.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            dbParArr.Add(new TSDbParameter("GauzeNCodeIDs", GauzeNCodeIDs));
            dbParArr.Add(new TSDbParameter("WindowSuiteLeafName", WindowSuiteLeafName));
            dbParArr.Add(new TSDbParameter("SizeList", SizeList));

                     DBHelper.ExecuteNonQuery(exeArgs, CommandType.Text, nonQueryStatement , dbParArr, true);


}
		/// <summary>
		/// Overwrites all six data columns of the row whose WindowSuiteLeafID matches. The other
		/// arguments are new values only and play no part in finding the row.
		/// </summary>
		public void WPWindowSuiteLeaf_Update(DALProfile.DALExecuteArgs exeArgs, t_BigID WindowSuiteLeafID, t_BigID FactorySeriesID, t_BigID UnitProgramID, t_BigID ItemNCodeID, t_nDesc GauzeNCodeIDs, t_nDesc WindowSuiteLeafName, t_BigDesc SizeList) 
		{
            // The if exists has no else branch, so an unknown WindowSuiteLeafID changes nothing
            // and the statement raises no error. Unlike WPWindowSuiteColor_Save, this statement
            // never inserts. WindowSuiteLeafID appears only in the where clauses and is never
            // assigned.
            string nonQueryStatement = 
@"
if  exists  
(select 1 from dbo.WPWindowSuiteLeaf where WindowSuiteLeafID = @WindowSuiteLeafID)
begin
    update dbo.WPWindowSuiteLeaf
    set 
        FactorySeriesID = @FactorySeriesID,
        UnitProgramID = @UnitProgramID,
        ItemNCodeID = @ItemNCodeID,
	GauzeNCodeIDs = @GauzeNCodeIDs,
	WindowSuiteLeafName = @WindowSuiteLeafName,
	SizeList = @SizeList,
        ChangeTime = getdate()
    where WindowSuiteLeafID = @WindowSuiteLeafID 
end          
";
            TSDbParameterCollection dbParArr = new TSDbParameterCollection();
            dbParArr.Add(new TSDbParameter("WindowSuiteLeafID", WindowSuiteLeafID));
            dbParArr.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            dbParArr.Add(new TSDbParameter("UnitProgramID", UnitProgramID));
            dbParArr.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            dbParArr.Add(new TSDbParameter("GauzeNCodeIDs", GauzeNCodeIDs));
            dbParArr.Add(new TSDbParameter("WindowSuiteLeafName", WindowSuiteLeafName));
            dbParArr.Add(new TSDbParameter("SizeList", SizeList));

                     DBHelper.ExecuteNonQuery(exeArgs, CommandType.Text, nonQueryStatement , dbParArr, true);


}
		
		/// <summary>
		/// Changes ItemNCodeID together with FactorySeriesID and UnitProgramID. GauzeNCodeIDs,
		/// WindowSuiteLeafName and SizeList keep their stored values, so a row that had some
		/// SizeList still has it after this call.
		/// </summary>
		public void WPWindowSuiteLeaf_UpdateItemNCodeID(DALProfile.DALExecuteArgs exeArgs, t_BigID WindowSuiteLeafID, t_BigID FactorySeriesID, t_BigID UnitProgramID, t_BigID ItemNCodeID) 
		{
            // Uses the same exists guard as the full update, so a missing WindowSuiteLeafID leaves
            // the table as it was.
            string nonQueryStatement = 
@"
if  exists  
(select 1 from dbo.WPWindowSuiteLeaf where WindowSuiteLeafID = @WindowSuiteLeafID)
begin
    update dbo.WPWindowSuiteLeaf
    set 
        FactorySeriesID = @FactorySeriesID,
        UnitProgramID = @UnitProgramID,
        ItemNCodeID = @ItemNCodeID,
        ChangeTime = getdate()
    where WindowSuiteLeafID = @WindowSuiteLeafID 
end          
";
            TSDbParameterCollection dbParArr = new TSDbParameterCollection();
            dbParArr.Add(new TSDbParameter("WindowSuiteLeafID", WindowSuiteLeafID));
            dbParArr.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            dbParArr.Add(new TSDbParameter("UnitProgramID", UnitProgramID));
            dbParArr.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));

                     DBHelper.ExecuteNonQuery(exeArgs, CommandType.Text, nonQueryStatement , dbParArr, true);



}
		
		/// <summary>
		/// Follows the ItemNCodeID update, but writes GauzeNCodeIDs, a t_nDesc value, as its third
		/// column. ItemNCodeID, WindowSuiteLeafName and SizeList are not touched.
		/// </summary>
		public void WPWindowSuiteLeaf_UpdateGauzeNCodeIDs(DALProfile.DALExecuteArgs exeArgs, t_BigID WindowSuiteLeafID, t_BigID FactorySeriesID, t_BigID UnitProgramID, t_nDesc GauzeNCodeIDs) 
		{
            string nonQueryStatement =
@"
if  exists  
(select 1 from dbo.WPWindowSuiteLeaf where WindowSuiteLeafID = @WindowSuiteLeafID)
begin
    update dbo.WPWindowSuiteLeaf
    set 
        FactorySeriesID = @FactorySeriesID,
        UnitProgramID = @UnitProgramID,
	GauzeNCodeIDs = @GauzeNCodeIDs,
        ChangeTime = getdate()
    where WindowSuiteLeafID = @WindowSuiteLeafID 
end          
";
            TSDbParameterCollection dbParArr = new TSDbParameterCollection();
            dbParArr.Add(new TSDbParameter("WindowSuiteLeafID", WindowSuiteLeafID));
            dbParArr.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            dbParArr.Add(new TSDbParameter("UnitProgramID", UnitProgramID));
            dbParArr.Add(new TSDbParameter("GauzeNCodeIDs", GauzeNCodeIDs));

                     DBHelper.ExecuteNonQuery(exeArgs, CommandType.Text, nonQueryStatement , dbParArr, true);

}
		
		/// <summary>
		/// Follows the same pattern for SizeList, which is the only t_BigDesc column of the leaf.
		/// Only the four named columns and ChangeTime change.
		/// </summary>
		public void WPWindowSuiteLeaf_UpdateSizeList(DALProfile.DALExecuteArgs exeArgs, t_BigID WindowSuiteLeafID, t_BigID FactorySeriesID, t_BigID UnitProgramID, t_BigDesc SizeList) 
		{
            string nonQueryStatement =
@"
if  exists  
(select 1 from dbo.WPWindowSuiteLeaf where WindowSuiteLeafID = @WindowSuiteLeafID)
begin
    update dbo.WPWindowSuiteLeaf
    set 
        FactorySeriesID = @FactorySeriesID,
        UnitProgramID = @UnitProgramID,
	SizeList = @SizeList,
        ChangeTime = getdate()
    where WindowSuiteLeafID = @WindowSuiteLeafID 
end          
";
            TSDbParameterCollection dbParArr = new TSDbParameterCollection();
            dbParArr.Add(new TSDbParameter("WindowSuiteLeafID", WindowSuiteLeafID));
            dbParArr.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            dbParArr.Add(new TSDbParameter("UnitProgramID", UnitProgramID));
            dbParArr.Add(new TSDbParameter("SizeList", SizeList));

                     // Passes the caller's exeArgs and the trailing true unchanged, as every
                     // method in both classes does.
                     DBHelper.ExecuteNonQuery(exeArgs, CommandType.Text, nonQueryStatement , dbParArr, true);

}
		#endregion
	}

}
