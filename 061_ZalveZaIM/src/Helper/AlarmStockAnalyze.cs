/*
 * Classifies stock rows against their limits and keeps the result for each item variant in a
 * static dictionary that lives for the life of the program. PerformStockAnalyze walks a DataView
 * and builds a comma-joined key from the item code and six attributes. It compares two parallel
 * sets of balances with their low, safety and high limits, and stores a StockSituation holding
 * four flags under that key. Each call adds to the dictionary or overwrites entries, and never
 * removes any. AdapterResultCommon attaches a grid CellFormatting handler that tints the
 * background of certain columns.
 */
using System;
using System.Collections.Generic;
using ZalveZa.BaseType;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.Helper;
using System.Data;

namespace ZalveZa.IM.Helper
{
    /// <summary>
    /// Alarm Stock Analyze
    /// </summary>
    public class AlarmStockAnalyze
    {
        #region Field Definition
        /// <summary>
        /// 分析结果集
        /// </summary>
        private static Dictionary<String, StockSituation> _dictStockResult = new Dictionary<String, StockSituation>();

        /// <summary>
        /// 分析结果集
        /// </summary>
        public static Dictionary<String, StockSituation> DictStockResult { get { return _dictStockResult; } }
        #endregion

        /// <summary>
        /// Perform stock analyze record row.
        /// </summary>
        /// <param name="dvResult">Result dataview.</param>
        public static void PerformStockAnalyze(DataView dvResult)
        {
            // Nothing here clears the dictionary, so keys from earlier calls stay until a row with
            // the same key replaces them.
            foreach (DataRowView drv in dvResult)
            {
                String _ItemNCodeID = drv["ItemNCodeID"].ToString();

                // Attributes 1 to 3 are parsed as decimals and formatted with "0", so they are
                // rounded to whole numbers, e.g. 12.6 becomes "13" and 12.0 becomes "12". Rows
                // whose values round alike share a key, and a null leaves the part empty. A
                // non-numeric value makes Convert.ToDecimal throw, which ends the loop.
                String _ItemAttrib1 = String.Empty;
                if (drv["ItemAttrib1"] != DBNull.Value)
                    _ItemAttrib1 = Convert.ToDecimal(drv["ItemAttrib1"].ToString()).ToString("0");

                String _ItemAttrib2 = String.Empty;
                if (drv["ItemAttrib2"] != DBNull.Value)
                    _ItemAttrib2 = Convert.ToDecimal(drv["ItemAttrib2"].ToString()).ToString("0");

                String _ItemAttrib3 = String.Empty;
                if (drv["ItemAttrib3"] != DBNull.Value)
                    _ItemAttrib3 = Convert.ToDecimal(drv["ItemAttrib3"].ToString()).ToString("0");

                // Attributes 4 to 6 lose only trailing whitespace, so "AB  " and "AB" give the
                // same key part while " AB" stays distinct.
                String _ItemAttrib4 = String.Empty;
                if (drv["ItemAttrib4"] != DBNull.Value)
                    _ItemAttrib4 = drv["ItemAttrib4"].ToString().TrimEnd();

                String _ItemAttrib5 = String.Empty;
                if (drv["ItemAttrib5"] != DBNull.Value)
                    _ItemAttrib5 = drv["ItemAttrib5"].ToString().TrimEnd();

                String _ItemAttrib6 = String.Empty;
                if (drv["ItemAttrib6"] != DBNull.Value)
                    _ItemAttrib6 = drv["ItemAttrib6"].ToString().TrimEnd();

                // Example: item "X1", attribute 1 equal to 5.0 and the rest null gives the key
                // "X1,5,,,,,", which has six commas because every attribute keeps its slot even
                // when empty.
                String _uniqID = (_ItemNCodeID + "," + _ItemAttrib1 + "," + _ItemAttrib2 + "," + _ItemAttrib3 + "," + _ItemAttrib4 + ","
                    + _ItemAttrib5 + "," + _ItemAttrib6);

                // A missing limit counts as zero, so with no low or safety limit a non-negative
                // balance is never flagged short, and no balance is flagged over a missing high
                // limit.
                decimal _LowStorage = drv["LowStorage"] != DBNull.Value ? Convert.ToDecimal(drv["LowStorage"]) : decimal.Zero;
                decimal _HightStorage = drv["HightStorage"] != DBNull.Value ? Convert.ToDecimal(drv["HightStorage"]) : decimal.Zero;
                decimal _SaftyStorage = drv["SaftyStorage"] != DBNull.Value ? Convert.ToDecimal(drv["SaftyStorage"]) : decimal.Zero;

                // The Snd columns are a second, parallel set of limits, checked the same way as
                // the first set, and either set can raise a flag.
                decimal _SndLowStorage = drv["SndLowStorage"] != DBNull.Value ? Convert.ToDecimal(drv["SndLowStorage"]) : decimal.Zero;
                decimal _SndHightStorage = drv["SndHightStorage"] != DBNull.Value ? Convert.ToDecimal(drv["SndHightStorage"]) : decimal.Zero;
                decimal _SndSaftyStorage = drv["SndSaftyStorage"] != DBNull.Value ? Convert.ToDecimal(drv["SndSaftyStorage"]) : decimal.Zero;

                // These balances are what the limits are tested against; in-transit quantities
                // below are not added into them.
                decimal _PureQtyBal = drv["PureQtyBal"] != DBNull.Value ? Convert.ToDecimal(drv["PureQtyBal"]) : decimal.Zero;
                decimal _SndPureQtyBal = drv["SndPureQtyBal"] != DBNull.Value ? Convert.ToDecimal(drv["SndPureQtyBal"]) : decimal.Zero;

                decimal _InTransitQty = drv["InTransitQty"] != DBNull.Value ? Convert.ToDecimal(drv["InTransitQty"]) : decimal.Zero;
                decimal _SndInTransitQty = drv["SndInTransitQty"] != DBNull.Value ? Convert.ToDecimal(drv["SndInTransitQty"]) : decimal.Zero;
                //初始化当前库存情况。
                bool _IsExistsInTransit = false;
                // Every flag starts false and is only ever set true, so one row's flags never
                // depend on another row's.
                bool _LessLowStorage = false;
                bool _SuperaHightStorage = false;
                bool _LessSaftyStorage = false;

                //存在欠库存的情况？
                if ((_PureQtyBal < _LowStorage) || (_SndPureQtyBal < _SndLowStorage))
                    _LessLowStorage = true;

                // Low and safety limits are tested independently, so both flags can be true at
                // once. Example: balance 8, low limit 5 and safety limit 10 gives safety true and
                // low false.
                if ((_PureQtyBal < _SaftyStorage) || (_SndPureQtyBal < _SndSaftyStorage))
                    _LessSaftyStorage = true;

                //存在超出库存的情况？
                if ((drv["HightStorage"] != DBNull.Value && _PureQtyBal > _HightStorage) || (drv["SndHightStorage"] != DBNull.Value && _SndPureQtyBal > _SndHightStorage))
                    _SuperaHightStorage = true;

                // Only a strictly positive in-transit quantity in either set counts, so zero or
                // negative leaves the flag false.
                if (_InTransitQty > decimal.Zero)
                    _IsExistsInTransit = true;

                if (_SndInTransitQty > decimal.Zero)
                    _IsExistsInTransit = true;

                // Arguments go in the order in-transit, low, high, safety, which must match the
                // constructor's parameter order because all four are plain bools.
                StockSituation _result = new StockSituation(_IsExistsInTransit, _LessLowStorage, _SuperaHightStorage, _LessSaftyStorage);

                // If two rows in one view share a key, the later row's flags replace the earlier
                // ones.
                if (!_dictStockResult.ContainsKey(_uniqID))
                    _dictStockResult.Add(_uniqID, _result);
                else
                    _dictStockResult[_uniqID] = _result;
            }
        }
    }

    /// <summary>
    /// 库存情况状态
    /// </summary>
    public class StockSituation
    {
        #region Field Definition
        /// <summary>
        /// 是否存在在途数量
        /// </summary>
        private bool _IsExistsInTransit;

        /// <summary>
        /// 是否存在在途数量
        /// </summary>
        public bool IsExistsInTransit { get { return _IsExistsInTransit; } }

        /// <summary>
        /// 小于最低库存数量
        /// </summary>
        private bool _LessLowStorage;

        /// <summary>
        /// 小于最低库存数量
        /// </summary>
        public bool LessLowStorage { get { return _LessLowStorage; } }

        /// <summary>
        /// 超过最高库存数量
        /// </summary>
        private bool _SuperaHightStorage;

        /// <summary>
        /// 超过最高库存数量
        /// </summary>
        public bool SuperaHightStorage { get { return _SuperaHightStorage; } }

        /// <summary>
        /// 小于安全库存数量
        /// </summary>
        private bool _LessSaftyStorage;

        /// <summary>
        /// 小于安全库存数量
        /// </summary>
        public bool LessSaftyStorage { get { return _LessSaftyStorage; } }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="StockSituation" /> class.
        /// </summary>
        /// <param name="IsExistsInTransit">if set to <c>true</c> [is exists in transit].</param>
        /// <param name="LessLowStorage">if set to <c>true</c> [less low storage].</param>
        /// <param name="SuperaHightStorage">if set to <c>true</c> [supera hight storage].</param>
        /// <param name="LessSaftyStorage">if set to <c>true</c> [less safty storage].</param>
        public StockSituation(bool IsExistsInTransit, bool LessLowStorage, bool SuperaHightStorage, bool LessSaftyStorage)
        {
            // The flags are stored once and exposed only through getters, so a StockSituation
            // cannot change after it is built.
            _IsExistsInTransit = IsExistsInTransit;
            _LessLowStorage = LessLowStorage;
            _LessSaftyStorage = LessSaftyStorage;
            _SuperaHightStorage = SuperaHightStorage;
        }
    }

    /// <summary>
    /// Adapter Result Common
    /// </summary>
    public class AdapterResultCommon
    {
        /// <summary>
        /// Apply Grid Cell Validate
        /// </summary>
        /// <param name="grdMain">Main Grid.</param>
        public static void GridMainCellType(TSDataGridViewExt grdMain)
        {
            // Each call attaches one more anonymous handler, and the handler runs every time the
            // grid formats a cell.
            grdMain.CellFormatting += delegate(Object sender, DataGridViewCellFormattingEventArgs e)
            {
                try
                {
                    // The sender is cast back to the grid so the handler can read the column
                    // definition of the cell being formatted.
                    TSDataGridViewExt my = sender as TSDataGridViewExt;

                    Int32 _columnIndex = e.ColumnIndex;

                    // Negative column indexes, such as row-header cells, are skipped.
                    if (_columnIndex >= 0)
                    {
                        // Only columns whose DataPropertyName begins with "Color(" are tinted.
                        if (my.Columns[_columnIndex].DataPropertyName.StartsWith("Color("))
                        {
                            // Only a white background is replaced, so any other color already set
                            // on the cell style is kept.
                            if (e.CellStyle.BackColor == System.Drawing.Color.White)
                                e.CellStyle.BackColor = System.Drawing.Color.LightYellow;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the handler goes to WinFunction.DealWithError and does not
                    // leave the formatting event.
                    WinFunction.DealWithError(ex);
                }
            };
        }

        /// <summary>
        /// Only In my Test.
        /// </summary>
        /// <param name="_ResCode">Resource Code</param>
        internal void PrintProduceCart(String _ResCode, long _HID, Int32 _HealthLevel)
        {

        }
    }
}
