/*
 * Wraps the data layer for window suite frames. The constructor casts the factory result into a
 * private field, and four wrappers forward their arguments to it unchanged. SizeRange and
 * ChangeTime are set together at insert, or later through WPWindowSuiteFrameSizeRange_Update. The
 * general update takes neither of them. OnGetSPTypeMethod maps four SPType values to operation
 * names and returns an empty string for anything else.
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
		/// 窗扇对象
		/// </summary>
		#region  public class BLLWPWindowSuiteFrame : BLLObjectBase
		public class BLLWPWindowSuiteFrame : BLLObjectBase
		{
		    /// <summary>
		    /// The field is private, so the data layer is reached only through the wrapper methods
		    /// below.
		    /// </summary>
		    private IDALWPWindowSuiteFrame mWPWindowSuiteFrame;

		    #region Constructor
		    public BLLWPWindowSuiteFrame()		
			{
			    // A factory object that does not implement IDALWPWindowSuiteFrame fails here with
			    // InvalidCastException.
			    this.mWPWindowSuiteFrame = (IDALWPWindowSuiteFrame)DALFactoryWP.DataOpeartion.CreateWPWindowSuiteFrame();
			}
		    #endregion

		    #region 三层调用数据层 的通讯接口
	        protected override string OnGetSPTypeMethod(int iSPType)
	        {
	            string strRes;
	            // The int is cast without a range check, so an unmatched value falls through to
	            // the default branch.
	            SPType enumSPType = (SPType)iSPType;
	            switch (enumSPType)
	            {
	                case SPType.WPWindowSuiteFrame_Insert:
	                    strRes = "WPWindowSuiteFrame_Insert";
	                    break;
	                case SPType.WPWindowSuiteFrame_Update:
	                    strRes = "WPWindowSuiteFrame_Update";
	                    break;
	                case SPType.WPWindowSuiteFrame_Delete:
	                    strRes = "WPWindowSuiteFrame_Delete";
	                    break;
	                case SPType.WPWindowSuiteFrameSizeRange_Update:
	                    strRes = "WPWindowSuiteFrameSizeRange_Update";
	                    break;
	                default:
	                    // Every SPType this class does not list, for example the lock setting
	                    // program values, gives an empty string.
	                    strRes = ""; 
	                    break;
	            }
	            return strRes;
	        }
		    #endregion

			#region 对DALObj方法的包装方法
		   /// <summary>
			/// 创建WindowSuiteFrame
			/// </summary>
			public void WPWindowSuiteFrame_Insert(DALExecuteArgs args,t_BigID FactorySeriesID,t_nDesc WindowSuiteFrameName,t_Image WindowSerialize,t_Image WindowImage,t_nLongDesc SizeRange,t_DTSmall ChangeTime)
			{
			    // Unlike the insert wrappers of the other two classes, this one returns no ID by
			    // ref, so the caller does not get the new frame's ID from this call.
			    mWPWindowSuiteFrame.WPWindowSuiteFrame_Insert(args, FactorySeriesID, WindowSuiteFrameName,WindowSerialize,WindowImage,SizeRange,ChangeTime);
			}
			/// <summary>
			/// 更新WindowSuiteFrame
			/// </summary>
			public void WPWindowSuiteFrame_Update(DALExecuteArgs args,t_BigID WindowSuiteFrameID,t_BigID FactorySeriesID,t_nDesc WindowSuiteFrameName,t_Image WindowSerialize,t_Image WindowImage)
			{
			    // SizeRange and ChangeTime are not passed, so this update cannot change them. Use
			    // WPWindowSuiteFrameSizeRange_Update for that.
			    mWPWindowSuiteFrame.WPWindowSuiteFrame_Update(args, WindowSuiteFrameID, FactorySeriesID, WindowSuiteFrameName,WindowSerialize,WindowImage);
			}
			/// <summary>
			/// 删除WindowSuiteFrame
			/// </summary>
			public void WPWindowSuiteFrame_Delete(DALExecuteArgs args,t_BigID WindowSuiteFrameID)
			{
			    // The frame is deleted by its ID alone, with the caller's args and no transaction
			    // wrapper added here.
			    mWPWindowSuiteFrame.WPWindowSuiteFrame_Delete(args, WindowSuiteFrameID);
			}
			/// <summary>
			/// 更新WindowSuiteFrame尺寸范围
			/// </summary>
			public void WPWindowSuiteFrameSizeRange_Update(DALExecuteArgs args,t_BigID WindowSuiteFrameID,t_nLongDesc SizeRange,t_DTSmall ChangeTime)
			{
			    // SizeRange and ChangeTime go to the data layer in one call, so the range and its
			    // change time are passed together, as they are on insert.
			    mWPWindowSuiteFrame.WPWindowSuiteFrameSizeRange_Update(args, WindowSuiteFrameID, SizeRange,ChangeTime);
			}
			#endregion
		}
		#endregion
}
