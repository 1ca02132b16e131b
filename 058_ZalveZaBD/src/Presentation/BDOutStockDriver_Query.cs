/*
 * Adds a delete button and report preparation to a permission-aware query page for out-stock
 * driver rows. On btnDelete the selected grid rows are copied into a new table, passed to
 * ClientExcuteSQL.ExecuteSP, and the query is run again. Before a report is shown, its first table
 * keeps only rows whose OutStockDriverID matches a selected row, and each kept row gets image
 * bytes made from its serial code.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using ZalveZa.BaseType;
using ZalveZa.Constants;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.BarcodeLib;

namespace ZalveZa.BD.Presentation
{
    public class BDOutStockDriver_Query : PresentationQueryPerm
    {
        public BDOutStockDriver_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        /// <summary>
        /// The base action runs first for every button; only btnDelete gets extra handling here.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);
            if (strAction == "btnDelete")
            {
                List<DataRow> drss = (this.AdapterResult as IAdapterResult).ReadSelectedLine();
                // With nothing selected, the user is asked to pick rows to delete and no call is
                // made.
                if (drss.Count == 0)
                {
                    WinFunction.ShowNormalMessage("请选择需要删除的数据行！");
                    return;
                }
                // Clone copies the schema but no rows, so ImportRow fills a separate table and
                // leaves the grid's table as it is.
                DataTable dt = drss[0].Table.Clone();
                foreach (DataRow dr in drss)
                {
                    dt.ImportRow(dr);
                }

                DataSet ds = null;
                DataView dv = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1106802, dt, ref dv, ref ds);
                this.PerformQuery();
            }
        }




        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            base.OnRequestReportArgsReady(args);
            List<DataRow> drss = (this.AdapterResult as IAdapterResult).ReadSelectedLine();
            if (drss.Count == 0)
            {
                WinFunction.ShowNormalMessage("请选择需要打印的数据行！");
                return;
            }
            // Selected rows whose OutStockDriverID is DBNull add no ID.
            List<Int64> ids = new List<Int64>();
            foreach(DataRow dr in drss)
            {
                if (dr["OutStockDriverID"] != DBNull.Value)
                {
                    ids.Add(Convert.ToInt64(dr["OutStockDriverID"]));
                }
            }
            DataTable dtRprtDeliverySheetOutDriver = args.DataSource.Tables[0];
            // The column is added only when missing, so a data source that already has it is
            // reused.
            if (!dtRprtDeliverySheetOutDriver.Columns.Contains("OutStockDriverSNCodeByte"))
            {
                dtRprtDeliverySheetOutDriver.Columns.Add("OutStockDriverSNCodeByte", typeof(System.Byte[]));
            }

            for(int cc=0;cc<dtRprtDeliverySheetOutDriver.Rows.Count;cc++)
            {
                DataRow dr = dtRprtDeliverySheetOutDriver.Rows[cc];
                // Report rows without an ID are kept without filtering and get no image bytes.
                if (dr["OutStockDriverID"] == DBNull.Value)
                {
                    continue;
                }
                if (!ids.Contains(Convert.ToInt64(dr["OutStockDriverID"])))
                {
                    // After RemoveAt the next row shifts into index cc, so cc is decremented to
                    // visit it. For example, removing row 2 of 5 makes the old row 3 the new row
                    // 2.
                    dtRprtDeliverySheetOutDriver.Rows.RemoveAt(cc);
                    cc--;
                    continue;
                }
                
                #region 拼图片操作系统唯一标识码
                // An empty trim array makes TrimEnd strip trailing whitespace, and blank codes
                // leave the byte column unset.
                string sn = dr["OutStockDriverSNCode"].ToString().TrimEnd(new char[] { });
                if (sn != "")
                {
                    object value = ZalveZa.BarcodeLib.Helper.GetBarImageBaseByte(sn);
                    dr["OutStockDriverSNCodeByte"] = value;
                }
                #endregion
               
             }
        }

    }
}
