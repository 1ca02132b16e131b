/*
 * Keeps the bill line's edit panel consistent while it is being filled in. It resets the panel for
 * a new line and keeps the primary quantity, secondary quantity and secondary unit rate in step
 * when any one of them changes. It also caches each editor's popup data view, loads popup rows for
 * image fields and fills a thumbnail column on selected rows. All of this works through shared
 * state: editors keyed by name in anv, checkboxes in anu, the two long keys ant and ans, the row
 * anq, the nested cache anz and the per-editor last item id in aoe.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.PERef;
using System.Collections.Generic;
using ZalveZa.UIControl;
using ZalveZa.UIBase;
using ZalveZa.Controls;

namespace ZalveZa.PageCommon
{
    public partial class BillDoorParmEdit
    {
        /// <summary>
        /// Zeroes ans and ant and clears anq and anr before resetting the editors, so any view
        /// cached by V_BeforePopup afterwards lands under keys 0 and 0 until those fields are set
        /// again.
        /// </summary>
        public void BillEnterAdd()
        {
            ans = 0L;
            ant = 0L;
            anq = null;
            anr = -1;
            RePanlReset();
        }
        #region 门限参数文件设置
        /// <summary>
        /// Empties every editor to DBNull and clears its M_OldValue. Checkboxes holding a value are
        /// set to 0, while checkboxes already at DBNull stay DBNull rather than becoming 0.
        /// </summary>
        internal void RePanlReset()
        {
            if (this.anv.Count > 0)
            {
                foreach (TSEditor Editor1 in this.anv.Values)
                {
                    if (Editor1.EditValue != DBNull.Value)
                    {
                        Editor1.EditValue = DBNull.Value;
                    }
                    Editor1.M_OldValue = null;
                }
            }
            if (this.anu.Count > 0)
            {
                foreach (TSCheckBox TSCheckBox1 in this.anu.Values)
                {
                    if (TSCheckBox1.EditValue == DBNull.Value)
                    {
                        continue;
                    }
                    TSCheckBox1.EditValue = 0;
                }
            }
        }
        /// <summary>
        /// Recomputes one of three linked values from the editor named by ColumnName. A direction
        /// of 0 means secondary = primary × rate, and any other direction means secondary = primary
        /// / rate. With the rate unlocked, InvoiceQty 10 and rate 2 give SndInvoiceQty 20 under
        /// direction 0 and 5 otherwise. With the rate locked, the rate itself is rederived from the
        /// two quantities instead.
        /// </summary>
        private void FyQty(string ColumnName)
        {
            // CommonQty is copied from InvoiceQty before anything is recomputed, so on paths that
            // rewrite InvoiceQty it holds the previous value until the locked branches write both
            // again.
            if (this.anv.ContainsKey("CommonQty"))
            {
                this.anv["CommonQty"].EditValue = this.anv["InvoiceQty"].EditValue;
            }
            int num1 = 0;
            bool flag1 = false;
            decimal num5 = 0M;
            // The direction comes from mdrItemReturn first and falls back to anq; it stays 0 when
            // neither row holds a value.
            if (this.mdrItemReturn != null && this.mdrItemReturn["ConvertRateDirect"] != DBNull.Value)
            {
                num1 = Convert.ToInt32(this.mdrItemReturn["ConvertRateDirect"]);
            }
            else if (this.anq != null && this.anq["ConvertRateDirect"] != DBNull.Value)
            {
                num1 = Convert.ToInt32(this.anq["ConvertRateDirect"]);
            }
            if (this.anu.ContainsKey("IsLockRate"))
            {
                // An empty lock checkbox counts as unlocked.
                flag1 = this.anu["IsLockRate"].EditValue != DBNull.Value && Convert.ToBoolean(this.anu["IsLockRate"].EditValue);
            }
            if (this.anv.ContainsKey("SndUOMRate"))
            {
                // An empty rate editor is read as rate 0.
                object obj1 = 0;
                if (this.anv["SndUOMRate"].EditValue != DBNull.Value)
                {
                    obj1 = this.anv["SndUOMRate"].EditValue;
                }
                num5 = Convert.ToDecimal(obj1);
            }
            if (ColumnName == "InvoiceQty")
            {
                decimal num3 = 0M;
                decimal num4 = 0M;
                if (this.anv.ContainsKey("InvoiceQty") && this.anv["InvoiceQty"].EditValue != DBNull.Value)
                {
                    num4 = Convert.ToDecimal(this.anv["InvoiceQty"].EditValue);
                }
                // Locked: the rate is rederived from the quantities, e.g. SndInvoiceQty 20 and
                // InvoiceQty 10 give 2 under direction 0 and 0.5 under direction 1. A zero
                // divisor, or a direction other than 0 or 1, writes back the current rate
                // unchanged.
                if (flag1)
                {
                    if (this.anv.ContainsKey("SndInvoiceQty") && this.anv["SndInvoiceQty"].EditValue != DBNull.Value)
                    {
                        num3 = Convert.ToDecimal(this.anv["SndInvoiceQty"].EditValue);
                    }
                    if (num1 == 0 && num4 != 0M)
                    {
                        num5 = num3 / num4;
                    }
                    else if (num1 == 1 && num3 != 0M)
                    {
                        num5 = num4 / num3;
                    }
                    this.anv["SndUOMRate"].EditValue = num5;
                }
                else
                {
                    // Unlocked: the secondary quantity follows from the primary; a zero rate with
                    // a non-zero direction leaves it at 0.
                    if (num1 == 0)
                    {
                        num3 = num4 * num5;
                    }
                    else if (num5 != 0M)
                    {
                        num3 = num4 / num5;
                    }
                    this.anv["SndInvoiceQty"].EditValue = num3;
                }
            }
            else if (ColumnName == "SndInvoiceQty")
            {
                decimal num3 = 0M;
                decimal num4 = 0M;
                if (this.anv.ContainsKey("SndInvoiceQty") && this.anv["SndInvoiceQty"].EditValue != DBNull.Value)
                {
                    num3 = Convert.ToDecimal(this.anv["SndInvoiceQty"].EditValue);
                }
                // Locked: the primary quantity follows from the secondary, e.g. SndInvoiceQty 20
                // and rate 2 give 10 under direction 0. Direction 0 with a zero rate falls into
                // the multiply branch and yields 0.
                if (flag1)
                {
                    if (num1 == 0 && num5 != 0M)
                    {
                        num4 = num3 / num5;
                    }
                    else
                    {
                        num4 = num3 * num5;
                    }
                    this.anv["CommonQty"].EditValue = num4;
                    this.anv["InvoiceQty"].EditValue = num4;
                }
                else
                {
                    // Unlocked: the typed secondary quantity is kept and the rate is rederived,
                    // using the same rule as the locked InvoiceQty path.
                    if (this.anv.ContainsKey("InvoiceQty") && this.anv["InvoiceQty"].EditValue != DBNull.Value)
                    {
                        num4 = Convert.ToDecimal(this.anv["InvoiceQty"].EditValue);
                    }
                    if (num1 == 0 && num4 != 0M)
                    {
                        num5 = num3 / num4;
                    }
                    else if (num1 == 1 && num3 != 0M)
                    {
                        num5 = num4 / num3;
                    }
                    this.anv["SndUOMRate"].EditValue = num5;
                }
            }
            else if (ColumnName == "SndUOMRate")
            {
                // A typed rate is applied to the quantity that is not driven by the lock. When
                // locked, the primary quantity is rebuilt from the secondary; when unlocked, the
                // secondary is rebuilt from the primary.
                if (flag1)
                {
                    decimal num3 = 0M;
                    decimal num4 = 0M;
                    if (this.anv.ContainsKey("SndInvoiceQty") && this.anv["SndInvoiceQty"].EditValue != DBNull.Value)
                    {
                        num3 = Convert.ToDecimal(this.anv["SndInvoiceQty"].EditValue);
                    }
                    if (num1 == 0 && num5 != 0M)
                    {
                        num4 = num3 / num5;
                    }
                    else
                    {
                        num4 = num3 * num5;
                    }
                    this.anv["CommonQty"].EditValue = num4;
                    this.anv["InvoiceQty"].EditValue = num4;
                }
                else
                {
                    decimal num3 = 0M;
                    decimal num4 = 0M;
                    if (this.anv.ContainsKey("InvoiceQty") && this.anv["InvoiceQty"].EditValue != DBNull.Value)
                    {
                        num4 = Convert.ToDecimal(this.anv["InvoiceQty"].EditValue);
                    }
                    if (num1 == 0)
                    {
                        num3 = num4 * num5;
                    }
                    else if (num5 != 0M)
                    {
                        num3 = num4 / num5;
                    }
                    this.anv["SndInvoiceQty"].EditValue = num3;
                }
            }
        }
        /// <summary>
        /// Handles only editors whose names carry the DoorParm_ prefix. It passes the item id (0
        /// when empty), the trimmed item code and ant as text to the popup data loader.
        /// </summary>
        private void RxGetEqpItemQty(object sender, EventArgs e)
        {
            if (!((Control)sender).Name.StartsWith("DoorParm_"))
            {
                return;
            }
            anp.InitGlobalParm(this.anv, this.anu, null);
            long num1 = 0L;
            object obj1 = (this.anv["ItemNCodeID"].EditValue);
            if (obj1 == DBNull.Value)
            {
                obj1 = 0;
            }
            num1 = Convert.ToInt64(obj1);
            string text1 = this.anv["ItemNCode"].EditValue.ToString().Trim();
            anp.editor_PopupGetDataSource(((TSEditor)sender), num1, text1, this.ant.ToString(), this.anv);
        }
        /// <summary>
        /// Routes changes from the three quantity editors into FyQty; changes from any other sender
        /// are ignored.
        /// </summary>
        private void RxGetBillMateQty(object sender, EventArgs e)
        {
            string text1 = ((Control)sender).Name;
            if (text1 == "InvoiceQty" || text1 == "SndInvoiceQty" || text1 == "SndUOMRate")
            {
                FyQty(text1);
            }
        }
        /// <summary>
        /// Stores the editor's current DataView in anz[ant][ans][editor name], creating missing
        /// levels and replacing an existing entry. Nothing is stored when the editor has no data
        /// source, or when the editor is a drop-down and M_IsEndShowPanel is false.
        /// </summary>
        private void V_BeforePopup(object sender, EventArgs args)
        {
            string text1 = ((Control)sender).Name.Trim();
            DataView DataView1 = (DataView)((TSEditor)sender).DataSource;
            if (DataView1 == null)
            {
                return;
            }
            if (!M_IsEndShowPanel && anv[text1].M_PromptButtonType == enPromptButtonType.DropDown)
            {
                return;
            }
            if (anz.ContainsKey(ant))
            {
                if (anz[ant].ContainsKey(ans))
                {
                    if (anz[ant][ans].ContainsKey(text1))
                    {
                        anz[ant][ans][text1] = DataView1;
                    }
                    else
                    {
                        anz[ant][ans].Add(text1, DataView1);
                    }
                }
                else
                {
                    Dictionary<string, DataView> _SrcValue = new Dictionary<string, DataView>();
                    _SrcValue.Add(text1, DataView1);
                    anz[ant].Add(ans, _SrcValue);
                }
            }
            else
            {
                Dictionary<string, DataView> _SrcValue = new Dictionary<string, DataView>();
                _SrcValue.Add(text1, DataView1);
                Dictionary<long, Dictionary<string, DataView>> dicDetailValue = new Dictionary<long, Dictionary<string, DataView>>();
                dicDetailValue.Add(ans, _SrcValue);
                anz.Add(ant, dicDetailValue);
            }
        }
        /// <summary>
        /// Supplies popup rows for an image field from its trimmed text and the NCodeClassID in the
        /// DataRow held in the editor's Tag. The class id defaults to 0 when that column is empty.
        /// </summary>
        private void V_OnImageFieldClick(object sender, ImageBoxClickEventArgs args)
        {
            int int1 = 0;
            string text1 = "";
            DataRow DataRow1 = null;
            string text2 = ((Control)sender).Name.Trim();
            if (this.anv.ContainsKey(text2))
            {
                // EditValue is read before the Tag check, so a field whose Tag is not a DataRow
                // returns here without touching args.
                text1 = this.anv[text2].EditValue.ToString().Trim();
                DataRow1 = this.anv[text2].Tag as DataRow;
                if (DataRow1 == null)
                {
                    return;
                }
                if (DataRow1["NCodeClassID"] != DBNull.Value)
                {
                    int1 = Convert.ToInt32(DataRow1["NCodeClassID"]);
                }
            }
            // An empty text, or an editor name not found in anv, leaves args.EditionRowset unset.
            if (text1 == "")
            {
                return;
            }
            args.EditionRowset = ParmLimitBillHelper.editor_PopupGetDataSource_V3(int1, text1);
        }
        #endregion
        /// <summary>
        /// Fills the MiniImage column of a selected row with a thumbnail looked up by the row's
        /// NCodeItemID. Any exception, such as a non-numeric id, is shown in a message box instead
        /// of propagating.
        /// </summary>
        private void MakeImage(object sender, ZalveZa.UIControl.SetSelectedImageEventArgs args)
        {
            string text1 = "";
            long long1 = 0;
            bool flag1 = false;
            string text2 = "";
            DataView DataView1 = null;
            try
            {
                string text3 = (sender as TSEditor).Name;
                if (args.Row == null)
                {
                    return;
                }
                // The column is added before the aof check, so the table gains MiniImage even for
                // editors that get no image.
                if (!args.Row.Table.Columns.Contains("MiniImage"))
                {
                    args.Row.Table.Columns.Add("MiniImage", typeof(byte[]));
                }
                if (!aof.ContainsKey(text3))
                {
                    return;
                }
                text1 = args.Row["NCodeItemID"].ToString().Trim();
                if (text1 == "")
                {
                    args.Row["MiniImage"] = DBNull.Value;
                    return;
                }
                if (aoe == null)
                {
                    aoe = new Dictionary<string, long>();
                }
                long1 = Convert.ToInt64(text1);
                flag1 = true;
                // When aoe already holds this id for this editor, the lookup is skipped and the
                // row's MiniImage is left as it is.
                if (aoe.ContainsKey(text3) && aoe[text3] == long1)
                {
                    flag1 = false;
                }
                if (!flag1)
                {
                    return;
                }
                // Builds a row filter such as "NCodeItemID = 123" for GetImage; the first matching
                // row supplies the image.
                text2 = "NCodeItemID = " + text1;
                DataView1 = GetImage(text2);
                if (DataView1.Count > 0)
                {
                    args.Row["MiniImage"] = DataView1[0]["MiniImage"];
                }
                // The id is recorded even when no image row matched, so a repeat selection of the
                // same id does not query again.
                if (aoe.ContainsKey(text3))
                {
                    aoe[text3] = long1;
                }
                else
                {
                    aoe.Add(text3, long1);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
