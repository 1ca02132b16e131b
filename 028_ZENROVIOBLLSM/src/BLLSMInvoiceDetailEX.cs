/*
 * Business-layer wrapper over the invoice-detail extension data access object, handling glass
 * arrival status, glass in-stock quantity, the glass purchase print count and several single-field
 * saves. The constructor registers the instance with the base class and obtains the data access
 * object from DataOpeartion. Every public method then passes the caller's DALExecuteArgs and
 * detail ID through to that object. UpdateGlassAllReady, UpdateGlassQty and
 * UpdateGlassPurchasePrintCount first read current data and decide in code what to write, while
 * the remaining methods forward their arguments unchanged. OnGetSPTypeMethod maps numeric
 * stored-procedure type codes to procedure names.
 */
using System;

using ZENROVIO.IDALSM;
using ZENROVIO.DALFactorySM;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLSM
{
    public partial class BLLSMInvoiceDetailEX : BLLObjectBase
    {
        /// <summary>
        /// 用于下单单据详细的扩展操作
        /// </summary>
        public IDALSMInvoiceDetailEX mSMInvoiceDetailEX;

        public BLLSMInvoiceDetailEX()
        {
            // Runs before the data access object is assigned, so mSMInvoiceDetailEX is still null
            // while InitializeInstance executes.
            InitializeInstance(this);
            mSMInvoiceDetailEX = DataOpeartion.CreateSMInvoiceDetailEX();
        }

        #region "OnGetSPTypeMethod: 用数据库存储过程时调用的函数"
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Codes are matched by value, so case order is irrelevant; any code not listed falls
            // to default and returns this empty string.
            string strSPName = "";
            switch (iSPType)
            {
                case 1000180:
                    strSPName = "UpdateGlassAllReady";
                    break;


                case 1000181:
                    strSPName = "UpdateGlassQty";
                    break;


                case 1000182:
                    strSPName = "UpdateGlassPurchasePrintCount";
                    break;

                case 1000183:
                    strSPName = "SaveActualAddress";
                    break;


                case 1000185:
                    strSPName = "SavePMCDescription";
                    break;


                case 1000184:
                    strSPName = "SaveBillCode";
                    break;
                
                    
                case 1000186:
                    strSPName = "SaveCustomBrand";
                    break;

                default:
                    break;
            }
            return strSPName;
        }
        #endregion
        /// <summary>
        /// 更新该叫销售单详细玻璃到货总数的操做
        /// </summary>
        /// <param name="args">dal执行参数</param>
        /// <param name="InvoiceDetailID">销售单详细ID</param>
        /// <param name="IsGlassAllReady">是否全部已到货(输入/输出)</param>
        /// <param name="CustomBrand">客户牌号(输出)</param>
        public void UpdateGlassAllReady(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Bool IsGlassAllReady, out t_nDesc CustomBrand)
        {
            t_nDesc tmpCustomBrand = null;
            t_Bool tmpIsGlassAllReady = null;
            CustomBrand = null;
            // IsNullToZero is applied before Value is compared, so a flag with no value is not
            // compared directly.
            IsGlassAllReady.IsNullToZero();
            // Verification runs only when the caller is setting the flag to 1; clearing it skips
            // the check and CustomBrand stays null.
            if (IsGlassAllReady.Value == 1)
            {
                mSMInvoiceDetailEX.VerifyHasGlass(args, InvoiceDetailID, out tmpCustomBrand, out tmpIsGlassAllReady);
                #region 获取输出参数
                // When verification reports the glass is not all ready, the verified custom brand
                // is copied into a new output object; otherwise the output stays null.
                if (tmpIsGlassAllReady.Value == 0)
                {
                    CustomBrand = new t_nDesc();
                    CustomBrand.Value = tmpCustomBrand.Value;
                }
                #endregion
            }
            // Executes whatever the verification result was, always writing the caller's flag
            // value.
            mSMInvoiceDetailEX.UpdateGlassAllReady(args, InvoiceDetailID, IsGlassAllReady);
        }
        /// <summary>
        /// 更新该销售单详细已入库玻璃数量
        /// </summary>
        /// <param name="InvoiceDetailID">销售单详细ID</param>
        /// <param name="CurrentGlassInStockQty">当前入库玻璃数</param>
        /// <param name="GlassInStockQty">入库玻璃总数(输出)</param>
        /// <param name="IsGlassAllReady">是否到货完毕(输出)</param>
        public void UpdateGlassQty(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Qty CurrentGlassInStockQty, out t_Qty GlassInStockQty, out t_Bool IsGlassAllReady)
        {
            #region 模拟库存存储过程中的算法
            System.Data.DataTable dtGlassTotalQty = null;
            System.Data.DataRow dr = null;
            decimal GlassTotalQty = 0, TotalQty = 0;
            t_Bool vIsGlassAllReady = null;
            
            // Outputs start as quantity 0 and not ready; if the query returns no rows they keep
            // these values and nothing is written.
            GlassInStockQty = new t_Qty(0m);
            CurrentGlassInStockQty.IsNullToZero();
            IsGlassAllReady = new t_Bool((byte)0);
            dtGlassTotalQty = mSMInvoiceDetailEX.GetGlassTotalQty(args, InvoiceDetailID);
            try
            {
                if (dtGlassTotalQty.Rows.Count > 0)
                {
                    dr = dtGlassTotalQty.Rows[0];
                    TotalQty = dr["GlassInStockQty"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["GlassInStockQty"]);
                    GlassTotalQty = dr["GlassTotalQty"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["GlassTotalQty"]);
                    // Example: stored 6 with current -2 gives 4, which with a total of 10 leaves
                    // the flag at 0; stored 6 with current +6 gives 12, which is at least 10 and
                    // sets it to 1.
                    TotalQty = TotalQty + CurrentGlassInStockQty.Value.Value;
                    // A negative running total throws before any update is written; the finally
                    // block still disposes the table.
                    if (TotalQty < 0)
                        throw new Exception("玻璃入库总数不能少于0！");
                    // Requiring GlassTotalQty > 0 means a detail with no glass total never becomes
                    // ready, even though its in-stock quantity is still saved.
                    if (TotalQty >= GlassTotalQty && GlassTotalQty > 0)
                        IsGlassAllReady.Value = 1;
                    // A separate t_Bool copy is passed to the data access call instead of the
                    // output object itself.
                    vIsGlassAllReady = new t_Bool(IsGlassAllReady.Value);
                    mSMInvoiceDetailEX.UpdateGlassInStockQty(args, InvoiceDetailID, new t_Qty(TotalQty), vIsGlassAllReady);
                    GlassInStockQty.Value = TotalQty;
                }
            }
            finally
            {
                // Disposal happens on success, on the negative-total exception and when there are
                // no rows.
                if (dtGlassTotalQty != null) dtGlassTotalQty.Dispose();
            }
            #endregion
        }
        /// <summary>
        /// 更新该销售单详细玻璃采购单打印次数
        /// </summary>
        /// <param name="InvoiceDetailID">销售单详细ID</param>
        public void UpdateGlassPurchasePrintCount(DALExecuteArgs args, t_BigID InvoiceDetailID)
        {
            System.Data.DataTable dtGlassTotalQty = null;
            System.Data.DataRow  dr = null;
            decimal vGlassTotalQty = 0;
            decimal vGlassInStockQty = 0;
            #region 模拟存储过程中的查询并校验外片数量
            // Uses the same totals query as UpdateGlassQty to decide whether the print count may
            // be updated.
            dtGlassTotalQty = mSMInvoiceDetailEX.GetGlassTotalQty(args, InvoiceDetailID);
            try
            {
                if (dtGlassTotalQty.Rows.Count > 0)
                {
                    dr = dtGlassTotalQty.Rows[0];
                    vGlassInStockQty = dr["GlassInStockQty"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["GlassInStockQty"]);
                    vGlassTotalQty = dr["GlassTotalQty"] == DBNull.Value ? 0 : Convert.ToDecimal(dr["GlassTotalQty"]);
                    // The print count is only updated when the detail has a positive glass total;
                    // zero, DBNull or no rows leave it untouched.
                    if (vGlassTotalQty > 0)
                        mSMInvoiceDetailEX.UpdateGlassPurchasePrintCount(args, InvoiceDetailID);
                }
            }
            finally
            {
                if (dtGlassTotalQty != null) dtGlassTotalQty.Dispose();
            }
            #endregion
        }
        /// <summary>
        /// 保存实际送货地点
        /// </summary>
        public void SaveActualAddress(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Desc ActualAddress)
        {
            // This save and the three that follow forward their arguments to the matching data
            // access method with no checks in this layer.
            mSMInvoiceDetailEX.SaveActualAddress(args, InvoiceDetailID, ActualAddress);
        }
        /// <summary>
        /// 保存客户牌号
        /// </summary>
        public void SaveCustomBrand(DALExecuteArgs args, t_BigID InvoiceDetailID, t_nDesc CustomBrand)
        {
            mSMInvoiceDetailEX.SaveCustomBrand(args, InvoiceDetailID, CustomBrand);
        }

        /// <summary>
        /// 保存票据号码
        /// </summary>
        public void SaveBillCode(DALExecuteArgs args, t_BigID InvoiceDetailID, t_Desc BillCode)
        {
            mSMInvoiceDetailEX.SaveBillCode(args, InvoiceDetailID, BillCode);
        }

        /// <summary>
        /// 保存PMC备注
        /// </summary>
        public void SavePMCDescription(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigDesc PMCDescription)
        {
            mSMInvoiceDetailEX.SavePMCDescription(args, InvoiceDetailID, PMCDescription);
        }

        /// <summary>
        /// 更新CM参数的ID
        /// </summary>
        public void UpdateCMParmsID(DALExecuteArgs args, t_BigID InvoiceDetailID,
             t_BigID GlassStyleID, t_BigID OpenModeID, t_BigID PutModeID,
             t_nDesc GlassStyleValue, t_nDesc OpenModeValue, t_nDesc PutModeValue)
        {
            // Passes the three IDs and their three display values in one call.
            mSMInvoiceDetailEX.UpdateCMParmsID(args, InvoiceDetailID, GlassStyleID, OpenModeID, PutModeID,
                GlassStyleValue, OpenModeValue, PutModeValue);
        }

    }
}
