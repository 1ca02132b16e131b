/*
 * A report tree node that wraps at most one DataGroupingsType and keeps parent links in both
 * directions. The DataGroupings setter points the child's ParentNode back at this node, ChildNodes
 * exposes that child for tree walks, and the Chinesize and DeChinesize calls pass straight down to
 * it. Create turns the node back into its RDL form, and serialization stores only the groupings.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime;

namespace ZalveZa.Report
{
    [Serializable]
    public class DataRowGroupingsType : IReportNode, IChinesize, ISerializable
    {
        /// <summary>
        /// Not written by GetObjectData, so after deserialization it is null until some caller sets
        /// it.
        /// </summary>
        private IReportNode _ParentNode;
        private DataGroupingsType _DataGroupings;

        public IReportNode ParentNode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._ParentNode;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._ParentNode = value;
            }
        }

        /// <summary>
        /// Returns a new list on every read, holding either zero or one node. Adding to or removing
        /// from the returned list does not change this node.
        /// </summary>
        public List<IReportNode> ChildNodes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                List<IReportNode> irns = new List<IReportNode>();
                if (this._DataGroupings != null)
                {
                    irns.Add(this._DataGroupings);
                }
                return irns;
            }
        }

        /// <summary>
        /// Setting a non-null value also sets that value's ParentNode to this node. Setting null
        /// does not clear the ParentNode of the previously held groupings.
        /// </summary>
        public DataGroupingsType DataGroupings
        {
            [System.Runtime.CompilerServices.MethodImpl

 (System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._DataGroupings;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._DataGroupings = value;
                if (this._DataGroupings != null)
                {
                    this._DataGroupings.ParentNode = this;
                }
            }
        }

        public DataRowGroupingsType()
            : base()
        { }

        public DataRowGroupingsType(IReportNode parentNode)
            : this()
        {
            this.ParentNode = parentNode;
        }

        /// <summary>
        /// Chains through this(parentNode) and then this(), so ParentNode is set before the items
        /// are read. Only items that are RDL DataGroupingsType objects are used, and the last one
        /// wins. The child is built with this node as its parent, and the setter assigns the same
        /// parent link again.
        /// </summary>
        public DataRowGroupingsType(IReportNode parentNode, ZalveZa.RdlReport.DataRowGroupingsType rdlDataRowGroupingsType)
            : this(parentNode)
        {
            if (rdlDataRowGroupingsType.Items != null)
            {
                for (int i = 0; i < rdlDataRowGroupingsType.Items.Length; i++)
                {
                    object o = rdlDataRowGroupingsType.Items[i];
                    if (o is ZalveZa.RdlReport.DataGroupingsType)
                    {
                        this.DataGroupings = new DataGroupingsType(this, (ZalveZa.RdlReport.DataGroupingsType)o);
                    }
                }
            }
        }

        /// <summary>
        /// Always produces an Items array with exactly one entry. That entry is null when there are
        /// no groupings, so a null _DataGroupings gives { null } and not an empty array.
        /// </summary>
        internal ZalveZa.RdlReport.DataRowGroupingsType Create()
        {
            ZalveZa.RdlReport.DataRowGroupingsType rdlDataRowGroupingsType = new ZalveZa.RdlReport.DataRowGroupingsType();
            rdlDataRowGroupingsType.Items = new object[] { (this._DataGroupings == null ? null : this._DataGroupings.Create()) };
            return rdlDataRowGroupingsType;
        }

        #region ISerialiable Members
        /// <summary>
        /// Assigns through the property rather than the field, so the deserialized groupings get
        /// their ParentNode set back to this node.
        /// </summary>
        protected DataRowGroupingsType(SerializationInfo info, StreamingContext context)
            : base()
        {
            this.DataGroupings = (DataGroupingsType)info.GetValue("DataGroupings", typeof(DataGroupingsType));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("DataGroupings", this._DataGroupings, typeof(DataGroupingsType));
        }
        #endregion

        #region IChineseTranslate Members
        /// <summary>
        /// Passes the same translator and data set name unchanged to every child. With no groupings
        /// the loop does nothing.
        /// </summary>
        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode irn in this.ChildNodes)
            {
                irn.Chinesize(expressionTranslate, dataSetName);
            }
        }

        /// <summary>
        /// Mirrors Chinesize over the same children, so both walks reach the same nodes.
        /// </summary>
        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode irn in this.ChildNodes)
            {
                irn.DeChinesize(expressionTranslate, dataSetName);
            }
        }
        #endregion

    }
}
