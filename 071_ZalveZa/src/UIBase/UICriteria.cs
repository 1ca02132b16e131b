/*
 * A query-criteria page hosted in a form: a project list with a toolbar on the left, and tabs on
 * the right for two criteria panels with grids, sort order and result columns. The toolbar buttons
 * and the list's context-menu items do not act on projects themselves; each one only raises a
 * public event (save, delete, clear, rename, copy) for outside subscribers. The query button
 * raises CriteriaConfirm and closes the host form with DialogResult.OK only when a handler
 * approves. CreateAdapter passes nearly every control to an adapter type built by reflection.
 * InitializeListViewContextMenuStrip must run before the first mouse-down on the list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

using ZalveZa.IUI;
using ZalveZa.Helper;
using ZalveZa.Adapter;
using ZalveZa.IAdapter;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Constants;
using ZalveZa.UIControl;
using ZalveZa.Presentation;
using ZalveZa.StyleResource;

namespace ZalveZa.UIBase
{
    public partial class UICriteria : UIPageBase, IPageCriteria, IPageApp, ITSPromptForm
    {

        #region 事件

        /// <summary>
        /// Raised by btnQuery_Click with a fresh UICriteriaConfirmArgs; a handler sets ValidatePass
        /// to let the dialog close with OK.
        /// </summary>
        public event UICriteriaConfirmEventHandler CriteriaConfirm;

        /// <summary>
        /// 项目删除事件
        /// </summary>
        public event EventHandler DeleteProjectEvent;

        /// <summary>
        /// 项目保存事件
        /// </summary>
        public event EventHandler SaveProjectEvent;

        /// <summary>
        /// 项目清空事件
        /// </summary>
        public event EventHandler ClearProjectEvent;

        /// <summary>
        /// 项目重命名事件
        /// </summary>
        public event EventHandler ReNameProjectEvent;

        /// <summary>
        /// 项目复制事件
        /// </summary>
        public event EventHandler CopyProjectEvent;

        #endregion

        /// <summary>
        /// These four items are null until InitializeListViewContextMenuStrip runs;
        /// lvProject_MouseDown adds them to the list's context menu. Copy exists only here and
        /// Clear only on the toolbar.
        /// </summary>
        private ToolStripMenuItem tsLVBtnSave;
        private ToolStripMenuItem tsLVBtnDelete;
        private ToolStripMenuItem tsLVBtnReName;
        private ToolStripMenuItem tsLVBtnCopy;

        #region 外部访问

        /// <summary>
        /// 基础查询对象
        /// </summary>
        public TSAutoPanel CriteriaPanel
        {
            get { return this.pnlCriteria; }
        }

        /// <summary>
        /// 基础查询对象
        /// </summary>
        public TSDataGridViewExt CriteriaDataGrid
        {
            // The same grid is returned by IPageCriteria.GetMakeDevConfigMenuControls and passed
            // to the adapter in CreateAdapter.
            get { return this.grdChild; }
        }

        /// <summary>
        /// 库存尺码段查询对象
        /// </summary>
        public TSAutoPanel CriteriaPanel4Define
        {
            get { return this.pnlCriteria4Define; }
        }

        /// <summary>
        /// 库存尺码段查询对象
        /// </summary>
        public TSDataGridViewExt CriteriaDataGrid4Define
        {
            get { return this.grdChild4Define; }
        }

        /// <summary>
        /// 项目查询列表
        /// </summary>
        public ListView ProjectListView
        {
            get { return this.lvProject; }
        }

        #endregion

        #region 内部控件事件处理

        /// <summary>
        /// RaiseOperationEnd sits in finally, so every RaiseOperationStart is matched even when a
        /// handler throws or the form lookup fails.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            OperationEvent.RaiseOperationStart();
            try
            {
                // A new args object for each click, so a ValidatePass value from an earlier
                // attempt never carries over.
                UICriteriaConfirmArgs confirmArgs = new UICriteriaConfirmArgs();
                this.OnCriteriaConfirm(confirmArgs);

                // ValidatePass holds whatever the handlers left in it. With no subscriber it keeps
                // the initial value of UICriteriaConfirmArgs. When it is set, the host form's
                // DialogResult is set to OK before Close, so the caller of ShowDialog sees OK.
                if (confirmArgs.ValidatePass)
                {
                    ((Form)(this.FindForm())).DialogResult = DialogResult.OK;

                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // Exceptions from handlers or from closing go to WinFunction.DealWithError instead
                // of leaving the click handler, and the page stays open.
                WinFunction.DealWithError(ex);
            }
            finally
            {
                OperationEvent.RaiseOperationEnd();
            }
        }

        /// <summary>
        /// Handlers run one after another on this thread, so btnQuery_Click reads ValidatePass only
        /// after all of them have returned.
        /// </summary>
        private void OnCriteriaConfirm(UICriteriaConfirmArgs e)
        {
            if (this.CriteriaConfirm != null)
            {
                this.CriteriaConfirm(this, e);
            }
        }

        /// <summary>
        /// Cancel skips CriteriaConfirm entirely: no validation runs, and the host form gets
        /// DialogResult.Cancel before the page closes.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            OperationEvent.RaiseOperationStart();

            try
            {
                ((Form)(this.FindForm())).DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                OperationEvent.RaiseOperationEnd();
            }
        }

        /// <summary>
        /// Despite the name, this gives focus to btnClose, the button that cancels the dialog.
        /// </summary>
        internal void FocusOnBtnOk()
        {
            this.btnClose.Focus();
        }

        /// <summary>
        /// 方案ListView的右键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvProject_MouseDown(object sender, MouseEventArgs e)
        {
            // Runs on every mouse-down, whatever the button. It creates a context menu only if the
            // list has none and adds each item only if it is missing, so repeated clicks do not
            // duplicate entries. A menu that already existed keeps its own items, with these added
            // after them.
            try
            {
                if (this.lvProject.ContextMenuStrip == null)
                {
                    this.lvProject.ContextMenuStrip = new ContextMenuStrip();
                }
                if (!this.lvProject.ContextMenuStrip.Items.Contains(this.tsLVBtnSave))
                {
                    this.lvProject.ContextMenuStrip.Items.Add(this.tsLVBtnSave);
                }
                if (!this.lvProject.ContextMenuStrip.Items.Contains(this.tsLVBtnDelete))
                {
                    this.lvProject.ContextMenuStrip.Items.Add(this.tsLVBtnDelete);
                }
                if (!this.lvProject.ContextMenuStrip.Items.Contains(this.tsLVBtnReName))
                {
                    this.lvProject.ContextMenuStrip.Items.Add(this.tsLVBtnReName);
                }
                if (!this.lvProject.ContextMenuStrip.Items.Contains(this.tsLVBtnCopy))
                {
                    this.lvProject.ContextMenuStrip.Items.Add(this.tsLVBtnCopy);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 声明右键菜单中的按钮
        /// </summary>
        private void InitializeListViewContextMenuStrip()
        {
            //
            // 保存
            //
            this.tsLVBtnSave = new ToolStripMenuItem();
            // The Name values are the item identifiers; Text is left empty in this method.
            this.tsLVBtnSave.Name = "btnSave";
            this.tsLVBtnSave.Text = "";
            // Each item's Click goes to a tsLVBtn handler that raises the same event as the
            // matching toolbar button.
            this.tsLVBtnSave.Click += new EventHandler(this.tsLVBtnSave_Click);
            //
            // 删除
            //
            this.tsLVBtnDelete = new ToolStripMenuItem();
            this.tsLVBtnDelete.Name = "btnDelete";
            this.tsLVBtnDelete.Text = "";
            this.tsLVBtnDelete.Click += new EventHandler(this.tsLVBtnDelete_Click);
            //
            // 重命名
            //
            this.tsLVBtnReName = new ToolStripMenuItem();
            this.tsLVBtnReName.Name = "btnReName";
            this.tsLVBtnReName.Text = "";
            this.tsLVBtnReName.Click += new EventHandler(this.tsLVBtnReName_Click);
            //
            // 复制
            //
            this.tsLVBtnCopy = new ToolStripMenuItem();
            this.tsLVBtnCopy.Name = "btnCopy";
            this.tsLVBtnCopy.Text = "";
            this.tsLVBtnCopy.Click += new EventHandler(this.tsLVBtnCopy_Click);
        }


        #endregion

        #region 外部导出

        /// <summary>
        /// The base preparation runs first, and only then is the ready notification raised with
        /// empty UIReadyEventArgs.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();

            OnPageReady(new UIReadyEventArgs());
        }

        #region btnProject

        /// <summary>
        /// Toolbar handlers pass this page as sender and EventArgs.Empty, so a subscriber cannot
        /// tell a toolbar click from the matching context-menu click.
        /// </summary>
        private void btnSaveProject_Click(object sender, EventArgs e)
        {
            try
            {
                // With no subscriber the click does nothing; subscriber exceptions go to
                // DealWithError.
                if (this.SaveProjectEvent != null)
                {
                    this.SaveProjectEvent(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnDeleteProject_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.DeleteProjectEvent != null)
                {
                    this.DeleteProjectEvent(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Clear can be raised only from the toolbar; the context menu has no clear item.
        /// </summary>
        private void btnClearProject_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.ClearProjectEvent != null)
                {
                    this.ClearProjectEvent(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnReNameProject_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.ReNameProjectEvent != null)
                {
                    this.ReNameProjectEvent(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region tsLVBtn

        /// <summary>
        /// The context-menu handlers mirror the toolbar ones and raise the same events, so a
        /// subscriber handles both sources at once.
        /// </summary>
        private void tsLVBtnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.SaveProjectEvent != null)
                {
                    this.SaveProjectEvent(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void tsLVBtnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.DeleteProjectEvent != null)
                {
                    this.DeleteProjectEvent(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void tsLVBtnReName_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.ReNameProjectEvent != null)
                {
                    this.ReNameProjectEvent(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// CopyProjectEvent is raised only from here, because the toolbar has no copy button.
        /// </summary>
        private void tsLVBtnCopy_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.CopyProjectEvent != null)
                {
                    this.CopyProjectEvent(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        /// <summary>
        /// The context menus of the page, the criteria panel and the criteria grid are cleared
        /// before those three controls are returned, so any menu set on them earlier is dropped.
        /// </summary>
        Control[] IPageCriteria.GetMakeDevConfigMenuControls()
        {
            this.ContextMenuStrip = null;
            this.CriteriaPanel.ContextMenuStrip = null;
            this.CriteriaDataGrid.ContextMenuStrip = null;
            return new Control[] { this, this.CriteriaPanel, this.CriteriaDataGrid };
        }

        /// <summary>
        /// Explicit interface event that forwards subscriptions to the control's own Load event, so
        /// adding or removing through IPageCriteria acts on Control.Load.
        /// </summary>
        event EventHandler IPageCriteria.Load
        {
            add
            {
                this.Load += value;
            }
            remove
            {
                this.Load -= value;
            }
        }

        /// <summary>
        /// The controls are passed to AdapterCriteriaCreatorArgs by position, so the order must
        /// match that constructor's parameters. adapterCriteriaType needs a public constructor
        /// taking that args object.
        /// </summary>
        public virtual IAdapterCriteria CreateAdapter(Type adapterCriteriaType)
        {
            AdapterCriteriaCreatorArgs para = new AdapterCriteriaCreatorArgs(this.CriteriaDataGrid,
                                                                            this.CriteriaPanel,
                                                                            this.ProjectListView,
                                                                            this.lstOrderFields,
                                                                            this.grdOrder,
                                                                            this.btnOrderDelete,
                                                                            this.btnOrderDown,
                                                                            this.btnOrderUp,
                                                                            this.btnOrderAdd,
                                                                            this.chkOrderUseDefault,
                                                                            this.txtFindSort,
                                                                            this.btnFindSort,
                                                                            this.grdList,
                                                                            this.btnListDown,
                                                                            this.btnListUp,
                                                                            this.btnListDefault,
                                                                            this.btnListSetDft,
                                                                            this.btnClearSysDefault,
                                                                            this.chkListUseDefault,
                                                                            this.txtFrozenColCount,
                                                                            this.tpQuery,
                                                                            this.tpOrder,
                                                                            this.tpResult,
                                                                            this.tbCriteria,
                                                                            this.chkIsAutoUsed,
                                                                            this.chkAutoClearQuickFilter,
                                                                            this.chkDisableQuickFilter,
                                                                            this.Controls,
                                                                            this.grdChild4Define,
                                                                            this.pnlCriteria4Define,
                                                                            this.tpQuery4Define,
                                                                            this.txtMoveNum,
                                                                            this.toolTip1,
                                                                            this.pnlSupplierUserNode);
            // Activator.CreateInstance throws MissingMethodException when no matching constructor
            // exists. The `as` cast returns null for a type that is not AdapterCriteriaGrid or
            // derived from it, even if it implements IAdapterCriteria.
            return Activator.CreateInstance(adapterCriteriaType, para) as AdapterCriteriaGrid;
        }
        #endregion

        /// <summary>
        /// Wired to btnModeIcon in InitializeComponent; switches the project list to large icons.
        /// </summary>
        private void ToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            try
            {
                this.lvProject.View = View.LargeIcon;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Wired to btnModeGrid; switches the project list to View.List.
        /// </summary>
        private void ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            try
            {
                this.lvProject.View = View.List;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// The body is empty, so shortcut keys passed through IPageApp have no effect on this page.
        /// </summary>
        void IPageApp.ShortcutProcess(KeyEventArgs e)
        {

        }

        /// <summary>
        /// 迁移行数声明详细信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtMoveNum_Enter(object sender, EventArgs e)
        {
            try
            {
                // Shows the hint for the row-count field while it has focus: 0 means all rows
                // after the current page, a positive n the nth row, a negative n the nth row from
                // the end. txtMoveNum_Leave hides it again.
                this.toolTip1.Show("0：当前页之后所有行\r\n1：第一行，2：第二行，n：第n行\r\n-1：最后一行，-2：倒数第二行，-n：倒数第n行", this.txtMoveNum);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 迁移行数离开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtMoveNum_Leave(object sender, EventArgs e)
        {
            try
            {
                // Hides the hint opened in txtMoveNum_Enter, so it does not stay on screen after
                // focus moves away.
                this.toolTip1.Hide(this.txtMoveNum);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #region Dispose

        /// <summary>
        /// 释放使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) 
        {
            // components holds toolTip1, which was built with this.components, so disposing the
            // container also disposes the tooltip. base.Dispose still runs when disposing is
            // false.
            if(disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            
            base.Dispose(disposing);
        }

        #endregion

        #region Designer生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UICriteria));
            this.pnlCriteria = new ZalveZa.UIControl.TSAutoPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnQuery = new System.Windows.Forms.Button();
            this.tsCriteria = new System.Windows.Forms.ToolStrip();
            this.btnSaveProject = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteProject = new System.Windows.Forms.ToolStripButton();
            this.btnClearProject = new System.Windows.Forms.ToolStripButton();
            this.btnReNameProject = new System.Windows.Forms.ToolStripButton();
            this.btnListMode = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnModeIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.btnModeGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.lvProject = new System.Windows.Forms.ListView();
            this.grdChild = new ZalveZa.Controls.TSDataGridViewExt();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.chkDisableQuickFilter = new System.Windows.Forms.CheckBox();
            this.chkAutoClearQuickFilter = new System.Windows.Forms.CheckBox();
            this.chkIsAutoUsed = new System.Windows.Forms.CheckBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnListSetDft = new System.Windows.Forms.Button();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.tbCriteria = new System.Windows.Forms.TabControl();
            this.tpQuery4Define = new System.Windows.Forms.TabPage();
            this.grdChild4Define = new ZalveZa.Controls.TSDataGridViewExt();
            this.pnlCriteria4Define = new ZalveZa.UIControl.TSAutoPanel();
            this.tpQuery = new System.Windows.Forms.TabPage();
            this.pnlSupplierUserNode = new System.Windows.Forms.Panel();
            this.lblInfoSU = new System.Windows.Forms.Label();
            this.tpOrder = new System.Windows.Forms.TabPage();
            this.btnFindSort = new System.Windows.Forms.Button();
            this.txtFindSort = new System.Windows.Forms.TextBox();
            this.chkOrderUseDefault = new System.Windows.Forms.CheckBox();
            this.btnOrderDelete = new System.Windows.Forms.Button();
            this.btnOrderDown = new System.Windows.Forms.Button();
            this.btnOrderUp = new System.Windows.Forms.Button();
            this.btnOrderAdd = new System.Windows.Forms.Button();
            this.grdOrder = new ZalveZa.Controls.TSDataGridViewExt();
            this.lstOrderFields = new System.Windows.Forms.ListBox();
            this.tpResult = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMoveNum = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.btnClearSysDefault = new System.Windows.Forms.Button();
            this.txtFrozenColCount = new System.Windows.Forms.NumericUpDown();
            this.btnListDefault = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.chkListUseDefault = new System.Windows.Forms.CheckBox();
            this.btnListDown = new System.Windows.Forms.Button();
            this.btnListUp = new System.Windows.Forms.Button();
            this.grdList = new ZalveZa.Controls.TSDataGridViewExt();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tsCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdChild)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.tbCriteria.SuspendLayout();
            this.tpQuery4Define.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdChild4Define)).BeginInit();
            this.tpQuery.SuspendLayout();
            this.pnlSupplierUserNode.SuspendLayout();
            this.tpOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOrder)).BeginInit();
            this.tpResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMoveNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrozenColCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).BeginInit();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCriteria
            // 
            this.pnlCriteria.ColumnCount = 0;
            this.pnlCriteria.DesignModeMinColumnCount = 8;
            this.pnlCriteria.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCriteria.IsShowConfigInDesgionMode = false;
            this.pnlCriteria.Location = new System.Drawing.Point(3, 26);
            this.pnlCriteria.Name = "pnlCriteria";
            this.pnlCriteria.RowCount = 0;
            this.pnlCriteria.Size = new System.Drawing.Size(589, 107);
            this.pnlCriteria.TabIndex = 5;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(726, 6);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(71, 21);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuery.Location = new System.Drawing.Point(630, 6);
            this.btnQuery.Name = "btnConfirm";
            this.btnQuery.Size = new System.Drawing.Size(71, 21);
            this.btnQuery.TabIndex = 7;
            this.btnQuery.Text = "";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // tsCriteria
            // 
            this.tsCriteria.AutoSize = false;
            this.tsCriteria.CanOverflow = false;
            this.tsCriteria.GripStyle = ToolStripGripStyle.Hidden;
            this.tsCriteria.Items.AddRange(new ToolStripItem[] { this.btnSaveProject, this.btnDeleteProject, this.btnClearProject, this.btnReNameProject, this.btnListMode});
            this.tsCriteria.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsCriteria.Location = new System.Drawing.Point(8, 0);
            this.tsCriteria.Name = "tsCriteria";
            this.tsCriteria.Padding = new Padding(0);
            this.tsCriteria.Size = new System.Drawing.Size(215, 40);
            this.tsCriteria.TabIndex = 9;
            this.tsCriteria.Text = "";
            // 
            // btnSaveProject
            // 
            this.btnSaveProject.ImageAlign = ContentAlignment.TopCenter;
            this.btnSaveProject.ImageTransparentColor = Color.Magenta;
            this.btnSaveProject.Name = "btnSaveProject";
            this.btnSaveProject.Size = new System.Drawing.Size(33, 37);
            this.btnSaveProject.Text = "";
            this.btnSaveProject.TextAlign = ContentAlignment.BottomCenter;
            this.btnSaveProject.TextImageRelation = TextImageRelation.Overlay;
            this.btnSaveProject.ToolTipText = "";
            this.btnSaveProject.Click += new System.EventHandler(this.btnSaveProject_Click);
            // 
            // btnDeleteProject
            // 
            this.btnDeleteProject.ImageAlign = ContentAlignment.TopCenter;
            this.btnDeleteProject.ImageTransparentColor = Color.Magenta;
            this.btnDeleteProject.Name = "btnDeleteProject";
            this.btnDeleteProject.Size = new System.Drawing.Size(33, 37);
            this.btnDeleteProject.Text = "";
            this.btnDeleteProject.TextAlign = ContentAlignment.BottomCenter;
            this.btnDeleteProject.TextImageRelation = TextImageRelation.Overlay;
            this.btnDeleteProject.Click += new System.EventHandler(this.btnDeleteProject_Click);
            // 
            // btnClearProject
            // 
            this.btnClearProject.ImageAlign = ContentAlignment.TopCenter;
            this.btnClearProject.ImageTransparentColor = Color.Magenta;
            this.btnClearProject.Name = "btnClearProject";
            this.btnClearProject.Size = new System.Drawing.Size(33, 37);
            this.btnClearProject.Text = "";
            this.btnClearProject.TextAlign = ContentAlignment.BottomCenter;
            this.btnClearProject.TextImageRelation = TextImageRelation.Overlay;
            this.btnClearProject.Click += new System.EventHandler(this.btnClearProject_Click);
            // 
            // btnReNameProject
            // 
            this.btnReNameProject.ImageAlign = ContentAlignment.TopCenter;
            this.btnReNameProject.ImageTransparentColor = Color.Magenta;
            this.btnReNameProject.Name = "btnReNameProject";
            this.btnReNameProject.Size = new System.Drawing.Size(45, 37);
            this.btnReNameProject.Text = "";
            this.btnReNameProject.TextAlign = ContentAlignment.BottomCenter;
            this.btnReNameProject.TextImageRelation = TextImageRelation.Overlay;
            this.btnReNameProject.Click += new System.EventHandler(this.btnReNameProject_Click);
            // 
            // btnListMode
            // 
            this.btnListMode.DropDownItems.AddRange(new ToolStripItem[] { this.btnModeIcon, this.btnModeGrid });
            this.btnListMode.ImageAlign = ContentAlignment.TopCenter;
            this.btnListMode.ImageTransparentColor = Color.Magenta;
            this.btnListMode.Name = "btnListMode";
            this.btnListMode.Size = new System.Drawing.Size(42, 37);
            this.btnListMode.Text = "";
            this.btnListMode.TextAlign = ContentAlignment.BottomCenter;
            this.btnListMode.TextImageRelation = TextImageRelation.Overlay;
            // 
            // btnModeIcon
            // 
            this.btnModeIcon.Name = "btnModeIcon";
            this.btnModeIcon.Size = new System.Drawing.Size(94, 22);
            this.btnModeIcon.Text = "";
            this.btnModeIcon.Click += new System.EventHandler(this.ToolStripMenuItem3_Click);
            // 
            // btnModeGrid
            // 
            this.btnModeGrid.Name = "btnModeGrid";
            this.btnModeGrid.Size = new System.Drawing.Size(94, 22);
            this.btnModeGrid.Text = "";
            this.btnModeGrid.Click += new System.EventHandler(this.ToolStripMenuItem2_Click );
            // 
            // lvProject
            // 
            this.lvProject.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvProject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvProject.Location = new System.Drawing.Point(8, 40);
            this.lvProject.Name = "lvProject";
            this.lvProject.Size = new System.Drawing.Size(215, 308);
            this.lvProject.TabIndex = 10;
            this.lvProject.UseCompatibleStateImageBehavior = false;
            // 
            // grdChild
            // 
            this.grdChild.AllowUserToDeleteRows = false;
            this.grdChild.AllowUserToOrderColumns = true;
            this.grdChild.CanPaste = true;
            this.grdChild.ColumnNotDisplayQuickFilter = ((System.Collections.Generic.List<string>)(resources.GetObject("grdChild.ColumnNotDisplayQuickFilter")));
            this.grdChild.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdChild.IncludeNCodeForbidden = false;
            this.grdChild.Location = new System.Drawing.Point(3, 133);
            this.grdChild.Name = "grdChild";
            this.grdChild.ReadOnly = true;
            this.grdChild.RowTemplate.Height = 23;
            this.grdChild.Size = new System.Drawing.Size(589, 186);
            this.grdChild.TabIndex = 11;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.chkDisableQuickFilter);
            this.pnlBottom.Controls.Add(this.chkAutoClearQuickFilter);
            this.pnlBottom.Controls.Add(this.chkIsAutoUsed);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Controls.Add(this.btnQuery);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 356);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(845, 33);
            this.pnlBottom.TabIndex = 12;
            // 
            // chkDisableQuickFilter
            // 
            this.chkDisableQuickFilter.AutoSize = true;
            this.chkDisableQuickFilter.Location = new System.Drawing.Point(385, 8);
            this.chkDisableQuickFilter.Name = "chkDisableQuickFilter";
            this.chkDisableQuickFilter.Size = new System.Drawing.Size(168, 16);
            this.chkDisableQuickFilter.TabIndex = 14;
            this.chkDisableQuickFilter.Text = "";
            this.chkDisableQuickFilter.UseVisualStyleBackColor = true;
            // 
            // chkAutoClearQuickFilter
            // 
            this.chkAutoClearQuickFilter.AutoSize = true;
            this.chkAutoClearQuickFilter.Location = new System.Drawing.Point(199, 8);
            this.chkAutoClearQuickFilter.Name = "chkAutoClearQuickFilter";
            this.chkAutoClearQuickFilter.Size = new System.Drawing.Size(180, 16);
            this.chkAutoClearQuickFilter.TabIndex = 13;
            this.chkAutoClearQuickFilter.Text = "";
            this.chkAutoClearQuickFilter.UseVisualStyleBackColor = true;
            // 
            // chkIsAutoUsed
            // 
            this.chkIsAutoUsed.AutoSize = true;
            this.chkIsAutoUsed.Location = new System.Drawing.Point(8, 8);
            this.chkIsAutoUsed.Name = "chkIsAutoUsed";
            this.chkIsAutoUsed.Size = new System.Drawing.Size(144, 16);
            this.chkIsAutoUsed.TabIndex = 12;
            this.chkIsAutoUsed.Text = "";
            this.chkIsAutoUsed.UseVisualStyleBackColor = true;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.ForeColor = System.Drawing.Color.DarkRed;
            this.lblInfo.Location = new System.Drawing.Point(470, 10);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(365, 12);
            this.lblInfo.TabIndex = 11;
            this.lblInfo.Text = "";
            this.lblInfo.Visible = false;
            // 
            // btnListSetDft
            // 
            this.btnListSetDft.Location = new System.Drawing.Point(502, 223);
            this.btnListSetDft.Name = "btnListSetDft";
            this.btnListSetDft.Size = new System.Drawing.Size(86, 47);
            this.btnListSetDft.TabIndex = 22;
            this.btnListSetDft.Text = "";
            this.btnListSetDft.UseVisualStyleBackColor = true;
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblInfo);
            this.pnlMain.Controls.Add(this.tbCriteria);
            this.pnlMain.Controls.Add(this.splitter1);
            this.pnlMain.Controls.Add(this.pnlLeft);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new System.Windows.Forms.Padding(0, 8, 8, 0);
            this.pnlMain.Size = new System.Drawing.Size(845, 356);
            this.pnlMain.TabIndex = 13;
            // 
            // tbCriteria
            // 
            this.tbCriteria.Controls.Add(this.tpQuery4Define);
            this.tbCriteria.Controls.Add(this.tpQuery);
            this.tbCriteria.Controls.Add(this.tpOrder);
            this.tbCriteria.Controls.Add(this.tpResult);
            this.tbCriteria.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbCriteria.Location = new System.Drawing.Point(234, 8);
            this.tbCriteria.Name = "tbCriteria";
            this.tbCriteria.SelectedIndex = 0;
            this.tbCriteria.Size = new System.Drawing.Size(603, 348);
            this.tbCriteria.TabIndex = 13;
            // 
            // tpQuery4Define
            // 
            this.tpQuery4Define.Controls.Add(this.grdChild4Define);
            this.tpQuery4Define.Controls.Add(this.pnlCriteria4Define);
            this.tpQuery4Define.Location = new System.Drawing.Point(4, 22);
            this.tpQuery4Define.Name = "tpQuery4Define";
            this.tpQuery4Define.Padding = new System.Windows.Forms.Padding(3);
            this.tpQuery4Define.Size = new System.Drawing.Size(595, 322);
            this.tpQuery4Define.TabIndex = 3;
            this.tpQuery4Define.Text = "";
            this.tpQuery4Define.UseVisualStyleBackColor = true;
            // 
            // grdChild4Define
            // 
            this.grdChild4Define.AllowUserToDeleteRows = false;
            this.grdChild4Define.AllowUserToOrderColumns = true;
            this.grdChild4Define.CanPaste = true;
            this.grdChild4Define.ColumnNotDisplayQuickFilter = ((System.Collections.Generic.List<string>)(resources.GetObject("grdChild4Define.ColumnNotDisplayQuickFilter")));
            this.grdChild4Define.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdChild4Define.IncludeNCodeForbidden = false;
            this.grdChild4Define.Location = new System.Drawing.Point(3, 110);
            this.grdChild4Define.Name = "grdChild4Define";
            this.grdChild4Define.ReadOnly = true;
            this.grdChild4Define.RowTemplate.Height = 23;
            this.grdChild4Define.Size = new System.Drawing.Size(589, 209);
            this.grdChild4Define.TabIndex = 12;
            // 
            // pnlCriteria4Define
            // 
            this.pnlCriteria4Define.ColumnCount = 0;
            this.pnlCriteria4Define.DesignModeMinColumnCount = 8;
            this.pnlCriteria4Define.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCriteria4Define.IsShowConfigInDesgionMode = false;
            this.pnlCriteria4Define.Location = new System.Drawing.Point(3, 3);
            this.pnlCriteria4Define.Name = "pnlCriteria4Define";
            this.pnlCriteria4Define.RowCount = 0;
            this.pnlCriteria4Define.Size = new System.Drawing.Size(589, 107);
            this.pnlCriteria4Define.TabIndex = 6;
            //
            // tpQuery
            //
            this.tpQuery.Controls.Add(this.grdChild);
            this.tpQuery.Controls.Add(this.pnlCriteria);
            this.tpQuery.Controls.Add(this.pnlSupplierUserNode);
            this.tpQuery.Location = new System.Drawing.Point(4, 22);
            this.tpQuery.Name = "tpQuery";
            this.tpQuery.Padding = new System.Windows.Forms.Padding(3);
            this.tpQuery.Size = new System.Drawing.Size(595, 322);
            this.tpQuery.TabIndex = 0;
            this.tpQuery.Text = "";
            this.tpQuery.UseVisualStyleBackColor = true;
            // 
            // pnlSupplierUserNode
            // 
            this.pnlSupplierUserNode.Controls.Add(this.lblInfoSU);
            this.pnlSupplierUserNode.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSupplierUserNode.Location = new System.Drawing.Point(3, 3);
            this.pnlSupplierUserNode.Name = "pnlSupplierUserNode";
            this.pnlSupplierUserNode.Size = new System.Drawing.Size(589, 23);
            this.pnlSupplierUserNode.TabIndex = 14;
            // 
            // lblInfoSU
            // 
            this.lblInfoSU.AutoSize = true;
            this.lblInfoSU.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
            this.lblInfoSU.Location = new System.Drawing.Point(3, 3);
            this.lblInfoSU.Name = "lblInfoSU";
            this.lblInfoSU.Size = new System.Drawing.Size(449, 12);
            this.lblInfoSU.TabIndex = 12;
            this.lblInfoSU.Text = "";
            // 
            // tpOrder
            // 
            this.tpOrder.Controls.Add(this.btnFindSort);
            this.tpOrder.Controls.Add(this.txtFindSort);
            this.tpOrder.Controls.Add(this.chkOrderUseDefault);
            this.tpOrder.Controls.Add(this.btnOrderDelete);
            this.tpOrder.Controls.Add(this.btnOrderDown);
            this.tpOrder.Controls.Add(this.btnOrderUp);
            this.tpOrder.Controls.Add(this.btnOrderAdd);
            this.tpOrder.Controls.Add(this.grdOrder);
            this.tpOrder.Controls.Add(this.lstOrderFields);
            this.tpOrder.Location = new System.Drawing.Point(4, 22);
            this.tpOrder.Name = "tpOrder";
            this.tpOrder.Padding = new System.Windows.Forms.Padding(3);
            this.tpOrder.Size = new System.Drawing.Size(595, 322);
            this.tpOrder.TabIndex = 1;
            this.tpOrder.Text = "";
            this.tpOrder.UseVisualStyleBackColor = true;
            // 
            // btnFindSort
            // 
            this.btnFindSort.Location = new System.Drawing.Point(507, 41);
            this.btnFindSort.Name = "btnFindSort";
            this.btnFindSort.Size = new System.Drawing.Size(52, 23);
            this.btnFindSort.TabIndex = 19;
            this.btnFindSort.Text = "";
            this.btnFindSort.UseVisualStyleBackColor = true;
            // 
            // txtFindSort
            // 
            this.txtFindSort.Location = new System.Drawing.Point(405, 43);
            this.txtFindSort.Name = "txtFindSort";
            this.txtFindSort.Size = new System.Drawing.Size(88, 21);
            this.txtFindSort.TabIndex = 18;
            // 
            // chkOrderUseDefault
            // 
            this.chkOrderUseDefault.AutoSize = true;
            this.chkOrderUseDefault.Location = new System.Drawing.Point(408, 12);
            this.chkOrderUseDefault.Name = "chkOrderUseDefault";
            this.chkOrderUseDefault.Size = new System.Drawing.Size(132, 16);
            this.chkOrderUseDefault.TabIndex = 17;
            this.chkOrderUseDefault.Text = "";
            this.chkOrderUseDefault.UseVisualStyleBackColor = true;
            // 
            // btnOrderDelete
            // 
            this.btnOrderDelete.Location = new System.Drawing.Point(405, 269);
            this.btnOrderDelete.Name = "btnOrderDelete";
            this.btnOrderDelete.Size = new System.Drawing.Size(88, 23);
            this.btnOrderDelete.TabIndex = 16;
            this.btnOrderDelete.Text = "";
            this.btnOrderDelete.UseVisualStyleBackColor = true;
            // 
            // btnOrderDown
            // 
            this.btnOrderDown.Location = new System.Drawing.Point(405, 166);
            this.btnOrderDown.Name = "btnOrderDown";
            this.btnOrderDown.Size = new System.Drawing.Size(88, 23);
            this.btnOrderDown.TabIndex = 15;
            this.btnOrderDown.Text = "";
            this.btnOrderDown.UseVisualStyleBackColor = true;
            // 
            // btnOrderUp
            // 
            this.btnOrderUp.Location = new System.Drawing.Point(405, 133);
            this.btnOrderUp.Name = "btnOrderUp";
            this.btnOrderUp.Size = new System.Drawing.Size(88, 23);
            this.btnOrderUp.TabIndex = 14;
            this.btnOrderUp.Text = "";
            this.btnOrderUp.UseVisualStyleBackColor = true;
            // 
            // btnOrderAdd
            // 
            this.btnOrderAdd.Location = new System.Drawing.Point(405, 74);
            this.btnOrderAdd.Name = "btnOrderAdd";
            this.btnOrderAdd.Size = new System.Drawing.Size(88, 23);
            this.btnOrderAdd.TabIndex = 13;
            this.btnOrderAdd.Text = "";
            this.btnOrderAdd.UseVisualStyleBackColor = true;
            // 
            // grdOrder
            // 
            this.grdOrder.AllowUserToDeleteRows = false;
            this.grdOrder.AllowUserToOrderColumns = true;
            this.grdOrder.CanPaste = true;
            this.grdOrder.ColumnNotDisplayQuickFilter = ((System.Collections.Generic.List<string>)(resources.GetObject("grdOrder.ColumnNotDisplayQuickFilter")));
            this.grdOrder.IncludeNCodeForbidden = false;
            this.grdOrder.Location = new System.Drawing.Point(6, 125);
            this.grdOrder.Name = "grdOrder";
            this.grdOrder.ReadOnly = true;
            this.grdOrder.RowTemplate.Height = 23;
            this.grdOrder.Size = new System.Drawing.Size(375, 190);
            this.grdOrder.TabIndex = 12;
            // 
            // lstOrderFields
            // 
            this.lstOrderFields.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstOrderFields.FormattingEnabled = true;
            this.lstOrderFields.ItemHeight = 12;
            this.lstOrderFields.Location = new System.Drawing.Point(6, 9);
            this.lstOrderFields.Name = "lstOrderFields";
            this.lstOrderFields.Size = new System.Drawing.Size(375, 110);
            this.lstOrderFields.TabIndex = 0;
            // 
            // tpResult
            // 
            this.tpResult.Controls.Add(this.label3);
            this.tpResult.Controls.Add(this.txtMoveNum);
            this.tpResult.Controls.Add(this.label2);
            this.tpResult.Controls.Add(this.btnClearSysDefault);
            this.tpResult.Controls.Add(this.btnListSetDft);
            this.tpResult.Controls.Add(this.txtFrozenColCount);
            this.tpResult.Controls.Add(this.btnListDefault);
            this.tpResult.Controls.Add(this.label1);
            this.tpResult.Controls.Add(this.chkListUseDefault);
            this.tpResult.Controls.Add(this.btnListDown);
            this.tpResult.Controls.Add(this.btnListUp);
            this.tpResult.Controls.Add(this.grdList);
            this.tpResult.Location = new System.Drawing.Point(4, 22);
            this.tpResult.Name = "tpResult";
            this.tpResult.Size = new System.Drawing.Size(595, 322);
            this.tpResult.TabIndex = 2;
            this.tpResult.Text = "";
            this.tpResult.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(567, 151);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 26;
            this.label3.Text = "";
            // 
            // txtMoveNum
            // 
            this.txtMoveNum.Location = new System.Drawing.Point(507, 147);
            this.txtMoveNum.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.txtMoveNum.Name = "txtMoveNum";
            this.txtMoveNum.Size = new System.Drawing.Size(60, 21);
            this.txtMoveNum.TabIndex = 25;
            this.txtMoveNum.Enter += new System.EventHandler(this.txtMoveNum_Enter);
            this.txtMoveNum.Leave += new System.EventHandler(this.txtMoveNum_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(507, 132);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 24;
            this.label2.Text = "";
            // 
            // btnClearSysDefault
            // 
            this.btnClearSysDefault.Location = new System.Drawing.Point(502, 272);
            this.btnClearSysDefault.Name = "btnClearSysDefault";
            this.btnClearSysDefault.Size = new System.Drawing.Size(86, 47);
            this.btnClearSysDefault.TabIndex = 23;
            this.btnClearSysDefault.Text = "";
            this.btnClearSysDefault.UseVisualStyleBackColor = true;
            // 
            // txtFrozenColCount
            // 
            this.txtFrozenColCount.Location = new System.Drawing.Point(502, 53);
            this.txtFrozenColCount.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.txtFrozenColCount.Name = "txtFrozenColCount";
            this.txtFrozenColCount.Size = new System.Drawing.Size(86, 21);
            this.txtFrozenColCount.TabIndex = 21;
            // 
            // btnListDefault
            // 
            this.btnListDefault.Location = new System.Drawing.Point(502, 174);
            this.btnListDefault.Name = "btnListDefault";
            this.btnListDefault.Size = new System.Drawing.Size(86, 47);
            this.btnListDefault.TabIndex = 18;
            this.btnListDefault.Text = "";
            this.btnListDefault.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(513, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 20;
            this.label1.Text = "label1";
            // 
            // chkListUseDefault
            // 
            this.chkListUseDefault.Location = new System.Drawing.Point(502, 3);
            this.chkListUseDefault.Name = "chkListUseDefault";
            this.chkListUseDefault.Size = new System.Drawing.Size(86, 28);
            this.chkListUseDefault.TabIndex = 19;
            this.chkListUseDefault.Text = "";
            this.chkListUseDefault.UseVisualStyleBackColor = true;
            // 
            // btnListDown
            // 
            this.btnListDown.Location = new System.Drawing.Point(502, 105);
            this.btnListDown.Name = "btnListDown";
            this.btnListDown.Size = new System.Drawing.Size(86, 23);
            this.btnListDown.TabIndex = 15;
            this.btnListDown.Text = "";
            this.btnListDown.UseVisualStyleBackColor = true;
            // 
            // btnListUp
            // 
            this.btnListUp.Location = new System.Drawing.Point(502, 80);
            this.btnListUp.Name = "btnListUp";
            this.btnListUp.Size = new System.Drawing.Size(86, 23);
            this.btnListUp.TabIndex = 14;
            this.btnListUp.Text = "";
            this.btnListUp.UseVisualStyleBackColor = true;
            // 
            // grdList
            // 
            this.grdList.AllowUserToDeleteRows = false;
            this.grdList.AllowUserToOrderColumns = true;
            this.grdList.CanPaste = true;
            this.grdList.ColumnNotDisplayQuickFilter = ((System.Collections.Generic.List<string>)(resources.GetObject("grdList.ColumnNotDisplayQuickFilter")));
            this.grdList.IncludeNCodeForbidden = false;
            this.grdList.Location = new System.Drawing.Point(3, 3);
            this.grdList.Name = "grdList";
            this.grdList.ReadOnly = true;
            this.grdList.RowTemplate.Height = 23;
            this.grdList.Size = new System.Drawing.Size(492, 317);
            this.grdList.TabIndex = 13;
            //
            // splitter1
            //
            this.splitter1.Location = new System.Drawing.Point(231, 8);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 348);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            //
            // pnlLeft
            //
            this.pnlLeft.Controls.Add(this.lvProject);
            this.pnlLeft.Controls.Add(this.tsCriteria);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 8);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Padding = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.pnlLeft.Size = new System.Drawing.Size(231, 348);
            this.pnlLeft.TabIndex = 0;
            // 
            // UICriteria
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            this.Name = "UICriteria";
            this.Size = new System.Drawing.Size(845, 389);
            this.tsCriteria.ResumeLayout(false);
            this.tsCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdChild)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.tbCriteria.ResumeLayout(false);
            this.tpQuery4Define.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdChild4Define)).EndInit();
            this.tpQuery.ResumeLayout(false);
            this.pnlSupplierUserNode.ResumeLayout(false);
            this.pnlSupplierUserNode.PerformLayout();
            this.tpOrder.ResumeLayout(false);
            this.tpOrder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdOrder)).EndInit();
            this.tpResult.ResumeLayout(false);
            this.tpResult.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMoveNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFrozenColCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).EndInit();
            this.pnlLeft.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        

        /// <summary>
        /// Protected so subclasses can fill the main criteria panel; the page exposes it as
        /// CriteriaPanel.
        /// </summary>
        protected TSAutoPanel pnlCriteria;

        protected TSDataGridViewExt grdChild;

        private Button btnClose;
        /// <summary>
        /// Its designer Name is "btnConfirm", not the field name, so any lookup by control name
        /// must use "btnConfirm".
        /// </summary>
        private Button btnQuery;

        private ToolStrip tsCriteria;

        /// <summary>
        /// Protected and exposed as ProjectListView; its context menu is built lazily by
        /// lvProject_MouseDown, not in InitializeComponent.
        /// </summary>
        protected ListView lvProject;

        private ToolStripButton btnSaveProject;
        private ToolStripButton btnDeleteProject;
        private ToolStripButton btnClearProject;
        private ToolStripButton btnReNameProject;
        private ToolStripDropDownButton btnListMode;
        private ToolStripMenuItem btnModeGrid;
        private ToolStripMenuItem btnModeIcon;

        private Panel pnlBottom;
        private Panel pnlMain;
        private Panel pnlLeft;
        private Splitter splitter1;
        /// <summary>
        /// tpQuery4Define is added first and SelectedIndex is 0, so the second criteria tab is the
        /// one shown when the page opens.
        /// </summary>
        private TabControl tbCriteria;
        /// <summary>
        /// This page holds pnlSupplierUserNode, pnlCriteria and grdChild, all docked top or fill
        /// inside it.
        /// </summary>
        protected TabPage tpQuery;
        private TabPage tpOrder;
        private TabPage tpResult;
        private ListBox lstOrderFields;
        protected TSDataGridViewExt grdOrder;
        private Button btnOrderAdd;
        private Button btnOrderDown;
        private Button btnOrderUp;
        private Button btnOrderDelete;
        protected TSDataGridViewExt grdList;
        private Button btnListDefault;
        private Button btnListUp;
        private Button btnListDown;
        /// <summary>
        /// Like the other order and result controls, it gets no Click handler in this class;
        /// CreateAdapter passes it to the adapter.
        /// </summary>
        private Button btnListSetDft;
        private CheckBox chkIsAutoUsed;
        /// <summary>
        /// Maximum is 10 and the minimum is the NumericUpDown default of 0, so the entered value
        /// stays within 0 to 10.
        /// </summary>
        private NumericUpDown txtMoveNum;
        /// <summary>
        /// Also limited to 0 through 10 by its Maximum of 10 and the default minimum.
        /// </summary>
        private NumericUpDown txtFrozenColCount;

        private Label label1;
        private Label label2;
        private Label label3;
        /// <summary>
        /// Starts hidden, with DarkRed text and no message set in this class.
        /// </summary>
        private Label lblInfo;
        private CheckBox chkDisableQuickFilter;
        private CheckBox chkAutoClearQuickFilter;
        private TabPage tpQuery4Define;
        protected TSDataGridViewExt grdChild4Define;
        protected TSAutoPanel pnlCriteria4Define;
        private CheckBox chkOrderUseDefault;
        private CheckBox chkListUseDefault;
        private TextBox txtFindSort;
        private Button btnFindSort;
        private Button btnClearSysDefault;
        /// <summary>
        /// Created with this.components, so Dispose releases it; it is also passed to the adapter.
        /// </summary>
        private ToolTip toolTip1;
        /// <summary>
        /// Protected, docked at the top of tpQuery, and passed to the adapter as the last argument
        /// in CreateAdapter.
        /// </summary>
        protected Panel pnlSupplierUserNode;
        private Label lblInfoSU;
        #endregion
    }
}
