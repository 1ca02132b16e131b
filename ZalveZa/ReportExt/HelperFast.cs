// The Fast-report assembly step the template pages call after a report's preparation (BD BDReportType_d, CM
// TSCMReportPrinter): HelperFast.BuildParmsAndData hands the prepared request's parameters and data sources to the
// loaded report. Written from those callers; the parameters and sources are what the preparation put into the
// request's ReportFastParms (or, where it built none, the request's own, as Helper builds them).
using System.Collections.Generic;
using System.Data;
using FastReport.Data;
using ZalveZa.BaseType;

namespace ZalveZa.ReportExt
{
    public static class HelperFast
    {
        public enum enBuildParmsAndDataActionType
        {
            /// <summary>Code-built data, and each template data source tied to a business object (RelateBizObjID) takes that object's table.</summary>
            Normal,
            /// <summary>强行使用“代码组装”：only the data sources the code built, by their names.</summary>
            ForceBuildParmsAndDataByCode
        }

        public static void BuildParmsAndData(RequestReportArgs args, FastReport.Report report, enBuildParmsAndDataActionType actionType)
        {
            ReportFastParms parms = args.ReportParms as ReportFastParms;
            if (parms == null)
            {
                foreach (DataTable table in args.DataSource.Tables)
                    report.RegisterData(table, DataName(table.TableName));
                return;
            }
            if (!parms.HasInvokeBuildParametersAuto)
                args.BuildParametersByReportArgs();
            if (!parms.HasInvokeBuildDataSourcesAuto)
                args.BuildDataSourceByReportArgs();

            foreach (Parameter parameter in parms.ReportParameters)
                SetParameter(report, parameter);
            foreach (KeyValuePair<string, object> source in parms.ReportDataSources)
            {
                DataView view = source.Value as DataView;
                DataTable table = view != null ? view.ToTable() : (DataTable)source.Value;
                if (table != null)
                    report.RegisterData(table, DataName(source.Key));
            }

            if (actionType == enBuildParmsAndDataActionType.Normal && args.TableBizObj != null)
            {
                foreach (DataSourceBase source in report.Dictionary.DataSources)
                    foreach (KeyValuePair<DataTable, int> tableBizObj in args.TableBizObj)
                        if (source.RelateBizObjID != 0 && tableBizObj.Value == source.RelateBizObjID)
                            report.RegisterData(tableBizObj.Key, source.Name);
            }
        }

        /// <summary>Templates name a table's source "T" + table name, as BDReportType_d registers them.</summary>
        internal static string DataName(string tableName)
        {
            return tableName.StartsWith("T") ? tableName : "T" + tableName;
        }

        private static void SetParameter(FastReport.Report report, Parameter parameter)
        {
            foreach (Parameter existing in report.Parameters)
            {
                if (string.Equals(existing.Name, parameter.Name, System.StringComparison.OrdinalIgnoreCase))
                {
                    existing.Value = parameter.Value;
                    return;
                }
            }
            report.Parameters.Add(parameter);
        }

        /// <summary>
        /// The fields of a data source that a template prints (ReportTemplateConfig's select fields): each [source.Field]
        /// the template text names, for the source's name or the other name given.
        /// </summary>
        public static List<string> Parse(string templateText, string dataSourceName, string otherName = null)
        {
            List<string> fields = new List<string>();
            foreach (string name in new[] { dataSourceName, otherName })
            {
                if (string.IsNullOrEmpty(name))
                    continue;
                foreach (System.Text.RegularExpressions.Match match in System.Text.RegularExpressions.Regex.Matches(templateText, @"\[" + System.Text.RegularExpressions.Regex.Escape(name) + @"\.([^\]\[]+)\]"))
                    if (!fields.Contains(match.Groups[1].Value))
                        fields.Add(match.Groups[1].Value);
            }
            return fields;
        }
    }
}
