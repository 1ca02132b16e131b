using System;
using System.Data;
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
	///     用于类BDDataInputHeader的商务逻辑实现：BDDataInputHeader
	/// </summary>
	public  class BLLBDDataInputHeader:BLLObjectBase 
	{		
		/// <summary>
		///  DAL操作类对象声明：BDDataInputHeader
		/// </summary>
		public IDALBDDataInputHeader mBDDataInputHeader;
		/// <summary>
		/// 	用于类 [BDDataInputHeader] 的构造函数，创建一个实例  
		///		在构造类BDDataInputHeader时通过DAL工厂创建DAL对象
		/// </summary>
		public BLLBDDataInputHeader():base()
		{
			// The factory result is cast to the interface, so a wrong factory type fails here at
			// construction with an InvalidCastException, not on first use.
			mBDDataInputHeader = (IDALBDDataInputHeader)DataOpeartion.CreateBDDataInputHeader();
		}
		/// <summary>
		///		用于返回执行存储过程的类型，用于进行数据库操作的权限判断
		///     在调用Insert函数时，传入的类型为：254800,则返回的存储过程类型为Insert
		/// </summary>
		/// <param name="iSPType">外部进行Insert等操作时传入的对象的类型</param> 
		/// <returns>返回存储过程的类型名称，未定义的类型返回空字符串</returns>
		protected override string OnGetSPTypeMethod(int iSPType )
		{
			string strSP;
			// These codes form the contiguous block 254800 to 254808, one per public operation
			// below. A new operation needs its own code here, or its permission check sees an
			// empty name.
			switch (iSPType)
			{	
				case 254800: strSP="Insert";break;			
				case 254801: strSP="Update";break;			
				case 254802: strSP="Delete";break;
				case 254803: strSP="GetPerformSPType";break;
				case 254804: strSP="GetFieldConfig"; break; 
				case 254805: strSP="GetSPParms"; break; 
				case 254806: strSP="Copy";break;
				case 254807: strSP="Approve";break;			
				case 254808: strSP="UnApprove"; break;
				// Any unmapped code yields an empty string rather than an exception.
				default:
				strSP=""; 
				break;
			}
			return strSP;
		}
 



		// 常用操作：数据类的添加 修改 以及无条件的查询操作
		#region  BDDataInputHeader类的操作

		/// <summary>
		/// 向数据库增加对象：BDDataInputHeader
		/// </summary>
        /// <param name="args">传入的DALExecuteArgs对象，在BLL中存储了一些对数据库操作的设置参数信息</param>
		/// <param name="BDDataInputHeaderID">传入的BDDataInputHeaderID为ref传入</param>	
		/// <param name="NCodeClassID">传入的NCodeClassID为引用</param>	
		/// <param name="BDInputProjectName">传入的BDInputProjectName为引用</param>	
		/// <remarks></remarks> 
		public void Insert(DALExecuteArgs args,ref t_BigID BDDataInputHeaderID,t_ID NCodeClassID,t_Desc  BDInputProjectName)
		{
			// The ID is cleared before the name check, so any value the caller passed in is used
			// neither for the duplicate check nor for the insert. The data layer fills it through
			// the ref parameter.
			BDDataInputHeaderID = default(t_BigID);
			// The duplicate-name check runs before any write. On a clash the exception leaves the
			// database untouched and the ref ID at its default.
			if ( mBDDataInputHeader.ExistsProjectName(args ,BDDataInputHeaderID,NCodeClassID,BDInputProjectName))
				throw new Exception("该方案名称已存在！");	
			mBDDataInputHeader.Insert(args ,ref BDDataInputHeaderID,NCodeClassID,BDInputProjectName);
			return;
		}

		/// <summary>
		/// 向数据库复制对象：BDDataInputHeader
		/// </summary>
        /// <param name="args">传入的DALExecuteArgs对象，在BLL中存储了一些对数据库操作的设置参数信息</param>
		/// <param name="BDDataInputHeaderID">传入的BDDataInputHeaderID为ref传入</param>	
		/// <param name="SourceBDDataInputHeaderID">传入的SourceBDDataInputHeaderID为引用</param>	
		/// <param name="NCodeClassID">传入的NCodeClassID为引用</param>	
		/// <param name="BDInputProjectName">传入的BDInputProjectName为引用</param>	
		/// <remarks></remarks> 
		public void Copy(DALExecuteArgs args,ref t_BigID BDDataInputHeaderID,t_BigID SourceBDDataInputHeaderID,t_ID NCodeClassID,t_Desc BDInputProjectName)
		{
			// This is the same ordering as Insert. The target ID is reset and the new name is
			// checked before the source scheme is copied, so a copy never produces a second scheme
			// with the same name.
			BDDataInputHeaderID = default(t_BigID);
			if ( mBDDataInputHeader.ExistsProjectName(args ,BDDataInputHeaderID,NCodeClassID,BDInputProjectName))
				throw new Exception("该方案名称已存在！");	
			mBDDataInputHeader.Copy(args ,ref BDDataInputHeaderID,SourceBDDataInputHeaderID,NCodeClassID,BDInputProjectName);
			return;
		}


		/// <summary>
		///  向数据库更新对象 :BDDataInputHeader
		/// </summary>
        /// <param name="args">传入的DALExecuteArgs对象，在BLL中存储了一些对数据库操作的设置参数信息</param>
		/// <param name="BDDataInputHeaderID">传入的BDDataInputHeaderID为 值</param>	
		/// <param name="NCodeClassID">传入的NCodeClassID为 对象</param>	
		/// <param name="BDInputProjectName">传入的BDInputProjectName为 对象</param>		
		/// <remarks></remarks> 
		public void Update(DALExecuteArgs args, t_BigID BDDataInputHeaderID,t_ID NCodeClassID,t_Desc BDInputProjectName)
		{
		    // As with Insert and Copy, a rename is checked for a duplicate name before the write.
		    if ( mBDDataInputHeader.ExistsProjectName(args ,BDDataInputHeaderID,NCodeClassID,BDInputProjectName))
		        throw new Exception("该方案名称已存在！");	
		    mBDDataInputHeader.Update(args , BDDataInputHeaderID,NCodeClassID,BDInputProjectName);
			return;
		}


		/// <summary>
		///  向数据库删除对象 :BDDataInputHeader
		/// </summary>
        /// <param name="args">传入的DALExecuteArgs对象，在BLL中存储了一些对数据库操作的设置参数信息</param>
		/// <param name="BDDataInputHeaderID">传入的BDDataInputHeaderID为 值</param>		
		/// <remarks></remarks> 
		public void Delete(DALExecuteArgs args, t_BigID BDDataInputHeaderID)
		{
			mBDDataInputHeader.Delete(args , BDDataInputHeaderID);
			return;
		}

		/// <summary>
		///  向数据库充详细信息对象 
		/// </summary>
        /// <param name="args">传入的DALExecuteArgs对象，在BLL中存储了一些对数据库操作的设置参数信息</param>
		/// <param name="MISPType_Insert">传入的MISPType_Insert为引用</param>
		/// <param name="MISPType_Update">传入的MISPType_Update为引用</param>
		/// <param name="MISPType_Delete">传入的MISPType_Delete为引用</param>
		/// <param name="NCodeClassID">传入的NCodeClassID为引用</param>
		/// <remarks></remarks> 
		public void GetPerformSPType(DALExecuteArgs args,ref t_ID MISPType_Insert,ref t_ID MISPType_Update,ref t_ID MISPType_Delete, t_ID NCodeClassID)
		{
			
			// If no row comes back, all three ref values keep whatever the caller passed in.
			DataTable dataTable = (DataTable)mBDDataInputHeader.GetPerformSPType(args,NCodeClassID);
			if (dataTable.Rows.Count > 0) 
			{ 
                // A DBNull column leaves only that output unchanged. A non-numeric value makes
                // Convert.ToInt32 throw partway through, after the earlier outputs have already
                // been set.
                if (dataTable.Rows[0]["MISPType_Insert"] != System.DBNull.Value)
                    MISPType_Insert.Value = Convert.ToInt32(dataTable.Rows[0]["MISPType_Insert"]);
                if (dataTable.Rows[0]["MISPType_Update"] != System.DBNull.Value)
                    MISPType_Update.Value = Convert.ToInt32(dataTable.Rows[0]["MISPType_Update"]);
                if (dataTable.Rows[0]["MISPType_Delete"] != System.DBNull.Value)
                    MISPType_Delete.Value = Convert.ToInt32(dataTable.Rows[0]["MISPType_Delete"]);
            }
		}

		/// <summary>
		///  取得当前存储过程的参数配制信息	
		/// </summary>
        /// <param name="args">传入的DALExecuteArgs对象，在BLL中存储了一些对数据库操作的设置参数信息</param>
		/// <param name="NCodeClassID">传入的NCodeClassID为引用</param>
		/// <remarks></remarks> 
		public void GetFieldConfig(DALExecuteArgs args,t_ID NCodeClassID)
		{
			DataTable dataTable = (DataTable)mBDDataInputHeader.GetFieldConfig(args,NCodeClassID);
			// The rows go back to the caller through args.SelectResult, not through a return
			// value. This overwrites any earlier result held in args.
			args.SelectResult = dataTable;
		}

		/// <summary>
		///  取得存储过程中参数的信息	
		/// </summary>
        /// <param name="args">传入的DALExecuteArgs对象，在BLL中存储了一些对数据库操作的设置参数信息</param>
		/// <param name="NCodeClassID">传入的NCodeClassID为引用</param>
		/// <remarks></remarks> 
		public void GetSPParms(DALExecuteArgs args,t_ID NCodeClassID)
		{
			DataTable dataTable = (DataTable)mBDDataInputHeader.GetSPParms(args,NCodeClassID);
			// As with GetFieldConfig, the result replaces args.SelectResult.
			args.SelectResult = dataTable;
		}

		
        /// <summary>
		///  向数据库审核对象 :BDDataInputHeader
		/// </summary>
        /// <param name="args">传入的DALExecuteArgs对象，在BLL中存储了一些对数据库操作的设置参数信息</param>
		/// <param name="BDDataInputHeaderID">传入的BDDataInputHeaderID为 值</param>		
		/// <remarks></remarks> 
		public void Approve(DALExecuteArgs args, t_BigID BDDataInputHeaderID)
		{
			// This is passed straight through, and any approval rules rest with the data layer.
			mBDDataInputHeader.Approve(args , BDDataInputHeaderID);
			return;
		}

        /// <summary>
		///  向数据库取消审核对象 :BDDataInputHeader
		/// </summary>
        /// <param name="args">传入的DALExecuteArgs对象，在BLL中存储了一些对数据库操作的设置参数信息</param>
		/// <param name="BDDataInputHeaderID">传入的BDDataInputHeaderID为 值</param>		
		/// <remarks></remarks> 
		public void UnApprove(DALExecuteArgs args, t_BigID BDDataInputHeaderID)
		{
			mBDDataInputHeader.UnApprove(args , BDDataInputHeaderID);
			return;
		}
		#endregion

	}


}
