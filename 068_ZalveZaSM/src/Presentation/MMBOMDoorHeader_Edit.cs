/*
 * Edit page for a BOM card. Its only change to the base behaviour is the print copy count, which
 * it takes from the user's general default before the base prepares the report.
 */
using ZalveZa.Presentation;
using ZalveZa.BaseType;

namespace ZalveZa.SM.Presentation
{
    /// <summary>
    /// BOM卡 Edit
    /// </summary>
    public class MMBOMDoorHeader_Edit : PresentationEditPerm
    {
        public MMBOMDoorHeader_Edit(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// 打印报表预处理事件
        /// </summary>
        /// <param name="args"></param>
        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            // The count is set before the base call, so the base's report handling already sees
            // the configured number.
            args.CopiesNumber = (int)WCF.UserSetting.UserParameter2.System_General_DefaultBOMPrintNumber;
            base.OnRequestReportArgsReady(args);
        }
    }
}
