/*
 * A dialog page that shows the price-adjustment items handed in by the caller in a grid, lets the
 * user edit them, and passes the edited rows back when it closes. The constructor keeps the table,
 * the item type and the read-only flag. OnLoad calls AttachEvent, which builds the query
 * presentation; that presentation's UIOpenResult handler binds a result presentation to the grid,
 * and the caller's table is imported only after OpenByConfig. Cancel clears the grid and reloads
 * the constructor's table. Close gathers the named rows, logs them and raises
 * FinishEditAdjustPriceItem.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.Presentation;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Args;
using ZalveZa.SM.Presentation;
using ZalveZa.Styles;
using ZalveZa.UIBase;

namespace ZalveZa.SM
{
	/// <summary>
	/// 添加计价项目
	/// </summary>
	public class frmSMInvoiceAdjustPriceItem : UIPageBase
	{
        /// <summary>
        /// Raised from btnClose_Click only when the page is not read-only, carrying a copy of the
        /// rows whose AdjustProjectName is not null.
        /// </summary>
        public event AdjustPriceItemEventHandle FinishEditAdjustPriceItem;

        /// <summary>
        /// The table given to the constructor. The grid imports it at load when it is not null, and
        /// imports it again on cancel, so it acts as the state that cancel returns to.
        /// </summary>
        private DataTable m_dtAdjustPriceItem = null;
        /// <summary>
        /// Created in AttachEvent during OnLoad, and used later by the config button.
        /// </summary>
        private InvoiceAdjustPriceItem_Query m_objPresentationQuery = null;
        /// <summary>
        /// Built in the UIOpenResult handler and handed to the query presentation as its result
        /// adapter.
        /// </summary>
        private InvoiceAdjustPriceItem_Resul m_objPresentationResult = null;

        //计价项目类型
        private enItemType m_eItemType = enItemType.CommonDoor;
        //界面是否可编辑
        private bool m_bIsReadOnly=false;
        //计价项目不可编辑标志
        private string m_strSummaryFlag="";
        
		/// <summary>
		/// 构造函数
		/// </summary>
        public frmSMInvoiceAdjustPriceItem(DataTable dtAdjustPriceItem, enItemType eItemType, bool bIsReadOnly)
        {
            // Must run first, because the following lines use btnPageConfig and btnCancel, which
            // it creates.
            InitializeComponent();

            this.m_eItemType = eItemType;
            this.m_dtAdjustPriceItem = dtAdjustPriceItem;
            this.m_bIsReadOnly = bIsReadOnly;

            // Replaces the image that the designer loaded from resources.
            this.btnPageConfig.Image = Sheet.GetButtonImage("btnFieldNew");

            //绑定事件
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // btnClose is wired inside InitializeComponent instead of here.
            this.btnPageConfig.Click += new System.EventHandler(this.btnPageConfig_Click);
        }

        /// <summary>
        /// 点击设置按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPageConfig_Click(object sender, EventArgs e)
        {
            try
            {
                // The config request is forwarded by action name to the query presentation, which
                // owns the page configuration.
                m_objPresentationQuery.PerformAction("btnConfigResult");
            }
            catch (Exception objEx)
            {
                WinFunction.DealWithError(objEx);
            }
        }

        /// <summary>
        /// 点击取消按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Any answer other than Yes leaves the grid untouched.
                if (WinFunction.ShowConfirmMessage("撤消将计价项目返回到打开此窗口时的状态，是否继续撤消？") != DialogResult.Yes)
                {
                    return;
                }

                //增加日志记录
                ZalveZa.PageCommon.CommonHelper.SysLog("订单流程", "操作", "订单流程_订单接单_门订单行_计价项目_撤销修改", "订单流程订单接单界面中门订单行的计价项目界面撤销修改");

                //清空原有数据，重新加载原始数据
                DataView dvTemp = this.grdAdjustPriceItem.DataSource as DataView;
                // The rows are removed from the table behind the grid's view, then the
                // constructor's table is imported again and an empty row is appended for new
                // entry.
                dvTemp.Table.Rows.Clear();

                this.grdAdjustPriceItem.ImportData(this.m_dtAdjustPriceItem);

                this.grdAdjustPriceItem.AddNewRow();
            }
            catch (Exception objEx)
            {
                WinFunction.DealWithError(objEx);
            }
        }

        /// <summary>
        /// OnLoad
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                AttachEvent();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 绑定事件
        /// </summary>
        private void AttachEvent()
        {
            StringDict strTable = new StringDict();
            if (this.m_eItemType == enItemType.CommonDoor)
            {
                // The business object id selects the configuration the presentation opens: "20068"
                // for CommonDoor and "11071" for every other item type.
                strTable.Add("_BizObjID", "20068");
            }
            else
            {
                strTable.Add("_BizObjID", "11071");
            }

            //创建Presentation，初始化值
            m_objPresentationQuery = new InvoiceAdjustPriceItem_Query(strTable, this.Controls);
            // Both handlers are attached before OpenByConfig so that they can respond to events
            // raised while it opens.
            m_objPresentationQuery.UIOpenResult += new UIOpenResultEventHandler(m_objPresentationQuery_UIOpenResult);
            m_objPresentationQuery.UIOpenFilter += new UIOpenFilterEventHandler(m_objPresentationQuery_UIOpenFilter);
            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
            {
                m_objPresentationQuery.CreateDevConfigMenu(new Control[] { this.grdAdjustPriceItem });
            }
            m_objPresentationQuery.OpenByConfig();

            // Importing after OpenByConfig lets the data land in a grid that the result
            // presentation is already bound to.
            if (this.m_dtAdjustPriceItem != null)
            {
                this.grdAdjustPriceItem.ImportData(this.m_dtAdjustPriceItem);
            }
            // Overrides the designer's ReadOnly = true, so the grid is editable only when the
            // caller passed false.
            this.grdAdjustPriceItem.ReadOnly = m_bIsReadOnly;
        }

        /// <summary>
        /// UIOpenFilter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_objPresentationQuery_UIOpenFilter(object sender, UIOpenFilterEventArgs e)
        {
            try
            {
                // A blank criteria page with a grid criteria adapter is supplied only when the
                // query has no criteria adapter of its own.
                if ((sender as InvoiceAdjustPriceItem_Query).AdapterCriteria == null)
                {
                    e.CriteriaPage = new UIBase.UICriteria();
                    e.CriteriaAdapter = e.CriteriaPage.CreateAdapter(typeof(AdapterCriteriaGrid));
                }
            }
            catch (Exception objEx)
            {
                WinFunction.DealWithError(objEx);
            }
        }

        /// <summary>
        /// 初始化显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_objPresentationQuery_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                m_objPresentationResult = new InvoiceAdjustPriceItem_Resul(grdAdjustPriceItem);
                // The result presentation receives the same item type that chose the business
                // object id.
                m_objPresentationResult.MMLX = this.m_eItemType;

                e.ResultAdapter = m_objPresentationResult;
            }
            catch (Exception objEx)
            {
                WinFunction.DealWithError(objEx);
            }
        }

        /// <summary>
        /// 页面加载完成时进行初始操作
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();

            // Tells listeners the page is ready once the base preparation is done.
            this.OnPageReady(new UIReadyEventArgs());
        }

		/// <summary>
		/// 按钮点击事件响应
		/// </summary>
		/// <param name="sender">调用源</param>
		/// <param name="e">参数</param>
        private void btnClose_Click(object sender, System.EventArgs e)
		{
            try
            {
                // Cleared on every close so that the summary is rebuilt from the current rows.
                this.m_strSummaryFlag = "";
                // When the page is read-only or nobody is subscribed, the page just closes and
                // passes nothing back.
                if (this.FinishEditAdjustPriceItem != null && !m_bIsReadOnly)
                {
                    //保存编辑状态
                    this.grdAdjustPriceItem.EndEdit();
                    ((DataView)this.grdAdjustPriceItem.DataSource).Table.AcceptChanges();

                    //取得所有计价项目信息
                    DataView dv = (DataView)this.grdAdjustPriceItem.DataSource;
                    // The view keeps this filter, and dt is a separate copy of the matching rows.
                    // For example, rows named "A", null and "B" give dt two rows and the summary
                    // "A、B、".
                    dv.RowFilter = "AdjustProjectName is not null";
                    DataTable dt = dv.ToTable();

                    if (dt.Rows.Count > 0)
                    {
                        foreach (DataRow item in dt.Rows)
                        {
                            this.m_strSummaryFlag += item["AdjustProjectName"].ToString().Trim() + "、";
                        }

                        //增加日志记录
                        ZalveZa.PageCommon.CommonHelper.SysLog("订单流程", "操作", "订单流程_订单接单_门订单行_计价项目_关闭并取回", String.Format(PropertyName.VT_SYSLOG_KEY_FOUR, this.m_strSummaryFlag));
                    }

                    // The args are built even when dt is empty, so subscribers also learn that
                    // every item was removed.
                    AdjustPriceItemArgs eAdjustPriceItemArgs = new AdjustPriceItemArgs(dt);

                    //调用事件，完成计算工作量时计价项目的传递和计算
                    FinishEditAdjustPriceItem(new object(), eAdjustPriceItemArgs);
                }

                //关闭页面
                this.Close();
            }
            catch (Exception objEx)
            {
                WinFunction.DealWithError(objEx);
            }
		}

		#region 由 Windows 窗体设计器生成的代码
		/// <summary>
		/// Disposes the designer's component container before the base class releases the rest.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
		}

        private System.ComponentModel.IContainer components = null;
        private ZalveZa.Controls.ERPToolStrip toolstrip;
        private ZalveZa.Controls.ERPToolButtonPerm btnClose;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private ZalveZa.Controls.TSDataGridViewExt grdAdjustPriceItem;
        private ZalveZa.Controls.ERPToolButtonPerm btnCancel;
        private System.Windows.Forms.ToolStripButton btnPageConfig;

        /// <summary>
        /// 此方法中的代码不要用代码编辑器修改
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSMInvoiceAdjustPriceItem));
            this.toolstrip = new ZalveZa.Controls.ERPToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCancel = new ZalveZa.Controls.ERPToolButtonPerm();
            this.grdAdjustPriceItem = new ZalveZa.Controls.TSDataGridViewExt();
            this.btnPageConfig = new System.Windows.Forms.ToolStripButton();
            this.toolstrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAdjustPriceItem)).BeginInit();
            this.SuspendLayout();
            // 
            // toolstrip
            // 
            this.toolstrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.toolStripSeparator4,
            this.btnCancel,
            this.btnPageConfig});
            this.toolstrip.Location = new System.Drawing.Point(0, 0);
            this.toolstrip.Name = "toolStrip1";
            this.toolstrip.Size = new System.Drawing.Size(626, 35);
            this.toolstrip.TabIndex = 2;
            this.toolstrip.Text = "toolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.ButtonOperationCode = null;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(69, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 35);
            // 
            // btnCancel
            // 
            this.btnCancel.ButtonOperationCode = null;
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(57, 32);
            this.btnCancel.Text = "";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // grdAdjustPriceItem
            // 
            this.grdAdjustPriceItem.AllowUserToDeleteRows = false;
            this.grdAdjustPriceItem.AllowUserToOrderColumns = true;
            this.grdAdjustPriceItem.CanPaste = true;
            this.grdAdjustPriceItem.ColumnNotDisplayQuickFilter = ((System.Collections.Generic.List<string>)(resources.GetObject("grdAdjustPriceItem.ColumnNotDisplayQuickFilter")));
            this.grdAdjustPriceItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdAdjustPriceItem.IncludeNCodeForbidden = false;
            this.grdAdjustPriceItem.Location = new System.Drawing.Point(0, 35);
            this.grdAdjustPriceItem.Name = "grdAdjustPriceItem";
            this.grdAdjustPriceItem.ReadOnly = true;
            this.grdAdjustPriceItem.RowTemplate.Height = 23;
            this.grdAdjustPriceItem.Size = new System.Drawing.Size(626, 442);
            this.grdAdjustPriceItem.TabIndex = 4;
            this.grdAdjustPriceItem.Tag = "";
            // 
            // btnPageConfig
            // 
            this.btnPageConfig.Image = ((System.Drawing.Image)(resources.GetObject("btnPageConfig.Image")));
            this.btnPageConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPageConfig.Name = "btnPageConfig";
            this.btnPageConfig.Size = new System.Drawing.Size(57, 32);
            this.btnPageConfig.Text = "";
            this.btnPageConfig.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // frmSMInvoiceAdjustPriceItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdAdjustPriceItem);
            this.Controls.Add(this.toolstrip);
            this.DialogSizeAuto = true;
            this.Name = "frmSMInvoiceAdjustPriceItem";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(626, 477);
            this.toolstrip.ResumeLayout(false);
            this.toolstrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdAdjustPriceItem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
