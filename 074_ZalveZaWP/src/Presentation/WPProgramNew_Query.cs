/*
 * Declares the partial WPProgramNew_Query class with a CustomAction override whose body is empty,
 * so no action string leads to any work here.
 */
using System.Windows.Forms;

using ZalveZa.Presentation;
using CYSAREX.Com.Base;
using CYSAREX.Data.Base;
using CYSAREX.Data.QueryDataProxy;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZENROVIO.UIControl;
using ZalveZa.PageCommon;
using ZENROVIO.OptimalProgram;

namespace ZalveZa.WP.Presentation
{
    public partial class WPProgramNew_Query : PresentationQuery
    {
        protected override void CustomAction(string strAction)
        {
            
        }
    }
}
