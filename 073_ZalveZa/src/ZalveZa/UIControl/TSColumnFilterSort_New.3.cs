/*
 * Builds and checks the value tree in a column filter popup. Each of the three fill methods reads
 * the column's DataPropertyName values from GetFilteredTable and collects the distinct non-blank
 * values into a list field that is reused between calls. It then sorts them, adds them under
 * rootNode, and adds a blank node last if any row was blank. The date variant nests the values by
 * year, month and day, and gives each node a string Tag. ApplyFilterValues and ResetNodeChecks
 * then compare those nodes with the column's List-mode ValueList, so they must run after a fill.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace ZalveZa.UIControl
{
    public partial class TSColumnFilterSort_New : PopupWindow
    {
        #region FillTextFilterNodes
        /// <summary>
        /// Fills the tree with one node per distinct trimmed text value, sorted with the default
        /// string comparer, and adds a blank node when an empty value was seen.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillTextFilterNodes()
        {
            int i = 0, j = 0;
            string fieldName = null;
            DataTable dt = null;
            DataRow dr = null;
            string strValue;
            bool blnExistBlankValue = false;
            Type columnType;

            // The list field is cleared rather than reallocated, so each fill starts from an empty
            // set.
            if (distinctStrings != null)
                distinctStrings.Clear();
            else
                distinctStrings = new List<string>();

            blnExistBlankValue = false;
            fieldName = filterColumn.DataPropertyName;
            dt = GetFilteredTable();

            if (dt != null && dt.Rows.Count > 0)
            {
                j = dt.Rows.Count;
                for (i = 0; i < j; i++)
                {
                    dr = dt.Rows[i];
                    // Rows with a non-empty _RowType value are left out of the value list. This
                    // applies only when the table has that column.
                    if (dt.Columns.Contains("_RowType") && dr["_RowType"].ToString() != "")
                        continue;
                    // DBNull.ToString() gives an empty string, so null cells count as blank here.
                    // Trimming the end merges "ab " with "ab" and turns whitespace-only cells into
                    // blanks.
                    strValue = dr[fieldName].ToString().TrimEnd();
                    if (strValue == "")
                    {
                        blnExistBlankValue = true;
                        continue;
                    }
                    // This is a linear Contains, so building the list is quadratic in the number
                    // of distinct values.
                    if (distinctStrings.Contains(strValue))
                        continue;
                    distinctStrings.Add(strValue);
                }
            }

            if (dt != null)
            {
                columnType = dt.Columns[fieldName].DataType;
                // For byte and bool columns the blank node is suppressed, even when null cells
                // were found.
                if (columnType == typeof(byte) || columnType == typeof(bool))
                    blnExistBlankValue = false;
            }

            if (distinctStrings.Count > 0)
            {
                distinctStrings.Sort();

                j = distinctStrings.Count;
                for (int k = 0; k < j; k++)
                {
                    valueTreeView.TreeNodeAdd(rootNode.Nodes, distinctStrings[k], true);
                }
            }

            if (blnExistBlankValue)
            {
                // The blank node is added after the sorted values, so it always appears last.
                valueTreeView.TreeNodeAdd(rootNode.Nodes, "(空白)", true);
            }

            rootNode.Expand();
        }
        #endregion

        #region FillDecimalFilterNodes
        /// <summary>
        /// Works the same way as the text variant, but it dedupes and sorts numerically, so 10
        /// follows 9 instead of 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillDecimalFilterNodes()
        {
            int i = 0, j = 0;
            string fieldName = null;
            DataTable dt = null;
            DataRow dr = null;
            object Value = null;
            decimal decValue;
            bool blnExistBlankValue = false;

            if (decimalValues != null)
                decimalValues.Clear();
            else
                decimalValues = new List<decimal>();

            blnExistBlankValue = false;
            fieldName = filterColumn.DataPropertyName;
            dt = GetFilteredTable();

            if (dt != null && dt.Rows.Count > 0)
            {
                j = dt.Rows.Count;
                for (i = 0; i < j; i++)
                {
                    dr = dt.Rows[i];
                    if (dt.Columns.Contains("_RowType") && dr["_RowType"].ToString() != "")
                        continue;
                    Value = dr[fieldName];
                    // Only null and DBNull count as blank here. Convert.ToDecimal throws on a
                    // value it cannot convert, which ends the fill.
                    if (Value == null || Value == DBNull.Value)
                    {
                        blnExistBlankValue = true;
                        continue;
                    }
                    decValue = Convert.ToDecimal(Value);
                    // Decimal equality ignores scale, so 1.5 and 1.50 produce a single node.
                    if (decimalValues.Contains(decValue))
                        continue;
                    decimalValues.Add(decValue);
                }
            }

            if (decimalValues.Count > 0)
            {
                decimalValues.Sort();

                j = decimalValues.Count;
                for (int k = 0; k < j; k++)
                {
                    // The format allows up to ten decimal places and drops trailing zeros. For
                    // example, 2.50 shows as "2.5" and 3.000 shows as "3".
                    valueTreeView.TreeNodeAdd(rootNode.Nodes, decimalValues[k].ToString("0.##########"), true);
                }
            }

            if (blnExistBlankValue)
            {
                valueTreeView.TreeNodeAdd(rootNode.Nodes, "(空白)", true);
            }

            rootNode.Expand();
        }
        #endregion

        #region FillDateFilterNodes
        /// <summary>
        /// Builds a year, month and day hierarchy from the distinct dates. The Tags it sets are the
        /// strings that CheckNodesByValues matches against the saved ValueList.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FillDateFilterNodes()
        {
            int i = 0, j = 0;
            string fieldName = null;
            DataTable dt = null;
            DataRow dr = null;
            object Value = null;
            DateTime dtValue;
            bool blnExistBlankValue = false;
            DateTime tmpDateTime;
            TreeNode NodeYear = null;
            TreeNode NodeMonth = null;
            TreeNode NodeDay = null;
            int prevValueYear = 0;
            int prevValueMonth = 0;
            int year, month;

            if (dateValues != null)
                dateValues.Clear();
            else
                dateValues = new List<DateTime>();

            blnExistBlankValue = false;
            fieldName = filterColumn.DataPropertyName;
            dt = GetFilteredTable();

            if (dt != null && dt.Rows.Count > 0)
            {
                j = dt.Rows.Count;
                for (i = 0; i < j; i++)
                {
                    dr = dt.Rows[i];
                    if (dt.Columns.Contains("_RowType") && dr["_RowType"].ToString() != "")
                        continue;
                    Value = dr[fieldName];
                    if (Value == null || Value == DBNull.Value)
                    {
                        blnExistBlankValue = true;
                        continue;
                    }
                    dtValue = Convert.ToDateTime(Value);
                    // Values less than 24 hours apart from a date already kept are dropped. Which
                    // one survives depends on row order, because the list is sorted only
                    // afterwards.
                    if (ContainsNearbyDate(dateValues, dtValue))
                        continue;
                    dateValues.Add(dtValue);
                }
            }

            if (dateValues.Count > 0)
            {
                // Sorting is required, because the grouping below opens a new year or month node
                // only when the value changes from the previous entry.
                dateValues.Sort();

                j = dateValues.Count;
                for (int k = 0; k < j; k++)
                {
                    tmpDateTime = dateValues[k];
                    year = tmpDateTime.Year;
                    month = tmpDateTime.Month;
                    // A new year always opens a new month node as well, even if the month number
                    // equals the previous one. This keeps the same month of two different years
                    // apart.
                    if (prevValueYear != year)
                    {
                        prevValueYear = year;
                        prevValueMonth = month;
                        // The year Tag is the bare year. The month Tag is the year and the
                        // unpadded month joined by one dash, so month 5 becomes "<year>-5".
                        NodeYear = valueTreeView.TreeNodeAdd(rootNode.Nodes, year.ToString(), true);
                        NodeYear.Tag = year.ToString();
                        NodeMonth = valueTreeView.TreeNodeAdd(NodeYear.Nodes, month.ToString() + "", true);
                        NodeMonth.Tag = year.ToString() + "-" + month.ToString();
                    }
                    else if (prevValueMonth != month)
                    {
                        prevValueMonth = month;
                        NodeMonth = valueTreeView.TreeNodeAdd(NodeYear.Nodes, month.ToString() + "", true);
                        NodeMonth.Tag = year.ToString() + "-" + month.ToString();
                    }

                    // Each day goes under the month node opened most recently. Its Tag is the
                    // zero-padded yyyy-MM-dd string, which contains two dashes.
                    NodeDay = valueTreeView.TreeNodeAdd(NodeMonth.Nodes, tmpDateTime.ToString("yyyy-MM-dd"), true);
                    NodeDay.Tag = tmpDateTime.ToString("yyyy-MM-dd");
                }
            }

            if (blnExistBlankValue)
            {
                // The blank node gets an empty Tag. CheckNodesByValues therefore checks it only if
                // the list contains the empty string.
                valueTreeView.TreeNodeAdd(rootNode.Nodes, "(空白)", true).Tag = "";
            }

            rootNode.Expand();

            // Expands every top-level node of the tree that has children, so the year level is
            // visible.
            for (int m = 0, n = valueTreeView.Nodes.Count; m < n; m++)
            {
                if (valueTreeView.Nodes[m].Nodes.Count > 0)
                    valueTreeView.Nodes[m].Expand();
            }
        }
        #endregion

        #region ResetNodeChecks
        /// <summary>
        /// Unchecks each direct child of rootNode whose display Text is not in the List-mode
        /// ValueList. It never checks a node and never looks at deeper levels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetNodeChecks()
        {
            TSColumnFilterInfo filterInfo = null;
            List<string> valueList = null;
            TreeNode node;
            string strValue;

            filterInfo = (TSColumnFilterInfo)filterColumn.FilterInfo;
            if (filterInfo == null)
                return;
            if (filterInfo.FilterMode != TSColumnFilterInfo.enFilterMode.List)
                return;
            valueList = ((TSColumnFilterInfo)filterColumn.FilterInfo).ValueList;
            if (valueList == null)
                return;

            for (int i = 0, j = rootNode.Nodes.Count; i < j; i++)
            {
                node = rootNode.Nodes[i];
                strValue = node.Text;
                // Nodes whose text is in the list keep whatever check state they already had.
                if (!valueList.Contains(strValue))
                    valueTreeView.SetTreeNodeCheckBoxChecked(node, false);
            }
        }
        #endregion

        #region ApplyFilterValues
        /// <summary>
        /// Applies the saved List-mode value list to the whole tree. It does nothing when there is
        /// no filter info, the mode is not List, or the list is null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyFilterValues()
        {
            TSColumnFilterInfo filterInfo = null;
            List<string> valueList = null;

            filterInfo = (TSColumnFilterInfo)filterColumn.FilterInfo;
            if (filterInfo == null)
                return;
            if (filterInfo.FilterMode != TSColumnFilterInfo.enFilterMode.List)
                return;
            valueList = ((TSColumnFilterInfo)filterColumn.FilterInfo).ValueList;
            if (valueList == null)
                return;

            CheckNodesByValues(rootNode.Nodes, valueList);
        }
        #endregion

        #region CheckNodesByValues
        /// <summary>
        /// Walks the tree recursively and sets each node's check state from its Tag. An exact match
        /// checks the node, and a date node is also checked when its year or year-month Tag is
        /// listed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckNodesByValues(TreeNodeCollection nodes, List<string> valueList)
        {
            int k = 0, l = nodes.Count;
            for (; k < l; k++)
            {
                TreeNode node = nodes[k];
                string strValue = node.Tag.ToString();
                bool nodeChecked = true;

                if (!valueList.Contains(strValue))
                {
                    // A Tag with at least two dashes, the first not at position 0, is treated as a
                    // day. It is checked if its year Tag or its unpadded year-month Tag is listed.
                    // If the Tag does not parse as a date, it is unchecked.
                    if (strValue.IndexOf("-") > 0 && strValue.IndexOf("-") != strValue.LastIndexOf("-"))
                    {
                        DateTime tmpDate;
                        if (DateTime.TryParse(strValue, out tmpDate))
                        {
                            string year = tmpDate.Year.ToString();
                            string month = tmpDate.Year.ToString() + "-" + tmpDate.Month.ToString();
                            if (!valueList.Contains(year) && !valueList.Contains(month))
                                nodeChecked = false;
                        }
                        else
                            nodeChecked = false;
                    }
                    else if (strValue.IndexOf("-") > 0)
                    {
                        // A Tag with a single dash after position 0 is treated as a month node,
                        // and is checked if its year prefix is listed. A text value such as "a-b"
                        // also takes this path, comparing "a" with the list.
                        string year = strValue.Split('-')[0];
                        if (!valueList.Contains(year))
                            nodeChecked = false;
                    }
                    else
                        nodeChecked = false;
                }

                // Children are visited after their parent. Their own result is therefore the last
                // state set on them, whatever the parent's state was.
                valueTreeView.SetTreeNodeCheckBoxChecked(node, nodeChecked);
                if (node.Nodes.Count > 0)
                    CheckNodesByValues(node.Nodes, valueList);
            }
        }
        #endregion

        #region ContainsNearbyDate
        /// <summary>
        /// Returns true when any kept date is less than a whole day away from the candidate.
        /// TimeSpan.Days truncates toward zero, so a gap of 23 hours in either direction gives 0
        /// and counts as a match.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ContainsNearbyDate(List<DateTime> dateList, DateTime date)
        {
            foreach (DateTime dateTime in dateList)
            {
                if (Math.Abs((dateTime - date).Days) < 1)
                    return true;
            }
            return false;
        }
        #endregion

        #region RaiseQuickFilterSort
        /// <summary>
        /// Invokes the quick filter/sort handler with this popup as the sender, and only when a
        /// handler is attached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RaiseQuickFilterSort(QuickFilterSortEventArgs e)
        {
            if (this.quickFilterSortHandler != null)
            {
                this.quickFilterSortHandler(this, e);
            }
        }
        #endregion

        #region DisableToolStripButtons
        /// <summary>
        /// Clears the Checked state of every ToolStripButton in the collection. Items of other
        /// types are skipped, and Enabled is not changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisableToolStripButtons(ToolStripItemCollection toolStripItemCollection)
        {
            int i = 0, j;
            ToolStripButton btn;

            j = toolStripItemCollection.Count;

            for (; i < j; i++)
            {
                btn = toolStripItemCollection[i] as ToolStripButton;
                if (btn != null)
                    btn.Checked = false;
            }
        }
        #endregion
    }
}
