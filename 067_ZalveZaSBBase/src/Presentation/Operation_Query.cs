/* 文件名称: Operation_Query.cs  
 * 版本号　: V1.0.0.0  
 * 创建时间:2005-3-21
 */
using System;
using System.Data;
using ZalveZa.Presentation;
using ZalveZa.SBBase.Adapter;
namespace ZalveZa.SBBase.Presentation
{
	/// <summary>
	/// Operation_Query 功能模块：操作项维护
	/// </summary>
	public class Operation_Query : PresentationQuery
	{
		//自定义事件：自定义控制按钮状态
		public event UISetPermissionButtonStatusEventHandler UISetPermissionButtonStatus = null;
		/// <summary>
		/// Holds the condition that is joined onto the grid criteria of every query; only
		/// RefreshQuery sets it.
		/// </summary>
		private string rowFilter;//行过滤条件
		/// <summary>
		/// Only RefreshQuery sets it, and outside that only the DTGroup property reads it; no query
		/// in this class uses it.
		/// </summary>
		private System.Data.DataTable dtGroup;//当前登录用户所属的有效权限分配组,如不进行权限控制 dtGroup为null;

		public Operation_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
			: base(pageParms, controls)
		{
		}
		/// <summary>
		/// 过滤器
		/// </summary>
		public string RowFilter
		{
			get { return this.rowFilter; }
		}
		/// <summary>
		/// 当前登录用户所属的有效权限分配组（数据类型为DataTable） dtGroup
		/// </summary>
		public System.Data.DataTable DTGroup
		{
			get { return this.dtGroup; }
		}
		/// <summary>
		/// 本地查询处理
		/// </summary>
		/// <param name="e">查询操作参数</param>
		protected override void OnPerformQuery(PerformQueryEventArgs e)
		{
			// Only the grid criteria is changed below; the field criteria and the paging values
			// are passed on to the base class as they came in.
			string strQueryCriteria = (string)e.FieldsCriteria;
			string strGridCriteria = (string)e.GridCriteria;
			int toPageIndex = e.ToPageIndex;
			bool toFirstPage = e.ToFirstPage;
			bool toLastPage = e.ToLastPage;
			// A null rowFilter is skipped by this check, just as an empty one is, so nothing is
			// appended. Until RefreshQuery is called
			// the field is null.
			if (!string.IsNullOrEmpty(rowFilter))
			{			
				// The " And " separator is only added when there is already a grid condition. For
				// example, "A=1" with rowFilter "B=2" gives "A=1 And B=2", while "" with "B=2"
				// gives just "B=2".
				if (strGridCriteria != "")
				{
					strGridCriteria = strGridCriteria + " And ";
				}
				strGridCriteria = strGridCriteria + rowFilter;
			}

			//Raise the request
			base.OnPerformQuery(new PerformQueryEventArgs(strQueryCriteria, strGridCriteria, toPageIndex, toFirstPage, toLastPage));
		}
		/// <summary>
		/// 创建本地查询输入参数
		/// </summary>
		/// <returns>查询输入参数表</returns>
		protected override System.Data.DataTable MakeListPageBySPParmTable()
		{
			int intUserGroupID;
			int intUserID ;
			// A missing key and a null value both lead to 0. Any other value goes through
			// Convert.ToInt32, so text that is not a number throws here.
			if (PageParms.ContainsKey("UserGroupID") && PageParms["UserGroupID"]!=null)
			{
				intUserGroupID = Convert.ToInt32(PageParms["UserGroupID"]);
			}
			else
			{
				intUserGroupID = 0;
			}
			if (PageParms.ContainsKey("UserID") && PageParms["UserID"]!=null)
			{
				intUserID  = Convert.ToInt32(PageParms["UserID"]);
			}
			else
			{
				intUserID  = 0;
			}
			// Builds a single-row parameter table named "IN" with seven columns. Only UserGroupID
			// and UserID get values; the other five stay DBNull.
			DataTable tempIN = new DataTable("IN");
			tempIN.Columns.Add("SessionID", typeof(System.Int64));
			tempIN.Columns.Add("LoginName", typeof(System.String));
			tempIN.Columns.Add("LockerID", typeof(System.Int64));
			tempIN.Columns.Add("UserGroupID", typeof(System.Int32));
			tempIN.Columns.Add("UserID", typeof(System.Int32));
			tempIN.Columns.Add("RowFilter", typeof(System.String));
			tempIN.Columns.Add("CriteriaFilter", typeof(System.String));

			DataRow r = tempIN.NewRow();
			r["UserGroupID"] = intUserGroupID;
			r["UserID"] = intUserID;
			tempIN.Rows.Add(r);
			// Marks the new row as unchanged, so the table holds one row in the Unchanged state
			// when it is returned.
			tempIN.AcceptChanges();
			return tempIN;
		}
		/// <summary>
		/// 重载查询条件
		/// </summary>
		/// <param name="strRowFilter">行过滤条件</param>
		/// <param name="dtGroup">当前登录用户所属的有效权限分配组（DataTable对象）</param>
		public void RefreshQuery(string strRowFilter, System.Data.DataTable dtGroup)
		{
			// Only stores the values; the new filter takes effect at the next OnPerformQuery.
			this.rowFilter = strRowFilter;
			this.dtGroup = dtGroup;//数据类型为dataTable
		}
		/// <summary>
		/// 自定义控制按钮状态事件
		/// </summary>
		public void SetPermissionButtonStatus()
		{
			UISetPermissionButtonStatusEventArgs uISetPermissionButtonStatusArgs = new UISetPermissionButtonStatusEventArgs();
			this.raiseUISetPermissionButtonStatus(uISetPermissionButtonStatusArgs);

		}
		private void raiseUISetPermissionButtonStatus(UISetPermissionButtonStatusEventArgs e)
		{
			// With no subscribers the call does nothing. The event args are created empty, so the
			// handlers decide the button states themselves.
			if (this.UISetPermissionButtonStatus != null)
			{
				this.UISetPermissionButtonStatus(this, e);
			}
		}
	}
}
