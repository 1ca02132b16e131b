/*
 * Adapts an item-with-batch result grid for picking combination materials and the two child colors
 * that make up a combined color. After the base grid columns are built, the ItemNCode column's
 * ListColumns are replaced with four fields. The two prompt handlers add the "IsCutoffMeterial =
 * 1" filter for ItemNCode lookups, one on the prompt's CriteriaCustomer and one on the
 * "CustomCriteria" page parameter. The color handlers keep ItemAttrib4 and the
 * ChildAItemColor/ChildBItemColor pair in step in both directions: a prompt pick splits
 * ItemAttrib4 into the two child cells, and editing either child cell rebuilds ItemAttrib4.
 */
#region Using directives

using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.Forms;
using ZalveZa.Helper;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.IAdapter;
using ZalveZa.UIControl;
#endregion

namespace ZalveZa.PT.Adapter
{
    public partial class PTOuterOrderDetail4CombinationAddDetail_Result : ItemWithBatch_Result
    {
        public override void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {
            // The base call must come first, because it creates the grid columns that the lookup
            // below depends on.
            base.CreateGridColumn(args);
            // The "as" cast gives null if ItemNCode is missing or is another column type, and the
            // next line would then throw.
            TSDataGridViewTextBoxColumn sizeColumn = grdMain.Columns["ItemNCode"] as TSDataGridViewTextBoxColumn;

            // Clearing first means the base class's list fields are replaced, not added to,
            // leaving exactly these four in this order.
            sizeColumn.ListColumns.Clear();
            sizeColumn.ListColumns.Add("ItemNCode");
            sizeColumn.ListColumns.Add("NCodeName");
            sizeColumn.ListColumns.Add("ItemAttrib1");
            sizeColumn.ListColumns.Add("ItemAttrib4");
        }

        /// <summary>
        /// Adds the cut-off-material filter to CriteriaCustomer for the ItemNCode column, matched
        /// here by DataPropertyName; header cells (index -1) are skipped.
        /// </summary>
        void grdMain_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0)
                {
                    if (e.RowIndex >= 0)
                    {
                        if (grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ItemNCode"))
                        {
                            // Existing criteria are kept and joined with " and ", so "Type = 2"
                            // becomes "Type = 2 and IsCutoffMeterial = 1"; an empty or null value
                            // becomes just the new condition.
                            if (!string.IsNullOrEmpty(e.CriteriaCustomer))
                            {
                                e.CriteriaCustomer = e.CriteriaCustomer + " and ";
                            }
                            e.CriteriaCustomer = e.CriteriaCustomer + "IsCutoffMeterial = 1";
                        }
                    }
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// Puts the same filter into the "CustomCriteria" page parameter, but this handler matches
        /// the column by Name rather than DataPropertyName.
        /// </summary>
        void grdMain_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0)
                {
                    if (e.RowIndex >= 0)
                    {
                        // TrimEnd with an empty char array trims trailing whitespace.
                        if (grdMain.Columns[e.ColumnIndex].Name.ToString().TrimEnd(new char[] { }) == "ItemNCode")
                        {
                            string sCriteriaNew = "IsCutoffMeterial = 1";

                            // An existing CustomCriteria value is extended with " and "; if the
                            // key is missing, it is added holding only the new condition.
                            if (e.PageParms.ContainsKey("CustomCriteria"))
                            {
                                string sCustomCriteria = e.PageParms["CustomCriteria"].ToString().TrimEnd(new char[] { });

                                if (sCustomCriteria != "")
                                {
                                    sCustomCriteria = sCustomCriteria + " and ";
                                }
                                sCustomCriteria = sCustomCriteria + sCriteriaNew;
                                e.PageParms["CustomCriteria"] = sCustomCriteria;
                            }
                            else
                            {
                                e.PageParms.Add("CustomCriteria", sCriteriaNew);
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// Rebuilds ItemAttrib4 from the two child colors whenever either child color cell changes.
        /// </summary>
        void AdapterUIController_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0)
                {
                    if (e.RowIndex >= 0)
                    {

                        // The switch is on DataPropertyName, so the bound field decides which
                        // branch runs, not the column's Name.
                        string ClmnName = grdMain.Columns[e.ColumnIndex].DataPropertyName;

                        DataRowView drv = grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;

                        // Both branches read both cells, so they produce the same result whichever
                        // child changed. DBNull counts as empty.
                        if (ClmnName == "ChildAItemColor")
                        {
                            string SelectedA = ""; string SelectedB = ""; string value = "";
                            if(drv["ChildAItemColor"] != DBNull.Value)
                            {
                                SelectedA = drv["ChildAItemColor"].ToString();
                            }
                            else
                            {
                                SelectedA = "";
                            }

                            if (drv["ChildBItemColor"] != DBNull.Value)
                            {
                                SelectedB = drv["ChildBItemColor"].ToString();
                            }
                            else
                            {
                                SelectedB = "";
                            }

                            // With A "red" and B "blue" the value is "AredBblue"; with only A it
                            // is "red"; with only B it is "blue"; with neither it is "".
                            if (SelectedA != "")
                            {
                                if (SelectedB != "")
                                {
                                    value = string.Format("A{0}B{1}", SelectedA, SelectedB);
                                }
                                else
                                {
                                    value = SelectedA;
                                }
                            }
                            else
                            {
                                if (SelectedB != "")
                                {
                                    value = SelectedB;
                                }
                            }

                            // Written through the DataRowView, so the bound row is changed
                            // directly. CellPromptReturn parses this "A…B…" form back into the two
                            // children.
                            drv["ItemAttrib4"] = value;
                        }
                        else if (ClmnName == "ChildBItemColor")
                        {
                            // Same rebuild as the ChildAItemColor branch, run when the B color
                            // changes.
                            string SelectedA = ""; string SelectedB = ""; string value = "";
                            if (drv["ChildAItemColor"] != DBNull.Value)
                            {
                                SelectedA = drv["ChildAItemColor"].ToString();
                            }
                            else
                            {
                                SelectedA = "";
                            }

                            if (drv["ChildBItemColor"] != DBNull.Value)
                            {
                                SelectedB = drv["ChildBItemColor"].ToString();
                            }
                            else
                            {
                                SelectedB = "";
                            }

                            if (SelectedA != "")
                            {
                                if (SelectedB != "")
                                {
                                    value = string.Format("A{0}B{1}", SelectedA, SelectedB);
                                }
                                else
                                {
                                    value = SelectedA;
                                }
                            }
                            else
                            {
                                if (SelectedB != "")
                                {
                                    value = SelectedB;
                                }
                            }

                            // Same write-back of the combined value as for the A color.
                            drv["ItemAttrib4"] = value;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);

            }
        }

        /// <summary>
        /// Cancels every edit that starts in ItemAttrib4, so the value can only come from the child
        /// colors or a prompt pick.
        /// </summary>
        void AdapterUIController_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0)
                {
                    if (e.RowIndex >= 0)
                    {
                        if (grdMain.Columns[e.ColumnIndex].DataPropertyName == "ItemAttrib4")
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);

            }
        }

        /// <summary>
        /// After an ItemNCode prompt returns a row, splits that row's ItemAttrib4 into the
        /// ChildAItemColor and ChildBItemColor cells of the grid row.
        /// </summary>
        private void AdapterUIController_CellPromptReturn(object sender, CellPromptReturnArgs e)
        {
            try
            {
                DataRow dr = e.SelectedDataRow;
                // A null selection, or a prompt from any column other than ItemNCode, leaves the
                // row unchanged.
                if (dr == null)
                {
                    return;
                }

                if (grdMain.Columns[e.ColumnIndex].Name != "ItemNCode")
                {
                    return;
                }

                string SelectedColor = dr["ItemAttrib4"].ToString().Trim();

                // Only a value containing both letters is split. Any other value goes whole into
                // ChildAItemColor, and ChildBItemColor is cleared.
                if (SelectedColor.Contains("A") && SelectedColor.Contains("B"))
                {
                    string aL = SelectedColor; string bL = SelectedColor;
                    int aIndex = SelectedColor.IndexOf("A");
                    int bIndex = SelectedColor.IndexOf("B");

                    if (aIndex > -1 && bIndex > -1)
                    {
                        // A-first form, A at position 0: for "AredBblue", bIndex is 4, so aL =
                        // Substring(1, 3) = "red" and bL = Substring(5) = "blue". A trailing "B"
                        // gives an empty bL.
                        if (bIndex > aIndex && aIndex == 0)
                        {
                            aL = SelectedColor.Substring(1, bIndex - 1);
                            if (bIndex == SelectedColor.Length - 1)
                            {
                                bL = string.Empty;
                            }
                            else
                            {
                                bL = SelectedColor.Substring(bIndex + 1);
                            }
                        }
                        else
                        {
                            // Otherwise the B part is taken from position 1 up to the A: for
                            // "BredAblue", aIndex is 4, so bL = "red" and aL = "blue". A trailing
                            // "A" gives an empty aL.
                            bL = SelectedColor.Substring(1, aIndex - 1);
                            if (aIndex == SelectedColor.Length - 1)
                            {
                                aL = string.Empty;
                            }
                            else
                            {
                                aL = SelectedColor.Substring(aIndex + 1);
                            }
                        }
                    }

                    // Writing through the grid cells, not the DataRowView, can raise the
                    // cell-changed handler, which rebuilds ItemAttrib4 from these parts.
                    grdMain["ChildAItemColor", e.RowIndex].Value = aL;
                    grdMain["ChildBItemColor", e.RowIndex].Value = bL;
                }
                else
                {
                    grdMain["ChildAItemColor", e.RowIndex].Value = SelectedColor;
                    grdMain["ChildBItemColor", e.RowIndex].Value = "";
                }
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

    }
}
