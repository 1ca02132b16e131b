/*
 * A dialog that optimizes the cutting of carried-in materials. The constructor stores the material
 * table, styles the toolbar and sets up the regular-length, result and material queries in that
 * order. On submit it runs the result query, takes the ticked materials and builds dataView and
 * one OptimizeItem per material group through OptimizeHelper. For each item it runs the cutting
 * optimizer, which uses the stock from GetStock, and then writes every resulting cutting plan into
 * a row of grdOptimizeResult.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.PERef;
using ZalveZa.Styles;
namespace ZalveZa.PageCommon.MTOptimize
{
    /// <summary>
    /// 材料优化
    /// </summary>
    public partial class frmMTOptimize : Form
    {
        /// <summary>
        /// This is built in btnSubmit_Click from the ticked materials and read by GetStock. It is
        /// null until the first submit.
        /// </summary>
        DataView dataView;

        /// <summary>
        /// 带出来的材料信息
        /// </summary>
        DataTable dtMain;
       
       #region 构造函数
       /// <param name="dtMeterial">带出来的材料信息</param>
       public frmMTOptimize(DataTable dtMeterial)
       {
         
           InitializeComponent();
           // dtMain has to be set before InitMeterial, because BindMeterial copies its rows into
           // grdMeterial.
           dtMain =dtMeterial;
           TSStyleChanged();
           //查询定尺
           InitMeterialRegular();

           //查询优化结果
           InitOptimizeResult();

           //查询材料
           InitMeterial();
       }
       #endregion

       #region 页面样式
       /// <summary>
       /// 页面皮肤
       /// </summary>
       public void TSStyleChanged( )
       {
           // Only the toolbar takes the current application background colour.
           Color currentColor = CustomStyle.ColorAppBack;
           erpToolStrip1.BackColor = currentColor;
       }
       #endregion

       #region 保存
       /// <summary>
       /// 优化选中的材料
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
       private void btnSubmit_Click(object sender, EventArgs e)
       {
           DataTable dtSelected;
           try
           {
               // The result query runs before anything is filled in, and new plans are then
               // appended after grdOptimizeResult's last non-empty row.
               optimizeResultQuery.PerformQuery();
               dtSelected = GetSelectedMeterial();

               // dataView is assigned before OptimizeAndDistribute, because GetStock, called from
               // CuttingOptimize, filters it for each item.
               this.dataView = (DataView)OptimizeHelper.CreateDataView(dtSelected);
               List<OptimizeItem> distributes = OptimizeHelper.CreateOptimizeItems(dtSelected);

               OptimizeAndDistribute(distributes);
           }
           catch (Exception ex)
           {
               WinFunction.DealWithError(ex);
           }
       }



       /// <summary>
       /// 优化分配 
       /// </summary>
       /// <param name="distribute">需要优化的材料</param>
       private void OptimizeAndDistribute(object distribute)
       {
           DataTable dtDistributeRow;

           // The argument must be a List<OptimizeItem>, and a failed cast or any later error
           // reaches the catch in btnSubmit_Click. Each item is optimized and written out before
           // the next one starts.
           foreach (OptimizeItem singleDistribute in (List<OptimizeItem>)distribute)
           {
               //优化
               CuttingOptimize(singleDistribute, out dtDistributeRow);

               //分配
               DistributeDivide(singleDistribute, dtDistributeRow);
           }

       }

        /// <summary>
        /// 切割优化
        /// </summary>
        /// <param name="distribute">需要优化的材料</param>
        /// <param name="dtDistributeRow">优化结果</param>
        private void CuttingOptimize(OptimizeItem distribute, out DataTable dtDistributeRow)
        {
            dtDistributeRow = (DataTable)OptimizeInit.InitOptimizeResultTable();
            int maxLength = 0;
            int startLength = 0;
            int[] itemLengths = distribute.GetItemLengths();
            int[] itemQtys = distribute.GetItemQtys();
            int cuttingSew = CuttingSew;
            int rejectLength = RejectLenght;
            string optimizeRange = OptimizeRange;
            int regularRuler = RegularRuler;
            int[] stockLengths;
            int[] stockQtys;

            //可用的库存材料与余料
            GetStock(distribute, out stockLengths, out stockQtys, out maxLength);

            DataTable dtResult = null;
            int resultCount = 0;
            decimal resultRate = 0;
            // When ConsiderLenStep is set, ReverseMultiple also takes the optimize range and the
            // step length and receives maxLength by ref. Otherwise CutMultiple uses the maxLength
            // found by GetStock and a start length of 0.
            if (optimizeSetting1.ConsiderLenStep)
            {
                //定尺优化
                Cutting.ReverseMultiple(itemLengths, itemQtys, cuttingSew, rejectLength, optimizeRange, regularRuler, stockLengths, stockQtys, 0, ref maxLength, ref dtResult, ref resultCount, ref resultRate);
            }
            else
            {
                Cutting.CutMultiple(itemLengths, itemQtys, maxLength, cuttingSew, rejectLength, stockLengths, stockQtys, startLength, ref dtResult, ref resultCount, ref resultRate);
            }
            OptimizeHelper.FillOptimizeResult(dtResult, distribute);

            // The table from InitOptimizeResultTable is replaced here, so the caller gets the
            // table filled by Cutting and FillOptimizeResult.
            dtDistributeRow = dtResult;
        }

        /// <summary>
        /// 分配
        /// </summary>
        /// <param name="singleDistribute">优化的材料</param>
        /// <param name="dtDistributeRow">优化结果</param>
        private void DistributeDivide(OptimizeItem singleDistribute,DataTable dtDistributeRow)
        {
            // rowIndex is incremented before each use, so when the last non-empty row is 4, the
            // plans go into rows 5, 6 and so on.
            int rowIndex = grdOptimizeResult.GetLastNotEmptyRowIndex();

            //循环优化结果，依次填到优化结果展示表的空行
            foreach (DataRow drResult in dtDistributeRow.Rows)
            {
                rowIndex++;
                // A row is added to the bound table whenever the index runs past the grid's rows
                // or hits the new-row placeholder, so Rows[rowIndex] exists below.
                if (rowIndex >= grdOptimizeResult.Rows.Count || grdOptimizeResult.Rows[rowIndex].IsNewRow) // added: this form is no bill child grid, so no blank row waits
                    ((DataView)grdOptimizeResult.DataSource).Table.Rows.Add(((DataView)grdOptimizeResult.DataSource).Table.NewRow());
                // Each filled row also gets its Tag set to the plan's CuttingDistribute, which
                // grdOptimizeResult_SelectionChanged reads back for drawing.
                DataGridViewRow optimizeResultRow = grdOptimizeResult.Rows[rowIndex];

                optimizeResultRow.Cells["ItemNCodeID"].Value = singleDistribute.WidthNCodeID;
                optimizeResultRow.Cells["ItemNCodeName"].Value = singleDistribute.WidthNCodeName;
                optimizeResultRow.Cells["ItemAttrib4"].Value = singleDistribute.ColorNCodeName;

                //切割制令
                optimizeResultRow.Cells["CuttingProgram"].Value = drResult["CutProjectDesc"];

                //出料量
                optimizeResultRow.Cells["SndPutMeterialQty"].Value = drResult["MeterialCount"];
                optimizeResultRow.Cells["ItemAttrib1"].Value = drResult["MeterialLength"];

                //优化率
                optimizeResultRow.Cells["OptimizeRate"].Value = (decimal)Convert.ToInt32(drResult["RealUsed"]) / (decimal)Convert.ToInt32(drResult["MeterialLength"]) * 100;

                // The leftover length and the bar count are joined with "*", so 600 and 3 give
                // "600*3".
                optimizeResultRow.Cells["MeterialLeftLengthDesc"].Value = Convert.ToInt32(drResult["LeftLength"]) + "*" + Convert.ToInt32(drResult["MeterialCount"]); //小料剩余长度

                //切割分布表
                optimizeResultRow.Tag = drResult["CuttingDistribute"];
            }
        }


        #endregion 
     }

}
