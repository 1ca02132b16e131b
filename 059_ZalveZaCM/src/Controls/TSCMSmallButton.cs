/*
 * A small icon button built from two picture boxes: a 16×16 icon and a full-size hover image that
 * starts hidden. Entering the icon shows the hover image, and leaving the hover image hides it
 * again. A click on either picture raises this control's own Click event, which replaces the
 * inherited one. Any exception a subscriber throws goes to WinFunction.DealWithError. The icon
 * image and a tooltip on the icon are exposed as designer-visible properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Helper;

namespace ZalveZa.CM.Controls
{
    public partial class TSCMSmallButton : UserControl
    {
        /// <summary>
        /// Backing delegate for the replacement Click event. Both click handlers read it, and the
        /// accessors swap it atomically.
        /// </summary>
        private EventHandler m_Clicked;
        #region 触发事件
        public new event System.EventHandler Click
        {
            add
            {
                //在多线程时保证事件的成功赋值，具体可查看msdn上的volatile的用法
                EventHandler eh = m_Clicked;

                EventHandler eh2;

                do
                {

                    eh2 = eh;

                    EventHandler eh3 = (EventHandler)Delegate.Combine(eh2, value);

                    // CompareExchange returns what m_Clicked held. If that differs from eh2,
                    // another add or remove landed first, so the loop retries from that newer
                    // value.
                    eh = System.Threading.Interlocked.CompareExchange(ref m_Clicked, eh3, eh2);

                } while (eh != eh2);

            }

            remove
            {
                EventHandler eh = m_Clicked;

                EventHandler eh2;

                do
                {

                    eh2 = eh;

                    // Delegate.Remove returns the list unchanged when value was never added, and
                    // null once the last handler goes.
                    EventHandler eh3 = (EventHandler)Delegate.Remove(eh2, value);

                    eh = System.Threading.Interlocked.CompareExchange(ref m_Clicked, eh3, eh2);

                } while (eh != eh2);

            }

        }
        #endregion

        public TSCMSmallButton()
        {
            InitializeComponent();

            // Show is wired to the icon and hide to the hover image, so the hover image stays up
            // until the pointer leaves it, not the icon.
            pbIco.MouseEnter += new EventHandler(pbSpace_MouseEnter);
            pbSpace.MouseLeave += new EventHandler(pbSpace_MouseLeave);
            pbIco.Click += new EventHandler(pbIco_Click);
            pbSpace.Click += new EventHandler(pbSpace_Click);
        }

        private void pbIco_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_Clicked != null)
                {
                    // Subscribers receive the clicked PictureBox as sender, not this control.
                    m_Clicked(sender, e);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            
        }

        private void pbSpace_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_Clicked != null)
                {
                    m_Clicked(sender, e);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            
        }

        private void pbSpace_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                pbSpace.Visible = false;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            
        }

        private void pbSpace_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                pbSpace.Visible = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            
        }
        
        /// <summary>
        /// Sets only the icon; the hover image comes from the control's resources.
        /// </summary>
        [Browsable(true)]
        public Image Image
        {
            get
            {
                return pbIco.Image;
            }
            set
            {
                pbIco.Image = value;
            }
        }

        private string m_ToolTipWord;
        private ToolTip tooltip = new ToolTip();
        [Browsable(true)]
        public string ToolTipTex
        {
            set
            {
                if (m_ToolTipWord != value)
                {
                    // Blank text is still stored, so the getter can return whitespace while no
                    // tooltip shows.
                    m_ToolTipWord = value;
                }
                // An empty char array makes TrimEnd strip white space, so a blank text clears
                // the tooltip.
                if (value != null && value.TrimEnd(new char[] { })!="")
                {
                    // The tooltip is attached to the icon only, so the rest of the control shows
                    // none.
                    tooltip.SetToolTip(pbIco, m_ToolTipWord);
                }
                else
                {
                    tooltip.SetToolTip(pbIco, null);
                }
            }
            get
            {
                return m_ToolTipWord;
            }
        }
    }
}
