/*
 * Declares insert, delete and copy of the parameter-to-column links for a BOMDoorWPPicture.
 */
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALMM
{	
	public interface IDALMMBOMDoorWPPictureParm 
	{

		/// <summary>
		/// ColunmName is a plain string, not one of the t_ types the other arguments use.
		/// </summary>
		void MMBOMDoorWPPictureParm_Insert(  DALExecuteArgs  args,  t_BigID  BOMDoorWPPictureID , t_BigID  BOMDoorParmID , string  ColunmName );

		void MMBOMDoorWPPictureParm_Delete(  DALExecuteArgs  args,  t_BigID  BOMDoorWPPictureID );

		/// <summary>
		/// The source key comes first (_Form) and the target key second (_To).
		/// </summary>
		void MMBOMDoorWPPictureParm_Copy(  DALExecuteArgs  args,  t_BigID  BOMDoorWPPictureID_Form , t_BigID  BOMDoorWPPictureID_To );
	}
}
