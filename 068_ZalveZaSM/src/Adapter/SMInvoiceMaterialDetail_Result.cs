/*
 * Runs the detail grid of an invoice material page. Per row, it locks or unlocks the color cells,
 * fills a price when the item code changes, limits the item-code lookup to one warehouse's stock,
 * and keeps per-class totals and cost prices on the rows. Cell edits go to grdMain_CellEndEdit,
 * which derives dependent columns and then recomputes class totals over the whole bound table
 * through fncForClassifyCalc. Loading goes through OnGridSetDataSource. It sets
 * blnIsGridWillRenderForLoad so that fncForClassifyCalc and CostPrice accept their own writes. The
 * lookup handlers and CreateGridColumn share one test on the PreferenceBillMaterial page parameter
 * and the sales-invoice flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.BizObj;
using ZalveZa.UIControl;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using CYSAREX.DWPUB.Contants;
using ZalveZa.SLDBAction;
using ZalveZa.Controls;
using ZalveZa.IAdapter;
using ZalveZa.PageCommon;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceMaterialDetail_Result : ZalveZa.Adapter.ItemWithAttributePage_PermResult
    {
        /// <summary>
        /// Hands the grid to the base result adapter, which exposes it here as grdMain.
        /// </summary>
        public SMInvoiceMaterialDetail_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        /// <summary>
        /// Decides per row which color cells can be edited, based on the IsCutoffMeterial flag:
        /// when it is true, ItemAttrib4 is locked and the two child color columns are open; when it
        /// is false or null, the reverse. Other columns, header cells and unbound rows are never
        /// cancelled.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if (e.ColumnIndex < 0)
                {
                    return;
                }
                if (e.RowIndex < 0)
                {
                    return;
                }
                DataRowView drv = this.grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
                if (drv == null)
                {
                    return;
                }
                // TrimEnd with an empty char array strips trailing white space, so a column name
                // with trailing blanks still matches.
                string strName = this.grdMain.Columns[e.ColumnIndex].Name.TrimEnd(new char[0]);
                if ((strName != "ItemAttrib4") && (strName != "ChildAItemColor") && (strName != "ChildBItemColor"))
                {
                    return;
                }
                // If the bound table has no IsCutoffMeterial column, no cell in these three
                // columns is locked.
                if (!drv.Row.Table.Columns.Contains("IsCutoffMeterial"))
                {
                    return;
                }
                // A null flag counts as false, so ItemAttrib4 stays editable and the child color
                // cells are locked.
                bool blnFlag = drv["IsCutoffMeterial"] != DBNull.Value && Convert.ToBoolean(drv["IsCutoffMeterial"]);
                if (strName == "ItemAttrib4")
                {
                    e.Cancel = blnFlag;
                    return;
                }
                if ((strName == "ChildAItemColor") || (strName == "ChildBItemColor"))
                {
                    e.Cancel = !blnFlag;
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// When a non-blank item code is entered, writes a looked-up material price into
        /// MateriaPrice. The price does not depend on the code entered.
        /// </summary>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex < 0)
                {
                    return;
                }
                if (e.RowIndex < 0)
                {
                    return;
                }
                DataRowView docrv = this.grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
                if (docrv == null)
                {
                    return;
                }
                if (this.grdMain.Columns[e.ColumnIndex].Name.TrimEnd(new char[0]) != "ItemNCode")
                {
                    return;
                }
                if (string.IsNullOrWhiteSpace(docrv["ItemNCode"].ToString()))
                {
                    return;
                }
                decimal decPrice = ZalveZa.PageCommon.CommonHelper.GetMeterialPrice();
                // A zero price is taken as "no price": MateriaPrice keeps whatever it held before.
                if (decPrice == 0)
                {
                    return;
                }
                // The price is divided by 1000 before it is stored, e.g. 2500 from the helper
                // becomes 2.5 in the cell.
                this.grdMain["MateriaPrice", e.RowIndex].Value = decPrice / 1000;
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// After the item-code lookup returns a value, recalculates the ItemAttrib1 column
        /// expressions on every row, not only the edited one.
        /// </summary>
        private void grdMain_CellPromptReturn(object sender, ZalveZa.UIControl.CellPromptReturnArgs e)
        {
            try
            {
                if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName == "ItemNCode")
                {
                    // A DBNull code means the lookup was cleared, so no recalculation is needed.
                    if (this.grdMain["ItemNCode", e.RowIndex].Value == System.DBNull.Value)
                    {
                        return;
                    }
                    if (this.grdMain["ItemNCode", e.RowIndex].Value.ToString() != "")
                    {
                        this.CalColumnExpressionAllRows("ItemAttrib1");
                    }
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Builds the filter text for the item-code lookup's business object. Items are always
        /// restricted to ItemType 1. A warehouse and stock filter is added only on a sales invoice
        /// when the PreferenceBillMaterial parameter is not "20".
        /// </summary>
        private void grdMain_CellPromptBizObjCreated(object sender, ZalveZa.Controls.CellPromptBizObjCreatedArgs e)
        {
            try
            {
                bool flag1 = this.grdMain.Columns[e.ColumnIndex].DataPropertyName == "ItemNCode";
                if (flag1)
                {
                    e.CriteriaCustomer = "ItemType = 1 ";

                    bool blnIs20 = false;
                    if (this.PageParms.ContainsKey("PreferenceBillMaterial"))
                    {
                        blnIs20 = PageParms["PreferenceBillMaterial"] == "20";
                    }

                    if (!blnIs20 && this.blnIsSalesBillInvoice)
                    {
                        // Reads the warehouse editor from the header form of the parent edit
                        // presentation. If the presentations are not of these types the cast
                        // throws, and the catch below reports it.
                        ZalveZa.UIControl.ITSEditor itsEditor = (ZalveZa.UIControl.ITSEditor)((ZalveZa.Presentation.PresentationEdit)((ZalveZa.Presentation.PresentationQuery)this.Presentation).ParentPresentation).AdapterField.GetEditor("WarehouseNCodeID");
                        // A fixed warehouse name is used unless filtering by the header warehouse
                        // is switched on and the header editor exists.
                        string wareName = "型材仓";
                        if (this.blnIsFilterByHeaderWarehouse && itsEditor != null)
                        {
                            wareName = itsEditor.Text;
                        }
                        // Single quotes are doubled so the name stays one SQL literal, e.g. A'B
                        // becomes 'A''B'. The leading "and" is joined directly after the trailing
                        // space of the ItemType condition.
                        string criEx = string.Format("and WarehouseNCodeName = '{0}'", (wareName ?? string.Empty).Replace("'", "''"));
                        if (this.blnIsOnlyHasStock)
                        {
                            // Restricts the lookup to items whose balance quantity is above zero.
                            criEx = criEx + " and SndPureQtyBal > 0";
                        }
                        e.CriteriaCustomer = e.CriteriaCustomer + criEx;
                    }
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Supplies the same warehouse and stock filter to the lookup page through its page
        /// parameters, under the same sales-invoice and PreferenceBillMaterial test as the
        /// business-object filter. It also sets the lookup page's title.
        /// </summary>
        private void grdMain_CellPromptParmsNeed(object sender, ZalveZa.Controls.CellPromptParmsNeedArgs e)
        {
            try
            {
                if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName == "ItemNCode")
                {
                    bool blnIs20 = false;
                    if (this.PageParms.ContainsKey("PreferenceBillMaterial"))
                    {
                        blnIs20 = PageParms["PreferenceBillMaterial"] == "20";
                    }
                    if (blnIs20 || !this.blnIsSalesBillInvoice)
                    {
                        return;
                    }

                    ZalveZa.UIControl.ITSEditor itsEditor = (ZalveZa.UIControl.ITSEditor)((ZalveZa.Presentation.PresentationEdit)((ZalveZa.Presentation.PresentationQuery)this.Presentation).ParentPresentation).AdapterField.GetEditor("WarehouseNCodeID");
                    string wareName = "型材仓";
                    if (this.blnIsFilterByHeaderWarehouse && itsEditor != null)
                    {
                        wareName = itsEditor.Text;
                    }
                    // Unlike the business-object filter, this text has no leading "and", because
                    // it is merged into CustomCriteria below.
                    string criEx = string.Format(" WarehouseNCodeName = '{0}'", (wareName ?? string.Empty).Replace("'", "''"));
                    if (this.blnIsOnlyHasStock)
                    {
                        criEx = criEx + " and SndPureQtyBal > 0";
                    }

                    if (!e.PageParms.ContainsKey("CustomCriteria"))
                    {
                        e.PageParms.Add("CustomCriteria", criEx);
                    }
                    else
                    {
                        // An existing non-empty criteria is kept and the new filter is ANDed after
                        // it in brackets, e.g. "X" becomes "X and ( WarehouseNCodeName = '...' )".
                        // An empty criteria becomes just "( ... )".
                        string strCriteria = e.PageParms["CustomCriteria"];
                        if (strCriteria != "")
                        {
                            strCriteria = strCriteria + " and ";
                        }
                        strCriteria = strCriteria + "( " + criEx + " )";
                        e.PageParms["CustomCriteria"] = strCriteria;
                    }

                    // The title is set whether or not the key already exists, so the lookup always
                    // opens under this fixed title.
                    if (!e.PageParms.ContainsKey("_PageTitle"))
                    {
                        e.PageParms.Add("_PageTitle", "型材仓库即时库存");
                    }
                    else
                    {
                        e.PageParms["_PageTitle"] = "型材仓库即时库存";
                    }
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Lets the base build all columns first, then replaces the columns shown in the item-code
        /// dropdown and hides CostPrice from users without the cost-view permission.
        /// </summary>
        public override void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {
            base.CreateGridColumn(args);

            TSDataGridViewTextBoxColumn dgvtbc = this.grdMain.Columns["ItemNCode"] as TSDataGridViewTextBoxColumn;

            // Clearing first makes this list the only one, whatever the base added.
            dgvtbc.ListColumns.Clear();
            dgvtbc.ListColumns.Add("ItemNCode");
            dgvtbc.ListColumns.Add("NCodeName");
            dgvtbc.ListColumns.Add("ItemAttrib1");
            dgvtbc.ListColumns.Add("ItemAttrib4");
            bool blnIs20 = false;
            if (this.PageParms.ContainsKey("PreferenceBillMaterial"))
            {
                blnIs20 = this.PageParms["PreferenceBillMaterial"] == "20";
            }
            if (!blnIs20 && this.blnIsSalesBillInvoice)
            {
                // The balance quantity is shown in the dropdown only when the lookup is filtered
                // by warehouse stock, under the same test the lookup handlers use.
                dgvtbc.ListColumns.Add("SndPureQtyBal");
            }
            if (this.grdMain.Columns.Contains("CostPrice"))
            {
                string strModuleName = "20022_ViewCostPrice";
                bool blnIsHaveAuthority = false;
                string strNonAuthorityColumns = "";
                // The permission check fills blnIsHaveAuthority; the list of columns without
                // authority is not used here.
                PerformVerifyPermission.VerifyPermission(strModuleName, out blnIsHaveAuthority, out strNonAuthorityColumns);
                this.grdMain.Columns["CostPrice"].Visible = blnIsHaveAuthority;
            }
        }

        /// <summary>
        /// Derives dependent values after a cell edit. The child colors build ItemAttrib4, AllCube
        /// times CubeRate gives SndInvoiceQty, and the cut-off flag splits ItemAttrib4 back into
        /// the two colors. Edits to quantity or class columns then refresh the class totals for the
        /// whole table.
        /// </summary>
        private void grdMain_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Detaching itself from CellValueChanged keeps its own writes to the row from
                // re-entering this handler. The finally block attaches it again even after an
                // early return or an error.
                this.grdMain.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellEndEdit);

                if (e.ColumnIndex < 0 || e.RowIndex < 0)
                {
                    return;
                }
                string strName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;

                DataRowView drv = this.grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
                DataRow dr = drv.Row;
                
                if (strName == "ItemNCode" || strName == "ItemAttrib1")
                {
                }
                else if (strName == "ChildAItemColor" || strName == "ChildBItemColor")
                {
                    // Null colors are treated as empty strings so that the cases below can compare
                    // with "".
                    string childAItemColor = drv["ChildAItemColor"] == System.DBNull.Value ? "" : drv["ChildAItemColor"].ToString();
                    string childBItemColor = drv["ChildBItemColor"] == System.DBNull.Value ? "" : drv["ChildBItemColor"].ToString();
                    string valItemItem4="";
                    if (!childAItemColor.Equals("") && !childBItemColor.Equals(""))
                    {
                        // With both colors present, ItemAttrib4 gets the fixed format with both
                        // values. With only one present it gets that color alone, e.g. A = X and B
                        // empty gives X. With neither present it is cleared to "".
                        valItemItem4=string.Format("内{0}外{1}", childAItemColor, childBItemColor);
                    }
                    else if (!childAItemColor.Equals("") && childBItemColor.Equals(""))
                    {
                        valItemItem4 = childAItemColor;
                    }
                    else if (childAItemColor.Equals("") && !childBItemColor.Equals(""))
                    {
                        valItemItem4 = childBItemColor;
                    }
                    drv["ItemAttrib4"] = valItemItem4;
                }
                else if (strName == "AllCube")
                {
                    // Without a CubeRate column, no quantity is derived and class totals are not
                    // refreshed for this edit.
                    if (!dr.Table.Columns.Contains("CubeRate"))
                    {
                        return;
                    }
                    int intAllCube = dr["AllCube"] == System.DBNull.Value ? 0 : Convert.ToInt32(dr["AllCube"]);
                    if (intAllCube == 0)
                    {
                        // An empty or zero AllCube always resets SndInvoiceQty to 0.
                        dr["SndInvoiceQty"] = 0;
                    }
                    else
                    {
                        int intCubeRate = dr["CubeRate"] == System.DBNull.Value ? 0 : Convert.ToInt32(dr["CubeRate"]);
                        if (intCubeRate != 0)
                        {
                            // For example, AllCube 12 with CubeRate 6 gives SndInvoiceQty 72. A
                            // zero or null CubeRate leaves SndInvoiceQty as it was.
                            int intQty = intAllCube * intCubeRate;
                            dr["SndInvoiceQty"] = intQty;
                        }
                    }


                    // Re-evaluates the column expressions that depend on SndInvoiceQty, for the
                    // edited row only.
                    this.CalColumnExpressionOneRow(this.grdMain, "SndInvoiceQty", e.RowIndex);

                }
                else if(strName == "IsCutoffMeterial")
                {
                    // A null flag leaves both color columns unchanged. A false flag clears both to
                    // "". A true flag tries to split ItemAttrib4 into the two colors.
                    if (dr["IsCutoffMeterial"] != System.DBNull.Value)
					{
                        bool blBool = Convert.ToBoolean(dr["IsCutoffMeterial"]);
                        string A="";
                        string B="";
                        if (blBool)
                        {
                            string str=dr["ItemAttrib4"].ToString();
                            // The split expects ItemAttrib4 to start with a one-character marker,
                            // which is skipped by Substring(1, ...). Example: "AXBY" has B at
                            // index 2, so A = "X" and B = "Y".
                            if (str.Contains("A") && str.Contains("B"))
                            {
                                if (str.IndexOf("B") > 1)
                                {
                                    A = str.Substring(1, str.IndexOf("B") - 1);
                                    B = str.Substring(str.IndexOf("B") + 1, str.Length - str.IndexOf("B") - 1);
                                }
                                else if (str.IndexOf("A") > 1)
                                {
                                    A = str.Substring(1, str.IndexOf("A") - 1);
                                    B = str.Substring(str.IndexOf("A") + 1, str.Length - str.IndexOf("A") - 1);
                                }
                            }
                            // The same split is done for the format written when both colors are
                            // set. "内X外Y" has 外 at index 2, so A = "X" and B = "Y". When both
                            // marker pairs occur, this result overwrites the A/B result.
                            if (str.Contains("内") && str.Contains("外"))
                            {
                                if (str.IndexOf("内") > 1)
                                {
                                    A = str.Substring(1, str.IndexOf("内") - 1);
                                    B = str.Substring(str.IndexOf("内") + 1, str.Length - str.IndexOf("内") - 1);
                                }
                                else if (str.IndexOf("外") > 1)
                                {
                                    A = str.Substring(1, str.IndexOf("外") - 1);
                                    B = str.Substring(str.IndexOf("外") + 1, str.Length - str.IndexOf("外") - 1);
                                }
                            }
                        }
                        dr["ChildAItemColor"] = A;
                        dr["ChildBItemColor"] = B;
                    }
                   
                }

                // ClassifyNum is included because moving a row to another class changes the totals
                // of both classes. The flag for accepting changes is false here, so the recomputed
                // totals stay as pending changes.
                if (strName == "AllCube" || strName == "InvoiceQty" || strName == "SndInvoiceQty" || strName == "TheoryQty" || strName == "TheoryQtyDiff" || strName == "ClassifyNum")
                {
                    DataTable dtv = ((DataView)this.ReadDataSource()).Table;
                    fncForClassifyCalc(dtv);
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
            finally
            {
                this.grdMain.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellEndEdit);
            }
        }

        /// <summary>
        /// 启用值检查
        /// </summary>
        public bool VerifyABChildItemColor()
        {
            // Checks every added, modified or unchanged row of the bound table. Deleted and
            // detached rows fall to default and are skipped.
            var result = true;
            foreach (System.Data.DataRow dr in ((DataView)this.grdMain.DataSource).Table.Rows)
            {
                switch (dr.RowState)
                {
                    
                       case DataRowState.Added:
                       case DataRowState.Modified:
                       case DataRowState.Unchanged:
                               if(dr["ItemNCode"] != System.DBNull.Value)
                               {
                                // Only rows with an item code whose IsCutoffMeterial converts to 1
                                // need both colors. A blank or null flag skips the row.
                                if (dr["IsCutoffMeterial"] == System.DBNull.Value || dr["IsCutoffMeterial"].ToString().Trim() == "")
                                {
                                    continue;
                                }
                                if (Convert.ToInt32(dr["IsCutoffMeterial"]) != 1)
                                {
                                    continue;
                                }
                                if (dr["ChildAItemColor"] == System.DBNull.Value || dr["ChildAItemColor"].ToString().Trim() == ""
                                    || dr["ChildBItemColor"] == System.DBNull.Value || dr["ChildBItemColor"].ToString().Trim() == "")
                                {
                                    // The loop goes on after a failure so that every offending row
                                    // gets its own row error. The method returns false if any row
                                    // failed.
                                    dr.RowError = "A面型材颜色和B面型材颜色不能为空。";
                                    result = false;
                                    continue;
                                }
                                // A flagged row that now has both colors has its earlier error
                                // cleared.
                                dr.RowError = "";
                            }
                                   break;

                        default:
                                   break;

                }
            }
            return result;
        }


        /// <summary>
        /// Binds a new page of results, then fills the class totals and cost prices on it.
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // While this flag is true, fncForClassifyCalc and CostPrice call AcceptChanges on each
            // row they touch, so values computed during load do not show as user edits. finally
            // resets it even if binding throws.
            this.blnIsGridWillRenderForLoad = true;
            try
            {
                base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

                DataTable dtResult = dvResult.Table;
                fncForClassifyCalc(dtResult);
                CostPrice(dtResult);
            }
            finally
            {
                this.blnIsGridWillRenderForLoad = false;
            }
        }

        /// <summary>
        /// 类别数计算,按类别汇总后填到该类别的最后一条记录里
        /// </summary>
        /// <param name="dtResult"></param>
        private void fncForClassifyCalc(DataTable dtResult)
        {
            // Each total is kept only when both its source column and its ClassifySum column
            // exist. When none of the five pairs exist, the table is left untouched.
            bool blHasInvoiceQty = dtResult.Columns.Contains("ClassifySumQty") && dtResult.Columns.Contains("InvoiceQty");                     //数量
            bool blHasSndInvoiceQty = dtResult.Columns.Contains("ClassifySumSndQty") && dtResult.Columns.Contains("SndInvoiceQty");            //辅数量
            bool blHasTheoryQty = dtResult.Columns.Contains("ClassifySumTheoryQty") && dtResult.Columns.Contains("TheoryQty");                 //理论重量
            bool blHasTheoryQtyDiff = dtResult.Columns.Contains("ClassifySumTheoryQtyDiff") && dtResult.Columns.Contains("TheoryQtyDiff");     //理论重量差异
            bool blHasAllCube = dtResult.Columns.Contains("ClassifySumAllCube") && dtResult.Columns.Contains("AllCube");                       //实才数量
            if (!(blHasInvoiceQty || blHasSndInvoiceQty || blHasTheoryQty || blHasTheoryQtyDiff || blHasAllCube))
            {
                return;
            }

            System.Data.DataRow docdrv;
            //此处实际是求出dtResult里1-N个类别分别的汇总合集
            Dictionary<int, decimal> dST1 = new Dictionary<int, decimal>();                //类别,类别里的东西集合
            Dictionary<int, decimal> dST2 = new Dictionary<int, decimal>();                //类别,类别里的东西集合
            Dictionary<int, decimal> dST3 = new Dictionary<int, decimal>();                //类别,类别里的东西集合
            Dictionary<int, decimal> dST4 = new Dictionary<int, decimal>();                //类别,类别里的东西集合
            Dictionary<int, decimal> dST5 = new Dictionary<int, decimal>();                //类别,类别里的东西集合
            Dictionary<int, int> dST6 = new Dictionary<int, int>();                        //类别,类别的最后一条记录
            int loopCount = 0;
            // First pass. Rows that are deleted or have no ClassifyNum are ignored, and null
            // quantities count as 0.
            for (loopCount = 0; loopCount < dtResult.Rows.Count; loopCount++)
            {
                docdrv = dtResult.Rows[loopCount];
                if (docdrv.RowState == DataRowState.Deleted) { continue; }

                if (docdrv["ClassifyNum"] == System.DBNull.Value) { continue; }

                int theClassify = Convert.ToInt32(docdrv["ClassifyNum"]);
                decimal tmpValue = 0;

                if (!dST6.ContainsKey(theClassify))
                {
                    dST6.Add(theClassify, loopCount);
                }
                else
                {
                    // A later row overwrites the index, so "last" means the highest position in
                    // the table's row collection, not the order of the sorted grid view.
                    dST6[theClassify] = loopCount;
                }

                if (blHasInvoiceQty)
                {
                    tmpValue = docdrv["InvoiceQty"] == System.DBNull.Value ? 0 : Convert.ToDecimal(docdrv["InvoiceQty"]);
                    if (!dST1.ContainsKey(theClassify))
                    {
                        dST1.Add(theClassify, tmpValue);
                    }
                    else
                    {
                        dST1[theClassify] = dST1[theClassify] + tmpValue;
                    }
                }

                if (blHasSndInvoiceQty)
                {
                    tmpValue = docdrv["SndInvoiceQty"] == System.DBNull.Value ? 0 : Convert.ToDecimal(docdrv["SndInvoiceQty"]);
                    if (!dST2.ContainsKey(theClassify))
                    {
                        dST2.Add(theClassify, tmpValue);
                    }
                    else
                    {
                        dST2[theClassify] = dST2[theClassify] + tmpValue;
                    }
                }

                if (blHasTheoryQty)
                {
                    tmpValue = docdrv["TheoryQty"] == System.DBNull.Value ? 0 : Convert.ToDecimal(docdrv["TheoryQty"]);
                    if (!dST3.ContainsKey(theClassify))
                    {
                        dST3.Add(theClassify, tmpValue);
                    }
                    else
                    {
                        dST3[theClassify] = dST3[theClassify] + tmpValue;
                    }
                }

                if (blHasTheoryQtyDiff)
                {
                    tmpValue = docdrv["TheoryQtyDiff"] == System.DBNull.Value ? 0 : Convert.ToDecimal(docdrv["TheoryQtyDiff"]);
                    if (!dST4.ContainsKey(theClassify))
                    {
                        dST4.Add(theClassify, tmpValue);
                    }
                    else
                    {
                        dST4[theClassify] = dST4[theClassify] + tmpValue;
                    }
                }

                if (blHasAllCube)
                {
                    tmpValue = docdrv["AllCube"] == System.DBNull.Value ? 0 : Convert.ToDecimal(docdrv["AllCube"]);
                    if (!dST5.ContainsKey(theClassify))
                    {
                        dST5.Add(theClassify, tmpValue);
                    }
                    else
                    {
                        dST5[theClassify] = dST5[theClassify] + tmpValue;
                    }
                }
            }

            //将各类别的汇总值填到该类别的最后一条记录里,其余记录清空
            for (loopCount = 0; loopCount < dtResult.Rows.Count; loopCount++)
            {
                docdrv = dtResult.Rows[loopCount];
                if (docdrv.RowState == DataRowState.Deleted) { continue; }

                // Rows without a class keep whatever ClassifySum values they already had.
                if (docdrv["ClassifyNum"] == System.DBNull.Value) { continue; }

                int classifyNumber = Convert.ToInt32(docdrv["ClassifyNum"]);
                if (dST6.ContainsKey(classifyNumber) && dST6[classifyNumber] == loopCount)
                {
                    if (blHasInvoiceQty && dST1.ContainsKey(classifyNumber)) { docdrv["ClassifySumQty"] = dST1[classifyNumber]; }
                    if (blHasSndInvoiceQty && dST2.ContainsKey(classifyNumber)) { docdrv["ClassifySumSndQty"] = dST2[classifyNumber]; }
                    if (blHasTheoryQty && dST3.ContainsKey(classifyNumber)) { docdrv["ClassifySumTheoryQty"] = dST3[classifyNumber]; }
                    if (blHasTheoryQtyDiff && dST4.ContainsKey(classifyNumber)) { docdrv["ClassifySumTheoryQtyDiff"] = dST4[classifyNumber]; }
                    if (blHasAllCube && dST5.ContainsKey(classifyNumber)) { docdrv["ClassifySumAllCube"] = dST5[classifyNumber]; }
                }
                else
                {
                    if (blHasInvoiceQty) { docdrv["ClassifySumQty"] = System.DBNull.Value; }
                    if (blHasSndInvoiceQty) { docdrv["ClassifySumSndQty"] = System.DBNull.Value; }
                    if (blHasTheoryQty) { docdrv["ClassifySumTheoryQty"] = System.DBNull.Value; }
                    if (blHasTheoryQtyDiff) { docdrv["ClassifySumTheoryQtyDiff"] = System.DBNull.Value; }
                    if (blHasAllCube) { docdrv["ClassifySumAllCube"] = System.DBNull.Value; }
                }

                if (blnIsGridWillRenderForLoad)
                {
                    // Only during a load, marks the row unchanged so that the written totals do
                    // not count as pending edits.
                    docdrv.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Fills CostPrice on each row from the warehouse balance of the header's warehouse,
        /// matched by item code, ItemAttrib1 and ItemAttrib4. It runs only when the CostPrice
        /// column exists and the parent key holds an invoice number.
        /// </summary>
        private void CostPrice(DataTable dtResult)
        {
            if (!dtResult.Columns.Contains("CostPrice"))
            {
                return;
            }
            // The parent key value is cast to string, so the invoice number must be a string or
            // null.
            string strInvoiceNo = (string)((ZalveZa.Presentation.PresentationQuery)this.Presentation).ParentPKeyValue;
            string strSql = string.Empty;
            if (strInvoiceNo != "")
            {
                // Joins the invoice's detail lines to the balance rows that match on item and all
                // six attributes. isnull maps missing numeric attributes to 0 and missing text
                // attributes to '', so null matches null. The invoice number's quotes are doubled.
                strSql = @"
select d.InvoiceDetailID, w.CostPrice,w.ItemNCodeID,w.ItemAttrib1,w.ItemAttrib4,w.WarehouseNCodeID
from dbo.SMInvoiceDetail d
	inner join  IMBalWarehouse w on 
		d.ItemNCodeID = w.ItemNCodeID
	inner join SMInvoiceHeader h on 
		h.InvoiceNo=d.InvoiceNo and
		isnull( d.ItemAttrib1,0)=isnull( w.ItemAttrib1,0) and
		isnull( d.ItemAttrib2,0)=isnull( w.ItemAttrib2,0) and 
		isnull( d.ItemAttrib3,0)=isnull( w.ItemAttrib3,0) and 
		isnull(d.ItemAttrib4,'')=isnull(w.ItemAttrib4,'') and 
		isnull(d.ItemAttrib5,'')=isnull(w.ItemAttrib5,'') and 
		isnull(d.ItemAttrib6,'')=isnull(w.ItemAttrib6,'') and 
		h.WarehouseNCodeID=w.WarehouseNCodeID 
where d.InvoiceNo ='" + (strInvoiceNo ?? string.Empty).Replace("'", "''") + "'";
            }
            if (strSql.Equals(""))
            {
                return;
            }

            // Runs the query once per load; the rows below are then matched against this result in
            // memory.
            DataTable dt = ((DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteDirectQuery(strSql)).Table;

            foreach (System.Data.DataRow drv in dtResult.Rows)
            {
                if (drv.RowState == DataRowState.Deleted) { continue; }
                if (drv["ItemNCodeID"] == System.DBNull.Value)
                {
                    continue;
                }
                
                string ItemNCodeID = drv["ItemNCodeID"].ToString();

                // A blank ItemAttrib1 is written as 0, mirroring the isnull default in the SQL, so
                // that rows with no attribute still find their balance row. ItemNCodeID and
                // ItemAttrib1 are placed unquoted, so they are matched as numbers.
                string ItemAttrib1 = drv["ItemAttrib1"].ToString() == "" ? "0" : drv["ItemAttrib1"].ToString();
                string ItemAttrib4 = drv["ItemAttrib4"].ToString();
                DataRow[] dsc = dt.Select(string.Format("ItemNCodeID={0} and ISNULL(ItemAttrib1,0)={1} and ISNULL(ItemAttrib4,'')='{2}'", ItemNCodeID, ItemAttrib1, ItemAttrib4.Replace("'", "''")));
                if (dsc.Length>0)
                {
                    // Only the first matching balance row is used, and a null cost becomes 0. Rows
                    // with no match keep their current CostPrice.
                    drv["CostPrice"] = Convert.ToDecimal((dsc[0]["CostPrice"] == System.DBNull.Value) ? (object)0 : dsc[0]["CostPrice"]);
                }
                // As in fncForClassifyCalc, during a load the row is accepted, so the filled cost
                // price does not count as an edit.
                if (blnIsGridWillRenderForLoad)
                {
                    drv.AcceptChanges();
                }

            }
        }
    }
}
