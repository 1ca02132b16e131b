/*
 * A query page for an overdue-invoice summary that builds its toolbar from button permission data
 * and hands each click to a presentation query object. On load it fills the "more" dropdown with
 * the extra configured buttons, turns the print and preview buttons into dropdowns when the
 * permission data gives them child buttons, and hides the sort and field-show buttons according to
 * the business object's settings. Clicked menu items carry their target in their Name, as an
 * action after "Button_" or a parent key before the first underscore. The layout and click code
 * read btnPerm and _Presentation, which the two overrides at the end assign.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.Controls;
using ZalveZa.PageCommon;
using ZalveZa.ConfigData;
using ZalveZa.Adapter;
using ZalveZa.IAdapter;

namespace ZalveZa.AM
{
    public partial class SMOverDateInvoiceSummary_q : ZalveZa.UIBase_Perm.UIQueryPerm
    {
        /// <summary>
        /// The base constructor receives the page parameters, which later serve as PageParms in
        /// SetSysBtnPanelItem and in the presentation query.
        /// </summary>
        public SMOverDateInvoiceSummary_q(StringDict pageParms)
            : base(pageParms)
        {
            // The toolbar controls exist only after this call, so all layout methods below must
            // run after construction.
            InitializeComponent();
        }

        #region 刷新按钮面板上的按钮
        /// <summary>
        /// 刷新按钮面板
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void SMOverDateInvoiceSummary_q_SizeChanged(object e, EventArgs o)
        {
            // Re-lays out the controls inside pnlButtonNew, showing the two scroll buttons only
            // when the visible controls are wider than the panel.
            try
            {
                int iButtonWidth = 0;   //按钮总宽度
                // 9999 is a sentinel larger than any expected X, so the first visible control
                // always replaces it. If no non-scroll control is visible it stays 9999, and both
                // shifts below become about 9999 pixels to the left.
                int iButtonLeft = 9999;    //最左边按钮的左位置

                //计算最左边按钮的左位置与显示按钮的总宽度
                foreach (Control ctrl in this.pnlButtonNew.Controls)
                {
                    // The check uses the exact runtime type, so only TSTurnButton instances are
                    // left out of the width total; hidden panels add nothing to it.
                    if (ctrl.Visible && ctrl.GetType() != typeof(TSTurnButton))
                    {

                        // Each visible control adds its width plus one spacing. With the designer
                        // panels at widths 256, 164 and 54 and spacing S, the total becomes 474 +
                        // 3S before the final spacing is added.
                        iButtonWidth = iButtonWidth + ctrl.Width + _ButtonSpace;

                        if (iButtonLeft > ctrl.Location.X)
                        {
                            iButtonLeft = ctrl.Location.X;
                        }
                    }
                    
                }

                //按钮的宽度加上间隔宽度
                iButtonWidth = iButtonWidth + _ButtonSpace;

                //判断按钮的总宽度是否已经超出了面板的宽度，如果是则显示收缩按钮，否则隐藏收缩按钮
                if (iButtonWidth > this.pnlButtonNew.Width)
                {

                    //显示收缩按钮
                    this.btnTurnLeft.Visible = true;
                    // Both scroll buttons are shown together, so one always appears with the
                    // other.
                    this.btnTurnRight.Visible = true;

                    //将收缩按钮放到最前面
                    this.btnTurnLeft.BringToFront();
                    // Bringing them to the front keeps them above the shifted panels, which can
                    // slide under the 12-pixel-wide scroll strips.
                    this.btnTurnRight.BringToFront();

                    //将右收缩按钮放到面板的最右边
                    this.btnTurnRight.Location = new Point(this.pnlButtonNew.Width - this.btnTurnRight.Width, 0);

                    //按钮左移的动态位置
                    int iLocationLeft = this.btnTurnLeft.Width + _ButtonSpace - iButtonLeft;


                    //把所有的按钮向左移
                    foreach (Control ctrl in this.pnlButtonNew.Controls)
                    {


                        //排除收缩按钮
                        if (ctrl.GetType() == typeof(TSTurnButton))
                              
                        {
                            continue;
                        }
 
                        // The shift is measured from the current leftmost control, so repeated
                        // resizes do not add up. With the left scroll button 12 wide, a spacing of
                        // 5 and the leftmost at X 15, the shift is 12 + 5 - 15 = 2, and the
                        // leftmost ends at 17, just right of the scroll strip.
                        ctrl.Location = new Point(ctrl.Location.X + iLocationLeft, ctrl.Location.Y);

                    }


                }
                else
                {


                    //隐藏收缩按钮.
                    this.btnTurnLeft.Visible = false;
                    this.btnTurnRight.Visible = false;

                    // With no scroll buttons the leftmost control is placed one spacing from the
                    // edge. With a spacing of 5 and leftmost at 15 the shift is -10.
                    int iLocationLeft = _ButtonSpace - iButtonLeft;

                    foreach (Control ctrl in this.pnlButtonNew.Controls)
                    {

                        //排除收缩按钮
                        if (ctrl.GetType() == typeof(TSTurnButton))
                        {
                            continue;
                        }

                        // Hidden controls are moved as well, so they stay aligned with the visible
                        // ones if they are shown later.
                        ctrl.Location = new Point(ctrl.Location.X + iLocationLeft, ctrl.Location.Y);

                    }
                }



            }
            catch (Exception ex)
            {
                // Any layout exception is passed to the shared error handler and is not rethrown,
                // so a failed resize leaves the controls where the loop stopped.
                Helper.WinFunction.DealWithError(ex);
            }
        }


        #endregion

        #region 页面打开进执行
        /// <summary>
        /// 载入事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void SMOverDateInvoiceSummary_q_Load(object e, EventArgs o)
        {
            // The three steps run in order inside one try. An exception in any of them skips the
            // remaining steps and goes to DealWithError.
            try
            {
                // Runs first and may hide pnlMore. The shifts in SetSysBtnPanelItem later move
                // pnlMore whether it is visible or not.
                LayoutAllButtons();
                RefreshChild();
                // Runs last because it moves pnlBillPrint and pnlMore to the left after the query
                // panel shrinks.
                SetSysBtnPanelItem();
                

            }
            catch (Exception ex)
            {
                Helper.WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 点击弹框字段设置
        /// <summary>
        /// 点击弹框字段设置
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void tsbtnFieldShow_Click(object e, EventArgs o)
        {
            try
            {
                // Each handler below passes a fixed action name to the presentation.
                // LayoutAllButtons filters out these same names so they do not also appear in the
                // "more" menu.
                this._Presentation.PerformAction("btnFieldShow");
            }
            catch (Exception ex)
            {
                Helper.WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 点击排序工具
        /// <summary>
        /// 点击排序工具
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void tsbtnTaxis_Click(object e, EventArgs o)
        {
            try
            {
                this._Presentation.PerformAction("btnTaxis");
            }
            catch (Exception ex)
            {

                Helper.WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 关闭
        /// <summary>
        /// 关闭页面
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnClose_Click(object e, EventArgs o)
        {
            // Close has no try block, so an exception raised while closing reaches the caller.
            this.Close();
        }
        #endregion


        #region 报表设置2
        /// <summary>
        /// 报表设置2
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void tsbtnPrintSet2_Click(object e, EventArgs o)
        {
            try
            {
                this._Presentation.PerformAction("ReportTemplateConfig2");
                
            }
            catch (Exception ex)
            {
                Helper.WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 报表设置
        /// <summary>
        /// 报表设置
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void tsbtnPrintSet_Click(object e, EventArgs o)
        {
            try
            {
                this._Presentation.PerformAction("ReportTemplateConfig1");
                
            }
            catch (Exception ex)
            {
                Helper.WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 生成报表模板
        /// <summary>
        /// 生成报表模板
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnGenReportTemp_Click(object e, EventArgs o)
        {
            try
            {
                this._Presentation.PerformAction("GenReportTemp");
            }
            catch (Exception ex)
            {
                Helper.WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 更多（筛选）按钮点击事件
        /// <summary>
        /// 更多（筛选）按钮点击事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnReportMore_Click(object e, EventArgs o)
        {
            try
            {
                this._Presentation.PerformAction("btnFilter");
                
            }
            catch (Exception ex)
            {
                Helper.WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 刷新按钮点击事件
        /// <summary>
        /// 刷新按钮点击事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnRefresh_Click(object e, EventArgs o)
        {
            try
            {
                //写系统日志
                CommonHelper.SysLog("查询分析", "操作", "查询分析_应收账款汇总表_刷新", "查询分析应收账款汇总表中界面进行刷新操作");

                // The log entry is written first. If SysLog throws, the query is not run.
                this._Presentation.PerformQuery();
                
            }
            catch (Exception ex)
            {
                Helper.WinFunction.DealWithError(ex);
            }
        }
        #endregion


        #region 预览
        /// <summary>
        /// 预览
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnPreview_Click(object e, EventArgs o)
        {
            try
            {
                // Directly wired to btnPreviewNew in RefreshChild only when the preview button has
                // no child buttons.
                this._Presentation.PerformAction("PreviewReport");
                
            }
            catch (Exception ex)
            {
                Helper.WinFunction.DealWithError(ex);
            }
        }


        #endregion

        #region 直接打印
        /// <summary>
        /// 直接打印
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnPrint_Click(object e, EventArgs o)
        {
            try
            {
                // Directly wired to btnPrintNew in RefreshChild only when the print button has no
                // child buttons.
                this._Presentation.PerformAction("DirectPrint");
                
            }
            catch (Exception ex)
            {
                Helper.WinFunction.DealWithError(ex);
            }
        }
        #endregion


        #region 预览与直打的子项刷新
        /// <summary>
        /// 预览与直打的子项刷新
        /// </summary>
        private void RefreshChild()
        {
            //获得下拉列表
            Dictionary<IERPButton, List<IERPButton>> dictChildButtons = this.btnPerm.GetDictChildButtons;

            //将系统的直打找到
            IERPButton btn_ReportPerview_Print = this.btnPerm.GetButtonInAll("DirectPrint");

            //设置的直打部分
            if (btn_ReportPerview_Print != null)
            {
                // The child map is keyed by IERPButton instances, so the lookup relies on
                // GetButtonInAll returning the same object the map uses as a key. If the parent is
                // not found at all, neither branch runs and the designer state of the button stays
                // as it is.
                if (dictChildButtons.ContainsKey(btn_ReportPerview_Print))
                {

                    //列出所有的子项
                    List<IERPButton> listButtons_ReportPerview_Print = dictChildButtons[btn_ReportPerview_Print];

                    //保存到字典中去
                    if (_DictChildButtons.ContainsKey("DirectPrint"))
                    {
                        // Using the indexer when the key already exists replaces the list, so
                        // calling this method again does not throw on a duplicate Add.
                        _DictChildButtons["DirectPrint"] = listButtons_ReportPerview_Print;
                    }
                    else
                    {
                        _DictChildButtons.Add("DirectPrint", listButtons_ReportPerview_Print);
                    }

                    ToolStripButton[] arr_Child_Button = new ToolStripButton[listButtons_ReportPerview_Print.Count];

                    //计算子项数量
                    int iChildButtons_ReportPerview_Print = listButtons_ReportPerview_Print.Count;

                    // Builds one menu item per child, in list order, so arr_Child_Button[i]
                    // matches listButtons_ReportPerview_Print[i].
                    for (int i = 0; i < iChildButtons_ReportPerview_Print; i++)
                    {

                        //取出子项的内容
                        string strChildDown_ReportPerview_Print = listButtons_ReportPerview_Print[i].Text;

                        //得到子项的名称
                        string strChildName_ReportPerview_Print = "DirectPrint_" + strChildDown_ReportPerview_Print;

                        //新建按钮，
                        ToolStripButton tsbtn = new ToolStripButton(strChildDown_ReportPerview_Print);
                        // The name is "DirectPrint_" followed by the child's text. btnChild_Click
                        // splits at the first underscore, and "DirectPrint" has none, so any
                        // underscores in the child text stay in the second part.
                        tsbtn.Name = strChildName_ReportPerview_Print;


                        //计算大小
                        SizeF sizef = Graphics.FromHwnd(this.Handle).MeasureString
                            (strChildDown_ReportPerview_Print, tsbtn.Font);

                        // The width is the measured text width truncated to an int, for example
                        // 57.8 becomes 57.
                        tsbtn.Width = (int)sizef.Width;

                        //绑定打印事件
                        tsbtn.Click += new EventHandler(btnChild_Click);

                        //保存在数组中
                        arr_Child_Button[i] = tsbtn;

                    }

                    //保存弹出式菜单
                    this.btnPrintNew.Items = arr_Child_Button;
                }
                else
                {
                    // With no children the button becomes a plain button that goes straight to
                    // btnPrint_Click.
                    this.btnPrintNew.DropDown = false;
                    this.btnPrintNew.Click += new EventHandler(btnPrint_Click);
                }
            }

            //将系统的预览找到
            IERPButton btn_ReportPerview_Parent = this.btnPerm.GetButtonInAll("PreviewReport");

            //给item添加其他预览
            if (btn_ReportPerview_Parent != null)
            {
                if (dictChildButtons.ContainsKey(btn_ReportPerview_Parent))
                {

                    List<IERPButton> listButtons_ReportPerview = dictChildButtons[btn_ReportPerview_Parent];

                    //保存到字典对象中
                    if (_DictChildButtons.ContainsKey("PreviewReport"))
                    {
                        _DictChildButtons["PreviewReport"] = listButtons_ReportPerview;
                    }
                    else
                    {
                        _DictChildButtons.Add("PreviewReport", listButtons_ReportPerview);
                    }

                    ToolStripButton[] arr_ChildButton = new ToolStripButton[listButtons_ReportPerview.Count];

                    //得到预览子项的数量
                    int iChildButtons_ReportPerview = listButtons_ReportPerview.Count;

                    for (int i = 0; i < iChildButtons_ReportPerview; i++)
                    {

                        //将下拉项取出
                        string strChilddown_ReportPerview = listButtons_ReportPerview[i].Text;
                        // Prefixed the same way as the print items, so btnChild_Click can route by
                        // the key "PreviewReport".
                        string strChildBtn_ReportPerview = "PreviewReport_" + strChilddown_ReportPerview;
                        
                        ToolStripButton tsbtn = new ToolStripButton(strChilddown_ReportPerview);
                        tsbtn.Name = strChildBtn_ReportPerview;

                        SizeF sizef = Graphics.FromHwnd(this.Handle).MeasureString
                            (strChilddown_ReportPerview, tsbtn.Font);

                        tsbtn.Width = (int)sizef.Width;

                        tsbtn.Click += new EventHandler(btnChild_Click);

                        arr_ChildButton[i] = tsbtn;

                    }
                    
                    // Replaces the designer's null item list with the generated preview entries.
                    this.btnPreviewNew.Items = arr_ChildButton;
                }
                else
                {

                    // Without children, preview behaves like a plain button that goes to
                    // btnPreview_Click.
                    this.btnPreviewNew.DropDown = false;
                    this.btnPreviewNew.Click += new EventHandler(btnPreview_Click);
                }
            }
        }

        /// <summary>
        /// 子项点击
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnChild_Click(object e, EventArgs o)
        {
            try
            {
                // The sender must be a ToolStripButton. For any other sender the cast yields null,
                // Name throws, and the exception goes to DealWithError.
                string btnName = (e as ToolStripButton).Name;

                // Example: "PreviewReport_Sheet_A" gives the key "PreviewReport" and the ID
                // "Sheet_A". A name without an underscore gives -1 and is ignored.
                int iIndex = btnName.IndexOf("_");

                //取出按钮的名称
                if (iIndex >= 0)
                {
                    //取出下划线之前的部分
                    string strButtonName = btnName.Substring(0, iIndex);

                    //取出下划线之后的部分
                    string strButtonID = btnName.Substring(iIndex + 1);

                    //判断此按钮是否在子项的字典中
                    if (_DictChildButtons.ContainsKey(strButtonName))
                    {
                        // Reads the lists that RefreshChild stored, so the click only works for
                        // keys saved during load.
                        foreach (IERPButton erpbt in _DictChildButtons[strButtonName])
                        {
                            // Matches by display text, so if two children share a text, only the
                            // first in the list is clicked.
                            if (erpbt.Text == strButtonID)
                            {
                                erpbt.PerformClick();

                                break;
                            }
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                Helper.WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region 排序项与表列项按钮设置

        /// <summary>
        /// 排序项与表列项的按钮设置
        /// </summary>
        private void SetSysBtnPanelItem()
        {
            // The business object ID comes from the page parameter _BizObjID. If it is missing or
            // blank it becomes "0", which skips all changes below.
            string strTempleteNo = "";

            //排序项的设置
            if (this.PageParms.ContainsKey("_BizObjID"))
            {
                //获取项目号
                strTempleteNo = this.PageParms["_BizObjID"].ToString().TrimEnd();
            }

            if (strTempleteNo == "")
            {
                strTempleteNo = "0";
            }

            // A non-numeric value makes Convert.ToInt32 throw, and the exception goes back to the
            // Load handler's catch.
            int iBizObjID = Convert.ToInt32(strTempleteNo);

            if (iBizObjID == 0)
            {
                return;
            }

            //先获取信息
            DataTable BizObjDT = (DataTable)RequestBizObjData.Request(iBizObjID, "_BizObj");
            // With no configuration row, the sort and field-show buttons and the panel positions
            // stay as the designer set them.
            if (BizObjDT.Rows.Count <= 0)
            {
                return;
            }

            //排序工具是否隐藏
            int intbtnSysVisible = Convert.ToInt32(BizObjDT.Rows[0]["CriteriaPageHideSort"]);

            //表头列是否隐藏
            int intbtnSysResultVisible = Convert.ToInt32(BizObjDT.Rows[0]["CriteriaPageHideResult"]);

            //面板需要收缩的宽度
            int iShrinkWidth = 0;

            // A nonzero flag means hide. Only when both buttons are hidden does the query panel
            // lose their column.
            if (intbtnSysVisible != 0 && intbtnSysResultVisible != 0)
            {
                this.btnBillTaxis.Visible = false;
                this.btnFieldShow.Visible = false;
                // Hiding both buttons removes an 85-pixel column plus _ButtonMargin. The same
                // amount is then taken from the panel width and from the X positions of the two
                // panels to its right.
                iShrinkWidth = this.btnBillTaxis.Width + _ButtonMargin;
            }
            else if (intbtnSysVisible != 0)
            {
                //隐藏排序，表头列上移到排序的位置
                this.btnBillTaxis.Visible = false;
                // Field-show moves up by the sort button's height and the gap, from Y 27 to 5 -
                // _ButtonGap, into the slot the sort button left.
                this.btnFieldShow.Location = new Point(this.btnFieldShow.Location.X, this.btnFieldShow.Location.Y - this.btnBillTaxis.Height - _ButtonGap);
            }
            else if (intbtnSysResultVisible != 0)
            {
                // Only field-show is hidden here and nothing moves, because the sort button still
                // fills the column.
                this.btnFieldShow.Visible = false;
            }

            //收缩查询面板，后面的面板左移
            this.pnlQuery.Width = this.pnlQuery.Width - iShrinkWidth;
            // In every case except both hidden, iShrinkWidth is 0, so these three lines leave
            // sizes and positions unchanged.
            this.pnlBillPrint.Location = new Point(this.pnlBillPrint.Location.X - iShrinkWidth, this.pnlBillPrint.Location.Y);
            this.pnlMore.Location = new Point(this.pnlMore.Location.X - iShrinkWidth, this.pnlMore.Location.Y);

        }
        #endregion

        #region 载入按钮面板上的其他的按钮

        /// <summary>
        /// 按钮面板上的按钮
        /// </summary>
        private void LayoutAllButtons()
        {
            // btnPerm is null when OnGetAdapterButton's cast failed or was never run. pnlMore then
            // keeps its designer visibility.
            if (this.btnPerm == null)
            {
                return;
            }

            //获取所有的按钮
            DataTable dtResult = this.btnPerm.ButtonConfigTable;

            //将所需显示的按钮放到更多按钮的下拉项中，并且绑定事件
            //取出所有为显示且不为1通配符的按钮
            DataView dv = dtResult.DefaultView;
            // Keeps rows whose Visible value is non-null and nonzero, drops the text pattern
            // shown, and drops the listed actions, which include every action the fixed handlers
            // in this class send. The filter stays set on ButtonConfigTable's DefaultView after
            // this method returns.
            dv.RowFilter = "isnull(Visible,0)<>0 and MTButtonText not like '\\' and ( MTButtonAction <> 'OpenView' and MTButtonAction <> 'btnRefresh' and MTButtonAction <> 'btnFilter' and MTButtonAction <> 'btnOpenAdd' and MTButtonAction <> 'PageConfig' and MTButtonAction <> 'ReportTemplateConfig1' and MTButtonAction <> 'ReportTemplateConfig2' and MTButtonAction <> 'PreviewReport' and MTButtonAction <> 'GenReportTemp' and MTButtonAction <> 'DirectPrint' and MTButtonAction <> 'btnPreview' and MTButtonAction <> 'btnTaxis' and MTButtonAction <> 'btnFieldShow' and MTButtonAction <> 'SetMSChart' ) ";
            // ToTable copies only the filtered rows, so the indexes below count the remaining
            // buttons.
            dtResult = dv.ToTable();

            //数据行数量
            int iRow = dtResult.Rows.Count;

            //没有其他按钮时隐藏更多面板
            if (iRow <= 0)
            {
                // With no extra buttons the whole "more" panel is hidden. SizeChanged then leaves
                // it out of the width total.
                this.pnlMore.Visible = false;
                return;
            }

            ToolStripButton[] arr_Button = new ToolStripButton[iRow];

            string strButtonText;

            string strButtonAction;

            //循环添加按钮
            for (int i = 0; i < iRow; i++)
            {
                //取出数据行
                DataRow drForOne = dtResult.Rows[i];

                //获取按钮的Text内容
                strButtonText = drForOne["MTButtonText"].ToString().TrimEnd();

                //获取按钮的Action
                strButtonAction = drForOne["MTButtonAction"].ToString().TrimEnd();

                //创建按钮
                ToolStripButton tsBtn = new ToolStripButton(strButtonText);

                //创建文字所需要的绘图
                Graphics oGrap = Graphics.FromHwnd(this.Handle);

                //文字的大小
                SizeF sizef = oGrap.MeasureString(strButtonText, tsBtn.Font);

                //按钮的宽度
                tsBtn.Width = (int)sizef.Width;

                //按钮名称带上Action
                tsBtn.Name = "Button_" + strButtonAction;

                // The action is encoded as "Button_" plus the action name, and btnSys_Click
                // removes exactly those seven characters to recover it.
                tsBtn.Click += new EventHandler(btnSys_Click);

                arr_Button[i] = tsBtn;
            }

            this.pnlMore.Visible = true;
            // The generated items replace the designer's null list and become the dropdown entries
            // of btnMoreNew.
            this.btnMoreNew.Items = arr_Button;

        }

        #endregion

        #region 上下文菜单按钮点击事件绑定
        /// <summary>
        /// 上下文菜单按钮点击事件绑定
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void btnSys_Click(object e, EventArgs o)
        {
            // Substring(7) removes "Button_". For example, "Button_Export" becomes the action
            // "Export", which is passed to PerformAction unchanged.
            try
            {
                //按钮名称去掉前缀"Button_"即为配置的action
                string strPerformAction = (e as ToolStripButton).Name.Substring(7);

                //运用此种方式进行行的执行操作
                this._Presentation.PerformAction(strPerformAction);
            }

            catch (Exception ex)
            {
                Helper.WinFunction.DealWithError(ex);
            }

        }
        #endregion

        #region 查询与适配器

        /// <summary>
        /// Returns the presentation query class used by this page. OnGetPresentationQuery creates
        /// an instance of the same class.
        /// </summary>
        protected override Type PresentationQueryType
        {
            get
            {
                return typeof(ZalveZa.AM.Presentation.SMOverDateInvoiceSummary_Query);
            }
        }

        /// <summary>
        /// Returns the adapter result class paired with this page's query.
        /// </summary>
        protected override Type AdapterResultType
        {
            get
            {
                return typeof(ZalveZa.AM.Adapter.SMOverDateInvoiceSummary_Result);
            }
        }

        protected override PresentationQuery OnGetPresentationQuery()
        {
            // The presentation receives the page parameters and this form's control collection.
            // Every PerformAction and PerformQuery call in this class goes through the
            // _Presentation object stored here.
            _Presentation = new ZalveZa.AM.Presentation.SMOverDateInvoiceSummary_Query((StringDict)this.PageParms, this.Controls);
            return _Presentation;
        }

        protected override IAdapterButton OnGetAdapterButton(UIOpenButtonEventArgs e)
        {
            // The 'as' cast leaves btnPerm null if the base returns another adapter type.
            // LayoutAllButtons checks for that null, but RefreshChild reads btnPerm without a
            // check.
            btnPerm = base.OnGetAdapterButton(e) as AdapterButtonToolStripPerm;
            return btnPerm;
        }

        #endregion

    }
}
