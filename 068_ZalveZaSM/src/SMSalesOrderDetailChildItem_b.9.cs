/*
 * Handles the menu commands of a door sales-order line page: automatic pricing, editing the
 * price-adjustment items, and picking goods from stock. Automatic pricing takes one of two paths.
 * If the product has a program ID, it opens another pricing window and closes this page. Otherwise
 * it sends a one-row DataTable, with the line's parameters nested inside it, to a stored
 * procedure, then rebuilds the shared dtAdjustPriceItem table from the result. The adjustment
 * dialog edits that same table, and its save event rebuilds the summary text and total the same
 * way. Both stock menus open a picker window whose save event hands the chosen item to
 * PassInfoToUI.
 */
using System;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.SM.Args;
using ZalveZa.SM.Controls;
using ZalveZa.SM.ModifyBill;
using ZalveZa.SM.ParmModule;
using ZalveZa.UIBase;

namespace ZalveZa.SM
{
	public partial class SMSalesOrderDetailChildItem_b : UIPageBase
	{
		/// <summary>
		/// 自动计价
		/// </summary>
		/// <param name="e"></param>
		/// <param name="o"></param>
		private void miComputePrice_Click(object e, EventArgs o)
		{
			// Both variables are passed by ref to ExecuteSP on the local pricing path, and ds is
			// read afterwards for the results.
			System.Data.DataView rtnV = null;
			System.Data.DataSet ds = null;
			try
			{
				// The program ID is looked up from the chosen product's ID; an empty string sends
				// control to the local pricing branch below.
				long productID = _tsChooseItem.GetBizObjectID();
				string programID = CommonFunctions.GetProgramIDByProductID(productID.ToString());

				if (!programID.Equals(""))
				{
					// A non-empty program ID needs a saved line, because its key is passed on as
					// both the primary key and InvoiceDetailID.
					if (mstrparm["_PKeyValue"].Equals(""))
					{
						Message("请先保存");
						return;
					}
					//三级应用日志
					_logLevel1 = "订单流程";
					_logLevel2 = "操作";
					_logLevel3 = "订单流程_订单接单_门订单行_自动计价";
					_logMsg = string.Format("订单流程订单接单界面中门订单行【产品名称】为{0}的自动计价", productID);
					LogAppServiceClient.WriteUILogExt(_logLevel1, _logLevel2, _logLevel3, _logMsg);


					StringDict sdicArgs = new StringDict();
					string sPKeyValue = mstrparm["_PKeyValue"].Equals("") ? "0" : mstrparm["_PKeyValue"].ToString();

					// The target business object comes from the resource integer
					// "MOPriceCommonDoor"; the remaining entries carry the BOM headers, the
					// quantity and the pricing method to that window in edit mode.
					sdicArgs.Add(MetaBase.L_BizObjID, ResDictDecorater.Instance.GetInteger("MOPriceCommonDoor").ToString());
					sdicArgs.Add(MetaBase.L_PKeyValue, sPKeyValue.ToString());
					sdicArgs.Add("InvoiceDetailID", sPKeyValue.ToString());
					sdicArgs.Add("BOMHeaderID", mstrparm["BOMHeaderID"].ToString());
					sdicArgs.Add("BOMDoorHeaderID", _BOMDoorHeaderID.ToString());
					sdicArgs.Add("DoorComputePriceQty", tsItemInfo1.tsNumber.Value.ToString());
					sdicArgs.Add("DoorComputePriceMethod", tsItemInfo1.DoorComputePriceMethod.ToString());
					sdicArgs.Add("ProgramID", programID);
					sdicArgs.Add("_PageStatus", "_Edit");

					OpenWindow(sdicArgs);
					Close();//报价界面包含了当前计价界面，故当前界面加载的数据有需要可以在报价界面保存时处理
				}
				else
				{
					//调用程序执行计价
					if (_ProjectID == 0)
					{
						// With no pricing project (_ProjectID of 0) there is nothing to compute,
						// so the handler stops before asking the user anything.
						Information("该产品没有设置计价方案");
						return;
					}

					//计价公式为高级公式时产品设置的计价方案不允许计价
					System.Data.DataView dvPF = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.CustomQueryDV(1106000, "ProjectID=" + _ProjectID);
					// InvoiceDetailID stays 0 when the key is missing or empty, which marks the
					// line as unsaved in the check below.
					long InvoiceDetailID = 0;

					if (mstrparm.ContainsKey(MetaBase.L_PKeyValue))
					{
						InvoiceDetailID = mstrparm[MetaBase.L_PKeyValue].Equals("") ? 0 : long.Parse(mstrparm[MetaBase.L_PKeyValue]);
					}

					System.Data.DataTable dt;
					string CustomerNCodeName;
					string CustomerRegionNCodeName;
					string CreditLevel;

					// The first formula row of type 3 decides the outcome: on an unsaved line it
					// aborts, otherwise the loop breaks and pricing goes on. Other formula types
					// never block.
					foreach (System.Data.DataRow dr in dvPF.Table.Rows)
					{
						if (Convert.ToInt32(dr["FormulaType"]) == 3)
						{
							if (InvoiceDetailID == 0)
							{
								Information("产品设置的计价方案中含有高级公式，请先保存订单再进行自动计价操作");
								return;
							}

							break;
						}
					}

					// Any answer other than Yes leaves the current adjustments untouched, because
					// nothing has been changed or sent yet.
					if (_dialogManager.ShowYesNoDlg("自动计价将重置当前加减价、平方价、材料打折和整套门折扣，是否继续？") != DialogResult.Yes)
					{
						return;
					}

					//创建要发给服务端计价的数据参数
					dt = new System.Data.DataTable();
					// Only some of these columns get a value in the row below;
					// DTOutBOMDoorFormula, DTOutAddPrice and the three formula-value columns stay
					// DBNull when sent.
					dt.Columns.Add(DTOutPrice.pkggrpSaleOrderAddPrice.ProjectID, typeof(Int64));
					dt.Columns.Add(DTOutPrice.pkggrpSaleOrderAddPrice.ProductName, typeof(string));
					dt.Columns.Add(DTOutPrice.pkggrpSaleOrderAddPrice.PriceAreaQty, typeof(decimal));
					dt.Columns.Add(DTOutPrice.pkggrpSaleOrderAddPrice.DoorFanQty, typeof(decimal));
					dt.Columns.Add("DTParmValue", typeof(System.Data.DataTable));
					dt.Columns.Add("DTOutBOMDoorFormula", typeof(System.Data.DataTable));
					dt.Columns.Add(DTOutPrice.pkggrpSaleOrderAddPrice.DTOutAddPrice, typeof(System.Data.DataTable));
					dt.Columns.Add("PriceFormulaValue", typeof(decimal));
					dt.Columns.Add(DTOutPrice.pkggrpSaleOrderAddPrice.CustomerName, typeof(string));
					dt.Columns.Add(DTOutPrice.pkggrpSaleOrderAddPrice.CustomerRegionNCodeName, typeof(string));
					dt.Columns.Add(DTOutPrice.pkggrpSaleOrderAddPrice.ProductClassification, typeof(string));
					dt.Columns.Add(DTOutPrice.pkggrpSaleOrderAddPrice.CreditLevelNCodeName, typeof(string));
					dt.Columns.Add("MeterialDiscountFormulaValue", typeof(decimal));
					dt.Columns.Add("DiscountFormulaValue", typeof(decimal));
					dt.Columns.Add("InvoiceDetailID", typeof(Int64));

					// Customer, region and credit-level keys that are absent from the page
					// parameters are sent as empty strings rather than failing.
					CustomerNCodeName = mstrparm.ContainsKey("CustomerNCodeName") ? mstrparm["CustomerNCodeName"] : "";
					CustomerRegionNCodeName = mstrparm.ContainsKey("CustomerRegionNCodeName") ? mstrparm["CustomerRegionNCodeName"] : "";
					CreditLevel = mstrparm.ContainsKey("CreditLevelNCodeName") ? mstrparm["CreditLevelNCodeName"] : "";
					System.Data.DataRow dr2 = dt.NewRow();
					dr2[DTOutPrice.pkggrpSaleOrderAddPrice.ProjectID] = _ProjectID;
					dr2[DTOutPrice.pkggrpSaleOrderAddPrice.ProductName] = _tsChooseItem.GetName();
					dr2[DTOutPrice.pkggrpSaleOrderAddPrice.PriceAreaQty] = tsItemInfo1.tsNumber.Value;
					dr2[DTOutPrice.pkggrpSaleOrderAddPrice.DoorFanQty] = _DoorFanQty;
					dr2[DTOutPrice.pkggrpSaleOrderAddPrice.CustomerName] = CustomerNCodeName;
					dr2[DTOutPrice.pkggrpSaleOrderAddPrice.CustomerRegionNCodeName] = CustomerRegionNCodeName;
					dr2[DTOutPrice.pkggrpSaleOrderAddPrice.ProductClassification] = _tsChooseItem.GetProductClassificationValue();
					dr2[DTOutPrice.pkggrpSaleOrderAddPrice.CreditLevelNCodeName] = CreditLevel;
					dr2["InvoiceDetailID"] = InvoiceDetailID;

					//收集页面参数数据
					System.Data.DataTable dtPareValue;
					// Collects the values of the parameter panel as a table with BOMParmCode and
					// BOMParmValue columns.
					tsBillParmPanel1.GetParmValueTable(out dtPareValue);

					//2.把参数加入到表格中
					System.Data.DataTable parmTable = new System.Data.DataTable();
					parmTable.Columns.Add(DTOutPrice.pkggrpSaleOrderAddPrice.BOMParmCode, typeof(string));
					parmTable.Columns.Add("BOMDoorParmValue", typeof(string));

					// Copies each parameter row one to one, moving the value from the BOMParmValue
					// column into the BOMDoorParmValue column.
					for (int index = 0; index < dtPareValue.Rows.Count; ++index)
					{
						System.Data.DataRow parmRow = parmTable.NewRow();
						System.Data.DataRow row = dtPareValue.Rows[index];
						parmRow[DTOutPrice.pkggrpSaleOrderAddPrice.BOMParmCode] = row[DTOutPrice.pkggrpSaleOrderAddPrice.BOMParmCode];
						parmRow["BOMDoorParmValue"] = row[DTOutPrice.pkggrpSaleOrderAddPrice.BOMParmValue];//注意参数名称
						parmTable.Rows.Add(parmRow);
					}

					// The parameter table is stored as a whole DataTable inside a single cell of
					// the request row.
					dr2["DTParmValue"] = parmTable;
					dt.Rows.Add(dr2);
					// The request table holds exactly one row, and the procedure's outputs come
					// back in ds.
					ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(271510, dt, ref rtnV, ref ds);

					bool bForbidEditPrice = false;
					bool bShowZeroAdjustPriceItem = false;

					// Reads two per-project flags. When there is no row, or a flag is DBNull, that
					// flag stays false.
					System.Data.DataView dvpp = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.CustomQueryDV(1105800, "ProjectID=" + _ProjectID);
					//计价后加减价调入到订单
					using (dvpp)
					{
						System.Data.DataTable dtforbid = (System.Data.DataTable)dvpp.Table;
						if (dtforbid.Rows.Count > 0 && dtforbid.Rows[0]["IsForbidEditPrice"] != DBNull.Value)
						{
							bForbidEditPrice = Convert.ToBoolean(dtforbid.Rows[0]["IsForbidEditPrice"]);
						}
						else
						{
							bForbidEditPrice = false;
						}

						if (dtforbid.Rows.Count > 0 && dtforbid.Rows[0]["IsShowZeroAdjustPriceItem"] != DBNull.Value)
						{
							bShowZeroAdjustPriceItem = Convert.ToBoolean(dtforbid.Rows[0]["IsShowZeroAdjustPriceItem"]);
						}
						else
						{
							bShowZeroAdjustPriceItem = false;
						}
					}

					// All outputs are read from row 0 of table 0, using column names that start
					// with "@".
					if (ds.Tables.Count > 0)
					{
						tsItemInfo1.SetPriceFormulaValue(Convert.ToDecimal(ds.Tables[0].Rows[0]["@PriceFormulaValue"]));
						tsItemInfo1.SetMeterialDiscountFormulaValue(Convert.ToDecimal(ds.Tables[0].Rows[0]["@MeterialDiscountFormulaValue"]));
						tsItemInfo1.SetDiscountFormulaValue(Convert.ToDecimal(ds.Tables[0].Rows[0]["@DiscountFormulaValue"]));

						// The output cell holds a nested table with one row per candidate
						// adjustment item.
						System.Data.DataTable dtAdjusPriceResult = ds.Tables[0].Rows[0]["@DTOutAddPrice"] as System.Data.DataTable;
						string strAdjust = "";
						var totalAdjust = 0M;

						// The table is created with this schema only on first use; later runs
						// reuse the table already held, whether it came from a query or from the
						// dialog.
						if (dtAdjustPriceItem == null)
						{
							dtAdjustPriceItem = new System.Data.DataTable();

                            dtAdjustPriceItem.Columns.Add("AdjustNCodeItemID", typeof(Int64));
                            dtAdjustPriceItem.Columns.Add("AdjustProjectName", typeof(string));
                            dtAdjustPriceItem.Columns.Add("InvoiceAdjusPrice", typeof(decimal));
                            dtAdjustPriceItem.Columns.Add("InvoiceAdjusNum", typeof(decimal));
                            dtAdjustPriceItem.Columns.Add("DiscountRate", typeof(decimal));
                            dtAdjustPriceItem.Columns.Add("DiscountAmount", typeof(decimal));
                            dtAdjustPriceItem.Columns.Add("Despriction", typeof(string));
                            dtAdjustPriceItem.Columns.Add("ItemAttrib1", typeof(decimal));
                            dtAdjustPriceItem.Columns.Add("ItemAttrib2", typeof(decimal));
                            dtAdjustPriceItem.Columns.Add("ItemAttrib3", typeof(decimal));
                            dtAdjustPriceItem.Columns.Add("ItemAttrib4", typeof(string));
                            dtAdjustPriceItem.Columns.Add("InvoiceAdjusUOM", typeof(string));
                        }

						// Clearing the rows makes the computed items replace the earlier ones
						// instead of adding to them, which is the reset the confirmation warned
						// about.
						dtAdjustPriceItem.Rows.Clear();

                        // These two columns may be missing from a table that was loaded or edited
                        // elsewhere, so they are added only when absent.
                        if (!dtAdjustPriceItem.Columns.Contains("OriginalAmountyb"))
                        {
                            dtAdjustPriceItem.Columns.Add("OriginalAmountyb", typeof(decimal));
                        }

                        if (!dtAdjustPriceItem.Columns.Contains("AdjustNCodeItemName"))
                        {
                            dtAdjustPriceItem.Columns.Add("AdjustNCodeItemName", typeof(string));
                        }

                        // Each result row is checked on its own, and a row whose condition does
                        // not hold is skipped completely.
                        for (int totalRow = 0; totalRow < dtAdjusPriceResult.Rows.Count; ++totalRow)
						{
							// A row counts only when its condition value is non-null, non-empty
							// and not zero as an integer: "1" is included, "0" is skipped.
							if (!(dtAdjusPriceResult.Rows[totalRow]["ConditionFormulaTestValue"] == DBNull.Value || dtAdjusPriceResult.Rows[totalRow]["ConditionFormulaTestValue"].ToString().Equals("")) && Convert.ToBoolean(Convert.ToInt32(dtAdjusPriceResult.Rows[totalRow]["ConditionFormulaTestValue"])))
							{
								// Null or empty price, quantity, discount and rounding values all
								// become 0, so a missing rounding type uses case 0.
								long AdjustNCodeItemID = dtAdjusPriceResult.Rows[totalRow]["AdjustNCodeItemID"] == DBNull.Value ? 0 : Convert.ToInt64(dtAdjusPriceResult.Rows[totalRow]["AdjustNCodeItemID"]);
								string AdjustItemName = dtAdjusPriceResult.Rows[totalRow]["AdjustPriceItemName"].ToString();
								decimal Price = (dtAdjusPriceResult.Rows[totalRow]["PriceFormulaTestValue"] == DBNull.Value || dtAdjusPriceResult.Rows[totalRow]["PriceFormulaTestValue"].ToString().Equals("")) ? 0M : Convert.ToDecimal(dtAdjusPriceResult.Rows[totalRow]["PriceFormulaTestValue"]);
								decimal Num = (dtAdjusPriceResult.Rows[totalRow]["NumFormulaTestValue"] == DBNull.Value || dtAdjusPriceResult.Rows[totalRow]["NumFormulaTestValue"].ToString().Equals("")) ? 0M : Convert.ToDecimal(dtAdjusPriceResult.Rows[totalRow]["NumFormulaTestValue"]);
								decimal Discount = (dtAdjusPriceResult.Rows[totalRow]["DiscountFormulaTestValue"] == DBNull.Value || dtAdjusPriceResult.Rows[totalRow]["DiscountFormulaTestValue"].ToString().Equals("")) ? 0M : Convert.ToDecimal(dtAdjusPriceResult.Rows[totalRow]["DiscountFormulaTestValue"]);
								int RoundType = (dtAdjusPriceResult.Rows[totalRow]["RoundType"] == DBNull.Value || dtAdjusPriceResult.Rows[totalRow]["RoundType"].ToString().Equals("")) ? 0 : Convert.ToInt32(dtAdjusPriceResult.Rows[totalRow]["RoundType"]);
								// The original amount is price × quantity with no discount or
								// rounding, and it is 0 if either value is missing: 50 × 2 gives
								// 100.
								decimal OriginalAmount = (dtAdjusPriceResult.Rows[totalRow]["PriceFormulaTestValue"] == DBNull.Value || dtAdjusPriceResult.Rows[totalRow]["PriceFormulaTestValue"].ToString().Equals("") || (dtAdjusPriceResult.Rows[totalRow]["NumFormulaTestValue"] == DBNull.Value) || dtAdjusPriceResult.Rows[totalRow]["NumFormulaTestValue"].ToString().Equals("")) ? 0M : Convert.ToDecimal(dtAdjusPriceResult.Rows[totalRow]["PriceFormulaTestValue"]) * Convert.ToDecimal(dtAdjusPriceResult.Rows[totalRow]["NumFormulaTestValue"]);
								decimal DiscountAmount = 0M;
								// The discount amount is Price × Num × Discount / 100, and
								// RoundType picks the rounding. Case 0 and unknown types round to
								// a whole number with decimal Math.Round, which rounds halves to
								// even: 13 × 6.5 × 100% = 84.5 becomes 84.
								switch (RoundType)
								{
									case 0:
										DiscountAmount = Math.Round(Price * Num * Discount * 0.01M);
										break;
									case 1:
										DiscountAmount = ManagedMath.CeilingExt(Price * Num * Discount * 0.01M);
										break;
									case 2:
										DiscountAmount = Convert.ToDecimal(ManagedMath.Round(Price * Num * Discount * 0.01M, 1));
										break;
									case 3:
										// The product is scaled by 10, passed through CeilingExt,
										// scaled back, then formatted to one decimal and parsed
										// again; case 5 does the same with 100 and two decimals.
										DiscountAmount = Convert.ToDecimal((ManagedMath.CeilingExt(Price * Num * Discount * 0.01M * 10M) / 10M).ToString("0.0"));
										break;
									case 4:
										DiscountAmount = Convert.ToDecimal(ManagedMath.Round(Price * Num * Discount * 0.01M, 2));
										break;
									case 5:
										DiscountAmount = Convert.ToDecimal((ManagedMath.CeilingExt(Price * Num * Discount * 0.01M * 100M) / 100M).ToString("0.00"));
										break;
									default:
										DiscountAmount = Math.Round(Price * Num * Discount * 0.01M);
										break;
								}

								// Every row that passes the condition is stored, even with a zero
								// amount; only the summary text below leaves zero amounts out.
								System.Data.DataRow dr = dtAdjustPriceItem.NewRow();
								dr["AdjustNCodeItemID"] = AdjustNCodeItemID;
								dr["AdjustProjectName"] = AdjustItemName;
								dr["InvoiceAdjusPrice"] = Price;
								dr["InvoiceAdjusNum"] = Num;
								dr["DiscountRate"] = Discount;
								dr["DiscountAmount"] = DiscountAmount;
								dr["OriginalAmountyb"] = OriginalAmount;
                                dr["AdjustNCodeItemName"] = AdjustItemName;
								dtAdjustPriceItem.Rows.Add(dr);

								// Zero amounts are shown and totalled only when the project flag
								// allows it. A part looks like "A:50×2×85%=85", and the percentage
								// part is left out when the discount is exactly 100.
								if (!DiscountAmount.Equals(0M) || bShowZeroAdjustPriceItem)
								{
									if (!strAdjust.Equals(""))
										strAdjust += ",";
									strAdjust += AdjustItemName + ":" + Price + "×" + ManagedMath.Round(Num, 2) + (!Discount.Equals(100M) ? ("×" + ManagedMath.Round(Discount, 2) + "%") : "") + "=" + DiscountAmount;
									totalAdjust += DiscountAmount;
								}
							}
						}

						// Hands the summary text, the total and the edit-lock flag to the line's
						// info control.
						tsItemInfo1.SetAdjustPrice(strAdjust, totalAdjust, bForbidEditPrice);
					}
				}
			}
			catch (Exception ex)
			{
				// Any failure along either path, including a missing parameter key or empty
				// results, ends up here and is shown to the user.
				ShowExceptionMessage(ex);
			}
		}

		/// <summary>
		/// 计价项目
		/// </summary>
		/// <param name="e"></param>
		/// <param name="o"></param>
		private void miAdjustPriceItem_Click(object e, EventArgs o)
		{
			try
			{
				// The product ID is written only into the log message; the dialog does not use it.
				long productID = _tsChooseItem.GetBizObjectID();
				_logLevel1 = "订单流程";
				_logLevel2 = "操作";
				_logLevel3 = "订单流程_订单接单_门订单行_计价项目";
				_logMsg = string.Format("订单流程订单接单界面中门订单行【产品名称】为{0}打开计价项目界面", productID);
				LogAppServiceClient.WriteUILogExt(_logLevel1, _logLevel2, _logLevel3, _logMsg);

                //没有加减价需要进行查询
                if (dtAdjustPriceItem == null && mstrparm.ContainsKey("_PKeyValue") && !mstrparm["_PKeyValue"].Equals(""))
                {
                    // Saved items are loaded only when none are in memory and the line has a key,
                    // so unsaved edits already in memory are never overwritten.
                    dtAdjustPriceItem = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.CustomQueryDV(1107100, "InvoiceDetailID = " + long.Parse(mstrparm["_PKeyValue"])).ToTable();
                }

				// flag starts as true and becomes false when the page is in add or edit status, or
				// when modifiedStatus is None or BeginModify; it is passed as the dialog's third
				// argument.
				bool flag = true;
				if (mstrparm["_PageStatus"].Equals("_Add") || mstrparm["_PageStatus"].Equals("_Edit") || modifiedStatus == ModifyStatus.None || modifiedStatus == ModifyStatus.BeginModify)
				{
					flag = false;
				}

				frmSMInvoiceAdjustPriceItem frmAdjustPriceItem = new frmSMInvoiceAdjustPriceItem(dtAdjustPriceItem, enItemType.CommonDoor, flag);
				// Saving in the dialog calls AdjustPriceItemEventHandler, which takes over the
				// edited table and refreshes the summary.
				frmAdjustPriceItem.OnSaveItemInfo += AdjustPriceItemEventHandler;
				OpenWindow(frmAdjustPriceItem);
			}
			catch (Exception ex)
			{
				ShowExceptionMessage(ex);
			}
		}

		/// <summary>
		/// 加减价目项事件
		/// </summary>
		/// <param name="e"></param>
		/// <param name="o"></param>
		private void AdjustPriceItemEventHandler(object e, AdjustPriceItemArgs o)
		{
			string adjustItemName;
			decimal price;
			decimal num;
			decimal discount;
			decimal discountAmout;

			try
			{
				//加减价目项
				dtAdjustPriceItem = (System.Data.DataTable)o._obj;

				// The table from the dialog replaces the shared field, so a later automatic
				// pricing run clears and refills this same object.
				bool ForbidEditPrice = false;
				bool ShowZeroAdjustPriceItem = false;

				// Reads the same two project flags as automatic pricing, with the same fallback to
				// false.
				System.Data.DataView dvpp = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.CustomQueryDV(1105800, "ProjectID=" + _ProjectID);
				using (dvpp)
				{
					System.Data.DataTable dtforbid = (System.Data.DataTable)dvpp.Table;
					if (dtforbid.Rows.Count > 0 && dtforbid.Rows[0]["IsForbidEditPrice"] != DBNull.Value)
					{
						ForbidEditPrice = Convert.ToBoolean(dtforbid.Rows[0]["IsForbidEditPrice"]);
					}
					else
					{
						ForbidEditPrice = false;
					}

					if (dtforbid.Rows.Count > 0 && dtforbid.Rows[0]["IsShowZeroAdjustPriceItem"] != DBNull.Value)
					{
						ShowZeroAdjustPriceItem = Convert.ToBoolean(dtforbid.Rows[0]["IsShowZeroAdjustPriceItem"]);
					}
					else
					{
						ShowZeroAdjustPriceItem = false;

					}
				}

				string strAdjust = "";
				decimal totalAdjust = 0M;

				// Unlike automatic pricing, the stored DiscountAmount is used as it is and not
				// recomputed from price, quantity and discount; DBNull fields count as 0.
				foreach (System.Data.DataRow dr in dtAdjustPriceItem.Rows)
				{
					adjustItemName = dr["AdjustProjectName"].ToString();
					price = dr["InvoiceAdjusPrice"] != DBNull.Value ? Convert.ToDecimal(dr["InvoiceAdjusPrice"]) : 0.00M;
					num = dr["InvoiceAdjusNum"] != DBNull.Value ? Convert.ToDecimal(dr["InvoiceAdjusNum"]) : 0.00M;
					discount = dr["DiscountRate"] != DBNull.Value ? Convert.ToDecimal(dr["DiscountRate"]) : 0.00M;
					discountAmout = dr["DiscountAmount"] != DBNull.Value ? Convert.ToDecimal(dr["DiscountAmount"]) : 0.00M;
					if (!discountAmout.Equals(0M) || ShowZeroAdjustPriceItem)
					{
						if (!strAdjust.Equals(""))
							strAdjust += ",";
						strAdjust += adjustItemName + ":" + price + "×" + ManagedMath.Round(num, 2) + (!discount.Equals(100M) ? ("×" + ManagedMath.Round(discount, 2) + "%") : "") + "=" + discountAmout;
						totalAdjust += discountAmout;
					}
				}

				// Updates the line with the same summary format and total as automatic pricing.
				tsItemInfo1.SetAdjustPrice(strAdjust, totalAdjust, ForbidEditPrice);
			}
			catch (Exception ex)
			{
				ShowExceptionMessage(ex);
			}
		}

		/// <summary>
		/// 查看库存菜单
		/// </summary>
		/// <param name="e"></param>
		/// <param name="o"></param>
		private void miViewStock_Click(object e, EventArgs o)
		{
			try
			{
				// As with the adjustment menu, the product ID only goes into the log entry.
				long productID = _tsChooseItem.GetBizObjectID();
				_logLevel1 = "订单流程";
				_logLevel2 = "操作";
				_logLevel3 = "订单流程_订单接单_门订单行_查看成品库存";
				_logMsg = string.Format("订单流程订单接单界面中门订单行【产品名称】为{0}打开查看成品库存界面", productID);
				LogAppServiceClient.WriteUILogExt(_logLevel1, _logLevel2, _logLevel3, _logMsg);
				// Saving in the stock window calls FinishProductEventHandler with the chosen item.
				FinishProduct frmStock = new FinishProduct(false);
				frmStock.OnSaveItemInfo += FinishProductEventHandler;
				OpenWindow(frmStock);
			}
			catch (Exception ex)
			{
				ShowExceptionMessage(ex);
			}
		}

		/// <summary>
		/// 查询成品库存的过程
		/// </summary>
		/// <param name="e"></param>
		/// <param name="o"></param>
		private void FinishProductEventHandler(object e, FinishProductArgs o)
		{
			try
			{
				// Passes the chosen craft, color and size to the line; the final 0 marks a pick
				// from finished-goods stock, where the outgoing-stock handler passes 1.
				PassInfoToUI(o.nProductCraftID, o.tsColor, o.SizeX, o.SizeY, 0);
			}
			catch (Exception ex)
			{
				ShowExceptionMessage(ex);
			}
		}

		/// <summary>
		/// 查看出货品库存
		/// </summary>
		/// <param name="e"></param>
		/// <param name="o"></param>
		private void miViewOutStock_Click(object e, EventArgs o)
		{
			try
			{
				// The customer key is parsed with Convert.ToInt64, so an empty or non-numeric
				// value throws and is shown by the catch block.
				long CustomerNCodeID = Convert.ToInt64(mstrparm["CustomerNCodeID"]);
				frmOutStockProduct frmOut = new frmOutStockProduct(false, CustomerNCodeID);

				frmOut.OnSaveItemInfo += OutFinishProductEventHandler;
				OpenWindow(frmOut);
			}
			catch (Exception ex)
			{
				ShowExceptionMessage(ex);
			}
		}

		/// <summary>
		/// Receives the item picked in the outgoing-stock window and fills the line the same way as
		/// the finished-goods handler, except that the final argument is 1.
		/// </summary>
		private void OutFinishProductEventHandler(object e, FinishProductArgs o)
		{
			try
			{
				PassInfoToUI(o.nProductCraftID, o.tsColor, o.SizeX, o.SizeY, 1);
			}
			catch (Exception ex)
			{
				ShowExceptionMessage(ex);
			}
		}

	}
}
