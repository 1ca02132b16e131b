/*
 * Holds the column side of a data region's groupings, which is at most one DataGroupingsType
 * child, and converts it to and from its RdlReport counterpart. The DataGroupings setter makes
 * this object the parent of that child. Both the RDL constructor and the deserialization
 * constructor go through that setter, so the link is rebuilt whichever way the object is made.
 * Chinesize and DeChinesize only forward the translator and data set name to the child listed by
 * ChildNodes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ZalveZa.RdlReport;

namespace ZalveZa.Report
{
    [Serializable]
    public class DataColumnGroupingsType : IReportNode, IChinesize, ISerializable
    {
        private IReportNode _ParentNode;
        private DataGroupingsType _DataGroupings;

        public IReportNode ParentNode
        {
            get { return _ParentNode; }
            set { _ParentNode = value; }
        }

        /// <summary>
        /// The list is built fresh on every read, so adding to the returned list changes nothing
        /// here, and it holds one entry or none.
        /// </summary>
        public List<IReportNode> ChildNodes
        {
            get
            {
                List<IReportNode> list = new List<IReportNode>();
                if (_DataGroupings != null) list.Add(_DataGroupings);
                return list;
            }
        }

        public DataGroupingsType DataGroupings
        {
            get { return _DataGroupings; }
            set
            {
                _DataGroupings = value;
                if (_DataGroupings != null)
                {
                    _DataGroupings.ParentNode = this;
                }
            }
        }

        public DataColumnGroupingsType()
        {
        }

        public DataColumnGroupingsType(IReportNode parentNode)
            : this()
        {
            this.ParentNode = parentNode;
        }

        public DataColumnGroupingsType(IReportNode parentNode, RdlReport.DataColumnGroupingsType rdlDataColumnGroupingsType)
            : this(parentNode)
        {
            // Items is scanned in order and only DataGroupingsType entries are used. If several
            // appear, each replaces the one before, so only the last is kept.
            if (rdlDataColumnGroupingsType.Items != null)
            {
                for (int i = 0; i < rdlDataColumnGroupingsType.Items.Length; i++)
                {
                    object item = rdlDataColumnGroupingsType.Items[i];
                    if (item is RdlReport.DataGroupingsType)
                    {
                        this.DataGroupings = new DataGroupingsType(this, (RdlReport.DataGroupingsType)item);
                    }
                }
            }
        }

        internal RdlReport.DataColumnGroupingsType Create()
        {
            RdlReport.DataColumnGroupingsType rdlDataColumnGroupingsType = new RdlReport.DataColumnGroupingsType();
            RdlReport.DataGroupingsType rdlDataGroupingsType = this._DataGroupings == null ? null : this._DataGroupings.Create();
            // Items always gets exactly one element, which is null when no DataGroupings is set.
            rdlDataColumnGroupingsType.Items = new object[] { rdlDataGroupingsType };
            return rdlDataColumnGroupingsType;
        }

        /// <summary>
        /// ParentNode is not part of the serialized data, so it stays null here until the owner
        /// assigns it.
        /// </summary>
        protected DataColumnGroupingsType(SerializationInfo info, StreamingContext context)
        {
            this.DataGroupings = (DataGroupingsType)info.GetValue("DataGroupings", typeof(DataGroupingsType));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("DataGroupings", _DataGroupings, typeof(DataGroupingsType));
        }

        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode iReportNode in this.ChildNodes)
            {
                iReportNode.Chinesize(expressionTranslate, dataSetName);
            }
        }

        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode iReportNode in this.ChildNodes)
            {
                iReportNode.DeChinesize(expressionTranslate, dataSetName);
            }
        }
    }
}
