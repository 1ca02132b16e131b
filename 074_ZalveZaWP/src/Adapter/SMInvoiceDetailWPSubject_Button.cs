/*
 * Adjusts toolbar buttons on the invoice-detail page after the base class has set their state for
 * a page status. Init and OnButtonCreated only pass through to the base. ChangeButtonStatus does
 * all the page-specific work and touches nothing on other pages.
 */
using System;

using System.Windows.Forms;
using System.Drawing;


using ZalveZa.Presentation;
using ZalveZa.PageCommon;
using ZalveZa.IAdapter;

using ZalveZa.UIBase;

using ZalveZa.Collections;
using ZalveZa.Adapter;
using ZalveZa.LOG;


using ZalveZa.ControlBase;
using ZalveZa.ControlBase.CommonControl;
using ZalveZa.UIControl;
using ZalveZa.StyleResource;

using ZalveZa.PageCommon.BasePageCommon; 
using ZalveZa.PageCommon.Adapter;

using ZalveZa.ControlCollection;


namespace ZalveZa.WP.Adapter
{
    public class SMInvoiceDetailWPSubject_Button : AdapterButtonToolStrip
    {
        #region 初始化
        public override void Init(IAdapterButtonInitArgs args)
        {
            base.Init(args);
        }

        protected override void OnButtonCreated()
        {
            base.OnButtonCreated();
        }
        #endregion

        /// <summary>
        /// Each of four upload buttons follows a held source. A null field disables the button; a
        /// non-null one enables it and sets the enabled background image. A disabled button keeps
        /// whatever image it already had, since only the enabled branch sets one. Example: with
        /// currFile set and the other three sources null, only btnSplitFileToServer is enabled
        /// among the four.
        /// </summary>
        public override void ChangeButtonStatus(String strPageStatus)
        {
            base.ChangeButtonStatus(strPageStatus);

            if ("frmSMInvoiceDetailWPSubjectPage" == strCurrPageName)
            {
                if (null == currFile)
                {
                    btnSplitFileToServer.Enabled = false;
                }
                else
                {
                    btnSplitFileToServer.Enabled = true;
                    btnSplitFileToServer.BackgroundImage = StyleResManager.GetMediaResource("EnabledToolStripButton") as Image;
                }

                if (null == srcParu)
                {
                    btnParuToServer.Enabled = false;
                }
                else
                {
                    btnParuToServer.Enabled = true;
                    btnParuToServer.BackgroundImage = StyleResManager.GetMediaResource("EnabledToolStripButton") as Image;
                }

                if (null == srcWestke)
                {
                    btnWestrckToServer.Enabled = false;
                }
                else
                {
                    btnWestrckToServer.Enabled = true;
                    btnWestrckToServer.BackgroundImage = StyleResManager.GetMediaResource("EnabledToolStripButton") as Image;
                }

                if (null == srcSalesOrderAndPays)
                {
                    btnGuiceToServer.Enabled = false;
                }
                else
                {
                    btnGuiceToServer.Enabled = true;
                    btnGuiceToServer.BackgroundImage = StyleResManager.GetMediaResource("EnabledToolStripButton") as Image;
                }


                // btnNull is enabled on this page whatever the held sources are.
                btnNull.Enabled = true;
                btnNull.BackgroundImage = StyleResManager.GetMediaResource("EnabledToolStripButton") as Image;
            }
        }
    }
}
