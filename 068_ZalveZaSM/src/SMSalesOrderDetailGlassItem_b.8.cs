/*
 * Handles the picture side of a sales-order detail page. It writes an edited image back to
 * storage, shows a hover thumbnail that a timer keeps beside the zoomer, and drives a separate MDI
 * editing form. Clicking edit opens markPicForm under the same MDI parent and hooks the parent's
 * MdiChildActivate, so the picture is reloaded from tempImage once no child is active. Cancel and
 * freshPicBeforeEdit restore the same tempImage, while PictureBack only resets the stored value.
 * SaveByteArray reads the row bound through tsPictureZoomer.DataContext, which must be a
 * DataRowView. It either overwrites the image under the row's existing numeric code or derives new
 * codes from the zipped bytes first.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.UIBase;

using ZENROVIO.Base;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.PageCommon;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.SM.Args;
using ZalveZa.SM.SLDraw;
using ZalveZa.SLDBAction;
using ZalveZa.SM.Controls;
using CYSAREX.DWPUB.Contants;
using ZalveZa.Properties;

namespace ZalveZa.SM
{
    /// <summary>
    /// 销售订单明细窗户型录 = 窗户型录
    /// </summary>
    public partial class SMSalesOrderDetailGlassItem_b : UIPageBase
    {
        #region 字段

        /// <summary>
        /// 需要保存的图片资料
        /// </summary>
        private DataView curSaveDataView = null;

        /// <summary>
        /// Backing field for slDrawPanel; the property does no checks, so it may hold null.
        /// </summary>
        private SLDrawPanel m_slDrawPanel;
        /// <summary>
        /// 图形绘图器
        /// </summary>
        public SLDrawPanel slDrawPanel
        {
            get { return m_slDrawPanel; }
            set { m_slDrawPanel = value; }
        }

        private TSSMParmPanel m_TSSMParmPanel;
        /// <summary>
        /// 参数面板
        /// </summary>
        public TSSMParmPanel TSSMParmPanel
        {
            get { return m_TSSMParmPanel; }
            set { m_TSSMParmPanel = value; }
        }

        public event TSParmHWValueChangeEventHandler TSParmHWValueChange;

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public SMSalesOrderDetailGlassItem_b()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// 图片是否发生改变
        /// </summary>
        bool isChangeGlassPicture = false;

        /// <summary>
        /// 保存当前图片
        /// </summary>
        /// <returns></returns>
        private bool SaveByteArray()
        {
            // Nothing is written, and true is returned, unless the picture is flagged as changed
            // and the bound row is in the Unchanged state; Added or Modified rows fall through to
            // true.
            if (isChangeGlassPicture && ((DataRow)((DataRowView)tsPictureZoomer.DataContext).Row).RowState == DataRowState.Unchanged)
            {
                byte[] pictureByteArray = CommonFuntion.GetZippedBytesFromImage(tsPictureZoomer.Image);
                // The existing numeric code picks the path: a value means overwrite under that
                // code, while null or DBNull means new codes must be generated first.
                object curNCodeIDValue = ((System.Data.DataRowView)(tsPictureZoomer.DataContext)).Row[TSItemType_LD.cs_FC_TSItemTypePictureControl_LD_NCodeID];
                if (curNCodeIDValue != null && curNCodeIDValue != DBNull.Value)
                {
                    object fileRelatedStorageType = ((DataRowView)tsPictureZoomer.DataContext).Row[TSItemType_LD.cs_FC_TSItemTypePictureControl_PictureStorage];

                    // The storage flag is true only when the column holds the string "1";
                    // string.Equals returns false for any non-string value, such as a boxed
                    // integer 1.
                    CommonHelper.SaveImageByNCodeID(Convert.ToInt64(curNCodeIDValue), pictureByteArray, ValueConverter.GetConvertValue(CommonFuntion.GetTableObjectNameById(TSItemType_LD.csTableName_TSItemType)[TSItemType_LD.cs_FC_TSItemType_Picture]), ("1".Equals(fileRelatedStorageType)));
                }
                else
                {
                    //计算nCodeID
                    Int64 newNCodeIDValue = 0;

                    //计算cCodeID
                    string newCCodeIDValue = "";

                    // Both codes are derived from the zipped bytes plus the algorithm and
                    // field-name columns of the bound row, and come back through the out
                    // parameters.
                    CommonFuntion.GetCodeIDValue(
                                                                  pictureByteArray,
                                                                  ((DataRowView)tsPictureZoomer.DataContext).Row,
                                                                  TSItemType_LD.cs_FC_TSItemTypePictureControl_NCodeIDAlgorithm,
                                                                  TSItemType_LD.cs_FC_TSItemTypePictureControl_NCodeIDFieldName,
                                                                  TSItemType_LD.cs_FC_TSItemTypePictureControl_NCodeID,
                                                                  TSItemType_LD.cs_FC_TSItemTypePictureControl_CCodeIDAlgorithm,
                                                                  TSItemType_LD.cs_FC_TSItemTypePictureControl_CCodeIDFieldName,
                                                                  TSItemType_LD.cs_FC_TSItemTypePictureControl_CCodeID,
                                                                  out newNCodeIDValue, out newCCodeIDValue);

                    // A zero numeric code is treated as failure: false is returned and no image is
                    // written.
                    if (newNCodeIDValue == 0)
                    {
                        return false;
                    }

                    // Saves under the generated character code, repeating the same "1" storage
                    // test on the row.
                    CommonHelper.SaveImageByCCode(newCCodeIDValue, pictureByteArray, ValueConverter.GetConvertValue(CommonFuntion.GetTableObjectNameById(TSItemType_LD.csTableName_TSItemType)[TSItemType_LD.cs_FC_TSItemType_Picture]), ("1".Equals(((DataRowView)tsPictureZoomer.DataContext).Row[TSItemType_LD.cs_FC_TSItemTypePictureControl_PictureStorage])));
                }
            }

            return true;
        }

        #region 图片编辑
        /// <summary>
        /// 图片鼠标移过事件，创建缩略图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxView_MouseHover(object sender, EventArgs e)
        {
            // The thumbnail is rebuilt on every hover from the zoomer's database value, not from
            // its Image property.
            pictureBoxThumb.Image = CommonFuntion.GetImageFromValue4DB(tsPictureZoomer.Value4DBGet());
            // Starts the timer that positions the thumbnail; MouseLeave stops it but leaves the
            // thumbnail and its image in place.
            editThumbPic.Enabled = true;
        }
        private void pictureBoxView_MouseLeave(object sender, EventArgs e)
        {
            editThumbPic.Enabled = false;
        }
        /// <summary>
        /// 锁定缩略图位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editThumbPic_Tick(object sender, EventArgs e)
        {
            // Anchor is the zoomer's width plus the view box's X, at the top of this page,
            // converted to screen coordinates.
            Point point = GetPosInForm(tsPictureZoomer.Size.Width + this.pictureBoxView.Location.X, 0);
            // Example: ScreenWidth 1920, thumbnail width 200, point.X 1800 gives 1800+5+200=2005 >
            // 1920, so X becomes 1720; with point.X 1000 the thumbnail goes to X 1002.
            if (point.X + 5 + pictureBoxThumb.Width > TSClientGlobal.ScreenWidth)
            {
                pictureBoxThumb.Location = new Point(TSClientGlobal.ScreenWidth - pictureBoxThumb.Width, point.Y);
            }
            else
            {
                pictureBoxThumb.Location = new Point(point.X + 2, point.Y);
            }
        }
        /// <summary>
        /// Converts page client coordinates to screen coordinates, which the timer then assigns
        /// directly to pictureBoxThumb.Location.
        /// </summary>
        private Point GetPosInForm(int x, int y)
        {
            return this.PointToScreen(new Point(x, y));
        }

        /// <summary>
        /// 编辑原图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editBtn_Click(object sender, EventArgs e)
        {
            saveBtn.Visible = true;
            tsPictureZoomer.FirstDrawCanvas = true;
            // bBtnClk makes the cancel handler attach only on the first edit; without it each edit
            // would add another btnCancel_Click subscription.
            if (bBtnClk == false)
            {
                bBtnClk = true;
                btnCancel.Click += new EventHandler(this.btnCancel_Click);
                btnCancel.Enabled = true;
                bckUnDo = false;
            }
            //判断编辑模块是否已打开
            if (this.ActiveMdiChild == null)
            {
                //打开编辑模块,首先禁用编辑按钮，关闭编辑模块则开启编辑按钮
                this.editBtn.Click -= new System.EventHandler(this.editBtn_Click);
                //调用编辑模块打开该图片
                Rectangle lpRect = new Rectangle(0, 0, tsPictureZoomer.Image.Size.Width, tsPictureZoomer.Image.Size.Height);

                //编辑模块double size视觉呈现，但是data不改变
                Int16 markPicSizeHeight = 287, markPicSizeWidth = 228;

                // The editor receives the current Image and a rectangle covering its full size;
                // tsPictureZoomer.Image must be non-null because its Size is read.
                markPicForm markPicForm = new markPicForm(tsPictureZoomer.Image, lpRect, 2, markPicSizeHeight, markPicSizeWidth, null);
                // The editor is parented to this page's MDI parent, which must be non-null; that
                // parent's activation event is what triggers the reload.
                markPicForm.MdiParent = this.MdiParent;
                markPicForm.Activate();
                markPicForm.Show();

                //绑定关闭窗口事件（关闭编辑模块后加载图片）
                this.MdiParent.MdiChildActivate -= new EventHandler(MdiParent_MdiChildActivate);
                // Removing before adding keeps a single subscription however many times editing is
                // started.
                this.MdiParent.MdiChildActivate += new EventHandler(MdiParent_MdiChildActivate);

                //AD(ctrl) undo功能更新
                markPicForm.GetPictureBack += new HandlePictureBack(this.PictureBack);
                // 编辑按钮设置为可用
                this.editBtn.Click += new System.EventHandler(this.editBtn_Click);


            }
        }
        /// <summary>
        /// 关闭编辑模块后调用，显示编辑后的图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void MdiParent_MdiChildActivate(object sender, EventArgs e)
        {
            // Runs on every child activation change in the parent; the reload happens only when
            // neither this page nor the parent reports an active child.
            if (this.ActiveMdiChild == null)
            {
                if (this.MdiParent.ActiveMdiChild == null)
                {
                    // The stored value is cleared and zoom fitted before the image and thumbnail
                    // are rebuilt from tempImage, and the stored value is then set back to
                    // tempImage.
                    tsPictureZoomer.Value4DBSet("");
                    tsPictureZoomer.ZoomFit();
                    tsPictureZoomer.Image = CommonFuntion.GetImageFromValue4DB(tempImage);
                    pictureBoxThumb.Image = CommonFuntion.GetImageFromValue4DB(tempImage);
                    tsPictureZoomer.Value4DBSet(tempImage);
                    // Silver marks an empty picture and white a loaded one.
                    if (tempImage == null)
                    {
                        pictureBoxView.BackColor = Color.Silver;
                    }
                    else
                    {
                        pictureBoxView.BackColor = Color.White;
                    }
                }
            }
        }
        /// <summary>
        /// 取消编辑，恢复编辑前的图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel reloads tempImage; isChangeGlassPicture is not reset here.
            freshPicBeforeEdit();
        }
        #endregion

        #region 刷新编辑前的图片
        /// <summary>
        /// 刷新编辑前的图片
        /// </summary>
        public void freshPicBeforeEdit()
        {
            // Same reload as the editor-close path, without the background colour change.
            tsPictureZoomer.Value4DBSet("");
            tsPictureZoomer.ZoomFit();
            Image image1;
            image1 = CommonFuntion.GetImageFromValue4DB(tempImage);
            // The zoomer and the thumbnail are given the same Image instance.
            tsPictureZoomer.Image = image1;
            pictureBoxThumb.Image = image1;
            tsPictureZoomer.Value4DBSet(tempImage);
        }
        #endregion

        #region 取消编辑前的图片
        /// <summary>
        /// 取消编辑前的图片
        /// </summary>
        public void PictureBack()
        {
            // Only the stored value is reset to tempImage; the displayed Image and thumbnail keep
            // what the editor left.
            tsPictureZoomer.Value4DBSet(tempImage);
        }
        #endregion
    }
}
