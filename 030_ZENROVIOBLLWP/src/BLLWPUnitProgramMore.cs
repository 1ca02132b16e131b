/*
 * Internal business-layer wrapper for extra unit program data: door images, a screen flag and a
 * fold type. The constructor stores the factory's data-access object untyped, and Insert, Update
 * and Delete cast it to IDALWPUnitProgramMore on each call and forward their arguments.
 * OnGetSPTypeMethod maps codes 1240900, 1240901 and 1240902 to those three method names.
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
	internal class BLLWPUnitProgramMore : BLLObjectBase
	{

		#region 初始化
		
		/// <summary>
		/// Held as object, so a wrong type from the factory surfaces as InvalidCastException at the
		/// first Insert, Update or Delete, not in the constructor.
		/// </summary>
		private object mWPUnitProgramMore;
		public BLLWPUnitProgramMore()
		{
			mWPUnitProgramMore = DALFactoryWP.DataOpeartion.CreateWPUnitProgramMore();
		}
		protected override string OnGetSPTypeMethod(int iSPType)
		{
			string strSPType = string.Empty;
			switch(iSPType)
			{
				case 1240900:
					strSPType = "Insert";
					break;
				case 1240901:
					strSPType = "Update";
					break;
				case 1240902:
					strSPType = "Delete";
					break;
				default:		
					strSPType = "";
					break;
			}
			
			return strSPType;
		}
		#endregion
		/// <summary>
		/// Takes no UnitProgramMoreID, while Update and Delete identify the row by it.
		/// </summary>
		public void Insert(DALExecuteArgs args,t_BigID UnitProgramID, t_Bool IsContainScreen , t_Image DoorUnitImg, t_Image DoorOverViewkImg, t_Status DoorFoldType)
		{
			((ZENROVIO.IDALWP.IDALWPUnitProgramMore)mWPUnitProgramMore).Insert(args,UnitProgramID, IsContainScreen, DoorUnitImg, DoorOverViewkImg,  DoorFoldType);
		}
		public void Update(DALExecuteArgs args,t_BigID UnitProgramMoreID,t_BigID UnitProgramID, t_Bool IsContainScreen , t_Image DoorUnitImg, t_Image DoorOverViewkImg, t_Status DoorFoldType)
		{
			((ZENROVIO.IDALWP.IDALWPUnitProgramMore)mWPUnitProgramMore).Update(args,UnitProgramMoreID,UnitProgramID, IsContainScreen, DoorUnitImg, DoorOverViewkImg,  DoorFoldType);
		}
		public void Delete(DALExecuteArgs args,t_BigID UnitProgramMoreID)
		{
			((ZENROVIO.IDALWP.IDALWPUnitProgramMore)mWPUnitProgramMore).Delete(args,UnitProgramMoreID);
		}

	}

	
}
