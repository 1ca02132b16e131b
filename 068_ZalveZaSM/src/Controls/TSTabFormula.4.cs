/*
 * Part of the door-formula tab control: it reruns the queries of the formula panels, switches
 * formula columns between the two edit modes, asks the server to recalculate and refreshes the
 * result objects, and keeps each grid's caption and the approval state in step. PerformAllQuery is
 * the main entry point. It reruns every query whose init flag is set, then always ends with
 * SwitchPageMode, so column states follow the current aliw after each reload. The grid event
 * handlers send every exception to alpw instead of letting it escape the event.
 */
namespace ZalveZa.SM.Controls
{
    using ZalveZa.AppShop;
    using ZalveZa.BaseType;
    using ZalveZa.PageCommon;
    using ZalveZa.Presentation;
    using ZalveZa.SM.Adapter;
    using ZalveZa.SM.Presentation;
    using ZalveZa.SM.SteelImage;
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class TSTabFormula : UserControl
    {
        /// <summary>
        /// Builds a fresh SMPieceFormulaConstant_Result from allw, allx and ally on each open and
        /// keeps it in alje before handing it to alqh with the event args. allw is the same grid
        /// that ApplyParmFormula_Click writes into.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PieceFormulaConstantQuery_OpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                alje = new SMPieceFormulaConstant_Result(this.allw, this.allx, this.ally);
                alqh(e, alje);
            }
            catch (Exception exception1)
            {
                alpw(exception1);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PerformAllQuery()
        {
            // Each flag gates one query: aljs runs aljj, aljr runs alji, aljq runs aljh, aljv runs
            // aljo, aljw runs aljk and aljt runs aljl. A query whose flag is still false is
            // skipped, so a panel that was never initialised is not rerun.
            if (this.aljs)
            {
                alrf(aljj);
            }
            if (this.aljr)
            {
                alrf(alji);
            }
            if (this.aljq)
            {
                alrf(aljh);
            }
            if (this.aljv)
            {
                alrf(aljo);
            }
            if (this.aljw)
            {
                alrf(aljk);
            }
            if (this.aljt)
            {
                alrf(aljl);
            }
            // The picture step needs all three: the aljx flag, the App_PictureDefine permission,
            // and a true result from aloe for "M126.M". If any one is false, the picture branch is
            // skipped and the method goes straight on to alrg.
            if (this.aljx && ApplicationPermission.App_PictureDefine && aloe("M126.M"))
            {
                // aliz picks between two calls with different arguments: alof gets alit and aliv,
                // while alpo gets alis and aliu.
                if (this.aliz)
                {
                    alof(this.alit, this.aliv);
                }
                else
                {
                    alpo(this.alis, this.aliu);
                }
            }
            alrg(this.allc);
            // Runs last so that column states and result page modes are set again after the
            // queries have reloaded the grids.
            this.SwitchPageMode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SwitchPageMode()
        {
            // Both branches touch the same column sets: profile grid alkp columns 1, 4 and 7,
            // glass grid alkr columns 1, 2, 6 and 7, and other-material grid alkt column 7. They
            // differ only in the flag passed to alri, false in EditItemMode and true in EditMode.
            // Any other aliw value changes nothing, including the result objects' modes.
            if (this.aliw == FormulaPageMode.EditItemMode)
            {
                if (this.aljq)
                {
                    alri(alrh(alqi(this.alkp), "ItemAttrib1Formula"), false);
                    alri(alrh(alqi(this.alkp), "ItemAttrib4Formula"), false);
                    alri(alrh(alqi(this.alkp), "ItemAttrib7Formula"), false);
                    // The result object is given the same mode as the control, so its mode stays
                    // in step with the column flags just set.
                    mMeterialResult.mFormulaPageMode = this.aliw;
                }
                if (this.aljr)
                {
                    alri(alrh(alqi(this.alkr), "ItemAttrib1Formula"), false);
                    alri(alrh(alqi(this.alkr), "ItemAttrib2Formula"), false);
                    alri(alrh(alqi(this.alkr), "ItemAttrib6Formula"), false);
                    alri(alrh(alqi(this.alkr), "ItemAttrib7Formula"), false);
                    alja.mFormulaPageMode = this.aliw;
                }
                if (this.aljs)
                {
                    alri(alrh(alqi(this.alkt), "ItemAttrib7Formula"), false);
                    aljb.mFormulaPageMode = this.aliw;
                }
            }
            else if (this.aliw == FormulaPageMode.EditMode)
            {
                if (this.aljq)
                {
                    alri(alrh(alqi(this.alkp), "ItemAttrib1Formula"), true);
                    alri(alrh(alqi(this.alkp), "ItemAttrib4Formula"), true);
                    alri(alrh(alqi(this.alkp), "ItemAttrib7Formula"), true);
                    mMeterialResult.mFormulaPageMode = this.aliw;
                }
                if (this.aljr)
                {
                    alri(alrh(alqi(this.alkr), "ItemAttrib1Formula"), true);
                    alri(alrh(alqi(this.alkr), "ItemAttrib2Formula"), true);
                    alri(alrh(alqi(this.alkr), "ItemAttrib6Formula"), true);
                    alri(alrh(alqi(this.alkr), "ItemAttrib7Formula"), true);
                    alja.mFormulaPageMode = this.aliw;
                }
                if (this.aljs)
                {
                    alri(alrh(alqi(this.alkt), "ItemAttrib7Formula"), true);
                    aljb.mFormulaPageMode = this.aliw;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReBuildCaculate()
        {
            // The || chain short-circuits and each result is skipped when null. For example, if
            // mMeterialResult is null and alrj(alja) is true, aljb is not checked and the rebuild
            // goes ahead. When all three are null or all return false, nothing is sent to the
            // server.
            bool needRebuild = ((mMeterialResult != null) && alrj(mMeterialResult))
                || ((alja != null) && alrj(alja))
                || ((aljb != null) && alrj(aljb));
            if (!needRebuild)
            {
                return;
            }
            // The parameter table has three columns, BOMDoorHeaderID, SessionID and LoginName, but
            // only BOMDoorHeaderID is filled here, with aliu.
            DataTable table1 = new DataTable();
            alrm(alrk(table1), "BOMDoorHeaderID", alrl(typeof(long).TypeHandle));
            alrm(alrk(table1), "SessionID", alrl(typeof(long).TypeHandle));
            alrm(alrk(table1), "LoginName", alrl(typeof(string).TypeHandle));
            DataRow row1 = (DataRow)alrn(table1);
            alro(row1, "BOMDoorHeaderID", this.aliu);
            alrq(alrp(table1), row1);
            alrr(table1);
            DataView view1 = null;
            DataSet set1 = null;
            // Stored procedure 1001601 runs with the one-row table. view1 and set1 are passed by
            // ref but are not read after the call.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001601, table1, ref view1, ref set1);
            if (mMeterialResult != null)
            {
                // Called with false on each non-null result after the server call returns. If
                // ExecuteSP throws, none of the three is reached.
                alrs(mMeterialResult, false);
            }
            if (alja != null)
            {
                alrs(alja, false);
            }
            if (aljb != null)
            {
                alrs(aljb, false);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitCommonFormulaQuery()
        {
            // aljw guards against a second run: it is set only at the end, and PerformAllQuery
            // reruns aljk only once aljw is true.
            if (this.aljw)
            {
                return;
            }
            StringDict dict1 = new StringDict();
            dict1.Add("_BizObjID", this.alkd);
            dict1.Add("_PageStatus", this.aliy);
            dict1.Add("BOMDoorHeaderID", this.aliu.ToString());
            dict1.Add("BOMHeaderID", this.aliv.ToString());
            // The formula type is fixed at "4" for this query.
            dict1.Add("BOMDoorFormulaType", "4");
            string text1 = "";
            // When aljp has no "_ModuleLog" entry, the empty string from text1 is sent, so the key
            // is always present in dict1.
            if (this.aljp.ContainsKey("_ModuleLog"))
            {
                text1 = this.aljp["_ModuleLog"];
            }
            dict1.Add("_ModuleLog", text1);
            aljk = new SMCommonFormula_Query(dict1, (Control.ControlCollection)alqc(this));
            alqd(aljk, new UIOpenResultEventHandler(this.CommonFormulaQuery_OpenResult));
            // The extra control alkz is attached to the query only when alqe returns true. The
            // result handler below binds alkz in either case.
            if (alqe())
            {
                alqf(aljk, new Control[] { this.alkz });
            }
            alqg(aljk);
            this.aljw = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CommonFormulaQuery_OpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // A new result object is made on each open and stored in aljc. It uses alkz, the
                // same control whose binding handler sets the grille caption.
                aljc = new SMCommonFormula_Result(this.alkz);
                alqh(e, aljc);
            }
            catch (Exception exception1)
            {
                alpw(exception1);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SteelImage_Refresh(object sender, EventArgs e)
        {
            try
            {
                // Three steps run in order on alit: alrt with a new BLSteelImageValueContainer
                // wrapping alit, then aloj with alit and the value from aloi(alla), then alru with
                // false.
                alrt(new BLSteelImageValueContainer(this.alit));
                aloj(aloi(this.alla), this.alit);
                alru(this.alit, false);
            }
            catch (Exception exception1)
            {
                alpw(exception1);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OtherMaterialGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // Both the current-cell object and its alpd value must be non-null, so a grid with
                // no current cell raises nothing. This handler and the glass and profile handlers
                // below differ only in the grid they read.
                if (alrv(this.alkt) != null && alpd(alrv(this.alkt)) != null)
                {
                    int num1 = alrw(alrv(this.alkt));
                    long doorStructID;
                    // A DBNull BOMDoorStructID becomes 0. A stored 57 reaches the event args as
                    // 57L through alpy.
                    if (alpd(alpl(this.alkt, "BOMDoorStructID", num1)) == DBNull.Value)
                    {
                        doorStructID = 0L;
                    }
                    else
                    {
                        doorStructID = alpy(alpd(alpl(this.alkt, "BOMDoorStructID", num1)));
                    }
                    TabFormulaCurrentCellArgs args1 = new TabFormulaCurrentCellArgs(doorStructID);
                    // Raises the control's own notification through alrx with this control as
                    // sender. A listener gets only the door-structure ID, not the grid or row.
                    alrx(this, args1);
                }
            }
            catch (Exception exception1)
            {
                alpw(exception1);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GlassGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // Same as the other-material handler, but it reads the glass grid alkr.
                if (alrv(this.alkr) != null && alpd(alrv(this.alkr)) != null)
                {
                    int num1 = alrw(alrv(this.alkr));
                    long doorStructID;
                    if (alpd(alpl(this.alkr, "BOMDoorStructID", num1)) == DBNull.Value)
                    {
                        doorStructID = 0L;
                    }
                    else
                    {
                        doorStructID = alpy(alpd(alpl(this.alkr, "BOMDoorStructID", num1)));
                    }
                    TabFormulaCurrentCellArgs args1 = new TabFormulaCurrentCellArgs(doorStructID);
                    alrx(this, args1);
                }
            }
            catch (Exception exception1)
            {
                alpw(exception1);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProfileGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // Same as the other-material handler, but it reads the profile grid alkp.
                if (alrv(this.alkp) != null && alpd(alrv(this.alkp)) != null)
                {
                    int num1 = alrw(alrv(this.alkp));
                    long doorStructID;
                    if (alpd(alpl(this.alkp, "BOMDoorStructID", num1)) == DBNull.Value)
                    {
                        doorStructID = 0L;
                    }
                    else
                    {
                        doorStructID = alpy(alpd(alpl(this.alkp, "BOMDoorStructID", num1)));
                    }
                    TabFormulaCurrentCellArgs args1 = new TabFormulaCurrentCellArgs(doorStructID);
                    alrx(this, args1);
                }
            }
            catch (Exception exception1)
            {
                alpw(exception1);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProfileGrid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                // The caption shows the value from alry plus one: if alry returns 4, the label
                // ends in "-(5行)". The five binding handlers below use the same pattern, each for
                // its own grid and label pair.
                int num1 = alry(this.alkp);
                alpk(this.alko, alpj("铝材(型材)-(", (num1 + 1).ToString(), "行)"));
            }
            catch (Exception exception1)
            {
                alpw(exception1);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FormulaBlockGrid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                // Formula-block grid alkx drives caption alkw.
                int num1 = alry(this.alkx);
                alpk(this.alkw, alpj("公式块-(", (num1 + 1).ToString(), "行)"));
            }
            catch (Exception exception1)
            {
                alpw(exception1);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SpecialMaterialGrid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                // Special-material grid alkv drives caption alku.
                int num1 = alry(this.alkv);
                alpk(this.alku, alpj("订单特殊物料-(", (num1 + 1).ToString(), "行)"));
            }
            catch (Exception exception1)
            {
                alpw(exception1);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OtherMaterialGrid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                // Other-material grid alkt drives caption alks.
                int num1 = alry(this.alkt);
                alpk(this.alks, alpj("其他材料-(", (num1 + 1).ToString(), "行)"));
            }
            catch (Exception exception1)
            {
                alpw(exception1);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GlassGrid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                // Glass grid alkr drives caption alkq.
                int num1 = alry(this.alkr);
                alpk(this.alkq, alpj("玻璃(板材)-(", (num1 + 1).ToString(), "行)"));
            }
            catch (Exception exception1)
            {
                alpw(exception1);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GrilleGrid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            try
            {
                // Grille grid alkz drives caption alky. It is the same alkz used by the
                // common-formula query.
                int num1 = alry(this.alkz);
                alpk(this.alky, alpj("格条-(", (num1 + 1).ToString(), "行)"));
            }
            catch (Exception exception1)
            {
                alpw(exception1);
            }
        }

        public bool IsApproved
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.alkl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The field is stored first, then the value is pushed to all six grids, to
                // allc.resultPage and, when it is not null, to alis. The getter returns only the
                // stored field and does not read back from the grids.
                this.alkl = value;
                alrz(this.alkp, this.alkl);
                alrz(this.alkr, this.alkl);
                alrz(this.alkt, this.alkl);
                alrz(this.alkv, this.alkl);
                alrz(this.alkx, this.alkl);
                alrz(this.alkz, this.alkl);
                alsa(this.allc.resultPage, this.alkl);
                if (this.alis != null)
                {
                    alsb(this.alis, this.alkl);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DisposeGrid()
        {
            // Goes through the IsApproved setter, so all six grids, the result page and alis (if
            // present) get true, not just the field.
            this.IsApproved = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyParmFormula_Click(object sender, EventArgs e)
        {
            // Only when alsc(almi) is true is alph(almh) written as text into the ParmFormula cell
            // of allw. The row is found through alox(alow(allw)).
            if (alsc(this.almi))
            {
                alpm(alpl(this.allw, "ParmFormula", alox(alow(this.allw))), alph(this.almh).ToString());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // alkm is handed to alpg only when disposing is true and alkm is not null. alsd is
            // then called in every case, with the same disposing flag.
            if (disposing && (this.alkm != null))
            {
                alpg(this.alkm);
            }
            alsd(this, disposing);
        }
    }
}
