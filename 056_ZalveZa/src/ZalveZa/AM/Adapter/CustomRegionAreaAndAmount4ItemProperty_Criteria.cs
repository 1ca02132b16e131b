/*
 * Query criteria for a grid report that totals region area and amount broken down by item
 * property. After the editors are created, their references are cached and the start-date caption
 * is relabelled whenever the statistics-by choice changes. When criteria are prepared, the code
 * picks which value to total. It then sends the current criteria as a one-row table to a
 * synchronous web-service call to get the list of properties in use, and hands both to the result
 * adapter, which builds its field rows.
 */
#region using 和 命名空间

using System;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.UIControl;
using TS.Data.Contants;
using CYSAREX.Data.Contants;
using System.Data;


#endregion

namespace ZalveZa.AM.Adapter
{
    /// <summary>
    /// 区域面积和金额统计表（按零件属性）（CustomRegionAreaAndAmount4ItemProperty_Criteria.cs）
    /// </summary>
    public class CustomRegionAreaAndAmount4ItemProperty_Criteria : AdapterCriteriaGrid
    {
        public CustomRegionAreaAndAmount4ItemProperty_Criteria(ZalveZa.Adapter.AdapterCriteriaCreatorArgs e)
            : base(e)
        {
        }

        #region 字段

        /// <summary>
        /// Editors are looked up by field name in OnEditorCreated; each stays null if no editor is
        /// found or the one found is not an ITSEditor.
        /// </summary>
        private ITSEditor customerEditor;
        private ITSEditor regionEditor;
        private ITSEditor statisticsDateByEditor;
        private ITSEditor billDateEditor;
        private ITSEditor billDateToEditor;
        private ITSEditor departmentEditor;
        private ITSEditor field4StatisticsSumEditor;
        private ITSEditor markUserEditor;
        private ITSEditor makeBillEmpEditor;

        #endregion

        #region  方法

        /// <summary>
        /// 每次编辑控件创建完后调用一次
        /// </summary>
        protected override void OnEditorCreated()
        {
            #region 属性映射

            // The base implementation runs before the lookups, and every editor field is
            // reassigned each time editors are created.
            base.OnEditorCreated();
            customerEditor = GetEditor("CustomerNCodeID") as ITSEditor;
            regionEditor = GetEditor("RegionNCodeID") as ITSEditor;
            statisticsDateByEditor = GetEditor("StatisticsDateBy") as ITSEditor;
            billDateEditor = GetEditor("BillDate") as ITSEditor;
            billDateToEditor = GetEditor("BillDateTo") as ITSEditor;
            departmentEditor = GetEditor("DepartmentNCodeID") as ITSEditor;

            //合计字段
            field4StatisticsSumEditor = GetEditor("Field4StatisticsSum") as ITSEditor;

            markUserEditor = GetEditor("MarkUserNCodeID") as ITSEditor;
            makeBillEmpEditor = GetEditor("MakeBillEmpNCodeID") as ITSEditor;

            #endregion

            #region 事件关联

            // The handler is attached only when the statistics-by editor exists, so the other
            // editors keep their captions if it is missing.
            if (statisticsDateByEditor != null)
                statisticsDateByEditor.SelectedIndexChanged += new System.EventHandler(editorStatisticsBy_SelectedIndexChanged);

            #endregion
        }

        /// <summary>
        /// 统计到按日期统计改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editorStatisticsBy_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A DBNull value means nothing is chosen, so the caption is left unchanged; values
                // outside 1 to 6 are also ignored. For example, choosing 2 relabels the start date
                // as a month date and moves focus to it.
                if (statisticsDateByEditor.Value4DB != DBNull.Value)
                    switch (Convert.ToInt32(statisticsDateByEditor.Value4DB))
                    {
                        case 1:
                            billDateEditor.Caption = ("年日期");
                            billDateEditor.Focus();
                            break;
                        case 2:
                            billDateEditor.Caption = ("月日期");
                            billDateEditor.Focus();
                            break;
                        case 3:
                            billDateEditor.Caption = ("日期");
                            billDateEditor.Focus();
                            break;
                        case 4:
                            billDateEditor.Caption = ("周期内天");
                            billDateEditor.Focus();
                            break;
                        case 5:
                            billDateEditor.Caption = ("日期");
                            billDateEditor.Focus();
                            break;
                        case 6:
                            billDateEditor.Caption = ("周期天");
                            billDateEditor.Focus();
                            break;
                    }
            }
            catch (Exception ex)
            {
                // Any exception here, such as a value that Convert.ToInt32 cannot parse, is passed
                // to DealWithError instead of leaving the event handler.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 准备查询条件
        /// </summary>
        /// <param name="strFieldsCriteria"></param>
        /// <param name="strGridCriteria"></param>
        public override void PrepareCriteria(out string strFieldsCriteria, out string strGridCriteria)
        {
            base.PrepareCriteria(out strFieldsCriteria, out strGridCriteria);

            // The quantity field is the default total and is kept when the sum-field editor is
            // missing or empty.
            string sSumField = "DoorComputePriceQty";
            if (billDateEditor != null && billDateEditor.Value4DB != DBNull.Value)
                Convert.ToDateTime(billDateEditor.Value4DB);
            if (billDateToEditor != null && billDateToEditor.Value4DB != DBNull.Value)
                Convert.ToDateTime(billDateToEditor.Value4DB);

            if (field4StatisticsSumEditor != null && field4StatisticsSumEditor.Value4DB != DBNull.Value)
            {
                // A stored 0 keeps the quantity total; any other integer, for example 1, switches
                // the total to the real amount.
                if (Convert.ToInt32(field4StatisticsSumEditor.Value4DB) == 0)
                    sSumField = "DoorComputePriceQty";
                else
                    sSumField = "TotalAmountReal";
            }

            // Both the sum field and the property table are set on the result adapter before
            // BuildFieldRows is called.
            CustomRegionAreaAndAmount4ItemProperty_Result adapterResult =
                Presentation.AdapterResult as CustomRegionAreaAndAmount4ItemProperty_Result;
            adapterResult.mstrField4StatisticsSum = sSumField;
            adapterResult.mdtAllUsedItemProperty =
                getAllUsedItemProperty();//本次查询用到的所有自定义属性名称和数据类型（做为动态列生成的依据）
            adapterResult.BuildFieldRows();
        }

        /// <summary>
        /// 本次查询用到的所有自定义属性名称（做为动态列生成的依据）
        /// </summary>
        /// <returns>返回的 DataTable 表的结构如下(每个属性名称占一条记录)：
        ///     PropertyName    string  属性名称
        ///     PropertyType    Type    属性类型
        ///     Seq             int     属性在查询结果排序
        /// </returns> 
        private DataTable getAllUsedItemProperty()
        {
            // A one-row input table named "IN" carries the current criteria to the service; the
            // columns are typed so that blank editors can store DBNull.
            DataTable dt = new DataTable("IN");
            #region   定义输入表结构

            dt.Columns.Add("CustomerNCodeID", typeof(long));
            dt.Columns.Add("RegionNCodeID", typeof(long));
            dt.Columns.Add("StatisticsDateBy", typeof(int));
            dt.Columns.Add("BillDate", typeof(DateTime));
            dt.Columns.Add("BillDateTo", typeof(DateTime));
            dt.Columns.Add("DepartmentNCodeID", typeof(long));
            dt.Columns.Add("MarkUserNCodeID", typeof(long));
            dt.Columns.Add("MakeBillEmpNCodeID", typeof(long));
            #endregion

            DataRow row = dt.NewRow();
            // Every editor is dereferenced without a null check, so all eight lookups in
            // OnEditorCreated must succeed before criteria are prepared.
            row["CustomerNCodeID"] = customerEditor.Value4DB;
            row["DepartmentNCodeID"] = departmentEditor.Value4DB;
            row["RegionNCodeID"] = regionEditor.Value4DB;
            row["MakeBillEmpNCodeID"] = makeBillEmpEditor.Value4DB;
            row["MarkUserNCodeID"] = markUserEditor.Value4DB;

            row["BillDate"] = billDateEditor.Value4DB;
            row["BillDateTo"] = billDateToEditor.Value4DB;
            row["StatisticsDateBy"] = statisticsDateByEditor.Value4DB;

            dt.Rows.Add(row);
            // AcceptChanges marks the added row as unchanged before the table is sent.
            dt.AcceptChanges();

            // These locals are passed by ref and filled by the call with the return code, error
            // kind, message and a reserved value.
            int retreturn = 0;
            enDataProxyError error = default(enDataProxyError);
            string strinfo = "";
            int iReserved = 0;

            const int iWSSynCallerId = 2001901;
            System.Data.DataView outOV = null;
            System.Data.DataSet resultSet = null;
            System.Data.DataView resultView = ZalveZa.Data.WSSynCaller.Execute(iWSSynCallerId, dt, "", ref outOV, ref resultSet, ref retreturn, ref error, ref strinfo, ref iReserved);
            // The return code, error kind and message are passed to ParseDBReturn before the
            // result view is used.
            ZalveZa.Helper.WinFunction.ParseDBReturn(retreturn, error, strinfo);
            // DataView.ToTable copies the rows visible in the view into a new DataTable, which is
            // returned as the property list.
            return resultView.ToTable();
        }

        #endregion
    }
}
