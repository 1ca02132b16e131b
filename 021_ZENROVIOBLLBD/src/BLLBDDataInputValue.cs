using System.Data.SqlClient;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALBD;
using CYSAREX.DWPUB;
using CYSAREX.DWPUB.BLL;
namespace ZENROVIO.BLLBD
{	
	/// <summary>
	///     用于类BDDataInputValue的商务逻辑实现：BDDataInputValue
	/// </summary>
	public  class BLLBDDataInputValue:BLLObjectBase 
	{		
		/// <summary>
		///  DAL操作类对象声明：BDDataInputValue
		/// </summary>
		public IDALBDDataInputValue mBDDataInputValue;
		/// <summary>
		/// 	用于类 [BDDataInputValue] 的构造函数，创建一个实例  
		///		在构造类BDDataInputValue时通过DAL工厂创建DAL对象
		/// </summary>
		public BLLBDDataInputValue():base()
		{
			mBDDataInputValue = (IDALBDDataInputValue)DataOpeartion.CreateBDDataInputValue();
		}
		/// <summary>
		///		用于返回执行存储过程的类型，用于进行数据库操作的权限判断
		///     在调用Insert函数时，传入的类型为：254900,则返回的存储过程类型为Insert
		/// </summary>
		/// <param name="iSPType">外部进行Insert等操作时传入的对象的类型</param> 
		/// <returns>返回存储过程的类型名称，未定义的类型返回空字符串</returns>
		protected override string OnGetSPTypeMethod(int iSPType )
		{
			string strSP;
			// This is the block 254900 to 254903. An unmapped code returns an empty string, so an
			// operation missing from this switch has no name for the permission check.
			switch (iSPType)
			{	
				case 254900: strSP="Insert";break;			
				case 254901: strSP="Update";break;			
				case 254902: strSP="Delete"; break;
				case 254903: strSP="UpdateFieldValue"; break; 
				default:
				strSP=""; 
				break;
			}
			return strSP;
		}
 



		// 常用操作：数据类的添加 修改 以及无条件的查询操作
		#region  BDDataInputValue类的操作

		/// <summary>
		/// 向数据库增加对象：BDDataInputValue
		/// </summary>
        /// <param name="args">传入的DALExecuteArgs对象，在BLL中存储了一些对数据库操作的设置参数信息</param>
		/// <param name="BDDataInputValueID">传入的BDDataInputValueID为ref传入</param>	
		/// <param name="BDDataInputHeaderID">传入的BDDataInputHeaderID为引用</param>	
		/// <param name="FieldName">传入的FieldName为引用</param>	
		/// <param name="FieldValue">传入的FieldValue为引用</param>	
		/// <param name="FieldVisible">传入的FieldVisible为引用</param>	
		/// <param name="ResultVisible">传入的ResultVisible为引用</param>	
		/// <param name="ColumnWidth">传入的ColumnWidth为引用</param>	
		/// <param name="ShowSeq">传入的ShowSeq为引用</param>	
		/// <remarks></remarks> 
		public void Insert(DALExecuteArgs args,ref t_BigID BDDataInputValueID,t_BigID BDDataInputHeaderID,t_Desc  FieldName,t_nDesc  FieldValue,t_Bool FieldVisible,t_Bool ResultVisible,t_Status ColumnWidth,t_Status ShowSeq)
		{
			// Unlike the header Insert, the ID is passed through unreset and no duplicate check
			// runs. Whatever the data layer writes back through ref becomes the caller's ID.
			mBDDataInputValue.Insert(args ,ref BDDataInputValueID,BDDataInputHeaderID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq);
		}


		/// <summary>
		///  向数据库更新对象 :BDDataInputValue
		/// </summary>
        /// <param name="args">传入的DALExecuteArgs对象，在BLL中存储了一些对数据库操作的设置参数信息</param>
		/// <param name="BDDataInputValueID">传入的BDDataInputValueID为 值</param>	
		/// <param name="FieldName">传入的FieldName为 对象</param>	
		/// <param name="FieldValue">传入的FieldValue为 对象</param>	
		/// <param name="FieldVisible">传入的FieldVisible为 对象</param>	
		/// <param name="ResultVisible">传入的ResultVisible为 对象</param>	
		/// <param name="ColumnWidth">传入的ColumnWidth为 对象</param>	
		/// <param name="ShowSeq">传入的ShowSeq为 对象</param>		
		/// <remarks></remarks> 
		public void Update(DALExecuteArgs args, t_BigID BDDataInputValueID,t_Desc FieldName,t_nDesc FieldValue,t_Bool FieldVisible,t_Bool ResultVisible,t_Status ColumnWidth,t_Status ShowSeq)
		{
		    // This update is keyed by the value row's own ID and rewrites every display attribute
		    // at once. Callers must supply current values for the fields they do not mean to
		    // change.
		    mBDDataInputValue.Update(args , BDDataInputValueID,FieldName,FieldValue,FieldVisible,ResultVisible,ColumnWidth,ShowSeq);
			return;
		}

		/// <summary>
		///  向数据库更新对象 :BDDataInputValue
		/// </summary>
        /// <param name="args">传入的DALExecuteArgs对象，在BLL中存储了一些对数据库操作的设置参数信息</param>
		/// <param name="BDDataInputHeaderID">传入的BDDataInputHeaderID为 值</param>	
		/// <param name="FieldName">传入的FieldName为 值</param>	
		/// <param name="FieldValue">传入的FieldValue为 值</param>		
		/// <remarks></remarks> 
		public void UpdateFieldValue(DALExecuteArgs args, t_BigID BDDataInputHeaderID,t_Desc FieldName,t_nDesc FieldValue)
		{
		    // This update is keyed by header ID and field name, not by value-row ID. It changes
		    // only FieldValue, leaving visibility, width and order as stored.
		    mBDDataInputValue.UpdateFieldValue(args , BDDataInputHeaderID,FieldName,FieldValue);
			return;
		}

		#endregion

	}


}
