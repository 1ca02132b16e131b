using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.CM.Controls;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;
using ZalveZa.Controls;
namespace ZalveZa.CM.ParmModule
{
	public partial class TSParmPanelEx : TSAutoPanel
	{
		/// <summary>
		/// Raises the parameter-value event through the handler held in ParmValueChangedEvent; nothing happens when
		/// no handler is attached.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnParmValueChangedEvent(object sender, ParamValueEventArgs args)
		{
			if (this.ParmValueChangedEvent != null)
			{
				this.ParmValueChangedEvent(sender, args);
			}
		}
		/// <summary>
		/// Raises the add-price value event through the handler held in ParmAddPriceValueChangedEvent; nothing happens when
		/// no handler is attached.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnParmAddPriceValueChangedEvent(object sender, ParamAddPriceValueEventArgs args)
		{
			if (this.ParmAddPriceValueChangedEvent != null)
			{
				this.ParmAddPriceValueChangedEvent(sender, args);
			}
		}
		/// <summary>
		/// Raises the change event with this panel as sender, through the handler held in TSParmValueChangedEvent.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnTSParamValueChanged(ParamValueChangeEventArgs e)
		{
			if (this.TSParmValueChangedEvent != null)
			{
				this.TSParmValueChangedEvent(this, e);
			}
		}
		/// <summary>
		/// Resets every editor to the DefaultValue in its tagged row. On an add page, a
		/// NCodeClassID 1001 field then takes the customer's default sell brand instead, unless
		/// that brand is missing or blank.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ClearParamValue()
		{
			foreach (Control control in this.panelMove1.DictControlRect.Keys)
			{
				TSParmEditor parmEditor = control as TSParmEditor;
				if (parmEditor.GetParmEditor() is TSEditor)
				{
					TSEditor tSEditor = (TSEditor)parmEditor.GetParmEditor();
					DataRow dataRow = tSEditor.Tag as DataRow;
					// The default is written first, so a field keeps it whenever the brand lookup
					// below finds nothing.
					tSEditor.EditValue = dataRow["DefaultValue"];
					if (!this.mPageParam.ContainsKey("_PageStatus"))
					{
						continue;
					}
					if (dataRow["NCodeClassID"].ToString() == "1001" && this.mPageParam["_PageStatus"] == "_Add")
					{
						long inumNCodeID = Convert.ToInt64(this.mPageParam["CustomerNCodeID"]);
						DataView default_NCode_SelectedBrand = NCode.GetDefault_NCode_SelectedBrand(inumNCodeID);
						if (default_NCode_SelectedBrand.Count <= 0)
						{
							continue;
						}
						DataRowView dataRowView = default_NCode_SelectedBrand[0];
						string customSellBrand = dataRowView["CustomSellBrand"].ToString().Trim();
						if (customSellBrand == "")
						{
							continue;
						}
						tSEditor.EditValue = customSellBrand;
						tSEditor.Text = customSellBrand;
					}
				}
				else
				{
					TSCheckBox tSCheckBox = (TSCheckBox)parmEditor.GetParmEditor();
					DataRow dataRow = tSCheckBox.Tag as DataRow;
					bool isChecked = false;
					string defaultValue;
					// A stored "1" is mapped to "true" because bool.TryParse accepts only "true"
					// or "false". Any other unparsable default, such as "0" or an empty value,
					// leaves the box unchecked.
					if (dataRow["DefaultValue"].ToString() == "1")
					{
						defaultValue = "true";
					}
					else
					{
						defaultValue = dataRow["DefaultValue"].ToString();
					}
					bool.TryParse(defaultValue, out isChecked);
					tSCheckBox.Checked = isChecked;
				}
			}
		}
		/// <summary>
		/// Applies only the sell-brand step of ClearParamValue. Other fields are left as they are,
		/// and nothing changes unless the page status is "_Add".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetDefaultCustomSellBrand()
		{
			foreach (Control control in this.panelMove1.DictControlRect.Keys)
			{
				TSParmEditor parmEditor = control as TSParmEditor;
				if (!(parmEditor.GetParmEditor() is TSEditor))
				{
					continue;
				}
				TSEditor tSEditor = (TSEditor)parmEditor.GetParmEditor();
				DataRow dataRow = tSEditor.Tag as DataRow;
				if (!this.mPageParam.ContainsKey("_PageStatus"))
				{
					continue;
				}
				if (dataRow["NCodeClassID"].ToString() != "1001")
				{
					continue;
				}
				if (this.mPageParam["_PageStatus"] != "_Add")
				{
					continue;
				}
				// CustomerNCodeID must be present and numeric here; a missing key or non-numeric
				// text throws, not skipped.
				long inumNCodeID = Convert.ToInt64(this.mPageParam["CustomerNCodeID"]);
				DataView defaultValue = NCode.GetDefault_NCode_SelectedBrand(inumNCodeID);
				if (defaultValue.Count <= 0)
				{
					continue;
				}
				DataRowView dataRowView = defaultValue[0];
				string customSellBrand = dataRowView["CustomSellBrand"].ToString().Trim();
				if (customSellBrand == "")
				{
					continue;
				}
				tSEditor.EditValue = customSellBrand;
				tSEditor.Text = customSellBrand;
			}
		}
		/// <summary>
		/// Loads stored BOM values by BOMHeaderID. A missing, empty, zero or non-numeric id returns
		/// before any editor is touched, so the current values stay.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetParamEditorValue()
		{
			DataView dataView = null;
			if (this.mPageParam == null || !this.mPageParam.ContainsKey("BOMHeaderID") || this.mPageParam["BOMHeaderID"] == "")
			{
				return;
			}
			if (this.mPageParam["BOMHeaderID"] == "0")
			{
				return;
			}
			long bomHeaderID;
			if (!long.TryParse(this.mPageParam["BOMHeaderID"], out bomHeaderID))
			{
				return;
			}
			// The id is rebuilt from the parsed long, so only digits reach the filter text.
			dataView = (DataView)DBAccess.GetData(55201, "BOMHeaderID=" + bomHeaderID.ToString());
			foreach (Control key in this.panelMove1.DictControlRect.Keys)
			{
				Control control = (Control)(key as TSParmEditor).GetParmEditor();
				DataRow dataRow = control.Tag as DataRow;
				long num = Convert.ToInt64(dataRow["BOMDoorParmID"]);
				// The same view is refiltered for each editor; only the first matching row is
				// used.
				dataView.RowFilter = "BOMDoorParmID=" + num.ToString();
				if (dataView.Count <= 0)
				{
					// An editor with no stored row is cleared, so values left from an earlier load
					// do not remain.
					if (control is TSEditor)
					{
						((TSEditor)control).EditValue = DBNull.Value;
					}
					else
					{
						((TSCheckBox)control).Checked = false;
					}
					continue;
				}
				bool isDBTypeDiff = Convert.ToBoolean(dataView[0]["IsDBTypeDiff"]);
				if (control is TSEditor)
				{
					((TSEditor)control).EditValue = dataView[0]["BOMDoorParmValue"];
					// Red marks a value whose stored data type differs. The colour is only ever
					// set here, never reset, so it stays after a later load.
					if (isDBTypeDiff)
					{
						((TSEditor)control).ForeColor = Color.Red;
					}
				}
				else
				{
					string parmValue = dataView[0]["BOMDoorParmValue"].ToString().Trim();
					int num2;
					// Stored text that is not an integer leaves the box unchecked; any positive
					// integer checks it, so "0" and "-1" both leave it clear.
					if (!int.TryParse(parmValue, out num2))
					{
						((TSCheckBox)control).Checked = false;
					}
					else
					{
						((TSCheckBox)control).Checked = Convert.ToInt32(parmValue) > 0;
					}
					if (isDBTypeDiff)
					{
						((TSCheckBox)control).ForeColor = Color.Red;
					}
				}
			}
		}
		/// <summary>
		/// Same loading rules as SetParamEditorValue, but keyed by BOMDoorHeaderID and read from a
		/// different data source.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetParamEditorDoorValue()
		{
			DataView dataView = null;
			if (this.mPageParam == null || !this.mPageParam.ContainsKey("BOMDoorHeaderID") || this.mPageParam["BOMDoorHeaderID"] == "")
			{
				return;
			}
			if (this.mPageParam["BOMDoorHeaderID"] == "0")
			{
				return;
			}
			long bomDoorHeaderID;
			if (!long.TryParse(this.mPageParam["BOMDoorHeaderID"], out bomDoorHeaderID))
			{
				return;
			}
			dataView = (DataView)DBAccess.GetData(34901, "BOMDoorHeaderID=" + bomDoorHeaderID.ToString());
			foreach (Control control in this.panelMove1.DictControlRect.Keys)
			{
				Control control2 = (Control)(control as TSParmEditor).GetParmEditor();
				DataRow dataRow = control2.Tag as DataRow;
				long num = Convert.ToInt64(dataRow["BOMDoorParmID"]);
				dataView.RowFilter = "BOMDoorParmID=" + num.ToString();
				if (dataView.Count <= 0)
				{
					if (control2 is TSEditor)
					{
						((TSEditor)control2).EditValue = DBNull.Value;
					}
					else
					{
						((TSCheckBox)control2).Checked = false;
					}
					continue;
				}
				bool isDBTypeDiff = Convert.ToBoolean(dataView[0]["IsDBTypeDiff"]);
				if (control2 is TSEditor)
				{
					((TSEditor)control2).EditValue = dataView[0]["BOMDoorParmValue"];
					if (isDBTypeDiff)
					{
						((TSEditor)control2).ForeColor = Color.Red;
					}
				}
				else
				{
					string parmValue = dataView[0]["BOMDoorParmValue"].ToString().Trim();
					int num2;
					if (!int.TryParse(parmValue, out num2))
					{
						((TSCheckBox)control2).Checked = false;
					}
					else
					{
						((TSCheckBox)control2).Checked = Convert.ToInt32(parmValue) > 0;
					}
					if (isDBTypeDiff)
					{
						((TSCheckBox)control2).ForeColor = Color.Red;
					}
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetParmEditorReadOnly(bool bolReadOnly)
		{
			foreach (Control control in this.panelMove1.DictControlRect.Keys)
			{
				TSParmEditor parmEditor = control as TSParmEditor;
				if (!(parmEditor.GetParmEditor() is TSEditor))
				{
					TSCheckBox tSCheckBox = (TSCheckBox)parmEditor.GetParmEditor();
					tSCheckBox.ReadOnly = bolReadOnly;
					continue;
				}
				TSEditor tSEditor = (TSEditor)parmEditor.GetParmEditor();
				tSEditor.ReadOnly = bolReadOnly;
			}
		}
		/// <summary>
		/// Builds three parallel lists joined by "\r", one entry per editor whose BOMParmCode is
		/// not empty. For example, codes "A\rB" go with values "5\r1" and verify flags "0\r0".
		/// Duplicate codes are kept.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetParmValuesStr(out string strCodes, out string strValues, out string strBOMDoorParmIsVerifyStr)
		{
			strCodes = "";
			strValues = "";
			strBOMDoorParmIsVerifyStr = "";
			foreach (Control control in this.panelMove1.DictControlRect.Keys)
			{
				TSParmEditor parmEditor = control as TSParmEditor;
				DataRow dataRow = ((Control)parmEditor.GetParmEditor()).Tag as DataRow;
				if (dataRow["BOMParmCode"].ToString() == "")
				{
					continue;
				}
				int num;
				if (dataRow["ParmCodeContent"] == DBNull.Value)
				{
					num = 0;
				}
				else
				{
					num = dataRow["ParmCodeContent"].ToString().Trim().Length;
				}
				int num2 = num;
				// The separator is keyed on strCodes being non-empty, so no separator comes before
				// the first entry.
				if (strCodes != "")
				{
					strCodes += "\r";
					strValues += "\r";
					strBOMDoorParmIsVerifyStr += "\r";
				}
				strCodes += dataRow["BOMParmCode"].ToString().Trim();
				if (!(parmEditor.GetParmEditor() is TSEditor))
				{
					// Check boxes are written as 1 or 0 rather than true or false.
					strValues += ((TSCheckBox)parmEditor.GetParmEditor()).Checked ? 1 : 0;
				}
				else
				{
					TSEditor tSEditor = (TSEditor)parmEditor.GetParmEditor();
					// EditValue is used only when ParmCodeContent has a trimmed length of 100 to
					// 109 and EditValue is not null; every other case uses the displayed Text.
					if (num2 < 100 || num2 > 109 || tSEditor.EditValue == null)
					{
						strValues += tSEditor.Text.Trim();
					}
					else
					{
						strValues += tSEditor.EditValue.ToString().Trim();
					}
				}
				strBOMDoorParmIsVerifyStr += "0";
			}
		}
		/// <summary>
		/// For each BOMParmCode, the first editor found wins and later duplicates are skipped. Text
		/// editors always give their displayed Text here, unlike GetParmValuesStr.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetParmValuesDict(out Dictionary<string, string> dictValue)
		{
			dictValue = new Dictionary<string, string>();
			foreach (Control control in this.panelMove1.DictControlRect.Keys)
			{
				TSParmEditor parmEditor = control as TSParmEditor;
				DataRow dataRow = ((Control)parmEditor.GetParmEditor()).Tag as DataRow;
				if (dataRow["BOMParmCode"].ToString() == "")
				{
					continue;
				}
				string text = dataRow["BOMParmCode"].ToString().Trim();
				if (dictValue.ContainsKey(text))
				{
					continue;
				}
				if (!(parmEditor.GetParmEditor() is TSEditor))
				{
					dictValue.Add(text, (((TSCheckBox)parmEditor.GetParmEditor()).Checked ? 1 : 0).ToString());
				}
				else
				{
					dictValue.Add(text, ((TSEditor)parmEditor.GetParmEditor()).Text.Trim());
				}
			}
		}
	}
}
