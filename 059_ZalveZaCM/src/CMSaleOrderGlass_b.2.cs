/*
 * Runs a sales-order page for a single order line. It sets up the list and report controls, limits
 * product lookups to item type 30, loads an order by the number in gij, and saves, recalculates or
 * deletes it through server procedures that each receive a one-row DataTable. The methods share
 * state in instance fields: gij and gik hold the order number and detail id, gim tells whether the
 * order already exists, gii holds the window-type id and gil the package BOM id. InitPageControls
 * must run first, because it creates gig and gif, which LoadPageParm, GetFromOrderDB and the click
 * handlers use. After each save or delete, gif is refreshed, and InitCanshu returns the edit
 * controls and order fields to a blank new-order state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZalveZa.CM.Controls;
using ZalveZa.Controls;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.CM
{
    public partial class CMSaleOrderGlass_b : UIPageBase
    {
        // Fields this class creates here, declared in no piece (lost with the designer piece).
        private TSCMSaleOrderListQueryer gif;
        /// <summary>
        /// Created in InitPageControls and docked into gje. GetFromOrderDB sets its InvoiceNo and
        /// LoadPageParm refreshes it, so both depend on InitPageControls having run.
        /// </summary>
        private TSCMReportPrinter gig;
        /// <summary>
        /// InitCanshu replaces these three lists with new empty ones each time the page is reset.
        /// </summary>
        private List<byte[]> giu;
        private List<byte[]> giv;
        private List<byte[]> giw;
        /// <summary>
        /// Forces three search parameters and overwrites any existing values: NCodeClassID and
        /// TreeType become "3" and ItemType becomes "30". Each key is first checked with
        /// ContainsKey so that an existing key is replaced instead of being added a second time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetPrompt_NCodeClassID(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                if (e.PageSearchParms.ContainsKey("NCodeClassID"))
                {
                    e.PageSearchParms["NCodeClassID"] = "3";
                }
                else
                {
                    e.PageSearchParms.Add("NCodeClassID", "3");
                }

                if (e.PageSearchParms.ContainsKey("TreeType"))
                {
                    e.PageSearchParms["TreeType"] = "3";
                }
                else
                {
                    e.PageSearchParms.Add("TreeType", "3");
                }


                if (e.PageSearchParms.ContainsKey("ItemType"))
                {
                    e.PageSearchParms["ItemType"] = "30";
                }
                else
                {
                    e.PageSearchParms.Add("ItemType", "30");
                }
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }
        }

        /// <summary>
        /// Narrows the created prompt's search to ItemType in (30), the same item type that
        /// SetPrompt_NCodeClassID puts into the search parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetPrompt_BizObjCreate(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                SetCreatedSearchWhereCondition(e, "ItemType in (30)");
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }
        }

        /// <summary>
        /// 根据当前产品取窗型ID，窗型变化时刷新参数面板
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadBOMDoorHeaderByItem()
        {
            DataRow drItem;
            // The window-type id is read from the product row found by the id selected in gjq.
            // When no row is found, gii drops to 0 and the parameter panel is still reloaded, with
            // id 0.
            GetItemRowByItemNCodeID(Convert.ToInt64(gjq.EditValue), out drItem);
            if (drItem == null)
            {
                gii = 0;
            }
            else
            {
                long BomDoorHeaderID = Convert.ToInt64(drItem["BOMDoorHeaderID"]);
                // If the product's window-type id equals the one already loaded, the method
                // returns early and gkm is not reloaded.
                if (gii == BomDoorHeaderID)
                {
                    return;
                }
                gii = BomDoorHeaderID;
            }
            // Reached only when the id changed or no product row was found. For example, if gii is
            // 5 and the row holds 7, gii becomes 7 and gkm loads the parameters for 7.
            gkm.LoadBOMDoorParm(gii);
        }

        /// <summary>
        /// 按产品ID取产品行
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetItemRowByItemNCodeID(long itemNCodeID, out DataRow drItem)
        {
            // drItem stays null when no row matches, and LoadBOMDoorHeaderByItem treats that as
            // window type 0.
            drItem = null;
            DataRowView rowView = FindItemRowView(itemNCodeID);
            if (rowView == null)
            {
                return;
            }
            drItem = rowView.Row;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataRowView FindItemRowView(long itemNCodeID)
        {
            DataRowView rowView = null;
            // The filter text is built from the id, so 42 gives "ItemNCodeID = 42". Only the first
            // matching row is used, and null is returned when nothing matches.
            DataView dvItem = ZalveZa.PageCommon.PageCommonHelper.GetDataView(49800, "ItemNCodeID = " + itemNCodeID);
            if (dvItem.Count > 0)
            {
                rowView = dvItem[0];
            }
            return rowView;
        }

        /// <summary>
        /// 删除订单
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteOrder_Click(object sender, EventArgs e)
        {
            try
            {
                // Only an order that has already been saved (gim true) can be deleted. A new,
                // unsaved order makes this return without any message.
                if (!gim)
                {
                    return;
                }
                // Any answer other than Yes cancels the deletion before anything is sent.
                if (MessageBox.Show("是否确认删除该订单",
                       "提示",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }

                // The request is one row holding only the order number from gij, sent to procedure
                // 1000034.
                DataTable dtRequest = new DataTable();
                dtRequest.Columns.Add("InvoiceNo", typeof(long));//订单号
                DataRow drhead = dtRequest.NewRow();
                drhead["InvoiceNo"] = gij;
                dtRequest.Rows.Add(drhead);

                DataView dvResult = null;
                DataSet dsResult = null;
                ZalveZa.PageCommon.PageCommonHelper.
                    ClientExcuteSQL.ExecuteSP(
                       1000034,
                       dtRequest,
                       ref dvResult,
                       ref dsResult);

                Toast("删除成功");
                // After deletion the page falls back to the new-order state: gim is cleared and
                // InitCanshu blanks the fields, including gij, before the list is refreshed.
                gim = false;
                InitCanshu();
                gif.RefreshList();
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }
        }

        /// <summary>
        /// 保存订单并算料
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tmpForm3_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dtRequest = new DataTable();
                dtRequest.Columns.Add("InvoiceNo", typeof(long));//订单号
                dtRequest.Columns.Add("InvoiceName", typeof(string));//订单名称
                dtRequest.Columns.Add("BillDate", typeof(DateTime));//单据日期
                dtRequest.Columns.Add("CustomerNCodeID", typeof(long));//往来单位
                dtRequest.Columns.Add("InvoiceDetailID", typeof(long));//订单明细
                dtRequest.Columns.Add("BOMHeaderID", typeof(long));//套餐BOMID
                dtRequest.Columns.Add("BOMDoorHeaderID", typeof(long));//窗型ID
                dtRequest.Columns.Add("ItemNCodeID", typeof(long));//产品 
                dtRequest.Columns.Add("InvoiceQty", typeof(decimal));//下单数量
                dtRequest.Columns.Add("BOMParmCode", typeof(string));//工艺规范编码
                dtRequest.Columns.Add("BOMDoorParmValue", typeof(string));//尺寸数据
                dtRequest.Columns.Add("BOMDoorParmIsVerifyStr", typeof(string));//尺寸显示串

                string strBomParmCode, strSqlDataValue, strSqlVerifyStr;
                // The parameter strings are read from gkm before validation, so they are fetched
                // even when a check below then returns.
                gkm.GetParmValuesStr(out strBomParmCode, out strSqlDataValue, out strSqlVerifyStr);

                // Each required-field check shows a message and returns before any request is
                // sent. The quantity check compares the trimmed text, so an entry of only spaces
                // counts as empty.
                if (gjq.EditValue == DBNull.Value)
                {
                    Toast("请选择产品");
                    return;
                }
                if (gjo.EditValue == DBNull.Value)
                {
                    Toast("请选择客户名称");
                    return;
                }
                if (gjr.EditValue == DBNull.Value)
                {
                    Toast("请选择单据日期");
                    return;
                }
                if (gjs.Text.Trim() == "")
                {
                    Toast("请填写订货数");
                    return;
                }
                // A window type counts as chosen when any one of gir, gis or git is non-null.
                // InitCanshu sets all three to null.
                if (gir == null && gis == null && git == null)
                {
                    Toast("请选择窗型");
                    return;
                }

                DataRow drhead = dtRequest.NewRow();
                // For a new order, gij and gik are still 0. gii and gil carry the ids last loaded
                // for the current product and package.
                drhead["InvoiceNo"] = gij;
                drhead["InvoiceName"] = gjp.EditValue;
                drhead["BillDate"] = gjr.EditValue;
                drhead["CustomerNCodeID"] = gjo.EditValue;
                drhead["InvoiceDetailID"] = gik;
                drhead["BOMHeaderID"] = gil;
                drhead["BOMDoorHeaderID"] = gii;
                drhead["ItemNCodeID"] = gjq.EditValue;
                drhead["InvoiceQty"] = gjs.EditValue;
                drhead["BOMParmCode"] = strBomParmCode;//工艺规范编码 
                drhead["BOMDoorParmValue"] = strSqlDataValue;
                drhead["BOMDoorParmIsVerifyStr"] = strSqlVerifyStr;
                dtRequest.Rows.Add(drhead);

                //已保存的订单走修改，否则走新增
                int sid = gim ? 1000028 : 1000027;
                DataView dvResult = null;
                DataSet dsResult = null;
                ZalveZa.PageCommon.PageCommonHelper.
                    ClientExcuteSQL.ExecuteSP(
                       sid,
                       dtRequest,
                       ref dvResult,
                       ref dsResult);

                // For a new order, the first row of the first result table returns the assigned
                // @InvoiceNo and @InvoiceDetailID, and DBNull becomes 0. gim then turns true, so
                // the next click takes the update path (1000028) instead of inserting again.
                if (!gim)
                {
                    DataRow drResult = dsResult.Tables[0].Rows[0];
                    gij = drResult["@InvoiceNo"] == DBNull.Value ? 0L : Convert.ToInt64(drResult["@InvoiceNo"]);
                    gik = drResult["@InvoiceDetailID"] == DBNull.Value ? 0L : Convert.ToInt64(drResult["@InvoiceDetailID"]);
                    gim = true;
                }

                // This order of steps matters: gik must hold the detail id before the structure
                // info is saved and before GetFromOrderDB reloads the order from the database.
                PerformStructInfoSave(gik);
                GetFromOrderDB();

                //算料
                dtRequest = new DataTable();
                // The second request reuses the variable for the material calculation. Only the
                // detail id, the BOM id and IsReCal are filled; SessionID, LoginName, IsCalculate
                // and CalculateMsg stay DBNull.
                dtRequest.Columns.Add("InvoiceDetailID", typeof(long));//订单明细
                dtRequest.Columns.Add("BOMHeaderID", typeof(long));//套餐BOMID
                dtRequest.Columns.Add("IsReCal", typeof(bool));//是否ReCal下推
                dtRequest.Columns.Add("SessionID", typeof(long));//ReCal的SessionID
                dtRequest.Columns.Add("LoginName", typeof(string));//UserName
                dtRequest.Columns.Add("IsCalculate", typeof(bool));
                dtRequest.Columns.Add("CalculateMsg", typeof(string));//算料消息Str

                DataRow drCal = dtRequest.NewRow();
                drCal["InvoiceDetailID"] = gik;
                drCal["BOMHeaderID"] = gil;
                // The value 1 stored into the bool column is converted by the DataRow to true.
                drCal["IsReCal"] = 1;
                dtRequest.Rows.Add(drCal);
                // AcceptChanges marks the row as Unchanged before the table is handed to procedure
                // 271505.
                dtRequest.AcceptChanges();

                dvResult = null;
                dsResult = null;
                ZalveZa.PageCommon.PageCommonHelper.
                    ClientExcuteSQL.ExecuteSP(
                       271505,
                       dtRequest,
                       ref dvResult,
                       ref dsResult);

                //保存并算料成功
                Toast("保存并算料成功");
                // The list is refreshed only after both the save and the calculation have finished
                // without an exception.
                gif.RefreshList();
            }
            catch (Exception ex)
            {
                ProcessException(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitPageControls()
        {
            // gig must be created before gif, because gif receives it in its constructor along
            // with the value 1.
            gig = new TSCMReportPrinter();
            gig.Dock = DockStyle.Fill;
            gje.Controls.Add(gig);

            gif = new TSCMSaleOrderListQueryer(gig, 1);
            gif.Dock = DockStyle.Fill;
            gjg.Controls.Add(gif);

            // The customer lookup lists NCode and NCodeName, and the product lookup lists
            // ItemNCodeName. With IsRequired set to false, empty values are caught by the checks
            // in tmpForm3_Click.
            gjo.IsRequired = false;
            ((TSTextBox)gjo).ListColumns.Clear();
            ((TSTextBox)gjo).ListColumns.Add("NCode");
            ((TSTextBox)gjo).ListColumns.Add("NCodeName");

            gjq.IsRequired = false;
            ((TSTextBox)gjq).ListColumns.Clear();
            ((TSTextBox)gjq).ListColumns.Add("ItemNCodeName");

            // LoadPageParm runs last, after the controls it fills and refreshes have been created.
            gmb();
            glv();
            LoadPageParm();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadPageParm()
        {
            // A gij of 0 means there is no order to load, so the page is blanked. Otherwise the
            // stored order is loaded and marked as saved. The report is refreshed in both cases.
            if (gij == 0L)
            {
                gim = false;
                InitCanshu();
            }
            else
            {
                gim = true;
                GetFromOrderDB();
            }
            gig.RefreshReport();
        }

        /// <summary>
        /// 按订单号从数据库加载订单信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetFromOrderDB()
        {
            // The report's number is set before the lookup, so it follows gij even when no order
            // row is found.
            gig.InvoiceNo = gij;
            DataTable dtHead = ZalveZa.PageCommon.PageCommonHelper.GetDataView(1105400, "InvoiceNo=" + gij).ToTable();
            // When no order is found, the page falls back to the new-order state, and gim is
            // cleared so a later save inserts.
            if (dtHead.Rows.Count == 0)
            {
                gim = false;
                InitCanshu();
                return;
            }

            DataRow newdr = dtHead.Rows[0];
            gjq.EditValue = newdr["ItemNCodeID"];
            gjo.EditValue = newdr["CustomerNCodeID"];
            gjp.EditValue = newdr["InvoiceName"];
            gjs.EditValue = Convert.ToDecimal(newdr["InvoiceQty"]);
            gjr.EditValue = newdr["BillDate"];
            gik = Convert.ToInt64(newdr["InvoiceDetailID"]);

            // The stored window-type id is only compared with gii. When they differ,
            // LoadBOMDoorHeaderByItem takes the new gii from the product just placed in gjq, not
            // from this stored value.
            long BomDoorHeaderID = Convert.ToInt64(newdr["BOMDoorHeaderID"]);
            if (gii != BomDoorHeaderID)
            {
                LoadBOMDoorHeaderByItem();
            }

            // gil is set from the order, and the rows of view 55201 that match that BOM id are
            // loaded into gkm.
            gil = Convert.ToInt64(newdr["BOMHeaderID"]);
            DataView dvBOMHeader = ZalveZa.PageCommon.PageCommonHelper.GetDataView(55201, "BOMHeaderID=" + gil);
            gkm.LoadBOMHeader(dvBOMHeader.ToTable());

            // A DBNull structure id or factory series id becomes 0.
            giz = newdr["BOMDoorStructHeaderID"] == DBNull.Value ? 0L : Convert.ToInt64(newdr["BOMDoorStructHeaderID"]);
            gja = newdr["FactorySeriesID"] == DBNull.Value ? 0L : Convert.ToInt64(newdr["FactorySeriesID"]);
            gmd(gik);
        }

        /// <summary>
        /// 订单界面的值复原
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitCanshu()
        {
            // Clears the header controls, sets the bill date to now and the quantity to 1.
            gjo.EditValue = null;
            gjr.EditValue = DateTime.Now;
            gjp.EditValue = null;
            gjq.EditValue = null;
            gjs.EditValue = 1;
            gkm.ClearParm();

            // The ids are zeroed, so a later LoadPageParm treats the page as a new order and a
            // save takes the insert path.
            gij = 0L;
            gik = 0L;
            gii = 0L;
            gil = 0L;
            gkb.Image = null;
            gii = 0L;
            gij = 0L;
            gik = 0L;
            gil = 0L;

            gim = false;
            gin = 0;

            gir = null;
            gis = null;
            git = null;

            // The lists are replaced with new empty ones rather than cleared, so any earlier
            // reference still sees its old contents.
            giu = new List<byte[]>();
            giv = new List<byte[]>();
            giw = new List<byte[]>();
            gix = false;
            giy = false;

            giz = 0L;
            gja = 0L;

            // Clears the remaining data control and the rows of gkk, which completes the reset.
            gki.ClearData();
            gkk.Rows.Clear();
        }
    }
}
