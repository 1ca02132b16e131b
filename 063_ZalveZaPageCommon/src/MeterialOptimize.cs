/*
 * Plans how to cut bar material into the lengths that demand rows ask for, using standard lengths
 * from item settings and, when enabled, leftover stock. StartOptimize drives one run: BeginAction
 * reads cutting settings, loads item configuration and drops demand rows for items that are not
 * configured, CreatResultColumns prepares the output schema, and mOptimizeItem groups rows by item
 * and non-length attributes and loads matching stock. Each group then goes through PrecosOptimize,
 * which gathers the cut lengths and the available bar lengths, hands them to the Cutting routines
 * that fill mDTResult, and calls FillOptimizeResult to turn every plan row into a result row with
 * converted quantities. The field-name strings resolved in BeginAction and the dictionaries filled
 * there and in mOptimizeItem are read by every later step, so that call order must hold.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using ZalveZa.Helper;
using System.Windows.Forms;

namespace ZalveZa.PageCommon
{
    /// <summary>
    /// Holds the state of one optimization run: configurable column names, the filtered demand
    /// table, caches of item configuration and stock, and the public progress and per-group outcome
    /// fields that a caller can read while StartOptimize runs.
    /// </summary>
    public class MeterialOptimize
    {
        #region 变量定义
        /// <summary>
        /// Column names used to read demand rows. The N_ setters can replace them, and
        /// LoadStockData renames the stock table's columns to these same names, so one set of
        /// lookups serves both demand and stock rows.
        /// </summary>
        private string mFieldItemKeyID = "ItemNCodeID";
        private string mFieldItemKey = "ItemNCode";
        private string mFieldItemKeyName = "ItemNCodeName";
        private string mFieldAttrib1 = "ItemAttrib1";
        private string mFieldAttrib2 = "ItemAttrib2";
        private string mFieldAttrib3 = "ItemAttrib3";
        private string mFieldAttrib4 = "ItemAttrib4";
        private string mFieldAttrib5 = "ItemAttrib5";
        private string mFieldAttrib6 = "ItemAttrib6";
        private string mFieldUOMRate = "SndUOMRate";
        /// <summary>
        /// Demand quantity fields, one per unit; BeginAction picks one of them as the field the
        /// cutting counts go into and the other as the field that receives the converted quantity.
        /// </summary>
        private string mFieldRealUsed = "OptimizeQty";
        private string mFieldSndRealUsed = "SndOptimizeQty";
        /// <summary>
        /// Name of the stock balance column that matches the chosen unit; BeginAction sets it to
        /// RealPureQtyBal or SndRealPureQtyBal, and GetStockView and CollectStockLengths read stock
        /// counts from it.
        /// </summary>
        private string mFieldRealResultUsed = "";
        /// <summary>
        /// Step used by BuildLenRange to expand a span such as 5000-6000 into single lengths;
        /// BuildLenRange throws unless it is above zero.
        /// </summary>
        private long mMeterialGap;
        /// <summary>
        /// Holds the raw configuration code read in BeginAction, then the name of the attribute
        /// column that carries length: "0" becomes attribute 1, "1" attribute 2, "2" attribute 3,
        /// and any other value is kept exactly as read.
        /// </summary>
        private string mFiledAttrib = "";
        /// <summary>
        /// Width lost per cut, read from configuration and passed to the Cutting routines as an
        /// int.
        /// </summary>
        private long mCuttingSew;
        /// <summary>
        /// Like mFiledAttrib, it first holds a configuration code and then the name of the quantity
        /// field that receives plan counts; mFieldConvertQty names the other quantity field, filled
        /// by ComputeSndQty.
        /// </summary>
        private string mFieldUOMType = "";
        private string mFieldConvertQty = "";
        /// <summary>
        /// When true, PrecosOptimize takes bar lengths from leftover stock in addition to the
        /// configured range; when false it uses only the configured range.
        /// </summary>
        private bool mConsiderLeavingsStock;
        /// <summary>
        /// Global head length read from configuration; CollectCutLengths adds it to every cut
        /// length before comparing with the longest bar, and it is also passed to ReverseMultiple.
        /// </summary>
        private long mMeterialHeadLenght;
        /// <summary>
        /// Demand rows; replaced in BeginAction by the filtered copy and extended with ItemKey and
        /// the three result columns.
        /// </summary>
        private System.Data.DataTable mDTOptimize;
        /// <summary>
        /// Plan rows written by the Cutting routines, which receive it by ref; FillOptimizeResult
        /// reads every row of it after each group.
        /// </summary>
        private System.Data.DataTable mDTResult;
        /// <summary>
        /// Same schema as the demand table, holding one row per plan row; cleared entirely when any
        /// group fails.
        /// </summary>
        private System.Data.DataTable mDTOptimizeResult;
        /// <summary>
        /// Stock rows loaded in LoadStockData, with columns renamed to the configured field names
        /// and an ItemKey column.
        /// </summary>
        private System.Data.DataTable mDTSubItemData;
        /// <summary>
        /// Maps a stock key from StockKeyBuild to its primary and secondary balances; only the
        /// first stock row seen for a key is stored.
        /// </summary>
        private Dictionary<string, decimal[]> mDictSecondMeterial = new Dictionary<string, decimal[]>();
        private bool mIsShowPorcess = true;
        //物料主料库存信息
        private Dictionary<long, System.Data.DataRow> mDictItemStockInfo = new Dictionary<long, System.Data.DataRow>();
        /// <summary>
        /// Groups demand rows by their ItemKey; each list is optimized as one unit and its first
        /// row stands for the whole group.
        /// </summary>
        private Dictionary<string, System.Collections.Generic.List<System.Data.DataRow>> mDictPrecosInfo = new Dictionary<string, List<DataRow>>();
        /// <summary>
        /// Progress counters: PerformCount is the number of groups and PerformIndex the 1-based
        /// number of the group being processed.
        /// </summary>
        public int PerformIndex;
        public int PerformCount;
        /// <summary>
        /// Display text of the current group, built by ItemValueBuild before that group is
        /// optimized.
        /// </summary>
        public string strItemValue = "";
        /// <summary>
        /// Outcome per group display text and the order in which groups were recorded; the bool is
        /// the no-stock flag that PrecosOptimize reports, which holds its last value even when the
        /// group threw.
        /// </summary>
        public Dictionary<string, bool> mDictResult = new Dictionary<string, bool>();
        public Stack<string> mPushItem = new Stack<string>();
        /// <summary>
        /// Set when any group throws; it is never reset in the shown code, so once true it stays
        /// true for this instance.
        /// </summary>
        public bool IsError;
        #endregion

        /// <summary>
        /// Takes a copy of the view's rows, so the filtering and column changes made later never
        /// touch the caller's table.
        /// </summary>
        public MeterialOptimize(System.Data.DataView dtMeterial)
        {
            this.mDTOptimize = dtMeterial.ToTable();
        }

        public bool IsShowPorcess
        {
            set { mIsShowPorcess = value; }
        }

        /// <summary>
        /// Null until CreatResultColumns runs; after a run it holds the rows of all groups, or no
        /// rows if any group failed.
        /// </summary>
        public System.Data.DataTable DTOptimizeResult
        {
            get
            {
                return this.mDTOptimizeResult;
            }
        }

        #region 参数属性
        /// <summary>
        /// 设置副单位换算率字段。
        /// </summary>
        public string N_SndUOMRate
        {
            // A null or empty value is ignored and the default name kept; every N_ setter follows
            // this rule and must be called before StartOptimize, because BeginAction and the later
            // steps read these names.
            set { if (value != null) { if (!string.IsNullOrEmpty(value)) { mFieldUOMRate = value; } } }
        }
        /// <summary>
        /// 设置物料编码字段。
        /// </summary>
        public string N_ItemNCodeID
        {
            set { if (value != null) { if (!string.IsNullOrEmpty(value)) { mFieldItemKeyID = value; } } }
        }
        public string N_ItemNCode
        {
            set { if (value != null) { if (!string.IsNullOrEmpty(value)) { mFieldItemKey = value; } } }
        }
        public string N_ItemNCodeName
        {
            set { if (value != null) { if (!string.IsNullOrEmpty(value)) { mFieldItemKeyName = value; } } }
        }
        public string N_ItemAttrib1
        {
            set { if (value != null) { if (!string.IsNullOrEmpty(value)) { mFieldAttrib1 = value; } } }
        }
        public string N_ItemAttrib2
        {
            set { if (value != null) { if (!string.IsNullOrEmpty(value)) { mFieldAttrib2 = value; } } }
        }
        public string N_ItemAttrib3
        {
            set { if (value != null) { if (!string.IsNullOrEmpty(value)) { mFieldAttrib3 = value; } } }
        }
        public string N_ItemAttrib4
        {
            set { if (value != null) { if (!string.IsNullOrEmpty(value)) { mFieldAttrib4 = value; } } }
        }
        public string N_ItemAttrib5
        {
            set { if (value != null) { if (!string.IsNullOrEmpty(value)) { mFieldAttrib5 = value; } } }
        }
        public string N_ItemAttrib6
        {
            set { if (value != null) { if (!string.IsNullOrEmpty(value)) { mFieldAttrib6 = value; } } }
        }
        public string N_OptimizeQty
        {
            set { if (value != null) { if (!string.IsNullOrEmpty(value)) { mFieldRealUsed = value; } } }
        }
        public string N_SndOptimizeQty
        {
            set { if (value != null) { if (!string.IsNullOrEmpty(value)) { mFieldSndRealUsed = value; } } }
        }
        #endregion

        /// <summary>
        /// Reads the cutting settings, loads the item configuration list, keeps only demand rows
        /// whose item is configured, resolves which fields carry length and quantity, and stamps
        /// each demand row with its group key.
        /// </summary>
        private void BeginAction()
        {
            string mMessage = "执行型材优化前请设置好需要执行优化的物料！\n请到[系统设置-开料系统选项-型材物料设置]进行设置。";
            string strMeterialConfig = "";
            int Error;
            CYSAREX.Data.Contants.enDataProxyError err;
            string strErr;
            string strItemIDs = "";
            // The config reads must come before the loop below, since BuildLenRange needs
            // mMeterialGap for every item it expands.
            AppConfig.Settings.GetConfigValue("MeterialConfig", ref strMeterialConfig);
            //从开料选项有效设置中读取料头长度。
            AppConfig.Settings.GetConfigValue("LeavingMeterialHeader", ref mMeterialHeadLenght);
            //从开料选项有效设置中读取是否考虑余料库存。
            AppConfig.Settings.GetConfigValue("ConsiderLeavingsStock", ref mConsiderLeavingsStock);
            AppConfig.Settings.GetConfigValue("ItemAttrib4Length", ref mFiledAttrib);
            //从开料选项有效设置中读取划线长度。
            AppConfig.Settings.GetConfigValue("CuttingSew", ref mCuttingSew);
            AppConfig.Settings.GetConfigValue("MeterialUOMConfig", ref mFieldUOMType);
            //从开料选项有效设置中读取步长。
            AppConfig.Settings.GetConfigValue("RegularRuler", ref mMeterialGap);
            // A setting of "0" means no bar items are configured, so the run stops before any
            // server call.
            if (strMeterialConfig == "0")
            {
                throw new Exception(mMessage);
            }
            Error = 0;
            err = default(CYSAREX.Data.Contants.enDataProxyError);
            strErr = "";
            // Loads the item configuration list; the LenRange column is added before the loop so
            // BuildLenRange can store the expanded lengths in each row.
            DataView dvMeterial = ZalveZa.Data.WSSynCaller.GetOnePage(false, 245400, "", ref Error, ref err, ref strErr);
            WinFunction.ParseDBReturn(Error, err, strErr);
            dvMeterial.Table.Columns.Add("LenRange", typeof(string));
            foreach (DataRowView drv in dvMeterial)
            {
                // Only rows with NCodeIsLeaf equal to "1" are used, and a repeated item ID keeps
                // its first row.
                if (drv["NCodeIsLeaf"].ToString() != "1")
                {
                    continue;
                }
                long mNCodeID = Convert.ToInt64(drv["ItemNCodeID"].ToString());
                if (this.mDictItemStockInfo.ContainsKey(mNCodeID))
                {
                    continue;
                }
                // Expands the item's length range once here; CollectStockLengths later reads the
                // result from the cached row.
                this.BuildLenRange(drv.Row);
                this.mDictItemStockInfo.Add(mNCodeID, drv.Row);
                if (strItemIDs != "")
                {
                    strItemIDs += ",";
                }
                strItemIDs += mNCodeID;
            }
            // No leaf item found means no demand row could pass the filter, so the run stops with
            // the same message.
            if (strItemIDs == "")
            {
                throw new Exception(mMessage);
            }
            //只保留设置为型材的物料
            this.mDTOptimize.DefaultView.RowFilter = mFieldItemKeyID + " in (" + strItemIDs + ")";
            // Replaces the demand table with the rows of configured items only; for items 12 and
            // 15 and the default names the filter reads ItemNCodeID in (12,15).
            this.mDTOptimize = this.mDTOptimize.DefaultView.ToTable();
            //确定作为长度的属性字段
            if (mFiledAttrib == "0")
            {
                // From here on mFiledAttrib names a column, so comparisons such as mFiledAttrib ==
                // mFieldAttrib1 decide which attribute is treated as length and left out of
                // grouping and stock filters.
                mFiledAttrib = mFieldAttrib1;
            }
            else if (mFiledAttrib == "1")
            {
                mFiledAttrib = mFieldAttrib2;
            }
            else if (mFiledAttrib == "2")
            {
                mFiledAttrib = mFieldAttrib3;
            }
            // Setting "0" sends cutting counts to the primary quantity field and counts stock by
            // its primary balance; any other value uses the secondary field and balance, and the
            // other field gets the converted amount.
            if (mFieldUOMType == "0")
            {
                mFieldUOMType = mFieldRealUsed;
                mFieldConvertQty = mFieldSndRealUsed;
                mFieldRealResultUsed = "RealPureQtyBal";
            }
            else
            {
                mFieldUOMType = mFieldSndRealUsed;
                mFieldConvertQty = mFieldRealUsed;
                mFieldRealResultUsed = "SndRealPureQtyBal";
            }
            // Each demand row gets its group key; mOptimizeItem groups by this column, so it must
            // be filled before that call.
            this.mDTOptimize.Columns.Add("ItemKey", typeof(string));
            foreach (DataRow varCurRow in this.mDTOptimize.Rows)
            {
                string strItemKey = this.ItemKeyBuild(varCurRow);
                varCurRow["ItemKey"] = strItemKey;
            }
        }

        /// <summary>
        /// 根据物料编码和属性生成分组关键字，长度属性以0.00代替
        /// </summary>
        private string ItemKeyBuild(System.Data.DataRow e)
        {
            string strNCodeID = e[this.mFieldItemKeyID].ToString();
            // The length attribute is written as 0.00 so rows that differ only in length share a
            // key; for item 12 with lengths in attribute 1, attribute 2 of 5 and attribute 4 of
            // white the key is 12,0.00,5.00,0.00,white,, whatever the length.
            string strAttrib1 = (this.mFiledAttrib == this.mFieldAttrib1) ? "0.00" : this.ConvertToDecimal(e[this.mFieldAttrib1]).ToString("0.00");
            string strAttrib2 = (this.mFiledAttrib == this.mFieldAttrib2) ? "0.00" : this.ConvertToDecimal(e[this.mFieldAttrib2]).ToString("0.00");
            string strAttrib3 = (this.mFiledAttrib == this.mFieldAttrib3) ? "0.00" : this.ConvertToDecimal(e[this.mFieldAttrib3]).ToString("0.00");
            string strAttrib4 = this.CheckValue(e[this.mFieldAttrib4]);
            string strAttrib5 = this.CheckValue(e[this.mFieldAttrib5]);
            string strAttrib6 = this.CheckValue(e[this.mFieldAttrib6]);
            return strNCodeID + "," + strAttrib1 + "," + strAttrib2 + "," + strAttrib3 + "," + strAttrib4 + "," + strAttrib5 + "," + strAttrib6;
        }

        /// <summary>
        /// 根据库存物料编码和属性生成关键字
        /// </summary>
        private string StockKeyBuild(System.Data.DataRow e)
        {
            // Unlike ItemKeyBuild, every numeric attribute keeps its value here, so the length is
            // part of the stock key and rows of different bar length get different keys.
            string strNCodeID = e[this.mFieldItemKeyID].ToString();
            string strAttrib1 = this.ConvertToDecimal(e[this.mFieldAttrib1]).ToString("0.00");
            string strAttrib2 = this.ConvertToDecimal(e[this.mFieldAttrib2]).ToString("0.00");
            string strAttrib3 = this.ConvertToDecimal(e[this.mFieldAttrib3]).ToString("0.00");
            string strAttrib4 = this.CheckValue(e[this.mFieldAttrib4]);
            string strAttrib5 = this.CheckValue(e[this.mFieldAttrib5]);
            string strAttrib6 = this.CheckValue(e[this.mFieldAttrib6]);
            return strNCodeID + "," + strAttrib1 + "," + strAttrib2 + "," + strAttrib3 + "," + strAttrib4 + "," + strAttrib5 + "," + strAttrib6;
        }

        /// <summary>
        /// 根据物料名称和属性生成显示字符串，长度属性以*代替
        /// </summary>
        private string ItemValueBuild(System.Data.DataRow e)
        {
            // Text used only for display and as the key of mDictResult; since it starts from the
            // name rather than the ID, two items with the same name and attributes give the same
            // text.
            string strName = e[this.mFieldItemKeyName].ToString().TrimEnd(new char[0]);
            string strAttrib1 = (this.mFiledAttrib == this.mFieldAttrib1) ? "*" : this.ConvertToDecimal(e[this.mFieldAttrib1]).ToString("0.00");
            string strAttrib2 = (this.mFiledAttrib == this.mFieldAttrib2) ? "*" : this.ConvertToDecimal(e[this.mFieldAttrib2]).ToString("0.00");
            string strAttrib3 = (this.mFiledAttrib == this.mFieldAttrib3) ? "*" : this.ConvertToDecimal(e[this.mFieldAttrib3]).ToString("0.00");
            string strAttrib4 = this.CheckValue(e[this.mFieldAttrib4]);
            string strAttrib5 = this.CheckValue(e[this.mFieldAttrib5]);
            string strAttrib6 = this.CheckValue(e[this.mFieldAttrib6]);
            return strName + "," + strAttrib1 + "," + strAttrib2 + "," + strAttrib3 + "," + strAttrib4 + "," + strAttrib5 + "," + strAttrib6;
        }

        /// <summary>
        /// Builds the plan table schema once, adds the result columns to the demand table and
        /// copies its schema into the result table; the Clone must follow the column additions so
        /// result rows have those columns.
        /// </summary>
        private void CreatResultColumns()
        {
            if (this.mDTResult == null)
            {
                this.mDTResult = new DataTable();
                this.mDTResult.Columns.Add("MeterialLength", typeof(int));
                this.mDTResult.Columns.Add("CutProject", typeof(Dictionary<int, int>));
                this.mDTResult.Columns.Add("CutProjectDesc", typeof(string));
                this.mDTResult.Columns.Add("MeterialCount", typeof(int));
                this.mDTResult.Columns.Add("LeftLength", typeof(int));
                this.mDTResult.Columns.Add("RealUsed", typeof(int));
                this.mDTResult.Columns.Add("CutCount", typeof(int));
            }
            // Adding these columns again to the same table would throw a duplicate-column error,
            // so this runs once per demand table.
            this.mDTOptimize.Columns.Add("CuttingProgram", typeof(string));
            this.mDTOptimize.Columns.Add("MeterialLeftLength", typeof(string));
            this.mDTOptimize.Columns.Add("MeterialType", typeof(string));
            this.mDTOptimizeResult = this.mDTOptimize.Clone();
        }

        /// <summary>
        /// 按关键字对物料分组并生成库存查询条件
        /// </summary>
        private void mOptimizeItem()
        {
            // Walks every demand row once, placing it in its group and adding one OR clause per
            // row to the stock filter, then hands the whole filter to LoadStockData.
            StringBuilder sb = new StringBuilder();
            foreach (DataRow varCurRow in this.mDTOptimize.Rows)
            {
                string strItemKeyValue = varCurRow["ItemKey"].ToString();
                // The first row with a new key opens the group; later rows with that key join its
                // list in table order.
                if (!this.mDictPrecosInfo.ContainsKey(strItemKeyValue))
                {
                    List<DataRow> lsFilterValue = new List<DataRow>();
                    lsFilterValue.Add(varCurRow);
                    this.mDictPrecosInfo.Add(strItemKeyValue, lsFilterValue);
                }
                else
                {
                    this.mDictPrecosInfo[strItemKeyValue].Add(varCurRow);
                }
                // Clauses are joined with or, so the server returns stock matching any demand row;
                // an empty demand table leaves the filter as an empty string.
                if (sb.ToString() != "")
                {
                    sb.Append(" or ");
                }
                sb.Append("(");
                // Column names here are written as the server names them, because this filter runs
                // before LoadStockData renames columns; the length attribute is skipped so stock
                // of any length matches.
                sb.Append("ItemNCodeID=" + this.CheckValue(varCurRow[this.mFieldItemKeyID]) + " and ");
                sb.Append(this.mFieldAttrib1 != this.mFiledAttrib ? ("isnull(ItemAttrib1,0)=" + this.ConvertToDecimal(varCurRow[this.mFieldAttrib1]) + " and ") : "");
                sb.Append(this.mFieldAttrib2 != this.mFiledAttrib ? ("isnull(ItemAttrib2,0)=" + this.ConvertToDecimal(varCurRow[this.mFieldAttrib2]) + " and ") : "");
                sb.Append(this.mFieldAttrib3 != this.mFiledAttrib ? ("isnull(ItemAttrib3,0)=" + this.ConvertToDecimal(varCurRow[this.mFieldAttrib3]) + " and ") : "");
                // Text attributes are compared with NULL treated as an empty string, and single
                // quotes are doubled so a value like a'b stays inside its literal.
                sb.Append("isnull(ItemAttrib4,'')='" + this.EscapeSqlText(this.CheckValue(varCurRow[this.mFieldAttrib4])) + "' and ");
                sb.Append("isnull(ItemAttrib5,'')='" + this.EscapeSqlText(this.CheckValue(varCurRow[this.mFieldAttrib5])) + "' and ");
                sb.Append("isnull(ItemAttrib6,'')='" + this.EscapeSqlText(this.CheckValue(varCurRow[this.mFieldAttrib6])) + "' ");
                sb.Append(")");
            }
            this.LoadStockData(sb.ToString());
        }

        /// <summary>
        /// 从服务器中获取余料库存
        /// </summary>
        private void LoadStockData(string strFilter)
        {
            // Fetches leftover stock matching the filter, renames its columns to the configured
            // field names, computes each row's stock key and records the first balances seen per
            // key.
            int Error = 0;
            CYSAREX.Data.Contants.enDataProxyError err = default(CYSAREX.Data.Contants.enDataProxyError);
            string strErr = "";
            DataView dvStock = ZalveZa.Data.WSSynCaller.GetOnePage(false, 46200, strFilter, ref Error, ref err, ref strErr);
            WinFunction.ParseDBReturn(Error, err, strErr);
            // Renaming lets GetStockView, CollectStockLengths and StockKeyBuild read stock rows
            // through the same configured names used for demand rows.
            dvStock.Table.Columns["ItemNCodeID"].ColumnName = mFieldItemKeyID;
            dvStock.Table.Columns["ItemNCode"].ColumnName = mFieldItemKey;
            dvStock.Table.Columns["ItemNCodeName"].ColumnName = mFieldItemKeyName;
            dvStock.Table.Columns["ItemAttrib1"].ColumnName = mFieldAttrib1;
            dvStock.Table.Columns["ItemAttrib2"].ColumnName = mFieldAttrib2;
            dvStock.Table.Columns["ItemAttrib3"].ColumnName = mFieldAttrib3;
            dvStock.Table.Columns["ItemAttrib4"].ColumnName = mFieldAttrib4;
            dvStock.Table.Columns["ItemAttrib5"].ColumnName = mFieldAttrib5;
            dvStock.Table.Columns["ItemAttrib6"].ColumnName = mFieldAttrib6;
            // The column is added before ToTable so the copy in mDTSubItemData carries it.
            dvStock.Table.Columns.Add("ItemKey", typeof(string));
            this.mDTSubItemData = dvStock.ToTable();
            foreach (DataRow drStock in this.mDTSubItemData.Rows)
            {
                // Both balance columns are read for every stock row, so each must hold a value
                // Convert.ToDecimal accepts.
                decimal decQty = Convert.ToDecimal(drStock["RealPureQtyBal"]);
                decimal decSndQty = Convert.ToDecimal(drStock["SndRealPureQtyBal"]);
                string strItemKey = this.StockKeyBuild(drStock);
                drStock["ItemKey"] = strItemKey;
                if (!this.mDictSecondMeterial.ContainsKey(strItemKey))
                {
                    decimal[] decStockQty = new decimal[2];
                    decStockQty[0] = decQty;
                    decStockQty[1] = decSndQty;
                    this.mDictSecondMeterial.Add(strItemKey, decStockQty);
                }
            }
        }

        /// <summary>
        /// 按物料属性筛选有数量的库存
        /// </summary>
        private System.Data.DataView GetStockView(System.Data.DataRow e)
        {
            // Returns a view over a copy of the stock table, limited to rows of the same item and
            // non-length attributes as the given row and with a positive balance in the chosen
            // unit; an empty item ID gives null.
            DataView dvStock = null;
            // Filtering a copy keeps mDTSubItemData unfiltered for the next group.
            using (DataTable dtStock = this.mDTSubItemData.Copy())
            {
                string strNCodeID = e[this.mFieldItemKeyID].ToString();
                string strAttrib1 = this.ConvertToDecimal(e[this.mFieldAttrib1]).ToString();
                string strAttrib2 = this.ConvertToDecimal(e[this.mFieldAttrib2]).ToString();
                string strAttrib3 = this.ConvertToDecimal(e[this.mFieldAttrib3]).ToString();
                string strAttrib4 = e[this.mFieldAttrib4].ToString();
                string strAttrib5 = e[this.mFieldAttrib5].ToString();
                string strAttrib6 = e[this.mFieldAttrib6].ToString();
                string strFilter = "";
                if (strNCodeID != "")
                {
                    strFilter = this.mFieldItemKeyID + "=" + strNCodeID + " and ";
                    if (this.mFiledAttrib != this.mFieldAttrib1)
                    {
                        strFilter = strFilter + "isnull(" + this.mFieldAttrib1 + ",0)=" + strAttrib1 + " and ";
                    }
                    if (this.mFiledAttrib != this.mFieldAttrib2)
                    {
                        strFilter = strFilter + "isnull(" + this.mFieldAttrib2 + ",0)=" + strAttrib2 + " and ";
                    }
                    if (this.mFiledAttrib != this.mFieldAttrib3)
                    {
                        strFilter = strFilter + "isnull(" + this.mFieldAttrib3 + ",0)=" + strAttrib3 + " and ";
                    }
                    strFilter = strFilter + "isnull(" + this.mFieldAttrib4 + ",'')='" + this.EscapeSqlText(strAttrib4) + "' and ";
                    strFilter = strFilter + "isnull(" + this.mFieldAttrib5 + ",'')='" + this.EscapeSqlText(strAttrib5) + "' and ";
                    strFilter = strFilter + "isnull(" + this.mFieldAttrib6 + ",'')='" + this.EscapeSqlText(strAttrib6) + "' and ";
                    // Only rows with a balance above zero remain, so a group whose stock is used
                    // up yields an empty view.
                    strFilter = strFilter + this.mFieldRealResultUsed + ">0";
                    dtStock.DefaultView.RowFilter = strFilter;
                    dvStock = dtStock.DefaultView;
                }
            }
            return dvStock;
        }

        /// <summary>
        /// 对同一组物料进行开料优化
        /// </summary>
        private void PrecosOptimize(List<DataRow> lsFilterValue, out bool blnOptimizeResult)
        {
            // Optimizes one group: reads the item's head length and raw length range, gathers bar
            // lengths and cut lengths, calls one of the Cutting routines and writes the resulting
            // plan rows; blnOptimizeResult ends as the no-stock flag the collectors set.
            blnOptimizeResult = false;
            int intMaxLength, intMaxCount;
            int[] arrCutLengths = new int[0];
            int[] arrCutCounts = new int[0];
            int[] arrStockLengths = new int[0];
            int[] arrStockCounts = new int[0];
            int intCutCount = 0;
            decimal decRate = 0M;
            int intHeadLength = 0;
            string strLenRange = "";
            // Passed unchanged to the Cutting routines as 100.
            int intRatio = 100;
            if (lsFilterValue.Count > 0)
            {
                DataView dvStock;
                // The first row stands for the group; its ID and attributes select the stock and
                // configuration for every row in it.
                DataRow dataRow = lsFilterValue[0];
                long mNCodeID = Convert.ToInt64(dataRow[mFieldItemKeyID]);
                if (this.mDictItemStockInfo.ContainsKey(mNCodeID))
                {
                    // These come from the cached configuration row; without an entry the head
                    // length stays 0 and the range stays empty.
                    intHeadLength = this.CheckInt(this.mDictItemStockInfo[mNCodeID]["MeterialHeadLenght"]);
                    strLenRange = this.CheckValue(this.mDictItemStockInfo[mNCodeID]["MeterialLenRange"]);
                }
                if (this.mConsiderLeavingsStock)
                {
                    dvStock = this.GetStockView(dataRow);
                    this.CollectStockLengths(mNCodeID, dvStock, out intMaxLength, out intMaxCount, out arrStockLengths, out arrStockCounts, ref blnOptimizeResult, this.mConsiderLeavingsStock);
                    // With stock in use, the run stops only when there is no configured range and
                    // the longest stock bar is shorter than the range maximum.
                    if (strLenRange == "" & blnOptimizeResult)
                    {
                        throw new Exception(string.Format("物料[{0}]没有库存！优化失败！请选择[定尺优化]后重新执行优化！", dataRow[mFieldItemKeyName].ToString().TrimEnd(new char[0])));
                    }
                    // The longest bar found among stock and range becomes the limit each cut
                    // length plus the global head length must fit in.
                    this.CollectCutLengths(lsFilterValue, intMaxLength, out arrCutLengths, out arrCutCounts, ref blnOptimizeResult, strLenRange);
                    ZalveZa.PERef.Cutting.ReverseMultiple(arrCutLengths, arrCutCounts, (int)this.mCuttingSew, intHeadLength, strLenRange, intRatio, arrStockLengths, arrStockCounts, (int)this.mMeterialHeadLenght, ref intMaxLength, ref this.mDTResult, ref intCutCount, ref decRate);
                }
                else
                {
                    // Without stock in use, a configured range is required, since it is the only
                    // source of bar lengths.
                    if (strLenRange == "")
                    {
                        throw new Exception(string.Format("物料[{0}]没有库存！优化失败！请选择[定尺优化]后重新执行优化！", dataRow[mFieldItemKeyName].ToString().TrimEnd(new char[0])));
                    }
                    dvStock = this.GetStockView(dataRow);
                    if (dvStock.Count == 0)
                    {
                        blnOptimizeResult = true;
                    }
                    this.CollectStockLengths(mNCodeID, dvStock, out intMaxLength, out intMaxCount, out arrStockLengths, out arrStockCounts, ref blnOptimizeResult, this.mConsiderLeavingsStock);
                    // A limit of 0 is passed, so CollectCutLengths takes the limit from the
                    // range's largest bound alone.
                    this.CollectCutLengths(lsFilterValue, 0, out arrCutLengths, out arrCutCounts, ref blnOptimizeResult, strLenRange);
                    // Range lengths below the maximum go through ReverseMultiple as extra bar
                    // lengths; with none, ReverseSingle works from the maximum length only.
                    if (arrStockLengths.Length != 0)
                    {
                        ZalveZa.PERef.Cutting.ReverseMultiple(arrCutLengths, arrCutCounts, (int)this.mCuttingSew, intHeadLength, strLenRange, intRatio, arrStockLengths, arrStockCounts, (int)this.mMeterialHeadLenght, ref intMaxLength, ref this.mDTResult, ref intCutCount, ref decRate);
                    }
                    else
                    {
                        ZalveZa.PERef.Cutting.ReverseSingle(arrCutLengths, arrCutCounts, (int)this.mCuttingSew, intHeadLength, strLenRange, intRatio, ref intMaxLength, ref this.mDTResult, ref intCutCount, ref decRate);
                    }
                }
                // The first row's values are copied into every plan row, so the other rows of the
                // group contribute only their lengths and counts.
                this.FillOptimizeResult(dataRow);
            }
        }

        /// <summary>
        /// 将优化方案写入优化结果
        /// </summary>
        private void FillOptimizeResult(System.Data.DataRow e)
        {
            // For each plan row, copies the group's first demand row, sets the length attribute to
            // the bar length, stores the cutting program and leftover, recomputes the unit rate
            // for that length and writes both quantities.
            foreach (DataRow drCut in this.mDTResult.Rows)
            {
                DataRow drResult = this.DTOptimizeResult.NewRow();
                DataRow drRate;
                drResult.ItemArray = e.ItemArray;
                // The length attribute is replaced by the bar length, so the rate formula below
                // sees the bar rather than the demand length.
                drResult[this.mFiledAttrib] = drCut["MeterialLength"];
                drResult["CuttingProgram"] = drCut["CutProjectDesc"];
                drResult["MeterialLeftLength"] = drCut["LeftLength"];
                // When the demand table carries all three rate columns, they are taken from the
                // copied row through a detached row that is never added; otherwise the item row is
                // fetched from the server for each plan row.
                if (this.mDTOptimize.Columns.Contains("ItemSndUOMRate") && this.mDTOptimize.Columns.Contains("ConvertRateFormula") && this.mDTOptimize.Columns.Contains("ConvertRateDirect"))
                {
                    drRate = this.mDTOptimize.NewRow();
                    drRate["ItemSndUOMRate"] = drResult["ItemSndUOMRate"];
                    drRate["ConvertRateFormula"] = drResult["ConvertRateFormula"];
                    drRate["ConvertRateDirect"] = drResult["ConvertRateDirect"];
                }
                else
                {
                    drRate = this.GetItemRow(drResult[this.mFieldItemKeyID].ToString());
                }
                // For example, a base rate of 2 with an empty formula keeps 2; with a formula set
                // and a nonzero rate the value comes from UOMFormula using the row's attributes.
                drResult[this.mFieldUOMRate] = this.BeginValueChange(drRate["ItemSndUOMRate"], drRate["ConvertRateFormula"], drResult[this.mFieldAttrib1], drResult[this.mFieldAttrib2], drResult[this.mFieldAttrib3], drResult[this.mFieldAttrib4], drResult[this.mFieldAttrib5], drResult[this.mFieldAttrib6]);
                // The bar count goes into the quantity field chosen in BeginAction.
                drResult[this.mFieldUOMType] = drCut["MeterialCount"];
                // The other quantity is derived from the count and rate; the last argument is true
                // when counts are kept in the secondary unit.
                drResult[this.mFieldConvertQty] = this.ComputeSndQty(drResult[this.mFieldUOMRate], drCut["MeterialCount"], drRate["ConvertRateDirect"], this.mFieldUOMType == this.mFieldSndRealUsed);
                this.DTOptimizeResult.Rows.Add(drResult);
            }
        }

        /// <summary>
        /// 从服务器读取物料资料
        /// </summary>
        private System.Data.DataRow GetItemRow(string strNCodeID)
        {
            // Fetches one item row by ID from the server; returns null when the call yields no
            // view or no rows.
            int Error = 0;
            CYSAREX.Data.Contants.enDataProxyError err = default(CYSAREX.Data.Contants.enDataProxyError);
            string strErr = "";
            DataView dvItemNCode = ZalveZa.Data.WSSynCaller.GetOnePage(false, 30800, "NCodeItemID = " + strNCodeID, ref Error, ref err, ref strErr);
            WinFunction.ParseDBReturn(Error, err, strErr);
            if (dvItemNCode == null)
            {
                return null;
            }
            if (dvItemNCode.Count <= 0)
            {
                return null;
            }
            return dvItemNCode.Table.Rows[0];
        }

        /// <summary>
        /// 根据物料长度范围和步长生成可用长度列表
        /// </summary>
        private void BuildLenRange(System.Data.DataRow e)
        {
            // Rejects a step of zero or below, which would make the span expansion below loop
            // forever.
            if (this.mMeterialGap <= 0L)
            {
                throw new Exception("[步长]值必须大于等于0！");
            }
            string strLenRange = "";
            // An empty setting splits into one empty entry, which appends nothing, so LenRange
            // ends up empty.
            string[] arrRange = this.CheckValue(e["MeterialLenRange"]).Split(new char[] { ',' });
            for (int index = 0; index < arrRange.Length; index++)
            {
                string strRange = arrRange[index];
                if (strRange.Contains("-"))
                {
                    string[] arrBound = strRange.Split(new char[] { '-' });
                    long lngStart = Convert.ToInt32(arrBound[0]);
                    long lngEnd = Convert.ToInt32(arrBound[1]);
                    // Steps from the lower bound while below the upper bound; with 5000-6000 and a
                    // step of 400 this adds 5000, 5400 and 5800.
                    while (lngStart < lngEnd)
                    {
                        if (strLenRange != "")
                        {
                            strLenRange += ",";
                        }
                        strLenRange += lngStart;
                        lngStart += this.mMeterialGap;
                    }
                    if (strLenRange != "")
                    {
                        strLenRange += ",";
                    }
                    // The upper bound is always added, so the example ends with 6000; a span whose
                    // start is not below its end adds only its end.
                    strLenRange += lngEnd;
                }
                else
                {
                    // A single value is copied as written, so 5000-6000,6500 with a step of 400
                    // becomes 5000,5400,5800,6000,6500.
                    if (strLenRange != "")
                    {
                        strLenRange += ",";
                    }
                    strLenRange += strRange;
                }
            }
            e["LenRange"] = strLenRange;
        }

        /// <summary>
        /// 按换算公式计算副单位换算率
        /// </summary>
        public decimal BeginValueChange(object objItemSndUOMRate, object objConvertRateFormula, object objItemAttrib1, object objItemAttrib2, object objItemAttrib3, object objItemAttrib4, object objItemAttrib5, object objItemAttrib6)
        {
            // Returns the base rate unchanged when it is zero or no formula is given; otherwise
            // applies the formula with DBNull attributes read as 0 or an empty string.
            decimal RealSndUOMRate = 0.00M;
            string strConvertRateFormula = "";
            decimal Attrib1, Attrib2, Attrib3;
            string Attrib4, Attrib5, Attrib6;
            //获取副料使用量初始量
            RealSndUOMRate = Convert.ToDecimal(objItemSndUOMRate);
            strConvertRateFormula = objConvertRateFormula.ToString().TrimEnd(new char[0]);
            if (objItemAttrib1 == DBNull.Value)
            {
                Attrib1 = 0;
            }
            else
            {
                Attrib1 = Convert.ToDecimal(objItemAttrib1);
            }
            if (objItemAttrib2 == DBNull.Value)
            {
                Attrib2 = 0;
            }
            else
            {
                Attrib2 = Convert.ToDecimal(objItemAttrib2);
            }
            if (objItemAttrib3 == DBNull.Value)
            {
                Attrib3 = 0.00M;
            }
            else
            {
                Attrib3 = Convert.ToDecimal(objItemAttrib3);
            }
            if (objItemAttrib4 == DBNull.Value)
            {
                Attrib4 = "";
            }
            else
            {
                Attrib4 = objItemAttrib4.ToString();
            }
            if (objItemAttrib5 == DBNull.Value)
            {
                Attrib5 = "";
            }
            else
            {
                Attrib5 = objItemAttrib5.ToString();
            }
            if (objItemAttrib6 == DBNull.Value)
            {
                Attrib6 = "";
            }
            else
            {
                Attrib6 = objItemAttrib6.ToString();
            }
            // Skipping a zero base rate keeps 0 as the result whatever the formula says.
            if (RealSndUOMRate != 0.00M && strConvertRateFormula != "")
            {
                RealSndUOMRate = UOMFormula.ComputeSndUOMRate(strConvertRateFormula, RealSndUOMRate, Attrib1, Attrib2, Attrib3, Attrib4, Attrib5, Attrib6);
            }
            return RealSndUOMRate;
        }

        /// <summary>
        /// 根据换算方向计算另一单位的数量
        /// </summary>
        private decimal ComputeSndQty(object objSndUOMRate, object objCount, object objConvertRateDirect, bool blnSndUOM)
        {
            // Converts a count between units: a blank direction counts as "0", and any division by
            // a zero rate yields 0.
            decimal decCount = (objCount != null) ? Convert.ToDecimal(objCount) : decimal.Zero;
            string strConvertRateDirect = objConvertRateDirect.ToString();
            decimal decRate = (objSndUOMRate != null) ? Convert.ToDecimal(objSndUOMRate) : decimal.Zero;
            if (strConvertRateDirect == "")
            {
                strConvertRateDirect = "0";
            }
            // With counts in the secondary unit the direction rule is reversed: a count of 3 and a
            // rate of 2.5 with direction "0" gives 3 / 2.5 = 1.2, while any other direction gives
            // 7.5.
            if (blnSndUOM)
            {
                if (strConvertRateDirect != "0")
                {
                    return decCount * decRate;
                }
                if (decRate == 0)
                {
                    return decimal.Zero;
                }
                return decCount / decRate;
            }
            // With counts in the primary unit, direction "0" multiplies, so the same 3 and 2.5
            // give 7.5, and any other direction divides to give 1.2.
            if (strConvertRateDirect == "0")
            {
                return decCount * decRate;
            }
            if (decRate == 0)
            {
                return decimal.Zero;
            }
            return decCount / decRate;
        }

        /// <summary>
        /// 收集可用的库存长度和数量
        /// </summary>
        private void CollectStockLengths(long lngNCodeID, System.Data.DataView dvStock, out int intMaxLength, out int intMaxCount, out int[] arrStockLengths, out int[] arrStockCounts, ref bool blnNoStock, bool blnConsiderStock)
        {
            // Gathers the lengths and counts of bars the Cutting routines may use besides the
            // longest one, returns that longest length in intMaxLength, and sets blnNoStock as
            // described below.
            List<int> lsLengths = new List<int>();
            List<int> lsCounts = new List<int>();
            List<int> lsLenRange = new List<int>();
            intMaxLength = 0;
            blnNoStock = false;
            intMaxCount = 0;
            if (blnConsiderStock)
            {
                // Sorting longest first lets the first row decide whether stock supplies a bar at
                // least as long as the longest configured length.
                dvStock.Sort = this.mFiledAttrib + " desc";
                using (DataTable dtStock = dvStock.ToTable())
                {
                    if (this.mDictItemStockInfo.ContainsKey(lngNCodeID))
                    {
                        // The expanded range supplies the starting maximum; with no configuration
                        // entry or an empty range it starts at 0.
                        string strLenRange = this.mDictItemStockInfo[lngNCodeID]["LenRange"].ToString();
                        if (strLenRange != "")
                        {
                            string[] arrLenRange = strLenRange.Split(new char[] { ',' });
                            for (int index = 0; index < arrLenRange.Length; index++)
                            {
                                string strLength = arrLenRange[index];
                                lsLenRange.Add(Convert.ToInt32(strLength));
                                if (Convert.ToInt32(strLength) > intMaxLength)
                                {
                                    intMaxLength = Convert.ToInt32(strLength);
                                }
                            }
                        }
                    }
                    // Example: range 6000,6500 and stock 7000 with count 3 and 5000 with count 2
                    // make 7000 the maximum and leave 5000 in the list.
                    for (int n = 0; n < dtStock.Rows.Count; n++)
                    {
                        int stockLength = this.CheckInt(dtStock.Rows[n][this.mFiledAttrib]);
                        // When the longest stock bar is shorter than the range maximum, it is
                        // listed as an ordinary bar and blnNoStock is set.
                        if (n == 0)
                        {
                            if (stockLength >= intMaxLength)
                            {
                                intMaxLength = stockLength;
                                intMaxCount = this.CheckInt(dtStock.Rows[n][this.mFieldRealResultUsed]);
                            }
                            else
                            {
                                blnNoStock = true;
                                lsLengths.Add(stockLength);
                                lsCounts.Add(this.CheckInt(dtStock.Rows[n][this.mFieldRealResultUsed]));
                            }
                        }
                        else
                        {
                            lsLengths.Add(stockLength);
                            lsCounts.Add(this.CheckInt(dtStock.Rows[n][this.mFieldRealResultUsed]));
                        }
                        if (intMaxLength == this.CheckInt(dtStock.Rows[n][this.mFiledAttrib]))
                        {
                            intMaxCount = intMaxCount + this.CheckInt(dtStock.Rows[n][this.mFieldRealResultUsed]);
                        }
                    }
                    // When the item uses its range, each range length below the maximum and not
                    // already listed is added with a count of 9999; in the example that adds 6000
                    // and 6500, giving lengths 5000, 6000, 6500.
                    if (this.mDictItemStockInfo.ContainsKey(lngNCodeID) && Convert.ToBoolean(this.mDictItemStockInfo[lngNCodeID]["IsUseLenRange"]))
                    {
                        foreach (int intLength in lsLenRange)
                        {
                            if (intLength < intMaxLength && !lsLengths.Contains(intLength))
                            {
                                lsLengths.Add(intLength);
                                lsCounts.Add(9999);
                            }
                        }
                    }
                }
            }
            else
            {
                // Without stock, blnNoStock is always true and the bars come only from the
                // expanded range.
                blnNoStock = true;
                if (this.mDictItemStockInfo.ContainsKey(lngNCodeID))
                {
                    string strLenRange = this.mDictItemStockInfo[lngNCodeID]["LenRange"].ToString();
                    if (strLenRange != "")
                    {
                        string[] arrLenRange = strLenRange.Split(new char[] { ',' });
                        for (int index = 0; index < arrLenRange.Length; index++)
                        {
                            string strLength = arrLenRange[index];
                            lsLenRange.Add(Convert.ToInt32(strLength));
                            if (Convert.ToInt32(strLength) > intMaxLength)
                            {
                                intMaxLength = Convert.ToInt32(strLength);
                            }
                        }
                    }
                }
                // Range lengths below the maximum are added with a count of 9999; the maximum
                // itself is returned only through intMaxLength.
                if (this.mDictItemStockInfo.ContainsKey(lngNCodeID) && Convert.ToBoolean(this.mDictItemStockInfo[lngNCodeID]["IsUseLenRange"]))
                {
                    foreach (int intLength in lsLenRange)
                    {
                        if (intLength < intMaxLength && !lsLengths.Contains(intLength))
                        {
                            lsLengths.Add(intLength);
                            lsCounts.Add(9999);
                        }
                    }
                }
            }
            arrStockLengths = lsLengths.ToArray();
            arrStockCounts = lsCounts.ToArray();
        }

        /// <summary>
        /// 收集需要开料的长度和数量
        /// </summary>
        private void CollectCutLengths(List<DataRow> lsFilterValue, int intMaxLength, out int[] arrCutLengths, out int[] arrCutCounts, ref bool blnNoStock, string strLenRange)
        {
            // Finds the longest allowed bar, which is the larger of the given maximum and every
            // bound in the raw range, then lists each demand length and count that fits within it.
            int intLimitLength = intMaxLength;
            if (strLenRange != "")
            {
                List<string> lsRange = new List<string>();
                foreach (string strRange in strLenRange.Split(new char[] { ',' }))
                {
                    // Spans are split into both bounds, so 5000-6000,6500 yields 5000, 6000 and
                    // 6500, and the limit becomes at least 6500.
                    if (strRange.Contains("-"))
                    {
                        foreach (string strBound in strRange.Split(new char[] { '-' }))
                        {
                            lsRange.Add(strBound);
                        }
                    }
                    else
                    {
                        lsRange.Add(strRange);
                    }
                }
                foreach (string strValue in lsRange)
                {
                    if (Convert.ToDecimal(strValue.Trim()) > (decimal)intLimitLength)
                    {
                        intLimitLength = (int)Convert.ToDecimal(strValue.Trim());
                    }
                }
            }
            decimal decLength = 0M;
            decimal decCount = 0M;
            List<int> lsLengths = new List<int>();
            List<int> lsCounts = new List<int>();
            foreach (DataRow drItem in lsFilterValue)
            {
                // Rows with an empty or non-positive length are skipped without error.
                string strLength = drItem[this.mFiledAttrib].ToString();
                if (strLength != "")
                {
                    decLength = Convert.ToDecimal(strLength);
                    // The quantity is read as a whole number; a blank quantity gives 0, and the
                    // row is then dropped below.
                    decCount = this.CheckInt(drItem[this.mFieldUOMType]);
                    if (decLength > decimal.Zero)
                    {
                        // The global head length is added before comparing: with a limit of 6500
                        // and a head of 50, 6400 fits (6450) while 6480 does not (6530).
                        if (intLimitLength >= (int)(decLength + this.mMeterialHeadLenght))
                        {
                            // Pieces whose length plus head is 200 or less, or whose count is 0,
                            // are left out; rows with equal lengths are listed separately, not
                            // merged.
                            if ((int)(decLength + this.mMeterialHeadLenght) > 200 && (int)decCount > 0)
                            {
                                lsLengths.Add((int)decLength);
                                lsCounts.Add((int)decCount);
                            }
                        }
                        else
                        {
                            // One piece that cannot fit aborts the whole group.
                            blnNoStock = true;
                            throw new Exception(string.Format("物料[{0}]没有库存！优化失败！请选择[定尺优化]后重新执行优化！", drItem[this.mFieldItemKeyName].ToString().TrimEnd(new char[0])));
                        }
                    }
                }
            }
            arrCutLengths = lsLengths.ToArray();
            arrCutCounts = lsCounts.ToArray();
        }

        #region 函数内部
        /// <summary>
        /// DBNull and empty strings both read as 0, since DBNull converts to an empty string.
        /// </summary>
        private decimal ConvertToDecimal(object obj)
        {
            if (string.IsNullOrEmpty(obj.ToString()))
            {
                return 0M;
            }
            else
            {
                return Convert.ToDecimal(obj);
            }
        }

        /// <summary>
        /// Same empty rule as ConvertToDecimal; other values go through Convert.ToInt32.
        /// </summary>
        private int CheckInt(object obj)
        {
            if (string.IsNullOrEmpty(obj.ToString()))
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        /// <summary>
        /// Returns the text with trailing whitespace removed, since TrimEnd with an empty array
        /// trims whitespace; DBNull gives an empty string.
        /// </summary>
        private string CheckValue(object obj)
        {
            if (string.IsNullOrEmpty(obj.ToString()))
            {
                return "";
            }
            else
            {
                return obj.ToString().TrimEnd(new char[0]);
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted filter literal.
        /// </summary>
        private string EscapeSqlText(string value)
        {
            return value.Replace("'", "''");
        }
        #endregion

        /// <summary>
        /// 显示优化进度窗体
        /// </summary>
        public void StartAction()
        {
            // Shows the progress dialog modally, passing this instance, and processes pending
            // window messages once it closes.
            using (frmMeterialOptimizeProcess frmProcess = new frmMeterialOptimizeProcess(this))
            {
                frmProcess.ShowDialog();
                Application.DoEvents();
            }
        }

        /// <summary>
        /// 开始进行主料优化
        /// </summary>
        public void StartOptimize()
        {
            // Runs one full optimization; an exception in BeginAction, CreatResultColumns or
            // mOptimizeItem leaves this method, while one inside a group is handled in the loop
            // below.
            bool blnOptimizeResult = false;
            //初始化
            mDictResult = new Dictionary<string, bool>();
            mPushItem = new Stack<string>();
            this.BeginAction();
            this.CreatResultColumns();
            this.mOptimizeItem();
            // The counters are set after grouping so PerformCount equals the number of groups.
            PerformIndex = 0;
            PerformCount = this.mDictPrecosInfo.Values.Count;
            foreach (List<DataRow> lsFilterValue in this.mDictPrecosInfo.Values)
            {
                // An empty group keeps the display text of the previous group.
                if (lsFilterValue.Count > 0)
                {
                    strItemValue = ItemValueBuild(lsFilterValue[0]);
                }
                // Incremented before the group runs, so while the third group is processed
                // PerformIndex reads 3.
                PerformIndex = PerformIndex + 1;
                try
                {
                    PrecosOptimize(lsFilterValue, out blnOptimizeResult);
                }
                catch (Exception ex)
                {
                    // A failure in any group discards the result rows of every group so far; later
                    // groups still run and add their rows.
                    this.mDTOptimizeResult.Rows.Clear();
                    IsError = true;
                    WinFunction.DealWithError(ex);
                };
                // Only the first group with a given display text is recorded and pushed; a later
                // group with the same text is processed but not recorded again.
                if (!mDictResult.ContainsKey(strItemValue))
                {
                    mDictResult.Add(strItemValue, blnOptimizeResult);
                    mPushItem.Push(strItemValue);
                    System.Threading.Thread.Sleep(11);
                }
            }
        }
    }
}
