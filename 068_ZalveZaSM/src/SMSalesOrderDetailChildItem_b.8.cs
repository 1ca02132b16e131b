/*
 * Manages the closed-state badge, the drawing panel and a lookup of earlier matching orders for
 * one sales-order detail line. SetClose queries the detail row by nep["_PKeyValue"] and hands a
 * closed label to ChangeInvClose, which renders it as an image on nhn. SetDraw creates ngc on
 * first use and positions it. SetParmCodeResult then feeds ngc the dimension values from nen's
 * parameter table, so SetDraw must run first for a redraw to happen. CreateDrawItemSameBill reads
 * a config string, builds a filter on the current customer, item and selected parameter values,
 * and lists earlier matching orders in pbinvoice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;
using ZalveZa.UIBase;
using ZalveZa.SLDBAction;
using ZalveZa.PageCommon;
using ZalveZa.Controls;
using ZalveZa.SM.ParmModule;
using ZalveZa.SM.SLDraw;
using ZalveZa.SM.Controls;
using ZalveZa.BaseType;
using System.Windows.Forms;
using System.Drawing;
namespace ZalveZa.SM
{
    public partial class SMSalesOrderDetailChildItem_b : UIPageBase
    {
        private void SetClose()
        {
            // An empty key means no detail row to look up, so nothing is queried and nhn keeps its
            // current visibility.
            if (nep["_PKeyValue"].ToString() != "")
            {
                // 检查订单是否已关闭
                DataView dv = ClientExcuteSQL.ServerCreateDataSet(80400, "InvoiceDetailID = " + nep["_PKeyValue"]);
                bool bClose = false;
                if (dv.Count > 0)
                {
                    // Only the first matching row decides; a null or DBNull IsClosed value counts
                    // as open.
                    DataRowView dr = (DataRowView)dv[0];
                    //检查订单是否已经关闭
                    if (dr["IsClosed"] != null && dr["IsClosed"] != DBNull.Value)
                        bClose = Convert.ToBoolean(dr["IsClosed"]);

                    // With no matching row nhn is left unchanged; only a found row that is not
                    // closed hides it.
                    if (bClose)
                    {
                        ChangeInvClose("已关闭");
                    }
                    else
                    {
                        nhn.Visible = false;
                    }
                }
            }
        }
        /// <summary>
        /// An empty text hides nhn; any other text is rendered at size 15 into an image set as
        /// nhn's background.
        /// </summary>
        private void ChangeInvClose(string t)
        {
            if (t != "")
            {
                Image image = ZalveZa.PageCommon.PageCommonHelper.Text2Image(t, 15);
                nhn.BackgroundImage = image;
                nhn.Visible = true;
            }
            else
            {
                nhn.Visible = false;
            }
        }

        private void CreateSallDraw()
        {
            // The item returned for 110002 must be an ERPToolStripDropDownButton or the cast
            // throws.
            ZalveZa.Controls.ERPToolStripDropDownButton dropParm = (ZalveZa.Controls.ERPToolStripDropDownButton)this.GetItem(110002);
            this.toolStrip1.Items.Add(dropParm);
        }
        /// <summary>
        /// Any exception from ngq is shown to the user rather than passed back to whoever raised
        /// the price event.
        /// </summary>
        private void OnPriceChanged(object sender, DoorPriceEventArgs e)
        {
            try
            {
                this.ngq.SetPrice(e.SinglePrice);
            }
            catch (Exception err)
            { 
                ShowException(err); 
            }
        }
        private void SetDraw(Int64 iBOMParmID)
        {
            // ngc is created once and reused; a non-positive ID leaves it created but not updated
            // or moved.
            if (ngc == null)
                ngc = new SLDrawItemDisplay();
            if (iBOMParmID > 0)
            {
                // The flag passed is true only when nfc is positive.
                ngc.ShowLandIceBitInfo((nfc > 0));
                ngc.ItemID = iBOMParmID;
                ngc.BringToFront();
                // Places ngc against the right edge of pictureBoxWP at its top.
                ngc.Location = new Point(this.pictureBoxWP.Width - ngc.Width, 0);
            }
        }
        private void SetParmCodeResult(Int64 iBOMParmID)
        {
            if (iBOMParmID <= 0)
            {
                ngc.ItemID = 0;
                return;
            }
            DataTable dtParmValue;
            this.nen.GetParmValueTable(out dtParmValue);
            string sHeight = "";
            string sWidth = "";
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string ddl, sBOMParmValue, strDataType;
            foreach (DataRow dr in dtParmValue.Rows)
            {
                ddl = dr["BOMParmCode"].ToString().Trim();
                sBOMParmValue = dr["BOMParmValue"].ToString().Trim();
                strDataType = dr["ParmCodeContent"].ToString().Trim();
                string sCode = ddl.ToUpper();

                // Width and height codes match case-insensitively but are stored under their
                // original spelling. One empty or non-positive value among them clears the set and
                // stops the loop, so no redraw happens: W=800 with H=0 leaves dic empty.
                if (sCode == "W" || sCode == "W1" || sCode == "W2" || sCode == "W3"
                    || sCode == "H" || sCode == "H1" || sCode == "H2" || sCode == "H3")
                {
                    if (sBOMParmValue == "" || Convert.ToDecimal(sBOMParmValue) <= 0)
                    {
                        dic.Clear();
                        break;
                    }
                    if (!dic.ContainsKey(ddl))
                        dic.Add(ddl, sBOMParmValue);
                }
                // Drawing width and height come from rows whose ParmCodeContent is 3 and 15; a
                // later such row overwrites an earlier one.
                if (strDataType == "3")
                    sWidth = sBOMParmValue;
                if (strDataType == "15")
                    sHeight = sBOMParmValue;
            }
            // A redraw needs at least one collected dimension and an existing ngc.
            if (dic.Keys.Count > 0 && ngc != null)
                ngc.ReDrawImage("W", sWidth, sHeight, dic);
        }
        private bool CreateDrawItemSameBill(DataTable dtDoorParmValue, out string pbinvoice)
        {
            pbinvoice = "";
            bool blnGet = false;
            int iDayCount = 0;
            string sParmIDs = "";
            DataView dv1 = null;
            DataSet ds = null;
            DataTable dt1 = new DataTable();

            // Builds a one-row parameter table requesting the TSCreateSameBill setting; SessionID
            // and ConfigSort stay unset.
            dt1.Columns.Add("SessionID", typeof(long));
            dt1.Columns.Add("ConfigKey", typeof(string));
            dt1.Columns.Add("ConfigValue", typeof(string));
            dt1.Columns.Add("ConfigSort", typeof(int));
            DataRow drConfig = dt1.NewRow();
            drConfig["ConfigKey"] = "TSCreateSameBill";
            dt1.Rows.Add(drConfig);

            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1009811, dt1, ref dv1, ref ds);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // The setting must split into exactly three '&' parts: "true&30&12,15" gives
                // blnGet true, 30 days and IDs "12,15". Any other shape keeps the defaults, so the
                // method returns false.
                string[] sConfig = ds.Tables[0].Rows[0]["@ConfigValue"].ToString().Trim().Split(new char[] { '&' });
                if (sConfig.Length == 3)
                {
                    bool.TryParse(sConfig[0], out blnGet);
                    int.TryParse(sConfig[1], out iDayCount);
                    sParmIDs = sConfig[2];
                }
            }
            if (!blnGet || iDayCount <= 0 || sParmIDs == "")
                return false;

            DataView dv = new DataView(dtDoorParmValue);
            // Keeps only the door parameters whose IDs are listed in the setting; with none left
            // there is nothing to compare.
            dv.RowFilter = "BOMDoorParmID in (" + sParmIDs + ")";
            if (dv.Count <= 0)
                return false;

            string tstrAllSame = "CustomerNCodeID=" +
                nep["CustomerNCodeID"] + " and ItemNCodeID =" + neo.ItemID.ToString();

            foreach (DataRowView ctl in dv)
            {
                string sDoorParmDBType = ctl["DoorParmDBType"].ToString();
                string drv = ctl["BOMParmValue"].ToString().Trim();
                string strColumnName1 = ctl["ColumnName"].ToString().Trim();
                if (drv == "")
                    drv = "null";

                // Types 2 and 3 compare numerically, with null treated as 0, and a value that
                // fails invariant-culture decimal parsing becomes null. Other types compare
                // trimmed text, with quotes doubled and null treated as empty.
                if (sDoorParmDBType == "2" || sDoorParmDBType == "3")
                {
                    decimal dValue;
                    if (drv != "null" && !decimal.TryParse(drv, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out dValue))
                        drv = "null";
                    tstrAllSame += " and isnull(" + strColumnName1 + ",0)=isnull(" + drv + ",0)";
                }
                else
                    tstrAllSame += " and isnull(rtrim(" + strColumnName1 + "),'')=isnull('" + drv.Replace("'", "''") + "','')";
            }

            // Only orders billed on or after today minus iDayCount days are matched.
            tstrAllSame += " and BillDate>='" + System.DateTime.Now.AddDays(-iDayCount).ToString("yyyy-MM-dd") + "'";

            DataView dvSame = ClientExcuteSQL.ServerCreateDataSet(1000000, "InvoiceName,CustomBrand,BillDate", tstrAllSame);
            if (dvSame.Count <= 0)
                return false;

            // Each match is numbered from 1 and shows its bill date, order number and production
            // number.
            int iInd = 1;
            foreach (DataRowView drSame in dvSame)
            {
                if (pbinvoice != "")
                    pbinvoice += "";
                pbinvoice += iInd + "、下单日期：" + Convert.ToDateTime(drSame["BillDate"]).ToString("yyyy-MM-dd")
                    + "\n   订单号：" + drSame["InvoiceName"].ToString().Trim()
                    + "   生产单号：" + drSame["CustomBrand"].ToString().Trim();
                iInd++;
            }
            pbinvoice = "" + pbinvoice;
            return true;
        }
    }
}
