/*
 * Adds view-type buttons to a toolstrip. When the page parameter TreeType is 3, all four are shown
 * and the detail button starts checked. ViewType then keeps the detail, image and big-image
 * buttons mutually exclusive. The buttons are fetched in OnButtonCreated, so ViewType must only be
 * set after that has run.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIControl;
using ZalveZa.View1;

namespace ZalveZa.CM.Adapter
{
    public class CMNCodePage_Button : AdapterButtonToolStripPerm
    {
        IERPButton btnViewType;
        IERPButton btnDetailType;
        IERPButton btnImageType;
        IERPButton btnBigImageType;

        protected override void OnButtonCreated()
        {
            // If TreeType is missing, the value stays 0, so the visibility set by the base is left
            // as it is.
            int iTreeType = 0;

            base.OnButtonCreated();

            btnViewType = (IERPButton)GetButton("ViewType");
            btnDetailType = (IERPButton)GetButton("DetailType");
            btnImageType = (IERPButton)GetButton("ImageType");
            btnBigImageType = (IERPButton)GetButton("BigImageType");

            if (PageParms.ContainsKey("TreeType"))
            {
                // Convert.ToInt32 throws if the parameter is not numeric.
                iTreeType = Convert.ToInt32(PageParms["TreeType"]);
            }

            if (iTreeType == 3)
            {
                btnViewType.Visible = true;
                btnDetailType.Visible = true;
                btnImageType.Visible = true;
                btnBigImageType.Visible = true;

                // Preselecting detail matches ViewType 0.
                btnDetailType.Checked = true;
                btnImageType.Checked = false;
                btnBigImageType.Checked = false;
            }
        }

        /// <summary>
        /// Write-only. 0, 1 and 2 check only detail, image or big image; any other value leaves all
        /// three unchanged.
        /// </summary>
        internal int ViewType
        {
            set
            {
                if (value == 0)
                {
                    btnDetailType.Checked = true;
                    btnImageType.Checked = false;
                    btnBigImageType.Checked = false;
                }
                else if (value == 1)
                {
                    btnDetailType.Checked = false;
                    btnImageType.Checked = true;
                    btnBigImageType.Checked = false;
                }
                else if (value == 2)
                {
                    btnDetailType.Checked = false;
                    btnImageType.Checked = false;
                    btnBigImageType.Checked = true;
                }
            }
        }
    }
}
