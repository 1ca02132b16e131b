/*
 * Models a subtotal of an RDL grouping as a node in the report tree. It holds an optional
 * ReportItems child, keeps that child's parent link pointing back to itself, and exposes the child
 * through ChildNodes so that tree-wide operations reach it. The RDL constructor copies values
 * according to their runtime type, and the ISerializable members save and restore five values. The
 * two translation methods pass their arguments straight down to the child.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZalveZa.Report
{
    [Serializable]
    public partial class SubtotalType : IReportNode, IChinesize, IReportItemContainer, ISerializable
    {
        #region Attributes

        private string _DataElementName;

        private SubtotalTypeDataElementOutput _DataElementOutput;

        private SubtotalTypePosition _Position;

        private ReportItemsType _ReportItems;

        private StyleType _Style;
        #endregion

        #region Properties

        public string DataElementName
        {
            get { return _DataElementName; }
            set { _DataElementName = value; }
        }

        public SubtotalTypeDataElementOutput DataElementOutput
        {
            get { return _DataElementOutput; }
            set { _DataElementOutput = value; }
        }

        public SubtotalTypePosition Position
        {
            get { return _Position; }
            set { _Position = value; }
        }

        public ReportItemsType ReportItems
        {
            get { return _ReportItems; }
            set 
            { 
                // Assigning a ReportItemsType also makes this subtotal its parent, so every path
                // that sets the property, including deserialization, keeps the back-link
                // consistent. Assigning null clears the field without touching the old child.
                _ReportItems = value; 

                if (_ReportItems != null)
                {
                    _ReportItems.ParentNode = this;
                }
            }
        }

        public StyleType Style
        {
            get { return _Style; }
            set { _Style = value; }
        }

        private IReportNode _ParentNode;

        public IReportNode ParentNode
        {
            get { return _ParentNode; }
            set { _ParentNode = value; }
        }

        /// <summary>
        /// Builds a new list on each call that holds the ReportItems child, or nothing when it is
        /// null. Changes to the returned list do not affect the subtotal.
        /// </summary>
        public List<IReportNode> ChildNodes
        {
            get
            {
                List<IReportNode> cl = new List<IReportNode>();

                if (this.ReportItems != null) cl.Add(this.ReportItems);

                return cl;
            }
        }
        #endregion

        public SubtotalType() { }
        public SubtotalType(IReportNode parentNode) : this()
        {
            ParentNode = parentNode;
        }

        /// <summary>
        /// Unlike SubreportType, this constructor does not check the RDL object for null, so it
        /// must be given one. Items are dispatched by runtime type instead of by element name, and
        /// if two items share a type, such as two strings, the later one wins.
        /// </summary>
        public SubtotalType(IReportNode parentNode, ZalveZa.RdlReport.SubtotalType rdlSubtotalType) : this(parentNode)
        {
            if (rdlSubtotalType.Items != null)
                for (int i = 0; i < rdlSubtotalType.Items.Length; i++)
                {
                    object o = ((object[])rdlSubtotalType.Items)[i];

                    // Any string is taken as DataElementName, because it is the only string-valued
                    // element handled here.
                    if (o is string)
                    {
                        this.DataElementName = (string)o;
                    }
                    else if (o is ZalveZa.RdlReport.SubtotalTypeDataElementOutput)
                    {
                        this.DataElementOutput = (SubtotalTypeDataElementOutput)o;
                    }
                    else if (o is ZalveZa.RdlReport.SubtotalTypePosition)
                    {
                        this.Position = (SubtotalTypePosition)o;
                    }
                    else if (o is ZalveZa.RdlReport.ReportItemsType)
                    {
                        // The child is created with this subtotal as its parent, and the
                        // ReportItems setter then sets the same link again.
                        this.ReportItems = new ReportItemsType(this, (ZalveZa.RdlReport.ReportItemsType)o);
                    }
                    else if (o is ZalveZa.RdlReport.StyleType)
                    {
                        this.Style = new StyleType((ZalveZa.RdlReport.StyleType)o);
                    }
                }
        }

        /// <summary>
        /// ParentNode is not among the saved keys, so a restored subtotal has no parent until one
        /// is assigned. ReportItems still gets its link back through the setter.
        /// </summary>
        protected SubtotalType(SerializationInfo info, StreamingContext context)
        {
            this.DataElementName = (string)info.GetValue("DataElementName", typeof(string));
            this.DataElementOutput = (SubtotalTypeDataElementOutput)info.GetValue("DataElementOutput", typeof(SubtotalTypeDataElementOutput));
            this.Position = (SubtotalTypePosition)info.GetValue("Position", typeof(SubtotalTypePosition));
            this.ReportItems = (ReportItemsType)info.GetValue("ReportItems", typeof(ReportItemsType));
            this.Style = (StyleType)info.GetValue("Style", typeof(StyleType));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("DataElementName", this._DataElementName, typeof(string));
            info.AddValue("DataElementOutput", this._DataElementOutput, typeof(SubtotalTypeDataElementOutput));
            info.AddValue("Position", this._Position, typeof(SubtotalTypePosition));
            info.AddValue("ReportItems", this._ReportItems, typeof(ReportItemsType));
            info.AddValue("Style", this._Style, typeof(StyleType));
        }

        #region Chinesize

        /// <summary>
        /// Visits only the direct children from ChildNodes and relies on each child to recurse
        /// further. DeChinesize follows the same path.
        /// </summary>
        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode n in this.ChildNodes)
            {
                n.Chinesize(expressionTranslate, dataSetName);
            }
        }

        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode n in this.ChildNodes)
            {
                n.DeChinesize(expressionTranslate, dataSetName);
            }
        }
        #endregion
    }
}
