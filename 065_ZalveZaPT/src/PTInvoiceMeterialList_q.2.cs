/*
 * Runs a cutting optimization for the invoice material rows the user has ticked and loads the
 * result into the Adapter1 grid. A first pass puts each selected row into one excluded group or
 * into the optimization input, and fills two lookup dictionaries for later use. The method then
 * reports the excluded groups, saves the on-screen settings, and collects stock, leftover and item
 * configuration lists into one OptimizeDataNew object. That object, BuildPopulation() and a list
 * of allowed lengths go to frmOptimizeProcess_New. When that dialog returns OK, each result row
 * becomes a material row built from those lookups, and the finished table is handed to
 * optimizeResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZalveZa.UIBase_Perm;
using System.Data;
using ZalveZa.UIBase;
using ZalveZa.AppConfig;
using ZalveZa.PageCommon.NewOptimize;
using ZalveZa.GA;
using ZalveZa.AppDAO;
using ZalveZa.Adapter;
using ZalveZa.Common.Tools;
using ZalveZa;

namespace ZalveZa.PT
{
    public partial class PTInvoiceMeterialList_q : UIQueryPerm
    {
        /// <summary>
        /// Event handler for the optimize action. Adapter1, the RequireQty columns of dt_Material
        /// and dt_MeterialTo, and the settings store are all changed before the user confirms, so
        /// these changes remain when the method returns early at a warning or a declined question.
        /// </summary>
        private void RunOptimization(object sender, EventArgs e)
        {
            // Any exception from here on is shown through ShowErrorMessage. Work already done
            // stays in place, such as a cleared result grid or zeroed quantities.
            try
            {
                // Without a bound data grid nothing happens at all, not even clearing the result
                // grid.
                if (this.theData != null)
                {
                    // Clearing happens before any check, so the result grid is already empty even
                    // when the method stops at the next warning.
                    ControlHelper.ClearData(Adapter1);

                    // One counter per outcome of the row sorting below. Each selected row adds to
                    // exactly one counter, or goes to the optimization input.
                    int iLeftFirstCount = 0;
                    int iFirstCount = 0;
                    int iSecondCount = 0;
                    int iThirdCount = 0;
                    int iOptimizeCount = 0;
                    int iAddCount = 0;

                    // Each string collects 1-based view positions with a trailing comma, for
                    // example "1,4,". The message code later cuts the last character to show
                    // "1,4".
                    string strOptimizeFirst = string.Empty;
                    string strOptimizeSecond = string.Empty;
                    string strOptimizeThird = string.Empty;
                    string strOptimizeOK = string.Empty;
                    string strNCodeForbidden = string.Empty;
                    string strColorAdd = string.Empty;


                    // Blank colour taken from the colour picker. Stock and leftover rows whose
                    // colour text equals it go to the original lists, and all others go to the
                    // different-colour lists.
                    string MaterialColor = (string)txtMaterialColor.InfoValue;


                    // Keyed by child item code ID. Only the first name seen per ID is kept, so the
                    // forbidden message lists each forbidden item once.
                    Dictionary<Int64, string> NCodeForbiddenName = new Dictionary<long, string>();
                    // Keyed by "child code ID-colour", for example "15-Red". The first invoice row
                    // kept for each key supplies the A and B child item columns of result rows
                    // with the same code and colour.
                    Dictionary<string, DataRow> OriginalColorItemDic = new Dictionary<string, DataRow>();
                    // Keyed by child item code ID as text. The first selected row with that code
                    // supplies the code and name columns of matching result rows.
                    Dictionary<string, DataRow> InvoiceRowItemDic = new Dictionary<string, DataRow>();

                    DataView dv = (DataView)ControlHelper.GetDataSource(this.theData);

                    // Clone copies only the columns, so this table starts empty. It receives
                    // exactly the rows that are sent to the optimizer, and is later copied into
                    // optimizeResult.MaterialDetail.
                    DataTable DTOInvoiceDetail = ((DataTable)ControlHelper.ToSourceDataTable(dv)).Clone();

                    // Stays null in the code shown, so the branch that tests it for
                    // already-optimized rows does not run here.
                    DataTable dtOResultOld = null;

                    // When the setting is true, rows whose colour is missing from the item table
                    // can still be optimized. When it is false, those rows are counted as
                    // colour-missing instead.
                    bool IsOptimizeAllowNotExistsColor = false;
                    Settings.GetConfigValue("OptimizeAllowNotExistsColor", ref IsOptimizeAllowNotExistsColor);

                    //取得型材信息
                    DataTable DTJ_Item = (DataTable)ControlHelper.ToSourceDataTable(QueryController.GetLocalData(30300, "NCodeClassID =1008"));


                    // Builds a filter, one bracketed clause per selected row with a child code. It
                    // is used for the item configuration query and gets a placeholder when stock
                    // is considered and no clause was added.
                    StringBuilder sbCommindCondition = new StringBuilder();

                    // The single parameter object passed to the optimization dialog. It carries
                    // the display options set here plus the material lists filled below.
                    OptimizeDataNew oldParameterNew = new OptimizeDataNew();

                    oldParameterNew.IsDisplayAngle = inp_IsDisplayAngle.IsChecked;
                    oldParameterNew.IsDisplayCustomBrand = inp_IsDisplayCustomBrand.IsChecked;
                    oldParameterNew.IsDisCombine = inp_IsDisCombine.IsChecked;
                    // Using the original colour needs a blank colour, so the method stops here
                    // with a warning and focuses the picker. Adapter1 is already cleared at this
                    // point.
                    if (inp_IsUseOriginalColor.IsChecked && this.txtMaterialColor.EditValue == System.DBNull.Value)
                    {
                        this.ShowWarningMessage("请选择胚料色。");
                        this.txtMaterialColor.Focus();
                        return;
                    }

                    // First pass: only rows whose Z_Select is true and whose BOMCustomerAutoID is
                    // set are considered. The if/else chain below tests the conditions in order,
                    // and the first match decides the row's group.
                    for (int i = 0; i < dv.Count; i++)
                    {
                        DataRowView drv = (DataRowView)dv[i];
                        // A null detail ID becomes 0. The value is only used in the
                        // already-optimized check.
                        long DetailID = drv["InvoiceDetailID"] == System.DBNull.Value ? 0 : Convert.ToInt64(drv["InvoiceDetailID"]);

                        //取得型材优化数据
                        if (drv["Z_Select"] != null && drv["Z_Select"] != System.DBNull.Value && Convert.ToBoolean(drv["Z_Select"]) && drv["BOMCustomerAutoID"] != System.DBNull.Value)
                        {
                            string item_length = drv["ItemAttrib4Value"].ToString().Trim();
                            // True when the item table has a row that is not forbidden whose
                            // NCodeName equals this row's ItemAttrib4Value text. Single quotes are
                            // doubled so the text cannot break the filter expression.
                            bool IsNotExistsItemAttrib4 = DTJ_Item.Select("NCodeName = '" + item_length.Replace("'", "''") + "' and NCodeForbidden<>1").Length != 0;

                            // ToString on a DBNull gives an empty string, so rows without a child
                            // code add no filter clause and no lookup entry.
                            if (!string.IsNullOrEmpty((string)drv["ChildItemNCodeID"].ToString()))
                            {
                                if (sbCommindCondition.Length > 0)
                                {
                                    sbCommindCondition.Append(" ");
                                }
                                // Matches stock of this child code whose ItemAttrib4 is either the
                                // row's trimmed colour text or the fixed 自定义 value, with null read
                                // as empty. Quotes in the colour are doubled.
                                sbCommindCondition.Append("(ItemNCodeID = " + drv["ChildItemNCodeID"].ToString() + " and ( isnull(ItemAttrib4,'')='" + drv["ItemAttrib4Value"].ToString().Trim().Replace("'", "''") + "' or isnull(ItemAttrib4,'')='自定义'))");

                                if (!InvoiceRowItemDic.ContainsKey(drv["ChildItemNCodeID"].ToString()))
                                {
                                    InvoiceRowItemDic.Add(drv["ChildItemNCodeID"].ToString(), ((DataRowView)drv).Row);
                                }
                            }

                            // Group 1: no child item code. These rows cannot be mapped to material
                            // and are only reported.
                            if (drv["ChildItemNCodeID"] == System.DBNull.Value)
                            {
                                iFirstCount += 1;
                                strOptimizeFirst += string.Format("{0},", i + 1);
                            }
                            else if (drv["ChildItemNCodeForbidden"] != System.DBNull.Value && Convert.ToInt32(drv["ChildItemNCodeForbidden"]) == 1)
                            {
                                iThirdCount += 1;

                                strNCodeForbidden += string.Format("{0},", i + 1);

                                long key = Convert.ToInt64(drv["ChildItemNCodeID"]);
                                if (!NCodeForbiddenName.ContainsKey(key))
                                {
                                    NCodeForbiddenName.Add(key, drv["ChildItemNCodeName"].ToString());
                                }
                            }
                            else if (drv["ItemAttrib1Value"] == System.DBNull.Value || Convert.ToDecimal(drv["ItemAttrib1Value"]) <= 0)
                            {
                                //型材长度为Null或小于等于0
                                iSecondCount += 1;
                                strOptimizeSecond += string.Format("{0},", i + 1);
                            }
                            else if (drv["ChildItemQty"] == System.DBNull.Value || Convert.ToInt32(drv["ChildItemQty"]) <= 0)
                            {
                                //型材套数数量为>0，数量为0不算
                                iOptimizeCount += 1;
                                strOptimizeOK += string.Format("{0},", i + 1);
                            }
                            else if (!IsOptimizeAllowNotExistsColor && !IsNotExistsItemAttrib4)
                            {
                                //颜色不存在时,存在的颜色 参与优化,其他不参与优化
                                iAddCount += 1;
                                strColorAdd += string.Format("{0},", i + 1);
                            }
                            else if (dtOResultOld != null && dtOResultOld.Select("InvoiceDetailID = " + DetailID).Length > 0)
                            {
                                //已前已经型材优化
                                iLeftFirstCount += 1;
                                strOptimizeThird += string.Format("{0},", i + 1);

                                DTOInvoiceDetail.ImportRow(((DataRowView)drv).Row);

                                OptimizeDataItem item = new OptimizeDataItem();
                                item.ItemName = drv["ItemNCodeID"].ToString();
                                item.ItemLength = (drv["ItemAttrib1"] == System.DBNull.Value) ? 0.0M : Convert.ToDecimal(drv["ItemAttrib1"]);
                                item.ItemCount = (drv["SndRealPureQtyBal"] == System.DBNull.Value) ? 0 : Convert.ToInt32(drv["SndRealPureQtyBal"]);
                                item.ItemColor = drv["ItemAttrib4"].ToString().Trim();
                                item.ItemAngle = drv["DoorIncisionQty"].ToString();
                                item.ItemLable = this.BuildKey(item.ItemName, item.ItemColor, drv["CustomBrand"].ToString().Trim(), item.ItemAngle, drv["SpecialType"].ToString());
                                oldParameterNew.MaterialUsed.Add(item);
                            }
                            else
                            {
                                DTOInvoiceDetail.ImportRow(((DataRowView)drv).Row);

                                OptimizeDataItem item = new OptimizeDataItem();
                                item.ItemName = drv["ChildItemNCodeID"].ToString();
                                item.ItemLength = (drv["ItemAttrib1Value"] == System.DBNull.Value) ? 0.0M : Convert.ToDecimal(drv["ItemAttrib1Value"]);
                                item.ItemCount = (drv["ChildItemQty"] == System.DBNull.Value) ? 0 : Convert.ToInt32(drv["ChildItemQty"]);
                                item.ItemColor = drv["ItemAttrib4Value"].ToString().Trim();
                                item.ItemAngle = drv["DoorIncisionQty"].ToString();

                                item.ItemLable = this.BuildKey(item.ItemName, item.ItemColor, drv["CustomBrand"].ToString().Trim(), item.ItemAngle, drv["SpecialType"].ToString());

                                oldParameterNew.MaterialUsed.Add(item);
                            }

                            // Runs for every selected row, whatever its group, but only when the
                            // child code and both A and B child codes are all set.
                            if (drv["ChildItemNCodeID"] != System.DBNull.Value && drv["ChildAItemNCodeID"] != System.DBNull.Value && drv["ChildBItemNCodeID"] != System.DBNull.Value)
                            {
                                string key = drv["ChildItemNCodeID"].ToString() + "-" + drv["ItemAttrib4Value"].ToString().Trim();
                                if (!OriginalColorItemDic.ContainsKey(key))
                                {
                                    OriginalColorItemDic.Add(key, ((DataRowView)drv).Row);
                                }
                            }
                        }
                    }

                    //清空领料单数据


                    foreach (DataRowView drv in (dt_Material.GetEditableDataView()))
                    {
                        drv["RequireQty"] = 0;
                    }

                    foreach (DataRowView drv in (dt_MeterialTo.GetEditableDataView()))
                    {
                        drv["RequireQty"] = 0;
                    }

                    // The current option values are saved under the TS keys in the settings store.
                    // This happens before the checks below, so the values are kept even if the run
                    // is cancelled.
                    Settings.SetConfigValue("TSCuttingSew", this.spn_CuttingSew.EditValue);
                    Settings.SetConfigValue("TSRejectLenght", this.spn_RejectLenght.EditValue);
                    Settings.SetConfigValue("TSShortLenght", this.dsc_ShortLenght.EditValue);
                    Settings.SetConfigValue("TSOptimizeType", this.dsc_OptimizeType.EditValue);
                    Settings.SetConfigValue("TSMaxShortCount", this.spn_MaxShortCount.EditValue);
                    Settings.SetConfigValue("TSConsiderLenStep", this.inp_ConsiderLenStep.IsChecked ? 1 : 0);
                    Settings.SetConfigValue("TSOptimizeRange", this.txt_OptimizeRange.EditValue);
                    Settings.SetConfigValue("TSRegularRuler", this.spn_RegularRuler.EditValue);
                    Settings.SetConfigValue("TSMaterialNum", this.spn_MaterialNum.EditValue);
                    Settings.SetConfigValue("TSConsiderStock", this.inp_ConsiderStock.IsChecked ? 1 : 0);
                    Settings.SetConfigValue("TSDisplayCustomBrand", this.inp_IsDisplayCustomBrand.IsChecked ? 1 : 0);
                    Settings.SetConfigValue("TSDisplayAngle", this.inp_IsDisplayAngle.IsChecked ? 1 : 0);
                    Settings.SetConfigValue("TSContainItemConfig", this.inp_ContainItemConfig.IsChecked ? 1 : 0);
                    Settings.SetConfigValue("TSDisCombine", this.inp_IsDisCombine.IsChecked ? 1 : 0);
                    Settings.SetConfigValue("TSisUseOriginalColor", this.inp_IsUseOriginalColor.IsChecked ? 1 : 0);
                    Settings.SetConfigValue("TSOptimizeLevel", this.cmbOptimizeLevel.EditValue);
                    decimal mdc = 0;
                    // The edit value is cast to string and parsed. If parsing fails, 0 is saved
                    // and written back, so "abc" becomes "0" while "12.5" stays 12.5.
                    decimal.TryParse((string)this.spn_InStockMaterialLeft.EditValue, out mdc);
                    Settings.SetConfigValue("TSInStockMaterialLeft", mdc);
                    this.spn_InStockMaterialLeft.EditValue = mdc.ToString();
                    Settings.SetConfigValue("TSisLeftFirst", this.inp_IsLeftFirst.IsChecked ? 1 : 0);

                    StringBuilder sbInformationMessage = new StringBuilder();
                    // Builds one line per non-empty excluded group, each with its count and row
                    // positions. The Substring calls are safe because a count above zero means its
                    // string ends with at least one "n,".
                    if (iThirdCount > 0 || iSecondCount > 0 || iOptimizeCount > 0 || iFirstCount > 0 || iAddCount > 0)
                    {
                        sbInformationMessage.Append("");
                        if (iFirstCount > 0)
                        {
                            sbInformationMessage.AppendFormat("没有型材编码 {0} 行（行号：{1}）\n", iFirstCount, strOptimizeFirst.Substring(0, strOptimizeFirst.Length - 1));
                        }

                        if (iThirdCount > 0)
                        {
                            StringBuilder sbname = new StringBuilder();

                            // Joins the distinct forbidden item names with spaces for the
                            // forbidden-item line.
                            foreach (KeyValuePair<long, string> k in NCodeForbiddenName)
                            {
                                if (!string.IsNullOrEmpty(sbname.ToString()))
                                {
                                    sbname.Append(" ");
                                }

                                sbname.Append(k.Value);
                            }

                            sbInformationMessage.AppendFormat("型材被禁用 {0} 行（{2},行号：{1}）,不能进行型材优化\n", iThirdCount,
                                strNCodeForbidden.Substring(0, strNCodeForbidden.Length - 1), sbname);
                        }

                        if (iSecondCount > 0)
                        {
                            sbInformationMessage.AppendFormat("长度小于等于0 {0} 行（行号：{1}）\n", iSecondCount, strOptimizeSecond.Substring(0, strOptimizeSecond.Length - 1));
                        }

                        if (iOptimizeCount > 0)
                        {
                            sbInformationMessage.AppendFormat("数量小于等于0 {0} 行（行号：{1}）\n", iOptimizeCount, strOptimizeOK.Substring(0, strOptimizeOK.Length - 1));
                        }

                        if (iAddCount > 0)
                        {
                            sbInformationMessage.AppendFormat("颜色不存在 {0} 行（行号：{1}）\n", iAddCount, strColorAdd.Substring(0, strColorAdd.Length - 1));
                        }
                    }

                    if (sbInformationMessage.Length > 0)
                    {
                        sbInformationMessage.Append("");

                        // Blocking case: nothing left to optimize, or any forbidden or
                        // colour-missing row. The user only sees a warning and the method ends.
                        if (DTOInvoiceDetail.Rows.Count == 0 || iThirdCount > 0 || iAddCount > 0)
                        {
                            if (iThirdCount > 0)
                            {
                                sbInformationMessage.Append("");
                            }
                            else
                            {
                                sbInformationMessage.Append("");
                            }

                            MessageService.ShowWarning(sbInformationMessage.ToString());

                            return;
                        }
                        else
                        {
                            // Non-blocking exclusions: the message is shown as a question, with
                            // the already-optimized rows added if there are any. Only a Yes answer
                            // continues.
                            if (iLeftFirstCount > 0)
                            {
                                sbInformationMessage.AppendFormat("\n\n存在已型材优化并领料 {0} 行（行号：{1}）\n\n", iLeftFirstCount, strOptimizeThird.Substring(0, strOptimizeThird.Length - 1));
                            }
                            else
                            {
                                sbInformationMessage.Append("");
                            }

                            sbInformationMessage.Append("");

                            if (MessageService.AskQuestion(sbInformationMessage.ToString()) != DialogResult.Yes)
                            {
                                return;
                            }
                        }
                    }
                    else
                    {
                        // No exclusions at all. A run still needs at least one accepted row, and
                        // rows already optimized before must be confirmed.
                        if (DTOInvoiceDetail.Rows.Count == 0)
                        {
                            this.ShowWarningMessage("请先选择有效的材料行！");
                            return;
                        }

                        if (iLeftFirstCount > 0)
                        {
                            sbInformationMessage.AppendFormat("存在已型材优化并领料 {0} 行（行号：{1}）\n\n", iLeftFirstCount, strOptimizeThird.Substring(0, strOptimizeThird.Length - 1));
                            sbInformationMessage.Append("");

                            if (MessageService.AskQuestion(sbInformationMessage.ToString()) != DialogResult.Yes)
                            {
                                return;
                            }
                        }
                    }

                    // Stock option: selected dt_Material rows with an item code become stock
                    // items. Their count comes from SndRealPureQtyBal, and they are split by
                    // whether their colour text equals the blank colour.
                    if (inp_ConsiderStock.IsChecked)
                    {
                        if (sbCommindCondition.Length == 0)
                        {
                            // Placeholder filter used when no selected row added a clause, so the
                            // later configuration query never gets an empty condition from this
                            // path.
                            sbCommindCondition.Append("ItemNCode=null");
                        }

                        foreach (DataRowView item in (dt_Material.GetEditableDataView().ToTable().DefaultView))
                        {
                            if (item["Z_Select"] != System.DBNull.Value && Convert.ToBoolean(item["Z_Select"]) && item["ItemNCodeID"] != System.DBNull.Value)
                            {
                                OptimizeDataItem item_Meta = new OptimizeDataItem();
                                item_Meta.ItemName = item["ItemNCodeID"].ToString();
                                item_Meta.ItemLength = (item["ItemAttrib1"] == System.DBNull.Value) ? 0.0M : Convert.ToDecimal(item["ItemAttrib1"]);
                                item_Meta.ItemCount = (item["SndRealPureQtyBal"] == System.DBNull.Value) ? 0 : Convert.ToInt32(item["SndRealPureQtyBal"]);
                                item_Meta.ItemColor = item["ItemAttrib4"].ToString().Trim();

                                if (MaterialColor == item_Meta.ItemColor)
                                {
                                    oldParameterNew.MaterialOriginal.Add(item_Meta);
                                }
                                else
                                {
                                    oldParameterNew.MaterialDifferent.Add(item_Meta);
                                }
                            }
                        }
                        // Passes the colour picker's InfoValue to the parameter object after both
                        // stock lists are filled.
                        oldParameterNew.SetColorQty(this.txtMaterialColor.InfoValue);
                    }

                    // Leftover option: every dt_MeterialTo row with an item code is added, counted
                    // by SndPutMeterialQty. Rows matching the blank colour go to MaterialLeft and
                    // the rest go to ColorQty.
                    if (inp_IsLeftFirst.IsChecked)
                    {
                        foreach (DataRowView item in (dt_MeterialTo.GetEditableDataView().ToTable().DefaultView))
                        {
                            if (!string.IsNullOrEmpty(item["ItemNCodeID"].ToString()))
                            {
                                OptimizeDataItem item_Meta = new OptimizeDataItem();
                                item_Meta.ItemName = item["ItemNCodeID"].ToString();
                                item_Meta.ItemLength = (item["ItemAttrib1"] == System.DBNull.Value) ? 0.0M : Convert.ToDecimal(item["ItemAttrib1"]);
                                item_Meta.ItemCount = (item["SndPutMeterialQty"] == System.DBNull.Value) ? 0 : Convert.ToInt32(item["SndPutMeterialQty"]);
                                item_Meta.ItemColor = item["ItemAttrib4"].ToString().Trim();

                                if (MaterialColor == item_Meta.ItemColor)
                                {
                                    oldParameterNew.MaterialLeft.Add(item_Meta);
                                }
                                else
                                {
                                    oldParameterNew.ColorQty.Add(item_Meta);
                                }
                            }
                        }
                    }

                    // Configuration option: each row returned for the filter built in the first
                    // pass becomes an ItemConfig entry with name, length and colour only, and no
                    // count.
                    if (inp_ContainItemConfig.IsChecked)
                    {
                        foreach (DataRowView item in (System.Collections.IEnumerable)QueryController.GetLocalData(40501, sbCommindCondition.ToString()))
                        {

                            OptimizeDataItem item_Meta = new OptimizeDataItem();

                            item_Meta.ItemLength = (item["ItemAttrib1"] == System.DBNull.Value) ? 0.0M : Convert.ToDecimal(item["ItemAttrib1"]);
                            item_Meta.ItemColor = item["ItemAttrib4"].ToString().Trim();

                            item_Meta.ItemName = item["ItemNCodeID"].ToString();

                            oldParameterNew.ItemConfig.Add(item_Meta);
                        }
                    }

                    // Stays empty unless the length step option is on. Each parsed value is one
                    // length the optimizer may use.
                    List<decimal> ValidLengthList = new List<decimal>();

                    if (this.inp_ConsiderLenStep.IsChecked)
                    {
                        int iStep = ToInt(this.spn_RegularRuler.EditValue);

                        string ValidLength = (string)this.txt_OptimizeRange.EditValue;
                        // Text with an ASCII comma, a full-width comma or a hyphen is split on
                        // both kinds of comma. Any other text is parsed as one number, so "6000"
                        // gives the single length 6000.
                        if (ValidLength.Contains(",") || ValidLength.Contains("，") || ValidLength.Contains("-"))
                        {
                            foreach (string item in (ValidLength.Split(new char[] { ',', '，' })))
                            {
                                if (!string.IsNullOrEmpty(item))
                                {
                                    if (item.Contains("-"))
                                    {
                                        // A range needs exactly two parts. A part that fails to
                                        // parse stays 0, and the range is used only when its
                                        // minimum is not negative and does not exceed its maximum.
                                        string[] Value = item.Split(new char[] { '-' });
                                        if (Value.Length == 2)
                                        {
                                            decimal MinValue = 0.0M;
                                            decimal.TryParse(Value[0], out MinValue);
                                            decimal MaxValue = 0.0M;
                                            decimal.TryParse(Value[1], out MaxValue);

                                            if (MaxValue >= MinValue && MinValue >= 0)
                                            {
                                                while (MinValue <= MaxValue)
                                                {
                                                    ValidLengthList.Add(MinValue);
                                                    if (MinValue + Convert.ToDecimal(iStep) <= MaxValue)
                                                    {
                                                        ValidLengthList.Add(MaxValue);
                                                    }
                                                    MinValue = MinValue + Convert.ToDecimal(iStep);
                                                }
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // A single number between commas is added only when it
                                        // parses, so "5800,,6000" gives 5800 and 6000.
                                        decimal ValidValue = 0.0M;
                                        if (decimal.TryParse((string)item, out ValidValue))
                                        {
                                            ValidLengthList.Add(ValidValue);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            decimal ValidValue = 0.0M;
                            if (decimal.TryParse(ValidLength, out ValidValue))
                            {
                                ValidLengthList.Add(ValidValue);
                            }
                        }
                    }

                    //型材优化
                    frmOptimizeProcess_New frmOptm = new frmOptimizeProcess_New(this.BuildPopulation(), oldParameterNew, ValidLengthList);
                    // The label is set before the dialog opens. Everything below runs only when
                    // the dialog closes with OK.
                    frmOptm.setPKLabelText();
                    if (frmOptm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        DataView DVOInvoice =(DataView) ControlHelper.GetDataSource(this.theData);

                        DataTable DTOBillMeterial;

                        // The dialog's result table may be null. In that case the grid stays
                        // cleared, but optimizeResult is still filled below.
                        DTOBillMeterial = (DataTable)frmOptm.DTOptimizeResult;
                        if (DTOBillMeterial != null)
                        {
                            //获取已领料数据
                            object resultSource = ControlHelper.GetDataSource(Adapter1);
                            ControlHelper.ClearData(Adapter1);

                            DataTable DTReturnTable = ((DataTable)ControlHelper.ToSourceDataTable(resultSource)).Clone();

                            //型材优化单的规格数量
                            DataView dataView = DTOBillMeterial.DefaultView;
                            // Sorting the view and calling ToTable gives a new table in ascending
                            // item code order, so result rows are built grouped by code.
                            dataView.Sort = "ItemNCodeID asc";
                            DTOBillMeterial = dataView.ToTable();
                            foreach (DataRow drBillMeterial in (DTOBillMeterial.Rows))
                            {
                                //根据型材优化的规格取得领料单信息
                                DataRow DROriginalItem;
                                // Looks up the invoice grid row for this item code. It is used
                                // only for the unit conversion block and may be null.
                                DROriginalItem = (DataRow)QueryController.GetRowData(drBillMeterial["ItemNCodeID"].ToString(), DVOInvoice);

                                // The bins of this result row, converted to text by
                                // JoinDistinctCodes and stored in BillCustomBrand.
                                ZalveZa.GA.BinCollection binList = drBillMeterial["OptimizeBin"] as ZalveZa.GA.BinCollection;
                                string strCustomBrandList = JoinDistinctCodes(binList);

                                DataRow DTOItemNCode = null;
                                if (InvoiceRowItemDic.ContainsKey(drBillMeterial["ItemNCodeID"].ToString()))
                                {
                                    DTOItemNCode = InvoiceRowItemDic[drBillMeterial["ItemNCodeID"].ToString()];
                                }

                                DataRow DTItemOriginalColor = null;
                                // Uses the same "code-colour" key form as the first pass, with the
                                // result colour trimmed, so the A and B child data attach only
                                // when both code and colour match.
                                string Key = drBillMeterial["ItemNCodeID"].ToString() + "-" + drBillMeterial["ItemColor"].ToString().Trim();
                                if (OriginalColorItemDic.ContainsKey(Key))
                                {
                                    DTItemOriginalColor = OriginalColorItemDic[Key];
                                }

                                DataRow drInvoiceMeterial;
                                // NewRow only creates a row with the table's columns. It joins the
                                // table at the end of each loop pass.
                                drInvoiceMeterial = (DataRow)DTReturnTable.NewRow();

                                drInvoiceMeterial["ItemNCodeID"] = drBillMeterial["ItemNCodeID"];

                                //优化的时候的规格和型号生成否
                                if (DTOItemNCode != null)
                                {
                                    drInvoiceMeterial["ItemNCode"] = DTOItemNCode["ChildItemNCode"];
                                    drInvoiceMeterial["ItemNCodeName"] = DTOItemNCode["ChildItemNCodeName"];
                                }

                                drInvoiceMeterial["ItemAttrib1"] = drBillMeterial["ItemLength"];
                                drInvoiceMeterial["ItemAttrib4"] = drBillMeterial["ItemColor"];

                                //存入的时候数据会丢失
                                drInvoiceMeterial["CuttingProgram"] = drBillMeterial["CuttingProgram"].ToString().Trim();

                                //领料数量
                                drInvoiceMeterial["SndPutMeterialQty"] = drBillMeterial["ItemQty"];

                                //生成结果行的时候.带入列度上次领料余料长度
                                drInvoiceMeterial["MeterialLeftLength"] = drBillMeterial["MeterialRemainLength"];

                                drInvoiceMeterial["OptimizeItemType"] = drBillMeterial["OptimizeItemType"];

                                drInvoiceMeterial["BillCustomBrand"] = strCustomBrandList;

                                if (DTItemOriginalColor != null)
                                {
                                    drInvoiceMeterial["ChildAItemNCode"] = DTItemOriginalColor["ChildAItemNCode"];
                                    drInvoiceMeterial["ChildAItemColor"] = DTItemOriginalColor["ChildAItemColor"];
                                    drInvoiceMeterial["ChildAItemNCodeName"] = DTItemOriginalColor["ChildAItemNCodeName"];
                                    drInvoiceMeterial["ChildBItemNCode"] = DTItemOriginalColor["ChildBItemNCode"];
                                    drInvoiceMeterial["ChildBItemColor"] = DTItemOriginalColor["ChildBItemColor"];
                                    drInvoiceMeterial["ChildBItemNCodeName"] = DTItemOriginalColor["ChildBItemNCodeName"];
                                    drInvoiceMeterial["ChildAItemNCodeID"] = DTItemOriginalColor["ChildAItemNCodeID"];
                                    drInvoiceMeterial["ChildBItemNCodeID"] = DTItemOriginalColor["ChildBItemNCodeID"];
                                }

                                //对开单位换算处理
                                if (DROriginalItem != null)
                                {
                                    // Indexing a DataRow gives DBNull rather than null for an
                                    // empty cell, and its text is empty. The empty-text test is
                                    // what turns a missing rate into 0.
                                    decimal drSndUOMRate = (DROriginalItem["ItemSndUOMRate"] != null && !string.IsNullOrEmpty(DROriginalItem["ItemSndUOMRate"].ToString())) ? Convert.ToDecimal((DROriginalItem["ItemSndUOMRate"])) : 0.0M;

                                    decimal ItemSndUOMRate;
                                    ItemSndUOMRate = drSndUOMRate;
                                    decimal drItemLength = drBillMeterial["ItemLength"] != null && !string.IsNullOrEmpty(drBillMeterial["ItemLength"].ToString()) ? Convert.ToDecimal((drBillMeterial["ItemLength"])) : 0.0M;

                                    decimal ItemLength;
                                    ItemLength = drItemLength;
                                    // Rate per unit length times 1000. For example, a rate of 1.2
                                    // and a length of 6000 give 1.2 / 6000 * 1000 = 0.2. A zero
                                    // length makes the decimal division throw, which ends the
                                    // method in the catch block.
                                    decimal AfterSndUOMRate = ItemSndUOMRate / ItemLength * 1000;

                                    drInvoiceMeterial["WallThickness"] = DROriginalItem["WallThickness"];
                                    drInvoiceMeterial["SndUOMRate"] = AfterSndUOMRate;
                                    drInvoiceMeterial["ItemSndUOMRate"] = ItemSndUOMRate;
                                    drInvoiceMeterial["ItemDescription"] = DROriginalItem["Description"];
                                }

                                // Called once per result row, after the new material row is filled
                                // and before it is added.
                                AllocateBinQuantities(drBillMeterial);

                                DTReturnTable.Rows.Add(drInvoiceMeterial);
                            }

                            //目标数据合并
                            UpdateUsedQuantities((DataView)DTReturnTable.DefaultView, (DataView)dt_Material.GetEditableDataView().ToTable().DefaultView);

                            ((AdapterResultGrid)Adapter1).ImportMultiInputData(DTReturnTable);
                        }


                        //下料单
                        this.optimizeResult.ResultAdapter = Adapter1;
                        // Copy gives optimizeResult its own table of the rows that were sent to
                        // the optimizer, independent of DTOInvoiceDetail.
                        this.optimizeResult.MaterialDetail = (DataTable)DTOInvoiceDetail.Copy();

                        // Reads back whatever the result grid now holds, which may include rows
                        // without an item code.
                        this.optimizeResult.DTOptimizeResult = (DataTable)ControlHelper.ToSourceDataTable(ControlHelper.GetDataSource(Adapter1));
                        // Walks backwards because deleting a newly added row removes it from Rows
                        // at once. Going from the end keeps the remaining indices valid.
                        for (int j = this.optimizeResult.DTOptimizeResult.Rows.Count - 1; j >= 0; j--)
                        {
                            DataRow dr = (DataRow)this.optimizeResult.DTOptimizeResult.Rows[j];
                            if (dr.RowState != DataRowState.Deleted && dr["ItemNCodeID"] == System.DBNull.Value)
                            {
                                dr.Delete();
                            }
                        }
                        // Commits the deletions so the table keeps only rows with an item code,
                        // all marked unchanged.
                        this.optimizeResult.DTOptimizeResult.AcceptChanges();
                    }
                }
            }
            catch (Exception ee)
            {
                // Shows any failure from the whole run, including conversion errors from bad cell
                // values, as one error message.
                this.ShowErrorMessage(ee);
            }
        }
    }
}
