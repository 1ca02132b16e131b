/*
 * Edits a user group and its membership. PlaceControl puts the UserGroup, Description and
 * IsAdminGroup editors at fixed spots in panelUserGroup. PageFormBindEditor fills listBoxLeft with
 * the group's member rows and listBoxRight with every other user row. The Add, Remove and Goto
 * methods move rows between the lists or search them. OnReadFieldsValue then writes the member IDs
 * still in listBoxLeft into the record's UserIDStr column for saving.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using ZalveZa.Helper;
using ZalveZa.Data;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.UIControl;
using CYSAREX.Data.Contants;

namespace ZalveZa.SBBase.Adapter
{
    /// <summary>
    /// 将共有的控件草拟在这里面描述
    /// 使包含该Adapter的Page普通控件中不需要有Editor控件
    /// </summary>
    public class UserGroup_Field : AdapterFieldBase
    {
        /// <summary>
        /// Editors are captured as PlaceControl receives them; each stays null if its field is
        /// never placed or its control is not an ITSEditor.
        /// </summary>
        private ITSEditor editorUserGroup;
        private ITSEditor editorIsAdminGroup;
        private ITSEditor editorDescription;
        private Panel panelUserGroup;
        private GroupBox groupUser;
        private ListBox listBoxLeft;
        private ListBox listBoxRight;

        /// <summary>
        /// Only stores the host controls; nothing is laid out until PlaceControl is called.
        /// </summary>
        public UserGroup_Field(Panel panelUserGroup, GroupBox groupUser, ListBox listBoxLeft, ListBox listBoxRight)
        {
            this.listBoxLeft = listBoxLeft;
            this.panelUserGroup = panelUserGroup;
            this.groupUser = groupUser;
            this.listBoxRight = listBoxRight;

        }

        /// <summary>
        /// Only groupUser's layout is resumed; panelUserGroup is not suspended or resumed here.
        /// </summary>
        protected internal override void PageResumeLayout(bool performLayout)
        {
            groupUser.ResumeLayout(performLayout);
        }

        protected internal override void PageSuspendLayout()
        {
            groupUser.SuspendLayout();
        }

        /// <summary>
        /// Group collapse, expand, group creation and group visibility do nothing here, because the
        /// editors are placed by fixed coordinates.
        /// </summary>
        public override void CollapseGroup(int iGroupSeq)
        {
        }

        public override void CreateGroupControl(string groupName, int groupIndex, int column, int row, int columnSpan, int rowSpan)
        {

        }

        public override void ExpandGroup(int iGroupSeq)
        {
        }

        /// <summary>
        /// Packs the placement arguments and forwards them to the private overload, which uses only
        /// the control and field name.
        /// </summary>
        public override void PlaceControl(Control ctrl, string fieldName, bool isToEditor, int groupIndex, int column,
            int row, int columnSpan, int rowSpan)
        {
            PlaceControlEventArgs peArgs = new PlaceControlEventArgs(ctrl, fieldName, isToEditor,
                groupIndex, column, row, columnSpan, rowSpan);

            PlaceControl(peArgs);
        }

        /// <summary>
        /// Any field other than the three named here is not added to any container. With a 600-wide
        /// panel, UserGroup gets width min(398, 285) = 285 and ends at x 297, where IsAdminGroup
        /// starts with width 295. Description spans 576 below them.
        /// </summary>
        private void PlaceControl(PlaceControlEventArgs e)
        {
            Control control = e.Control;
            string fieldName = e.FieldName;

            if (fieldName == "UserGroup")
            {
                editorUserGroup = control as ITSEditor;

                control.Location = new Point(12, 6);
                control.Size = new Size(Math.Min(panelUserGroup.Width - 202, 297 - 12), 23);
                panelUserGroup.Controls.Add(control);
            }
            else if (fieldName == "Description")
            {
                editorDescription = control as ITSEditor;

                control.Location = new Point(12, 35);
                control.Size = new Size(panelUserGroup.Width - 24, 23);
                panelUserGroup.Controls.Add(control);
            }
            else if (fieldName == "IsAdminGroup")
            {
                editorIsAdminGroup = control as ITSEditor;

                control.Location = new Point(297, 6);
                control.Size = new Size(panelUserGroup.Width - 305, 23);
                panelUserGroup.Controls.Add(control);
            }
        }

        protected override void ResetEditorVisibleByGroup()
        {

        }

        /// <summary>
        /// The base class handles the record first, then both lists are rebuilt from the same
        /// record.
        /// </summary>
        protected override void OnSetFieldsValue(SetFieldsValueEventArgs e)
        {
            DataRow drData = e.DataRecord;
            base.OnSetFieldsValue(e);
            PageFormBindEditor(drData);
        }

        /// <summary>
        /// A null record leaves userGroupId at 0, so the member query filters on UserGroupID = 0.
        /// </summary>
        private void PageFormBindEditor(DataRow drUserGroup)
        {
            int iErrCode = 0;
            enDataProxyError tsDataProxyCode = default(enDataProxyError);
            string strError = "";

            int userGroupId = 0;
            DataView dvAllUserData;
            DataView dvUserIDData;
            string lstString;

            if (drUserGroup != null)
            {
                userGroupId = Convert.ToInt32(drUserGroup["UserGroupID"]);
            }

            dvAllUserData = WSSynCaller.GetOnePage(false, 1000, "", ref iErrCode, ref tsDataProxyCode, ref strError);
            dvUserIDData = WSSynCaller.GetOnePage(false, 1300, "UserGroupID = " + userGroupId, ref iErrCode, ref tsDataProxyCode, ref strError);
            // Checks the shared error values once, after both queries have run.
            WinFunction.ParseDBReturn(iErrCode, tsDataProxyCode, strError);

            // Builds a comma list of member IDs, e.g. "3, 7, 12", for the filter below.
            lstString = "";
            for (int i = 0; i < dvUserIDData.Count; i++)
            {
                if (lstString != "")
                {
                    lstString += ", ";
                }
                lstString += dvUserIDData[i]["UserID"].ToString().TrimEnd();
            }

            // Refilled, not added to: a new group's save (also a refused one) binds them again after
            // OnEditorCreated.
            listBoxLeft.Items.Clear();
            listBoxRight.Items.Clear();
            // Items are DataRowView objects, so these members select the row's LoginNameCurr and
            // UserID columns.
            listBoxLeft.DisplayMember = "LoginNameCurr";
            listBoxLeft.ValueMember = "UserID";

            for (int i = 0; i < dvUserIDData.Count; i++)
            {
                listBoxLeft.Items.Add(dvUserIDData[i]);
            }

            listBoxRight.DisplayMember = "LoginNameCurr";
            listBoxRight.ValueMember = "UserID";

            // The filter is set only when the group has at least one member. With no members,
            // listBoxRight shows every row of dvAllUserData, e.g. "UserID not in ( 3, 7, 12 )" is
            // skipped entirely.
            if (lstString != "")
            {
                dvAllUserData.RowFilter = "UserID not in ( " + lstString + " )";
            }

            for (int i = 0; i < dvAllUserData.Count; i++)
            {
                listBoxRight.Items.Add(dvAllUserData[i]);
            }
        }

        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();

            // In add mode no record is set when the page opens, so OnSetFieldsValue binds the lists
            // only when a save reads the record back. They are filled here with no members first.
            if (this.PageStatus == "_Add")
            {
                this.PageFormBindEditor(null);
            }
        }

        protected override void OnReadFieldsValue(ReadFieldsValueEventArgs e)
        {
            //管理员组标志没有编辑器，基类以画面参数或其默认值0写入记录，而已有用户组记录的布尔列存不进0：已有用户组以画面参数保留自己的标志
            object isAdminGroup = e.DataRecord == null ? DBNull.Value : e.DataRecord["IsAdminGroup"];
            // Setting the page parameter before calling base lets the base class write the
            // record's own flag back instead of a default.
            if (isAdminGroup != DBNull.Value) this.PageParms["IsAdminGroup"] = isAdminGroup.ToString();
            base.OnReadFieldsValue(e);

            // The member list travels as an extra string column, added to the record's table the
            // first time it is needed.
            DataRow drData = e.DataRecord;

            if (!drData.Table.Columns.Contains("UserIDStr"))
            {
                drData.Table.Columns.Add("UserIDStr", typeof(String));
            }

            string userIDStr = string.Empty;

            // Reads listBoxLeft in its current order, including rows moved in by DobtnRemove. With
            // members 3 and 12 this gives "3, 12"; with no members it gives an empty string.
            for (int i = 0; i < this.listBoxLeft.Items.Count; i++)
            {
                if (userIDStr != "")
                {
                    userIDStr += ", ";
                }

                userIDStr += ((DataRowView)this.listBoxLeft.Items[i])["UserID"].ToString().TrimEnd();
            }

            drData["UserIDStr"] = userIDStr;
        }

        #region Button Method
        /// <summary>
        /// Moves the first selected row of listBoxRight to the end of listBoxLeft. Selection shifts
        /// to the next row, or to the previous one if the moved row was last. For example, with A,
        /// B, C and C selected, B becomes selected and C is appended to listBoxLeft. A sole row
        /// leaves no neighbour to select.
        /// </summary>
        internal void DobtnRemove()
        {
            DataRowView drv = null;
            DataRowView lastSel = null;
            int index;

            if (this.listBoxRight.SelectedItems.Count <= 0)
            {
                return;
            }

            lastSel = this.listBoxRight.SelectedItems[0] as DataRowView;

            for (index = 0; index < this.listBoxRight.Items.Count; index++)
            {
                drv = this.listBoxRight.Items[index] as DataRowView;
                if (drv == lastSel)
                {
                    if (index != this.listBoxRight.Items.Count - 1)
                    {
                        this.listBoxRight.SelectedItem = this.listBoxRight.Items[index + 1];
                    }
                    else if (index != 0)
                    {
                        this.listBoxRight.SelectedItem = this.listBoxRight.Items[index - 1];
                    }

                    this.listBoxRight.Items.Remove(drv);
                    this.listBoxLeft.Items.Add(drv);
                    return;
                }
            }
        }

        /// <summary>
        /// Mirror of DobtnRemove: moves the first selected row of listBoxLeft to the end of
        /// listBoxRight, with the same rule for picking the next selection.
        /// </summary>
        internal void DobtnAdd()
        {
            DataRowView drv = null;
            DataRowView lastSel = null;
            int index;

            if (this.listBoxLeft.SelectedItems.Count <= 0)
            {
                return;
            }

            lastSel = this.listBoxLeft.SelectedItems[0] as DataRowView;

            for (index = 0; index < this.listBoxLeft.Items.Count; index++)
            {
                drv = this.listBoxLeft.Items[index] as DataRowView;
                if (drv == lastSel)
                {
                    if (index != this.listBoxLeft.Items.Count - 1)
                    {
                        this.listBoxLeft.SelectedItem = this.listBoxLeft.Items[index + 1];
                    }
                    else if (index != 0)
                    {
                        this.listBoxLeft.SelectedItem = this.listBoxLeft.Items[index - 1];
                    }

                    this.listBoxLeft.Items.Remove(drv);
                    this.listBoxRight.Items.Add(drv);
                    return;
                }
            }
        }

        /// <summary>
        /// Finds the next row whose trimmed, lowercased LoginNameCurr starts with strLocLeft. The
        /// search begins after the current selection and wraps around up to and including it. The
        /// prefix itself is not lowercased, so a prefix with uppercase letters never matches.
        /// </summary>
        public void GotoLeftSelectedUser(string strLocLeft)
        {
            DataRowView drv = null;
            DataRowView db = null;
            int selIndex = 0;

            if (this.listBoxLeft.SelectedItems.Count > 0)
            {
                drv = this.listBoxLeft.SelectedItems[0] as DataRowView;

                for (int i = 0; i < this.listBoxLeft.Items.Count; i++)
                {
                    db = this.listBoxLeft.Items[i] as DataRowView;
                    if (db == drv)
                    {
                        selIndex = i;
                        break;
                    }
                }

                // The selection is cleared before searching, so the list ends with nothing
                // selected if no row matches.
                this.listBoxLeft.SelectedItem = null;
            }

            // With no selection, selIndex stays 0 and the search starts at index 1. With ann, bob,
            // anna, ann selected and prefix "an", anna is found. Calling again from anna wraps
            // round to ann.
            for (int i = selIndex + 1; i < this.listBoxLeft.Items.Count; i++)
            {
                db = this.listBoxLeft.Items[i] as DataRowView;
                if (db.Row["LoginNameCurr"].ToString().TrimEnd().ToLower().StartsWith(strLocLeft))
                {
                    this.listBoxLeft.SelectedItem = db;
                    return;
                }
            }

            // The wrap-around pass also checks the current row, so a lone match is selected again.
            for (int i = 0; i < selIndex + 1 && i < this.listBoxLeft.Items.Count; i++)
            {
                db = this.listBoxLeft.Items[i] as DataRowView;
                if (db.Row["LoginNameCurr"].ToString().TrimEnd().ToLower().StartsWith(strLocLeft))
                {
                    this.listBoxLeft.SelectedItem = db;
                    return;
                }
            }
        }

        /// <summary>
        /// Same search as GotoLeftSelectedUser, applied to listBoxRight.
        /// </summary>
        internal void GotoRightSelectedUser(string strLocRight)
        {
            DataRowView drv = null;
            DataRowView db = null;
            int selIndex = 0;

            if (this.listBoxRight.SelectedItems.Count > 0)
            {
                drv = this.listBoxRight.SelectedItems[0] as DataRowView;

                for (int i = 0; i < this.listBoxRight.Items.Count; i++)
                {
                    db = this.listBoxRight.Items[i] as DataRowView;
                    if (db == drv)
                    {
                        selIndex = i;
                        break;
                    }
                }

                this.listBoxRight.SelectedItem = null;
            }

            for (int i = selIndex + 1; i < this.listBoxRight.Items.Count; i++)
            {
                db = this.listBoxRight.Items[i] as DataRowView;
                if (db.Row["LoginNameCurr"].ToString().TrimEnd().ToLower().StartsWith(strLocRight))
                {
                    this.listBoxRight.SelectedItem = db;
                    return;
                }
            }

            for (int i = 0; i < selIndex + 1 && i < this.listBoxRight.Items.Count; i++)
            {
                db = this.listBoxRight.Items[i] as DataRowView;
                if (db.Row["LoginNameCurr"].ToString().TrimEnd().ToLower().StartsWith(strLocRight))
                {
                    this.listBoxRight.SelectedItem = db;
                    return;
                }
            }
        }
        #endregion

    }
}
