/*
 * Fills a check-box tree with the distinct values of the filtered column and restores which
 * entries are checked from the column's saved list filter. The three collectors share one pattern:
 * reset a cached value list, scan the rows from ResolveDataTable while skipping rows whose
 * _RowType cell is non-empty, de-duplicate, sort, add one tri-state node per value under
 * filterItems, then append a blank entry if any cell was empty. RestoreCheckedNodes and
 * UpdateNodeChecks only change nodes already under filterItems, so a collector must fill the tree
 * before they run.
 */
namespace App.Filtering
{
   using System;
   using System.Data;
   using System.Windows.Forms;
   using ZalveZa.UIControl;
   using System.Collections.Generic;

   internal partial class ColumnFilterPopup : Form
   {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      private void CollectStringValues()
      {
         // The list is kept between calls and cleared rather than replaced, so repeated opens do
         // not stack values from earlier runs.
         if (textValues != null)
         {
            textValues.Clear();
         }
         else
         {
            textValues = new List<string>();
         }
         bool hasBlank = false;
         string columnName = (string)GetDataPropertyName(filterColumn);
         DataTable table = ResolveDataTable();
         if (table != null && table.Rows.Count > 0)
         {
            int rowCount = table.Rows.Count;
            for (int i = 0; i < rowCount; i++)
            {
               DataRow row = table.Rows[i];
               // Rows with any non-empty _RowType value are left out of the value list; tables
               // without that column keep every row.
               if (table.Columns.Contains("_RowType") && row["_RowType"].ToString() != "")
               {
                  continue;
               }
               // DBNull converts to an empty string, so null cells land in the blank branch.
               // Trailing spaces are trimmed, so "abc  " and "abc" become one entry.
               string value = row[columnName].ToString().TrimEnd();
               if (value == "")
               {
                  hasBlank = true;
               }
               else if (!textValues.Contains(value))
               {
                  textValues.Add(value);
               }
            }
         }
         if (table != null)
         {
            Type columnType = table.Columns[columnName].DataType;
            // Byte and bool columns never get a blank node, even when a cell was empty.
            if (columnType == typeof(byte) || columnType == typeof(bool))
            {
               hasBlank = false;
            }
         }
         TreeNode parent = (TreeNode)filterItems;
         if (textValues.Count > 0)
         {
            // Values sort as strings, so "10" comes before "9".
            textValues.Sort();
            int count = textValues.Count;
            for (int i = 0; i < count; i++)
            {
               AddTriStateTreeNode(checkTree, parent.Nodes, textValues[i], true);
            }
         }
         if (hasBlank)
         {
            AddTriStateTreeNode(checkTree, parent.Nodes, "(空白)", true);
         }
         parent.Expand();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      private void CollectNumberValues()
      {
         if (decimalValues != null)
         {
            decimalValues.Clear();
         }
         else
         {
            decimalValues = new List<decimal>();
         }
         bool hasBlank = false;
         string columnName = (string)GetDataPropertyName(filterColumn);
         DataTable table = ResolveDataTable();
         if (table != null && table.Rows.Count > 0)
         {
            int rowCount = table.Rows.Count;
            for (int i = 0; i < rowCount; i++)
            {
               DataRow row = table.Rows[i];
               if (table.Columns.Contains("_RowType") && row["_RowType"].ToString() != "")
               {
                  continue;
               }
               object value = row[columnName];
               // Null and DBNull count as blank and skip the conversion below, which would
               // otherwise fail on them.
               if (value == null || value == DBNull.Value)
               {
                  hasBlank = true;
                  continue;
               }
               decimal number = Convert.ToDecimal(value);
               // Decimal equality ignores scale, so 1.50 and 1.5 are stored once.
               if (!decimalValues.Contains(number))
               {
                  decimalValues.Add(number);
               }
            }
         }
         TreeNode parent = (TreeNode)filterItems;
         if (decimalValues.Count > 0)
         {
            decimalValues.Sort();
            int count = decimalValues.Count;
            for (int i = 0; i < count; i++)
            {
               // The format drops trailing zeros and keeps up to ten decimals: 1.50 shows as "1.5"
               // and 3 as "3".
               AddTriStateTreeNode(checkTree, parent.Nodes, decimalValues[i].ToString("0.##########"), true);
            }
         }
         if (hasBlank)
         {
            AddTriStateTreeNode(checkTree, parent.Nodes, "(空白)", true);
         }
         parent.Expand();
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      private void BuildDateNodes()
      {
         if (dateValues != null)
         {
            dateValues.Clear();
         }
         else
         {
            dateValues = new List<DateTime>();
         }
         bool hasBlank = false;
         string columnName = (string)GetDataPropertyName(filterColumn);
         DataTable table = ResolveDataTable();
         if (table != null && table.Rows.Count > 0)
         {
            int rowCount = table.Rows.Count;
            for (int i = 0; i < rowCount; i++)
            {
               DataRow row = table.Rows[i];
               if (table.Columns.Contains("_RowType") && row["_RowType"].ToString() != "")
               {
                  continue;
               }
               object value = row[columnName];
               if (value == null || value == DBNull.Value)
               {
                  hasBlank = true;
                  continue;
               }
               // Two values less than 24 hours apart count as the same entry even across midnight:
               // 23:00 and 01:00 the next day differ by 2 hours, so the second is dropped.
               DateTime date = Convert.ToDateTime(value);
               if (!ContainsDateWithinDay(dateValues, date))
               {
                  dateValues.Add(date);
               }
            }
         }
         TreeNode parent = (TreeNode)filterItems;
         if (dateValues.Count > 0)
         {
            // Sorting is required because the loop below opens a new year or month node only when
            // the value changes from the previous date.
            dateValues.Sort();
            int lastYear = 0;
            int lastMonth = 0;
            TreeNode yearNode = null;
            TreeNode monthNode = null;
            int count = dateValues.Count;
            for (int i = 0; i < count; i++)
            {
               DateTime date = dateValues[i];
               int year = date.Year;
               int month = date.Month;
               // lastYear starts at 0, so the first date always creates a year node. lastMonth is
               // reset with each new year, so the same month number in the next year still gets
               // its own node.
               if (lastYear != year)
               {
                  lastYear = year;
                  lastMonth = month;
                  yearNode = (TreeNode)AddTriStateTreeNode(checkTree, parent.Nodes, year.ToString(), true);
                  yearNode.Tag = year.ToString();
                  monthNode = (TreeNode)AddTriStateTreeNode(checkTree, yearNode.Nodes, month.ToString(), true);
                  // Month tags are the year, a hyphen and the unpadded month, while day tags are
                  // zero-padded yyyy-MM-dd. CheckNodesRecursive tells the levels apart by counting
                  // hyphens.
                  monthNode.Tag = year.ToString() + "-" + month.ToString();
               }
               else if (lastMonth != month)
               {
                  lastMonth = month;
                  monthNode = (TreeNode)AddTriStateTreeNode(checkTree, yearNode.Nodes, month.ToString(), true);
                  monthNode.Tag = year.ToString() + "-" + month.ToString();
               }
               string day = date.ToString("yyyy-MM-dd");
               ((TreeNode)AddTriStateTreeNode(checkTree, monthNode.Nodes, day, true)).Tag = day;
            }
         }
         // The blank node gets an empty-string Tag so CheckNodesRecursive can call Tag.ToString()
         // on it. An empty key has no hyphen, so the node stays checked only if the saved list
         // holds an empty string.
         if (hasBlank)
         {
            ((TreeNode)AddTriStateTreeNode(checkTree, parent.Nodes, "(空白)", true)).Tag = "";
         }
         parent.Expand();
         // After the filter node expands, each root with children is also expanded so the year
         // level is visible when the popup opens.
         TreeNodeCollection rootNodes = ((TreeView)checkTree).Nodes;
         int rootCount = rootNodes.Count;
         for (int i = 0; i < rootCount; i++)
         {
            if (rootNodes[i].Nodes.Count > 0)
            {
               rootNodes[i].Expand();
            }
         }
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      private void RestoreCheckedNodes()
      {
         TSColumnFilterInfo filterInfo = (TSColumnFilterInfo)GetColumnFilterInfo(filterColumn);
         // Restoring applies only to list-mode filters. With no filter info or another mode, every
         // node keeps the checked state it was created with.
         if (filterInfo == null || GetFilterMode(filterInfo) != TSColumnFilterInfo.enFilterMode.List)
         {
            return;
         }
         List<string> values = filterInfo.ValueList;
         if (values == null)
         {
            return;
         }
         // Only direct children of filterItems are compared, by their display text. Any value
         // missing from the saved list is unchecked, and the rest stay as created.
         TreeNodeCollection nodes = ((TreeNode)filterItems).Nodes;
         int count = nodes.Count;
         for (int i = 0; i < count; i++)
         {
            TreeNode node = nodes[i];
            if (!values.Contains(node.Text))
            {
               SetTriStateCheckBox(checkTree, node, false);
            }
         }
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      private void UpdateNodeChecks()
      {
         TSColumnFilterInfo filterInfo = (TSColumnFilterInfo)GetColumnFilterInfo(filterColumn);
         if (filterInfo == null || GetFilterMode(filterInfo) != TSColumnFilterInfo.enFilterMode.List)
         {
            return;
         }
         List<string> values = filterInfo.ValueList;
         if (values == null)
         {
            return;
         }
         // The date tree is matched by Tag instead of Text, and the whole hierarchy is walked so
         // year, month and day nodes each get an explicit state.
         CheckNodesRecursive(((TreeNode)filterItems).Nodes, values);
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      private void CheckNodesRecursive(TreeNodeCollection nodes, List<string> values)
      {
         // A node whose key is in the saved list is checked. Otherwise, a day key is checked when
         // its year or year-month key is saved, and a month key when its year key is saved. Saving
         // only a year therefore checks every month and day below it. Any other key is unchecked,
         // including a day key that does not parse.
         for (int i = 0, count = nodes.Count; i < count; i++)
         {
            TreeNode node = nodes[i];
            string key = node.Tag.ToString();
            bool isChecked = true;
            if (!values.Contains(key))
            {
               // IndexOf > 0 rejects a leading hyphen. Two different hyphen positions mark a day
               // key and one marks a month key.
               if (key.IndexOf("-") > 0 && key.IndexOf("-") != key.LastIndexOf("-"))
               {
                  DateTime date;
                  if (DateTime.TryParse(key, out date))
                  {
                     string yearKey = date.Year.ToString();
                     string monthKey = string.Concat(date.Year.ToString(), "-", date.Month.ToString());
                     if (!values.Contains(yearKey) && !values.Contains(monthKey))
                     {
                        isChecked = false;
                     }
                  }
                  else
                  {
                     isChecked = false;
                  }
               }
               else if (key.IndexOf("-") > 0)
               {
                  string yearKey = key.Split(new char[] { '-' })[0];
                  if (!values.Contains(yearKey))
                  {
                     isChecked = false;
                  }
               }
               else
               {
                  isChecked = false;
               }
            }
            ((TriStateTreeView)checkTree).SetTreeNodeCheckBoxChecked(node, isChecked);
            // Each node is set before its children are visited, so every level is assigned its own
            // state.
            if (node.Nodes.Count > 0)
            {
               CheckNodesRecursive(node.Nodes, values);
            }
         }
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      private bool ContainsDateWithinDay(List<DateTime> dates, DateTime date)
      {
         foreach (DateTime item in dates)
         {
            // TimeSpan.Days truncates toward zero, so any difference under 24 hours in either
            // direction yields 0 and counts as a match.
            if (Math.Abs((item - date).Days) < 1)
            {
               return true;
            }
         }
         return false;
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      private void DisableToolbarButtons(ToolStripItemCollection items)
      {
         int count = items.Count;
         for (int i = 0; i < count; i++)
         {
            // Only ToolStripButton items are unchecked. Other item kinds are skipped, and
            // drop-down children are not visited.
            ToolStripButton button = items[i] as ToolStripButton;
            if (button != null)
            {
               button.Checked = false;
            }
         }
      }

      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      private void RaiseQuickFilterSort(QuickFilterSortEventArgs e)
      {
         // Calling with no subscriber does nothing. Otherwise the popup is passed as the sender.
         if (quickFilterSortHandler != null)
         {
            quickFilterSortHandler(this, e);
         }
      }
   }
}
