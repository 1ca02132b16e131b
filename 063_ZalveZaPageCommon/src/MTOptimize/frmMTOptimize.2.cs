/*
 * Exposes the settings of optimizeSetting1 as read-only values for the cutting run, checks those
 * settings, and gathers the stock and leftover lengths available to one item. It also returns the
 * ticked materials. GetStock reads dataView, so it only works after btnSubmit_Click has assigned
 * that field.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Helper;

namespace ZalveZa.PageCommon.MTOptimize
{
    /// <summary>
    /// 材料优化
    /// </summary>
    public partial class frmMTOptimize : Form
    {
        /// <summary>
        /// 锯缝
        /// </summary>
        private int CuttingSew
        {
            get { return optimizeSetting1.CuttingSew; }
        }

        /// <summary>
        /// 废料长度
        /// </summary>
        private int RejectLenght
        {
            get { return optimizeSetting1.RejectLenght; }
        }

        /// <summary>
        /// 优化范围
        /// </summary>
        private string OptimizeRange
        {
            get { return optimizeSetting1.OptimizeRange; }
        }

        /// <summary>
        /// 定尺步长
        /// </summary>
        private int RegularRuler
        {
            get { return optimizeSetting1.RegularRuler; }
        }

        /// <summary>
        /// 检查优化设置
        /// </summary>
        private new void Validate()
        {
            // With length-step optimizing on, an empty MeasureRange is rejected before any cutting
            // starts.
            if (optimizeSetting1.ConsiderLenStep && optimizeSetting1.MeasureRange == "")
            {
                throw new Exception("勾选[使用定尺优化]的情况下，定尺范围不能为空！");
            }
            // With stock ignored, a grdLeaving whose last non-empty row index is 0 together with
            // an empty MeasureRange is also rejected.
            if (!optimizeSetting1.ConsiderStock && grdLeaving.GetLastNotEmptyRowIndex() == 0 && optimizeSetting1.MeasureRange == "")
            {
                throw new Exception("如果不考虑库存且不引入余料的情况下，请输入定尺范围，再进行优化！");
            }
        }

        /// <summary>
        /// 取得可用的库存材料与余料
        /// </summary>
        /// <param name="distribute1">需要优化的材料</param>
        /// <param name="stockLengths">可用长度</param>
        /// <param name="stockQtys">可用数量</param>
        /// <param name="maxLength">最大可用长度</param>
        private void GetStock(OptimizeItem distribute1, out int[] stockLengths, out int[] stockQtys, out int maxLength)
        {
            maxLength = 0;
            DataTable dtSelected = dataView.ToTable();
            DataTable dtLeft = ((DataView)grdLeaving.DataSource).ToTable();
            // Stock rows are matched on ItemNCodeID and ItemAttrib4, and leftover rows on
            // ChildItemNCodeID and ItemAttrib4Value, against the item's width ID and colour name.
            DataRow[] meterials = dtSelected.Select("ItemNCodeID=" + distribute1.WidthNCodeID + " and ItemAttrib4='" + distribute1.ColorNCodeName + "'");
            DataRow[] lefts = dtLeft.Select("ChildItemNCodeID=" + distribute1.WidthNCodeID + " and ItemAttrib4Value='" + distribute1.ColorNCodeName + "'");

            stockLengths = new int[lefts.Length + meterials.Length];
            stockQtys = new int[lefts.Length + meterials.Length];

            // j runs across both loops, so stock entries come first and leftovers follow in the
            // same parallel arrays. For example, stock lengths 6000 and 5000 plus a leftover of
            // 1200 give stockLengths [6000, 5000, 1200] and maxLength 6000. With no matches, the
            // arrays are empty and maxLength stays 0.
            int j = 0;          //记录对应的位置
            //库存材料
            for (int i = 0; i < meterials.Length; i++)
            {
                DataRow r = meterials[i];
                stockLengths[j] = r["ItemAttrib1"] == System.DBNull.Value ? 0 : Convert.ToInt32(r["ItemAttrib1"]);
                stockQtys[j] = Convert.ToInt32(r["SndRealPureQtyBal"]);
                if (maxLength < stockLengths[j])
                {
                    maxLength = stockLengths[j];
                }
                j++;
            }

            //余料
            for (int i = 0; i < lefts.Length; i++)
            {
                DataRow r = lefts[i];
                stockLengths[j] = r["ItemAttrib1Value"] == System.DBNull.Value ? 0 : Convert.ToInt32(r["ItemAttrib1Value"]);
                stockQtys[j] = Convert.ToInt32(r["ChildItemQty"]);
                if (maxLength < stockLengths[j])
                {
                    maxLength = stockLengths[j];
                }
                j++;
            }
        }

        /// <summary>
        /// 选中的材料
        /// </summary>
        private DataTable GetSelectedMeterial()
        {
            // The grid's data is copied, filtered on Z_Select = 1 and copied again, so the caller
            // gets a new table of only the ticked rows, which is empty if none are ticked.
            DataView selectView = ((DataView)grdMeterial.DataSource).ToTable().DefaultView;
            selectView.RowFilter = "Z_Select = 1";
            return selectView.ToTable();
        }
    }

}
