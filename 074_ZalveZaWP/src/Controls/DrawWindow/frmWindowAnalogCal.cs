/*
 * Drives a window price-calculation page: it shows a window drawing, a parameter grid bound to one
 * data row, and a price formula table. The constructor builds the helpers (drawing utility, price
 * formula, row data list, grid helper) and reads the page arguments. PreShowPage then loads the
 * parameter row, and OnLoad reads that row to pick the item's parameter limit groups and collapse
 * the footer panel. Event handlers move the shared state between these parts: the footer height
 * and the m_hideGrog/m_isInitSplitSize pair, the WindowStateUtil.WindowState flag list, and the
 * current data row. They then refresh the drawing, the grid and the price in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.WP;
using TS.Data.SQLHelper;
using ZalveZa.PageCommon;
using TS.Data.EntityModel;

using TS.Data.BLL;
using CYSAREX.Data.Contants;
using ZalveZa.UIBase.Ctrls;
using ZalveZa.WP.Controls.DrawWindow.Base;
using ZalveZa.Controls;
using System.Text;
using ZalveZa.Common;
using ZalveZa.WP.IArgs;
using ZalveZa.WP.Classes.DrawWindow;


namespace ZalveZa.WP.Controls.DrawWindow
{
    public partial class frmWindowAnalogCal : UIPageBase
    {
        #region 构造函数
        public frmWindowAnalogCal(StringDict pageParms)
        {           
            // Every setup step runs inside this try. An exception at any step is shown in a
            // message box owned by this form and is not rethrown, so the form can still be created
            // with only the steps before the failure done.
            try
            {
                InitializeComponent();
                // The page opens maximized. The pop width and height below are fixed sizes in
                // pixels.
                this.WindowState = FormWindowState.Maximized;
                this.PopCtrlWidth = 580;
                this.PopCtrlHeight = 750;
                //绘制部分
                this.MyDrawShowUtil = new DrawWindowShowUtil(this.doorPic, null);
                this.MyDrawShowUtil.BelongFormType = enDoorFormType.Win;

                this.MyPriceFormula = new WindowPriceFormula();
                // dataListParms wraps the page's dataSource and holds the single row being edited.
                // The grid helper, PreShowPage, OnLoad and the event handlers all read and write
                // through it.
                this.dataListParms = new SqlDataListHelper(this.dataSource);
                this.MyparmGridOpt = new TSDataGridViewHelper(grdParm, null, this.dataListParms, null);
                // Grid column names are matched to database column names as-is, so a grdParm
                // column must be named exactly like its data column to bind.
                this.MyparmGridOpt.DBColumnNameVSDataGridViewColumnNameMode = DBColName_VS_DGVColName.EqualDBColname;

                // The page is set up as a data-operation frame in update mode. PageOPType is
                // tested again in the prompt handler to decide whether to collapse or restore the
                // footer.
                this.PageFrameType = enPageFrameType.DataOp;
                this.PageOPType = enPageOPType.Update;


                this.MyPageType = enPageType.WindowAnalogCal;
                // The title is looked up by page type. It is reused in the process title below and
                // in the log lines written on dispose.
                this.Title = CYSAREX.Data.BLL.Contants.StyleBaseContants.PageTypeTitleMap.GetTitleByKey(this.MyPageType);


                // DeepClone is copied only when the caller supplied it, so myPageOPerator
                // otherwise keeps its own default.
                if (pageParms.ContainsKey(StyleBaseContants.DeepClone))
                    myPageOPerator.deepClone = pageParms.TrueKeyValue(StyleBaseContants.DeepClone);

                // A direct cast: a value of another type throws InvalidCastException, which the
                // catch block reports. A null value passes through, and InitParmLimitArgsIfAddNew
                // checks for that null before using the arguments.
                m_currArgs = (WindowParmLimitArgs)pageParms.TrueKeyValue(StyleBaseContants.WindowParmLimitArge);

                //得到功能使用权限
                m_htUsableResource = this.WindowFunBSUtil.GetUnurableResource(this.MyPageType);

                // Binding the memo box to the MemoInfo column lets the data helpers read and write
                // its text by column name.
                this.txtMemoInfo.MyColumnName = StyleBaseDeclare.ColumnNames.MemoInfo;


                // The builder gets a single append, so the label text is just the total unit price
                // caption.
                StringBuilder sb = new StringBuilder();
                sb.Append(StyleBaseContants.TotalUnitPrice_CN);



                this.tsxLabel1.MyText = sb.ToString();


                //计算框
                PageCommon.ParamWinDocking.SetProcessTitleWithParentPageTitle(this, CYSAREX.Data.BLL.Contants.StyleBaseContants.CurrProcessTitle, this.Title);
            }
            catch (Exception ex)
            {
                // Only the message is shown. The stack trace is dropped and the constructor
                // returns normally.
                MessageBox.Show(this, ex.Message);
            }

        }        
        #endregion


        #region 扩展方法
        /// <summary>
        /// 在加载界面前执行的方法，如果是子类，可扩展业务初始化,虚函数
        /// </summary>
        public override void PreShowPage()
        {
            // The base setup runs first so that the work below starts from an initialized page.
            base.PreShowPage();

            // Loads the parameter row for this page type. OnLoad reads ItemNCodeID and OrderCode
            // from this row, so the row must be initialized before the form loads.
            this.dataListParms.InitData(ZalveZa.WP.PageParm.Params, this.MyPageType);

            this.lblCenter.BackColor = Color.Transparent;
            this.lblRight.BackColor = Color.Transparent;
            // The footer gets the shared footer-centre frame image, and both footer labels are
            // made transparent so the image shows through them.
            pnlFooter.BackgroundImage = DataSourceOPHelper.GetPageFrame(enPageFrameType.FooterCenter);
            PageCommon.ParamWinDocking.SetProcessBack(this);

            // Function permissions are merged last, after the footer controls have been set up.
            this.MergeFunUsableResource();
        }
        #endregion

        #region 初始化
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The view is refreshed before base.OnLoad raises the Load event, so Load handlers
            // already see the refreshed dataSource.
            this.myPageOPerator.DrifitRefreshView(this.dataSource);
            base.OnLoad(e);

            // The last-item ID and quote type name are cleared on every load, so no value carries
            // over from a previous load.
            this.MyLastItemNCodeID = 0;
            this.LastQuoteTypeName = string.Empty;
            // A blank OrderCode marks the row as a new record. m_IsAdd controls both the argument
            // copy in InitParmLimitArgsIfAddNew and the price calculation in the button handler.
            string strItemNCodeID = this.dataListParms.GetStringValue(ZalveZa.BaseType.StyleBaseDeclare.ColumnNames.ItemNCodeID);
            this.m_IsAdd = this.dataListParms.GetStringValue(ZalveZa.BaseType.StyleBaseDeclare.ColumnNames.OrderCode) == "";

            // The last drawn item ID is taken only if an entry for this page type exists. Because
            // Exists was checked first, the FirstOrDefault that follows finds a match.
            if (StyleBaseContants.LastDrawItemNCodeID.Exists(p => p.pageType == this.MyPageType))
            {
                this.MyLastItemNCodeID = Convert.ToInt64(StyleBaseContants.LastDrawItemNCodeID.FirstOrDefault(p=>p.pageType == this.MyPageType).itemNCodeID);
            }
            // Convert.ToInt64 throws FormatException on an empty or non-numeric string, and a null
            // string becomes 0. The third argument is true as long as MyPageType keeps the value
            // the constructor set.
            this.MyParmLimitBills = WindowParmLimitBS.GetWindowParmGroupByItemNCodeAndWindowCategory(this.dataSource, Convert.ToInt64(strItemNCodeID), this.MyPageType == enPageType.WindowAnalogCal, false);

            // With no parameter groups the method returns early, so MyParmLimitBill, MaxGrPos and
            // the footer collapse below are all left unset.
            if (this.MyParmLimitBills.Count == 0) return;

            // The first group is the default choice.
            this.MyParmLimitBill = this.MyParmLimitBills[0]; //默认先选第1个

            // MaxGrPos is taken from the row count of the formula table at load time.
            this.MaxGrPos = this.MyPriceFormula.DataView.Table.Rows.Count;

            // The flag makes this collapse run only once for each form instance. Example: a footer
            // 400 high is saved into m_isInitSplitSize, then shrunk to 100, and the splitter
            // distances are set to 285 and 165 before the panel sizes are applied.
            if (!m_IsInitSplitDisIfHideGrog)
            {
                this.m_hideGrog = true;
                this.m_isInitSplitSize = this.pnlFooter.Height;
                this.pnlFooter.Height = 100;
                this.m_IsInitSplitDisIfHideGrog = true;
                this.m_splitDistanceParm1 = 285;
                this.m_splitDistanceParm2 = 165;
                this.SetPnlWinCatShowSize();
            }
        }
        #endregion

        #region 图形化设置区

        #region 设置显示参数区
        #region  控制区
        /// <summary>
        /// 设置大类窗户图标显示
        /// </summary>
        public void MovePanelHeightSet()
        {
            // Toggles the footer height. Example: with the footer at 100 after OnLoad, 100 < 750,
            // so it becomes 900 and m_hideGrog is set to true. On the next call 900 ≥ 750, so it
            // goes back to the saved size (say 400) and m_hideGrog becomes false.
            if (this.pnlFooter.Height < 750)
            {
                this.pnlFooter.Height = 900;
                this.m_hideGrog = true;
            }
            else
            {
                this.pnlFooter.Height = this.m_isInitSplitSize;
                this.m_hideGrog = false;
            }
        }
        #endregion

        #region 设置图形显示数据
        /// <summary>
        /// 插入新项或者编辑当前项；
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bspnlCtrl_OnCustomDataHandle(object sender, PromptReturnArgs e)
        {
            //证明添加项，并且是窗户，默认按钮可以被使用
            //DestinationPromptID 为 2 证明没选中，为避免出错默认如此
            if (e.DestinationPromptID == 2 && PageOPType == enPageOPType.AddAfter && this.MyPageType == enPageType.WindowAnalogCal)
            {
                // Only a warning is shown. The method keeps going and still adjusts the layout and
                // the window state below.
                this.ShowMessage("请手动绑定NStyle窗户样式！");
            }
            // In add-after or update mode, the current splitter distances are saved first and the
            // footer is collapsed if it isn't already. These distances (255/175) differ from the
            // 285/165 that OnLoad uses.
            if (PageOPType == enPageOPType.AddAfter || PageOPType == enPageOPType.Update)
            {
                m_PageOPTypeSplitDistanceParm1 = this.splitContainer1.SplitterDistance;
                m_PageOPTypeSplitDistanceParm2 = this.splitContainer2.SplitterDistance;
                if (!m_hideGrog)
                {
                    this.m_hideGrog = true;
                    // The height is saved before it is changed to 100, so the restore branch below
                    // can put it back.
                    this.m_isInitSplitSize = this.pnlFooter.Height;
                    this.pnlFooter.Height = 100;
                    this.m_splitDistanceParm1 = 255;
                    this.m_splitDistanceParm2 = 175;
                    this.SetPnlWinCatShowSize();
                }
            }
            else
            {
                // In any other mode the footer is restored. A saved size of 750 or more is reused,
                // and anything smaller is replaced by 850. Example: a saved 400 restores the
                // footer to 850, not to 400.
                SetOtherSplitDistanceIfSelfPageOumitted();
                if (m_hideGrog)
                {
                    this.m_hideGrog = false;
                    if (this.m_isInitSplitSize >= 750)
                        this.pnlFooter.Height = this.m_isInitSplitSize;//重置; 
                    else
                        this.pnlFooter.Height = 850;//重置;
                    this.SetPnlWinCatShowSize();
                }
            }


            // The ReferenceItemNCode flag in WindowState is present only in update mode. The
            // button handler below checks this flag to choose how to rebuild the drawing style.
            if (PageOPType == enPageOPType.Update)
            {
                WindowStateUtil.WindowState.Add(WindowDraw_Cloumn_Name.ReferenceItemNCode);
            }
            else
            {
                WindowStateUtil.WindowState.Remove(WindowDraw_Cloumn_Name.ReferenceItemNCode);

            }
        }
        #endregion
        #endregion
        #endregion

        #region 功能相关函数组
        /// <summary>
        /// 获取某一个项目详细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void windBillExpenselibHeaderID_OnButton2Click(object sender, PopReturnParmValueArgs e)
        {
            // The popup result is kept in m_currDialogResult, and the drawing is cleared before it
            // is rebuilt from the new selection.
            this.m_currDialogResult = this.CustomPop(e);
            this.SetRelationConstructionProgramme();
            this.MyDrawShowUtil.Clear();
            // When the state holds a reference entry that converts to a nonzero number, the button
            // groups are rebuilt from that reference. Otherwise MyWindowFunNCodeID is recomputed
            // from the row, the last item ID and the state before the rebuild.
            if (this.WindowStateUtil.WindowState.FirstOrDefault(s=>s == WindowDraw_Cloumn_Name.ReferenceItemNCode).ToInt64() != 0)
            {
                this.RefrashBtnGrog(this.MyLastItemNCodeID, this.WindowStateUtil.WindowState.Find(s=>s == WindowDraw_Cloumn_Name.ReferenceItemNCode).ToInt64());
            }
            else
            {
                this.MyWindowFunNCodeID = StyleConstructionBuildUtil.Oprator.GetWindowFunNCode(this.dataListParms, this.MyLastItemNCodeID, this.WindowStateUtil.WindowState, this.VSResultEn, true);
                this.RefrashBtnGrog(this.MyLastItemNCodeID, this.WindowStateUtil.WindowState.ToInt64(WindowDraw_Cloumn_Name.ReferenceItemNCode));
            }
            // The order matters here. The drawing and grid are refreshed first, then the chosen
            // style ID is written into the current row, then the adjust-column values are closed,
            // the form data is collected and the price is calculated from that updated row.
            this.RefreshDrawWindow();
            this.RefreshParmGrid(true);
            this.dataListParms.GetCurrentDataRow()[StyleBaseDeclare.ColumnNames.WindowDrawStyleNCodeID] = this.MyWindowFunNCodeID;
            this.dataListParms.endGetAjustColumnDataValue();
            this.m_MyFormOPType = FormOPType.FormEdit;
            this.GetFormPageDataSource();
            CalculatePriceByPageParms(this.m_IsAdd);

            // The formula table and the current row are handed to the drawing utility only after
            // the price calculation, so it gets the recalculated values.
            this.MyDrawShowUtil.pNextNCodeDataTable = this.MyPriceFormula.DataView.Table;
            this.MyDrawShowUtil.pNextNCodeDr = this.dataListParms.GetCurrentDataRow();
        }

        /// <summary>
        /// 获取某一个金额类别
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void windBillExpenselibHeaderID_OnButtonClick(object sender, PromptClickEventArgs e)
        {
            // The popup arguments start with every login-user entry, then add the item IDs, the
            // rule sections and the estimate rows.
            SdBillExpensePopParmsForBASE Parms = new SdBillExpensePopParmsForBASE();
            foreach (KeyValuePair<string, object> item in StyleBaseContants.LoginUserInfo)
            {
                Parms.Add(item.Key, item.Value);
            }
            Parms.Add(StyleBaseDeclare.ColumnNames.WindowDrawItemNCodeID, MyItemNCodeID);
            // The value 17 is passed as a fixed long constant and does not come from the current
            // row.
            Parms.Add(StyleBaseDeclare.ColumnNames.BelongItemNCodeID, (long)17);

            // The parameter IDs are joined with '|'. Example: IDs 3, 7 and 12 give "3|7|12", and
            // an empty list gives an empty string.
            Parms.Add(StyleBaseDeclare.ColumnNames.CalculateRuleSectionID, string.Join("|", this.m_currItemParam.HashAllParamID.ConvertAll(p => p.ToString()).ToArray()));//点击项目类别共享
            Parms.Add(StyleBaseContants.EstimateParm, m_estimateParm.BelongDataRows);

            // The current price formula is passed to the quote page through the event arguments,
            // so that page works from the same formula object.
            WindowPriceFormula formulaSource = func_GetPriceFormula();
            e.Add(StyleBaseContants.tsFormulaBelongMemory, formulaSource);

            e.HtParms = Parms;
            PageCommon.CommQuoteDataPage quoteDataForm = new PageCommon.CommQuoteDataPage(e, "");

            // Show is modeless, so this handler returns at once and does not wait for the quote
            // page to close.
            quoteDataForm.Show();
        }

        /// <summary>
        /// 设置引用费用编辑器。
        /// </summary>
        /// <param name="dtParm"></param>
        /// <param name="dicEditor"></param>
        public void SetEditor(DataTable dtParm, Dictionary<string, ITSEditor> dicEditor)
        {
            // The parameter table, the system formula fields, the given editors and this page's
            // cell formula list are passed to the expense detail panel in one call.
            this.bspnlBillExpenseDetail.InitControls(dtParm,
                                        StyleBaseDeclare.PTFormulaSysFields,
                                        dicEditor,
                                        this.m_dicCellTextFormulaList);
        }
        #endregion
        /// <summary>
        /// Copies the four selection values from the event into this form's fields, where other
        /// code on the page can read them.
        /// </summary>
        private void bspnlBillExpenseDetail_OnTSDoorInfo(object sender, TSDoorInfoArgs e)
        {
            this.expenseDefinedSOKey = e.ExpenseDefinedSOKey;
            this.selectDoorParmGroupHeaderID = e.SelectDoorParmGroupHeaderID;
            this.criteriaExpenseItems = e.CriteriaExpenseItems;
            this.functionResources = e.FunctionResources;
        }
        #region 注销和释放资源
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The log lines come before and after base.Dispose, so a missing second line shows
            // that the base dispose did not finish.
            Logger.Wirte(Logger.INFO, "\r\n" + this.Title + "页面销毁" + "\r\n\r\n");

            base.Dispose(disposing);
            Logger.Wirte(Logger.INFO, this.Title + "页面销毁完毕" + "\r\n\r\n");
        }
        #endregion
        /// <summary>
        /// Runs only for a new record (m_IsAdd) with non-null arguments. Each column is copied only
        /// when the arguments contain its key, so a column that isn't passed keeps the value
        /// already loaded into the row.
        /// </summary>
        private void InitParmLimitArgsIfAddNew()
        {
            if (this.m_IsAdd && m_currArgs != null)
            {
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.ItemNCodeID)) this.dataListParms[StyleBaseDeclare.ColumnNames.ItemNCodeID] = m_currArgs[StyleBaseDeclare.ColumnNames.ItemNCodeID];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.ParentItemNCodeID)) this.dataListParms[StyleBaseDeclare.ColumnNames.ParentItemNCodeID] = m_currArgs[StyleBaseDeclare.ColumnNames.ParentItemNCodeID];

                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.DealerExpenseClassID)) this.dataListParms[StyleBaseDeclare.ColumnNames.DealerExpenseClassID] = m_currArgs[StyleBaseDeclare.ColumnNames.DealerExpenseClassID];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.WindowCategory)) this.dataListParms[StyleBaseDeclare.ColumnNames.WindowCategory] = m_currArgs[StyleBaseDeclare.ColumnNames.WindowCategory];

                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.AdjustColumnDataValue)) this.dataListParms[StyleBaseDeclare.ColumnNames.AdjustColumnDataValue] = m_currArgs[StyleBaseDeclare.ColumnNames.AdjustColumnDataValue];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.AdjustManualQuote)) this.dataListParms[StyleBaseDeclare.ColumnNames.AdjustManualQuote] = m_currArgs[StyleBaseDeclare.ColumnNames.AdjustManualQuote];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.AdjustManualQuoteAuthorUserID)) this.dataListParms[StyleBaseDeclare.ColumnNames.AdjustManualQuoteAuthorUserID] = m_currArgs[StyleBaseDeclare.ColumnNames.AdjustManualQuoteAuthorUserID];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.AdjustLockedQuote)) this.dataListParms[StyleBaseDeclare.ColumnNames.AdjustLockedQuote] = m_currArgs[StyleBaseDeclare.ColumnNames.AdjustLockedQuote];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.LockedDiscount)) this.dataListParms[StyleBaseDeclare.ColumnNames.LockedDiscount] = m_currArgs[StyleBaseDeclare.ColumnNames.LockedDiscount];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.AdjustConfirmQuote)) this.dataListParms[StyleBaseDeclare.ColumnNames.AdjustConfirmQuote] = m_currArgs[StyleBaseDeclare.ColumnNames.AdjustConfirmQuote];

                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.DrawOption)) this.dataListParms[StyleBaseDeclare.ColumnNames.DrawOption] = m_currArgs[StyleBaseDeclare.ColumnNames.DrawOption];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.CanBypassWinPrice)) this.dataListParms[StyleBaseDeclare.ColumnNames.CanBypassWinPrice] = m_currArgs[StyleBaseDeclare.ColumnNames.CanBypassWinPrice];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.IsBasicStyleWindow)) this.dataListParms[StyleBaseDeclare.ColumnNames.IsBasicStyleWindow] = m_currArgs[StyleBaseDeclare.ColumnNames.IsBasicStyleWindow];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.ParentWindowDrawStyleNCodeID)) this.dataListParms[StyleBaseDeclare.ColumnNames.ParentWindowDrawStyleNCodeID] = m_currArgs[StyleBaseDeclare.ColumnNames.ParentWindowDrawStyleNCodeID];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.ParentWindowDrawStyleName)) this.dataListParms[StyleBaseDeclare.ColumnNames.ParentWindowDrawStyleName] = m_currArgs[StyleBaseDeclare.ColumnNames.ParentWindowDrawStyleName];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.WindowDrawStyleNCodeID)) this.dataListParms[StyleBaseDeclare.ColumnNames.WindowDrawStyleNCodeID] = m_currArgs[StyleBaseDeclare.ColumnNames.WindowDrawStyleNCodeID];

                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.WindowDrawWidth)) this.dataListParms[StyleBaseDeclare.ColumnNames.WindowDrawWidth] = m_currArgs[StyleBaseDeclare.ColumnNames.WindowDrawWidth];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.UseWindowDrawWidthPer)) this.dataListParms[StyleBaseDeclare.ColumnNames.UseWindowDrawWidthPer] = m_currArgs[StyleBaseDeclare.ColumnNames.UseWindowDrawWidthPer];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.UseWindowDrawHeightPer)) this.dataListParms[StyleBaseDeclare.ColumnNames.UseWindowDrawHeightPer] = m_currArgs[StyleBaseDeclare.ColumnNames.UseWindowDrawHeightPer];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.maxWindowDrawWidth)) this.dataListParms[StyleBaseDeclare.ColumnNames.maxWindowDrawWidth] = m_currArgs[StyleBaseDeclare.ColumnNames.maxWindowDrawWidth];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.minWindowDrawWidth)) this.dataListParms[StyleBaseDeclare.ColumnNames.minWindowDrawWidth] = m_currArgs[StyleBaseDeclare.ColumnNames.minWindowDrawWidth];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.WindowDrawHeight)) this.dataListParms[StyleBaseDeclare.ColumnNames.WindowDrawHeight] = m_currArgs[StyleBaseDeclare.ColumnNames.WindowDrawHeight];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.minWindowDrawHeight)) this.dataListParms[StyleBaseDeclare.ColumnNames.minWindowDrawHeight] = m_currArgs[StyleBaseDeclare.ColumnNames.minWindowDrawHeight];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.maxWindowDrawHeight)) this.dataListParms[StyleBaseDeclare.ColumnNames.maxWindowDrawHeight] = m_currArgs[StyleBaseDeclare.ColumnNames.maxWindowDrawHeight];

                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_WindowWidthColse)) this.dataListParms[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_WindowWidthColse] = m_currArgs[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_WindowWidthColse];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_WindowHeightColse)) this.dataListParms[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_WindowHeightColse] = m_currArgs[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_WindowHeightColse];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_WindowBackColse)) this.dataListParms[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_WindowBackColse] = m_currArgs[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_WindowBackColse];

                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_RangeHeight)) this.dataListParms[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_RangeHeight] = m_currArgs[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_RangeHeight];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_RangeColse)) this.dataListParms[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_RangeColse] = m_currArgs[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_RangeColse];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_RangeWidth)) this.dataListParms[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_RangeWidth] = m_currArgs[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_RangeWidth];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_RangeWidthHorColse)) this.dataListParms[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_RangeWidthHorColse] = m_currArgs[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_RangeWidthHorColse];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_Range2WidthHorColse)) this.dataListParms[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_Range2WidthHorColse] = m_currArgs[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_Range2WidthHorColse];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_RangeHorColse)) this.dataListParms[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_RangeHorColse] = m_currArgs[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_RangeHorColse];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.Range_ExtHorColse)) this.dataListParms[StyleBaseDeclare.ColumnNames.Range_ExtHorColse] = m_currArgs[StyleBaseDeclare.ColumnNames.Range_ExtHorColse];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_RangeHeihtHorColse)) this.dataListParms[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_RangeHeihtHorColse] = m_currArgs[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_RangeHeihtHorColse];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_Range2HeihtHorColse)) this.dataListParms[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_Range2HeihtHorColse] = m_currArgs[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_Range2HeihtHorColse];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_RangeHight)) this.dataListParms[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_RangeHight] = m_currArgs[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_RangeHight];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_Range2Height)) this.dataListParms[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_Range2Height] = m_currArgs[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_Range2Height];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_RangeHeightColse)) this.dataListParms[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_RangeHeightColse] = m_currArgs[StyleBaseDeclare.ColumnNames.FrameProfileItemNCode_RangeHeightColse];
                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.Range_ExtColse)) this.dataListParms[StyleBaseDeclare.ColumnNames.Range_ExtColse] = m_currArgs[StyleBaseDeclare.ColumnNames.Range_ExtColse];

                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.OutCloseMullion2ColorItemNCodeID)) this.dataListParms[StyleBaseDeclare.ColumnNames.OutCloseMullion2ColorItemNCodeID] = m_currArgs[StyleBaseDeclare.ColumnNames.OutCloseMullion2ColorItemNCodeID];

                if (m_currArgs.Contains(StyleBaseDeclare.ColumnNames.WindowPrice)) this.dataListParms[StyleBaseDeclare.ColumnNames.WindowPrice] = m_currArgs[StyleBaseDeclare.ColumnNames.WindowPrice];
                // hardwareSet is the only key here that does not go into the row. It only adds a
                // flag to WindowState.
                if (m_currArgs.Contains("hardwareSet")) this.WindowStateUtil.WindowState.Add("hardwareSet");

            }
        }

        public class ParmLimitArgs
        {

            public ParmLimitArgs(ParmLimitBillHelper _ParmLimitBillHeader, long _lItemNCodeID, string _strItemNCode, string _strDoorParmGroupHeaderID, Dictionary<string, TSEditor> _dicEditors)
            {
            }
        }
    }
}
