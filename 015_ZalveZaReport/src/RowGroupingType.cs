/*
 * Models a matrix row-grouping node that holds optional dynamic and static row children, a
 * fixed-header flag and a width, and converts to and from the RDL row-grouping element. Building
 * from RDL sorts the element's untyped Items by their runtime type, and Create writes them back as
 * a fixed four-slot array. The DynamicRows, StaticRows and Matrix setters point each child's
 * ParentNode at this node and give it this node's matrix, so the owning collection only needs to
 * set Matrix here for it to reach both children. Chinesize and DeChinesize walk ChildNodes,
 * dynamic rows first.
 */
namespace ZalveZa.Report
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using System.Web.UI.WebControls;

    [Serializable]
    public class RowGroupingType : IReportNode, IChinesize, IHaveWidthNode, ISerializable
    {
        // Fields
        private MatrixType _Matrix;
        /// <summary>
        /// Not serialized; it is set again by the collection this node is added to.
        /// </summary>
        private IReportNode _ParentNode;
        private DynamicColumnsRowsType _DynamicRows;
        private bool _FixedHeader;
        private StaticRowsType _StaticRows;
        /// <summary>
        /// A default Unit is empty, and Create writes an empty width as "0pt".
        /// </summary>
        private Unit _Width;

        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RowGroupingType()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RowGroupingType(IReportNode parentNode) : this()
        {
            this.ParentNode = parentNode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RowGroupingType(IReportNode parentNode, ZalveZa.RdlReport.RowGroupingType rdlRowGroupingType) : this(parentNode)
        {
            // Items are routed by runtime type, not by position: a bool is the fixed-header flag
            // and a string is the width. Other types are skipped, and a later item of the same
            // type overwrites an earlier one.
            if (rdlRowGroupingType.Items != null)
            {
                for (int i = 0; i < rdlRowGroupingType.Items.Length; i++)
                {
                    object item = ((object[]) rdlRowGroupingType.Items)[i];
                    if (item is ZalveZa.RdlReport.DynamicColumnsRowsType)
                    {
                        // Assigned to the field, skipping the DynamicRows setter; the child
                        // constructor receives this as its parent. StaticRows below goes through
                        // its setter instead.
                        this._DynamicRows = new DynamicColumnsRowsType(this, (ZalveZa.RdlReport.DynamicColumnsRowsType) item);
                    }
                    else if (item is bool)
                    {
                        this._FixedHeader = (bool) item;
                    }
                    else if (item is ZalveZa.RdlReport.StaticRowsType)
                    {
                        this.StaticRows = new StaticRowsType(this, (ZalveZa.RdlReport.StaticRowsType) item);
                    }
                    else if (item is string)
                    {
                        // Unit parses a measure string such as "2.5in".
                        this.Width = new Unit((string) item);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ZalveZa.RdlReport.RowGroupingType Create()
        {
            ZalveZa.RdlReport.RowGroupingType result = new ZalveZa.RdlReport.RowGroupingType();
            // Items always has four slots in this order: dynamic rows, fixed-header flag, static
            // rows, width. When FixedHeader is false the flag slot is null rather than false, and
            // absent children are null as well.
            if (this._FixedHeader)
            {
                // Width example: an empty Unit becomes "0pt", while new Unit("2.5in") becomes its
                // ToString form, "2.5in".
                result.Items = new object[] { (this._DynamicRows == null) ? null : this._DynamicRows.Create(), this._FixedHeader, (this._StaticRows == null) ? null : this._StaticRows.Create(), this.Width.IsEmpty ? "0pt" : this.Width.ToString() };
            }
            else
            {
                result.Items = new object[] { (this._DynamicRows == null) ? null : this._DynamicRows.Create(), null, (this._StaticRows == null) ? null : this._StaticRows.Create(), this.Width.IsEmpty ? "0pt" : this.Width.ToString() };
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected RowGroupingType(SerializationInfo info, StreamingContext context)
        {
            // Goes through the setters, so restored children are linked back to this node.
            // ParentNode and Matrix are not in the stream and stay null until an owner sets them.
            this.DynamicRows = (DynamicColumnsRowsType) info.GetValue("DynamicRows", typeof(DynamicColumnsRowsType));
            this.FixedHeader = (bool) info.GetValue("FixedHeader", typeof(bool));
            this.StaticRows = (StaticRowsType) info.GetValue("StaticRows", typeof(StaticRowsType));
            this.Width = (Unit) info.GetValue("Width", typeof(Unit));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Keys must match the ones the serialization constructor reads.
            info.AddValue("DynamicRows", this._DynamicRows, typeof(DynamicColumnsRowsType));
            info.AddValue("FixedHeader", this._FixedHeader, typeof(bool));
            info.AddValue("StaticRows", this._StaticRows, typeof(StaticRowsType));
            info.AddValue("Width", this.Width, typeof(Unit));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            // Visits dynamic rows before static rows; ChildNodes leaves out missing children.
            foreach (IReportNode node in this.ChildNodes)
            {
                node.Chinesize(expressionTranslate, dataSetName);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in this.ChildNodes)
            {
                node.DeChinesize(expressionTranslate, dataSetName);
            }
        }

        // Properties
        public List<IReportNode> ChildNodes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A new list is built on each call, so changing it does not change this node.
                List<IReportNode> list = new List<IReportNode>();
                if (this.DynamicRows != null)
                {
                    list.Add(this.DynamicRows);
                }
                if (this.StaticRows != null)
                {
                    list.Add(this.StaticRows);
                }
                return list;
            }
        }

        public DynamicColumnsRowsType DynamicRows
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._DynamicRows;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Links the new child to this node and gives it the current matrix. Assigning null
                // only clears the field; the previous child keeps its links.
                this._DynamicRows = value;
                if (this._DynamicRows != null)
                {
                    this._DynamicRows.ParentNode = this;
                    this._DynamicRows.Matrix = this._Matrix;
                }
            }
        }

        public bool FixedHeader
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._FixedHeader;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._FixedHeader = value;
            }
        }

        public MatrixType Matrix
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Matrix;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Matrix is pushed to both DynamicRows and StaticRows.
                this._Matrix = value;
                // A child that is null now gets the matrix later, when it is assigned through its
                // setter.
                if (this._DynamicRows != null)
                {
                    this._DynamicRows.Matrix = this._Matrix;
                }
                if (this._StaticRows != null)
                {
                    this._StaticRows.Matrix = this._Matrix;
                }
            }
        }

        public IReportNode ParentNode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ParentNode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._ParentNode = value;
            }
        }

        public StaticRowsType StaticRows
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._StaticRows;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._StaticRows = value;
                if (this._StaticRows != null)
                {
                    // Same linking as DynamicRows, so a newly attached static-rows child sees the
                    // current matrix at once.
                    this._StaticRows.ParentNode = this;
                    this._StaticRows.Matrix = this._Matrix;
                }
            }
        }

        public Unit Width
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Width;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._Width = value;
            }
        }
    }
}
