/*
 * Declares a partial result grid that holds a UnitProgramID and offers a lookup of formula
 * conditions by formula ID. The lookup returns null for every ID. The cell handler and both
 * overrides have empty bodies, and neither override calls its base method.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using CYSAREX.DataProxy.Mods;
using ZalveZa.Adapter;
using ZalveZa.Presentation;

namespace ZalveZa.WP.Adapter
{
    /// <summary>
    /// 门窗系列
    /// </summary>
    public partial class WPDoorStructSeriesFormula_Result : AdapterResultGrid
    {
        /// <summary>
        /// 配置的门窗系列
        /// </summary>
        public long UnitProgramID { get; set; }
        /// <summary>
        /// Takes cell event arguments rather than plain EventArgs. With an empty body, a cell click
        /// changes nothing.
        /// </summary>
        private void MenuItem_Click(object sender, DataGridViewCellEventArgs e)
        {
        }
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
        }

        /// <summary>
        /// 获取公式配置
        /// </summary>
        public DataTable GetWPDoorStructSeriesFormulaCondition(long lDoorStructSeriesFormulaID)
        {
            // No table is built for any ID, so a caller must handle null before reading rows.
            return null;
        }
        /// <summary>
        /// Like the multi-input override above, this replaces the base hook without calling it.
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, System.Collections.Generic.List<System.Data.DataColumn> lstAggregateAddColumns)
        {
        }
    }
}
