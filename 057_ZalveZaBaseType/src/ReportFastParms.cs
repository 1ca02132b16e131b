using System;
using System.Collections.Generic;
using System.Data;
using FastReport.Data;

namespace ZalveZa.BaseType
{
    /// <summary>
    /// fast 报表参数包
    /// </summary>
    public class ReportFastParms : IReportParms
    {
        #region Private 成员

        /// <summary>
        /// 是否已经引发 fast 预览报表前，通过 1. 参数预匹配 2. DataSources 预绑定
        /// </summary>
        private bool isInvokedBuildParametersAuto;
        /// <summary>
        /// 是否已经引发 fast 预览报表前，通过 DataSources 预绑定
        /// </summary>
        private bool isInvokedBuildDataSourcesAuto;
        /// <summary>
        /// 参数列表
        /// </summary>
        private List<Parameter> reportParameters;
        /// <summary>
        /// 数据源列表
        /// </summary>
        private Dictionary<string, Object> dataSources;
        /// <summary>
        /// 报表对象
        /// </summary>
        private FastReport.Report report;

	    #endregion

        /// <summary>
        /// 构造函数，初始化参数列表与数据源列表
        /// </summary>
        public ReportFastParms()
        {
            // Both collections are created here so AddParameter and AddDataSource never meet a
            // null list or dictionary.
            reportParameters = new List<Parameter>();
            dataSources = new Dictionary<string, Object>();
        }

        #region 属性访问器

        /// <summary>
        /// 报表对象
        /// </summary>
        public FastReport.Report Report4PreviewContinuously
        {
            get { return report; }
            set { report = value; }
        }

        /// <summary>
        /// 报表文档(即Report4PreviewContinuously)
        /// </summary>
        public object ReportFormDocument
        {
            get { return report; }
        }

        /// <summary>
        /// fast 报表参数列表
        /// </summary>
        public List<Parameter> ReportParameters
        {
            get { return reportParameters; }
        }

        /// <summary>
        /// 数据源列表
        /// </summary>
        public Dictionary<string, Object> ReportDataSources
        {
            get { return dataSources; }
            // Setting this to null makes every later AddDataSource and GetDataName call throw,
            // since they use the dictionary without a null check.
            set { dataSources = value; }
        }

        /// <summary>
        /// 是否已经引发 fast 预览报表前，通过 1. 参数预匹配 2. DataSources 预绑定
        /// </summary>
        public bool HasInvokeBuildParametersAuto
        {
            get { return isInvokedBuildParametersAuto; }
            set { isInvokedBuildParametersAuto = value; }
        }

        /// <summary>
        /// 是否已经引发 fast 预览报表前，通过 DataSources 预绑定
        /// </summary>
        public bool HasInvokeBuildDataSourcesAuto
        {
            get { return isInvokedBuildDataSourcesAuto; }
            set { isInvokedBuildDataSourcesAuto = value; }
        }

        #endregion

        #region IReportParms 成员

        /// <summary>
        /// 向报表发送参数
        /// </summary>
        /// <param name="name">RDLC 参见属性 Name，Fast 参见属性 Description</param>
        /// <param name="alias">对应参数的 Description</param>
        /// <param name="dataType">参数的数据类型</param>
        /// <param name="value">参数的值</param>
        public void AddParameter(String name, String alias, Type dataType, Object value)
        {
            // Every call appends a new entry, even for a name already in the list, so duplicate
            // names are kept in order of adding.
            Parameter param = new Parameter(name);
            param.DataType = dataType;
            param.Value = value;
            param.Description = alias;
            reportParameters.Add(param);
        }

        /// <summary>
        /// 向报表发送数据表
        /// </summary>
        /// <param name="name">RDLC 参考属性数据源的 Name </param>
        /// <param name="alias">别名</param>
        /// <param name="data">数据表</param>
        /// <param name="fieldAlias">字段的别名。如果为空传入 DataTable 或 null 传入 DataView，
        /// 则会影响 ReportPreview.MapOperate().当不映射时，权限的上下文会是错误的。
        /// 如果不影响 ReportPreview.MapOperate()，则按需传入即可。</param>
        public void AddDataSource(String name, String alias, DataTable data, Dictionary<string, string> fieldAlias)
        {
            // Adding the same name twice replaces the earlier table instead of throwing the
            // duplicate-key exception Dictionary.Add would raise.
            if (dataSources.ContainsKey(name))
            {
                dataSources.Remove(name); // 重复关键字报错
            }
            dataSources.Add(name, data);
        }

        /// <summary>
        /// 向报表发送数据视图
        /// </summary>
        /// <param name="name">RDLC 参考属性数据源的 Name </param>
        /// <param name="alias">别名</param>
        /// <param name="data">数据视图</param>
        /// <param name="fieldAlias">字段的别名。如果为空传入 DataTable 或 null 传入 DataView，
        /// 则会影响 ReportPreview.MapOperate().当不映射时，权限的上下文会是错误的。
        /// 如果不影响 ReportPreview.MapOperate()，则按需传入即可。</param>
        public void AddDataSource(String name, String alias, DataView data, Dictionary<string, string> fieldAlias)
        {
            // Same replace-on-duplicate rule as the DataTable overload; a view and a table under
            // one name also replace each other.
            if (dataSources.ContainsKey(name))
            {
                dataSources.Remove(name); // 重复关键字报错
            }
            dataSources.Add(name, data);
        }

        /// <summary>
        /// 向报表发送数据项名
        /// </summary>
        /// <param name="column"></param>
        /// <param name="alias">别名。Fast 不支持到列数据操作为更名。须是表上操作。为避免重复操作，基类复制表前自身操作字段已经改名</param> 
        public void AssignColumnAlias(DataColumn column, string alias)
        {
        }

        /// <summary>
        /// 向报表发送数据表别名
        /// </summary>
        /// <param name="table"></param>
        /// <param name="alias">别名。Fast 不支持到列数据操作为更名。须是表上操作。为避免重复操作，基类复制表前自身操作字段已经改名</param>
        public void AssignDataTableAlias(DataTable table, string alias)
        {
        }

        /// <summary>
        /// 获取 Fast Report 数据源中的数据表名
        /// </summary>
        /// <param name="index">数据源的编号</param>
        /// <returns>数据表名，找不到时返回空字符串</returns>
        public string GetDataName(int index)
        {
            // An index equal to or beyond the count gives an empty string; a negative index also
            // ends with an empty string, because no position ever matches it.
            if (dataSources.Count <= index)
            {
                return "";
            }
            int i = 0;
            // Position follows the dictionary's enumeration order, which tracks insertion only
            // while no entry has been removed; replacing a duplicate name can move a later add
            // into the freed slot.
            foreach (KeyValuePair<string, object> dataSource in dataSources)
            {
                if (i == index)
                {
                    object o = dataSource.Value;
                    // 当传入为 DataTable 或 DataView 时返回其表名。
                    DataTable table;
                    DataView view;
                    if ((table = o as DataTable) != null)
                    {
                        return table.TableName;
                    }
                    // A value that is neither a DataTable nor a DataView falls through, and the
                    // loop then ends with an empty string.
                    if ((view = o as DataView) != null)
                    {
                        // A DataView reports the name of its underlying table, so two views over
                        // one table give the same name.
                        return view.Table.TableName;
                    }
                }
                i = i + 1;
            }
            return "";
        }

        #endregion
    }
}
