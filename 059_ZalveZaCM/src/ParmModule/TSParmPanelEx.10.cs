using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using System.Data;
using ZalveZa.PageCommon;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.CM.Args;
using ZalveZa.WP.SpecialPlugIn;
using ZalveZa.CM.AppShop;
using ZalveZa.AppShop;
using ZalveZa.ReportExt.Catalog;
using ZalveZa.ReportExt;
using ZalveZa.CM.ItemRuleEngine;

using System.Xml.Serialization;
 
using CYSAREX.ERP.Core;
using ZalveZa.CM.ModifyBill;
using ZalveZa.CM.Controls;
namespace ZalveZa.CM.ParmModule
{
    /// <summary>
    /// 工序参数所有参数编辑、管理、大小控制类
    /// </summary>
    public partial class TSParmPanelEx : TSAutoPanel
    {
        #region 门计算单价变更(包含价格变更)事件

        /// <summary>
        /// 计算门价格、数量激活
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnDoorPriceQtyChanged(DoorPriceEventArgs args)
        {
            // With no handler attached, the computed price or quantity is dropped and nothing is
            // raised.
            if (TSDoorPriceQtyChangedEvent != null)
            {
                TSDoorPriceQtyChangedEvent(this, args);
            }
        }


        /// <summary>
        /// 计算门价格和数量
        /// </summary>
        private void DoorPriceQty(string bomParmCode)
        {
            #region 方式为5 进行自定义计算新形式
            // 5 为自定义公式2
            if (DoorComputePriceMethod != 5)
            {
                // Only method 5 (custom formula 2) is computed here; every other method leaves the
                // price untouched.
                return;
            }
            if (DoorPriceQtyFormula == "")
            {
                return;
            }

            DataTable dtParmValue;
            GetParmValueTable(out dtParmValue);

            List<string> formulaParms = new List<string>();
            foreach (DataRow row in dtParmValue.Rows)
            {
                // Trailing blanks are trimmed so these codes compare equal to the codes found in
                // the formula.
                formulaParms.Add(row["BOMParmCode"].ToString().TrimEnd());
            }

            //门型参数计算公式
            string formulaParamCode = DoorPriceQtyFormula;
            //获取需要计算的参数名称
            List<string> cairbon = this.ReferenceParmTable(formulaParamCode, formulaParms);
            // The server is called only when the edited parameter appears in the formula, so
            // unrelated edits cost no round trip.
            if (!cairbon.Contains(bomParmCode))
            {
                return;
            }

            // Builds a quoted list for the row filter, e.g. A and B give 'A','B'. The list is
            // never empty here, because the check above passed.
            string strParmCodes = string.Empty;
            foreach (string strParm in cairbon)
            {
                if (strParmCodes == string.Empty)
                {
                }
                else
                {
                    strParmCodes += ",";
                }
                strParmCodes = strParmCodes + "'" + strParm + "'";
            }
            dtParmValue.DefaultView.RowFilter = "BOMParmCode in (" + strParmCodes + ")";
            // ToTable copies just the filtered rows, so only parameters the formula uses are sent.
            dtParmValue = dtParmValue.DefaultView.ToTable();

            DataTable dtSend = new DataTable();
            dtSend.Columns.Add("BOMDoorHeaderID", typeof(long));
            dtSend.Columns.Add("DTParmValue", typeof(DataTable));
            // Left unset in the request row; the procedure returns the result as
            // @DoorComputePriceQty.
            dtSend.Columns.Add("DoorComputePriceQty", typeof(decimal));
            DataRow dr = dtSend.NewRow();
            dr["BOMDoorHeaderID"] = Convert.ToInt64(mPageParam["BOMDoorHeaderID"]);
            dr["DTParmValue"] = dtParmValue;
            dtSend.Rows.Add(dr);
            dtSend.AcceptChanges();

            DataView dvReturn = null;
            DataSet dsReturn = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000122, dtSend, ref dvReturn, ref dsReturn);
            if (dsReturn.Tables.Count > 0)
            {
                DoorPriceEventArgs doorPriceArgs = new DoorPriceEventArgs(Convert.ToDecimal(dsReturn.Tables[0].Rows[0]["@DoorComputePriceQty"].ToString()));
                OnDoorPriceQtyChanged(doorPriceArgs);
            }
            #endregion
        }

        #endregion

        #region 设置是否已经审核

        /// <summary>
        /// 是否已经审核
        /// </summary> 
        public bool IsApproved
        {
            get { return mSkipRefresh; }
            set
            {
                mSkipRefresh = value;
                // linkLabel1 is hidden while approved and shown again when approval is cleared.
                linkLabel1.Visible = !mSkipRefresh;
            }
        }

        #endregion

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mResources = new System.ComponentModel.ComponentResourceManager(typeof(TSParmPanelEx));
        }

        #endregion
    }
}
