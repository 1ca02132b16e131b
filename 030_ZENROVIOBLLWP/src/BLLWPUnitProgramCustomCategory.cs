/*
 * Wraps the data-layer object for unit program custom categories. Insert and update go straight to
 * it, while delete runs two data-layer steps through DBHelper.ExecInTrans. The constructor gets
 * the object from the WP factory and stores it untyped, so every wrapper casts it to
 * IDALWPUnitProgramCustomCategory before calling. The override maps three SPType values to names
 * that match the enum members, and returns an empty string for any other value.
 */
using System.Web.Services.Protocols;
using System.Web.Services;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using ZENROVIO.BLLCommon;
using ZENROVIO.Common;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLMM.ExceptionMM;
using ZENROVIO.IBLLSM;
using ZENROVIO.IBLLWP;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.DALFactorySM;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALFactorySBBase;
using Newtonsoft.Json;
using ZENROVIO.DBWork;
using ZENROVIO.DBWork.SPTypeExceptionWorkWP;

namespace ZENROVIO.BLLWP
{
		/// <summary>
		/// 编制对象
		/// </summary>
		#region  internal class BLLWPUnitProgramCustomCategory : BLLObjectBase
		internal class BLLWPUnitProgramCustomCategory : BLLObjectBase
		{
			public object DALObj;

			#region Constructor
			public BLLWPUnitProgramCustomCategory()		 
			{
				// Because the result is kept as object, a factory object of the wrong type fails
				// only later, as an InvalidCastException inside a wrapper call, not here.
				this.DALObj = DALFactoryWP.DataOpeartion.CreateWPUnitProgramCustomCategory();
			}
			#endregion
		
			#region 三层调用数据层 的通讯接口
			protected override string OnGetSPTypeMethod(int iSPType)
			{
				string strRes;
				// The int is cast to SPType without a range check, so an int that matches no case
				// falls through to the default branch.
				SPType enumSPType = (SPType)iSPType;
				switch (enumSPType)
				{
					case SPType.WPUnitProgramCustomCategory_Insert:
						strRes = "WPUnitProgramCustomCategory_Insert";
						break;
					case SPType.WPUnitProgramCustomCategory_Update:
						strRes = "WPUnitProgramCustomCategory_Update";
						break;
					case SPType.WPUnitProgramCustomCategory_Delete:
						strRes = "WPUnitProgramCustomCategory_Delete";
						break;
					default:
						// Any SPType this class does not handle, for example a WPWindowSuiteFrame
						// value, gives an empty string.
						strRes = ""; 
						break;
				}
				return strRes;
			}
			#endregion

			#region 对DALObj方法的包装方法
		   /// <summary>
			/// 创建UnitProgramCustomCategory
			/// </summary>
			public void WPUnitProgramCustomCategory_Insert(DALExecuteArgs args,ref t_BigID UnitProgramCustomCategoryID,t_nDesc CategoryName)
			{
				((IDALWPUnitProgramCustomCategory)this.DALObj).WPUnitProgramCustomCategory_Insert(args,ref UnitProgramCustomCategoryID,CategoryName);
			}
			/// <summary>
			/// 更新UnitProgramCustomCategory
			/// </summary>
			public void WPUnitProgramCustomCategory_Update(DALExecuteArgs args,t_BigID UnitProgramCustomCategoryID,t_nDesc CategoryName)
			{
				((IDALWPUnitProgramCustomCategory)this.DALObj).WPUnitProgramCustomCategory_Update(args,UnitProgramCustomCategoryID,CategoryName);
			}
			/// <summary>
			/// 删除UnitProgramCustomCategory
			/// </summary>
			public void WPUnitProgramCustomCategory_Delete(DALExecuteArgs args1, t_BigID UnitProgramCustomCategoryID)
			{
				// Both calls use the args that ExecInTrans passes to the delegate, not args1
				// directly. They run in this order with the same ID: UpdateCategory first, then
				// Delete.
				DBHelper.ExecInTransDelegate execInTrans = delegate(DALExecuteArgs args)
				{
					((IDALWPUnitProgramCustomCategory)this.DALObj).WPUnitProgramCustomCategory_UpdateCategory(args, UnitProgramCustomCategoryID);
					((IDALWPUnitProgramCustomCategory)this.DALObj).WPUnitProgramCustomCategory_Delete(args, UnitProgramCustomCategoryID);
				};
				// args1 goes to ExecInTrans, which invokes the delegate above, so the two
				// data-layer steps run as one call unit.
				DBHelper.ExecInTrans(args1, execInTrans);
			}
			#endregion
		}
		#endregion
}
