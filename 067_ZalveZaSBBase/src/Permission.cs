/*
 * Hosts a permission-editing page for one user or user group: a tree of operation groups on the
 * left and, on the right, an operation grid page opened per group and kept in a cache keyed by
 * group ID. The presentation object raises events that open or reuse those grid pages, and the
 * adapter of the most recently opened grid (m_OperationResult) is the data source for the search,
 * the four summary check boxes, the select-all/clear-all buttons and saving. A search walks
 * matching operations in tree order and remembers visited nodes until it wraps around. Saving
 * sends each changed operation row to a remote service call and then recomputes the check-box
 * summary.
 */
namespace ZalveZa.SBBase
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;

	using CYSAREX.Data.Contants;
	using ZalveZa.BaseType;
	using ZalveZa.Helper;
	using ZalveZa.IUI;
	using ZalveZa.Presentation;
	using ZalveZa.SBBase.Adapter;
	using ZalveZa.SBBase.Presentation;
	using ZalveZa.UIBase;

	/// <summary>
	/// Must be constructed with page parameters, because the presentation object that the
	/// constructor and later handlers use is only created when they are given.
	/// </summary>
	public class Permission : UIPageBase
	{
		#region 变量

		//页面查询参数
		private StringDict m_pageParms;
		//分页面打开操作集合
		private Dictionary<int, IPageApp> m_OpenedPage;
		/// <summary>
		/// Holds the ID of the group opened last, taken from the first field of the tree tag; the
		/// buttons and the search only act when a page is cached under this key.
		/// </summary>
		private int m_intSelectOperationGroupCode;
		//操作组行过滤条件
		private string m_strRowFilter;
		/// <summary>
		/// Cache of search matches, each carrying the position of its tree node in TreeNodeIndex;
		/// set to null whenever the search criteria change so the next search rebuilds it.
		/// </summary>
		private DataTable m_dt;
		//授权对象类型（user / usergroup）
		private string m_strSelectedObject;
		private string m_strName;
		/// <summary>
		/// Becomes either UserID or UserGroupID when saving, depending on m_strSelectedObject.
		/// </summary>
		private int m_intSelectedObjectID;
		//查询的当前位置
		private int m_intSearchIndex;
		private bool m_blnNodeFound = false;
		/// <summary>
		/// Fetched lazily from the presentation on the first search; its lstNodeIndex gives each
		/// tree node a position used for ordering search hits.
		/// </summary>
		private Permission_Result prst;
		private TreeNode m_SelNode;
		//是否从头开始查找
		private bool m_blnSearchFromStart = false;
		//已经找到过的节点
		private List<TreeNode> m_lstSearchedNodes;
		private Permission_Query m_Presentation;
		private Operation_Result m_OperationResult;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.Panel pnlMiddle;
		private System.Windows.Forms.Panel pnlOperation;
		private System.Windows.Forms.Panel pnlOperationGroup;
		private System.Windows.Forms.TreeView tvOperationGroup;
		private System.Windows.Forms.Panel pnlButtom;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnAuthorize;
		private System.Windows.Forms.Button btnAllClear;
		private System.Windows.Forms.Button btnAllSelect;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox gbAuthorizationExtension;
		private System.Windows.Forms.RadioButton rbCurrentUser;
		private System.Windows.Forms.RadioButton rbAllUser;
		private System.Windows.Forms.RadioButton rbCurrentGroupUser;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblSystemObject;
		private System.Windows.Forms.Label lblPermission;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.TextBox txtOperationContent;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtOperationName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbmType;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox chkStatusMenu;
		private System.Windows.Forms.CheckBox chkStatusRef;
		private System.Windows.Forms.CheckBox chkStatusQuery;
		private System.Windows.Forms.CheckBox chkStatusOperate;
		#endregion

		#region 构造函数

		/// <summary>
		/// Without parameters no presentation is created, so members that call m_Presentation are
		/// not usable on this instance.
		/// </summary>
		public Permission() : this(null)
		{
		}

		public Permission(StringDict pageParms)
		{
			//初始化页面参数集合
			this.m_OpenedPage = new Dictionary<int, IPageApp>();
			this.m_lstSearchedNodes = new List<TreeNode>();
			// Layout stays suspended while designer controls are built and events are wired, and
			// resumes once before the dev-config menu is created.
			this.SuspendLayout();
			//此调用是设计器所必需的。
			InitializeComponent();
			//页面传参
			this.m_pageParms = pageParms;
			if (this.m_pageParms != null) {
				m_Presentation = OnGetPresentation();
				//注册呈现层（presentation）事件
				m_Presentation.UIOpenOperationPage += new UIOpenOperationPageEventHandler(Presentation_UIOpenOperationPage);
				m_Presentation.UISetOperationDataSource += new UISetOperationDataSourceEventHandler(Presentation_UISetOperationDataSource);
				m_Presentation.UISetPageTitle += new UISetPageTitleEventHandler(Presentation_SetPageTitle);
				m_Presentation.UIClose += new EventHandler(Presentation_Close);
				m_Presentation.UIReady += new UIReadyEventHandler(Presentation_PageReady);
				m_Presentation.UIOpenButton += new UIOpenButtonEventHandler(Presentation_UIOpenButton);
				m_Presentation.UIOpenResult += new UIOpenResultEventHandler(Presentation_UIOpenResult);

				// Each parameter is read only when present and non-null; SelectedObjectID must
				// convert to an integer or the constructor throws.
				if (this.m_pageParms.ContainsKey("SelectedObject") && this.m_pageParms["SelectedObject"] != null) {
					this.m_strSelectedObject = this.m_pageParms["SelectedObject"].ToString().TrimEnd();
				}
				if (this.m_pageParms.ContainsKey("SelectedObjectName") && this.m_pageParms["SelectedObjectName"] != null) {
					this.m_strName = this.m_pageParms["SelectedObjectName"].ToString().TrimEnd();
				}
				if (this.m_pageParms.ContainsKey("SelectedObjectID") && this.m_pageParms["SelectedObjectID"] != null) {
					this.m_intSelectedObjectID = Convert.ToInt32(this.m_pageParms["SelectedObjectID"]);
				}
			}
			this.pnlOperation.SizeChanged += new EventHandler(pnlOperation_SizeChanged);
			// These are static events, so the handlers are removed again in Dispose to let the
			// page be collected.
			OperationEvent.OperationStart += new EventHandler(OperationEvent_OperationStart);
			OperationEvent.OperationEnd += new EventHandler(OperationEvent_OperationEnd);
			this.ResumeLayout(false);
			m_Presentation.CreateDevConfigMenu(new Control[] { this });
			this.Load += new EventHandler(Permission_Load);
			// Any change to the criteria resets the search cache and visited list; the name box
			// has two handlers, and the shared one also rewinds the scan index.
			this.txtOperationContent.TextChanged += new EventHandler(txtOperation_TextChanged);
			this.txtOperationName.TextChanged += new EventHandler(txtOperation_TextChanged);
			this.cbmType.SelectedIndexChanged += new EventHandler(cbmType_SelectedIndexChanged);
			this.btnSearch.Click += new EventHandler(btnSearch_Click);
			this.txtOperationName.TextChanged += new EventHandler(txtOperationName_TextChanged);
		}

		#endregion

		#region 属性

		protected Permission_Query Presentation
		{
			get { return m_Presentation; }
		}

		protected virtual Type PresentationQueryType
		{
			get { return typeof(Permission_Query); }
		}

		protected virtual Permission_Query OnGetPresentation()
		{
			// A subclass can swap in its own presentation type by overriding
			// PresentationQueryType; that type needs a constructor taking the page parameters and
			// the control collection, and the as-cast yields null for any type that is not a
			// Permission_Query.
			return Activator.CreateInstance(PresentationQueryType, new object[] { m_pageParms, this.Controls }) as Permission_Query;
		}

		protected virtual Type AdapterResultType
		{
			get { return typeof(Permission_Result); }
		}

		protected virtual Permission_Result OnGetAdapterResult()
		{
			// Same pattern as OnGetPresentation: the result type is created with the operation
			// tree view as its only constructor argument.
			return Activator.CreateInstance(AdapterResultType, new object[] { tvOperationGroup }) as Permission_Result;
		}

		internal Operation_Result OperationResult
		{
			get { return m_OperationResult; }
		}

		#endregion

		#region 自定义事件

		/// <summary>
		/// Clears the cache and visited nodes but not m_intSearchIndex; txtOperation_TextChanged,
		/// also attached to this box, resets that index.
		/// </summary>
		private void txtOperationName_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				m_SelNode = null;
				m_dt = null;
				m_lstSearchedNodes.Clear();
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}

		private void txtOperation_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				m_intSearchIndex = 0;
				m_SelNode = null;
				m_dt = null;
				m_lstSearchedNodes.Clear();
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}

		private void cbmType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				m_intSearchIndex = 0;
				m_SelNode = null;
				m_dt = null;
				m_lstSearchedNodes.Clear();
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}

		/// <summary>
		/// Runs one step of a "find next" search: every click moves the tree selection to the next
		/// group node that holds a matching operation and highlights the matching rows, until all
		/// hits have been visited.
		/// </summary>
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			string strName = null;
			string strContent = null;
			Operation_Query objOperation_Query = null;
			TreeNode tn = null;
			try
			{
				string strType = "";
				if (cbmType.SelectedItem != null) {
					strType = cbmType.SelectedItem.ToString();
				}
				strName = txtOperationName.Text.TrimEnd();
				strContent = txtOperationContent.Text.TrimEnd();
				// At least one criterion is required; an empty type, name and content would match
				// every row.
				if (strType == "" && strName == "" && strContent == "") {
					WinFunction.ShowNormalMessage("请输入查询条件！");
					return;
				}

				tvOperationGroup.HideSelection = false;
				// Searching only works once an operation page for the current group has been
				// opened.
				if (!m_OpenedPage.ContainsKey(m_intSelectOperationGroupCode)) {
					return;
				}
				objOperation_Query = (Operation_Query)((UIQuery)m_OpenedPage[m_intSelectOperationGroupCode]).QueryPresentation;
				if (m_OperationResult == null) {
					m_OperationResult = objOperation_Query.AdapterResult as Operation_Result;
				}

				PermissionTreeSearch();
				tn = GetNextTreeNode();
				// No new node means every hit was visited; the state is reset so the next click
				// restarts from the first hit.
				if (tn == null) {
					WinFunction.ShowNormalMessage("系统已完成搜索！");
					m_lstSearchedNodes.Clear();
					m_blnSearchFromStart = true;
					m_dt = null;
					return;
				}

				TreeNode selNode = tvOperationGroup.SelectedNode;
				// When the hit lies under a different parent than the current selection, the old
				// branch is collapsed so only the hit's branch stays open.
				if (selNode != null && selNode.Parent != null && tn.Parent != null && tn.Parent != selNode.Parent) {
					CollapseParentNodes(selNode);
				}
				// Expects the found node to sit at least two levels deep in the tree; an exception
				// here is passed to DealWithError.
				tn.Parent.Parent.Expand();
				tn.Parent.Expand();
				tvOperationGroup.SelectedNode = tn;
				m_blnSearchFromStart = false;
				m_OperationResult.SetRowSelected(cbmType.SelectedIndex.ToString(), txtOperationContent.Text, txtOperationName.Text);
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}

		/// <summary>
		/// Collapses every ancestor of node from the nearest up to the root, recursing until a node
		/// without a parent is reached.
		/// </summary>
		private void CollapseParentNodes(TreeNode node)
		{
			if (node == null) {
				return;
			}
			if (node.Parent == null) {
				return;
			}
			node.Parent.Collapse();
			CollapseParentNodes(node.Parent);
		}

		private string GetOperationType(string strType)
		{
			if (strType != "") {
				if (strType == "") {
					return "1";
				}
				if (strType == "") {
					return "0";
				}
				if (strType == "") {
					return "2";
				}
			}
			return "";
		}

		/// <summary>
		/// Scans the operation table from m_intSearchIndex for the first row matching the criteria
		/// whose group code does not start with "T_", and moves m_intSearchIndex past that group.
		/// </summary>
		private string PermissionTreeSearch()
		{
			string strOperationGroupCode = "";
			string strType = "";
			if (cbmType.SelectedItem != null) {
				strType = cbmType.SelectedItem.ToString();
			}
			string strOperationType = GetOperationType(strType);
			string strName = txtOperationName.Text.TrimEnd();
			string strContent = txtOperationContent.Text.TrimEnd();

			// Search is applied before reading the data source; the loop then goes over dv.Table,
			// i.e. all table rows regardless of the view's filter.
			m_OperationResult.Search(strType, strName, strContent);
			DataView dv = (DataView)m_OperationResult.ReadDataSource();
			for (int intIndex = m_intSearchIndex; intIndex < dv.Table.Rows.Count; intIndex++) {
				DataRow drOperation = dv.Table.Rows[intIndex];
				string strRowType = drOperation["OperationType"].ToString().TrimEnd();
				string strRowContent = drOperation["OperationContent"].ToString().TrimEnd();
				string strRowName = drOperation["OperationName"].ToString().TrimEnd();
				if (strOperationType != "" && strOperationType != strRowType) {
					continue;
				}
				// Contains with an empty criterion is always true, so an empty name or content box
				// matches every row.
				if (!strRowName.Contains(strName) || !strRowContent.Contains(strContent)) {
					continue;
				}
				if (drOperation["OperationGroupCode"].ToString().TrimEnd().StartsWith("T_")) {
					continue;
				}
				strOperationGroupCode = drOperation["OperationGroupCode"].ToString().TrimEnd();
				int intCount = CountOperationGroupRows(dv, strOperationGroupCode);
				// The next start is the match index plus the number of rows in the whole table
				// sharing its group code: a match at row 3 of a group with 4 rows makes the next
				// scan start at row 7.
				if (intCount != 0) {
					m_intSearchIndex = intIndex + intCount;
				} else {
					m_intSearchIndex = intIndex + 1;
				}
				return strOperationGroupCode;
			}
			return strOperationGroupCode;
		}

		/// <summary>
		/// Returns the next tree node, in lstNodeIndex order, that holds a matching operation after
		/// the current selection, wrapping to the first hit once, or null when there is none or the
		/// candidate was already visited.
		/// </summary>
		private TreeNode GetNextTreeNode()
		{
			string strType = "";
			if (cbmType.SelectedItem != null) {
				strType = cbmType.SelectedItem.ToString();
			}
			string strOperationType = GetOperationType(strType);
			string strName = txtOperationName.Text.TrimEnd();
			string strContent = txtOperationContent.Text.TrimEnd();

			m_OperationResult.Search(strType, strName, strContent);
			DataView dv = (DataView)m_OperationResult.ReadDataSource();
			// Adds a TreeNodeIndex column to the source table itself, so the column remains there
			// for later calls.
			if (!dv.Table.Columns.Contains("TreeNodeIndex")) {
				dv.Table.Columns.Add("TreeNodeIndex", typeof(int));
			}

			DataRow[] drOperations;
			if (strOperationType != "") {
				// The LIKE values are escaped so that user text containing quotes or wildcard
				// characters cannot break the filter expression; OperationType is inserted
				// unquoted.
				drOperations = dv.Table.Select("OperationName like '%" + EscapeLikeValue(strName) + "%' and OperationType=" + strOperationType + " and OperationContent like '%" + EscapeLikeValue(strContent) + "%'");
			} else {
				drOperations = dv.Table.Select("OperationName like '%" + EscapeLikeValue(strName) + "%' and  OperationContent like '%" + EscapeLikeValue(strContent) + "%'");
			}

			if (prst == null) {
				prst = Presentation.AdapterResult as Permission_Result;
			}
			TreeNode node = null;
			List<TreeNode> lstNodeIndex = prst.lstNodeIndex;

			// The cache is built once per set of criteria: matching rows whose group leaf node has
			// no position in lstNodeIndex are left out.
			if (m_dt == null) {
				m_dt = dv.Table.Clone();
				for (int i = 0; i < drOperations.Length; i++) {
					DataRow drOperation = drOperations[i];
					string strOperationGroupCode = drOperation["OperationGroupCode"].ToString().TrimEnd();
					TreeNode groupNode = GetTreeNode(tvOperationGroup.Nodes, strOperationGroupCode);
					int intNodeIndex = lstNodeIndex.IndexOf(groupNode);
					if (intNodeIndex >= 0) {
						drOperation["TreeNodeIndex"] = intNodeIndex;
						m_dt.ImportRow(drOperation);
					}
				}
			}

			// Example: the selected node is at position 5 and hits sit at 2, 7 and 9; the first
			// click returns 7, the next returns 9, then nothing lies past 9 so the search wraps to
			// 2, and the click after that finds 7 already visited and returns null.
			int intSelectedIndex = lstNodeIndex.IndexOf(tvOperationGroup.SelectedNode);
			DataView dvNode = m_dt.DefaultView;
			if (m_blnSearchFromStart) {
				dvNode.RowFilter = "TreeNodeIndex>=0";
			} else {
				dvNode.RowFilter = "TreeNodeIndex>" + intSelectedIndex;
			}
			dvNode.Sort = "TreeNodeIndex asc";
			if (dvNode.Count > 0) {
				node = lstNodeIndex[Convert.ToInt32(dvNode[0].Row["TreeNodeIndex"])];
			} else if (m_lstSearchedNodes.Count < m_dt.Rows.Count) {
				dvNode.RowFilter = "TreeNodeIndex>=0";
				node = lstNodeIndex[Convert.ToInt32(dvNode[0].Row["TreeNodeIndex"])];
			}

			if (node == null) {
				return null;
			}
			if (m_lstSearchedNodes.Contains(node)) {
				return null;
			}
			m_lstSearchedNodes.Add(node);
			return node;
		}

		/// <summary>
		/// Escapes text for use inside a quoted DataColumn LIKE pattern: '[', ']', '%' and '*' are
		/// wrapped in brackets and a single quote is doubled, so "a%b" becomes "a[%]b" and "O'Neil"
		/// becomes "O''Neil".
		/// </summary>
		private static string EscapeLikeValue(string value)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in value) {
				switch (c) {
					case '[':
					case ']':
					case '%':
					case '*':
						sb.Append('[').Append(c).Append(']');
						break;
					case '\'':
						sb.Append("''");
						break;
					default:
						sb.Append(c);
						break;
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Counts the rows of the whole table whose trimmed group code equals the key, wherever in
		/// the table they are.
		/// </summary>
		private int CountOperationGroupRows(DataView dv, string strKeyPesmission)
		{
			int intPermissionCount = 0;
			foreach (DataRow drOperation in dv.Table.Rows) {
				string strOperationGroupCode = drOperation["OperationGroupCode"].ToString().TrimEnd();
				if (strKeyPesmission == strOperationGroupCode) {
					intPermissionCount++;
				}
			}
			return intPermissionCount;
		}

		/// <summary>
		/// Depth-first search for the leaf node whose Tag row has the given group code; only leaves
		/// are compared, so every leaf Tag must be a DataRowView with an OperationGroupCode column.
		/// </summary>
		private TreeNode GetTreeNode(TreeNodeCollection nodes, string strOperationGroupCode)
		{
			TreeNode obj = null;
			if (nodes.Count == 0) {
				return obj;
			}
			for (int index = 0; index < nodes.Count; index++) {
				if (nodes[index].Nodes.Count == 0) {
					string strObjTag = ((DataRowView)nodes[index].Tag)["OperationGroupCode"].ToString().TrimEnd();
					if (strOperationGroupCode == strObjTag) {
						obj = nodes[index];
						m_blnNodeFound = true;
						return obj;
					}
				} else if (obj == null) {
					// Child collections are only searched while nothing has been found in the
					// earlier siblings, which keeps the first match in tree order.
					obj = GetTreeNode(nodes[index].Nodes, strOperationGroupCode);
				}
			}
			return obj;
		}

		/// <summary>
		/// Recomputes the four summary check boxes from the current grid rows, grouped by the
		/// group-code suffix ".M", ".A", ".Q" or ".R".
		/// </summary>
		private void RefreshCheckBoxStatus()
		{
			// The handlers are detached first so that setting the boxes here does not run
			// CheckBox_Modify and rewrite the grid rows.
			chkStatusMenu.CheckStateChanged -= new EventHandler(CheckBox_Modify);
			chkStatusOperate.CheckStateChanged -= new EventHandler(CheckBox_Modify);
			chkStatusQuery.CheckStateChanged -= new EventHandler(CheckBox_Modify);
			chkStatusRef.CheckStateChanged -= new EventHandler(CheckBox_Modify);

			chkStatusMenu.Checked = false;
			chkStatusOperate.Checked = false;
			chkStatusQuery.Checked = false;
			chkStatusRef.Checked = false;
			chkStatusMenu.Enabled = false;
			chkStatusOperate.Enabled = false;
			chkStatusQuery.Enabled = false;
			chkStatusRef.Enabled = false;

			int intMenuCount = 0, intMenuChecked = 0;
			int intOperateCount = 0, intOperateChecked = 0;
			int intQueryCount = 0, intQueryChecked = 0;
			int intRefCount = 0, intRefChecked = 0;

			// Works on a copy of the view's rows so that sorting here does not change the grid's
			// own view.
			DataView dv = ((DataView)m_OperationResult.ReadDataSource()).ToTable().DefaultView;
			dv.Sort = "PermissionType desc";
			foreach (DataRowView drPermission in dv) {
				object objPermissionType = drPermission["PermissionType"];
				string strOperationGroupCode = drPermission["OperationGroupCode"].ToString().TrimEnd();
				// A null PermissionType counts as not granted.
				if (objPermissionType == DBNull.Value) {
					objPermissionType = 0;
				}
				bool blnPermission = Convert.ToBoolean(objPermissionType);
				if (strOperationGroupCode.EndsWith(".A")) {
					chkStatusOperate.Enabled = true;
					intOperateCount++;
					if (blnPermission) {
						intOperateChecked++;
					}
				} else if (strOperationGroupCode.EndsWith(".Q")) {
					chkStatusQuery.Enabled = true;
					intQueryCount++;
					if (blnPermission) {
						intQueryChecked++;
					}
				} else if (strOperationGroupCode.EndsWith(".R")) {
					chkStatusRef.Enabled = true;
					intRefCount++;
					if (blnPermission) {
						intRefChecked++;
					}
				} else if (strOperationGroupCode.EndsWith(".M")) {
					chkStatusMenu.Enabled = true;
					intMenuCount++;
					if (blnPermission) {
						intMenuChecked++;
					}
				}
			}

			SetCheckBoxStatus(chkStatusMenu, intMenuChecked, intMenuCount);
			SetCheckBoxStatus(chkStatusOperate, intOperateChecked, intOperateCount);
			SetCheckBoxStatus(chkStatusQuery, intQueryChecked, intQueryCount);
			SetCheckBoxStatus(chkStatusRef, intRefChecked, intRefCount);

			chkStatusMenu.CheckStateChanged += new EventHandler(CheckBox_Modify);
			chkStatusOperate.CheckStateChanged += new EventHandler(CheckBox_Modify);
			chkStatusQuery.CheckStateChanged += new EventHandler(CheckBox_Modify);
			chkStatusRef.CheckStateChanged += new EventHandler(CheckBox_Modify);
		}

		/// <summary>
		/// Sets the box from the counts: 2 of 5 granted gives Indeterminate, 5 of 5 gives Checked,
		/// and 0 of 5 leaves it unchecked but enabled; with no rows at all it stays unchecked and
		/// disabled.
		/// </summary>
		private void SetCheckBoxStatus(CheckBox chkStatus, int intCheckedCount, int intTotalCount)
		{
			if (intCheckedCount < intTotalCount) {
				chkStatus.Enabled = true;
				if (intCheckedCount > 0) {
					chkStatus.Checked = true;
					chkStatus.CheckState = CheckState.Indeterminate;
				}
			} else if (intCheckedCount == intTotalCount && intCheckedCount != 0) {
				chkStatus.Checked = true;
				chkStatus.CheckState = CheckState.Checked;
			}
			// The resulting state is stored in Tag, and CheckBox_Modify reads it as the state
			// before the next click.
			chkStatus.Tag = chkStatus.CheckState;
		}

		#endregion

		#region 呈现层事件

		private void Presentation_UIOpenOperationPage(object sender, UIOpenOperationPageEventArgs e)
		{
			// The tag has at least four ';'-separated fields: group ID, two fields that must parse
			// as integers though their values are not kept, and a list of group codes placed
			// inside an SQL-style IN clause.
			string[] arrTag = e.Tag.ToString().Split(new char[] { ';' });
			int intOperationGroupID = Convert.ToInt32(arrTag[0]);
			m_intSelectOperationGroupCode = intOperationGroupID;
			Convert.ToInt32(arrTag[1]);
			Convert.ToInt32(arrTag[2]);
			string strFilter = Convert.ToString(arrTag[3]);
			DataTable dtOperationGroup = (DataTable)e.DTOperationGroup;
			if (strFilter.Trim() != "") {
				strFilter = "OperationGroupCode in (" + strFilter + ")";
				m_strRowFilter = strFilter;
			}
			string strStatus = "0";
			IPageApp objPage = null;
			// A cached page is refreshed with the new filter and brought to the front; otherwise a
			// page is created from the URL parameters, cached, wired and shown, and is added to
			// the panel in OperationPage_PageReady.
			if (m_OpenedPage.ContainsKey(intOperationGroupID)) {
				objPage = m_OpenedPage[intOperationGroupID];
				Operation_Query objQuery = (Operation_Query)((UIQuery)objPage).QueryPresentation;
				objQuery.RefreshQuery(strFilter, dtOperationGroup);
				if (m_OperationResult == null) {
					m_OperationResult = objQuery.AdapterResult as Operation_Result;
				}
				m_OperationResult.SetDataGridRowFilter(strStatus, m_strRowFilter);
				Control ctlPage = objPage as Control;
				ctlPage.BringToFront();
				ctlPage.Visible = true;
			} else {
				objPage = (IPageApp)RequestPage.GetPageByURLParams((string[])e.PageParms);
				m_OpenedPage.Add(intOperationGroupID, objPage);
				Operation_Query objQuery = (Operation_Query)((Operation)objPage).QueryPresentation;
				objQuery.UISetPermissionButtonStatus += new UISetPermissionButtonStatusEventHandler(OperationQuery_UISetPermissionButtonStatus);
				objQuery.RefreshQuery(strFilter, dtOperationGroup);
				objPage.PageReady += new UIReadyEventHandler(OperationPage_PageReady);
				objPage.SWClosePage += new EventHandler(OperationPage_SWClosePage);
				objPage.PreShowPage();
				m_OperationResult = objQuery.AdapterResult as Operation_Result;
			}
			// Runs on every opening so the summary boxes match the group now shown.
			RefreshCheckBoxStatus();
		}

		/// <summary>
		/// The operation page reports a permission change, which marks the page as having unsaved
		/// changes.
		/// </summary>
		private void OperationQuery_UISetPermissionButtonStatus(object sender, UISetPermissionButtonStatusEventArgs e)
		{
			this.btnAuthorize.Enabled = true;
		}

		private void Presentation_UISetOperationDataSource(object sender, UISetOperationDataSourceEventArgs e)
		{
			if (m_OperationResult != null) {
				m_OperationResult.SetDataSource((DataTable)e.DataSource);
			}
		}

		/// <summary>
		/// The tree is disabled while any operation runs, so the group cannot be switched in the
		/// middle of one.
		/// </summary>
		private void OperationEvent_OperationEnd(object sender, EventArgs e)
		{
			this.tvOperationGroup.Enabled = true;
		}

		private void OperationEvent_OperationStart(object sender, EventArgs e)
		{
			this.tvOperationGroup.Enabled = false;
		}

		/// <summary>
		/// Only the first child of the panel is resized to the panel's height.
		/// </summary>
		private void pnlOperation_SizeChanged(object sender, EventArgs e)
		{
			if (this.pnlOperation.Controls.Count > 0) {
				this.pnlOperation.Controls[0].Height = this.pnlOperation.Height;
			}
		}

		/// <summary>
		/// The presentation receives a new result adapter bound to this page's tree view.
		/// </summary>
		private void Presentation_UIOpenResult(object sender, UIOpenResultEventArgs e)
		{
			e.ResultAdapter = new Permission_Result(tvOperationGroup);
		}

		private void Presentation_UIOpenButton(object sender, UIOpenButtonEventArgs e)
		{
		}

		private void Presentation_PageReady(object sender, UIReadyEventArgs e)
		{
			this.OnPageReady(e);
		}

		private void Presentation_Close(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// The save button starts disabled, since its enabled state is how the page tracks unsaved
		/// changes.
		/// </summary>
		private void Permission_Load(object sender, EventArgs e)
		{
			if (m_strSelectedObject.ToLower() == "user") {
				this.lblUser.Text = "" + m_strName;
			} else if (m_strSelectedObject.ToLower() == "usergroup") {
				this.lblUser.Text = "" + m_strName;
			}
			this.btnAuthorize.Enabled = false;
			this.gbAuthorizationExtension.Visible = false;
		}

		/// <summary>
		/// Drops the closed page from the cache; the loop returns right after Remove, because
		/// changing the dictionary while still enumerating it would throw.
		/// </summary>
		private void OperationPage_SWClosePage(object sender, EventArgs e)
		{
			IPageApp objPage = sender as IPageApp;
			foreach (KeyValuePair<int, IPageApp> item in m_OpenedPage) {
				if (item.Value == objPage) {
					m_OpenedPage.Remove(item.Key);
					return;
				}
			}
		}

		/// <summary>
		/// Opened pages are docked to fill the operation panel and shown on top of any earlier
		/// page.
		/// </summary>
		private void OperationPage_PageReady(object sender, UIReadyEventArgs e)
		{
			Control ctlPage = (Control)sender;
			ctlPage.Dock = DockStyle.Fill;
			this.pnlOperation.Controls.Add(ctlPage);
			ctlPage.BringToFront();
			ctlPage.Visible = true;
		}

		/// <summary>
		/// The title depends only on the selected object type; the passed title is not used.
		/// </summary>
		private void Presentation_SetPageTitle(object sender, string strTitle)
		{
			if (m_strSelectedObject.ToLower() == "user") {
				this.PageTitle = "";
			} else if (m_strSelectedObject.ToLower() == "usergroup") {
				this.PageTitle = "";
			}
		}

		/// <summary>
		/// The base class runs first, then the presentation opens the configured content.
		/// </summary>
		public override void PreShowPage()
		{
			base.PreShowPage();
			m_Presentation.OpenByConfig();
		}

		#endregion

		#region Window 窗体事件

		private void btnAllSelect_Click(object sender, EventArgs e)
		{
			if (!m_OpenedPage.ContainsKey(m_intSelectOperationGroupCode)) {
				return;
			}
			// Uses the page of the current group; AdapterResult is only taken when no adapter is
			// stored yet. Select-all passes 1 and clear-all passes 2 to AllRowsOperation.
			Operation_Query objPage = (Operation_Query)((UIQuery)m_OpenedPage[m_intSelectOperationGroupCode]).QueryPresentation;
			if (m_OperationResult == null) {
				m_OperationResult = objPage.AdapterResult as Operation_Result;
			}
			m_OperationResult.AllRowsOperation(1);
			this.btnAuthorize.Enabled = true;
		}

		private void btnAllClear_Click(object sender, EventArgs e)
		{
			if (!m_OpenedPage.ContainsKey(m_intSelectOperationGroupCode)) {
				return;
			}
			Operation_Query objPage = (Operation_Query)((UIQuery)m_OpenedPage[m_intSelectOperationGroupCode]).QueryPresentation;
			if (m_OperationResult == null) {
				m_OperationResult = objPage.AdapterResult as Operation_Result;
			}
			m_OperationResult.AllRowsOperation(2);
			this.btnAuthorize.Enabled = true;
		}

		/// <summary>
		/// Saves the changed permission rows returned by GetAuthorizeOperations for the current
		/// user or user group, then resets the grid state and the save button.
		/// </summary>
		private void btnAuthorize_Click(object sender, EventArgs e)
		{
			try
			{
				if (m_OpenedPage.ContainsKey(m_intSelectOperationGroupCode)) {
					Operation_Query objPage = (Operation_Query)((UIQuery)m_OpenedPage[m_intSelectOperationGroupCode]).QueryPresentation;
					if (m_OperationResult == null) {
						m_OperationResult = objPage.AdapterResult as Operation_Result;
					}
					int intUserGroupID = 0;
					int intUserID = 0;
					// Exactly one of the two IDs is filled according to the object type; a zero ID
					// is sent as DBNull.
					if (m_strSelectedObject.ToLower() == "user") {
						intUserID = m_intSelectedObjectID;
					} else if (m_strSelectedObject.ToLower() == "usergroup") {
						intUserGroupID = m_intSelectedObjectID;
					}
					DataView dv = (DataView)m_OperationResult.GetAuthorizeOperations();
					if (dv.Count > 0) {
						int intsdErr = 0;
						enDataProxyError sdErrCode = default(enDataProxyError);
						string sdErrMsg = "";
						int intRowCount = 0;
						DataView dvRet = null;
						DataSet dsRet = null;
						// The input table is built once and refilled for every row, so each
						// service call carries one permission row; SessionID and LoginName are not
						// set here.
						DataTable dtIn = new DataTable("IN");
						dtIn.Columns.Add("SessionID", typeof(long));
						dtIn.Columns.Add("LoginName", typeof(string));
						dtIn.Columns.Add("PermissionID", typeof(long));
						dtIn.Columns.Add("UserGroupID", typeof(int));
						dtIn.Columns.Add("UserID", typeof(int));
						dtIn.Columns.Add("OperationBizObjID", typeof(int));
						dtIn.Columns.Add("NCodeClassID", typeof(int));
						dtIn.Columns.Add("OperationType", typeof(int));
						dtIn.Columns.Add("OperationContent", typeof(string));
						dtIn.Columns.Add("PermissionType", typeof(int));
						dtIn.Columns.Add("OperationCode", typeof(string));

						//逐条提交授权记录
						for (int intPermissionCount = 0; intPermissionCount < dv.Count; intPermissionCount++) {
							DataRowView drOPData = dv[intPermissionCount];
							dtIn.Clear();
							if (dtIn.DataSet != null) {
								dtIn.DataSet.Tables.Clear();
							}
							dvRet = null;
							dsRet = null;
							DataRow drPermissionData = dtIn.NewRow();
							if (intUserGroupID == 0) {
								drPermissionData["UserGroupID"] = DBNull.Value;
							} else {
								drPermissionData["UserGroupID"] = intUserGroupID;
							}

							if (intUserID == 0) {
								drPermissionData["UserID"] = DBNull.Value;
							} else {
								drPermissionData["UserID"] = intUserID;
							}
							drPermissionData["PermissionID"] = drOPData["PermissionID"];
							drPermissionData["OperationBizObjID"] = drOPData["OperationBizObjID"];
							drPermissionData["NCodeClassID"] = drOPData["NCodeClassID"];
							drPermissionData["OperationType"] = drOPData["OperationType"];
							drPermissionData["OperationContent"] = drOPData["OperationContent"];
							drPermissionData["PermissionType"] = drOPData["PermissionType"];
							drPermissionData["OperationCode"] = drOPData["OperationCode"];
							dtIn.Rows.Add(drPermissionData);
							// Each row is sent in its own call and its return is checked by
							// ParseDBReturn before the next row; an exception stops the loop and
							// goes to DealWithError.
							ZalveZa.Data.WSSynCaller.Execute(1301, dtIn, "", ref dvRet, ref dsRet, ref intsdErr, ref sdErrCode, ref sdErrMsg, ref intRowCount);
							WinFunction.ParseDBReturn(intsdErr, sdErrCode, sdErrMsg);
						}

						m_OperationResult.SetDataGridState();
						this.btnAuthorize.Enabled = false;
						this.btnClose.Focus();
					}
				}
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
			finally
			{
				// Runs even after an error, so the summary boxes show what the grid holds
				// afterwards.
				RefreshCheckBoxStatus();
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			// An enabled save button means unsaved changes; answering Yes saves through the same
			// click handler before the page closes.
			if (this.btnAuthorize.Enabled) {
				if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show("你已更改了权限设置,是否保存修改?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1)) {
					btnAuthorize.PerformClick();
				}
			}
			this.Close();
		}

		/// <summary>
		/// Turns a click on a summary box into a two-step cycle based on the previous state in Tag:
		/// Indeterminate goes to Checked and Checked goes to Unchecked; from Unchecked the new
		/// state from the click is kept, and with no Tag the box is treated as previously Checked.
		/// </summary>
		private void CheckBox_Modify(object sender, System.EventArgs e)
		{
			try{
				CheckBox cbBox = (CheckBox)sender;
				// The handler detaches itself while it forces the state, otherwise setting
				// CheckState would call it again.
				cbBox.CheckStateChanged -= CheckBox_Modify;
				CheckState cbsCheckbox = CheckState.Checked;
				if (cbBox.Tag != null) {
					cbsCheckbox = (CheckState)(cbBox.Tag);
				}

				if (cbsCheckbox == CheckState.Indeterminate) {
					cbBox.Checked = true;
					cbBox.CheckState = CheckState.Checked;
				}else if (cbsCheckbox == CheckState.Checked) {
					cbBox.Checked = false;
					cbBox.CheckState = CheckState.Unchecked;
				}

				cbBox.Tag = cbBox.CheckState;
				cbBox.CheckStateChanged += CheckBox_Modify;

				DataView dv;
				if(m_OpenedPage.ContainsKey(m_intSelectOperationGroupCode)){
					Operation_Query objPage = (Operation_Query)(((UIQuery)m_OpenedPage[m_intSelectOperationGroupCode]).QueryPresentation);
					if(m_OperationResult == null){m_OperationResult = objPage.AdapterResult as Operation_Result;}
				}

				// Every grid row whose group code has the suffix that belongs to this box gets the
				// box's Checked value as its PermissionType.
				dv = (DataView)m_OperationResult.ReadDataSource();
				if(cbBox == this.chkStatusMenu){
					foreach(DataRowView drPermission in dv){
						if(drPermission["OperationGroupCode"].ToString().TrimEnd().EndsWith(".M")){
							drPermission["PermissionType"] = cbBox.Checked;
						}
					}
				}else if(cbBox == this.chkStatusOperate){
					foreach(DataRowView drPermission in dv){
						if(drPermission["OperationGroupCode"].ToString().TrimEnd().EndsWith(".A")){
							drPermission["PermissionType"] = cbBox.Checked;
						}
					}
				}else if(cbBox == this.chkStatusQuery){
					foreach(DataRowView drPermission in dv){
						if(drPermission["OperationGroupCode"].ToString().TrimEnd().EndsWith(".Q")){
							drPermission["PermissionType"] = cbBox.Checked;
						}
					}
				}else if(cbBox == this.chkStatusRef){
					foreach(DataRowView drPermission in dv)
					{
						if(drPermission["OperationGroupCode"].ToString().TrimEnd().EndsWith(".R")){
							drPermission["PermissionType"] = cbBox.Checked;
						}
					}
				}
				this.btnAuthorize.Enabled = true;
			}catch (Exception ex){
				WinFunction.DealWithError(ex);
			}
		}

		/// <summary>
		/// Removing the static OperationEvent handlers here keeps the static events from holding on
		/// to a disposed page.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing){
				if (components != null){
					components.Dispose();
				}
				OperationEvent.OperationStart -= new EventHandler(OperationEvent_OperationStart);
				OperationEvent.OperationEnd -= new EventHandler(OperationEvent_OperationEnd);
			}
			base.Dispose(disposing);
		}

		#endregion

		#region 代码段

		/// <summary>
		/// Builds the page layout: the search and user area on top, the group tree and summary
		/// boxes in the middle, the buttons at the bottom, and the designer-wired CheckBox_Modify
		/// and button click handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlTop = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbmType = new System.Windows.Forms.ComboBox();
			this.txtOperationContent = new System.Windows.Forms.TextBox();
			this.txtOperationName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblType = new System.Windows.Forms.Label();
			this.btnSearch = new System.Windows.Forms.Button();
			this.gbAuthorizationExtension = new System.Windows.Forms.GroupBox();
			this.rbCurrentUser = new System.Windows.Forms.RadioButton();
			this.rbAllUser = new System.Windows.Forms.RadioButton();
			this.rbCurrentGroupUser = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.lblUser = new System.Windows.Forms.Label();
			this.pnlMiddle = new System.Windows.Forms.Panel();
			this.pnlOperation = new System.Windows.Forms.Panel();
			this.pnlOperationGroup = new System.Windows.Forms.Panel();
			this.tvOperationGroup = new System.Windows.Forms.TreeView();
			this.panel1 = new System.Windows.Forms.Panel();
			this.chkStatusMenu = new System.Windows.Forms.CheckBox();
			this.chkStatusRef = new System.Windows.Forms.CheckBox();
			this.chkStatusQuery = new System.Windows.Forms.CheckBox();
			this.chkStatusOperate = new System.Windows.Forms.CheckBox();
			this.lblSystemObject = new System.Windows.Forms.Label();
			this.lblPermission = new System.Windows.Forms.Label();
			this.pnlButtom = new System.Windows.Forms.Panel();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnAuthorize = new System.Windows.Forms.Button();
			this.btnAllClear = new System.Windows.Forms.Button();
			this.btnAllSelect = new System.Windows.Forms.Button();
			this.pnlTop.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.gbAuthorizationExtension.SuspendLayout();
			this.pnlMiddle.SuspendLayout();
			this.pnlOperationGroup.SuspendLayout();
			this.panel1.SuspendLayout();
			this.pnlButtom.SuspendLayout();
			this.SuspendLayout();
			//
			//pnlTop
			//
			this.pnlTop.Controls.Add(this.label4);
			this.pnlTop.Controls.Add(this.groupBox1);
			this.pnlTop.Controls.Add(this.gbAuthorizationExtension);
			this.pnlTop.Controls.Add(this.lblUser);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(970, 61);
			this.pnlTop.TabIndex = 99;
			//
			//label4
			//
			this.label4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label4.Location = new System.Drawing.Point(0, 57);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(970, 2);
			this.label4.TabIndex = 2;
			//
			//groupBox1
			//
			this.groupBox1.Controls.Add(this.cbmType);
			this.groupBox1.Controls.Add(this.txtOperationContent);
			this.groupBox1.Controls.Add(this.txtOperationName);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.lblType);
			this.groupBox1.Controls.Add(this.btnSearch);
			this.groupBox1.Location = new System.Drawing.Point(247, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(720, 52);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			//
			//cbmType
			//
			this.cbmType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbmType.FormattingEnabled = true;
			this.cbmType.Items.AddRange(new object[] {
			"",
			"查询",
			"操作",
			"菜单"});
			this.cbmType.Location = new System.Drawing.Point(80, 19);
			this.cbmType.Name = "cbmType";
			this.cbmType.Size = new System.Drawing.Size(99, 20);
			this.cbmType.TabIndex = 3;
			//
			//txtOperationContent
			//
			this.txtOperationContent.AcceptsReturn = true;
			this.txtOperationContent.Location = new System.Drawing.Point(266, 19);
			this.txtOperationContent.Name = "txtOperationContent";
			this.txtOperationContent.Size = new System.Drawing.Size(100, 21);
			this.txtOperationContent.TabIndex = 2;
			//
			//txtOperationName
			//
			this.txtOperationName.Location = new System.Drawing.Point(448, 20);
			this.txtOperationName.Name = "txtOperationName";
			this.txtOperationName.Size = new System.Drawing.Size(100, 21);
			this.txtOperationName.TabIndex = 2;
			//
			//label2
			//
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(377, 23);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "";
			//
			//label3
			//
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(190, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(65, 12);
			this.label3.TabIndex = 0;
			this.label3.Text = "";
			//
			//lblType
			//
			this.lblType.AutoSize = true;
			this.lblType.Location = new System.Drawing.Point(4, 24);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(65, 12);
			this.lblType.TabIndex = 0;
			this.lblType.Text = "";
			//
			//btnSearch
			//
			this.btnSearch.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnSearch.Location = new System.Drawing.Point(595, 19);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(101, 23);
			this.btnSearch.TabIndex = 1;
			this.btnSearch.Text = "查询";
			this.btnSearch.UseVisualStyleBackColor = true;
			//
			//gbAuthorizationExtension
			//
			this.gbAuthorizationExtension.Controls.Add(this.rbCurrentUser);
			this.gbAuthorizationExtension.Controls.Add(this.rbAllUser);
			this.gbAuthorizationExtension.Controls.Add(this.rbCurrentGroupUser);
			this.gbAuthorizationExtension.Controls.Add(this.label1);
			this.gbAuthorizationExtension.Location = new System.Drawing.Point(450, 9);
			this.gbAuthorizationExtension.Name = "gbAuthorizationExtension";
			this.gbAuthorizationExtension.Size = new System.Drawing.Size(280, 35);
			this.gbAuthorizationExtension.TabIndex = 1;
			this.gbAuthorizationExtension.TabStop = false;
			//
			//rbCurrentUser
			//
			this.rbCurrentUser.AutoSize = true;
			this.rbCurrentUser.Location = new System.Drawing.Point(386, 12);
			this.rbCurrentUser.Name = "rbCurrentUser";
			this.rbCurrentUser.Size = new System.Drawing.Size(71, 16);
			this.rbCurrentUser.TabIndex = 1;
			this.rbCurrentUser.TabStop = true;
			this.rbCurrentUser.Text = "当前";
			this.rbCurrentUser.UseVisualStyleBackColor = true;
			//
			//rbAllUser
			//
			this.rbAllUser.AutoSize = true;
			this.rbAllUser.Checked = true;
			this.rbAllUser.Location = new System.Drawing.Point(174, 12);
			this.rbAllUser.Name = "rbAllUser";
			this.rbAllUser.Size = new System.Drawing.Size(71, 16);
			this.rbAllUser.TabIndex = 1;
			this.rbAllUser.TabStop = true;
			this.rbAllUser.Text = "全部用户";
			this.rbAllUser.UseVisualStyleBackColor = true;
			//
			//rbCurrentGroupUser
			//
			this.rbCurrentGroupUser.AutoSize = true;
			this.rbCurrentGroupUser.Location = new System.Drawing.Point(280, 12);
			this.rbCurrentGroupUser.Name = "rbCurrentGroupUser";
			this.rbCurrentGroupUser.Size = new System.Drawing.Size(71, 16);
			this.rbCurrentGroupUser.TabIndex = 1;
			this.rbCurrentGroupUser.TabStop = true;
			this.rbCurrentGroupUser.Text = "同组内用户";
			this.rbCurrentGroupUser.UseVisualStyleBackColor = true;
			//
			//label1
			//
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(113, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "";
			//
			//lblUser
			//
			this.lblUser.AutoSize = true;
			this.lblUser.ForeColor = System.Drawing.Color.Blue;
			this.lblUser.Location = new System.Drawing.Point(9, 23);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(47, 12);
			this.lblUser.TabIndex = 0;
			this.lblUser.Text = "";
			//
			//pnlMiddle
			//
			this.pnlMiddle.Controls.Add(this.pnlOperation);
			this.pnlMiddle.Controls.Add(this.pnlOperationGroup);
			this.pnlMiddle.Controls.Add(this.panel1);
			this.pnlMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMiddle.Location = new System.Drawing.Point(0, 61);
			this.pnlMiddle.Name = "pnlMiddle";
			this.pnlMiddle.Size = new System.Drawing.Size(970, 398);
			this.pnlMiddle.TabIndex = 0;
			//
			//pnlOperation
			//
			this.pnlOperation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlOperation.Location = new System.Drawing.Point(247, 25);
			this.pnlOperation.Name = "pnlOperation";
			this.pnlOperation.Size = new System.Drawing.Size(723, 373);
			this.pnlOperation.TabIndex = 3;
			//
			//pnlOperationGroup
			//
			this.pnlOperationGroup.Controls.Add(this.tvOperationGroup);
			this.pnlOperationGroup.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlOperationGroup.Location = new System.Drawing.Point(0, 25);
			this.pnlOperationGroup.Name = "pnlOperationGroup";
			this.pnlOperationGroup.Size = new System.Drawing.Size(247, 373);
			this.pnlOperationGroup.TabIndex = 0;
			//
			//tvOperationGroup
			//
			this.tvOperationGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvOperationGroup.HideSelection = false;
			this.tvOperationGroup.Location = new System.Drawing.Point(0, 0);
			this.tvOperationGroup.Name = "tvOperationGroup";
			this.tvOperationGroup.Size = new System.Drawing.Size(247, 373);
			this.tvOperationGroup.TabIndex = 0;
			//
			//panel1
			//
			this.panel1.Controls.Add(this.chkStatusMenu);
			this.panel1.Controls.Add(this.chkStatusRef);
			this.panel1.Controls.Add(this.chkStatusQuery);
			this.panel1.Controls.Add(this.chkStatusOperate);
			this.panel1.Controls.Add(this.lblSystemObject);
			this.panel1.Controls.Add(this.lblPermission);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(970, 25);
			this.panel1.TabIndex = 2;
			//
			//chkStatusMenu
			//
			this.chkStatusMenu.AutoSize = true;
			this.chkStatusMenu.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkStatusMenu.Location = new System.Drawing.Point(327, 3);
			this.chkStatusMenu.Name = "chkStatusMenu";
			this.chkStatusMenu.Size = new System.Drawing.Size(96, 16);
			this.chkStatusMenu.TabIndex = 4;
			this.chkStatusMenu.Text = "菜单权限(&M)";
			this.chkStatusMenu.ThreeState = true;
			this.chkStatusMenu.UseVisualStyleBackColor = true;
			this.chkStatusMenu.CheckStateChanged += new System.EventHandler(this.CheckBox_Modify);
			//
			//chkStatusRef
			//
			this.chkStatusRef.AutoSize = true;
			this.chkStatusRef.Location = new System.Drawing.Point(664, 3);
			this.chkStatusRef.Name = "chkStatusRef";
			this.chkStatusRef.Size = new System.Drawing.Size(96, 16);
			this.chkStatusRef.TabIndex = 3;
			this.chkStatusRef.Text = "参照权限(&L)";
			this.chkStatusRef.UseVisualStyleBackColor = true;
			this.chkStatusRef.CheckStateChanged += new System.EventHandler(this.CheckBox_Modify);
			//
			//chkStatusQuery
			//
			this.chkStatusQuery.AutoSize = true;
			this.chkStatusQuery.Location = new System.Drawing.Point(550, 3);
			this.chkStatusQuery.Name = "chkStatusQuery";
			this.chkStatusQuery.Size = new System.Drawing.Size(96, 16);
			this.chkStatusQuery.TabIndex = 2;
			this.chkStatusQuery.Text = "查询权限(&Q)";
			this.chkStatusQuery.UseVisualStyleBackColor = true;
			this.chkStatusQuery.CheckStateChanged += new System.EventHandler(this.CheckBox_Modify);
			//
			//chkStatusOperate
			//
			this.chkStatusOperate.AutoSize = true;
			this.chkStatusOperate.Location = new System.Drawing.Point(439, 3);
			this.chkStatusOperate.Name = "chkStatusOperate";
			this.chkStatusOperate.Size = new System.Drawing.Size(96, 16);
			this.chkStatusOperate.TabIndex = 1;
			this.chkStatusOperate.Text = "操作权限(&O)";
			this.chkStatusOperate.UseVisualStyleBackColor = true;
			this.chkStatusOperate.CheckStateChanged += new System.EventHandler(this.CheckBox_Modify);
			//
			//lblSystemObject
			//
			this.lblSystemObject.AutoSize = true;
			this.lblSystemObject.Location = new System.Drawing.Point(9, 6);
			this.lblSystemObject.Name = "lblSystemObject";
			this.lblSystemObject.Size = new System.Drawing.Size(65, 12);
			this.lblSystemObject.TabIndex = 0;
			this.lblSystemObject.Text = "";
			//
			//lblPermission
			//
			this.lblPermission.AutoSize = true;
			this.lblPermission.Location = new System.Drawing.Point(245, 6);
			this.lblPermission.Name = "lblPermission";
			this.lblPermission.Size = new System.Drawing.Size(47, 12);
			this.lblPermission.TabIndex = 0;
			this.lblPermission.Text = "";
			//
			//pnlButtom
			//
			this.pnlButtom.Controls.Add(this.btnClose);
			this.pnlButtom.Controls.Add(this.btnAuthorize);
			this.pnlButtom.Controls.Add(this.btnAllClear);
			this.pnlButtom.Controls.Add(this.btnAllSelect);
			this.pnlButtom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtom.Location = new System.Drawing.Point(0, 459);
			this.pnlButtom.Name = "pnlButtom";
			this.pnlButtom.Size = new System.Drawing.Size(970, 43);
			this.pnlButtom.TabIndex = 1;
			//
			//btnClose
			//
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnClose.Location = new System.Drawing.Point(866, 10);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "关闭";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			//
			//btnAuthorize
			//
			this.btnAuthorize.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnAuthorize.Location = new System.Drawing.Point(757, 10);
			this.btnAuthorize.Name = "btnAuthorize";
			this.btnAuthorize.Size = new System.Drawing.Size(75, 23);
			this.btnAuthorize.TabIndex = 3;
			this.btnAuthorize.Text = "保存";
			this.btnAuthorize.UseVisualStyleBackColor = true;
			this.btnAuthorize.Click += new System.EventHandler(this.btnAuthorize_Click);
			//
			//btnAllClear
			//
			this.btnAllClear.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnAllClear.Location = new System.Drawing.Point(648, 10);
			this.btnAllClear.Name = "btnAllClear";
			this.btnAllClear.Size = new System.Drawing.Size(75, 23);
			this.btnAllClear.TabIndex = 2;
			this.btnAllClear.Text = "";
			this.btnAllClear.UseVisualStyleBackColor = true;
			this.btnAllClear.Click += new System.EventHandler(this.btnAllClear_Click);
			//
			//btnAllSelect
			//
			this.btnAllSelect.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnAllSelect.Location = new System.Drawing.Point(539, 10);
			this.btnAllSelect.Name = "btnAllSelect";
			this.btnAllSelect.Size = new System.Drawing.Size(75, 23);
			this.btnAllSelect.TabIndex = 1;
			this.btnAllSelect.Text = "";
			this.btnAllSelect.UseVisualStyleBackColor = true;
			this.btnAllSelect.Click += new System.EventHandler(this.btnAllSelect_Click);
			//
			//Permission
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 12.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlMiddle);
			this.Controls.Add(this.pnlButtom);
			this.Controls.Add(this.pnlTop);
			this.Name = "Permission";
			this.Size = new System.Drawing.Size(970, 502);
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.gbAuthorizationExtension.ResumeLayout(false);
			this.gbAuthorizationExtension.PerformLayout();
			this.pnlMiddle.ResumeLayout(false);
			this.pnlOperationGroup.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.pnlButtom.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
