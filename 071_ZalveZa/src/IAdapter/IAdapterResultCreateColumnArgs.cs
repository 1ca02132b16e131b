/*
 * Carries the settings for building grid columns. These are the columns to aggregate, the result
 * view used to read column information, the frozen column count, custom list configuration, names
 * of columns to total, and two summing-mode flags. AggregateAddColumns, ResultDataView and
 * FirstStringField are writable public fields, and the rest are fixed by the constructor.
 */
namespace ZalveZa.IAdapter
{
    using System;
    using System.Data;
    using System.Collections.Generic;

    /// <summary>
    /// 根据适配器传入的参数，来动态绑定表格(ERPDataGridLib或ERPWPFDataGrid)列的参数，用于参数传递，保持接口的稳定性
    /// </summary>
    public class IAdapterResultCreateColumnArgs
    {
        /// <summary>
        /// 第一个字符串列名
        /// </summary>
        public string FirstStringField = "";

        /// <summary>
        /// 需要计算合计值的列表
        /// </summary>
        private List<String> needSumCols;
        /// <summary>
        /// Returns the list that was passed in, not a copy, so adding or removing names through it
        /// changes the list for every holder of that reference.
        /// </summary>
        public List<String> NeedSumCols
        {
            get { return needSumCols; }
        }

        /// <summary>
        /// 需要累加的列(目前用于计算格子内容高度)
        /// </summary>
        public List<DataColumn> AggregateAddColumns;

        /// <summary>
        /// 创建column时所使用的列表数据视图，主要用于获取数据列信息
        /// </summary>
        public DataView ResultDataView;

        /// <summary>
        /// Set only by the constructor.
        /// </summary>
        private bool dataGridSumByAddRow;
        /// <summary>
        /// 求和的控件是否是AddRow(true是AddRow,false为DataGrid)
        /// </summary>
        public bool DataGridSumByAddRow
        {
            get { return dataGridSumByAddRow; }
        }

        /// <summary>
        /// Independent of dataGridSumByAddRow; the constructor accepts any combination, including
        /// both true.
        /// </summary>
        private bool dataGridSumByControl;
        /// <summary>
        /// 是否通过控件外部方法求和
        /// </summary>
        public bool DataGridSumByControl
        {
            get { return dataGridSumByControl; }
        }

        private System.Data.DataTable listCustomConfig;
        /// <summary>
        /// 定制列表
        /// </summary>
        public System.Data.DataTable ListCustomConfig
        {
            get { return listCustomConfig; }
        }

        /// <summary>
        /// The -1 initializer is always overwritten by the constructor argument.
        /// </summary>
        private int frozenColCount = -1;
        /// <summary>
        /// 冻结字段列数
        /// </summary>
        public int FrozenColCount
        {
            get { return frozenColCount; }
        }

        /// <summary>
        /// 禁止使用无参构造函数
        /// </summary>
        public IAdapterResultCreateColumnArgs(List<DataColumn> lstAggregateAddColumns, DataView dvResult, int iFrozenColCount, System.Data.DataTable dtListCustomConfig, 
            List<string> needSumCols, bool bDataGridSumByAddRow, bool bDataGridSumByControl)
        {
            //需要累加的column
            AggregateAddColumns = lstAggregateAddColumns;
            // FirstStringField is not set by the constructor and stays "" until assigned.
            ResultDataView = dvResult;
            frozenColCount = iFrozenColCount;
            listCustomConfig = dtListCustomConfig;
            this.needSumCols = needSumCols;
            //是否对求和列进行求和计算
            this.dataGridSumByAddRow = bDataGridSumByAddRow;
            //是否通过控件外部方法求和
            this.dataGridSumByControl = bDataGridSumByControl;
        }
    }
}
