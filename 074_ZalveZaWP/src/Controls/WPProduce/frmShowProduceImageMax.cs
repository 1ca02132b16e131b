/*
 * Displays a given Image in a larger page. The constructor puts it into picProduceImageMax, and
 * Dispose detaches it again without freeing it, so the Image stays owned by the page that passed
 * it in.
 */
using System.Drawing;
using ZalveZa.UIBase;
using ZENROVIO.Base;

//============================================================================
//文件名：frmShowProduceImageMax.cs
//功能描述：图片较大展示
//============================================================================

namespace ZalveZa.WP.Controls.WPProduce
{
    public partial class frmShowProduceImageMax : UIPageBase
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="img"></param>
        public frmShowProduceImageMax(Image img)
        {
            InitializeComponent();

            this.picProduceImageMax.Image = img;
        }

        /// <summary>
        /// 页面数据加载前执行的函数
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // The Image is detached but not disposed, because frmShowProduceImage still shows it
            // and frees it in its own Dispose.
            this.picProduceImageMax.Image = null;
        }
    }
}
