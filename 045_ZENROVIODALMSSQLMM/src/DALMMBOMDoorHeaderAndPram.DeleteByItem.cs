// A delete of DALMMBOMDoorHeaderAndPram that BLLMMBOMDoorHeaderAndPram.DeleteWindow calls and no file holds, written
// from its caller over the class's own header delete.
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLMM
{
    public partial class DALMMBOMDoorHeaderAndPram
    {
        /// <summary>Deletes each door header of the item (MMBOMDoorHeader_Delete: its parameter values, details, formulas
        /// and parameters, and the item's door-use status).</summary>
        public void DeleteBOMDoorHeader(DALExecuteArgs args, t_BigID ItemNCodeID)
        {
            TSDbParameterCollection parms = new TSDbParameterCollection();
            parms.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            DataTable headers = DBHelper.ExecuteQuery(args, "select BOMDoorHeaderID from dbo.MMBOMDoorHeader where ItemNCodeID = @ItemNCodeID", parms);
            foreach (DataRow row in headers.Rows)
                MMBOMDoorHeader_Delete(args, new t_BigID(), new t_nUser(), new t_BigID(row["BOMDoorHeaderID"]));
        }
    }
}
