/*
 * Declares data access linking a BOMHeader to door parameters. It covers header insert, update and
 * delete, parameter value rows, reads and writes of item attributes, and calculations that return
 * quantities through out parameters. MMBOMHeader_Insert passes BOMHeaderID by ref so the
 * implementation can write the key back. That key is what the value, attribute and calculation
 * calls then take.
 */
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALMM
{	
	public interface IDALMMBOMHeaderAndPram 
	{

		System.Data.DataTable GetItemBase(  DALExecuteArgs  args,  t_BigID  ItemNCodeID );

		System.Data.DataTable GetDoorParm(  DALExecuteArgs  args,  t_nCode  BOMParmCode );



		/// <summary>
		/// Takes only BOMHeaderID, whereas BOMHeaderParmValue_Insert adds one BOMDoorParmID and its
		/// value per call.
		/// </summary>
		void BOMHeaderParmValue_Delete(  DALExecuteArgs  args,  t_BigID  BOMHeaderID );



		/// <summary>
		/// BOMDoorParmID is a t_ID here though IDALMMBOMDoorParm types it t_BigID, and the value
		/// travels as a t_nLongDesc.
		/// </summary>
		void BOMHeaderParmValue_Insert(  DALExecuteArgs  args,  t_BigID  BOMHeaderID , t_ID  BOMDoorParmID , t_nLongDesc  BOMDoorParmValue , t_BigID  BOMDoorHeaderID );



		/// <summary>
		/// BOMHeaderID is ref and sits after UOMID. Update takes similar fields in another order,
		/// with SessionID and LoginName first and BOMHeaderID last.
		/// </summary>
		void MMBOMHeader_Insert(  DALExecuteArgs  args,  t_BigID  ItemNCodeID , t_Qty  ItemAttrib1 , t_Qty  ItemAttrib2 , t_Qty  ItemAttrib3 , t_nDesc  ItemAttrib4 , t_nDesc  ItemAttrib5 , t_nDesc  ItemAttrib6 , t_nDesc  Description , t_nUser  ChangedBy , t_nUser  ApproveBy , t_ID  UOMID , ref t_BigID  BOMHeaderID , t_BigID  BOMDoorHeaderID );



		void MMBOMHeader_Update(  DALExecuteArgs  args,  t_BigID  SessionID , t_nUser  LoginName , t_BigID  BOMDoorHeaderID , t_ID  UOMID , t_BigID  ItemNCodeID , t_Qty  ItemAttrib1 , t_Qty  ItemAttrib2 , t_Qty  ItemAttrib3 , t_nDesc  ItemAttrib4 , t_nDesc  ItemAttrib5 , t_nDesc  ItemAttrib6 , t_nDesc  Description , t_BigID  BOMHeaderID );



		/// <summary>
		/// Reads the six attributes through out parameters in the order
		/// MMBOMHeader_UpdateItemAttrib takes them: three t_Qty, then three t_nDesc.
		/// </summary>
		void MMBOMHeader_GetItemAttrib(  DALExecuteArgs  args,  t_BigID  BOMHeaderID , out t_Qty  ItemAttrib1 , out t_Qty  ItemAttrib2 , out t_Qty  ItemAttrib3 , out t_nDesc  ItemAttrib4 , out t_nDesc  ItemAttrib5 , out t_nDesc  ItemAttrib6 );

		void MMBOMHeader_UpdateItemAttrib(  DALExecuteArgs  args,  t_BigID  BOMHeaderID , t_Qty  ItemAttrib1 , t_Qty  ItemAttrib2 , t_Qty  ItemAttrib3 , t_nDesc  ItemAttrib4 , t_nDesc  ItemAttrib5 , t_nDesc  ItemAttrib6 );

		/// <summary>
		/// DoorComputePriceMethod goes in as a t_Status, and the computed quantity comes back
		/// through DoorComputePriceQtyCal.
		/// </summary>
		void BOMHeaderParmValue_Cal(  DALExecuteArgs  args,  t_BigID  SessionID , t_nUser  LoginName , t_BigID  BOMHeaderID , t_BigID  BOMDoorHeaderID , t_Status  DoorComputePriceMethod , out t_Qty  DoorComputePriceQtyCal );

		void GetDoorAreaCal(  DALExecuteArgs  args,  t_BigID  BOMHeaderID , t_BigID  ItemNCodeID , out t_Qty  DoorAreaCal );

		/// <summary>
		/// GetDoorH2WCal and GetDoorHW2Cal share one signature and both write TotalLenght, so only
		/// the name tells them apart.
		/// </summary>
		void GetDoorH2WCal(  DALExecuteArgs  args,  t_BigID  BOMHeaderID , t_BigID  ItemNCodeID , out t_Qty  TotalLenght );

		void GetDoorHW2Cal(  DALExecuteArgs  args,  t_BigID  BOMHeaderID , t_BigID  ItemNCodeID , out t_Qty  TotalLenght );

		/// <summary>
		/// Looks up by ParmCodeContent typed t_Code, though IDALMMBOMDoorParm types that field
		/// t_nCode.
		/// </summary>
		void GetDoorParmByCodeContent(  DALExecuteArgs  args,  t_BigID  BOMHeaderID , t_Code  ParmCodeContent , out t_nDesc  DoorParmValue );

		void MMBOMHeader_Delete(  DALExecuteArgs  args,  t_BigID  BOMHeaderID );

		System.Data.DataTable MMBOMHeaderParmValue_Get(  DALExecuteArgs  args,  t_BigID  BOMHeaderID );

		System.Data.DataTable MMBOMHeaderDoorParmValue_Get(  DALExecuteArgs  args,  t_BigID  BOMDoorHeaderID );

		/// <summary>
		/// Takes one column name with its DoorParmDBType and value, so each call updates a single
		/// column for the header.
		/// </summary>
		void MMBOMHeaderParmColumnValue_Update(  DALExecuteArgs  args,  t_BigID  BOMHeaderID , t_Status  DoorParmDBType , t_nDesc  ColumnName , t_nLongDesc  BOMDoorParmValue );

		void MMBOMHeaderParmColumnValue_Delete(  DALExecuteArgs  args,  t_BigID  BOMHeaderID );
	}
}
