/*
 * Declares data access for detail rows under a DoorParmGroupHeader, each linking one BOMDoorParmID
 * with editor width and position values.
 */
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALMM
{	
	public interface IDALMMBOMDoorParmGoupDetail 
	{

		/// <summary>
		/// Returns the new DoorParmGoupDetailID through out. Update takes no EditorRow or
		/// EditorColumn, so position changes go through UpdateParmLocation.
		/// </summary>
		void Insert(  DALExecuteArgs  args, out t_BigID  DoorParmGoupDetailID , t_BigID  DoorParmGroupHeaderID , t_BigID  BOMDoorParmID , t_Status  EditorWidth , t_Bool  BOMDoorParmIsVerify , t_Status  EditorRow , t_Status  EditorColumn );

		void Update(  DALExecuteArgs  args,  t_BigID  DoorParmGoupDetailID , t_BigID  DoorParmGroupHeaderID , t_BigID  BOMDoorParmID , t_Status  EditorWidth , t_Bool  BOMDoorParmIsVerify );

		void Delete(  DALExecuteArgs  args,  t_BigID  DoorParmGoupDetailID );

		System.Data.DataTable GetParmGoupDetail(  DALExecuteArgs  args,  t_BigID  DoorParmGroupHeaderID );

		/// <summary>
		/// The only member here that takes EditorHeight.
		/// </summary>
		void UpdateParmLocation(  DALExecuteArgs  args,  t_BigID  DoorParmGoupDetailID , t_Status  EditorWidth , t_Status  EditorHeight , t_Status  EditorRow , t_Status  EditorColumn );
	}
}
