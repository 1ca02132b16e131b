/*
 * Event handlers and helpers for a detail page whose current keys live in gtw. The calculate, copy
 * and delete handlers each put those keys into a one-row DataTable, pass it through hcf, and then
 * send it to ExecuteSP with a fixed procedure number. Other handlers reset the page for a new
 * entry, close it, or open another page. GetAccessoryDataFromID, gxq and gxr load and store
 * accessory content for gvr under the file name "2". gxs replaces frame and stick tokens in a
 * formula string with widths looked up for gtt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ZalveZa.SM
{
    public partial class SMSalesOrderDetailGlassItem_b : global::ZalveZa.UIBase.UIPageBase
    {
        /// <summary>
        /// Calculation handler. It needs a saved row, so when gza reports an empty _PKeyValue it
        /// shows "请先保存" and stops before any database call.
        /// </summary>
        private void gxl(object sender, System.EventArgs e)
        {
            System.Data.DataTable table = default(System.Data.DataTable);
            System.Data.DataRow row = default(System.Data.DataRow);
            System.Data.DataView view = default(System.Data.DataView);
            System.Data.DataSet result = default(System.Data.DataSet);
            try
            {
                if (gza(gtw["_PKeyValue"], ""))
                {
                    hdp("请先保存");
                    return;
                }
                // Seven columns are declared, but only InvoiceDetailID, BOMHeaderID and IsReCal
                // are filled here. SessionID, LoginName, IsCalculate and CalculateMsg are left
                // unset in this method.
                table = new System.Data.DataTable();
                table.Columns.Add("InvoiceDetailID", typeof(long));
                table.Columns.Add("BOMHeaderID", typeof(long));
                table.Columns.Add("IsReCal", typeof(bool));
                table.Columns.Add("SessionID", typeof(long));
                table.Columns.Add("LoginName", typeof(string));
                table.Columns.Add("IsCalculate", typeof(bool));
                table.Columns.Add("CalculateMsg", typeof(string));
                row = table.NewRow();
                row["InvoiceDetailID"] = gtw["_PKeyValue"];
                row["BOMHeaderID"] = gtw["BOMHeaderID"];
                row["IsReCal"] = 1;
                table.Rows.Add(row);
                // Every ExecuteSP call in this file is preceded by hcf on the finished table, so
                // new calls should keep that order.
                hcf(table);
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(271505, table, ref view, ref result);
                // The success prompt depends only on gtu after the call, not on view or result.
                // When the user answers Yes, SMBOMDoorDetailCustomer is opened through hbw with
                // gtw and an empty row list.
                if (gtu > 0)
                {
                    if (hds("算料成功！是否查看算料结果？") == System.Windows.Forms.DialogResult.Yes)
                    {
                        System.Collections.Generic.List<System.Data.DataRow> rows = new System.Collections.Generic.List<System.Data.DataRow>();
                        hbw(new SMBOMDoorDetailCustomer(gtw, rows));
                    }
                }
            }
            catch (System.Exception ex)
            {
                gzc(ex);
            }
        }
        /// <summary>
        /// Copy handler. It runs only after the user confirms; answering No returns before any
        /// table is built.
        /// </summary>
        private void gxm(object sender, System.EventArgs e)
        {
            System.Data.DataTable table = default(System.Data.DataTable);
            System.Data.DataRow row = default(System.Data.DataRow);
            System.Data.DataView view = default(System.Data.DataView);
            System.Data.DataSet result = default(System.Data.DataSet);
            string customBrand = default(string), invoiceDetailIdStr = default(string);
            try
            {
                if (hds("是否确定复制该订单行？") == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
                // Only SourceInvoiceDetailIDStr is set. The other four columns match the
                // "@"-prefixed fields that the code reads back from the first result row.
                table = new System.Data.DataTable();
                table.Columns.Add("SourceInvoiceDetailIDStr", typeof(string));
                table.Columns.Add("CustomBrand", typeof(string));
                table.Columns.Add("InvoiceDetailIDStr", typeof(string));
                table.Columns.Add("BOMHeaderIDStr", typeof(string));
                table.Columns.Add("ItemNCodeIDStr", typeof(string));
                row = table.NewRow();
                row["SourceInvoiceDetailIDStr"] = gtw["_PKeyValue"];
                table.Rows.Add(row);
                hcf(table);
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000136, table, ref view, ref result);
                customBrand = "";
                // A null result, a result with no tables, or an empty first table ends the handler
                // without any message.
                if (result == null || result.Tables.Count <= 0 || result.Tables[0].Rows.Count <= 0)
                {
                    return;
                }
                customBrand = result.Tables[0].Rows[0]["@CustomBrand"].ToString();
                invoiceDetailIdStr = result.Tables[0].Rows[0]["@InvoiceDetailIDStr"].ToString();
                // When hap holds for customBrand, the page moves to the new row: _PKeyValue,
                // ItemNCodeID and BOMHeaderID are rewritten from the result and then gwf runs.
                // Otherwise the fixed success text is shown only if hap holds for the new detail
                // id.
                if (hap(customBrand, ""))
                {
                    hbs(hbt("", customBrand));
                    gtw["_PKeyValue"] = result.Tables[0].Rows[0]["@InvoiceDetailIDStr"].ToString();
                    gtw["ItemNCodeID"] = result.Tables[0].Rows[0]["@ItemNCodeIDStr"].ToString();
                    gtw["BOMHeaderID"] = result.Tables[0].Rows[0]["@BOMHeaderIDStr"].ToString();
                    gwf();
                }
                else if (hap(invoiceDetailIdStr, ""))
                {
                    hbs("成功复制订单明细行!");
                }
            }
            catch (System.Exception ex)
            {
                gzc(ex);
            }
        }
        /// <summary>
        /// Calls heu on the page itself. gxt makes the same call after a delete.
        /// </summary>
        private void gxn(object sender, System.EventArgs e)
        {
            try
            {
                heu(this);
            }
            catch (System.Exception ex)
            {
                gzc(ex);
            }
        }
        /// <summary>
        /// Prepares the page for a new entry. All four key fields are blanked and _PageStatus is
        /// set to "_Add" before gwg runs and the gux, guv and gve controls are cleared.
        /// </summary>
        private void gxo(object sender, System.EventArgs e)
        {
            try
            {
                gtw["_PKeyValue"] = "";
                gtw["ItemNCodeID"] = "";
                gtw["BOMHeaderID"] = "";
                gtw["BOMDoorHeaderID"] = "";
                gtw["_PageStatus"] = "_Add";
                gwg();
                hav(gux, System.DBNull.Value);
                hbf(guv, null);
                hbg(guv, null);
                hbk(gve, null);
            }
            catch (System.Exception ex)
            {
                gzc(ex);
            }
        }
        private void gxp(object sender, System.EventArgs e)
        {
            try
            {
                // Opens, through hbw, whatever hbu returns for the fixed key "31032".
                hbw(hbu("31032"));
            }
            catch (System.Exception ex)
            {
                gzc(ex);
            }
        }
        /// <summary>
        /// Looks up the accessory by id, by bill type and by file name, and returns
        /// AccessoryContent from the first matching row, or null when none matches.
        /// </summary>
        public string GetAccessoryDataFromID(long lngAccessoryID, string strAccessoryFileName)
        {
            // The bill type is always 0 in this filter.
            byte accessoryBillType = 0;
            int recordCount = 0;
            global::CYSAREX.Data.Contants.enDataProxyError proxyError = default(global::CYSAREX.Data.Contants.enDataProxyError);
            string errorMessage = "";
            // A null file name becomes an empty string, and single quotes are doubled so that the
            // name stays inside the quoted filter literal.
            System.Data.DataView view = ZalveZa.Data.WSSynCaller.GetOnePage(false, 49802, "AccessoryBillID= " + lngAccessoryID + " and AccessoryBillType =" + accessoryBillType + " and AccessoryFileName = '" + (strAccessoryFileName ?? "").Replace("'", "''") + "'", ref recordCount, ref proxyError, ref errorMessage);
            // hco receives the record count and error details before the view is read.
            hco(recordCount, proxyError, errorMessage);
            if (view.Count != 0)
            {
                return view[0]["AccessoryContent"].ToString();
            }
            return null;
        }
        /// <summary>
        /// Loads accessory content into gvr. An id of 0 clears gvr with an empty string and skips
        /// the lookup.
        /// </summary>
        private void gxq(long accessoryId)
        {
            if (accessoryId == 0)
            {
                hew(gvr, "");
                return;
            }
            // The file name "2" matches the one gxr passes to hfd, so content saved there is read
            // back here.
            string content = GetAccessoryDataFromID(accessoryId, "2");
            try
            {
                hew(gvr, content);
                hex(gvr);
            }
            catch (System.Exception)
            {
                hey(gvr, null);
            }
        }
        /// <summary>
        /// Stores content for the accessory. Content for which hap holds and whose hez value is
        /// above 307200 is first passed through hfa, hfb with 500, and hfc. The result is written
        /// back to gvr so the control shows what is stored.
        /// </summary>
        private void gxr(long accessoryId, string content)
        {
            if (hap(content, "") && hez(content) > 307200)
            {
                content = (string)hfc(hfb(hfa(content), 500));
                hew(gvr, content);
            }
            // hfd runs whether or not the content was transformed.
            hfd(accessoryId, content, "2", true);
        }
        /// <summary>
        /// Returns the formula unchanged unless hdl matches it against "框" or "梃" and gtt is
        /// positive.
        /// </summary>
        private string gxs(string formula)
        {
            System.Data.DataView view;
            decimal frameWidth;
            decimal stickWidth;
            if (!hdl(formula, "框") && !hdl(formula, "梃"))
            {
                return formula;
            }
            if (gtt <= 0)
            {
                return formula;
            }
            // Widths come first from the series record. If none is found, both stay zero and the
            // constant-parameter fallback below is tried.
            view = (System.Data.DataView)hat(1102100, has("FactorySeriesID=", (object)gtt));
            frameWidth = default(decimal);
            stickWidth = default(decimal);
            if (view.Count > 0)
            {
                frameWidth = gzj(view[0]["FrameWidth"]);
                stickWidth = gzj(view[0]["StickWidth"]);
            }
            // The fallback runs only when hdr holds for both widths against zero. Series 10 takes
            // its frame width from code D and its stick width from code I, while series 13 uses E
            // and MF instead. Any other DoorStructSeriesID leaves both widths as they were.
            if (hdr(frameWidth, decimal.Zero) && hdr(stickWidth, decimal.Zero))
            {
                view = (System.Data.DataView)hat(1102000, has("(ConstParameterCode='E' or ConstParameterCode='MF' or ConstParameterCode='D' or ConstParameterCode='I') and FactorySeriesID=", (object)gtt));
                if (view.Count > 0)
                {
                    long doorStructSeriesId = hay(view[0]["DoorStructSeriesID"]);
                    if (doorStructSeriesId == 10)
                    {
                        foreach (System.Data.DataRowView row in view)
                        {
                            string code = row["ConstParameterCode"].ToString();
                            if (hdl(code, "D"))
                            {
                                frameWidth = gzj(row["ConstParameterValue"]);
                            }
                            else if (hdl(code, "I"))
                            {
                                stickWidth = gzj(row["ConstParameterValue"]);
                            }
                        }
                    }
                    else if (doorStructSeriesId == 13)
                    {
                        foreach (System.Data.DataRowView row in view)
                        {
                            string code = row["ConstParameterCode"].ToString();
                            if (hdl(code, "E"))
                            {
                                frameWidth = gzj(row["ConstParameterValue"]);
                            }
                            else if (hdl(code, "MF"))
                            {
                                stickWidth = gzj(row["ConstParameterValue"]);
                            }
                        }
                    }
                }
            }
            // The nested hfe calls handle 左框, 右框, 上框 and 下框 in that order, all with the frame
            // width, and 梃 last with the stick width passed through hbt. For example, with a frame
            // width of 45 every frame token is given "45".
            formula = (string)hfe(hfe(hfe(hfe(hfe(formula, "左框", frameWidth.ToString()), "右框", frameWidth.ToString()), "上框", frameWidth.ToString()), "下框", frameWidth.ToString()), "梃", hbt(stickWidth.ToString(), ""));
            return formula;
        }
        /// <summary>
        /// Delete handler. It refuses unsaved rows and requires an explicit Yes before building the
        /// table.
        /// </summary>
        private void gxt(object sender, System.EventArgs e)
        {
            System.Data.DataTable table = default(System.Data.DataTable);
            System.Data.DataRow row = default(System.Data.DataRow);
            System.Data.DataView view = default(System.Data.DataView);
            System.Data.DataSet result = default(System.Data.DataSet);
            try
            {
                if (gza(gtw["_PKeyValue"], ""))
                {
                    hbs("该明细未保存,无法删除！");
                    return;
                }
                if (hds("是否确定删除该明细？") != System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }
                table = new System.Data.DataTable();
                table.Columns.Add("InvoiceDetailID", typeof(long));
                table.Columns.Add("SessionID", typeof(long));
                row = table.NewRow();
                row["InvoiceDetailID"] = gtw["_PKeyValue"];
                table.Rows.Add(row);
                hcf(table);
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000106, table, ref view, ref result);
                // heu runs only after ExecuteSP returns. If the call throws, control goes to gzc
                // and heu is skipped.
                heu(this);
            }
            catch (System.Exception ex)
            {
                gzc(ex);
            }
        }
    }
}
