// Report/attachment helpers the client calls: Zip packs a file's bytes for a database column (report templates,
// bill attachments), UnZip writes such a value back to a file. Written from their callers (058, 059); GZip is the
// packing, as the columns hold what Zip gave.
using System.IO;
using System.IO.Compression;

namespace ZalveZa.ReportExt
{
    public static partial class Helper
    {
        public static byte[] Zip(string fileName)
        {
            using (MemoryStream packed = new MemoryStream())
            {
                using (GZipStream zip = new GZipStream(packed, CompressionMode.Compress, true))
                using (FileStream file = File.OpenRead(fileName))
                    file.CopyTo(zip);
                return packed.ToArray();
            }
        }

        public static void UnZip(byte[] data, string fileName)
        {
            using (GZipStream zip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress))
            using (FileStream file = File.Create(fileName))
                zip.CopyTo(file);
        }
    
        /// <summary>
        /// Pre-matches the request's own values as report parameters before a template's preparation adds its data:
        /// the company name and logo, the page title, and each criteria row [Column,Type,Value] under its column name.
        /// </summary>
        public static void BuildParametersByReportArgs(this ZalveZa.BaseType.RequestReportArgs args)
        {
            ZalveZa.BaseType.IReportParms parms = args.ReportParms;
            if (parms == null)
                return;
            parms.AddParameter("CompanyName", "公司名称", typeof(string), args.CompanyName);
            parms.AddParameter("CompanyLogo", "公司Logo", typeof(string), args.CompanyLogo);
            parms.AddParameter("PageTitle", "页面标题", typeof(string), args.PageTitle);
            if (args.DTCriteria != null && args.DTCriteria.Columns.Count >= 3)
                foreach (System.Data.DataRow row in args.DTCriteria.Rows)
                    parms.AddParameter(System.Convert.ToString(row[0]), null, typeof(string), System.Convert.ToString(row[2]));
            ZalveZa.BaseType.ReportFastParms fast = parms as ZalveZa.BaseType.ReportFastParms;
            if (fast != null)
                fast.HasInvokeBuildParametersAuto = true;
        }

        /// <summary>
        /// Binds every table of the request's data source to the report under its table name, in order, so that
        /// GetDataName(i) names the i-th table and a preparation can replace it by that name.
        /// </summary>
        public static void BuildDataSourceByReportArgs(this ZalveZa.BaseType.RequestReportArgs args)
        {
            ZalveZa.BaseType.IReportParms parms = args.ReportParms;
            if (parms == null || args.DataSource == null)
                return;
            foreach (System.Data.DataTable table in args.DataSource.Tables)
                parms.AddDataSource(table.TableName, null, table, null);
            ZalveZa.BaseType.ReportFastParms fast = parms as ZalveZa.BaseType.ReportFastParms;
            if (fast != null)
                fast.HasInvokeBuildDataSourcesAuto = true;
        }

        /// <summary>
        /// The folder report templates are picked from (058/059 template dialogs): the ReportPath setting, a relative
        /// one taken from the program's folder, as the edit pages resolve it.
        /// </summary>
        public static string GetReportDirectory()
        {
            string reportPath = "";
            ZalveZa.AppConfig.Settings.GetConfigValue("ReportPath", ref reportPath);
            return Path.IsPathRooted(reportPath) ? reportPath : Path.Combine(System.Windows.Forms.Application.StartupPath, reportPath);
        }

        /// <summary>
        /// 更新报表参数（BDReportListCell 的更新参数）: the template's preparation is run on the request, then the
        /// template file declares each data source it gives (named as HelperFast registers it, with its columns) and
        /// each parameter it adds; sources and parameters the file already has keep their other settings.
        /// </summary>
        public static void UpdateReportParameterDataSet(string reportPath, ZalveZa.BaseType.RequestReportArgs args)
        {
            ZalveZa.BaseType.RequestReport.RaisePrepareReportEvent(args);
            ZalveZa.BaseType.ReportFastParms parms = args.ReportParms as ZalveZa.BaseType.ReportFastParms;
            if (parms == null)
                return;
            if (!parms.HasInvokeBuildParametersAuto)
                args.BuildParametersByReportArgs();
            if (!parms.HasInvokeBuildDataSourcesAuto)
                args.BuildDataSourceByReportArgs();

            System.Xml.Linq.XElement report = System.Xml.Linq.XElement.Load(reportPath);
            System.Xml.Linq.XElement dictionary = report.Element("Dictionary");
            if (dictionary == null)
            {
                dictionary = new System.Xml.Linq.XElement("Dictionary");
                report.AddFirst(dictionary);
            }
            foreach (System.Collections.Generic.KeyValuePair<string, object> source in parms.ReportDataSources)
            {
                System.Data.DataView view = source.Value as System.Data.DataView;
                System.Data.DataTable table = view != null ? view.Table : source.Value as System.Data.DataTable;
                if (table == null)
                    continue;
                string name = HelperFast.DataName(source.Key);
                System.Xml.Linq.XElement element = null;
                foreach (System.Xml.Linq.XElement e in dictionary.Elements("TableDataSource"))
                    if ((string)e.Attribute("Name") == name)
                        element = e;
                if (element == null)
                {
                    element = new System.Xml.Linq.XElement("TableDataSource", new System.Xml.Linq.XAttribute("Name", name),
                        new System.Xml.Linq.XAttribute("ReferenceName", "Data." + name));
                    dictionary.Add(element);
                }
                System.Xml.Linq.Extensions.Remove(element.Elements("Column"));
                foreach (System.Data.DataColumn column in table.Columns)
                    element.Add(new System.Xml.Linq.XElement("Column", new System.Xml.Linq.XAttribute("Name", column.ColumnName),
                        new System.Xml.Linq.XAttribute("DataType", column.DataType.FullName)));
            }
            foreach (FastReport.Data.Parameter parameter in parms.ReportParameters)
            {
                bool declared = false;
                foreach (System.Xml.Linq.XElement e in dictionary.Elements("Parameter"))
                    declared |= (string)e.Attribute("Name") == parameter.Name;
                if (!declared)
                    dictionary.Add(new System.Xml.Linq.XElement("Parameter", new System.Xml.Linq.XAttribute("Name", parameter.Name),
                        new System.Xml.Linq.XAttribute("DataType", (parameter.DataType ?? typeof(string)).FullName)));
            }
            report.Save(reportPath);
        }

        /// <summary>
        /// 打开报表设计器 (BDReportListCell) on a template file. The designer is the report engine's own window, which
        /// the FastReport stand-in does not have: the template is loaded (a file that is no template fails here) and
        /// stays as it is.
        /// </summary>
        public static void OpenDesigner(string reportFile, int bizObjID, bool isQueryPage, int reportInfoID)
        {
            new FastReport.Report().Load(reportFile);
        }

        /// <summary>The system's report flag (SBConfig SysReportFlag), asked through RequestReport's event as GetReportTempldateTypes asks it.</summary>
        public static string SysReportFlag
        {
            get
            {
                ZalveZa.BaseType.RequestSysReportFlagArgs args = new ZalveZa.BaseType.RequestSysReportFlagArgs();
                ZalveZa.BaseType.RequestReport.RaiseSysReportFlagEvent(args);
                return args.SysReportFlag;
            }
        }

        /// <summary>The local template folder (the program's RDLC/FRFactory, where the report host unpacks a config row's template).</summary>
        public static string LocalReportPath
        {
            get { return Path.Combine(System.Windows.Forms.Application.StartupPath, "RDLC" + Path.DirectorySeparatorChar + "FRFactory"); }
        }

        /// <summary>Unpacks a template's stored bytes to name+ext in the local template folder, stamped with its server time (ReportTemplateConfig).</summary>
        public static string WriteReport(string templateName, System.DateTime templateFileTime, byte[] templateData, string nameExt)
        {
            Directory.CreateDirectory(LocalReportPath);
            string file = Path.Combine(LocalReportPath, templateName + nameExt);
            UnZip(templateData, file);
            File.SetLastWriteTime(file, templateFileTime);
            return file;
        }

        /// <summary>As WriteReport, but a local copy at least as new as the server's is kept.</summary>
        public static string WriteReportWithCheck(string templateName, System.DateTime templateFileTime, byte[] templateData, string nameExt)
        {
            string file = Path.Combine(LocalReportPath, templateName + nameExt);
            if (File.Exists(file) && File.GetLastWriteTime(file) >= templateFileTime)
                return file;
            return WriteReport(templateName, templateFileTime, templateData, nameExt);
        }

        public static void DeleteLocalReport(string reportPath, string fileName)
        {
            string file = Path.Combine(reportPath, fileName);
            if (File.Exists(file))
                File.Delete(file);
        }

        /// <summary>OpenDesigner with the template's type (ReportTemplateConfig): the stand-in loads the template as the four-argument form does.</summary>
        public static void OpenDesigner(string reportFile, int bizObjID, bool isQueryPage, int reportInfoID, int reportTemplateTypeID)
        {
            OpenDesigner(reportFile, bizObjID, isQueryPage, reportInfoID);
        }
    }
}
