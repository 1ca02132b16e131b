/*
 * Moves door-parameter values between the controls in panelEx_ParmsTop and data. Each control's
 * Tag holds a DataRow that describes its parameter (BOMParmCode, BOMDoorParmID and related
 * fields), and every method walks the panel's controls and reads that row. SetParamEditorDoorValue
 * loads saved values from a view query into text boxes and check boxes, and SetParmEditorReadOnly
 * locks or unlocks them. The remaining methods read values back as "\r"-joined strings, a
 * code-to-value dictionary or a DataTable, and SetOldParamEditorValue writes a dictionary back in.
 * Check boxes travel as "1"/"0".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.BaseType;

using ZalveZa.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.CM.ParmModule
{
	public partial class TSBillParmPanelEx : TSAutoPanel
	{
        // Fields this class creates here, declared in no piece (lost with the designer piece).
        private Dictionary<string, Control> mParmEditSedDict;
		#region  料单的参数窗口

		/// <summary>
		/// 料单的参数编辑器设置
		/// </summary>
		public void SetParamEditorDoorValue()
		{
			// Without a page parameter dictionary there is nothing to load, and the controls keep
			// their current values.
			if (mPageParam == null)
			{
				return;
			}
			// A missing, empty or "0" header ID also leaves the controls as they are.
			if (mPageParam.ContainsKey("BOMDoorHeaderID") == false || mPageParam["BOMDoorHeaderID"] == "" || mPageParam["BOMDoorHeaderID"] == "0")
			{
				return;
			}

			// One query fetches every saved value for the header, and each control below narrows
			// it with RowFilter instead of querying again.
			DataView dv = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34901, "BOMDoorHeaderID=" + mPageParam["BOMDoorHeaderID"]);

			foreach (Control ctl in panelEx_ParmsTop.Controls)
			{
				// This is a return, not a continue: the whole loop stops at the first control that
				// is neither a TSTextBox nor a TSCheckBox, and later controls are left as they
				// are.
				if (!(ctl is TSTextBox) && !(ctl is TSCheckBox))
				{
					return;
				}
				DataRow dr = ctl.Tag as DataRow;

				if (ctl is TSTextBox)
				{
					dr = (ctl as TSTextBox).Tag as DataRow;
				}
				else
				{
					dr = (ctl as TSCheckBox).Tag as DataRow;
				}

				// The control's Tag row must carry BOMDoorParmID; this ID pairs the control with
				// its saved value row.
				Int64 intBOMDoorParmID = Convert.ToInt64(dr["BOMDoorParmID"]);
				bool bolShowImage = ClsConvert.ObjectToDecimal(dr["DoorParmShowImage"]) == 1;
				// Each pass replaces the previous filter; for example, ID 12 gives
				// "BOMDoorParmID=12".
				dv.RowFilter = "BOMDoorParmID=" + intBOMDoorParmID;
				// With no saved value, a text box is cleared to DBNull and a check box is
				// unchecked.
				if (dv.Count == 0)
				{
					if (ctl is TSTextBox)
					{
						(ctl as TSTextBox).Value4DB = DBNull.Value;
					}
					else
					{
						(ctl as TSCheckBox).Checked = false;
					}
					continue;
				}

				// A true IsDBTypeDiff colors the control blue.
				bool bolParmFormulaEnabled = false;
				if (dv[0]["IsDBTypeDiff"] != DBNull.Value)
				{
					bolParmFormulaEnabled = Convert.ToBoolean(dv[0]["IsDBTypeDiff"]);
				}
				if (dv[0]["NCodeClassID"] != DBNull.Value)
				{
					Convert.ToInt32(dv[0]["NCodeClassID"]);
				}
				Int64 intParmID;
				// A null NCodeItemID counts as 0, which skips the image lookup below.
				if (dv[0]["NCodeItemID"] != DBNull.Value)
				{
					intParmID = Convert.ToInt64(dv[0]["NCodeItemID"]);
				}
				else
				{
					intParmID = 0;
				}
				if (ctl is TSTextBox)
				{
					TSTextBox ed = ctl as TSTextBox;
					ed.Value4DB = dv[0]["BOMDoorParmValue"];
					if (bolParmFormulaEnabled)
					{
						ed.ForeColor = Color.Blue;
					}
					// An image is loaded only when there is an item ID and the Tag row's
					// DoorParmShowImage equals 1.
					if (intParmID > 0 && bolShowImage)
					{
						Image img = GetParmImageValue(intParmID);
						ed.SelectedImage = img;
					}
				}
				else
				{
					TSCheckBox ckb = ctl as TSCheckBox;
					int ival;
					// The value is trimmed at the end and must parse as an integer: "2 " checks
					// the box, while "0", "-1" and "abc" leave it unchecked.
					if (int.TryParse(dv[0]["BOMDoorParmValue"].ToString().TrimEnd(), out ival) == false)
					{
						ckb.Checked = false;
					}
					else
					{
						ckb.Checked = int.Parse(dv[0]["BOMDoorParmValue"].ToString().TrimEnd()) > 0;
					}
					if (bolParmFormulaEnabled)
					{
						ckb.ForeColor = Color.Blue;
					}
				}
			}
		}

        /// <summary>
        /// 设置参数编辑器是否可编辑
        /// </summary>
        public void SetParmEditorReadOnly(bool bolReadOnly)
        {
            // Editors and check boxes both take the same read-only flag.
            foreach (Control ctl in panelEx_ParmsTop.Controls)
            {
                if (ctl is TSEditor)
                {
                    TSEditor ed = ctl as TSEditor;
                    DataRow dr = ed.Tag as DataRow;
                    ed.ReadOnly = bolReadOnly;
                }
                else
                {
                    TSCheckBox ckb = ctl as TSCheckBox;
                    DataRow dr = ckb.Tag as DataRow;
                    if (dr["DoorParmUseType"] != DBNull.Value)
                    {
                        Convert.ToInt32(dr["DoorParmUseType"]);
                    }

                    ckb.ReadOnly = bolReadOnly;

                }
            }

        }

        /// <summary>
        /// 取得所有参数值
        /// </summary>
        public void GetParmValuesStr(out string strCodes, out string strValues, out string strBOMDoorParmIsVerifyStr)
        {
            // The separator "\r" goes only before the second and later entries, so codes A and B
            // with values 5 and checked give "A\rB", "5\r1" and "0\r0".
            strCodes = "";
            strValues = "";
            strBOMDoorParmIsVerifyStr = "";
            foreach (Control ctl in panelEx_ParmsTop.Controls)
            {
                DataRow dr = null;
                // A container with four child controls carries its parameter row on the fourth
                // child; any other control carries it in its own Tag.
                if (ctl.Controls.Count == 4)
                {
                    // This differs from GetParmValueTable, which treats any control with three or
                    // more children as a container and reads its last child.
                    dr = ctl.Controls[3].Tag as DataRow;
                }
                else
                {
                    dr = ctl.Tag as DataRow;
                }
                // Rows with an empty BOMParmCode are left out of all three strings, so the strings
                // stay aligned by position.
                if (dr["BOMParmCode"].ToString() != "")
                {
                    if (dr["ParmCodeContent"] != DBNull.Value)
                    {
                        Convert.ToInt32(dr["ParmCodeContent"].ToString().TrimEnd());
                    }
                    if (strCodes != "")
                    {
                        strCodes += "\r";
                        strValues += "\r";
                        strBOMDoorParmIsVerifyStr += "\r";
                    }
                    strCodes += dr["BOMParmCode"].ToString().TrimEnd();
                    if (ctl is TSEditor)
                    {
                        strValues += (ctl as TSEditor).Value4DB.ToString().TrimEnd();
                    }
                    else
                    {
                        TSCheckBox ckb = ctl as TSCheckBox;
                        // A checked box appends 1 and an unchecked box appends 0.
                        strValues += ckb.Checked ? 1 : 0;
                    }
                    // Each included parameter adds a "0" to the verify string.
                    strBOMDoorParmIsVerifyStr += "0";
                }
            }
        }

		#region 取得参数值字典
		/// <summary>
		/// 取得参数值字典
		/// </summary>
		public void GetParmValuesDict(out Dictionary<string, string> dictValue)
		{
			dictValue = new Dictionary<string, string>();
			foreach (Control ctl in panelEx_ParmsTop.Controls)
			{
				// Only TSEditor and TSCheckBox controls are read; all other controls are skipped.
				if (!(ctl is TSEditor) && !(ctl is TSCheckBox))
				{
					continue;
				}
				DataRow dr = null;
				if (ctl is TSEditor)
				{
					dr = (ctl as TSEditor).Tag as DataRow;
				}
				else
				{
					dr = ctl.Tag as DataRow;
				}
				string strParmCode;
				if (dr["BOMParmCode"].ToString() != "")
				{
					strParmCode = dr["BOMParmCode"].ToString().TrimEnd();
					// When several controls share a code, the first one wins and later ones are
					// skipped.
					if (dictValue.ContainsKey(strParmCode))
					{
						continue;
					}
					if (ctl is TSEditor)
					{
						dictValue.Add(strParmCode, (ctl as TSEditor).Value4DB.ToString().TrimEnd());
					}
					else
					{
						// Check boxes become "1" or "0", which matches what SetOldParamEditorValue
						// expects.
						dictValue.Add(strParmCode, (ctl as TSCheckBox).Checked ? "1" : "0");
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// 设置旧的参数编辑器的值
		/// </summary>
		/// <param name="dictValue">参数字典（键是参数代码，值是参数值/参数编码）</param>
		public void SetOldParamEditorValue(Dictionary<string, string> dictValue)
		{
			foreach (Control ctl in panelEx_ParmsTop.Controls)
			{
				DataRow dr = ctl.Tag as DataRow;
				if (ctl is TSEditor)
				{
					dr = (ctl as TSEditor).Tag as DataRow;
				}
				else
				{
					dr = (ctl as TSCheckBox).Tag as DataRow;
				}
				// Only codes present in the dictionary are applied; all other controls keep their
				// values.
				string strID = dr["BOMParmCode"].ToString().TrimEnd();
				if (dictValue.ContainsKey(strID))
				{
					string strVal = dictValue[strID];
					if (ctl is TSEditor)
					{

                        // Text is written only into an editor whose value is null or empty, so
                        // values already entered are kept; check boxes, by contrast, are always
                        // overwritten.
                        if((ctl as TSEditor).Value4DB== null || (ctl as TSEditor).Value4DB.ToString() =="")
                        {
                            (ctl as TSEditor).Value4DB = strVal;
                            (ctl as TSEditor).SelectedText = strVal;
                            (ctl as TSEditor).SelectedValue = strVal;
                            (ctl as TSEditor).Text = strVal;
                        }
					}
					else
					{
						(ctl as TSCheckBox).Checked = strVal == "0" ? false : true;
					}
				}
			}
		}

		#region 取得参数值表
		/// <summary>
		/// 取得参数值表
		/// </summary>
		/// <param name="dtParmValue">参数值表</param>
		public void GetParmValueTable(out DataTable dtParmValue)
		{
			// The code-to-control map is rebuilt on every call; on a shared BOMParmCode the first
			// control wins.
			mParmEditSedDict = new Dictionary<string, Control>();
			// The columns copy the Tag row's fields and add BOMParmValue, which holds the
			// control's current value.
			dtParmValue = new DataTable();

			dtParmValue.Columns.Add("BOMDoorParmID", typeof(Int64));
			dtParmValue.Columns.Add("BOMParmCode", typeof(string));
			dtParmValue.Columns.Add("BOMParmValue", typeof(string));
			dtParmValue.Columns.Add("DoorParmUseType", typeof(int));
			dtParmValue.Columns.Add("ParamFormula", typeof(string));
			dtParmValue.Columns.Add("BOMDoorParmFormula", typeof(string));
			dtParmValue.Columns.Add("ParmCodeContent", typeof(int));
			dtParmValue.Columns.Add("DoorParmDBType", typeof(int));
			dtParmValue.Columns.Add("UseSpecialParmFormula", typeof(bool));
			dtParmValue.Columns.Add("ColumnName", typeof(string));
			foreach (Control ctl in panelEx_ParmsTop.Controls)
			{
				Control ctlEditor = null;
				// A control with fewer than three children is the editor itself; otherwise its
				// last child is taken as the editor.
				if (ctl.Controls.Count < 3)
				{
					ctlEditor = ctl;
				}
				else
				{
					ctlEditor = ctl.Controls[ctl.Controls.Count - 1];
				}
				DataRow dr = ctlEditor.Tag as DataRow;
				// The code-to-control map keeps the first editor for each trimmed code.
				if (!mParmEditSedDict.ContainsKey(dr["BOMParmCode"].ToString().TrimEnd()))
					mParmEditSedDict.Add(dr["BOMParmCode"].ToString().TrimEnd(), ctlEditor);
				DataRow drNew = dtParmValue.NewRow();
				drNew["ColumnName"] = dr["ColumnName"];
				drNew["BOMParmCode"] = dr["BOMParmCode"];
				drNew["BOMDoorParmFormula"] = dr["BOMDoorParmFormula"];
				drNew["BOMDoorParmID"] = dr["BOMDoorParmID"];
				drNew["ParmCodeContent"] = dr["ParmCodeContent"];
				drNew["DoorParmUseType"] = dr["DoorParmUseType"];
				drNew["UseSpecialParmFormula"] = dr["UseSpecialParmFormula"];
				drNew["ParamFormula"] = dr["ParamFormula"];
				drNew["DoorParmDBType"] = dr["DoorParmDBType"];
				string strValue;
				if (ctlEditor is TSEditor)
				{
					// The value is taken without TrimEnd, unlike in the string and dictionary
					// readers.
					strValue = (ctlEditor as TSEditor).Value4DB.ToString();
				}
				else
				{
					if ((ctlEditor as TSCheckBox).Checked == false)
					{
						strValue = "0";
					}
					else
					{
						strValue = "1";
					}
				}
				drNew["BOMParmValue"] = strValue;
				dtParmValue.Rows.Add(drNew);
				// Calling AcceptChanges after each add marks the row Unchanged, so the returned
				// table holds no pending Added rows.
				dtParmValue.AcceptChanges();
			}
		}

		#endregion

		#endregion
	}
}
