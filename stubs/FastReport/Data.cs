// A stand-in for FastReport .NET's data dictionary (FastReport.Data): the data sources a template declares
// (with the vendor's RelateBizObjID attribute) and their columns, and report parameters.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Data;
using System.Xml.Linq;

namespace FastReport.Data
{
    public class DataComponentBase : Base
    {
        public string Alias { get; set; }
    }

    public class Column : DataComponentBase
    {
        private readonly ColumnCollection columns = new ColumnCollection();
        public ColumnCollection Columns { get { return columns; } }
    }

    public class ColumnCollection : CollectionBase
    {
        internal void Add(Column column) { List.Add(column); }
    }

    public class DataSourceBase : DataComponentBase
    {
        private readonly ColumnCollection columns = new ColumnCollection();
        public ColumnCollection Columns { get { return columns; } }
        public int RelateBizObjID { get; set; }
        internal string ReferenceName { get; set; }
        internal DataTable Table { get; set; }

        internal static DataSourceBase FromXml(XElement e)
        {
            DataSourceBase source = new DataSourceBase
            {
                Name = (string)e.Attribute("Name"),
                ReferenceName = (string)e.Attribute("ReferenceName"),
                RelateBizObjID = (int?)e.Attribute("RelateBizObjID") ?? 0,
            };
            source.Alias = (string)e.Attribute("Alias") ?? source.Name;
            AddColumns(source.Columns, e);
            return source;
        }

        private static void AddColumns(ColumnCollection columns, XElement parent)
        {
            foreach (XElement c in parent.Elements("Column"))
            {
                Column column = new Column { Name = (string)c.Attribute("Name") };
                column.Alias = (string)c.Attribute("Alias") ?? column.Name;
                AddColumns(column.Columns, c);
                columns.Add(column);
            }
        }
    }

    public class DataSourceCollection : CollectionBase
    {
        internal void Add(DataSourceBase source) { List.Add(source); }
    }

    public class Dictionary : Base
    {
        private readonly DataSourceCollection dataSources = new DataSourceCollection();
        public DataSourceCollection DataSources { get { return dataSources; } }

        public void Clear()
        {
            dataSources.Clear();
        }

        /// <summary>A data source by its name, alias or registered name ("Data.X" is registered as X).</summary>
        internal DataSourceBase Find(string name)
        {
            foreach (DataSourceBase s in dataSources)
                if (string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase) || string.Equals(s.Alias, name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(s.ReferenceName, "Data." + name, StringComparison.OrdinalIgnoreCase))
                    return s;
            return null;
        }
    }

    public class Parameter : Base
    {
        public Parameter() { }
        public Parameter(string name) { Name = name; }
        public object Value { get; set; }
        public Type DataType { get; set; }
        public string Description { get; set; }
    }

    public class ParameterCollection : Collection<Parameter>
    {
        internal Parameter Find(string name)
        {
            foreach (Parameter p in this)
                if (string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)) return p;
            return null;
        }
    }
}
