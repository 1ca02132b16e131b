/*
 * Serves as the result adapter for a factory-series material detail grid, built on
 * AdapterResultGrid. Its data-binding and column-built overrides have empty bodies, so they add no
 * behaviour of their own. The one working method fetches a material's detail rows as a DataTable
 * by handing the material ID to WP_Comm.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.Adapter;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.PageCommon;
using ZalveZa.StyleResource;
using System.Data;
using ZalveZa.BaseType;
using CYSAREX.DWPUB;
using ZalveZa.PERef;
using ZENROVIO.Base;
using ZalveZa.TD;
using ZalveZa.DoorDesign;

namespace ZalveZa.WP.Adapter
{
    /// <summary>
    /// 工厂系列型材详情，结果
    /// </summary>
    public class WPFactorySeriesMaterialDetail_Result : AdapterResultGrid
    {
        /// <summary>
        /// 材料
        /// </summary>
        public DataGridViewRow MaterialRow { get; set; }

        /// <summary>
        /// 绑定表格
        /// </summary>
        /// <param name="dvResult">数据</param>
        /// <param name="lstAggregateAddColumns">聚合列</param>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
        }
        /// <summary>
        /// 列创建完成
        /// </summary>
        protected override void OnGridColumnBuilt()
        {

        }
        /// <summary>
        /// 取系列材料详情
        /// </summary>
        public DataTable GetMaterialDetail(long lFactorySeriesMaterialID)
        {
            // The ID goes to WP_Comm unchanged; this method does no validation or range check of
            // its own.
            DataTable dt = WP_Comm.GetFactorySeriesMaterialDetail(lFactorySeriesMaterialID);

            // Returns the table exactly as WP_Comm produced it, with no filtering or reshaping
            // here.
            return dt;
        }
    }
}
