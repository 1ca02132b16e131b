/*
 * Binds a production price configuration field panel to the shared AdapterFieldPanel base. Every
 * override here only forwards to its base implementation, so editor creation, field status
 * changes, group visibility and control placement all behave exactly as in AdapterFieldPanel.
 */
using ZalveZa.Adapter;
using System.Windows.Forms;
using ZalveZa.Presentation;

namespace ZalveZa.CM.Adapter
{
    public partial class CMProductionAddPriceConfig_Field : AdapterFieldPanel
    {
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
        }

        protected override void OnChangeFieldsStatus(ChangeFieldsStatusEventArgs e)
        {
            base.OnChangeFieldsStatus(e);
        }

        protected override void ResetEditorVisibleByGroup()
        {
            base.ResetEditorVisibleByGroup();
        }

        /// <summary>
        /// All eight placement arguments are forwarded unchanged, so the grid position and span a
        /// caller passes reach the base layout as given.
        /// </summary>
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
