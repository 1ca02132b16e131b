/*
 * Configuration query-result adapter. When the tree node changes, it brings the main grid forward
 * and clears the accurate-query flag before the base handling runs. A node-change handler supplies
 * a result adapter over treeView.
 */
using System.Windows.Forms;
using ZalveZa.BD.Presentation;
using ZalveZa.BaseType;
using ZalveZa.Client;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.SBConfig;
using ZalveZa.AppShop;
using ZalveZa.Constants;
using FastReport;

namespace ZalveZa.BD.Adapter
{
    public partial class SBConfig_ResultType : SBConfig_ResultBase
    {
        private ZalveZa.Controls.TSDataGridViewExt treeView;
        private Control.ControlCollection _Controls;

        protected override void TreeNodeChange(TreeNode tnCur)
        {
            // Clears IsAccurateQuery on the SBConfig_Query presentation before the base handler
            // processes the newly selected node.
            grdMain.BringToFront();
            (Presentation as SBConfig_Query).IsAccurateQuery = false;

            base.TreeNodeChange(tnCur);
        }
        /// <summary>
        /// The first parameter, e, is the sender. The handler hands the event args an
        /// SBConfigItemAttrib_Result built over treeView, then builds the dev-config menu for
        /// treeView on that PresentationQuery.
        /// </summary>
        private void treeView_NodeChange(object e, UIOpenResultEventArgs o)
        {
            o.ResultAdapter = new SBConfigItemAttrib_Result(treeView);
            (e as PresentationQuery).CreateDevConfigMenu(new Control[] { treeView });
        }

        internal void CheckCategory()
        {
            if (CurrentConfigCategoryID.ToString() == "BillType")
                    {
            }
        }
        /// <summary>
        /// 对容器的扩充
        /// </summary>
        protected Control.ControlCollection Controls
        {
            get
            {
                return _Controls;
            }
        }

    }

}
