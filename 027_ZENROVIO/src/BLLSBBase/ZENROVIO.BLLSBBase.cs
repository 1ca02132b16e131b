/*
 * Business-layer permission logic that hands all data access to the DAL object built in the
 * constructor. Main-menu filtering calls PermissionVerify once per menu row and keeps only the
 * rows that pass. PermissionVerify runs its DAL checks in a fixed order and stops at the first
 * that succeeds. GetPermission passes a query straight through, and SetPermission writes each
 * edited row inside one transaction; the read methods return their table through
 * args.SelectResult.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALSBBase;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.DALProfile;
using ZENROVIO.Base;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLSBBase
{
	public partial class BLLSBPermission : BLLObjectBase, IBLLSBPermission
	{
		/// <summary>
		/// Data-access object that every method here calls; it is null until the constructor has
		/// run.
		/// </summary>
		public IDALSBPermission mSBPermission;
		#region 构造、析构
		[MethodImpl(MethodImplOptions.NoInlining)]
		public  BLLSBPermission()
		{
			Initiate(this);
			// Created after Initiate(this), so base-object setup is done before the DAL object
			// exists.
			mSBPermission = (IDALSBPermission)ZENROVIO.DALFactorySBBase.DataOpeartion.CreateSBPermission();
		}
		#endregion
 
		#region 底层支持
        /// <summary>
        /// Turns an SP type code into a procedure name, covering both SPType enum members and
        /// literal codes; any other code yields an empty string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string _st;
            switch(iSPType)
            {
            case (int)SPType.spVerify:
                _st = "PermissionVerify";
                break;
            case (int)SPType.spMainMenuVerify:
              	_st = "PermissionMainMenuVerify";
                break;
            case (int)SPType.spGetPermission:
              	_st = "GetPermission";
                break;
            case (int)SPType.spSetPermission:
              	_st = "SetPermission";
                break;
            case 1301:
                _st = "SetOperationPermission";
                break;
            case 1401:
                _st = "GetPermissionList";
                break;
            case 1601:
                _st = "GetPermissionQuery";
                break;
            case 3601:
                _st = "GetPermissionField";
                break;
            case 3900:
                _st = "GetPermissionData";
                break;
            default:
                // Callers get an empty name rather than an exception for an unmapped code.
                _st = "";
                break;
            }
            return _st;
        }
		#endregion
		
		#region Public Function
		#region 获取菜单权限
		
		#region 运行时存储过程
				
		#endregion 
		
		#region SBOwner模式函数

		#endregion SBOwner模式函数
		#endregion 获取菜单权限
		
		#region PermissionMainMenuVerify
		/// <summary>
		/// 权限管理_主菜单项权限控制
		/// </summary>
		/// <param name="args"></param>
		/// <param name="LoginName"></param>
		/// <param name="dtMenu">输出主菜单</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PermissionMainMenuVerify(DALExecuteArgs args, t_nUser LoginName,out DataTable dtMenu)
		{
			t_Bool HasPermission;
			string operationID;
			t_nDesc OperationName;
			t_nDesc PKey;
			t_Bool PKeyQuoted = default(t_Bool);
			DataTable Table;
			// Source menu table; dtMenu starts as a schema-only copy of it, so rows copied by
			// ItemArray line up column for column.
			Table = mSBPermission.GetMenu(args);
			dtMenu = Table.Clone();
			dtMenu.TableName = "Menu";
			foreach(DataRow dr in Table.Rows)
			{
				operationID = dr["MenuID"].ToString();
				// A MenuID of 12 becomes the code "M12.M". The business object ID and the type are
				// zero here, so the check depends on the user and that code.
				PermissionVerify(args, LoginName, new t_ID(0 ), new t_Status((byte)0), new t_nDesc("M" + operationID + ".M"), out HasPermission, out OperationName, out PKey, PKeyQuoted);//已控制的菜单以Mid+ID+Mid形式传入，此处进行处理
                // A row is kept only when the verify call leaves a true value; if no check
                // matched, HasPermission keeps its default.
                if (Convert.ToBoolean(HasPermission.Value))
                {
                    DataRow drMenu = dtMenu.NewRow();
                    drMenu.ItemArray = dr.ItemArray;
                    dtMenu.Rows.Add(drMenu);
                }
			}
			// Marks the added rows unchanged so the returned table does not report them as pending
			// inserts.
			dtMenu.AcceptChanges();
			args.SelectResult = dtMenu;
		}
		
		#region 运行时存储过程

		#endregion 
		
		#region SBOwner模式函数

		#endregion SBOwner模式函数
		#endregion PermissionMainMenuVerify
		
		#region PermissionVerify
		/// <summary>
		/// PermissionVerify
		/// </summary>
		/// <param name="args"></param>
		/// <param name="LoginName">登录人</param>
		/// <param name="OperationBizObjID">操作的数据ID</param>
		/// <param name="OperationType">权限控制类型</param>
		/// <param name="HasPermission">是否有权限</param>
		/// <param name="OperationName">操作名称</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PermissionVerify(DALExecuteArgs args, t_nUser LoginName, t_ID OperationBizObjID, t_Status OperationType,t_nDesc ButtonOperationCode, out t_Bool HasPermission,out t_nDesc OperationName,out t_nDesc PKey,t_Bool PKeyQuoted)//实际的控制点从ButtonOperationCode中拆分出来,存储过程不变
		{
			System.Data.DataTable Table;

			// Out values are reset first, so OperationName and PKey come back as defaults when
			// nothing sets them.
			HasPermission = default(t_Bool);
			OperationName = default(t_nDesc);
			PKey = default(t_nDesc);
			PKeyQuoted = default(t_Bool);
			Table = mSBPermission.GetOperationInfo(args, ButtonOperationCode);
			// With no matching operation row, OperationName stays default, but the permission
			// checks still run.
			if (Table.Rows.Count > 0)
			{
				OperationName.Value = Table.Rows[0]["OperationName"].ToString().TrimEnd();
			}

			// The checks run in order: login user, login group, unchecked operation, then the
			// user's own permission. The first match sets the value and returns, and later checks
			// are skipped.
			if (mSBPermission.VerifyLoginUser(args, LoginName))
			{
				// This branch stores 0, unlike the later branches, which store 1.
				HasPermission.SetValueWithObject(0);
				return;
			}
			else if (mSBPermission.VerifyLoginGroup(args, LoginName))
			{
				HasPermission.SetValueWithObject(1);
				return;
			}
			else if (mSBPermission.VerifyIfNotCheck(args, ButtonOperationCode))
			{
				HasPermission.SetValueWithObject(1);
				return;
			}
            
            else if(mSBPermission.VerifyUserPermission(args, LoginName, OperationType, ButtonOperationCode))
            {
            	// If none of the four checks matches, HasPermission keeps its reset default.
            	HasPermission.SetValueWithObject(1);
				return;
            }
		}
		#region 运行时存储过程


		#endregion 
		
        #region SBOwner模式函数

        #endregion SBOwner函数特殊处理
    
        #endregion PermissionVerify
        
    	#region GetPermission
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void GetPermission(DALExecuteArgs args,t_ID UserID, t_ID UserGroupID, t_ID OperationType,t_ID SoftFlag)
		{
			System.Data.DataTable table;

			// Filters go to the DAL unchanged; the resulting table is handed back through args.
			table = mSBPermission.GetPermission(args,UserID,UserGroupID,OperationType,SoftFlag);
			args.SelectResult = table;
		}
		#region 运行时存储过程
		
		#endregion 
		
		#region SBOwner模式函数

		#endregion SBOwner模式函数
		#endregion GetPermission
		
        #region SetPermission
        /// <summary>
        /// SetPermission
        /// </summary>
        /// <param name="args"></param>
        /// <param name="LoginName">登录人</param>
        /// <param name="dtPermission">权限信息</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPermission(DALExecuteArgs args,t_nUser LoginName,t_ID UserGroupID, t_ID UserID, t_Table dtPermission)
		{
			//载入模块时编号可能为0，按空值处理
			if (UserGroupID.Value == 0)
			{
				// Null is passed on to the DAL in place of 0, so a zero ID is never written as an
				// ID value.
				UserGroupID.Value = null;
			}
			if (UserID.Value == 0)
			{
				UserID.Value = null;
			}

			// All row writes run inside this delegate, so ExecInTrans can run them as one
			// transaction.
			DBHelper.ExecInTransDelegate DelegateInTrans = new DBHelper.ExecInTransDelegate(delegate(DALExecuteArgs _args)
			{
				t_Bool PermissionType = default(t_Bool);
				
                //设置新的信息
                foreach (System.Data.DataRow dr in dtPermission.Value.Rows)
                {
                    // Rows whose OperationGroupCode is blank or only spaces are skipped and never
                    // written.
                    if (dr["OperationGroupCode"].ToString().TrimEnd() == "")
                    {
                        continue;
                    }

                    t_Desc operationCode = new t_Desc(dr["OperationCode"]);
                    t_ID operationBizID = default(t_ID);
                    t_ID operationID = default(t_ID);

                    // DBNull columns leave the ID at its default instead of being converted.
                    if (dr["OperationBizObjID"] != DBNull.Value)
                    {
                        operationBizID.SetValueWithObject(dr["OperationBizObjID"]);
                    }
                    if (dr["OperationType"] != DBNull.Value)
                    {
                        operationID.SetValueWithObject(Convert.ToInt32(dr["OperationType"]));
                    }

                    // PermissionType is shared across iterations, but each row sets it before the
                    // write, so no value carries over.
                    PermissionType.Value = Convert.ToByte(dr["PermissionType"]);

                    // Uses the delegate's _args rather than the outer args, so each write uses the
                    // arguments ExecInTrans passes in.
                    this.mSBPermission.SetPermission(_args, LoginName, UserGroupID, UserID, operationCode, PermissionType, operationBizID, operationID);

                }
            });
	        DBHelper.ExecInTrans(args, DelegateInTrans);
		}
		#region 运行时存储过程
		
		#endregion 
		
		#endregion SetPermission	
		#endregion public function
	}
}
