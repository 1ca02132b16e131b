/*
 * Business-layer wrapper for fitting put mode records. The constructor gets a data-access object
 * from the factory, and each insert, update and delete method passes the caller's execution
 * arguments and values straight through to that object. An override also maps three numeric type
 * codes to matching operation name strings.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IDALWP;
using ZENROVIO.DBWork;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.BLLWP
{
	/// <summary>
	/// WPFittingPutMode的摘要说明
	/// </summary>
	public class BLLWPFittingPutMode:BLLObjectBase
	{
		public IDALWPFittingPutMode mWPFittingPutMode;
		public BLLWPFittingPutMode()
		{
			// The factory result is cast to the interface. This public field is set only here, so
			// every method below relies on the constructor having run.
			mWPFittingPutMode =(IDALWPFittingPutMode)DataOpeartion.CreateWPFittingPutMode ();
		}
		/// <summary>
		/// Maps a type code to a name string: 1233400 gives the insert name, 1233401 the update
		/// name and 1233402 the delete name. Any other code, for example 1233403, yields an empty
		/// string.
		/// </summary>
		protected override string OnGetSPTypeMethod(int iSPType)
		{
			string sSP;
			switch (iSPType)
			{
				case 1233400 :  //添加
					sSP="WPFittingPutMode_Insert";
					break;
				case 1233401 :  //更新
					sSP="WPFittingPutMode_Update";
					break;
				case 1233402 :  //删除
					sSP="WPFittingPutMode_Delete";
					break;
				default:
					sSP="";
					break;
			}
			return sSP;
		}
		#region 方法
		/// <summary>    
		/// 添加配饰放置方式
		/// </summary> 
		/// <param name="args">数据库执行参数</param>
		/// <param name="FittingPutModeID">配饰放置方式</param>
		/// <param name="FittingPutModeName">配饰放置方式名称</param>
		/// <param name="IsContainsShaShan">是否含沙衫</param>
		/// <param name="FittingPutModeImage">配饰放置方式图片</param>
		public void WPFittingPutMode_Insert(DALExecuteArgs args,ref t_BigID FittingPutModeID,t_nDesc FittingPutModeName,t_Bool IsContainsShaShan,t_Image FittingPutModeImage)
		{			
			// FittingPutModeID is passed by ref, so whatever value the data layer sets on it
			// reaches the caller.
			mWPFittingPutMode.WPFittingPutMode_Insert(args,ref FittingPutModeID,FittingPutModeName,IsContainsShaShan,FittingPutModeImage);
		}    
		/// <summary>    
		/// 修改配饰放置方式
		/// </summary> 
		/// <param name="args">数据库执行参数</param>
		/// <param name="FittingPutModeID">配饰放置方式</param>
		/// <param name="FittingPutModeName">配饰放置方式名称</param>
		/// <param name="IsContainsShaShan">是否含沙衫</param>
		/// <param name="FittingPutModeImage">配饰放置方式图片</param>	
		public void WPFittingPutMode_Update(DALExecuteArgs args,t_BigID FittingPutModeID,t_nDesc FittingPutModeName,t_Bool IsContainsShaShan,t_Image FittingPutModeImage)
		{
			// The args are forwarded unchanged. Unlike the picture class, no delegate or
			// transaction helper is used here.
			mWPFittingPutMode.WPFittingPutMode_Update(args,FittingPutModeID,FittingPutModeName,IsContainsShaShan,FittingPutModeImage);
		}    
		/// <summary>    
		/// 删除配饰放置方式
		/// </summary> 
		/// <param name="args">数据库执行参数</param>
		/// <param name="FittingPutModeID">配饰放置方式</param>
		public void WPFittingPutMode_Delete(DALExecuteArgs args,t_BigID FittingPutModeID)
		{
			mWPFittingPutMode.WPFittingPutMode_Delete(args,FittingPutModeID);
		}    
		#endregion
	}
}
