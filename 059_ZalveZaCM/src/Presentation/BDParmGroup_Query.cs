/*
 * Drives a query page for parameter groups shown as a tree in a result view. Each query refreshes
 * that tree before the base query runs with the same criteria. Toolbar actions read the DataRow
 * stored in the selected tree node's Tag to copy, edit or delete a group, ignoring nodes without a
 * parent, and then query again. OpenEditPage raises UIOpenChild so a host can open a child page,
 * and keeps the child it gets back so that IsInputChanged can consult it too. A prompt return
 * stores the chosen row and closes the page.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.AnalysisPageControl;
using ZalveZa.WP;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using ZalveZa.UIBase;
using ZalveZa.Helper;
using ZalveZa.CM.Adapter;
using ZalveZa.PERef;
using TableStyle = ZalveZa.StyleResource.TableStyle;
using CommandStyle = ZalveZa.StyleResource.CommandStyle;
using ControlStyle = ZalveZa.StyleResource.ControlStyle;


namespace ZalveZa.CM.Presentation
{
    /// <summary>
    /// 参数组查询界面
    /// </summary>
    public partial class BDParmGroup_Query : PresentationQuery
    {
        /// <summary>
        /// Raised by OpenEditPage through ProcessOpenChild; a handler may set ChildPresentation on
        /// the arguments.
        /// </summary>
        public event UIOpenChildEventHandler UIOpenChild;

        /// <summary>
        /// Filled lazily on the first query from AdapterResult; the copy, edit and delete actions
        /// read its TVData selection.
        /// </summary>
        private BDParmGroup_Result parmGroupResult = null;
        /// <summary>
        /// Child page from the latest OpenEditPage call, or null if none was returned.
        /// </summary>
        private PresentationQuery childPresentation = null;

        /// <summary>
        /// Refreshes the result tree first, then passes unchanged criteria and paging flags to the
        /// base query.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string objFieldsCriteria = e.FieldsCriteria;
            string objGridCriteria = e.GridCriteria;
            int nToPageIndex = e.ToPageIndex;
            bool bToFirstPage = e.ToFirstPage;
            bool bToLastPage = e.ToLastPage;

            // The cast with as gives null when AdapterResult is of another type, so the field
            // stays unset in that case.
            if (parmGroupResult == null)
                parmGroupResult = AdapterResult as BDParmGroup_Result;

            //点击查询时刷新该节点及下面节点
            parmGroupResult.RefreshTree();

            base.OnPerformQuery(new PerformQueryEventArgs(objFieldsCriteria, objGridCriteria,
               nToPageIndex, bToFirstPage, bToLastPage));
        }


        /// <summary>
        /// With no subscriber nothing is raised, and the arguments keep whatever ChildPresentation
        /// they were built with.
        /// </summary>
        private void ProcessOpenChild(UIOpenChildEventArgs e)
        {
            if (UIOpenChild != null)
            {
                UIOpenChild(this, e);
            }
        }


        /// <summary>
        /// Builds child-page arguments from the action name; typeID and typeName are used only
        /// outside the "AllParm" case.
        /// </summary>
        internal void OpenEditPage(string typeID, string typeName, string actionName)
        {
            string[] strUrlParams = null;
            UIOpenChildEventArgs oArgs = null;
            switch (actionName)
            {
                case "AllParm":
                    // The first entry is followed by name/value pairs, here only the business
                    // object id.
                    strUrlParams = new String[]{30014.ToString(),
                                                "_BizObjID",
                                                Convert.ToString(10033) };

                    oArgs = new UIOpenChildEventArgs(10033,
                        strUrlParams,
                        ""
                        );
                    break;
                default:
                    // Besides the object id, passes the selected group's id and name as named
                    // parameters.
                    strUrlParams = new String[]{30012.ToString(),
                                                "_BizObjID",
                                                Convert.ToString(10032),
                        "DoorParmGroupHeaderID",typeID,
                        "DoorParmGroupHeaderName",typeName };

                    // typeID goes through Convert.ToInt32, so a non-numeric id throws
                    // FormatException here.
                    oArgs = new UIOpenChildEventArgs(10032,
                        strUrlParams,
                        Convert.ToInt32(typeID)
                        );
                    break;
            }

            ProcessOpenChild(oArgs);
            // Read after the event returns, because only a handler can set the child presentation.
            childPresentation = oArgs.ChildPresentation;
        }

        /// <summary>
        /// Runs the base handling first; any exception in these actions is caught below and shown
        /// as an error message.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            base.CustomAction(strAction);
            try
            {
                switch (strAction)
                {
                    case "btnRefresh":
                        // Clearing the nodes before querying makes the tree rebuild from scratch;
                        // the query also calls RefreshTree.
                        if (tvData != null)
                        {
                            tvData.Nodes.Clear();
                        }
                        PerformQuery();
                        break;
                    case "btnCopy":
                        {
                            // The node's Tag must hold a DataRow; any other type throws
                            // InvalidCastException, which the catch shows.
                            TreeNode nodeCopy = (TreeNode)parmGroupResult.TVData.SelectedNode;
                            DataRow drCopy = nodeCopy != null ? (DataRow)nodeCopy.Tag : null;

                            if (nodeCopy == null || drCopy == null)
                            {
                                WinFunction.ShowNormalMessage("请选择需要复制的参数组！");
                                return;
                            }
                            // A node without a parent is the tree root and is ignored without a
                            // message.
                            if (nodeCopy.Parent == null)
                            {
                                return;
                            }
                            if (drCopy["DoorParmGroupHeaderID"].ToString() != string.Empty)
                            {
                                // Opens the page in copy mode, passing the source id and a copy
                                // flag; the query after it runs once the dialog closes.
                                RequestPage.GetPageByURLParams(new string[] {30013.ToString(),
                                                                         "_BizObjID",
                                                                         Convert.ToString(10031),
                                                                         "DoorParmGroupHeaderIDOld",
                                                                         drCopy["DoorParmGroupHeaderID"].ToString(),
                                                                         "CopyBOMGroup","1"}).ShowDialogPage();
                                PerformQuery();
                            }
                        }
                        break;
                    case "btnEdit":
                        {
                            TreeNode nodeEdit = (TreeNode)parmGroupResult.TVData.SelectedNode;
                            DataRow drEdit = nodeEdit != null ? (DataRow)nodeEdit.Tag : null;

                            if (nodeEdit == null || drEdit == null)
                            {
                                WinFunction.ShowNormalMessage("请选择需要编辑的参数组！");
                                return;
                            }
                            if (nodeEdit.Parent == null)
                            {
                                return;
                            }
                            if (drEdit["DoorParmGroupHeaderID"].ToString() != string.Empty)
                            {
                                // Opens the same page keyed by the group id in edit status, then
                                // re-queries after the dialog closes.
                                RequestPage.GetPageByURLParams(new string[] {30013.ToString(),
                                                                         "_BizObjID",
                                                                         Convert.ToString(10031),
                                                                         "_PKeyValue",
                                                                         drEdit["DoorParmGroupHeaderID"].ToString(),
                                                                         "_PageStatus",
                                                                         "_Edit"}).ShowDialogPage();
                                PerformQuery();
                            }
                        }
                        break;
                    case "btnDelete":
                        {
                            TreeNode node = (TreeNode)parmGroupResult.TVData.SelectedNode;
                            DataRow dr = node != null ? (DataRow)node.Tag : null;
                            if (node == null || dr == null)
                            {
                                WinFunction.ShowNormalMessage("请选择需要删除的参数组！");
                                return;
                            }
                            // The confirmation names the group; if the answer is anything but Yes,
                            // nothing is deleted.
                            if (WinFunction.ShowConfirmMessage("是否确认删除参数组[" + dr["DoorParmGroupHeaderName"].ToString() + "]？") == DialogResult.Yes)
                            {
                                if (node.Parent == null)
                                {
                                    return;
                                }
                                if (dr["DoorParmGroupHeaderID"].ToString() != string.Empty)
                                {
                                    //起动数据存储过程执行删除操作
                                    DataTable dtCriteria = new DataTable();
                                    // The single-column table is the stored procedure's argument;
                                    // the string id is converted to long on assignment, so "42" is
                                    // stored as 42.
                                    dtCriteria.Columns.Add("DoorParmGroupHeaderID", typeof(long));
                                    DataRow row = dtCriteria.NewRow();
                                    row["DoorParmGroupHeaderID"] = dr["DoorParmGroupHeaderID"].ToString();
                                    dtCriteria.Rows.Add(row);
                                    // Marks the row unchanged before it is sent.
                                    dtCriteria.AcceptChanges();

                                    DataView dv = null;
                                    DataSet ds = null;
                                    // The returned view and set are not read; the tree is reloaded
                                    // by the following query.
                                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(39703, dtCriteria, ref dv, ref ds);
                                    PerformQuery();
                                }
                            }
                        }
                        break;
                    // Only re-queries so that the tree shows what the add page created.
                    case "btnOpenAdd":
                        PerformQuery();
                        break;
                }
            }
            catch (Exception ex)
            {
                WinFunction.ShowErrorMessage(ex.Message);
            }
        }



        /// <summary>
        /// Reports changes on this page first and asks the child page only when this page has none.
        /// </summary>
        public override bool IsInputChanged()
        {
            bool bInputChanged = base.IsInputChanged();
            if (!bInputChanged && childPresentation != null)
            {
                bInputChanged = childPresentation.IsInputChanged();
            }

            return bInputChanged;
        }

        /// <summary>
        /// Stays null until a prompt returns a row.
        /// </summary>
        private DataRow drReturnSelectRow = null;
        public DataRow DRReturnSelectRow
        {
            get { return drReturnSelectRow; }
        }
        protected override void OnUIPromptReturn(PromptReturnArgs e)
        {
            base.OnUIPromptReturn(e);
            //反填返回信息
            drReturnSelectRow = (DataRow)e.SelectedDataRow;

            // Closes only after storing the row, so a caller can read DRReturnSelectRow
            // afterwards.
            CloseUIPage();
        }

        /// <summary>
        /// Only forwards to the base callback.
        /// </summary>
        protected override void OnPerformDBActionCallback(PerformDBActionErrorEventArgs args)
        {
            base.OnPerformDBActionCallback(args);
        }

    }
}
