using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.CM.Args;
using ZalveZa.CM.Controls;
using ZalveZa.CM.ModifyBill;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.IUIController;
using ZalveZa.PageCommon;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.CM.ParmModule
{
    public partial class TSBillParmPanelEx : TSAutoPanel
    {
        // Fields this class creates here, declared in no piece (lost with the designer piece).
        private Dictionary<long, object> jjn;
        #region 功能区
        /// <summary>
        /// 计算门价格数量
        /// </summary>
        private void ComputeDoorPriceQty(string csNeedValue)
        {
            // The quantity is computed only for pricing method 5 and a non-empty formula;
            // otherwise the method does nothing.
            if (DoorComputePriceMethod != 5)
            {
                return;
            }
            if (DoorPriceQtyFormula == "")
            {
                return;
            }

            DataTable parmValue;
            GetParmValueTable(out parmValue);

            var listParmCode = new List<string>();
            foreach (DataRow row in parmValue.Rows)
            {
                // Codes are trimmed at the end and uppercased so they compare with the uppercased
                // changed code below.
                listParmCode.Add(row["BOMParmCode"].ToString().TrimEnd(new char[0]).ToUpper());
            }

            // Only parameters that appear in the formula matter; a change to any other parameter
            // triggers no server call.
            List<string> listLimitDoorField = jmg(DoorPriceQtyFormula, listParmCode);
            if (!listLimitDoorField.Contains(csNeedValue.ToUpper()))
            {
                return;
            }

            // Builds a quoted, comma-separated list, e.g. A and B give "'A','B'", for the IN
            // filter below. Codes come from the formula list uppercased, so the filter matches
            // only codes stored in that case.
            var csFilte = "";
            foreach (string aStr in listLimitDoorField)
            {
                if (!string.IsNullOrEmpty(csFilte))
                {
                    csFilte = csFilte + ",";
                }
                csFilte = csFilte + "'" + aStr + "'";
            }

            parmValue.DefaultView.RowFilter = "BOMParmCode in (" + csFilte + ")";
            // ToTable copies just the filtered rows, so the server receives only formula
            // parameters, not the whole parameter table.
            parmValue = parmValue.DefaultView.ToTable();

            var parmValueDt = new DataTable();
            parmValueDt.Columns.Add("BOMDoorHeaderID", typeof(long));
            parmValueDt.Columns.Add("DTParmValue", typeof(DataTable));
            parmValueDt.Columns.Add("DoorComputePriceQty", typeof(decimal));

            DataRow parmValueRow = parmValueDt.NewRow();
            parmValueRow["BOMDoorHeaderID"] = Convert.ToInt64(mPageParam["BOMDoorHeaderID"]);

            parmValueRow["DTParmValue"] = parmValue;
            parmValueDt.Rows.Add(parmValueRow);
            // AcceptChanges marks the single row as unchanged before the table is passed to the
            // stored procedure.
            parmValueDt.AcceptChanges();

            DataView dtResult = null;
            DataSet dsResult = null;
            PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000122,
                        parmValueDt, ref dtResult, ref dsResult);

            // With no result table there is no quantity to report, so no event is raised.
            if (dsResult.Tables.Count <= 0)
            {
                return;
            }

            // Only the first row of the first result table is read; the stored procedure returns
            // the quantity in a column named "@DoorComputePriceQty", and its text is converted to
            // decimal, so an empty or non-numeric value throws here.
            var args = new DoorPriceEventArgs(Convert.ToDecimal(dsResult.Tables[0].Rows[0]["@DoorComputePriceQty"].ToString()));
            OnDoorPriceQtyChanged(args);
        }

        /// <summary>
        /// 门价格数量变化
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnDoorPriceQtyChanged(DoorPriceEventArgs args)
        {
            if (TSDoorPriceQtyChangedEvent != null)
            {
                TSDoorPriceQtyChangedEvent(this, args);
            }
        }

        /// <summary>
        /// 保存参数控件的值
        /// </summary>
        private void SaveParmValues()
        {
            jjn = new Dictionary<long, object>();
            foreach (Control ctrl in jjx.Controls)
            {
                DataRow drParm = ctrl.Tag as DataRow;
                long parmId = Convert.ToInt64(drParm["BOMDoorParmID"]);
                // Several controls can share one parameter ID; only the first control's value is
                // kept.
                if (jjn.ContainsKey(parmId))
                {
                    continue;
                }
                object value = null;
                if (ctrl is TSEditor)
                {
                    // Editor values are stored as strings, and check boxes as "1" or "0", so both
                    // kinds restore from the same dictionary.
                    value = ((TSEditor)ctrl).Value.ToString();
                }
                else
                {
                    value = ((TSCheckBox)ctrl).Checked ? "1" : "0";
                }
                jjn.Add(parmId, value);
            }
        }

        /// <summary>
        /// 还原参数控件的值
        /// </summary>
        private void RestoreParmValues()
        {
            foreach (Control ctrl in jjx.Controls)
            {
                DataRow drParm = ctrl.Tag as DataRow;
                long parmId = Convert.ToInt64(drParm["BOMDoorParmID"]);
                // Controls with no saved value keep their current value.
                if (!jjn.ContainsKey(parmId))
                {
                    continue;
                }
                object value = jjn[parmId];
                if (ctrl is TSEditor)
                {
                    ((TSEditor)ctrl).Value = value;
                }
                else
                {
                    string checkedText;
                    // A null or "0" value unchecks the box; any other value checks it.
                    if (value == null)
                    {
                        checkedText = "false";
                    }
                    else if (value.ToString() == "0")
                    {
                        checkedText = "false";
                    }
                    else
                    {
                        checkedText = "true";
                    }
                    bool isChecked;
                    bool.TryParse(checkedText, out isChecked);
                    ((TSCheckBox)ctrl).Checked = isChecked;
                }
            }
        }
        #endregion
        
        #region 初始化时的修改
        /// <summary>
        /// 是否已审核
        /// </summary>
        public bool IsApproved
        {
            get { return this.jkh; }
            // The link is shown only while the order is not approved.
            set { this.jkh = value; jjr.Visible = !this.jkh; }
        }

        /// <summary>
        /// 隐藏不需要的链接
        /// </summary>
        public void HiddenParmSetting()
        {
            jju.Visible = false;
            jjv.Visible = false;
            jjw.Visible = false;
            jjy.Visible = false;
            jjs.Visible = false;
            jjr.Visible = false;
            jkb.Visible = false;
            jjt.Visible = false;
            jka.Visible = false;
        }
        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 释放代码
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // jki is disposed only on explicit disposal, before the base class releases its own
            // resources.
            if (disposing && jki != null)
            {
                jki.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
