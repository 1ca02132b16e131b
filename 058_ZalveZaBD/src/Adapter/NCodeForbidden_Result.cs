/*
 * Each time data is bound, this adds a "选择" checkbox column named "Z_Select" to the grid and a
 * matching column to the bound table, so that rows can be ticked. CheckedOrUnChecked sets the tick
 * on every row with a non-blank NCode, and GetNCodeItemID joins the NCodeItemID of every ticked
 * row into one comma-separated string. Both selection methods read the "Z_Select" cell, so data
 * must be bound first.
 */
using System;
using System.Windows.Forms;

using ZalveZa.PageCommon.Adapter;
using System.Data;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using System.Collections.Generic;

namespace ZalveZa.BD.Adapter
{
    public class NCodeForbidden_Result : ItemAttribQueryPage_Result
    {
        public NCodeForbidden_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            // DataPropertyName "Z_Select" binds this grid column to the table column added below,
            // and DisplayIndex 0 puts it first.
            TSDataGridViewTextBoxColumn textBoxColumn = new TSDataGridViewTextBoxColumn();
            textBoxColumn.Name = textBoxColumn.DataPropertyName = "Z_Select";
            textBoxColumn.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Int;
            textBoxColumn.HeaderText = "选择";
            textBoxColumn.UseCheckBox = true;
            textBoxColumn.CanBeEmpty = true;
            textBoxColumn.ReadOnly = false;
            textBoxColumn.Width = 100;
            textBoxColumn.DisplayIndex = 0;
            this.grdMain.Columns.Add(textBoxColumn);

            // With no DataType set, the column holds strings.
            System.Data.DataColumn DData = new System.Data.DataColumn();
            DData.ColumnName = "Z_Select";             
            DData.ReadOnly = false;          
            dvResult.Table.Columns.Add(DData);

        }

        public void CheckedOrUnChecked(bool bfalg)
        {
            foreach (DataGridViewRow dr in this.grdMain.Rows)
            {
                // Rows whose NCode is blank, such as empty entry rows, keep their current tick.
                if (dr.Cells["NCode"].Value.ToString().TrimEnd() == "")
                { continue; }

                dr.Cells["Z_Select"].Value = bfalg;
            }

        }

        public string GetNCodeItemID()
        {
            string str = "";

            foreach (DataGridViewRow dr in this.grdMain.Rows)
            {
                // Only cells whose text is exactly "True" count, which is how the bool true stored
                // by CheckedOrUnChecked(true) prints.
                if (dr.Cells["Z_Select"].Value.ToString().TrimEnd() != "True")
                { continue; }

                str = str + dr.Cells["NCodeItemID"].Value.ToString().TrimEnd() + ",";
            }


            if (str != "")
            {
                // Example: if rows with IDs 12 and 15 are ticked, str is "12,15," and trimming the
                // last character gives "12,15".
                str = str.Substring(0, str.Length - 1);

            }
            else
            {

                // With nothing ticked, the result is an empty string.
                str = "";

            }

            return str;
        }

    }
}
