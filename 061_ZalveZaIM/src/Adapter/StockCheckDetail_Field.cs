/*
 * Builds and reads a block of optional filter editors on a stock check detail adapter panel. When
 * the editor set is created, the panel keeps the warehouse editor and, if filter fields are
 * enabled, reads the "StockBillType" page parameter and lays out a group of editors chosen by that
 * value. GetFilter later joins the non-empty editor values into one filter string with " and ".
 * The series editor's prompt click narrows that editor's own DataView rows by the same bill type.
 * GetWhNCodeID exposes the chosen warehouse ID to other code in the program.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.UIControl;

namespace ZalveZa.IM.Adapter
{
    public partial class StockCheckDetail_Field : AdapterFieldPanel
    {
        /// <summary>
        /// Only hands the host panel to the base adapter; every control here is built later, in
        /// OnEditorCreated.
        /// </summary>
        public StockCheckDetail_Field(System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }

        /// <summary>
        /// Runs after the base has made its editors, so GetEditor can find "WarehouseNCodeID" here.
        /// The filter controls are built only when showFilterFields is set; otherwise the filter
        /// editor fields stay as they were.
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
            // Cached so GetWhNCodeID can read the warehouse value without looking the editor up
            // again.
            WHNCodeProvider = (ITSEditor)GetEditor("WarehouseNCodeID");
            if (showFilterFields)
            {
                int stockBillType = 0;
                // The bill type stays 0 when the key is absent. With 0, InitFilterControls places
                // only the item code editor.
                if ((PageParms as Dictionary<string, string>).ContainsKey("StockBillType"))
                {
                    stockBillType = Convert.ToInt32((PageParms as Dictionary<string, string>)["StockBillType"]);
                }
                InitFilterControls(stockBillType);
            }
        }

        /// <summary>
        /// Gives 0 both when no warehouse editor was found and when its database value is DBNull.
        /// Callers cannot tell "no warehouse" from an ID of 0.
        /// </summary>
        internal long GetWhNCodeID()
        {
            return (WHNCodeProvider != null && WHNCodeProvider.Value4DB != DBNull.Value) ? Convert.ToInt64(WHNCodeProvider.Value4DB) : 0;
        }

        protected override void OnEditorDefaultValueSet()
        {
            base.OnEditorDefaultValueSet();
        }

        /// <summary>
        /// Creates every filter editor, then places a subset of them on the auto-panel according to
        /// the bill type. The group box is then added to pnlFields at a height of rowCount rows.
        /// </summary>
        private void InitFilterControls(int stockBillType)
        {
            // Row span of the group box in pnlFields. It stays 2 unless the bill type 1 layout
            // needs a second inner row.
            int rowCount = 2;

            this.grpFields = new System.Windows.Forms.GroupBox();
            this.grpFields.Text = "";
            this.tclButtons = new ZalveZa.UIControl.TSAutoPanel();
            //
            // txtMeterialSeriesNCodeID
            //
            this.txtMeterialSeriesNCodeID = new ZalveZa.Controls.TSEditor();
            this.txtMeterialSeriesNCodeID.CanBeEmpty = true;
            this.txtMeterialSeriesNCodeID.Caption = "";
            this.txtMeterialSeriesNCodeID.CodeColumnName = "fTVItemName";
            this.txtMeterialSeriesNCodeID.IDColumnName = "NCodeItemID";
            this.txtMeterialSeriesNCodeID.IncludeNCodeForbidden = false;
            this.txtMeterialSeriesNCodeID.Location = new System.Drawing.Point(12, 6);
            this.txtMeterialSeriesNCodeID.Name = "txtMeterialSeriesNCodeID";
            this.txtMeterialSeriesNCodeID.NCodeClassID = 0;
            this.txtMeterialSeriesNCodeID.PromptBizObjID = 10066;
            this.txtMeterialSeriesNCodeID.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Default;
            this.txtMeterialSeriesNCodeID.PromptReturnField = "fTVItemName";
            this.txtMeterialSeriesNCodeID.ResetInputPromptDataNextTime = false;
            this.txtMeterialSeriesNCodeID.SelectionStart = 0;
            this.txtMeterialSeriesNCodeID.ShowImageBox = false;
            this.txtMeterialSeriesNCodeID.Size = new System.Drawing.Size(208, 21);
            this.txtMeterialSeriesNCodeID.TabIndex = 29;
            this.txtMeterialSeriesNCodeID.Text = "";
            this.txtMeterialSeriesNCodeID.TextColumnName = "fTVItemName";
            this.txtMeterialSeriesNCodeID.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtMeterialSeriesNCodeID.WordWrap = true;
            this.txtMeterialSeriesNCodeID.ListColumns.Add("fTVItemName");
            // This is the only editor wired to AdapterField_PromptClick, so that handler's
            // RowFilter logic applies only to the series list.
            this.txtMeterialSeriesNCodeID.PromptClick += new ZalveZa.UIControl.PromptClickEventHandler(this.AdapterField_PromptClick);
            //
            // txtItemNCode
            //
            this.txtItemNCode = new ZalveZa.Controls.TSEditor();
            this.txtItemNCode.CanBeEmpty = true;
            this.txtItemNCode.Caption = "";
            this.txtItemNCode.CodeColumnName = "NCode";
            this.txtItemNCode.GetFocusMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtItemNCode.IDColumnName = "NCodeItemID";
            this.txtItemNCode.IncludeNCodeForbidden = false;
            this.txtItemNCode.Location = new System.Drawing.Point(236, 3);
            this.txtItemNCode.Name = "txtItemNCode";
            this.txtItemNCode.NCodeClassID = 3;
            this.txtItemNCode.PopupManageButtonVisible = true;
            this.txtItemNCode.PromptBizObjID = 308;
            this.txtItemNCode.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Clear;
            this.txtItemNCode.PromptStepAllowNotExists = true;
            this.txtItemNCode.ResetInputPromptDataNextTime = false;
            this.txtItemNCode.SelectionStart = 0;
            this.txtItemNCode.ShowImageBox = false;
            this.txtItemNCode.Size = new System.Drawing.Size(229, 21);
            this.txtItemNCode.TabIndex = 26;
            this.txtItemNCode.Text = "";
            this.txtItemNCode.TextColumnName = "NCode";
            this.txtItemNCode.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtItemNCode.WordWrap = true;
            this.txtItemNCode.ListColumns.Add("NCode");
            //
            // txtItemNCodeName
            //
            this.txtItemNCodeName = new ZalveZa.Controls.TSEditor();
            this.txtItemNCodeName.CanBeEmpty = true;
            this.txtItemNCodeName.Caption = "";
            this.txtItemNCodeName.CodeColumnName = "NCode";
            this.txtItemNCodeName.GetFocusMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtItemNCodeName.IDColumnName = "NCodeItemID";
            this.txtItemNCodeName.IncludeNCodeForbidden = false;
            this.txtItemNCodeName.Location = new System.Drawing.Point(484, 6);
            this.txtItemNCodeName.Name = "txtItemNCodeName";
            this.txtItemNCodeName.NCodeClassID = 3;
            this.txtItemNCodeName.PopupManageButtonVisible = true;
            this.txtItemNCodeName.PromptBizObjID = 308;
            this.txtItemNCodeName.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Clear;
            this.txtItemNCodeName.PromptStepAllowNotExists = true;
            this.txtItemNCodeName.ResetInputPromptDataNextTime = false;
            this.txtItemNCodeName.SelectionStart = 0;
            this.txtItemNCodeName.ShowImageBox = false;
            this.txtItemNCodeName.Size = new System.Drawing.Size(225, 21);
            this.txtItemNCodeName.TabIndex = 21;
            this.txtItemNCodeName.Text = "";
            this.txtItemNCodeName.TextColumnName = "NCodeName";
            this.txtItemNCodeName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtItemNCodeName.WordWrap = true;
            this.txtItemNCodeName.ListColumns.Add("NCodeName");
            //
            // btnFilter
            //
            this.btnFilter = new System.Windows.Forms.Button();
            this.btnFilter.Width = 75;
            this.btnFilter.Text = "";
            //
            // lblSpace
            //
            System.Windows.Forms.Label lblSpace = new System.Windows.Forms.Label();
            // Empty label used only to fill a grid cell so the layout leaves that position blank.
            lblSpace.Text = "";

            // The item code editor always takes columns 0–1 of row 0, whatever the bill type.
            this.tclButtons.Controls.Add(this.txtItemNCode);
            this.tclButtons.SetControlPosition(this.txtItemNCode, 0, 0, 2, 1);

            // Only types 1, 2 and 3 place more controls. For any other value, btnFilter and the
            // other editors are created but never added to the panel, and rowCount keeps 2.
            switch (stockBillType)
            {
                // Type 1 row 0 holds item code (0–1), attribute 4 (2–3), series (4–5) and name
                // (6–7). Row 1 holds the spacer at column 0 and the button at column 7, so
                // rowCount grows to 3. This is the only case that creates txtItemAttrib4.
                case 1:
                    //
                    // txtItemAttrib4
                    //
                    this.txtItemAttrib4 = new ZalveZa.Controls.TSEditor();
                    this.txtItemAttrib4.CanBeEmpty = true;
                    this.txtItemAttrib4.Caption = "";
                    this.txtItemAttrib4.IncludeNCodeForbidden = false;
                    this.txtItemAttrib4.Location = new System.Drawing.Point(346, 30);
                    this.txtItemAttrib4.Name = "txtItemAttrib4";
                    this.txtItemAttrib4.NCodeClassID = 0;
                    this.txtItemAttrib4.PromptBizObjID = 0;
                    this.txtItemAttrib4.ResetInputPromptDataNextTime = false;
                    this.txtItemAttrib4.SelectionStart = 0;
                    this.txtItemAttrib4.ShowImageBox = false;
                    this.txtItemAttrib4.Size = new System.Drawing.Size(119, 21);
                    this.txtItemAttrib4.TabIndex = 24;
                    this.txtItemAttrib4.Text = "";
                    this.txtItemAttrib4.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
                    this.txtItemAttrib4.WordWrap = true;

                    this.txtItemNCode.Caption = "";
                    this.txtMeterialSeriesNCodeID.Caption = "";
                    this.txtItemNCodeName.Caption = "";
                    this.tclButtons.Controls.Add(this.txtItemAttrib4);
                    this.tclButtons.SetControlPosition(this.txtItemAttrib4, 2, 0, 2, 1);
                    this.tclButtons.Controls.Add(this.txtMeterialSeriesNCodeID);
                    this.tclButtons.SetControlPosition(this.txtMeterialSeriesNCodeID, 4, 0, 2, 1);
                    this.tclButtons.Controls.Add(this.txtItemNCodeName);
                    this.tclButtons.SetControlPosition(this.txtItemNCodeName, 6, 0, 2, 1);
                    this.tclButtons.Controls.Add(lblSpace);
                    this.tclButtons.SetControlPosition(lblSpace, 0, 1, 1, 1);
                    this.tclButtons.Controls.Add(this.btnFilter);
                    this.tclButtons.SetControlPosition(this.btnFilter, 7, 1, 1, 1);
                    rowCount = 3;
                    break;
                case 2:
                // Types 2 and 3 share one row: item code (0–1), series (2–3), name (4–5), and the
                // filter button at column 6.
                case 3:
                    this.txtItemNCode.Caption = "";
                    this.txtMeterialSeriesNCodeID.Caption = "";
                    this.txtItemNCodeName.Caption = "";
                    this.tclButtons.Controls.Add(this.txtMeterialSeriesNCodeID);
                    this.tclButtons.SetControlPosition(this.txtMeterialSeriesNCodeID, 2, 0, 2, 1);
                    this.tclButtons.Controls.Add(this.txtItemNCodeName);
                    this.tclButtons.SetControlPosition(this.txtItemNCodeName, 4, 0, 2, 1);
                    this.tclButtons.Controls.Add(lblSpace);
                    this.tclButtons.SetControlPosition(lblSpace, 5, 0, 1, 1);
                    this.tclButtons.Controls.Add(this.btnFilter);
                    this.tclButtons.SetControlPosition(this.btnFilter, 6, 0, 1, 1);
                    break;
            }

            // Filling the group box lets the auto-panel's own grid decide the sizes of the editors
            // it holds.
            this.tclButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpFields.Controls.Add(this.tclButtons);
            this.pnlFields.Controls.Add(this.grpFields);
            // The group starts at row 4 and spans 8 columns of pnlFields, and its height follows
            // rowCount: 2, or 3 for type 1.
            this.pnlFields.SetControlPosition(this.grpFields, 0, 4, 8, rowCount);
        }

        /// <summary>
        /// Adds one clause per editor that exists and has a value, in this order: series, attribute
        /// 4, item code, name. It puts " and " only between clauses and returns an empty string
        /// when nothing is filled. For example, series SelectedID 5 and item code A'1 give
        /// "MeterialSeriesNCodeID = '5' and ItemNCode = 'A''1'".
        /// </summary>
        public string GetFilter()
        {
            string myFilter = string.Empty;
            // The series test uses SelectedID, not Value4DB, so typed text with no selected item
            // adds no clause.
            if (txtMeterialSeriesNCodeID != null && txtMeterialSeriesNCodeID.SelectedID != null)
            {
                myFilter += string.Format("MeterialSeriesNCodeID = '{0}'", EscapeFilterValue(txtMeterialSeriesNCodeID.SelectedID));
            }
            if (txtItemAttrib4 != null && !string.IsNullOrWhiteSpace(txtItemAttrib4.Value4DB.ToString()))
            {
                if (!string.IsNullOrWhiteSpace(myFilter))
                {
                    myFilter += " and ";
                }
                // The '%' on both sides makes this a contains match. Code and series need an exact
                // match.
                myFilter += string.Format("ItemAttrib4 like '%{0}%'", EscapeFilterValue(txtItemAttrib4.Value4DB));
            }
            if (txtItemNCode != null && !string.IsNullOrWhiteSpace(txtItemNCode.Value4DB.ToString()))
            {
                if (!string.IsNullOrWhiteSpace(myFilter))
                {
                    myFilter += " and ";
                }
                myFilter += string.Format("ItemNCode = '{0}'", EscapeFilterValue(txtItemNCode.Value4DB));
            }
            if (txtItemNCodeName != null && !string.IsNullOrWhiteSpace(txtItemNCodeName.Value4DB.ToString()))
            {
                if (!string.IsNullOrWhiteSpace(myFilter))
                {
                    myFilter += " and ";
                }
                myFilter += string.Format("ItemNCodeName like '%{0}%'", EscapeFilterValue(txtItemNCodeName.Value4DB));
            }
            return myFilter;
        }

        /// <summary>
        /// Doubles each single quote so a value cannot end the quoted literal early. For example,
        /// O'Neil becomes O''Neil. A null value gives an empty string.
        /// </summary>
        private static string EscapeFilterValue(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Before the series prompt list is used, sets its DataView RowFilter from the bill type.
        /// Bill types other than 1, 2 and 3 leave the current RowFilter as it is.
        /// </summary>
        private void AdapterField_PromptClick(object sender, PromptClickEventArgs e)
        {
            try
            {

                // With no list loaded there are no rows to filter, so the prompt goes on
                // unchanged.
                if ((txtMeterialSeriesNCodeID.DataSource == null))
                {
                    return;
                }
                int retClassID = 0;
                if ((PageParms as Dictionary<string, string>).ContainsKey("StockBillType"))
                {
                    retClassID = Convert.ToInt32((PageParms as Dictionary<string, string>)["StockBillType"]);
                }
                // Each bill type keeps the leaf rows of one class ID, plus rows whose class ID is
                // null, so unclassified items stay selectable.
                if (retClassID == 1)
                {
                    //出库
                    (txtMeterialSeriesNCodeID.DataSource as DataView).RowFilter = "(NCodeIsLeaf = 1 and fTVNCodeClassID=2061) or fTVNCodeClassID is null";
                }
                else if (retClassID == 2)
                {
                    (txtMeterialSeriesNCodeID.DataSource as DataView).RowFilter = "(NCodeIsLeaf = 1 and fTVNCodeClassID=2068) or fTVNCodeClassID is null";
                }
                else if (retClassID == 3) //返工
                {
                    (txtMeterialSeriesNCodeID.DataSource as DataView).RowFilter = "(NCodeIsLeaf = 1 and fTVNCodeClassID=2067) or fTVNCodeClassID is null";
                }


            }
            catch (Exception exc)
            {
                // Any failure, including the DataView cast, goes to the shared error handler
                // instead of leaving the click handler.
                WinFunction.DealWithError(exc);
            }
        }


    }
}
