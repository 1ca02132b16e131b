/*
 * Converts report expressions between their raw form (Fields!x.Value, Parameters!x.Value,
 * Globals!x, and aggregate calls that name a dataset) and a display form built from {字段:…}, {参数:…}
 * and {全局:…} tokens. It uses a parameter name map and per-dataset field name maps to do this.
 * Chinesize and DeChinesize run the same three regex passes in matching order, then swap the fixed
 * global names with plain string replacement. The maps are filled by FromXmlNode or FromString,
 * and written back by AppendToXmlNode or ToString in the same Pamameters/DataSets/NameItem layout.
 * ToString escapes the whole XML into text and FromString unescapes it before parsing, so the two
 * round-trip.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text.RegularExpressions;

namespace ZalveZa.Report
{
    public class ParameterDataSetName
    {
        private NameItems _Parameters;
        private DataSetsName _DataSets;
        /// <summary>
        /// Function names the aggregate patterns accept; Init joins them into one regex
        /// alternation.
        /// </summary>
        private readonly string[] Aggregates;
        /// <summary>
        /// Each entry pairs a global's raw name with its display name, and both translation
        /// directions walk this array using exact, case-sensitive string replacement.
        /// </summary>
        private readonly NameItem[] Globals;
        /// <summary>
        /// Pattern for an aggregate over one field with an explicit dataset, such as
        /// Sum(Fields!Amount.Value, "Orders"); built by Init.
        /// </summary>
        private string _DataSetFieldRegexExpression;
        /// <summary>
        /// Display-form twin of the pattern above, matching Sum({字段:name}, "Orders"); the name and
        /// tablename groups exclude spaces and the listed punctuation.
        /// </summary>
        private string _DataSetFieldChineseRegexExpression;

        public ParameterDataSetName()
        {
            // Aggregates and Globals must be assigned before Init runs, because Init reads
            // Aggregates to build both patterns.
            Aggregates = new string[] {
                "Avg",
                "Count",
                "CountDistinct",
                "CountRows",
                "First",
                "Last",
                "Max",
                "Min",
                "StDev",
                "StDevP",
                "Sum",
                "Var",
                "VarP",
                "RunningValue",
                "Aggregate"
            };

            Globals = new NameItem[] { 
                new NameItem("ExecutionTime","运行时间"),
                new NameItem("PageNumber","页码"),
                new NameItem("ReportFolder","报表路径"),
                new NameItem("ReportName","报表名称"),
                new NameItem("ReportServerUrl","报表服务器URL"),
                new NameItem("TotalPages","页数"),
                new NameItem("UserID","用户ID"),
                new NameItem("Language","语言"),
            };
            _Parameters = new NameItems(false);
            _DataSets = new DataSetsName();
            Init();
        }

        public void Init()
        {
            // Builds "Avg|Count|CountDistinct|…|Aggregate", with a bar before every name except
            // the first. In the pattern, Count followed by "(" fails on "CountDistinct(", so the
            // regex backtracks to the later alternative and listing order does not block longer
            // names.
            string aggregateString = "";
            for (int i = 0; i < Aggregates.Length; i++)
            {
                if (i == 0)
                {
                    aggregateString += (Aggregates[i]);
                }
                else
                {
                    aggregateString += "|" + Aggregates[i];
                }
            }
            // The groups capture the aggregate, the field name and the quoted dataset name; spaces
            // are allowed before and after the parenthesis and the comma.
            _DataSetFieldRegexExpression = "(?<aggregate>" + aggregateString + ")"
                  + "[ ]*\\("
                  + "[ ]*Fields!(?<name>[^ ~!@#$%^&*()+|\\\\=\\-`{}[\\];':\"<>?,./]+).Value"
                  + "[ ]*,[ ]*\"(?<tablename>[^ ~!@#$%^&*()+|\\\\=\\-`{}[\\];':\"<>?,./]+)\""
                  + "[ ]*\\)";
            _DataSetFieldChineseRegexExpression = "(?<aggregate>" + aggregateString + ")"
                  + "[ ]*\\("
                  + "[ ]*\\{字段:(?<name>[^ ~!@#$%^&*()+|\\\\=\\-`{}[\\];':\"<>?,./]+)}"
                  + "[ ]*,[ ]*\"(?<tablename>[^ ~!@#$%^&*()+|\\\\=\\-`{}[\\];':\"<>?,./]+)\""
                  + "[ ]*\\)";
        }

        public static ParameterDataSetName FromString(string str)
        {
            XmlDocument doc = new XmlDocument();
            // No external DTDs or entities are resolved while the string is loaded.
            doc.XmlResolver = null;
            // Input is expected in the escaped form that ToString produces and is unescaped here;
            // XML passed in unescaped would lose its tags at this step, before LoadXml sees it.
            str = ConvertToXMLString(str);
            doc.LoadXml(str);
            return FromXmlNode(doc.DocumentElement);
        }

        public static ParameterDataSetName FromXmlNode(XmlNode xNode)
        {
            // Starts from a fresh instance so Aggregates, Globals and both patterns are already
            // set, then adds to its Parameters and DataSets. Child elements named anything other
            // than Pamameters or DataSets are skipped.
            ParameterDataSetName ret = new ParameterDataSetName();
            foreach (XmlNode node in xNode.ChildNodes)
            {
                switch (node.Name)
                {
                    case "Pamameters":
                        ret.Parameters.AddRange(GetNameItems(node));
                        break;
                    case "DataSets":
                        ret.DataSets.AddRange(GetDataSets(node));
                        break;
                }
            }
            return ret;
        }

        private static List<DataSetName> GetDataSets(XmlNode xNode)
        {
            // Each child element becomes one dataset; a child without a Name or Fields element
            // throws a NullReferenceException, because the indexer returns null.
            List<DataSetName> ret = new List<DataSetName>();
            foreach (XmlNode node in xNode.ChildNodes)
            {
                DataSetName item = new DataSetName();
                item.Name = node["Name"].InnerText;
                item.Fields.AddRange(GetNameItems(node["Fields"]));
                ret.Add(item);
            }
            return ret;
        }

        private static List<NameItem> GetNameItems(XmlNode xNode)
        {
            // Child element names are not checked; each child needs Name and ChineseName elements
            // or the InnerText access throws.
            List<NameItem> ret = new List<NameItem>();
            foreach (XmlNode node in xNode.ChildNodes)
            {
                NameItem item = new NameItem();
                item.Name = node["Name"].InnerText;
                item.ChineseName = node["ChineseName"].InnerText;
                ret.Add(item);
            }
            return ret;
        }

        private static XmlElement CreateNameItemElement(XmlDocument doc, NameItem item)
        {
            // Produces <NameItem><Name/><ChineseName/></NameItem>, the shape GetNameItems reads
            // back.
            XmlElement eleParameter = doc.CreateElement("NameItem");
            XmlElement eleParameterName = doc.CreateElement("Name");
            eleParameterName.InnerText = item.Name;
            XmlElement eleParameterChineseName = doc.CreateElement("ChineseName");
            eleParameterChineseName.InnerText = item.ChineseName;
            eleParameter.AppendChild(eleParameterName);
            eleParameter.AppendChild(eleParameterChineseName);
            return eleParameter;
        }

        private XmlElement CreateDataSetElement(XmlDocument doc, DataSetName dataSet)
        {
            // Name is appended first and Fields last; GetDataSets looks children up by element
            // name, so this order does not affect reading.
            XmlElement eleDataSet = doc.CreateElement("DataSet");
            XmlElement eleDataSetFields = doc.CreateElement("Fields");
            XmlElement eleDataSetName = doc.CreateElement("Name");
            eleDataSetName.InnerText = dataSet.Name;
            eleDataSet.AppendChild(eleDataSetName);
            foreach (NameItem item in dataSet.Fields)
            {
                XmlElement eleField = CreateNameItemElement(doc, item);
                eleDataSetFields.AppendChild(eleField);
            }
            eleDataSet.AppendChild(eleDataSetFields);
            return eleDataSet;
        }

        public void AppendToXmlNode(XmlNode xNode)
        {
            // xNode must belong to a document: an XmlDocument passed directly has a null
            // OwnerDocument, and CreateElement would then fail. Unlike ToString, the elements are
            // appended unescaped, matching what FromXmlNode reads.
            XmlDocument doc = xNode.OwnerDocument;

            XmlElement eleParameters = doc.CreateElement("Pamameters");
            foreach (NameItem item in _Parameters)
            {
                XmlElement eleParameter = CreateNameItemElement(doc, item);
                eleParameters.AppendChild(eleParameter);
            }
            XmlElement eleDataSets = doc.CreateElement("DataSets");
            foreach (DataSetName item in _DataSets)
            {
                XmlElement eleDataSet = CreateDataSetElement(doc, item);
                eleDataSets.AppendChild(eleDataSet);
            }
            xNode.AppendChild(eleParameters);
            xNode.AppendChild(eleDataSets);
        }

        public override string ToString()
        {
            XmlDocument doc = new XmlDocument();
            // Uses the same layout as AppendToXmlNode, under a ParameterDataSetName root element.
            doc.LoadXml("<ParameterDataSetName></ParameterDataSetName>");

            XmlElement eleParameters = doc.CreateElement("Pamameters");
            foreach (NameItem item in _Parameters)
            {
                XmlElement eleParameter = CreateNameItemElement(doc, item);
                eleParameters.AppendChild(eleParameter);
            }
            XmlElement eleDataSets = doc.CreateElement("DataSets");
            foreach (DataSetName item in _DataSets)
            {
                XmlElement eleDataSet = CreateDataSetElement(doc, item);
                eleDataSets.AppendChild(eleDataSet);
            }
            doc.DocumentElement.AppendChild(eleParameters);
            doc.DocumentElement.AppendChild(eleDataSets);
            // The whole XML is returned escaped (e.g. "<" becomes "&lt;") so it can be held as
            // plain text; FromString reverses this.
            return ConvertToNormalString(doc.InnerXml);
        }

        public static string ConvertToNormalString(string xmlText)
        {
            // Assigning InnerText stores the string as a text node, and reading InnerXml returns
            // it with markup characters escaped; ConvertToXMLString does the inverse.
            XmlDocument docTemp = new XmlDocument();
            docTemp.LoadXml("<root></root>");
            docTemp.DocumentElement.InnerText = xmlText;
            return docTemp.DocumentElement.InnerXml;
        }

        public static string ConvertToXMLString(string normalText)
        {
            // Assigning InnerXml parses the string as markup, so entities such as &lt; become
            // characters, and InnerText then returns the decoded text. Input that is not
            // well-formed XML content throws here.
            XmlDocument docTemp = new XmlDocument();
            docTemp.LoadXml("<root></root>");
            docTemp.DocumentElement.InnerXml = normalText;
            return docTemp.DocumentElement.InnerText;
        }

        public string Chinesize(string text, string dataSetName)
        {
            // Only expressions (text that begins with "=" after leading whitespace) are
            // translated; null and literal text come back unchanged.
            if (text == null || !text.TrimStart().StartsWith("="))
            {
                return text;
            }
            Regex regex = null;
            int index = 0;
            Match match = null;

            // {字段:name}
            regex = new Regex(_DataSetFieldRegexExpression, RegexOptions.IgnoreCase);
            // The aggregate pass runs before the plain field pass so that fields inside an
            // aggregate are looked up in the aggregate's own dataset, not in dataSetName. Its
            // output holds no Fields! text, so the later pass leaves it alone.
            index = 0;
            match = regex.Match(text, index);
            while (match.Success)
            {
                string name = match.Groups["name"].Value;
                string tableName = match.Groups["tablename"].Value;
                string aggregate = match.Groups["aggregate"].Value;
                string chinseseName = name;
                // If the dataset or the field is unknown, the raw field name is kept, so the
                // output still uses the display form but with the original name.
                if (tableName != null && DataSets.Contains(tableName))
                {
                    DataSetName dataSet = DataSets[tableName];
                    if (dataSet.Fields.ContainsName(name))
                    {
                        chinseseName = dataSet.Fields.GetChinseseName(name);
                    }
                }
                // Worked example: with dataset Orders mapping Amount to A, "=Sum(
                // Fields!Amount.Value , \"Orders\")" becomes "=Sum({字段:A},\"Orders\")". The spaces
                // around the arguments are dropped, and the matched aggregate text is kept as
                // written.
                string replaceString = aggregate + "({字段:" + chinseseName + "},\"" + tableName + "\")";
                text = text.Remove(match.Index, match.Length);
                text = text.Insert(match.Index, replaceString);
                // The next search starts after the inserted text, so a replacement is never
                // matched again, and the loop ends once no raw form remains past that point.
                index = match.Index + replaceString.Length;
                match = regex.Match(text, index);
            }

            // {参数:name}
            regex = new Regex(@"Parameters!(?<name>[^ ~!@#$%^&*()+|\\=\-`{}[\];':""<>?,./]+).Value", RegexOptions.IgnoreCase);
            index = 0;
            match = regex.Match(text, index);
            while (match.Success)
            {
                string name = match.Groups["name"].Value;
                string chineseName = name;
                // Parameters are mapped across the whole report, so no dataset is consulted; an
                // unmapped parameter keeps its raw name inside the token.
                if (_Parameters.ContainsName(name))
                {
                    chineseName = _Parameters.GetChinseseName(name);
                }
                string replaceString = "{参数:" + chineseName + "}";
                text = text.Remove(match.Index, match.Length);
                text = text.Insert(match.Index, replaceString);
                index = match.Index + replaceString.Length;
                match = regex.Match(text, index);
            }

            // {字段:name}
            regex = new Regex(@"Fields!(?<name>[^ ~!@#$%^&*()+|\\=\-`{}[\];':""<>?,./]+).Value", RegexOptions.IgnoreCase);
            index = 0;
            match = regex.Match(text, index);
            while (match.Success)
            {
                string name = match.Groups["name"].Value;
                string chineseName = name;
                // Plain field references carry no dataset of their own and are resolved against
                // the dataSetName argument; when it is null or unknown, the raw name is kept.
                if (dataSetName != null && DataSets.Contains(dataSetName))
                {
                    DataSetName dataSet = DataSets[dataSetName];
                    if (dataSet.Fields.ContainsName(name))
                    {
                        chineseName = dataSet.Fields.GetChinseseName(name);
                    }
                }
                string replaceString = "{字段:" + chineseName + "}";
                text = text.Remove(match.Index, match.Length);
                text = text.Insert(match.Index, replaceString);
                index = match.Index + replaceString.Length;
                match = regex.Match(text, index);
            }

            for (int i = 0; i < Globals.Length; i++)
            {
                // Unlike the regex passes, this replacement is case-sensitive and needs the exact
                // Globals!Name text.
                text = text.Replace(
                    "Globals!" + Globals[i].Name,
                    "{全局:" + Globals[i].ChineseName + "}");
            }
            return text;
        }

        public string DeChinesize(string text, string dataSetName)
        {
            // Mirrors Chinesize: the same guard and the same three passes in the same order, but
            // looked up by display name instead of raw name.
            if (text == null || !text.TrimStart().StartsWith("="))
            {
                return text;
            }
            Regex regex = null;
            int index = 0;
            Match match = null;

            // {字段:name}
            regex = new Regex(_DataSetFieldChineseRegexExpression, RegexOptions.IgnoreCase);
            index = 0;
            match = regex.Match(text, index);
            while (match.Success)
            {
                string chineseName = match.Groups["name"].Value;
                string tableName = match.Groups["tablename"].Value;
                string aggregate = match.Groups["aggregate"].Value;
                string name = chineseName;
                // Example: with Orders mapping Amount to A, "=Sum({字段:A}, \"Orders\")" becomes
                // "=Sum(Fields!Amount.Value,\"Orders\")". Running this before the plain field pass
                // keeps the field bound to Orders rather than to dataSetName.
                if (tableName != null && DataSets.Contains(tableName))
                {
                    DataSetName dataSet = DataSets[tableName];
                    if (dataSet.Fields.ContainsChineseName(chineseName))
                    {
                        name = dataSet.Fields.GetName(chineseName);
                    }
                }
                string replaceString = aggregate + "(Fields!" + name + ".Value,\"" + tableName + "\")";
                text = text.Remove(match.Index, match.Length);
                text = text.Insert(match.Index, replaceString);
                index = match.Index + replaceString.Length;
                match = regex.Match(text, index);
            }

            // {参数:name}
            regex = new Regex(@"\{参数:(?<name>[^ ~!@#$%^&*()+|\\=\-`{}[\];':""<>?,./]+)}");
            index = 0;
            match = regex.Match(text, index);
            while (match.Success)
            {
                string chineseName = match.Groups["name"].Value;
                string name = chineseName;
                // An unknown display name is written back unchanged as the parameter name.
                if (_Parameters.ContainsChineseName(chineseName))
                {
                    name = _Parameters.GetName(chineseName);
                }
                string replaceString = "Parameters!" + name + ".Value";
                text = text.Remove(match.Index, match.Length);
                text = text.Insert(match.Index, replaceString);
                index = match.Index + replaceString.Length;
                match = regex.Match(text, index);
            }

            // {字段:name}
            regex = new Regex(@"\{字段:(?<name>[^ ~!@#$%^&*()+|\\=\-`{}[\];':""<>?,./]+)}", RegexOptions.IgnoreCase);
            index = 0;
            match = regex.Match(text, index);
            while (match.Success)
            {
                string chineseName = match.Groups["name"].Value;
                string name = chineseName;
                // When dataSetName is null or unknown, or its dataset lacks the display name, the
                // text inside the token is used as the raw field name.
                if (dataSetName != null && DataSets.Contains(dataSetName))
                {
                    DataSetName dataSet = DataSets[dataSetName];
                    if (dataSet.Fields.ContainsChineseName(chineseName))
                    {
                        name = dataSet.Fields.GetName(chineseName);
                    }
                }
                string replaceString = "Fields!" + name + ".Value";
                text = text.Remove(match.Index, match.Length);
                text = text.Insert(match.Index, replaceString);
                index = match.Index + replaceString.Length;
                match = regex.Match(text, index);
            }

            for (int i = 0; i < Globals.Length; i++)
            {
                // Reverses the global replacement in Chinesize, with the same exact-text rule.
                text = text.Replace(
                    "{全局:" + Globals[i].ChineseName + "}",
                    "Globals!" + Globals[i].Name);
            }
            return text;
        }

        /// <summary>
        /// The maps are exposed without setters; callers change them in place, as FromXmlNode does
        /// through AddRange.
        /// </summary>
        public NameItems Parameters
        {
            get { return _Parameters; }
        }

        public DataSetsName DataSets
        {
            get { return _DataSets; }
        }
    }
}
