/*
 * Converts report expressions that begin with "=" between their English form and a Chinese display
 * form. The English form uses Fields!x.Value, Parameters!x.Value, Globals!x, aggregate calls with
 * a quoted data set name, and RowNumber("ds"); the Chinese form uses {字段:…}, {参数:…} and {全局:…}
 * placeholders, with names drawn from the report's data sets and parameters. Chinesize and
 * DeChinesize run their passes in the same order: aggregate calls, RowNumber, parameters, plain
 * fields, then globals. Because the aggregate pass rewrites the field inside each aggregate call
 * first, the plain field pass never sees those fields. NameItem holds one English/Chinese pair,
 * and NameItems keeps a list of pairs; DataSetsName is a parallel named collection of DataSetName
 * entries, each holding its own field pair list.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ZalveZa.Report.Util;

namespace ZalveZa.Report
{
    //表达式的转换，英文转中文
    public class ExpressionTranslate
    {
        /// <summary>
        /// The report whose DataSets and ReportParameters supply the English/Chinese name pairs; it
        /// is set once in the constructor and read by both translation directions.
        /// </summary>
        private Report _Report;
        public Report Report
        {
            get
            {
                return this._Report;
            }
        }

        //常量
        private readonly string[] Aggregates;//聚合函数
        /// <summary>
        /// Fixed pairs for the Globals! members; they are translated by plain string replacement
        /// rather than by a regex, so only these eight names are converted.
        /// </summary>
        private readonly NameItem[] Globals;

        //变量
        string _DataSetFieldRegexExpression;
        /// <summary>
        /// Regex patterns for aggregate calls in English and Chinese form; Init builds them from
        /// Aggregates.
        /// </summary>
        string _DataSetFieldChineseRegexExpression;
        
        /// <summary>
        /// Joins Aggregates into a regex alternation, e.g. {"Avg","Count"} gives "Avg|Count". It
        /// must run after Aggregates is filled. With "Count" listed before "CountDistinct", input
        /// "CountDistinct(" first tries "Count", fails on the required "(", then backtracks to
        /// "CountDistinct".
        /// </summary>
        private void Init()
        {
            string aggregates = "";
            for (int i = 0; i < Aggregates.Length; i++)
            {
                if (i == 0)
                {
                    aggregates = Aggregates[i];
                }
                else
                {
                    aggregates += "|" + Aggregates[i];
                }
            }

            // Matches e.g. Sum(Fields!Amount.Value, "Orders"), giving aggregate=Sum, name=Amount
            // and tablename=Orders. Spaces are allowed around the parentheses and the comma. The
            // name classes exclude spaces and ASCII punctuation but allow letters, digits,
            // underscore and Chinese characters.
            _DataSetFieldRegexExpression = "(?<aggregate>" + aggregates + ")[ ]*\\([ ]*Fields!(?<name>[^ ~!@#$%^&*()+|\\\\=\\-`{}[\\];':\"<>?,./]+).Value[ ]*,[ ]*\"(?<tablename>[^ ~!@#$%^&*()+|\\\\=\\-`{}[\\];':\"<>?,./]+)\"[ ]*\\)";
            // The same shape with {字段:name} in place of Fields!name.Value, so Sum({字段:金额},"订单")
            // gives name=金额 and tablename=订单.
            _DataSetFieldChineseRegexExpression = "(?<aggregate>" + aggregates + ")[ ]*\\([ ]*\\{字段:(?<name>[^ ~!@#$%^&*()+|\\\\=\\-`{}[\\];':\"<>?,./]+)}[ ]*,[ ]*\"(?<tablename>[^ ~!@#$%^&*()+|\\\\=\\-`{}[\\];':\"<>?,./]+)\"[ ]*\\)";
        }

        /// <summary>
        /// Aggregates and Globals are filled before Init, because Init reads Aggregates to build
        /// both patterns.
        /// </summary>
        public ExpressionTranslate(Report report)
        {
           Aggregates=new string[]{"Avg", "Count", "CountDistinct", "CountRows", "First", "Last", "Max", "Min", "StDev", "StDevP", "Sum", "Var", "VarP", "RunningValue","Aggregate"};
            Globals = new NameItem[]
            {
                new NameItem
                (
                    "ExecutionTime",
                    "运行时间"
                ),
                new NameItem
                (
                    "PageNumber",
                    "页码"
                ),
                new NameItem
                (
                    "ReportFolder",
                    "报表路径"
                ),
                new NameItem
                (
                    "ReportName",
                    "报表名称"
                ),
                new NameItem
                (
                    "ReportServerUrl",
                    "报表服务器URL"
                ),
                new NameItem
                (
                    "TotalPages",
                    "页数"
                ),
                new NameItem
                (
                    "UserID",
                    "用户ID"
                ),
                new NameItem
                (
                    "Language",
                    "语言"
                )
            };

            _Report = report;
            Init();
        }

        /// <summary>
        /// Produces the Chinese display form of an expression. Here dataSetName is an English data
        /// set name. It is used to look up fields inside aggregate calls whose quoted data set is
        /// unknown, and all plain Fields! references.
        /// </summary>
        public string Chinesize(string text, string dataSetName)
        {
            // Only expressions starting with "=" (after leading whitespace) are translated; null
            // and literal text come back unchanged.
            if (text == null || !text.TrimStart().StartsWith("="))
            {
                return text;
            }

            //替换数据集字段
            Regex aggregateRegex = new Regex(_DataSetFieldRegexExpression, RegexOptions.IgnoreCase);
            // Each loop restarts its search just after the text it inserted, so a replacement is
            // never matched again and the loop ends once the text has no more matches.
            int index = 0;
            Match match = aggregateRegex.Match(text, index);
            while (match.Success == true)
            {
                //数据集字段中Fields!{0}.Value形式的英文字符串
                string name = match.Groups["name"].Value;
                //数据集字段中的数据集名称
                string tableName = match.Groups["tablename"].Value;
                //数据集中的聚合函数
                string func = match.Groups["aggregate"].Value;
                //数据集中的字段的中文名称
                string chineseName = name;

                // When the quoted data set is known, the field is looked up in that data set and
                // the data set name is also replaced by its Chinese name. Otherwise the quoted
                // name stays as written and the field is looked up in dataSetName.
                if (tableName != null && this.Report.DataSets.ContainsName(tableName))
                {
                    DataSetType dataSetType = this.Report.DataSets[tableName];
                    if (dataSetType.Fields.ContainsName(name))
                    {
                        chineseName = dataSetType.Fields.GetChinseseName(name);
                    }
                    // Example: if data set Orders is named 订单 and its field Amount is 金额, then
                    // =Sum(Fields!Amount.Value, "Orders") becomes =Sum({字段:金额},"订单").
                    tableName = this.Report.DataSets.GetChinseseName(tableName);
                }
                else
                {
                    // The null check covers a dataSetName that the report's data sets do not
                    // resolve; the field name then stays in English.
                    DataSetType dataSetType = this.Report.DataSets.GetByName(dataSetName);
                    if (dataSetType != null && dataSetType.Fields.ContainsName(name))
                    {
                        chineseName = dataSetType.Fields.GetChinseseName(name);
                    }
                }
                // The rebuilt call drops any spaces that were in the original and keeps the
                // aggregate name as it was matched, since matching ignores case.
                string chineseExp = func + "({字段:" + chineseName + "}," + "\"" + tableName + "\")";

                // Removing match.Length characters and inserting at match.Index replaces exactly
                // the matched span, whatever the new length.
                text = text.Remove(match.Index, match.Length);
                text = text.Insert(match.Index, chineseExp);



                // Example: a match at index 1 replaced by 15 characters makes the next search
                // start at 16.
                index = match.Index + chineseExp.Length;
                match = aggregateRegex.Match(text, index);
            }

            // 替换RowNumber(“”)表达式
            aggregateRegex = new Regex("RowNumber[ ]*\\([ ]*\"(?<tablename>[^ ~!@#$%^&*()+|\\\\=\\-`{}[\\];':\"<>?,./]+)\"[ ]*\\)");
            index = 0;
            match = aggregateRegex.Match(text, index);
            while (match.Success == true)
            {
                string tableName = match.Groups["tablename"].Value;
                // A data set name that is not in the report is left as written.
                if (tableName != null && this.Report.DataSets.ContainsName(tableName))
                {
                    tableName = this.Report.DataSets.GetChinseseName(tableName);
                }
                string chineseExp = "RowNumber(\"" + tableName + "\")";

                text = text.Remove(match.Index, match.Length);
                text = text.Insert(match.Index, chineseExp);



                index = match.Index + chineseExp.Length;
                match = aggregateRegex.Match(text, index);
            }


            //替换参数
            aggregateRegex = new Regex("Parameters!(?<name>[^ ~!@#$%^&*()+|\\\\=\\-`{}[\\];':\"<>?,./]+).Value", RegexOptions.IgnoreCase);
            index = 0;
            match = aggregateRegex.Match(text, index);
            while (match.Success == true)
            {
                string name = match.Groups["name"].Value;
                string chineseName = name;
                if (this.Report.ReportParameters != null && this.Report.ReportParameters.ContainsName(name))
                {
                    chineseName = this.Report.ReportParameters.GetChinseseName(name);
                }
                string chineseExp = "{参数:" + chineseName + "}";

                text = text.Remove(match.Index, match.Length);
                text = text.Insert(match.Index, chineseExp);



                index = match.Index + chineseExp.Length;
                match = aggregateRegex.Match(text, index);
            }

            //替换普通字段
            aggregateRegex = new Regex("Fields!(?<name>[^ ~!@#$%^&*()+|\\\\=\\-`{}[\\];':\"<>?,./]+).Value", RegexOptions.IgnoreCase);
            index = 0;
            match = aggregateRegex.Match(text, index);
            while (match.Success == true)
            {
                string name = match.Groups["name"].Value;
                string chineseName = name;
                if (dataSetName != null && this.Report.DataSets.ContainsName(dataSetName))
                {
                    DataSetType dataSetType = this.Report.DataSets.GetByName(dataSetName);
                    if (dataSetType.Fields.ContainsName(name))
                    {
                        chineseName = dataSetType.Fields.GetChinseseName(name);
                    }
                }
                string chineseExp = "{字段:" + chineseName + "}";

                text = text.Remove(match.Index, match.Length);
                text = text.Insert(match.Index, chineseExp);



                index = match.Index + chineseExp.Length;
                match = aggregateRegex.Match(text, index);
            }

            // string.Replace is case-sensitive here, so "Globals!PageNumber" becomes "{全局:页码}" but
            // "globals!pagenumber" is left unchanged.
            for (int i = 0; i < Globals.Length; i++)
            {
                text = text.Replace("Globals!" + Globals[i].Name, "{全局:" + Globals[i].ChineseName + "}");
            }
            return text;

        }

        /// <summary>
        /// Reverses Chinesize with the same pass order. Here dataSetName is compared against the
        /// data sets' Chinese names, so callers pass the Chinese data set name.
        /// </summary>
        public string DeChinesize(string text, string dataSetName)
        {
            if (text == null || !text.TrimStart().StartsWith("="))
            {
                return text;
            }

            //替换数据集字段
            Regex aggregateRegex = new Regex(_DataSetFieldChineseRegexExpression, RegexOptions.IgnoreCase);
            int index = 0;
            Match match = aggregateRegex.Match(text, index);
            while (match.Success == true)
            {
                //数据集字段中{字段:{0}}形式的中文字符串
                string name = match.Groups["name"].Value;
                //数据集字段中的数据集名称
                string tableName = match.Groups["tablename"].Value;
                //数据集中的聚合函数
                string func = match.Groups["aggregate"].Value;
                //数据集中的字段的英文名称
                string fieldName = name;

                // A known Chinese data set name maps both the field and the data set back to
                // English; otherwise the quoted name is kept and the field is looked up in the
                // data set named by dataSetName.
                if (tableName != null && this.Report.DataSets.ContainsChineseName(tableName))
                {
                    DataSetType dataSetType = this.Report.DataSets.GetByChineseName(tableName);
                    if (dataSetType.Fields.ContainsChineseName(name))
                    {
                        fieldName = dataSetType.Fields.GetName(name);
                    }
                    tableName = this.Report.DataSets.GetName(tableName);
                }
                else
                {
                    DataSetType dataSetType = this.Report.DataSets.GetByChineseName(dataSetName);
                    if (dataSetType != null && dataSetType.Fields.ContainsChineseName(name))
                    {
                        fieldName = dataSetType.Fields.GetName(name);
                    }
                }
                // Example: =Sum({字段:金额},"订单") becomes =Sum(Fields!Amount.Value,"Orders") with the
                // same pairs as in Chinesize.
                string Exp = func + "(Fields!" + fieldName + ".Value" + ",\"" + tableName + "\")";

                text = text.Remove(match.Index, match.Length);
                text = text.Insert(match.Index, Exp);

                index = match.Index + Exp.Length;
                match = aggregateRegex.Match(text, index);
            }

            // 替换RowNumber(“”)表达式
            aggregateRegex = new Regex("RowNumber[ ]*\\([ ]*\"(?<tablename>[^ ~!@#$%^&*()+|\\\\=\\-`{}[\\];':\"<>?,./]+)\"[ ]*\\)");
            index = 0;
            match = aggregateRegex.Match(text, index);
            while (match.Success == true)
            {
                string tableName = match.Groups["tablename"].Value;
                if (tableName != null && this.Report.DataSets.ContainsChineseName(tableName))
                {
                    tableName = this.Report.DataSets.GetName(tableName);
                }
                string Exp = "RowNumber(\"" + tableName + "\")";

                text = text.Remove(match.Index, match.Length);
                text = text.Insert(match.Index, Exp);



                index = match.Index + Exp.Length;
                match = aggregateRegex.Match(text, index);
            }



            //替换参数
            aggregateRegex = new Regex(@"\{参数:(?<name>[^ ~!@#$%^&*()+|\\=\-`{}[\];':""<>?,./]+)}");
            index = 0;
            match = aggregateRegex.Match(text, index);
            while (match.Success == true)
            {
                string name = match.Groups["name"].Value;
                string englishName = name;
                // Without a matching parameter pair, {参数:x} becomes Parameters!x.Value using the
                // braced text as is.
                if (this.Report.ReportParameters != null && this.Report.ReportParameters.ContainsChineseName(name))
                {
                    englishName = this.Report.ReportParameters.GetName(name);
                }
                string Exp = "Parameters!" + englishName + ".Value";

                text = text.Remove(match.Index, match.Length);
                text = text.Insert(match.Index, Exp);



                index = match.Index + Exp.Length;
                match = aggregateRegex.Match(text, index);
            }

            //替换普通字段
            aggregateRegex = new Regex(@"\{字段:(?<name>[^ ~!@#$%^&*()+|\\=\-`{}[\];':""<>?,./]+)}", RegexOptions.IgnoreCase);
            index = 0;
            match = aggregateRegex.Match(text, index);
            while (match.Success == true)
            {
                string name = match.Groups["name"].Value;
                string englishName = name;
                if (dataSetName != null && this.Report.DataSets.ContainsChineseName(dataSetName))
                {
                    DataSetType dataSetType = this.Report.DataSets.GetByChineseName(dataSetName);
                    if (dataSetType.Fields.ContainsChineseName(name))
                    {
                        englishName = dataSetType.Fields.GetName(name);
                    }
                }
                string Exp = "Fields!" + englishName + ".Value";

                text = text.Remove(match.Index, match.Length);
                text = text.Insert(match.Index, Exp);



                index = match.Index + Exp.Length;
                match = aggregateRegex.Match(text, index);
            }

            // Each global placeholder is turned back into Globals!Name by exact text match.
            for (int i = 0; i < Globals.Length; i++)
            {
                text = text.Replace("{全局:" + Globals[i].ChineseName + "}", "Globals!" + Globals[i].Name);
            }
            return text;

        }
    }



    /// <summary>
    /// A data set name paired with its own field name list, whose lookups ignore case.
    /// </summary>
    public class DataSetName
    {
        string _Name;
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }



        NameItems _Fields;
        public NameItems Fields
        {
            get
            {
                return this._Fields;
            }
        }

        public DataSetName()
            : base()
        {
            _Fields = new NameItems(true);
        }


    }

    /// <summary>
    /// A list of DataSetName entries whose names are compared without regard to case. Add and
    /// Insert throw InvalidOperationException on a duplicate name; the indexer setters replace
    /// entries without that check.
    /// </summary>
    public class DataSetsName : IList<DataSetName>
    {
        List<DataSetName> items;

        public DataSetsName()
            : base()
        {
            items = new List<DataSetName>();
        }


        #region IList<DataSetName> 成员

        public DataSetName[] ToArray()
        {
            return this.items.ToArray();
        }

        public void Add(DataSetName item)
        {
            if (this.Contains(item.Name))
            {
                throw new InvalidOperationException("已存在该名称的DataSetName");
            }
            this.items.Add(item);
        }

        /// <summary>
        /// A linear search using String.Compare with ignoreCase true, so "orders" and "Orders"
        /// count as the same name.
        /// </summary>
        public bool Contains(string name)
        {
            foreach (DataSetName item in this)
            {
                if (String.Compare(item.Name, name, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// The getter returns null when no entry has the name. The setter replaces the found entry
        /// at its position, and throws ArgumentOutOfRangeException when none is found.
        /// </summary>
        public DataSetName this[string name]
        {
            get
            {
                foreach (DataSetName item in this)
                {
                    if (String.Compare(item.Name, name, true) == 0)
                    {
                        return item;
                    }
                }
                return null;
            }
            set
            {
                if (this.Contains(name))
                {
                    DataSetName item = this[name];
                    int index = this.IndexOf(item);

                    this[index] = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("找不到指定名称的DataSetName");
                }
            }
        }

        public void Clear()
        {
            this.items.Clear();
        }

        public bool Contains(DataSetName item)
        {
            return this.items.Contains(item);
        }

        public bool Remove(DataSetName item)
        {
            return this.items.Remove(item);
        }

        public void CopyTo(DataSetName[] array, int index)
        {
            this.items.CopyTo(array, index);
        }

        public int IndexOf(DataSetName item)
        {
            return this.items.IndexOf(item);
        }

        public void Insert(int index, DataSetName item)
        {
            if (this.Contains(item.Name))
            {
                throw new InvalidOperationException("已存在该名称的DataSetName");
            }
            this.items.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            this.items.RemoveAt(index);
        }

        #endregion

        #region ICollection<DataSetName> 成员



        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region ICollection<DataSetName> 成员


        public int Count
        {
            get
            {
                return this.items.Count;
            }
        }

        #endregion

        #region IList<DataSetName> 成员

        public DataSetName this[int index]
        {
            get
            {
                return items[index];
            }
            set
            {
                this.items[index] = value;
            }
        }

        #endregion

        #region IEnumerable 成员

        public System.Collections.IEnumerator GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        #endregion

        #region IEnumerable<DataSetName> 成员

        IEnumerator<DataSetName> IEnumerable<DataSetName>.GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        #endregion

        #region  后来增加的函数
        /// <summary>
        /// A null collection is ignored. Each item goes through Add, so a duplicate throws partway
        /// through and leaves the items before it added.
        /// </summary>
        public void AddRange(IEnumerable<DataSetName> collection)
        {
            if (collection != null)
            {
                foreach (DataSetName item in collection)
                {
                    this.Add(item);
                }

            }
        }
        #endregion
    }


    /// <summary>
    /// One English/Chinese name pair. Both setters pass the value through ExpressionUtil.StandName,
    /// so the stored value is what that returns, not necessarily what was given.
    /// </summary>
    public class NameItem
    {
        string _Name;
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = ExpressionUtil.StandName(value);
            }
        }

        string _ChineseName;
        public string ChineseName
        {
            get
            {
                return this._ChineseName;
            }
            set
            {
                this._ChineseName = ExpressionUtil.StandName(value);
            }
        }

        public NameItem()
            : base()
        {

        }

        public NameItem(string name, string chineseName)
            : base()
        {
            // Both names are assigned through the properties, so the constructor applies the same
            // StandName step as the setters.
            this.ChineseName = chineseName;
            this.Name = name;

        }
    }

    /// <summary>
    /// An ordered list of name pairs. English names are kept unique, and a clashing Chinese name is
    /// renamed on Add and Insert. All lookups scan the list in order and return the first match.
    /// </summary>
    public class NameItems : IList<NameItem>, INameItems<NameItem>
    {
        List<NameItem> _NameItems;

        /// <summary>
        /// Decides whether every lookup ignores case; the parameterless constructor leaves it
        /// false, while DataSetName creates its list with true.
        /// </summary>
        bool _IgnoreCase;
        public bool IgnoreCase
        {
            get
            {
                return this._IgnoreCase;
            }
            set
            {
                this._IgnoreCase = value;
            }
        }

        public NameItems()
            : this(false)
        {

        }

        public NameItems(bool ignoreCase)
        {
            this._NameItems = new List<NameItem>();
            this._IgnoreCase = ignoreCase;
        }

        #region INameItems<NameItem> 成员

        public void Add(string name, string chineseName)
        {
            this.Add(new NameItem(name, chineseName));
        }



        /// <summary>
        /// True when any item's English name equals name under the IgnoreCase rule.
        /// </summary>
        public bool ContainsName(string name)
        {
            foreach (NameItem item in this._NameItems)
            {
                if (String.Compare(item.Name, name, this.IgnoreCase) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first item with the English name, or null.
        /// </summary>
        public NameItem GetByName(string name)
        {
            foreach (NameItem item in this)
            {
                if (String.Compare(name, item.Name, this.IgnoreCase) == 0)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first item with the Chinese name, or null.
        /// </summary>
        public NameItem GetByChineseName(string chineseName)
        {
            foreach (NameItem item in this)
            {
                if (String.Compare(chineseName, item.ChineseName, IgnoreCase) == 0)
                {
                    return item;
                }
            }
            return null;
        }

        public bool ContainsChineseName(string chineseName)
        {
            foreach (NameItem item in this._NameItems)
            {
                if (String.Compare(item.ChineseName, chineseName, this.IgnoreCase) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the Chinese name for an English name, or null when there is none; the
        /// translators call ContainsName first so they never insert null.
        /// </summary>
        public string GetChinseseName(string name)
        {
            foreach (NameItem item in this._NameItems)
            {
                if (String.Compare(item.Name, name, this.IgnoreCase) == 0)
                {
                    return item.ChineseName;
                }
            }
            return null;
        }

        /// <summary>
        /// Takes a Chinese name despite the parameter's name and returns its English name, or null
        /// when none matches.
        /// </summary>
        public string GetName(string name)
        {
            foreach (NameItem item in _NameItems)
            {
                if (String.Compare(item.ChineseName, name, this.IgnoreCase) == 0)
                {
                    return item.Name;
                }
            }
            return null;
        }

        #endregion

        #region INameItems<NameItem> 成员


        public int IndexOf(NameItem item)
        {
            return this._NameItems.IndexOf(item);
        }

        /// <summary>
        /// The same checks as Add, applied before inserting at index.
        /// </summary>
        public void Insert(int index, NameItem item)
        {
            if (this.ContainsName(item.Name))
            {
                throw new InvalidOperationException("已经存在该英文名称");
            }
            if (this.ContainsChineseName(item.ChineseName))
            {
                // The item itself is changed, so the caller's object carries the suffixed Chinese
                // name afterwards.
                item.ChineseName = item.ChineseName + "_" + item.Name;
            }


            this._NameItems.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            this._NameItems.RemoveAt(index);
        }

        #endregion

        #region IList<NameItem> 成员
        /// <summary>
        /// The setter replaces an item without the duplicate checks that Add and Insert make.
        /// </summary>
        public NameItem this[int index]
        {
            get
            {
                return this._NameItems[index];
            }
            set
            {
                this._NameItems[index] = value;
            }
        }

        #endregion

        #region ICollection<NameItem> 成员

        /// <summary>
        /// A repeated English name throws InvalidOperationException. A repeated Chinese name gets
        /// "_" and the English name appended, so adding ("Title","名称") when 名称 exists stores
        /// 名称_Title.
        /// </summary>
        public void Add(NameItem item)
        {
            if (this.ContainsName(item.Name))
            {
                throw new InvalidOperationException("已经存在该英文名称");
            }

            if (this.ContainsChineseName(item.ChineseName))
            {
                item.ChineseName = item.ChineseName + "_" + item.Name;
            }


            this._NameItems.Add(item);
        }

        public void Clear()
        {
            this._NameItems.Clear();
        }

        public bool Contains(NameItem item)
        {
            return this._NameItems.Contains(item);
        }

        public void CopyTo(NameItem[] array, int arrayIndex)
        {
            this._NameItems.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get
            {
                return this._NameItems.Count;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region 比较有用的函数
        /// <summary>
        /// Each item goes through Add with its duplicate checks; unlike DataSetsName.AddRange, a
        /// null collection is not skipped, and foreach over it throws.
        /// </summary>
        public void AddRange(System.Collections.Generic.ICollection<NameItem> items)
        {
            foreach(NameItem item in items)
            {
                    this.Add(item);
            }
            
        }
        #endregion

        #region ICollection<NameItem> 成员

        /// <summary>
        /// List.Remove compares with Equals, which NameItem does not override, so only the same
        /// object instance is removed.
        /// </summary>
        public bool Remove(NameItem item)
        {
            return this._NameItems.Remove(item);
        }

        #endregion

        #region IEnumerable<NameItem> 成员

        public IEnumerator<NameItem> GetEnumerator()
        {
            return this._NameItems.GetEnumerator();
        }

        #endregion

        #region IEnumerable 成员

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this._NameItems.GetEnumerator();
        }

        #endregion

        
    }

}
