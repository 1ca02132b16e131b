/*
 * Runs an invoice-detail page where a beam choice and a fitting-category choice drive what the
 * grid, the upper panel and the drawing show. On load, both selector values are read from the
 * parent business object. The beam handler is run once, and then the statistics view is filled.
 * Choosing a beam sets CurrentMode to 0, adds a placeholder row at the top of its item view,
 * clears the category and text box, and collapses the upper panel. Choosing a category then either
 * rebinds the grid (mode 0) or expands the panel and reapplies the current drawing. CurrentMode is
 * the shared state that picks between these two paths.
 */
using System;
using System.Windows.Forms;

using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using CYSAREX.DWPUB.Contants;
using ZalveZa.UIControl.TSGrid2;
using ZalveZa.Events;
using System.Data;
using ZalveZa.WP.IArgs;
using CYSAREX.Data.Contants;
using ZalveZa.Controls;
using ZalveZa.Presentation;
using ZENROVIO.Base;
using ZalveZa.DoorDesign;
using CYSAREX.Common;

namespace ZalveZa.WP
{
    /// <summary>
    /// 【中文功能名称】发票明细编辑界面
    /// 【功能描述】材料清单明细信息维护
    /// </summary>
    public partial class frmSMInvoiceDetailWPDistrict : UIPageBase
    {
		/// <summary>
        /// 构造方法
		/// </summary>
		public frmSMInvoiceDetailWPDistrict(StringDict PageParms): base(PageParms)
        {
			InitializeComponent();
        }

        #region 事件处理

        /// <summary>
        /// 请求创建区域预览界面 【处理函数】
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRequestCreateDistrictView(object sender, PromptBizObjCreatedArgs e)
        {

        }

        /// <summary>
        /// 返回 【处理函数】
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPromptReturned(object sender, PromptReturnArgs e)
        {

        }

        /// <summary>
        /// 请求参数的动作 【处理函数】
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRequestParms(object sender, PromptParmsNeedArgs e)
        {

        }

        /// <summary>
        /// 布局发生变化时记录状态 【处理函数】
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFittingPutModeChanged(object sender, TSFittingPutModePictureItemArgs e)
        {

        }

        /// <summary>
        /// 退出页面 【处理函数】
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPageResult(object sender, UIOpenResultEventArgs e)
        {

        }


        #endregion

        /// <summary>
        /// 界面进入前调用
        /// </summary>
        public override void PreShowPage()
        {
            // Focus is moved to the fitting text box only when the page is already in the Visable
            // state; in any other state the call does nothing.
            if (this.CurrentPageStatus == enPageState.Visable)
            {
                this.txtFittingItemValue.Focus();
            }
        }

        /// <summary>
        /// 装载界面默认值及数据
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            try
            {
                // Convert.ToInt64 throws if the stored value cannot be converted; the catch below
                // reports it, and the remaining steps in the try block are skipped.
                this.tudBeam_txtValue.Value = Convert.ToInt64(this.ParentBizObject[this.tudBeam_txtValue.TSValueMember]);
                // The beam handler is called directly, so its reset runs on load whether or not
                // assigning Value raises Changed. It resets tudStuff_txtValue to
                // DefaultLongMinValue, so the category must be assigned after this call or it
                // would be overwritten.
                this.tudBeam_txtValue_Changed(null, EventArgs.Empty);

                this.tudStuff_txtValue.Value = Convert.ToInt64(this.ParentBizObject[this.tudStuff_txtValue.TSValueMember]);

                // 显示统计结果
                this.VueStatisticsResultView1.FillStatisticsResult();
            }
            catch (Exception ex)
            {
                // 报错提示
                this.MessageAgent.Show(ex.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            
        }

        /// <summary>
        /// 选择纵横梁时调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tudBeam_txtValue_Changed(object sender, EventArgs e)
        {
            // Mode 0 makes the next category change take the browse path, which rebinds the grid
            // instead of expanding the design panel.
            this.CurrentMode = 0;

            DataView dvBeam = this.ReadItemDataView(this.tudBeam_txtValue.Value);
            DataRow dDashRow = null;
            // NewRow builds the row from the view's table schema, and InsertAt index 0 places this
            // placeholder ahead of every real item.
            dDashRow = dvBeam.Table.NewRow();
            dDashRow.BeginEdit();
            // The placeholder's key is DefaultLongMinValue, the same value the category selector
            // is reset to a few lines below.
            dDashRow[DataField.CommonPrimaryField.CustomTranNOFieldName] = VariableValue.DefaultLongMinValue;
            dDashRow[DataField.DoorBeamFields.BeamFullName] = VariableValue.ComBoBoxItemDefaultStringValue;
            dDashRow.EndEdit();
            dvBeam.Table.Rows.InsertAt(dDashRow, 0);

            // Clearing the category and text box here means a new beam never keeps a category
            // chosen under the previous beam.
            this.tudStuff_txtValue.Value = VariableValue.DefaultLongMinValue;
            this.txtFittingItemValue.Text = string.Empty;


            #region 收缩区域
            //收缩区域
            if (!this.SSPage.Panel1Collapsed)
            {
                this.SSPage.Panel1Collapsed = true;
            }
            #endregion
        }

        /// <summary>
        /// 选择配件归类时调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tudStuff_txtValue_Changed(object sender, EventArgs e)
        {
            // In mode 0 the handler only rebinds the grid and returns early, leaving the panel
            // collapsed and the drawing untouched.
            if (this.CurrentMode == 0)
            {
                // 浏览查询
                this.SetGrdFittingDataSource(this.ReadItemDataView(this.tudStuff_txtValue.Value));
                return;
            }

            // 展开区域
            if (this.SSPage.Panel1Collapsed)
            {
                this.SSPage.Panel1Collapsed = false;
            }

            DataView dv = this.ReadFittingDataView(this.tudBeam_txtValue.Value, this.tudStuff_txtValue.Value);

            #region 设计区域

            // The current drawing is reapplied only when one is showing; with no drawing, only the
            // text box is cleared.
            if (this.DdspwzPaint1.ShowingDrawingData != null)
            {
                IBizDrawing id = this.DdspwzPaint1.ShowingDrawingData;
                this.DdspwzPaint1.SetCurrentDrawing(id);
            }
            this.txtFittingItemValue.Text = string.Empty;

            #endregion
        }

        #region 配件自由布局

        /// <summary>
        /// 读取当前材料清单单身现有配件明细
        /// </summary>
        /// <returns></returns>
        public DataTable ReadFittingItem()
        {
            // Returns null when the parent has no DataView or when the lookup throws; callers must
            // handle null.
            DataTable dt = null;

            try
            {
                StringDict sdParms = new StringDict();
                DataView dvInvoiceDetail = new DataView();
                if (this.ParentBizObject.DataView == null)
                {
                    return dt;
                }

                TSDataProxy RemotingPersistentAgent = new TSDataProxy();
                // The loop exits after its first row, so only the first invoice detail ID is sent
                // and the Add on sdParms runs once. With an empty view, dvInvoiceDetail stays the
                // parameterless DataView, whose Table is null, so null is returned.
                foreach (DataRowView drv in this.ParentBizObject.DataView)
                {
                    sdParms.Add(DataField.InvoiceDetailFields.InvoiceDetailIDFieldName, Convert.ToInt64(drv[DataField.InvoiceDetailFields.InvoiceDetailIDFieldName]));
                    dvInvoiceDetail = RemotingPersistentAgent.GetInvFittingItem(sdParms);

                    break;
                }

                dt = dvInvoiceDetail.Table;
            }
            catch (Exception ex)
            {
                // 报错提示
                this.MessageAgent.Show(ex.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return dt;
        }

        /// <summary>
        /// 设置数据源
        /// </summary>
        /// <param name="dv">数据源</param>
        public void SetGrdFittingDataSource(DataView dv)
        {
            // The grid is filled through ReShowStandardItem, so any DataView change here goes
            // through that method.
            ReShowStandardItem(dv);
        }

        /// <summary>
        /// 单击调整按钮调用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdjust_Click(object sender, EventArgs e)
        {
            // The statistics fitting code is copied into the work area and then tested. Any value
            // other than string.Empty sets the update serial number for that code and returns,
            // keeping the text box. An empty code clears the text box instead.
            this.IssignItemWorkAreaView1.SelectItemFittingCode = this.VueStatisticsResultView1.StatisticsFittingCode;

            if (this.IssignItemWorkAreaView1.SelectItemFittingCode != string.Empty)
            {
                // 设置更新流水
                this.SelectFittingItemView1.SetSelectedItemUpdateTranNO(this.VueStatisticsResultView1.GetStatisticsUpdateTranNOByFittingCode(this.VueStatisticsResultView1.StatisticsFittingCode));

                return;
            }

            this.txtFittingItemValue.Text = string.Empty;
        }

        #endregion
    }
}
