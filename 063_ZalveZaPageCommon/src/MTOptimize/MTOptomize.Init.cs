/*
 * Sets up the three grid queries of the material optimize form, one each for the regular-length
 * grid grdLeaving, the result grid grdOptimizeResult and the material grid grdMeterial. Each setup
 * builds a preset criteria dictionary with a business object ID and page status "_Add", creates
 * the query over the form's controls and hooks UIOpenResult to hand back an AdapterResultGrid over
 * its grid. It then adds a dev config menu when Settings.AllowDevConfig is set and calls
 * OpenByConfig. The material setup then copies the carried-in rows of dtMain into grdMeterial and
 * ticks them all. Selecting a result row redraws its cutting distribution from the row's Tag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.AppConfig;
using ZalveZa.IAdapter;
using ZalveZa.Controls;
using ZalveZa.Helper;

namespace ZalveZa.PageCommon.MTOptimize
{
    public partial class frmMTOptimize :Form
    {
        #region    初始化定尺
        /// <summary>
        /// The constructor calls this first, before the result and material setups, and the query
        /// is stored in metrialRegularQuery.
        /// </summary>
        private void InitMeterialRegular()
        {
            //构造定尺
            StringDict sdCriteriaPreset = new StringDict();
            sdCriteriaPreset.Add("_BizObjID", "10213");
            sdCriteriaPreset.Add("_PageStatus", "_Add");
            // The UIOpenResult handler is attached before OpenByConfig, so it is already in place
            // if opening raises the event.
            this.metrialRegularQuery = new MTRegularQuery(sdCriteriaPreset, this.Controls);
            //打开画面结果集
            this.metrialRegularQuery.UIOpenResult += new UIOpenResultEventHandler(metrialRegularQuery_UIOpenResult);
            // The dev config menu is only created when the AllowDevConfig setting is on, and it is
            // scoped to grdLeaving alone.
            if (Settings.AllowDevConfig)
            {   //显示开发配置菜单
                this.metrialRegularQuery.CreateDevConfigMenu(new Control[] { this.grdLeaving });
            }
            //从配置文件里读取配置
            this.metrialRegularQuery.OpenByConfig();
            //查询参照方法处理
            this.grdLeaving.CellPromptBizObjCreated += new CellPromptBizObjCreatedEventHandler(metrialRegularQuery_CellPromptBizObjCreated);
        }
        /// <summary>
        /// 定尺查询结果返回
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void metrialRegularQuery_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            // Any exception is passed to WinFunction.DealWithError, so it is handled there and
            // does not escape the event handler.
            try
            {
                IAdapterResult myres = new AdapterResultGrid(this.grdLeaving);
                e.ResultAdapter = myres;
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region  初始化优化结果
        private void InitOptimizeResult()
        {
            StringDict sdCriteriaPreset = new StringDict();
            sdCriteriaPreset.Add("_BizObjID", "10214");
            sdCriteriaPreset.Add("_PageStatus", "_Add");
            this.optimizeResultQuery = new OptimizeResultQuery(sdCriteriaPreset, this.Controls);
            //打开画面结果集
            this.optimizeResultQuery.UIOpenResult += new UIOpenResultEventHandler(optimizeResultQuery_UIOpenResult);
            if (Settings.AllowDevConfig)
            {   //显示开发配置菜单
                this.optimizeResultQuery.CreateDevConfigMenu(new Control[] { this.grdOptimizeResult });
            }
            //从配置文件里读取配置
            this.optimizeResultQuery.OpenByConfig();
            //查询参照方法处理
            this.grdOptimizeResult.CellPromptBizObjCreated += new CellPromptBizObjCreatedEventHandler(grdOptimizeResult_CellPromptBizObjCreated);
            this.grdOptimizeResult.SelectionChanged += new EventHandler(grdOptimizeResult_SelectionChanged);
        }

        /// <summary>
        /// 显示选中优化结果的切割分布
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void grdOptimizeResult_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the first selected row is drawn, and nothing happens when no row is
                // selected.
                if (grdOptimizeResult.SelectedRows.Count > 0)
                {
                    DataGridViewRow selectedRow = grdOptimizeResult.SelectedRows[0];
                    // Rows whose Tag is null have no cutting distribution attached, so the drawing
                    // is left as it was.
                    if (selectedRow.Tag != null)
                    {
                        // A DBNull in ItemAttrib1 is drawn as length 0, while a value such as 6000
                        // is passed to InitDraw as the bar length that the distribution list is
                        // laid over.
                        int meterialLength = selectedRow.Cells["ItemAttrib1"].Value == System.DBNull.Value ? 0 : Convert.ToInt32(selectedRow.Cells["ItemAttrib1"].Value);
                        List<CuttingDistribute> distributes = selectedRow.Tag as List<CuttingDistribute>;
                        optimizeDistribute1.InitDraw(meterialLength, distributes);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 优化结果查询结果返回
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void optimizeResultQuery_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                AdapterResultGrid resultOptimize = new AdapterResultGrid(grdOptimizeResult);
                e.ResultAdapter = resultOptimize;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void grdOptimizeResult_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            try
            {
                // Only the ItemNCodeName column gets its lookup restricted to "ItemType=1", and
                // the criteria for every other column are left untouched.
                if (this.grdOptimizeResult.Columns[e.ColumnIndex].DataPropertyName.Equals("ItemNCodeName"))
                {
                    e.CriteriaCustomer = "ItemType=1";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region  初始化材料
        private void InitMeterial()
        {
            StringDict sdCriteriaPreset = new StringDict();
            sdCriteriaPreset.Add("_BizObjID", "10215");
            sdCriteriaPreset.Add("_PageStatus", "_Add");
            // This must run after dtMain is assigned, because BindMeterial reads dtMain right
            // after OpenByConfig.
            this.metrialQuery = new MetrialQuery(sdCriteriaPreset, this.Controls);
            //打开画面结果集
            this.metrialQuery.UIOpenResult += new UIOpenResultEventHandler(metrialQuery_UIOpenResult);
            if (Settings.AllowDevConfig)
            {   //显示开发配置菜单
                this.metrialQuery.CreateDevConfigMenu(new Control[] { this.grdMeterial });
            }
            
            //从配置文件里读取配置
            this.metrialQuery.OpenByConfig();
            //填入带出来的材料
            BindMeterial();
        }
        /// <summary>
        /// 材料查询结果返回
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void metrialQuery_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {

                AdapterResultGrid resultSeries = new AdapterResultGrid(grdMeterial);
                e.ResultAdapter = resultSeries;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 把带出来的材料信息填到材料列表，并默认全选
        /// </summary>
        private void BindMeterial()
        {
            // grdMeterial.DataSource is expected to be a DataView by this point, after
            // OpenByConfig, and the cast fails otherwise.
            DataTable dtMeterial = ((DataView)grdMeterial.DataSource).Table;

            //补齐带出来的材料的列
            foreach (DataColumn column in dtMain.Columns)
            {
                // Only columns missing from the grid's table are added, with the same name and
                // type as in dtMain. Existing columns keep their own definitions.
                if (dtMeterial.Columns.Contains(column.ColumnName))
                {
                    continue;
                }
                dtMeterial.Columns.Add(column.ColumnName, column.DataType);
            }
            // Any rows already in the table are removed, so the grid shows only the carried-in
            // materials.
            dtMeterial.Clear();

            DataView dvMain = dtMain.DefaultView;
            // Sorting dtMain's DefaultView also changes the order any other user of that view
            // sees. Only the seven columns copied below are filled, and the other added columns
            // stay DBNull.
            dvMain.Sort = "ItemNCodeName asc";
            foreach (DataRowView drvMain in dvMain)
            {
                DataRow drMeterial = dtMeterial.NewRow();
                drMeterial["ItemNCodeName"] = drvMain["ItemNCodeName"];
                drMeterial["ItemNCodeID"] = drvMain["ItemNCodeID"];
                drMeterial["ItemQty"] = drvMain["ItemQty"];
                drMeterial["ItemColor"] = drvMain["ItemColor"];
                drMeterial["ItemLength"] = drvMain["ItemLength"];
                drMeterial["OptimizeID"] = drvMain["OptimizeID"];
                drMeterial["DetailCoding"] = drvMain["DetailCoding"];
                dtMeterial.Rows.Add(drMeterial);
            }

            // Setting Z_Select to 1 on every grid row means GetSelectedMeterial, which filters on
            // "Z_Select = 1", returns all materials unless the user unticks some.
            foreach (DataGridViewRow row in grdMeterial.Rows)
            {
                row.Cells["Z_Select"].Value = 1;
            }
        }
        #endregion
    }
}
