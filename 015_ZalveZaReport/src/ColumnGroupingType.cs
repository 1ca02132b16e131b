/*
 * Converts one column grouping of a matrix between the RDL reader's untyped item array and a typed
 * node, and carries it through .NET binary serialization. The node holds an optional dynamic part,
 * an optional static part, a fixed-header flag and a height. The reading constructor and Create()
 * are the two directions of the conversion. The setters attach children to the tree by setting
 * their ParentNode, and the Matrix setter hands the owning matrix down. Chinesize and DeChinesize
 * walk the children through ChildNodes, dynamic part first.
 */
using System;
using System.Runtime.Serialization;
using System.Web.UI.WebControls;
using System.Collections.Generic;

namespace ZalveZa.Report
{
     [Serializable]
	public class ColumnGroupingType : IReportNode, IHaveHeightNode, ISerializable
    {
        private MatrixType _Matrix;
        /// <summary>
        /// Setting Matrix updates the children attached at that moment. A DynamicColumns assigned
        /// later copies the current _Matrix in its own setter.
        /// </summary>
        public MatrixType Matrix
        {
            get { return _Matrix; }
            set 
            { 
                _Matrix = value;
                // Matrix is pushed to both DynamicColumns and StaticColumns.
                if (_DynamicColumns != null)
                {
                    _DynamicColumns.Matrix = _Matrix;
                }
                if (_StaticColumns != null)
                {
                    _StaticColumns.Matrix = _Matrix;
                }
            }
        }

        private IReportNode _ParentNode;
        public IReportNode ParentNode
        {
            get { return _ParentNode; }
            set { _ParentNode = value; }
        }

        /// <summary>
        /// A new list is built on every read, so callers may change it freely. Missing parts are
        /// skipped, so a grouping with neither part yields an empty list and Chinesize does
        /// nothing.
        /// </summary>
        public List<IReportNode> ChildNodes
        {
            get
            {
                List<IReportNode> childs = new List<IReportNode>();
                if (DynamicColumns != null)
                {
                    childs.Add(DynamicColumns);
                }
                if (StaticColumns != null)
                {
                    childs.Add(StaticColumns);
                }
                return childs;
            }
        }

        private DynamicColumnsRowsType _DynamicColumns;
        public DynamicColumnsRowsType DynamicColumns
        {
            get { return _DynamicColumns; }
            set 
            { 
                // Assigning a child takes ownership: its ParentNode becomes this and it gets the
                // current matrix. Assigning null drops the reference and leaves the old child
                // unchanged.
                _DynamicColumns = value;
                if (_DynamicColumns != null)
                {
                    _DynamicColumns.ParentNode = this;
                    _DynamicColumns.Matrix = _Matrix;
                }
            }
        }

        private bool _FixedHeader;
        public bool FixedHeader
        {
            get { return _FixedHeader; }
            set { _FixedHeader = value; }
        }

        private Unit _Height;
        public Unit Height
        {
            get { return _Height; }
            set { _Height = value; }
        }

        private StaticColumnsType _StaticColumns;
        public StaticColumnsType StaticColumns
        {
            get { return _StaticColumns; }
            set 
            { 
                _StaticColumns = value;
                if (_StaticColumns != null)
                {
                    _StaticColumns.ParentNode = this;
                }
            }
        }

        public ColumnGroupingType()
        {
			EgScreen.TracingTrackingStatistics.Increase();            
        }
        public ColumnGroupingType(IReportNode parentNode)
            : this()
        {
			EgScreen.TracingTrackingStatistics.Increase();            
            ParentNode = parentNode;
        }
        /// <summary>
        /// Items is read by runtime type, not by position. A later item of the same type replaces
        /// an earlier one, and nulls or other types match no branch. Example:
        /// [DynamicColumnsRowsType, null, "1in", StaticColumnsType] sets both parts and Height, and
        /// leaves FixedHeader false.
        /// </summary>
        public ColumnGroupingType(IReportNode parentNode, ZalveZa.RdlReport.ColumnGroupingType rdlColumnGroupingType)
            : this(parentNode)
        {
			EgScreen.TracingTrackingStatistics.Increase();            
            if (rdlColumnGroupingType.Items != null)
            {
                for (int index = 0; index < rdlColumnGroupingType.Items.Length; index++)
                {
                    object item = rdlColumnGroupingType.Items[index];
                    if (item is ZalveZa.RdlReport.DynamicColumnsRowsType)
                    {
                        this.DynamicColumns = new DynamicColumnsRowsType(this, (ZalveZa.RdlReport.DynamicColumnsRowsType)item);
                    }
                    else if (item is bool)
                    {
                        this.FixedHeader = (bool)item;
                    }
                    else if (item is string)
                    {
                        // The height string is parsed by the Unit constructor, which throws for
                        // text it cannot read as a unit.
                        this.Height = new Unit((string)item);
                    }
                    else if (item is ZalveZa.RdlReport.StaticColumnsType)
                    {
                        this.StaticColumns = new StaticColumnsType(this, (ZalveZa.RdlReport.StaticColumnsType)item);
                    }
                }
            }
        }

        internal ZalveZa.RdlReport.ColumnGroupingType Create()
        {
            ZalveZa.RdlReport.ColumnGroupingType rdlColumnGroupingType = new ZalveZa.RdlReport.ColumnGroupingType();

            // Create always writes four slots in a fixed order. A false FixedHeader, an empty
            // Height or a missing part goes out as null. Reading null back matches nothing, so
            // FixedHeader returns as false and the round trip stays consistent.
            if(_FixedHeader)
            {
                rdlColumnGroupingType.Items = new object[] 
                {
                    _DynamicColumns == null ? null : _DynamicColumns.Create(),
                    _FixedHeader,
                    this.Height.IsEmpty ? null : this.Height.ToString(),
                    _StaticColumns == null ? null : _StaticColumns.Create() 
                };
            }
            else
            { 
                rdlColumnGroupingType.Items = new object[] 
                {
                    _DynamicColumns == null ? null : _DynamicColumns.Create(),
                    null,
                    this.Height.IsEmpty ? null : this.Height.ToString(),
                    _StaticColumns == null ? null : _StaticColumns.Create() 
                };
            }
            return rdlColumnGroupingType;
        }

        #region "ISerializable Members"
        /// <summary>
        /// Values are restored through the property setters, so restored children get ParentNode =
        /// this. Matrix is not stored, so DynamicColumns receives null here until the owner assigns
        /// Matrix again.
        /// </summary>
        protected ColumnGroupingType(SerializationInfo info, StreamingContext context)
        {
			EgScreen.TracingTrackingStatistics.Increase();			
            this.DynamicColumns = (DynamicColumnsRowsType)info.GetValue("DynamicColumns", typeof(DynamicColumnsRowsType));
            this.FixedHeader = (bool)info.GetValue("FixedHeader", typeof(bool));
            this.Height = (System.Web.UI.WebControls.Unit)info.GetValue("Height", typeof(System.Web.UI.WebControls.Unit));
            this.StaticColumns = (StaticColumnsType)info.GetValue("StaticColumns", typeof(StaticColumnsType));
        }
        /// <summary>
        /// The four key names must match those read in the serialization constructor. ParentNode
        /// and Matrix are not written.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("DynamicColumns", this._DynamicColumns, typeof(DynamicColumnsRowsType)); 
            info.AddValue("FixedHeader", this._FixedHeader, typeof(bool)); 
            info.AddValue("Height", this.Height, typeof(System.Web.UI.WebControls.Unit)); 
            info.AddValue("StaticColumns", this._StaticColumns, typeof(StaticColumnsType)); 
        }
    #endregion
		#region IChinesize Members

		/// <summary>
		/// Forwards the same translator and data set name to each child in ChildNodes order.
		/// </summary>
		public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
		{
			foreach (IReportNode reportNode in this.ChildNodes)
			{
				reportNode.Chinesize(expressionTranslate, dataSetName);
			}
		}

		public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
		{
			foreach (IReportNode reportNode in this.ChildNodes)
			{
				reportNode.DeChinesize(expressionTranslate, dataSetName);
			}
		}
     
		#endregion
    }
}
