/*
 * Moves code items to a new place in a tree and limits which tree rows can be picked as the
 * destination, on top of the inherited tree-return query page. When the action is "btnTransfer",
 * CustomAction reads the page parameters and takes the row of the selected tree node as the
 * target. If TransferType is not "1", it re-parents one item with a single remote call. If
 * TransferType is "1", it checks the target and then sends one remote call per comma-separated
 * item ID. OnPerformQuery, for TransferType "1", builds the grid filter that hides the moved item
 * and some leaf rows before the base query runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Presentation;
using ZalveZa.BD.Adapter;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.BaseType;

namespace ZalveZa.BD.Presentation
{
    public class BDNCodeTreeReturn4Transfer_Query : ZalveZa.BD.Presentation.BDNCodeTreeReturn_Query
    {
        /// <summary>
        /// Typed view of AdapterResult, filled the first time CustomAction runs; its tree's
        /// selected node supplies the destination row.
        /// </summary>
        private ZalveZa.BD.Adapter.BDNCodeTreeReturn_Result vquery;

        public BDNCodeTreeReturn4Transfer_Query(StringDict pageParms, Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        protected override void CustomAction(string strAction)
        {
            // The base handles every action first; only "btnTransfer" goes on past the check
            // below.
            base.CustomAction(strAction);
            if (this.vquery == null)
            {
                // The cast uses "as", so vquery stays null if AdapterResult is of another type.
                this.vquery = this.AdapterResult as ZalveZa.BD.Adapter.BDNCodeTreeReturn_Result;
            }

            // These ref values are reset before each remote call so one call's results do not
            // carry into the next.
            int err = 0;
            CYSAREX.Data.Contants.enDataProxyError dpret = CYSAREX.Data.Contants.enDataProxyError.None;
            string mess = "";
            int resultRowsAffected = 0;

            DataView newView = null;
            DataSet resultDS = null;

            if (strAction != "btnTransfer")
            {
                return;
            }

            #region 移动操作
            string parentTVID = "";
            if (((Dictionary<string, string>)this.PageParms).ContainsKey("NCodeItemIDStr"))
            {
                // Comma-separated list of item IDs to move, split further down; only the
                // TransferType "1" path uses it.
                parentTVID = ((Dictionary<string, string>)this.PageParms)["NCodeItemIDStr"].ToString();//父级nCodeItemID
            }

            string transferType = "";
            if (((Dictionary<string, string>)this.PageParms).ContainsKey("TransferType"))
            {
                // TrimEnd with an empty char array trims trailing white space, so "1 " compares
                // equal to "1".
                transferType = ((Dictionary<string, string>)this.PageParms)["TransferType"].ToString().TrimEnd(new char[] { });
            }

            string nCodeClassID = "";
            if (((Dictionary<string, string>)this.PageParms).ContainsKey("NCodeClassID"))
            {
                nCodeClassID = ((Dictionary<string, string>)this.PageParms)["NCodeClassID"].ToString();//类别ID
                // The class ID is remapped only when TransferType is "0": 1009 becomes 3 and 1005
                // becomes 6. Any other transfer type keeps the passed ID.
                if (nCodeClassID.Equals("1009") && transferType.Equals("0"))
                {
                    nCodeClassID = "3";
                }
                if (nCodeClassID.Equals("1005") && transferType.Equals("0"))
                {
                    nCodeClassID = "6";
                }
            }

            string bizObjID = "";
            if (((Dictionary<string, string>)this.PageParms).ContainsKey("_BizObjID"))
            {
                bizObjID = ((Dictionary<string, string>)this.PageParms)["_BizObjID"].ToString();
            }

            string nCodeItemID = "";
            if (((Dictionary<string, string>)this.PageParms).ContainsKey("NCodeItemID"))
            {
                nCodeItemID = ((Dictionary<string, string>)this.PageParms)["NCodeItemID"].ToString().TrimEnd(new char[] { });//当前操作的nCodeItemID
            }

            // With no selected node, or a node whose Tag is not a DataRow, the action ends
            // silently with no message.
            if (this.vquery.mtvList.tvList.SelectedNode == null)
            {
                return;
            }
            DataRow pDataRow = this.vquery.mtvList.tvList.SelectedNode.Tag as DataRow;
            if (pDataRow == null)
            {
                return;
            }

            // Any TransferType other than "1", including a missing one (""), takes this
            // single-item path.
            if (transferType != "1")
            {
                if (nCodeItemID == "")
                {
                    return;
                }

                // A null or 0 parent on the selected row sends DBNull as the new parent. Otherwise
                // the selected row's own fTVItemID is sent. Example: a selected row with fTVItemID
                // 42 and parent 7 sends 42; a selected row with a null parent sends DBNull.
                long parentItemID = pDataRow["fTVParentItemID"] == System.DBNull.Value ? 0L : Convert.ToInt64(pDataRow["fTVParentItemID"]);
                object parentIDForCO = parentItemID == 0 ? DBNull.Value : pDataRow["fTVItemID"];
                // A non-numeric NCodeItemID makes Convert.ToInt64 throw here, outside the try
                // block further down.
                long nCodeItemIDtmp = Convert.ToInt64(nCodeItemID);

                DataTable dt4Node = new DataTable("IN");
                dt4Node.Columns.Add("NCodeItemID", Type.GetType("System.Int64"));
                dt4Node.Columns.Add("NCodeClassID", Type.GetType("System.Int32"));
                dt4Node.Columns.Add("ParentNCodeItemID", Type.GetType("System.Int64"));
                DataRow dr4Node = dt4Node.NewRow();
                dr4Node["NCodeItemID"] = nCodeItemIDtmp;
                dr4Node["NCodeClassID"] = Convert.ToInt64(nCodeClassID);
                dr4Node["ParentNCodeItemID"] = parentIDForCO;
                dt4Node.Rows.Add(dr4Node);
                // AcceptChanges marks the one request row as Unchanged before the table is sent.
                dt4Node.AcceptChanges();

                err = 0;
                dpret = CYSAREX.Data.Contants.enDataProxyError.None;
                mess = "";
                resultRowsAffected = 0;
                WSSynCaller.Execute(1000309, dt4Node, "", ref newView, ref resultDS, ref err, ref dpret, ref mess, ref resultRowsAffected);
                // The call result is passed to ParseDBReturn before the success message ("move
                // succeeded") is shown and the page is closed.
                WinFunction.ParseDBReturn(err, dpret, mess);

                WinFunction.ShowNormalMessage("移动成功！");
                this.CloseUIPage();
                return;
            }

            string pe = "";
            // For business object 301 the target must have no children. This is checked by
            // selecting rows of the tree's table whose fTVParentItemID equals the target's ID. The
            // message reads: this level already has sub-levels, so content cannot be moved to it.
            if (bizObjID == "301")
            {
                long selectedItemID = Convert.ToInt64(pDataRow["fTVItemID"]);
                if (pDataRow.Table.Copy().Select("fTVParentItemID=" + selectedItemID).Length != 0)
                {
                    pe = "该分级已设置下级，无法将内容移动到该分级！";
                    WinFunction.ShowNormalMessage(pe);
                    return;
                }
            }
            else
            {
                // For other business objects the target must be a leaf. A null or blank
                // fTVNCodeIsLeaf counts as "0", which means not a leaf, and any non-zero integer
                // passes.
                string isLeaf = (pDataRow["fTVNCodeIsLeaf"] == System.DBNull.Value || pDataRow["fTVNCodeIsLeaf"].ToString().TrimEnd(new char[] { }) == "")
                    ? "0" : pDataRow["fTVNCodeIsLeaf"].ToString().TrimEnd(new char[] { });
                if (Convert.ToInt32(isLeaf) == 0)
                {
                    // The message names a department, region or category for 10014, 10015 and
                    // 10020. For any other business object, pe stays empty.
                    if (bizObjID == "10014")
                    {
                        pe = "存在下级部门，请选择具体的部门！";
                    }
                    else if (bizObjID == "10015")
                    {
                        pe = "存在下级区域，请选择具体的区域！";
                    }
                    else if (bizObjID == "10020")
                    {
                        pe = "存在下级类别，请选择具体的类别！";
                    }
                    WinFunction.ShowNormalMessage(pe);
                    return;
                }
            }

            // The target's fTVItemID becomes the destination ID; a null or blank value becomes 0.
            string canningTypeID = (pDataRow["fTVItemID"] == System.DBNull.Value || pDataRow["fTVItemID"].ToString().TrimEnd(new char[] { }) == "")
                ? "0" : pDataRow["fTVItemID"].ToString().TrimEnd(new char[] { });
            long canningTypeNCodeID = Convert.ToInt64(canningTypeID);

            // An empty ID list stops with the error "please select a valid data row".
            if (parentTVID == "")
            {
                WinFunction.ShowErrorMessage("请选择有效的数据行！");
                return;
            }
            // Example: "12,15" gives two requests. Each part is parsed with Convert.ToInt64, so an
            // empty part, such as one left by a trailing comma, throws inside the try.
            string[] nCodeItemIDs = parentTVID.Split(new char[] { ',' });

            // An exception from parsing or from a remote call goes to DealWithError and skips the
            // success message. Requests already sent are not undone here.
            try
            {
                int frmType = 0;
                if (((Dictionary<string, string>)this.PageParms).ContainsKey("frmType"))
                {
                    frmType = Convert.ToInt32(((Dictionary<string, string>)this.PageParms)["frmType"]);
                }

                // A non-zero frmType pairs each item with the target as CanningTypeNCodeID in call
                // 1000312. A zero or missing frmType sends the item, the class ID and the target
                // as RegionNCodeID in call 1000305.
                if (frmType != 0)
                {
                    foreach (string nCodeItemIDTemp in nCodeItemIDs)
                    {
                        DataTable dt4Node = new DataTable("IN");
                        dt4Node.Columns.Add("NCodeItemID", Type.GetType("System.Int64"));
                        dt4Node.Columns.Add("CanningTypeNCodeID", Type.GetType("System.Int64"));
                        DataRow drNCodeItem = dt4Node.NewRow();
                        drNCodeItem["NCodeItemID"] = Convert.ToInt64(nCodeItemIDTemp);
                        drNCodeItem["CanningTypeNCodeID"] = canningTypeNCodeID;
                        dt4Node.Rows.Add(drNCodeItem);
                        dt4Node.AcceptChanges();

                        err = 0;
                        dpret = CYSAREX.Data.Contants.enDataProxyError.None;
                        mess = "";
                        resultRowsAffected = 0;
                        WSSynCaller.Execute(1000312, dt4Node, "", ref newView, ref resultDS, ref err, ref dpret, ref mess, ref resultRowsAffected);
                        WinFunction.ParseDBReturn(err, dpret, mess);
                    }
                }
                else
                {
                    foreach (string nCodeItemIDTemp in nCodeItemIDs)
                    {
                        DataTable dt4Node = new DataTable("IN");
                        dt4Node.Columns.Add("NCodeItemID", Type.GetType("System.Int64"));
                        dt4Node.Columns.Add("NCodeClassID", Type.GetType("System.Int32"));
                        dt4Node.Columns.Add("RegionNCodeID", Type.GetType("System.Int64"));
                        DataRow dr4Node = dt4Node.NewRow();
                        dr4Node["NCodeItemID"] = Convert.ToInt64(nCodeItemIDTemp);
                        // This uses the class ID after the remap above; an empty class ID would
                        // throw on conversion.
                        dr4Node["NCodeClassID"] = Convert.ToInt64(nCodeClassID);
                        dr4Node["RegionNCodeID"] = canningTypeNCodeID;
                        dt4Node.Rows.Add(dr4Node);
                        dt4Node.AcceptChanges();

                        err = 0;
                        dpret = CYSAREX.Data.Contants.enDataProxyError.None;
                        mess = "";
                        resultRowsAffected = 0;
                        WSSynCaller.Execute(1000305, dt4Node, "", ref newView, ref resultDS, ref err, ref dpret, ref mess, ref resultRowsAffected);
                        WinFunction.ParseDBReturn(err, dpret, mess);
                    }
                }

                WinFunction.ShowNormalMessage("移动成功！");
                this.CloseUIPage();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            #endregion
        }

        /// <summary>
        /// When TransferType is "1", this rebuilds the grid criteria. For other types the event's
        /// criteria and paging are passed through unchanged in new args.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fieldsCriteria = e.FieldsCriteria;
            string bTWhereClause = e.GridCriteria;
            int toPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;

            string transferType = "";
            if (((Dictionary<string, string>)this.PageParms).ContainsKey("TransferType"))
            {
                transferType = ((Dictionary<string, string>)this.PageParms)["TransferType"].ToString().TrimEnd(new char[] { });
            }

            string nCodeItemID = "";
            if (((Dictionary<string, string>)this.PageParms).ContainsKey("NCodeItemID"))
            {
                nCodeItemID = ((Dictionary<string, string>)this.PageParms)["NCodeItemID"].ToString().TrimEnd(new char[] { });//移动的nCodeItemID
            }

            string nCodeClassID = "";
            if (((Dictionary<string, string>)this.PageParms).ContainsKey("NCodeClassID"))
            {
                nCodeClassID = ((Dictionary<string, string>)this.PageParms)["NCodeClassID"].ToString();//类别ID
            }

            string CustomCriteria = "";
            if (((Dictionary<string, string>)this.PageParms).ContainsKey("CustomCriteria"))
            {
                CustomCriteria = ((Dictionary<string, string>)this.PageParms)["CustomCriteria"].ToString();
            }

            if (transferType == "1")
            {
                // " and " is added only when the incoming grid criteria are not empty, so the
                // clause never starts with a connector.
                if (bTWhereClause != "")
                {
                    bTWhereClause += " and ";
                }

                DataTable dt = new DataTable("IN");
                dt.Columns.Add("NCodeClassID", Type.GetType("System.Int32"));
                DataRow dtNodes = dt.NewRow();
                // An empty class ID is sent as DBNull, not converted.
                dtNodes["NCodeClassID"] = nCodeClassID == "" ? (object)DBNull.Value : Convert.ToInt64(nCodeClassID);
                dt.Rows.Add(dtNodes);
                dt.AcceptChanges();

                DataView dv = null;
                DataSet dsOut = null;
                int err = 0;
                CYSAREX.Data.Contants.enDataProxyError dpret = CYSAREX.Data.Contants.enDataProxyError.None;
                string mess = "";
                int resultRowsAffected = 0;
                DataView nView = WSSynCaller.Execute(1000310, dt, "", ref dv, ref dsOut, ref err, ref dpret, ref mess, ref resultRowsAffected);
                WinFunction.ParseDBReturn(err, dpret, mess);

                List<string> nCodeItemIDComp = new List<string>();
                // Collects distinct trimmed NCodeItemID values from the result view, which is used
                // without a null check.
                for (int i = 0; i < nView.Count; i++)
                {
                    string nCodeIDTemp = nView[i]["NCodeItemID"].ToString().TrimEnd(new char[] { });
                    if (!nCodeItemIDComp.Contains(nCodeIDTemp))
                    {
                        nCodeItemIDComp.Add(nCodeIDTemp);
                    }
                }

                // Joins the IDs with commas and skips blank ones. Example: ["5","","9"] becomes
                // "5,9".
                string fTVItemIDIn = "";
                foreach (string s in nCodeItemIDComp)
                {
                    if (s != "")
                    {
                        if (fTVItemIDIn != "")
                        {
                            fTVItemIDIn += ",";
                        }
                        fTVItemIDIn += s;
                    }
                }

                long excludedItemID;
                // TryParse leaves 0 when NCodeItemID is missing or not numeric, so the filter then
                // reads fTVItemID <> 0.
                long.TryParse(nCodeItemID, out excludedItemID);

                if (fTVItemIDIn == "")
                {
                    bTWhereClause += "( fTVItemID <> " + excludedItemID + " )";
                }
                else
                {
                    // Non-leaf rows stay visible; leaf rows are hidden when their ID is in the
                    // list. Example: with excluded ID 7 and list "5,9" the clause is "( fTVItemID
                    // <> 7 and ( fTVNCodeIsLeaf = 0 or ( fTVNCodeIsLeaf <> 0 and fTVItemID not in
                    // (5,9) ) ) )".
                    bTWhereClause += "( fTVItemID <> " + excludedItemID + " and ( fTVNCodeIsLeaf = 0 or ( fTVNCodeIsLeaf <> 0 and fTVItemID not in (" + fTVItemIDIn + ") ) ) )";
                }

                if (nCodeClassID != "")
                {
                    if (bTWhereClause != "")
                    {
                        bTWhereClause += " and ";
                    }
                    // The class filter uses the class ID as passed; no remap is applied in this
                    // method.
                    bTWhereClause += " NCodeClassID=" + nCodeClassID;
                }

                if (CustomCriteria != "")
                {
                    if (bTWhereClause != "")
                    {
                        bTWhereClause += " and ";
                    }
                    // CustomCriteria is appended verbatim as one more AND condition.
                    bTWhereClause += CustomCriteria;
                }
            }

            // The base runs the query with the rebuilt criteria and the original paging values.
            base.OnPerformQuery(new PerformQueryEventArgs(fieldsCriteria, bTWhereClause, toPageIndex, toFirstPage, toLastPage));
        }
    }
}
