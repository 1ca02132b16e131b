/*
 * Adds the quick-find, button-layout and menu-building behaviour of a query page on top of
 * UIQuery. Ctrl+H on the parent form opens a TSSpeedQuery window over grdMain, and its search
 * callback highlights matching cells, either all at once or one at a time. Highlighting keeps a
 * cell's own back colour in its Tag and marks hits LightYellow. Other methods size and wire the
 * More, report-config, print and preview drop-down menus from the button adapter's config, routing
 * item clicks to QueryPresentation.PerformAction or to the matching child IERPButton.
 * SetPrintButton reads mButton without fetching it, so SetMoreButton or SetReportConfig (or other
 * code) must have set it first.
 */
namespace ZalveZa.UIBase_Perm
{
    #region Using Directives

    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Collections.Generic;

    using ZalveZa.IUI;
    using ZalveZa.UIBase;
    using ZalveZa.Helper;
    using ZalveZa.PageCommon;
    using ZalveZa.Presentation;
    using ZalveZa.Adapter;
    using ZalveZa.BaseType;
    using ZalveZa.Controls;
    using ZalveZa.ConfigData;
    using ZalveZa.UIControl;
    using ZalveZa.PERef;
    using CYSAREX.DWPUB.Contants;
    #endregion

    /// <summary>
    /// 编目非模态页面基类
    /// </summary>
    public partial class UIQueryPerm : UIQuery
    {
        #region 方法
        /// <summary>
        /// Closes and drops the quick-find window, then clears bolIsCurrentPage so Ctrl+H is
        /// ignored until that flag is set true again; calling it with no window open does nothing.
        /// </summary>
        public void CloseTSSpeedQuery()
        {
            if (speedQuery == null) return;

            this.speedQuery.Close();

            this.speedQuery = null;

            bolIsCurrentPage = false;
        }

        /// <summary>
        /// Handles KeyDown on the containing form (attached in PreShowPage). Only Ctrl+H exactly
        /// matches, since Modifiers must equal Keys.Control alone. An open, undisposed window is
        /// brought forward rather than creating a second one.
        /// </summary>
        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Modifiers == Keys.Control)
                {
                    if (e.KeyCode == Keys.H)
                    {
                        if (this.bolIsCurrentPage == false) return;

                        if (this.speedQuery != null && !this.speedQuery.IsDisposed)
                        {
                            this.speedQuery.Activate();
                            return;
                        }

                        // The new window is seeded with the last non-empty search text, so
                        // reopening it repeats the previous query.
                        this.speedQuery = new TSSpeedQuery(this.grdMain, defaultSearchText);
                        this.speedQuery.Show();
                        this.speedQuery.TSSearchActionEvent += new TSSpeedQuery.TSSearchActionEventHandler(SpeedQuery_SearchAction);
                    }
                }
            }
            catch (Exception err)
            {
                // Errors are reported through WinFunction.DealWithError instead of propagating out
                // of the key event.
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// 快速查找
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            // FindForm returns null while the page has no parent form, in which case no shortcut
            // is hooked.
            Form frmParent = this.FindForm();
            if (frmParent != null)
            {
                frmParent.KeyDown += new KeyEventHandler(OnKeyUp);
            }
        }

        protected override void OnPageReady(UIReadyEventArgs args)
        {
            base.OnPageReady(args);
        }
        /// <summary>
        /// 快速查找动作
        /// </summary>
        void SpeedQuery_SearchAction(object sender, SearchInfoArgs e)
        {
            // Runs each time the quick-find window raises a search. Cells are always looked up by
            // the column's DataPropertyName used as the cell key, and only visible columns are
            // touched. A cell whose Tag holds a Color is put back to that colour when
            // un-highlighted; otherwise a LightYellow cell goes back to White.
            try
            {
                if ((string)e.SearchText != "")
                {
                    // Remembers the text so the next quick-find window opens with it.
                    defaultSearchText = (string)e.SearchText;
                }
                else
                {
                    // An empty search clears every highlight in visible columns, shows a message
                    // and stops without searching.
                    foreach (DataGridViewColumn gridColumn in e.GrdMain.Columns)
                    {
                        if (gridColumn.Visible)
                        {
                            foreach (DataGridViewRow gridRow in e.GrdMain.Rows)
                            {
                                if (gridRow.Cells[gridColumn.DataPropertyName].Tag != null && gridRow.Cells[gridColumn.DataPropertyName].Tag is Color)
                                {
                                    gridRow.Cells[gridColumn.DataPropertyName].Style.BackColor = (Color)gridRow.Cells[gridColumn.DataPropertyName].Tag;
                                    continue;
                                }
                                if (gridRow.Cells[gridColumn.DataPropertyName].Style.BackColor == Color.LightYellow)
                                {
                                    gridRow.Cells[gridColumn.DataPropertyName].Style.BackColor = Color.White;
                                }
                            }
                        }
                    }
                    WinFunction.ShowNormalMessage("查找内容不能为空！");
                    return;
                }


                //全部查找
                if (e.EMSearchType == SearchType.SearchAll)
                {
                    // Find-all: every visible cell whose text contains the search text, compared
                    // case-insensitively, is highlighted and counted. For example, "ab" matches a
                    // cell holding "XABC" because both sides are lower-cased first.
                    int intCount = 0;
                    foreach (DataGridViewColumn gridColumn in e.GrdMain.Columns)
                    {
                        if (gridColumn.Visible)
                        {
                            foreach (DataGridViewRow gridRow in e.GrdMain.Rows)
                            {
                                if ((string)e.SearchText != "" && (gridRow.Cells[gridColumn.DataPropertyName].Value == null ? "" : gridRow.Cells[gridColumn.DataPropertyName].Value.ToString()).ToLower().Contains(e.SearchText.ToLower()))
                                {
                                    // A colour other than White or LightYellow is the cell's own
                                    // styling, so it is saved in Tag before being overwritten;
                                    // this lets later passes restore it.
                                    if (gridRow.Cells[gridColumn.DataPropertyName].Style.BackColor != Color.White && gridRow.Cells[gridColumn.DataPropertyName].Style.BackColor != Color.LightYellow)
                                    {
                                        gridRow.Cells[gridColumn.DataPropertyName].Tag = gridRow.Cells[gridColumn.DataPropertyName].Style.BackColor;
                                    }
                                    gridRow.Cells[gridColumn.DataPropertyName].Style.BackColor = Color.LightYellow;

                                    intCount++;
                                    continue;

                                }
                                // Non-matching cells lose any highlight from an earlier search.
                                if (gridRow.Cells[gridColumn.DataPropertyName].Tag != null && gridRow.Cells[gridColumn.DataPropertyName].Tag is Color)
                                {
                                    gridRow.Cells[gridColumn.DataPropertyName].Style.BackColor = (Color)gridRow.Cells[gridColumn.DataPropertyName].Tag;
                                    continue;
                                }
                                else
                                {
                                    if (gridRow.Cells[gridColumn.DataPropertyName].Style.BackColor == Color.LightYellow)
                                        gridRow.Cells[gridColumn.DataPropertyName].Style.BackColor = Color.White;
                                }
                            }
                        }
                    }
                    // The match count is handed back to the quick-find window through the event
                    // args.
                    e.ResultCount = intCount;
                    if (intCount == 0)
                    {
                        WinFunction.ShowNormalMessage("该页面找不到正在搜索的数据！");
                    }
                }
                //向下查找
                else
                {
                    // Find-next: the search resumes one column to the right of
                    // lastHighlightedCell, or at row 0, column 0 when there is none. For example,
                    // after a hit at row 3, column 2 it starts at row 3, column 3, and row 4 then
                    // starts at column 0 because intColIndex is reset at the end of each row.
                    int intRowIndex = 0;
                    int intColIndex = 0;
                    if (lastHighlightedCell != null)
                    {
                        intRowIndex = lastHighlightedCell.RowIndex;
                        intColIndex = lastHighlightedCell.ColumnIndex;
                        intColIndex += 1;
                    }

                    // Rows past the last non-empty row are never searched.
                    int intLastRowIndex = e.GrdMain.GetLastNotEmptyRowIndex();

                    for (int i = intRowIndex; i <= intLastRowIndex; i++)
                    {
                        int intColCount = e.GrdMain.Columns.Count;
                        for (int j = intColIndex; j < intColCount; j++)
                        {
                            if (e.GrdMain.Columns[j].Visible)
                            {
                                DataGridViewCell gridCell = e.GrdMain[j, i];

                                // Unlike find-all, the cell text is lower-cased and trailing
                                // spaces are trimmed before the substring test.
                                if ((string)e.SearchText != "" && (gridCell.Value == null ? "" : gridCell.Value.ToString().ToLower().TrimEnd()).Contains(e.SearchText.ToLower()))
                                {
                                    // The first hit becomes the grid's current cell and is
                                    // highlighted. The previous hit is restored, and the method
                                    // returns, so each call finds at most one cell.
                                    e.GrdMain.CurrentCell = gridCell;
                                    if (gridCell.Style.BackColor != Color.White && gridCell.Style.BackColor != Color.LightYellow)
                                    {
                                        gridCell.Tag = gridCell.Style.BackColor;
                                    }
                                    gridCell.Style.BackColor = Color.LightYellow;
                                    e.ResultCount = 1;
                                    if (lastHighlightedCell != null)
                                    {
                                        if (lastHighlightedCell.Tag != null && lastHighlightedCell.Tag is Color)
                                        {
                                            lastHighlightedCell.Style.BackColor = (Color)lastHighlightedCell.Tag;
                                        }
                                        else if (lastHighlightedCell.Style.BackColor == Color.LightYellow)
                                        {
                                            lastHighlightedCell.Style.BackColor = Color.White;
                                        }
                                    }
                                    lastHighlightedCell = gridCell;

                                    return;
                                }
                                else
                                {
                                    // Cells passed over without a match are un-highlighted as the
                                    // scan moves on.
                                    if (gridCell.Tag != null && gridCell.Tag is Color)
                                    {
                                        gridCell.Style.BackColor = (Color)gridCell.Tag;
                                    }
                                    else if (gridCell.Style.BackColor == Color.LightYellow)
                                    {
                                        gridCell.Style.BackColor = Color.White;
                                    }
                                }
                            }
                        }
                        // Reaching the end of the last row means no further match. The previous
                        // hit is restored and lastHighlightedCell is cleared, so the next call
                        // starts again from the top.
                        if (i == intLastRowIndex)
                        {

                            WinFunction.ShowNormalMessage("该页面找不到正在搜索的数据！");
                            if (lastHighlightedCell != null)
                            {
                                if (lastHighlightedCell.Tag != null && lastHighlightedCell.Tag is Color)
                                {
                                    lastHighlightedCell.Style.BackColor = (Color)lastHighlightedCell.Tag;
                                }
                                else if (lastHighlightedCell.Style.BackColor == Color.LightYellow)
                                {
                                    lastHighlightedCell.Style.BackColor = Color.White;
                                }
                            }
                            lastHighlightedCell = null;
                        }
                        intColIndex = 0;
                    }
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// 绑定按钮面板大小变化事件
        /// </summary>
        /// <param name="_pnlButtonNew">在Load中赋值，传入按钮界面变量</param>
        protected void pnlButtonNewAddEvent(Panel _pnlButtonNew)
        {
            // Stores the panel used by adaptationButton_Event; that handler reads pnlButtonNew, so
            // the panel must be set through this method before it is resized.
            pnlButtonNew = _pnlButtonNew;
            if (this.pnlButtonNew != null)
            {
                this.pnlButtonNew.SizeChanged += new EventHandler(adaptationButton_Event);
            }

        }
        /// <summary>
        /// 设置按钮自适应页面大小。
        /// </summary>
        void adaptationButton_Event(object sender, EventArgs e)
        {
            // Runs on each panel resize and lays the buttons out left to right. It adds up the
            // width plus buttonSpacing of each visible non-turn control and finds their smallest
            // X. Turn buttons pointing Left are kept as btnUDFOPButton, and any other direction as
            // btnTaxisButton.
            try
            {

                TSTurnButton btnTaxisButton = null;
                TSTurnButton btnUDFOPButton = null;
                int maxMark = 0;
                int minMark = 9999;

                foreach (Control c in this.pnlButtonNew.Controls)
                {
                    // Hidden controls are skipped unless they are turn buttons, which are still
                    // picked up even when invisible.
                    if (c.Visible == false && c.GetType() != typeof(TSTurnButton)) continue;
                    if (c.GetType() == typeof(TSTurnButton))
                    {
                        if (((TSTurnButton)c).TurnDirection == TurnDirection.Left)
                        {
                            btnUDFOPButton = c as TSTurnButton;
                        }
                        else
                        {
                            btnTaxisButton = c as TSTurnButton;
                        }
                        continue;

                    }
                    maxMark += c.Width + buttonSpacing;
                    Point p = c.Location;
                    int X = p.X;
                    if (minMark > X)
                    {
                        minMark = X;
                    }
                }
                // Panels without turn buttons are left as they are.
                if (btnUDFOPButton == null && btnTaxisButton == null)
                {
                    return;
                }
                //移动有效区域之外的转动按钮

                maxMark += buttonSpacing;


                // When the buttons need more than the panel width, both turn buttons are shown and
                // the right one is pinned to the right edge. All other controls are then shifted
                // so the leftmost starts just after the left turn button. For example, with
                // spacing 4, a 20-wide left turn button and the leftmost button at X=10, distance
                // is 20+4-10=14, moving it to X=24.
                if (maxMark > this.pnlButtonNew.Width)
                {
                    btnUDFOPButton.Visible = true;
                    btnTaxisButton.Visible = true;
                    btnUDFOPButton.BringToFront();
                    btnTaxisButton.BringToFront();
                    btnTaxisButton.Location = new Point(this.pnlButtonNew.Width - btnTaxisButton.Width, 0);
                    int distance = btnUDFOPButton.Width + buttonSpacing - minMark;
                    // This shift also moves hidden non-turn controls, keeping their relative
                    // positions.
                    foreach (Control c in this.pnlButtonNew.Controls)
                    {
                        if (c.GetType() == typeof(TSTurnButton)) continue;
                        c.Location = new Point(c.Location.X + distance, c.Location.Y);
                    }
                }
                else
                {
                    // When everything fits, the turn buttons are hidden and the leftmost control
                    // is moved to X=buttonSpacing.
                    btnUDFOPButton.Visible = false;
                    btnTaxisButton.Visible = false;
                    int distance = buttonSpacing - minMark;
                    foreach (Control c in this.pnlButtonNew.Controls)
                    {
                        if (c.GetType() == typeof(TSTurnButton)) continue;
                        c.Location = new Point(c.Location.X + distance, c.Location.Y);
                    }
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// 显示Button面板
        /// </summary>
        protected void ShowTaxisAndField(
            TSImageButtonNew btnTaxis,
            TSImageButtonNew btnFieldShow,
            TSImageButtonNew btnFilterNew,
            TSButtonPanel pnlQuery,
            TSButtonPanel pnlCommon,
            TSButtonPanel pnlPrint,
            TSButtonPanel pnlMore,
            TSButtonPanel pnlStudy,
            Panel pnlButtonNew
            )
        {
            // Click handlers are wired before the config checks, so the buttons act even when the
            // layout is left unchanged.
            if (btnTaxis != null)
            {
                btnTaxis.Click += new EventHandler(OnBtnTaxisAction);
            }
            if (btnFieldShow != null)
            {
                btnFieldShow.Click += new EventHandler(OnBtnUDF);
            }
            if (btnFilterNew != null)
            {
                btnFilterNew.Click += new EventHandler(OnBtnFilter);
            }

            string strBizObjID = "";
            if (this.PageParms.ContainsKey("_BizObjID"))
            {
                strBizObjID = this.PageParms["_BizObjID"].ToString().TrimEnd();
            }
            // A missing or blank _BizObjID becomes 0 and ends the method; a non-numeric value
            // makes Convert.ToInt32 throw.
            int nBizObjID = Convert.ToInt32(strBizObjID == "" ? "0" : strBizObjID);
            if (nBizObjID == 0)
            {
                return;
            }

            //查找业务对象配置
            DataTable BizObj = (DataTable)RequestBizObjData.Request(nBizObjID, "_BizObj");
            if (BizObj.Rows.Count <= 0)
            {
                return;
            }

            // Non-zero CriteriaPageHideSort / CriteriaPageHideResult in the first business-object
            // row hide the sort and field-show buttons respectively.
            int nHideSort = Convert.ToInt32(BizObj.Rows[0]["CriteriaPageHideSort"]);
            int nHideResult = Convert.ToInt32(BizObj.Rows[0]["CriteriaPageHideResult"]);
            int nSpace = 0;//组间隔

            // With both hidden, the query panel shrinks by one button width plus
            // horizontalSpacing, and the following panels move left by the same amount. For
            // example, a 60-wide btnTaxis and spacing 8 give nSpace 68.
            if (nHideSort != 0 && nHideResult != 0)
            {
                btnTaxis.Visible = false;
                btnFieldShow.Visible = false;
                nSpace = btnTaxis.Width + horizontalSpacing;
            }
            else if (nHideSort != 0)
            {
                btnTaxis.Visible = false;
                // With only sort hidden, the field-show button moves up into the sort button's
                // slot, by its height plus verticalSpacing.
                btnFieldShow.Location = new Point(btnFieldShow.Location.X, btnFieldShow.Location.Y - btnTaxis.Height - verticalSpacing);
            }
            else if (nHideResult != 0)
            {
                btnFieldShow.Visible = false;
            }

            //减少组间距
            pnlQuery.Width = pnlQuery.Width - nSpace;
            if (pnlCommon != null)
            {
                pnlCommon.Location = new Point(pnlCommon.Location.X - nSpace, pnlCommon.Location.Y);
            }
            if (pnlPrint != null)
            {
                pnlPrint.Location = new Point(pnlPrint.Location.X - nSpace, pnlPrint.Location.Y);
            }
            if (pnlMore != null)
            {
                pnlMore.Location = new Point(pnlMore.Location.X - nSpace, pnlMore.Location.Y);
            }
            if (pnlStudy != null)
            {
                pnlStudy.Location = new Point(pnlStudy.Location.X - nSpace, pnlStudy.Location.Y);
            }

        }

        /// <summary>
        /// Each of these three handlers forwards a fixed action name to the presentation and
        /// reports any error.
        /// </summary>
        private void OnBtnFilter(object sender, EventArgs e)
        {
            try
            {
                this.QueryPresentation.PerformAction("btnFilter");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //用户调整按钮
        private void OnBtnUDF(object sender, EventArgs e)
        {
            try
            {
                this.QueryPresentation.PerformAction("btnFieldShow");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void OnBtnTaxisAction(object sender, EventArgs e)
        {
            try
            {
                this.QueryPresentation.PerformAction("btnTaxis");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 设置【更多】按钮菜单
        /// </summary>
        protected void SetMoreButton(TSButtonPanel pnlMore, TSImageButtonNew btnMoreNew)
        {
            // Builds the More drop-down from the button config rows and hides pnlMore when there
            // are none.
            DataTable dtMoreMenu = new DataTable();

            // The adapter is fetched lazily. The as cast leaves mButton null if AdapterButton is
            // not an AdapterButtonToolStrip.
            if (this.mButton == null)
            {
                this.mButton = this.QueryPresentation.AdapterButton as AdapterButtonToolStrip;
            }

            DataView dataView = this.mButton.ButtonConfigTable.DefaultView;
            // Keeps enabled rows whose MTButtonParent is 'More', minus rows whose MTButtonText
            // matches the excluded pattern. The filter is set on the table's shared DefaultView,
            // so it stays in place for any later reader of that view.
            dataView.RowFilter = "isnull(Enabled,0)<>0 and MTButtonText not like '\\\\' and MTButtonParent='More' ";

            dtMoreMenu = dataView.ToTable();

            int nCount = dtMoreMenu.Rows.Count;

            ToolStripButton[] toolMenu = null;

            DataRow drItem = null;

            String strText = null;

            ToolStripButton tsBtnItem = null;

            SizeF stringSize = new SizeF();

            //采用菜单的方式：根据字符串长度计算菜单宽度

            if (nCount > 0)
            {
                toolMenu = new ToolStripButton[nCount];
                for (int i = 0; i < nCount; i++)
                {
                    drItem = dtMoreMenu.Rows[i];
                    strText = drItem["MTButtonText"].ToString().TrimEnd();
                    tsBtnItem = new ToolStripButton(strText);
                    // Each item's width is set to the measured pixel width of its text in the
                    // item's font.
                    using (Graphics g = this.CreateGraphics())
                    {
                        stringSize = g.MeasureString(strText, tsBtnItem.Font);
                    }

                    //1.设置菜单宽度自适应字符个数
                    tsBtnItem.Width = (int)stringSize.Width;

                    //菜单必须区分 因此在前面加Button_
                    tsBtnItem.Name = "Button_" + drItem["MTButtonAction"].ToString().TrimEnd();
                    tsBtnItem.Click += new EventHandler(OnBtnAction_MoreMenu);
                    toolMenu[i] = tsBtnItem;
                }

                pnlMore.Visible = true;
                btnMoreNew.Items = toolMenu;
            }
            else
            {
                pnlMore.Visible = false;
            }
        }

        //【更多】菜单按钮事件
        private void OnBtnAction_MoreMenu(object sender, EventArgs e)
        {
            // Shared by the More and report-config menus. For example, an item named
            // "Button_Export" runs action "Export" and then notifies subclasses through
            // AfterButtonAction.
            try
            {
                //去掉前缀Button_
                string strActionName = (sender as ToolStripButton).Name.Substring(7);

                this.QueryPresentation.PerformAction(strActionName);

                //点击菜单按钮时向子类发出通知。
                AfterButtonAction(strActionName);
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 报表配置菜单
        /// </summary>
        protected void SetReportConfig(TSImageButtonNew btnReportConfigNew)
        {
            if (this.mButton == null)
            {
                this.mButton = this.QueryPresentation.AdapterButton as AdapterButtonToolStrip;
            }

            // Picks the three report-template actions by action name only, with no Enabled check.
            // When none exist, the button's Items are left untouched.
            DataRow[] dRows = mButton.ButtonConfigTable.Select(" MTButtonAction in('GenReportTemp', 'ReportTemplateConfig1', 'ReportTemplateConfig2') ");
            int nCount = dRows.Length;

            ToolStripButton[] toolMenu = null;

            DataRow drItem = null;

            String strText = null;

            ToolStripButton tsBtnItem = null;

            //采用菜单的方式：根据字符串长度计算菜单宽度

            if (nCount > 0)
            {
                toolMenu = new ToolStripButton[nCount];
                for (int i = 0; i < nCount; i++)
                {
                    drItem = dRows[i];
                    strText = drItem["MTButtonText"].ToString().TrimEnd();
                    tsBtnItem = new ToolStripButton(strText);

                    //1.设置菜单宽度自适应字符个数
                    using (Graphics g = this.CreateGraphics())
                    {
                        tsBtnItem.Width = (int)g.MeasureString(strText, tsBtnItem.Font).Width;
                    }

                    //菜单必须区分 因此在前面加Button_
                    tsBtnItem.Name = "Button_" + drItem["MTButtonAction"].ToString().TrimEnd();
                    // Report items reuse the More handler, so they also trigger AfterButtonAction.
                    tsBtnItem.Click += new EventHandler(OnBtnAction_MoreMenu);
                    toolMenu[i] = tsBtnItem;
                }
                btnReportConfigNew.Items = toolMenu;
            }

        }

        /// <summary>
        /// 初始化【打印按钮】
        /// </summary>   
        protected void SetPrintButton(TSImageButtonNew btnPrintNew, TSImageButtonNew btnPreviewNew)
        {

            // Builds the print and preview buttons from the child buttons of the "DirectPrint" and
            // "PreviewReport" parents. Each child list is also stored in printButtonMap under the
            // parent's action name, replacing any earlier entry, so OnBtnAction_Menu can find the
            // child to click. When a parent button is not found, its UI button is left unchanged.
            Dictionary<IERPButton, List<IERPButton>> child =
               new Dictionary<IERPButton, List<IERPButton>>();

            IERPButton mPrintButton = null;
            IERPButton mPreviewButton = null;

            child = this.mButton.GetDictChildButtons;

            mPrintButton = this.mButton.GetButtonInAll("DirectPrint");

            //直接打印按钮所有子项
            List<IERPButton> firstShowList = null;
            //预览按钮所有子项
            List<IERPButton> nextShowList = null;

            ToolStripButton[] firstShow = null;

            ToolStripButton[] nextShow = null;

            ToolStripButton tsBtnItem = null;

            ToolStripButton toolStripItem = null;           

            string text = null;            
            SizeF stringSize;
            #region 设置子菜单  显示条件限制
            //取得直接打印菜单条目：
            if (null != mPrintButton)
            {
                if (child.ContainsKey(mPrintButton))
                {
                    firstShowList = child[mPrintButton];

                    if (!this.printButtonMap.ContainsKey("DirectPrint"))
                    {
                        this.printButtonMap.Add("DirectPrint", firstShowList);
                    }
                    else
                    {
                        this.printButtonMap["DirectPrint"] = firstShowList;
                    }

                    int count = firstShowList.Count;

                    firstShow = new ToolStripButton[count];

                    for (int i = 0; i < count; i++)
                    {
                        text = firstShowList[i].Text;
                        tsBtnItem = new ToolStripButton(text);
                        using (Graphics g = this.CreateGraphics())
                        {
                            stringSize = g.MeasureString(text, tsBtnItem.Font);
                        }

                        //1.设置菜单宽度自适应字符个数
                        tsBtnItem.Width = (int)stringSize.Width;

                        //菜单必须区分 因此在前面加DirectPrint_
                        tsBtnItem.Name = "DirectPrint_" + text;
                        tsBtnItem.Click += new EventHandler(OnBtnAction_Menu);
                        firstShow[i] = tsBtnItem;
                    }

                    //直接打印按钮菜单：
                    btnPrintNew.Items = firstShow;
                    btnPrintNew.DropDown = true;
                }
                else
                {
                    //无子菜单时直接打印
                    btnPrintNew.Items = new ToolStripButton[0] { };
                    btnPrintNew.DropDown = false;
                    btnPrintNew.Click += new EventHandler(OnBtnAction_Direct);
                }
            }


            //取得预览菜单条目
            mPreviewButton = this.mButton.GetButtonInAll("PreviewReport");

            if (null != mPreviewButton)
            {
                if (child.ContainsKey(mPreviewButton))
                {
                    nextShowList = child[mPreviewButton];

                    if (!this.printButtonMap.ContainsKey("PreviewReport"))
                    {
                        this.printButtonMap.Add("PreviewReport", nextShowList);
                    }
                    else
                    {
                        this.printButtonMap["PreviewReport"] = nextShowList;
                    }

                    int count = nextShowList.Count;

                    nextShow = new ToolStripButton[count];

                    for (int i = 0; i < count; i++)
                    {
                        text = nextShowList[i].Text;

                        toolStripItem = new ToolStripButton(text);
                        // Same naming scheme as the print menu, keyed by "PreviewReport".
                        toolStripItem.Name = "PreviewReport_" + text;

                        SizeF sizeF;
                        using (Graphics g = this.CreateGraphics())
                        {
                            sizeF = g.MeasureString(text, toolStripItem.Font);
                        }

                        toolStripItem.Width = (int)sizeF.Width;
                        toolStripItem.Click += new EventHandler(OnBtnAction_Menu);
                        nextShow[i] = toolStripItem;
                    }

                    //预览菜单按钮：
                    btnPreviewNew.Items = nextShow;
                    btnPreviewNew.DropDown = true;
                }
                else
                {
                    //无子菜单时直接预览
                    btnPreviewNew.Items = new ToolStripButton[0] { };
                    btnPreviewNew.DropDown = false;
                    btnPreviewNew.Click += new EventHandler(OnBtnAction_Preview);
                }
            }
        }
        #endregion

        //直接打印
        private void OnBtnAction_Direct(object sender, EventArgs e)
        {
            try
            {
                this.QueryPresentation.PerformAction("DirectPrint");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        //预览报表
        private void OnBtnAction_Preview(object sender, EventArgs e)
        {
            try
            {
                this.QueryPresentation.PerformAction("PreviewReport");
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        //按钮事件
        private void OnBtnAction_Menu(object sender, EventArgs e)
        {
            try
            {
                // Splits the item name at its first underscore into the map key and the child
                // text. For example, "PreviewReport_Summary_A" gives key "PreviewReport" and text
                // "Summary_A", because neither key contains an underscore. The first child with
                // that text is clicked. Exceptions here are discarded without being reported
                // through DealWithError.
                string SstrManuActionName = (sender as ToolStripButton).Name;

                //本窗口控件事件
                int idx = SstrManuActionName.IndexOf("_");
                if (idx >= 0)
                {
                    string header = SstrManuActionName.Substring(0, idx);
                    string actionName = SstrManuActionName.Substring(idx + 1);

                    if (printButtonMap.ContainsKey(header))
                    {
                        foreach (IERPButton item in printButtonMap[header])
                        {
                            if (item.Text == actionName)
                            {
                                item.PerformClick();
                                break;
                            }
                        }

                    }
                }
            }
            catch
            {
            }

        }

        /// <summary>
        /// 按钮事件,通知子类
        /// </summary>
        protected virtual void AfterButtonAction(string strMTButtonAction)
        {

        }

        /// <summary>
        /// Button类型
        /// </summary>
        protected override Type AdapterButtonType
        {
            get
            {
                // Supplies the permission-page adapter type in place of the base one.
                return typeof(AdapterButtonToolStripPerm);
            }
        }

        /// <summary>
        /// 结果类型
        /// </summary>
        protected override Type AdapterResultType
        {
            get
            {
                // Supplies the permission-page result adapter type.
                return typeof(ItemAttribQueryPage_PermResult);
            }
        }

        /// <summary>
        /// 表现器类型
        /// </summary>
        protected override Type PresentationQueryType
        {
            get
            {
                // Supplies the permission-page presentation type.
                return typeof(PresentationQueryPerm);
            }
        }

        /// <summary>
        /// 获得表现器时，注册编辑页面显示事件
        /// </summary>
        /// <returns></returns>
        protected override PresentationQuery OnGetPresentationQuery()
        {
            // Keeps the presentation in presentationQuery and subscribes to its UIShowEdit, so
            // every edit page it opens gets a close handler.
            this.presentationQuery = base.OnGetPresentationQuery();
            if (this.presentationQuery != null)
            {
                this.presentationQuery.UIShowEdit += new UIShowEditEventHandler(PresentQuery_UIShowEdit);
            }

            return this.presentationQuery;
        }

        void PresentQuery_UIShowEdit(object sender, UIShowEditEventArgs e)
        {
            // Each edit page shown from this query refreshes the list when it closes; see
            // EditPage_SWClosePage.
            e.EditPage.SWClosePage += new EventHandler(EditPage_SWClosePage);
        }

        void EditPage_SWClosePage(object sender, EventArgs e)
        {
            // Only IPageApp senders are checked, and the query is re-run only when the closed page
            // reports dirty data.
            if (!(sender is IPageApp))
            {
                return;
            }

            if (((IPageApp)sender).IsDataDirty)
            {
                this.presentationQuery.PerformQuery4Refresh();
            }
        }

        public TSDataGridViewExt TSGridMain
        {
            get
            {
                // Exposes the main result grid to outside callers.
                return grdMain;
            }
        }
        /// <summary>
        /// <see cref="ZalveZa.BaseType.SWIWinForm.Dispose"/>
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // pendingDisposable is disposed only on an explicit Dispose, not during
                // finalization, and before the base class tears down the control.
                if (null != pendingDisposable)
                {
                    pendingDisposable.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region InitializeComponent
        /// <summary>
        /// Designer layout: title and button strips 798 wide inside a 798x546 page, with font-based
        /// auto-scaling.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.pnlTitle.Size = new System.Drawing.Size(798, 44);
            this.pnlButton.Size = new System.Drawing.Size(798, 40);
            // 
            // UIQueryPerm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UIQueryPerm";
            this.Size = new System.Drawing.Size(798, 546);
            this.ResumeLayout(false);
        }
        #endregion
    }


}
