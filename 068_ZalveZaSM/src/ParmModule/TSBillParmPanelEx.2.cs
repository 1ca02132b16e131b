/*
 * Builds and runs the order-parameter panel. The constructor creates the shared collections, reads
 * two configuration values, and decides from the page parameters whether the bill may still be
 * edited. It then wires every button and link to its handler and sets which ones start out
 * visible. The three batch handlers follow the same order: switch to edit mode, save pending
 * parameter edits, show the link label, then open a modal batch-edit dialog. EditParmItem opens an
 * item-parameter dialog for one designed parameter and refreshes its matching editor afterward.
 */
using System;
using System.Collections.Generic;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using System.Windows.Forms;
using System.Data;
using ZalveZa.SLDBAction;
using ZalveZa.DoorDesign;
using System.Runtime.CompilerServices;
using ZalveZa.AppConfig;
using ZalveZa.AppShop;
using ZalveZa.SM.Controls;
using ZalveZa.WP.Class;
using ZalveZa.SM.ModifyBill;
using CYSAREX.DWPUB.Contants;
using ZalveZa.UIBase_Perm.Controls;
namespace ZalveZa.SM.ParmModule
{
    public partial class TSBillParmPanelEx : TSAutoPanel
    {
        #region 构造函数
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TSBillParmPanelEx(StringDict PageParam)
            : base()
        {
            tvl();
            trs = 36;
            trv = new List<string>();
            DictConstentParm = new Dictionary<int, long>();
            mdicNCodeClassAndNCode = new Dictionary<int, DataView>();
            tss = "";
            tsv = new Dictionary<int, DataTable>();
            tsw = new Dictionary<string, string>();
            tvm(this);
            tvg();
            // Painting everything in WM_PAINT into a double buffer reduces flicker when the panel
            // redraws many controls.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            ttf();
            // Both values are passed by ref into fields, so they are loaded before any
            // page-parameter checks below run.
            Settings.GetConfigValue("SMWoodParmCalculate", ref trk);
            Settings.GetConfigValue("SysAccountType", ref trw);
            tru = ModifyStatus.None;
            this.mPageParam = PageParam;
            trp = new List<Control>();
            trx = new Dictionary<string, ITSEditor>();
            trz = new Dictionary<string, ITSEditor>();
            trq = EditorMode.Common;
            // CommonBill is the fallback and is replaced only when the page parameters carry a
            // BillStatus entry.
            trl = BillStatus.CommonBill.ToString();

            if (mPageParam.ContainsKey("BillStatus"))
            {
                trl = mPageParam["BillStatus"].ToString();

                //待排产状态下，屏蔽所有相关操作
                if (trl == BillStatus.Planned.ToString()
                    || trl == BillStatus.InStock.ToString()
                    || trl == BillStatus.Completed.ToString()
                    || trl == BillStatus.OutStock.ToString())
                {
                    // For Planned, InStock, Completed or OutStock bills, the page parameters are
                    // marked ModifyError, which blocks editing later on. A CommonBill status
                    // leaves the entry untouched.
                    mPageParam[SflConstant.cstBillModifyStatus] = ModifyStatus.ModifyError.ToString();
                }
            }

            if (mPageParam.ContainsKey("BillModifyStatus"))
            {
                // If there is no BillModifyStatus entry, tru keeps the None value assigned above.
                tru = GetModifyStateByString(mPageParam["BillModifyStatus"]);
            }

            if (tru != ModifyStatus.None)
            {
                // Any modify state other than None locks the panel out of edit mode.
                CanChangeToEditMode = false;
            }

            tsg.Click += new EventHandler(tul);
            tsf.Click += new EventHandler(tuk);
            tsn.LinkClicked += new LinkLabelLinkClickedEventHandler(tuq);
            tsh.LinkClicked += new LinkLabelLinkClickedEventHandler(tup);
            tsi.Click += new EventHandler(BatchEditWithConstantRows_Click);
            tsj.Click += new EventHandler(BatchEditSelectedRows_Click);
            tsk.Click += new EventHandler(ResetDefaultParm_Click);
            tvs(tsp, new TSAutoParam.AddExistsParamEventHandler(tuu));
            tvt(tsp, new TSAutoParam.ReturnNewParamHeaderEventHandler(tut));
            tvu(tsm, new TSDesignControlEventHandler(EditParmItem));
            tvv(tsm, new TSDesignControlEventHandler(RaiseBillParmPanelChanged));
            tsr.Click += new EventHandler(tum);

            // Among these controls only tsf starts visible. The batch handlers reveal tsn later.
            tsg.Visible = false;
            tsf.Visible = true;
            tsh.Visible = false;
            tsn.Visible = false;
            tsi.Visible = false;
            tsj.Visible = false;
            tsk.Visible = false;
            // tsl is shown and given its click handler only with the web-order permission. Without
            // it, the button has no handler.
            if (ApplicationPermission.App_WebOrder)
            {
                tsl.Visible = true;
                tsl.Click += new EventHandler(tus);
            }
            tvx(tso, 0);
            tsb = new Dictionary<long, bool>();
        }
        #endregion

        #region 方法

        #region 公用方法
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RaiseBillParmPanelChanged(object e, TSDesignControlEventArgs o)
        {
            // The event is forwarded only when something has subscribed, which avoids a null
            // invocation.
            if (tri != null) { tri(e, o); }
        }
        #endregion

        #region 参数操作
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BatchEditSelectedRows_Click(object e, EventArgs o)
        {
            try
            {
                // Entering edit mode and saving before the dialog opens means pending edits are
                // written first.
                btnEditClick("D10016_btnEditParm");
                SaveParmEdit();
                tsn.Visible = true;
                // This handler passes mode 1. The other two batch handlers differ only in passing
                // 0 and 3.
                new TSBatchEditParm(mPageParam, 1).ShowDialog();
            }
            catch (Exception ex)
            {
                // Any failure stops the remaining steps and is shown in an error dialog.
                MessageDialog.ShowErrorMessage(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BatchEditWithConstantRows_Click(object e, EventArgs o)
        {
            try
            {
                btnEditClick("D10016_btnEditParm");
                SaveParmEdit();
                tsn.Visible = true;
                new TSBatchEditParm(mPageParam, 0).ShowDialog();
            }
            catch (Exception ex)
            {
                MessageDialog.ShowErrorMessage(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResetDefaultParm_Click(object e, EventArgs o)
        {
            try
            {
                btnEditClick("D10016_btnEditParm");
                SaveParmEdit();
                tsn.Visible = true;
                new TSBatchEditParm(mPageParam, 3).ShowDialog();
            }
            catch (Exception ex)
            {
                MessageDialog.ShowErrorMessage(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EditParmItem(object e, TSDesignControlEventArgs o)
        {
            try
            {
                DataRow drMoveResize = GetDataRowFromDesignObject(o);//参数信息
                // Without a BOMDoorHeaderID column the parameters are not saved yet, so the user
                // is told to save before configuring them.
                if (!drMoveResize.Table.Columns.Contains("BOMDoorHeaderID"))
                {
                    MessageBox.Show("添加下单参数后,请先执行保存后再进行设置。");
                    return;
                }

                long lParmSetID = Convert.ToInt64(drMoveResize["BOMDoorParmID"]);
                // A DBNull header ID becomes 0, but the parameter ID must always convert to a
                // number.
                long lHeaderID = drMoveResize["BOMDoorHeaderID"] == DBNull.Value ? 0L : Convert.ToInt64(drMoveResize["BOMDoorHeaderID"]);
                string BomCode = drMoveResize["BOMParmCode"].ToString().Trim();
                // A code of "W01" gives the key "ParmCodeW01", which is checked against trn below.
                string sEditorKey = "ParmCode" + BomCode;
                SMItemParam_d parm = new SMItemParam_d(lParmSetID, lHeaderID);
                parm.ShowDialog();
                // When twm rejects the dialog result, the method returns with no editor refresh
                // and no tux call.
                if (!twm(parm))
                {
                    return;
                }

                // An editor is updated only if the dialog yields a row, ttq finds an editor for
                // it, and trn holds the key.
                if (twn(parm) != null)
                {
                    ITSEditor ParmNameControl = ttq((DataRow)twn(parm));
                    if (ParmNameControl != null && trn.ContainsKey(sEditorKey))
                    {
                        if (ParmNameControl is ITSEditorNew)
                        {
                            ITSEditorNew ParmValueControl = (ITSEditorNew)ttq((DataRow)twn(parm));
                            if (two(ParmValueControl))
                            {
                                // For ITSEditorNew editors, twq applies twp() only when two
                                // approves the editor.
                                twq(ParmValueControl, twp());
                            }
                        }
                        else if (ParmNameControl is TSCheckBox)
                        {
                            // For a checkbox editor, ttq is simply called again with the row.
                            ttq((DataRow)twn(parm));
                        }
                    }
                }
                // Runs after every accepted dialog, even if no editor matched.
                tux();
            }
            catch (Exception ex)
            {
                MessageDialog.ShowErrorMessage(ex);
            }
        }

        #endregion

        #endregion
    }
}
