/*
 * Binds an operator's edit page: it places each field editor into fixed group boxes, loads the
 * operator's assigned user groups into a left list with the remaining groups in a right list, and
 * handles the password and confirmation boxes. When a record is loaded, OnSetFieldsValue fills the
 * editors, sets the password boxes and rebuilds both group lists. When the page is read back into
 * a record, OnReadFieldsValue writes the left list's group IDs and a password-changed flag into
 * extra columns and passes the password through LoginPassword.GetHashString. Outside add mode,
 * focus and key-press handlers swap a placeholder in and out of the password boxes and track
 * whether each box was typed into. The editor fields stay null until PlaceControl has routed the
 * matching field, so the methods that use them depend on placement having already run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using CYSAREX.Data.Contants;
using ZalveZa.UIBase_Perm;
using ZalveZa.Adapter;
using ZalveZa.Presentation;
using ZalveZa.SBBase;
using ZalveZa.SBBase.Presentation;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.Data;
using ZalveZa.AppConfig;
using ERP.Win.Encryptor;
using ZalveZa.BaseType;

namespace ZalveZa.SBBase.Adapter
{
    /// <summary>
    /// 操作员基本信息adapter类
    /// </summary>
    public partial class User_Field : AdapterFieldBase
    {
        //定义对象变量
        private User_Button cUserBtnAdapter;                //页面的按钮adapter
        /// <summary>
        /// Each editor reference is set in OnPlaceFieldControl when its field name is placed, and
        /// it stays null until then.
        /// </summary>
        private TSEditor ceEmployeeNCodeID;                 // 员工
        private ITSEditor ceParentUserID;                   // 上级操作员
        private ITSEditor ceUserPWord1;                     // 密码
        private ITSEditor ceUserPWord2;                     // 密码确认
        private ITSEditor ceUserLogon;                      // 操作员登录代码
        private TSEditor ceDescription;                     // 备注
        private ITSEditor ceIsForbidLogin;                  // 是否禁止登陆
        private ITSEditor ceHaveUserManagePermission;       // 操作员管理权限
        private ITSEditor ceBrowseOtherUserPermission;      // 浏览其他操作员权限
        private ITSEditor cePermitEditor;                   // 导出、报表等权限
        private GroupBox gUser;                             // 个人信息资料
        private GroupBox gPermission;                       // 限制权限
        private GroupBox gPassword;                         // 登录密码
        /// <summary>
        /// The four containers come from the constructor. The placement and layout methods use them
        /// without null checks.
        /// </summary>
        private Panel pnlContainer;                         // 加载页面panel
        /// <summary>
        /// Items in both lists are DataRowView rows with UserGroup as display text and UserGroupID
        /// as value, and the move buttons pass rows between the two lists.
        /// </summary>
        private ListBox lbUserGroupIDLeft;                  // 已选班组容器
        private ListBox lbUserGroupIDRight;                 // 可选班组容器

        //密码输入状态变量
        private bool bDelBtn;                               // 是否在密码中输入过
        /// <summary>
        /// These two flags are set only by the key-press handlers, which are attached only outside
        /// add mode. They stay true for the life of the adapter once set.
        /// </summary>
        private bool bDelItem;                              // 是否在密码确认中输入过
        /// <summary>
        /// Set to true just before each assignment of text from code, and cleared by either
        /// key-press handler. No other method in this class reads it.
        /// </summary>
        private bool bExceptItem;                           // 密码文本由程序设置

        /// <summary>
        /// 构造函数
        /// </summary>
        public User_Field(GroupBox groupUser, GroupBox groupPassword, GroupBox groupPermission, Panel panelActive, ListBox listBoxLeft, ListBox listBoxRight)
        {
            // The constructor only stores the given containers. Field controls are added to them
            // later through PlaceControl.
            InitializeAdapter();

            // 赋值pnContainer容器
            this.pnlContainer = panelActive;
            // 赋值gUser容器
            this.gUser = groupUser;
            // 赋值gPassword容器
            this.gPassword = groupPassword;
            // 赋值gPermission容器
            this.gPermission = groupPermission;

            // 赋值lbUserGroupIDLeft容器
            this.lbUserGroupIDLeft = listBoxLeft;
            // 赋值lbUserGroupIDRight容器
            this.lbUserGroupIDRight = listBoxRight;
        }

        /// <summary>
        /// 操作人登录账号
        /// </summary>
        public string LoginNameCurr
        {
            get
            {
                // Trailing spaces are removed so that padded database values compare equal to what
                // was typed.
                return Convert.ToString(ceUserLogon.Text).TrimEnd();
            }
        }

        /// <summary>
        /// 员工，没有值的时候返回0
        /// </summary>
        public long EmployeeNCodeID
        {
            get
            {
                // A DBNull value, meaning no employee is chosen, is reported as 0 rather than
                // thrown by the conversion.
                if (ceEmployeeNCodeID.Value4DB != DBNull.Value)
                {
                    return Convert.ToInt64(ceEmployeeNCodeID.Value4DB);
                }
                return 0;
            }
            set
            {
                // The value is stored as a long, so a value of 0 is written as 0 and not as
                // DBNull.
                ceEmployeeNCodeID.Value4DB = Convert.ToInt64(value);
            }
        }

        /// <summary>
        /// 改变页面状态
        /// </summary>
        protected override void OnChangeFieldsStatus(ZalveZa.Presentation.ChangeFieldsStatusEventArgs e)
        {
            // The base runs first and the mask character is applied after it, so both password
            // boxes show '*' whatever status the base has just set. Each box is checked for null
            // because it exists only once its field has been placed.
            base.OnChangeFieldsStatus(e);

            if (ceUserPWord1 != null)
            {
                ceUserPWord1.PasswordChar = '*';
            }
            if (ceUserPWord2 != null)
            {
                ceUserPWord2.PasswordChar = '*';
            }
        }

        /// <summary>
        /// 重写基类的OnSetFieldsValue()方法--
        /// 添加加载页面时的要用到的数据和显示的TEXT
        /// </summary>
        /// <param name="e">包含事件数据的 SetFieldsValueEventArgs。</param>
        protected override void OnSetFieldsValue(ZalveZa.Presentation.SetFieldsValueEventArgs e)
        {
            DataRow aRow = (DataRow)e.DataRecord;
            // Both boxes are read before the base call, because the base overwrites the editors
            // from the record and would otherwise lose what was typed in add mode.
            string[] typedPWords = { ceUserPWord1.Text, ceUserPWord2.Text };

            base.OnSetFieldsValue(e);

            //加载时密码控件显示占位字符（在基类写入记录中的密码之后）；新增操作员的保存读回记录时（如用户名被拒后），记录中的密码已加密，两控件保留输入的密码
            bExceptItem = true;
            ceUserPWord1.Text = this.PageStatus == "_Add" ? typedPWords[0] : "***************";
            bExceptItem = true;
            ceUserPWord2.Text = this.PageStatus == "_Add" ? typedPWords[1] : "***************";

            // Both references are fetched on first use and then cached in fields. The button
            // adapter is taken from the PresentationEdit presentation and cast with as, so it is
            // null if that adapter is not a User_Button.
            if (currEditPresentation == null)
            {
                currEditPresentation = Presentation as User_Edit;
            }
            if (this.cUserBtnAdapter == null)
            {
                this.cUserBtnAdapter = ((PresentationEdit)this.Presentation).AdapterButton as User_Button;
            }

            // The group lists are rebuilt from aRow's UserID on every load. For a new operator
            // read back after a save, this replaces the lists that were bound with no row when the
            // editors were created.
            BindUserGroup(aRow);

            //非当前登录操作员且没有修改密码权限时，不能修改密码
            if (ceUserLogon.Value4DB.ToString() != Settings.LoginName
                && !PerformVerifyPermission.VerifyHasPermissionByOptCode("Q10036_EditUserPW"))
            {
                // This runs only when the loaded login differs from Settings.LoginName and the
                // Q10036_EditUserPW check fails. Both boxes are disabled and the password group's
                // caption is blanked.
                ceUserPWord1.Enabled = false;
                ceUserPWord2.Enabled = false;
                gPassword.Text = "";
            }
        }
        
        /// <summary>
        /// 加载操作员班组到左侧ListBox，其余班组到右侧ListBox
        /// </summary>
        /// <param name="aRow"></param>
        private void BindUserGroup(DataRow aRow)
        {
            // With no row, userID stays 0, so the assigned-group query becomes "UserID = 0".
            int intcount = 0;
            enDataProxyError aErrorCode = enDataProxyError.None;
            string aResMsg = "";
            int userID = 0;

            if (aRow != null)
            {
                userID = Convert.ToInt32(aRow["UserID"]);
            }
            // The first query has no criteria and supplies the candidate groups. The second,
            // limited to this UserID, supplies the assigned groups. Both share the ref outputs, so
            // ParseDBReturn sees only the count and error left by the second call.
            DataView dataview = WSSynCaller.GetOnePage(false, 1200, "", ref intcount, ref aErrorCode, ref aResMsg);
            DataView Grpdataview = WSSynCaller.GetOnePage(false, 1300, "UserID = " + userID, ref intcount, ref aErrorCode, ref aResMsg);
            WinFunction.ParseDBReturn(intcount, aErrorCode, aResMsg);

            // The assigned IDs are joined with ", ". For example, assigned IDs 3 and 7 give "3,
            // 7".
            string strCriteria = "";
            for (int i = 0; i < Grpdataview.Count; i++)
            {
                if (strCriteria != "")
                {
                    strCriteria = strCriteria + ", ";
                }
                strCriteria = strCriteria + Grpdataview[i]["UserGroupID"].ToString().TrimEnd();
            }

            // 重新加载而非追加（新增操作员的保存读回记录时再次加载）
            lbUserGroupIDLeft.Items.Clear();
            lbUserGroupIDRight.Items.Clear();
            lbUserGroupIDLeft.DisplayMember = "UserGroup";
            lbUserGroupIDLeft.ValueMember = "UserGroupID";

            // Assigned rows go to the left list in query order.
            for (int i = 0; i < Grpdataview.Count; i++)
            {
                lbUserGroupIDLeft.Items.Add(Grpdataview[i]);
            }

            lbUserGroupIDRight.DisplayMember = "UserGroup";
            lbUserGroupIDRight.ValueMember = "UserGroupID";

            // The filter is applied only when there is at least one assigned group, since "not in
            // ( )" with an empty list would not be a valid expression. With IDs 3 and 7 it becomes
            // "UserGroupID not in ( 3, 7 )", which leaves every other group for the right list.
            if (strCriteria != "")
            {
                dataview.RowFilter = "UserGroupID not in ( " + strCriteria + " )";
            }
            for (int i = 0; i < dataview.Count; i++)
            {
                lbUserGroupIDRight.Items.Add(dataview[i]);
            }
        }

        /// <summary>
        /// 将左侧选中的班组移到右侧
        /// </summary>
        internal void btnRMove_Click()
        {
            //当lbUserGroupIDLeft有选中项时执行以下语句
            if (lbUserGroupIDLeft.SelectedItems.Count > 0)
            {
                // Only the first selected row moves. The loop looks up its index so that a
                // neighbour can be selected before the row is removed.
                DataRowView dr = lbUserGroupIDLeft.SelectedItems[0] as DataRowView;
                for (int i = 0; i < lbUserGroupIDLeft.Items.Count; i++)
                {
                    DataRowView dr2 = lbUserGroupIDLeft.Items[i] as DataRowView;
                    if (dr2 != dr) continue;

                    // 选中相邻的项
                    if (i != lbUserGroupIDLeft.Items.Count - 1)
                    {
                        // The next item is selected, or the previous one if the row is last. For
                        // example, with [A, B, C] and B selected, C becomes selected. With C
                        // selected, B becomes selected. A single item leaves nothing to select.
                        lbUserGroupIDLeft.SelectedItem = lbUserGroupIDLeft.Items[i + 1];
                    }
                    else if (i != 0)
                    {
                        lbUserGroupIDLeft.SelectedItem = lbUserGroupIDLeft.Items[i - 1];
                    }
                    // The same DataRowView is moved rather than copied, so OnReadFieldsValue later
                    // reads its UserGroupID from the left list.
                    lbUserGroupIDLeft.Items.Remove(dr2);
                    lbUserGroupIDRight.Items.Add(dr2);
                    return;
                }
            }
        }

        /// <summary>
        /// 将右侧选中的班组移到左侧
        /// </summary>
        internal void btnLMove_Click()
        {
            //当lbUserGroupIDRight有选中项时执行以下语句
            if (lbUserGroupIDRight.SelectedItems.Count > 0)
            {
                // This mirrors btnRMove_Click for the opposite direction: the first selected
                // right-hand row moves to the left, and a neighbour stays selected.
                DataRowView drRight = lbUserGroupIDRight.SelectedItems[0] as DataRowView;
                for (int i = 0; i < lbUserGroupIDRight.Items.Count; i++)
                {
                    DataRowView dr = lbUserGroupIDRight.Items[i] as DataRowView;
                    if (dr != drRight) continue;

                    // 选中相邻的项
                    if (i != lbUserGroupIDRight.Items.Count - 1)
                    {
                        // The same neighbour rule applies as for the left list: the next item if
                        // one exists, otherwise the previous item.
                        lbUserGroupIDRight.SelectedItem = lbUserGroupIDRight.Items[i + 1];
                    }
                    else if (i != 0)
                    {
                        lbUserGroupIDRight.SelectedItem = lbUserGroupIDRight.Items[i - 1];
                    }
                    lbUserGroupIDRight.Items.Remove(dr);
                    lbUserGroupIDLeft.Items.Add(dr);
                    return;
                }
            }
        }

        /// <summary>
        /// 在左侧班组中从当前选中项之后查找以strLocLeft开头的班组并选中
        /// </summary>
        /// <param name="strLocLeft"></param>
        public void GotoLeftSelectedUserGroup(string strLocLeft)
        {
            // When nothing is selected, currIndex stays 0. The first loop then starts at index 1,
            // and item 0 is checked last by the wrap-around loop.
            int currIndex = 0;

            if (lbUserGroupIDLeft.SelectedItems.Count > 0)
            {
                DataRowView drvSelected = lbUserGroupIDLeft.SelectedItems[0] as DataRowView;
                // 查找当前选中项的位置
                for (int leftFor = 0; leftFor < lbUserGroupIDLeft.Items.Count; leftFor++)
                {
                    DataRowView drvLeftItem = lbUserGroupIDLeft.Items[leftFor] as DataRowView;
                    if (drvSelected == drvLeftItem)
                    {
                        currIndex = leftFor;
                        break;
                    }
                }
                // The selection is cleared before searching, so if no item matches, nothing stays
                // selected.
                lbUserGroupIDLeft.SelectedItem = null;
            }

            // 从当前项之后查找
            for (int leftFor = currIndex + 1; leftFor < lbUserGroupIDLeft.Items.Count; leftFor++)
            {
                DataRowView drvLeftItem = lbUserGroupIDLeft.Items[leftFor] as DataRowView;
                if (Convert.ToString(drvLeftItem["UserGroup"]).TrimEnd().ToLower().StartsWith(strLocLeft))
                {
                    lbUserGroupIDLeft.SelectedItem = drvLeftItem;
                    return;
                }
            }

            // 从头查找到当前项
            for (int leftFor = 0; leftFor < currIndex + 1 && leftFor < lbUserGroupIDLeft.Items.Count; leftFor++)
            {
                DataRowView drvLeftItem = lbUserGroupIDLeft.Items[leftFor] as DataRowView;
                if (Convert.ToString(drvLeftItem["UserGroup"]).TrimEnd().ToLower().StartsWith(strLocLeft))
                {
                    lbUserGroupIDLeft.SelectedItem = drvLeftItem;
                    return;
                }
            }
        }

        /// <summary>
        /// 在右侧班组中从当前选中项之后查找以strLocRight开头的班组并选中
        /// </summary>
        /// <param name="strLocRight"></param>
        internal void GotoRightSelectedUserGroup(string strLocRight)
        {
            // This is the same wrap-around prefix search as GotoLeftSelectedUserGroup, applied to
            // the right list.
            int currIndex = 0;

            if (lbUserGroupIDRight.SelectedItems.Count > 0)
            {
                DataRowView drvSelected = lbUserGroupIDRight.SelectedItems[0] as DataRowView;
                // 查找当前选中项的位置
                for (int rightFor = 0; rightFor < lbUserGroupIDRight.Items.Count; rightFor++)
                {
                    DataRowView drvRight = lbUserGroupIDRight.Items[rightFor] as DataRowView;
                    if (drvSelected == drvRight)
                    {
                        currIndex = rightFor;
                        break;
                    }
                }
                // Clearing first means that a failed search leaves the right list with no
                // selection.
                lbUserGroupIDRight.SelectedItem = null;
            }

            // 从当前项之后查找
            for (int rightFor = currIndex + 1; rightFor < lbUserGroupIDRight.Items.Count; rightFor++)
            {
                DataRowView drvRight = lbUserGroupIDRight.Items[rightFor] as DataRowView;
                if (Convert.ToString(drvRight["UserGroup"]).TrimEnd().ToLower().StartsWith(strLocRight))
                {
                    lbUserGroupIDRight.SelectedItem = drvRight;
                    return;
                }
            }

            // 从头查找到当前项
            for (int rightFor = 0; rightFor < currIndex + 1 && rightFor < lbUserGroupIDRight.Items.Count; rightFor++)
            {
                DataRowView drvRight = lbUserGroupIDRight.Items[rightFor] as DataRowView;
                if (Convert.ToString(drvRight["UserGroup"]).TrimEnd().ToLower().StartsWith(strLocRight))
                {
                    lbUserGroupIDRight.SelectedItem = drvRight;
                    return;
                }
            }
        }

        /// <summary>
        /// 创建控件后的字段属性设置
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();

            // Both validation handlers are attached to the password group box as a whole, so they
            // run when focus leaves the group and not when moving between the two boxes.
            this.gPassword.Validated += new EventHandler(gPassword_Validated);
            this.gPassword.Validating += new CancelEventHandler(gPassword_Validating);

            // In add mode there is no record yet, so the lists are bound with UserID 0. The
            // placeholder handlers are not attached, so the password boxes behave as plain inputs
            // and both key-press flags stay false.
            if (this.PageStatus == "_Add")
            {
                BindUserGroup(null);
            }
            else
            {
                // The casts to TSEditor require that the controls placed for UserPassword and
                // UserPasswordSnd are TSEditor instances.
                this.ceUserPWord1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ceUserPWord1_KeyPress);
                this.ceUserPWord2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(ceUserPWord2_KeyPress);
                ((TSEditor)ceUserPWord1).Enter += new EventHandler(ceUserPWord1_Enter);
                ((TSEditor)ceUserPWord2).Enter += new EventHandler(ceUserPWord2_Enter);
                ((TSEditor)ceUserPWord1).LostFocus += new EventHandler(ceUserPWord1_LostFocus);
                ((TSEditor)ceUserPWord2).LostFocus += new EventHandler(ceUserPWord2_LostFocus);
            }
        }

        /// <summary>
        /// 密码容器的Validaing事件
        /// </summary>
        private void gPassword_Validating(object e, CancelEventArgs o)
        {
            try
            {
                // Only the first box is checked for null, so the second box must be placed
                // whenever the first is.
                if (ceUserPWord1 != null)
                {
                    if (ceUserPWord1.Text != ceUserPWord2.Text)
                    {
                        // Cancelling the event keeps focus inside the password group until the two
                        // texts are equal.
                        o.Cancel = true;
                        WinFunction.ShowNormalMessage("密码确认与密码不相符。");
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        
        /// <summary>
        /// 密码容器的Validated事件
        /// </summary>
        private void gPassword_Validated(object e, System.EventArgs o)
        {
            try
            {
                if (ceUserPWord1 != null)
                {
                    // After validation has passed, the same comparison is made again and only a
                    // message is shown.
                    if (ceUserPWord1.Text != ceUserPWord2.Text)
                    {
                        WinFunction.ShowNormalMessage("密码确认与密码不相符。");
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 对密码控件做验证 不通过不进行保存
        /// </summary>
        public void ValidateControls()
        {
            // Callers use this before saving. It throws instead of showing a message, so a
            // mismatch stops the save path.
            if (ceUserPWord1 != null && ceUserPWord1.Text != ceUserPWord2.Text)
            {
                throw new Exception("密码确认与密码不相符。");
            }
        }

        /// <summary>
        /// 设置登录账号和密码控件的状态
        /// </summary>
        public void SetControlStatus()
        {
            (GetEditor("LoginNameCurr") as ITSEditor).ReadOnly = false;
            (GetEditor("LoginNameCurr") as ITSEditor).Text = "";
            // The password boxes are made visible, and the login editor, looked up by its field
            // name, is made editable and cleared.
            ceUserPWord1.Visible = true;
            ceUserPWord2.Visible = true;
        }

        /// <summary>
        /// The group methods are empty: this adapter positions every field itself in
        /// OnPlaceFieldControl, so the base's group calls have no effect here.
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
        /// 恢复容器布局
        /// </summary>
        protected internal override void PageResumeLayout(bool performLayout)
        {
            // This pairs with PageSuspendLayout and resumes the same four containers.
            gUser.ResumeLayout(performLayout);
            gPassword.ResumeLayout(performLayout);
            gPermission.ResumeLayout(performLayout);
            pnlContainer.ResumeLayout(performLayout);
        }

        /// <summary>
        /// 挂起容器布局
        /// </summary>
        protected internal override void PageSuspendLayout()
        {
            // All four containers are suspended together, so that placing many editors causes one
            // layout pass when PageResumeLayout runs.
            gUser.SuspendLayout();
            gPassword.SuspendLayout();
            gPermission.SuspendLayout();
            pnlContainer.SuspendLayout();
        }

        /// <summary>
        /// 放置字段控件
        /// </summary>
        public override void PlaceControl(Control ctrl, string fieldName, bool isToEditor, int groupIndex, int column, int row, int columnSpan, int rowSpan)
        {
            // The arguments are wrapped and passed to OnPlaceFieldControl. Only the control and
            // field name are used there; the group, column, row and span values are not.
            PlaceControlEventArgs e = new PlaceControlEventArgs(ctrl, fieldName, isToEditor, groupIndex, column, row, columnSpan, rowSpan);
            OnPlaceFieldControl(e);
        }

        /// <summary>
        /// 按字段名把控件放到对应容器中
        /// </summary>
        private void OnPlaceFieldControl(PlaceControlEventArgs e)
        {
            Control ctrl = e.Control;
            string fieldName = e.FieldName;

            // Positions are fixed pixel offsets, and widths follow the container. For example, a
            // gUser 400 wide gives the full-width editors 370 and the employee and parent editors
            // 260. A field name not listed here is added to no container.
            switch (fieldName)
            {
                case "LoginNameCurr":
                    ceUserLogon = ctrl as ITSEditor;
                    ctrl.Location = new Point(15, 15);
                    ctrl.Size = new Size(gUser.Width - 30, 20);
                    gUser.Controls.Add(ctrl);
                    break;
                case "Description":
                    ceDescription = ctrl as TSEditor;
                    ctrl.Location = new Point(15, 40);
                    ctrl.Size = new Size(gUser.Width - 30, 20);
                    gUser.Controls.Add(ctrl);
                    // The prompt parameters are supplied on demand by
                    // ceDescription_PromptParmsNeed.
                    ceDescription.PromptParmsNeed += new PromptParmsNeedEventHandler(ceDescription_PromptParmsNeed);
                    break;
                case "EmployeeNCodeID":
                    ceEmployeeNCodeID = ctrl as TSEditor;
                    ceEmployeeNCodeID.Location = new Point(15, 65);
                    // The prompt business object ID 10011 matches the _BizObjID in the manage page
                    // URL that PopupManageClicked opens.
                    ceEmployeeNCodeID.PromptBizObjID = 10011;
                    ceEmployeeNCodeID.Size = new Size(gUser.Width - 140, 20);
                    gUser.Controls.Add(ceEmployeeNCodeID);
                    ceEmployeeNCodeID.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(ceEmployeeNCodeID_PromptBizObjCreated);
                    ceEmployeeNCodeID.PromptParmsNeed += new PromptParmsNeedEventHandler(ceEmployeeNCodeID_PromptParmsNeed);
                    ceEmployeeNCodeID.PopupAddClicked += new HandledEventHandler(ceEmployeeNCodeID_PopupAddClicked);
                    ceEmployeeNCodeID.PopupManageClicked += new HandledEventHandler(ceEmployeeNCodeID_PopupManageClicked);
                    break;
                case "ParentUserID":
                    ceParentUserID = ctrl as ITSEditor;
                    ctrl.Location = new Point(15, 90);
                    ctrl.Size = new Size(gUser.Width - 140, 20);
                    gUser.Controls.Add(ctrl);
                    break;
                case "UserPassword":
                    ceUserPWord1 = ctrl as ITSEditor;
                    ctrl.Location = new Point(15, 15);
                    ctrl.Size = new Size(gPassword.Width - 30, 20);
                    gPassword.Controls.Add(ctrl);
                    break;
                case "UserPasswordSnd":
                    ceUserPWord2 = ctrl as ITSEditor;
                    ctrl.Location = new Point(15, 40);
                    ctrl.Size = new Size(gPassword.Width - 30, 20);
                    gPassword.Controls.Add(ctrl);
                    break;
                case "HaveUserManagePermission":
                    ceHaveUserManagePermission = ctrl as ITSEditor;
                    ctrl.Location = new Point(15, 15);
                    ctrl.Size = new Size(200, 20);
                    gPermission.Controls.Add(ctrl);
                    break;
                case "BrowseOtherUserPermission":
                    ceBrowseOtherUserPermission = ctrl as ITSEditor;
                    ctrl.Location = new Point(15, 40);
                    ctrl.Size = new Size(200, 20);
                    gPermission.Controls.Add(ctrl);
                    break;
                case "PermitSysDefaultCriteria":
                    // Four permission fields share cePermitEditor, so after placement it holds
                    // whichever of them was placed last.
                    cePermitEditor = ctrl as ITSEditor;
                    ctrl.Location = new Point(15, 65);
                    ctrl.Size = new Size(260, 20);
                    gPermission.Controls.Add(ctrl);
                    break;
                case "PermitGridExport":
                    cePermitEditor = ctrl as ITSEditor;
                    ctrl.Location = new Point(320, 15);
                    ctrl.Size = new Size(150, 20);
                    gPermission.Controls.Add(ctrl);
                    break;
                case "PermitRptExport":
                    cePermitEditor = ctrl as ITSEditor;
                    ctrl.Location = new Point(320, 40);
                    ctrl.Size = new Size(150, 20);
                    gPermission.Controls.Add(ctrl);
                    break;
                case "PermitUpdateRpt":
                    cePermitEditor = ctrl as ITSEditor;
                    ctrl.Location = new Point(320, 65);
                    ctrl.Size = new Size(150, 20);
                    gPermission.Controls.Add(ctrl);
                    break;
                case "IsForbidLogin":
                    ceIsForbidLogin = ctrl as ITSEditor;
                    // This is the only field placed in pnlContainer rather than in a group box.
                    ctrl.Location = new Point(0, 0);
                    ctrl.Size = new Size(pnlContainer.Width - 30, 20);
                    pnlContainer.Controls.Add(ctrl);
                    break;
            }
        }

        /// <summary>
        /// 备注控件PromptParmsNeed事件
        /// </summary>
        private void ceDescription_PromptParmsNeed(object e, ZalveZa.Controls.PromptParmsNeedArgs o)
        {
            // Each key is added if absent and overwritten if present, so the prompt always
            // receives these exact values whatever the caller supplied.
            if (!o.PageParms.ContainsKey("NCodeClassID"))
            {
                o.PageParms.Add("NCodeClassID", "1019");
            }
            else
            {
                o.PageParms["NCodeClassID"] = "1019";
            }
            if (!o.PageParms.ContainsKey("TreeType"))
            {
                o.PageParms.Add("TreeType", "5");
            }
            else
            {
                o.PageParms["TreeType"] = "5";
            }
        }

        /// <summary>
        /// 员工控件PopupManageClicked事件
        /// </summary>
        private void ceEmployeeNCodeID_PopupManageClicked(object e, HandledEventArgs o)
        {
            try
            {
                (e as TSEditor).Value4DB = DBNull.Value;
                // NCodeClassID=9 and TreeType=0 here are the same values that
                // ceEmployeeNCodeID_PromptParmsNeed supplies.
                RequestPage.ShowDialogPage(RequestPage.GetPageByURL("31013?_BizObjID=10011&NCodeClassID=9&TreeType=0"));
                o.Handled = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 员工控件PopupAddClicked事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void ceEmployeeNCodeID_PopupAddClicked(object e, System.ComponentModel.HandledEventArgs o)
        {
            try
            {
                // The sender is passed on to the shared popup manager with AddClick. Handled is
                // set only if that call does not throw.
                ZalveZa.BD.CommonPopupManager.PopupMakeBillEmpNCodeIDClick(e, ZalveZa.SM.PopupClickType.AddClick);
                o.Handled = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 员工控件PromptBizObjCreated事件
        /// </summary>
        private void ceEmployeeNCodeID_PromptBizObjCreated(object e, ZalveZa.Controls.PromptBizObjCreatedArgs o)
        {
            // The joining " and " is added only when criteria already exist. For example, "A = 1"
            // becomes "A = 1 and  NCodeIsLeaf = 1", and empty criteria become " NCodeIsLeaf = 1".
            if (o.CriteriaCustomer != "")
            {
                o.CriteriaCustomer = o.CriteriaCustomer + " and ";
            }
            o.CriteriaCustomer = o.CriteriaCustomer + " NCodeIsLeaf = 1";
        }
        
        /// <summary>
        /// 员工控件PromptParmsNeed事件
        /// </summary>
        private void ceEmployeeNCodeID_PromptParmsNeed(object e, ZalveZa.Controls.PromptParmsNeedArgs o)
        {
            // This uses the same add-or-overwrite pattern as the description prompt, so the
            // employee prompt always receives NCodeClassID 9 and TreeType 0.
            if (!o.PageParms.ContainsKey("NCodeClassID"))
            {
                o.PageParms.Add("NCodeClassID", "9");
            }
            else
            {
                o.PageParms["NCodeClassID"] = "9";
            }
            if (!o.PageParms.ContainsKey("TreeType"))
            {
                o.PageParms.Add("TreeType", "0");
            }
            else
            {
                o.PageParms["TreeType"] = "0";
            }
        }

        /// <summary>
        /// 用于判断负责人员和负责部门的相关设置
        /// </summary>
        protected override void ResetEditorVisibleByGroup()
        {

        }
        
        #region 用作于读取班组或操作员班组
        
        /// <summary>
        /// 重写基类的OnReadFieldsValue()方法
        /// </summary>
        /// <param name="e">包含事件数据的 ReadFieldsValueEventArgs。</param>
        protected override void OnReadFieldsValue(ZalveZa.Presentation.ReadFieldsValueEventArgs e)
        {
            //操作员编号没有编辑器，基类会以其默认值0覆盖记录中的编号，已有操作员保留自己的编号
            object userID = e.DataRecord == null ? DBNull.Value : e.DataRecord["UserID"];
            // The UserID is read before the base call and restored after it, unless it was DBNull,
            // as for a record that has no ID yet.
            base.OnReadFieldsValue(e);

            DataRow currRow = (DataRow)e.DataRecord;
            if (userID != DBNull.Value) currRow["UserID"] = userID;
            // The extra columns are added to the row's table the first time. Both are added
            // together, so checking for one of them is enough.
            DataTable UserGroupDataTable = (DataTable)currRow.Table;
            string aStr = "";        //定义字符串变量

            if (!UserGroupDataTable.Columns.Contains("UserGroupIDStr"))
            {
                UserGroupDataTable.Columns.Add("UserGroupIDStr", typeof(string));
                UserGroupDataTable.Columns.Add("UserPasswordChanged", typeof(byte));
            }

            //循环遍历已选班组ListBox，拼接班组编号
            for (int i = 0; i < lbUserGroupIDLeft.Items.Count; i++)
            {
                if (aStr != "")
                {
                    aStr = aStr + ", ";
                }
                aStr = aStr + Convert.ToString(((DataRowView)lbUserGroupIDLeft.Items[i])["UserGroupID"]).TrimEnd();
            }
            //加载字符串到UserGroupIDStr列中
            currRow["UserGroupIDStr"] = aStr;

            // This is true only when both the password box and the confirmation box received a key
            // press. It is always false in add mode, where the key-press handlers are not
            // attached.
            currRow["UserPasswordChanged"] = bDelBtn && bDelItem;

            // 将操作员密码加密
            currRow["UserPassword"] = LoginPassword.GetHashString(currRow["UserPassword"].ToString().TrimEnd());
        }
        #endregion

        #region 密码控件的事件

        /// <summary>
        /// 进入密码控件时清除占位字符
        /// </summary>
        private void ceUserPWord1_Enter(object sender, EventArgs e)
        {
            // The placeholder is cleared only until the first key press in this box. After that,
            // re-entering the box keeps what was typed.
            if (!bDelBtn)
            {
                bExceptItem = true;
                ceUserPWord1.Text = "";
            }
        }

        /// <summary>
        /// 进入密码确认控件时清除占位字符
        /// </summary>
        private void ceUserPWord2_Enter(object sender, EventArgs e)
        {
            // This is the same rule for the confirmation box, controlled by its own flag.
            if (!bDelItem)
            {
                bExceptItem = true;
                ceUserPWord2.Text = "";
            }
        }

        /// <summary>
        /// 离开密码控件时未输入则恢复占位字符
        /// </summary>
        private void ceUserPWord1_LostFocus(object sender, EventArgs e)
        {
            // If the box was never typed into, the placeholder is restored on leaving it, so an
            // untouched box again shows the same text as after loading.
            if (!bDelBtn)
            {
                bExceptItem = true;
                ceUserPWord1.Text = "***************";
            }
        }

        /// <summary>
        /// 离开密码确认控件时未输入则恢复占位字符
        /// </summary>
        private void ceUserPWord2_LostFocus(object sender, EventArgs e)
        {
            // The placeholder is restored only while the confirmation box has not been typed into.
            if (!bDelItem)
            {
                bExceptItem = true;
                ceUserPWord2.Text = "***************";
            }
        }

        /// <summary>
        /// 密码
        /// </summary>
        private void ceUserPWord1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any key press counts as input, including control keys. The flag is never cleared
            // again.
            bDelBtn = true;
            if (bExceptItem)
            {
                bExceptItem = false;
            }
        }

        /// <summary>
        /// 密码确认
        /// </summary>
        private void ceUserPWord2_KeyPress(object sender, KeyPressEventArgs e)
        {
            // This marks the confirmation box as typed into. Together with bDelBtn, it decides
            // UserPasswordChanged in OnReadFieldsValue.
            bDelItem = true;
            if (bExceptItem)
            {
                bExceptItem = false;
            }
        }

        #endregion
    }
}
