// A stand-in for FastReport .NET's report object (FastReport.Report), not the engine: it reads a template
// (.frx XML: Dictionary data sources and parameters, pages of bands holding text objects), takes the data
// the client registers and the parameters it adds, and prepares the rows it would print: each band once,
// a data band once per row of its data source, with "[Source.Column]" and "[Parameter]" filled in.
// Show and Print prepare the document and draw or print nothing.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using FastReport.Data;
using FastReport.Preview;

namespace FastReport
{
    public class Base
    {
        public string Name { get; set; }
    }

    [Flags]
    public enum PreviewButtons { None = 0, Print = 1, Save = 2, Find = 4, Zoom = 8, Outline = 16, PageSetup = 32, Edit = 64, Watermark = 128, Navigator = 256 }

    /// <summary>One printed band: the band's name and the texts of its objects, in template order.</summary>
    public class PreparedRow
    {
        public string Band { get; internal set; }
        public string[] Texts { get; internal set; }
    }

    public class Report : Base, IDisposable
    {
        private XElement template;
        private readonly Dictionary dictionary = new Dictionary();
        private readonly ParameterCollection parameters = new ParameterCollection();
        private readonly List<PreparedRow> preparedRows = new List<PreparedRow>();

        public Dictionary Dictionary { get { return dictionary; } }
        public ParameterCollection Parameters { get { return parameters; } }
        public PreviewControl Preview { get; set; }
        /// <summary>The prepared document: what Print would print.</summary>
        public IList<PreparedRow> PreparedRows { get { return preparedRows.AsReadOnly(); } }

        public static Report FromString(string text)
        {
            Report report = new Report();
            report.LoadFromString(text);
            return report;
        }

        public void Load(string fileName)
        {
            LoadFromString(File.ReadAllText(fileName));
        }

        private void LoadFromString(string text)
        {
            template = XElement.Parse(text);
            Name = (string)template.Attribute("Name");
            dictionary.Clear();
            XElement dict = template.Element("Dictionary");
            if (dict == null) return;
            foreach (XElement source in dict.Elements().Where(e => e.Name.LocalName.EndsWith("DataSource")))
                dictionary.DataSources.Add(DataSourceBase.FromXml(source));
            foreach (XElement p in dict.Elements("Parameter"))
            {
                string name = (string)p.Attribute("Name");
                if (parameters.Find(name) != null) continue;
                Parameter parameter = new Parameter(name);
                string type = (string)p.Attribute("DataType");
                parameter.DataType = type == null ? typeof(string) : Type.GetType(type) ?? typeof(string);
                parameter.Description = (string)p.Attribute("Description");
                parameters.Add(parameter);
            }
        }

        public void RegisterData(DataTable data, string name)
        {
            DataSourceBase source = dictionary.Find(name);
            if (source == null)
            {
                source = new DataSourceBase { Name = name, Alias = name, ReferenceName = "Data." + name };
                foreach (DataColumn c in data.Columns)
                    source.Columns.Add(new Column { Name = c.ColumnName, Alias = c.ColumnName });
                dictionary.DataSources.Add(source);
            }
            source.Table = data;
        }

        public void ClearRegisterData()
        {
            foreach (DataSourceBase source in dictionary.DataSources)
                source.Table = null;
        }

        /// <summary>Walks the template's pages: every band once, a data band once per row of its registered data.</summary>
        public bool Prepare()
        {
            preparedRows.Clear();
            if (template == null) return false;
            foreach (XElement page in template.Elements("ReportPage"))
                PrepareBands(page, null, null);
            return true;
        }

        private void PrepareBands(XElement parent, DataSourceBase rowSource, DataRow row)
        {
            foreach (XElement band in parent.Elements().Where(e => e.Name.LocalName.EndsWith("Band")))
            {
                string sourceName = (string)band.Attribute("DataSource");
                DataSourceBase source = sourceName == null ? null : dictionary.Find(sourceName);
                if (source == null)
                {
                    AddRow(band, rowSource, row);
                    PrepareBands(band, rowSource, row);
                    continue;
                }
                if (source.Table == null) continue;
                foreach (DataRow r in source.Table.Rows)
                {
                    if (r.RowState == DataRowState.Deleted) continue;
                    AddRow(band, source, r);
                    PrepareBands(band, source, r);
                }
            }
        }

        private void AddRow(XElement band, DataSourceBase source, DataRow row)
        {
            string[] texts = band.Elements().Where(e => e.Attribute("Text") != null)
                .Select(e => Fill((string)e.Attribute("Text"), source, row)).ToArray();
            if (texts.Length > 0)
                preparedRows.Add(new PreparedRow { Band = (string)band.Attribute("Name") ?? band.Name.LocalName, Texts = texts });
        }

        private string Fill(string text, DataSourceBase source, DataRow row)
        {
            return Regex.Replace(text, @"\[([^\[\]]+)\]", m =>
            {
                string expr = m.Groups[1].Value.Trim();
                int dot = expr.IndexOf('.');
                if (dot > 0)
                {
                    DataSourceBase s = dictionary.Find(expr.Substring(0, dot));
                    string column = expr.Substring(dot + 1);
                    DataRow r = s == source ? row : (s != null && s.Table != null && s.Table.Rows.Count > 0 ? s.Table.Rows[0] : null);
                    if (r != null && r.Table.Columns.Contains(column))
                        return Convert.ToString(r[column]);
                }
                Parameter p = parameters.Find(expr);
                return p != null ? Convert.ToString(p.Value) : m.Value;
            });
        }

        /// <summary>Prepares the document and hands it to the preview control; draws nothing.</summary>
        public void Show()
        {
            Prepare();
            if (Preview != null) Preview.Document = PreparedRows;
        }

        /// <summary>Prepares the document; there is no printer here, the prepared rows are what would print.</summary>
        public void Print()
        {
            Prepare();
        }

        public void Dispose()
        {
            ClearRegisterData();
        }
    }
}
