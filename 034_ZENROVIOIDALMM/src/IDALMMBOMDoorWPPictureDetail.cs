/*
 * Declares data access for detail rows under a BOMDoorWPPicture, each holding two t_Image payloads
 * and column data.
 */
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALMM
{	
	public interface IDALMMBOMDoorWPPictureDetail 
	{

		/// <summary>
		/// Insert takes column names and values as two separate t_nLongDesc arguments, while Update
		/// takes them combined in one.
		/// </summary>
		void MMBOMDoorWPPictureDetail_Insert(  DALExecuteArgs  args,  t_BigID  BOMDoorWPPictureID , t_Image  WPPictureSerialize , t_Image  WPPictureImage , t_nLongDesc  ColumnNames , t_nLongDesc  ColumnValues );

		void MMBOMDoorWPPictureDetail_Update(  DALExecuteArgs  args,  t_BigID  BOMDoorWPPictureDetailID , t_Image  WPPictureSerialize , t_Image  WPPictureImage , t_nLongDesc  ColumnNamesAndValues );

		/// <summary>
		/// Takes a t_nLongDesc of IDs rather than one t_BigID, while DeleteByBOMDoorWPPictureID
		/// clears by the parent key instead.
		/// </summary>
		void MMBOMDoorWPPictureDetail_Delete(  DALExecuteArgs  args,  t_nLongDesc  BOMDoorWPPictureDetailIDs );

		void MMBOMDoorWPPictureDetail_DeleteByBOMDoorWPPictureID(  DALExecuteArgs  args,  t_BigID  BOMDoorWPPictureID );

		System.Data.DataTable MMBOMDoorWPPictureDetail_GetDetail(  DALExecuteArgs  args,  t_BigID  BOMDoorWPPictureID );

		/// <summary>
		/// Takes a source detail ID and a target picture ID, in that order.
		/// </summary>
		void MMBOMDoorWPPictureDetail_Copy(  DALExecuteArgs  args,  t_BigID  BOMDoorWPPictureDetailID_From , t_BigID  BOMDoorWPPictureID );
	}
}
