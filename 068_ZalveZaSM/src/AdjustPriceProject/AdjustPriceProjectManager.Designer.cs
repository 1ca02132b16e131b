using System;

namespace ZalveZa.SM.AdjustPriceProject
{
    partial class AdjustPriceProjectManager
    {
        #region 代码
        private void InitDataQuery()
        {
            ZalveZa.BaseType.StringDict dictAsqlMapperParam = new ZalveZa.BaseType.StringDict();
            dictAsqlMapperParam.Add("_BizObjID", "11060");

            this.dqFactorySeries = new ZalveZa.SM.Presentation.MMAdjustPriceBOMDoorFormula_Query(dictAsqlMapperParam, this.Controls);

            InitGrid(this.dqFactorySeries, new ZalveZa.Presentation.UIOpenResultEventHandler(dqFactorySeries_UIOpenResult));

            if (IsBindGridControl())
            {
                BindGridControl(this.dqFactorySeries, new System.Windows.Forms.Control[] { this.dgvFactorySeries });
            }
            OpenQuery(this.dqFactorySeries);
        }
        
        
        private void dqFactorySeries_UIOpenResult(object sender, ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            try
            {
                rsFactorySeries = new ZalveZa.SM.Adapter.MMAdjustPriceBOMDoorFormula_Result(dgvFactorySeries);
                InitAdapter(e, rsFactorySeries);
            }
            catch (Exception oException)
            {
                UIExceptionAlert(oException);
            }
        }
        private void InitDataQueryItem()
        {
            ZalveZa.BaseType.StringDict dictAsqlMapperParam = new ZalveZa.BaseType.StringDict();
            dictAsqlMapperParam.Add("_BizObjID", "11061");

            this.dqCalAdjustPrice =new ZalveZa.SM.Presentation.MMAdjustPriceItem_Query(dictAsqlMapperParam, this.Controls);

            InitGrid(this.dqCalAdjustPrice, new ZalveZa.Presentation.UIOpenResultEventHandler(dqCalAdjustPrice_UIOpenResult));

            if (IsBindGridControl())
            {
                BindGridControl(this.dqCalAdjustPrice, new System.Windows.Forms.Control[] { this.dgvCalAdjustPrice });
            }
            OpenQuery(this.dqCalAdjustPrice);
        }
        private void dqCalAdjustPrice_UIOpenResult(object sender, ZalveZa.Presentation.UIOpenResultEventArgs e)
        {
            try
            {
                rsCalAdjustPrice = new ZalveZa.SM.Adapter.MMAdjustPriceItem_Result(dgvCalAdjustPrice);
                InitAdapter(e, rsCalAdjustPrice);
            }
            catch (Exception oException)
            {
                UIExceptionAlert(oException);
            }
        }

        private System.Data.DataView dqFactorySeries_NeedTransferProxyDataView()
        {
            int iDataProxyRuleID;
            CYSAREX.Data.Contants.enDataProxyError eDataProxyError;
            string sDataProxyErrMsg;
            int iEngineID;

            iDataProxyRuleID = 0;
            eDataProxyError = CYSAREX.Data.Contants.enDataProxyError.None;
            sDataProxyErrMsg = "";
            iEngineID = 0;

            //注意每个方法只能查询一张表，否则会报错，因为服务的方法只能查询一张表
            System.Data.DataView dv = ZalveZa.Data.WSSynCaller.DirectQuery(
@"
select fs.FactorySeriesID, fs.FactorySeriesName, fs.DoorStructSeriesID, fs.FactorySeriesImage,i.NCodeItemID as ItemNCodeID,bdh.BOMDoorHeaderID,bdh.ProjectID
from dbo.WPFactorySeries fs
left join MMItemBase i on
    fs.FactorySeriesID = i.WPFactorySeriesID
left join MMBOMDoorHeader bdh on
    i.NCodeItemID = bdh.ItemNCodeID
"
                , "", ref iDataProxyRuleID, ref eDataProxyError, ref sDataProxyErrMsg, ref iEngineID); 
            DataProxyRuleAlert(iDataProxyRuleID, eDataProxyError, sDataProxyErrMsg);
            
            return dv;
        }
        private System.Data.DataView dqCalAdjustPrice_NeedTransferProxyDataView()
        {
            int iDataProxyRuleID;
            CYSAREX.Data.Contants.enDataProxyError eDataProxyError;
            string sDataProxyErrMsg;
            int iEngineID;

            iDataProxyRuleID = 0;
            eDataProxyError = CYSAREX.Data.Contants.enDataProxyError.None;
            sDataProxyErrMsg = "";
            iEngineID = 0;

            //注意每个方法只能查询一张表，否则会报错，因为服务的方法只能查询一张表
            System.Data.DataView dv = ZalveZa.Data.WSSynCaller.DirectQuery(

@"
select DoorStructSeriesID, DoorStructSeriesName, SeriesImage
from dbo.WPDoorStructSeries
where DoorStructSeriesID in (1,2,4,5)"
                , "", ref iDataProxyRuleID, ref eDataProxyError, ref sDataProxyErrMsg, ref iEngineID); 
            DataProxyRuleAlert(iDataProxyRuleID, eDataProxyError, sDataProxyErrMsg);
            
            return dv;
        }

        //调用UIPageBase.PreShowPage以完成初始查询
        public override void PreShowPage()
        {
            base.PreShowPage();
            ZalveZa.BaseType.UIReadyEventArgs eventArgs = new ZalveZa.BaseType.UIReadyEventArgs();
            UIReady(this, eventArgs);
        }
        #endregion

        #region 构件代码，编辑需谨慎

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

        #endregion
    }
}
