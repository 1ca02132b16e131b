/*
 * Builds a cascading category picker inside an AutoPanel. A root selector lists the top-level
 * categories. Picking a category that has children appends another selector listing those
 * children, while picking a leaf category reveals a product lookup box limited to that category.
 * cell_ClickSelectedIndexChanged trims and extends the childControls chain, raises
 * PropertyValueChanged and calls resetItems to lay the panel out again. ChooseTypeSwitch rebuilds
 * the same chain from a product ID by walking the category's parents up to a root and then
 * selecting top-down, and InPutPropertyItem raises ItemValueChanged with the product row the
 * lookup returned.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using System.Data;
using System.Collections;
using CYSAREX.Data.Contants;
using ZalveZa.Helper;
using System.Drawing;
using ZalveZa.BaseType;
using ZalveZa.Data;
using ZalveZa.PageCommon;

namespace ZalveZa.SM.Controls
{
    public partial class TSItemProperty : AutoPanel
    {
        #region 定义变量
        /// <summary>
        /// Product lookup box, shown only when a leaf category is selected; initTSEditor4Item
        /// replaces it with a new instance on each category change, and its Tag holds the selected
        /// leaf category ID used as the lookup filter (0 while hidden).
        /// </summary>
        private TSEditor mcoTSEditor4Item = null;

        /// <summary>
        /// Root selector, filled once in the constructor with categories whose parent is null or 0;
        /// it is never stored in childControls.
        /// </summary>
        private TSEditor mcoTSEditor = null;

        /// <summary>
        /// Selectors below the root in top-down order, so the box at index i lists the children of
        /// the item chosen at index i-1, or in the root for i = 0.
        /// </summary>
        private List<Control> childControls = null;

        private Dictionary<TSEditor, TSEditor> childProperty = null;

        /// <summary>
        /// Backing delegate of ItemValueChanged, invoked through OnCellPromptParmsNeed.
        /// </summary>
        private ItemValueChangedEventHandler cellPropertyNeed1;

        /// <summary>
        /// Backing delegate of PropertyValueChanged, invoked on each category change.
        /// </summary>
        private ItemValueChangedEventHandler PropertyValueChange1;
        #endregion
        #region 自定义事件
        /// <summary>
        /// Raised after the product lookup returns, carrying the selected product ID and its data
        /// row.
        /// </summary>
        public event ItemValueChangedEventHandler ItemValueChanged
        {
            add { cellPropertyNeed1 = (ItemValueChangedEventHandler)Delegate.Combine(cellPropertyNeed1, value); }
            remove { cellPropertyNeed1 = (ItemValueChangedEventHandler)Delegate.Remove(cellPropertyNeed1, value); }
        }

        /// <summary>
        /// Raised after every category selection, before the panel is laid out again.
        /// </summary>
        public event ItemValueChangedEventHandler PropertyValueChanged
        {
            add { PropertyValueChange1 = (ItemValueChangedEventHandler)Delegate.Combine(PropertyValueChange1, value); }
            remove { PropertyValueChange1 = (ItemValueChangedEventHandler)Delegate.Remove(PropertyValueChange1, value); }
        }
        
        #endregion
        #region 初始化

        /// <summary>
        /// The instance is replaced on each category change, so callers should read this property
        /// again rather than keep an old reference.
        /// </summary>
        public TSEditor TSEditor4Item
        {
            get 
            {
                return mcoTSEditor4Item;
            }
        }
        /// <summary>
        /// Creates a fresh product box and wires its prompt handlers; the previous instance is only
        /// dropped from the field here, not disposed.
        /// </summary>
        private void initTSEditor4Item()
        {
            this.mcoTSEditor4Item = new ZalveZa.Controls.TSEditor();
            // 
            // mcoTSEditor4Item
            // 
            this.mcoTSEditor4Item.IncludeNCodeForbidden = false;
            this.mcoTSEditor4Item.ListColumns.Clear();
            this.mcoTSEditor4Item.ListColumns.Add("NCodeName");
            this.mcoTSEditor4Item.Location = new System.Drawing.Point(51, 3);
            this.mcoTSEditor4Item.Name = "txtItem";
            this.mcoTSEditor4Item.Caption = "产品名称";
            this.mcoTSEditor4Item.NCodeClassID = 3;
            this.mcoTSEditor4Item.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.OK;
            this.mcoTSEditor4Item.PromptBizObjID = 308;
            // PromptReturn delivers the chosen product to InPutPropertyItem, and
            // PromptBizObjCreated lets mcoTSEditor4Item_PromptBizObjCreated narrow the lookup to
            // the category held in Tag.
            this.mcoTSEditor4Item.PromptReturn += new ZalveZa.UIControl.PromptReturnEventHandler(this.InPutPropertyItem);
            this.mcoTSEditor4Item.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(this.mcoTSEditor4Item_PromptBizObjCreated);
            this.mcoTSEditor4Item.ResetInputPromptDataNextTime = false;
            this.mcoTSEditor4Item.SelectionStart = 0;
            this.mcoTSEditor4Item.Size = new System.Drawing.Size(108, 25);
            this.mcoTSEditor4Item.TabIndex = 2;
            this.mcoTSEditor4Item.Text = "";
            this.mcoTSEditor4Item.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.NCode;
            this.mcoTSEditor4Item.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Code;
            this.mcoTSEditor4Item.TextColumnName = "NCodeName";
            this.mcoTSEditor4Item.CodeColumnName = "NCode";
            this.mcoTSEditor4Item.IDColumnName = "NCodeItemID";
        }
        /// <summary>
        /// Builds the root selector and the first layout: the root box, three padding panels and
        /// the hidden product box. It reads mcoTSEditor4Item, so initTSEditor4Item must run before
        /// it.
        /// </summary>
        private void createTSEditor()
        {
            this.mcoTSEditor = new ZalveZa.Controls.TSEditor();
            // 
            // tsItemProperty
            // 
            this.mcoTSEditor.IncludeNCodeForbidden = false;
            this.mcoTSEditor.Location = new System.Drawing.Point(51, 3);
            this.mcoTSEditor.Name = "tsItemProperty1";
            this.mcoTSEditor.Caption = "按类别选择";
            this.mcoTSEditor.NCodeClassID = 0;
            this.mcoTSEditor.PromptBizObjID = 0;
            this.mcoTSEditor.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.OK;
            this.mcoTSEditor.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.NCode;
            this.mcoTSEditor.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Code;
            this.mcoTSEditor.TextColumnName = "NCodeName";
            this.mcoTSEditor.CodeColumnName = "NCodeName";
            this.mcoTSEditor.ResetInputPromptDataNextTime = false;
            this.mcoTSEditor.SelectionStart = 0;
            this.mcoTSEditor.Size = new System.Drawing.Size(108, 25);
            this.mcoTSEditor.TabIndex = 2;
            this.mcoTSEditor.Text = "";
            this.mcoTSEditor.ListColumns.Clear();
            this.mcoTSEditor.ListColumns.Add("NCodeName");
            // findDataView(0) matches rows whose ParentNCodeItemID is null or 0, so the root box
            // lists only top-level categories.
            this.mcoTSEditor.DataSource = this.findDataView(0);
            this.mcoTSEditor.SelectedIndexChanged += new EventHandler(this.cell_ClickSelectedIndexChanged);
            this.Controls.Add(this.mcoTSEditor);
            SetControl(mcoTSEditor, 0, 0, 2, 1);
            // Three empty panels take rows 1 to 3 below the root while no child selector exists
            // yet.
            int iRow = 0;
            while (iRow < 3)
            {
                Panel panel = new System.Windows.Forms.Panel();
                this.Controls.Add(panel);
                SetControl(panel, 0, iRow + 1, 1, 1);
                iRow++;
            }
            this.mcoTSEditor4Item.Visible = false;
            SetControl(mcoTSEditor4Item, 0, 4, 2, 1);
        }
        /// <summary>
        /// Order matters: the product box must exist before createTSEditor places it, and
        /// childControls is allocated afterwards because only the createTSEditor(long) overload
        /// reads it.
        /// </summary>
        public TSItemProperty()
        {
            InitializeComponent();
            this.initTSEditor4Item();
            this.createTSEditor();
            this.childControls = new List<Control>();
            this.childProperty = new Dictionary<TSEditor, TSEditor>();
        }
        #endregion
        #region 创建根节点构造选择框
        //检索出所有商品类别
        private DataView findAllDataView()
        {
            // Loads every category of this class without a parent filter, so ChooseTypeSwitch can
            // look up any ancestor by ID in one view.
            int iRowCount = 0;
            enDataProxyError err = default(enDataProxyError);
            string strErrMsg = "";
            DataView dv = WSSynCaller.GetOnePage(false, 30301, "NCodeClassID = 1009 ", ref iRowCount, ref err, ref strErrMsg);
            // ParseDBReturn handles the row count and error outputs of GetOnePage before the view
            // is returned.
            WinFunction.ParseDBReturn(iRowCount, err, strErrMsg);
            return dv;
        }
        //查询指定父节点下的商品类别
        private DataView findDataView(long lItemNCodeID)
        {
            int iRowCount = 0;
            enDataProxyError err = default(enDataProxyError);
            string strErrMsg = "";
            // The ID is concatenated into the filter; isnull maps a missing parent to 0, so 0
            // selects the roots and any other ID selects that category's direct children.
            DataView dv = WSSynCaller.GetOnePage(false, 30301, "NCodeClassID = 1009 and isnull(ParentNCodeItemID,0) = " + lItemNCodeID, ref iRowCount, ref err, ref strErrMsg);
            WinFunction.ParseDBReturn(iRowCount, err, strErrMsg);
            return dv;
        }
        //创建一个选择框
        private TSEditor createTSEditor(long lItemNCodeID)
        {
            // Builds a selector listing the children of lItemNCodeID; the caller adds it to
            // childControls and resetItems places it.
            TSEditor newTSEditor = new ZalveZa.Controls.TSEditor();
            newTSEditor.IncludeNCodeForbidden = false;
            newTSEditor.ListColumns.Clear();
            newTSEditor.ListColumns.Add("NCodeName");
            newTSEditor.Location = new System.Drawing.Point(51, 3);
            // The name counts from the current chain length, e.g. with two child boxes present the
            // new one is tsItemProperty3.
            newTSEditor.Name = "tsItemProperty" + (childControls.Count + 1);
            newTSEditor.NCodeClassID = 0;
            newTSEditor.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.OK;
            newTSEditor.PromptBizObjID = 0;
            newTSEditor.ResetInputPromptDataNextTime = false;
            newTSEditor.SelectionStart = 0;
            newTSEditor.Size = new System.Drawing.Size(108, 25);
            newTSEditor.TabIndex = 2;
            newTSEditor.Text = "";
            newTSEditor.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.NCode;
            newTSEditor.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Code;
            newTSEditor.TextColumnName = "NCodeName";
            newTSEditor.CodeColumnName = "NCodeName";
            newTSEditor.DataSource = this.findDataView(lItemNCodeID);
            // Same handler as the root, so a change at any level trims and regrows the chain below
            // it.
            newTSEditor.SelectedIndexChanged += new EventHandler(this.cell_ClickSelectedIndexChanged);
            return newTSEditor;
        }
        #endregion
        #region 控件重绘
        /// <summary>
        /// 重新排列自动面板中的控件
        /// </summary>
        private void resetItems()
        {
            // Snapshots the current controls so they can be disposed once the new layout is built.
            List<Control> oldControls = new List<Control>();
            foreach (Control old in Controls)
                oldControls.Add(old);
            // Clearing both Controls and Items drops every cell; the root, the kept selectors and
            // the current product box are added back below.
            Controls.Clear();
            Items.Clear();
            Controls.Add(mcoTSEditor);
            SetControl(mcoTSEditor, 0, 0, 2, 1);
            // Child selectors start at row 2, one row each; e.g. with two children they sit in
            // rows 2 and 3, the product box goes in row 4 and row then becomes 6.
            int row = 2;
            int iIndex = 0;
            int iCount = childControls.Count;
            while (iIndex < iCount)
            {
                Control c = childControls[iIndex];
                Controls.Add(c);
                SetControl(c, 0, row, 1, 1);
                row++;
                iIndex++;
            }
            Controls.Add(mcoTSEditor4Item);
            SetControl(mcoTSEditor4Item, 0, row, 3, 1);
            row += 2;
            // Padding is added only for short chains: with no children iRow starts at -1 and four
            // panels are added, with one child it starts at 0 and three are added, longer chains
            // get none.
            if (childControls.Count < 2)
            {
                int iRow = childControls.Count - 1;
                while (iRow < 3)
                {
                    Panel panel = new System.Windows.Forms.Panel();
                    Controls.Add(panel);
                    SetControl(panel, 0, row, 1, 1);
                    row++;
                    iRow++;
                }
            }
            AdustItems();
            // The old cells are disposed only now, after the kept boxes have moved into new cells,
            // so only the padding panels and the discarded boxes go with them.
            foreach (Control old in oldControls)
                old.Dispose();
        }
        /// <summary>
        /// 为comboBox数据源的选择框改变提供事件处理函数
        /// </summary>
        /// <param name="cell"></param>
        /// <param name="e"></param>
        private void cell_ClickSelectedIndexChanged(object cell, EventArgs e)
        {
            try
            {
                // The root and every child box route here, so cell is whichever TSEditor changed.
                TSEditor ctl = (TSEditor)cell;
                // A SelectedIndex of -1 (no selection) does nothing.
                if (ctl.SelectedIndex > -1)
                {
                    //获得选择项的信息
                    DataRowView dr = ((DataView)ctl.DataSource)[ctl.SelectedIndex];
                    long ItemID = Convert.ToInt64(dr["NCodeItemID"]);
                    // The loop below removes every box after ctl: IndexOf returns -1 for the root,
                    // so iStart is 0 and the whole chain goes; for the second of three children
                    // iStart is 2 and only the third is removed.
                    bool isLeaf = Convert.ToBoolean(dr["NCodeIsLeaf"]);
                    //商品类型选择框改变事件，将之后的选择框与选择框"商品类型"与之后清空
                    for (int iStart = childControls.IndexOf(ctl) + 1, i = childControls.Count - 1; i >= iStart; i--)
                        childControls.RemoveAt(i);
                    //选择项还有子选项的话，添加一个新的选择框，否则启用mcoTSEditor4Item
                    TSEditor newEditor;
                    // Both branches rebuild the product box, so a product picked under the
                    // previous category is discarded; a leaf stores its ID in Tag for the lookup
                    // filter, a non-leaf appends a selector for its children and hides the product
                    // box.
                    if (isLeaf)
                    {
                        initTSEditor4Item();
                        mcoTSEditor4Item.Visible = true;
                        mcoTSEditor4Item.Tag = ItemID;
                    }
                    else
                    {
                        initTSEditor4Item();
                        mcoTSEditor4Item.Visible = false;
                        mcoTSEditor4Item.Tag = 0;
                        newEditor = createTSEditor(ItemID);   //创建一个SelectBox
                        childControls.Add(newEditor);
                    }
                    //属性改变事件
                    ItemValueChangedArgs ivce = new ItemValueChangedArgs(mcoTSEditor4Item.SelectedID, null);
                    // The ID in the event is read from the product box rebuilt above, not from any
                    // earlier product pick.
                    OnPropertyValueChanged(ivce);
                    resetItems();
                    //对可见的子控件设置焦点
                    System.Collections.IEnumerator task = Controls[0].Controls[0].Controls.GetEnumerator();
                    // Focus is called on each visible control in turn, so the last visible one in
                    // that collection ends up with the focus.
                    try
                    {
                        while (task.MoveNext())
                        {
                            Control d = (Control)task.Current;
                            if (!d.Visible) continue;
                            d.Focus();
                        }
                    }
                    finally
                    {
                        // Disposes the enumerator when it implements IDisposable, as a foreach
                        // loop would.
                        System.IDisposable disposable = task as System.IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported through DealWithError instead of leaving the event handler.
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// Fetches the product row by ID through ExecuteViewQuery; returns null when nothing
        /// matches.
        /// </summary>
        private DataRowView findDataRowView(long lNCodeItemID)
        {
            DataView dvResult = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30800, "NCodeItemID=" + lNCodeItemID);
            if (dvResult.Count > 0)
                return (DataRowView)dvResult[0];
            else
                return null;
        }
        #endregion
        #region 事件处理
        /// <summary>
        /// Raises ItemValueChanged; does nothing without subscribers.
        /// </summary>
        protected virtual void OnCellPromptParmsNeed(ItemValueChangedArgs e)
        {
            if (cellPropertyNeed1 != null)
                cellPropertyNeed1(this, e);
        }

        /// <summary>
        /// Raises PropertyValueChanged; does nothing without subscribers.
        /// </summary>
        protected virtual void OnPropertyValueChanged(ItemValueChangedArgs e)
        {
            if (PropertyValueChange1 != null)
                PropertyValueChange1(this, e);
        }
        /// <summary>
        /// 根据商品的属性值恢复各级类别选择框
        /// </summary>
        /// <param name="lItemNCodeID">商品ID</param>
        public void ChooseTypeSwitch(long lItemNCodeID)
        {
            // Returns without changes when the product is not found or has no category in
            // ItemPropertyNCodeID01.
            DataRowView drv = findDataRowView(lItemNCodeID);
            if (drv == null || drv["ItemPropertyNCodeID01"] == DBNull.Value)
                return;
            long lParentItemID = Convert.ToInt64(drv["ItemPropertyNCodeID01"]);
            DataView dv = this.findAllDataView();
            string ParentNCodeItemID = "";
            // tmpList collects the product's category and then each ancestor up to a root, so it
            // ends in bottom-up order.
            List<DataRow> tmpList = new List<DataRow>();
            //沿父节点向上查找，直到根节点
            do
            {
                // Rows[0] requires every ID in the chain to exist in the view; a DBNull parent
                // turns into an empty string, which marks the root and ends the loop.
                dv.RowFilter = "NCodeItemID=" + lParentItemID;
                ParentNCodeItemID = dv.ToTable().Rows[0]["ParentNCodeItemID"].ToString();
                if (ParentNCodeItemID != "")
                    lParentItemID = Convert.ToInt64(ParentNCodeItemID);
                tmpList.Add(dv.ToTable().Rows[0]);
            } while (ParentNCodeItemID != "");
            // tmpList is walked from the end, top-down. Example: a product in C, with C's parent B
            // and B's parent the root A, gives tmpList [C, B, A]; A is selected in the root box, B
            // in a new box listing A's children, C in a box listing B's children, and since C is a
            // leaf the product box is shown.
            childControls.Clear();
            for (int i = tmpList.Count - 1; i >= 0; i--)
            {
                DataRow dr = tmpList[i];
                long lastItemID = Convert.ToInt64(dr["NCodeItemID"]);
                bool lastItemIsLeaf = Convert.ToBoolean(dr["NCodeIsLeaf"]);
                ParentNCodeItemID = dr["ParentNCodeItemID"].ToString();
                if (ParentNCodeItemID == "")
                {
                    // The root level is matched by position in the root box's own view.
                    DataView dvRoot = (DataView)mcoTSEditor.DataSource;
                    int iCount = dvRoot.Count;
                    for (int iCodeIndex = 0; iCodeIndex < iCount; iCodeIndex++)
                    {
                        if (lastItemID == Convert.ToInt64(dvRoot[iCodeIndex]["NCodeItemID"]))
                        {
                            // Setting SelectedIndex may raise SelectedIndexChanged and run the
                            // handler's own chain rebuild, so childControls is cleared again
                            // before the later adds.
                            mcoTSEditor.SelectedIndex = iCodeIndex;
                            childControls.Clear();
                            break;
                        }
                    }
                }
                else
                {
                    // This box lists the siblings of the current level, i.e. the children of its
                    // parent.
                    TSEditor tt = createTSEditor(Convert.ToInt64(ParentNCodeItemID));
                    DataView dvChild = (DataView)tt.DataSource;
                    int row = dvChild.Count;
                    for (int iRow = 0; iRow < row; iRow++)
                    {
                        if (lastItemID == Convert.ToInt64(dvChild[iRow]["NCodeItemID"]))
                        {
                            // The handler is detached while the index is set, so this selection
                            // does not trim the chain being built.
                            tt.SelectedIndexChanged -= new EventHandler(this.cell_ClickSelectedIndexChanged);
                            tt.SelectedIndex = iRow;
                            tt.SelectedIndexChanged += new EventHandler(this.cell_ClickSelectedIndexChanged);
                            break;
                        }
                    }
                    this.childControls.Add(tt);
                }
                // A leaf level shows the product box filled with the product's ID, code and name
                // from drv, and a non-leaf level hides it, so after the loop the state follows the
                // deepest level.
                if (lastItemIsLeaf)
                {
                    initTSEditor4Item();
                    mcoTSEditor4Item.Visible = true;
                    mcoTSEditor4Item.Tag = lastItemID;
                    mcoTSEditor4Item.SelectedID = drv["NCodeItemID"];
                    mcoTSEditor4Item.SelectedCode = drv["NCode"];
                    mcoTSEditor4Item.SelectedText = Convert.ToString(drv["NCodeName"]);
                }
                else
                {
                    mcoTSEditor4Item.Visible = false;
                    mcoTSEditor4Item.Tag = 0;
                }
            }
            // One layout pass after the whole chain is in childControls.
            resetItems();
        }
        /// <summary>
        /// 商品选择返回后通知所选商品
        /// </summary>
        /// <param name="e">TSEditor对象</param>
        /// <param name="o">返回的参数</param>
        private void InPutPropertyItem(object e, PromptReturnArgs o)
        {
            try
            {
                // ToTable copies the data, so setting RowFilter on the copy's DefaultView leaves
                // the editor's own DataSource view unfiltered.
                DataView dv = ((DataView)this.mcoTSEditor4Item.DataSource).ToTable().DefaultView;
                dv.RowFilter = "NCodeItemID=" + this.mcoTSEditor4Item.SelectedID;
                // ItemValueChanged is raised only when the selected ID is found in the box's data.
                if (dv.Count > 0)
                {
                    OnCellPromptParmsNeed(new ItemValueChangedArgs(this.mcoTSEditor4Item.SelectedID, (DataRow)dv[0].Row));
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 按所选类别设置商品选择的过滤条件
        /// </summary>
        /// <param name="sender">TSEditor对象</param>
        /// <param name="e">选择对象创建的参数</param>
        private void mcoTSEditor4Item_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // Limits the product lookup to products whose ItemPropertyNCodeID01 equals the
                // leaf category held in Tag.
                e.CriteriaCustomer = "ItemPropertyNCodeID01=" + this.mcoTSEditor4Item.Tag;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion
    }
}
