/*
 * Part of the edit presentation that gathers and validates multi-row input from each query adapter
 * and opens a source-bill reference page. ShowRefSourcePage reads the relation row for cvg from
 * cus, builds a filter string and a parameter dictionary, lets overridable hooks and the plugin
 * adjust them, and shows the reference page as a dialog. When that page returns,
 * HandleSourceReturn reuses the relation header and detail views cached in cuz and cuy.
 * ProcessRefPageReturn then gives the plugin the first chance to handle the result before the
 * default handler runs.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.BizObj;
using ZalveZa.Plugin;
using ZalveZa.Controls;
using ZalveZa.Adapter;
using ZalveZa.IAdapter;
using ZalveZa.UIControl;
using ZalveZa.UIBase;

namespace ZalveZa.Presentation
{
    public partial class PresentationEdit
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataSet GetMergeMultiInputsResults()
        {
            // Each adapter writes into this one DataSet through ref, so later adapters add to what
            // earlier ones read; with no queries it comes back empty.
            DataSet dsMer = new DataSet();
            IAdapterResult res = null;
            for (int i = 0; i < _Queries.Count; i++) {
                // A direct cast, so an adapter that does not implement IAdapterResult throws here;
                // null adapters pass through and are skipped.
                res = (IAdapterResult)_Queries[i].Adapter;
                if (res != null) {
                    res.ReadMultiInput(ref dsMer);
                }
            }
            return dsMer;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ValidateMultiInput() 
        {
            bool isAllOk = true;
            IAdapterResult res = null;
            bool isOk;
            bool hasDetail;
            for (int index = 0; index < _Queries.Count; index++) {
                res = (IAdapterResult)_Queries[index].Adapter;
                if (res == null) {
                    continue;
                }
                // Failed validation only clears isAllOk when the adapter has detail rows; an
                // adapter with no detail rows is handled just below.
                isOk = res.ValidateMultiInput(out hasDetail);
                if (!isOk && hasDetail) {
                    isAllOk = false;
                }
                // The first adapter with no detail rows shows a message and throws at once, so
                // later adapters are never validated.
                if (!hasDetail) {
                    MessageBox.Show("请至少录入一行明细。");
                    throw new Exception("");
                }
            }
            // Throwing only after the loop lets every adapter with details run its own validation
            // before the caller is stopped.
            if (!isAllOk)
                throw new Exception("");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValidateRefSource()
        {
            // The caller is stopped by an exception rather than a return value whenever any field
            // fails validation.
            if (!_AdapterField.ValidateFields()) throw new Exception("");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowRefSourcePage()
        {
            // These defaults are used when the relation row leaves SourcePageType or
            // SourceBizObjID null, or when no row matches.
            int iSourcePageType = 305;
            int iSourceBizObjID = 0;
            string filterStr = "";
            int blueRedJudge = 0;
            DataView dvRelas;

            cus.RowFilter = "BillRelationID=" + cvg.ToString();
            // With no matching row a message is shown, but the method still goes on and opens a
            // page using the defaults and the earlier cvh and cvi.
            if (cus.Count > 0) {
                if (cus[0]["SourceBizObjID"] != DBNull.Value) {
                    iSourceBizObjID = Convert.ToInt32(cus[0]["SourceBizObjID"]);
                }
                if (cus[0]["SourcePageType"] != DBNull.Value) {
                    iSourcePageType = Convert.ToInt32(cus[0]["SourcePageType"]);
                }
                // cvh and cvi are kept in fields because HandleSourceReturn passes them on later,
                // so this method must run before the page returns.
                cvh = Convert.ToInt32(cus[0]["BDBillClassID"]);
                cvi = Convert.ToByte(cus[0]["RedBillType"]);
                filterStr = cus[0]["SourceBillFilter"].ToString().Trim();
                blueRedJudge = Convert.ToInt32(cus[0]["BlueRedJudge"]);
                if (blueRedJudge == 1) {
                    // For example, "A=1" on a red bill becomes "A=1 and IsRedBill<>0"; an empty
                    // filter becomes just "IsRedBill<>0".
                    filterStr = string.Concat(filterStr, filterStr == "" ? "" : " and ", IsRedBill ? "IsRedBill<>0" : "IsRedBill=0");
                }

                string hasNotSaveDetailValue = "", keepOldDetailValue = "";
                Settings.GetConfigValue("TSRefSourceHasNotSaveDetail", ref hasNotSaveDetailValue);
                Settings.GetConfigValue("TSBillRefKeepOldDetail", ref keepOldDetailValue);
                // A setting counts as on only for "1" or "true" in any letter case; a missing or
                // other value means off.
                bool hasNotSaveDetail = hasNotSaveDetailValue == "1" || hasNotSaveDetailValue.ToLower() == "true";
                bool keepOldDetail = keepOldDetailValue == "1" || keepOldDetailValue.ToLower() == "true";
                // Rows already in the first child grid are left out, for example "... and SrcKey
                // not in ( 1,2 ) ", so they cannot be picked again.
                if (!hasNotSaveDetail && keepOldDetail) {
                    string targetPKey = cus[0]["TargetRelationPKey"].ToString().Trim();
                    string sourcePKey = cus[0]["SourceRelationPKey"].ToString().Trim();
                    AdapterResultGrid adpGrid = PresentationChildren[0].Adapter as AdapterResultGrid;
                    if (adpGrid != null) {
                        string keyValues = adpGrid.GetColumnValues(targetPKey);
                        if (keyValues != "") {
                            filterStr = string.Concat(new string[] { filterStr, filterStr == "" ? "" : " and ", sourcePKey, " not in ( ", keyValues, " ) " });
                        }
                    }
                }
            } else {
                MessageBox.Show("单据关联配置数据有误。");
            }

            // Relation header views are cached per relation id in cuz and shared with
            // HandleSourceReturn, so repeated calls query them only once.
            if (cuz.ContainsKey(cvg)) {
                dvRelas = cuz[cvg];
            } else {
                dvRelas = BizObjHelper.GetBillRelationSrcHeader(cvg);
                cuz.Add(cvg, dvRelas);
            }

            SourceBillFilterArgs filterArgs = new SourceBillFilterArgs("", cvh, cvg);
            SetSourceBillFilterMore(filterArgs);
            if (filterArgs.ExWhere != "") {
                // The existing filter is wrapped in brackets so that an "or" in it cannot bind
                // with the extra clause, giving "( A=1 ) and (X)".
                if (filterStr != "") {
                    filterStr = "( " + filterStr + " )";
                }
                filterStr = string.Concat(new string[] { filterStr, filterStr == "" ? "" : " and ", "(", filterArgs.ExWhere, ")" });
            }

            StringDict dictParms = new StringDict();
            dictParms.Add("_BizObjID", iSourceBizObjID.ToString());
            dictParms.Add("_SourceBillFilter", filterStr);
            // Mode 1 passes the bill's own red flag, mode 2 always asks for blue bills, and any
            // other mode adds no IsRedBill parameter.
            if (blueRedJudge == 1) {
                dictParms.Add("IsRedBill", IsRedBill ? "1" : "0");
            } else if (blueRedJudge == 2) {
                dictParms.Add("IsRedBill", "0");
            }

            string filtSourceFields = "";
            // Only relations marked for source filtering add a parameter, keyed by the source
            // field name and holding the current editor value of the target field.
            dvRelas.RowFilter = "IsFiltSource<>0";
            int nCount = dvRelas.Count;
            for (int j = 0; j < nCount; j++) {
                DataRow relaRow = dvRelas[j].Row;
                string targetFieldName = relaRow["TargetFieldName"].ToString().Trim();
                object fieldValue = _AdapterField.GetEditorValue(targetFieldName);
                filtSourceFields = string.Concat(filtSourceFields, filtSourceFields == "" ? "" : ",", relaRow["SourceFieldName"].ToString().Trim());
                dictParms.Add(relaRow["SourceFieldName"].ToString().Trim(), fieldValue.ToString().Trim());
            }
            // The cached view is shared, so its filter is cleared to leave every relation row
            // visible for the reference page and for later calls.
            dvRelas.RowFilter = "";
            dictParms.Add("_FiltSourceFields", filtSourceFields);

            PromptParmsNeedArgs e = new PromptParmsNeedArgs(iSourcePageType, iSourceBizObjID, dictParms);
            // The plugin hook runs first; the WinClient hook below can then also replace the page
            // type and business object id through ref.
            OnRefSourcePageParmsNeed(e);
            if (Settings.ClientSoftFlag == Settings.enClientSoftFlag.WinClient) {
                OnRefSourcePageParmsNeed4MT(ref iSourcePageType, ref iSourceBizObjID, dictParms);
            }

            // The page is built from the final parameter set, so every change made by the hooks
            // above takes effect here.
            UIQuery refPage = (UIQuery)RequestPage.GetPageByURLParams(RequestPage.ConvertDictToArray(iSourcePageType, dictParms));
            // The return handler is attached before the dialog is shown, so the selection reaches
            // HandleSourceReturn.
            refPage.PromptReturn += new PromptReturnEventHandler(HandleSourceReturn);
            ((PresentationRefSourceQuery)refPage.QueryPresentation).SetRelationSrcHeaderData(dvRelas);
            RequestPage.ShowDialogPage(refPage);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnRefSourcePageParmsNeed4MT(ref int iSourcePageType, ref int iSourceBizObjID, StringDict dictParms)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void SetSourceBillFilterMore(SourceBillFilterArgs filterArgs) 
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnRefSourcePageParmsNeed(PromptParmsNeedArgs e)
        {
            // With no plugin loaded, nothing changes the parameters at this point.
            if (_Plugin != null)
                _Plugin.OnPromptParmsNeed(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnUINeedDataPermission(UINeedDataPermissionEventArgs e)
        {
            // The event is raised only when it has subscribers.
            if (UINeedDataPermission != null)
                UINeedDataPermission(this, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void HandleSourceReturn(object sender, PromptReturnArgs e)
        {
            DataView dvFilterTargets = null;
            // This uses the same per-relation cache as ShowRefSourcePage, filling it on a miss.
            if (cuz.ContainsKey(cvg)) {
                dvFilterTargets = cuz[cvg];
            } else {
                dvFilterTargets = BizObjHelper.GetBillRelationSrcHeader(cvg);
                cuz.Add(cvg, dvFilterTargets);
            }

            DataView dvSourceFilters = null;
            // Detail relation views are cached per relation id in cuy, so they are loaded on the
            // first return and reused after that.
            if (cuy.ContainsKey(cvg)) {
                dvSourceFilters = cuy[cvg];
            } else {
                dvSourceFilters = BizObjHelper.GetBillRelationSrcDetail(cvg);
                cuy.Add(cvg, dvSourceFilters);
            }

            // This carries the relation values stored when the page was opened, together with the
            // single selected row and the multi-select table.
            UIRefPageReturnArgs pageReturnArgs = new UIRefPageReturnArgs(cvg, cvh, cvi, dvFilterTargets, dvSourceFilters, e.SelectedDataRow, e.DTMultiSelect);
            ProcessRefPageReturn(pageReturnArgs);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessRefPageReturn(UIRefPageReturnArgs e)
        {
            // The default handler is passed as a delegate, so a plugin can call it itself as part
            // of its own handling.
            var plgUIPageReturnArgs = new PlgUIRefPageReturnArgs(e.RelationID, e.BDBillClassID, e.RedBillType, e.TargetFilters, e.SourceFilters, e.TargetRow, e.TargetParm, new UIRefPageReturnMethod(OnUIRefPageReturn));
            if (_Plugin != null) {
                _Plugin.OnUIRefPageReturn(plgUIPageReturnArgs);
            }
            // The default handler runs unless the plugin sets Handled, and it also runs when there
            // is no plugin.
            if (!plgUIPageReturnArgs.Handled) {
                OnUIRefPageReturn(plgUIPageReturnArgs);
            }
        }
    }
}
