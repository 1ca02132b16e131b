/*
 * Controls which columns of the stock bill detail grid can be edited when the parent page changes
 * status, and looks up cost-price balance rows for a grid row by item code and attributes. Only
 * the "_Approved" status is handled here; whether it opens the price or amount columns is decided
 * by two page parameters and the bill flag, and everything else goes to the base adapter. Change
 * builds a comma-joined key from the row's cells, reuses a row already stored in whsTempOption
 * under that key, or fetches one with GetCostPriceBalance and stores it. The row found is then
 * handed to TemporaryCostBalanceWithOutBatch.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.Presentation;
using ZalveZa.IM.Presentation;
using System.Data;
using ZalveZa.UIControl;
using CYSAREX.Public.BE;

namespace ZalveZa.IM.Adapter
{
    /// <summary>
    /// 明细记录信息的适配器。
    /// </summary>
    public partial class StockBillDetail_Result : ItemWithBatch_Result
    {
        public StockBillDetail_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        #region 父对象状态联动相关方法

        /// <summary>
        /// 父子关系联动处理。
        /// </summary>
        /// <param name="args"></param>
        protected override void OnChangeStatusByParent(ChangeStatusByParentEventArgs args)
        {
            string status = args.PageStatusType;
            // Commits any pending cell edit before the columns' read-only flags are rewritten
            // below.
            grdMain.EndEdit();
            // Any status other than "_Approved" keeps the base behaviour unchanged.
            if (status != "_Approved")
            {
                base.OnChangeStatusByParent(args);
                return;
            }

            // A checked approved page takes priority over IsCanChangePrice. The match is on the
            // exact string "yes"; a missing key or any other value falls through to the next
            // check.
            if (this.PageParms.ContainsKey("IsInPageByChecked") && this.PageParms["IsInPageByChecked"] == "yes")
            {
                SetAllCheck(this, "_Edit");
                // Bill flag 108 opens the machining and material price and amount columns; every
                // other flag opens CostPrice and TotalAmount. In both cases all other columns are
                // made read-only after SetAllCheck.
                if (IntBllFlag == 108)
                {
                    int columnCount = grdMain.ColumnCount;
                    for (int i = 0; i < columnCount; i++)
                    {
                        string name = grdMain.Columns[i].Name;
                        if (name == "MachiningPrice" || name == "MateriaPrice" || name == "MachiningAmount" || name == "MateriaAmount")
                        {
                            grdMain.Columns[i].ReadOnly = false;
                        }
                        else
                        {
                            grdMain.Columns[i].ReadOnly = true;
                        }
                    }
                }
                else
                {
                    int columnCount = grdMain.ColumnCount;
                    for (int i = 0; i < columnCount; i++)
                    {
                        string name = grdMain.Columns[i].Name;
                        if (name == "CostPrice" || name == "TotalAmount")
                        {
                            grdMain.Columns[i].ReadOnly = false;
                        }
                        else
                        {
                            grdMain.Columns[i].ReadOnly = true;
                        }
                    }
                }
                return;
            }

            // Only the exact value "1" allows price changes on an approved bill; otherwise the
            // base handling applies.
            if (this.PageParms.ContainsKey("IsCanChangePrice") && this.PageParms["IsCanChangePrice"] == "1")
            {
                // Reads DeleteRequired from the parent presentation. This needs Presentation to be
                // a PresentationQuery whose parent is a StockBillDetail_Bill.
                bool isCanDelete = (((PresentationQuery)this.Presentation).ParentPresentation as StockBillDetail_Bill).DeleteRequired;
                SetAllCheck(this, "_Edit");
                int columnCount = grdMain.ColumnCount;
                for (int i = 0; i < columnCount; i++)
                {
                    string name = grdMain.Columns[i].Name;
                    if (name == "CostPrice" || name == "TotalAmount")
                    {
                        // These two columns become editable only when DeleteRequired is false;
                        // when it is true they stay read-only like the rest.
                        grdMain.Columns[i].ReadOnly = isCanDelete;
                    }
                    else
                    {
                        grdMain.Columns[i].ReadOnly = true;
                    }
                }
            }
            else
            {
                base.OnChangeStatusByParent(args);
            }
        }
        #endregion

        #region 价格交换 

        /// <summary>
        /// 价格交换。
        /// </summary>
        /// <param name="intRowIndex"></param>
        /// <param name="columnIndex"></param>
        private void Change(int intRowIndex, int columnIndex)
        {
            try
            {
                // A negative index, such as a header click reported as -1, means no cell was
                // targeted, so nothing is done.
                if (intRowIndex < 0 || columnIndex < 0)
                {
                    return;
                }

                // The bound field name comes from the column's Tag, not its Name. The switch below
                // compares against that Tag value.
                string field = (string)grdMain.Columns[columnIndex].Tag;
                DataGridViewRow dw = this.grdMain.Rows[intRowIndex];
                DataRow dr = null;
                //是否存在的行
                bool b = false;
                if (dw != null)
                {
                    // Rows without an item code are skipped, so blank new rows trigger no lookup.
                    string str1 = dw.Cells["ItemNCode"].Value != DBNull.Value ? dw.Cells["ItemNCode"].Value.ToString().Trim() : "";
                    if (str1 == "")
                    {
                        return;
                    }
                    string str2 = "", str3 = "", str4 = "", str5 = "", str6 = "", str7 = "", str8 = "";

                    // Only the item code, attribute and batch fields lead to a lookup; any other
                    // field returns at once. For "ItemNCode" the other parts stay empty, so code
                    // "A01" gives the key "A01,,,,,,,".
                    switch (field)
                    {
                        case "ItemNCode":
                            break;
                        case "ItemAttrib1":
                        case "ItemAttrib2":
                        case "ItemAttrib3":
                        case "ItemAttrib4":
                        case "ItemAttrib5":
                        case "ItemAttrib6":
                        case "ItemBatch":
                            str2 = dw.Cells["ItemAttrib1"].Value != DBNull.Value ? dw.Cells["ItemAttrib1"].Value.ToString().Trim() : "";
                            str3 = dw.Cells["ItemAttrib2"].Value != DBNull.Value ? dw.Cells["ItemAttrib2"].Value.ToString().Trim() : "";
                            str4 = dw.Cells["ItemAttrib3"].Value != DBNull.Value ? dw.Cells["ItemAttrib3"].Value.ToString().Trim() : "";
                            str5 = dw.Cells["ItemAttrib4"].Value != DBNull.Value ? dw.Cells["ItemAttrib4"].Value.ToString().Trim() : "";
                            str6 = dw.Cells["ItemAttrib5"].Value != DBNull.Value ? dw.Cells["ItemAttrib5"].Value.ToString().Trim() : "";
                            str7 = dw.Cells["ItemAttrib6"].Value != DBNull.Value ? dw.Cells["ItemAttrib6"].Value.ToString().Trim() : "";
                            str8 = dw.Cells["ItemBatch"].Value != DBNull.Value ? dw.Cells["ItemBatch"].Value.ToString().Trim() : "";
                            break;
                        default:
                            return;
                    }

                    // The key is the item code, six attributes and batch joined by commas. A
                    // stored entry with an equal key supplies the row.
                    foreach (KeyValuePair<string, DataRow> item in whsTempOption)
                    {
                        if (item.Key == str1 + "," + str2 + "," + str3 + "," + str4 + "," + str5 + "," + str6 + "," + str7 + "," + str8)
                        {
                            dr = item.Value;
                            b = true;
                        }
                    }
                    // A lookup runs when no stored entry matched, or when the matched entry held a
                    // null row.
                    if (b == false || dr == null)
                    {
                        GetCostPriceBalance(str1, str2, str3, str4, str5, str6, str7, str8, out dr);
                    }
                    // If no balance row is found, the method stops and nothing is stored.
                    if (dr == null)
                    {
                        return;
                    }
                    // A new key is stored only when it was not found above, so Add is never called
                    // twice for the same key.
                    if (b == false)
                    {
                        whsTempOption.Add(str1 + "," + str2 + "," + str3 + "," + str4 + "," + str5 + "," + str6 + "," + str7 + "," + str8, dr);
                    }
                    TemporaryCostBalanceWithOutBatch(str1, str2, str3, str4, str5, str6, str7, str8, ref dr);
                }

            }
            catch (Exception ex)
            {
                // Any exception in the lookup is passed to the shared error handler rather than
                // rethrown.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        #endregion
    }
}
