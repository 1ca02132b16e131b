// A stand-in for the RDLC ReportViewer's data types (Microsoft.Reporting.WinForms), not the renderer: the
// named data sources and string parameters the client hands to a local report, and the arguments of the
// subreport-processing event through which the client supplies a subreport's data filtered by its parameters.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Data;

namespace Microsoft.Reporting.WinForms
{
    public class ReportDataSource
    {
        public ReportDataSource(string name, DataTable dataSourceValue) { Name = name; Value = dataSourceValue; }
        public ReportDataSource(string name, IEnumerable dataSourceValue) { Name = name; Value = dataSourceValue; }
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportParameter
    {
        private readonly StringCollection values = new StringCollection();
        public ReportParameter(string name, string value)
        {
            Name = name;
            values.Add(value);
        }
        public string Name { get; set; }
        public StringCollection Values { get { return values; } }
    }

    public class ReportParameterCollection : ReadOnlyCollection<ReportParameter>
    {
        public ReportParameterCollection(IList<ReportParameter> list) : base(list) { }
        public ReportParameter this[string name]
        {
            get
            {
                foreach (ReportParameter p in this)
                    if (p.Name == name) return p;
                return null;
            }
        }
    }

    public class SubreportProcessingEventArgs : System.EventArgs
    {
        private readonly List<ReportDataSource> dataSources = new List<ReportDataSource>();
        /// <summary>Raised by the report for each subreport instance with that instance's parameter values.</summary>
        public SubreportProcessingEventArgs(string reportPath, IList<ReportParameter> parameters)
        {
            ReportPath = reportPath;
            Parameters = new ReportParameterCollection(parameters);
        }
        public string ReportPath { get; private set; }
        public ReportParameterCollection Parameters { get; private set; }
        /// <summary>The data the handler supplies for the subreport.</summary>
        public IList<ReportDataSource> DataSources { get { return dataSources; } }
    }

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);
}
