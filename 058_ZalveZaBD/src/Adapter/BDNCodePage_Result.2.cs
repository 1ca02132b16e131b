/*
 * Event handlers that keep an editing grid (grdMain), a category tree (mtvList) and two side lists
 * (djMain, djDetail) in step. When a cell changes, dependent region cells are cleared and the
 * deposit-rate cell is checked. For three root-node kinds the row is also stamped with class, leaf
 * flag and parent id before defaults, page events and reminders run. Selecting a tree node writes
 * class, parent and child flags into the shared _AssociationInfo dictionary, which the
 * cell-changing and button handlers later read to open a card and reload. Handlers that edit what
 * raised them detach themselves first and reattach in finally.
 */
using System;
using System.Data;
using ZalveZa.UIBase;
using ZalveZa.UIBase.CommandBtn;
using System.Windows.Forms;
using ZalveZa.Adapter;
namespace ZalveZa.BD.Adapter
{
    /// <summary>
    /// 基础资料编码页面
    /// </summary>
    public partial class BDNCodePage_Result : Adapter.ItemAttribQueryPage_PermResult
    {

        #region NCode相关事件

        // 单元格值改变后事件
        private void grdMain_CellValueChanged( object e,  DataGridViewCellEventArgs o )
        {
            // The finally block reattaches the handler on every exit path, including the early
            // returns and any exception routed to ExceptionHander.
            try
            {
                this.grdMain.CellValueChanged -= new DataGridViewCellEventHandler( grdMain_CellValueChanged );
                // Negative indices come from header cells, and such events are ignored.
                if ( o.ColumnIndex < 0
                        || o.RowIndex < 0 ) return;

                // Every branch below keys off the name of the edited column, not its index.
                string colName = this.grdMain.Columns[ o.ColumnIndex ].Name;
                //地区联动
                if ( colName.Equals( "ProvinceID" ) )
                {
                    // A new province invalidates the chosen city and district, so both are reset
                    // to DBNull. A new city resets only the district.
                    this.grdMain.Rows[ o.RowIndex ].Cells[ "CityID" ].Value = DBNull.Value;
                    this.grdMain.Rows[ o.RowIndex ].Cells[ "DistrictID" ].Value = DBNull.Value;
                }
                else if ( colName.Equals( "CityID" ) )
                {
                    this.grdMain.Rows[ o.RowIndex ].Cells[ "DistrictID" ].Value = DBNull.Value;
                }

                //NCodeClassID=1005收订款模板 是否收订款,自定义订单金额比率(%)列提示反显关联
                if ( this.NCodeClassID == 1005 //是否收订金字段是否存在，存在则进行反显
                    && this.grdMain.Columns.Contains( "IsNeedSubscription" ) )
                {
                    // The DBNull test must come first, because casting DBNull to bool throws. This
                    // check runs after an edit to any column of the row. For example, unticking
                    // IsNeedSubscription wipes the rate and sets the prompt, and ticking it again
                    // only clears the prompt.
                    if ( this.grdMain.Rows[ o.RowIndex ].Cells[ "IsNeedSubscription" ].Value != DBNull.Value
                        && ( bool )this.grdMain.Rows[ o.RowIndex ].Cells[ "IsNeedSubscription" ].Value )
                    {
                        this.grdMain.Rows[ o.RowIndex ].Cells[ "CustomOrderAmountRatePercent" ].ErrorText = ""; //清除提示
                    }
                    else
                    {
                        this.grdMain.Rows[ o.RowIndex ].Cells[ "CustomOrderAmountRatePercent" ].Value = DBNull.Value;//自定义订单金额比率(%)清空
                        this.grdMain.Rows[ o.RowIndex ].Cells[ "CustomOrderAmountRatePercent" ].ErrorText = "请勾选[是否需要收订金]，然后进行编辑！";
                    }
                }

                //+------------------+
                //| 单元格值改变“后” |
                //+------------------+
                if ( this.mtvList.mRootNodeFlag != MRootNodeFlag.DepartmentGroup
                    && this.mtvList.mRootNodeFlag != MRootNodeFlag.MasterData
                    && this.mtvList.mRootNodeFlag != MRootNodeFlag.ProductionPlanningAndControlling ) return;
                #region 单元格值改变“后”

                // Past the root-flag guard, the remaining steps need the selected tree node and
                // its attribute DataRow. If either is missing, the handler ends quietly.
                if ( this.mtvList.mSelectedTreeNode == null ) return;
                DataRow dataRow = this.mtvList.mSelectedTreeNode.AttribValue as DataRow;
                if ( dataRow == null ) return;
                // A DBNull class id makes Convert.ToInt64 throw, and the edit then ends in
                // ExceptionHander with nothing below applied.
                long nCodeClassId = Convert.ToInt64( dataRow[ TREENODE_ATTRIB.fTVNCodeClassID.ToString() ] );
                // A missing item id becomes 0 here, and the parent check below reuses this value.
                long fTVItemID = dataRow[ TREENODE_ATTRIB.fTVItemID.ToString() ] == DBNull.Value ? 0 : Convert.ToInt64( dataRow[ TREENODE_ATTRIB.fTVItemID.ToString() ] );
                // Editing either the code or its name marks the row as a leaf of the tree node's
                // class, so a newly typed row gets these values without separate input.
                if ( colName.Equals( "NCode" ) || colName.Equals( "NCodeName" ) )
                {
                    this.grdMain.Rows[ o.RowIndex ].Cells[ "NCodeIsLeaf" ].Value = true;
                    this.grdMain.Rows[ o.RowIndex ].Cells[ "NCodeClassID" ].Value = nCodeClassId;
                }
                // Repeats the earlier root-flag guard, so the parent assignment is tied to the
                // same three root kinds.
                if ( this.mtvList.mRootNodeFlag == MRootNodeFlag.DepartmentGroup
                || this.mtvList.mRootNodeFlag == MRootNodeFlag.MasterData
                || this.mtvList.mRootNodeFlag == MRootNodeFlag.ProductionPlanningAndControlling )
                {
                    long ParentItemID = fTVItemID;
                    long fTVNCodeClassID = Convert.ToInt64( dataRow[ TREENODE_ATTRIB.fTVNCodeClassID.ToString() ] );
                    // The parent id is written only when the node's item id differs from its class
                    // id. For example, item 3412 under class 1005 writes 3412, while item 1005
                    // under class 1005 leaves ParentNCodeItemID as it was. A missing item id (0)
                    // writes 0 unless the class id is also 0.
                    if ( ParentItemID != fTVNCodeClassID )
                    {
                        this.grdMain.Rows[ o.RowIndex ].Cells[ "ParentNCodeItemID" ].Value = fTVItemID;
                    }
                }
                // Defaults, page events and reminders run only when the page's NCodeClassID is
                // positive.
                if ( this.NCodeClassID > 0 )
                {
                    // The row count is checked again after LoadDefaultValue, before this row index
                    // is used a second time.
                    this.LoadDefaultValue( o.RowIndex );
                    if ( this.grdMain.Rows.Count > o.RowIndex )
                    {
                        DataGridViewRow gridRow = ( DataGridViewRow )this.grdMain.Rows[ o.RowIndex ];
                        DataRowView dataRowView = gridRow.DataBoundItem as DataRowView;
                        // Only rows bound to a DataRowView raise the page event with their
                        // DataRow, but the reminder is shown for the grid row either way.
                        if ( dataRowView != null ) this.PageLogic.RaisePageEvent( dataRowView.Row );
                        this.ItemAttribQueryPageResultClientLogic.DisplayReminder( gridRow );
                    }
                }
                #endregion

                return;
            }
            catch ( Exception ex )
            {
                // Exceptions go to ExceptionHander instead of escaping the grid event.
                this.ExceptionHander( ex );
                return;
            }
            finally
            {
                // Restores the subscription removed at the start, whatever path the method took.
                this.grdMain.CellValueChanged += new DataGridViewCellEventHandler( grdMain_CellValueChanged );
            }
        }

        /// <summary>
        /// 单元格值改变前
        /// </summary>
        private void grdMain_CellValueChanging( object e, DataGridViewCellEventArgs o )
        {
            try
            {
                // Only real cells count. NCodeClassID must already be in _AssociationInfo, which
                // mtvList_AfterSelect fills when a tree node is chosen.
                if ( o.RowIndex > -1 && o.ColumnIndex > -1 )
                {
                    if( !this._AssociationInfo.ContainsKey( "NCodeClassID" ) ) return;
                    string nCodeClassID = this._AssociationInfo[ "NCodeClassID" ].ToString();
                    // With no _PromptMode entry the mode counts as "0", so the card opens unless
                    // another mode was set.
                    string promptMode = "0";
                    if ( this._AssociationInfo.ContainsKey( "_PromptMode" ) )
                    {
                        promptMode = this._AssociationInfo[ "_PromptMode" ];
                    }
                    // Opens the card only for class "3" in prompt mode "0", and only on a row that
                    // already has an ItemNCodeID.
                    if ( nCodeClassID.Equals( "3" )
                        && promptMode.Equals( "0" )
                        && this.grdMain.Rows[ o.RowIndex ].Cells[ "ItemNCodeID" ].Value != DBNull.Value )
                    {
                        // 收集所有行的主键序列
                        string pKeyValueSeq = "";
                        // Builds a comma-separated list of "header+item" pairs from every saved
                        // row, skipping the new row and rows without a header id. For example,
                        // rows (12, 500) and (13, 501) give "12+500,13+501".
                        foreach ( DataGridViewRow row in this.grdMain.Rows )
                        {
                            if ( row.IsNewRow || row.Cells[ "BOMDoorHeaderID" ].Value == DBNull.Value ) continue;
                            if ( pKeyValueSeq != "" )
                            {
                                pKeyValueSeq += ",";
                            }
                            pKeyValueSeq += row.Cells[ "BOMDoorHeaderID" ].Value.ToString() + "+" + row.Cells[ "ItemNCodeID" ].Value.ToString();
                        }

                        // A DBNull header id gives an empty string, which becomes "0" so the card
                        // always receives a number-like id.
                        string headerIDString = this.grdMain.Rows[ o.RowIndex ].Cells[ "BOMDoorHeaderID" ].Value.ToString().TrimEnd();

                        if ( headerIDString.Equals( "" ) )
                        {
                            headerIDString = "0";
                        }

                        // Only a frmType of 1 selects the first code and business-object pair; any
                        // other number selects the second. A non-numeric value makes
                        // Convert.ToInt32 throw.
                        int btype = Convert.ToInt32( this._AssociationInfo[ "frmType" ] );

                        string ACCode = btype == 1 ? "30042" : "30010";
                        string BizObjID = btype == 1 ? "10245" : "10016";

                        // The array leads with the code and then alternates keys and values. It
                        // opens the card in edit status with the edited row's ids and the
                        // collected key sequence, and the page reloads afterwards.
                        this.GotoCard( GetAssociationInfo( new string[] 
                                                            { 
                                                                ACCode
                                                                        , "_BizObjID"
                                                                        , BizObjID
                                                                        , "ItemNCodeID"
                                                                        , this.grdMain.Rows[ o.RowIndex ].Cells[ "ItemNCodeID" ].Value.ToString()
                                                                        , "BOMDoorHeaderID"
                                                                        , headerIDString
                                                                , ASSOCIATION_PARA._PageStatus.ToString()
                                                                        , ASSOCIATION_PARA._Edit.ToString()
                                                                        , ASSOCIATION_PARA._PKeyValueSeq.ToString()
                                                                        , pKeyValueSeq
                                                            } ) );
                        ( ( FormbtnEdit )this ).fbnReLoad_Click( null, null );

                    }
                }
            }
            catch ( Exception ex )
            {
                this.ExceptionHander( ex );
            }
        }

        /// <summary>
        /// 按主列表首行转到工艺BOM卡片
        /// </summary>
        private void btnPre_Click( object e, EventArgs o )
        {
            DataRow dataRow = null;
            string itemNCodeID = "";
            string headerIDString = "";
            try
            {
                // btnPre_Click and btnNext_Click share one flow. They differ only in reading the
                // first row of djMain or of djDetail.
                if ( this.djMain.Rows.Count <= 0 ) return;

                if ( this._AssociationInfo.ContainsKey( "NCodeClassID" ) == false ) return;

                // Only class "3" opens a card; for any other class the button does nothing.
                if ( this._AssociationInfo[ "NCodeClassID" ].ToString().Equals( "3" ) ) //产品NCode
                {
                    if ( this.djMain.Rows[ 0 ].DataBoundItem == null ) return;
                    DataRowView dataRowView = this.djMain.Rows[ 0 ].DataBoundItem as DataRowView;
                    // The bound item must be a DataRowView; any other bound type ends the click
                    // without action.
                    dataRow = dataRowView == null ? null : dataRowView.Row;
                    if ( dataRow == null ) return;

                    // DBNull.ToString() is empty, so a missing ItemNCodeID is passed as "", while
                    // a missing header id is replaced by "0" just below.
                    itemNCodeID = dataRow[ "ItemNCodeID" ].ToString().TrimEnd();
                    //BOMDoorHeaderID 为空则赋值0
                    headerIDString = dataRow[ "BOMDoorHeaderID" ].ToString().TrimEnd();

                    if ( headerIDString.Equals( "" ) )
                    {
                        headerIDString = "0";
                    }

                    // Unlike the cell-changing path, the code and _BizObjID share one fixed value
                    // here, and no page status or key sequence is sent. The page reloads after the
                    // card opens.
                    this.GotoCard( GetAssociationInfo( new string[] 
                                                            {
                                                                "30010"
                                                                , "_BizObjID"
                                                                , "30010"
                                                                , "ItemNCodeID", itemNCodeID
                                                                , "BOMDoorHeaderID", headerIDString
                                                            } ) );
                    ( ( FormbtnEdit )this ).fbnReLoad_Click( null, null );
                }
            }
            catch ( Exception ex )
            {
                this.ExceptionHander( ex );

            }
        }

        /// <summary>
        /// 按明细列表首行转到工艺BOM卡片
        /// </summary>
        private void btnNext_Click( object e, EventArgs o )
        {
            DataRow dataRow = null;
            string itemNCodeID = "";
            string headerIDString = "";
            try
            {
                // Same steps as btnPre_Click, but the source is the first row of djDetail.
                if ( this.djDetail.Rows.Count <= 0 ) return;

                if ( this._AssociationInfo.ContainsKey( "NCodeClassID" ) == false ) return;

                if ( this._AssociationInfo[ "NCodeClassID" ].ToString().Equals( "3" ) ) //产品NCode
                {
                    if ( this.djDetail.Rows[ 0 ].DataBoundItem == null ) return;
                    DataRowView dataRowView = this.djDetail.Rows[ 0 ].DataBoundItem as DataRowView;
                    dataRow = dataRowView == null ? null : dataRowView.Row;
                    if ( dataRow == null ) return;

                    itemNCodeID = dataRow[ "ItemNCodeID" ].ToString().TrimEnd();
                    //BOMDoorHeaderID 为空则赋值0
                    headerIDString = dataRow[ "BOMDoorHeaderID" ].ToString().TrimEnd();

                    if ( headerIDString.Equals( "" ) )
                    {
                        headerIDString = "0";
                    }

                    this.GotoCard( GetAssociationInfo( new string[] 
                                                            {
                                                                "30010"
                                                                , "_BizObjID"
                                                                , "30010"
                                                                , "ItemNCodeID", itemNCodeID
                                                                , "BOMDoorHeaderID", headerIDString
                                                            } ) );
                    ( ( FormbtnEdit )this ).fbnReLoad_Click( null, null );
                }

            }
            catch ( Exception ex )
            {
                this.ExceptionHander( ex );
            }
        }

        #endregion NCode相关事件

        #region 树选择行改变

        /// <summary>
        /// 主列表选中行发生变化：右表选中相同NCode的行
        /// </summary>
        private void DJ_SelectedRowChangedHandler( object e, EventArgs o )
        {
            try
            {
                if ( this.djMain.Rows.Count <= 0 ) return;

                if ( this._AssociationInfo.ContainsKey( "NCodeClassID" ) == false ) return;

                // Rows whose ItemNCodeID matches the current main-list row are selected and all
                // others are deselected, so several rows can end up selected. The grid's new row is
                // skipped.
                if ( this._AssociationInfo[ "NCodeClassID" ].ToString().Equals( "3" )
                      && this.djMain.CurrentRow != null
                      && this.djMain.CurrentRow.DataBoundItem != null )
                {
                    DataRowView dataRowView = this.djMain.CurrentRow.DataBoundItem as DataRowView;
                    DataRow dataRow = dataRowView == null ? null : dataRowView.Row;
                    if ( dataRow != null )
                    {
                        // Only the main-list value is trimmed. Grid values are compared exactly as
                        // stored, with a case-sensitive match.
                        string itemNCodeID = dataRow[ "ItemNCodeID" ].ToString().TrimEnd();
                        foreach ( DataGridViewRow row in this.grdMain.Rows )
                        {
                            if ( row.IsNewRow ) continue;
                            string rowItemNCodeID = row.Cells[ "ItemNCodeID" ].Value.ToString();
                            row.Selected = itemNCodeID.Equals( rowItemNCodeID );
                        }
                    }
                }
            }
            catch ( Exception ex )
            {
                this.ExceptionHander( ex );
            }
      
        }

        /// <summary>
        /// 编辑名称后按选中的叶子节点回填地区/部门
        /// </summary>
        private void grdMain_CellEndEdit( object e, DataGridViewCellEventArgs o )
        {
            try
            {
                // Reacts only to finished edits of the NCodeName column, and only when the
                // selected tree node carries an attribute row.
                if ( o.RowIndex < 0 || o.ColumnIndex < 0 ) return;
                if ( this.grdMain.Columns[ o.ColumnIndex ].Name != "NCodeName" ) return;
                if ( this.mtvList.mSelectedTreeNode == null
                    || this.mtvList.mSelectedTreeNode.AttribValue == null ) return;

                DataRow nodeRow = ( DataRow )this.mtvList.mSelectedTreeNode.AttribValue;
                // A missing or blank leaf flag counts as "0". For example, "1" goes on to the
                // back-fill and "" becomes "0" and returns. A non-numeric flag makes
                // Convert.ToInt32 throw.
                string isLeaf = nodeRow[ "fTVNCodeIsLeaf" ] == DBNull.Value
                                || nodeRow[ "fTVNCodeIsLeaf" ].ToString().TrimEnd().Equals( "" )
                    ? "0"
                    : nodeRow[ "fTVNCodeIsLeaf" ].ToString().TrimEnd();
                if ( Convert.ToInt32( isLeaf ) != 1 ) return;

                // Class 1005 fills the region columns and class 1 fills the department columns
                // from the node's id, code and name. Other classes leave the row unchanged.
                if ( this.NCodeClassID == 1005 )
                {
                    //地区
                    this.grdMain[ "RegionNCodeID", o.RowIndex ].Value = nodeRow[ "fTVItemID" ];
                    this.grdMain[ "RegionNCode", o.RowIndex ].Value = nodeRow[ "NCode" ];
                    this.grdMain[ "RegionNCodeName", o.RowIndex ].Value = nodeRow[ "fTVItemName" ];
                }
                else if ( this.NCodeClassID == 1 )
                {
                    //部门
                    this.grdMain[ "DepartmentNCodeID", o.RowIndex ].Value = nodeRow[ "fTVItemID" ];
                    this.grdMain[ "DepartmentNCode", o.RowIndex ].Value = nodeRow[ "NCode" ];
                    this.grdMain[ "DepartmentNCodeName", o.RowIndex ].Value = nodeRow[ "fTVItemName" ];
                }
            }
            catch ( Exception ex )
            {
                this.ExceptionHander( ex );
            }
        }

        // 当资料分类发生改变后
        private void mtvList_AfterSelect( object e, TreeViewEventArgs o )
        {
            try
            {
                // Detached for the duration of the handler so the reload and the CurrentCell
                // change below do not re-enter it; the finally block reattaches it.
                this.mtvList.tvList.AfterSelect -= new TreeViewEventHandler( mtvList_AfterSelect );
                if ( this.mtvList.mSelectedTreeNode != null )
                {
                    // A direct cast, so an attribute value that is not a DataRow throws, while
                    // null takes the else branch that sets the class to "0".
                    DataRow dataRow = ( DataRow )this.mtvList.mSelectedTreeNode.AttribValue;
                    if ( dataRow != null )
                    {
                        // For these two root kinds the class becomes the root node's value. The
                        // parent id becomes the node's own item id when the node has a non-zero
                        // parent, and "0" for a top-level node. For example, node 77 under parent
                        // 5 gives "77". Both ContainsKey branches store the same value.
                        if ( this.mtvList.mRootNodeFlag == MRootNodeFlag.DepartmentGroup
                            || this.mtvList.mRootNodeFlag == MRootNodeFlag.ProductionPlanningAndControlling )
                        {
                            if ( !this._AssociationInfo.ContainsKey( "NCodeClassID" ) )
                            {
                                this._AssociationInfo.Add( "NCodeClassID", this.mtvList.mRootNode.ToString() );
                            }
                            else
                            {
                                this._AssociationInfo[ "NCodeClassID" ] = this.mtvList.mRootNode.ToString();
                            }

                            if ( _AssociationInfo.ContainsKey( "ParentNCodeItemID" ) == false )
                            {
                                // A DBNull fTVParentItemID makes Convert.ToInt64 throw, so the
                                // node's data is left half-updated and ExceptionHander runs.
                                if ( Convert.ToInt64( dataRow[ "fTVParentItemID" ] ) != 0 )
                                {
                                    _AssociationInfo[ "ParentNCodeItemID" ]
                                        = ( string )dataRow[ "fTVItemID" ].ToString().TrimEnd();
                                }
                                else
                                {
                                    _AssociationInfo[ "ParentNCodeItemID" ] = "0";
                                }
                            }
                            else
                            {
                                if ( Convert.ToInt64( dataRow[ "fTVParentItemID" ] ) != 0 )
                                {
                                    _AssociationInfo[ "ParentNCodeItemID" ]
                                        = ( string )dataRow[ "fTVItemID" ].ToString().TrimEnd();
                                }
                                else
                                {
                                    _AssociationInfo[ "ParentNCodeItemID" ] = "0";
                                }
                            }
                        }
                        else if ( this.mtvList.mRootNode == 2082
                                    || this.mtvList.mRootNode == 1009 )    //业务条款备选项资料视图/产品备选项资料视图 树节点关联
                        {
                            if ( !this._AssociationInfo.ContainsKey( "fTVNCodeClassID" ) )
                            {
                                this._AssociationInfo.Add( "fTVNCodeClassID", this.mtvList.mRootNode.ToString() );
                            }
                            else
                            {
                                this._AssociationInfo[ "fTVNCodeClassID" ] = this.mtvList.mRootNode.ToString();
                            }

                            if ( _AssociationInfo.ContainsKey( "ItemType" ) == false )
                            {
                                _AssociationInfo.Add( "ItemType", "0,21" );
                            }
                            else
                            {
                                _AssociationInfo[ "ItemType" ] = "0,21";
                            }
                        }
                    }
                    else
                    {
                        // A node without an attribute row sets the class to "0". The cell-changing
                        // and button handlers then do nothing, because they act only on "3".
                        if ( !this._AssociationInfo.ContainsKey( "NCodeClassID" ) )
                        {
                            this._AssociationInfo.Add( "NCodeClassID", "0" );
                        }
                        else
                        {
                            this._AssociationInfo[ "NCodeClassID" ] = "0";
                        }
                    }

                    // IsChildNCode is "0" when the event's node has children and "1" when it has
                    // none. The event's node is used here, not mSelectedTreeNode.
                    if ( o.Node.Nodes.Count > 0 )
                    {
                        if ( !this._AssociationInfo.ContainsKey( "IsChildNCode" ) )
                        {
                            this._AssociationInfo.Add( "IsChildNCode", "0" );
                        }
                        else
                        {
                            this._AssociationInfo[ "IsChildNCode" ] = "0";
                        }
                    }
                    else
                    {
                        if ( !this._AssociationInfo.ContainsKey( "IsChildNCode" ) )
                        {
                            this._AssociationInfo.Add( "IsChildNCode", "1" );
                        }
                        else
                        {
                            this._AssociationInfo[ "IsChildNCode" ] = "1";
                        }
                    }
                }
                //选中节点发生变化时重新加载
                if ( this.oldPersentNode == null || ( this.oldPersentNode != null
                    && this.oldPersentNode.Name != this.mtvList.mSelectedTreeNode.Name ) )
                {
                    // A reload happens only when the node's Name differs from the one remembered,
                    // so reselecting a node with the same name keeps the current data.
                    this.oldPersentNode = this.mtvList.mSelectedTreeNode;

                    ( ( FormbtnEdit )this ).fbnReLoad_Click( null, null );
                }

                #region 左右列表选中行联动


                // 右表有数据时，默认选中第一行
                if ( this.grdMain.Rows.Count > 0 )
                {
                    // After a reload the first grid row becomes current. The second cell is used
                    // when the first is hidden, because an invisible cell cannot be made current.
                    this.grdMain.CurrentCell
                        = this.grdMain.Rows[ 0 ].Cells[ 0 ].Visible
                                                            ? this.grdMain.Rows[ 0 ].Cells[ 0 ]
                                                                : this.grdMain.Rows[ 0 ].Cells[ 1 ];
                }

                #endregion
                return;
            }
            catch ( Exception ex )
            {
                this.ExceptionHander( ex );
                return;
            }
            finally
            {
                // Restores the AfterSelect subscription on every exit path.
                this.mtvList.tvList.AfterSelect += new TreeViewEventHandler( mtvList_AfterSelect );
            }
        }

        /// <summary>
        /// Closing the page result only triggers a reload, with any failure passed to
        /// ExceptionHander.
        /// </summary>
        private void mtvList_ClickClosePageResult( object e, EventArgs o )
        {
            try
            {
                ( ( FormbtnEdit )this ).fbnReLoad_Click( null, null );
            }
            catch ( Exception ex )
            {
                this.ExceptionHander( ex );
            }
        }

        #endregion
    }
}
