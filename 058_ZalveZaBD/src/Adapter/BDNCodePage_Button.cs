/*
 * Sets up a toolbar's view-mode buttons. After the base creates the buttons, OnButtonCreated looks
 * up four of them by key, and only when the page parameter TreeType is 3 it shows them and checks
 * detail mode. The ViewType setter later keeps one of the three mode buttons checked.
 */
using System;
using ZalveZa.Adapter;
using ZalveZa.PERef;
using ZalveZa.BaseType;

namespace ZalveZa.BD.Adapter
{
    public class BDNCodePage_Button : AdapterButtonToolStripPerm
    {
        public BDNCodePage_Button(ZalveZa.Controls.ERPToolStrip tsCommand) : base(tsCommand) { }
        /// <summary>
        /// Stays null until OnButtonCreated assigns it, so setting ViewType before that would throw
        /// a NullReferenceException.
        /// </summary>
        private IERPButton viewTypeButton;
        private IERPButton detailTypeButton;
        private IERPButton imageTypeButton;
        private IERPButton bigImageTypeButton;

        //change the viewType value ,will call this  method  
        internal int ViewType
        {
            set
            {
                // 0 checks detail, 1 checks image and 2 checks big image; any other value leaves
                // every check state as it was.
                if (value == 0)
                {
                    detailTypeButton.Checked = true;
                    imageTypeButton.Checked = false;
                    bigImageTypeButton.Checked = false;
                }
                else if (value == 1)
                {
                    detailTypeButton.Checked = false;
                    imageTypeButton.Checked = true;
                    bigImageTypeButton.Checked = false;
                }
                else if (value == 2)
                {
                    detailTypeButton.Checked = false;
                    imageTypeButton.Checked = false;
                    bigImageTypeButton.Checked = true;
                }
            }
        }

        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();

            viewTypeButton = (IERPButton)GetButton("ViewType");
            detailTypeButton = (IERPButton)GetButton("DetailType");
            imageTypeButton = (IERPButton)GetButton("ImageType");
            bigImageTypeButton = (IERPButton)GetButton("BigImageType");

            int treeType;
            // A missing TreeType key falls back to 0, so the block below is skipped.
            if (this.PageParms.ContainsKey("TreeType"))
                treeType = Convert.ToInt32(this.PageParms["TreeType"]);
            else
                treeType = 0;

            if (treeType == 3)
            {
                // The chained assignment makes all four buttons visible, but only the three mode
                // buttons get a check state.
                viewTypeButton.Visible = detailTypeButton.Visible = imageTypeButton.Visible = bigImageTypeButton.Visible = true;

                detailTypeButton.Checked = true;
                imageTypeButton.Checked = false;
                bigImageTypeButton.Checked = false;
            }
        }
    }
}
