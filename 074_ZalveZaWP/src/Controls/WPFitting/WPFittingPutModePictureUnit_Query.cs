/*
 * A query page for the fitting put-mode picture unit that adds no behaviour of its own: DrReturn
 * always yields null and CustomAction ignores every action passed to it.
 */
using System.Data;
using System.Windows.Forms;
 
using ZalveZa.DoorDesign;
using ZalveZa.Presentation;
using ZalveZa.StyleResource;
using ZalveZa.TD;
using ZalveZa.UIControl;
using ZalveZa.UIBase;
using ZalveZa.Presentation.Model;
using ZalveZa.PageCommon;
 
namespace ZalveZa.WP.Controls.WPFitting
{
    public partial class WPFittingPutModePictureUnit_Query : PresentationQuery
    {
        public DataRow DrReturn
        {
            get
            {
                return null;
            }
        }
 
        protected override void CustomAction(string strAction)
        {
        }
    }
}
