/*
 * Acts as a small menu page whose two series buttons open dialogs that receive the page type given
 * to the constructor, so each dialog runs in the same mode. A third button shows the current
 * customer type and opens a dialog to change it; it is hidden unless a permission value matches.
 * PreShowPage signals readiness after the base preparation.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using ZalveZa.BaseType;
using ZalveZa.UIBase;

namespace ZalveZa.CM
{
    public partial class CMUpdateProduct : ZalveZa.UIBase.UIPageBase
    {
        private string strPageType = "";
        public CMUpdateProduct(string strPageType)
        {
            InitializeComponent();
            this.strPageType = strPageType;
            this.DialogSizeAuto = true;
            this.btnFactorySeries.Click += new System.EventHandler(this.btnFactorySeries_Click);
            // The BOM door button opens the product series dialog, not a BOM dialog.
            this.btnBOMDoor.Click += new System.EventHandler(this.btnProductSeries_Click);

            if (strPageType == "1")
            {
                this.PageTitle = "";
                this.btnFactorySeries.Text = "";
                this.btnBOMDoor.Text = "";
            }
            // The handler is attached only when the button stays visible.
            if (ZalveZa.AppShop.ApplicationPermission.App_CustomType != 4095)
            {
                this.btnCustomType.Visible = false;
            }
            else
            {
                this.btnCustomType.Click += new EventHandler(btnCustomType_Click);
            }
            this.btnCustomType.Text = Convert.ToString(ZalveZa.CM.SeriesUpdate.SeriesUpdateHelper.CustomerType);
        }

        void btnCustomType_Click(object sender, EventArgs e)
        {
            RequestPage.ShowDialogPage(new CMSetCustomType());
            // Re-reads the value after the dialog call returns, so the label shows any change made
            // there.
            this.btnCustomType.Text = Convert.ToString(ZalveZa.CM.SeriesUpdate.SeriesUpdateHelper.CustomerType);
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs uire = new UIReadyEventArgs();
            OnPageReady(uire);
        }

        #region 代码
        void btnFactorySeries_Click(object sender, EventArgs e)
        {
            RequestPage.ShowDialogPage(new CMFactorySeries(strPageType));
        }


        void btnProductSeries_Click(object sender, EventArgs e)
        {
            RequestPage.ShowDialogPage(new CMProductSeries(strPageType));
        }
        #endregion
    }
}
