// A query of DALMMBOMDoorCal that BLLMMBOMDoorCal's required-parameter check (ValidateBomParms) reads and no file holds,
// written from its caller's columns over the door tables the other door queries read.
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLMM
{
    public partial class DALMMBOMDoorCal
    {
        /// <summary>The parameters of the item's door header: BOMParmCode, BOMParmName, CaculateCanEdit (must be filled
        /// in) and the header's value (BOMDoorParmValue, '' when none).</summary>
        public DataTable GetBOMDoorAttrParmsMust(DALExecuteArgs args, t_BigID ItemNCodeID)
        {
            string strSQL = @"
select  p.BOMParmCode, p.BOMParmName, p.CaculateCanEdit, isnull(mp.BOMDoorParmValue, '') as BOMDoorParmValue
from    dbo.MMBOMDoorHeader h
        inner join dbo.MMBOMDoorHeaderParm v on
            v.BOMDoorHeaderID = h.BOMDoorHeaderID
        inner join dbo.MMBOMDoorParm p on
            p.BOMDoorParmID = v.BOMDoorParmID
        left outer join dbo.MMBOMDoorParmValue mp on
            mp.BOMDoorParmID = v.BOMDoorParmID and
            mp.BOMDoorHeaderID = v.BOMDoorHeaderID
where   h.ItemNCodeID = @ItemNCodeID
";
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            return DBHelper.ExecuteQueryUnCommitted(args, strSQL, parms);
        }
    }
}
