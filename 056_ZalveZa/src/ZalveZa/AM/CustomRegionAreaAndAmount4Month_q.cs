/*
 * A query form for a monthly report, built on UIQueryPerm, which asks it through overrides for a
 * presentation, an adapter result bound to grdMain, and a criteria type. InitializeComponent lays
 * out the top ribbon panel and its query, print and more button groups. ShowAllField hands those
 * buttons and panels to the base helpers. btnQuery_Click needs the presentation stored by
 * OnGetPresentationQuery, so that override must run before a query is made. Every event handler
 * sends its exceptions to WinFunction.DealWithError instead of letting them escape.
 */
namespace ZalveZa.AM
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using ZalveZa.AM.Adapter;
    using ZalveZa.AM.Presentation;
    using ZalveZa.BaseType;
    using ZalveZa.Controls;
    using ZalveZa.Helper;
    using ZalveZa.IAdapter;
    using ZalveZa.Presentation;
    using ZalveZa.UIBase;
    using ZalveZa.UIBase_Perm;

    /// <summary>
    /// 客户区域月签单金额统计报表查询界面
    /// </summary>
    public partial class CustomRegionAreaAndAmount4Month_q : UIQueryPerm
    {
        /// <summary>
        /// 查询结果表现层
        /// </summary>
        private PresentationQuery resultpresention;

        /// <summary>
        /// 组件容器
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 显示所有字段
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">参数</param>
        private void ShowAllField(object sender, EventArgs e)
        {
            // Any failure while binding the buttons is reported, so the form stays open.
            try
            {
                // Binds the more button to its panel before the print and report-config buttons
                // are set up.
                this.SetMoreButton(this.pnlMore, this.btnMoreNew);

                this.SetPrintButton(this.btnPrintNew, this.btnPreviewNew);

                this.SetReportConfig(this.btnReportConfigNew);

                // Arguments are passed in the order the base method's parameters expect. Two of
                // the slots are given null here, so check that order before swapping any control.
                this.ShowTaxisAndField(
                    this.btnTaxis,
                    this.btnFieldShow,
                    this.btnFilterNew,
                    this.pnlQuery,
                    null,
                    this.pnlPrint,
                    this.pnlMore,
                    null,
                    this.pnlButtonNew);
            }
            catch (Exception ex)
            {
                // Reports the error through the shared handler instead of rethrowing it.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 获取查询结果表现层
        /// </summary>
        /// <returns>返回查询结果表现</returns>
        protected override PresentationQuery OnGetPresentationQuery()
        {
            // Stores the new presentation in the field as well as returning it. btnQuery_Click
            // calls that same instance later, and a fresh object here would drop any earlier query
            // state. It gets the page parameters and this form's Controls collection.
            this.resultpresention = new CustomRegionAreaAndAmount4Month_Query(
                this.PageParms,
                this.Controls);
            return this.resultpresention;
        }

        /// <summary>
        /// 获取查询结果，以适配器结果IAdapterResult方式返回
        /// </summary>
        /// <param name="e">UIOpenResultEventArg 参数</param>
        /// <returns>适配器结果</returns>
        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            // A new result object is created on each call and is always bound to grdMain, whatever
            // e holds.
            return new CustomRegionAreaAndAmount4Month_Result(this.grdMain);
        }

        /// <summary>
        /// 获取用于查询的判据
        /// </summary>
        /// <returns>用于查询的判据</returns>
        protected override Type AdapterCriteriaType
        {
            // Returns a Type, not an instance, and it is the same type on every read.
            get { return typeof(CustomRegionAreaAndAmount4Month_Criteria); }
        }

        #region 事件处理函数

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">参数</param>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // If OnGetPresentationQuery has not run yet, the field is null and the call throws
            // NullReferenceException. The catch below sends that to DealWithError like any other
            // error.
            try
            {
                //// 需要进行查询
                this.resultpresention.PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">参数</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Close goes through the normal form closing path, so any closing handlers still
                // run.
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 消毁函数
        /// </summary>
        /// <param name="disposing">为true表示为消毁false为非消毁</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose (disposing true) and only when
            // it has been assigned.
            if ((disposing) && (this.components != null))
            {
                this.components.Dispose();
            }

            // The base Dispose runs in every case, including a null container or disposing false,
            // so the form's own resources are still released.
            base.Dispose(disposing);
        }

        #endregion


        #region 自动生产代码：初始化窗口

        /// <summary>
        /// 初始化窗口
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomRegionAreaAndAmount4Month_q));
            this.pnlButtonNew = new System.Windows.Forms.Panel();
            this.btnTurnRight = new TSTurnButton();
            this.btnTurnLeft = new TSTurnButton();
            this.pnlMore = new TSButtonPanel();
            this.btnMoreNew = new TSImageButtonNew();
            this.pnlPrint = new TSButtonPanel();
            this.btnReportConfigNew = new TSImageButtonNew();
            this.btnPreviewNew = new TSImageButtonNew();
            this.btnPrintNew = new TSImageButtonNew();
            this.pnlQuery = new TSButtonPanel();
            this.btnCloseNew = new TSImageButtonNew();
            this.btnFieldShow = new TSImageButtonNew();
            this.btnTaxis = new TSImageButtonNew();
            this.lineShape1 = new TSDoubleLineShape();
            this.btnFilterNew = new TSImageButtonNew();
            this.btnRefreshNew = new TSImageButtonNew();
            this.pnlButtonNew.SuspendLayout();
            this.pnlMore.SuspendLayout();
            this.pnlPrint.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.SuspendLayout();

            #region 初始化PanelButtonNew

            this.pnlButtonNew.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonNew.BackgroundImage = (System.Drawing.Image)(resources.GetObject("pnlButtonNew.BackgroundImage"));
            this.pnlButtonNew.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.btnTurnRight);
            this.pnlButtonNew.Controls.Add(this.btnTurnLeft);
            this.pnlButtonNew.Controls.Add(this.pnlMore);
            this.pnlButtonNew.Controls.Add(this.pnlPrint);
            this.pnlButtonNew.Controls.Add(this.pnlQuery);
            this.pnlButtonNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtonNew.Location = new System.Drawing.Point(0, 84);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new System.Drawing.Size(793, 89);
            this.pnlButtonNew.TabIndex = 14;

            #endregion

            #region 初始化右转btnTurnRight按钮

            this.btnTurnRight.Location = new System.Drawing.Point(494, 0);
            this.btnTurnRight.Name = "btnTurnRight";
            this.btnTurnRight.Size = new System.Drawing.Size(12, 87);
            this.btnTurnRight.TabIndex = 7;
            this.btnTurnRight.TurnDirection = TurnDirection.Right;
            this.btnTurnRight.UseVisualStyleBackColor = true;

            #endregion

            #region 初始化btnTurnLeft

            this.btnTurnLeft.Location = new System.Drawing.Point(0, 0);
            this.btnTurnLeft.Name = "btnTurnLeft";
            this.btnTurnLeft.Size = new System.Drawing.Size(12, 87);
            this.btnTurnLeft.TabIndex = 6;
            this.btnTurnLeft.Text = "tsTurnButton1";
            this.btnTurnLeft.TurnDirection = TurnDirection.Left;
            this.btnTurnLeft.UseVisualStyleBackColor = true;

            #endregion

            #region 初始化更多区pnlMore

            this.pnlMore.BackColor = System.Drawing.Color.Transparent;
            this.pnlMore.Controls.Add(this.btnMoreNew);
            this.pnlMore.IsMouseEnter = false;
            this.pnlMore.Location = new System.Drawing.Point(437, 2);
            this.pnlMore.Name = "pnlMore";
            this.pnlMore.PanelText = "";
            this.pnlMore.Size = new System.Drawing.Size(54, 81);
            this.pnlMore.TabIndex = 5;

            #endregion

            #region 初始化btnMoreNew按钮

            this.btnMoreNew.BackColor = System.Drawing.Color.Transparent;
            this.btnMoreNew.ButtomText = "";
            this.btnMoreNew.ButtonStyle = 0;
            this.btnMoreNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnMoreNew.DropDown = true;
            this.btnMoreNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnMoreNew.Image = (System.Drawing.Image)(resources.GetObject("btnMoreNew.Image"));
            this.btnMoreNew.ItemCollection = null;
            this.btnMoreNew.Items = null;
            this.btnMoreNew.Location = new System.Drawing.Point(3, 2);
            this.btnMoreNew.MenuItems = null;
            this.btnMoreNew.Name = "btnMoreNew";
            this.btnMoreNew.Size = new System.Drawing.Size(48, 58);
            this.btnMoreNew.TabIndex = 0;
            this.btnMoreNew.UseVisualStyleBackColor = true;

            #endregion

            #region 初始化打印区pnlPrint

            this.pnlPrint.BackColor = System.Drawing.Color.Transparent;
            this.pnlPrint.Controls.Add(this.btnReportConfigNew);
            this.pnlPrint.Controls.Add(this.btnPreviewNew);
            this.pnlPrint.Controls.Add(this.btnPrintNew);
            this.pnlPrint.IsMouseEnter = false;
            this.pnlPrint.Location = new System.Drawing.Point(271, 2);
            this.pnlPrint.Name = "pnlPrint";
            this.pnlPrint.PanelText = "";
            this.pnlPrint.Size = new System.Drawing.Size(164, 81);
            this.pnlPrint.TabIndex = 3;

            #endregion

            #region 初始化ReportConfigNew按钮

            this.btnReportConfigNew.BackColor = System.Drawing.Color.Transparent;
            this.btnReportConfigNew.ButtomText = "";
            this.btnReportConfigNew.ButtonStyle = 0;
            this.btnReportConfigNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnReportConfigNew.DropDown = true;
            this.btnReportConfigNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnReportConfigNew.Image = (System.Drawing.Image)(resources.GetObject("btnReportConfigNew.Image"));
            this.btnReportConfigNew.ItemCollection = null;
            this.btnReportConfigNew.Items = new System.Windows.Forms.ToolStripButton[0];
            this.btnReportConfigNew.Location = new System.Drawing.Point(103, 2);
            this.btnReportConfigNew.MenuItems = null;
            this.btnReportConfigNew.Name = "btnReportConfigNew";
            this.btnReportConfigNew.Size = new System.Drawing.Size(58, 58);
            this.btnReportConfigNew.TabIndex = 4;
            this.btnReportConfigNew.UseVisualStyleBackColor = true;

            #endregion

            #region 初始化Preview按钮

            this.btnPreviewNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPreviewNew.ButtomText = "";
            this.btnPreviewNew.ButtonStyle = 0;
            this.btnPreviewNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnPreviewNew.DropDown = true;
            this.btnPreviewNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnPreviewNew.Image = (System.Drawing.Image)(resources.GetObject("btnPreviewNew.Image"));
            this.btnPreviewNew.ItemCollection = null;
            this.btnPreviewNew.Items = null;
            this.btnPreviewNew.Location = new System.Drawing.Point(53, 2);
            this.btnPreviewNew.MenuItems = null;
            this.btnPreviewNew.Name = "btnPreviewNew";
            this.btnPreviewNew.Size = new System.Drawing.Size(48, 58);
            this.btnPreviewNew.TabIndex = 1;
            this.btnPreviewNew.Text = "tsImageButtonNew1";
            this.btnPreviewNew.UseVisualStyleBackColor = true;

            #endregion

            #region 初始化Print按钮

            this.btnPrintNew.BackColor = System.Drawing.Color.Transparent;
            this.btnPrintNew.ButtomText = "";
            this.btnPrintNew.ButtonStyle = 0;
            this.btnPrintNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnPrintNew.DropDown = true;
            this.btnPrintNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnPrintNew.Image = (System.Drawing.Image)(resources.GetObject("btnPrintNew.Image"));
            this.btnPrintNew.ItemCollection = null;
            this.btnPrintNew.Items = null;
            this.btnPrintNew.Location = new System.Drawing.Point(3, 2);
            this.btnPrintNew.MenuItems = null;
            this.btnPrintNew.Name = "btnPrintNew";
            this.btnPrintNew.Size = new System.Drawing.Size(48, 58);
            this.btnPrintNew.TabIndex = 0;
            this.btnPrintNew.UseVisualStyleBackColor = true;

            #endregion

            #region 初始化Query区pnlQuery功能按钮

            this.pnlQuery.BackColor = System.Drawing.Color.Transparent;
            this.pnlQuery.Controls.Add(this.btnCloseNew);
            this.pnlQuery.Controls.Add(this.btnFieldShow);
            this.pnlQuery.Controls.Add(this.btnTaxis);
            this.pnlQuery.Controls.Add(this.lineShape1);
            this.pnlQuery.Controls.Add(this.btnFilterNew);
            this.pnlQuery.Controls.Add(this.btnRefreshNew);
            this.pnlQuery.IsMouseEnter = false;
            this.pnlQuery.Location = new System.Drawing.Point(15, 2);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.PanelText = "";
            this.pnlQuery.Size = new System.Drawing.Size(255, 81);
            this.pnlQuery.TabIndex = 0;

            #endregion

            #region 初始化btnCloseNew按钮

            this.btnCloseNew.BackColor = System.Drawing.Color.Transparent;
            this.btnCloseNew.ButtomText = "";
            this.btnCloseNew.ButtonStyle = 0;
            this.btnCloseNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnCloseNew.DropDown = false;
            this.btnCloseNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnCloseNew.Image = (System.Drawing.Image)(resources.GetObject("btnCloseNew.Image"));
            this.btnCloseNew.ItemCollection = null;
            this.btnCloseNew.Items = null;
            this.btnCloseNew.Location = new System.Drawing.Point(3, 2);
            this.btnCloseNew.MenuItems = null;
            this.btnCloseNew.Name = "btnCloseNew";
            this.btnCloseNew.Size = new System.Drawing.Size(48, 58);
            this.btnCloseNew.TabIndex = 7;
            this.btnCloseNew.Text = "tsImageButtonNew1";
            this.btnCloseNew.UseVisualStyleBackColor = true;

            #endregion

            #region 初始化btnFieldShow按钮

            this.btnFieldShow.BackColor = System.Drawing.Color.Transparent;
            this.btnFieldShow.ButtomText = "";
            this.btnFieldShow.ButtonStyle = 1;
            this.btnFieldShow.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnFieldShow.DropDown = false;
            this.btnFieldShow.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnFieldShow.Image = (System.Drawing.Image)(resources.GetObject("btnFieldShow.Image"));
            this.btnFieldShow.ItemCollection = null;
            this.btnFieldShow.Items = null;
            this.btnFieldShow.Location = new System.Drawing.Point(168, 27);
            this.btnFieldShow.MenuItems = null;
            this.btnFieldShow.Name = "btnFieldShow";
            this.btnFieldShow.Size = new System.Drawing.Size(85, 22);
            this.btnFieldShow.TabIndex = 6;
            this.btnFieldShow.Text = "tsImageButtonNew2";
            this.btnFieldShow.UseVisualStyleBackColor = true;

            #endregion

            #region 初始化排序按钮Taxis

            this.btnTaxis.BackColor = System.Drawing.Color.Transparent;
            this.btnTaxis.ButtomText = "";
            this.btnTaxis.ButtonStyle = 1;
            this.btnTaxis.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnTaxis.DropDown = false;
            this.btnTaxis.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnTaxis.Image = (System.Drawing.Image)(resources.GetObject("btnTaxis.Image"));
            this.btnTaxis.ItemCollection = null;
            this.btnTaxis.Items = null;
            this.btnTaxis.Location = new System.Drawing.Point(168, 2);
            this.btnTaxis.MenuItems = null;
            this.btnTaxis.Name = "btnTaxis";
            this.btnTaxis.Size = new System.Drawing.Size(85, 22);
            this.btnTaxis.TabIndex = 5;
            this.btnTaxis.Text = "tsImageButtonNew1";
            this.btnTaxis.UseVisualStyleBackColor = true;

            #endregion

            #region 初始化分割线lineShape1

            this.lineShape1.Line1Color = System.Drawing.Color.White;
            this.lineShape1.Line2Color = System.Drawing.Color.FromArgb(159, 189, 213);
            this.lineShape1.Location = new System.Drawing.Point(103, 5);
            this.lineShape1.Name = "lineShape1";
            this.lineShape1.Size = new System.Drawing.Size(2, 52);
            this.lineShape1.TabIndex = 4;
            this.lineShape1.Text = "tsDoubleLineShape1";

            #endregion

            #region 初始化FilterNew按钮

            this.btnFilterNew.BackColor = System.Drawing.Color.Transparent;
            this.btnFilterNew.ButtomText = "";
            this.btnFilterNew.ButtonStyle = 0;
            this.btnFilterNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnFilterNew.DropDown = false;
            this.btnFilterNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnFilterNew.Image = (System.Drawing.Image)(resources.GetObject("btnFilterNew.Image"));
            this.btnFilterNew.ItemCollection = null;
            this.btnFilterNew.Items = null;
            this.btnFilterNew.Location = new System.Drawing.Point(107, 2);
            this.btnFilterNew.MenuItems = null;
            this.btnFilterNew.Name = "btnFilterNew";
            this.btnFilterNew.Size = new System.Drawing.Size(58, 58);
            this.btnFilterNew.TabIndex = 1;
            this.btnFilterNew.UseVisualStyleBackColor = true;

            #endregion

            #region 初始化RefreshNew按钮

            this.btnRefreshNew.BackColor = System.Drawing.Color.Transparent;
            this.btnRefreshNew.ButtomText = "";
            this.btnRefreshNew.ButtonStyle = 0;
            this.btnRefreshNew.DefaultBackColor = System.Drawing.Color.FromArgb(218, 233, 250);
            this.btnRefreshNew.DropDown = false;
            this.btnRefreshNew.ForeColor = System.Drawing.Color.FromArgb(21, 66, 139);
            this.btnRefreshNew.Image = (System.Drawing.Image)(resources.GetObject("btnRefreshNew.Image"));
            this.btnRefreshNew.ItemCollection = null;
            this.btnRefreshNew.Items = null;
            this.btnRefreshNew.Location = new System.Drawing.Point(53, 2);
            this.btnRefreshNew.MenuItems = null;
            this.btnRefreshNew.Name = "btnRefreshNew";
            this.btnRefreshNew.Size = new System.Drawing.Size(48, 58);
            this.btnRefreshNew.TabIndex = 0;
            this.btnRefreshNew.UseVisualStyleBackColor = true;

            #endregion

            #region 初始化CustomRegionAreaAndAmount4Month_q窗体

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "CustomRegionAreaAndAmount4Month";
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlButtonNew, 0);
            this.pnlButtonNew.ResumeLayout(false);
            this.pnlMore.ResumeLayout(false);
            this.pnlPrint.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.ResumeLayout(false);

            #endregion
        }

        #region 自动生成

        /// <summary>
        /// pnlButtonNew
        /// </summary>
        private System.Windows.Forms.Panel pnlButtonNew;

        /// <summary>
        /// 分割线lineShape1
        /// </summary>
        private TSDoubleLineShape lineShape1;

        /// <summary>
        /// btnRefreshNew
        /// </summary>
        private TSImageButtonNew btnRefreshNew;

        /// <summary>
        /// btnPrintNew
        /// </summary>
        private TSImageButtonNew btnPrintNew;

        /// <summary>
        /// btnPreviewNew
        /// </summary>
        private TSImageButtonNew btnPreviewNew;

        /// <summary>
        /// btnFilterNew
        /// </summary>
        private TSImageButtonNew btnFilterNew;

        /// <summary>
        /// btnTaxis
        /// </summary>
        private TSImageButtonNew btnTaxis;

        /// <summary>
        /// btnReportConfigNew
        /// </summary>
        private TSImageButtonNew btnReportConfigNew;

        /// <summary>
        /// btnMoreNew
        /// </summary>
        private TSImageButtonNew btnMoreNew;

        /// <summary>
        /// 查询区按钮pnlQuery
        /// </summary>
        private TSButtonPanel pnlQuery;

        /// <summary>
        /// btnTurnLeft
        /// </summary>
        private TSTurnButton btnTurnLeft;

        /// <summary>
        /// 更多区pnlMore
        /// </summary>
        private TSButtonPanel pnlMore;

        /// <summary>
        /// 打印区pnlPrint
        /// </summary>
        private TSButtonPanel pnlPrint;

        /// <summary>
        /// btnTurnRight
        /// </summary>
        private TSTurnButton btnTurnRight;

        /// <summary>
        /// btnCloseNew
        /// </summary>
        private TSImageButtonNew btnCloseNew;

        /// <summary>
        /// btnFieldShow
        /// </summary>
        private TSImageButtonNew btnFieldShow;
        #endregion
        #endregion
    }
}
