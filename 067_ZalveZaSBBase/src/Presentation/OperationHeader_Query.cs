/*
 * Shapes an operation-group query screen at both ends of the query. Before querying,
 * OnPerformQuery adds exclusions for groups whose application features are switched off, plus one
 * forbidden-flag test chosen by client kind, and passes the combined criteria to the base. After
 * querying, OnHandleQueryResult keeps only ".M" groups and tags each one by whether matching ".A"
 * and ".Q" codes were returned. It swaps that view in before the base handles the result, and
 * keeps an unfiltered copy in mdvOperationGroup. The "btnAdd" action opens an add dialog and then
 * re-runs the query.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using ZalveZa.BaseType;
using ZalveZa.AppConfig;
using ZalveZa.AppShop;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;


namespace ZalveZa.SBBase.Presentation
{
	public partial class OperationHeader_Query : PresentationQueryPerm
	{
		/// <summary>
		/// 自定义操作
		/// </summary>
		/// <param name="strAction"></param>
		protected override void CustomAction(string strAction)
		{
			// Base handling runs first, so the add branch only layers behaviour on top of it.
			base.CustomAction(strAction);

			switch (strAction)
			{
				case "btnAdd": // 新增	
					frmAddOperation oFrmAddOperation = new frmAddOperation(new StringDict());
					RequestPage.ShowDialogPage(oFrmAddOperation);
					// Requerying after the dialog call returns lets a group added there appear in
					// the grid.
					this.PerformQuery4Refresh();
					break;
			}
		}

		/// <summary>
		/// 处理查询结果，标记操作组可作为供方、客户或双向
		/// </summary>
		/// <param name="args"></param>
		protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
		{
			DataView dataView1 = (DataView)args.ResultData;
			// Clone copies only the schema, so dtOperation starts empty and gains the extra
			// OperationAQType column; rows arrive one by one through ImportRow below.
			DataTable dtOperation = (DataTable)((DataView)args.ResultData).Table.Clone();
			dtOperation.Columns.Add("OperationAQType", typeof(string));
			// ToTable copies every returned row into a new table, so this field keeps the
			// unfiltered groups even though ResultData is replaced at the end.
			mdvOperationGroup = ((DataView)args.ResultData).ToTable().DefaultView;
			List<string> arrNoQ = new List<string>();
			List<string> arrNoA = new List<string>();
			System.Collections.IEnumerator myEnumerator = dataView1.GetEnumerator();
			while (myEnumerator.MoveNext())
			{
				DataRowView drv1 = (DataRowView)myEnumerator.Current;

				// TrimEnd with an empty array strips trailing whitespace, so padded values compare
				// correctly.
				string strOperationCode = drv1["OperationGroupCode"].ToString().TrimEnd(new char[0]);
				string strParentOperationGroupCode = drv1["ParentOperationGroupCode"].ToString().TrimEnd(new char[0]);

				//只保留.M的操作组
				if (strOperationCode.Contains(".M"))
				{
					// The ".M", ".A" and ".Q" tests are independent, so one code containing
					// several markers can be kept and also added to either list.
					dtOperation.ImportRow(drv1.Row);
				}

				//如果对象里面带有.A那么就可以作为供方
				if (strOperationCode.Contains(".A"))
				{
					// The key drops the first character and the last four, e.g. "X1234.A" (7
					// characters) gives Substring(1, 2) = "12"; the code must be at least five
					// characters long.
					arrNoA.Add(strOperationCode.Substring(1, strOperationCode.Length - 5));
				}

				//如果对象是.Q那就可以作为客户
				if (strOperationCode.Contains(".Q"))
				{
					arrNoQ.Add(strOperationCode.Substring(1, strOperationCode.Length - 5));
				}
			}
			// DataRowCollection derives from InternalDataCollectionBase, so this walks only the .M
			// rows kept above.
			myEnumerator = ((InternalDataCollectionBase)dtOperation.Rows).GetEnumerator();
			while (myEnumerator.MoveNext())
			{
				DataRow drOperation = (DataRow)myEnumerator.Current;

				string strParentCode = drOperation["ParentOperationGroupCode"].ToString().TrimEnd(new char[0]);
				//截取上级操作组编码
				string strOperationGroupCode = strParentCode.Substring(1, strParentCode.Length - 1);

				//只在供方中有，只能做供方
				if (arrNoA.Contains(strOperationGroupCode) && !arrNoQ.Contains(strOperationGroupCode))
					drOperation["OperationAQType"] = "A";
				//只在客户中有，只能做客户
				else if (!arrNoA.Contains(strOperationGroupCode) && arrNoQ.Contains(strOperationGroupCode))
					drOperation["OperationAQType"] = "Q";
				//供方和客户中都有表示双向
				else if (arrNoA.Contains(strOperationGroupCode) && arrNoQ.Contains(strOperationGroupCode))
					drOperation["OperationAQType"] = "A&Q";
			}
			// The base handler receives only the .M rows with the new column, not the original
			// view.
			args.ResultData = (DataView)dtOperation.DefaultView;

			base.OnHandleQueryResult(args);
		}

		/// <summary>
		/// 处理查询动作前的事件
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPerformQuery(PerformQueryEventArgs e)
		{
			// Paging values are copied so they can be passed unchanged into the new event args at
			// the end.
			string p_strHeadfix = e.FieldsCriteria;
			string strGridCriteria = e.GridCriteria;
			int iToPageIndex = e.ToPageIndex;
			bool bToFirstPage = e.ToFirstPage;
			bool bToLastPage = e.ToLastPage;
			string strOperationCriteria = "";

			// Each disabled feature appends an exclusion on its group code, joined to earlier
			// clauses with " and ".
			if (ApplicationPermission.App_MultiApprove == false)
			{
				if (strOperationCriteria != "")
					strOperationCriteria += " and ";
				strOperationCriteria += "OperationGroupCode<>'M100.M'";
			}
			if (ApplicationPermission.App_AdvanceGathering == false)
			{
				if (strOperationCriteria != "")
					strOperationCriteria += " and ";
				strOperationCriteria += "OperationGroupCode<>'M110.M'";
			}
			if (ApplicationPermission.App_CustomerDataPermission == false)
			{
				if (strOperationCriteria != "")
					strOperationCriteria += " and ";
				strOperationCriteria += "OperationGroupCode<>'M120.M'";
			}
			if (ApplicationPermission.App_PictureDefine == false)
			{
				if (strOperationCriteria != "")
					strOperationCriteria += " and ";
				strOperationCriteria += "OperationGroupCode<>'M126.M'";
			}
			if (ApplicationPermission.App_DepartmentDataPermission == false)
			{
				if (strOperationCriteria != "")
					strOperationCriteria += " and ";
				strOperationCriteria += "OperationGroupCode<>'M121.M'";
			}
			if (ApplicationPermission.APP_PermissionDataSetting == false)
			{
				if (strOperationCriteria != "")
					strOperationCriteria += " and ";
				strOperationCriteria += "OperationGroupCode<>'M122.M'";
			}
			if (ApplicationPermission.App_ModifyBill == false)
			{
				if (strOperationCriteria != "")
					strOperationCriteria += " and ";
				strOperationCriteria += "OperationGroupCode<>'M71.M'";
			}
			if (ApplicationPermission.App_GTCalculate == false)
			{
				if (strOperationCriteria != "")
					strOperationCriteria += " and ";
				strOperationCriteria += "OperationGroupCode<>'M125.M' and OperationGroupCode<>'M132.M'";
			}
			if (ApplicationPermission.App_PMCManager == false)
			{
				if (strOperationCriteria != "")
					strOperationCriteria += " and ";
				strOperationCriteria += "OperationGroupCode<>'M79.M'";
			}
			// These three groups are hidden only when both the price-adjust permission and the
			// WP-price display are off.
			if (ApplicationPermission.App_AdjustPriceItem == false
				&& CommonHelper.App_DisplayWPPrice == false)
			{
				if (strOperationCriteria != "")
					strOperationCriteria += " and ";
				strOperationCriteria += "OperationGroupCode<>'M143.M'";
				if (strOperationCriteria != "")
					strOperationCriteria += " and ";
				strOperationCriteria += "OperationGroupCode<>'M148.M'";
				if (strOperationCriteria != "")
					strOperationCriteria += " and ";
				strOperationCriteria += "OperationGroupCode<>'M161.M'";
			}
			if (ApplicationPermission.App_StockBillManager == false)
			{
				if (strOperationCriteria != "")
					strOperationCriteria += " and ";
				strOperationCriteria += "OperationGroupCode<>'M73.M'";
			}
			if (ApplicationPermission.App_PurchaseManager == false)
			{
				if (strOperationCriteria != "")
					strOperationCriteria += " and ";
				strOperationCriteria += "OperationGroupCode<>'M74.M'";
			}
			if (ApplicationPermission.App_PaymentManager == false)
			{
				if (strOperationCriteria != "")
					strOperationCriteria += " and ";
				strOperationCriteria += "OperationGroupCode<>'M75.M'";
			}
			if (ApplicationPermission.App_PurchaseMeterialManager == false)
			{
				if (strOperationCriteria != "")
					strOperationCriteria += " and ";
				strOperationCriteria += "OperationGroupCode<>'M76.M'";
			}
			if (ApplicationPermission.App_ProductProcessProject == false)
			{
				if (strOperationCriteria != "")
					strOperationCriteria += " and ";
				strOperationCriteria += "OperationGroupCode<>'M78.M'";
			}
			if (ApplicationPermission.App_ProductWorkProcess == false)
			{
				if (strOperationCriteria != "")
					strOperationCriteria += " and ";
				strOperationCriteria += "OperationGroupCode<>'M35.M'";
			}
			if (ApplicationPermission.App_WebOrder == false)
			{
				if (strOperationCriteria != "")
					strOperationCriteria += " and ";
				strOperationCriteria += "OperationGroupCode<>'M168.M'";
			}

			// Exactly one of the three forbidden-flag clauses is always added, so
			// strOperationCriteria is never empty after this block. For example, with only
			// App_WebOrder off and neither OEM nor App_SimpleBill, it becomes
			// "OperationGroupCode<>'M168.M' and  Forbidden2MT <> 1".
			if (Settings.ClientSoftFlag == Settings.enClientSoftFlag.OEM)
			{
				if (strOperationCriteria != "")
					strOperationCriteria += " and ";
				strOperationCriteria += " Forbidden2SOLRELIA <> 1";
			}
			else if (ApplicationPermission.App_SimpleBill)
			{
				if (strOperationCriteria != "")
					strOperationCriteria += " and ";
				strOperationCriteria += " Forbidden2RENVATOR <> 1";
			}
			else
			{
				if (strOperationCriteria != "")
					strOperationCriteria += " and ";
				strOperationCriteria += " Forbidden2MT <> 1";
			}

			// Existing field criteria are kept and ANDed with the exclusions; with no prior
			// criteria the exclusions stand alone.
			if (p_strHeadfix != "")
				p_strHeadfix += " and ";
			p_strHeadfix += strOperationCriteria;

			// A new args object is passed on instead of e, so the base query runs with the
			// combined criteria.
			base.OnPerformQuery(new PerformQueryEventArgs(p_strHeadfix, strGridCriteria, iToPageIndex, bToFirstPage, bToLastPage));
		}
	}
}
