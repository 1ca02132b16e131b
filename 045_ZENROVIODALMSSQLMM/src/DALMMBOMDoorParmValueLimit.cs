/*
 * Maintains rows in dbo.MMBOMDoorParmValueLimit, each of which links a door header, a door
 * parameter and a leaf item in dbo.BDNCode. Insert adds one link only when all three referenced
 * rows exist and that exact triple is not stored yet. Delete clears every link for one header and
 * parameter pair in a single statement.
 */
using System.Data;

using ZENROVIO;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.DALMSSQLMM
{
    public class DALMMBOMDoorParmValueLimit : ZENROVIO.IDALMM.IDALMMBOMDoorParmValueLimit
    {
        /// <summary>
        /// 插入
        /// </summary>		
        public void Insert(DALExecuteArgs args, out t_BigID BOMDoorParmValueLimitID, t_BigID BOMDoorHeaderID, t_BigID BOMDoorParmID, t_BigID NCodeItemID)
        {
            TSDbParameterCollection dbParameterCollection = null;
            string strSQL = string.Empty;

            BOMDoorParmValueLimitID = new t_BigID();
            dbParameterCollection = new TSDbParameterCollection();
            dbParameterCollection.Add(new TSDbParameter("BOMDoorParmValueLimitID", BOMDoorParmValueLimitID, true));
            dbParameterCollection.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            dbParameterCollection.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));
            dbParameterCollection.Add(new TSDbParameter("NCodeItemID", NCodeItemID));
            // All four conditions must hold, or nothing is inserted and no error is raised. For
            // example, an NCodeItemID whose NCodeIsLeaf is 0 leaves the table unchanged, and so
            // does a triple that is already stored, so repeating a call never adds a second row.
            strSQL = @"
				if exists (select 1 from dbo.MMBOMDoorHeader where BOMDoorHeaderID=@BOMDoorHeaderID) and
					exists (select 1 from dbo.MMBOMDoorParm where BOMDoorParmID=@BOMDoorParmID)		and
					exists (select 1 from dbo.BDNCode where NCodeItemID=@NCodeItemID and NCodeIsLeaf = 1) and
					not exists(select 1 
								from dbo.MMBOMDoorParmValueLimit 
								where BOMDoorHeaderID=@BOMDoorHeaderID and
										BOMDoorParmID=@BOMDoorParmID	and
										NCodeItemID=@NCodeItemID)
				begin
					insert into dbo.MMBOMDoorParmValueLimit (BOMDoorHeaderID,BOMDoorParmID,NCodeItemID)
					values(@BOMDoorHeaderID,@BOMDoorParmID,@NCodeItemID)
				end
			";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, dbParameterCollection, true);
        }


        /// <summary>
        /// 删除
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID BOMDoorHeaderID,t_BigID BOMDoorParmID)
        {
            TSDbParameterCollection dbParameterCollection = null;
            string strSQL = string.Empty;

            dbParameterCollection = new TSDbParameterCollection();
            dbParameterCollection.Add(new TSDbParameter("BOMDoorHeaderID", BOMDoorHeaderID));
            dbParameterCollection.Add(new TSDbParameter("BOMDoorParmID", BOMDoorParmID));
            // NCodeItemID is not part of the filter, so every linked item for that parameter on
            // that header is removed together. A pair with no rows deletes nothing.
            strSQL = @"delete dbo.MMBOMDoorParmValueLimit 
                            where BOMDoorHeaderID = @BOMDoorHeaderID and
                                    BOMDoorParmID = @BOMDoorParmID";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSQL, dbParameterCollection, true);
        }

        public DALMMBOMDoorParmValueLimit()
        {

        }
    }
}
