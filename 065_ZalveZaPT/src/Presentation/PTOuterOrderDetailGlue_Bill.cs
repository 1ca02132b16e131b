/*
 * Hosts a floating combination input dialog over the bill page and feeds the rows it produces into
 * the two child detail grids. SetupMovePanel must run first, because showDetailPanel and
 * closeDetailPanel use the panel, content area and confirm button it creates. CustomAction opens
 * the dialog through showDetailPanel, which sizes and centres it and sets isDirty. The confirm
 * button takes the dialog's DTIn rows and an empty copy of the out-detail schema, numbers them
 * from the next free input index found by refreshInputIndex, and imports them through
 * importInputData before closeDetailPanel hides the panel and clears isDirty.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.PT.OuterOrder;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.PT.Presentation
{
    public partial class PTOuterOrderDetailGlue_Bill : PresentationEditPerm
    {
        #region private field
        
        /// <summary>
        /// 输出细节结果
        /// </summary>
        private ZalveZa.PT.Adapter.PTOuterOrdeOutStockDetail_Result outResult;
        
        /// <summary>
        /// 输入细节结果
        /// </summary>
        private ZalveZa.PT.Adapter.PTOuterOrdeInStockDetail_Result inResult;

        /// <summary>
        /// 组合输入窗口变量
        /// </summary>
        PTOuterOrderDetail4CombinationAddDetail addDetailView;

        /// <summary>
        /// 弹出的组合输入窗口
        /// </summary>
        ZalveZa.UIControl.TSMovePanel movePanel;

        /// <summary>
        /// 输入窗口是否显示；true表示显示,false表示关闭
        /// </summary>
        private bool isDirty;

        /// <summary>
        /// 输入到单据中时,在原数据基础上的下标；
        /// </summary>
        private int maxInputIndex;

        /// <summary>
        /// 客户端
        /// </summary>
        System.Windows.Forms.Panel contentPanel;

        /// <summary>
        /// 标题
        /// </summary>
        System.Windows.Forms.Panel topPanel;

        /// <summary>
        /// 确定按钮
        /// </summary>
        System.Windows.Forms.Button addButton;

        #endregion

        #region Properties

        /// <summary>
        /// 输出结果
        /// </summary>
        public ZalveZa.PT.Adapter.PTOuterOrdeOutStockDetail_Result OutResult
        {
            get
            {
                // The result is cached after the first successful lookup, so later calls do not
                // re-read the child list.
                if (this.outResult == null)
                {
                    // While the first child is not loaded yet this returns null and the lookup is
                    // tried again on the next call.
                    if (this.PresentationChildren.Count > 0)
                    {
                        // The as cast leaves the field null if the first child's result is of
                        // another type.
                        this.outResult = this.PresentationChildren[0].AdapterResult as ZalveZa.PT.Adapter.PTOuterOrdeOutStockDetail_Result;
                    }
                }

                return this.outResult;
            }
        }
        /// <summary>
        /// 输入结果
        /// </summary>
        public ZalveZa.PT.Adapter.PTOuterOrdeInStockDetail_Result InResult
        {
            get
            {
                if (this.inResult == null)
                {
                    // The in-detail result is taken from the second child, so at least two
                    // children are needed.
                    if (this.PresentationChildren.Count > 1)
                    {
                        this.inResult = this.PresentationChildren[1].AdapterResult as ZalveZa.PT.Adapter.PTOuterOrdeInStockDetail_Result;
                    }
                }

                return this.inResult;
            }
        }
        #endregion

        #region Method

        /// <summary>
        /// 输入窗口是否显示
        /// </summary>
        internal bool IsDirty()
        {
            return this.isDirty;
        }

        /// <summary>
        /// 自定义动作
        /// </summary>
        /// <param name="strAction"></param>
        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);
            // Only this action string opens the dialog, with input index 0, display mode 1 and no
            // preset tables.
            if (strAction == "btnAddDetail1")
            {
                this.showDetailPanel(0, 1, false, null, null);
            }
        }

        /// <summary>
        /// 控制细节输入窗口的显示
        /// </summary>
        /// <param name="inputIndex">输入下标</param>
        /// <param name="displayMode">窗体的显示模式</param>
        /// <param name="cancel">是否取消显示组合输入窗口</param>
        /// <param name="outPlank">复合板数据</param>
        /// <param name="inPlank">实际复合数据</param>
        private void showDetailPanel(int inputIndex, int displayMode, bool cancel, DataTable outPlank, DataTable inPlank)
        {
            // The dialog opens only while the page is in add or edit status; in any other status
            // the panel is left untouched.
            if (this.EditPageStatus != "_Add" && this.EditPageStatus != "_Edit")
            {
                return;
            }

            // The previous content is removed first so only one view is hosted at a time.
            this.contentPanel.Controls.Clear();
            this.movePanel.Title = "";

            int dlgWidth = 100;
            int dlgHeight = 100;

            // Only mode 1 hosts the combination view; any other mode shows an empty panel whose
            // 100 by 100 base size is then clamped below.
            if (displayMode == 1)
            {
                // When cancel is true the content has already been cleared, but the panel is
                // neither resized nor raised and isDirty keeps its value.
                if (cancel)
                {
                    return;
                }

                // The view is created once and reused: a panel closed with the confirm button
                // keeps it and only refreshes its query, while the close button releases it so it
                // is built again here.
                if (addDetailView == null)
                {
                    addDetailView = new PTOuterOrderDetail4CombinationAddDetail();
                    addDetailView.Dock = DockStyle.Fill;
                }
                else
                {
                    addDetailView.RefreshQuery();
                }

                addDetailView.InputIndex = inputIndex;
                this.contentPanel.Controls.Add(this.addDetailView);

                dlgWidth = 700;
                dlgHeight = 400;
            }

            // The height leaves 40 pixels at the top, which the vertical position adds back below.
            int width = SystemInformation.WorkingArea.Width;
            int height = SystemInformation.WorkingArea.Height - 40;

            // The width is clamped to between 70% and 90% of the working area; for example, on a
            // 1600 wide screen 700 is under 1120, so the dialog becomes 1120 wide.
            if ((width * 0.9) < dlgWidth)
            {
                dlgWidth = (int)(width * 0.9);
            }
            else if ((width * 0.7) > dlgWidth)
            {
                dlgWidth = (int)(width * 0.7);
            }

            // The height is only capped at 70% of the usable height; with 1000 usable, 400 stays
            // 400.
            if ((height * 0.7) < dlgHeight)
            {
                dlgHeight = (int)(height * 0.7);
            }

            this.movePanel.Size = new System.Drawing.Size(dlgWidth, dlgHeight);
            // The panel is centred in the usable area; with the numbers above it sits at x 240 and
            // y (1000 - 400) / 2 + 40 = 340.
            this.movePanel.Location = new System.Drawing.Point((width - dlgWidth) / 2, (height - dlgHeight) / 2 + 40);

            // isDirty marks the dialog as open until closeDetailPanel resets it.
            this.isDirty = true;

            // Bringing the panel to the front is what shows it; closeDetailPanel hides it again by
            // sending it to the back.
            this.movePanel.BringToFront();
        }

        /// <summary>
        /// 初始化弹出的组合输入窗口
        /// </summary>
        /// <param name="panel"></param>
        internal void SetupMovePanel(ZalveZa.UIControl.TSMovePanel panel)
        {
            // Setup runs only once; later calls and a null panel are ignored, so the handlers are
            // never attached twice.
            if (this.movePanel != null)
            {
                return;
            }
            if (panel == null)
            {
                return;
            }

            this.movePanel = panel;
            this.movePanel.CloseButtonClick += new EventHandler(movePanel_CloseButtonClick);

            this.topPanel = new Panel();
            this.topPanel.Dock = DockStyle.Top;
            this.topPanel.Height = 30;
            this.movePanel.Controls.Add(this.topPanel);

            this.contentPanel = new Panel();
            this.contentPanel.Dock = DockStyle.Fill;
            this.movePanel.Controls.Add(this.contentPanel);
            // The fill panel is brought in front of the top bar so that docking gives it only the
            // space below the 30 pixel bar.
            this.contentPanel.BringToFront();

            this.addButton = new Button();
            this.addButton.Text = "";
            this.addButton.Size = new System.Drawing.Size(70, 23);
            this.addButton.Location = new System.Drawing.Point(3, 3);
            this.topPanel.Controls.Add(this.addButton);
            this.addButton.Click += new EventHandler(addButton_Click);
        }

        /// <summary>
        /// 关闭细节输入窗口,并释放组合输入窗口的实例
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void movePanel_CloseButtonClick(object sender, EventArgs e)
        {
            try
            {
                // The close button passes true, so the combination view is released as well as
                // hidden.
                this.closeDetailPanel(true);
            }
            catch (Exception ex)
            {
                // Errors are handed to the shared handler instead of escaping the event.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 把组合输入窗口中的数据输入到单据中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void addButton_Click(object sender, EventArgs e)
        {
            try
            {
                int inputIndex = 0;
                int inputMode = 0;
                bool setIndex = true;
                DataTable out_dt = null;
                DataTable in_dt = null;

                // The dialog rows are imported only when the combination view is hosted; otherwise
                // both tables stay null and importInputData adds nothing.
                if (this.contentPanel.Controls.Contains(this.addDetailView))
                {
                    inputMode = 1;
                    // setIndex is false here, so importInputData keeps the InputIndex values
                    // already present in the rows instead of stamping one value on all of them.
                    setIndex = false;
                    in_dt = (DataTable)addDetailView.DTIn;

                    if (this.OutResult != null)
                    {
                        DataView outView = (DataView)this.OutResult.ReadDataSource();
                        if (outView != null && outView.Table != null)
                        {
                            // Clone copies only the out-detail table's columns, so out_dt starts
                            // with no rows.
                            out_dt = outView.Table.Clone();
                        }
                    }

                    this.refreshInputIndex();
                    inputIndex = this.maxInputIndex;
                    // Both tables go by reference with the new index, so the helper can fill or
                    // replace them before the import.
                    PTOuterOrderDetail4CombinationHelper.BuildDisconnectItemRows(inputIndex, ref in_dt, ref out_dt);
                }

                // After refreshInputIndex the index is at least 1, so the hosted case always
                // reaches SetInputIndex, which runs before the rows are imported.
                if (inputIndex != 0)
                {
                    this.SetInputIndex(inputIndex);
                }
                else
                {
                    this.refreshInputIndex();
                    inputIndex = this.maxInputIndex;
                }

                this.importInputData(inputIndex, inputMode, out_dt, in_dt, setIndex);

                // The confirm path passes false, which keeps the combination view for reuse the
                // next time the dialog opens.
                this.closeDetailPanel(false);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 把数据导入到输出细节和输入细节中
        /// </summary>
        /// <param name="inputIndex">输入下标</param>
        /// <param name="inputMode">输入模式</param>
        /// <param name="out_dt">输出细节数据</param>
        /// <param name="in_dt">输入细节数据</param>
        /// <param name="setIndex">是否设置输入下标</param>
        private void importInputData(int inputIndex, int inputMode, DataTable out_dt, DataTable in_dt, bool setIndex)
        {
            // Each side is imported only when both its grid result and its table exist; a null
            // table skips that side.
            if (this.OutResult != null && out_dt != null)
            {
                // The two integer columns are added when missing so every imported row can carry
                // its index and mode.
                if (!out_dt.Columns.Contains("InputIndex"))
                {
                    out_dt.Columns.Add("InputIndex", typeof(int));
                }
                if (!out_dt.Columns.Contains("InputMode"))
                {
                    out_dt.Columns.Add("InputMode", typeof(int));
                }

                foreach (DataRow row in out_dt.Rows)
                {
                    if (setIndex)
                    {
                        row["InputIndex"] = inputIndex;
                    }
                    row["InputMode"] = inputMode;
                }
                // AcceptChanges marks the stamped rows as unchanged before they are handed to the
                // grid result.
                out_dt.AcceptChanges();

                this.OutResult.ImportMultiInputData(out_dt);
            }

            if (this.InResult != null && in_dt != null)
            {
                if (!in_dt.Columns.Contains("InputIndex"))
                {
                    in_dt.Columns.Add("InputIndex", typeof(int));
                }
                if (!in_dt.Columns.Contains("InputMode"))
                {
                    in_dt.Columns.Add("InputMode", typeof(int));
                }

                foreach (DataRow row in in_dt.Rows)
                {
                    if (setIndex)
                    {
                        row["InputIndex"] = inputIndex;
                    }
                    row["InputMode"] = inputMode;

                    // Rows without an OrderQty skip the conversion; any other value must convert
                    // to decimal, or the exception reaches the confirm button's error handler.
                    if (row["OrderQty"] == DBNull.Value)
                    {
                        continue;
                    }
                    Convert.ToDecimal(row["OrderQty"]);
                }
                in_dt.AcceptChanges();

                this.InResult.ImportMultiInputData(in_dt);
            }
        }

        /// <summary>
        /// 定位到指定输入下标的细节
        /// </summary>
        /// <param name="inputIndex"></param>
        internal void SetInputIndex(int inputIndex)
        {
            if (this.OutResult != null)
            {
                // The out-detail grid is scrolled and the in-detail grid selected by the same
                // index value.
                this.OutResult.ScrollToRow(inputIndex);
            }
            if (this.InResult != null)
            {
                this.InResult.SelectGridRow(inputIndex);
            }
        }

        /// <summary>
        /// 更新输出细节中的数据
        /// </summary>
        /// <param name="rowView"></param>
        /// <param name="columnName"></param>
        internal void UpdateOutStockRow(DataRowView rowView, string columnName)
        {
            if (this.OutResult != null)
            {
                this.OutResult.FillGridRows(rowView, columnName);
            }
        }

        /// <summary>
        /// 刷新输入下标
        /// </summary>
        void refreshInputIndex()
        {
            // The new index is the highest InputIndex found in the out grid, the in grid and,
            // outside add mode, the saved detail rows, plus one.
            this.maxInputIndex = 0;
            int inputMax = 0;

            if (OutResult != null)
            {
                DataView outView = (DataView)OutResult.ReadDataSource();

                if (outView != null && outView.Table != null)
                {
                    // Compute works on the view's underlying table, so rows hidden by the view's
                    // filter still count; an empty table yields DBNull, treated as 0.
                    object value = outView.Table.Compute("max(InputIndex)", string.Empty);
                    if (value != null && value != DBNull.Value)
                    {
                        inputMax = Convert.ToInt32(value);
                    }
                    else
                    {
                        inputMax = 0;
                    }
                }
            }

            if (inputMax > this.maxInputIndex)
            {
                this.maxInputIndex = inputMax;
            }

            if (InResult != null)
            {
                DataView inView = (DataView)InResult.ReadDataSource();
                if (inView != null && inView.Table != null)
                {
                    object value = inView.Table.Compute("max(InputIndex)", string.Empty);
                    if (value != null && value != DBNull.Value)
                    {
                        inputMax = Convert.ToInt32(value);
                    }
                    else
                    {
                        inputMax = 0;
                    }
                }
            }

            if (inputMax > this.maxInputIndex)
            {
                this.maxInputIndex = inputMax;
            }

            // In add mode nothing is saved yet, so the database query is skipped.
            if (this.EditPageStatus != "_Add")
            {
                // The query joins the InputIndex values of both saved detail tables for the
                // current header key, so indexes already stored but not loaded in the grids are
                // not reused.
                DataView tables = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteDirectSQL(string.Format
                    (@"
select  InputIndex 
from    dbo.PTOuterOrdeInStockDetail
where   OuterOrderHeaderNo = {0}
union all
select  InputIndex 
from    dbo.PTOuterOrdeOutStockDetail
where   OuterOrderHeaderNo = {0}  
", this.PKeyValue));

                if (tables != null && tables.Table != null)
                {
                    object value = tables.Table.Compute("max(InputIndex)", string.Empty);
                    if (value != null && value != DBNull.Value)
                    {
                        inputMax = Convert.ToInt32(value);
                    }
                    else
                    {
                        inputMax = 0;
                    }

                    if (inputMax > this.maxInputIndex)
                    {
                        this.maxInputIndex = inputMax;
                    }
                }
            }

            // For example, maxima of 3 in the out grid, 5 in the in grid and 4 in the database
            // give 6; with no rows anywhere the result is 1.
            this.maxInputIndex++;
        }

        /// <summary>
        /// 关闭细节输入窗口
        /// </summary>
        /// <param name="release">是否释放组合输入窗口的实例</param>
        private void closeDetailPanel(bool release)
        {
            this.movePanel.SendToBack();

            // The view is released only when it is hosted and release is true, so the confirm path
            // keeps the instance.
            if (this.contentPanel.Controls.Contains(this.addDetailView) && release)
            {
                addDetailView.ReleaseComponent();
                addDetailView = null;
            }

            this.contentPanel.Controls.Clear();

            // Clearing isDirty lets IsDirty report that the dialog is closed.
            this.isDirty = false;
        }

        #endregion
    }
}
