/*
 * Drives the sales-order page's item picture, formula calculation, copy and delete actions.
 * Choosing an item, either from the item dialog (entProductFound) or from the prompt return,
 * stores the item type in ekm and rebuilds the controls. RefCalStructFirst then looks up the
 * item's door BOM header, caches its ID in ekh, and loads the BOM data and the item's picture.
 * Loading an order sets ekl and eki; ekl gates the calculate, copy and delete handlers, and the
 * add, new and delete paths clear it. Reads go through WSSynCaller page queries and writes through
 * numbered stored-procedure calls, and every event handler reports exceptions with MessageBoxEx.
 */
using System;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.PageCommon;
using System.Data;
using ZalveZa.UIBase_Perm;
using ZalveZa.WP.Controls.DrawWindow;
using ZalveZa.CM.Args;
using System.Drawing;
using ZalveZa.Controls;
using FastReport;
using System.Drawing.Imaging;
using ZalveZa.CM.ParmModule;
using ZalveZa.BaseType;
using System.ServiceModel;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.CM
{
    /// <summary>
    /// 销售订单功能页面
    /// </summary>
    public partial class CMSaleOrder_b : UIPageBase
    {
        #region 图片-Draw
        /// <summary>
        /// 销售订单主键
        /// </summary>
        public long InvoiceNo
        {
            // Reads and writes eki, the same field the load, new, copy and delete handlers use, so
            // setting it from outside changes which order those handlers act on.
            get
            {
                return eki;
            }
            set
            {
                eki = value;
            }
        }

        /// <summary>
        /// Itemtype : 物料类型 半成品为1 其它为0
        /// </summary>
        public int Itemtype
        {
            // Backed by ekm, which both item-selection handlers overwrite; a nonzero value makes
            // them store ItemNCodeID and makes BtnCreate_Click pass ekd to the calculation.
            get { return ekm; }
            set { ekm = value; }
        }

        public bool IsDraw
        {
            get { return eks; }
            set
            {
                // RefCalStruct runs only on a real change, so assigning the current value again
                // does not redraw.
                if (eks != value)
                {
                    eks = value;
                    RefCalStruct();
                }
            }
        }

        #endregion

        #region  Form 事件
        /// <summary>
        /// 物料选择返回
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void entProductFound(object e, TSCMProductArgs o)
        {
            try
            {
                // elz keeps the chosen item ID; RefCalStructFirst reads it to find the BOM header
                // and the picture.
                elz.Value = o.ItemNCodeID;
                //物料类型
                ekm = o.ItemType;
                InitControl();
                // For item type 0 ItemNCodeID is left as it was, not cleared.
                if (ekm != 0)
                {
                    ItemNCodeID = o.ItemNCodeID;
                }
                RefCalStructFirst();
            }
            catch (Exception oe) { MessageBoxEx(oe); }
        }

        /// <summary>
        /// 显示菜单
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void tSButton1_Click(object e, EventArgs o)
        {
            try
            {
                // Shows ele at els's left edge, just below its bottom. For example, els at (10,
                // 20) with height 25 gives the point (10, 45), relative to elr.
                ele.Show(elr, new Point(els.Location.X, els.Location.Y + els.Height));
            }
            catch (Exception oe) { MessageBoxEx(oe); }
        }

        /// <summary>
        /// 转发单击事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void ForwardClick(object e, EventArgs o)
        {
            try
            {
                // Does nothing when no handler is held in ekn; otherwise the sender and args are
                // passed on unchanged.
                if (ekn != null)
                {
                    ekn(e, o);
                }
            }
            catch (Exception oe) { MessageBoxEx(oe); }
        }

        /// <summary>
        /// 载入订单
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void InvoiceHeaderDetailFound(object e, TSCMInvoiceHeaderDetailArgs o)
        {
            try
            {
                // ekl is set before LoadPageParm and marks an order as loaded; calculate, copy and
                // delete return early without it.
                ekl = true;
                eki = o.InvoiceNo;
                LoadPageParm();
            }
            catch (Exception oe) { MessageBoxEx(oe); }
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void AddBill_Click(object e, EventArgs o)
        {
            try
            {
                // The prompt is skipped only while eku is true, and eku is reset to false below,
                // so a later click prompts again unless other code sets it.
                if (!eku)
                {
                    if (ShowMessageBoxEx("添加将清除当前值，是否继续") != DialogResult.Yes)
                    {
                        return;
                    }
                }
                eku = false;
                ekl = false;
                ClearAll();
            }
            catch (Exception oe) { MessageBoxEx(oe); }
        }

        /// <summary>
        /// 新建
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void NewBill_Click(object e, EventArgs o)
        {
            try
            {
                if (!eku)
                {
                    if (ShowMessageBoxEx("添加将清除当前值，是否继续") != DialogResult.Yes)
                    {
                        return;
                    }
                }
                eku = false;
                ekl = false;
                // Clears the entry fields and sets elw back to 1.
                ema.Value = null;
                elz.Value = null;
                elw.Value = 1;
                elv.Value = null;
                emf.Value = null;
                emd.Value = null;
                // Any earlier attachment is removed before adding, so repeated clicks leave each
                // handler attached once.
                emf.ValueChanged -= new EventHandler(emf_ValueChanged);
                emf.ValueChanged += new EventHandler(emf_ValueChanged);
                eme.ValueChanged -= new EventHandler(eme_ValueChanged);
                eme.ValueChanged += new EventHandler(eme_ValueChanged);
                elq.Image = global::ZalveZa.CM.Properties.Resources.TC_改型;
                // Zeroing ekh means the next RefCalStructFirst that finds a nonzero header cannot
                // return early, and BtnCreate_Click reports a missing formula BOM until an item is
                // chosen.
                eki = 0;
                ekj = 0;
                ekh = 0;
                ekk = 0;
                // ejz may be null, so its door-info ID and eka are reset only when it exists.
                if (ejz != null)
                {
                    InvoiceDetailWPDoorInfoID = 0;
                    ejz.InvoiceDetailWPDoorInfoID = 0;
                    ejz.Refresh();
                    eka.Clear();
                }
                // Runs after ekh and the other IDs are zeroed, so the reload uses the cleared
                // state.
                LoadBomDoorData();
            }
            catch (Exception oe) { MessageBoxEx(oe); }
        }

        /// <summary>
        /// 选择物料按钮单击
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void tSTextBoxButtonEdit1_BtnClick(object e, PromptClickEventArgs o)
        {
            try
            {
                // Marks the click as cancelled and then opens the item dialog modally; a chosen
                // item comes back through entProductFound.
                o.Cancel = true;
                StringDict parms = new StringDict();
                // NCodeClassID, TreeType and frmType match the defaults filled in by the
                // PrepareClick handler below.
                parms.Add("_BizObjID", "10283");
                parms.Add("NCodeClassID", "3");
                parms.Add("TreeType", "3");
                parms.Add("fTVNCodeClassID", "1009");
                parms.Add("frmType", "0");

                CMNCodePage frm = new CMNCodePage(parms);
                frm.EntProductFound += new TSCMProductEventHandle(entProductFound);
                FormShowDialog(frm);

            }
            catch (Exception oe) { MessageBoxEx(oe); }
        }
        /// <summary>
        /// 查找对话框加载过程初始化数据集默认值
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void tSTextBoxButtonEdit1_PrepareClick(object e, PromptParmsNeedArgs o)
        {
            try
            {
                // Each default is written only when the key is absent, so values already supplied
                // by the caller are kept.
                if (!o.Parms.ContainsKey("NCodeClassID"))
                {
                    o.Parms["NCodeClassID"] = "3";
                }
                if (!o.Parms.ContainsKey("TreeType"))
                {
                    o.Parms["TreeType"] = "3";
                }
                if (!o.Parms.ContainsKey("frmType"))
                {
                    o.Parms["frmType"] = "0";
                }
            }
            catch (Exception eo)
            {
                MessageBoxEx(eo);
            }
        }
        /// <summary>
        /// 条码选择事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void tSTextBoxButtonEdit1_PromptReturn(object e, PromptReturnArgs o)
        {
            try
            {
                // RetObj is cast straight to DataRow; any other type throws, and the catch below
                // reports it.
                DataRow drProduct = (DataRow)o.RetObj;
                //物料类型
                ekm = TSFieldConvert.ConvertInt32(drProduct["ItemType"]);
                InitControl();
                if (ekm != 0)
                {
                    // 物料主键
                    ItemNCodeID = drProduct["ItemNCodeID"] != DBNull.Value ? TSFieldConvert.ConvertInt64(drProduct["ItemNCodeID"]) : 0;
                    // 门系列主键
                    ekg = drProduct["WPDoorStructSeriesID"] != DBNull.Value ? TSFieldConvert.ConvertInt32(drProduct["WPDoorStructSeriesID"]) : 0;
                }
                // RefCalStructFirst reads elz.Value, which this handler does not set.
                RefCalStructFirst();
            }
            catch (Exception eo)
            {
                MessageBoxEx(eo);
            }
        }

        /// <summary>
        /// 图片刷新
        /// </summary>
        private void RefCalStructFirst()
        {
            DataRow drbomdoorheader;
            // The value passed is elz's item ID, and the row returned is the first match from
            // GetDrawDtView.
            GetBomDoorHeaderDataRow(TSFieldConvert.ConvertInt64(elz.Value), out drbomdoorheader);
            if (drbomdoorheader == null)
            {
                // With no header row ekh becomes 0 and execution still falls through to reload the
                // BOM data and the picture.
                ekh = 0;
            }
            else
            {
                long lBOMDoorHeaderID = TSFieldConvert.ConvertInt64(drbomdoorheader["BOMDoorHeaderID"]);
                // If ekh already holds 5 and the item's header is also 5, nothing is reloaded; a
                // header of 7 sets ekh to 7, reloads the data and refreshes the picture.
                if (ekh == lBOMDoorHeaderID)
                {
                    return;
                }
                ekh = lBOMDoorHeaderID;
            }
            LoadBomDoorData();

            string strBase64;
            byte[] bytes;
            // Fetches the accessory whose file name is "1" for the selected item.
            GetAccessoryDataFromID(TSFieldConvert.ConvertInt64(elz.Value), "1", out strBase64, out bytes);
            // Binary data takes precedence, then a non-empty Base64 string, then the default
            // picture.
            if (bytes != null)
            {
                elq.Image = TSImageConvert.BytesToImage(bytes);
            }
            else if (strBase64 != "")
            {
                elq.Image = TSImageConvert.Base64StringToImage(strBase64);
            }
            else
            {
                elq.Image = global::ZalveZa.CM.Properties.Resources.TC_改型;
            }
        }
        /// <summary>
        /// 根据ID显示配件信息
        /// </summary>
        /// <param name="lItemNCodeID"></param>
        /// <param name="strAccessoryFileName"></param>
        /// <param name="AccessoryContent"></param>
        /// <param name="AccessoryData"></param>
        public static void GetAccessoryDataFromID(long lItemNCodeID, string strAccessoryFileName, out string AccessoryContent, out byte[] AccessoryData)
        {
            AccessoryData = null;
            AccessoryContent = "";
            // The item ID is used as the accessory bill ID, with bill type 0.
            long lBillID = lItemNCodeID;
            byte iBillId = 0; //ProductBillType

            int lRowCount = 0;
            enDataProxyError dataProxyError = enDataProxyError.None;
            string strErrorText = "";
            // Single quotes in the file name are doubled before it goes into the filter, so O'Neil
            // becomes O''Neil; a null name becomes an empty string.
            DataView dv = WSSynCaller.GetOnePage(false,
                49802,
                "AccessoryBillID= " + lBillID + " and AccessoryBillType =" + iBillId + " and AccessoryFileName = '" + (strAccessoryFileName ?? "").Replace("'", "''") + "'",
                ref lRowCount, ref dataProxyError, ref strErrorText);
            // Errors from the query are checked before dv is read.
            CheckDataProxyError(lRowCount, dataProxyError, strErrorText);

            // With no matching row the outputs stay null and "".
            if (dv.Count <= 0)
            {
                return;
            }

            // When binary data exists it is returned and AccessoryContent stays "".
            if (dv[0]["AccessoryData"] != DBNull.Value)
            {
                AccessoryData = dv[0]["AccessoryData"] as byte[];
                return;
            }

            // A DBNull content value turns into "" here, which the caller treats as having no
            // picture.
            AccessoryContent = dv[0]["AccessoryContent"].ToString();
        }
        /// <summary>
        /// 取门板数据行
        /// </summary>
        /// <param name="iBOMDoorHeaderId"></param>
        /// <param name="dr1"></param>
        private void GetBomDoorHeaderDataRow(long iBOMDoorHeaderId, out DataRow dr1)
        {
            dr1 = null;
            // The argument is used as an ItemNCodeID filter.
            DataRowView drv = GetDrawDtView(iBOMDoorHeaderId);
            if (drv == null)
            {
                return;
            }
            dr1 = drv.Row;
        }

        /// <summary>
        /// 获得DataRowView[据物料]
        /// </summary>
        /// <returns></returns>
        private DataRowView GetDrawDtView(long itemNCodeID)
        {
            // Only the first matching row is used; null is returned when there are none.
            DataView dt1 = (DataView)WSSynCaller.GetOnePage(49800, "ItemNCodeID = " + itemNCodeID);
            if (dt1.Count <= 0)
            { return null; }

            return dt1[0];
        }
        #endregion

        #region 公式计算
        private void BtnCreate_Click(object e, EventArgs o)
        {
            try
            {
                // Without a loaded order the click does nothing and shows no message.
                if (!ekl)
                {
                    return;
                }
                if (ekh == 0)
                {
                    MessageBoxEx("该物料还没有设置公式BOM!");
                    return;
                }
                long lItemNCodeID = 0;
                // ekd is passed only for a nonzero item type; otherwise 0 is passed.
                if (ekm != 0)
                    lItemNCodeID = ekd;
                //显示公式计算结果
                FormShowDialog(new CMCalculateResult_q(ekj, ekh, ekk, lItemNCodeID));

            }
            catch (Exception oe) { MessageBoxEx(oe); }
        }
        #endregion

        #region 保存、删除、复制
        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void cmdSave_Click(object e, EventArgs o)
        {
            try
            {
                // Copying needs a loaded order; otherwise it returns silently.
                if (!ekl)
                {
                    return;
                }
                DataTable dt = new DataTable();
                dt.Columns.Add("OldInvoiceNo", typeof(long));
                dt.Columns.Add("InvoiceNo", typeof(long));
                dt.Columns.Add("InvoiceName", typeof(string));

                DataRow dr = dt.NewRow();
                // The number is stored as a string in a long column, and DataTable converts it on
                // assignment.
                dr["OldInvoiceNo"] = eki.ToString();
                dt.Rows.Add(dr);
                dt.AcceptChanges();

                DataView dv = null;
                DataSet ds = null;
                // The new order number is expected in the @InvoiceNo column of the first result
                // row.
                PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000008, dt, ref dv, ref ds);
                // A missing table, row or value returns without any message and leaves eki on the
                // source order.
                if (ds.Tables.Count <= 0)
                {
                    return;
                }
                if (ds.Tables[0].Rows.Count <= 0)
                {
                    return;
                }
                if (ds.Tables[0].Rows[0]["@InvoiceNo"] == DBNull.Value)
                {
                    return;
                }
                MessageBoxEx("复制成功");
                // eki switches to the copy before RefreshBillCard, so the page then shows the new
                // order.
                eki = TSFieldConvert.ConvertInt64(ds.Tables[0].Rows[0]["@InvoiceNo"]);
                RefreshBillCard();
            }
            catch (Exception oe)
            {
                MessageBoxEx(oe);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void UIClientPagesUpdateControl_DeleteBill(object e, EventArgs o)
        {
            try
            {
                if (!ekl)
                {
                    return;
                }
                if (ShowMessageBoxEx("是否确认删除该订单") != DialogResult.Yes)
                {
                    return;
                }
                DataTable dt = new DataTable();
                dt.Columns.Add("InvoiceNo", typeof(long));
                DataRow dr = dt.NewRow();
                dr["InvoiceNo"] = eki;
                dt.Rows.Add(dr);
                DataView dv = null;
                DataSet ds = null;
                // If ExecuteSP throws, the catch skips the success message and the reset;
                // otherwise the message is shown without inspecting ds.
                PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000034, dt, ref dv, ref ds);
                MessageBoxEx("删除成功");
                // Clearing ekl makes calculate, copy and delete no-ops until another order is
                // loaded.
                ekl = false;
                ClearAll();
            }
            catch (Exception oe) { MessageBoxEx(oe); }
        }

        #endregion

        #region 通用函数

        /// <summary>
        /// 用户选择输入框
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void iTSTextBox5_BtnClick(object e, EventArgs o)
        {
            try
            {
                // The sender is cast with as, so a non-Control sender is passed as null.
                LobbyAddKeyBoard(e as Control);
                // Passes true here; the iTSTextBox2 handler below is otherwise identical but
                // passes false.
                ChangeUser(true);
            }
            catch (Exception oe) { MessageBoxEx(oe); }
        }
        /// <summary>
        /// 用户选择输入框
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void iTSTextBox2_BtnClick(object e, EventArgs o)
        {
            try
            {
                LobbyAddKeyBoard(e as Control);
                ChangeUser(false);
            }
            catch (Exception oe) { MessageBoxEx(oe); }
        }
        #endregion
    }
}
