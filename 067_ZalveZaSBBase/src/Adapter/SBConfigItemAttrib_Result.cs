/*
 * Keeps each row of the item-attribute grid consistent around the IsNCode flag and the data type.
 * The begin-edit handlers lock cells that don't apply to the row's current state. The
 * value-changed handler clears or resets the cells that a change makes meaningless. The prompt
 * handler narrows the data-type choices by the row's field name.
 */
using System;
using ZalveZa.Adapter;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using CYSAREX.DWPUB.Contants;
using System.Windows.Forms;
using ZalveZa.Helper;
namespace ZalveZa.SBBase.Adapter
{
	public partial class SBConfigItemAttrib_Result : AdapterResultGrid
	{

		/// <summary>
		/// Runs after the base class builds the columns; the Contains check leaves grids without a
		/// data-type column untouched.
		/// </summary>
		protected override void OnGridColumnBuilt()
		{
			base.OnGridColumnBuilt();
			if (grdMain.Columns.Contains("ItemAttribDBType"))
			{
				(grdMain.Columns["ItemAttribDBType"] as TSDataGridViewTextBoxColumn).DataSourceUuniform = false;
			}
		}
		/// <summary>
		/// Filters the constant list offered for the data-type cell. Rows whose trimmed field name
		/// is ItemAttrib1, ItemAttrib2 or ItemAttrib3 may pick 2 or 3, and every other row only 0.
		/// </summary>
		private void SBConfigItemAttrib_Result_CellPromptConstData(object sender, CellPromptConstDataArgs e)
		{
			try
			{
				// Negative indexes mean header cells, which have no row data to inspect.
				if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
				{
					string coluName = (string)grdMain.Columns[e.ColumnIndex].DataPropertyName;
					#region 数据类型
					if (coluName == "ItemAttribDBType")
					{
						String AttrName = Convert.ToString(grdMain["ItemAttribFieldName", e.RowIndex].Value).TrimEnd();
						if ((AttrName == "ItemAttrib1") || (AttrName == "ItemAttrib2") || (AttrName == "ItemAttrib3"))
						{
							e.CustomerCriteria = "ConstValue in ( '2', '3' )";
						}
						else
						{
							e.CustomerCriteria = "ConstValue in ( '0' )";
						}
					}
					#endregion
				}
			}
			catch (Exception err)
			{
				WinFunction.DealWithError(err);
			}
		}


		/// <summary>
		/// Setting a cell's Value here raises this event again. For example, turning IsNCode on
		/// writes 0 to ItemAttribDBType, which re-enters through the data-type branch and clears
		/// the scale a second time because 0 is not 3.
		/// </summary>
		private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			try
			{
				if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
				{
					String coluName = (String)grdMain.Columns[e.ColumnIndex].DataPropertyName;

					if (coluName == "ItemAttribIsNCode")
					{
						Boolean isNcode = Convert.ToBoolean(grdMain["ItemAttribIsNCode", e.RowIndex].Value);

						if (isNcode == false)
						{
							grdMain["NCodeClassID", e.RowIndex].Value = System.DBNull.Value;
							grdMain["NCodeRefMember", e.RowIndex].Value = 0;
							grdMain["NCodeRefEditable", e.RowIndex].Value = 0;
						}
						else
						{
							grdMain["ItemAttribDBType", e.RowIndex].Value = 0;
							grdMain["ItemAttribNumScale", e.RowIndex].Value = System.DBNull.Value;
						}

					}
					else if (coluName == "ItemAttribDBType")
					{
						// Scale only applies to type 3, so any other type drops it.
						if (Convert.ToInt32(grdMain["ItemAttribDBType", e.RowIndex].Value) != 3)
							grdMain["ItemAttribNumScale", e.RowIndex].Value = System.DBNull.Value;
					}

				}
			}
			catch (Exception err)
			{
				WinFunction.DealWithError(err);
			}
		}

		/// <summary>
		/// ItemAttrib1 to ItemAttrib3 rows are locked out of IsNCode. Turning it on would force
		/// type 0, which their prompt list excludes.
		/// </summary>
		private void grdMain_BoolCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			try
			{
				if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
				{
					String coluName = (String)grdMain.Columns[e.ColumnIndex].DataPropertyName;
					if (coluName == "NCodeRefEditable")
					{
						Boolean isNCode = Convert.ToBoolean(grdMain["ItemAttribIsNCode", e.RowIndex].Value);
						e.Cancel = !isNCode;
					}
					else if (coluName == "ItemAttribIsNCode")
					{
						String AttrName = Convert.ToString(grdMain["ItemAttribFieldName", e.RowIndex].Value).TrimEnd();
						if ((AttrName == "ItemAttrib1") || (AttrName == "ItemAttrib2") || (AttrName == "ItemAttrib3"))
							e.Cancel = true;
					}
				}
			}
			catch (Exception err)
			{
				WinFunction.DealWithError(err);
			}
		}

		/// <summary>
		/// Type and scale belong to non-NCode rows, and scale further needs type 3. Control type,
		/// class and ref member belong to NCode rows only.
		/// </summary>
		private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			try
			{
				if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
				{
					String coluName = (String)grdMain.Columns[e.ColumnIndex].DataPropertyName;
					if (coluName == "ItemAttribDBType")
					{
						Boolean isNcode = Convert.ToBoolean(grdMain["ItemAttribIsNCode", e.RowIndex].Value);
						e.Cancel = isNcode;
					}
					else if (coluName == "ItemAttribNumScale")
					{
						Boolean isNCode = Convert.ToBoolean(grdMain["ItemAttribIsNCode", e.RowIndex].Value);
						int dbType = Convert.ToInt32(grdMain["ItemAttribDBType", e.RowIndex].Value);
						e.Cancel = isNCode || dbType != 3;
					}
					else if ((coluName == "ItemAttribControlType") || (coluName == "NCodeClassID") || (coluName == "NCodeRefMember"))
					{
						Boolean isNCode = Convert.ToBoolean(grdMain["ItemAttribIsNCode", e.RowIndex].Value);
						e.Cancel = !isNCode;
					}
				}
			}
			catch(Exception err)
			{
				WinFunction.DealWithError(err);
			}
		}

	}
}
