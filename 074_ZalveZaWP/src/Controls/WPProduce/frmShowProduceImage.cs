/*
 * Displays the produce image for one record ID. The constructor only keeps the ID. OnLoad fetches
 * the image bytes through the WP class factory's produce object and converts them to an Image for
 * the picture box. The max menu item passes that same Image to frmShowProduceImageMax, shown
 * modally, and Dispose frees the Image this page created.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZENROVIO.Base;
//============================================================================
//文件名：frmShowProduceImage.cs
//功能描述：图片展示
//============================================================================

namespace ZalveZa.WP.Controls.WPProduce
{
    public partial class frmShowProduceImage : UIPageBase
    {
        private long m_lPutMeterialDetailProduceID;

        public frmShowProduceImage(long lPutMeterialDetailProduceID)
        {
            InitializeComponent();

            m_lPutMeterialDetailProduceID = lPutMeterialDetailProduceID;
        }

        /// <summary>
        /// 页面数据加载前执行的函数
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
        }

        #region 刷新

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The image is fetched at load time, after the base OnLoad has run, using the ID kept
            // by the constructor.
            byte[] buffer = WPClassFactory.Instance.CreateWPProduceNC().GetProduceImage(null, m_lPutMeterialDetailProduceID);

            // If the buffer is null or empty, the picture is cleared instead of being converted.
            if (buffer != null && buffer.Length > 0)
            {
                picProduceImage.Image = WPFileTrans.ByteToImage(buffer);
            }
            else
            {
                picProduceImage.Image = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The Image is read before base.Dispose, so it can still be freed after the controls
            // are torn down.
            Image image = this.picProduceImage.Image;
            base.Dispose(disposing);

            this.picProduceImage.Image = null;
            // The Image is only freed on an explicit Dispose. In the other case it is just
            // detached.
            if (disposing && image != null)
            {
                image.Dispose();
            }
        }

        #endregion

        #region UI事件

        private void tsmShowMax_Click(object sender, EventArgs e)
        {
            // The larger page receives this same Image object, and its Dispose only detaches it,
            // so this page remains the one that frees it.
            var frmShowMax = new frmShowProduceImageMax(this.picProduceImage.Image);
            frmShowMax.ShowDialog(this);
            // The modal page is disposed here, once ShowDialog returns.
            frmShowMax.Dispose();
        }

        #endregion
    }
}
