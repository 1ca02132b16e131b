/*
 * Customizes a query-result grid page with permission rules and row highlighting. Before the grid
 * columns are built, price and amount fields are hidden for users without that permission, and the
 * advance-amount field is dropped when that feature is off. Multi-row input for one business
 * object is trimmed to the customer IDs the user may see. The grid colours rows by their
 * PreferenceBill value and highlights the current row, using m_iCurrentRowIndex, which the
 * current-cell handler updates and the formatting handler reads. A criteria icon is shown on the
 * grid when criteria are set, and BeforeRefreshResult must be called before a refresh for
 * AfterRefreshResult to restore the selection and scroll position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

using CYSAREX.Adapter.Common;
using CYSAREX.DataAccess.Tier;
using CYSAREX.DataAccess.Business;
using CYSAREX.DataAccess.Helper;
using CYSAREX.DataAccess.Common;
using CYSAREX.DataAccess.Cache;
using CYSAREX.DataAccess.Adapter;


using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.AppShop;
using ZalveZa.UIBase_Perm;



namespace ZalveZa.Adapter
{
    public partial class ItemAttribQueryPage_PermResult : ZalveZa.PageCommon.Adapter.ItemAttribQueryPage_Result 
    {

        #region 构造函数
        #endregion

        #region 属性
        #endregion

        #region 事件

        /// <summary>
        /// 当前行改变时重绘前后两行
        /// </summary>
        private void grdMain_CurrentCellChanged(object sender, EventArgs e)
        {
            int nRowIndex;

            try
            {
                if (this.grdMain.CurrentCell == null)
                {
                    return;
                }

                nRowIndex = this.grdMain.CurrentCell.RowIndex;
                // Returning here skips repainting when the current cell only moves to another
                // column in the same row.
                if (nRowIndex == m_iCurrentRowIndex)
                {
                    return;
                }

                // The old index is checked against the row count because rows may have been
                // removed since it was stored, and InvalidateRow would reject an index out of
                // range.
                if (m_iCurrentRowIndex >= 0 && this.grdMain.Rows.Count > m_iCurrentRowIndex)
                {
                    this.grdMain.InvalidateRow(m_iCurrentRowIndex);
                }

                // grdMain_CellFormatting compares each row against m_iCurrentRowIndex, so the
                // stored index decides which row gets the highlight when the invalidated rows are
                // repainted.
                m_iCurrentRowIndex = nRowIndex;
                if (this.grdMain.Rows.Count > nRowIndex)
                {
                    this.grdMain.InvalidateRow(nRowIndex);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 按优先级设置行的颜色
        /// </summary>
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            bool bPreferenceColored;
            object objPreference;

            try
            {
                bPreferenceColored = false;
                // Result sets without a PreferenceBill column skip preference colouring, and only
                // the current-row highlight or the default colour applies.
                if (this.grdMain.Columns.Contains("PreferenceBill"))
                {
                    objPreference = this.grdMain["PreferenceBill", e.RowIndex].Value;
                    // DBNull means the row has no preference, so the flag stays false and the
                    // default back colour is restored below.
                    if (objPreference != DBNull.Value)
                    {
                        bPreferenceColored = true;
                        // Values 1 to 6 each get their own back colour and a 12-pixel bold font. A
                        // non-numeric value makes Convert.ToInt16 throw, and the error goes to
                        // WinFunction.DealWithError.
                        switch (Convert.ToInt16(objPreference))
                        {
                            case 1:
                                e.CellStyle.BackColor = Color.LightPink;
                                e.CellStyle.Font = new Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
                                break;
                            case 2:
                                e.CellStyle.BackColor = Color.FromArgb(245, 243, 113);
                                e.CellStyle.Font = new Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
                                break;
                            case 3:
                                e.CellStyle.BackColor = Color.FromArgb(206, 178, 246);
                                e.CellStyle.Font = new Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
                                break;
                            case 4:
                                e.CellStyle.BackColor = Color.FromArgb(243, 163, 113);
                                e.CellStyle.Font = new Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
                                break;
                            case 5:
                                e.CellStyle.BackColor = Color.FromArgb(176, 248, 198);
                                e.CellStyle.Font = new Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
                                break;
                            case 6:
                                e.CellStyle.BackColor = Color.FromArgb(164, 255, 255);
                                e.CellStyle.Font = new Font("宋体", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
                                break;
                        }
                    }
                }

                // The current-row highlight is applied last, so it overrides any preference colour
                // on that row.
                if (e.RowIndex == m_iCurrentRowIndex)
                {
                    e.CellStyle.BackColor = Color.LightBlue;
                }
                else if (bPreferenceColored == false)
                {
                    // The default is restored only when no preference applied. A non-null value
                    // outside 1 to 6 still sets the flag, so such a row keeps whatever back colour
                    // the cell style already carried.
                    e.CellStyle.BackColor = this.grdMain.DefaultCellStyle.BackColor;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void pictureBox_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // Hides the tip shown by pictureBox_MouseHover as soon as the pointer leaves the
                // icon.
                this.toolTip.Hide(this.pictureBox);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void pictureBox_Click(object sender, EventArgs e)
        {
            // The cast throws if Presentation is not a PresentationQuery. The exception is
            // reported through WinFunction.DealWithError instead of reaching the caller.
            try
            {
                ((ZalveZa.Presentation.PresentationQuery)this.Presentation).OpenFilter();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void pictureBox_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // The hand cursor marks the icon as clickable, and pictureBox_Click opens the
                // filter.
                this.pictureBox.Cursor = Cursors.Hand;
                // The tip is placed just right of the icon, at its top edge.
                this.toolTip.Show("已设置条件,点击查看", this.pictureBox, this.pictureBox.Width, 0);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void grdMain_ColumnHeadersHeightChanged(object sender, EventArgs e)
        {
            try
            {
                // The icon stays 4 pixels shorter than the column header band, for example 20
                // pixels for a 24-pixel header.
                this.pictureBox.Height = this.grdMain.ColumnHeadersHeight - 4;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void grdMain_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            try
            {
                // The icon width follows the row-header column the same way, 4 pixels narrower, so
                // the icon fits the top-left corner cell.
                this.pictureBox.Width = this.grdMain.RowHeadersWidth - 4;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// Runs after the base page builds the columns. It turns on row headers and shows the
        /// criteria icon only when the criteria adapter reports a caption or field name.
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            string strCaption = "";
            string strFieldName = "";

            // The base builds the columns first, so the row-header change and the icon placement
            // apply to the finished grid.
            base.OnGridColumnBuilt();

            //设置表格
            this.grdMain.RowHeadersVisible = true;

            // When there is no criteria adapter, the icon is neither added nor removed and keeps
            // its current state.
            if (((ZalveZa.Presentation.PresentationQuery)this.Presentation).AdapterCriteria != null)
            {
                ((ZalveZa.IAdapter.IAdapterCriteria)(((ZalveZa.Presentation.PresentationQuery)this.Presentation).AdapterCriteria)).PrepareCriteria(out strCaption, out strFieldName);
                // A non-empty caption or field name means criteria are set. When both are empty,
                // the icon is removed only if the grid already holds it.
                if (strCaption != "" || strFieldName != "")
                {
                    this.grdMain.Controls.Add(this.pictureBox);
                }
                else if (this.grdMain.Controls.Contains(this.pictureBox))
                {
                    this.grdMain.Controls.Remove(this.pictureBox);
                }
            }
        }

        /// <summary>
        /// 根据权限隐藏或移除特定字段
        /// </summary>
        /// <param name="args"></param>
        public override void CreateGridColumn(ZalveZa.IAdapter.IAdapterResultCreateColumnArgs args)
        {
            DataRow[] rows;
            int j;
            DataRow[] CustomerLeaveAdvanceAmountRows;


            //经销价、客户差价
            if (PerformVerifyPermission.mbolIsLoadPAPermission == false)
            {
                //价格部份
                PerformVerifyPermission.VerifyFieldNamePermissionDirect("FieldName_ViewPriceAmount");
            }

            // VerifyFieldNamePermissionDirect runs above only while mbolIsLoadPAPermission is
            // false, and HasPAPermisson is read after that call.
            if (PerformVerifyPermission.HasPAPermisson == false)
            {
                // The LIKE patterns match any field name containing Price or Amount anywhere, such
                // as UnitPrice or TotalAmount. Setting Visible to 0 keeps these rows in the
                // configuration but hides their columns.
                rows = this.ResultConfigTable.Select("FieldName like '%Price%' or FieldName like '%Amount%' or FieldName ='CustomerLeaveAdvanceAmount'");

                for (j = 0; j < rows.Length; j++)
                {
                    rows[j]["Visible"] = 0;
                }
            }

            if (ZalveZa.AppShop.ApplicationPermission.App_AdvanceGathering == false)
            {
                // When advance gathering is off, the row is removed from the configuration instead
                // of hidden, so the base builds no column for it at all. Only the first matching
                // row is removed.
                CustomerLeaveAdvanceAmountRows =(DataRow[]) this.ResultConfigTable.Select("FieldName ='CustomerLeaveAdvanceAmount'");
                if (CustomerLeaveAdvanceAmountRows.Length != 0)
                {
                    this.ResultConfigTable.Rows.Remove(CustomerLeaveAdvanceAmountRows[0]);
                }
            }

            // The base is called last so it builds columns from the configuration as edited above.
            base.CreateGridColumn(args);
        }

        /// <summary>
        /// Filters the inserted and updated tables of the multi-row input to the customer IDs the
        /// user may query. This applies only when data permission is granted, customer data
        /// permission is on, the _BizObjID page parameter equals "10003" and the user is not
        /// allowed all customers.
        /// </summary>
        protected override void OnReadMultiInput(ZalveZa.Presentation.ReadMultiInputArgs args)
        {
            string strInsertTableName, strUpdateTableName;
            DataTable dtBill;
            int nBillRowCount;
            int nBillCount;
            DataRow DrBill;
            string strBillID;
            string strCustomerIDStore;
            bool bCustomerAll;
            string[] arrCustomerIDStore;
            List<string> lstCustomerIDStore;


            // The base handler runs first, so it fills args.DSMultiInput before any rows are
            // removed here.
            base.OnReadMultiInput(args);



            //客户资料权限的过滤
            if (this.presentationQueryPerm == null)
            {
                presentationQueryPerm = this.Presentation as ZalveZa.Presentation.PresentationQueryPerm;
            }
            // When the presentation is not a PresentationQueryPerm or permission is not granted,
            // the input stays unfiltered.
            if (this.presentationQueryPerm == null || presentationQueryPerm.IsDataPermissionGranted() == false)
            {
                return;
            }

            strInsertTableName = args.InsertTableName;
            strUpdateTableName = args.UpdateTableName;

            //新增的数据
            if (args.DSMultiInput.Tables.Contains(strInsertTableName))
            {
                dtBill = args.DSMultiInput.Tables[strInsertTableName];
                if (ZalveZa.AppShop.ApplicationPermission.App_CustomerDataPermission)
                {
                    strCustomerIDStore = "";

                    //读取可查询权限的客户ID
                    CustomerDataPermission.CDP4CustomerData_Get((DataPermissionType)presentationQueryPerm.PermissionType, out strCustomerIDStore, out bCustomerAll);
                    // No filtering happens when the user may see all customers or the returned ID
                    // list is empty.
                    if (this.PageParms["_BizObjID"].Equals("10003") && bCustomerAll == false && strCustomerIDStore != "")
                    {
                        // IDs are split on commas only, and the match below is an exact string
                        // comparison against the NCodeItemID text.
                        arrCustomerIDStore = strCustomerIDStore.Split(new char[] { ',' });
                        lstCustomerIDStore = new List<string>();
                        lstCustomerIDStore.AddRange(arrCustomerIDStore);

                        //去掉不在该用户管控范围内的记录
                        nBillRowCount = dtBill.Rows.Count;
                        // The index steps back after each removal so the row that slides into the
                        // removed slot is also checked. For rows A, B, C with only B allowed: A is
                        // removed and B becomes row 0 and is kept, then C at row 1 is removed,
                        // leaving B alone.
                        nBillCount = 0;
                        while (nBillCount < nBillRowCount)
                        {
                            DrBill = dtBill.Rows[nBillCount];
                            nBillCount++;

                            strBillID = DrBill["NCodeItemID"].ToString();
                            if (lstCustomerIDStore.Contains(strBillID) == false)
                            {
                                dtBill.Rows.Remove(DrBill);
                                nBillCount--;
                                nBillRowCount--;
                            }
                        }
                    }
                }
            }

            //修改的数据
            if (args.DSMultiInput.Tables.Contains(strUpdateTableName))
            {
                // The updated rows go through the same filtering as the inserted rows, with a
                // fresh lookup of the allowed IDs.
                dtBill = args.DSMultiInput.Tables[strUpdateTableName];
                if (ZalveZa.AppShop.ApplicationPermission.App_CustomerDataPermission)
                {
                    strCustomerIDStore = "";

                    //读取可查询权限的客户ID
                    CustomerDataPermission.CDP4CustomerData_Get((DataPermissionType)presentationQueryPerm.PermissionType, out strCustomerIDStore, out bCustomerAll);
                    if (this.PageParms["_BizObjID"].Equals("10003") && bCustomerAll == false && strCustomerIDStore != "")
                    {
                        arrCustomerIDStore = strCustomerIDStore.Split(new char[] { ',' });
                        lstCustomerIDStore = new List<string>();
                        lstCustomerIDStore.AddRange(arrCustomerIDStore);

                        //去掉不在该用户管控范围内的记录
                        nBillRowCount = dtBill.Rows.Count;
                        nBillCount = 0;
                        while (nBillCount < nBillRowCount)
                        {
                            DrBill = dtBill.Rows[nBillCount];
                            nBillCount++;

                            strBillID = DrBill["NCodeItemID"].ToString();
                            if (lstCustomerIDStore.Contains(strBillID) == false)
                            {
                                dtBill.Rows.Remove(DrBill);
                                nBillCount--;
                                nBillRowCount--;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 输入校验
        /// </summary>
        /// <param name="bInputNotEmpty"></param>
        /// <returns></returns>
        public override bool ValidateMultiInput(out bool bInputNotEmpty)
        {
            bool bCheck;
            string strVisitCenterIDStore_Output;
            bool d_Dummy_Output;
            string[] tramVisitCenterIDStore;
            List<string> tlsVisitCenterIDStore;
            int nRow;
            DataGridViewRow row;



            // The method always returns the base result, and bInputNotEmpty also comes only from
            // the base validation.
            bCheck = base.ValidateMultiInput(out bInputNotEmpty);
            if (bCheck)
            {
                //客户资料权限的过滤
                if (this.presentationQueryPerm == null)
                {
                    presentationQueryPerm = this.Presentation as ZalveZa.Presentation.PresentationQueryPerm;
                }
                if (this.presentationQueryPerm != null && presentationQueryPerm.IsDataPermissionGranted())
                {
                    //读取可查询权限的客户ID
                    if (ZalveZa.AppShop.ApplicationPermission.App_CustomerDataPermission)
                    {
                        strVisitCenterIDStore_Output = "";

                        CustomerDataPermission.CDP4CustomerData_Get((DataPermissionType)presentationQueryPerm.PermissionType, out strVisitCenterIDStore_Output, out d_Dummy_Output);

                        if (this.PageParms["_BizObjID"].Equals("10003") && d_Dummy_Output == false && strVisitCenterIDStore_Output != "")
                        {
                            tramVisitCenterIDStore = strVisitCenterIDStore_Output.Split(new char[] { ',' });
                            tlsVisitCenterIDStore = new List<string>();
                            tlsVisitCenterIDStore.AddRange(tramVisitCenterIDStore);

                            for (nRow = 0; nRow < this.grdMain.Rows.Count; nRow++)
                            {
                                row = this.grdMain.Rows[nRow];
                            }
                        }
                    }
                }
            }
            return bCheck;
        }

        protected override void OnGridSetDataSourceAsc(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // Passes straight through to the base with no added behaviour.
            base.OnGridSetDataSourceAsc(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        #region 保存当前记录/恢复操作
        protected override void OnBeforeRefreshResult()
        {
            // Passes straight through to the base with no added behaviour.
            base.OnBeforeRefreshResult();
        }

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // Passes straight through to the base with no added behaviour.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }


        /// <summary>
        /// First visible row index, saved by BeforeRefreshResult and used by AfterRefreshResult to
        /// restore scrolling.
        /// </summary>
        int m_iRowIndex;
        /// <summary>
        /// Current cell address, with X as the column and Y as the row, saved before a refresh and
        /// reselected afterwards.
        /// </summary>
        System.Drawing.Point m_pCurrentCell;


        /// <summary>
        /// Must be called before the grid data is refreshed, because AfterRefreshResult works only
        /// from these two saved values.
        /// </summary>
        public void BeforeRefreshResult()
        {
            m_iRowIndex = this.grdMain.FirstDisplayedScrollingRowIndex;
            m_pCurrentCell = this.grdMain.CurrentCellAddress;
        }

        /// <summary>
        /// Restores the saved selection and then the scroll position. Both steps are bounded by the
        /// new row count because the refreshed data may be shorter.
        /// </summary>
        public void AfterRefreshResult()
        {            
            int nRowIndex;

            // CurrentCellAddress holds -1 when there was no current cell, and this check skips
            // reselection in that case and when the row no longer exists.
            if (m_pCurrentCell.Y >= 0 && m_pCurrentCell.Y < this.grdMain.RowCount)
            {
                //恢复选择的位置
                try
                {
                    // Any failure while reselecting, such as a saved column index that is no
                    // longer valid, is ignored so the scroll restore below still runs.
                    this.grdMain.Rows[m_pCurrentCell.Y].Selected = true;
                    this.grdMain.CurrentCell = this.grdMain[m_pCurrentCell.X, m_pCurrentCell.Y];
                    this.grdMain.Focus();
                }
                catch { }
            }

            //恢复表格滚动位置，是为了确保显示前面选择的那条记录
            nRowIndex = Math.Min(this.grdMain.RowCount - this.grdMain.DisplayedRowCount(true), m_iRowIndex);
            // The top row is limited so the last page stays full. With 100 rows, 20 displayed and
            // a saved index of 90, min(80, 90) gives 80. With 10 rows and 20 displayed, the result
            // is -10, which becomes 0.
            if (nRowIndex < 0)
            {
                nRowIndex = 0;
            }
            else if (nRowIndex >= this.grdMain.RowCount)
            {
                // This applies when no rows are fully displayed, for example with 5 rows, 0
                // displayed and a saved index of 9: min(5, 9) gives 5, which is clamped to 4.
                nRowIndex = Math.Max(0, this.grdMain.RowCount - 1);
            }

            // Only a positive index is applied. Any failure from setting the scroll position is
            // ignored.
            if (nRowIndex > 0)
            {
                try
                {
                    this.grdMain.FirstDisplayedScrollingRowIndex = nRowIndex;
                }
                catch
                {
                }
            }
        }

        #endregion

            #endregion
    }
}
