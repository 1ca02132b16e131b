/*
 * Sets up the header fields of a stock-check entry panel. After the base class builds the editors,
 * it finds them by name, hooks prompt and change events, and sets the date to today. The warehouse
 * editor drives the rest: its prompt return stores the warehouse item type, and editing it reruns
 * RefreshEditorState, which enables the series and item editors and sets the check type. That
 * stored item type is state shared by the prompt handlers, which use it to narrow the
 * material-series and item pickers. Every handler reads fields filled in OnEditorCreated, so that
 * must run first.
 */
using System;
using System.Collections.Generic;
using System.Data;

using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.Controls;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.Adapter;


namespace ZalveZa.IM.Adapter
{
    public class StockCheckHeaderAdd_Field : AdapterFieldPanel
    {
        public StockCheckHeaderAdd_Field(System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }

        /// <summary>
        /// These fields stay null until OnEditorCreated fills them from GetEditor by name.
        /// </summary>
        private ITSEditor tSEditorWarehouseNCodeID;
        private ITSEditor tSEditorDepartmentNCodeID;
        private ITSEditor btn_Check;
        private ITSEditor tSEditorStockDate;
        private ITSEditor tSEditorItemNCode;
        /// <summary>
        /// These are fetched with "as", so each one is null if the named editor is missing or is
        /// not a TSEditor.
        /// </summary>
        private TSEditor tSEditorItemAttrib1;
        private TSEditor tSEditorItemAttrib1TO;
        private TSEditor tSEditorItemAttrib2;
        private TSEditor tSEditorItemAttrib2TO;
        private TSEditor tSEditorItemAttrib3;
        private TSEditor tSEditorItemAttrib3TO;
        private TSEditor tSEditorItemAttrib4;
        private TSEditor tSEditorItemAttrib6;
        private TSEditor tSEditorMeterialSeriesNCodeID;
        private ITSEditor tSEditorCheckType;
        private ITSEditor tSEditorWarehouseItemType;

        /// <summary>
        /// Gives 0 when the editor holds DBNull, so an unset warehouse takes the same branch as
        /// item type 0 in every handler below.
        /// </summary>
        private int WarehouseItemType
        {
            get
            {
                int itemType = 0;
                if (tSEditorWarehouseItemType.Value4DB != DBNull.Value)
                    itemType = Convert.ToInt32(tSEditorWarehouseItemType.Value4DB);
                return itemType;
            }
        }

        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();

            DataView dv = null;

            tSEditorWarehouseNCodeID = (ITSEditor)GetEditor("WarehouseNCodeID");
            tSEditorDepartmentNCodeID = (ITSEditor)GetEditor("DepartmentNCodeID");//所属部门

            // The stock date is bound to the "EndDate" editor and starts as today's short date.
            tSEditorStockDate = (ITSEditor)GetEditor("EndDate");
            tSEditorStockDate.Text = DateTime.Now.ToShortDateString();

            tSEditorItemNCode = (ITSEditor)GetEditor("ItemNCode");
            tSEditorMeterialSeriesNCodeID = GetEditor("MeterialSeriesNCodeID") as TSEditor;//物料系列
            tSEditorItemAttrib1 = GetEditor("ItemAttrib1") as TSEditor;
            tSEditorItemAttrib1TO = GetEditor("ItemAttrib1TO") as TSEditor;
            tSEditorItemAttrib2 = GetEditor("ItemAttrib2") as TSEditor;
            tSEditorItemAttrib2TO = GetEditor("ItemAttrib2TO") as TSEditor;
            tSEditorItemAttrib3 = GetEditor("ItemAttrib3") as TSEditor;
            tSEditorItemAttrib3TO = GetEditor("ItemAttrib3TO") as TSEditor;
            tSEditorItemAttrib4 = GetEditor("ItemAttrib4") as TSEditor;
            tSEditorItemAttrib6 = GetEditor("ItemAttrib6") as TSEditor;

            tSEditorCheckType = (ITSEditor)GetEditor("StockCheckType");
            tSEditorWarehouseItemType = (ITSEditor)GetEditor("WarehouseItemType");
            btn_Check = (ITSEditor)GetEditor("IMInstantStock");

            #region 显示仓库,物料,开放物料系列选择
            if (tSEditorWarehouseNCodeID != null)
            {
                ((TSEditor)tSEditorWarehouseNCodeID).PopupManageButtonVisible = false;
                ((TSEditor)tSEditorWarehouseNCodeID).PromptBizObjCreated += WarehouseNCodeID_PromptBizObjCreated;
                ((TSEditor)tSEditorWarehouseNCodeID).PromptReturn += WarehouseNCodeID_PromptReturn;
                tSEditorWarehouseNCodeID.ValueChangedByEdit += WarehouseNCodeID_ValueChangedByEdit;

                // When the page is opened with a ButtonType, the code queries a view and
                // preselects a warehouse. It sets both the warehouse ID and its item type, so the
                // dependent editors and pickers are set without a prompt.
                if (((Dictionary<string, string>)this.PageParms).ContainsKey("ButtonType"))
                {
                    dv = new DataView();
                    if (((Dictionary<string, string>)this.PageParms)["ButtonType"] == "FittingsItem")
                        dv = ClientExcuteSQL.ExecuteViewQuery(30400, "");
                    else if (((Dictionary<string, string>)this.PageParms)["ButtonType"] == "GlassItem")
                        dv = ClientExcuteSQL.ExecuteViewQuery(30400, "");
                    else if (((Dictionary<string, string>)this.PageParms)["ButtonType"] == "MeterialItem")
                        dv = ClientExcuteSQL.ExecuteViewQuery(30400, "");

                    // Only the first row is used. With no rows, both editors keep their current
                    // values.
                    if (dv.Count > 0)
                    {
                        tSEditorWarehouseNCodeID.Value4DB = dv.Table.Rows[0]["NCodeItemID"];
                        tSEditorWarehouseItemType.Value4DB = dv.Table.Rows[0]["WarehouseItemType"];
                    }
                }
            }
            #endregion 显示仓库,物料,开放物料系列选择

            if (tSEditorDepartmentNCodeID != null)
                ((TSEditor)tSEditorDepartmentNCodeID).PopupManageButtonVisible = false;

            if (btn_Check != null)
                btn_Check.CheckedChanged += IMInstantStock_CheckedChanged;

            if (tSEditorMeterialSeriesNCodeID != null)
            {
                tSEditorMeterialSeriesNCodeID.PromptBizObjCreated += MeterialSeriesNCodeID_PromptBizObjCreated;
                tSEditorMeterialSeriesNCodeID.PromptParmsNeed += MeterialSeriesNCodeID_PromptParmsNeed;//物料系列
            }

            if (tSEditorItemNCode != null)
                ((TSEditor)tSEditorItemNCode).PromptBizObjCreated += ItemNCode_PromptBizObjCreated;

            if (tSEditorItemAttrib6 != null)
                tSEditorItemAttrib6.PromptParmsNeed += ItemAttrib6_PromptParmsNeed;

            // Runs once at creation so the dependent editors match the preselected or empty
            // warehouse.
            RefreshEditorState();
        }

        private void WarehouseNCodeID_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // The warehouse picker lists only warehouses whose WarehouseItemType is not 3,
                // which keeps the choice to the types that the handlers below map.
                e.CriteriaCustomer = "WarehouseItemType<>3";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        // the chosen warehouse's item type (its prompt's WarehouseItemType), which RefreshEditorState reads
        private void WarehouseNCodeID_PromptReturn(object sender, PromptReturnArgs e)
        {
            tSEditorWarehouseItemType.Value4DB = e.SelectedDataRow["WarehouseItemType"];
        }

        private void MeterialSeriesNCodeID_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                // Maps the item type to a class ID: 0 or unset gives "2061", 1 gives "2068", and 2
                // gives "2067". Any other value keeps the default "2061".
                string nCodeClassID = "2061";
                if (WarehouseItemType == 0)
                    nCodeClassID = "2061";
                else if (WarehouseItemType == 1)
                    nCodeClassID = "2068";
                else if (WarehouseItemType == 2)
                    nCodeClassID = "2067";

                // Overwrites the key when it exists, because Dictionary.Add throws on a duplicate
                // key and the parameters may already carry NCodeClassID.
                if (!(e.PageParms as Dictionary<string, string>).ContainsKey("NCodeClassID"))       //物料系列
                    (e.PageParms as Dictionary<string, string>).Add("NCodeClassID", nCodeClassID);
                else
                    (e.PageParms as Dictionary<string, string>)["NCodeClassID"] = nCodeClassID;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void ItemAttrib6_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                // The class ID is fixed at "2069" whatever warehouse is chosen. It is added or
                // overwritten as in the series handler.
                if (!(e.PageParms as Dictionary<string, string>).ContainsKey("NCodeClassID"))
                    (e.PageParms as Dictionary<string, string>).Add("NCodeClassID", "2069");
                else
                    (e.PageParms as Dictionary<string, string>)["NCodeClassID"] = "2069";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void MeterialSeriesNCodeID_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // Uses the same mapping as the series parameters, so the criteria agree with the
                // NCodeClassID passed to the prompt. For a type outside 0–2, the criteria are left
                // as the prompt supplied them.
                if (WarehouseItemType == 0)
                    e.CriteriaCustomer = "NCodeClassID = 2061";
                else if (WarehouseItemType == 1)
                    e.CriteriaCustomer = "NCodeClassID = 2068";
                else if (WarehouseItemType == 2)
                    e.CriteriaCustomer = "NCodeClassID = 2067";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void WarehouseNCodeID_ValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {
                // A manual warehouse edit reruns the refresh so the dependent editors follow the
                // new warehouse.
                RefreshEditorState();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void ItemNCode_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // The item filter is the warehouse type plus one. For example, a type 1 warehouse
                // lists items with ItemType=2.
                if (WarehouseItemType == 0)
                    e.CriteriaCustomer = "ItemType=1";
                else if (WarehouseItemType == 1)
                    e.CriteriaCustomer = "ItemType=2";
                else if (WarehouseItemType == 2)
                    e.CriteriaCustomer = "ItemType=3";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void IMInstantStock_CheckedChanged(object sender, EventArgs e)
        {
            // When checked, the date is locked to today with no time part. Unchecking unlocks the
            // editor but leaves the date it held.
            if (btn_Check.Checked)
            {
                tSEditorStockDate.ReadOnly = true;
                tSEditorStockDate.Value4DB = DateTime.Now.Date;
            }
            else
            {
                tSEditorStockDate.ReadOnly = false;
            }
        }

        private void RefreshEditorState()
        {
            TSEditor warehouseEditor = tSEditorWarehouseNCodeID as TSEditor;

            // With no warehouse text, the series and item editors are disabled and the method
            // returns early. The check type and the item prompt are left untouched.
            if (warehouseEditor.SelectedText == null || string.IsNullOrWhiteSpace(warehouseEditor.SelectedText.ToString()))
            {
                tSEditorMeterialSeriesNCodeID.Enabled = false;
                if (tSEditorItemNCode != null)
                    tSEditorItemNCode.Enabled = false;
                return;
            }

            tSEditorMeterialSeriesNCodeID.Enabled = true;
            if (tSEditorItemNCode != null)
                tSEditorItemNCode.Enabled = true;

            // The check type is the item type plus one for types 0 to 2. Types 1 and 2 also switch
            // the item prompt's business object. Type 0 sets no prompt ID, so moving from a type 2
            // warehouse to a type 0 one keeps 10132.
            int itemType = Convert.ToInt32(tSEditorWarehouseItemType.Value4DB);
            if (itemType == 0)
            {
                tSEditorMeterialSeriesNCodeID.Caption = "";
                tSEditorCheckType.Value4DB = 1;
            }
            else if (itemType == 1)
            {
                tSEditorMeterialSeriesNCodeID.Caption = "";
                tSEditorCheckType.Value4DB = 2;
                ((TSEditor)tSEditorItemNCode).PromptBizObjID = 11090;
            }
            else if (itemType == 2)
            {
                tSEditorMeterialSeriesNCodeID.Caption = "";
                tSEditorCheckType.Value4DB = 3;
                ((TSEditor)tSEditorItemNCode).PromptBizObjID = 10132;
            }
        }
    }
}
