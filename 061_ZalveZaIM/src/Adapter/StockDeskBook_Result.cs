/*
 * Shows stock ledger results in a grid, with an item category tree beside it that narrows the
 * query. Double-clicking a grid row turns the row's bill class and stock bill type into a business
 * object ID, page ID and title, then opens that bill. RefreshTreeView loads category rows for an
 * item code range and builds first-level nodes with placeholder children. Expanding a first-level
 * node loads its whole subtree later through BeginInvoke, and RowList records which subtrees are
 * loaded. Selecting a node highlights it and its first-level ancestor, then queries with that
 * ancestor's index and the stored item range, unless the bTreeRefreshing flag is set, which skips
 * one query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.IM.Presentation;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.Presentation;

namespace ZalveZa.IM.Adapter
{
	/// <summary>
	/// 存货台帐表结果集类。台帐结果在本类定义。
	/// </summary>
	public partial class StockDeskBook_Result : ItemAttribQueryPage_Result
	{
	    public StockDeskBook_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
	        : base(dataGrid)
	    {
	        // The handler is attached to grdMain, the grid held by the base class, so every
	        // double-click on a body cell goes through grdMain_CellDoubleClick.
	        this.grdMain.CellDoubleClick += new DataGridViewCellEventHandler(grdMain_CellDoubleClick);
	    }

		/// <summary>
		/// 展开节点时延迟加载子节点的委托
		/// </summary>
		/// <param name="e">展开事件参数</param>
		private delegate void BeforeExpandHandler(TreeViewCancelEventArgs e);

		/// <summary>
		/// 双击表格行后触发打开业务单据
		/// </summary>
		/// <param name="sender">触发者</param>
		/// <param name="e">事件参数</param>
		private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			object objValue;
			string strID;
			string strBillNo;
			string strPageID;
			string documentType;
			int iBillClass;
			int iStockBillType;

			try
			{
				// Header cells report -1 for the row or the column, so clicks on headers open
				// nothing.
				if (e.RowIndex > -1 && e.ColumnIndex > -1)
				{
					objValue = grdMain["BDBillClassID", e.RowIndex].Value;
					// strID is the "nothing matched" marker: it stays "0" when the bill class or
					// stock bill type falls outside the cases below, and no page opens.
					strID = "0";
					if (objValue == System.DBNull.Value)
					{
						return;
					}

					iBillClass = Convert.ToInt32(objValue);
					// A DBNull bill number becomes an empty string here, while a missing column or
					// a null value throws and is handled by the catch below.
					strBillNo = grdMain["StockBillNo", e.RowIndex].Value.ToString();
					objValue = grdMain["StockBillType", e.RowIndex].Value;
					// A null stock bill type counts as 0, which matches none of the 1, 2 or 3
					// branches below.
					iStockBillType = objValue == System.DBNull.Value ? 0 : Convert.ToInt32(objValue);

					strPageID = "";
					documentType = "";

					// The outer switch picks the bill family, and the stock bill type (1, 2 or 3)
					// picks the page ID and object ID. For example, class 102 with type 2 gives
					// page "38003", ID "10150" and the glass purchase receipt title.
					switch (iBillClass)
					{
						case 103:
						case 123:
						case 104:
						case 223:
							if (iStockBillType == 1)
							{
								strPageID = "38002";
								switch (iBillClass)
								{
									case 103: strID = "10233"; documentType = "型材盘盈入库单"; break;
									case 123: strID = "10239"; documentType = "型材盘亏出库单"; break;
									case 223: strID = "11079"; documentType = "型材盈亏单"; break;
								}
							}
							else if (iStockBillType == 2)
							{
								strPageID = "38003";
								switch (iBillClass)
								{
									case 103: strID = "10235"; documentType = "玻璃盘盈入库单"; break;
									case 123: strID = "10241"; documentType = "玻璃盘亏出库单"; break;
									case 223: strID = "11081"; documentType = "玻璃盈亏单"; break;
								}
							}
							else if (iStockBillType == 3)
							{
								strPageID = "38005";
								switch (iBillClass)
								{
									case 103: strID = "10237"; documentType = "配件盘盈入库单"; break;
									case 123: strID = "10243"; documentType = "配件盘亏出库单"; break;
									case 223: strID = "11083"; documentType = "配件盈亏单"; break;
								}
							}
							break;
						case 102:
						case 109:
							if (iStockBillType == 1)
							{
								strPageID = "38002";
								if (iBillClass == 102)
								{
									strID = "10143";
									documentType = "型材采购入库单";
								}
								else
								{
									strID = "10177";
									documentType = "型材其他入库单";
								}
							}
							else if (iStockBillType == 2)
							{
								strPageID = "38003";
								if (iBillClass == 102)
								{
									strID = "10150";
									documentType = "玻璃采购入库单";
								}
								else
								{
									strID = "10179";
									documentType = "玻璃其他入库单";
								}
							}
							else if (iStockBillType == 3)
							{
								strPageID = "38005";
								if (iBillClass == 102)
								{
									strID = "10164";
									documentType = "配件及辅件采购入库单";
								}
								else
								{
									strID = "10181";
									documentType = "配件及辅件其他入库单";
								}
							}
							break;
						case 121:
						case 129:
							// Unlike the other groups, ID "10148" and page "38002" are set before
							// the type check, so they stay in effect when the type is not 1, 2 or
							// 3.
							strID = "10148";
							strPageID = "38002";
							if (iStockBillType == 1)
							{
								if (iBillClass == 121)
								{
									documentType = "型材领料单";
								}
								else
								{
									strID = "10183";
									documentType = "型材其他出库单";
								}
							}
							else if (iStockBillType == 2)
							{
								strID = "10154";
								strPageID = "38003";
								if (iBillClass == 121)
								{
									documentType = "玻璃领料单";
								}
								else
								{
									strID = "10185";
									documentType = "玻璃其他出库单";
								}
							}
							else if (iStockBillType == 3)
							{
								strID = "10166";
								strPageID = "38005";
								if (iBillClass == 121)
								{
									documentType = "配件及辅件领料单";
								}
								else
								{
									strID = "10187";
									documentType = "配件及辅件其他出库单";
								}
							}
							break;
					}

					if (!string.Equals(strID, "0"))
					{
						if (strPageID != "")
						{
							// After the page ID, the array holds parameter names, each followed by
							// its value. "_PageStatus" is given "_Approved", and the title goes in
							// as "_PageTitle".
							string[] strParams = {strPageID, "_BizObjID", strID, "_PKeyValue",
                                                 strBillNo, "_PageStatus", "_Approved",
                                                 "_PageTitle", documentType};

							RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(strParams));
						}
						else
						{
							string[] strParams = {"4039", "_BizObjID", strID, "_PKeyValue",
                                                 strBillNo, "_PageStatus", "_Approved"};

							RequestPage.ShowMainPage(RequestPage.GetPageByURLParams(strParams));
						}
					}
				}
			}
			catch (Exception expt)
			{
				WinFunction.DealWithError(expt);
			}

		}

		/// <summary>
		/// 查询单据信息
		/// </summary>
		/// <param name="iBillType">单据类型</param>
		/// <param name="strBillNo">单据编号</param>
		/// <returns>返回当年的表格内容 DataView 对象</returns>
		private DataView GetBillByTypeAndNo(int iBillType, string strBillNo)
		{
			int iDataSetRowCount = 0;
			enDataProxyError enumError = enDataProxyError.None;
			string strError = "";

			// The bill number goes into the filter unquoted.
			DataView dvReturn = WSSynCaller.GetOnePage(false, iBillType, "StockBillNo=" + strBillNo, ref iDataSetRowCount, ref enumError, ref strError);
			WinFunction.ParseDBReturn(iDataSetRowCount, enumError, strError);
			// The view is returned only when the row count output is zero and no error kind or
			// error text came back; in every other case the result is null.
			if (iDataSetRowCount != 0 || enumError != enDataProxyError.None || strError != "")
			{
				return null;
			}
			return dvReturn;
		}

		/// <summary>
		/// 初始化结果集事件。
		/// </summary>
		/// <param name="args">结果集初始化参数</param>
		public override void Init(IAdapterResultInitArgs args)
		{
			base.Init(args);
		}

		/// <summary>
		/// 往表格中设置数据事件。
		/// </summary>
		/// <param name="dvResult">要显示的内容</param>
		/// <param name="iToPageIndex">当前指定的页码都是表格,此参数意义不大</param>
		/// <param name="iPageTotalCount">共页数意义不大</param>
		protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
		{
			// The criteria object is cast once and cached in dbcri on the first data load.
			if (null == dbcri)
			{
				dbcri = Presentation.AdapterCriteria as StockDeskBook_Criteria;
			}

			base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

			string specification = "";
			// All rows of the view's underlying table are scanned, not just the rows the view
			// exposes, and the first non-empty ItemModel wins. If none is found, the label is
			// cleared.
			foreach (DataRow dataRow in dvResult.Table.Rows)
			{
				if (dataRow["ItemModel"].ToString() != "")
				{
					specification = dataRow["ItemModel"].ToString();
					break;
				}
			}
            lblItemModel.Text = specification.TrimEnd();
			
		}

		#region 分类树列表

		/// <summary>
		/// 节点选中后，设置当前节点的颜色并按节点查询
		/// </summary>
		/// <param name="sender">触发者</param>
		/// <param name="e">事件参数</param>
		private void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			try
			{
				// The previous first-level node and the previous selected node are reset to the
				// tree's own colours first, so only one pair stays highlighted.
				if (currentTopNode != null)
				{
					currentTopNode.ForeColor = treeView.ForeColor;
				}

				currentTopNode = GetTopLevelNode(e.Node);
				currentTopNode.ForeColor = currentTopNodeColor;

				if (currentNodeTree != null)
				{
					currentNodeTree.BackColor = treeView.BackColor;
				}

				currentNodeTree = e.Node;
				currentNodeTree.BackColor = currentNodeColor;

				QueryByTreeNode(e.Node);
			}
			catch (Exception d)
			{
				WinFunction.DealWithError(d);
			}
		}

		/// <summary>
		/// 取得节点所在的第一级节点（根节点的直接子节点）
		/// </summary>
		/// <param name="tnCurrent">当前节点</param>
		/// <returns>第一级节点</returns>
		private TreeNode GetTopLevelNode(TreeNode tnCurrent)
		{
			TreeNode tn = tnCurrent;

			// The walk stops at the node whose parent is the root. For root → A → B, starting at B
			// gives A. Starting at A also gives A, and starting at the root returns the root
			// itself.
			while (tn.Parent != null)
			{
				if (tn.Parent.Parent == null)
				{
					return tn;
				}
				tn = tn.Parent;
			}
			return tn;
		}

		/// <summary>
		/// 按当前节点设置查询条件并执行查询
		/// </summary>
		/// <param name="tnCurrent">当前节点</param>
		private void QueryByTreeNode(TreeNode tnCurrent)
		{
			StockDeskBook_Query pq;
			int iIndex;
			int i;

			// The flag is set right after a refresh, so the first call afterwards only clears it
			// and skips the query.
			if (bTreeRefreshing)
			{
				bTreeRefreshing = false;
				return;
			}

			pq = Presentation as StockDeskBook_Query;
			// The root node has no Tag, so selecting it never queries.
			if (tnCurrent == null || tnCurrent.Tag == null)
			{
				return;
			}

			iIndex = -1;
			// iIndex is the node's position among the root's direct children. It stays -1 for
			// deeper nodes, which still query with -1.
			for (i = 0; i < treeView.Nodes[0].Nodes.Count; i++)
			{
				if (treeView.Nodes[0].Nodes[i] == tnCurrent)
				{
					iIndex = i;
					break;
				}
			}

			((StockDeskBook_Criteria)pq.AdapterCriteria).SetItemAction(iIndex, strSelectedItemRange);
			pq.PerformQuery();
		}

		/// <summary>
		/// 按物料编码范围刷新分类树
		/// </summary>
		/// <param name="strItemRange">物料编码范围</param>
		public void RefreshTreeView(string strItemRange) //无论是否多选
		{
			enDataProxyError enumError;
			int iRecordCount, iClassID;
			DataView dv;
			string strError;
			try
			{
				iRecordCount = 0;
				enumError = enDataProxyError.None;
				strError = "";
				iClassID = 30803;

				// strItemRange goes straight into an IN list, so the caller must pass values
				// already written in the filter's syntax. An empty range uses a fixed fTVItemID
				// filter instead.
				if (strItemRange != "")
				{
					dv = WSSynCaller.GetOnePage(false, iClassID, "NCode in( " + strItemRange + " )", ref iRecordCount, ref enumError, ref strError);
				}
				else
				{
					dv = WSSynCaller.GetOnePage(false, iClassID, "fTVItemID = -1", ref iRecordCount, ref enumError, ref strError);
				}
				WinFunction.ParseDBReturn(iRecordCount, enumError, strError);

				// The loaded view is kept because BeforeExpandInvoke later builds subtrees from
				// this same table.
				currentTreeNodeDataSet = dv;
				BuildTreeNode(dv);
				// The flag is set after building, so the selection made just below does not start
				// a query through QueryByTreeNode.
				bTreeRefreshing = true;

				if (treeView.Nodes[0].Nodes.Count > 0 && treeView.Nodes[0].Nodes[0] != null)
				{
					treeView.SelectedNode = treeView.Nodes[0].Nodes[0];
				}
			}
			catch (Exception e)
			{
				WinFunction.DealWithError(e);
			}
		}

		/// <summary>
		/// 建立树视图
		/// </summary>
		/// <param name="dv">查询结果集</param>
		private void BuildTreeNode(DataView dv)
		{
			TreeNode tvRoot;
			DataView dvAll;
			int i, iRows;
			DataRowView drv;
			string strNCode, strName;
			long lItemID;
			byte nLeaf;
			TreeNode tn;

			treeView.BeginUpdate();
			treeView.Nodes.Clear();
			dv.Sort = "NCode";
			// RowList is replaced on every rebuild, so subtrees loaded from an earlier tree are
			// loaded again on expand.
			RowList = new List<long>(50);

			tvRoot = new TreeNode("物料");
			tvRoot.ImageIndex = 0;
			tvRoot.SelectedImageIndex = 0;
			treeView.Nodes.Add(tvRoot);

			// dvAll is a separate view over the same table, so the RowFilter that BuildSonNode
			// sets does not change dv while it is being iterated.
			dvAll = new DataView(dv.Table);
			iRows = dv.Count;
			// Every row of dv becomes a first-level node, in NCode order. Its image shows whether
			// fTVNCodeIsLeaf is set: 2 for a leaf, 1 otherwise.
			for (i = 0; i < iRows; i++)
			{
				drv = (DataRowView)dv[i];
				strNCode = drv["NCode"].ToString().TrimEnd();
				strName = drv["fTVItemName"].ToString().TrimEnd();
				lItemID = Convert.ToInt64(drv["fTVItemID"]);
				nLeaf = Convert.ToByte(drv["fTVNCodeIsLeaf"]);
				tn = new TreeNode(strNCode + (strName == "" ? "" : "(" + strName + ")"));
				tn.Tag = drv.Row;
				tn.ForeColor = MC_clrClassFontColor;
				if (nLeaf != 0)
				{
					tn.ImageIndex = 2;
					tn.SelectedImageIndex = 2;
				}
				else
				{
					tn.ImageIndex = 1;
					tn.SelectedImageIndex = 1;
				}
				tvRoot.Nodes.Add(tn);
				BuildSonNode(tn.Nodes, lItemID, dvAll);
			}
			treeView.EndUpdate();

			tvRoot.Expand();
			// In prompt mode, the first first-level node is also expanded and selected. This
			// happens before RefreshTreeView sets bTreeRefreshing.
			if (IsPromptMode && tvRoot.Nodes.Count > 0)
			{
				tvRoot.Nodes[0].Expand();
				treeView.SelectedNode = tvRoot.Nodes[0];
			}
		}

		/// <summary>
		/// 有下级时先加一个临时节点，展开时再加载
		/// </summary>
        /// <param name="currentNode">当前节点</param>
        /// <param name="lParentID">父节点ID</param>
        /// <param name="dv">数据查询视图</param>
		private void BuildSonNode(TreeNodeCollection currentNode, long lParentID, DataView dv)
		{
			// The filter is left on dv after the call. Only the row count matters, and any child
			// row adds one "Temp" placeholder so the node shows an expand glyph until
			// BeforeExpandInvoke replaces it.
			dv.RowFilter = "fTVParentItemID = " + lParentID.ToString();
			if (dv.Count > 0)
			{
				currentNode.Add(new TreeNode("Temp"));
			}
		}

		/// <summary>
		/// 节点展开前，异步加载下级节点
		/// </summary>
		/// <param name="sender">触发者</param>
		/// <param name="e">事件参数</param>
		private void TreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{

			try
			{
				// Mono raises BeforeExpand for an expand before the tree's window exists (the book opened from another
				// page queries before it is shown), which nothing could invoke on: the node is expanded once the window
				// is made, as Windows expands it
				if (!treeView.IsHandleCreated)
				{
					e.Cancel = true;
					EventHandler created = null;
					created = delegate { treeView.HandleCreated -= created; e.Node.Expand(); };
					treeView.HandleCreated += created;
					return;
				}
				// Loading is posted to the tree's message queue rather than done inside the event,
				// so it runs on the UI thread after BeforeExpand returns.
				treeView.BeginInvoke(
					new BeforeExpandHandler(BeforeExpandInvoke),
					new object[] { e });

			}
			catch (Exception d)
			{
				WinFunction.DealWithError(d);
			}

		}

		/// <summary>
		/// 加载第一级节点下的全部下级节点
		/// </summary>
		/// <param name="e">展开事件参数</param>
		private void BeforeExpandInvoke(TreeViewCancelEventArgs e)
		{
			long lItemID = 0;
			long lParentID;
			long lSonID;
			int iClassID = 0;
			int i, iRows;
			TreeNode tnCurrent;
			TreeNode tn;
			DataView dvQueryResult;
			Dictionary<long, TreeNode> ht;
			string strText;
			string strName;
			byte nLeaf;
			DataRowView drv;

			tnCurrent = e.Node;
			// Only direct children of the first root node are loaded here. Deeper nodes already
			// got their children when their first-level ancestor was loaded.
			if (tnCurrent.Parent == null || tnCurrent.Parent.Index != 0 || tnCurrent.Parent.Parent != null)
			{
				return;
			}

			if (tnCurrent.Tag != null)
			{
				DataRow drTop = (DataRow)tnCurrent.Tag;
				lItemID = Convert.ToInt64(drTop["fTVItemID"]);
				iClassID = Convert.ToInt32(drTop["fTVNCodeClassID"]);
			}

			// A zero ID or an ID already in RowList leaves the node unchanged, so a subtree is
			// loaded at most once per tree build.
			if (lItemID == 0 || RowList.Contains(lItemID))
			{
				return;
			}

			dvQueryResult = new DataView(currentTreeNodeDataSet.Table);
			treeView.BeginUpdate();
			tnCurrent.Nodes.Clear();
			// All rows with the same class ID as the top node are read, sorted by parent ID and
			// then by text.
			dvQueryResult.RowFilter = "fTVNCodeClassID=" + iClassID.ToString();
			dvQueryResult.Sort = "fTVParentItemID,fTVItemText";

			ht = new Dictionary<long, TreeNode>(1000);
			// ht maps item IDs to the nodes already created, starting with the expanded node
			// itself.
			ht.Add(lItemID, tnCurrent);

			iRows = dvQueryResult.Count;
			for (i = 0; i < iRows; i++)
			{
				drv = (DataRowView)dvQueryResult[i];
				lParentID = Convert.ToInt64(drv["fTVParentItemID"]);
				// A row is added only when its parent was created earlier in this sort order;
				// other rows are skipped. For a top ID of 10 with rows (parent 10, id 11), (11,
				// 12) and (99, 13): 11 goes under the top node, 12 goes under 11, and 13 is
				// skipped.
				if (ht.ContainsKey(lParentID))
				{
					strText = drv["fTVItemText"].ToString().TrimEnd();
					strName = drv["fTVItemName"].ToString().TrimEnd();
					lSonID = Convert.ToInt64(drv["fTVItemID"]);
					nLeaf = Convert.ToByte(drv["fTVNCodeIsLeaf"]);
					tn = new TreeNode(strText + (strName == "" ? "" : "(" + strName + ")"));
					tn.Tag = drv.Row;
					if (nLeaf != 0)
					{
						tn.ImageIndex = 2;
						tn.SelectedImageIndex = 2;
					}
					else
					{
						tn.ImageIndex = 1;
						tn.SelectedImageIndex = 1;
					}
					ht[lParentID].Nodes.Add(tn);
					// A repeated fTVItemID makes Dictionary.Add throw.
					ht.Add(lSonID, tn);
				}
			}

			treeView.EndUpdate();
			// The ID is recorded only after the subtree is built, so a load that throws part way
			// through is tried again on the next expand.
			RowList.Add(lItemID);
		}

		/// <summary>
		/// 记录物料编码范围，并选中指定序号的第一级节点
		/// </summary>
		/// <param name="iIndex">第一级节点序号</param>
		/// <param name="strItemRange">物料编码范围</param>
		internal void SelectTreeNode(int iIndex, string strItemRange)
		{
			int i;

			// The range is stored even when the tree is empty, so later tree queries in
			// QueryByTreeNode use it.
			strSelectedItemRange = strItemRange;
			if (treeView.Nodes[0].Nodes.Count <= 0)
			{
				return;
			}

			// Only an index from 0 to the child count minus 1 changes the selection. A negative or
			// too-large index leaves the selection as it was.
			for (i = 0; i < treeView.Nodes[0].Nodes.Count; i++)
			{
				if (i == iIndex)
				{
					treeView.SelectedNode = treeView.Nodes[0].Nodes[i];
					return;
				}
			}
		}
		#endregion
	}
}
