/*
 * Lets the user check exactly one profile series in a checkbox tree and submits it together with
 * the two BOM header IDs given to the constructor. The constructor stores the three IDs and turns
 * on checkboxes. OnLoad builds the tree and then preselects the stored series. On submit, the
 * checked series replaces the stored ID, a one-row DataTable carries the three IDs into stored
 * procedure 1101407, and on success mbolIsSaveSuccess is set and the page closes.
 * ReturnFactorySeriesID and mbolIsSaveSuccess expose the outcome.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using System.Data;
using System.Collections.Generic;

namespace ZalveZa.CM.SLDraw
{
    public partial class CMReSelectFactorySeries : ZalveZa.SLDBAction.Controls.TSUIPageBase
    {
        #region 变量
        private long mlngFactorySeriesID = 0;
        private long mlngBOMDoorStructHeaderID = 0;
        private long mlngBOMDoorHeaderID = 0;
        /// <summary>
        /// 返回型材系列ID
        /// </summary>
        public long ReturnFactorySeriesID
        {
            get { return mlngFactorySeriesID; }
        }

        /// <summary>
        /// 是否保存成功
        /// </summary>
        public bool mbolIsSaveSuccess = false;

        #endregion

        #region 构造函数
        public CMReSelectFactorySeries(long lFactorySeriesID, long lBOMDoorHeaderID, long lBOMDoorStructHeaderID)
        {
            InitializeComponent();
            //设置窗口高度自动
            this.DialogSizeAuto = true;
            mlngFactorySeriesID = lFactorySeriesID;
            mlngBOMDoorHeaderID = lBOMDoorHeaderID;
            mlngBOMDoorStructHeaderID = lBOMDoorStructHeaderID;
            //显示复选框
            this.tsFactorySeries_tv.CheckBoxes = true;
        }
        #endregion

        #region 事件方法

        #region OnLoad
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            //初期化
            this.tsFactorySeries_tv.TSBuildTreeView();
            // Runs after TSBuildTreeView, and mlngFactorySeriesID still holds the constructor's
            // value here because submit has not run yet.
            this.tsFactorySeries_tv.DefaultSelectFactorySeries = mlngFactorySeriesID;
        }
        #endregion

        #region 按钮方法
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                List<long> lstFactorySeriesID = this.tsFactorySeries_tv.LstSelectFactorySeries;
                // Both more than one checked series and none checked show the same prompt and
                // return, with no call made and mbolIsSaveSuccess left false. Only exactly one,
                // for example a list of [5], goes on to the save.
                if (lstFactorySeriesID.Count > 1)
                {
                    WinFunction.ShowNormalMessage("请选择型材系列！");
                    return;
                }
                else if (lstFactorySeriesID.Count == 0)
                {
                    WinFunction.ShowNormalMessage("请选择型材系列！");
                    return;
                }
                else
                {
                    //取得选中型材系列
                    mlngFactorySeriesID = lstFactorySeriesID[0];
                }

                //执行存储过程方法
                //创建DataTable的实例 
                DataTable tempDataTable = new DataTable();
                // The single row built below carries the three IDs under these column names into
                // ExecuteSP.
                tempDataTable.Columns.Add("BOMDoorStructHeaderID", typeof(long));
                tempDataTable.Columns.Add("FactorySeriesID", typeof(long));
                tempDataTable.Columns.Add("BOMDoorHeaderID", typeof(long));

                DataRow dr = tempDataTable.NewRow();
                dr["BOMDoorStructHeaderID"] = mlngBOMDoorStructHeaderID;
                dr["FactorySeriesID"] = mlngFactorySeriesID;
                dr["BOMDoorHeaderID"] = mlngBOMDoorHeaderID;
                tempDataTable.Rows.Add(dr);

                //调用存储过程
                DataView outdv = null;
                DataSet outds = null;
                // An exception here skips the success message, the flag and Close, and goes to the
                // catch, while mlngFactorySeriesID already holds the new selection.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1101407, tempDataTable, ref outdv, ref outds);

                WinFunction.ShowNormalMessage("公式生成成功！");

                //存储成功时，标记为保存成功
                mbolIsSaveSuccess = true;
                //退出窗口
                this.Close();
            }
            catch (Exception ex)
            {
                // Close is not reached on this path, so the page stays open with the current tree
                // state.
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #endregion

        #region 方法

        #region 释放资源 - Dispose
        /// <summary>
        /// 清空正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it has been assigned; the base class is disposed in
            // every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #endregion

    }
}
