/*
 * Declares data access for DoorParmGroupHeader records. Insert returns the new key through out,
 * Update and Delete take that key, and VerifyIfExists returns a bool from key, code and name.
 */
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALMM
{	
	public interface IDALMMBOMDoorParmGoupHeader 
	{

		void Insert(  DALExecuteArgs  args, out t_BigID  DoorParmGroupHeaderID , t_Code  DoorParmGroupHeaderCode , t_nDesc  DoorParmGroupHeaderName );

		void Update(  DALExecuteArgs  args,  t_BigID  DoorParmGroupHeaderID , t_Code  DoorParmGroupHeaderCode , t_nDesc  DoorParmGroupHeaderName );

		void Delete(  DALExecuteArgs  args,  t_BigID  DoorParmGroupHeaderID );

		/// <summary>
		/// The target key comes first and the key named Old comes second, so passing them in the
		/// wrong order swaps the roles.
		/// </summary>
		void Copy(  DALExecuteArgs  args,  t_BigID  DoorParmGroupHeaderID , t_BigID  DoorParmGroupHeaderIDOld );

		bool VerifyIfExists(  DALExecuteArgs  args,  t_BigID  DoorParmGroupHeaderID , t_Code  DoorParmGroupHeaderCode , t_nDesc  DoorParmGroupHeaderName );
	}
}
