/*
 * Query page for item statistics built on UIQueryPerm. It names the criteria type and the result
 * grid type for the query, and builds a strip of button panels at the top (query, print, more). It
 * also passes those buttons to the base helpers when the page initializes. The button adapter
 * comes from the base and is kept in mButton, and the print buttons are set up again after the
 * report template action runs.
 */
using System.Windows.Forms;

namespace ZalveZa.AM
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using ZalveZa.Controls;
    using ZalveZa.UIBase_Perm;

    public class ItemStatistics_q : UIQueryPerm
    {
        public ItemStatistics_q(ZalveZa.BaseType.StringDict pageParms)
            : base(pageParms)
        {
            // The base constructor has already run at this point. InitializeComponent calls
            // SetChildIndex on the base's pnlButton and pnlTitle, and SetChildIndex throws if a
            // control is not already in Controls.
            InitializeComponent();
        }

        #region 控件
        private System.ComponentModel.IContainer components = null;
        private Panel pnlButtonNew;
        private TSTurnButton turnButton2;
        private TSTurnButton turnButton1;
        private TSButtonPanel pnlMore;
        private TSImageButtonNew btnMoreNew;
        private TSButtonPanel pnlPrint;
        private TSImageButtonNew btnReportConfig;
        private TSImageButtonNew btnPreview;
        private TSImageButtonNew btnPrint;
        private TSButtonPanel pnlQuery;
        private TSImageButtonNew btnCloseNew;
        private TSDoubleLineShape lineShape1;
        private TSImageButtonNew btnFilter;
        private TSImageButtonNew btnRefreshNew;
        private TSImageButtonNew btnFieldShow;
        private TSImageButtonNew btnTaxis;
        #endregion

        #region Query操作设置
        /// <summary>
        /// 取得查询使用的按钮适配器
        /// </summary>
        /// <param name="e">事件类型</param>
        /// <returns>按钮适配器</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override IAdapter.IAdapterButton OnGetAdapterButton(ZalveZa.Presentation.UIOpenButtonEventArgs e)
        {
            // Because of the "as" cast, mButton and the return value are null whenever the base
            // adapter is not an AdapterButtonToolStrip, rather than passing the base object
            // through.
            mButton = base.OnGetAdapterButton(e) as ZalveZa.Adapter.AdapterButtonToolStrip;
            return mButton;
        }

        /// <summary>
        /// 查询条件类型
        /// </summary>
        protected override Type AdapterCriteriaType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return typeof(ZalveZa.AM.Adapter.ItemStatistics_Criteria);
            }
        }

        /// <summary>
        /// 查询结果类型
        /// </summary>
        protected override Type AdapterResultType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return typeof(ItemStatisticsView.ItemStatisticsResultGrid);
            }
        }

        /// <summary>
        /// 初始化界面公共按钮
        /// </summary>
        /// <param name="e">事件类型</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Query_UIQueryPermInitializeNew(object sender, EventArgs e)
        {
            // If a helper throws, DealWithError handles it and the steps after it are skipped,
            // including copying mButton.
            try
            {
                #region UI公共方法调用
                this.SetMoreButton(this.pnlMore, this.btnMoreNew);
                this.SetPrintButton(this.btnPrint, this.btnPreview);
                this.SetReportConfig(this.btnReportConfig);
                // Passes the query, print and more panels and the outer pnlButtonNew container;
                // two of the slots are left null.
                this.ShowTaxisAndField(this.btnTaxis, this.btnFieldShow, this.btnFilter, pnlQuery,
                                       null, pnlPrint, pnlMore, null, pnlButtonNew);
                #endregion
                mButton = base.mButton;
            }
            catch (Exception error)
            {
                ZalveZa.Helper.WinFunction.DealWithError(error);
            }
        }
        /// <summary>
        /// 执行查询
        /// </summary>
        /// <param name="e">事件类型</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Query_UIPageBaseInitializeNew(object sender, EventArgs e)
        {
            // Unlike the other handlers, this one has no try/catch, so an exception from
            // PerformQuery reaches the caller.
            this.QueryPresentation.PerformQuery();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Query_UIPageCloseNew(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 执行Button后进行的操作
        /// </summary>
        /// <param name="strMTButtonAction">事件类型</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void AfterButtonAction(string strMTButtonAction)
        {
            base.AfterButtonAction(strMTButtonAction);
            // Only the "ReportTemplateConfig1" action calls SetPrintButton again, just as at
            // initialization; every action still goes to the base first.
            if (strMTButtonAction == "ReportTemplateConfig1")
            {
                this.SetPrintButton(this.btnPrint, this.btnPreview);
            }
        }
        #endregion
        #region 清理等操作
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only for managed disposal, and base.Dispose always runs.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Layout is suspended on the form and its three inner panels while the properties are set.
        /// Images come from the resources by string keys, and some keys and Name values differ from
        /// the field names, e.g. btnReportConfig uses "btnReportConfigNew". Calling
        /// SetChildIndex(pnlButtonNew, 0) last puts pnlButtonNew at the front of the z-order, ahead
        /// of pnlTitle and pnlButton. ResumeLayout(false) skips an immediate layout pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager manager = new System.ComponentModel.ComponentResourceManager(typeof(ItemStatistics_q));
            this.pnlButtonNew = new Panel();
            this.turnButton2 = new TSTurnButton();
            this.turnButton1 = new TSTurnButton();
            this.pnlMore = new TSButtonPanel();
            this.btnMoreNew = new TSImageButtonNew();
            this.pnlPrint = new TSButtonPanel();
            this.btnReportConfig = new TSImageButtonNew();
            this.btnPreview = new TSImageButtonNew();
            this.btnPrint = new TSImageButtonNew();
            this.pnlQuery = new TSButtonPanel();
            this.btnCloseNew = new TSImageButtonNew();
            this.lineShape1 = new TSDoubleLineShape();
            this.btnFilter = new TSImageButtonNew();
            this.btnRefreshNew = new TSImageButtonNew();
            this.btnTaxis = new TSImageButtonNew();
            this.btnFieldShow = new TSImageButtonNew();
            this.pnlButtonNew.SuspendLayout();
            this.pnlMore.SuspendLayout();
            this.pnlPrint.SuspendLayout();
            this.pnlQuery.SuspendLayout();
            this.SuspendLayout();
            this.pnlButtonNew.BackColor = Color.Transparent;
            this.pnlButtonNew.BackgroundImage = (Image)manager.GetObject("pnlButtonNew.BackgroundImage");
            this.pnlButtonNew.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlButtonNew.Controls.Add(this.turnButton2);
            this.pnlButtonNew.Controls.Add(this.turnButton1);
            this.pnlButtonNew.Controls.Add(this.pnlMore);
            this.pnlButtonNew.Controls.Add(this.pnlPrint);
            this.pnlButtonNew.Controls.Add(this.pnlQuery);
            this.pnlButtonNew.Dock = DockStyle.Top;
            this.pnlButtonNew.Location = new Point(0, 84);
            this.pnlButtonNew.Name = "pnlButtonNew";
            this.pnlButtonNew.Size = new Size(793, 89);
            this.pnlButtonNew.TabIndex = 13;
            this.turnButton2.Location = new Point(494, 0);
            this.turnButton2.Name = "btnTurnRight";
            this.turnButton2.Size = new Size(12, 87);
            this.turnButton2.TabIndex = 7;
            this.turnButton2.TurnDirection = TurnDirection.Right;
            this.turnButton2.UseVisualStyleBackColor = true;
            this.turnButton1.Location = new Point(0, 0);
            this.turnButton1.Name = "btnTurnLeft";
            this.turnButton1.Size = new Size(12, 87);
            this.turnButton1.TabIndex = 6;
            this.turnButton1.Text = "tsTurnButton1";
            this.turnButton1.TurnDirection = TurnDirection.Left;
            this.turnButton1.UseVisualStyleBackColor = true;
            this.pnlMore.BackColor = Color.Transparent;
            this.pnlMore.Controls.Add(this.btnMoreNew);
            this.pnlMore.IsMouseEnter = false;
            this.pnlMore.Location = new Point(437, 2);
            this.pnlMore.Name = "pnlMore";
            this.pnlMore.PanelText = "";
            this.pnlMore.Size = new Size(54, 81);
            this.pnlMore.TabIndex = 5;
            this.btnMoreNew.BackColor = Color.Transparent;
            this.btnMoreNew.ButtomText = "";                          //按钮文字
            this.btnMoreNew.ButtonStyle = 0;                          //按钮类型
            this.btnMoreNew.DefaultBackColor = Color.FromArgb(218, 233, 250);
            this.btnMoreNew.DropDown = true;                           //下拉列表
            this.btnMoreNew.ForeColor = Color.FromArgb(21, 66, 139);                           //字体样式
            this.btnMoreNew.Image = (Image)manager.GetObject("btnMoreNew.Image");                     //图片
            this.btnMoreNew.ItemCollection = null;                          //item集合,动态加载
            this.btnMoreNew.Items = null;                          //tsbutton列表
            this.btnMoreNew.Location = new Point(3, 2);                               //控件坐标
            this.btnMoreNew.MenuItems = null;
            this.btnMoreNew.Name = "btnMoreNew";                        //控件名称
            this.btnMoreNew.Size = new Size(48, 58);                              //控件大小
            this.btnMoreNew.TabIndex = 0;
            this.btnMoreNew.UseVisualStyleBackColor = true;
            this.pnlPrint.BackColor = Color.Transparent;
            this.pnlPrint.Controls.Add(this.btnReportConfig);
            this.pnlPrint.Controls.Add(this.btnPreview);
            this.pnlPrint.Controls.Add(this.btnPrint);
            this.pnlPrint.IsMouseEnter = false;
            this.pnlPrint.Location = new Point(271, 2);
            this.pnlPrint.Name = "pnlPrint";
            this.pnlPrint.PanelText = "";
            this.pnlPrint.Size = new Size(164, 81);
            this.pnlPrint.TabIndex = 3;
            this.btnReportConfig.BackColor = Color.Transparent;
            this.btnReportConfig.ButtomText = "";                          //按钮文字
            this.btnReportConfig.ButtonStyle = 0;                          //按钮类型
            this.btnReportConfig.DefaultBackColor = Color.FromArgb(218, 233, 250);
            this.btnReportConfig.DropDown = true;                           //下拉列表
            this.btnReportConfig.ForeColor = Color.FromArgb(21, 66, 139);                           //字体样式
            this.btnReportConfig.Image = (Image)manager.GetObject("btnReportConfigNew.Image");                     //图片
            this.btnReportConfig.ItemCollection = null;                          //item集合,动态加载
            this.btnReportConfig.Items = new System.Windows.Forms.ToolStripButton[0];                          //tsbutton列表
            this.btnReportConfig.Location = new Point(103, 2);                               //控件坐标
            this.btnReportConfig.MenuItems = null;
            this.btnReportConfig.Name = "btnReportConfigNew";                        //控件名称
            this.btnReportConfig.Size = new Size(58, 58);                              //控件大小
            this.btnReportConfig.TabIndex = 4;
            this.btnReportConfig.UseVisualStyleBackColor = true;
            this.btnPreview.BackColor = Color.Transparent;
            this.btnPreview.ButtomText = "";                          //按钮文字
            this.btnPreview.ButtonStyle = 0;                          //按钮类型
            this.btnPreview.DefaultBackColor = Color.FromArgb(218, 233, 250);
            this.btnPreview.DropDown = true;                           //下拉列表
            this.btnPreview.ForeColor = Color.FromArgb(21, 66, 139);                           //字体样式
            this.btnPreview.Image = (Image)manager.GetObject("btnPreviewNew.Image");                     //图片
            this.btnPreview.ItemCollection = null;                          //item集合,动态加载
            this.btnPreview.Items = null;                          //tsbutton列表
            this.btnPreview.Location = new Point(53, 2);                               //控件坐标
            this.btnPreview.MenuItems = null;
            this.btnPreview.Name = "btnPreviewNew";                        //控件名称
            this.btnPreview.Size = new Size(48, 58);                              //控件大小
            this.btnPreview.TabIndex = 1;
            this.btnPreview.Text = "tsImageButtonNew1";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPrint.BackColor = Color.Transparent;
            this.btnPrint.ButtomText = "";                          //按钮文字
            this.btnPrint.ButtonStyle = 0;                          //按钮类型
            this.btnPrint.DefaultBackColor = Color.FromArgb(218, 233, 250);
            this.btnPrint.DropDown = true;                           //下拉列表
            this.btnPrint.ForeColor = Color.FromArgb(21, 66, 139);                           //字体样式
            this.btnPrint.Image = (Image)manager.GetObject("btnPrintNew.Image");                     //图片
            this.btnPrint.ItemCollection = null;                          //item集合,动态加载
            this.btnPrint.Items = null;                          //tsbutton列表
            this.btnPrint.Location = new Point(3, 2);                               //控件坐标
            this.btnPrint.MenuItems = null;
            this.btnPrint.Name = "btnPrintNew";                        //控件名称
            this.btnPrint.Size = new Size(48, 58);                              //控件大小
            this.btnPrint.TabIndex = 0;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.pnlQuery.BackColor = Color.Transparent;
            this.pnlQuery.Controls.Add(this.btnCloseNew);
            this.pnlQuery.Controls.Add(this.btnFieldShow);
            this.pnlQuery.Controls.Add(this.btnTaxis);
            this.pnlQuery.Controls.Add(this.lineShape1);
            this.pnlQuery.Controls.Add(this.btnFilter);
            this.pnlQuery.Controls.Add(this.btnRefreshNew);
            this.pnlQuery.IsMouseEnter = false;
            this.pnlQuery.Location = new Point(15, 2);
            this.pnlQuery.Name = "pnlQuery";
            this.pnlQuery.PanelText = "";
            this.pnlQuery.Size = new Size(255, 81);
            this.pnlQuery.TabIndex = 0;
            this.btnCloseNew.BackColor = Color.Transparent;
            this.btnCloseNew.ButtomText = "";                          //按钮文字
            this.btnCloseNew.ButtonStyle = 0;                          //按钮类型
            this.btnCloseNew.DefaultBackColor = Color.FromArgb(218, 233, 250);
            this.btnCloseNew.DropDown = false;                           //下拉列表
            this.btnCloseNew.ForeColor = Color.FromArgb(21, 66, 139);                           //字体样式
            this.btnCloseNew.Image = (Image)manager.GetObject("btnCloseNew.Image");                     //图片
            this.btnCloseNew.ItemCollection = null;                          //item集合,动态加载
            this.btnCloseNew.Items = null;                          //tsbutton列表
            this.btnCloseNew.Location = new Point(3, 2);                               //控件坐标
            this.btnCloseNew.MenuItems = null;
            this.btnCloseNew.Name = "btnCloseNew";                        //控件名称
            this.btnCloseNew.Size = new Size(48, 58);                              //控件大小
            this.btnCloseNew.TabIndex = 7;
            this.btnCloseNew.Text = "tsImageButtonNew1";
            this.btnCloseNew.UseVisualStyleBackColor = true;
            this.lineShape1.Line1Color = Color.White;
            this.lineShape1.Line2Color = Color.FromArgb(159, 189, 213);
            this.lineShape1.Location = new Point(103, 5);
            this.lineShape1.Name = "lineShape1";
            this.lineShape1.Size = new Size(2, 52);
            this.lineShape1.TabIndex = 4;
            this.lineShape1.Text = "tsDoubleLineShape1";
            this.btnFilter.BackColor = Color.Transparent;
            this.btnFilter.ButtomText = "";                          //按钮文字
            this.btnFilter.ButtonStyle = 0;                          //按钮类型
            this.btnFilter.DefaultBackColor = Color.FromArgb(218, 233, 250);
            this.btnFilter.DropDown = false;                           //下拉列表
            this.btnFilter.ForeColor = Color.FromArgb(21, 66, 139);                           //字体样式
            this.btnFilter.Image = (Image)manager.GetObject("btnFilterNew.Image");                     //图片
            this.btnFilter.ItemCollection = null;                          //item集合,动态加载
            this.btnFilter.Items = null;                          //tsbutton列表
            this.btnFilter.Location = new Point(107, 2);                               //控件坐标
            this.btnFilter.MenuItems = null;
            this.btnFilter.Name = "btnFilterNew";                        //控件名称
            this.btnFilter.Size = new Size(58, 58);                              //控件大小
            this.btnFilter.TabIndex = 1;
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnRefreshNew.BackColor = Color.Transparent;
            this.btnRefreshNew.ButtomText = "";                          //按钮文字
            this.btnRefreshNew.ButtonStyle = 0;                          //按钮类型
            this.btnRefreshNew.DefaultBackColor = Color.FromArgb(218, 233, 250);
            this.btnRefreshNew.DropDown = false;                           //下拉列表
            this.btnRefreshNew.ForeColor = Color.FromArgb(21, 66, 139);                           //字体样式
            this.btnRefreshNew.Image = (Image)manager.GetObject("btnRefreshNew.Image");                     //图片
            this.btnRefreshNew.ItemCollection = null;                          //item集合,动态加载
            this.btnRefreshNew.Items = null;                          //tsbutton列表
            this.btnRefreshNew.Location = new Point(53, 2);                               //控件坐标
            this.btnRefreshNew.MenuItems = null;
            this.btnRefreshNew.Name = "btnRefreshNew";                        //控件名称
            this.btnRefreshNew.Size = new Size(48, 58);                              //控件大小
            this.btnRefreshNew.TabIndex = 0;
            this.btnRefreshNew.UseVisualStyleBackColor = true;
            this.btnTaxis.BackColor = Color.Transparent;
            this.btnTaxis.ButtomText = "";                          //按钮文字
            this.btnTaxis.ButtonStyle = 1;                          //按钮类型
            this.btnTaxis.DefaultBackColor = Color.FromArgb(218, 233, 250);
            this.btnTaxis.DropDown = false;                           //下拉列表
            this.btnTaxis.ForeColor = Color.FromArgb(21, 66, 139);                           //字体样式
            this.btnTaxis.Image = (Image)manager.GetObject("btnTaxis.Image");                     //图片
            this.btnTaxis.ItemCollection = null;                          //item集合,动态加载
            this.btnTaxis.Items = null;                          //tsbutton列表
            this.btnTaxis.Location = new Point(168, 2);                               //控件坐标
            this.btnTaxis.MenuItems = null;
            this.btnTaxis.Name = "btnTaxis";                        //控件名称
            this.btnTaxis.Size = new Size(85, 22);                              //控件大小
            this.btnTaxis.TabIndex = 5;
            this.btnTaxis.Text = "tsImageButtonNew1";
            this.btnTaxis.UseVisualStyleBackColor = true;
            this.btnFieldShow.BackColor = Color.Transparent;
            this.btnFieldShow.ButtomText = "";                          //按钮文字
            this.btnFieldShow.ButtonStyle = 1;                          //按钮类型
            this.btnFieldShow.DefaultBackColor = Color.FromArgb(218, 233, 250);
            this.btnFieldShow.DropDown = false;                           //下拉列表
            this.btnFieldShow.ForeColor = Color.FromArgb(21, 66, 139);                           //字体样式
            this.btnFieldShow.Image = (Image)manager.GetObject("btnFieldShow.Image");                     //图片
            this.btnFieldShow.ItemCollection = null;                          //item集合,动态加载
            this.btnFieldShow.Items = null;                          //tsbutton列表
            this.btnFieldShow.Location = new Point(168, 27);                               //控件坐标
            this.btnFieldShow.MenuItems = null;
            this.btnFieldShow.Name = "btnFieldShow";                        //控件名称
            this.btnFieldShow.Size = new Size(85, 22);                              //控件大小
            this.btnFieldShow.TabIndex = 6;
            this.btnFieldShow.Text = "tsImageButtonNew2";
            this.btnFieldShow.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlButtonNew);
            this.Name = "ItemStatistics_q";
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.pnlButtonNew, 0);
            this.pnlButtonNew.ResumeLayout(false);
            this.pnlMore.ResumeLayout(false);
            this.pnlPrint.ResumeLayout(false);
            this.pnlQuery.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
