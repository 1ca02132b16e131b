/*
 * A list page over material-specification rows, where a custom button turns the selected grid rows
 * into a purchase order. The first query caches the adapter result as headerResult, and later
 * button clicks read the multi-selection from it. Rows that already carry a purchase order number
 * are skipped. The remaining rows are merged by item and attributes into a tab-separated item
 * list, which opens a purchase order page in a dialog. If that page saves data, a stored procedure
 * links the new order number to the merged detail IDs, and the list is queried again.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.UIBase;
using ZalveZa.PT.Adapter;
using ZalveZa.Data;

//物料-规格库 列表查询分发
namespace ZalveZa.PT.Presentation
{
    /// <summary>
    /// 物料-规格库 列表查询分发器
    /// </summary>
    public partial class PTPutMeterialHeader_Query : PresentationQueryPerm
    {
        /// <summary>
        /// Set from AdapterResult on the first query. It stays null until a query has run, and
        /// while it is null the purchase button does nothing.
        /// </summary>
        private PTPutMeterialHeader_Result headerResult;

        /// <summary>
        /// Caches the result adapter once, then forwards the same field criteria, grid criteria and
        /// paging flags to the base query in a new argument object.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            if (headerResult == null)
            {
                headerResult = this.AdapterResult as PTPutMeterialHeader_Result;
            }

            string strFieldsCriteria = (string)e.FieldsCriteria;
            string strGridCriteria = (string)e.GridCriteria;

            int iToPageIndex = e.ToPageIndex;
            bool bToFirstPage = e.ToFirstPage;
            bool bToLastPage = e.ToLastPage;

            e = new PerformQueryEventArgs(strFieldsCriteria, strGridCriteria, iToPageIndex,
                                    bToFirstPage, bToLastPage);
            base.OnPerformQuery(e);
        }

        /// <summary>
        /// 自定义按钮处理过程
        /// </summary>
        /// <param name="strAction">按钮KEY</param>
        protected override void CustomAction(string strAction)
        {
            // The base handling runs for every action before this class checks for its own button
            // key.
            base.CustomAction(strAction);//调用基类实现的方法 

            if (strAction == "btnPurchaseBillList")
            {
                try
                {
                    DataTable db = new DataTable();
                    // Without a query there is no grid selection to read, so the click is ignored
                    // without a message.
                    if (headerResult == null)
                    {
                        return;
                    }
                    if (headerResult != null)
                    {
                        db = (DataTable)((AdapterResultGrid)headerResult).ReadMultiSelect();
                    }
                    // A null or empty multi-selection stops the action with an error message.
                    if (db == null || db.Rows.Count <= 0)
                    {
                        WinFunction.ShowErrorMessage("请选择有效的数据行！");
                        return;
                    }

                    //创建待生成采购单的物料信息表
                    DataTable dItemList = db.Clone();

                    string itemNCodeID = string.Empty;
                    string itemPropID = string.Empty;
                    string strItemProp = string.Empty;
                    decimal strBindingErrorCount = 0;
                    string strPutMeterialDetailIDStr = string.Empty;
                    string strPurchaseOrderNo = string.Empty;
                    // Records whether any row was skipped, so the user can be asked about it after
                    // the loop.
                    bool hasPurchased = false; //已经生成过采购单的物料数据行不再继续生成

                    foreach (DataRow dr in db.Rows)
                    {
                        //如果界面上生成的是表格中内码物料和规格属性都相同的物料行，采购量累加；
                        itemNCodeID = dr["ItemNCodeID"].ToString();
                        itemPropID = dr["ItemAttrib1"].ToString();
                        strItemProp = dr["ItemAttrib4"].ToString();
                        strPurchaseOrderNo = dr["PurchaseOrderNo"].ToString();
                        // An empty (DBNull) quantity is counted as zero.
                        if (dr["SndPutMeterialQty"] != null && dr["SndPutMeterialQty"] != DBNull.Value)
                        {
                            strBindingErrorCount = Convert.ToDecimal(dr["SndPutMeterialQty"]);
                        }
                        else
                        {
                            strBindingErrorCount = Convert.ToDecimal(0);
                        }

                        //判定该物料不应该已经生成过采购单
                        if (strPurchaseOrderNo != "")
                        {
                            hasPurchased = true;
                            continue;
                        }

                        //根据选中的行，在待生成采购单的物料信息表中找到对应的行
                        string strFilter = string.Format("ItemNCodeID={0} and isnull(ItemAttrib1,0)={1} and ItemAttrib4='{2}'",
                                                             itemNCodeID, itemPropID == "" ? "0" : itemPropID, strItemProp.Replace("'", "''"));
                        DataRow[] findRows = dItemList.Select(strFilter);

                        //没有找到已经存在的类似行，则新增一行
                        if (findRows.Length == 0)
                        {
                            DataRow newDr = dItemList.NewRow();
                            newDr.ItemArray = dr.ItemArray;
                            newDr["SndPutMeterialQty"] = strBindingErrorCount;
                            dItemList.Rows.Add(newDr);
                        }
                        else
                        {
                            //找到存在的类似行，将采购量合并，其它字段以第一行为准
                            findRows[0]["SndPutMeterialQty"] = Convert.ToDecimal(findRows[0]["SndPutMeterialQty"]) + strBindingErrorCount; //仅累加该字段
                        }

                        // Each unordered row adds its own PutMeterialDetailID, even when it was
                        // merged, giving a list such as "11,12".
                        if (strPutMeterialDetailIDStr != "")
                        {
                            strPutMeterialDetailIDStr = strPutMeterialDetailIDStr + ",";
                        }
                        strPutMeterialDetailIDStr = strPutMeterialDetailIDStr + dr["PutMeterialDetailID"].ToString();
                    }

                    // The confirmation is asked before checking whether any rows remain. Answering
                    // anything but Yes ends the action.
                    if (hasPurchased == true)
                    {
                        if (WinFunction.ShowConfirmMessage("已剔除生成过采购单的物料数据行，是否继续？") != DialogResult.Yes)
                        {
                            return;
                        }
                    }

                    // The item list uses "\r" between items and "\t" between eight fields, in this
                    // order: ItemNCodeID, ItemAttrib1 to ItemAttrib6, and the quantity.
                    string sItemList = "";
                    foreach (DataRow dr in dItemList.Rows)
                    {
                        if (sItemList != "")
                        {
                            sItemList = sItemList + "\r";
                        }
                        sItemList = sItemList + dr["ItemNCodeID"].ToString() + "\t";
                        sItemList = sItemList + dr["ItemAttrib1"].ToString() + "\t";
                        sItemList = sItemList + dr["ItemAttrib2"].ToString() + "\t";
                        sItemList = sItemList + dr["ItemAttrib3"].ToString() + "\t";
                        sItemList = sItemList + dr["ItemAttrib4"].ToString() + "\t";
                        sItemList = sItemList + dr["ItemAttrib5"].ToString() + "\t";
                        sItemList = sItemList + dr["ItemAttrib6"].ToString() + "\t";
                        sItemList = sItemList + dr["SndPutMeterialQty"].ToString(); //请购数量
                    }
                    string strBizObjID = "10168";
                    string strNewPay = 39003.ToString();
                    int recordCount = 0;
                    enDataProxyError dataProxyError = enDataProxyError.None;
                    string strMsg = "";
                    string strSupplierFilter = "NCodeForbidden=0";
                    // Fetches one page of records filtered by NCodeForbidden=0. The supplier ID is
                    // taken from the first row of the table behind the view, and it stays empty
                    // when nothing comes back.
                    DataView dsAuthorityControl = WSSynCaller.GetOnePage(false, 31200, strSupplierFilter, ref recordCount, ref dataProxyError, ref strMsg);
                    string strSupplierNCodeID = string.Empty;
                    if (dsAuthorityControl != null && dsAuthorityControl.Count > 0)
                    {
                        strSupplierNCodeID = dsAuthorityControl.Table.Rows[0]["NCodeItemID"].ToString();
                    }
                    // If every selected row was already ordered, the order page is not opened.
                    // The list is refreshed and nothing is linked.
                    if (strPutMeterialDetailIDStr == "")
                    {
                        this.PerformQuery();
                        return;
                    }
                    // The array starts with strNewPay and is followed by name/value pairs: page
                    // status add, the business object ID, the item list and the supplier ID.
                    IPageApp poInputPage = (IPageApp)RequestPage.GetPageByURLParams(new string[] {
                            strNewPay, "_PageStatus", "_Add", "_BizObjID", strBizObjID, "ImportItemInfo", sItemList, "SupplierNCodeID", strSupplierNCodeID });

                    DialogResult poInputResult = RequestPage.ShowDialogPage(poInputPage);

                    DataTable dTrans = new DataTable();
                    dTrans.Columns.Add("PutMeterialDetailIDStr", typeof(string));
                    dTrans.Columns.Add("PurchaseOrderNo", typeof(long));

                    // Only a page that reports dirty data leads to linking. Otherwise the list is
                    // not refreshed.
                    if (poInputPage.IsDataDirty == true)
                    {
                        // The page's primary key value is read as the new purchase order number,
                        // cast to string and then converted to Int64. A non-numeric key makes the
                        // conversion throw, and the catch below handles it.
                        strPurchaseOrderNo = (string)((UIBill)(object)poInputPage).EditPresentation.PKeyValue;
                        DataRow drTrans = dTrans.NewRow();
                        drTrans["PutMeterialDetailIDStr"] = strPutMeterialDetailIDStr;
                        drTrans["PurchaseOrderNo"] = Convert.ToInt64(strPurchaseOrderNo);
                        dTrans.Rows.Add(drTrans);
                        // The single row is marked as unchanged before the table is sent as the
                        // procedure's parameter data.
                        dTrans.AcceptChanges();

                        DataView dvResult = null;
                        DataSet dsResult = null;
                        ClientExcuteSQL.ExecuteSP(2007702, dTrans, ref dvResult, ref dsResult);

                        // The refresh re-reads the rows, so the newly linked ones show their order
                        // number and are skipped on a later click.
                        this.PerformQuery();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the action, including the service or procedure calls, is
                    // passed to the shared error handler instead of being thrown further.
                    WinFunction.DealWithError(ex);
                }
            }
        }
    }
}
