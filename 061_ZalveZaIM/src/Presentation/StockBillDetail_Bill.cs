/*
 * Extends an editable bill page with stock bill detail behaviour. It reads approval flags from
 * each loaded header record and turns certain database errors on submit or approve into Yes/No
 * prompts that rerun a different action. It also runs the custom toolbar actions, adjusts detail
 * rows that come back from a referenced page before and after the base class merges them, and adds
 * extra columns to report data before printing. The detail grid's result adapter and the field
 * adapter are fetched and cached in fields on the first call to CustomAction or OnUIRefPageReturn,
 * and later calls reuse them. Every WSSynCaller lookup is followed by a ParseDBReturn call on its
 * row count and error outputs.
 */
namespace ZalveZa.IM.Presentation
{//Beg_Presentation
	public partial class StockBillDetail_Bill : ZalveZa.Presentation.PresentationEditPerm
	{
	    /// <summary>
	    /// Passes the page parameters and the host control collection straight to the base page;
	    /// this class adds no setup of its own.
	    /// </summary>
	    public StockBillDetail_Bill(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
	        : base(pageParms, controls)
	    {
	    }

		/// <summary>
		/// Written at the end of OnUIRefPageReturn from the returned event args, so it holds the
		/// value from the most recent referenced-page return.
		/// </summary>
		public int SourceBDBillClassID
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.fjf;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.fjf = value;
			}
		}
		/// <summary>
		/// Also written at the end of OnUIRefPageReturn, so it reflects the last relation whose
		/// rows were merged into the grid.
		/// </summary>
		public int BillRelationID
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.fjg;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.fjg = value;
			}
		}

		/// <summary>
		/// Passed to LimitPriceVerify.ShowLimitPricePage when an add or edit submit fails. The
		/// setter trims trailing whitespace, and a null value throws in value.ToString().
		/// </summary>
		internal string mstrSupplierNCodeID
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.fis;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				// TrimEnd with an empty char array trims trailing white-space characters. For
				// example, "A01  " is stored as "A01".
				this.fis = ((string)value.ToString().TrimEnd(new char[0]));
			}
		}
		/// <summary>
		/// Passed with the supplier code to LimitPriceVerify on a failed submit, and trimmed the
		/// same way in its setter.
		/// </summary>
		internal string mstrSupplierName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.fit;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.fit = ((string)value.ToString().TrimEnd(new char[0]));
			}
		}
		/// <summary>
		/// Its setter strips trailing white space like the other string properties.
		/// </summary>
		internal string mstrStockBillName
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.fiu;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				this.fiu = ((string)value.ToString().TrimEnd(new char[0]));
			}
		}

		/// <summary>
		/// Read-only. OnGetRecord sets it only when the loaded record has an IsApprovePrice column;
		/// otherwise it keeps its earlier value, which starts as false.
		/// </summary>
		internal bool IsApprovePrice
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.fjd;
			}
		}

		//审核状态
		internal int ApproveStatus
		{
			// Filled in OnGetRecord from an ApproveStatus column when one is present; without that
			// column it keeps its previous value, which starts at zero.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this.fje;
			}
		}

		/// <summary>
		/// The base class handles the record first, and the two flags are copied afterwards.
		/// Checking for each column separately lets record shapes that lack one of them load
		/// without error.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnGetRecord(ZalveZa.Presentation.GetRecordEventArgs e)
		{
			base.OnGetRecord(e);
			if(e.DataRecord != null)
			{
				if(e.DataRecord.Table.Columns.Contains("IsApprovePrice"))
				{
					this.fjd = System.Convert.ToBoolean(e.DataRecord["IsApprovePrice"]);
				}
				if(e.DataRecord.Table.Columns.Contains("ApproveStatus"))
				{
					this.fje = System.Convert.ToInt32(e.DataRecord["ApproveStatus"]);
				}
			}
		}

		/// <summary>
		/// Handles database action errors in stages. A failed add or edit submit first opens the
		/// limit-price page, which does not end the method. Next come two confirm-and-retry
		/// branches for limit errors on VersionDone and btnApprove. Then comes a branch that turns
		/// credit-plus-quantity errors on approval actions into "Minus" reruns. Each matched branch
		/// sets args.Canceled and returns, so the base handler never sees that error. Any error
		/// that no branch matches falls through to the base class.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnPerformDBActionError(ZalveZa.Presentation.PerformDBActionErrorEventArgs args)
		{
			string strAction = (string)args.ButtonAction;
			ZalveZa.BaseType.DBActionExecOutParms dbreturn = (ZalveZa.BaseType.DBActionExecOutParms)args.ExecOutParms;
			// Reads the bill class from the header record, so the header must contain a
			// BDBillClassID column or this conversion fails.
			int intBDBillClassID = System.Convert.ToInt32(this.MTRecordDR["BDBillClassID"]);
			string strMessage = null;
			int intErrorCode = 0;
			// The row map links each original grid row to its returned row, so the limit-price
			// page can match server results to client rows.
			if((strAction == "AddSubmit") || (strAction == "EditSubmit"))
			{
				ZalveZa.Presentation.PresentationQuery q = (ZalveZa.Presentation.PresentationQuery)this.PresentationChildren[0];
				System.Data.DataView dvClient = (System.Data.DataView)q.AdapterResult.ReadDataSource();
				System.Collections.Generic.Dictionary<System.Data.DataRow, System.Data.DataRow> ht = q.AdapterResult.GetOriginalAndReturnRelation((System.Data.DataSet)dbreturn.ResultDS);
				//限价处理
				if(intBDBillClassID == 102)
				{
					// Bill class 102 checks CostPrice with mode byte 1, and class 122 checks
					// SalePrice with mode byte 2, both against PureQty. Other classes open no
					// limit-price page.
					ZalveZa.PageCommon.LimitPriceVerify.ShowLimitPricePage(dbreturn, this.mstrSupplierNCodeID, this.mstrSupplierName, (byte)1, "CostPrice", "PureQty", dvClient, ht);
				}
				if(intBDBillClassID == 122)
				{
					ZalveZa.PageCommon.LimitPriceVerify.ShowLimitPricePage(dbreturn, this.mstrSupplierNCodeID, this.mstrSupplierName, (byte)2, "SalePrice", "PureQty", dvClient, ht);
				}
			}
			// ParseDBReturn fills strMessage by ref and sets intErrorCode, which the code checks
			// below.
			strMessage = "";
			ZalveZa.Helper.WinFunction.ParseDBReturn(dbreturn.ErrorDataBase, dbreturn.ErrorDataProxy, dbreturn.ErrorDescription, dbreturn.ErrorRowIndex, ref strMessage, out intErrorCode);
			// True for ErrorDataBase 80001 or 80002.
			bool blnLimitError = (dbreturn.ErrorDataBase == 80002) || (dbreturn.ErrorDataBase == 80001);
			// Example: VersionDone on a class 122 bill fails with ErrorDataBase 80002 and code
			// 66128. The user sees the parsed message; Yes reruns the action as
			// VersionDoneIgnoreCredit, and No just stops. The error is cancelled in both cases.
			if((strAction == "VersionDone") && blnLimitError && ((intErrorCode == 66128) || (intErrorCode == 66145)) && (intBDBillClassID == 122))
			{
				if(ZalveZa.Helper.WinFunction.ShowConfirmMessage(strMessage) == System.Windows.Forms.DialogResult.Yes)
				{
					this.PerformAction("VersionDoneIgnoreCredit");
				}
				args.Canceled = true;
				return;
			}
			// Same pattern for btnApprove with codes 66137 or 66145, which reruns as
			// ApproveIgnoreCredit. Code 66128 does not trigger this branch.
			if((strAction == "btnApprove") && blnLimitError && ((intErrorCode == 66137) || (intErrorCode == 66145)) && (intBDBillClassID == 122))
			{
				if(ZalveZa.Helper.WinFunction.ShowConfirmMessage(strMessage) == System.Windows.Forms.DialogResult.Yes)
				{
					this.PerformAction("ApproveIgnoreCredit");
				}
				args.Canceled = true;
				return;
			}
			// The two IgnoreCredit actions are in this list. A rerun from the branches above that
			// fails again can still be caught here and rerun as a Minus action.
			bool blnApproveAction = (strAction == "btnApprove") || (strAction == "UnApprove") || (strAction == "VersionDone") || (strAction == "UnSubmit") || (strAction == "VersionDoneIgnoreCredit") || (strAction == "ApproveIgnoreCredit");
			int intErrorDataBase = dbreturn.ErrorDataBase;
			// 80002 is in both the limit set and this set. With class 122, btnApprove and code
			// 66145, the earlier branch catches the error first. With code 64037 the error skips
			// that branch and is handled here.
			bool blnCreditError = (intErrorDataBase == 80000) || (intErrorDataBase == 80002) || (intErrorDataBase == 80003);
			bool blnMinusError = (intErrorCode == 64037) || (intErrorCode == 64042) || (intErrorCode == 64144) || (intErrorCode == 64165) || (intErrorCode == 64166);
			// All three conditions must hold: an approval-type action, a credit error base, and
			// one of the listed error codes.
			if(blnApproveAction && blnCreditError && blnMinusError)
			{
				if(ZalveZa.Helper.WinFunction.ShowConfirmMessage(strMessage) == System.Windows.Forms.DialogResult.Yes)
				{
					// Maps each action to its Minus variant. Each IgnoreCredit action goes back to
					// its base action's Minus form, for example ApproveIgnoreCredit reruns as
					// ApproveMinus.
					if((strAction == "btnApprove") || (strAction == "ApproveIgnoreCredit"))
					{
						this.PerformAction("ApproveMinus");
					}
					if(strAction == "UnApprove")
					{
						this.PerformAction("UnApproveMinus");
					}
					if((strAction == "VersionDone") || (strAction == "VersionDoneIgnoreCredit"))
					{
						this.PerformAction("VersionDoneMinus");
					}
					if(strAction == "UnSubmit")
					{
						this.PerformAction("UnSubmitMinus");
					}
				}
				args.Canceled = true;
				return;
			}
			// Errors that match no branch reach the base handler and its default error display.
			base.OnPerformDBActionError(args);
		}

		/// <summary>
		/// Opens the outer order linked to this bill. It does nothing for bill classes other than
		/// 102, for an empty key, or when no linked order is found.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ShowOuterOrderPage()
		{
			if(this.BDBillClassID != 102)
			{
				return;
			}
			string strStockBillNo = (string)this.PKeyValue;
			if(strStockBillNo == "")
			{
				return;
			}
			int intRowCount = 0;
			CYSAREX.Data.Contants.enDataProxyError enmError = default(CYSAREX.Data.Contants.enDataProxyError);
			string strError = "";
			int intErrorRowIndex = 0;
			// The key is turned into a numeric literal. A non-numeric key becomes NULL, and "=
			// NULL" matches no rows, so the method returns at the empty-result check.
			string strSQLString = " select OuterOrderHeaderNo from dbo.PTOuterOrderHeader where StockBillNo = " + StockBillDetail_Bill.ToSqlNumber(strStockBillNo);
			System.Data.DataView dv = ZalveZa.Data.WSSynCaller.DirectQuery(strSQLString, "", ref intRowCount, ref enmError, ref strError, ref intErrorRowIndex);
			ZalveZa.Helper.WinFunction.ParseDBReturn(intRowCount, enmError, strError);
			if(dv == null || dv.Count == 0)
			{
				return;
			}
			// Only the first matching outer order is opened, even if more than one refers to this
			// bill.
			string strOuterOrderHeaderNo = dv[0]["OuterOrderHeaderNo"].ToString();
			// After the first element, the array holds alternating parameter names and values,
			// opening the order in edit mode with its header number as the key.
			string[] urlParmList = new string[7]{8107.ToString(), "_BizObjID", System.Convert.ToString(2487), "_PageStatus", "_Edit", "_PKeyValue", strOuterOrderHeaderNo};
			ZalveZa.BaseType.RequestPage.ShowMainPage((ZalveZa.IUI.IPageApp)ZalveZa.BaseType.RequestPage.GetPageByURLParams(urlParmList));
		}

		/// <summary>
		/// Turns a value into an invariant-culture numeric SQL literal, or "NULL" if it does not
		/// parse. NumberStyles.Number allows surrounding spaces, a sign and thousands separators,
		/// so " 1,234.50 " becomes "1234.50", because decimal keeps the scale. "abc" and null both
		/// give "NULL".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string ToSqlNumber(object value)
		{
			decimal decValue;
			if(value != null && decimal.TryParse(value.ToString(), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out decValue))
			{
				return decValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
			return "NULL";
		}

		/// <summary>
		/// The base action runs first. The adapters are then cached on first use so every case
		/// below can use them.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void CustomAction(string strAction)
		{
			base.CustomAction(strAction);
			if(this.fiz == null)
			{
				this.fiz = ((ZalveZa.Presentation.PresentationQuery)this.PresentationChildren[0]).AdapterResult as ZalveZa.IM.Adapter.StockBillDetail_Result;
			}
			if(this.fix == null)
			{
				this.fix = this.AdapterField as ZalveZa.IM.Adapter.StockBillDetail_Field;
			}
			switch(strAction)
			{
				case "AutoBatch":
					// The flag records whether batch numbers have already been generated on this
					// page. The first AutoBatch generates them without asking and sets the flag;
					// later ones ask before regenerating. No code in this class clears the flag.
					if(this.fir)
					{
						if(ZalveZa.Helper.WinFunction.ShowConfirmMessage("是否重新生成批号!") == System.Windows.Forms.DialogResult.Yes)
						{
							this.fiz.SetGridMainBatch(true);
						}
					}
					else
					{
						this.fiz.SetGridMainBatch(true);
						this.fir = true;
					}
					break;
				case "btnGenOuterOrder":
					this.ShowOuterOrderPage();
					break;
				case "btnApprove":
					((ZalveZa.Presentation.PresentationQuery)this.PresentationChildren[0]).AdapterResult.ReadDataSource();
					break;
				//编辑界面修改价格
				case "btnSavePrice":
				{
					// Sends each saved row's prices to stored procedure 1014403 one row at a time,
					// so one failed row does not stop the others.
					string strMessage = "";
					System.Data.DataView dvClient = (System.Data.DataView)((ZalveZa.Presentation.PresentationQuery)this.PresentationChildren[0]).AdapterResult.ReadDataSource();
					System.Data.DataView dvReturn = null;
					System.Data.DataSet dsReturn = null;
					string strError = null;
					int intCount = dvClient.Count;
					for(int i = 0 ; i < intCount ; i++)
					{
						System.Data.DataRowView drv = dvClient[i];
						// Rows without a StockBillDetailID have never been saved, so they have no
						// server row to update and are skipped.
						if(drv["StockBillDetailID"] == System.DBNull.Value)
						{
							continue;
						}
						long lngStockBillDetailID = System.Convert.ToInt64(drv["StockBillDetailID"]);
						// A new one-row table is built for each detail row, carrying the key, bill
						// number and the four price or amount values the procedure takes.
						System.Data.DataTable tbPrice = new System.Data.DataTable();
						tbPrice.Columns.Add("StockBillDetailID", typeof(long));
						tbPrice.Columns.Add("StockBillNo", typeof(long));
						tbPrice.Columns.Add("SalePrice", typeof(decimal));
						tbPrice.Columns.Add("CostPrice", typeof(decimal));
						tbPrice.Columns.Add("BasePrice", typeof(decimal));
						tbPrice.Columns.Add("TotalAmount", typeof(decimal));
						System.Data.DataRow drPrice = tbPrice.NewRow();
						drPrice["StockBillDetailID"] = lngStockBillDetailID;
						drPrice["StockBillNo"] = drv["StockBillNo"];
						drPrice["SalePrice"] = drv["SalePrice"];
						drPrice["CostPrice"] = drv["CostPrice"];
						drPrice["BasePrice"] = drv["BasePrice"];
						drPrice["TotalAmount"] = drv["TotalAmount"];
						tbPrice.Rows.Add(drPrice);
						tbPrice.AcceptChanges();
						ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1014403, tbPrice, ref dvReturn, ref dsReturn, ref strError);
						if(strError != "")
						{
							// The error is attached to the grid row so it shows on that line, and
							// it is also added to a combined message built from the view index i.
							drv.Row.RowError = strError;
							if(strMessage != "")
							{
								strMessage = strMessage + "\n";
							}
							strMessage = strMessage + "第" + i.ToString() + "行无法保存，原因：" + strError;
						}
					}
					// The page is marked dirty even when some rows failed. Failures are reported
					// together in one message after the loop.
					this.IsDataDirty = true;
					if(strMessage != "")
					{
						ZalveZa.Helper.WinFunction.ShowNormalMessage(strMessage);
					}
					break;
				}
				case "btnApprovePrice":
					// Only sets a flag on the result adapter; what the flag changes is decided
					// inside the adapter.
					this.fiz.mbolIsApprovePriceAction = true;
					break;
				case "btnOtherReceiveAmount":
				{
					// Looks up view 1109500 for records whose RefStockBillNo equals this bill's
					// number. Any hit means the bill was already processed, so the action stops
					// with an error.
					System.Data.DataView dvReceive = (System.Data.DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1109500, "RefStockBillNo =" + StockBillDetail_Bill.ToSqlNumber(this.fix.GetEditorValue("StockBillNo")));
					if(dvReceive.Count > 0)
					{
						ZalveZa.Helper.WinFunction.ShowErrorMessage("该销售出库单已做过挂账操作，挂账失败");
						return;
					}
					System.Data.DataTable tbDetail = ((System.Data.DataView)this.fiz.ReadDataSource()).Table;
					bool blnHasWeightSaleAmount = tbDetail.Columns.Contains("WeightSaleAmount");
					string strItemInfo = "";
					// Builds one line per item, with tab-separated fields in a fixed order ending
					// in "3", and joins lines with "\r". For two items the result is
					// "id1\t…\tamount1\t3\rid2\t…\tamount2\t3". Rows with a blank ItemNCodeID are
					// left out.
					foreach(System.Data.DataRow dr in tbDetail.Rows)
					{
						if(dr["ItemNCodeID"].ToString().TrimEnd(new char[0]).Equals(""))
						{
							continue;
						}
						if(strItemInfo != "")
						{
							strItemInfo = strItemInfo + "\r";
						}
						strItemInfo = strItemInfo + dr["ItemNCodeID"].ToString() + "\t";
						strItemInfo = strItemInfo + dr["ItemNCode"].ToString() + "\t";
						strItemInfo = strItemInfo + dr["ItemNCodeName"].ToString() + "\t";
						strItemInfo = strItemInfo + dr["ItemAttrib1"].ToString() + "\t";
						strItemInfo = strItemInfo + dr["ItemAttrib2"].ToString() + "\t";
						strItemInfo = strItemInfo + dr["ItemAttrib3"].ToString() + "\t";
						strItemInfo = strItemInfo + dr["ItemAttrib4"].ToString() + "\t";
						strItemInfo = strItemInfo + dr["ItemAttrib5"].ToString() + "\t";
						strItemInfo = strItemInfo + dr["ItemAttrib6"].ToString() + "\t";
						strItemInfo = strItemInfo + dr["UOM"].ToString() + "\t";
						strItemInfo = strItemInfo + dr["SndUOM"].ToString() + "\t";
						strItemInfo = strItemInfo + dr["MeterLong"].ToString() + "\t";
						strItemInfo = strItemInfo + dr["Weight"].ToString() + "\t";
						strItemInfo = strItemInfo + dr["CommonQty"].ToString() + "\t";
						strItemInfo = strItemInfo + dr["SndPureQty"].ToString() + "\t";
						strItemInfo = strItemInfo + dr["SalePrice"].ToString() + "\t";
						// WeightSaleAmount replaces SaleAmount only when that column exists and
						// the page's BizObjID is 11101.
						if(blnHasWeightSaleAmount && (this.BizObjID == 11101))
						{
							strItemInfo = strItemInfo + dr["WeightSaleAmount"].ToString() + "\t";
						}
						else
						{
							strItemInfo = strItemInfo + dr["SaleAmount"].ToString() + "\t";
						}
						strItemInfo = strItemInfo + "3";
					}
					string strHeaderInfo = "";
					// Four header values separated by tabs, with no trailing tab after the last
					// one.
					strHeaderInfo = strHeaderInfo + this.fix.GetEditorValue("CustomerNCodeID") + "\t";
					strHeaderInfo = strHeaderInfo + this.fix.GetEditorValue("StockBillNo") + "\t";
					strHeaderInfo = strHeaderInfo + this.fix.GetEditorValue("StockBillType") + "\t";
					strHeaderInfo = strHeaderInfo + this.fix.GetEditorValue("StockBillName");
					// Opens the target page as a dialog in add mode, passing the item and header
					// strings as URL parameters.
					string[] url = new string[11]{41006.ToString(), "_BizObjID", "11095", "FunctionKeyItem", "销售出库", "_PageStatus", "_Add", "ImportItemInfo", strItemInfo, "HeaderInfo", strHeaderInfo};
					ZalveZa.BaseType.RequestPage.ShowDialogPage((ZalveZa.IUI.IPageApp)ZalveZa.BaseType.RequestPage.GetPageByURLParams(url));
					break;
				}
				case "btnDownCheck":
				{
					// Repeats the lookup used by btnOtherReceiveAmount. If a record exists, it
					// opens the first one in edit mode; otherwise it shows an error.
					System.Data.DataTable tbReceive = ((System.Data.DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1109500, "RefStockBillNo =" + StockBillDetail_Bill.ToSqlNumber(this.fix.GetEditorValue("StockBillNo")))).Table;
					if(tbReceive.Rows.Count > 0)
					{
						long lngOtherReceiveNo = 0L;
						// A null OtherReceiveNo leaves the key at 0, and the page is still opened
						// with that key.
						if(tbReceive.Rows[0]["OtherReceiveNo"] != System.DBNull.Value)
						{
							lngOtherReceiveNo = System.Convert.ToInt64(tbReceive.Rows[0]["OtherReceiveNo"]);
						}
						string[] url = new string[9]{41006.ToString(), "_PKeyValue", lngOtherReceiveNo.ToString(), "_BizObjID", "11095", "FunctionKeyItem", "销售出库", "_PageStatus", "_Edit"};
						ZalveZa.BaseType.RequestPage.ShowDialogPage((ZalveZa.IUI.IPageApp)ZalveZa.BaseType.RequestPage.GetPageByURLParams(url));
					}
					else
					{
						ZalveZa.Helper.WinFunction.ShowErrorMessage("该销售出库单未做挂账操作，下查失败");
					}
					break;
				}
				case "btnShareWeight":
					this.fiz.AlRateShare();
					break;
				case "btnGenAdvancePayment":
				{
					// Works only for bills whose header total is below zero. The amount is negated
					// for the payment, so a HeaderTotalAmount of -250.00 is sent as "250.00".
					string strSupplierNCodeID = this.MTRecordDR["SupplierNCodeID"].ToString().Trim();
					decimal decTotalAmount = System.Convert.ToDecimal(this.MTRecordDR["HeaderTotalAmount"]);
					string strStockBillNo = (string)this.PKeyValue;
					string strStockBillName = this.MTRecordDR["StockBillName"].ToString().Trim();
					string strDescription = string.Format("", strStockBillName);
					// Zero and positive totals are refused before any server call is made.
					if(decTotalAmount >= decimal.Zero)
					{
						ZalveZa.Helper.WinFunction.ShowNormalMessage("该采购入库单的金额大于或等于0，不能转成预付款单，操作取消。");
						return;
					}
					int intRowCount = 0;
					CYSAREX.Data.Contants.enDataProxyError enmError = default(CYSAREX.Data.Contants.enDataProxyError);
					string strError = "";
					System.Data.DataView dvPayment = ZalveZa.Data.WSSynCaller.GetOnePage(false, 40100, string.Format("", strStockBillNo), ref intRowCount, ref enmError, ref strError);
					ZalveZa.Helper.WinFunction.ParseDBReturn(intRowCount, enmError, strError);
					// Any row from view 40100 stops the action, so a bill is not converted twice.
					if(dvPayment.Count > 0)
					{
						ZalveZa.Helper.WinFunction.ShowNormalMessage("该采购入库单已转成预付款或已生成付款单，操作取消。");
						return;
					}
					// The flag picks between creating the payment at once through stored procedure
					// 1020211 and opening a prefilled payment page so the user can finish it.
					if(this.fjh)
					{
						System.Data.DataTable tbInsert = new System.Data.DataTable();
						tbInsert.Columns.Add("SessionID", typeof(long));
						tbInsert.Columns.Add("PaymentNo", typeof(long));
						tbInsert.Columns.Add("PaymentName", typeof(string));
						tbInsert.Columns.Add("PaymentType", typeof(byte));
						tbInsert.Columns.Add("SupplierNCodeID", typeof(long));
						tbInsert.Columns.Add("DepartmentNCodeID", typeof(long));
						tbInsert.Columns.Add("AccountNCodeID", typeof(long));
						tbInsert.Columns.Add("RPBalInitUnPaymentedAmount", typeof(decimal));
						tbInsert.Columns.Add("OriginalPaymentAmount", typeof(decimal));
						tbInsert.Columns.Add("PaymentAmount", typeof(decimal));
						tbInsert.Columns.Add("OriginalDiscountAmount", typeof(decimal));
						tbInsert.Columns.Add("DiscountAmount", typeof(decimal));
						tbInsert.Columns.Add("DiscountRate", typeof(float));
						tbInsert.Columns.Add("DiscountSubjectID", typeof(int));
						tbInsert.Columns.Add("Description", typeof(string));
						tbInsert.Columns.Add("IsAutoGen", typeof(byte));
						tbInsert.Columns.Add("MarkUser", typeof(string));
						tbInsert.Columns.Add("MarkUserNCodeID", typeof(long));
						tbInsert.Columns.Add("BillDate", typeof(System.DateTime));
						tbInsert.Columns.Add("PurchaseOrderNo", typeof(long));
						tbInsert.Columns.Add("FundBookID", typeof(long));
						tbInsert.Columns.Add("SettlementNCodeID", typeof(long));
						tbInsert.Columns.Add("CustomDescription", typeof(string));
						tbInsert.Columns.Add("CurrentAdvancePayment", typeof(decimal));
						tbInsert.Columns.Add("CurrentShouldPayAmount", typeof(decimal));
						tbInsert.Columns.Add("CustomerNCodeID", typeof(long));
						tbInsert.Columns.Add("StockBillNoStr", typeof(string));
						System.Data.DataRow drInsert = tbInsert.NewRow();
						drInsert["SessionID"] = ZalveZa.AppConfig.Settings.SessionID;
						drInsert["PaymentType"] = (byte)2;
						drInsert["SupplierNCodeID"] = strSupplierNCodeID;
						// The same positive amount fills the original and current payment amounts
						// and the two discount amounts, with DiscountRate set to 100.
						drInsert["OriginalPaymentAmount"] = (-decTotalAmount).ToString();
						drInsert["PaymentAmount"] = (-decTotalAmount).ToString();
						drInsert["OriginalDiscountAmount"] = (-decTotalAmount).ToString();
						drInsert["DiscountAmount"] = (-decTotalAmount).ToString();
						drInsert["StockBillNoStr"] = strStockBillNo;
						drInsert["Description"] = strDescription;
						drInsert["DiscountRate"] = 100f;
						drInsert["BillDate"] = System.DateTime.Now.ToString("yyyy-MM-dd");
						tbInsert.Rows.Add(drInsert);
						tbInsert.AcceptChanges();
						System.Data.DataView dvPaymentResult = null;
						System.Data.DataSet dsPaymentResult = null;
						ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1020211, tbInsert, ref dvPaymentResult, ref dsPaymentResult);
						// Reads the "@PaymentName" value from the first row of the first returned
						// table and shows it to the user.
						string strPaymentName = dsPaymentResult.Tables[0].Rows[0]["@PaymentName"].ToString();
						ZalveZa.Helper.WinFunction.ShowNormalMessage(string.Format("", strPaymentName));
					}
					else
					{
						System.Collections.Generic.Dictionary<string, string> pageParms = (System.Collections.Generic.Dictionary<string, string>)this.PageParms;
						string strModuleLog;
						// Adds a suffix to the caller's module log when one was passed in;
						// otherwise it uses a fixed default path.
						if(pageParms.ContainsKey("_ModuleLog"))
						{
							strModuleLog = pageParms["_ModuleLog"] + "_转预收款";
						}
						else
						{
							strModuleLog = "供应链_仓库管理_采购入库单_转预收款";
						}
						// Opens the payment page in add mode, prefilled with supplier, amount,
						// bill number and description.
						string[] url = new string[15]{41010.ToString(), "_PageStatus", "_Add", "_BizObjID", "11099", "_ModuleLog", strModuleLog, "SupplierNCodeID", strSupplierNCodeID, "OriginalPaymentAmount", (-decTotalAmount).ToString(), "StockBillNoStr", strStockBillNo, "Description", strDescription};
						ZalveZa.BaseType.RequestPage.ShowDialogPage((ZalveZa.IUI.IPageApp)ZalveZa.BaseType.RequestPage.GetPageByURLParams(url));
					}
					break;
				}
			}
		}

		/// <summary>
		/// Changes the returned detail rows before the base class merges them into the grid, then
		/// fixes up the merged grid rows. The order matters: quantity signs and rates must be set
		/// before merging, and indexes, locations and recalculation need the merged rows.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void OnUIRefPageReturn(ZalveZa.Presentation.UIRefPageReturnArgs e)
		{
			if(this.fiz == null)
			{
				this.fiz = ((ZalveZa.Presentation.PresentationQuery)this.PresentationChildren[0]).AdapterResult as ZalveZa.IM.Adapter.StockBillDetail_Result;
			}
			//获取传过来的参数
			int intBillRelationID = e.BillRelationID;
			//返回的小表数据集
			System.Data.DataTable tbUp = (System.Data.DataTable)e.DetailReturn;
			// Relation 110: the config value ItemAttrib4Length picks which attribute column gets
			// MeterialLeftLength: "0" gives ItemAttrib1, "1" gives ItemAttrib2, "2" gives
			// ItemAttrib3, and any other value copies nothing.
			if(intBillRelationID == 110)
			{
				string strConfigValue = "";
				ZalveZa.AppConfig.Settings.GetConfigValue("ItemAttrib4Length", ref strConfigValue);
				string strAttribColumn = "";
				if(strConfigValue == "0")
				{
					strAttribColumn = "ItemAttrib1";
				}
				else if(strConfigValue == "1")
				{
					strAttribColumn = "ItemAttrib2";
				}
				else if(strConfigValue == "2")
				{
					strAttribColumn = "ItemAttrib3";
				}
				System.Decimal decTransRate = 0.0M;
				string strFormula = "";
				System.Decimal decAttrib1 = 0.0M;
				System.Decimal decAttrib2 = 0.0M;
				System.Decimal decAttrib3 = 0.0M;
				string strAttrib4 = "";
				string strAttrib5 = "";
				string strAttrib6 = "";
				((ZalveZa.Presentation.PresentationQuery)this.PresentationChildren[0]).AdapterResult.ReadDataSource();
				foreach(System.Data.DataRow drNext in tbUp.Rows)
				{
					if(strAttribColumn != "")
					{
						// This is written before the attributes are read below, so the rate
						// formula sees the copied length.
						drNext[strAttribColumn] = drNext["MeterialLeftLength"];
					}
					decTransRate = System.Convert.ToDecimal(drNext["ItemSndUOMRate"]);
					strFormula = drNext["ConvertRateFormula"].ToString().TrimEnd(new char[0]);
					decAttrib1 = (drNext["ItemAttrib1"] == System.DBNull.Value ? 0.0M : System.Convert.ToDecimal(drNext["ItemAttrib1"]));
					decAttrib2 = (drNext["ItemAttrib2"] == System.DBNull.Value ? 0.0M : System.Convert.ToDecimal(drNext["ItemAttrib2"]));
					decAttrib3 = (drNext["ItemAttrib3"] == System.DBNull.Value ? 0.0M : System.Convert.ToDecimal(drNext["ItemAttrib3"]));
					strAttrib4 = drNext["ItemAttrib4"].ToString();
					strAttrib5 = drNext["ItemAttrib5"].ToString();
					strAttrib6 = drNext["ItemAttrib6"].ToString();
					// The formula runs only when both a non-zero base rate and a formula are
					// present. Otherwise ItemSndUOMRate is copied to SndUOMRate unchanged.
					if((decTransRate != 0.0M) && (strFormula != ""))
					{
						decTransRate = ZalveZa.PageCommon.UOMFormula.ComputeSndUOMRate(strFormula, decTransRate, decAttrib1, decAttrib2, decAttrib3, strAttrib4, strAttrib5, strAttrib6);
					}
					drNext["SndUOMRate"] = decTransRate;
				}
			}
			// Relations 136 and 137 flip the sign of both quantities, and nulls become 0. For
			// example, CommonQty 5 becomes -5.
			if((intBillRelationID == 136) || (intBillRelationID == 137))
			{
				foreach(System.Data.DataRow drNext in tbUp.Rows)
				{
					drNext["CommonQty"] = (drNext["CommonQty"] == System.DBNull.Value ? 0.0M : -System.Convert.ToDecimal(drNext["CommonQty"]));
					drNext["SndPureQty"] = (drNext["SndPureQty"] == System.DBNull.Value ? 0.0M : -System.Convert.ToDecimal(drNext["SndPureQty"]));
				}
			}
			base.OnUIRefPageReturn(e);
			System.Data.DataView dvClient = (System.Data.DataView)((ZalveZa.Presentation.PresentationQuery)this.PresentationChildren[0]).AdapterResult.ReadDataSource();
			// Numbers only unsaved rows (no StockBillDetailID) as 0, 1, 2… in view order. Saved
			// rows keep their existing DetailIndex.
			if(dvClient.Table.Columns.Contains("DetailIndex"))
			{
				int intDetailIndex = 0;
				foreach(System.Data.DataRowView drv in dvClient)
				{
					if(drv["StockBillDetailID"] == System.DBNull.Value)
					{
						drv["DetailIndex"] = intDetailIndex;
						intDetailIndex++;
					}
				}
			}
			// Rows without a location get the adapter's default location. Rows that already have
			// one are left alone.
			if(dvClient.Table.Columns.Contains("LocationNCodeID"))
			{
				foreach(System.Data.DataRowView drv in dvClient)
				{
					if(drv["LocationNCodeID"] == System.DBNull.Value)
					{
						this.fiz.SetDefaultLocationNCodeID(drv);
					}
				}
			}
			// After relation 110 changes SndUOMRate, the SndPureQty column expression is
			// recalculated for every row so totals match the new rates.
			if(intBillRelationID == 110)
			{
				((ZalveZa.Presentation.PresentationQuery)this.PresentationChildren[0]).AdapterResult.CalColumnExpressionAllRows("SndPureQty");
			}
			this.SourceBDBillClassID = e.SourceBDBillClassID;
			this.BillRelationID = e.BillRelationID;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnPageUIReady(object sender, ZalveZa.BaseType.UIReadyEventArgs e)
		{
		}

		/// <summary>
		/// After the base class prepares report args, this adds a PrintType column to the header
		/// row. It then adds door-parameter columns to the first detail table and fills them
		/// through sales order detail and BOM lookups. When a header record exists, it also copies
		/// visible sales order fields into SM-prefixed columns.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnRequestReportArgsReady(ZalveZa.BaseType.RequestReportArgs args)
		{
			base.OnRequestReportArgsReady(args);
			if(args.MTRecordDR != null)
			{
				System.Data.DataRow drHeader = (System.Data.DataRow)args.MTRecordDR;
				System.Data.DataTable tbHeader = drHeader.Table;
				if(!tbHeader.Columns.Contains("PrintType"))
				{
					tbHeader.Columns.Add("PrintType", typeof(decimal));
				}
				drHeader["PrintType"] = this.fiv;
			}
			if(args.DataSource == null)
			{
				return;
			}
			System.Data.DataSet dsReport = (System.Data.DataSet)args.DataSource;
			if(dsReport.Tables.Count <= 0)
			{
				return;
			}
			// One DoorParm_ column is created for each door parameter definition, so every detail
			// row has the same column set even when it gets no values.
			System.Data.DataView dvDoorParms = StockBillDetail_Bill.QueryDoorParms();
			System.Data.DataTable tbDetail = dsReport.Tables[0];
			foreach(System.Data.DataRowView drv in dvDoorParms)
			{
				string strColumn = "DoorParm_" + drv["BOMDoorParmID"].ToString().TrimEnd(new char[0]);
				if(!tbDetail.Columns.Contains(strColumn))
				{
					tbDetail.Columns.Add(strColumn, typeof(string));
				}
			}
			// Detail IDs are joined without removing duplicates; the "in(...)" condition returns
			// each match once either way.
			string strSalesOrderDetailIDs = "";
			foreach(System.Data.DataRow dr in tbDetail.Rows)
			{
				string strSalesOrderDetailID = dr["SalesOrderDetailID"].ToString().TrimEnd(new char[0]);
				if(strSalesOrderDetailID != "")
				{
					if(strSalesOrderDetailIDs != "")
					{
						strSalesOrderDetailIDs = strSalesOrderDetailIDs + ",";
					}
					strSalesOrderDetailIDs = strSalesOrderDetailIDs + strSalesOrderDetailID;
				}
			}
			// An empty view stands in when there are no IDs, so the filter loops below find no
			// rows instead of needing null checks.
			System.Data.DataView dvSalesOrderDetail = new System.Data.DataView();
			if(strSalesOrderDetailIDs != "")
			{
				dvSalesOrderDetail = StockBillDetail_Bill.QuerySalesOrderDetails(strSalesOrderDetailIDs);
			}
			string strBOMHeaderIDs = "";
			foreach(System.Data.DataRowView drv in dvSalesOrderDetail)
			{
				string strBOMHeaderID = drv["BOMHeaderID"].ToString().TrimEnd(new char[0]);
				if(strBOMHeaderID == "")
				{
					continue;
				}
				// Wrapping both sides in commas makes the match exact. With "5,12" collected,
				// checking "1" tests ",5,12," for ",1," and finds nothing, so "1" is added and not
				// wrongly taken as part of "12".
				if(("," + strBOMHeaderIDs + ",").Contains("," + strBOMHeaderID + ","))
				{
					continue;
				}
				if(strBOMHeaderIDs != "")
				{
					strBOMHeaderIDs = strBOMHeaderIDs + ",";
				}
				strBOMHeaderIDs = strBOMHeaderIDs + strBOMHeaderID;
			}
			System.Data.DataView dvBomDoorParms = new System.Data.DataView();
			if(strBOMHeaderIDs != "")
			{
				dvBomDoorParms = StockBillDetail_Bill.QueryBomDoorParms(strBOMHeaderIDs);
			}
			foreach(System.Data.DataRow dr in tbDetail.Rows)
			{
				string strSalesOrderDetailID = dr["SalesOrderDetailID"].ToString().TrimEnd(new char[0]);
				if(strSalesOrderDetailID != "")
				{
					// The shared view is filtered again for each detail row, so only that row's
					// sales order detail, and then its BOM's door values, are read.
					dvSalesOrderDetail.RowFilter = "SalesOrderDetailID=" + strSalesOrderDetailID;
					if(dvSalesOrderDetail.Count > 0)
					{
						string strBOMHeaderID = dvSalesOrderDetail[0]["BOMHeaderID"].ToString().TrimEnd(new char[0]);
						if(strBOMHeaderID != "")
						{
							dvBomDoorParms.RowFilter = "BOMHeaderID=" + strBOMHeaderID;
							foreach(System.Data.DataRowView drvParm in dvBomDoorParms)
							{
								dr["DoorParm_" + drvParm["BOMDoorParmID"].ToString().TrimEnd(new char[0])] = drvParm["BOMDoorParmValue"];
							}
						}
					}
				}
			}
			if(args.MTRecordDR == null)
			{
				return;
			}
			// These SM-prefixed columns are added only when the report has a header record, as
			// checked just above.
			System.Data.DataView dvFields = StockBillDetail_Bill.ExecuteDirectQuery("select FieldName from dbo.ERP_BizMaintenance where BizObjID=892 and Visible=1");
			if(dvFields != null)
			{
				foreach(System.Data.DataRowView drv in dvFields)
				{
					string strColumn = "SM" + drv["FieldName"].ToString().TrimEnd(new char[0]);
					if(!tbDetail.Columns.Contains(strColumn))
					{
						tbDetail.Columns.Add(strColumn, typeof(string));
					}
				}
			}
			System.Data.DataView dvSalesOrder = new System.Data.DataView();
			string strSalesOrderNos = "";
			foreach(System.Data.DataRow dr in tbDetail.Rows)
			{
				string strSalesOrderNo = dr["SalesOrderNo"].ToString().TrimEnd(new char[0]);
				if(strSalesOrderNo == "")
				{
					continue;
				}
				// Sales order numbers are made distinct with the same comma-wrapping test used for
				// BOM header IDs.
				if(("," + strSalesOrderNos + ",").Contains("," + strSalesOrderNo + ","))
				{
					continue;
				}
				if(strSalesOrderNos != "")
				{
					strSalesOrderNos = strSalesOrderNos + ",";
				}
				strSalesOrderNos = strSalesOrderNos + strSalesOrderNo;
			}
			if(strSalesOrderNos != "")
			{
				dvSalesOrder = StockBillDetail_Bill.QuerySalesOrders(strSalesOrderNos);
			}
			foreach(System.Data.DataRow dr in tbDetail.Rows)
			{
				string strSalesOrderNo = dr["SalesOrderNo"].ToString().TrimEnd(new char[0]);
				if(strSalesOrderNo != "")
				{
					// Only the first matching sales order supplies the values. Each visible field
					// name is copied into its SM-prefixed column.
					dvSalesOrder.RowFilter = "SalesOrderNo=" + strSalesOrderNo;
					if(dvSalesOrder.Count > 0)
					{
						foreach(System.Data.DataRowView drvField in dvFields)
						{
							string strFieldName = drvField["FieldName"].ToString().TrimEnd(new char[0]);
							dr["SM" + strFieldName] = dvSalesOrder[0][strFieldName];
						}
					}
				}
			}
		}

		/// <summary>
		/// Fetches one page from data view 55201, limited to the given comma-separated BOM header
		/// IDs, which are placed inside "in(...)" as passed.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static System.Data.DataView QueryBomDoorParms(string strBOMHeaderIDs)
		{
			int intRowCount = 0;
			CYSAREX.Data.Contants.enDataProxyError enmError = default(CYSAREX.Data.Contants.enDataProxyError);
			string strError = "";
			string strCondition = "BOMHeaderID in(" + strBOMHeaderIDs + ")";
			System.Data.DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 55201, strCondition, ref intRowCount, ref enmError, ref strError);
			ZalveZa.Helper.WinFunction.ParseDBReturn(intRowCount, enmError, strError);
			return dv;
		}

		/// <summary>
		/// An empty condition gives an unfiltered page of all door parameter definitions from view
		/// 34902.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static System.Data.DataView QueryDoorParms()
		{
			int intRowCount = 0;
			CYSAREX.Data.Contants.enDataProxyError enmError = default(CYSAREX.Data.Contants.enDataProxyError);
			string strError = "";
			System.Data.DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 34902, "", ref intRowCount, ref enmError, ref strError);
			ZalveZa.Helper.WinFunction.ParseDBReturn(intRowCount, enmError, strError);
			return dv;
		}

		/// <summary>
		/// Same pattern as the BOM lookup, for view 50101 and a comma-separated SalesOrderDetailID
		/// list.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static System.Data.DataView QuerySalesOrderDetails(string strSalesOrderDetailIDs)
		{
			int intRowCount = 0;
			CYSAREX.Data.Contants.enDataProxyError enmError = default(CYSAREX.Data.Contants.enDataProxyError);
			string strError = "";
			string strCondition = "SalesOrderDetailID in(" + strSalesOrderDetailIDs + ")";
			System.Data.DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 50101, strCondition, ref intRowCount, ref enmError, ref strError);
			ZalveZa.Helper.WinFunction.ParseDBReturn(intRowCount, enmError, strError);
			return dv;
		}

		/// <summary>
		/// Runs a raw SQL string and also passes the error row index to ParseDBReturn, unlike the
		/// view-based helpers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static System.Data.DataView ExecuteDirectQuery(string strSQLString)
		{
			int intRowCount = 0;
			CYSAREX.Data.Contants.enDataProxyError enmError = default(CYSAREX.Data.Contants.enDataProxyError);
			string strError = "";
			int intErrorRowIndex = 0;
			System.Data.DataView dv = ZalveZa.Data.WSSynCaller.DirectQuery(strSQLString, (string)null, ref intRowCount, ref enmError, ref strError, ref intErrorRowIndex);
			ZalveZa.Helper.WinFunction.ParseDBReturn(intRowCount, enmError, strError, intErrorRowIndex);
			return dv;
		}

		/// <summary>
		/// Fetches sales order headers from view 50100 for a comma-separated list of distinct order
		/// numbers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static System.Data.DataView QuerySalesOrders(string strSalesOrderNos)
		{
			int intRowCount = 0;
			CYSAREX.Data.Contants.enDataProxyError enmError = default(CYSAREX.Data.Contants.enDataProxyError);
			string strError = "";
			string strCondition = "SalesOrderNo in(" + strSalesOrderNos + ")";
			System.Data.DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 50100, strCondition, ref intRowCount, ref enmError, ref strError);
			ZalveZa.Helper.WinFunction.ParseDBReturn(intRowCount, enmError, strError);
			return dv;
		}
	}//_End_Presentation
}
