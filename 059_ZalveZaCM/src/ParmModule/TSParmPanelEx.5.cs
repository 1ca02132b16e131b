/*
 * Event handlers for the parameter editors on this panel. Each one reads the data row attached to
 * the sending editor, takes fields such as ParmCodeContent or BOMParmCode from it, and passes the
 * result on through helper calls or a raised event. The price handler gathers names and values
 * from every editor on panelMove1 for codes 138 to 141. The size handler scans the whole parameter
 * value table for W and H size codes and raises TSSelectedBOMParmCodeChanged. Every handler except
 * khy catches its own exceptions and passes them to kmu, so no exception leaves these handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZalveZa.CM;
using ZalveZa.CM.Controls;
using ZalveZa.Controls;
using ZalveZa.SLDBAction.IArgs;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;
namespace ZalveZa.CM.ParmModule
{
    public partial class TSParmPanelEx : TSAutoPanel
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void khw(object e, EventArgs o)
        {
            try
            {
                DataRow value = this.kll((ITSEditorNew)e) as DataRow;
                // A DBNull content becomes 0. That falls outside 138..141, so the method does
                // nothing further.
                int num = this.klm(value, "ParmCodeContent") is DBNull ? 0 : this.klv(this.klm(value, "ParmCodeContent"));
                if (num >= 138 && num <= 141)
                {
                    string priceValue1 = "";
                    string priceValue2 = "";
                    string priceValue3 = "";
                    string priceValue4 = "";
                    string priceValue5 = "";
                    string priceName1 = "";
                    string priceName2 = "";
                    string priceName3 = "";
                    string priceName4 = "";
                    string priceName5 = "";
                    // Every editor in DictControlRect is visited, not only the sender, so the
                    // arguments reflect the whole panel. If two editors share a code, the one
                    // visited last sets that slot.
                    foreach (Control key in this.panelMove1.DictControlRect.Keys)
                    {
                        // A key that is not a TSParmEditor reaches klk as null. A null result
                        // skips that key.
                        Control editor = (Control)this.klk(key as TSParmEditor);
                        if (editor == null)
                        {
                            continue;
                        }

                        DataRow row = this.kll(editor) as DataRow;
                        // A DBNull code becomes 0, and 0 matches no case below, so that editor
                        // adds nothing.
                        int codeContent = this.klm(row, "ParmCodeContent") is DBNull ? 0 : this.kmz(this.kma(this.klm(row, "ParmCodeContent").ToString(), new char[0]));
                        switch (codeContent)
                        {
                            // Each code from 138 to 141 fills slot 1 to 4 in turn. For example, an
                            // editor whose row holds 140 sets priceName3 and priceValue3.
                            case 138:
                                priceName1 = (string)this.kma(this.klm(row, "BOMParmName").ToString(), new char[0]);
                                priceValue1 = this.kou((TSEditor)editor).ToString();
                                break;
                            case 139:
                                priceName2 = (string)this.kma(this.klm(row, "BOMParmName").ToString(), new char[0]);
                                priceValue2 = this.kou((TSEditor)editor).ToString();
                                break;
                            case 140:
                                priceName3 = (string)this.kma(this.klm(row, "BOMParmName").ToString(), new char[0]);
                                priceValue3 = this.kou((TSEditor)editor).ToString();
                                break;
                            case 141:
                                priceName4 = (string)this.kma(this.klm(row, "BOMParmName").ToString(), new char[0]);
                                priceValue4 = this.kou((TSEditor)editor).ToString();
                                break;
                        }
                    }

                    ParamAddPriceValueEventArgs priceArgs = new ParamAddPriceValueEventArgs();
                    priceArgs.ParmDoorPriceAddMinusValue1 = priceValue1;
                    priceArgs.ParmDoorPriceAddMinusValue2 = priceValue2;
                    priceArgs.ParmDoorPriceAddMinusValue3 = priceValue3;
                    priceArgs.ParmDoorPriceAddMinusValue4 = priceValue4;
                    priceArgs.ParmDoorPriceAddMinusValue5 = priceValue5;
                    priceArgs.ParmDoorPriceAddMinusName1 = priceName1;
                    priceArgs.ParmDoorPriceAddMinusName2 = priceName2;
                    priceArgs.ParmDoorPriceAddMinusName3 = priceName3;
                    priceArgs.ParmDoorPriceAddMinusName4 = priceName4;
                    priceArgs.ParmDoorPriceAddMinusName5 = priceName5;
                    // The sender is passed along with the arguments, so the receiver can tell
                    // which editor started the collection.
                    this.kov(this, e, priceArgs);
                }
            }
            catch (Exception ex)
            {
                this.kmu(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void khx(object e, EventArgs o)
        {
            try
            {
                // A sender that is not a TSCheckBox throws here. The catch below takes it, and kiw
                // is not called.
                TSCheckBox tSCheckBox = (TSCheckBox)e;
                DataRow value = this.kll(tSCheckBox) as DataRow;
                int num = this.klm(value, "ParmCodeContent") is DBNull ? 0 : this.kmz(this.kma(this.klm(value, "ParmCodeContent").ToString(), new char[0]));
                // The content code, with DBNull read as 0, goes to kiw together with the value kow
                // reads from the check box.
                this.kiw(num, this.kow(tSCheckBox));
            }
            catch (Exception ex)
            {
                this.kmu(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void khy(object e, PromptClickEventArgs o)
        {
            // Unlike the other handlers, this call has no try/catch, so any exception from kox
            // leaves the handler.
            this.kox(o, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void khz(object e, EventArgs o)
        {
            try
            {
                string text = (string)this.kma(this.klm(this.kll((ITSEditorNew)e) as DataRow, "BOMParmCode").ToString(), new char[0]);
                // Only the BOMParmCode of the sender's row is passed on. The row's other fields
                // are not read here.
                this.kja(text);
            }
            catch (Exception ex)
            {
                this.kmu(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void kia(object e, EventArgs o)
        {
            string parmCode = null;
            string parmValue = null;
            string codeContent = null;
            decimal number = default(decimal);
            try
            {
                string text = (string)this.kma(this.klm(this.kll(e as ITSEditorNew) as DataRow, "BOMParmCode").ToString(), new char[0]);
                string structCode = text;
                // When kku matches the edited code against H, the struct code sent onward becomes
                // W instead of the edited code.
                if (this.kku(text, "H"))
                {
                    structCode = "W";
                }

                // Codes that koy/koz match to neither W nor H return here. The table is not read
                // and no event is raised.
                if (!this.koz(this.koy(text), "W") && !this.koz(this.koy(text), "H"))
                {
                    return;
                }

                DataTable dataTable;
                this.GetParmValueTable(out dataTable);
                string content15Value = "";
                string content3Value = "";
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                // Thirty-two size codes: W and H, each also with suffixes 1 to 15. A row counts as
                // a size row if koy of its code matches any of them through kji.
                string[] sizeCodes = new string[]
                {
                    "W", "W1", "W2", "W3", "W4", "W5", "W6", "W7", "W8", "W9", "W10", "W11", "W12", "W13", "W14", "W15",
                    "H", "H1", "H2", "H3", "H4", "H5", "H6", "H7", "H8", "H9", "H10", "H11", "H12", "H13", "H14", "H15"
                };
                IEnumerator enumerator = (IEnumerator)this.kpa(this.klc(dataTable));
                try
                {
                    // The enumerator is driven by hand so that the finally block below always gets
                    // to dispose of it, even after the break.
                    while (this.kmj(enumerator))
                    {
                        DataRow dataRow = (DataRow)this.klz(enumerator);
                        parmCode = (string)this.kma(this.klm(dataRow, "BOMParmCode").ToString(), new char[0]);
                        parmValue = (string)this.kma(this.klm(dataRow, "BOMParmValue").ToString(), new char[0]);
                        codeContent = (string)this.kma(this.klm(dataRow, "ParmCodeContent").ToString(), new char[0]);

                        bool isSizeCode = false;
                        foreach (string sizeCode in sizeCodes)
                        {
                            if (this.kji(this.koy(parmCode), sizeCode))
                            {
                                isSizeCode = true;
                                break;
                            }
                        }

                        // Rows whose value does not parse as a decimal are left out of the
                        // dictionary. They can still supply the content 3 or 15 values below.
                        if (isSizeCode && decimal.TryParse(parmValue, out number))
                        {
                            // When this holds, kpc is applied to the dictionary and the scan stops
                            // at once. Later rows, including any content 3 or 15 row after it, are
                            // never read.
                            if (this.kku(this.kma(parmValue, new char[0]), "") || this.kpb(number, decimal.Zero))
                            {
                                this.kpc(dictionary);
                                break;
                            }

                            // The first row for a code wins, and repeats are ignored. The value is
                            // formatted with "0", so 1200.4 is stored as "1200".
                            if (!dictionary.ContainsKey(parmCode))
                            {
                                dictionary.Add(parmCode, number.ToString("0"));
                            }
                        }

                        // Content codes are compared as strings. If several rows carry "3" or
                        // "15", the last one read sets the value.
                        if (this.kji(codeContent, "3"))
                        {
                            content3Value = (string)this.kma(parmValue, new char[0]);
                        }

                        if (this.kji(codeContent, "15"))
                        {
                            content15Value = (string)this.kma(parmValue, new char[0]);
                        }
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        this.kmk(disposable);
                    }
                }

                // With no TSSelectedBOMParmCodeChanged handler, the table is still scanned, but no arguments are built.
                if (this.TSSelectedBOMParmCodeChanged != null)
                {
                    // The dictionary, the struct code and the content 3 and 15 values travel
                    // together in one argument object.
                    TSSLDoorStructHeaderParamValueArgs args = new TSSLDoorStructHeaderParamValueArgs(dictionary, structCode, content3Value, content15Value);
                    this.kpd(this.TSSelectedBOMParmCodeChanged, e, args);
                }
            }
            catch (Exception ex)
            {
                this.kmu(ex);
            }
        }
    }
}
