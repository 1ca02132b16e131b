/*
 * Builds and reads a two-level checkbox tree that filters the query results by structure
 * description. After the first data bind, OnGridSetDataSource fills the tree in one of two ways.
 * For the mobile client it uses three fixed categories. Otherwise it takes structure ids from the
 * result table and looks them up through a page query. Checking a node cascades between the root
 * and its children and then reruns the query through the presentation, and the GetCheckedNodes
 * methods turn the checked children into a comma-separated id list.
 */
namespace ZalveZa.SM.Adapter
{
	public partial class SMInvoiceMeterialList_Result : ZalveZa.Adapter.ItemAttribQueryPage_PermResult
	{
		private System.Windows.Forms.TreeView treeview;

		public SMInvoiceMeterialList_Result(System.Windows.Forms.TreeView tree, global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
			: base(dataGrid)
		{
			treeview = tree;
			treeview.AfterCheck += new System.Windows.Forms.TreeViewEventHandler( treeview_AfterCheck ) ;
		}
		#region Treeview 操作

		private void treeview_AfterCheck( object sender , System.Windows.Forms.TreeViewEventArgs e )
		{
			try
			{
				// Detaches itself while it changes Checked on other nodes, because each such
				// change would raise AfterCheck again and recurse. It is reattached before the
				// query runs.
				treeview.AfterCheck -= new System.Windows.Forms.TreeViewEventHandler( treeview_AfterCheck ) ;

				bool bCheck = e.Node.Checked ;
				// A root toggle copies its state to every child, and unchecking a child clears the
				// root. So the root only stays checked while all children were selected through
				// it.
				if ( e.Node.Level == 0 )
				{
					foreach (System.Windows.Forms.TreeNode tn in e.Node.Nodes )
					{
						tn.Checked = bCheck ;
					}
				}
				else if ( e.Node.Level == 1 && ( ! e.Node.Checked ) )
				{
					treeview.Nodes[0].Checked = false ;
				}

				treeview.AfterCheck += new System.Windows.Forms.TreeViewEventHandler( treeview_AfterCheck ) ;

				( this.Presentation as ZalveZa.Presentation.PresentationQuery ).PerformQuery() ;
			}
			catch ( System.Exception exc )
			{
				ZalveZa.Helper.WinFunction.DealWithError( exc ) ;
			}
		}

		/// <summary>
		/// 准备相关数据。
		/// </summary>
		public void BuildTree4MT( System.Data.DataTable dtResult )
		{
			treeview.Nodes.Clear() ;
			string strTmp = "" ;
			System.Collections.Generic.List<string> drv = new System.Collections.Generic.List<string>( 0 ) ;
			string strStructIDCodeIDs = "" ;
			System.Data.DataView dv ;
			for ( int i = 0 , iCount = dtResult.Rows.Count ; i < iCount  ; i ++ )
			{
				// Rows with the ids "12", "12", "5,7" and "x" give "12,5,7". The duplicate and the
				// non-numeric entry are skipped, and "5,7" is kept as one entry because each part
				// parses as a long.
				string strStructID = dtResult.Rows[i]["BOMDoorStructID"].ToString().TrimEnd( new char[0] ) ;
				if ( strStructID == "" || ! IsIDList( strStructID ) )
					continue ;
				if ( drv.Contains( strStructID ) )
					continue ;
				drv.Add( strStructID ) ;
				if ( strStructIDCodeIDs != "" )
					strStructIDCodeIDs += "," ;
				strStructIDCodeIDs += strStructID ;
			}
			// With no usable ids, "1<>1" matches no rows, so the tree ends up with only the root
			// node.
			if( strStructIDCodeIDs != "" )
				strTmp = "NCodeClassID = 1025 and NCodeItemID in ("+strStructIDCodeIDs+")" ;
			else
				strTmp = "1<>1" ;
			int iPageID = 30300 ;
			dv = GetOnePageData( iPageID , strTmp ) ;
			BuildTree( dv ) ;
			treeview.ExpandAll() ;
		}

		private static bool IsIDList( string strIDs )
		{
			foreach ( string strID in strIDs.Split( ',' ) )
			{
				long lID ;
				if ( ! long.TryParse( strID.Trim() , out lID ) )
					return false ;
			}
			return true ;
		}

		private static System.Data.DataView GetOnePageData( int iPageID , string strWhere )
		{
			int iReturn = 0 ;
			CYSAREX.Data.Contants.enDataProxyError enError = default( CYSAREX.Data.Contants.enDataProxyError ) ;
			string strError = "" ;
			System.Data.DataView dvPage = ZalveZa.Data.WSSynCaller.GetOnePage( false , iPageID , strWhere , ref iReturn , ref enError , ref strError ) ;
			ZalveZa.Helper.WinFunction.ParseDBReturn( iReturn , enError , strError ) ;
			// Returns a fresh view over the page's table, so any filter or sort on the view
			// returned by the call is not carried over.
			return new System.Data.DataView( dvPage.Table ) ;
		}

		private void BuildTree( System.Data.DataView dv )
		{
			System.Windows.Forms.TreeNode parentNode ;
			int i = 0 ;
			System.Data.DataRow dr ;
			System.Windows.Forms.TreeNode childTN ;
			parentNode = new System.Windows.Forms.TreeNode( "所有结构描述" ) ;
			parentNode.SelectedImageIndex = parentNode.ImageIndex = 0 ;
			parentNode.Checked = true ;

			for ( i = 0 ; i < dv.Count ; i ++ )
			{
				dr = dv[i].Row ;
				childTN = new System.Windows.Forms.TreeNode( dr["NCodeName"].ToString().TrimEnd( new char[0] ) );
				childTN.Tag = dr ;
				// Children start with the root's state, which is checked, so a new tree selects
				// everything.
				childTN.Checked = parentNode.Checked ;
				childTN.SelectedImageIndex = childTN.ImageIndex = 1 ;
				parentNode.Nodes.Add( childTN ) ;
			}
			treeview.Nodes.Add( parentNode ) ;
		}

		/// <summary>
		/// Mobile 客户端的结构描述树视图构建方法。
		/// </summary>
		public void BuildTree4SOLRELIA()
		{
			System.Windows.Forms.TreeNode parentNode ;
			System.Windows.Forms.TreeNode childNode ;
			treeview.Nodes.Clear() ;
			parentNode = new System.Windows.Forms.TreeNode("所有结构描述");
			parentNode.SelectedImageIndex = parentNode.ImageIndex = 0 ;
			parentNode.Checked = true ;
			childNode = new System.Windows.Forms.TreeNode( "型材" ) ;
			// Tags are fixed id strings rather than DataRows, which is why the mobile tree is read
			// by GetCheckedNodesSQLForSOLRELIA.
			childNode.Tag = "1" ;
			childNode.Checked = parentNode.Checked ;
			childNode.SelectedImageIndex = childNode.ImageIndex = 1 ;
			parentNode.Nodes.Add( childNode ) ;
			childNode = new System.Windows.Forms.TreeNode( "玻璃" ) ;
			childNode.Tag = "2" ;
			childNode.Checked = parentNode.Checked ;
			childNode.SelectedImageIndex = childNode.ImageIndex = 1 ;
			parentNode.Nodes.Add( childNode ) ;
			childNode = new System.Windows.Forms.TreeNode( "配件" ) ;
			childNode.Tag = "3" ;
			childNode.Checked = parentNode.Checked ;
			childNode.SelectedImageIndex = childNode.ImageIndex = 1 ;
			parentNode.Nodes.Add( childNode ) ;

			treeview.Nodes.Add( parentNode ) ;	
			treeview.ExpandAll() ;
		}

		public void RefurbishTreeView()
		{
			treeview.Refresh() ;
		}


		/// <summary>
		/// Reads only children whose Tag is a DataRow, which is the shape BuildTree produces.
		/// </summary>
		internal void GetCheckedNodesSQLForMT( out string sqlWhereCondition )
		{
			sqlWhereCondition = "" ;
			System.Windows.Forms.TreeNode rootNode = treeview.Nodes[0] ;
			if ( rootNode.Checked )
			{
				// A checked root returns this literal marker instead of an id list, so callers
				// must test for it before using the value as ids.
				sqlWhereCondition = "全选" ;
				return ;
			}

			System.Windows.Forms.TreeNodeCollection nodes = rootNode.Nodes ;
			foreach ( System.Windows.Forms.TreeNode tn in nodes )
			{
				if ( ! tn.Checked ) 
					continue ;
				System.Data.DataRow dr
					= tn.Tag as System.Data.DataRow ;
				if ( dr == null )
					continue ;
				sqlWhereCondition += dr["NCodeItemID"].ToString().ToString()+"," ;
			}
			if ( sqlWhereCondition != "" )
			{
				// Drops the trailing comma. For example, checked rows with ids 12 and 7 build
				// "12,7," and yield "12,7". If nothing is checked the result stays "".
				sqlWhereCondition = sqlWhereCondition.Substring( 0 , sqlWhereCondition.Length - 1 ) ;
			}
		}

		internal void GetCheckedNodesSQLForSOLRELIA( out string sqlWhereCondition )
		{
			sqlWhereCondition = "" ;
			foreach ( System.Windows.Forms.TreeNode tn in treeview.Nodes[0].Nodes )
			{
				if ( ! tn.Checked )
					continue ;
				// Commas go only between entries. For example, checking the first and third mobile
				// nodes gives "1,3".
				if ( sqlWhereCondition != "" && tn.Tag.ToString() != "" )
					sqlWhereCondition += "," ;
				sqlWhereCondition += tn.Tag.ToString() ;
			}
		}
		#endregion Treeview 操作

		//绑定数据 首次绑定完成数据后 构建树
		protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, System.Collections.Generic.List<System.Data.DataColumn> lstAggregateAddColumns)
		{
			base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

			// The tree is built only on the first bind and bFirstTime is then set. Later pages
			// keep the existing tree and the user's checks instead of rebuilding from just that
			// page's rows.
			if (!bFirstTime)
			{
				//构建数据结构树
				if (ZalveZa.AppConfig.Settings.ClientSoftFlag == ZalveZa.AppConfig.Settings.enClientSoftFlag.Mobile)
				{
					BuildTree4SOLRELIA();
				}
				else
				{
					BuildTree4MT(dvResult.ToTable());
				}
				bFirstTime = true;
			}
		}
	}
}
