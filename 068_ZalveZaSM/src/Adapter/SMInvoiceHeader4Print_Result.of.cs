/*
 * Formats and drives the result grid of an invoice-detail query page, with a customer list view
 * beside it. Each row gets status colors, button captions and deadline text. Cell edits save
 * single fields through numbered stored procedures, and button clicks and double-clicks open
 * popups or dialog pages. OnGridSetDataSource hands the result table to the list view and sets the
 * panel flag that CellFormatting reads; list-view selection and filter events set state and then
 * rerun the query through Presentation. Z_Select check marks are the shared selection:
 * ReadSelectRows saves them by InvoiceDetailID before a requery, SetOriginalRowsSelected puts them
 * back afterwards, and SetCustomBrand writes only to checked rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using CYSAREX.Data;
using ZalveZa.Adapter;
using ZalveZa.SM.Controls;
using ZalveZa.SM.SNForm;
using ZalveZa.Data;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;
using ZalveZa.PageCommon;
using ZalveZa.AppShop;
using ZalveZa.IUI;

namespace ZalveZa.SM.Adapter
{
	public partial class SMInvoiceHeader4Print_Result : ItemAttribQueryPage_PermResult
	{
		/// <summary>
		/// Passes the grid to the base constructor and does no setup of its own.
		/// </summary>
		public SMInvoiceHeader4Print_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
			: base(dataGrid)
		{
		}
		/// <summary>
		/// Wraps the listViewPanelHidden field that CellFormatting reads. OnGridSetDataSource sets
		/// it to the inverse of the list view's IsAllBill after each load. While it is false, every
		/// cell is drawn gray and Z_Select cells become read-only.
		/// </summary>
		internal bool ListViewPanelHidden
		{
			get { return this.listViewPanelHidden; }
			set { this.listViewPanelHidden = value; }
		}

		private void OnCustomerListViewQueryFilter(object sender, Controls.CustomerListViewModel.CirterialArgs e)
		{
			// If PerformQuery throws, the error is reported and the finally block still clears the
			// override. A failed query therefore cannot leave a stale filter in place for the next
			// one.
			try
			{
				// 列表视图过滤条件
				this.CustomerListViewCriteria = e.CirterialFilterString;
				// The criteria from the event are used only for this one query. Afterwards the
				// property is cleared, so later queries read the list view's own filter again.
				this.Presentation.PerformQuery();
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
				return;
			}
			finally
			{
				this.CustomerListViewCriteria = "";
			}
		}

		/// <summary>
		/// An empty backing value means no override is active, so the getter falls through to the
		/// list view's current filter string. OnCustomerListViewQueryFilter sets a non-empty value
		/// only for the span of one query.
		/// </summary>
		public string CustomerListViewCriteria
		{
			get { return (this.customerListViewCriteria == "" ? this.customerListView.CriterialFilterString : this.customerListViewCriteria); }
			set { this.customerListViewCriteria = value; }
		}

		private void grdMain_TSGridCellButtonClick(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				string sColumnName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
				// A DBNull id becomes 0, and the next check drops that case and any other
				// non-positive id. Rows without a detail id therefore never open a popup or a
				// page.
				long invoiceDetailID = this.grdMain["InvoiceDetailID", e.RowIndex].Value == System.DBNull.Value ? 0 : Convert.ToInt64(this.grdMain["InvoiceDetailID", e.RowIndex].Value);
				if (invoiceDetailID <= 0)
					return;

				if (sColumnName.Equals("ButtonAction"))
				{
					// 标签打印弹出窗口
					Point screenPoint = this.grdMain.Parent.PointToScreen(new Point(this.grdMain.Location.X, this.grdMain.Location.Y));
					SNPrintBill printBill = new SNPrintBill(this.grdMain.Rows[e.RowIndex]);
					ZalveZa.UIControl.TSPopupContainer popup = new ZalveZa.UIControl.TSPopupContainer(this.grdMain, printBill);
					// Both references are assigned before Show, so the print control already holds
					// its popup and the grid when it first appears.
					printBill.mPopup = popup;
					printBill.mgrdMain = this.grdMain;
					Rectangle cellRect = this.grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
					// The popup's top-left corner is placed at the clicked cell's top-right corner
					// on screen. The grid's location is mapped through its parent to screen
					// coordinates, and the cell rectangle is added to it. Example: a grid mapped
					// to (110,220) and a cell at X=50, Y=30, Width=80 give (240,250).
					popup.Show(new Point(screenPoint.X + cellRect.X + cellRect.Width, screenPoint.Y + cellRect.Y));
					printBill.FocusFirstControl();
				}
				else if (sColumnName.Equals("ButtonActionSN"))
				{
					// 追溯单
					RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { 37002.ToString(), "_BizObjID", "10133", "_PageStatus", "_Edit", "InvoiceDetailID", invoiceDetailID.ToString() }));
				}
				else if (sColumnName.Equals("ButtonActionPic"))
				{
					// 产品图片弹出窗口
					TSShowProductPic productPic = new TSShowProductPic(invoiceDetailID);
					// Uses the same placement as the print popup, but the picture control is built
					// from the detail id alone rather than from the grid row.
					ZalveZa.UIControl.TSPopupContainer popup = new ZalveZa.UIControl.TSPopupContainer(this.grdMain, productPic);
					Point screenPoint = this.grdMain.Parent.PointToScreen(new Point(this.grdMain.Location.X, this.grdMain.Location.Y));
					Rectangle cellRect = this.grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
					popup.Show(new Point(screenPoint.X + cellRect.X + cellRect.Width, screenPoint.Y + cellRect.Y));
				}
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
				return;
			}
		}

		private void grdMain_CurrentCellChanged(object sender, EventArgs e)
		{
			try
			{
				DataGridViewCell currentCell = this.grdMain.CurrentCell;
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
				return;
			}
		}

		// 设置显示效果
		private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			string sf;
			string sPropertyName;

			try
			{
				// Header cells (index -1) and indexes past the row count are skipped, because
				// every later step reads cells of this row by column name.
				if (e.RowIndex < 0 || e.ColumnIndex < 0)
					return;
				if (this.grdMain.Rows.Count <= e.RowIndex)
					return;

				sf = this.grdMain.Columns[e.ColumnIndex].Name.TrimEnd();
				if (!this.listViewPanelHidden)
				{
					// Gray is the default for every cell while the panel is shown. The status
					// colors below run afterwards and override it for modified or closed rows.
					e.CellStyle.ForeColor = Color.Gray;
					if (sf == "Z_Select")
						this.grdMain[e.ColumnIndex, e.RowIndex].ReadOnly = true;
				}

				// 明细已开工(红色显示)，已关闭(浅灰色显示)
				if (this.grdMain["DetailModifyStatus", e.RowIndex].Value != DBNull.Value)
				{
					// A positive DetailModifyStatus wins over IsClosed. A closed row with status 0
					// turns light gray. A null status skips this block and keeps whatever color
					// was set above.
					short modifyStatus = Convert.ToInt16(this.grdMain["DetailModifyStatus", e.RowIndex].Value);
					bool isClosed = this.grdMain["IsClosed", e.RowIndex].Value != DBNull.Value && Convert.ToBoolean(this.grdMain["IsClosed", e.RowIndex].Value);
					if (modifyStatus > 0)
						e.CellStyle.ForeColor = Color.Red;
					else if (isClosed)
						e.CellStyle.ForeColor = Color.LightGray;
				}

				sPropertyName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
				// 标签数
				if (sPropertyName == "ButtonAction")
				{
					ZalveZa.UIControl.TSDataGridViewTextBoxCell dt = this.grdMain[e.ColumnIndex, e.RowIndex] as ZalveZa.UIControl.TSDataGridViewTextBoxCell;
					// SNQty is parsed as a decimal and printed with the "0" format, so 12.00 shows
					// as 12, and a null quantity shows 0. The same text goes to both the button
					// caption and the cell value.
					string sText = this.grdMain["SNQty", e.RowIndex].Value != DBNull.Value ? Convert.ToDecimal(this.grdMain["SNQty", e.RowIndex].Value.ToString()).ToString("0") : "0";
					dt.CellButtonText = sText;
					dt.Value = sText;
				}
				// 追溯码数
				if (sPropertyName == "ButtonActionSN")
				{
					ZalveZa.UIControl.TSDataGridViewTextBoxCell dt = this.grdMain[e.ColumnIndex, e.RowIndex] as ZalveZa.UIControl.TSDataGridViewTextBoxCell;
					// Same as the label count above, but it takes its number from SNCodeCount.
					string sText = this.grdMain["SNCodeCount", e.RowIndex].Value != DBNull.Value ? Convert.ToDecimal(this.grdMain["SNCodeCount", e.RowIndex].Value.ToString()).ToString("0") : "0";
					dt.CellButtonText = sText;
					dt.Value = sText;
				}
				// 产品图片
				if (sPropertyName == "ButtonActionPic")
				{
					// A null ItemType counts as 0. Only item types 30 and 40 get a caption; on
					// every other row the picture cell is made read-only.
					int itemType = Convert.ToInt32(this.grdMain["ItemType", e.RowIndex].Value == DBNull.Value ? (object)0 : this.grdMain["ItemType", e.RowIndex].Value);
					ZalveZa.UIControl.TSDataGridViewTextBoxCell dt = this.grdMain[e.ColumnIndex, e.RowIndex] as ZalveZa.UIControl.TSDataGridViewTextBoxCell;
					if (itemType == 30 || itemType == 40)
						dt.CellButtonText = "查看图片";
					else
						dt.ReadOnly = true;
				}
				// 进度显示
				if (sPropertyName == "RequireProcess")
				{
					ZalveZa.Controls.TSDataGridViewProcessCell processCell = this.grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as ZalveZa.Controls.TSDataGridViewProcessCell;
					if (processCell != null)
					{
						// Display settings are reapplied on every format pass. OnGridColumnBuilt
						// sets this column's template to the process-cell type, and the null check
						// covers cells of any other type.
						processCell.IsDisplayProcess = true;
						processCell.FormatString = "0";
						// CellFormatting fires repeatedly for the same cell, so the handler is
						// removed before it is added to keep one subscription.
						processCell.TSProcessPainting -= new ZalveZa.Controls.TSDataGridViewProcessCell.TSProcessPaintEventHandler(this.ProcessCell_TSProcessPainting);
						processCell.TSProcessPainting += new ZalveZa.Controls.TSDataGridViewProcessCell.TSProcessPaintEventHandler(this.ProcessCell_TSProcessPainting);
					}
				}
				// 特殊单据背景色
				if (this.grdMain["IsSpecial", e.RowIndex].Value != DBNull.Value && Convert.ToBoolean(this.grdMain["IsSpecial", e.RowIndex].Value))
					e.CellStyle.BackColor = Color.FromArgb(167, 179, 128);

				// 生产期限
				if (sPropertyName == "LimitTimeProcess")
				{
					// An AllowProduceTime2 that prints as an empty string (a DBNull value prints
					// empty) blanks the deadline cell and ends formatting for it.
					if (this.grdMain["AllowProduceTime2", e.RowIndex].Value.ToString() == "")
					{
						e.Value = "";
						return;
					}

					int limitDays = this.grdMain["LimitTime", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt32(this.grdMain["LimitTime", e.RowIndex].Value);
					DateTime dtm = Convert.ToDateTime(this.grdMain["AllowProduceTime2", e.RowIndex].Value);
					int inStockStatus = this.grdMain["InStockStatus", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt32(this.grdMain["InStockStatus", e.RowIndex].Value);
					// The start and end dates are cut to whole days by formatting to yyyy-MM-dd
					// and parsing back, so the time of day never shifts the day count.
					dtm = Convert.ToDateTime(dtm.ToString("yyyy-MM-dd"));

					TimeSpan k;
					// When InStockStatus is 2, the count ends at the in-stock time, or at the
					// current time if that field is null; otherwise it ends today. One day is
					// added so the start day itself counts.
					if (inStockStatus == 2)
					{
						// 已入库，按入库时间计算
						DateTime dtmInStock = this.grdMain["InvoiceInStockTime", e.RowIndex].Value == DBNull.Value ? DateTime.Now : Convert.ToDateTime(this.grdMain["InvoiceInStockTime", e.RowIndex].Value);
						dtmInStock = Convert.ToDateTime(dtmInStock.ToString("yyyy-MM-dd"));
						k = (dtmInStock - dtm).Add(new TimeSpan(1, 0, 0, 0, 0));
					}
					else
					{
						DateTime dtmNower = DateTime.Now;
						k = (Convert.ToDateTime(dtmNower.ToString("yyyy-MM-dd")) - dtm).Add(new TimeSpan(1, 0, 0, 0, 0));
					}

					// Example: start day D and end day D+4 give k = 5. With a limit of 5, 5 <= 5,
					// so the cell turns red and shows its own value, three spaces and 0 (limit
					// minus days). With a limit of 7, it shows 5\7: days elapsed, then the limit.
					// Both branches require a non-empty cell value.
					if (limitDays <= k.Days && e.Value.ToString() != "")
					{
						e.CellStyle.ForeColor = Color.Red;
						e.Value = string.Concat(e.Value, "   ", (limitDays - k.Days).ToString());
					}
					else if (e.Value.ToString() != "")
						e.Value = string.Concat(k.Days.ToString(), "\\", limitDays);
				}
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
				return;
			}
		}

		private void ProcessCell_TSProcessPainting(object sender, TSProcessPaintArgs e)
		{
			try
			{
				decimal number1 = e.Number1;
				decimal number2 = e.Number2;

				// When Number1 is above Number2, the text shows the days over; otherwise it shows
				// the days remaining. The difference is cast to int, which drops the fraction: 7.6
				// against 5 shows 2 days over, and equal values show 0 remaining.
				if (number1 > number2)
					e.CellProcessRightText = "超" + ((int)(number1 - number2)).ToString() + "天";
				else
				{
					e.CellProcessRightText = "剩" + ((int)(number2 - number1)).ToString() + "天";
				}
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
				return;
			}
		}

		private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			string sColumnName;
			long invoiceDetailInfoID_old;
			long invoiceDetailInfoID;
			DataTable Parms;
			DataView defineValue = null;
			DataSet defineSet = null;
			DataRow dr;

			try
			{
				// 注销事件
				this.grdMain.CellValueChanged -= new DataGridViewCellEventHandler(this.grdMain_CellValueChanged);

				// The handler detaches itself first, so its own writes to Z_Select,
				// IsGlassAllReady, GlassInStockQty and CurrentGlassInStockQty do not re-enter it.
				// The finally block reattaches it on every path, including this early return and
				// any exception.
				if (e.RowIndex < 0 || e.ColumnIndex < 0)
					return;

				sColumnName = this.grdMain.Columns[e.ColumnIndex].Name.TrimEnd();
				// 标签数
				if (sColumnName == "SNQty")
				{
					invoiceDetailInfoID_old = 0;
					// invoiceDetailInfoID_old is reused here to hold a config setting, preset to
					// 0. The quantity rules below apply only when that setting reads non-zero.
					ZalveZa.AppConfig.Settings.GetConfigValue("SMInvoiceDetailInOutStockType", ref invoiceDetailInfoID_old);
					if (invoiceDetailInfoID_old != 0)
					{
						// A blank value clears the Z_Select check. A value of 0 or less only shows
						// an error and leaves the check unchanged. A positive value checks the
						// row.
						string objSNQty2 = this.grdMain[e.ColumnIndex, e.RowIndex].Value.ToString().TrimEnd();
						if (objSNQty2 != "")
							if (Convert.ToDecimal(objSNQty2) <= decimal.Zero)
								WinFunction.ShowErrorMessage("由于出入库标记类型为“输入数量”，标签数不可小于等于0！");
							else
								this.grdMain.Rows[e.RowIndex].Cells["Z_Select"].Value = true;
						else
							this.grdMain.Rows[e.RowIndex].Cells["Z_Select"].Value = false;
					}
				}
				// 标签检查结果意见
				if (sColumnName == "SNDescription")
				{
					// A DBNull InvoiceNo is sent as 0. Nothing is saved when the detail id is not
					// positive.
					invoiceDetailInfoID = this.grdMain["InvoiceDetailID", e.RowIndex].Value == System.DBNull.Value ? 0 : Convert.ToInt64(this.grdMain["InvoiceDetailID", e.RowIndex].Value);
					long invoiceNoOld = this.grdMain["InvoiceNo", e.RowIndex].Value == System.DBNull.Value ? 0 : Convert.ToInt64(this.grdMain["InvoiceNo", e.RowIndex].Value);
					if (invoiceDetailInfoID > 0)
					{
						Parms = new System.Data.DataTable();
						Parms.Columns.Add("InvoiceNo", typeof(long));
						Parms.Columns.Add("InvoiceDetailID", typeof(long));
						Parms.Columns.Add("SNDescription", typeof(string));
						dr = Parms.NewRow();
						dr["InvoiceDetailID"] = invoiceDetailInfoID;
						dr["InvoiceNo"] = invoiceNoOld;
						dr["SNDescription"] = this.grdMain["SNDescription", e.RowIndex].Value.ToString();
						Parms.Rows.Add(dr);
						Parms.AcceptChanges();

						// Each save sends a one-row parameter table to ExecuteSP, identified by
						// number. This one carries InvoiceNo, InvoiceDetailID and the new
						// SNDescription text.
						ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1011804, Parms, ref defineValue, ref defineSet);
					}
				}

				// 是否合片、预安装等字段
				if (sColumnName == "GlassDescription" || sColumnName == "InStallDescription" || sColumnName == "PackageDescription")
				{
					// These three columns share one save call. The column name is sent as
					// FieldName, so renaming a grid column changes what is sent.
					invoiceDetailInfoID = this.grdMain["InvoiceDetailID", e.RowIndex].Value == System.DBNull.Value ? 0 : Convert.ToInt64(this.grdMain["InvoiceDetailID", e.RowIndex].Value);
					if (invoiceDetailInfoID > 0)
					{
						Parms = new System.Data.DataTable();
						Parms.Columns.Add("InvoiceDetailID", typeof(long));
						Parms.Columns.Add("FieldName", typeof(string));
						Parms.Columns.Add("FieldValue", typeof(string));

						dr = Parms.NewRow();
						dr["InvoiceDetailID"] = invoiceDetailInfoID;
						dr["FieldName"] = sColumnName;
						dr["FieldValue"] = this.grdMain[sColumnName, e.RowIndex].Value.ToString();
						Parms.Rows.Add(dr);
						Parms.AcceptChanges();

						ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000137, Parms, ref defineValue, ref defineSet);
					}
				}
				// 玻璃是否齐套，修改后进行存储
				if (sColumnName == "IsGlassAllReady")
				{
					invoiceDetailInfoID = this.grdMain["InvoiceDetailID", e.RowIndex].Value == System.DBNull.Value ? 0 : Convert.ToInt64(this.grdMain["InvoiceDetailID", e.RowIndex].Value);
					if (invoiceDetailInfoID > 0)
					{
						// A null cell counts as false. The CustomBrand parameter column exists but
						// stays empty in the row; the call reads @CustomBrand back from the first
						// result row.
						bool bl = this.grdMain[sColumnName, e.RowIndex].Value != System.DBNull.Value && Convert.ToBoolean(this.grdMain[sColumnName, e.RowIndex].Value);

						Parms = new System.Data.DataTable();
						Parms.Columns.Add("InvoiceDetailID", typeof(long));
						Parms.Columns.Add("IsGlassAllReady", typeof(bool));
						Parms.Columns.Add("CustomBrand", typeof(string));

						dr = Parms.NewRow();
						dr["InvoiceDetailID"] = invoiceDetailInfoID;
						dr["IsGlassAllReady"] = bl;
						Parms.Rows.Add(dr);
						Parms.AcceptChanges();

						ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000180, Parms, ref defineValue, ref defineSet);

						// A non-empty @CustomBrand puts an error text on the row and resets
						// IsGlassAllReady to 0. Because the handler is detached, that reset is not
						// saved back through this branch.
						if (defineSet.Tables.Count > 0 && defineSet.Tables[0].Rows.Count > 0 && defineSet.Tables[0].Rows[0]["@CustomBrand"].ToString() != "")
						{
							this.grdMain.CellValueChanged -= new DataGridViewCellEventHandler(this.grdMain_CellValueChanged);

							this.grdMain.Rows[e.RowIndex].ErrorText = "该生产单未计算出玻璃材料，请确认是否已算料！";
							this.grdMain["IsGlassAllReady", e.RowIndex].Value = 0;
						}
					}
				}

				// 本次玻璃入库数量
				if (sColumnName == "CurrentGlassInStockQty")
				{
					invoiceDetailInfoID = this.grdMain["InvoiceDetailID", e.RowIndex].Value == System.DBNull.Value ? 0 : Convert.ToInt64(this.grdMain["InvoiceDetailID", e.RowIndex].Value);
					long invoiceNoOld = this.grdMain["InvoiceNo", e.RowIndex].Value == System.DBNull.Value ? 0 : Convert.ToInt64(this.grdMain["InvoiceNo", e.RowIndex].Value);
					// Only a non-null, non-zero quantity is saved. Clearing the cell, which this
					// branch itself does afterwards, sends nothing.
					if (invoiceDetailInfoID > 0 && this.grdMain["CurrentGlassInStockQty", e.RowIndex].Value != DBNull.Value && Convert.ToDecimal(this.grdMain["CurrentGlassInStockQty", e.RowIndex].Value) != decimal.Zero)
					{
						Parms = new System.Data.DataTable();
						Parms.Columns.Add("InvoiceNo", typeof(long));
						Parms.Columns.Add("InvoiceDetailID", typeof(long));
						Parms.Columns.Add("CurrentGlassInStockQty", typeof(decimal));
						Parms.Columns.Add("GlassInStockQty", typeof(decimal));
						Parms.Columns.Add("IsGlassAllReady", typeof(bool));

						dr = Parms.NewRow();
						dr["InvoiceDetailID"] = invoiceDetailInfoID;
						dr["InvoiceNo"] = invoiceNoOld;
						dr["CurrentGlassInStockQty"] = this.grdMain["CurrentGlassInStockQty", e.RowIndex].Value.ToString();
						Parms.Rows.Add(dr);
						Parms.AcceptChanges();

						ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000181, Parms, ref defineValue, ref defineSet);

						if (defineSet.Tables.Count > 0 && defineSet.Tables[0].Rows.Count > 0)
						{
							// The returned GlassInStockQty and IsGlassAllReady replace the row's
							// values, and the input cell is emptied, ready for the next entry.
							this.grdMain["GlassInStockQty", e.RowIndex].Value = defineSet.Tables[0].Rows[0]["@GlassInStockQty"];
							this.grdMain["CurrentGlassInStockQty", e.RowIndex].Value = DBNull.Value;
							this.grdMain["IsGlassAllReady", e.RowIndex].Value = defineSet.Tables[0].Rows[0]["@IsGlassAllReady"];
						}
					}
				}

				// Unlike the branches above, which match on the column Name, the Z_Select rule
				// matches on DataPropertyName.
				if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
				{
					sColumnName = Convert.ToString(this.grdMain.Columns[e.ColumnIndex].DataPropertyName);
					if (sColumnName == "Z_Select")
					{
						// 没有单号的行不允许勾选
						if (this.grdMain["InvoiceNo", e.RowIndex].Value != DBNull.Value)
						{
							// A row with a null InvoiceNo is always unchecked. A row whose
							// InvoiceNo converts to 0 is unchecked only if it was checked; a true
							// value converts to 1.
							long invoiceNoOld = (this.grdMain["InvoiceNo", e.RowIndex].Value != DBNull.Value) ? Convert.ToInt64(this.grdMain["InvoiceNo", e.RowIndex].Value) : 0;
							int ck = (this.grdMain["Z_Select", e.RowIndex].Value == System.DBNull.Value ? 0 : Convert.ToInt16(this.grdMain["Z_Select", e.RowIndex].Value));
							if (ck == 1 && invoiceNoOld == 0)
								this.grdMain["Z_Select", e.RowIndex].Value = 0;
						}
						else
							this.grdMain["Z_Select", e.RowIndex].Value = 0;
					}
				}
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
				return;
			}
			finally
			{
				this.grdMain.CellValueChanged += new DataGridViewCellEventHandler(this.grdMain_CellValueChanged);
			}
		}

		private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			try
			{
				if (e.RowIndex < 0)
					return;
				if (e.ColumnIndex < 0)
					return;

				// Columns outside these lists stay as editable as the grid makes them. The listed
				// columns can be edited only while allowEditDescription is true.
				string sColumnName = this.grdMain.Columns[e.ColumnIndex].Name.TrimEnd();
				// 合片、安装、包装说明字段，按权限控制是否可修改
				if (sColumnName == "GlassDescription" || sColumnName == "InStallDescription" ||
					sColumnName == "PackageDescription")
					e.Cancel = !this.allowEditDescription;

				// 检查结果意见，按权限控制是否可修改
				if (sColumnName == "SNDescription")
					e.Cancel = !this.allowEditDescription;
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
				return;
			}
		}

		private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			string sInvoiceNo;
			string sInvoiceDetailID;
			string iBOMHeaderID;
			string iBOMDoorHeaderID;
			string iItemNCodeID;
			string iInvoiceDetailWPDoorInfoID;
			List<DataRow> lstIOParms;
			List<long> lstSelected;
			string sModuleLog;
			BillStatus objInvoiceStatus;

			try
			{
				// 处理行的双击事件
				if (e.ColumnIndex < 0)
					return;
				if (e.RowIndex < 0)
					return;

				// All ids are read as trimmed strings, and a DBNull cell gives an empty string.
				// Only an empty InvoiceNo stops the double-click.
				iBOMHeaderID = this.grdMain["BOMHeaderID", e.RowIndex].Value.ToString().TrimEnd();
				iBOMDoorHeaderID = this.grdMain["BOMDoorHeaderID", e.RowIndex].Value.ToString().TrimEnd();
				iItemNCodeID = this.grdMain["ItemNCodeID", e.RowIndex].Value.ToString().TrimEnd();
				iInvoiceDetailWPDoorInfoID = this.grdMain["InvoiceDetailWPDoorInfoID", e.RowIndex].Value.ToString().TrimEnd();
				sInvoiceNo = this.grdMain["InvoiceNo", e.RowIndex].Value.ToString().TrimEnd();
				sInvoiceDetailID = this.grdMain["InvoiceDetailID", e.RowIndex].Value.ToString().TrimEnd();
				if (sInvoiceNo == "")
					return;

				// The permission check runs before anything is collected or opened. If it throws,
				// the catch reports the error and no page opens.
				PerformVerifyPermission.VerifyPermissionDirect(10001, "btnMeterial");

				// 收集所有明细行
				lstIOParms = new List<DataRow>();
				// Every grid row with a detail id adds its bound DataRow, in grid order. The
				// detail page therefore receives the whole result set, not just the clicked row.
				int icount = this.grdMain.Rows.Count;
				for (int i = 0; i < icount; i++)
				{
					if (this.grdMain["InvoiceDetailID", i].Value.ToString() != "")
						lstIOParms.Add(((DataRowView)this.grdMain.Rows[i].DataBoundItem).Row);
				}

				// 记录已勾选的行
				this.ReadSelectRows(out lstSelected);
				// Check marks are saved by InvoiceDetailID before the dialog opens, because the
				// requery afterwards rebuilds the rows. SetOriginalRowsSelected reapplies them,
				// and BeforeRefreshResult and AfterRefreshResult bracket that cycle.
				this.BeforeRefreshResult();

				if (this.PageParms.ContainsKey("_ModuleLog"))
					sModuleLog = this.PageParms["_ModuleLog"];
				else
					sModuleLog = "算料派单";
				// The bill status comes from the clicked row's bound DataRow and is passed as text
				// in the page parameters.
				objInvoiceStatus = TSBillStatus.GetBillStatus(((DataRowView)this.grdMain.Rows[e.RowIndex].DataBoundItem).Row);

				StringDict htbIn = new StringDict();
				htbIn.Add("_PageStatus", "_Edit");
				htbIn.Add("_ParentPKeyValue", sInvoiceNo);
				htbIn.Add("BillStatus", objInvoiceStatus.ToString());
				htbIn.Add("_PKeyValue", sInvoiceDetailID);
				htbIn.Add(ZalveZa.AppConfig.SLConstants.CurrentProjectParentLevelsID, ZalveZa.AppConfig.SLConstants.CurrentProjectParentLevelsItemID);
				htbIn.Add("ItemNCodeID", iItemNCodeID);
				htbIn.Add("BOMHeaderID", iBOMHeaderID);
				htbIn.Add("BOMDoorHeaderID", iBOMDoorHeaderID);
				htbIn.Add("InvoiceDetailWPDoorInfoID", iInvoiceDetailWPDoorInfoID);
				htbIn.Add("_ModuleLog", sModuleLog);

				SMBOMDoorDetailCustomer smbdd = new SMBOMDoorDetailCustomer(htbIn, lstIOParms);
				// The detail page opens modally and read-only. The requery below runs only after
				// it closes.
				smbdd.ParmIsReadOnly = true;
				RequestPage.ShowDialogPage(smbdd);

				// 重新查询并恢复勾选
				this.Presentation.PerformQuery();
				this.SetOriginalRowsSelected(lstSelected);
				this.AfterRefreshResult();
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
				return;
			}
		}

		protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
		{
			// The base binding runs first. The list view is then rebuilt from the same result
			// table, and the panel flag it yields is what CellFormatting checks on later paints.
			base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
			//
			this.customerListView.CustomerInfo = dvResult.Table;
			this.customerListView.BuildListView();
			//
			this.ListViewPanelHidden = !this.customerListView.IsAllBill;
			//
			this.ProcessResultData(ref dvResult);
		}

		private void ProcessResultData(ref DataView dvResult)
		{
		}

		// 读取客户列表视图数据(包含区域)
		private List<Controls.CustomerListViewModel.ListViewColumns> LoadCustomer(out DataTable dtCustomerSource)
		{
			string CustomStrWhere = "";

			#region 列表视图过滤条件
			// 客户
			if (ZalveZa.AppShop.ApplicationPermission.App_CustomerDataPermission == true)
			{
				// 客户编码
				string strCustomerNCodeID = null;
				string CstWhere = string.Empty;
				// 业务员编码
				string strCustomerNCodeID_AllowView = "";
				bool bReaderAll_Customer = false;
				bool bReaderAll_EmpNCode = false;
				// 客户
				ZalveZa.UIBase_Perm.CustomerDataPermission.CDP4CustomerData_Get(ZalveZa.UIBase_Perm.DataPermissionType.CustomerData, out strCustomerNCodeID, out bReaderAll_Customer);
				// 业务员
				ZalveZa.UIBase_Perm.EmployeeDataPermission.CDP4EmployeeData_Get(out strCustomerNCodeID_AllowView, out bReaderAll_EmpNCode);
				// Each permission clause is added only when the user may not read all records and
				// the id list is non-empty. The lists are inserted as-is inside IN (...).
				if (bReaderAll_Customer == false && strCustomerNCodeID != "")
				{
					if (CstWhere != "")
						CstWhere = "(" + CstWhere + ") and ";
					CstWhere = CstWhere + "NCodeItemID in (" + strCustomerNCodeID + ")";
				}
				if (bReaderAll_EmpNCode == false && strCustomerNCodeID_AllowView != "")
				{
					if (CstWhere != "")
						CstWhere += " and ";
					CstWhere = CstWhere + " CustomerEmpNCodeID in (" + strCustomerNCodeID_AllowView + ")";
				}
				if (!string.IsNullOrWhiteSpace(CstWhere))
					CustomStrWhere = CstWhere;
			}

			#endregion

			//
			int intCustomerTradeCount = 0;
			DataView dvCustomerTrade;
			CYSAREX.Data.Contants.enDataProxyError odpErrCustomer = 0;
			string sObjProcessCustomer = "";
			//
			string strCstWhere = "NCodeForbidden = 0";
			if (CustomStrWhere != "")
			{
				// 增加权限过滤
				if (strCstWhere != "")
					strCstWhere += " and ";
				strCstWhere += CustomStrWhere;
			}
			// Data id 31100 is fetched with this filter. ParseDBReturn checks the returned count,
			// error code and message before the view is copied into the out table.
			dvCustomerTrade = ZalveZa.Data.WSSynCaller.GetOnePage(false, 31100, strCstWhere, ref intCustomerTradeCount, ref odpErrCustomer, ref sObjProcessCustomer);
			//
			WinFunction.ParseDBReturn(intCustomerTradeCount, odpErrCustomer, sObjProcessCustomer);
			//
			dtCustomerSource = dvCustomerTrade.ToTable();
			// The returned specs give the list view two left-aligned columns: the region at width
			// 75 and the customer name at width 100.
			return new List<Controls.CustomerListViewModel.ListViewColumns>()
				{
					new Controls.CustomerListViewModel.ListViewColumns("RegionNCodeName") { ColumnName = "客户区域", Width=75, Alignment = HorizontalAlignment.Left},
					new Controls.CustomerListViewModel.ListViewColumns("NCodeName") { ColumnName = "客户", Width=100, Alignment = HorizontalAlignment.Left}
				};
		}

		public void SetCustomBrand(Dictionary<long, string> dictCustomBrand)
		{
			// Only checked rows whose InvoiceDetailID is a key in the dictionary are written, and
			// a null id is looked up as 0. Unchecked or unmatched rows keep their CustomBrand.
			foreach (System.Windows.Forms.DataGridViewRow dgvr in this.grdMain.Rows)
			{
				if (dgvr.Cells["Z_Select"].Value != System.DBNull.Value && Convert.ToBoolean(dgvr.Cells["Z_Select"].Value))
				{
					long jhId = dgvr.Cells["InvoiceDetailID"].Value == System.DBNull.Value ? 0 : Convert.ToInt64(dgvr.Cells["InvoiceDetailID"].Value);
					if (dictCustomBrand.ContainsKey(jhId))
					{
						dgvr.Cells["CustomBrand"].Value = dictCustomBrand[jhId];
					}
				}
			}
		}

		private void lvCustomer_SelectedIndexChanged(object sender, EventArgs e)
		{
			// 选择已发生更变，需要重新查询
			try
			{
				// When the selection is cleared, SelectedItems is empty and no query is run.
				if (this.lvCustomer.SelectedItems.Count == 0)
					return;
				// Only the first selected item counts, so with several items selected only its Tag
				// is stored before the requery.
				this.selectedNCode = this.lvCustomer.SelectedItems[0].Tag.ToString().TrimEnd();
				this.Presentation.PerformQuery();
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
				return;
			}
		}

		public override bool ValidateMultiInput(out bool bInputNotEmpty)
		{
			return base.ValidateMultiInput(out bInputNotEmpty);
		}

		protected override void OnGridColumnBuilt()
		{
			base.OnGridColumnBuilt();

			// RequireProcess gets the process-cell template here so that CellFormatting's cast to
			// TSDataGridViewProcessCell succeeds. Each change is guarded by Contains, so a layout
			// without the column is left alone.
			if (this.grdMain.Columns.Contains("RequireProcess"))
				this.grdMain.Columns["RequireProcess"].CellTemplate = new ZalveZa.Controls.TSDataGridViewProcessCell();

			// 无标签管理权限时隐藏追溯按钮
			if (ApplicationPermission.App_SNManager == false && this.grdMain.Columns.Contains("ButtonActionSN"))
				this.grdMain.Columns["ButtonActionSN"].Visible = false;

			// 无 PMC 权限时隐藏允许生产时间
			if (this.grdMain.Columns.Contains("AllowProduceTime2") && ApplicationPermission.App_PMCManager == false)
				this.grdMain.Columns["AllowProduceTime2"].Visible = false;
		}

		public void ReadSelectRows(out List<long> lstSelected)
		{
			// 求出已经选择的行
			lstSelected = new List<long>();
			//
			List<DataRow> lstCloudSelect = this.ReadSelectedCheckBox();
			// Rows from ReadSelectedCheckBox with a null InvoiceDetailID are skipped, so the list
			// holds only ids that SetOriginalRowsSelected can match.
			foreach (DataRow dr in lstCloudSelect)
			{
				if (dr["InvoiceDetailID"] == System.DBNull.Value)
					continue;
				lstSelected.Add(Convert.ToInt64(dr["InvoiceDetailID"]));
			}
		}

		public void SetOriginalRowsSelected(List<long> lstSelected)
		{
			// Only sets Z_Select to 1 on matching rows and never clears a check, so rows checked
			// before the call stay checked. Ids missing from the new result are ignored.
			foreach (System.Data.DataRowView dr in this.grdMain.DataSource)
			{
				if (dr["InvoiceDetailID"] != System.DBNull.Value)
				{
					long lg = Convert.ToInt64(dr["InvoiceDetailID"]);
					if (lstSelected.Contains(lg))
						dr["Z_Select"] = 1;
				}
			}
		}
	}
}
