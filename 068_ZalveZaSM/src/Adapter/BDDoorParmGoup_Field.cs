/*
 * Field-panel adapter that, once the base has created its editors, looks up the header ID and code
 * editors by field name and keeps them in fields. The ID editor is hidden on each field-status
 * change, but its value stays readable through DoorParmGroupHeaderID. OnEditorCreated must run
 * before either of these is used. The remaining overrides only call the base.
 */
using ZalveZa.Adapter;
using ZalveZa.UIControl;
using System;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.SM.Controls;
using CYSAREX.DWPUB.Contants;
using ZalveZa.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Helper;

namespace ZalveZa.SM.Adapter
{
    public class BDDoorParmGoup_Field : AdapterFieldPanel
    {
        public BDDoorParmGoup_Field(global::System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }
        private ITSEditor DoorParmGroupHeaderIDEditor;
        private ITSEditor DoorParmGroupHeaderCodeEditor;

        /// <summary>
        /// A DBNull editor value is returned as 0, so 0 also means no header has been chosen. Any
        /// other value goes through Convert.ToInt64.
        /// </summary>
        internal long DoorParmGroupHeaderID
        {
            get
            {
                if (DoorParmGroupHeaderIDEditor.Value4DB == DBNull.Value)
                    return 0;
                else
                    return Convert.ToInt64(DoorParmGroupHeaderIDEditor.Value4DB);
            }
        }

        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
            DoorParmGroupHeaderIDEditor = (ITSEditor)this.GetEditor("DoorParmGroupHeaderID");
            DoorParmGroupHeaderCodeEditor = (ITSEditor)this.GetEditor("DoorParmGroupHeaderCode");
        }
        protected override void OnChangeFieldsStatus(ChangeFieldsStatusEventArgs e)
        {
            base.OnChangeFieldsStatus(e);
            // This runs after the base has applied the new status, so the ID editor stays hidden
            // whatever visibility the base gave it.
            DoorParmGroupHeaderIDEditor.Visible = false;
        }

        protected override void ResetEditorVisibleByGroup()
        {
            base.ResetEditorVisibleByGroup();
        }

        public override void PlaceControl(Control ctrl, string fieldName, bool isToEditor, int groupIndex, int column, int row, int columnSpan, int rowSpan)
        {
            base.PlaceControl(ctrl, fieldName, isToEditor, groupIndex, column, row, columnSpan, rowSpan);
        }

        protected override void OnPlaceControl(PlaceControlEventArgs e)
        {
            base.OnPlaceControl(e);
        }
    }
}
