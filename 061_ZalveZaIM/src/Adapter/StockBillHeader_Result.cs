/*
 * Provides the stock bill result grid: double-clicking a bill row opens that bill in an edit page,
 * and approve, unapprove, complete, uncomplete, cancel and delete actions are permission-checked
 * against each selected bill's class before they run. The double-click handler picks the target
 * page from the row's StockBillType and BDBillClassID columns. It passes the page the distinct
 * bill numbers of the whole grid, so the page can step through them. When that page reports
 * changed data, the query is re-run and the grid is refreshed. ValidateMultiInput uses the
 * filtered ReadSelectedLine, so rows without a bill number are never permission-checked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.Helper;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.UIBase_Perm;
using ZalveZa.AppShop;
using ZalveZa.IM.Presentation;
using ZalveZa.Presentation;

namespace ZalveZa.IM.Adapter
{
	/// <summary>
	/// Result展示列表基于DataGridView的Result适配器
	/// 1.此适配器使用ResultGrid窗体作为Result展示界面
	/// </summary>
	 public partial class StockBillHeader_Result:ItemAttribQueryPage_Result
		{
	     /// <summary>
	     /// The grid is handed to the base class, which exposes it as grdMain. The double-click
	     /// handler is attached here, so every instance opens bills on double-click with no further
	     /// setup.
	     /// </summary>
	     public StockBillHeader_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
	         : base(dataGrid)
	     {
	         // The handler stays subscribed for the adapter's lifetime, as there is no matching
	         // unsubscribe.
	         this.grdMain.CellDoubleClick += new DataGridViewCellEventHandler(grdMain_CellDoubleClick);
	     }

            /// <summary>
            /// Opens the bill under the clicked row in a tab, choosing module ID, business object
            /// ID and title from the bill's type and class. The page also gets the list of all
            /// bills in the grid and the clicked bill's position in it. Any exception, including a
            /// failed conversion of a cell value, is passed to WinFunction.DealWithError and no
            /// page is opened.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
            {
                try
                {
                    int rowIndex = e.RowIndex;
                    int columnIndex = e.ColumnIndex;

                    // When this adapter's own BizObjID is 446, double-clicks are ignored entirely.
                    if (BizObjID == 446)
                    {
                        return;
                    }

                    // A negative index means a header cell was clicked rather than a data cell, so
                    // there is no bill row to open.
                    if (rowIndex < 0 || columnIndex < 0)
                    {
                        return;
                    }

                    object billNoValue = grdMain["StockBillNo", rowIndex].Value;
                    // An empty (DBNull) bill number becomes 0 so the next check can reject it. Any
                    // other value must convert to a long, or the catch below handles it.
                    long stockBillNo = billNoValue == DBNull.Value ? 0L : Convert.ToInt64(billNoValue);
                    if (stockBillNo <= 0L)
                    {
                        return;
                    }

                    string itemType = string.Empty;
                    // This conversion has no DBNull guard, so an empty class cell throws and is
                    // handled by the catch.
                    int billClassID = Convert.ToInt32(grdMain["BDBillClassID", rowIndex].Value);
                    object billTypeValue = grdMain["StockBillType", rowIndex].Value;
                    // An empty StockBillType becomes 0, which matches no case in the switch below,
                    // so the defaults are used.
                    int stockBillType = billTypeValue == DBNull.Value ? 0 : Convert.ToInt32(billTypeValue);

                    // ItemType is optional; grids without that column pass an empty string to the
                    // bill page.
                    if (grdMain.Columns.Contains("ItemType"))
                    {
                        itemType = grdMain["ItemType", rowIndex].Value.ToString();
                    }

                    // These defaults apply whenever the switch below finds no match. For example,
                    // a type 2 row with an unlisted class ID opens with module 38003 but keeps
                    // business object "10143" and this title.
                    string pageTitle = "型材采购入库单";
                    int moduleID = 38002;
                    string bizObjID = "10143";

                    // The outer switch selects the module ID by stock bill type. The inner switch
                    // selects business object ID and title by bill class. Classes 102 and 121 also
                    // depend on ApplicationPermission.App_SimpleBill.
                    switch (stockBillType)
                    {
                        case 1: // 型材
                            moduleID = 38002;
                            switch (billClassID)
                            {
                                case 103:
                                    bizObjID = "10233";
                                    pageTitle = "型材盘盈入库单";
                                    break;
                                case 123:
                                    bizObjID = "10239";
                                    pageTitle = "型材盘亏出库单";
                                    break;
                                case 223:
                                    bizObjID = "11079";
                                    pageTitle = "型材盈亏单";
                                    break;
                                case 102:
                                    if (ApplicationPermission.App_SimpleBill)
                                    {
                                        pageTitle = "型材入库单";
                                        bizObjID = "12416";
                                    }
                                    else
                                    {
                                        pageTitle = "型材采购入库单";
                                        bizObjID = "10143";
                                    }
                                    break;
                                case 109:
                                    pageTitle = "型材其他入库单";
                                    bizObjID = "10177";
                                    break;
                                case 121:
                                    pageTitle = "型材领料单";
                                    bizObjID = ApplicationPermission.App_SimpleBill ? "12423" : "10148";
                                    break;
                                case 129:
                                    pageTitle = "型材其他出库单";
                                    bizObjID = "10183";
                                    break;
                                case 122:
                                    pageTitle = "型材销售出库单";
                                    bizObjID = "11101";
                                    break;
                                // Only this class sets business object "446". It leaves pageTitle
                                // at the default set before the switch.
                                case 128:
                                    bizObjID = "446";
                                    break;
                                case 101:
                                    pageTitle = "型材生产入库";
                                    bizObjID = "20063";
                                    break;
                            }
                            break;
                        case 2: // 玻璃
                            moduleID = 38003;
                            switch (billClassID)
                            {
                                case 103:
                                    bizObjID = "10235";
                                    pageTitle = "玻璃盘盈入库单";
                                    break;
                                case 123:
                                    bizObjID = "10241";
                                    pageTitle = "玻璃盘亏出库单";
                                    break;
                                case 223:
                                    bizObjID = "11081";
                                    pageTitle = "玻璃盈亏单";
                                    break;
                                case 102:
                                    if (ApplicationPermission.App_SimpleBill)
                                    {
                                        pageTitle = "玻璃入库单";
                                        bizObjID = "12418";
                                    }
                                    else
                                    {
                                        pageTitle = "玻璃采购入库单";
                                        bizObjID = "10150";
                                    }
                                    break;
                                case 109:
                                    pageTitle = "玻璃其他入库单";
                                    bizObjID = "10179";
                                    break;
                                case 121:
                                    pageTitle = "玻璃领料单";
                                    bizObjID = ApplicationPermission.App_SimpleBill ? "12425" : "10154";
                                    break;
                                case 129:
                                    pageTitle = "玻璃其他出库单";
                                    bizObjID = "10185";
                                    break;
                                case 122:
                                    pageTitle = "玻璃销售出库单";
                                    bizObjID = "11103";
                                    break;
                            }
                            break;
                        case 3: // 配件
                            moduleID = 38005;
                            switch (billClassID)
                            {
                                case 103:
                                    bizObjID = "10237";
                                    pageTitle = "配件盘盈入库单";
                                    break;
                                case 123:
                                    bizObjID = "10243";
                                    pageTitle = "配件盘亏出库单";
                                    break;
                                case 223:
                                    bizObjID = "11083";
                                    pageTitle = "配件盈亏单";
                                    break;
                                case 102:
                                    if (ApplicationPermission.App_SimpleBill)
                                    {
                                        pageTitle = "配件及辅件入库单";
                                        bizObjID = "12420";
                                    }
                                    else
                                    {
                                        pageTitle = "配件及辅件采购入库单";
                                        bizObjID = "10164";
                                    }
                                    break;
                                case 109:
                                    pageTitle = "配件及辅件其他入库单";
                                    bizObjID = "10181";
                                    break;
                                case 121:
                                    pageTitle = "配件及辅件领料单";
                                    bizObjID = ApplicationPermission.App_SimpleBill ? "12427" : "10166";
                                    break;
                                case 129:
                                    pageTitle = "配件及辅件其他出库单";
                                    bizObjID = "10187";
                                    break;
                                case 122:
                                    pageTitle = "配件销售出库单";
                                    bizObjID = "11105";
                                    break;
                            }
                            break;
                    }

                    // The loop below builds a comma-separated list of distinct, non-empty bill
                    // numbers in grid order. It also records the clicked bill's index in that
                    // list. Example: rows holding 5, 5, 7, 9 with 7 clicked give billNoSeq "5,7,9"
                    // and seqIndex 1.
                    string billNoSeq = "";
                    int seqIndex = 0;
                    List<string> billNoList = new List<string>();
                    int billIndex = 0;
                    int rowCount = grdMain.Rows.Count;

                    // rowCount is read once before the loop, so the loop visits rows as they
                    // existed when the double-click started.
                    for (int i = 0; i < rowCount; i++)
                    {
                        // A DBNull cell turns into an empty string here and is skipped by the
                        // check below.
                        string billNo = grdMain["StockBillNo", i].Value.ToString();
                        // Duplicates are skipped, so a bill spread over several grid rows appears
                        // once in the sequence and counts once toward billIndex.
                        if (billNo == "" || billNoList.Contains(billNo))
                        {
                            continue;
                        }

                        billNoList.Add(billNo);
                        if (billNoSeq != "")
                        {
                            billNoSeq += ",";
                        }
                        billNoSeq += billNo;

                        // The match is by string, so it succeeds only if the cell text equals the
                        // long's default formatting. If nothing matches, seqIndex stays 0.
                        if (stockBillNo.ToString().Equals(billNo))
                        {
                            seqIndex = billIndex;
                        }
                        billIndex++;
                    }

                    // After the module ID, the array is read as name/value pairs. The page opens
                    // in edit status on the clicked bill, with the sequence and index attached.
                    // The result is cast to UIBill, so a page of another type throws and goes to
                    // the catch.
                    UIBill billPage = (UIBill)RequestPage.GetPageByURLParams(new string[] { moduleID.ToString(), "_PageStatus", "_Edit", "_BizObjID", bizObjID, "_PKeyValue", stockBillNo.ToString(), "CustomPageTitle", pageTitle, "ItemType", itemType, "_PKeyValueSeq", billNoSeq, "_PKeyValueSeqIndex", seqIndex.ToString() });
                    // The handler is attached before the page is shown, so a save made on the page
                    // refreshes this grid.
                    billPage.PageDataDirty += new EventHandler(BillPage_PageDataDirty);
                    SettingHelper.ShowPage4TabApp(billPage);
                }
                catch (Exception exp)
                {
                    WinFunction.DealWithError(exp);
                }
            }

            /// <summary>
            /// Called when an opened bill page marks its data dirty. It re-runs the current query
            /// through the presentation, which must be a PresentationQuery, so the grid shows the
            /// updated bills.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void BillPage_PageDataDirty(object sender, EventArgs e) { ((PresentationQuery)Presentation).PerformQuery4Refresh(); }

            /// <summary>
            /// Result列表的行数
            /// </summary>
			public int ResultRowsCount
			{
				// Counts every row of the grid, including rows with an empty bill number, which
				// ReadSelectedLine drops.
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
				get
				{
					return grdMain.Rows.Count;
				}
			}

			/// <summary>
			/// 获取当前Result界面选择的单据
			/// </summary>
			/// <returns></returns>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override List<DataRow> ReadSelectedLine()
			{
				// Returns the base selection minus rows whose StockBillNO is DBNull. It iterates a
				// second base call and removes from the first list, so the list being enumerated
				// is never changed. The removal matches rows between the two calls, so both calls
				// must yield the same DataRow objects.
				List<DataRow> list = base.ReadSelectedLine();
				foreach (DataRow dr in base.ReadSelectedLine())
				{
					if (dr["StockBillNO"] == DBNull.Value)
					{
						list.Remove(dr);
					}
				}
				return list;
			}

            /// <summary>
            /// Runs the base validation first and stops if that fails. It then checks, for every
            /// selected bill, the operation permission that matches the current toolbar action and
            /// the bill's class. bInputNotEmpty comes from the base call alone.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override bool ValidateMultiInput(out bool bInputNotEmpty)
			{
				bool bResult = base.ValidateMultiInput(out bInputNotEmpty);

				if (!bResult)
				{
					return bResult;
				}

				// The query presentation is looked up once and cached in _Query. If Presentation
				// is not a StockBillHeader_Query, _Query stays null and the access inside the try
				// fails into the catch.
				if (_Query == null)
				{
					_Query = Presentation as StockBillHeader_Query;
				}

				// Any exception raised during the checks, such as a permission check that throws
				// or a row whose BDBillClassID cannot be converted, is reported through
				// DealWithError and makes validation return false.
				try 
				{
                        // Each branch handles one action token and checks only class IDs 121, 109,
                        // 129, 102 and 122. Bills of other classes, and actions not listed here,
                        // pass without a permission check.
                        if (_Query.ToolstripEventToken.Equals("btnApprove"))
                        {
                            // The check stops at the first row that throws, so the remaining
                            // selected rows are not checked.
                            foreach (DataRow drIter in ReadSelectedLine())
                            {
                                int iType = Convert.ToInt32(drIter["BDBillClassID"]);

                                if (iType == 121) // 单据类型：领料
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_ApproveProduceStock");
                                }
                                else if (iType == 109)  // 单据类型：其他入库
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_ApproveOtherInStock");
                                }
                                else if (iType == 129)  // 单据类型：其他出库
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_ApproveOtherOutStock");
                                }
                                else if (iType == 102)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_ApprovePurchaseInStock");
                                }
                                else if (iType == 122)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_ApproveSaleOutStock");
                                }
                            } // end foreach
                        }
                        else if (_Query.ToolstripEventToken.Equals("btnUnApprove"))
                        {
                            // Unapproving a bill uses the same five class IDs as approving it,
                            // each mapped to its own UnApprove operation code.
                            foreach (DataRow drIter in ReadSelectedLine())
                            {
                                int iType = Convert.ToInt32(drIter["BDBillClassID"]);

                                if (iType == 121)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnApproveProduceStock");
                                }
                                else if (iType == 102)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnApprovePurchaseInStock");
                                }
                                else if (iType == 109)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnApproveOtherInStock");
                                }
                                else if (iType == 129)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnApproveOtherOutStock");
                                }
                                else if (iType == 122)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnApproveSaleOutStock");
                                }
                            }
                        }
                        else if (_Query.ToolstripEventToken.Equals("btnComplete"))
                        {
                            // Completing a bill uses the same five class IDs, each mapped to its
                            // Complete operation code.
                            foreach (DataRow drIter in ReadSelectedLine())
                            {
                                int iType = Convert.ToInt32(drIter["BDBillClassID"]);

                                if (iType == 121)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CompleteProduceStock");
                                }
                                else if (iType == 109)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CompleteOtherInStock");
                                }
                                else if (iType == 129)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CompleteOtherOutStock");
                                }
                                else if (iType == 122)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CompleteSaleOutStock");
                                }
                                else if (iType == 102)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CompletePurchaseInStock");
                                }
                            }
                        }
                        else if (_Query.ToolstripEventToken.Equals("btnUnComplete"))
                        {
                            // Uncompleting a bill uses the same five class IDs, each mapped to its
                            // UnComplete operation code.
                            foreach (DataRow drIter in ReadSelectedLine())
                            {
                                int iType = Convert.ToInt32(drIter["BDBillClassID"]);

                                if (iType == 121)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnCompleteProduceStock");
                                }
                                else if (iType == 109)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnCompleteOtherInStock");
                                }
                                else if (iType == 102)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnCompletePurchaseInStock");
                                }
                                else if (iType == 122)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnCompleteSaleOutStock");
                                }
                                else if (iType == 129)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_UnCompleteOtherOutStock");
                                }
                            }
                        }
                        else if (_Query.ToolstripEventToken.Equals("btnCancel"))
                        {
                            // Cancelling a bill uses the same five class IDs, each mapped to its
                            // Cancel operation code.
                            foreach (DataRow drIter in ReadSelectedLine())
                            {
                                int iType = Convert.ToInt32(drIter["BDBillClassID"]);

                                if (iType == 121)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CancelProduceStock");
                                }
                                else if (iType == 109)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CancelOtherInStock");
                                }
                                else if (iType == 129)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CancelOtherOutStock");
                                }
                                else if (iType == 102)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CancelPurchaseInStock");
                                }
                                else if (iType == 122)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_CancelSaleOutStock");
                                }
                            }

                        }
                        else if (_Query.ToolstripEventToken.Equals("btnDelete"))
                        {
                            // Deleting a bill uses the same five class IDs, each mapped to its
                            // Delete operation code.
                            foreach (DataRow drIter in ReadSelectedLine())
                            {
                                int iType = Convert.ToInt32(drIter["BDBillClassID"]);

                                if (iType == 121)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_DeleteProduceStock");
                                }
                                else if (iType == 109)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_DeleteOtherInStock");
                                }
                                else if (iType == 129)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_DeleteOtherOutStock");
                                }
                                else if (iType == 102)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_DeletePurchaseInStock");
                                }
                                else if (iType == 122)
                                {
                                    PerformVerifyPermission.VerifyPermissionByOptCode("A7300_DeleteSaleOutStock");
                                }
                            }
                        }
				}
				catch (Exception exp)
				{
					// A failure here overrides the base result, so the action does not proceed
					// even though base validation passed.
					bResult = false;
					WinFunction.DealWithError(exp) ;
				}
				return bResult;
			}
		}
}
