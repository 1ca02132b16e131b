/*
 * Drives the result grid of the data permission screen. It copies the current selection from the
 * PermissionData_Query presentation into fields and derives a level from which of field name,
 * parent group code and group code are filled in. That level then sets the inherit and all-data
 * checkboxes, the visible columns and the values written into edited rows.
 * grdMain_CellValueChanged writes the values last captured by OnGridSetDataSource or
 * grdMain_RowsAdded. After binding, the grid ends with a blank row whose FieldLevel is null, and
 * CheckParentState leaves that row in place.
 */
using System;
using System.Collections.Generic;
using ZalveZa.BaseType;
using ZalveZa.Adapter;
using ZalveZa.SBBase.Presentation;
using System.Windows.Forms;
using System.Data;

namespace ZalveZa.SBBase.Adapter
{
    /// <summary>
    /// PermissionData_Result
    /// <summary>
    public partial class PermissionData_Result : AdapterResultGrid
    {

        //代码开始
        //-----------------------------------------------------
		string _FieldName = "";
		string _ParentOperationGroupCode = "";
		string _ParentOperationGroup = "";
		string _OperationGroupCode = "";
		string _OperationGroup = "";
		int _UserGroupID = 0;
		int _UserID = 0;
		string _AuthorizeObject = "";
		//Field End
        //-----------------------------------------------------

        /// <summary>
        /// grdMain RowsAdded
        /// <summary>
        private void grdMain_RowsAdded(object e, DataGridViewRowsAddedEventArgs o)
        {

			// Refreshes the cached selection whenever rows are added. Unlike OnGridSetDataSource,
			// it leaves _ParentOperationGroup and _OperationGroup as they were.
			PermissionData_Query p = Presentation as PermissionData_Query;

			_FieldName = p.FieldName;	 
			_ParentOperationGroupCode = p.ParentOperationGroupCode;
			_OperationGroupCode = p.OperationGroupCode;
			_UserGroupID = p.UserGroupID;  
			_UserID = p.UserID;	
			_AuthorizeObject = p.AuthorizeObject;	  
			//Set Value End
            //-----------------------------------------------------
        }

        /// <summary>
        /// Grid绑定数据源
        /// <summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
			// Captures the presentation's current selection, so the level, the column layout and
			// the row stamping below all use the same values.
			PermissionData_Query p = Presentation as PermissionData_Query;

			_FieldName = p.FieldName;
			_ParentOperationGroupCode = p.ParentOperationGroupCode;
			_ParentOperationGroup = p.ParentOperationGroup;
			_OperationGroupCode = p.OperationGroupCode;
			_OperationGroup = p.OperationGroup;
			_UserGroupID = p.UserGroupID;
			_UserID = p.UserID;
			_AuthorizeObject = p.AuthorizeObject;

			//_FieldLevel   0-Table  1-FieldGroup  2-Field
			if (_FieldName == "" && _ParentOperationGroupCode == "" && _OperationGroupCode == "")
			{
				// Nothing selected and a field name alone both count as level 0.
				_FieldLevel = 0;
			}
			else if (_FieldName != "" && _ParentOperationGroupCode == "" && _OperationGroupCode == "")
			{
				_FieldLevel = 0;
			}
			else if (_FieldName != "" && _ParentOperationGroupCode != "" && _OperationGroupCode == "")
			{
				// Example: FieldName "X" with ParentOperationGroupCode "P" and an empty
				// OperationGroupCode gives level 1. A combination no branch matches, such as an
				// empty FieldName with a parent code, leaves _FieldLevel at its previous value.
				_FieldLevel = 1;
			}
			else if (_FieldName != "" && _ParentOperationGroupCode != "" && _OperationGroupCode != "")
			{
				_FieldLevel = 2;
			}

			bool RightByParent;
			bool HasAllDataPermission;

			//修改模式
			if (dvResult.Count > 0)
			{
				// Edit mode: the checkbox states come from the first returned row, including its
				// stored FieldLevel, not from the level derived above.
				int FieldLevel = Convert.ToInt32(dvResult[0]["FieldLevel"]);
				RightByParent = Convert.ToBoolean(dvResult[0]["RightByParent"]);
				HasAllDataPermission = Convert.ToBoolean(dvResult[0]["HasAllDataPermission"]);

				this.SetControlEnabled(FieldLevel, RightByParent, HasAllDataPermission);
			}
			//新增模式
			else
			{
				// Add mode: level 0 turns inheritance off and other levels default to inheriting,
				// while all-data permission defaults to on.
				RightByParent = (_FieldLevel == 0 ? false : true);
				HasAllDataPermission = true;
				this.SetControlEnabled(_FieldLevel, RightByParent, HasAllDataPermission);
			}

			base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);

			// Appends a blank row when there are no results, or when the last row is a real
			// permission row with a non-null FieldLevel, so one empty row stays at the end.
			if (dvResult.Count == 0)
			{
				DataTable dt;
				dt = dvResult.Table;
				dt.Rows.Add(dt.NewRow());
			}
			else
			{
				DataTable dt;
				dt = dvResult.Table;

				//FieldLevel为空，表最后一行
				if (dt.Rows[dt.Rows.Count - 1]["FieldLevel"] != DBNull.Value)
				{
					dt.Rows.Add(dt.NewRow());
				}
			}

			// RightByParent is set for all rows at once by SetUserDetailCellColor, so its column
			// stays hidden at every level.
			grdMain.Columns["RightByParent"].Visible = false;

			// With no field selected, field name and caption are shown. With a field name only,
			// all four columns are hidden. Level 1 shows the parent group, and level 2 shows both
			// groups.
			if (_FieldName == "" && _ParentOperationGroupCode == "" && _OperationGroupCode == "")
			{
				grdMain.Columns["FieldName"].Visible = true;
				grdMain.Columns["FieldCaption"].Visible = true;
				grdMain.Columns["ParentOperationGroup"].Visible = false;
				grdMain.Columns["OperationGroup"].Visible = false;
			}
			else if (_FieldName != "" && _ParentOperationGroupCode == "" && _OperationGroupCode == "")
			{
				grdMain.Columns["FieldName"].Visible = false;
				grdMain.Columns["FieldCaption"].Visible = false;
				grdMain.Columns["ParentOperationGroup"].Visible = false;
				grdMain.Columns["OperationGroup"].Visible = false;
			}
			else if (_FieldName != "" && _ParentOperationGroupCode != "" && _OperationGroupCode == "")
			{
				grdMain.Columns["FieldName"].Visible = false;
				grdMain.Columns["FieldCaption"].Visible = false;
				grdMain.Columns["ParentOperationGroup"].Visible = true;
				grdMain.Columns["OperationGroup"].Visible = false;
			}
			else if (_FieldName != "" && _ParentOperationGroupCode != "" && _OperationGroupCode != "")
			{
				grdMain.Columns["FieldName"].Visible = false;
				grdMain.Columns["FieldCaption"].Visible = false;
				grdMain.Columns["ParentOperationGroup"].Visible = true;
				grdMain.Columns["OperationGroup"].Visible = true;
			}
        }


		/// <summary>
		/// grdMain CellValueChanged
		/// <summary>
		private void grdMain_CellValueChanged(object e, DataGridViewCellEventArgs o)
		{
            // Reads the row through the bound DataView at the grid's row index, so this relies on
            // grid rows and view rows staying in the same order.
            DataView dv = (DataView)grdMain.DataSource;
			int iRowIndex = o.RowIndex;
			string sColumnName = grdMain.Columns[o.ColumnIndex].Name;
            DataRowView v = dv[iRowIndex];

            DataGridViewCellCollection c = grdMain.Rows[iRowIndex].Cells;

			bool RightDataQuery;
            bool RightDataUpdate;
            bool RightDataDelete;

			// A null flag counts as false.
			if (v["RightDataQuery"] != DBNull.Value)
				RightDataQuery = Convert.ToBoolean(v["RightDataQuery"]);
			else
				RightDataQuery = false;

			if (v["RightDataUpdate"] != DBNull.Value)
				RightDataUpdate = Convert.ToBoolean(v["RightDataUpdate"]);
			else
				RightDataUpdate = false;

			if (v["RightDataDelete"] != DBNull.Value)
				RightDataDelete = Convert.ToBoolean(v["RightDataDelete"]);
			else
				RightDataDelete = false;

			// Keeps query permission implied by update and delete: clearing query clears both, and
			// setting either one sets query.
			if (sColumnName == "RightDataQuery")
			{
				if (RightDataQuery == false)
				{
					c["RightDataUpdate"].Value = false;
					c["RightDataDelete"].Value = false;
				}
				return;
			}
			else if (sColumnName == "RightDataUpdate")
			{
				if (RightDataUpdate == true)
				{
					c["RightDataQuery"].Value = true;
				}
				return;
			}
			else if (sColumnName == "RightDataDelete")
			{
				if (RightDataDelete == true)
				{
					c["RightDataQuery"].Value = true;
				}
				return;
			}
			else if (sColumnName == "PermissionFieldLogic")
			{
				// Editing the logic column stamps the row with the cached level and selection,
				// tying the row to the current context.
				c["FieldLevel"].Value = _FieldLevel;
				c["FieldName"].Value = _FieldName;
				c["ParentOperationGroupCode"].Value = _ParentOperationGroupCode;
				c["ParentOperationGroup"].Value = _ParentOperationGroup;
				c["OperationGroupCode"].Value = _OperationGroupCode;
				c["OperationGroup"].Value = _OperationGroup;
				c["UserGroupID"].Value = _UserGroupID;
				c["UserID"].Value = _UserID;
				c["AuthorizeObject"].Value = _AuthorizeObject;
			}
		}

        /// <summary>
        /// 设置所有行的继承父级权限标志，并更新状态
        /// </summary>
        internal void SetUserDetailCellColor(bool e, bool o)
        {
            // Marks every row in the view as inheriting or not, according to e. The status becomes
            // _Approved when e or o is true, and _Edit only when both are false.
            DataView dv = (DataView)grdMain.DataSource;

            int i = 0;

            while (i < dv.Count)
            {
                dv[i]["RightByParent"] = e;
                i++;
            }

            if (e == true)
            {
                this.ChangeStatusByParent("_Approved");
            }
            else
            {
                if (o == true)
                    this.ChangeStatusByParent("_Approved");
                else
                    this.ChangeStatusByParent("_Edit");
            }
        }

        /// <summary>
        /// 经过UserGroup复选框状态修改查看权限与可修改权限面板状态
        /// </summary>
        internal void SetControlEnabled(int FieldLevel, bool RightByParent, bool HasAllDataPermission)
        {
            PermissionData_Query p = this.Presentation as PermissionData_Query;
            CheckBox chkRightByParent = p.chkRightByParent;
            CheckBox chkHasAllDataPermission = p.chkHasAllDataPermission;

            // At level 0 the inherit checkbox is disabled, matching the add-mode default of no
            // inheritance.
            if (FieldLevel == 0)
                chkRightByParent.Enabled = false;
            else
                chkRightByParent.Enabled = true;

            // Base_TimerKeyPress is false while the checkboxes are assigned and set to true
            // afterward, bracketing these programmatic changes.
            p.Base_TimerKeyPress = false;

            chkRightByParent.Checked = RightByParent;
            chkHasAllDataPermission.Checked = HasAllDataPermission;

            p.Base_TimerKeyPress = true;
        }

        /// <summary>
        /// 父级为继承权限时，删除已有的权限行
        /// </summary>
        internal void CheckParentState(bool e)
        {
            // When e is true, every row with a FieldLevel is deleted and the status is set to
            // _Approved, while the blank row with a null FieldLevel stays.
            if (e == true)
            {
                DataView dv = (DataView)grdMain.DataSource;
                int i = 0;

                if (dv != null)
                {
                    while (i < dv.Count)
                    {
                        if (dv[i]["FieldLevel"] != DBNull.Value)
                        {
                            dv[i].Delete();
                            // Under the view's default current-rows filter a deleted row drops
                            // out, so the next row moves into index i. Stepping back lets the i++
                            // below revisit that index.
                            i--;
                        }
                        i++;
                    }
                }

                this.ChangeStatusByParent("_Approved");
            }
            else
            {
                this.ChangeStatusByParent("_Edit");
            }
        }
    }

}
