/*
 * Lets the user pick an image file of at most 512 KB, stores it through UpdTempToDB for the
 * current item, shows it in TempPicClothes and raises mProductEvent with the item's ids and the
 * image. It also hides report-related toolbar buttons and disposes designer components.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.SLDBAction;
using ZalveZa.Controls;
using System.IO;
using ZalveZa.CM.Args;

namespace ZalveZa.CM
{
    /// <summary>
    /// 当前窗口主要用来修改[部件]节点下面的数据
    /// </summary>
    public partial class CMEditItem : UIPageBase
    {
        #region 加载图片
        private void LinkTemp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "图片格式|*.gif;*.jpg;*.bmp;*.jpeg";
                dlg.RestoreDirectory = true;
                dlg.CheckFileExists = true;
                dlg.FileName = "";

                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                if (dlg.FileNames == null)
                {
                    return;
                }

                // Multiselect is not enabled, so the first entry is the chosen file.
                string strFile = dlg.FileNames[0];
                FileInfo Fileifo = new FileInfo(strFile);
                // 524288 bytes is 512 × 1024, matching the 512k limit in the message; the size is
                // checked before Image.FromFile, so an oversized file is never decoded.
                if (Fileifo.Length > 524288)
                {
                    ShowInforMsgBox("大小超出512k,上传失败");
                    return;
                }
                Image img = Image.FromFile(strFile);//获取图片
                string strName = ImageToString(img);

                // The database update runs before the picture box and event, so if it throws, the
                // catch shows the error and neither the display nor subscribers see the new image.
                UpdTempToDB(mlItemNCodeID, strName, "1", true);

                LoadPictureBox(TempPicClothes, img);

                // The event carries mlPPZTNCodeID and mlItemNCodeID so listeners can tell which
                // item's image changed.
                if (mProductEvent != null)
                {
                    TSCMProductArgs _obj = new TSCMProductArgs(this.mlPPZTNCodeID, this.mlItemNCodeID);
                    _obj.Image = img;
                    mProductEvent(sender, _obj);
                }
            }
            catch (Exception ex)
            {
                ShowInforMsgBox(ex);
            }
        }
        #endregion

        #region 隐藏报表按钮
        /// <summary>
        /// Each item is hidden only if its key exists, because the string indexer of a
        /// ToolStripItemCollection returns null for a missing key and setting Visible would then
        /// throw.
        /// </summary>
        private void HideReportButtons()
        {
            if (this.tspTop.Items.ContainsKey("PageConfig"))
            {
                this.tspTop.Items["PageConfig"].Visible = false;
            }
            if (this.tspTop.Items.ContainsKey("PreviewReport"))
            {
                this.tspTop.Items["PreviewReport"].Visible = false;
            }
            if (this.tspTop.Items.ContainsKey("ReportTemplateConfig"))
            {
                this.tspTop.Items["ReportTemplateConfig"].Visible = false;
            }
            if (this.tspTop.Items.ContainsKey("GenReportTemp"))
            {
                this.tspTop.Items["GenReportTemp"].Visible = false;
            }
            if (this.tspTop.Items.ContainsKey("DirectPrint"))
            {
                this.tspTop.Items["DirectPrint"].Visible = false;
            }
            if (this.tspTop.Items.ContainsKey("ConfigResult"))
            {
                this.tspTop.Items["ConfigResult"].Visible = false;
            }
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Designer components are released only on explicit disposal, not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
