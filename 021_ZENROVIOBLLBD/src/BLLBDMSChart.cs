using System;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryBD;
using ZENROVIO.IDALBD;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLBD
{
    /// <summary>
    /// 用户图表设置业务逻辑类
    /// </summary>
    public class BLLBDMSChart : BLLObjectBase
    {
        /// <summary>
        /// 用户图表设置访问对象
        /// </summary>
        public IDALBDMSChart mBDMSChart = (IDALBDMSChart)DataOpeartion.CreateBDMSChart();
        #region  Protected function 

        /// <summary>
        /// 获取存储过程名
        /// </summary>
        /// <param name="iSPType">存储过程操作类型</param>
        /// <returns></returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strSPTypeMethod;
            switch (iSPType)
            {
                // These numeric codes are the only operation types that map to a name. Delete and
                // every other code give an empty name.
                case 1009809:
                    strSPTypeMethod = "Insert";
                    break;
                case 1009810:
                    strSPTypeMethod = "Update";
                    break;
                default:
                    strSPTypeMethod = "";
                    break;
            }
            return strSPTypeMethod;
        }

        #endregion

        #region  Public function

        /// <summary>
        /// 添加用户图表设置
        /// </summary>
        /// <param name="args">IN参数。</param>
        /// <param name="ChartType">IN参数。图表类型 1：饼状图 2：柱形图</param>
        /// <param name="IsCollect">IN参数。是否图表汇总</param>
        /// <param name="CollectThreshold">IN参数。汇总阈值</param>
        /// <param name="CollectName">IN参数。其它名称</param>
        /// <param name="PieSignStyle">IN参数。饼图标注 1：百分比2:真实值</param>
        /// <param name="PieStyle">IN参数。饼图样式</param>
        /// <param name="ColumnNum">IN参数。柱形图显示数目：默认10 </param>
        /// <param name="ColumnWay">IN参数。柱形图显示方式 1：垂直2:水平</param>
        /// <param name="ColumnStyle">IN参数。柱形图样式</param>
        /// <param name="BizObjID">IN参数。BizObjID</param>
        public void Insert(DALExecuteArgs args, t_ID ChartType, t_Bool IsCollect, t_Float CollectThreshold, t_nDesc CollectName, t_Status PieSignStyle, t_Desc PieStyle, t_ID ColumnNum, t_Status ColumnWay, t_Desc ColumnStyle, t_ID BizObjID)
        {
            // Only one chart setting is allowed per page, identified by BizObjID. Any existing row
            // for that page stops the insert. The table is disposed once the check and the insert
            // are done.
            using (DataTable dt = mBDMSChart.GetMSChart(args, BizObjID))
            {
                if (dt.Rows.Count > 0)
                {
                    // The exception is thrown before anything is inserted, so a repeat call leaves
                    // the existing setting unchanged.
                    throw new Exception("用户针对此页面的图表设置已存在，无法添加！");
                }
                mBDMSChart.Insert(args, ChartType, IsCollect, CollectThreshold, CollectName, PieSignStyle, PieStyle, ColumnNum, ColumnWay, ColumnStyle, BizObjID);
            }
        }
        /// <summary>
        /// 修改用户图表设置
        /// </summary>
        /// <param name="args">IN参数。</param>
        /// <param name="ChartType">IN参数。图表类型 1：饼状图 2：柱形图</param>
        /// <param name="IsCollect">IN参数。是否图表汇总</param>
        /// <param name="CollectThreshold">IN参数。汇总阈值</param>
        /// <param name="CollectName">IN参数。其它名称</param>
        /// <param name="PieSignStyle">IN参数。饼图标注 1：百分比2:真实值</param>
        /// <param name="PieStyle">IN参数。饼图样式</param>
        /// <param name="ColumnNum">IN参数。柱形图显示数目：默认10 </param>
        /// <param name="ColumnWay">IN参数。柱形图显示方式 1：垂直2:水平</param>
        /// <param name="ColumnStyle">IN参数。柱形图样式</param>
        /// <param name="BizObjID">IN参数。BizObjID</param>
        public void Update(DALExecuteArgs args, t_ID ChartType, t_Bool IsCollect, t_Float CollectThreshold, t_nDesc CollectName, t_Status PieSignStyle, t_Desc PieStyle, t_ID ColumnNum, t_Status ColumnWay, t_Desc ColumnStyle, t_ID BizObjID)
        {
            // Update makes no existence check. The row to change is picked out by BizObjID, so a
            // page with no setting is not created here.
            mBDMSChart.Update(args, ChartType, IsCollect, CollectThreshold, CollectName, PieSignStyle, PieStyle, ColumnNum, ColumnWay, ColumnStyle, BizObjID);
        }
        #endregion
    }
}
