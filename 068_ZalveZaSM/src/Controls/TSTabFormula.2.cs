/*
 * Hosts a tab control (alkn) whose tabs show door BOM formula grids, each built lazily by its own
 * query object the first time the tab is needed and tracked by a flag (aljq to aljy).
 * BOMDoorHeaderID and BOMHeaderID should be set before InitFoumula runs, because the init methods
 * copy them into each query's parameter set. A query's result object is created only in its
 * UIOpenResult handler, so the QueryList getters return null until that event has fired.
 * MultiSubmitDetail then saves only the grids whose flags show they were built, and the tab-change
 * handler fills in the rest on demand.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.WP.Adapter;
using ZalveZa.WP.Presentation;
using ZalveZa.UIBase;
using CYSAREX.DWPUB.Contants;
using ZalveZa.ConfigData;
using ZalveZa.SLDBAction;
using ZalveZa.BLSteel;
using ZalveZa.Common;
using ZalveZa.AppShop;
using ZalveZa.SM.SteelImage;
using ZalveZa.SM.Presentation;
using ZalveZa.SM.Adapter;

namespace ZalveZa.SM.Controls
{
    /// <summary>
    /// 可用于查看门BOM计算公式的Tab控件
    /// </summary>
    public partial class TSTabFormula : UserControl
    {
        #region keyword
        /// <summary>
        /// 初始化公式界面
        /// </summary>
        public void InitFoumula()
        {
            // Clearing every flag forces each tab to build again, so calling this a second time
            // creates fresh query objects instead of reusing the earlier ones.
            aljq = false;
            aljr = false;
            aljs = false;
            aljt = false;
            alju = false;
            aljv = false;
            aljw = false;
            aljx = false;
            aljy = false;
            // A positive BOMHeaderID removes the alkw tab: with aliv = 42 it is dropped, while
            // with 0 it stays.
            if (aliv > 0)
                alkn.TabPages.Remove(alkw);
            // Material and glass are built eagerly here; the same calls return at once if their
            // flag is already set.
            InitMeterialFormula();
            InitGlassFormula();
            alms();
            // alku may have been taken out of the tab control, so it is initialised only while it
            // is still present.
            if (alkn.TabPages.Contains(alku))
                almu();
            // Without the permission, the alky tab is removed rather than left empty.
            if (ZalveZa.AppShop.ApplicationPermission.App_GTCalculate)
                alnh();
            else
                alkn.TabPages.Remove(alky);
            // The picture step needs both the permission and a true result from aloe for "M126.M";
            // aliz chooses the alit/aliv pair over alis/aliu.
            if (ZalveZa.AppShop.ApplicationPermission.App_PictureDefine && aloe("M126.M"))
            {
                if (aliz)
                    alof(alit, aliv);
                else
                    alpo(alis, aliu);
            }
            // Runs on every call, whatever the permissions, using the door header ID.
            alpp(allc, aliu);
        }
        #endregion

        #region Property
        /// <summary>
        /// 设置或获取公式界面的模式
        /// </summary>
        public FormulaPageMode M_FormulaPageMode
        {
            set
            {
                // Stores the mode first, because SwitchPageMode reads it to restyle the current
                // page.
                aliw = value;
                SwitchPageMode();
            }
            get
            {
                return aliw;
            }
        }
        /// <summary>
        /// 设置BOMDoorHeaderID
        /// </summary>
        public long BOMDoorHeaderID
        {
            set
            {
                // Write-only, with no refresh of its own; the value takes effect only when a
                // formula tab is next built.
                aliu = value;
            }
        }
        /// <summary>
        /// 设置BOMHeaderID
        /// </summary>
        public long BOMHeaderID
        {
            set
            {
                // Read by InitFoumula to decide whether the alkw tab is removed, and passed as
                // text to each query.
                aliv = value;
            }
        }

        /// <summary>
        /// 提交所有Grid中选中的门扇材料
        /// </summary>
        public List<DataRow> MeterialQueryList
        {
            get
            {
                // Returns null, not an empty list, both when the tab was never built and when its
                // result object has not yet been created by MeterialQuery_UIOpenResult.
                if (aljq)
                {
                    if (mMeterialResult != null)
                    {
                        return mMeterialResult.ReadSelectedCheckBox();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// 提交所有Grid中选中的玻璃
        /// </summary>
        public List<DataRow> GlassQueryList
        {
            get
            {
                // Same two-level null rule as the material list: the flag first, then the result
                // object from GlassQuery_UIOpenResult.
                if (aljr)
                {
                    if (alja != null)
                        return alja.ReadSelectedCheckBox();
                    else
                        return null;
                }
                else
                    return null;
            }
        }
        /// <summary>
        /// 提交所有Grid中选中的其它计算
        /// </summary>
        public List<DataRow> OtherQueryList
        {
            get
            {
                if (aljs)
                {
                    if (aljb != null)
                        return aljb.ReadSelectedCheckBox();
                    else
                        return null;
                }
                else
                    return null;
            }
        }
        /// <summary>
        /// 提交所有Grid中选中的附加板
        /// </summary>
        public List<DataRow> PieceQueryList
        {
            get
            {
                if (aljt)
                {
                    if (aljd != null)
                        return aljd.ReadSelectedCheckBox();
                    else
                        return null;
                }
                else
                    return null;
            }
        }
        /// <summary>
        /// 提交所有Grid中选中的附加板的常量
        /// </summary>
        public List<DataRow> PieceConstantQueryList
        {
            get
            {
                if (alju)
                {
                    if (alje != null)
                        return alje.ReadSelectedCheckBox();
                    else
                        return null;
                }
                else
                    return null;
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// 提交所有Grid中改变的数据
        /// </summary>
        public void MultiSubmitDetail()
        {
            // Each grid is saved through its query's "btnSave" action only if its flag shows it
            // was built, so grids that were never opened are skipped.
            if (aljq)
                alpq(aljh, "btnSave");
            if (aljr)
                alpq(alji, "btnSave");
            if (aljs)
                alpq(aljj, "btnSave");
            // The piece and piece-constant grids are saved only while their own tab is the
            // selected one, even if they were built earlier.
            if (aljt && alkn.SelectedTab == alkw)
                alpq(aljl, "btnSave");
            if (alju && alkn.SelectedTab == alld)
                alpq(aljm, "btnSave");
            if (aljw)
                alpq(aljk, "btnSave");
            // Runs whether or not any grid was saved.
            alps(allc);
            // Uses the same permission and aloe test as InitFoumula, so the picture data is saved
            // through the same branch that loaded it.
            if (ZalveZa.AppShop.ApplicationPermission.App_PictureDefine && aloe("M126.M"))
            {
                if (aliz)
                    alpt(alit);
                else
                    alpu(alis);
            }
        }
        #endregion

        #region Event
        /// <summary>
        /// 切换TabPage事件
        /// </summary>
        private void TabFrm_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Lazy build per tab: each branch builds the page on first selection, and the alla
                // tab only marks aljx as opened. A tab with no branch just falls through to the
                // mode switch.
                if (alkn.SelectedTab == alko)
                    InitMeterialFormula();
                else if (alkn.SelectedTab == alkq)
                    InitGlassFormula();
                else if (alkn.SelectedTab == alks)
                    alms();
                else if (alkn.SelectedTab == alku)
                    almu();
                else if (alkn.SelectedTab == alkw)
                    almw();
                else if (alkn.SelectedTab == alky)
                    alnh();
                else if (alkn.SelectedTab == alla)
                    aljx = true;
                else if (alkn.SelectedTab == alld)
                    almy();
                // Runs after any build so the newly created grid takes on the current page mode as
                // well.
                SwitchPageMode();
                alpv(this, sender, e);
            }
            catch (Exception ex)
            {
                // Exceptions from building a page or from alpv go to alpw instead of escaping the
                // event handler.
                alpw(ex);
            }
        }

        /// <summary>
        /// 公式界面选择行事件
        /// </summary>
        /// <param name="e">当前行</param>
        protected virtual void OnCalculateResultSelectedIndexChanged(object sender, EventArgs e)
        {
            // Forwards the grid's own sender unchanged, so subscribers see the grid, not this
            // control.
            if (alkf != null)
            {
                alkf(sender, e);
            }
        }
        /// <summary>
        /// 公式界面选择当前格行事件（完全对接）
        /// </summary>
        /// <param name="e">事件参数</param>
        protected virtual void OnTabFormulaCurrentCellChanged(TabFormulaCurrentCellArgs e)
        {
            // Unlike the selection event, this one passes the control itself as the sender.
            if (alkg != null)
            {
                alkg(this, e);
            }
        }
        /// <summary>
        /// 根据前缀选择某个TabPage显示
        /// </summary>
        /// <param name="strTabPageName">TabPage的前缀</param>
        public void ChangeTabPageIndex(string strTabPageName)
        {
            // Only these three exact prefixes are recognised; any other string leaves the selected
            // tab as it is.
            if (strTabPageName == "tpMeterial")
                alkn.SelectedTab = alko;
            else if (strTabPageName == "tpGlass")
                alkn.SelectedTab = alkq;
            else if (strTabPageName == "tpOther")
                alkn.SelectedTab = alks;
            return;
        }
        /// <summary>
        /// 选择行
        /// </summary>
        /// <param name="lBOMDoorStructID">行ID</param>
        public void ChangedCurrentRowByID(long lBOMDoorStructID)
        {
            // Acts only on the grid of the selected material, glass or other tab; with any other
            // tab selected, nothing changes.
            if (alkn.SelectedTab == alko)
            {
                foreach (DataGridViewRow row in alkp.Rows)
                {
                    // Rows with no ID are skipped without being deselected, so an earlier
                    // selection on such a row survives.
                    if (row.Cells["BOMDoorStructID"].Value == null)
                        continue;
                    if (row.Cells["BOMDoorStructID"].Value == DBNull.Value)
                        continue;
                    // Every non-matching row is deselected. If several rows share the ID, all of
                    // them end up selected.
                    if (Convert.ToInt64(row.Cells["BOMDoorStructID"].Value) != lBOMDoorStructID)
                    {
                        row.Selected = false;
                        continue;
                    }
                    row.Selected = true;
                }
            }
            else if (alkn.SelectedTab == alkq)
            {
                foreach (DataGridViewRow row in alkr.Rows)
                {
                    if (row.Cells["BOMDoorStructID"].Value == null)
                        continue;
                    if (row.Cells["BOMDoorStructID"].Value == DBNull.Value)
                        continue;

                    if (Convert.ToInt64(row.Cells["BOMDoorStructID"].Value) != lBOMDoorStructID)
                    {
                        row.Selected = false;
                        continue;
                    }
                    row.Selected = true;
                }
            }
            else if (alkn.SelectedTab == alks)
            {
                foreach (DataGridViewRow row in alkt.Rows)
                {
                    if (row.Cells["BOMDoorStructID"].Value == null)
                        continue;
                    if (row.Cells["BOMDoorStructID"].Value == DBNull.Value)
                        continue;

                    if (Convert.ToInt64(row.Cells["BOMDoorStructID"].Value) != lBOMDoorStructID)
                    {
                        row.Selected = false;
                        continue;
                    }
                    row.Selected = true;
                }
            }
        }
        #endregion

        #region internalkeyword

        /// <summary>
        /// 初始化门扇材料
        /// </summary>
        private void InitMeterialFormula()
        {
            // The flag makes a repeated call do nothing, so switching back to the tab does not
            // build a second query.
            if (aljq)
                return;
            // The parameter set carries the business object ID, the page status and both header
            // IDs as text; for example, aliu = 1001 is sent as "1001".
            StringDict strDict = new StringDict();
            strDict.Add("_BizObjID", aljz);
            strDict.Add("_PageStatus", aliy);
            strDict.Add("BOMDoorHeaderID", aliu.ToString());
            strDict.Add("BOMHeaderID", aliv.ToString());
            // "0" marks the material formula type; InitGlassFormula sends "1" through the same
            // query class.
            strDict.Add("BOMDoorFormulaType", "0");
            // An empty string is sent when aljp has no module log, so the key is present in both
            // cases.
            if (aljp.ContainsKey("_ModuleLog"))
                strDict.Add("_ModuleLog", aljp["_ModuleLog"]);
            else
                strDict.Add("_ModuleLog", "");
            // The handler is attached before DoInitDataGridViews, so an open-result event raised
            // during that call is still caught.
            aljh = new SMCommonFormula_Query(strDict, this.Controls);
            aljh.UIOpenResult += new UIOpenResultEventHandler(MeterialQuery_UIOpenResult);
            // Binds the material grid (alkp) only when alqe() returns true; otherwise the query
            // initialises without it.
            if (alqe())
                aljh.BindingDataGridViewExts(new ZalveZa.Controls.TSDataGridViewExt[] { alkp });
            aljh.DoInitDataGridViews();
            // Set last, so if an earlier step throws, the flag stays false and the next call tries
            // again.
            aljq = true;
        }

        private void MeterialQuery_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // Each open-result event replaces the result object wrapping alkp, and
                // MeterialQueryList reads whichever one is newest.
                mMeterialResult = new SMCommonFormula_Result(alkp);
                // Copies the mode held at this moment; a later M_FormulaPageMode change does not
                // reach this object through this assignment.
                mMeterialResult.mFormulaPageMode = aliw;
                alqh(e, mMeterialResult);
            }
            catch (Exception ex)
            {
                alpw(ex);
            }
        }

        /// <summary>
        /// 初始化门扇玻璃
        /// </summary>
        private void InitGlassFormula()
        {
            if (aljr)
                return;
            StringDict strDict = new StringDict();
            strDict.Add("_BizObjID", alka);
            strDict.Add("_PageStatus", aliy);
            strDict.Add("BOMDoorHeaderID", aliu.ToString());
            strDict.Add("BOMHeaderID", aliv.ToString());
            // Glass rows are requested with formula type "1" and otherwise use the same parameters
            // as material, apart from the business object ID alka.
            strDict.Add("BOMDoorFormulaType", "1");
            if (aljp.ContainsKey("_ModuleLog"))
                strDict.Add("_ModuleLog", aljp["_ModuleLog"]);
            else
                strDict.Add("_ModuleLog", "");
            alji = new SMCommonFormula_Query(strDict, this.Controls);
            alji.UIOpenResult += new UIOpenResultEventHandler(GlassQuery_UIOpenResult);
            if (alqe())
                alji.BindingDataGridViewExts(new ZalveZa.Controls.TSDataGridViewExt[] { alkr });
            alji.DoInitDataGridViews();
            // Set only after the grid has initialised, which mirrors the material path.
            aljr = true;
        }

        private void GlassQuery_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // Replaces alja on each open-result event; GlassQueryList returns null until this
                // has run once.
                alja = new SMCommonFormula_Result(alkr);
                alja.mFormulaPageMode = aliw;
                alqh(e, alja);
            }
            catch (Exception ex)
            {
                alpw(ex);
            }
        }
        #endregion
    }
}
