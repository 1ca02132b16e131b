/*
 * Business-layer wrapper for unit program customer records. The constructor takes a data-access
 * object from the WP factory, and Save and Delete pass their arguments, including the shared
 * DALExecuteArgs, straight to it. OnGetSPTypeMethod links a numeric operation code to the name of
 * a method here.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using ZENROVIO.IBLLWP;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.Base;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IBLLMM;
using CYSAREX.DWPUB.BLL;

using BillList = ZENROVIO.BLLCommon.BillList;

namespace ZENROVIO.BLLWP
{
	public class BLLWPUnitProgramCustomer : BLLObjectBase
	{

		#region 初始化
		public ZENROVIO.IDALWP.IDALWPUnitProgramCustomer mWPUnitProgramCustomer;
		public BLLWPUnitProgramCustomer()
		{
			// The cast runs here, so a factory object that does not implement the interface fails
			// at construction rather than at the first call.
			mWPUnitProgramCustomer = (ZENROVIO.IDALWP.IDALWPUnitProgramCustomer)DALFactoryWP.DataOpeartion.CreateWPUnitProgramCustomer();
		}
		protected override string OnGetSPTypeMethod(int iSPType)
		{
			string strSPType = string.Empty;
			switch(iSPType)
			{
				case 1230504:
					strSPType = "WPUnitProgramCustomer_Save";
					break;
				// Any code other than 1230504 yields an empty name.
				default:		
					strSPType = "";
					break;
			}
			
			return strSPType;
		}
		#endregion
		public void WPUnitProgramCustomer_Save(DALExecuteArgs args,t_BigID UnitProgramID, t_nDesc UnitProgramCustomerName, t_Bool IsShowCustomerName)
		{
			mWPUnitProgramCustomer.WPUnitProgramCustomer_Save(args,UnitProgramID, UnitProgramCustomerName, IsShowCustomerName);
		}

		public void WPUnitProgramCustomer_Delete(DALExecuteArgs args,t_BigID UnitProgramID)
		{
			mWPUnitProgramCustomer.WPUnitProgramCustomer_Delete(args,UnitProgramID);
		}
	}
}
