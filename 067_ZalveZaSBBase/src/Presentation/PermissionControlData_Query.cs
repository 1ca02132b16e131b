/* 文件名称: PermissionControlData_Query.cs  
 * 文件功能描述: 权限控制明细数据岗位
 * 版本号: V1.0.0.0  
 * 创建时间:2005-3-21
 */
using System;
using ZalveZa.Presentation;
using ZalveZa.SBBase.Adapter;
using ZalveZa.UI;
using System.Windows.Forms;
namespace ZalveZa.SBBase.Presentation
{
	/// <summary>
	/// PermissionControlData_Query 权限控制明细数据岗位类
	/// </summary>
	public partial class PermissionControlData_Query : PresentationQuery//基表数据基类
	{
		//自定义事件
		public event UIOpenChildEventHandler UIOpenChild = null;
		/// <summary>
		/// After each query this is replaced with the result object's TVData, so it holds the tree
		/// from the latest query.
		/// </summary>
		public TreeView tvData;//权限控制数据树
		/// <summary>
		/// Filled lazily from AdapterResult on the first query and reused afterwards.
		/// </summary>
		PermissionControlData_Result permissionControlDataResult;//权限控制数据结果
		int intUserGroupID;//用户组ID
		int intUserID;//用户ID
		string strAuthorizeObject;//授权对象：用户组或者用户
		/// <summary>
		/// 用户组ID
		/// </summary>
		internal int UserGroupID
		{
			get { return intUserGroupID; }
			set { intUserGroupID = System.Convert.ToInt32(value); }
		}
		/// <summary>
		/// 用户ID
		/// </summary>
		internal int UserID
		{
			get { return intUserID; }
			set { intUserID = System.Convert.ToInt32(value); }
		}
		/// <summary>
		/// "用户组"或"用户"
		/// </summary>
		internal string AuthorizeObject
		{
			get { return strAuthorizeObject; }
			set { strAuthorizeObject = System.Convert.ToString(value).TrimEnd(); }
		}
		/// <summary>
		/// 本地查询处理
		/// </summary>
		/// <param name="e">查询操作参数</param>
		protected override void OnPerformQuery(PerformQueryEventArgs e)
		{
			string strQueryCriteria = (string)e.FieldsCriteria;
			string strGridCriteria = (string)e.GridCriteria;
			int toPageIndex = e.ToPageIndex;
			bool toFirstPage = e.ToFirstPage;
			bool toLastPage = e.ToLastPage;
			// If AdapterResult is not a PermissionControlData_Result, the "as" cast gives null and
			// ClearTreeViewData below throws NullReferenceException.
			if (permissionControlDataResult == null)
			{
				permissionControlDataResult = this.AdapterResult as PermissionControlData_Result;
			}
			// The tree is cleared before the base query runs, so the new data is loaded into an
			// empty tree and not added to the old one.
			permissionControlDataResult.ClearTreeViewData();
			// Any grid criteria is thrown away, so the base query is filtered only by the field
			// criteria.
			strGridCriteria = "";

			//Raise the request
			base.OnPerformQuery(new PerformQueryEventArgs(strQueryCriteria, strGridCriteria, toPageIndex, toFirstPage, toLastPage));
			// This is read after the base query so that it refers to the tree as it stands after
			// the query.
			tvData = permissionControlDataResult.TVData;
		}
		/// <summary>
		/// 打开权限控制数据子界面
		/// </summary>
		/// <param name="lngPermissionControlDataID">权限控制数据项编号</param>
		/// <param name="intFieldLevel">字段级别</param>
		/// <param name="strFieldName">测试项名称</param>
		/// <param name="strFieldCaption">测试项标题</param>
		/// <param name="strParentOperationGroupCode">上级操作组编码</param>
		/// <param name="strParentOperationGroup">上级操作组</param>
		/// <param name="strOperationGroupCode">操作组编码</param>
		/// <param name="strOperationGroup">操作组</param>
		/// <param name="strFieldNames">权限测试项名称集合</param>
		/// <param name="strOperationGroupCodes">权限操作组编码集合</param>
		/// <param name="PageTitle">组合框选择解析规则</param>
		internal void OpenChild(long lngPermissionControlDataID, int intFieldLevel, string strFieldName, string strFieldCaption, string strParentOperationGroupCode, string strParentOperationGroup, string strOperationGroupCode, string strOperationGroup, string strFieldNames, string strOperationGroupCodes, string PageTitle)
		{
			string[] fixedvaluearray;
			int intBizObjID = 226;
			// The array starts with 226, "_BizObjID" and "39". After that come fourteen
			// name-then-value pairs, from FieldName to FieldLevel.
			fixedvaluearray = new string[]{intBizObjID.ToString(),"_BizObjID",    Convert.ToString(39),
							  "FieldName",strFieldName,
							  "FieldCaption",strFieldCaption,
							  "ParentOperationGroupCode",strParentOperationGroupCode,
							  "ParentOperationGroup",strParentOperationGroup,
							  "OperationGroupCode",strOperationGroupCode,
							  "OperationGroup",strOperationGroup,
							  "UserGroupID",intUserGroupID.ToString(),
							  "UserID",intUserID.ToString(),
							  "AuthorizeObject",strAuthorizeObject,
							  "FieldNames",strFieldNames,
							  "OperationGroupCodes",strOperationGroupCodes,
							  "PageTitle",PageTitle,
							  "PermissionControlDataID",lngPermissionControlDataID.ToString(),
							  "FieldLevel",intFieldLevel.ToString()};

			// 39 is also the first argument. The third argument joins the same fourteen values, in
			// the same order, with ";" between them. A value that itself contains ";" cannot be
			// told apart from a separator there, and an AuthorizeObject that was never set counts
			// as empty. UserGroupID, UserID and AuthorizeObject must be set before this call, or
			// 0, 0 and null are sent.
			UIOpenChildEventArgs uIOpenChildArgs = new UIOpenChildEventArgs(39, fixedvaluearray, string.Concat(new string[] { strFieldName, ";", strFieldCaption, ";", strParentOperationGroupCode, ";", strParentOperationGroup, ";", strOperationGroupCode, ";", strOperationGroup, ";", intUserGroupID.ToString(), ";", intUserID.ToString(), ";", strAuthorizeObject, ";", strFieldNames, ";", strOperationGroupCodes, ";", PageTitle, ";", lngPermissionControlDataID.ToString(), ";", intFieldLevel.ToString() }));

			this.raiseUIOpenChild(uIOpenChildArgs);//通知打开关联子界面
		}
		/// <summary>
		/// 引发打开子界面事件
		/// </summary>
		/// <param name="e">打开子界面参数封装对结构体包括功能号、主键标识、控制码等</param>
		private void raiseUIOpenChild(UIOpenChildEventArgs e)
		{
			// With no subscribers nothing happens, so OpenChild opens nothing.
			if (this.UIOpenChild != null)
			{
				this.UIOpenChild(this, e);
			}
		}
	}
}
