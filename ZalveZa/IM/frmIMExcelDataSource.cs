// The stock-count Excel import dialog (in no file) that the stock-count bills open with the sheets read by
// IMImportExcelBD, the kind of count (1 material, 2 glass, 3 fittings) and the count's number: it lists the
// rows and sends each to the server's stock-count import (42512, IMExcelImportStockCheckDetail), the item
// found by its code through the item object the count's code editors prompt with (308); rows that fail are
// marked with their error (ThreadResult).
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.UIBase;

namespace ZalveZa.IM.ExcelImportStock
{
    public class frmIMExcelDataSource : UIPageBase
    {
        // Per kind: the sheet, and the server parameter each heading fills.
        private static readonly string[] SheetNames = { "型材", "玻璃", "配件" };
        private static readonly Dictionary<string, string>[] Columns =
        {
            new Dictionary<string, string> { { "型材编码*", "ItemNCode" }, { "长度*", "ItemAttrib1" }, { "颜色*", "ItemAttrib4" },
                { "盘点支数*", "SndStockCheckQty" }, { "盘点重量", "StockCheckComQty" }, { "盘点单价", "StockCheckPrice" },
                { "盘点金额", "StockCheckAmount" }, { "单位换算率", "SndUOMRate" }, { "备注", "Description" } },
            new Dictionary<string, string> { { "玻璃编码*", "ItemNCode" }, { "长度*", "ItemAttrib1" }, { "宽度*", "ItemAttrib2" },
                { "厚度", "ItemAttrib3" }, { "玻璃款式", "ItemAttrib4" }, { "玻璃材质", "ItemAttrib5" },
                { "盘点块数(辅助数)*", "SndStockCheckQty" }, { "盘点平方数(主数)", "StockCheckComQty" }, { "盘点单价", "StockCheckPrice" },
                { "盘点金额", "StockCheckAmount" }, { "单位换算率", "SndUOMRate" }, { "备注", "Description" } },
            new Dictionary<string, string> { { "配件及辅件编码*", "ItemNCode" }, { "型号规格", "ItemAttrib4" }, { "盘点数*", "StockCheckComQty" },
                { "盘点单价", "StockCheckPrice" }, { "盘点金额", "StockCheckAmount" }, { "备注", "Description" } },
        };

        private readonly DataTable sheet;
        private readonly int importType;
        private readonly long stockCheckNo;
        private readonly DataGridView grdData = new DataGridView();
        private readonly ToolStripButton btnImport = new ToolStripButton("导入");
        private readonly ToolStripButton btnClose = new ToolStripButton("关闭");

        public frmIMExcelDataSource(DataSet dsData, int importType, long stockCheckNo)
        {
            this.importType = importType;
            this.stockCheckNo = stockCheckNo;
            string name = importType >= 1 && importType <= 3 ? SheetNames[importType - 1] : null;
            sheet = name != null && dsData != null && dsData.Tables.Contains(name) ? dsData.Tables[name] : new DataTable();
            grdData.Dock = DockStyle.Fill;
            grdData.AllowUserToAddRows = false;
            grdData.DataSource = sheet.DefaultView;
            ToolStrip bar = new ToolStrip();
            bar.Items.AddRange(new ToolStripItem[] { btnImport, btnClose });
            btnImport.Name = "btnImport";
            btnClose.Name = "btnClose";
            btnImport.Click += delegate { try { Import(); } catch (Exception ex) { WinFunction.DealWithError(ex); } };
            btnClose.Click += delegate { this.Close(); };
            this.Controls.Add(grdData);
            this.Controls.Add(bar);
            this.Size = new System.Drawing.Size(800, 500);
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            this.OnPageReady(new ZalveZa.BaseType.UIReadyEventArgs());
        }

        /// <summary>Sends every row, keeping one result a row (its index, code, success and error).</summary>
        private void Import()
        {
            List<ThreadResult> results = new List<ThreadResult>();
            Dictionary<string, string> map = Columns[importType - 1];
            foreach (DataRow row in sheet.Rows)
            {
                ThreadResult result = new ThreadResult();
                result.iIndex = sheet.Rows.IndexOf(row);
                DataTable dtIn = new DataTable("IN");
                dtIn.Columns.Add("StockCheckNo", typeof(long));
                dtIn.Columns.Add("StockBillType", typeof(int));
                dtIn.Columns.Add("NCodeItemID", typeof(long));
                DataRow drIn = dtIn.NewRow();
                drIn["StockCheckNo"] = stockCheckNo;
                drIn["StockBillType"] = importType;
                foreach (KeyValuePair<string, string> column in map)
                {
                    dtIn.Columns.Add(column.Value);
                    if (sheet.Columns.Contains(column.Key) && row[column.Key].ToString().Trim() != "")
                        drIn[column.Value] = row[column.Key].ToString().Trim();
                }
                result.strItemNCode = drIn["ItemNCode"].ToString();
                VerifyNCodeParam item = VerifyNCode(result.strItemNCode);
                if (item == null)
                {
                    result.strErrorMsg = "编码[" + result.strItemNCode + "]不存在！";
                }
                else
                {
                    drIn["NCodeItemID"] = item.NCodeItemID;
                    dtIn.Rows.Add(drIn);
                    DataView dvOut = null;
                    DataSet dsOut = null;
                    string error = "";
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(42512, dtIn, ref dvOut, ref dsOut, ref error);
                    result.bSuccess = error == "";
                    result.strErrorMsg = error;
                }
                row.RowError = result.strErrorMsg;
                results.Add(result);
            }
            if (results.TrueForAll(r => r.bSuccess))
            {
                WinFunction.ShowNormalMessage("导入成功！");
            }
        }

        private static VerifyNCodeParam VerifyNCode(string ncode)
        {
            if (ncode == "")
                return null;
            int count = 0;
            CYSAREX.Data.Contants.enDataProxyError error = CYSAREX.Data.Contants.enDataProxyError.None;
            string message = "";
            DataView items = ZalveZa.Data.WSSynCaller.GetOnePage(false, 308, "NCode='" + ncode.Replace("'", "''") + "'", ref count, ref error, ref message);
            if (items == null || items.Count == 0)
                return null;
            VerifyNCodeParam item = new VerifyNCodeParam();
            item.NCode = ncode;
            item.NCodeItemID = Convert.ToInt64(items[0]["NCodeItemID"]);
            return item;
        }
    }
}
