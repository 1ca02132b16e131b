/*
 * Writes and removes the per-style rows of dbo.WPLatticeStyleSingle, each tied to a lattice style
 * by LatticeStyleID and carrying a LatticeStyleIndex. Insert adds one row with its serialized
 * window data and image. Deletion works only per style and removes a style's whole set in one
 * statement.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
	public class DALWPLatticeStyleSingle : ZENROVIO.IDALWP.IDALWPLatticeStyleSingle
	{
		#region DALWPLatticeStyleSingle_Insert

        /// <summary>
        /// Unlike the level table, no audit columns or identity are written, so nothing is
        /// returned. The caller supplies both the style key and the index for each row.
        /// </summary>
        public void DALWPLatticeStyleSingle_Insert(DALExecuteArgs args, t_BigID LatticeStyleID,
             t_Image WindowSerialize, t_Image LatticeSingleImage, t_Status LatticeStyleIndex)
		{
			#region SQL

			const string SQL = @"
insert dbo.WPLatticeStyleSingle
    (LatticeStyleID, WindowSerialize, LatticeSingleImage, LatticeStyleIndex)
values
    (@LatticeStyleID, @WindowSerialize, @LatticeSingleImage, @LatticeStyleIndex)
";			
			#endregion SQL

			TSDbParameterCollection parameterCollection = null;

            parameterCollection = new TSDbParameterCollection();
            parameterCollection.Add(new TSDbParameter("LatticeStyleID", LatticeStyleID));
            parameterCollection.Add(new TSDbParameter("WindowSerialize", WindowSerialize));
            parameterCollection.Add(new TSDbParameter("LatticeSingleImage", LatticeSingleImage));
            parameterCollection.Add(new TSDbParameter("LatticeStyleIndex", LatticeStyleIndex));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, SQL, parameterCollection, true);
		}
			
		#endregion DALWPLatticeStyleSingle_Insert

        #region DALWPLatticeStyleSingle_DeleteByLatticeStyleID

        /// <summary>
        /// Every row with this LatticeStyleID is deleted whatever its index. A style with rows at
        /// indexes 0, 1 and 2 loses all three, and a style with no rows affects nothing.
        /// </summary>
        public void DALWPLatticeStyleSingle_DeleteByLatticeStyleID(DALExecuteArgs args, t_BigID LatticeStyleID)
        {
            #region SQL

            const string SQL = @"
delete dbo.WPLatticeStyleSingle
where LatticeStyleID = @LatticeStyleID
";			
			#endregion SQL

			TSDbParameterCollection parameterCollection = null;

            parameterCollection = new TSDbParameterCollection();
            parameterCollection.Add(new TSDbParameter("LatticeStyleID", LatticeStyleID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, SQL, parameterCollection, true);
		}
		#endregion DALWPLatticeStyleSingle_DeleteByLatticeStyleID
    }
}
