/*
 * Switches the result area between the standard grdMain and a second grid when the current config
 * category is 210. The second grid and its PresentationQuery are built on first selection, added
 * to grdMain's parent, and filled through the UIOpenResult handler, which supplies the result
 * adapter and a config menu. Any other category brings grdMain back to front and falls through to
 * the base handling.
 */
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.Presentation;
using ZalveZa.SBBase.Presentation;
using ZalveZa.BaseType;
using ZalveZa.IAdapter;

namespace ZalveZa.SBBase.Adapter
{
    public class SBConfig_ResultType:SBConfig_ResultBase
    {
        private TSDataGridViewExt PresentationGrid;
        private PresentationQuery presentationQuery;
        private Control.ControlCollection controlCollection;

        protected override void TreeNodeChange(TreeNode tnCur)
        {
            if (CurrentConfigCategoryID == 210)
            {
                // Built once, so later visits to category 210 reuse the same grid and query.
                if (this.PresentationGrid == null)
                {
                    StringDict sdPara = new StringDict();
                    sdPara.Add("_BizObjID", "59");
                    this.presentationQuery = new PresentationQuery(sdPara, this.Controls);
                    // Subscribed before OpenByConfig so the handler is in place when the query
                    // opens.
                    this.presentationQuery.UIOpenResult += new UIOpenResultEventHandler(Presentation_UIOpenResult);
                    this.PresentationGrid = new TSDataGridViewExt();
                    this.PresentationGrid.Dock = DockStyle.Fill;
                    this.grdMain.Parent.Controls.Add(this.PresentationGrid);
                    this.presentationQuery.OpenByConfig();
                }
                this.PresentationGrid.BringToFront();
                ((SBConfig_Query)this.Presentation).SetCustomGridMode(true);
                // Returning here keeps the base handling from running for this category.
                return;
            }

            this.grdMain.BringToFront();
            ((SBConfig_Query)this.Presentation).SetCustomGridMode(false);
            base.TreeNodeChange(tnCur);
        }

        void Presentation_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            e.ResultAdapter = new SBConfigItemAttrib_Result(PresentationGrid);
            ((PresentationQuery)sender).CreateDevConfigMenu(new Control[] { PresentationGrid });
        }

        internal void EnableDNAndAON()
        {
            if (CurrentConfigCategoryID == 210)
            {
                this.presentationQuery.PerformAction("btnSave");
            }
        }

        protected Control.ControlCollection Controls
        {
            // Cached on first read, so grdMain must already have a parent; the same collection
            // also hosts PresentationGrid.
            get { return controlCollection ?? (controlCollection = this.grdMain.Parent.Controls); }
        }
    }
}
