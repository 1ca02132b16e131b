/*
 * Lays out and manages the editors of a user-copy form: each editor the framework hands over is
 * placed by field name into one of three group boxes or a panel. The editor references kept during
 * placement are used later to mask, compare and read the two password boxes. When values are
 * loaded, both password boxes show a fixed mask of fifteen asterisks. When values are read back
 * into the data row, the stored password is kept if the mask or the stored value is left
 * unchanged; otherwise the new text is replaced by its hash.
 */
#pragma warning disable 1591

namespace ZalveZa.SBBase.Adapter
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using System.Drawing;
    using ZalveZa.Adapter;
    using ZalveZa.Common;
    using ZalveZa.BaseData.UI;
    using ERP.Win.Encryptor;


    public class UserCopy_Field : AdapterFieldBase
    {
        /// <summary>
        /// Resolved lazily on the first OnSetFieldsValue call from the owning Presentation; null
        /// until then.
        /// </summary>
        User_Button m_buttonAdapter = null;
        ZalveZa.SBBase.Presentation.User_Edit m_userEdit = null;

        // Text editors.
        ZalveZa.UIControl.ITSEditor m_useridEditor = null;
        /// <summary>
        /// Editor references stay null until PlaceControl receives the matching field name, which
        /// is why the other members check for null before using them.
        /// </summary>
        ZalveZa.UIControl.ITSEditor m_loginnameEditor = null;
        ZalveZa.UIControl.ITSEditor m_loginpasswordEditor = null;
        ZalveZa.UIControl.ITSEditor m_loginpasswordEditor2 = null;
        ZalveZa.UIControl.ITSEditor m_descriptionEditor = null;
        ZalveZa.UIControl.ITSEditor m_cloginnameEditor = null;
        ZalveZa.UIControl.ITSEditor m_employeencodeidEditor = null;

        // Checkbox editors.
        ZalveZa.UIControl.TSCheckBox m_isiscopymycofingEditor = null;
        ZalveZa.UIControl.TSCheckBox m_isiscopycriteriaprojectEditor = null;
        ZalveZa.UIControl.TSCheckBox m_isiscopyResultSettingEditor = null;

        // Groups
        GroupBox m_groupEmployee = null;
        GroupBox m_groupPassword = null;
        GroupBox m_groupUser = null;
        ZalveZa.UIControl.TSAutoPanel m_panelActive = null;

        /// <summary>
        /// Set to true on every OnSetFieldsValue call.
        /// </summary>
        private bool m_pageStatus_Save = false;

        /// <summary>
        /// groupCUser is kept as the employee group and receives only the CLoginNameCurr editor.
        /// </summary>
        public UserCopy_Field(GroupBox groupUser,
            GroupBox groupPassword, GroupBox groupCUser,
            ZalveZa.UIControl.TSAutoPanel panelActive)
        {
            this.m_panelActive = panelActive;
            this.m_groupUser = groupUser;
            this.m_groupPassword = groupPassword;
            this.m_groupEmployee = groupCUser;
        }

        /// <summary>
        /// 获取LoginNameCurr字段内容(GET LoginNameCurr Value From Textbox)
        /// </summary>
        public string LoginNameCurr
        {
            get
            {
                // TrimEnd with an empty character array removes trailing white space, so "abc  "
                // yields "abc".
                return (m_loginnameEditor.Text).TrimEnd(new char[] { });
            }
        }

        /// <summary>
        /// 获取EmployeeNCodeIDField字段内容(GET EmployeeNCodeID Value From Textbox)
        /// </summary>
        public Int64 EmployeeNCodeID
        {
            get
            {
                // An empty database value is reported as 0 rather than throwing in
                // Convert.ToInt64.
                if (m_employeencodeidEditor.Value4DB != DBNull.Value)
                    return Convert.ToInt64(m_employeencodeidEditor.Value4DB);
                else
                    return 0;
            }
            set
            {
                m_employeencodeidEditor.Value4DB = Convert.ToInt64(value);
            }
        }

        protected override void OnChangeFieldsStatus(ZalveZa.Presentation.ChangeFieldsStatusEventArgs e)
        {
            base.OnChangeFieldsStatus(e);
            // Applied after the base status change, so both password boxes show '*' instead of
            // their text whatever state the base sets.
            if (m_loginpasswordEditor != null)
                m_loginpasswordEditor.PasswordChar = '*';
            if (m_loginpasswordEditor2 != null)
                m_loginpasswordEditor2.PasswordChar = '*';
        }

        protected override void OnSetFieldsValue(ZalveZa.Presentation.SetFieldsValueEventArgs e)
        {
            this.m_pageStatus_Save = true;

            // The mask is written before the base call; OnReadFieldsValue treats this exact
            // fifteen-asterisk text as meaning the password was not edited.
            this.m_loginpasswordEditor.Text = "***************";

            this.m_loginpasswordEditor2.Text = "***************";

            base.OnSetFieldsValue(e);

            // Both lookups run only while the cached reference is still null, so later calls reuse
            // the first result.
            if (this.m_userEdit == null)
                this.m_userEdit = this.Presentation as ZalveZa.SBBase.Presentation.User_Edit;

            if (this.m_buttonAdapter == null)
                this.m_buttonAdapter = (this.Presentation as ZalveZa.Presentation.PresentationEdit).AdapterButton as User_Button;

            if (this.m_userEdit.PageStatus.ToString() == "_Edit")
            {
                this.m_pageStatus_Save = true;
            }
        }

        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
            // Validation is attached to the password group box rather than to either editor, so
            // the two boxes are compared when focus leaves the group.
            this.m_groupPassword.Validating += new System.ComponentModel.CancelEventHandler(ValidateTextEditorContent3);
            this.m_groupPassword.Validated += new EventHandler(textBoxEditor3_Validated);
        }

        void ValidateTextEditorContent3(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (this.m_loginpasswordEditor != null)
                {
                    // A mismatch sets Cancel, which keeps focus in the group until both boxes
                    // match, and shows a mismatch message.
                    if (this.m_loginpasswordEditor.Text != this.m_loginpasswordEditor2.Text)
                    {
                        e.Cancel = true;
                        ZalveZa.Helper.WinFunction.ShowNormalMessage("密码确认与密码不相符。");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during the comparison goes to the shared error handler and leaves
                // Cancel unset.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        void textBoxEditor3_Validated(object sender, EventArgs e)
        {
            try
            {
                if (this.m_loginpasswordEditor != null)
                {
                    // Runs only after Validating did not cancel and repeats the same comparison
                    // and message.
                    if (this.m_loginpasswordEditor.Text != this.m_loginpasswordEditor2.Text)
                        ZalveZa.Helper.WinFunction.ShowNormalMessage("密码确认与密码不相符。");
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Grouping is fixed by the three group boxes and the panel, so the base group operations
        /// do nothing here.
        /// </summary>
        public override void CollapseGroup(int iGroupSeq)
        { }

        public override void CreateGroupControl(string groupName, int groupIndex, int column, int row, int columnSpan, int rowSpan)
        { }

        public override void ExpandGroup(int iGroupSeq)
        { }

        protected internal override void PageResumeLayout(bool performLayout)
        {
            // Only the three group boxes are resumed; the checkbox panel is not part of this pair.
            this.m_groupUser.ResumeLayout(performLayout);
            this.m_groupPassword.ResumeLayout(performLayout);
            this.m_groupEmployee.ResumeLayout(performLayout);
        }

        protected internal override void PageSuspendLayout()
        {
            // Suspends layout of the same three group boxes that PageResumeLayout resumes.
            this.m_groupUser.SuspendLayout();
            this.m_groupPassword.SuspendLayout();
            this.m_groupEmployee.SuspendLayout();
        }

        public override void PlaceControl(Control ctrl, string fieldName, bool isToEditor, int groupIndex, int column, int row, int columnSpan, int rowSpan)
        {
            // The grid arguments are packed into the event args, but the private overload uses
            // only the control and the field name.
            ZalveZa.Presentation.PlaceControlEventArgs e = new ZalveZa.Presentation.PlaceControlEventArgs(ctrl, fieldName, isToEditor, groupIndex, column, row, columnSpan, rowSpan);
            this.PlaceControl(e);
        }
        private void PlaceControl(ZalveZa.Presentation.PlaceControlEventArgs e)
        {
            Control c = (Control)e.Control;
            string fn = e.FieldName;

            // A field name not matched here falls through and its control is added to no
            // container.
            switch (fn)
            {
                case "ParentUserID":		// 用户组代码
                    m_useridEditor = c as ZalveZa.UIControl.ITSEditor;
                    // User group rows by Y position: LoginNameCurr at 15, Description at 40,
                    // EmployeeNCodeID at 65, ParentUserID at 90.
                    c.Location = new System.Drawing.Point(15, 90);
                    // Width follows the group; in a 300-pixel group this editor is 160 pixels
                    // wide, while the full-row editors get 300 − 30 = 270.
                    c.Size = new System.Drawing.Size(m_groupUser.Width - 140, 20);
                    m_groupUser.Controls.Add(c);
                    return;
                case "UserPassword":		// 用户密码
                    m_loginpasswordEditor = c as ZalveZa.UIControl.ITSEditor;
                    // The password box sits at Y 15 and its confirmation box at Y 40 in the same
                    // group.
                    c.Location = new System.Drawing.Point(15, 15);
                    c.Size = new System.Drawing.Size(m_groupPassword.Width - 30, 20);
                    m_groupPassword.Controls.Add(c);
                    return;
                case "UserPasswordSnd":
                    m_loginpasswordEditor2 = c as ZalveZa.UIControl.ITSEditor;
                    c.Location = new System.Drawing.Point(15, 40);
                    c.Size = new System.Drawing.Size(m_groupPassword.Width - 30, 20);
                    m_groupPassword.Controls.Add(c);
                    return;
                case "LoginNameCurr":
                    m_loginnameEditor = c as ZalveZa.UIControl.ITSEditor;
                    c.Location = new System.Drawing.Point(15, 15);
                    c.Size = new System.Drawing.Size(m_groupUser.Width - 30, 20);
                    m_groupUser.Controls.Add(c);
                    return;
                case "CLoginNameCurr":		// 工号
                    m_cloginnameEditor = c as ZalveZa.UIControl.ITSEditor;
                    c.Location = new System.Drawing.Point(15, 15);
                    c.Size = new System.Drawing.Size(m_groupEmployee.Width - 30, 20);
                    m_groupEmployee.Controls.Add(c);
                    return;
                case "IsCopyMyCofing":		// 制表机制配置
                    m_isiscopymycofingEditor = c as ZalveZa.UIControl.TSCheckBox;
                    c.Height = 20;
                    this.m_panelActive.Controls.Add(c);
                    // The three checkboxes differ only in the first position argument, 0, 1 and 2,
                    // with the other arguments equal.
                    this.m_panelActive.SetControlPosition(c, 0, 0, 1, 1);
                    return;
                case "IsCopyResultSetting":        // 保留结果集匹配设置
                    m_isiscopyResultSettingEditor = c as ZalveZa.UIControl.TSCheckBox;
                    c.Height = 20;
                    this.m_panelActive.Controls.Add(c);
                    this.m_panelActive.SetControlPosition(c, 1, 0, 1, 1);
                    return;
                case "IsCopyCriteriaProject":		// 保留招标方案
                    m_isiscopycriteriaprojectEditor = c as ZalveZa.UIControl.TSCheckBox;
                    c.Height = 20;
                    this.m_panelActive.Controls.Add(c);
                    this.m_panelActive.SetControlPosition(c, 2, 0, 1, 1);
                    return;
                case "Description":		// 用户描述
                    m_descriptionEditor = c as ZalveZa.UIControl.ITSEditor;
                    c.Location = new System.Drawing.Point(15, 40);
                    c.Size = new System.Drawing.Size(this.m_groupUser.Width - 30, 20);
                    m_groupUser.Controls.Add(c);
                    return;
                case "EmployeeNCodeID":       // 员工流水ID
                    m_employeencodeidEditor = c as ZalveZa.UIControl.ITSEditor;
                    c.Location = new System.Drawing.Point(15, 65);
                    c.Size = new System.Drawing.Size(m_groupUser.Width - 140, 20);
                    m_groupUser.Controls.Add(c);
                    return;
            }
        }
        /// <summary>
        /// Visibility is not switched by group here, since placement is fixed.
        /// </summary>
        protected override void ResetEditorVisibleByGroup()
        { }

        protected override void OnReadFieldsValue(ZalveZa.Presentation.ReadFieldsValueEventArgs e)
        {
            System.Data.DataRow data = (System.Data.DataRow)e.DataRecord;
            // The stored password is read before the base call, so the original value survives
            // whatever the base call writes into that column.
            object storedPassword = (data != null && data.Table.Columns.Contains("UserPassWord")) ? data["UserPassWord"] : null;
            base.OnReadFieldsValue(e);
            string encryptData = "";
            if (data != null)
            {
                // The stored value is kept when the box still shows the mask or holds exactly the
                // stored text; storedPassword as string is null for a DBNull value, so that
                // comparison then fails.
                if (data.Table.Columns.Contains("UserPassWord") && this.m_loginpasswordEditor != null
                    && (this.m_loginpasswordEditor.Text == "***************" || this.m_loginpasswordEditor.Text == (storedPassword as string)))
                {
                    // Neither the mask nor the stored value was edited, so the stored value is kept.
                    data["UserPassWord"] = storedPassword;
                }
                else if (data.Table.Columns.Contains("UserPassWord"))
                {
                    // Any other text is treated as a new password and is replaced by its hash, so
                    // the row never keeps the typed text.
                    encryptData = LoginPassword.GetHashString(data["UserPassWord"].ToString());
                    data["UserPassWord"] = encryptData;
                }
            }
        }
    }
}
