/*
 * Reshapes a paged stock-check detail result into one row per item and attribute combination, with
 * one column per configured color that holds that color's counted secondary quantity. After the
 * base handling, OnHandleQueryResult loads the color list for the stock check number in PageParms
 * through GetStockCheckColorConfig and adds a "Color_" column for each color. It then groups the
 * source rows by item code and attributes 1, 2, 3, 5 and 6. Each group's shared fields come from
 * its first row, and each row's ItemAttrib4 picks the color column that receives its
 * SndStockCheckQty. The pivoted view replaces ResultData, and the paging values and SPOutData are
 * written back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalveZa.Presentation;
using System.Windows.Forms;


using CYSAREX.Data.Contants;
using ZalveZa.Common;

using ZalveZa.Presentation.Designer;
using ZalveZa.Data;
using ZalveZa.Menu;
using ZalveZa.Helper;
using CYSAREX.SYS.Contants;
using CYSAREX.DWH.Contants;
using System.Data;


namespace ZalveZa.IM.Presentation
{
    /// <summary>
    /// 物料盘点明细查询
    /// </summary>
    public partial class IMMeterialStockCheckDetail_Query : PresentationQuery
    {
        public IMMeterialStockCheckDetail_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }



        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            base.OnHandleQueryResult(args);

            DataView dvResult = (DataView)args.ResultData, dvColor = (DataView)args.SPOutData;
            int PageTotalCount = args.PageTotalCount, ToPageIndex = args.ToPageIndex;

            // Clone copies the schema only, so the new table starts empty but keeps every source
            // column, including those in lstColumns that are later left unfilled.
            DataTable dtResult = dvResult.Table.Clone();

            // These per-row quantity, price, amount and color fields can differ within a group, so
            // they are not copied onto the merged row.
            List<string> lstColumns = new List<string> { "StockBillUOM", "StockBookPrice","StockBookAmount",
                                                         "StockBookComQty","SndStockBookQty","StockCheckPrice",                                                          
                                                         "StockCheckAmount", "StockCheckComQty",
                                                         "SndUOM","SndStockCheckQty",
                                                         "StockDiffComQty","SndStockDiffQty",
                                                         "StockDiffAmount",                                                        
                                                         "ItemAttrib4",
            };

            //配色车动态生成
            dvStockColorConfig = GetStockCheckColorConfig(PageParms["_PKeyValue"]);

            foreach (DataRowView item in dvStockColorConfig)
            {
                string col = "Color_" + item["ColorName"].ToString();

                // Skipping names that already exist keeps Columns.Add from throwing when a color
                // appears twice in the configuration.
                if (dtResult.Columns.Contains(col)) continue;

                dtResult.Columns.Add(col);
            }


            // ToTable with distinct set to true yields one row per unique combination of these six
            // columns; ItemAttrib4 is left out, so rows differing only in color fall into the same
            // group.
            DataTable _dtTemp = dvResult.ToTable(true, new string[] {"ItemNCodeID"
                                                                ,"ItemAttrib1"
                                                                ,"ItemAttrib2"
                                                                ,"ItemAttrib3"
                                                                ,"ItemAttrib5"
                                                                ,"ItemAttrib6"});


            foreach (DataRow drTemp in _dtTemp.Rows)
            {


                // Nulls become "0" or "" to match the isnull defaults in the Select filter below,
                // so a null attribute and one holding the default value land in the same group.
                string itemAttrib1 = drTemp["ItemAttrib1"] == DBNull.Value ? "0" : drTemp["ItemAttrib1"].ToString(),
                      itemAttrib2 = drTemp["ItemAttrib2"] == DBNull.Value ? "0" : drTemp["ItemAttrib2"].ToString(),
                      itemAttrib3 = drTemp["ItemAttrib3"] == DBNull.Value ? "0" : drTemp["ItemAttrib3"].ToString(),
                      itemAttrib5 = drTemp["ItemAttrib5"] == DBNull.Value ? "" : drTemp["ItemAttrib5"].ToString(),
                      itemAttrib6 = drTemp["ItemAttrib6"] == DBNull.Value ? "" : drTemp["ItemAttrib6"].ToString();



                DataRow dr = dtResult.NewRow();

                // Single quotes are doubled so each value stays a literal inside the filter
                // expression.
                DataRow[] drs = dvResult.Table.Select(string.Format(@"ItemNCodeID = '{0}' and isnull(ItemAttrib1,'0') = '{1}' and 
                                                                         isnull(ItemAttrib2,'0') = '{2}' and isnull(ItemAttrib3,'0') = '{3}' and isnull(ItemAttrib5,'') = '{4}' and isnull(ItemAttrib6,'') = '{5}'",
                                                                       drTemp["ItemNCodeID"].ToString().Replace("'", "''"), itemAttrib1.Replace("'", "''"), itemAttrib2.Replace("'", "''"),
                                                                       itemAttrib3.Replace("'", "''"), itemAttrib5.Replace("'", "''"), itemAttrib6.Replace("'", "''")));


                foreach (DataColumn dc in dvResult.Table.Columns)
                {
                    if (lstColumns.Contains(dc.ColumnName))
                        continue;
                    // Fields shared by the whole group are taken from its first matching row.
                    dr[dc.ColumnName] = drs[0][dc.ColumnName];
                }

                foreach (DataRow dritem in drs)
                {
                    string _strColorName = dritem["ItemAttrib4"] == DBNull.Value ? "" : dritem["ItemAttrib4"].ToString();

                    // Rows with no color name, or with a color that has no configured column
                    // (checked next), add nothing to the color columns.
                    if (string.IsNullOrWhiteSpace(_strColorName)) continue;

                    string _col = "Color_" + _strColorName;

                    if (!dtResult.Columns.Contains(_col)) continue;

                    // The quantity is rounded to an int by Convert.ToInt32, so 12.7 becomes 13 and
                    // 12.5 becomes 12; if several rows share a color, the last one processed
                    // overwrites the earlier values.
                    dr[_col] = dritem["SndStockCheckQty"] == DBNull.Value ? 0 : Convert.ToInt32(Convert.ToDecimal(dritem["SndStockCheckQty"]));

                }

                dtResult.Rows.Add(dr);

            }


            dvResult = new DataView(dtResult);

            // AcceptChanges sets the RowState of the added rows to Unchanged, so they are not
            // reported as pending inserts.
            dvResult.Table.AcceptChanges();


            args.ResultData = dvResult;
            args.SPOutData = dvColor;
            args.ToPageIndex = ToPageIndex;
            args.PageTotalCount = PageTotalCount;
        }




        /// <summary>
        /// Fetches the color configuration rows for one stock check number as a single page from
        /// the data service.
        /// </summary>
        private DataView GetStockCheckColorConfig(string strStockCheckNo)
        {

            int PageTotalCount = 0;
            enDataProxyError nError = default(enDataProxyError);
            string strData = "";
            string strQuery = "";
            if (strStockCheckNo != "")
            {
                strQuery = "StockCheckNo = '" + strStockCheckNo.Replace("'", "''") + "'";
            }
            else
            {
                // An empty number gives an always-false filter, so no colors are returned and no
                // color columns are added.
                strQuery = "1 = 2";
            }

            DataView dvReturn = WSSynCaller.GetOnePage(false, 1113410, strQuery, ref PageTotalCount, ref nError, ref strData);
            WinFunction.ParseDBReturn(PageTotalCount, nError, strData);


            return dvReturn;
        }


    }
}
