/*
 * Declares the data-access contract for BOMDoorParm records. It has create, change and delete
 * calls, bool checks and DataTable queries, and each member takes a DALExecuteArgs as its first
 * argument. Insert and Update carry the same long list of parameter fields in the same order, so a
 * field added to one signature is normally mirrored in the other. Update and Delete also take a
 * LockerID, which Insert does not. Callers depend only on these signatures, so a change to an
 * argument's position or type affects every implementation and every call site together.
 */
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALMM
{	
	public interface IDALMMBOMDoorParm 
	{

		/// <summary>
		/// BOMDoorParmID is passed by ref, so the implementation can write an ID back to the
		/// caller; it sits between LoginName and BOMParmCode, ahead of the field list.
		/// </summary>
		void Insert(  DALExecuteArgs  args,  t_BigID  SessionID , t_nUser  LoginName , ref t_BigID  BOMDoorParmID , t_nCode  BOMParmCode , t_nDesc  BOMParmName , t_Bool  DoorParmIsNCode , t_ID  NCodeClassID , t_Status  NCodeRefMember , t_Status  DoorParmDBType , t_Status  ItemAttribRefType , t_ID  ControlType , t_nCode  ParmCodeContent , t_Desc  FormatString , t_Bool  IsDisplay , t_Status  EditorRow , t_Status  EditorColumn , t_Status  EditorWidth , t_Status  ParamType , t_nDesc  Description , t_Status  DoorParmUseType , t_Formula  BOMDoorParmFormula , t_Status  ParmDigitsType , t_Bool  CaculateCanEdit , t_Bool  IsConcernHistoryPrice , t_nDesc  DefaultValue , t_Bool  IsReadOnly , t_BigID  ClassifyOptionID , t_Bool CanEditFree ,  t_Bool  DoorParmShowImage , t_Bool  IsDisplayInFutureHome );

		/// <summary>
		/// Takes the same fields as Insert, in the same order, with LockerID inserted after
		/// LoginName and BOMDoorParmID passed by value instead of by ref.
		/// </summary>
		void Update(  DALExecuteArgs  args,  t_BigID  SessionID , t_nUser  LoginName , t_BigID  LockerID , t_BigID  BOMDoorParmID , t_nCode  BOMParmCode , t_nDesc  BOMParmName , t_Bool  DoorParmIsNCode , t_ID  NCodeClassID , t_Status  NCodeRefMember , t_Status  DoorParmDBType , t_Status  ItemAttribRefType , t_ID  ControlType , t_nCode  ParmCodeContent , t_Desc  FormatString , t_Bool  IsDisplay , t_Status  EditorRow , t_Status  EditorColumn , t_Status  EditorWidth , t_Status  ParamType , t_nDesc  Description , t_Status  DoorParmUseType , t_Formula  BOMDoorParmFormula , t_Status  ParmDigitsType , t_Bool  CaculateCanEdit , t_Bool  IsConcernHistoryPrice , t_nDesc  DefaultValue , t_Bool  IsReadOnly , t_BigID  ClassifyOptionID , t_Bool CanEditFree , t_Bool DoorParmShowImage , t_Bool IsDisplayInFutureHome );

		/// <summary>
		/// Takes the same SessionID, LoginName and LockerID lead-in as Update, followed only by the
		/// key.
		/// </summary>
		void Delete(  DALExecuteArgs  args,  t_BigID  SessionID , t_nUser  LoginName , t_BigID  LockerID , t_BigID  BOMDoorParmID );

		void ParmTemplateUpdate(  DALExecuteArgs  args,  t_nText  ParmTemplate );

		/// <summary>
		/// Takes the key as a plain long rather than t_BigID and hands back the use type and
		/// formula through two out parameters instead of a return value.
		/// </summary>
		void GetOldFormula(  DALExecuteArgs  args, long lBOMDoorParmID, out int iDoorParmUseType , out string strBOMDoorParmFormula );

		bool VerifyIsUsedByInvoice(  DALExecuteArgs  args,  t_BigID  BOMDoorParmID );

		System.Data.DataTable GetTable(  DALExecuteArgs  args,  t_BigID  SessionID , t_nDesc  BOMHeaderIDstr );

		System.Data.DataTable GetParm(  DALExecuteArgs  args,  t_BigID  BOMDoorParmID );

		System.Data.DataTable GetAllParm(  DALExecuteArgs  args );

		System.Data.DataTable GetParmView(  DALExecuteArgs  args,  t_BigID  BOMHeaderID , t_BigID  BOMDoorHeaderID );

		/// <summary>
		/// Overloaded: with no key it returns a DataTable, and with a BOMDoorParmID the next
		/// overload returns a single bool.
		/// </summary>
		System.Data.DataTable GetIsConcernHistoryPrice(  DALExecuteArgs  args );

		bool GetIsConcernHistoryPrice(  DALExecuteArgs  args,  t_BigID  BOMDoorParmID );

		bool VerifyIfExists(  DALExecuteArgs  args,  t_BigID  BOMDoorParmID , t_nCode  BOMParmCode , t_nDesc  BOMParmName );

		System.Data.DataTable GetConstConfig(  DALExecuteArgs  args,  t_Desc  FieldName );

		int GetUseParmBillNum(  DALExecuteArgs  args,  t_BigID  BOMDoorParmID );

		bool VerifyParmCodeContentIsUsed(  DALExecuteArgs  args,  t_BigID  BOMDoorParmID , t_nCode  ParmCodeContent );

		System.Data.DataTable GetUsedParm(  DALExecuteArgs  args );

		/// <summary>
		/// ReCreateView takes no key, while ReCreateView4Single narrows the same call to one
		/// BOMDoorParmID.
		/// </summary>
		void ReCreateView(  DALExecuteArgs  args );

		void ReCreateView4Single(  DALExecuteArgs  args,  t_BigID  BOMDoorParmID );

		void SetParmShowInWorkProcess(  DALExecuteArgs  args,  t_BigID  BOMDoorParmID , t_Bool  IsShowInWorkProcess );

        /// <summary>
        /// Takes NCodeClassID as a t_ID, the same type Insert and Update use for that field.
        /// </summary>
        bool VerifyNCodeClassIsForbidden(DALExecuteArgs args, t_ID NCodeClassID);

		void Forbidden(  DALExecuteArgs  args,  t_BigID  BOMDoorParmID );

		void UnForbidden(  DALExecuteArgs  args,  t_BigID  BOMDoorParmID );

		void CancelRefBOMDoorHeader(  DALExecuteArgs  args,  t_BigID  BOMDoorParmID );

		bool GetIfCannotEditInSOLRELIA(  DALExecuteArgs  args, t_BigID  BOMDoorParmID );

        /// <summary>
        /// CheckCustomerType takes a t_ID rather than the t_BigID used for the record keys.
        /// </summary>
        bool CheckCustomerType(DALExecuteArgs args, t_ID CustomerType);
	}
}
