using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.CM.ParmModule
{
    public partial class TSBillParmPanelEx
    {
        private void HandlerDoorPriceAddMinus_EventChange(object sender, EventArgs e)
        {
            try
            {
                DataRow dr = (sender as ZalveZa.UIBase_Perm.Controls.ITSEditorNew).Tag as DataRow;
                int iTid = dr["ParmCodeContent"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ParmCodeContent"]);//类型ID
                // Only type IDs 138 to 141 go on to gather the add/subtract items. Edits of any
                // other type are ignored.
                if (iTid >= 138 && iTid <= 141)//有可能是门价增减项参数
                {
                    string sAddMinValue1 = "";
                    string sAddMinValue2 = "";
                    string sAddMinValue3 = "";
                    string sAddMinValue4 = "";
                    string sAddMinValue5 = "";

                    string sAddMinName1 = "";
                    string sAddMinName2 = "";
                    string sAddMinName3 = "";
                    string sAddMinName4 = "";
                    string sAddMinName5 = "";

                    // Every editor in jjx is scanned, not just the sender, so each event carries
                    // the current text of all four items. A slot whose type is missing stays an
                    // empty string.
                    foreach (Control ctrlItem in jjx.Controls)
                    {
                        DataRow drItem;
                        if (ctrlItem is ZalveZa.Controls.TSEditor)
                        {
                            drItem = ctrlItem.Tag as DataRow;
                            // TrimEnd is applied before the conversion. Text that is not a number
                            // throws, and the error goes to the catch below, so no event is
                            // raised.
                            int iItemTid = drItem["ParmCodeContent"] == DBNull.Value ? 0 : Convert.ToInt32(drItem["ParmCodeContent"].ToString().TrimEnd());
                            switch (iItemTid)
                            {
                                case 138:
                                    sAddMinValue1 = (ctrlItem as ZalveZa.Controls.TSEditor).Text.ToString();
                                    sAddMinName1 = (string)drItem["BOMParmName"].ToString().TrimEnd();
                                    break;
                                case 139:
                                    sAddMinValue2 = (ctrlItem as ZalveZa.Controls.TSEditor).Text.ToString();
                                    sAddMinName2 = (string)drItem["BOMParmName"].ToString().TrimEnd();
                                    break;
                                case 140:
                                    sAddMinValue3 = (ctrlItem as ZalveZa.Controls.TSEditor).Text.ToString();
                                    sAddMinName3 = (string)drItem["BOMParmName"].ToString().TrimEnd();
                                    break;
                                case 141:
                                    sAddMinValue4 = (ctrlItem as ZalveZa.Controls.TSEditor).Text.ToString();
                                    sAddMinName4 = (string)drItem["BOMParmName"].ToString().TrimEnd();
                                    break;
                            }
                        }
                    }
                    // Slot 5 is never filled from any type ID, so Value5 and Name5 are always sent
                    // as empty strings.
                    ZalveZa.CM.Controls.ParamAddPriceValueEventArgs para = new ZalveZa.CM.Controls.ParamAddPriceValueEventArgs();
                    para.ParmDoorPriceAddMinusValue1 = sAddMinValue1;
                    para.ParmDoorPriceAddMinusValue2 = sAddMinValue2;
                    para.ParmDoorPriceAddMinusValue3 = sAddMinValue3;
                    para.ParmDoorPriceAddMinusValue4 = sAddMinValue4;
                    para.ParmDoorPriceAddMinusValue5 = sAddMinValue5;

                    para.ParmDoorPriceAddMinusName1 = sAddMinName1;
                    para.ParmDoorPriceAddMinusName2 = sAddMinName2;
                    para.ParmDoorPriceAddMinusName3 = sAddMinName3;
                    para.ParmDoorPriceAddMinusName4 = sAddMinName4;
                    para.ParmDoorPriceAddMinusName5 = sAddMinName5;

                    OnParmDoorPriceAddMinusValueChange(sender, para);
                }
            }
            catch (Exception ex)
            { TSExceptionProcess.ExceptionHand(ex); }
        }

        private void HandlerAttributeValueChange_EventChange(object sender, System.EventArgs e)
        {
            try
            {
                // This is a hard cast, so the handler is only for TSCheckBox senders. Any other
                // sender throws, and that error goes to ExceptionHand.
                TSCheckBox ctlCheckBox = (TSCheckBox)sender;
                DataRow dr = ctlCheckBox.Tag as DataRow;
                // A null ParmCodeContent becomes attribute 0. The check state then sets or clears
                // that attribute.
                int iValue = dr["ParmCodeContent"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ParmCodeContent"].ToString().TrimEnd());
                SetAttributeValue(iValue, ctlCheckBox.Checked);
            }
            catch (Exception ex)
            {
                TSExceptionProcess.ExceptionHand(ex);
            }
        }

        private void HandlerPromptClick_EventPromptClick(object sender, PromptClickEventArgs e)
        {
            try
            {
                base.OpenItemParmInNewWindow(e, true);
            }
            catch (Exception ex)
            {
                TSExceptionProcess.ExceptionHand(ex);
            }
        }

        /// <summary>
        /// This handler has no try/catch. A null sender, or a null Tag on it, throws straight to
        /// the caller.
        /// </summary>
        private void HandlerPopReturnParmValueChanged_EventPopReturnParmValueChanged(object sender, WP.PopReturnParmValueArgs e)
        {
            Control ctrl = sender as Control;
            if (e.DTSelect != null)
            {
                // The entry is removed and then added again, so a reselect replaces the stored
                // table without a duplicate-key error.
                if (jke.ContainsKey(e.miBOMDoorParmID))
                {
                    jke.Remove(e.miBOMDoorParmID);
                }
                jke.Add(e.miBOMDoorParmID, e.DTSelect);
            }
            else if (e.bIsDelete)
            {
                if (jke.ContainsKey(e.miBOMDoorParmID))
                {
                    jke.Remove(e.miBOMDoorParmID);
                }
            }
            // The label text shows the selected row count, for example "已设置3行" for a table with 3
            // rows. It is empty when nothing is selected.
            if (jjb.ContainsKey(ctrl.Tag.ToString()))
            {
                SetControlText(jjb[ctrl.Tag.ToString()], (e.DTSelect == null ? "" : ("已设置" + e.DTSelect.Rows.Count.ToString() + "行")));
            }
        }

        private void HandlerTextBoxP_EventShowContextMenu(object sender, System.EventArgs e)
        {
            try
            {
                DataRow dr = (sender as ZalveZa.UIBase_Perm.Controls.ITSEditorNew).Tag as DataRow;
                // The editor's parameter code names the column that the context pop-up works on.
                string sColumnName = (string)dr["BOMParmCode"].ToString().TrimEnd();
                base.DoTSPop(sColumnName);
            }
            catch (Exception ex)
            { TSExceptionProcess.ExceptionHand(ex); }
        }

        private void HandlerDataPartParmEditor_EventTextChanged(object sender, System.EventArgs e)
        {
            string sRowParmCode;
            string sBomParmValue;
            string sFindCodeContent;

            try
            {
                ZalveZa.UIBase_Perm.Controls.ITSEditorNew ctrlItemThis = sender as ZalveZa.UIBase_Perm.Controls.ITSEditorNew;
                DataRow drThis = ctrlItemThis.Tag as DataRow;

                string sBomParmCode = (string)drThis["BOMParmCode"].ToString().TrimEnd();

                string sBomParmCodeTemp = sBomParmCode;

                // "H" is reported to the listener as "W", so a height edit is passed on with the
                // same code as a width edit. Only the exact "H" is mapped: "H1" and lowercase "h"
                // keep their own codes.
                if (sBomParmCode.Equals("H"))
                {
                    sBomParmCodeTemp = "W";
                }

                //获取修改的参数是否是宽度或高度,以控制特性的改变.
                if (!sBomParmCode.ToUpper().StartsWith("W") &&
                    !sBomParmCode.ToUpper().StartsWith("H"))
                { return; }

                DataTable dtParmValue;
                // The whole parameter table is rescanned on every keystroke in a W/H editor, so
                // the event always reflects all current sizes.
                GetParmValueTable(out dtParmValue);
                string sWidth = "";
                string sHeight = "";

                Dictionary<string, string> dicParmAdd = new Dictionary<string, string>();

                foreach (DataRow dr in dtParmValue.Rows)
                {
                    sRowParmCode = (string)dr["BOMParmCode"].ToString().TrimEnd();
                    sBomParmValue = (string)dr["BOMParmValue"].ToString().TrimEnd();
                    decimal dAddAttributeValue;
                    sFindCodeContent = (string)dr["ParmCodeContent"].ToString().TrimEnd();

                    bool bIsSizeCode = false;
                    // The match is on the uppercased code, but the dictionary key keeps the row's
                    // own casing.
                    switch (sRowParmCode.ToUpper())
                    {
                        case "W":
                        case "W1":
                        case "W2":
                        case "W3":
                        case "W4":
                        case "W5":
                        case "W6":
                        case "W7":
                        case "W8":
                        case "W9":
                        case "W10":
                        case "W11":
                        case "W12":
                        case "W13":
                        case "W14":
                        case "W15":
                        case "H":
                        case "H1":
                        case "H2":
                        case "H3":
                        case "H4":
                        case "H5":
                        case "H6":
                        case "H7":
                        case "H8":
                        case "H9":
                        case "H10":
                        case "H11":
                        case "H12":
                        case "H13":
                        case "H14":
                        case "H15":
                            bIsSizeCode = true;
                            break;
                    } //end switch

                    if (bIsSizeCode && decimal.TryParse(sBomParmValue, out dAddAttributeValue))
                    {
                        // Any size row that parses to zero clears everything gathered so far and
                        // ends the scan. The event then gets an empty dictionary, even if earlier
                        // rows had valid sizes. An empty string never reaches here because
                        // TryParse fails on it.
                        if (sBomParmValue.TrimEnd().Equals("") || dAddAttributeValue == 0)
                        {
                            dicParmAdd.Clear();
                            break;
                        }
                        // Only the first row seen for a code is kept, so a later duplicate code
                        // cannot overwrite it. Values are formatted with "0", which rounds to a
                        // whole number: 1200.6 becomes "1201".
                        if (!dicParmAdd.ContainsKey(sRowParmCode))
                        {
                            dicParmAdd.Add(sRowParmCode, dAddAttributeValue.ToString("0"));
                        }
                    }

                    // The height and width come from the ParmCodeContent values "3" and "15", not
                    // from the W/H codes. If several rows match, the last one wins. If none match,
                    // an empty string is sent.
                    if (sFindCodeContent == "3")
                    {
                        sHeight = sBomParmValue.TrimEnd();
                    }
                    if (sFindCodeContent == "15")
                    {
                        sWidth = sBomParmValue.TrimEnd();
                    }
                } //end foreach

                // The size event is only raised when a listener is attached. Without one, the scan
                // above still runs but has no effect.
                if (TSSelectedBOMParmCodeChanged != null)
                {
                    ZalveZa.SLDBAction.IArgs.TSSLDoorStructHeaderParamValueArgs args = new ZalveZa.SLDBAction.IArgs.TSSLDoorStructHeaderParamValueArgs(dicParmAdd, sBomParmCodeTemp, sHeight, sWidth);
                    TSSelectedBOMParmCodeChanged(sender, args);
                }

            }
            catch (Exception ex)
            { TSExceptionProcess.ExceptionHand(ex); }
        }
    }
}
