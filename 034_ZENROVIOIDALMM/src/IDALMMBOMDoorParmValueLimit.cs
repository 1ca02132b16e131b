/*
 * Declares data access for value-limit rows that tie a BOMDoorHeaderID and a BOMDoorParmID to an
 * NCodeItemID.
 */
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALMM
{	
	public interface IDALMMBOMDoorParmValueLimit 
	{

		void Insert(  DALExecuteArgs  args, out t_BigID  BOMDoorParmValueLimitID , t_BigID  BOMDoorHeaderID , t_BigID  BOMDoorParmID , t_BigID  NCodeItemID );

		/// <summary>
		/// Deletes by the header and parameter pair, not by the BOMDoorParmValueLimitID that Insert
		/// hands back.
		/// </summary>
		void Delete(  DALExecuteArgs  args,  t_BigID  BOMDoorHeaderID , t_BigID  BOMDoorParmID );
	}
}
