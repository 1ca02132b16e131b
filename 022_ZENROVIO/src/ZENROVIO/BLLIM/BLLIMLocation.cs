/*
 * Business-layer wrapper for location records. Insert and update supply a default class ID when
 * none is given and call IsNullToEmpty on Description, then pass every argument to the
 * IDALIMLocation created in the constructor. Delete runs a verification call before the delete
 * call. OnGetSPTypeMethod maps three SPType codes to these method names, and any other code
 * returns an empty string.
 */
using System;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryIM;
using ZENROVIO.IDALIM;

namespace ZENROVIO.BLLIM
{
	public class BLLIMLocation : BLLObjectBase
	{
		/// <summary>
		/// Assigned once in the constructor and used by every operation without a null check.
		/// </summary>
		private IDALIMLocation ucIMLocation;

		#region Construct / Destruct
		/*<Function Num="1" Return="Void" Arg="" Buss="Constructor">*/
		public BLLIMLocation()
		{
			BLLConfigCommon.InitializeFactoryGeneral(this);
			this.ucIMLocation = (IDALIMLocation)DataOpeartion.CreateIMLocation();
		}
		#endregion
		/*</Function>*/
		protected override string OnGetSPTypeMethod(int iSPType)
		{
			string strMethodName;
			strMethodName = "";
			switch (iSPType)
			{
				case (int)SPType.IMLocation_Insert:
					strMethodName = "BLLIMLocation_Insert";
					break;
				case (int)SPType.IMLocation_Delete:
					strMethodName = "BLLIMLocation_Delete";
					break;
				case (int)SPType.IMLocation_Update:
					strMethodName = "BLLIMLocation_Update";
					break;
			}
			return strMethodName;
		}

		/*</Function>*/
		#region 仓库
		public void BLLIMLocation_Insert(DALExecuteArgs args, out t_BigID NCodeItemID, t_ID NCodeClassID, ref t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description, t_BigID WarehouseItemID)
		{
			// A class ID with no value is replaced with 5 before the write; a supplied class ID is
			// kept.
			if (!NCodeClassID.Value.HasValue) NCodeClassID.SetValueWithObject(5);
			Description.IsNullToEmpty();
			// NCode is passed by ref, so any value the data layer writes back reaches the caller.
			// NCodeItemID is always filled by the data layer.
			this.ucIMLocation.DALIMLocation_Insert(args, out NCodeItemID, NCodeClassID, ref NCode, NCodeName, Description, WarehouseItemID);
		}
		/*</Function>*/
		/*<Function Num="12" Desc="Update">*/
		public void BLLIMLocation_Update(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID, ref t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description)
		{
			if (!NCodeClassID.Value.HasValue) NCodeClassID.SetValueWithObject(5);
			Description.IsNullToEmpty();
			this.ucIMLocation.DALIMLocation_Update(args, NCodeItemID, NCodeClassID, ref NCode, NCodeName, Description);
		}
		/*</Function>*/
		/*<Function Num="13" Desc="Delete">*/
		public void BLLIMLocation_Delete(DALExecuteArgs args, t_BigID NCodeItemID)
		{
			// Verification runs first with the same args and ID. If it throws, the delete below is
			// never reached.
			ucIMLocation.DALIMLocation_VerifyBeforeDelete(args, NCodeItemID);
			ucIMLocation.DALIMLocation_Delete(args, NCodeItemID);
		}
		#endregion
	}
}
