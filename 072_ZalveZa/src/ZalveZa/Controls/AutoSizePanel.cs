/*
 * A Panel that, when docked top or bottom, sets its height to the total of its children's heights
 * whenever a subscribed child changes client size. Both constructors subscribe after
 * InitializeComponent, and only controls already in the collection at that moment are hooked.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using ZalveZa.Helper;
using ZalveZa.Controls;
namespace ZalveZa.Controls
{
    public class AutoSizePanel : Panel
    {
        private System.ComponentModel.IContainer components = null;

        public AutoSizePanel()
        {
            InitializeComponent();

            foreach (Control conl in this.Controls)
            {
                conl.ClientSizeChanged += ConlDisYhResolutionChanged;
            }
        }
      
        public AutoSizePanel(IContainer container)
        {
            container.Add(this);
            InitializeComponent();

            foreach (Control conl in this.Controls)
            {
                conl.ClientSizeChanged += ConlDisYhResolutionChanged;
            }

        }

        /// <summary>
        /// All current children are summed, not just the sender; e.g. children of 20 and 30 pixels
        /// give a height of 50. Other Dock values leave the height alone, and errors go to
        /// WinFunction.DealWithError.
        /// </summary>
        private void ConlDisYhResolutionChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.Dock == DockStyle.Top || this.Dock == DockStyle.Bottom)
                {
                    int newHeigth = 0;
                    foreach (Control conl in this.Controls)
                    {
                        newHeigth += conl.Height;
                    }
                    this.Height = newHeigth;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }            
        }

        //释放掉这些资源.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

    }
}
