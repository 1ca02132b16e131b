/*
 * Supports the material parameter result grid in two ways. Before the advanced-setting prompt
 * opens, it checks that a row is selected and puts a copy of the prompt's parameter object in
 * place of the original. After each data source is set, it reads the finance subject ID of the
 * current row, fetches that subject's sub-item parameter list and, if that list has rows, passes
 * it with the row index to the advanced-setting delete handler.
 */
namespace ZalveZa.WP.Adapter
{
    #region 引用

    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Web;
    using System.Web.Caching;
    using System.ServiceModel.PeerResolvers;
    using System.Windows.Forms;
    using System.Web.Security;
    using ZalveZa.Adapter;
    using ZalveZa.Controls;
    using ZENROVIO.Base.Imp;
    using ZENROVIO.BizObj;
    using ZENROVIO.Proxy;
    using ZalveZa.PageBuilder;
    using ZalveZa.Presentation;
    using ZalveZa.Collections;
    using ZalveZa.UIBase;
    using ZalveZa.Schema;
    using System.Windows;
    using CYSAREX.Data;
    using CYSAREX.Data.Contants;
    using System.Xml.Serialization;
    using System.Drawing.Imaging;
    using System.Data;

    #endregion

    public partial class WPMaterialParm_Result : AdapterResultGrid
    {
        #region 重载方法

        #region 重载响应控件需要的参数内容

        private void cmdViewAdvancedSetting_CellPromptBizObjCreating(object sender, CellPromptBizObjCreatedArgs e)
        {
            // A null view, or a view with no table, means no row is selected; the error text set
            // on the args carries the grid title.
            var dv = this.GetCurrentSelectRowDataView();

            if (null == dv || null == dv.Table)
            {
                e.ArgsError = string.Format(" 【{0}】 还没有选中行, 无法弹出高级参数设置", this.TitleName);

                return;
            }

            // A null Tag is cast to null and the method returns quietly; a Tag of another type
            // throws InvalidCastException here.
            SimpleTypeFinanicalPram value = (SimpleTypeFinanicalPram)e.CellPromptControl.Tag;
            if (null == value)
                return;

            // After this step, Tag holds the object that Copy() returned, not the one first
            // stored, so later work on the prompt goes to that returned object.
            value = value.Copy();

            e.CellPromptControl.Tag = value;
        }
        #endregion

        #region 重载响应cell数据处理

        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

        }
        #endregion

        #region 重载DataGrid数据绑定后内容
        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, List<System.Data.DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

            // Each guard ends the method early when there is no selection, no current row, or no
            // bound DataRowView, so a freshly bound empty grid is left alone.
            if (this.Grid.SelectedRows.Count == 0)
                return;

            if (null == this.Grid.CurrentRow)
                return;

            if (null == this.Grid.CurrentRow.DataBoundItem)
                return;

            DataRowView drView = (DataRowView)this.Grid.CurrentRow.DataBoundItem;
            if (null == drView || null == drView.Row)
                return;

            // A DBNull subject ID becomes an empty string, and an empty or non-numeric string
            // makes Convert.ToInt64 throw FormatException.
            DataView dv = this.GetNoFinancialSubjectPramItemList(Convert.ToString(drView.Row[SimpleTypeFinanicalPram.Insence.DWFinanceSubjectID.Name]));
            if (null == dv || dv.Count == 0)
                return;

            this.DeleteHandlerAdvanceSetting(this.Grid.CurrentRow.Index, dv);
        }
        #endregion

        #region 重载删除数据处理逻辑

        private DataView GetNoFinancialSubjectPramItemList(string strSubjectID)
        {
            // Takes the sub-item IDs for this subject and turns them into a DataView of parameter
            // items.
            long[] ParamItemIDs = FrmLogin.bjki.GetAllSubitemsID(Convert.ToInt64(strSubjectID));
            return this.GetFinancialSubjectPramItemList(ParamItemIDs);
        }
        #endregion

        #endregion
    }
}
