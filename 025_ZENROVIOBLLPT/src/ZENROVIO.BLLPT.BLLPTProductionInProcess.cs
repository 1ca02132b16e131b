/*
 * Adds incoming production-line stock to the stored counts for one invoice detail ID, across
 * frame, fan, glass and fitting. The method reads the existing row, adds the current amounts, and
 * stamps a last-update time for each category that received a positive amount. It then writes all
 * four totals and times back through the data-access object built in the constructor.
 * OnGetSPTypeMethod maps type 1012310 to the name InsertAndUpdate.
 */
using System;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.IDALPT;
using ZENROVIO.IBLLPT;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLPT
{
    public class BLLPTProductionInProcess : BLLObjectBase
    {
        //DW数据源数据访问层对象
        public IDALPTProductionInProcess mPTProductionInProcess;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public BLLPTProductionInProcess()
        {
            // The data-access object comes from the factory here, and InsertAndUpdate depends on
            // it being set before any call.
            mPTProductionInProcess = (IDALPTProductionInProcess)DataOpeartion.CreatePTProductionInProcess();
        }
        #endregion

        #region 方法
        /// <summary>
        /// 通过存储过程类型获得存储过程名
        /// </summary>
        /// <param name="iSPType">存储过程类型</param>
        /// <returns></returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Any type other than 1012310 returns this empty string.
            string fieldMethod = "";

            switch (iSPType)
            {
                case 1012310:
                    fieldMethod = "InsertAndUpdate";
                    break;
            }
            return fieldMethod;

        }

        #region 1012310 InsertAndUpdate
        /// <summary>
        /// 通过详细id更新生产线库存
        /// </summary>
        /// <param name="args">数据集</param>
        /// <param name="InvoiceDetailID">入库单详细id</param>
        /// <param name="CurrentFrameInStock">当前框数</param>
        /// <param name="CurrentFanInStock">当前扇数</param>
        /// <param name="CurrentGlassInStock">当前片数</param>
        /// <param name="CurrentFittingInStock">当前附件数</param>
        public void InsertAndUpdate(DALExecuteArgs args, t_BigID InvoiceDetailID, t_ID CurrentFrameInStock,
            t_ID CurrentFanInStock, t_ID CurrentGlassInStock, t_ID CurrentFittingInStock)
        {
            //0 空值转为0
            CurrentFrameInStock.IsNullToZero();
            // Null counts become zero so the sums in step 3 treat a missing amount as no change.
            CurrentFanInStock.IsNullToZero();
            CurrentGlassInStock.IsNullToZero();
            CurrentFittingInStock.IsNullToZero();

            // Totals start at zero, so a detail with no stored row starts from empty stock.
            t_ID FrameInStock = new t_ID(0);
            t_ID FanInStock = new t_ID(0);
            t_ID GlassInStock = new t_ID(0);
            t_ID FittingInStock = new t_ID(0);

            // Each timestamp stays unset unless its category gets a positive amount in step 2.
            t_DTSmall FrameInStockLastDT = new t_DTSmall();
            t_DTSmall GlassInStockLastDT = new t_DTSmall();
            t_DTSmall FanInStockLastDT = new t_DTSmall();
            t_DTSmall FittingInStockLastDT = new t_DTSmall();

            //1 根据入库单明细id找到对应的生产线库存
            DataTable dt = mPTProductionInProcess.GetPTProductionInProcessByDetailID(args, InvoiceDetailID);
            // Only the first returned row is read; any further rows are ignored.
            if (dt.Rows.Count > 0)
            {
                FrameInStock.SetValueWithObject(dt.Rows[0]["FrameInStock"]);
                FanInStock.SetValueWithObject(dt.Rows[0]["FanInStock"]);
                GlassInStock.SetValueWithObject(dt.Rows[0]["GlassInStock"]);
                FittingInStock.SetValueWithObject(dt.Rows[0]["FittingInStock"]);
            }

            //2 根据本次库存数，得到最后一次更新库存时间
            if (CurrentFrameInStock.Value > 0)
            {
                FrameInStockLastDT.Value = DateTime.Now;
            }

            if (CurrentFanInStock.Value > 0)
            {
                FanInStockLastDT.Value = DateTime.Now;
            }

            if (CurrentGlassInStock.Value > 0)
            {
                GlassInStockLastDT.Value = DateTime.Now;
            }

            if (CurrentFittingInStock.Value > 0)
            {
                FittingInStockLastDT.Value = DateTime.Now;
            }

            //3 计算更新后的库存量
            FrameInStock.Value = FrameInStock.Value + CurrentFrameInStock.Value;
            FanInStock.Value = FanInStock.Value + CurrentFanInStock.Value;
            GlassInStock.Value = GlassInStock.Value + CurrentGlassInStock.Value;
            FittingInStock.Value = FittingInStock.Value + CurrentFittingInStock.Value;

            //4 更新数据
            mPTProductionInProcess.InsertAndUpdate(args, InvoiceDetailID, FrameInStock, FanInStock,
                        GlassInStock, FittingInStock, FrameInStockLastDT, FanInStockLastDT, GlassInStockLastDT, FittingInStockLastDT);
        }
        #endregion
        #endregion
    }
}
