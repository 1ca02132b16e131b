// The old stock manager's query presentations and result adapters, lost with its other piece: frmStockMain creates
// each when its item kind is first shown (material one/two-unit, glass one/two-unit, fitting) and reads them back.
using ZalveZa.IM.Adapter;
using ZalveZa.IM.Presentation;

namespace ZalveZa.IM
{
    partial class frmStockMain
    {
        internal IMStockBillManagerMeterial_Query mMeterialQuery;
        internal IMStockBillManagerMeterial_Result mMeterialQuery1;
        internal IMStockBillManagerMeterialTwain_Query mMeterialTwainQuery;
        internal IMStockBillManagerMeterialTwain_Result mTwainQuery;
        internal IMStockBillManagerGlass_Query mGlassQuery;
        internal IMStockBillManagerGlass_Result mGlassQuery1;
        internal IMStockBillManagerGlassTwain_Result mGlassTwainQuery1;
        internal IMStockBillManagerFitting_Query mFittingQuery;
        internal IMStockBillManagerFitting_Result mProQuery2;
    }
}
