/*
 * Shows three picture areas side by side, for glass style, put mode and open mode, each with a
 * caption, a picker button and a small edit icon. A picker button opens a dialog page built with
 * that area's class ID, and ReceiveNCode takes the event it raises and stores the picked image,
 * item ID and name for the matching area. An edit icon tags the shared context menu with 1, 2 or 3
 * and shows it, so the Clear and View items act on the area that opened it. Host code can reset
 * everything with InitControl, push images and captions through the setters, read or write the IDs
 * and names through the properties, and hide areas.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.BaseType;
using ZalveZa.CM.Args;

namespace ZalveZa.CM.Controls
{
    public partial class TSCMPicturePanel : UserControl
    {
        /// <summary>
        /// Class IDs passed to CMNCodeImg_q by the picker buttons; ReceiveNCode switches on the
        /// same constants to tell which area a result belongs to, so each value must stay distinct.
        /// </summary>
        const int GlassStyleImgID = 2017;
        const int PutModeImgID = 2016;
        const int OpenModeImgID = 2072;

        /// <summary>
        /// Item ID of the current pick per area; 0 after InitControl or the Clear menu item, and
        /// set from args.NCodeItemID in ReceiveNCode.
        /// </summary>
        long mlGlassStyleID;
        long mlOpenModeID;
        long mlPutModeID;
        /// <summary>
        /// Name text of the current pick per area; null until InitControl or a pick sets it, and
        /// empty after InitControl.
        /// </summary>
        string mstrGlassStyleValue;
        string mstrOpenModeValue;
        string mstrPutModeValue;

        public TSCMPicturePanel()
        {
            // The Paint subscriptions below must come after InitializeComponent, because the
            // control fields are still null before it runs.
            InitializeComponent();
            this.pbPutMode.SizeMode = PictureBoxSizeMode.Zoom;
            this.pbGlassStyle.SizeMode = PictureBoxSizeMode.Zoom;
            this.pbOpenMode.SizeMode = PictureBoxSizeMode.Zoom;
            this.pnlGlassStyleTop.Paint += new PaintEventHandler(pnlGlassStyleTop_Paint);
            this.pbGlassStyle.Paint += new PaintEventHandler(pbGlassStyle_Paint);
            this.pnlPutModeTop.Paint += new PaintEventHandler(pnlPutModeTop_Paint);
            this.pbPutMode.Paint += new PaintEventHandler(pbPutMode_Paint);
            this.pnlOpenModeTop.Paint += new PaintEventHandler(pnlOpenModeTop_Paint);
            this.pbOpenMode.Paint += new PaintEventHandler(pbOpenMode_Paint);
            this.lblGlassStyle.Paint += new PaintEventHandler(lblGlassStyle_Paint);
            this.lblPutMode.Paint += new PaintEventHandler(lblPutMode_Paint);
            this.lblOpenMode.Paint += new PaintEventHandler(lblOpenMode_Paint);
        }

        void lblOpenMode_Paint(object sender, PaintEventArgs e)
        {
            // Label border is 1-pixel light gray on left, right and bottom with no top edge
            // (DrawBorder takes left, top, right, bottom in that order), so the caption closes the
            // bottom of its area under the picture.
            ControlPaint.DrawBorder(e.Graphics, ((Control)sender).ClientRectangle, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 0, ButtonBorderStyle.Solid, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 1, ButtonBorderStyle.Solid);
        }

        void lblPutMode_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, ((Control)sender).ClientRectangle, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 0, ButtonBorderStyle.Solid, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 1, ButtonBorderStyle.Solid);
        }

        void lblGlassStyle_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, ((Control)sender).ClientRectangle, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 0, ButtonBorderStyle.Solid, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 1, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Picture border draws only the left and right edges (widths 1, 0, 1, 0), joining the top
        /// strip above and the caption below into one outline per area.
        /// </summary>
        void pbOpenMode_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                ControlPaint.DrawBorder(e.Graphics, ((Control)sender).ClientRectangle, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 0, ButtonBorderStyle.Solid, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 0, ButtonBorderStyle.Solid);
            }
            catch (Exception ex)
            {
                // Exceptions thrown while painting are reported here instead of leaving the Paint
                // event.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Top strip border draws left, top and right at 1 pixel with bottom 0, so the strip opens
        /// into the picture below it.
        /// </summary>
        void pnlOpenModeTop_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                ControlPaint.DrawBorder(e.Graphics, ((Control)sender).ClientRectangle, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 0, ButtonBorderStyle.Solid);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void pbPutMode_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Same sides-only border as the open mode picture.
                ControlPaint.DrawBorder(e.Graphics, ((Control)sender).ClientRectangle, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 0, ButtonBorderStyle.Solid, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 0, ButtonBorderStyle.Solid);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void pnlPutModeTop_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Same open-bottom border as the open mode top strip.
                ControlPaint.DrawBorder(e.Graphics, ((Control)sender).ClientRectangle, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 0, ButtonBorderStyle.Solid);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void pbGlassStyle_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Same sides-only border as the open mode picture.
                ControlPaint.DrawBorder(e.Graphics, ((Control)sender).ClientRectangle, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 0, ButtonBorderStyle.Solid, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 0, ButtonBorderStyle.Solid);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void pnlGlassStyleTop_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Same open-bottom border as the open mode top strip.
                ControlPaint.DrawBorder(e.Graphics, ((Control)sender).ClientRectangle, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 1, ButtonBorderStyle.Solid, Color.LightGray, 0, ButtonBorderStyle.Solid);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The three picker buttons get their Click handlers here, when the control loads, not
            // in the constructor; before Load they do nothing.
            btnGlassStyleImg.Click += new EventHandler(btnGlassStyleImg_Click);
            btnPutModeImg.Click += new EventHandler(btnPutModeImg_Click);
            btnOpenModeImg.Click += new EventHandler(btnOpenModeImg_Click);
        }

        void btnGlassStyleImg_Click(object sender, EventArgs e)
        {
            try
            {
                // Each click builds a new CMNCodeImg_q for the glass style class ID and subscribes
                // ReceiveNCode before showing it through RequestPage.ShowDialogPage, so the
                // handler is in place for whatever the page raises.
                CMNCodeImg_q input = new CMNCodeImg_q(GlassStyleImgID);
                input.TSCMNCodeImageEvent += new TSCMNCodeImageEventHandle(ReceiveNCode);
                RequestPage.ShowDialogPage(input);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void btnOpenModeImg_Click(object sender, EventArgs e)
        {
            try
            {
                // Same flow as the glass style button, using the open mode class ID.
                CMNCodeImg_q input = new CMNCodeImg_q(OpenModeImgID);
                input.TSCMNCodeImageEvent += new TSCMNCodeImageEventHandle(ReceiveNCode);
                RequestPage.ShowDialogPage(input);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void btnPutModeImg_Click(object sender, EventArgs e)
        {
            try
            {
                // Same flow as the glass style button, using the put mode class ID.
                CMNCodeImg_q input = new CMNCodeImg_q(PutModeImgID);
                input.TSCMNCodeImageEvent += new TSCMNCodeImageEventHandle(ReceiveNCode);
                RequestPage.ShowDialogPage(input);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void ReceiveNCode(object sender, TSCMNCodeImageArgs args)
        {
            try
            {
                // Routes a pick by args.NCodeClassID; a class ID matching none of the three
                // constants is ignored and nothing changes.
                switch (args.NCodeClassID)
                {
                    case PutModeImgID:
                        // Updates picture, ID, value and caption of one area together. The casts
                        // of NCodeImg and NCodeName throw if the argument carries other types;
                        // that exception goes to DealWithError, and any assignments made earlier
                        // in the case stay.
                        SetPutModeImage((Image)args.NCodeImg);
                        mlPutModeID = args.NCodeItemID;
                        mstrPutModeValue = (string)args.NCodeName;
                        this.lblPutMode.Text = (string)args.NCodeName;
                        break;

                    case OpenModeImgID:
                        SetOpenModeImage((Image)args.NCodeImg);
                        mlOpenModeID = args.NCodeItemID;
                        mstrOpenModeValue = (string)args.NCodeName;
                        this.lblOpenMode.Text = (string)args.NCodeName;
                        break;

                    case GlassStyleImgID:
                        SetGlassStyleImage((Image)args.NCodeImg);
                        mlGlassStyleID = args.NCodeItemID;
                        mstrGlassStyleValue = (string)args.NCodeName;
                        this.lblGlassStyle.Text = (string)args.NCodeName;
                        break;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnEditStyle_Click(object sender, EventArgs e)
        {
            try
            {
                // Tag "1" marks the glass style area as the target of the shared menu;
                // tsmiClear_Click and tsmiView_Click read it back, and since it is set before
                // every Show it is not null when those items run.
                cmsTVProgram.Tag = "1";
                // The offset is the icon's Location (relative to its top strip, 132,13) converted
                // by the form's PointToScreen and moved 150 pixels left, then passed as a point
                // relative to the icon. FindForm returns null when the control is not on a form,
                // and the resulting exception goes to DealWithError.
                cmsTVProgram.Show(this.btnEditStyle, new Point(this.FindForm().PointToScreen(this.btnEditStyle.Location).X - 150, this.FindForm().PointToScreen(this.btnEditStyle.Location).Y));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnEditPutMode_Click(object sender, EventArgs e)
        {
            try
            {
                // Tag "2" selects the put mode area for the menu items.
                cmsTVProgram.Tag = "2";
                cmsTVProgram.Show(this.btnEditPutMode, new Point(this.FindForm().PointToScreen(this.btnEditPutMode.Location).X - 150, this.FindForm().PointToScreen(this.btnEditPutMode.Location).Y));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnEditOpenMode_Click(object sender, EventArgs e)
        {
            try
            {
                // Tag "3" selects the open mode area for the menu items.
                cmsTVProgram.Tag = "3";
                cmsTVProgram.Show(this.btnEditOpenMode, new Point(this.FindForm().PointToScreen(this.btnEditOpenMode.Location).X - 150, this.FindForm().PointToScreen(this.btnEditOpenMode.Location).Y));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void tsmiClear_Click(object sender, EventArgs e)
        {
            try
            {
                // Any Tag other than "1", "2" or "3" falls through the switch and does nothing.
                string strTag = cmsTVProgram.Tag.ToString();
                switch (strTag)
                {
                    case "1":
                        // Resets the tagged area's ID to 0 and its picture to the default resource
                        // image, the same state InitControl sets for these two fields; the caption
                        // text and value string are left as they are.
                        this.mlGlassStyleID = 0;
                        this.pbGlassStyle.Image = Properties.Resources.ca();
                        break;
                    case "2":
                        this.mlPutModeID = 0;
                        this.pbPutMode.Image = Properties.Resources.ca();
                        break;
                    case "3":
                        this.mlOpenModeID = 0;
                        this.pbOpenMode.Image = Properties.Resources.ca();
                        break;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //查看图片
        private void tsmiView_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens CMNCodeImgMax with the tagged area's current picture. InitControl and
                // Clear put the resource image in place, so the "未设置图片" message shows only after a
                // null image was set through one of the image setters or a pick carrying no image.
                string strTag = cmsTVProgram.Tag.ToString();
                switch (strTag)
                {
                    case "1":
                        if (this.pbGlassStyle.Image == null)
                        {
                            WinFunction.ShowNormalMessage("未设置图片");
                            return;
                        }
                        RequestPage.ShowDialogPage(new CMNCodeImgMax(pbGlassStyle.Image));
                        break;
                    case "2":
                        if (this.pbPutMode.Image == null)
                        {
                            WinFunction.ShowNormalMessage("未设置图片");
                            return;
                        }
                        RequestPage.ShowDialogPage(new CMNCodeImgMax(pbPutMode.Image));
                        break;
                    case "3":
                        if (this.pbOpenMode.Image == null)
                        {
                            WinFunction.ShowNormalMessage("未设置图片");
                            return;
                        }
                        RequestPage.ShowDialogPage(new CMNCodeImgMax(pbOpenMode.Image));
                        break;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 初始化控件属性
        /// </summary>
        public void InitControl()
        {
            // Resets all three areas: empty captions, IDs 0, the default resource picture and
            // empty value strings. The assignments mix areas, but each field is written once, so
            // their order does not matter.
            lblGlassStyle.Text = "";
            mlGlassStyleID = 0;
            this.pbGlassStyle.Image = Properties.Resources.ca();
            lblPutMode.Text = "";
            mlOpenModeID = 0;
            this.pbOpenMode.Image = Properties.Resources.ca();
            lblOpenMode.Text = "";
            mlPutModeID = 0;
            this.pbPutMode.Image = Properties.Resources.ca();
            mstrGlassStyleValue = "";
            mstrOpenModeValue = "";
            mstrPutModeValue = "";
        }
        /// <summary>
        /// 设置玻璃样式图片
        /// </summary>
        /// <param name="imgGlassStyle"></param>
        public void SetGlassStyleImage(Image imgGlassStyle)
        {
            // Replaces only the picture; ID, value and caption are unchanged, so a caller
            // restoring a saved record also needs the text setter and the ID and value properties.
            // A null image leaves the box empty, which tsmiView_Click then reports.
            this.pbGlassStyle.Image = imgGlassStyle;
        }
        /// <summary>
        /// 设置玻璃开启放图片
        /// </summary>
        /// <param name="imgPutMode"></param>
        public void SetPutModeImage(Image imgPutMode)
        {
            // Picture only, as with SetGlassStyleImage; this is also the call ReceiveNCode makes
            // for a put mode pick.
            this.pbPutMode.Image = imgPutMode;
        }
        /// <summary>
        /// 设置玻璃开启方式图片
        /// </summary>
        /// <param name="imgOpenMode"></param>
        public void SetOpenModeImage(Image imgOpenMode)
        {
            // Picture only, as with SetGlassStyleImage; this is also the call ReceiveNCode makes
            // for an open mode pick.
            this.pbOpenMode.Image = imgOpenMode;
        }
        /// <summary>
        /// 设置玻璃样式
        /// </summary>
        /// <param name="strGlassStyle"></param>
        public void setGlassStyletext(string strGlassStyle)
        {
            // Sets only the caption; GlassStyleValue keeps its own string, so the two can differ
            // unless both are set.
            this.lblGlassStyle.Text = strGlassStyle;
        }
        /// <summary>
        /// 设置玻璃开启放
        /// </summary>
        /// <param name="strSetPutMode"></param>
        public void SetPutModetext(string strSetPutMode)
        {
            // Caption only; PutModeValue is not touched.
            this.lblPutMode.Text = strSetPutMode;
        }
        /// <summary>
        /// 设置玻璃开启方式
        /// </summary>
        /// <param name="strSetOpenMode"></param>
        public void SetOpenModetext(string strSetOpenMode)
        {
            // Caption only; OpenModeValue is not touched.
            this.lblOpenMode.Text = strSetOpenMode;
        }

        /// <summary>
        /// 玻璃样式ID
        /// </summary>
        public long GlassStyleID
        {
            get
            {
                return mlGlassStyleID;
            }
            set
            {
                // Plain field write: changing the ID here leaves the picture and caption as they
                // are, and the Clear item and InitControl write the same field.
                mlGlassStyleID = value;
            }
        }

        /// <summary>
        /// 开启方式ID
        /// </summary>
        public long OpenModeID
        {
            get
            {
                return mlOpenModeID;
            }
            set
            {
                // Plain field write with no effect on the open mode picture or caption.
                mlOpenModeID = value;
            }
        }

        /// <summary>
        /// 开启放ID
        /// </summary>
        public long PutModeID
        {
            get
            {
                return mlPutModeID;
            }
            set
            {
                // Plain field write with no effect on the put mode picture or caption.
                mlPutModeID = value;
            }
        }

        /// <summary>
        /// 玻璃样式
        /// </summary>
        public string GlassStyleValue
        {
            get
            {
                // Returns the name last stored by ReceiveNCode, InitControl or the setter; the
                // caption is a separate Label.Text and is not read here.
                return mstrGlassStyleValue;
            }
            set
            {
                mstrGlassStyleValue = value;
            }
        }

        /// <summary>
        /// 开启方式
        /// </summary>
        public string OpenModeValue
        {
            get
            {
                return mstrOpenModeValue;
            }
            set
            {
                // Setting the name does not update lblOpenMode.
                mstrOpenModeValue = value;
            }
        }

        /// <summary>
        /// 开启放
        /// </summary>
        public string PutModeValue
        {
            get
            {
                return mstrPutModeValue;
            }
            set
            {
                // Setting the name does not update lblPutMode.
                mstrPutModeValue = value;
            }
        }

        /// <summary>
        /// 设置玻璃样式区域是否显示
        /// </summary>
        /// <param name="bIsShow"></param>
        public void SetGlassVisible(bool bIsShow)
        {
            // Hiding an area's panel takes it out of the Left docking, so the visible areas close
            // up to the left.
            this.pnlGlassStyle.Visible = bIsShow;
        }
        /// <summary>
        /// 设置开启放区域是否显示
        /// </summary>
        /// <param name="bIsShow"></param>
        public void SetPutModeVisible(bool bIsShow)
        {
           this.pnlPutMode.Visible = bIsShow;
        }
        /// <summary>
        /// 设置开启方式区域是否显示
        /// </summary>
        /// <param name="bIsShow"></param>
        public void SetOpenModeVisible(bool bIsShow)
        {
            this.pnlOpenMode.Visible = bIsShow;
        }
    }
}
