/*
 * A user control that shows the image stored for an item ID in one picture control, writes image
 * changes back to storage, and can fill the picture from a screen capture. Setting NCodeItemID
 * loads that item's stored image with the ImageChanged handler detached, so the load itself is not
 * saved back. Later ImageChanged events save the picture under the same ID. A context-menu item
 * starts a short timer, and its first tick opens the capture dialog and puts the result into the
 * picture.
 */
using System;
using ZalveZa.CSM.Helper;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.CaptureImageTool;
using System.Windows.Forms;
using System.Drawing;

namespace ZalveZa.SM.MaterialConfig
{
    public partial class ItemImageConfig : UserControl
    {
        /// <summary>
        /// Created fresh for each capture request and set to null on its first tick, so each
        /// request opens the capture dialog at most once.
        /// </summary>
        private System.Windows.Forms.Timer dt;

        public ItemImageConfig()
        {
            InitializeComponent();
            this.tsPicItem.ImageChanged += new EventHandler(tsPicItem_ImageChanged);
            // An existing context menu is reused. A separator is added only when it already has
            // items, so the capture entry stays apart from them.
            if (tsPicItem.ContextMenuStrip == null)
            {
                tsPicItem.ContextMenuStrip = new ContextMenuStrip();
            }
            if (tsPicItem.ContextMenuStrip.Items.Count > 0)
            {
                tsPicItem.ContextMenuStrip.Items.Add(new ToolStripSeparator());
            }
            tsPicItem.ContextMenuStrip.Items.Add("截取图片").Click += new EventHandler(dsToolStripMenuItem_Click);
        }

        private long _NCodeItemID = 0;
        /// <summary>
        /// 自动查询导入图片：查询设置NCodeItemID即可
        /// </summary>
        public long NCodeItemID
        {
            get
            {
                return _NCodeItemID;
            }
            set
            {
                _NCodeItemID = value;
                // Any nonzero ID, including a negative one, enables the control and loads its
                // image. The save handler, however, acts only on IDs above zero.
                if (_NCodeItemID != 0)
                {
                    this.tsPicItem.Enabled = true;
                    // Detached while loading so that any ImageChanged raised by the assignment in
                    // GetImg is not written back as a user change.
                    tsPicItem.ImageChanged -= new EventHandler(tsPicItem_ImageChanged);
                    try
                    {
                        GetImg(_NCodeItemID);
                    }
                    catch (Exception ex)
                    {
                        ZalveZa.Helper.WinFunction.DealWithError(ex);
                    }
                    finally
                    {
                        // Reattached in finally, so a failed query still leaves later changes
                        // connected to saving.
                        this.tsPicItem.ImageChanged += new EventHandler(tsPicItem_ImageChanged);
                    }
                }
                else
                {
                    // Zero clears the shown value and disables the control, so no image can be
                    // edited without an item.
                    tsPicItem.Value4DBSet("");
                    this.tsPicItem.Enabled = false;
                }
            }
        }
        void tsPicItem_ImageChanged(object sender, EventArgs e)
        {
            // Detached during the save so that an ImageChanged raised while saving does not
            // re-enter this handler.
            this.tsPicItem.ImageChanged -= new EventHandler(tsPicItem_ImageChanged);
            try
            {
                // IDs of zero or below are ignored, so nothing is saved for them.
                if (_NCodeItemID > 0)
                {
                    CommonHelper.SaveFileAccessory(_NCodeItemID, eAccessoryBillType.物品库存条码, "", tsPicItem.Image);
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
            finally
            {
                this.tsPicItem.ImageChanged += new EventHandler(tsPicItem_ImageChanged);
            }
        }

        /// <summary>
        /// 根据NCodeItemID查询获取图片
        /// </summary>
        /// <param name="NCodeItemID"></param>
        private void GetImg(long NCodeItemID)
        {
            tsPicItem.Image = CommonHelper.GetImgFromAccessory(NCodeItemID, eAccessoryBillType.物品库存条码, "");
        }


        private void dsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The capture runs from a timer tick 300 ms later, not inside this click handler,
                // so it starts only after the menu click has returned.
                dt = new System.Windows.Forms.Timer();
                dt.Interval = 300;
                dt.Tick += new EventHandler(dt_Tick);
                dt.Start();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 截取方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dt_Tick(object sender, EventArgs e)
        {
            CaptureImageTool.CaptureImageTool captureImage = null;
            try
            {
                // dt is checked and then cleared, so a second tick that is already queued does
                // nothing.
                if (dt != null)
                {
                    dt.Stop();
                    dt = null;
                    captureImage = new CaptureImageTool.CaptureImageTool();
                    captureImage.SelectCursor = CursorManager.ArrowNew;
                    captureImage.DrawCursor = CursorManager.CrossNew;
                    // Only an OK result replaces the picture. Cancelling leaves the current image
                    // unchanged.
                    if (captureImage.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        tsPicItem.Image = captureImage.Image;
                    }
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
            finally
            {
                // The dialog is disposed on every path, including when ShowDialog or the
                // assignment throws.
                if (captureImage != null)
                {
                    captureImage.Dispose();
                }
            }
        }
    }
}
