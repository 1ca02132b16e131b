/*
 * Declares insert, rename, delete and a bool used-check for BOMDoorWPPicture records; insert
 * returns the new ID through out.
 */
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALMM
{	
	public interface IDALMMBOMDoorWPPicture 
	{

		void MMBOMDoorWPPicture_Insert(  DALExecuteArgs  args, out t_BigID  BOMDoorWPPictureID , t_Desc  BOMDoorWPPictureName );

		void MMBOMDoorWPPicture_Update(  DALExecuteArgs  args,  t_BigID  BOMDoorWPPictureID , t_Desc  BOMDoorWPPictureName );

		void MMBOMDoorWPPicture_Delete(  DALExecuteArgs  args,  t_BigID  BOMDoorWPPictureID );

		/// <summary>
		/// Returns a bool that a caller can test before calling Delete with the same key.
		/// </summary>
		bool MMBOMDoorWPPicture_VerifyIfUsed(  DALExecuteArgs  args,  t_BigID  BOMDoorWPPictureID );
	}
}
