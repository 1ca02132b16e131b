/*
 * Adds select-all and unselect-all buttons to an edit page. After the base action runs, either
 * button name sets the selection state on the page's field object, which is cast once and cached.
 */
namespace ZalveZa.SBBase.Presentation {
    using ZalveZa.Presentation;

    internal partial class SelectAllEdit : PresentationEdit {

        #region 事件处理

        protected override void CustomAction(string strAction) {
            if (_SelectField == null) {
                _SelectField = this.AdapterField as SelectableField;
            }

            base.CustomAction(strAction);

            if (strAction == "btnSelectAll") {
                _SelectField.SetSelectAll(true);
            } else if (strAction == "btnUnSelectAll") {
                _SelectField.SetSelectAll(false);
            }
        }

        #endregion
    }
}
