/*
 * Declares data-access operations for units of measure and the groups that contain them, and every
 * method takes a DALExecuteArgs first. InsertUOMGroupAndUOM creates a group and a unit together
 * and returns both new IDs. DALMMUOM_InsertUOM adds a unit to an existing UOMGroupID and takes an
 * IsBaseUOM flag. Reads return DataTables, while the Check and Veriy methods return bools for a
 * single group or unit ID. Approve and UnApprove act on a whole group.
 */
using System.Data;
namespace ZENROVIO.IDALMM
{
	public interface IDALMMUOM
	{
        DataTable GetItemGroup(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID);
        /// <summary>
        /// The group ID here is a t_ID, while GetUOMByUOMGroupID and the other group methods take a
        /// t_BigID.
        /// </summary>
        DataTable GetUOMByGroup(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_ID UOMGroupID);
        /// <summary>
        /// This overload differs only by the extra SndUOMID, also a t_ID.
        /// </summary>
        DataTable GetUOMByGroup(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_ID UOMGroupID, CYSAREX.DWPUB.BLL.t_ID SndUOMID);
        void InsertUOMGroupAndUOM(ZENROVIO.DALProfile.DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID UOMID, out CYSAREX.DWPUB.BLL.t_BigID UOMGroupID,
        CYSAREX.DWPUB.BLL.t_nDesc UOM, CYSAREX.DWPUB.BLL.t_nDesc Description);
		/// <summary>
		/// Unlike InsertUOMGroupAndUOM, this returns only the group ID, even though it takes the
		/// same UOM and Description text.
		/// </summary>
		void InsertUOMGroup(ZENROVIO.DALProfile.DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID UOMGroupID,
			CYSAREX.DWPUB.BLL.t_nDesc UOM,CYSAREX.DWPUB.BLL.t_nDesc Description);
		void UpdateUOMGroup(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID UOMGroupID,
			CYSAREX.DWPUB.BLL.t_nDesc UOM,CYSAREX.DWPUB.BLL.t_nDesc Description);
		void DeleteByUOMGroupID(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID UOMGroupID);
		void DALMMUOM_InsertUOM(ZENROVIO.DALProfile.DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID UOMID,
			CYSAREX.DWPUB.BLL.t_BigID UOMGroupID, CYSAREX.DWPUB.BLL.t_nDesc UOM, CYSAREX.DWPUB.BLL.t_Bool IsBaseUOM);  
		/// <summary>
		/// Only the UOM text can be passed, so neither the group nor IsBaseUOM can be changed
		/// through this method.
		/// </summary>
		void DALMMUOM_UpdateUOM(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID UOMID, CYSAREX.DWPUB.BLL.t_nDesc UOM);
		void DALMMUOM_DeleteUOM(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID UOMID);
		DataTable GetUOMByName(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_nDesc UOM);
		bool CheckUOMGroupIsUsed(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID UOMGroupID);
		bool VeriyUOMGroupIFIsSysConfig(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID UOMGroupID);    
        DataTable GetUOMByUOMGroupID(ZENROVIO.DALProfile.DALExecuteArgs args , CYSAREX.DWPUB.BLL.t_BigID UOMGroupID);		
		bool CheckUOMIsUsed(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID UOMID);
		bool VeriyUOMIFIsSysConfig(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID UOMID);    
        DataTable GetUOMGroupByID(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID UOMGroupID);

        void DALMMUOM_Approve(ZENROVIO.DALProfile.DALExecuteArgs args , CYSAREX.DWPUB.BLL.t_BigID UOMGroupID);
        void DALMMUOM_UnApprove(ZENROVIO.DALProfile.DALExecuteArgs args , CYSAREX.DWPUB.BLL.t_BigID UOMGroupID);
	}
}
