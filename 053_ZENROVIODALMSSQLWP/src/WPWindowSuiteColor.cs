/*
 * Saves the suite colour names for one factory series in dbo.WPWindowSuiteColor as a single
 * upsert. Its one method builds a parameterised statement and runs it through
 * DBHelper.ExecuteNonQuery under the caller's exeArgs.
 */
using System.Data;

using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;

using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
	/// <summary>
	/// WPWindowSuiteColor 数据访问实现。
	/// </summary>
	internal class WPWindowSuiteColor : IDALWP.IDALWPWindowSuiteColor
	{
		public WPWindowSuiteColor(){}

		#region IDALWPWindowSuiteColor 成员
		public void WPWindowSuiteColor_Save(DALProfile.DALExecuteArgs exeArgs, t_BigID FactorySeriesID, t_BigDesc SuiteColorNames) 
		{

            // Updates the row matching @FactorySeriesID if one exists, otherwise inserts it.
            // Either way, ChangeTime takes the database server's current time, not the client's.
            string nonQueryStatement = 
@"
if  exists  
(select 1 from dbo.WPWindowSuiteColor where FactorySeriesID = @FactorySeriesID)
begin
    update dbo.WPWindowSuiteColor
    set 
        FactorySeriesID = @FactorySeriesID,
        SuiteColorNames = @SuiteColorNames,
        ChangeTime = getdate()
    where FactorySeriesID = @FactorySeriesID
end
else
begin
    insert dbo.WPWindowSuiteColor(FactorySeriesID, SuiteColorNames,ChangeTime)
values(@FactorySeriesID, @SuiteColorNames, getdate())  
end          
";
            // Both parameter names must match the @ placeholders in the statement above.
            TSDbParameterCollection dbParArr = new TSDbParameterCollection();
            dbParArr.Add(new TSDbParameter("FactorySeriesID", FactorySeriesID));
            dbParArr.Add(new TSDbParameter("SuiteColorNames", SuiteColorNames));

                     DBHelper.ExecuteNonQuery(exeArgs, CommandType.Text, nonQueryStatement , dbParArr, true);


}
		#endregion
	}

}
