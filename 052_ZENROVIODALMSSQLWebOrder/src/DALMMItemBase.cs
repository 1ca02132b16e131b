/*
 * Reads item master rows for the web-order data layer through two parameterised queries run by
 * DBHelper.ExecuteQuery, with the caller's DALExecuteArgs passed straight through. One lists every
 * item of the selected styles, and the other fetches one item by ID.
 */
using System.Data;
using System.Data.SqlClient;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWebOrder;
using ZENROVIO.DALProfile;

 namespace ZENROVIO.DALMSSQLWebOrder
{
	public class DALMMItemBase : IDALMMItemBase
	{
		public DataTable GetAllItem(DALExecuteArgs args)
		{
			TSDbParameterCollection parms = new TSDbParameterCollection();

			// Keeps only items whose StuffStyle is 16, 17 or 18 and that have no rows in
			// MMBOMDoorParmValueLimit. The inner join drops items with no matching
			// WPFactorySeries. A null DoorStructSeriesID comes back as 3.
			string sqlText =
@"select  i.NCodeItemID as ItemNCodeID, i.NCode as ItemNCode, i.NCodeName as ItemNCodeName, i.StuffStyle,
        i.WPFactorySeriesID as FactorySeriesID, isnull(f.DoorStructSeriesID,3) as DoorStructSeriesID
from    dbo.MMItemBase i
inner join dbo.WPFactorySeries f on
    i.WPFactorySeriesID = f.FactorySeriesID
where  StuffStyle in (16,17,18) 
	and (select COUNT(1) from MMBOMDoorParmValueLimit bd where bd.NCodeItemID = i.NCodeItemID)=0"
;

			return (DataTable)DBHelper.ExecuteQuery(args, sqlText, parms);
		}

		
		/// <summary>
		/// Returns an empty table when no item has this ID or its factory series is missing. Select
		/// * returns the columns of both joined tables.
		/// </summary>
		public DataTable GetItemBase(DALExecuteArgs args, t_BigID ItemNCodeID)
		{
			TSDbParameterCollection parms = new TSDbParameterCollection();
			parms.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
			string sqlText = @"
select *
from MMItemBase i
    inner join dbo.WPFactorySeries f on
        i.WPFactorySeriesID = f.FactorySeriesID
where i.NCodeItemID = @ItemNCodeID
";

			return (DataTable)DBHelper.ExecuteQuery(args, sqlText, parms);
		}

	}

}
