/*
 * A knife change detail page built on UIQuery. The constructor only creates its controls through
 * InitializeComponent, and Dispose passes straight through to the base class.
 */
using ZalveZa.UIBase;
using CYSAREX.DWPUB.Contants;
using ZalveZa.BaseType;
using ZENROVIO.Base;
using ZalveZa.StyleResource;
using ZalveZa.WP.Controls.WPCommon;
using System.Windows.Forms;
//============================================================================
//文件名：frmWPProduceKnife.cs
//功能描述：刀具变更明细
//============================================================================
namespace ZalveZa.WP.Controls.WPProduce      
{
    public partial class frmWPProduceKnife : UIQuery
    {     

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pageParms">页面参数</param>
        public frmWPProduceKnife(StringDict pageParms)
        {
            // The constructor only sets up the designer-built controls.
            InitializeComponent();
        }
        #endregion       
 
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
