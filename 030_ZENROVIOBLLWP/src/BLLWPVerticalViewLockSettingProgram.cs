/*
 * Wraps the data layer for vertical-view lock setting programs and for the series rows linked to
 * them. The constructor casts the factory result once to IDALWPVerticalViewLockSettingProgram and
 * keeps it in a public field. Seven wrappers forward their arguments unchanged and add no
 * validation or transaction of their own. OnGetSPTypeMethod maps seven SPType values to the
 * matching operation names: program insert, update, delete and name update, plus series insert,
 * update and delete. Any other value gives an empty string. Both insert wrappers take the new
 * row's ID by ref, so a value the data layer assigns to it reaches the caller.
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
		#region  public class BLLWPVerticalViewLockSettingProgram : BLLObjectBase
		public class BLLWPVerticalViewLockSettingProgram : BLLObjectBase
		{
		    /// <summary>
		    /// The field is public, so outside code can call the data layer directly and skip these
		    /// wrappers, or replace the object. It is set only in the constructor shown.
		    /// </summary>
		    public IDALWPVerticalViewLockSettingProgram mWPVerticalViewLockSettingProgram;

		    #region Constructor
		    public BLLWPVerticalViewLockSettingProgram()		
			{
			    // The cast happens at construction, so a factory object of the wrong type fails
			    // here with InvalidCastException rather than on first use.
			    this.mWPVerticalViewLockSettingProgram = (IDALWPVerticalViewLockSettingProgram)DALFactoryWP.DataOpeartion.CreateWPVerticalViewLockSettingProgram();
			}
		    #endregion

		    #region 三层调用数据层 的通讯接口
	        protected override string OnGetSPTypeMethod(int iSPType)
	        {
	            string strRes;
	            // The cast is unchecked. Program and series values share this one switch because
	            // both kinds of row go through the same data-layer object.
	            SPType enumSPType = (SPType)iSPType;
	            switch (enumSPType)
	            {
	                case SPType.WPVerticalViewLockSettingProgram_Insert:
	                    strRes = "WPVerticalViewLockSettingProgram_Insert";
	                    break;
	                case SPType.WPVerticalViewLockSettingProgram_Update:
	                    strRes = "WPVerticalViewLockSettingProgram_Update";
	                    break;
	                case SPType.WPVerticalViewLockSettingSeries_Insert:
	                    strRes = "WPVerticalViewLockSettingSeries_Insert";
	                    break;
	                case SPType.WPVerticalViewLockSettingSeries_Update:
	                    strRes = "WPVerticalViewLockSettingSeries_Update";
	                    break;
	                case SPType.WPVerticalViewLockSettingSeries_Delete:
	                    strRes = "WPVerticalViewLockSettingSeries_Delete";
	                    break;
	                case SPType.WPVerticalViewLockSettingProgram_Delete:
	                    strRes = "WPVerticalViewLockSettingProgram_Delete";
	                    break;
	                case SPType.WPVerticalViewLockSettingProgram_UpdateName:
	                    strRes = "WPVerticalViewLockSettingProgram_UpdateName";
	                    break;
	                default:
	                    // Any SPType not listed above, including the unit program custom category
	                    // values, gives an empty string.
	                    strRes = ""; 
	                    break;
	            }
	            return strRes;
	        }
		    #endregion

			#region 对DALObj方法的包装方法
		   /// <summary>
			/// 创建VerticalViewLockSettingProgram
			/// </summary>
			public void WPVerticalViewLockSettingProgram_Insert(DALExecuteArgs args,ref t_BigID VerticalViewLockSettingProgramID,t_BigID DoorStructSeriesID,t_nDesc ProgramName,t_BigDesc LockSettingInfo)
			{
			    // The ID is passed by ref, so after the call the caller sees whatever value the
			    // data layer assigned to it.
			    mWPVerticalViewLockSettingProgram.WPVerticalViewLockSettingProgram_Insert(args, ref VerticalViewLockSettingProgramID, DoorStructSeriesID, ProgramName,LockSettingInfo);
			}
			/// <summary>
			/// 更新VerticalViewLockSettingProgram
			/// </summary>
			public void WPVerticalViewLockSettingProgram_Update(DALExecuteArgs args,t_BigID VerticalViewLockSettingProgramID,t_BigDesc LockSettingInfo)
			{
			    // Only the ID and LockSettingInfo reach the data layer. Changing the program name
			    // goes through WPVerticalViewLockSettingProgram_UpdateName instead.
			    mWPVerticalViewLockSettingProgram.WPVerticalViewLockSettingProgram_Update(args, VerticalViewLockSettingProgramID, LockSettingInfo);
			}
			/// <summary>
			/// 删除VerticalViewLockSettingProgram
			/// </summary>
			public void WPVerticalViewLockSettingProgram_Delete(DALExecuteArgs args,t_BigID VerticalViewLockSettingProgramID)
			{
			    // This is a single data-layer call with the caller's args. Unlike the custom
			    // category delete, no ExecInTrans wrapper or second step is added here.
			    mWPVerticalViewLockSettingProgram.WPVerticalViewLockSettingProgram_Delete(args, VerticalViewLockSettingProgramID);
			}
			/// <summary>
			/// 创建VerticalViewLockSettingSeries
			/// </summary>
			public void WPVerticalViewLockSettingSeries_Insert(DALExecuteArgs args,ref t_BigID VerticalViewLockSettingSeriesID,t_BigID VerticalViewLockSettingProgramID,t_BigID FactorySeriesID)
			{
			    // Links a program to a factory series, and the new series row's ID comes back
			    // through the ref parameter.
			    mWPVerticalViewLockSettingProgram.WPVerticalViewLockSettingSeries_Insert(args, ref VerticalViewLockSettingSeriesID, VerticalViewLockSettingProgramID, FactorySeriesID);
			}
			/// <summary>
			/// 更新VerticalViewLockSettingSeries
			/// </summary>
			public void WPVerticalViewLockSettingSeries_Update(DALExecuteArgs args,t_BigID VerticalViewLockSettingSeriesID,t_BigID VerticalViewLockSettingProgramID,t_BigID FactorySeriesID)
			{
			    // Both foreign IDs are passed, so one update call can move the row to another
			    // program or another factory series.
			    mWPVerticalViewLockSettingProgram.WPVerticalViewLockSettingSeries_Update(args, VerticalViewLockSettingSeriesID, VerticalViewLockSettingProgramID, FactorySeriesID);
			}
			/// <summary>
			/// 删除VerticalViewLockSettingSeries
			/// </summary>
			public void WPVerticalViewLockSettingSeries_Delete(DALExecuteArgs args,t_BigID VerticalViewLockSettingSeriesID)
			{
			    // The series row is deleted by its own ID alone. Neither the program ID nor the
			    // factory series ID is passed.
			    mWPVerticalViewLockSettingProgram.WPVerticalViewLockSettingSeries_Delete(args, VerticalViewLockSettingSeriesID);
			}
			/// <summary>
			/// 更新VerticalViewLockSettingProgram名称
			/// </summary>
			public void WPVerticalViewLockSettingProgram_UpdateName(DALExecuteArgs args,t_BigID VerticalViewLockSettingProgramID,t_nDesc ProgramName)
			{
			    // Only the ID and the new name are passed. LockSettingInfo is left to
			    // WPVerticalViewLockSettingProgram_Update.
			    mWPVerticalViewLockSettingProgram.WPVerticalViewLockSettingProgram_UpdateName(args, VerticalViewLockSettingProgramID, ProgramName);
			}
			#endregion
		}
		#endregion
}
