using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using Microsoft.Reporting.WinForms;
using ZalveZa.ReportPreview;
using ZalveZa.Report;

namespace ZalveZa.BaseType
{
    /// <summary>
    /// rdlc 报表参数中转类
    /// </summary>
    public class ReportRdlParms : IReportParms
    {
        #region Private 成员
        /// <summary>
        /// 子报表的处理句柄
        /// </summary>
        private SubreportProcessingEventHandler subreportProcessingHanlder; 
        /// <summary>
        /// print Document
        /// </summary>
        private EMFPrintDocument printDocument;
        /// <summary>
        /// 子报表的名称
        /// </summary>
        List<string> subReportNames;
        /// <summary>
        /// rdlc 报表参数列表
        /// </summary>
        private List<ReportParameter> reportParameters;
        /// <summary>
        /// rdlc 数据源列表
        /// </summary>
        private List<ReportDataSource> reportDataSources;
        /// <summary>
        /// 参数匹配集合 映射 报表流信息 里面提取出的匹配集合。
        /// </summary>
        private ZalveZa.Report.ReportParametersType reportParametersType;
        /// <summary>
        /// 参数数据集合映射 报表流信息 里面提取出的匹配集合。
        /// </summary>
        private ZalveZa.Report.DataSetsType dataSetsType;
        #endregion

        /// <summary>
        /// 构造函数，初始化子报表名称、参数与数据源列表
        /// </summary>
        public ReportRdlParms()
        {
            // All three lists exist from construction, so callers can add to the exposed
            // collections straight away.
            subReportNames = new List<string>();
            reportParameters = new List<ReportParameter>();
            reportDataSources = new List<ReportDataSource>();
        }

        #region 属性访问器

        /// <summary>
        /// print Document
        /// </summary>
        public EMFPrintDocument PrintDocument
        {
            get { return printDocument; }
            set { printDocument = value; }
        }

        /// <summary>
        /// 报表文档(即PrintDocument)
        /// </summary>
        public object ReportFormDocument
        {
            get { return printDocument; }
        }

        /// <summary>
        /// 子报表的处理句柄
        /// </summary>
        public SubreportProcessingEventHandler SubreportProcessingHandler
        {
            get { return subreportProcessingHanlder; }
            set { subreportProcessingHanlder = value; }
        }

        /// <summary>
        /// 子报表的名称
        /// </summary>
        public List<string> SubReportNames
        {
            get { return subReportNames; }
        }

        /// <summary>
        /// rdlc 报表参数列表
        /// </summary>
        public List<ReportParameter> ReportParameters
        {
            get { return reportParameters; }
        }

        /// <summary>
        /// rdlc 数据源列表
        /// </summary>
        public List<Microsoft.Reporting.WinForms.ReportDataSource> ReportDataSources
        {
            get { return reportDataSources; }
        }

        /// <summary>
        /// 参数匹配集合
        /// 映射 报表流信息 里面提取出的匹配集合。
        /// </summary>
        public ZalveZa.Report.ReportParametersType ReportParametersType
        {
            get { return reportParametersType; }
            set { reportParametersType = value; }
        }

        /// <summary>
        /// 参数数据集合
        /// 映射 报表流信息 里面提取出的匹配集合。
        /// </summary>
        public ZalveZa.Report.DataSetsType DataSetsType
        {
            get { return dataSetsType; }
            set { dataSetsType = value; }
        }

        #endregion

        #region IReportParms 成员

        /// <summary>
        /// 向报表发送分组因子
        /// 映射 File.rdlc.Report.ReportParameters
        /// </summary>
        /// <param name="name">。 对应映射到 File.rdlc.Report.ReportParametersType.ReportParameterType.Name </param>
        /// <param name="alias">。 对应映射到 File.rdlc.Report.ReportParametersType.ReportParameterType.ChineseName </param>
        /// <param name="dataType">报表流信息的列映射信息</param>  
        /// <param name="value"></param>
        public void AddParameter(String name, String alias, Type dataType, Object value)
        {
            // The mapping collection is created on first use, so parameters added before a value
            // is assigned through the property still get recorded.
            if (reportParametersType == null)
            {
                reportParametersType = new ZalveZa.Report.ReportParametersType();
            }
            // Each parameter is stored twice: the name and alias mapping goes to the mapping
            // collection, and the value goes to the report parameter list below.
            reportParametersType.Add(new ZalveZa.Report.ReportParameterType(name, alias));
            ReportParameter param;
            // RDLC parameters take string values, so the value is converted with Convert.ToString;
            // null is passed on as null rather than an empty string.
            param = new ReportParameter(name, value == null ? null : Convert.ToString(value));
            reportParameters.Add(param);
        }

        /// <summary>
        /// 向报表发送数据库表
        /// </summary>
        /// <param name="name">命名。进入onload函数内将会自动进行名称的转换。RDLC 文件中的数据集名称，参见 ReportParams.AddParameter(); 走的过程。</param>
        /// <param name="alias"></param>
        /// <param name="data"></param>
        /// <param name="fieldAlias">字段的别名。如果为空传入 DataTable 或 null 传入 DataView，
        /// 则会影响 ReportPreview.MapOperate().当不映射时，权限的上下文会是错误的。
        /// 如果不影响 ReportPreview.MapOperate()，则按需传入即可。</param>
        public void AddDataSource(String name, String alias, DataTable data, Dictionary<string, string> fieldAlias)
        {
            ReportDataSource rds = new ReportDataSource(name, data);
            reportDataSources.Add(rds);
        }

        /// <summary>
        /// 向报表发送数据库表
        /// </summary>
        /// <param name="name">命名。进入onload函数内将会自动进行名称的转换。RDLC 文件中的数据集名称，参见 ReportParams.AddParameter(); 走的过程。</param>
        /// <param name="alias"></param>
        /// <param name="data"></param>
        /// <param name="fieldAlias">字段的别名。如果为空传入 DataTable 或 null 传入 DataView，
        /// 则会影响 ReportPreview.MapOperate().当不映射时，权限的上下文会是错误的。
        /// 如果不影响 ReportPreview.MapOperate()，则按需传入即可。</param>
        public void AddDataSource(String name, String alias, DataView data, Dictionary<string, string> fieldAlias)
        {
            // The cast picks the IEnumerable overload of the ReportDataSource constructor, so the
            // view's rows are what gets bound.
            ReportDataSource rds = new ReportDataSource(name, (IEnumerable)data);
            reportDataSources.Add(rds);
        }

        /// <summary>
        /// Rdl 报表的数据表与报表流信息的数据表进行映射。正常情况下，该内容会从流信息自动获取。
        /// </summary>
        /// <param name="table">数据表</param>
        /// <param name="alias">数据表的中文名</param> 
        public void AssignDataTableAlias(DataTable table, string alias)
        {
            // Aliases can only be assigned after the data set collection has been set; calling
            // earlier throws.
            if (DataSetsType == null)
            {
                throw new Exception("DataSetsType 未生成。");
            }

            foreach (ZalveZa.Report.DataSetType item in DataSetsType)
            {
                // The match ignores case, so a table named "orders" finds a data set "Orders";
                // only the first match gets the alias.
                if (item.Name.Equals(table.TableName, StringComparison.CurrentCultureIgnoreCase))
                {
                    item.ChineseName = alias;
                    return;
                }
            }
            // A table with no matching data set is an error rather than being skipped silently.
            throw new Exception("DataSetsType 中找不到 " + table.TableName + " 对应的表。");
        }

        /// <summary>
        /// 向报表发送数据项名
        /// </summary>
        /// <param name="column"></param>
        /// <param name="alias">别名</param>
        public void AssignColumnAlias(DataColumn column, string alias)
        {
        }

        /// <summary>
        /// 获取数据 报表 中的一个数据表名，编号
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string GetDataName(int index)
        {
            // Unlike the Fast version, this does not return an empty string when nothing is found:
            // an index out of range, or a null DataSetsType, makes the lookup throw.
            return DataSetsType[index].Name;
        }

        #endregion
    }
}
