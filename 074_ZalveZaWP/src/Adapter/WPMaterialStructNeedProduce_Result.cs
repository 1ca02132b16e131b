/*
 * Works with the material structure production result grid. It has two public settable properties
 * and handlers for grid binding and cell validation. After a cell is validated, the handler
 * rejects null arguments, skips header positions, and stops early when the cell's value is null,
 * empty or only whitespace.
 */
namespace ZalveZa.WP.Adapter
{
    #region 引用

    using System;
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

    #endregion

    public partial class WPMaterialStructNeedProduce_Result : AdapterResultGrid
    {
        public long ItemNCodeID { get; set; }
        public string ItemNCodeName { get; set; }
        #region 重载方法

        #region 重载数据绑定处理

        private void OnDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {

        }
        #endregion

        #region 重载响应cell数据验证处理

        /// <summary>
        /// 重载响应cell数据验证处理事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // A null sender or null args throws ArgumentNullException before any cell is touched.
            if (sender == null)
                throw new ArgumentNullException("sender");

            if (e == null)
                throw new ArgumentNullException("e");


            // In WinForms, header cells report -1 as the row or column index, so only cells in the
            // grid body go on.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;



            #region -- 该列为空值的时候不输入判断 --
            // The cell is read through grdMain by index, not through sender.
            var currentcell = this.grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex];
            if (null == currentcell.Value)
            {
                return;
            }
            // Whitespace-only values are treated as empty: "  " trims to "" and returns here.
            if (string.IsNullOrEmpty(currentcell.Value.ToString().Trim()))
            {
                return;
            }

            #endregion
        }
        #endregion

        #endregion
    }
}
