/*
 * Hands the custom result grid to handlers once a query window adapter has created it. The grid is
 * kept by reference, so handlers configure the actual control that is shown.
 */
using System;
using ZalveZa.Controls;

namespace ZalveZa.Plugin
{
    /// <summary>
    /// 查询窗面适配器进行自定义查询结果表格创建后的触发事件参数
    /// </summary>
    public class AdapterResultCreatedEventArgs
    {
        private TSDataGridViewExt dataGridView;

        /// <summary>
        /// 获取自定义表格控件
        /// </summary>
        public TSDataGridViewExt DataGridView
        {
            get { return dataGridView; }
        }

        /// <summary>
        /// 使用自定义表格控件实例化<see cref="AdapterResultCreatedEventArgs"/>类的
        /// 新实例
        /// </summary>
        /// <param name="dataGridView">自定义表格控件</param>
        /// <exception cref="ArgumentNullException">自定义表格控件为空</exception>
        public AdapterResultCreatedEventArgs(TSDataGridViewExt dataGridView)
        {
            // Checked here so DataGridView never returns null on a constructed instance.
            if (dataGridView == null)
                throw new ArgumentNullException("dataGridView");

            this.dataGridView = dataGridView;
        }
    }
}
