/*
 * Grid for the child door BOM rows under one header, tied to a header ID and to a per-row formula
 * type. When multi-row input is read, every row in the insert table is stamped with the
 * ChildBOMDoorHeaderID property. Two grid handlers react to the row's BOMDoorFormulaType. On a
 * value change, the ChildItemNCodeID column gets a different prompt business object ID. When a
 * prompt opens, its criteria are set to ItemType 1, 2 or 3. Only the values "0", "1" and "2" are
 * handled; any other value leaves the prompt settings as they were.
 */
using System;
using System.Windows.Forms;
using System.Data;
using TSBizObjExt = ZalveZa.BizObjExt;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.UIControl;
using ZalveZa.WP;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.Controls;
using ZalveZa.StyleResource;
using ZalveZa.Constants;
using ZalveZa.Report;
using ZalveZa.CM;



namespace ZalveZa.BD.Adapter
{
    public class MMChildBOMDoorHeaderDetail_Result : AdapterResultGrid
    {
        public MMChildBOMDoorHeaderDetail_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>
        /// Runs after the base read. If the input set has no table named by InsertTableName,
        /// nothing is changed.
        /// </summary>
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            base.OnReadMultiInput(args);
            if (!args.DSMultiInput.Tables.Contains(args.InsertTableName))
            {
                return;
            }
            DataTable tblTemp = (DataTable)args.DSMultiInput.Tables[args.InsertTableName];
            for (int i = 0; i < tblTemp.Rows.Count; i++)
            {
                // Every inserted row gets the current property value, so ChildBOMDoorHeaderID must
                // be set before input is read. Otherwise rows get the long default of 0.
                tblTemp.Rows[i]["ChildBOMDoorHeaderID"] = this.ChildBOMDoorHeaderID;
            }
        }

        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A ColumnIndex or RowIndex of -1 means a header cell, and those events are
                // ignored.
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    #region 检查BOMDoorFormulaType的值变化

                    // This compares the column's bound property name, not its visible header text.
                    string headerText = grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    if (headerText.Equals("BOMDoorFormulaType"))
                    {
                        string itemType = grdMain["BOMDoorFormulaType", e.RowIndex].Value.ToString();

                        if (itemType == "0")
                        {
                            // For example, a formula type of "0" points the ChildItemNCodeID
                            // prompt at ID 10130. "1" and "2" pick the next two IDs.
                            grdMain.ColumnInfoExt[(TSDataGridViewTextBoxColumn)grdMain.Columns["ChildItemNCodeID"]].PromptBizObjID = 10130;
                        }
                        else if (itemType == "1")
                        {
                            grdMain.ColumnInfoExt[(TSDataGridViewTextBoxColumn)grdMain.Columns["ChildItemNCodeID"]].PromptBizObjID = 10131;
                        }
                        else if (itemType == "2")
                        {
                            grdMain.ColumnInfoExt[(TSDataGridViewTextBoxColumn)grdMain.Columns["ChildItemNCodeID"]].PromptBizObjID = 10132;
                        }
                    }

                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from reading the cell value, is passed to
                // DealWithError instead of leaving the event handler.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Copied into each inserted row by OnReadMultiInput.
        /// </summary>
        public long ChildBOMDoorHeaderID { get; set; }

        /// <summary>
        /// Narrows the rows offered by a cell prompt, depending on which column opened it.
        /// </summary>
        private void grdMain_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            try
            {
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    string propertyName = grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    if (propertyName.Equals("BOMDoorStructNCodeName"))
                    {
                        // The structure name prompt is always limited to one NCode class, whatever
                        // the row contains.
                        e.CriteriaCustomer = "NCodeClassID=1025";
                    }
                    else if (propertyName.Equals("ChildItemNCodeID"))
                    {
                        // When the formula type is DBNull, CriteriaCustomer is left unset, so the
                        // prompt is not narrowed.
                        if (grdMain["BOMDoorFormulaType", e.RowIndex].Value != System.DBNull.Value)
                        {
                            string itemType = grdMain["BOMDoorFormulaType", e.RowIndex].Value.ToString();
                            if (itemType == "0")
                            {
                                // For example, formula type "0" maps to ItemType 1. In the same
                                // way, "1" maps to 2 and "2" maps to 3.
                                e.CriteriaCustomer = "ItemType = 1";
                            }
                            else if (itemType == "1")
                            {
                                e.CriteriaCustomer = "ItemType = 2";
                            }
                            else if (itemType == "2")
                            {
                                e.CriteriaCustomer = "ItemType = 3";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
    }
}
