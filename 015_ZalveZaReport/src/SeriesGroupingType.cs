namespace ZalveZa.Report
{
    using System;
    using System.Runtime.Serialization;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    using System.Web.UI;

    /// <summary>
    ///Represents the SeriesGroup element.
    /// </summary>
    [Serializable]
    public class SeriesGroupingType : IReportNode, IChinesize, ISerializable
    {
        #region "Constructor"

        /// <summary>
        /// Initial new instance of SeriesGroupingType class.
        /// </summary>
        public SeriesGroupingType()
        {
        }

        /// <summary>
        /// Initial new instance of SeriesGroupingType class with specified parameters.(UI edit)
        /// </summary>
        /// <param name="parentNode"></param>
        public SeriesGroupingType(IReportNode parentNode)
            : this()
        {
            _ParentNode = parentNode;
        }

        /// <summary>
        /// Initial new instance of SeriesGroupingType class with specified parameters.(Load rdl)
        /// </summary>
        /// <param name="parentNode">Parent node of SeriesGroupingType.</param>
        /// <param name="rdlSeriesGroupingType">Parse RdlSeriesGroupingType to SeriesGroupingType.</param>
        public SeriesGroupingType(IReportNode parentNode, ZalveZa.RdlReport.SeriesGroupingType rdlSeriesGroupingType)
            : this(parentNode)
        {
            if (rdlSeriesGroupingType.Items != null)
            {
                for (int i = 0; i < rdlSeriesGroupingType.Items.Length; i++)
                {
                    object item = rdlSeriesGroupingType.Items[i];
                    if (item is ZalveZa.RdlReport.DynamicSeriesType)
                    {
                        // When several dynamic or static entries appear, the last one of each kind
                        // wins; items of any other type are ignored.
                        DynamicSeries = new DynamicSeriesType(this, (ZalveZa.RdlReport.DynamicSeriesType)item);
                    }
                    else if (item is ZalveZa.RdlReport.StaticSeriesType)
                    {
                        // The static series takes no parent node, unlike the dynamic series.
                        StaticSeries = new StaticSeriesType((ZalveZa.RdlReport.StaticSeriesType)item);
                    }
                }
            }
        }
        #endregion

        #region "public members"

        private IReportNode _ParentNode;

        /// <summary>
        /// Get or set parent node of view of report.
        /// </summary>
        public IReportNode ParentNode
        {
            get
            {
                return _ParentNode;
            }
            set
            {
                _ParentNode = value;
            }
        }

        /// <summary>
        /// Get child node list of view of report.
        /// </summary>
        public List<IReportNode> ChildNodes
        {
            get
            {
                List<IReportNode> result = new List<IReportNode>();
                // Only the dynamic series is a child node, so translation never reaches the static
                // series.
                if (_DynamicSeries != null)
                {
                    result.Add(_DynamicSeries);
                }
                return result;
            }
        }

        private DynamicSeriesType _DynamicSeries;

        /// <summary>
        /// Gets or sets dynamic member for SeriesGroupingType
        /// </summary>
        public DynamicSeriesType DynamicSeries
        {
            get
            {
                return _DynamicSeries;
            }
            set
            {
                _DynamicSeries = value;
                if (_DynamicSeries != null)
                {
                    // The setter makes this grouping the parent of the assigned dynamic series,
                    // and the serialization constructor uses the property for the same reason.
                    _DynamicSeries.ParentNode = this;
                }
            }
        }

        private StaticSeriesType _StaticSeries;

        /// <summary>
        /// Gets or sets static member for SeriesGroupingType
        /// </summary>
        public StaticSeriesType StaticSeries
        {
            get
            {
                return _StaticSeries;
            }
            set
            {
                // The static series is stored without any parent link.
                _StaticSeries = value;            
            }
        }

        #endregion

        #region "internal members"

        internal ZalveZa.RdlReport.SeriesGroupingType Create()
        {
            ZalveZa.RdlReport.SeriesGroupingType rdlSeriesGroupingType = new ZalveZa.RdlReport.SeriesGroupingType();
            // The array always has two entries, in the order dynamic then static, and either may
            // be null when that series is not set.
            rdlSeriesGroupingType.Items = new object[] { 
                _DynamicSeries == null ? null : _DynamicSeries.Create(),
                _StaticSeries == null ? null : _StaticSeries.Create() };
            return rdlSeriesGroupingType;
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Initial new instance of SeriesGroupingType class with specified data.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected SeriesGroupingType(SerializationInfo info, StreamingContext context)
        {

            // Both keys must be present in the stored data; GetValue throws if either is missing.
            this.DynamicSeries = (DynamicSeriesType)info.GetValue("DynamicSeries", typeof(DynamicSeriesType));
            this.StaticSeries = (StaticSeriesType)info.GetValue("StaticSeries", typeof(StaticSeriesType));
        }

        /// <summary>
        /// Populates a SerializationInfo instance with the data needed to serialize the SeriesGroupingType.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("DynamicSeries", this._DynamicSeries, typeof(DynamicSeriesType));
            info.AddValue("StaticSeries", this._StaticSeries, typeof(StaticSeriesType));
        }
        #endregion
        #region IChinesize Members

        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in ChildNodes)
            {
                node.Chinesize(expressionTranslate, dataSetName);
            }
        }

        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in ChildNodes)
            {
                node.DeChinesize(expressionTranslate, dataSetName);
            }
        }

        #endregion
    }
}
