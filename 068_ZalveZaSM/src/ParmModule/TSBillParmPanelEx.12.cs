/*
 * A panel part that recomputes a door price quantity when a parameter used in the door price
 * formula changes, then raises an event carrying the new quantity. The quantity comes from a
 * stored procedure that receives the header ID and only those parameter rows. SaveOldValue
 * snapshots each tagged control's value and editability into two dictionaries keyed by parameter
 * ID, and RecoveryValue writes them back. RecoveryValue relies on SaveOldValue having run first,
 * because the dictionaries are created there. HiddenParmSetting and IsApproved switch the
 * visibility of the setting links.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;



using ZalveZa.UIControl;
using ZalveZa.UIBase_Perm;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.Helper;
using ZalveZa.AppShop;
using ZalveZa.Controls;


using ZalveZa.PageCommon;

using ZalveZa.SM.ParmModule;
using ZalveZa.SM.Controls;
using ZalveZa.SM.ModifyBill;
using ZalveZa.UIBase_Perm.Controls;

namespace ZalveZa.SM.ParmModule
{
    public partial class TSBillParmPanelEx : TSAutoPanel
    {
        #region  组件代码
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.resources = new System.ComponentModel.ComponentResourceManager(typeof(TSParmPanelEx));
        }
        #endregion

        /// <summary>
        /// 判断邻居参数(上锁器位置参数)是否联动
        /// </summary>
        /// <param name="objSenderParmCode"></param>
        private void HandleNegihborParmRelation(string objSenderParmCode)
        {
            DataTable LinkageFormulaTable;

            // Linkage is only handled for compute method 5, and only when a formula exists.
            if (this.DoorComputePriceMethod != 5)
            {
                return;
            }

            if (DoorPriceQtyFormula == "")
            {
                return;
            }

            // Fills the table with the current parameter values; it is both the source of known
            // codes and the data sent to the procedure.
            this.GetParmValueTable(out LinkageFormulaTable);

            List<string> parmCodeList = new List<string>();
            foreach (DataRow drExistParm in LinkageFormulaTable.Rows)
            {
                // Codes are trimmed and upper-cased so that the formula parser sees a consistent
                // form.
                parmCodeList.Add(drExistParm["BOMParmCode"].ToString().TrimEnd().ToUpper());
            }

            // This yields the parameter codes that the formula actually references among the known
            // ones.
            List<string> neigHBorList = TSPriceFormulaService.GetFormulaParmCodes(DoorPriceQtyFormula, parmCodeList);

            // The sender code is upper-cased for the lookup, as the candidate codes were, so a
            // parameter outside the formula triggers no recomputation.
            if (!neigHBorList.Contains(objSenderParmCode.ToUpper()))
            {
                return;
            }

            // This builds a quoted IN list, for example codes A and B give 'A','B', which makes
            // the filter BOMParmCode in ('A','B').
            string strAllParm = "";
            foreach (string strI in neigHBorList)
            {
                if (strAllParm != "")
                {
                    strAllParm += ",";
                }
                strAllParm += "'" + strI + "'";
            }

            // ToTable copies only the filtered rows, so the procedure receives just the formula's
            // parameters.
            LinkageFormulaTable.DefaultView.RowFilter = "BOMParmCode in (" + strAllParm + ")";
            LinkageFormulaTable = LinkageFormulaTable.DefaultView.ToTable();

            // A single row packs the header ID and the nested parameter table as the procedure's
            // input.
            DataTable dtAll = new DataTable();
            dtAll.Columns.Add("BOMDoorHeaderID", typeof(long));
            dtAll.Columns.Add("DTParmValue", typeof(DataTable));
            dtAll.Columns.Add("DoorComputePriceQty", typeof(decimal));

            DataRow dr = dtAll.NewRow();
            // mPageParam must be a string dictionary containing a parseable BOMDoorHeaderID,
            // otherwise the cast or the parse throws.
            dr["BOMDoorHeaderID"] = long.Parse(((Dictionary<string, string>)this.mPageParam)["BOMDoorHeaderID"]);
            dr["DTParmValue"] = LinkageFormulaTable;
            dtAll.Rows.Add(dr);
            dtAll.AcceptChanges();

            DataView dvEventResult = null;
            DataSet dsResult = null;
            // The computed quantity comes back in dsResult.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(
              1000122, dtAll, ref dvEventResult, ref dsResult);

            decimal decDoorComputePriceQty = 0;
            DoorPriceEventArgs args;
            // An empty result set raises no event, and the previous quantity stays as it was.
            if (dsResult.Tables.Count > 0)
            {
                decDoorComputePriceQty = Convert.ToDecimal(dsResult.Tables[0].Rows[0]["@DoorComputePriceQty"].ToString());
                args = new DoorPriceEventArgs(decDoorComputePriceQty);
                OnDoorPriceQtyChanged(args);
            }
        }

        /// <summary>
        /// 触发DoorPriceQtyChanged
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnDoorPriceQtyChanged(DoorPriceEventArgs args)
        {
            // With no subscriber, the event is silently skipped.
            if (doorPriceQtyChangeHandle != null)
            {
                doorPriceQtyChangeHandle(this, args);
            }
        }

        /// <summary>
        /// 保存原始参值
        /// </summary>
        private void SaveOldValue()
        {
            object value = null;

            // Each call replaces the snapshot, so RecoveryValue always restores the most recent
            // save.
            dicOldValue = new Dictionary<long, object>();
            dicIsChange = new Dictionary<long, bool>();

            // Only controls whose Tag is a parameter DataRow are recorded.
            foreach (Control ctr in TSAutoPanelColorSet.Controls)
            {
                DataRow drParm = ctr.Tag as DataRow;
                if (drParm == null)
                {
                    continue;
                }

                long parmID = Convert.ToInt64(drParm["BOMDoorParmID"]);
                // When several controls share a parameter ID, the first one in control order wins.
                if (dicOldValue.ContainsKey(parmID))
                {
                    continue;
                }

                // Any other tagged control is treated as a TSCheckBox; its state is stored as "1"
                // or "0".
                if (ctr is TSEditor)
                {
                    value = ((TSEditor)ctr).EditingValue.ToString();
                }
                else if (((TSCheckBox)ctr).Checked)
                {
                    value = "1";
                }
                else
                {
                    value = "0";
                }
                // Editability is saved alongside the value so that restoring also restores whether
                // calculation may edit it.
                dicOldValue.Add(parmID, value);

                if (ctr is TSEditor)
                {
                    dicIsChange.Add(parmID, ((TSEditor)ctr).CaculateCanEdit);
                }
                else
                {
                    dicIsChange.Add(parmID, ((TSCheckBox)ctr).CaculateCanEdit);
                }
            }
        }
        /// <summary>
        /// 还原原始数据
        /// </summary>
        private void RecoveryValue()
        {
            object value = null;

            foreach (Control ctr in TSAutoPanelColorSet.Controls)
            {
                DataRow drParm = ctr.Tag as DataRow;
                if (drParm == null)
                {
                    continue;
                }

                long parmID = Convert.ToInt64(drParm["BOMDoorParmID"]);
                // Controls added after the snapshot keep their current value.
                if (dicOldValue.ContainsKey(parmID) == false)
                {
                    continue;
                }

                value = dicOldValue[parmID];

                if (ctr is TSEditor)
                {
                    ((TSEditor)ctr).EditingValue = value;
                    ((TSEditor)ctr).CaculateCanEdit = dicIsChange[parmID];
                }
                else
                {
                    // Check boxes map "0" or null to unchecked and anything else to checked,
                    // mirroring the "1"/"0" values saved.
                    if (value == null || value.ToString() == "0")
                    {
                        value = "false";
                    }
                    else
                    {
                        value = "true";
                    }
                    // The string is always "true" or "false", so the parse cannot fail here.
                    bool.TryParse(value.ToString(), out bool result);
                    ((TSCheckBox)ctr).Checked = result;
                    ((TSCheckBox)ctr).CaculateCanEdit = dicIsChange[parmID];
                }
            }
        }
        /// <summary>
        /// 隐藏参数设置
        /// </summary>
        public void HiddenParmSetting()
        {
            // Only visibility changes; the links stay enabled if shown again.
            LinkCancelALL.Visible = false;
            LinkCancelCancel.Visible = false;
            LinkConfigColor.Visible = false;
            LinkSelectAllItems.Visible = false;
            LinkUnSelectAllItems.Visible = false;
            linkBillStyle.Visible = false;
            LinkLabelHideRemarkAll.Visible = false;
            LinkLabelRemarkAll.Visible = false;
            LinkShowDetail.Visible = false;

            TsDoorParmList.Visible = false;
            label1.Visible = false;
        }

        /// <summary>
        /// 是否已审核
        /// </summary>
        public bool IsApproved
        {
            get
            {
                return isApproved;
            }
            set
            {
                isApproved = value;
                // The bill style link is only offered while the bill is unapproved.
                linkBillStyle.Visible = !isApproved;
                // The cancel link follows the web order permission, whatever value is assigned.
                LinkCancelCancel.Visible = ApplicationPermission.App_WebOrder;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer components before the base panel's own disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
