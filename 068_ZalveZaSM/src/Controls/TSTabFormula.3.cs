/*
 * Builds four query screens for the formula grids on demand and switches the formula detail
 * panels. Each Load method fills a StringDict of parameters from the control's fields and creates
 * the query screen. It subscribes a LoadResult handler, which then creates the matching result
 * object over its grid and renders it. Selecting a row in the allw grid shows one of two panels,
 * almi or almc. For almc, the formula's condition table is bound to almg; it is fetched once per
 * row and then reused from the row's FormulaConditionSet cell.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Presentation;

namespace ZalveZa.SM.Controls
{
    /// <summary>
    /// 数据项详情
    /// </summary>
    public partial class TSTabFormula : UserControl
    {
        /// <summary>
        /// 加载SMCommonFormula_Query界面
        /// </summary>
        private void LoadSMCommonFormula_Query()
        {
            if (aljs)
            {
                return;
            }

            StringDict dtParam = new StringDict();
            dtParam.Add("_BizObjID", alkb);
            dtParam.Add("_PageStatus", aliy);
            dtParam.Add("BOMDoorHeaderID", aliu.ToString());
            dtParam.Add("BOMHeaderID", aliv.ToString());
            // The formula type is passed as a fixed string, and each query screen sends its own
            // value under this key or BOMFormulaType.
            dtParam.Add("BOMDoorFormulaType", "2");
            // When aljp has no _ModuleLog entry an empty string is sent, so the key is always
            // present in the parameters.
            dtParam.Add("_ModuleLog", ((aljp.ContainsKey("_ModuleLog")) ? aljp["_ModuleLog"] : ""));

            // 创建界面
            this.aljj = new SMCommonFormula_Query(dtParam,
                this.Controls);
            // The handler subscribes before the screen is hooked up or laid out, so a result
            // raised while it is being set up still reaches Init_tsGridView1.
            this.aljj.LoadResult += new UIOpenResultEventHandler(Init_tsGridView1);

            // SAPControl ties the screen to its grid only when this tab is the current page;
            // LayoutCtlSub runs either way.
            if (IsCurrentPage())
            {
                SAPControl(this.aljj, new Control[] { this.alkt });
            }
            LayoutCtlSub(this.aljj);

            aljs = true;
        }
        // 界面加载完成后出发的事件
        private void Init_tsGridView1(object e, UIOpenResultEventArgs o)
        {
            try
            {
                this.aljb = new SMCommonFormula_Result(
                    this.alkt);
                // The page mode is assigned before RenderResults, so the result object has it when
                // the rows are rendered.
                this.aljb.mFormulaPageMode = aliw;
                RenderResults(o, this.aljb);
            }
            catch (Exception l_eError)
            {
                // A failure while creating or rendering the result is shown to the user instead of
                // escaping the event handler.
                ShowException(l_eError);
            }

        }

        /// <summary>
        /// 加载SMSpecialItem_Query界面
        /// </summary>
        private void LoadSMSpecialItem_Query()
        {
            // The same one-time guard as the common formula screen, here through aljv.
            if (aljv)
            {
                return;
            }

            StringDict dtParam = new StringDict();
            dtParam.Add("_BizObjID", alkc);
            dtParam.Add("_PageStatus", aliy);
            dtParam.Add("BOMDoorHeaderID", aliu.ToString());
            dtParam.Add("BOMHeaderID", aliv.ToString());
            dtParam.Add("BOMDoorFormulaType", "3");
            dtParam.Add("_ModuleLog", ((aljp.ContainsKey("_ModuleLog")) ? aljp["_ModuleLog"] : ""));

            // 创建界面
            this.aljo = new SMSpecialItem_Query(dtParam,
                this.Controls);
            // Init_tsGridView2 renders into alkv, the grid passed to SAPControl below.
            this.aljo.LoadResult += new UIOpenResultEventHandler(Init_tsGridView2);

            if (IsCurrentPage())
            {
                SAPControl(this.aljo, new Control[] { this.alkv });
            }
            LayoutCtlSub(this.aljo);

            aljv = true;
        }
        // 界面加载完成后出发的事件
        private void Init_tsGridView2(object e, UIOpenResultEventArgs o)
        {
            try
            {
                // Unlike the common formula result, no page mode is set on this result object.
                this.aljg = new SMSpecialItem_Result(
                    this.alkv);

                RenderResults(o, this.aljg);

            }
            catch (Exception l_eError)
            {
                ShowException(l_eError);
            }

        }

        /// <summary>
        /// 加载SMPieceFormula_Query界面
        /// </summary>
        private void LoadSMPieceFormula_Query()
        {
            // The guard is aljt; the business object ID is the literal "10119" instead of a field,
            // and there is no BOMHeaderID parameter.
            if (aljt)
            {
                return;
            }

            StringDict dtParam = new StringDict();
            dtParam.Add("_BizObjID", "10119");
            dtParam.Add("_PageStatus", aliy);
            dtParam.Add("BOMDoorHeaderID", aliu.ToString());
            dtParam.Add("BOMFormulaType", "0");
            dtParam.Add("_ModuleLog", ((aljp.ContainsKey("_ModuleLog")) ? aljp["_ModuleLog"] : ""));

            // 创建界面
            this.aljl = new SMPieceFormula_Query(dtParam,
                this.Controls);
            // Init_tsGridView3 renders the results into alkx.
            this.aljl.LoadResult += new UIOpenResultEventHandler(Init_tsGridView3);

            if (IsCurrentPage())
            {
                SAPControl(this.aljl, new Control[] { this.alkx });
            }
            LayoutCtlSub(this.aljl);

            aljt = true;
        }
        // 界面加载完成后出发的事件
        private void Init_tsGridView3(object e, UIOpenResultEventArgs o)
        {
            try
            {
                this.aljd = new SMPieceFormula_Result(
                    this.alkx);

                RenderResults(o, this.aljd);

            }
            catch (Exception l_eError)
            {
                ShowException(l_eError);
            }

        }

        /// <summary>
        /// 加载SMPieceFormulaConstant_Query界面
        /// </summary>
        private void LoadSMPieceFormulaConstant_Query()
        {
            // The guard is alju; this screen drives allw, the grid whose rows feed the condition
            // and argument panels below.
            if (alju)
            {
                return;
            }

            StringDict dtParam = new StringDict();
            dtParam.Add("_BizObjID", "10272");
            dtParam.Add("_PageStatus", aliy);
            dtParam.Add("BOMDoorHeaderID", aliu.ToString());
            dtParam.Add("BOMFormulaType", "1");
            dtParam.Add("_ModuleLog", ((aljp.ContainsKey("_ModuleLog")) ? aljp["_ModuleLog"] : ""));

            // 创建界面
            this.aljm = new SMPieceFormulaConstant_Query(dtParam,
                this.Controls);
            // Init_tsGridView4 is subscribed here.
            this.aljm.LoadResult += new UIOpenResultEventHandler(Init_tsGridView4);

            if (IsCurrentPage())
            {
                SAPControl(this.aljm, new Control[] { this.allw });
            }
            LayoutCtlSub(this.aljm);

            alju = true;
        }

        private void tSSingleGridView_SMCommonFormulaCondition_RowQueryValidating(object e, System.Windows.Forms.DataGridViewCellEventArgs o)
        {

        }

        // 切换公式类型时显示对应的面板
        private void FormulaConstant_CellClick(object e, System.Windows.Forms.DataGridViewCellEventArgs o)
        {
            // Header cells (row -1) and row-header cells (column -1) are ignored.
            if (o.ColumnIndex < 0 || o.RowIndex < 0)
            {
                return;
            }
            string sColumnName = (string)this.allw.Columns[o.ColumnIndex].Name;
            // Only a click in the FormulaType column switches panels.
            if (sColumnName != "FormulaType")
            {
                return;
            }

            // A null (DBNull) type leaves the panels as they are.
            if (this.allw[sColumnName, o.RowIndex].Value == System.DBNull.Value)
            {
                return;
            }

            // Any nonzero type, e.g. 2, shows almc filled and hides almi; only 0 shows almi.
            if (Convert.ToInt32(this.allw[sColumnName, o.RowIndex].Value.ToString()) != 0)
            {
                this.almc.Visible = true;
                this.almi.Visible = false;
                this.almc.Dock = System.Windows.Forms.DockStyle.Fill;
            }
            else
            {
                this.almi.Visible = true;
                this.almc.Visible = false;
                this.almi.Dock = System.Windows.Forms.DockStyle.Fill;
            }
        }

        /// <summary>
        /// 数据项查询详情
        /// </summary>
        private void TSQueryCtrlFormulaDetailRel(long e)
        {
            DataTable dt = null;
            StringDict dtParam = new StringDict();

            // alkj becomes true only after the screen has been hooked to almg, so later calls take
            // this short path: they build a fresh screen without a LoadResult handler and only
            // rebind the condition table.
            if (alkj)
            {
                // The formula grid's CurrentRow is read without a null check. Callers must make
                // sure a formula row is selected.
                int l_Row = this.allw.CurrentRow.Index;
                // l_ConditionRow is read but not used after this line.
                int l_ConditionRow = (this.almg.CurrentRow == null) ? -1 : this.almg.CurrentRow.Index;

                dtParam.Add("_BizObjID", "11057");
                dtParam.Add("_PageStatus", aliy);
                dtParam.Add("BOMDoorFormulID", e.ToString());

                // 创建界面
                this.aljn = new ac.bq(dtParam,
                    this.Controls);

                // First visit to a row: conditions are fetched and cached in the
                // FormulaConditionSet cell; later visits reuse the cached DataTable without a new
                // call.
                if (this.allw["FormulaConditionSet", l_Row].Value == null)
                {
                    dt = GetWPProgramFormulaCondition(e);
                    this.allw["FormulaConditionSet", l_Row].Value = dt;
                }
                else
                {
                    dt = this.allw["FormulaConditionSet", l_Row].Value as DataTable;
                }
                // The same table is also placed in the dtdBOMDoorFormulaDetailCondition cell, so
                // both columns refer to one DataTable.
                this.allw["dtdBOMDoorFormulaDetailCondition", l_Row].Value = dt;

                DataRow l_Row1 = (DataRow)(this.allw.Rows[l_Row].DataBoundItem as DataRowView).Row;
                // Writing column 0 back to itself moves an Unchanged row to Modified in ADO.NET,
                // so the row counts as changed after its condition cells were filled.
                if (l_Row1.RowState == DataRowState.Unchanged)
                {
                    l_Row1[0] = l_Row1[0];
                }

                // 显示公式条件界面
                this.almg.DataSource = dt.DefaultView;
                return;
            }

            dtParam.Add("_BizObjID", "11057");
            dtParam.Add("_PageStatus", aliy);
            dtParam.Add("BOMDoorFormulID", e.ToString());

            // 创建界面
            this.aljn = new ac.bq(dtParam,
                this.Controls);
            // The screen receives the formula ID as a long, while the parameter above carries it
            // as a string.
            this.aljn.BOMDoorFormulaID = e;
            this.aljn.LoadResult += new UIOpenResultEventHandler(UIPresentationTask_LoadResult_ProcRelX);

            if (IsCurrentPage())
            {
                // alkj is set only when the tab is current; while not current, each call takes
                // this full path again.
                SAPControl(this.aljn, new Control[] { this.almg });
                alkj = true;
            }

            // alkk makes LayoutCtlSub run once for the condition screen, even when this full path
            // repeats.
            if (!alkk)
            {
                LayoutCtlSub(this.aljn);
                alkk = true;
            }

            // Read without a null check, as in the branch above.
            int l_CurrentRow = this.allw.CurrentRow.Index;
            // An empty ID in the current row stops the condition grid from binding.
            if (this.allw["BOMDoorFormulaID", l_CurrentRow].Value.ToString() == "")
            {
                return;
            }

            // 初始化限制条件窗口
            if (this.allw["FormulaConditionSet", l_CurrentRow].Value == null)
            {
                dt = GetWPProgramFormulaCondition(e);
                this.allw["FormulaConditionSet", l_CurrentRow].Value = dt;
            }
            else
            {
                dt = this.allw["FormulaConditionSet", l_CurrentRow].Value as DataTable;
            }
            this.allw["dtdBOMDoorFormulaDetailCondition", l_CurrentRow].Value = dt;

            DataRow _DataRow = (DataRow)(this.allw.Rows[l_CurrentRow].DataBoundItem as DataRowView).Row;
            if (_DataRow.RowState == DataRowState.Unchanged)
            {
                _DataRow[0] = _DataRow[0];
            }

            // 显示公式条件界面
            this.almg.DataSource = dt.DefaultView;
        }

        //显示输入、输出参数 输出类型 缺省值 
        private void TSQueryCtrlFormulaDetailArgument(long e)
        {
            // Called from the double-click handler after it has checked CurrentRow; a DBNull
            // ParmFormula shows as an empty string in almh.
            if (this.allw.CurrentRow.Index >= 0)
            {
                this.almh.Text = this.allw["ParmFormula", this.allw.CurrentRow.Index].Value.ToString();
            }
        }

        private void UIPresentationTask_LoadResult_ProcRelX(object e, UIOpenResultEventArgs o)
        {
            int l_CurrentRow = 0;
            try
            {
                long l_FormulaIDType = 0;
                // With an empty grid, or a DBNull ID, the result object gets formula ID 0.
                if (this.allw.Rows.Count > 0)
                {
                    l_CurrentRow = this.allw.CurrentRow.Index;
                    if (this.allw["BOMDoorFormulaID", l_CurrentRow].Value != System.DBNull.Value)
                    {
                        // Convert.ToInt32 parses the cell text, so an ID outside the int range
                        // throws and is reported by ShowException below.
                        l_FormulaIDType = Convert.ToInt32(this.allw["BOMDoorFormulaID", l_CurrentRow].Value.ToString());
                    }
                }

                // The result is built over almg and allx and receives the formula ID before
                // RenderResults, the same order as the page mode in Init_tsGridView1.
                this.aljf = new ag.cf(
                    this.almg,
                    this.allx);
                this.aljf.BOMDoorFormulaID = l_FormulaIDType;
                RenderResults(o, this.aljf);
            }
            catch (Exception l_eError)
            {
                ShowException(l_eError);
            }
        }

        //更新公式参数、公式条件窗口
        private void TSQueryCtrlFormulaDetailConditionDoubleClick(object e, System.EventArgs o)
        {
            // Both checks return early when no formula row is selected, so the calls below can
            // read CurrentRow.
            if (this.allw.CurrentRow == null)
            {
                return;
            }
            if (this.allw.CurrentRow.Index < 0)
            {
                return;
            }

            int l_CurrentRow = this.allw.CurrentRow.Index;
            // -1 stays when the cell is DBNull; for InputType, -1 falls through to hiding both
            // panels.
            long l_FormulaIDType = -1;
            int l_InputType = -1;

            if (this.allw["BOMDoorFormulaID", l_CurrentRow].Value != System.DBNull.Value)
            {
                l_FormulaIDType = Convert.ToInt32(this.allw["BOMDoorFormulaID", l_CurrentRow].Value.ToString());
            }

            if (this.allw["InputType", l_CurrentRow].Value != System.DBNull.Value)
            {
                l_InputType = Convert.ToInt32(this.allw["InputType", l_CurrentRow].Value.ToString());
            }

            // InputType 0 shows almi with the formula's parameter text.
            if (l_InputType == 0)
            {
                this.almi.Visible = true;
                this.almc.Visible = false;
                this.almi.Dock = System.Windows.Forms.DockStyle.Fill;
                TSQueryCtrlFormulaDetailArgument(l_FormulaIDType);
                return;
            }

            // InputType 1 shows almc, binds the condition table and puts FinalFormula into almf;
            // e.g. a value of 1 takes this branch and returns.
            if (l_InputType == 1)
            {
                this.almc.Visible = true;
                this.almi.Visible = false;
                this.almc.Dock = System.Windows.Forms.DockStyle.Fill;
                TSQueryCtrlFormulaDetailRel(l_FormulaIDType);

                // A DBNull FinalFormula is not null, so it reaches ToString and gives an empty
                // text, the same as the else branch.
                if (this.allw["FinalFormula", l_CurrentRow].Value != null)
                {
                    this.almf.Text = this.allw["FinalFormula", l_CurrentRow].Value.ToString();
                    return;

                }
                else
                {
                    this.almf.Text = "";
                    return;
                }
            }

            // Any other input type hides both panels.
            this.almc.Visible = false;
            this.almi.Visible = false;
        }

        /// <summary>
        /// 取公式限制条件
        /// </summary>
        public DataTable GetWPProgramFormulaCondition(long lProgramFormulaID)
        {
            int l_ErrorCode = 0;
            CYSAREX.Data.Contants.enDataProxyError l_ProxyError = CYSAREX.Data.Contants.enDataProxyError.None;
            string l_ErrorMessage = "";

            // The filter is built by string concatenation, e.g. ID 42 gives "BOMDoorFormulaID =
            // 42"; the error values are passed by ref so the call can fill them.
            DataView dv = ZalveZa.Data.WSSynCaller.GetOnePage(false, 1105703, "BOMDoorFormulaID = " + lProgramFormulaID, ref l_ErrorCode, ref l_ProxyError, ref l_ErrorMessage);
            // Error details are checked before the view is used, so that errors are handled before
            // dv.Table is read.
            CheckDataProxyError(l_ErrorCode, l_ProxyError, l_ErrorMessage);
            // The DataView's underlying table is returned; callers cache and bind this table.
            return dv.Table;
        }
    }
}
