/*
 * Drives a query page that shows parameter groups as a tree. Each query first calls
 * CalculatePartsNO on the result adapter, then runs the base query with the same criteria and
 * paging values. Toolbar actions read the DataRow tagged on the selected tree node, open edit or
 * copy dialogs or run a delete procedure, and re-query afterwards so the tree shows the change.
 * OpenNewAddMenuBOM raises UIOpenChild and keeps the child page it gets back, which IsInputChanged
 * then also checks. When a prompt returns, the selected row is stored for DRReturnSelectRow and
 * the page closes.
 */
namespace ZalveZa.SM.Presentation
{
    using System;
    using ZalveZa.SM.Adapter;
    using System.Windows.Forms;
    using System.Data;
    using ZalveZa.Presentation;
    using CYSAREX.DBAction;
    using ZalveZa.Helper;
    using ZalveZa.BaseType;
    using ZalveZa.IUI;
    using ZalveZa.UIControl;
    using ZalveZa.PageCommon.PageCommonHelper;

    public partial class BDParmGroup_Query : PresentationQuery
    {
        public BDParmGroup_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Action number handed to ClientExcuteSQL.ExecuteSP for the delete in CustomAction.
        /// </summary>
        private const Int32 DeleteParmGroupActionNo = 39703;

        /// <summary>
        /// Holds the row from the last prompt return; it stays null until OnUIPromptReturn runs.
        /// </summary>
        DataRow DRReturn;
        BDParmGroup_Result ParmGroupResult;
        /// <summary>
        /// Child page captured by OpenNewAddMenuBOM; IsInputChanged reads it only when it is not
        /// null.
        /// </summary>
        PresentationQuery ChildQuery;

        public DataRow DRReturnSelectRow
        {
            get { return DRReturn; }
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            String vFieldsCriteria = e.FieldsCriteria;
            String vGridCriteria = e.GridCriteria;
            Int32 vToPageIndex = e.ToPageIndex;
            Boolean vToFirstPage = e.ToFirstPage;
            Boolean vToLastPage = e.ToLastPage;

            // The result adapter is resolved once on first query and reused; if AdapterResult is
            // not a BDParmGroup_Result the cast yields null and CalculatePartsNO throws.
            if (ParmGroupResult == null)
            {
                ParmGroupResult = this.AdapterResult as BDParmGroup_Result;
            }
            // The tree is cleared before the base query runs, so its result refills it rather than
            // adding the groups beside the old nodes.
            ParmGroupResult.CalculatePartsNO();

            // The base query gets a new args object built from the five values copied above, not e
            // itself.
            base.OnPerformQuery(new PerformQueryEventArgs(vFieldsCriteria, vGridCriteria, vToPageIndex, vToFirstPage, vToLastPage));
        }


        public event UIOpenChildEventHandler UIOpenChild;
        /// <summary>
        /// Raises UIOpenChild only if a handler is attached; with none, args.ChildPresentation is
        /// left as the constructor set it.
        /// </summary>
        private void OnUIOpenChild(UIOpenChildEventArgs e)
        {
            if (UIOpenChild != null)
            {
                UIOpenChild(this, e);
            }
        }

        /// <summary>
        /// Builds URL parameters as a menu item number followed by key/value pairs, then asks the
        /// host to open the child page.
        /// </summary>
        internal void OpenNewAddMenuBOM(string strOldParmGroupID, string strParmGroupName, string strOpenType)
        {
            String[] urlParams = null;
            UIOpenChildEventArgs args = null;
            // Only the exact, case-sensitive text "AllParm" picks the all-hardware page; any other
            // value takes the split branch, and a null strOpenType throws here.
            if (strOpenType.Equals("AllParm"))
            {
                urlParams = new String[] { ((Int32)(enumAppMenuItem.ParmGroupManage_Detail_AddHardwareAll)).ToString(),
                    "_BizObjID", Convert.ToString((Int32)(enumClassType.HardwareBOMAll)) };
                args = new UIOpenChildEventArgs((Int32)(enumClassType.HardwareBOMAll), urlParams, "");
            }
            else
            {
                urlParams = new String[] { ((Int32)(enumAppMenuItem.ParmGroupManage_Detail_AddHardwareSplit)).ToString(),
                    "_BizObjID", Convert.ToString((Int32)(enumClassType.HardwareBOMSplit)),
                    "DoorParmGroupHeaderID", strOldParmGroupID,
                    "DoorParmGroupHeaderName", strParmGroupName };
                // Convert.ToInt32 throws FormatException for a non-numeric group ID. For example,
                // ID "12" with name "A" gives the pairs _BizObjID, DoorParmGroupHeaderID=12 and
                // DoorParmGroupHeaderName=A.
                args = new UIOpenChildEventArgs((Int32)(enumClassType.HardwareBOMSplit), urlParams, Convert.ToInt32(strOldParmGroupID));
            }
            OnUIOpenChild(args);

            // A handler must set ChildPresentation during the event; a non-PresentationQuery value
            // makes this cast throw.
            ChildQuery = (PresentationQuery)args.ChildPresentation;
        }

        protected override void CustomAction(String strAction)
        {
            base.CustomAction(strAction);
            // Any exception, including a null ParmGroupResult when no query has run yet, is shown
            // as an error message instead of leaving the handler.
            try
            {
                TreeNode tvMenu = null;
                DataRow dr = null;
                switch (strAction)
                {
                    case "btnRefresh":

                        // Both branches re-query; the tree is only cleared first when tvData
                        // exists.
                        if (tvData != null)
                        {
                            tvData.Nodes.Clear();
                            this.PerformQuery();
                            break;

                        }
                        else
                        {
                            this.PerformQuery();
                            break;
                        }
                    case "btnEdit":
                        {
                            // The result adapter's tree is used, so this depends on OnPerformQuery
                            // having set ParmGroupResult.
                            tvMenu = ParmGroupResult.TVData.SelectedNode;
                            dr = tvMenu == null ? null : tvMenu.Tag as DataRow;
                            if (tvMenu == null || dr == null)
                            {
                                WinFunction.ShowNormalMessage("请选择需要编辑的参数组！");
                            }
                            else
                            {
                                // A node without a parent is a root and not an editable group, so
                                // the action ends silently.
                                if (tvMenu.Parent == null)
                                    break;

                                if (dr["DoorParmGroupHeaderID"].ToString() != string.Empty)
                                {
                                    RequestPage.ShowDialogPage(
                                              RequestPage.GetPageByURLParams(new String[] {
                            (Int32)enumAppMenuItem.ParmGroupManage_Detail_MenuOpen + "",
                            "_BizObjID", Convert.ToString((Int32)(enumClassType.ParmGroup)),
                            "_PKeyValue", Convert.ToString(dr["DoorParmGroupHeaderID"]),
                            "_PageStatus","_Edit"}));

                                    // Re-querying after the dialog call returns reloads the tree
                                    // with the edited values.
                                    this.PerformQuery();
                                }
                            }
                            break;
                        }
                    case "btnCopy":
                        {
                            tvMenu = ParmGroupResult.TVData.SelectedNode;

                            dr = tvMenu == null ? null : tvMenu.Tag as DataRow;


                            if (tvMenu != null && dr != null)
                            {
                                if (tvMenu.Parent == null)
                                    break;

                                // Copy opens the same detail page without a primary key, passing
                                // the source ID as DoorParmGroupHeaderIDOld and the flag
                                // CopyBOMGroup=1.
                                if (dr["DoorParmGroupHeaderID"].ToString() != string.Empty)
                                {
                                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new String[] {
                                    ((Int32)(enumAppMenuItem.ParmGroupManage_Detail_MenuOpen)).ToString(),
                                    "_BizObjID", Convert.ToString((Int32)(enumClassType.ParmGroup)),
                                    "DoorParmGroupHeaderIDOld", Convert.ToString(dr["DoorParmGroupHeaderID"]),
                                    "CopyBOMGroup","1"}));

                                    this.PerformQuery();
                                }
                            }
                            else
                            {
                                WinFunction.ShowNormalMessage("请选择需要复制的参数组！");
                            }
                            break;
                        }
                    case "btnDelete":
                        tvMenu = ParmGroupResult.TVData.SelectedNode;
                        dr = tvMenu == null ? null : tvMenu.Tag as DataRow;

                        if (tvMenu == null || dr == null)
                        {
                            WinFunction.ShowNormalMessage("请选择需要删除的参数组！");
                            break;
                        }
                        else
                        {
                            // The confirmation appears before the root-node check, so confirming
                            // on a root node deletes nothing.
                            if (WinFunction.ShowConfirmMessage("是否确认删除参数组[" + dr["DoorParmGroupHeaderName"].ToString() + "]？") == System.Windows.Forms.DialogResult.Yes)
                            {
                                if (tvMenu.Parent == null) break;

                                if (dr["DoorParmGroupHeaderID"].ToString() != string.Empty)
                                {
                                    // The delete procedure takes a one-row table whose single
                                    // Int64 column holds the group ID.
                                    DataTable dt = new DataTable();
                                    dt.Columns.Add("DoorParmGroupHeaderID", typeof(Int64));
                                    DataRow dr1 = dt.NewRow();
                                    // The string ID is converted to Int64 on assignment; a
                                    // non-numeric value throws and is reported by the catch below.
                                    dr1["DoorParmGroupHeaderID"] = dr["DoorParmGroupHeaderID"].ToString();
                                    dt.Rows.Add(dr1);
                                    // AcceptChanges marks the row unchanged before the table is
                                    // sent.
                                    dt.AcceptChanges();
                                    DataView dv = null;
                                    DataSet ds = null;
                                    // dv and ds are passed by reference, but nothing here reads
                                    // them afterwards.
                                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(DeleteParmGroupActionNo, dt, ref dv, ref ds);
                                    this.PerformQuery();
                                }
                            }
                        }
                        break;
                    // Adding is handled elsewhere; this action only re-queries so new groups
                    // appear.
                    case "btnOpenAdd":
                        this.PerformQuery();
                        break;
                }
            }
            catch (Exception ex)
            {
                WinFunction.ShowErrorMessage(ex.Message);
            }


        }


        public override bool IsInputChanged()
        {
            bool isChanged = base.IsInputChanged();
            // The child page is only asked when this page reports no change, so either page having
            // changes returns true.
            if (!isChanged && ChildQuery != null)
            {
                isChanged = this.ChildQuery.IsInputChanged();
            }
            return isChanged;
        }

        protected override void OnUIPromptReturn(PromptReturnArgs e)
        {
            base.OnUIPromptReturn(e);

            // The row is stored before CloseUIPage so a caller can read DRReturnSelectRow after
            // the page closes.
            this.DRReturn = e.SelectedDataRow;

            CloseUIPage();
        }

        protected override void OnPerformDBActionCallback(PerformDBActionErrorEventArgs args)
        {
            base.OnPerformDBActionCallback(args);
        }
    }
}
