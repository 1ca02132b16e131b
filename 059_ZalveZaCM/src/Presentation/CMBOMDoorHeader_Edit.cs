/**************************************
 * 模块名：CMBOMDoorHeader_Edit.cs
 * 模块用途：主档模块编辑页面
 *************************************/
using System.Windows.Forms;

using ZalveZa.UIControl;
using ZalveZa.PERef.PERefHelper;
using ZalveZa.BaseType;
using ZalveZa.StyleResource.Res;
using ZalveZa.Presentation;

namespace ZalveZa.CM.Presentation
{
    public partial class CMBOMDoorHeader_Edit : ZalveZa.Presentation.PresentationEditPerm
    {
        #region protected override void OnRequestReportArgsReady(RequestReportArgs args)
        /// <summary>
        /// 设置报表打印参数
        /// </summary>
        /// <param name="args">打印实体</param>
        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            // Report parameters reach the base exactly as received, since the override adds no
            // settings. Any page-specific report setup would have to come before this call.
            base.OnRequestReportArgsReady(args);
        }
        #endregion


    }
}
