/*
 * Query page built on PresentationQueryPerm that customizes its hooks. It re-creates the query
 * arguments before passing them on, adjusts page parameters and dialog display for the edit view,
 * and lets DoorParmColumnHelper extend the result, criteria and criteria-project data. Every
 * override calls its base method, so base behavior still runs.
 */
using System.Windows.Forms;

using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.PageCommon;
using ZalveZa.ConfigData;

namespace ZalveZa.SM.Presentation {
    public class SMInvoiceHeader4OutStockRecord_Query : PresentationQueryPerm {
        public SMInvoiceHeader4OutStockRecord_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        protected override void OnPerformQuery(PerformQueryEventArgs e) {
            string fieldsCriteria = (string)e.FieldsCriteria;

            string gridCriteria = (string)e.GridCriteria;
            int toPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;
            // The query values are copied into a new PerformQueryEventArgs, so the base gets the
            // same criteria, target page and first/last-page flags.
            base.OnPerformQuery(new PerformQueryEventArgs(fieldsCriteria,
                gridCriteria, toPageIndex, toFirstPage, toLastPage));
        }

        #region ConfigData相关

        /// <summary>
        /// 用于UICreateEdit模式下增加BizObjID参数
        /// </summary>
        protected override void OnUICreateEdit(ZalveZa.Presentation.UICreateEditEventArgs args) {
            // The value is replaced only when the caller already supplied the key; a missing key
            // is not added.
            if (args.PageParms.ContainsKey("_BizObjID")) {
                args.PageParms["_BizObjID"] = "10222";
            }
            base.OnUICreateEdit(args);
        }

        /// <summary>
        /// 非TAB风格下以对话框方式打开编辑界面
        /// </summary>
        protected override void OnUIShowEdit(UIShowEditEventArgs args) {
            // The flag is only ever set to true here; in tab style it keeps its incoming value.
            if (!SettingHelper.TSUseTabAppStyle) {
                args.ShowInDialog = true;
            }
            base.OnUIShowEdit(args);
        }

        protected override void OnGetResultConfigData(ZalveZa.Presentation.GetResultConfigDataArgs args) {
            base.OnGetResultConfigData(args);
            // The base fills the configuration first, so the helper adds to data that is already
            // populated.
            DoorParmColumnHelper.DoorParm4ResultConfigData(args, true);
        }

        protected override void OnGetCriteriaConfigData(ZalveZa.Presentation.GetCriteriaConfigDataArgs args) {
            base.OnGetCriteriaConfigData(args);
            DoorParmColumnHelper.DoorParm4CriteriaConfigData(args);
        }

        protected override void OnGetCriteriaProjectData(ZalveZa.Plugin.GetCriteriaProjectDataEventArgs args) {
            base.OnGetCriteriaProjectData(args);
            DoorParmColumnHelper.DoorParm4CriteriaProjectData(args);
        }

        #endregion
    }
}
