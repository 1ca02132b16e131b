/*
 * Lays out the four editors of a user-group copy form on two WinForms panels that the caller
 * supplies, using fixed coordinates instead of the group and grid arguments. The base adapter
 * calls the public PlaceControl for each field. That overload wraps its arguments into event args,
 * and the private overload routes them by field name: it keeps the control as an ITSEditor, sizes
 * it from panelUserGroup's current width and adds it to a panel. The group, visibility and
 * layout-suspend hooks do nothing, and the value set and read overrides defer to the base class.
 */
#region 命名空间
using System.Windows.Forms;

using ZalveZa.Presentation;
using ZalveZa.UIControl;
using ZalveZa.Adapter;
#endregion

namespace ZalveZa.SBBase.Adapter
{
    public class UserGroupCopy_Field : AdapterFieldBase
    {
        /// <summary>
        /// Each editor stays null until its field is placed, and also if the control does not
        /// implement ITSEditor, because of the as cast.
        /// </summary>
        private ITSEditor editorUserGroup;
        private ITSEditor editorDescription;
        private ITSEditor editorCUserGroup;
        private ITSEditor editorIsAdminGroup;

        private Panel panelUserGroup = null;//原xp组
        private Panel panelCUserGroup = null;//克隆的xp组

        /// <summary>
        /// Both panels must be set before any placement, since every branch reads
        /// panelUserGroup.Width and adds to one of the panels.
        /// </summary>
        public UserGroupCopy_Field(Panel panelUserGroup,Panel panelCUserGroup)
        {
            this.panelUserGroup = panelUserGroup;
            this.panelCUserGroup = panelCUserGroup;
        }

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
        /// Group, column, row and span values are carried into the event args but never read, so
        /// only the field name decides position.
        /// </summary>
        public override void PlaceControl(Control ctrl, string fieldName, bool isToEditor, int groupIndex, int column, int row, int columnSpan, int rowSpan)
        {
            PlaceControlEventArgs e = new PlaceControlEventArgs(ctrl, fieldName, isToEditor, groupIndex, column, row, columnSpan, rowSpan);
            this.PlaceControl(e);
        }

        private void PlaceControl(PlaceControlEventArgs e)
        {
            Control control = e.Control as Control;
            string fieldName = e.FieldName as string;
            bool isToEditor = e.IsToEditor;
            int groupIndex = e.GroupIndex;
            int column = e.Column;
            int row = e.Row;
            int columnSpan = e.ColumnSpan;
            int rowSpan = e.RowSpan;
            // Names match exactly and case-sensitively; any other field name leaves the control
            // unplaced and outside both panels.
            if (fieldName == "UserGroup")
            {
                editorUserGroup = control as ITSEditor;
                //控制显示位置与大小
                control.Location = new System.Drawing.Point(12, 6);//12
                // Width is read once, at placement, so a later panel resize does not change it.
                // For example, a 500-wide panel gives 285, ending where the admin flag editor starts.
                control.Size = new System.Drawing.Size(System.Math.Min(this.panelUserGroup.Width - 202, 297 - 12), 23);

                this.panelUserGroup.Controls.Add(control);
            }
            else if (fieldName == "CUserGroup")
            {
                editorCUserGroup = control as ITSEditor;
                //控制显示位置与大小
                control.Location = new System.Drawing.Point(12, 6);//12
                // Width comes from panelUserGroup rather than this editor's own panel and has no
                // 285 cap, so a 500-wide panel gives 298.
                control.Size = new System.Drawing.Size(this.panelUserGroup.Width - 202, 23);

                this.panelCUserGroup.Controls.Add(control);
            }
            else if (fieldName == "Description")
            {
                editorDescription = control as ITSEditor;

                // Description sits on a second row at y 35, below the 23-high first row, with a 12
                // margin on each side, so a 500-wide panel gives 476.
                control.Location = new System.Drawing.Point(12, 35);//12
                control.Size = new System.Drawing.Size(this.panelUserGroup.Width - 24, 23);

                this.panelUserGroup.Controls.Add(control);
            }
            else if (fieldName == "IsAdminGroup")
            {
                editorIsAdminGroup = control as ITSEditor;
                //控制显示位置与大小
                control.Location = new System.Drawing.Point(297, 6);
                // Starts at x 297, where the capped UserGroup editor ends, and leaves an 8 margin
                // on the right: a 500-wide panel gives 195, ending at 492.
                control.Size = new System.Drawing.Size(this.panelUserGroup.Width - 305, 23);

                this.panelUserGroup.Controls.Add(control);
            }
        }

        protected override void ResetEditorVisibleByGroup()
        {
        }

        protected override void OnSetFieldsValue(SetFieldsValueEventArgs e)
        {
            object dataRecord = e.DataRecord;
            base.OnSetFieldsValue(e);
        }

        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
        }

        protected override void OnReadFieldsValue(ReadFieldsValueEventArgs e)
        {
            base.OnReadFieldsValue(e);
            object dataRecord = e.DataRecord;
        }

        protected internal override void PageResumeLayout(bool performLayout)
        {
        }

        protected internal override void PageSuspendLayout()
        {
        }
    }
}
