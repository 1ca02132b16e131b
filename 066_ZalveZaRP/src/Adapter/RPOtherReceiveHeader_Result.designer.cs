using System;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.Helper;
using System.Data;
using System.Collections.Generic;

namespace ZalveZa.RP.Adapter
{
	public class RPOtherReceiveHeader_Result : ZalveZa.Adapter.AdapterResultGrid
	{
		public RPOtherReceiveHeader_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
			: base(dataGrid)
		{
			grdMain.CellBeginEdit += grdMain_CellBeginEdit;
			grdMain.CellPromptBizObjCreated += grdMain_CellPromptBizObjCreated;
			grdMain.CellPromptParmsNeed += grdMain_CellPromptParmsNeed;
		}

		private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			try
			{
				if (e.RowIndex < 0)
				{
					return;
				}
				else if (e.ColumnIndex < 0)
				{
					return;
				}
				else if (grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("OtherReceiveNCode"))
				{
					if (!grdMain.Columns.Contains("NCodeClassID"))
					{
						return;
					}
					else if (this.grdMain["NCodeClassID", e.RowIndex].Value == DBNull.Value)
					{
						return;
					}
					else if (Convert.ToInt32(this.grdMain["NCodeClassID", e.RowIndex].Value) != 3)
					{
						return;
					}
					e.Cancel = true;
				}
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}

		/// <summary>
		/// 工程编码定义有多个情况需要隐藏相应列
		/// </summary>
		protected override void OnGridColumnBuilt()
		{
			base.OnGridColumnBuilt();
			object objRefbillType = this.Presentation.ParentPresentation.AdapterField.GetEditorValue("RefStockBillType");
			int iRefbillType = 0;
			if (objRefbillType != DBNull.Value)
			{
				iRefbillType = Convert.ToInt32(objRefbillType);
			}

			switch (iRefbillType)
			{
				case 1:
					this.SetColumnNameVisible("MeterLong", true);
					this.SetColumnNameVisible("Weight", true);
					this.SetColumnNameVisible("OtherReceiveSndQty", false);
					this.SetColumnNameVisible("SndUOM", false);
					this.SetColumnNameVisible("ItemAttrib1", true);
					this.SetColumnNameVisible("ItemAttrib2", false);
					this.SetColumnNameVisible("ItemAttrib3", false);
					this.SetColumnNameVisible("ItemAttrib4", true);
					this.SetColumnNameVisible("ItemAttrib5", false);
					this.SetColumnNameVisible("ItemAttrib6", false);
					break;
				case 2:
					this.SetColumnNameVisible("MeterLong", false);
					this.SetColumnNameVisible("Weight", false);
					this.SetColumnNameVisible("OtherReceiveSndQty", true);
					this.SetColumnNameVisible("SndUOM", true);
					this.SetColumnNameVisible("ItemAttrib1", true);
					this.SetColumnNameVisible("ItemAttrib2", true);
					this.SetColumnNameVisible("ItemAttrib3", true);
					this.SetColumnNameVisible("ItemAttrib4", false);
					this.SetColumnNameVisible("ItemAttrib5", true);
					this.SetColumnNameVisible("ItemAttrib6", true);
					break;
				case 3:
				default:
					this.SetColumnNameVisible("MeterLong", false);
					this.SetColumnNameVisible("Weight", false);
					this.SetColumnNameVisible("OtherReceiveSndQty", false);
					this.SetColumnNameVisible("SndUOM", false);
					this.SetColumnNameVisible("ItemAttrib1", false);
					this.SetColumnNameVisible("ItemAttrib2", false);
					this.SetColumnNameVisible("ItemAttrib3", false);
					this.SetColumnNameVisible("ItemAttrib4", false);
					this.SetColumnNameVisible("ItemAttrib5", false);
					this.SetColumnNameVisible("ItemAttrib6", false);
					break;
			}
		}

		private void grdMain_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
		{
			try
			{
				if (e.ColumnIndex < 0)
				{
					return;
				}
				else if (e.RowIndex < 0)
				{
					return;
				}
				else if (grdMain.Columns[e.ColumnIndex].Name.Equals("OtherReceiveNCode"))
				{
					PromptBizObjCreatedArgs args = e;
					args.CriteriaCustomer = "NCodeClassID=8";//默认初始化
				}
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}

		private void grdMain_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
		{
			string propertyName = "";
			try
			{
				if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
				{
					propertyName = grdMain.Columns[e.ColumnIndex].Name;
					if (propertyName.Equals("OtherReceiveNCode"))
					{
						if (e.PageParms.ContainsKey("NCodeClassID") == false)
						{
							e.PageParms.Add("NCodeClassID", "8");
						}
						else
						{
							e.PageParms["NCodeClassID"] = "8";
						}
						if (e.PageParms.ContainsKey("TreeType") == false)
						{
							e.PageParms.Add("TreeType", "5");
						}
						else
						{
							e.PageParms["TreeType"] = "5";
						}
					}

					if (propertyName.Equals("ItemAttrib6"))
					{
						if (e.PageParms.ContainsKey("NCodeClassID") == false)
						{
							e.PageParms.Add("NCodeClassID", "2069");
						}
						else
						{
							e.PageParms["NCodeClassID"] = "2069";
						}
						if (e.PageParms.ContainsKey("TreeType") == false)
						{
							e.PageParms.Add("TreeType", "5");
						}
						else
						{
							e.PageParms["TreeType"] = "5";
						}
					}
				}
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}

		protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<System.Data.DataColumn> lstAggregateAddColumns)
		{
			try
			{
				//导入时数据都为空
				this.dataViewAdd(ref dvResult);
				base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
			}
			catch (Exception ex)
			{
				ZalveZa.Helper.WinFunction.DealWithError(ex);
			}
		}

		private void dataViewAdd(ref DataView dv)
		{
			if (dv.Count > 0) return;
			if (this.PageParms.ContainsKey("ImportItemInfo"))
			{
				string imPortInfo = this.PageParms["ImportItemInfo"];
				if (imPortInfo == "") return;
				DataTable dt = dv.Table;
				string[] data1 = imPortInfo.Split('\r');

				for (int i = 0; i < data1.Length; i++)
				{
					string[] data2 = data1[i].Split("\t".ToCharArray());
					DataRow dr = dt.NewRow();
					dr["NCodeItemID"] = data2[0];
					dr["OtherReceiveNCode"] = data2[1];
					dr["OtherReceiveNCodeName"] = data2[2];
					if (!data2[3].TrimEnd().Equals(""))
					{
						dr["ItemAttrib1"] = data2[3];
					}
					if (!data2[4].TrimEnd().Equals(""))
					{
						dr["ItemAttrib2"] = data2[4];
					}
					if (!data2[5].TrimEnd().Equals(""))
					{
						dr["ItemAttrib3"] = data2[5];
					}
					dr["ItemAttrib4"] = data2[6];
					dr["ItemAttrib5"] = data2[7];
					dr["ItemAttrib6"] = data2[8];
					dr["UOM"] = data2[9];
					dr["SndUOM"] = data2[10];
					if (!data2[11].TrimEnd().Equals(""))
					{
						dr["MeterLong"] = data2[11];
					}
					if (!data2[12].TrimEnd().Equals(""))
					{
						dr["Weight"] = data2[12];
					}
					dr["OtherReceiveQty"] = data2[13];
					if (!data2[14].TrimEnd().Equals(""))
					{
						dr["OtherReceiveSndQty"] = data2[14];
					}
					dr["OtherReceivePrice"] = data2[15];
					dr["OtherReceiveAmount"] = data2[16];
					dr["NCodeClassID"] = data2[17];
					dt.Rows.Add(dr);
				}
			}
		}


		public void SetColumnNameVisible(string strColumnName, bool bVisible)
		{
			try
			{
				if (grdMain.Columns.Contains(strColumnName))
				{
					grdMain.Columns[strColumnName].Visible = bVisible;
				}
			}
			catch (Exception ex)
			{
				ZalveZa.Helper.WinFunction.DealWithError(ex);
			}
		}
	}
}
