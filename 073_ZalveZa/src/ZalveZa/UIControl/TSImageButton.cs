/*
 * Draws a WinForms button as a picture that changes between a default, a hover and a click image
 * as the mouse or keyboard focus moves over it, with an optional outline on chosen sides. The
 * picture on screen is base.Image. The three image properties only store candidates, and the
 * enter, leave, mouse-down and mouse-up overrides copy one of them into base.Image. With
 * UseCheckStyle on, a click sets Checked, whose setter shows ClickImage and freezes the picture,
 * since every swap override skips its work while checked. OnPaint draws the background, picture
 * and border itself whenever base.Image is non-null.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace ZalveZa.UIControl
{
    /// <summary>
    /// Summary description for TSImageButton.
    /// </summary>
    public partial class TSImageButton : Button
    {
        ///	<summary>
        /// 按鈕圖片
        /// </summary>
        private System.Drawing.Image btnImage;
        ///	<summary>
        /// 游標移入時的按鈕圖片
        /// </summary>
        private System.Drawing.Image btnHoverImage;
        ///	<summary>
        /// 點按時的按鈕圖片
        /// </summary>
        private System.Drawing.Image btnClickImage;

        /// <summary>
        /// Kept together with base.Enabled by the Enabled property, whose getter returns this copy.
        /// </summary>
        bool m_blnEnabled;
        bool m_blnCheckStyle;
        bool m_blnChecked;
        bool m_blnImageCenter;
        /// <summary>
        /// Set when a hover picture was shown on mouse or focus entry, cleared when the default
        /// picture was restored on leave; exposed read-only through Entered.
        /// </summary>
        bool m_blnEntered;
        bool m_blnDrawBorder;
        enBorderSides m_enumBorderSides;
        System.Drawing.Color mclrBorderColor;

        /// <summary>
        /// Defaults are a centred image and a full black outline, with flat style and a zero system
        /// border so only the outline from OnPaint appears. The flat hover and pressed back colours
        /// copy BackColor as it is here, so a later BackColor change does not update them; they
        /// matter only when OnPaint falls back to base painting.
        /// </summary>
        public TSImageButton()
        {
            m_blnImageCenter=true;
            m_blnEnabled=true;
            this.m_enumBorderSides = enBorderSides.All;
            // Runs before the flat-style lines below, so those later assignments are the values
            // that stand for the properties they set.
            ApplyBaseStyle(this);
            this.FlatAppearance.BorderSize=0;
            this.FlatStyle=FlatStyle.Flat;
            this.FlatAppearance.MouseDownBackColor=this.BackColor;
            this.FlatAppearance.MouseOverBackColor=this.BackColor;
            mclrBorderColor = Color.Black;
            m_blnDrawBorder = true;
        }

        #region Property
        /// <summary>
        /// 圖片是否置中顯示. 預設為true.
        /// </summary>
        [DefaultValue(true)]		//注意屬性值要與預設視窗屬性值一致才會正確顯示
        public bool ImageCenter 
        {
            get{return m_blnImageCenter;}
            set{m_blnImageCenter = value;}
        }

        /// <summary>
        /// 邊框是否顯示. 預設為true.
        /// </summary>
        [DefaultValue(true)]
        public bool BorderVisible 
        {
            get{return m_blnDrawBorder;}
            set
            {
                m_blnDrawBorder = value;
                // Turning the border off clears the edge set, which repaints through the
                // BorderSides setter; turning it back on does not restore the edges, so
                // BorderSides must be assigned again to show them.
                if (!m_blnDrawBorder)
                {
                    BorderSides=enBorderSides.None;
                }
            }
        }

        /// <summary>
        /// 邊框顯示邊框. 預設為All.
        /// </summary>
        [DefaultValue(enBorderSides.All)]
        public enBorderSides BorderSides 
        {
            get{return m_enumBorderSides;}
            set
            {				
                // Assigning the current value does nothing, not even a repaint.
                if(m_enumBorderSides != value)
                {
                    m_enumBorderSides = value;
                    // Choosing any edge also switches BorderVisible on; choosing None leaves
                    // BorderVisible unchanged.
                    if(m_enumBorderSides == enBorderSides.None)
                    {
                        Invalidate();
                    }
                    else
                    {
                        m_blnDrawBorder =true;
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// 邊框顯示邊框顏色. 預設為Black.
        /// </summary>
        public System.Drawing.Color BorderColor
        {
            get{return mclrBorderColor;}
            set
            {				
                if(mclrBorderColor != value)
                {
                    mclrBorderColor = value;
                    Invalidate();
                }
            }
        }


        /// <summary>
        /// 點按時是否使用核取方塊風格. 預設為false.
        /// </summary>
        [DefaultValue(false)]
        public bool UseCheckStyle 
        {
            get{return m_blnCheckStyle;}
            set{m_blnCheckStyle = value;}
        }

        /// <summary>
        /// 游標是否移入本控制項.
        /// </summary>		
        public bool Entered
        {
            get{return m_blnEntered;}
            //no set
        }

        /// <summary>
        /// 點按為核取時是否核取. 預設為false.
        /// </summary>
        [DefaultValue(false)]
        public bool Checked 
        {
            get{return m_blnChecked;}
            set
            {
                // The picture is reassigned on every set, even to the same value, but a repaint is
                // requested only on a real change.
                bool b_BackgroundColor=false;

                if(m_blnChecked != value)
                {
                    b_BackgroundColor=true;
                }
                m_blnChecked = value;
                // Checked with check style shows ClickImage, and every other combination shows
                // DefaultImage, which also ends a hover or pressed picture; a null ClickImage
                // leaves base.Image null and sends painting to the base Button.
                if (value && UseCheckStyle)
                {
                    base.Image	= this.ClickImage;
                }
                else
                {
                    base.Image	= this.DefaultImage;
                }
                if (b_BackgroundColor)
                {
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// 設定啟用狀態. 預設為true.
        /// </summary>
        public bool Enabled 
        {
            get{return m_blnEnabled;}
            set
            {
                // The flag is also forwarded to the base Button so its own disabled handling
                // applies.
                m_blnEnabled = value;
                base.Enabled = value;
            }		
        }

        /// <summary>
        /// 待機圖片
        /// 左(游標沒有移入，且沒有被點按時)
        /// </summary>
        public System.Drawing.Image DefaultImage
        {
            get{return btnImage;}
            set
            {
                // The new picture goes into base.Image at once, even while the hover or click
                // picture is showing, and stays until the next enter, leave or mouse event.
                btnImage = value;
                if(base.Image != btnImage)
                {
                    base.Image	= value;
                }
            }
        }
        /// <summary>
        /// 游標移入的按鈕圖片
        /// </summary>
        public System.Drawing.Image HoverImage
        {
            set{btnHoverImage = value;}
            get{return btnHoverImage;}
        }
        /// <summary>
        /// 游標點按的按鈕圖片
        /// </summary>
        public System.Drawing.Image ClickImage
        {
            set{btnClickImage = value;}
            get{return btnClickImage;}
        }

        #endregion
        #region Event
        
        /// <summary>
        /// MouseEnter事件
        /// 載入時按鈕圖片為btnImage
        /// 按鈕圖片置中
        /// 游標移入按鈕圖片變為btnHoverImage
        /// </summary>
        /// <param name="e">EventArgs e</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e); 
            
            // Errors in the swap go to CommonFuntion.ShowError with this control instead of
            // leaving the event handler.
            try
            {
                // With no hover picture the current picture stays and Entered is not set; a
                // checked check-style button also keeps its picture.
                if(btnHoverImage != null)
                { 
                    if(!UseCheckStyle || !Checked)
                    {
                        base.Image	= btnHoverImage;
                        m_blnEntered = true;
                    }
                }
            }
            catch(Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }

        }
        /// <summary>
        /// Keyboard focus entry repeats the mouse-enter swap, so tabbing onto the button shows the
        /// hover picture and sets Entered too.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e); 
            
            try
            {
                if(btnHoverImage != null)
                { 
                    if(!UseCheckStyle || !Checked)
                    {
                        base.Image	= btnHoverImage;
                        m_blnEntered = true;
                    }
                }
            }
            catch(Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }

        }
        /// <summary>
        /// MouseLeave事件
        /// 載入時按鈕圖片為btnImage
        /// 按鈕圖片置中
        /// 游標移出按鈕圖片變為btnImage
        /// </summary>
        /// <param name="e">EventArgs e</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e); 
            try
            {
                // The default picture is restored only when one is set, otherwise the hover
                // picture and Entered remain.
                if(btnImage != null)
                {
                    if(!UseCheckStyle || !Checked)
                    {
                        base.Image	= btnImage;
                        m_blnEntered = false;
                    }
                }
            }
            catch(Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }
        /// <summary>
        /// Focus loss mirrors mouse leave, so either path can clear the hover picture and Entered
        /// regardless of which one set them.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e); 
            try
            {
                if(btnImage != null)
                {
                    if(!UseCheckStyle || !Checked)
                    {
                        base.Image	= btnImage;
                        m_blnEntered = false;
                    }
                }
            }
            catch(Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }
        /// <summary>
        /// MouseDown事件
        /// 載入時按鈕圖片為btnImage
        /// 按鈕圖片置中
        /// 游標移入按鈕圖片為btnHoverImage
        /// 游標點按按鈕圖片為btnClickImage
        /// </summary>
        /// <param name="e">MouseEventArgs e</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e); 
            
            try
            {
                // The pressed picture is shown for any mouse button, since e.Button is not
                // checked.
                if(btnClickImage != null)
                {
                    if(!UseCheckStyle || !Checked)
                    {
                        base.Image	= btnClickImage;
                    }
                }
            }
            catch(Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }

        }        
        /// <summary>
        /// MouseUp事件
        /// 載入時按鈕圖片為btnImage
        /// 按鈕圖片置中
        /// 游標移出按鈕圖片變為btnImage
        /// </summary>
        /// <param name="e">MouseEventArgs e</param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e); 
            
            try
            {
                // Release returns to the hover picture, not the default one; the default comes
                // back on the following leave.
                if(btnHoverImage != null)
                {
                    if(!UseCheckStyle || !Checked)
                    {
                        base.Image	= btnHoverImage;
                    }
                }
            }
            catch(Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }
        protected override void OnPaint(PaintEventArgs pevent)
        {
            try
            {
                // Custom painting runs only while a picture is shown; with base.Image null the
                // ordinary Button drawing is used.
                if(Image!=null)
                {
                    Graphics graphics = pevent.Graphics;

                    Pen pn=new Pen(BorderColor,1);
                    try
                    {
                        SolidBrush b=new SolidBrush(BackColor);
                        
                        try
                        {
                            
                            // The whole client area is filled with BackColor first, so transparent
                            // parts of the picture show the back colour.
                            graphics.FillRectangle(b, 0, 0, Width,  Height);

                            int topX=0;
                            int topY=0;
                            int i_SubtractImageHeight=0;

                            if (ImageCenter)
                            {
                                // Integer centring: a 100 by 30 button with a 40 by 24 picture
                                // gives offsets (100-40)/2 = 30 and (30-24)/2 = 3. A picture
                                // larger than the button gets a negative offset and is clipped on
                                // both sides.
                                topX=(Width - Image.Width)/ 2;
                                i_SubtractImageHeight=(Height - Image.Height)/ 2;
                                graphics.DrawImage(this.Image, topX, i_SubtractImageHeight, Image.Width, Image.Height);
                            }
                            else
                            {
                                topX=0;
                                topY =0;
                                // An uncentred picture sits at the top-left corner at its own size
                                // and is clipped if larger.
                                graphics.DrawImage(this.Image, topX, topY, Image.Width, Image.Height);
                            }

                            //畫邊框
                            if (BorderSides == enBorderSides.All)
                            {
                                // Width - 1 and Height - 1 keep the one-pixel outline inside the
                                // client area; a 100 by 30 button gets edges at x 0 and 99, y 0
                                // and 29.
                                graphics.DrawRectangle(pn, 0, 0, Width - 1, Height - 1);
                            }
                            else if (BorderSides != enBorderSides.None)
                            {
                                // Other edge sets are tested flag by flag, so a combination such
                                // as Left plus Bottom draws just those lines at the same inset
                                // coordinates.
                                if ((BorderSides & enBorderSides.Left) == enBorderSides.Left)
                                    graphics.DrawLine(pn, 0, 0, 0, Height - 1);
                                if ((BorderSides & enBorderSides.Top) == enBorderSides.Top)
                                    graphics.DrawLine(pn, 0, 0, Width - 1, 0);
                                if ((BorderSides & enBorderSides.Right) == enBorderSides.Right)
                                    graphics.DrawLine(pn, Width - 1, 0, Width - 1, Height - 1);
                                if ((BorderSides & enBorderSides.Bottom) == enBorderSides.Bottom)
                                    graphics.DrawLine(pn, 0, Height - 1, Width - 1, Height - 1);
                            }
                        }
                        finally
                        {
                            // Brush and pen are disposed in finally blocks, so a drawing exception
                            // still releases them before the outer catch reports it.
                            if (b != null) ((IDisposable)b).Dispose();
                        }
                    }
                    finally
                    {
                        if (pn != null) ((IDisposable)pn).Dispose();
                    }

                }
                else
                {
                    base.OnPaint(pevent);
                }
            }
            catch(Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }

            
        }
        protected override void OnClick(EventArgs e)
        {
            // Click handlers run in base.OnClick before Checked is set, so they see the earlier
            // state.
            base.OnClick(e); 
            try
            {
                // Under check style a click only ever sets Checked to true; it is cleared only by
                // code assigning Checked = false.
                if(UseCheckStyle)
                {
                    Checked = true;
                }
            }
            catch(Exception ex)
            {
                CommonFuntion.ShowError(this, ex);
            }
        }
        #endregion
    }
}
