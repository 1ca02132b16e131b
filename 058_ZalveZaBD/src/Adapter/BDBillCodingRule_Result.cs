/*
 * Edits the ordered segments of a bill coding rule as grid rows and checks them before they are
 * saved. Choosing a segment source through the ItemSourceID prompt fills in the row's
 * FieldNameType and defaults. FieldNameType then decides which cells can be edited, how the
 * CodingFormat cell prompts and what validation requires. CodingLevel holds each segment's 1-based
 * position and is renumbered by RefreshCodingLevel, by the delete handler and by UserDefinedSort.
 * The bill class ID comes from PageParms: OnGridSetDataSource caches it for stamping rows,
 * GetSourceTable reads it again to query sources, and OnReadMultiInput stamps the parent key into
 * rows that have no header number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.UIControl;

namespace ZalveZa.BD.Adapter
{
    public partial class BDBillCodingRule_Result : AdapterResultGrid
    {
        public BDBillCodingRule_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
            grdMain.CellPromptClick += grdMain_CellPromptClick;
            grdMain.CellPromptReturn += grdMain_CellPromptReturn;
            grdMain.CellBeginEdit += grdMain_CellBeginEdit;
            grdMain.DataBindingComplete += grdMain_DataBindingComplete;
            grdMain.RowsRemoved += grdMain_RowsRemoved;
        }

        private int miDataBindingCompleteCount = 0;

        /// <summary>
        /// Reads and clears the change flag in one call, so a second call returns false until
        /// grd_CodingFormat_ValueChanged sets the flag again.
        /// </summary>
        public override bool IsInputChanged()
        {
            bool bIsInputChange = mbolIsInputChange;
            mbolIsInputChange = false;
            return bIsInputChange;
        }

        #region gridEvent

        /// <summary>
        /// Marks the input as changed on any cell change. For a custom row (FieldNameType "0") it
        /// also keeps CodingLength equal to the CodingFormat text with trailing blanks removed:
        /// "AB-12 " gives 5.
        /// </summary>
        private void grd_CodingFormat_ValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            int iLenth = 0;
            try
            {
                mbolIsInputChange = true;
                if (grdMain.Columns[e.ColumnIndex].DataPropertyName == "CodingFormat")
                {
                    if (grdMain["FieldNameType", e.RowIndex].Value.ToString().TrimEnd() == "0")
                    {
                        iLenth = grdMain["CodingFormat", e.RowIndex].Value.ToString().TrimEnd().Length;
                        grdMain["CodingLength", e.RowIndex].Value = iLenth;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors go to DealWithError instead of leaving the grid event, including the one
                // raised when a cell read here holds null and ToString is called on it.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Runs the base checks first. Only when they pass and UseBillCodingRule is checked does it
        /// check each segment row, and then it also requires at least one FieldNameType 3 row.
        /// </summary>
        public override bool ValidateMultiInput(out bool bInputNotEmpty)
        {
            bool bReturn, bUseBillCodingRule;
            bool bFormatOK = true, bLengthOK = true, bHaveSerialNo = false;
            string strCodingFormat, strCodingLength;
            int iFieldNameType;

            bReturn = base.ValidateMultiInput(out bInputNotEmpty);
            // The checkbox is an editor on the parent edit presentation's field adapter. When it
            // is unchecked, the segment rows are not checked at all.
            bUseBillCodingRule = ((TSCheckBox)((PresentationEdit)this.Presentation.ParentPresentation).AdapterField.GetEditor("UseBillCodingRule")).Checked;

            if (!(bReturn && bUseBillCodingRule))
            {
                return bReturn;
            }

            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                // Rows with no FieldNameType yet have no source chosen, so they are neither
                // checked nor counted as the serial row.
                if (grdMain["FieldNameType", i].Value == System.DBNull.Value)
                    continue;

                strCodingFormat = grdMain["CodingFormat", i].Value.ToString().TrimEnd();
                strCodingLength = grdMain["CodingLength", i].Value.ToString().TrimEnd();
                iFieldNameType = Convert.ToInt32(grdMain["FieldNameType", i].Value);

                // Type 0 needs a CodingFormat. Types 1, 3 and 5 need a nonzero CodingLength. All
                // other types pass without checks.
                switch (iFieldNameType)
                {
                    case 0:
                        if (strCodingFormat == "")
                        {
                            bFormatOK = false;
                            WinFunction.ShowNormalMessage("[自定义]行的[格式]项不能为空，请输入！");
                        }
                        break;
                    case 1:
                    case 3:
                    case 5:
                        if (strCodingLength == "")
                        {
                            bLengthOK = false;
                            WinFunction.ShowNormalMessage("[" + grdMain["ItemSourceName", i].Value.ToString().TrimEnd() + "]行的[长度]项不能为空，请输入！");
                        }
                        else if (Convert.ToDecimal(strCodingLength) == 0)
                        {
                            // The length is compared as a decimal, so "0" and "0.00" both count as
                            // zero.
                            bLengthOK = false;
                            WinFunction.ShowNormalMessage("[" + grdMain["ItemSourceName", i].Value.ToString().TrimEnd() + "]行的[长度]项不能为零，请输入！");
                        }
                        else if (iFieldNameType == 3)
                        {
                            // Only a type 3 row with a valid length counts as the serial-number
                            // segment that the final check requires.
                            bHaveSerialNo = true;
                        }
                        break;
                }

                // Stops at the first failing row, so the user sees one message per save attempt.
                if (!bFormatOK || !bLengthOK)
                    break;
            }

            // The missing-serial message appears only when every row passed, so at most one
            // message is shown.
            if (!bHaveSerialNo && bFormatOK && bLengthOK)
            {
                WinFunction.ShowNormalMessage("缺少[流水号]项，请输入！");
            }

            return bFormatOK && bLengthOK && bHaveSerialNo;
        }

        /// <summary>
        /// After each binding, sets how each row's CodingFormat cell is entered. Type 0 rows get
        /// free text with no prompt button. Other typed rows get integer values chosen through the
        /// custom prompt.
        /// </summary>
        private void grdMain_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            TSDataGridViewTextBoxCell tsCell;

            miDataBindingCompleteCount++;
            try
            {
                int iCount = grdMain.Rows.Count;
                for (int i = 0; i < iCount; i++)
                {
                    // ItemSourceID is read from the bound DataView at the grid's row index, which
                    // relies on the grid rows being in view order. DBNull and blank values both
                    // give "" and are skipped.
                    if (((DataView)grdMain.DataSource)[i]["ItemSourceID"].ToString().TrimEnd() == "")
                        continue;

                    tsCell = (TSDataGridViewTextBoxCell)grdMain.Rows[i].Cells["CodingFormat"];
                    if (grdMain["FieldNameType", i].Value == System.DBNull.Value)
                        continue;

                    if (Convert.ToInt32(grdMain["FieldNameType", i].Value) == 0)
                    {
                        tsCell.PromptButtonType = enPromptButtonType.None;
                        tsCell.TSValueType = enTSTextBoxValueType.String;
                    }
                    else
                    {
                        tsCell.PromptButtonType = enPromptButtonType.Custom;
                        tsCell.TSValueType = enTSTextBoxValueType.Int;
                    }
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Renumbers CodingLevel so the remaining rows close the gap left by a removal.
        /// </summary>
        private void grdMain_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            try
            {
                RefreshCodingLevel();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void grdMain_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                RefreshCodingLevel();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Renumbers before the row goes away: it counts rows with a non-blank ItemSourceID and
        /// skips the row being deleted. With rows A, B, C and B deleted, A gets 1 and C gets 2.
        /// </summary>
        private void grd_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                int iIndex = 0;
                int iLevel = 1;
                foreach (DataRowView drv in (DataView)grdMain.DataSource)
                {
                    if (drv.Row["ItemSourceID"] != System.DBNull.Value
                        && drv.Row["ItemSourceID"].ToString().TrimEnd() != ""
                        && iIndex != e.Row.Index)
                    {
                        drv.Row["CodingLevel"] = iLevel;
                        iLevel++;
                    }
                    iIndex++;
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Clears DataSourceUuniform only on the CodingFormat column, whose prompt data source
        /// grdMain_CellPromptClick sets and filters row by row.
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            TSDataGridViewTextBoxColumn tsColumn;

            base.OnGridColumnBuilt();

            for (int i = 0; i < grdMain.Columns.Count; i++)
            {
                tsColumn = grdMain.Columns[i] as TSDataGridViewTextBoxColumn;
                if (tsColumn == null)
                    continue;

                if (tsColumn.DataPropertyName == "CodingFormat")
                {
                    tsColumn.DataSourceUuniform = false;
                }
            }
        }

		/// <summary>
		/// Only the four rule cells are guarded, and rows with no source chosen are left editable.
		/// The switch then allows or cancels the edit for each FieldNameType.
		/// </summary>
		private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			string strColumnName;
			int iFieldNameType;
			try
			{
				strColumnName = grdMain.Columns[e.ColumnIndex].DataPropertyName;
				if (strColumnName != "CodingLength" && strColumnName != "FillInSymbol"
					&& strColumnName != "ReplaceSymbol" && strColumnName != "CodingFormat")
				{
					return;
				}

				if (grdMain["ItemSourceID", e.RowIndex].Value == System.DBNull.Value)
				{
					return;
				}

				iFieldNameType = Convert.ToInt32(grdMain["FieldNameType", e.RowIndex].Value);
				switch (iFieldNameType)
				{
					// Custom rows: only the format text can be edited.
					case 0:
						if (strColumnName != "CodingFormat")
							e.Cancel = true;
						break;
					// Type 1 cancels nothing, so all four cells stay editable.
					case 1:
						if (strColumnName != "CodingFormat")
							e.Cancel = false;
						break;
					// Types 2 and 4: only CodingFormat and ReplaceSymbol can be edited.
					case 2:
					case 4:
						if (strColumnName != "CodingFormat" && strColumnName != "ReplaceSymbol")
							e.Cancel = true;
						break;
					// Type 3: only CodingLength can be edited.
					case 3:
						if (strColumnName == "CodingLength")
							e.Cancel = false;
						else
							e.Cancel = true;
						break;
					// Type 5: everything except CodingFormat can be edited.
					case 5:
						if (strColumnName == "CodingFormat")
							e.Cancel = true;
						else
							e.Cancel = false;
						break;
					// Type 10 rows are fully read-only. Types not listed keep the grid's default.
					case 10:
						e.Cancel = true;
						break;
				}
			}
			catch (Exception ex)
			{
				ZalveZa.Helper.WinFunction.DealWithError(ex);
			}
		}

		/// <summary>
		/// Caches the bill class ID after each page binding. grdMain_CellPromptReturn writes it
		/// into every row whose source is chosen, so binding must happen before any prompt pick.
		/// </summary>
		protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, System.Collections.Generic.List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            lngBDBillClassID = Convert.ToInt32(((Dictionary<string, string>)PageParms)["BDBillClassID"].ToString().TrimEnd());
        }

        /// <summary>
        /// Sets CodingLevel to the grid position plus one. Rows with a DBNull source keep their
        /// value but still use up a number: for rows A, blank, B, A gets 1 and B gets 3.
        /// </summary>
        private void RefreshCodingLevel()
        {
            for (int i = 0; i < grdMain.Rows.Count; i++)
            {
                if (grdMain.Rows[i].Cells["ItemSourceID"].Value != System.DBNull.Value)
                {
                    grdMain.Rows[i].Cells["CodingLevel"].Value = i + 1;
                }
            }
        }

        #endregion

        #region Prompt Control

        /// <summary>
        /// Prepares the prompt list before it opens. Header clicks (index -1) are ignored.
        /// </summary>
        private void grdMain_CellPromptClick(object sender, CellPromptClickEventArgs e)
        {
            TSDataGridViewTextBoxCell tsCell;
            string strColumnName;
            int iFieldNameType;

            try
            {
                if (e.RowIndex > -1 && e.ColumnIndex > -1)
                {
                    strColumnName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    // Until a source is chosen, every prompt on the row except ItemSourceID is
                    // emptied by clearing the CodingFormat cell's data source.
                    if (grdMain["ItemSourceID", e.RowIndex].Value == System.DBNull.Value && strColumnName != "ItemSourceID")
                    {
                        tsCell = ((TSDataGridViewTextBoxCell)grdMain.Rows[e.RowIndex].Cells["CodingFormat"]);
                        tsCell.DataSource = null;
                        return;
                    }

                    if (strColumnName == "ItemSourceID")
                    {
                        tsCell = ((TSDataGridViewTextBoxCell)grdMain.Rows[e.RowIndex].Cells["ItemSourceID"]);
                        // The source list is queried again from the data service on every click.
                        tsCell.DataSource = GetSourceTable().DefaultView;
                    }
                    else if (strColumnName == "CodingFormat")
                    {
                        iFieldNameType = Convert.ToInt32(grdMain["FieldNameType", e.RowIndex].Value);
                        tsCell = ((TSDataGridViewTextBoxCell)grdMain.Rows[e.RowIndex].Cells["CodingFormat"]);
                        // The filters are applied to whatever data source the CodingFormat cell
                        // already has, and they replace its RowFilter and Sort on each click.
                        // Types 1, 2 and 4 get different sets of ConstValue. Other types switch
                        // the cell to plain text.
                        switch (iFieldNameType)
                        {
                            case 1:
                                tsCell.DataSource.RowFilter = "ConstValue in (1,2,3,4)";
                                tsCell.DataSource.Sort = "ConstValue";
                                break;
                            case 2:
                                tsCell.PromptButtonType = enPromptButtonType.Custom;
                                tsCell.DataSource.RowFilter = "ConstValue not in (1,2,3,4) and ConstValue<>0";
                                tsCell.DataSource.Sort = "ConstValue";
                                break;
                            case 4:
                                tsCell.PromptButtonType = enPromptButtonType.Custom;
                                tsCell.DataSource.RowFilter = "ConstValue in (5,6,7,8,15,16) and ConstValue<>0";
                                tsCell.DataSource.Sort = "ConstValue";
                                break;
                            default:
                                tsCell.PromptButtonType = enPromptButtonType.None;
                                tsCell.TSValueType = enTSTextBoxValueType.String;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// The parent's field adapter, looked up on the first type 2 pick and reused after that.
        /// </summary>
        BDBillCodingRule_Field fieldForm = null;
        /// <summary>
        /// Handles a value picked in a prompt. A source pick resets the row for the new
        /// FieldNameType. A format pick can set CodingLength from the chosen text.
        /// </summary>
        private void grdMain_CellPromptReturn(object sender, CellPromptReturnArgs e)
        {
            DataRow dr;
            int iCellType;
            string strConstText;
            int iReturn;
            int iLength;
            TSDataGridViewTextBoxCell tsCell;

            try
            {
                if (grdMain.Columns[e.ColumnIndex].DataPropertyName == "ItemSourceID")
                {
                    tsCell = ((TSDataGridViewTextBoxCell)grdMain.Rows[e.RowIndex].Cells["CodingFormat"]);
                    // The selected row comes from GetSourceTable, so its columns carry the renamed
                    // ConstValue and ConstText names.
                    dr = (DataRow)e.SelectedDataRow;
                    iCellType = Convert.ToInt32(dr["FieldNameType"].ToString());
                    grdMain["ItemSourceName", e.RowIndex].Value = dr["ConstText"].ToString().TrimEnd();
                    grdMain["FieldNameType", e.RowIndex].Value = iCellType;

                    // Types 0, 3 and 5 clear the format and use plain text; FillInSymbol becomes
                    // "" for type 0 and "0" for types 3 and 5. Types 1, 2 and 4 get an integer
                    // format through the prompt. Every type gets the cached class ID.
                    switch (iCellType)
                    {
                        case 0:
                        case 3:
                        case 5:
                            grdMain["CodingFormat", e.RowIndex].Value = DBNull.Value;
                            grdMain["FillInSymbol", e.RowIndex].Value = iCellType == 0 ? "" : "0";
                            grdMain["ReplaceSymbol", e.RowIndex].Value = DBNull.Value;
                            grdMain["BDBillClassID", e.RowIndex].Value = lngBDBillClassID;
                            tsCell.PromptButtonType = enPromptButtonType.None;
                            tsCell.TSValueType = enTSTextBoxValueType.String;
                            break;
                        case 1:
                            grdMain["CodingFormat", e.RowIndex].Value = 1;
                            grdMain["BDBillClassID", e.RowIndex].Value = lngBDBillClassID;
                            tsCell.PromptButtonType = enPromptButtonType.Custom;
                            tsCell.TSValueType = enTSTextBoxValueType.Int;
                            break;
                        case 2:
                            if (fieldForm == null)
                            {
                                fieldForm = ((PresentationEdit)this.Presentation.ParentPresentation).AdapterField as BDBillCodingRule_Field;
                            }

                            strConstText = dr["ConstText"].ToString();
                            // When the field editor's CodingCreateType is "1" and the picked
                            // source has empty ConstText, a warning is shown and the pick is
                            // dropped. The underlying table row is deleted only when its
                            // ItemSourceID is "620". The early return skips RefreshCodingLevel.
                            if (fieldForm.GetEditorValue("CodingCreateType").ToString().Trim() == "1" && strConstText == "")
                            {
                                WinFunction.ShowNormalMessage("当【编码生成规则】为‘单据保存时生成’时，字段来源不能为审核时间！");
                                if (((DataView)grdMain.DataSource).Table.Rows[e.RowIndex]["ItemSourceID"].ToString() == "620")
                                {
                                    ((DataView)grdMain.DataSource).Table.Rows[e.RowIndex].Delete();
                                }
                                return;
                            }

                            grdMain["CodingFormat", e.RowIndex].Value = 5;
                            grdMain["CodingLength", e.RowIndex].Value = 7;
                            grdMain["BDBillClassID", e.RowIndex].Value = lngBDBillClassID;
                            tsCell.PromptButtonType = enPromptButtonType.Custom;
                            tsCell.TSValueType = enTSTextBoxValueType.Int;
                            break;
                        case 4:
                            grdMain["CodingFormat", e.RowIndex].Value = 5;
                            grdMain["CodingLength", e.RowIndex].Value = 7;
                            grdMain["BDBillClassID", e.RowIndex].Value = lngBDBillClassID;
                            tsCell.PromptButtonType = enPromptButtonType.Custom;
                            tsCell.TSValueType = enTSTextBoxValueType.Int;
                            break;
                        default:
                            grdMain["BDBillClassID", e.RowIndex].Value = lngBDBillClassID;
                            break;
                    }

                    // Renumbers after each source pick, so a newly filled row gets its position as
                    // its level.
                    RefreshCodingLevel();
                }
                else if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName == "CodingFormat")
                {
                    dr = (DataRow)e.SelectedDataRow;
                    iLength = dr["ConstText"].ToString().TrimEnd().Length;
                    iReturn = Convert.ToInt32(dr["ConstValue"].ToString());

                    // ConstValue 0 to 4 leave CodingLength as it is. Any other value sets it to
                    // the length of the picked ConstText: a 6-character text with ConstValue 5
                    // gives length 6.
                    if (iReturn < 0 || iReturn > 4)
                    {
                        grdMain["CodingLength", e.RowIndex].Value = iLength;
                    }
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Loads the sources for the current bill class through GetOnePage, filtered by
        /// BDBillClassID. ParseDBReturn handles the returned count, error code and message.
        /// </summary>
        private System.Data.DataTable GetSourceTable()
        {
            int iCount;
            string strError;
            CYSAREX.Data.Contants.enDataProxyError iReturn;
            DataView dvSource;
            long lngClassID;

            lngClassID = Convert.ToInt64(((Dictionary<string, string>)PageParms)["BDBillClassID"]);
            iCount = 0;
            dvSource = null;
            iReturn = default(CYSAREX.Data.Contants.enDataProxyError);
            strError = "";
            dvSource = ZalveZa.Data.WSSynCaller.GetOnePage(false, 39501, "BDBillClassID = " + lngClassID, ref iCount, ref iReturn, ref strError);
            ZalveZa.Helper.WinFunction.ParseDBReturn(iCount, iReturn, strError);

            if (dvSource.Count > 0)
            {
                // Renames the columns so the prompt and grdMain_CellPromptReturn read them as
                // ConstValue and ConstText. An empty result keeps the original column names.
                dvSource.Table.Columns["ItemSourceID"].ColumnName = "ConstValue";
                dvSource.Table.Columns["ItemSourceName"].ColumnName = "ConstText";
            }

            return dvSource.Table;
        }

        #endregion

        //自定义优先级
        public void UserDefinedSort(int intStatus)
        {
            // Moves the single selected row one place up when intStatus is 0, and down for any
            // other value. It swaps cell values with the neighbouring row and renumbers both rows'
            // CodingLevel.
            int i, iCount;
            System.Windows.Forms.DataGridViewRow r = null;
            System.Collections.Generic.List<DataRow> lResult;

            lResult = ReadSelectedLine();

            if (lResult.Count == 1)
            {
                // r is only a scratch row whose cells are overwritten before use. Any selection
                // count other than one shows a message and stops.
                r = this.grdMain.Rows[0].Clone() as DataGridViewRow;
            }
            else
            {
                ZalveZa.Helper.WinFunction.ShowNormalMessage("请选择一条明细行！");
                return;
            }

            iCount = this.grdMain.Rows.Count;
            for (i = 0; i < iCount; i++)
            {
                if (intStatus == 0)
                {
                    if (i > 0)
                    {
                        // Before row i is checked, r holds the row above it, so the swap below can
                        // restore that row.
                        CloneRow(this.grdMain.Rows[i - 1], r);
                    }

                    if (this.grdMain["CodingLevel", i].Value.ToString() != lResult[0]["CodingLevel"].ToString())
                        continue;

                    if (this.grdMain["CodingLevel", i].Value == System.DBNull.Value)
                        continue;

                    if (i == 0)
                    {
                        ZalveZa.Helper.WinFunction.ShowNormalMessage("该明细行已处于最上层！");
                        return;
                    }

                    // Swaps values with the row above. With the selected row at index 2, its
                    // values move to index 1 with level 2, and the old index 1 values from r move
                    // to index 2 with level 3.
                    CloneRow(this.grdMain.Rows[i], this.grdMain.Rows[i - 1]);
                    CloneRow(r, this.grdMain.Rows[i]);
                    this.grdMain.Rows[i - 1].Cells["CodingLevel"].Value = i;
                    this.grdMain.Rows[i].Cells["CodingLevel"].Value = i + 1;

                    this.grdMain.Rows[i - 1].Selected = true;
                    this.grdMain.Rows[i].Selected = false;
                }
                else
                {
                    // Moving down, r holds the current row before its values are overwritten by
                    // the row below.
                    CloneRow(this.grdMain.Rows[i], r);

                    if (this.grdMain["CodingLevel", i].Value.ToString() != lResult[0]["CodingLevel"].ToString())
                        continue;

                    if (this.grdMain["CodingLevel", i].Value == System.DBNull.Value)
                        continue;

                    // Stops at the last grid row, or when the next row has no CodingLevel because
                    // it is not a segment.
                    if (i + 1 >= this.grdMain.Rows.Count || this.grdMain["CodingLevel", i + 1].Value == System.DBNull.Value)
                    {
                        ZalveZa.Helper.WinFunction.ShowNormalMessage("该明细行已处于最底层！");
                        return;
                    }

                    CloneRow(this.grdMain.Rows[i + 1], this.grdMain.Rows[i]);
                    CloneRow(r, this.grdMain.Rows[i + 1]);
                    this.grdMain.Rows[i + 1].Cells["CodingLevel"].Value = i + 2;
                    this.grdMain.Rows[i].Cells["CodingLevel"].Value = i + 1;

                    this.grdMain.Rows[i + 1].Selected = true;
                    this.grdMain.Rows[i].Selected = false;
                }
            }
        }

        /// <summary>
        /// Copies cell values by position between two rows of this grid. DBNull and null become
        /// DBNull. Every other value is written as its trimmed string form, so numbers arrive as
        /// text.
        /// </summary>
        private void CloneRow(System.Windows.Forms.DataGridViewRow dgvSourceRow, System.Windows.Forms.DataGridViewRow dgvDesRow)
        {
            int i, j;
            j = dgvSourceRow.Cells.Count;

            for (i = 0; i < j; i++)
            {
                if (dgvSourceRow.Cells[i].Value == System.DBNull.Value || dgvSourceRow.Cells[i].Value == null)
                {
                    dgvDesRow.Cells[i].Value = System.DBNull.Value;
                    continue;
                }
                dgvDesRow.Cells[i].Value = dgvSourceRow.Cells[i].Value.ToString().TrimEnd();
            }
        }

        /// <summary>
        /// After the base reads the input, fills a BillCodingRuleHeaderNo that is null or DBNull
        /// with the parent key. Rows that already have one keep it.
        /// </summary>
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            long lngBillRuleHeaderNo;

            base.OnReadMultiInput(args);

            Object obj = this.Presentation.ParentPKeyValue;
            lngBillRuleHeaderNo = 0;
            // a new rule has no number yet: its segments keep none, and the save gives them the header's it writes
            if (!long.TryParse((string)obj, out lngBillRuleHeaderNo))
                return;

            // Every table in the input set that has the header column is stamped: with a parent
            // key of "15", each empty row gets 15.
            foreach (System.Data.DataTable dt in args.DSMultiInput.Tables)
            {
                if (dt.Columns.Contains("BillCodingRuleHeaderNo"))
                {
                    foreach (System.Data.DataRow dr in dt.Rows)
                    {
                        if (dr["BillCodingRuleHeaderNo"] == null ||  dr["BillCodingRuleHeaderNo"] == System.DBNull.Value)
                            dr["BillCodingRuleHeaderNo"] = lngBillRuleHeaderNo;
                    }
                }
            }
        }
    }
}
