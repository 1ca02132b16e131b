/*
 * Holds dynamic categories made of a grouping, a label and a sorting, placed in the report tree
 * under a parent node. It converts from and to the generated
 * ZalveZa.RdlReport.DynamicCategoriesType, whose Items array mixes these parts without element
 * names. The converting constructor separates the parts by runtime type, and Create rebuilds them
 * in a fixed slot order. Grouping is the only child node, so a tree walk reaches the sorting only
 * through the explicit calls in Chinesize and DeChinesize.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZalveZa.Report
{
    [Serializable()]
    public class DynamicCategoriesType: IReportNode, IChinesize, ISerializable
    {
        #region Private Field

        /// <summary>
        /// Set through a constructor or the property. It is not serialized, so a deserialized
        /// instance has no parent until one is assigned.
        /// </summary>
        private IReportNode _ParentNode;
        private GroupingType _Grouping;
        private string _Label;
        private SortingType _Sorting; 

        #endregion

        #region Public Property Get/Set

        /// <summary>
        ///父对象
        /// </summary>
        public IReportNode ParentNode
        {
            get { return _ParentNode; }
            set { _ParentNode = value; }
        }

        /// <summary>
        ///子对象
        /// </summary>
        public List< IReportNode> ChildNodes
        {
            // A new list is built on each call and holds at most the grouping; the label and the
            // sorting are never children.
            get 
            {
                List<IReportNode> lstChildNodes = new List<IReportNode>();
                if (this._Grouping != null)
                {
                    lstChildNodes.Add(this._Grouping);
                }

                return lstChildNodes;
            }
        }
        
        /// <summary>
        ///分组信息
        /// </summary>
        public GroupingType Grouping
        {
            get { return _Grouping; }
            // Assigning a grouping links it back to this node, replacing whatever parent the
            // grouping had before.
            set 
            { 
                _Grouping = value;
                if (_Grouping != null)
                {
                    _Grouping.ParentNode = this;
                }
            }
        }
        
        /// <summary>
        ///标签名
        /// </summary>
        public string Label
        {
            get { return _Label; }
            set { _Label = value; }
        }
        
        /// <summary>
        ///排序信息
        /// </summary>
        public SortingType Sorting
        {
            get { return _Sorting; }
            set { _Sorting = value; }
        }
        #endregion
	    
        #region Ctor
        public DynamicCategoriesType()
        {
        }
        
        /// <summary>
        /// Chains to the parameterless constructor and records only the parent; all parts stay
        /// null.
        /// </summary>
        public DynamicCategoriesType(IReportNode parentNode)
            :this()
        {
            this._ParentNode = parentNode;
        }
        /// <summary>
        /// The chained constructor stores the parent before any grouping is built, and each
        /// grouping is constructed with this node as its parent.
        /// </summary>
        public DynamicCategoriesType(IReportNode parentNode, ZalveZa.RdlReport.DynamicCategoriesType rdlDynamicCategoriesType)
            :this(parentNode)
        {
            if (rdlDynamicCategoriesType.Items != null)
            {
                for (int i = 0; i < ((object[])rdlDynamicCategoriesType.Items).Length; i++)
                {
                    object objItem = ((object[])rdlDynamicCategoriesType.Items)[i];

                    // Any string item is taken as the label, since the label is the only string
                    // part; with several strings, the last one wins. Unknown item types are
                    // skipped.
                    if (objItem is ZalveZa.RdlReport.GroupingType)
                    {
                        this.Grouping = new GroupingType(this, (ZalveZa.RdlReport.GroupingType)objItem);
                    }
                    else if (objItem is string)
                    {
                        this.Label = (string)objItem;
                    }
                    else if (objItem is ZalveZa.RdlReport.SortingType)
                    {
                        this.Sorting = new SortingType((ZalveZa.RdlReport.SortingType)objItem);
                    }
                }
            }
        }
        #endregion

        #region Function
        internal ZalveZa.RdlReport.DynamicCategoriesType Create()
        {
            ZalveZa.RdlReport.DynamicCategoriesType rdlDynamicCategoriesType = new ZalveZa.RdlReport.DynamicCategoriesType();
            // The slot order is grouping, label, sorting. An absent grouping is written as null,
            // and so is a sorting that is null or has a Count of 0.
            rdlDynamicCategoriesType.Items = new object[3]
            {
                this._Grouping == null ? (object)null : (object)this._Grouping.Create(),
                this._Label, 
                (object) this._Sorting == null || this._Sorting.Count == 0 ? (object) null : (object) this._Sorting.Create()
            };
            return rdlDynamicCategoriesType;
        }
        #endregion

        #region ISerializable members

        /// <summary>
        /// Constructor to support serialization.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        protected DynamicCategoriesType(SerializationInfo info, StreamingContext context)
        {
            // Grouping is set through its property so that it links back to this node; ParentNode
            // itself is not serialized and is not restored.
            this.Grouping = (GroupingType)info.GetValue("Grouping", typeof(GroupingType));
            // Label and sorting are written straight into their fields, because neither needs a
            // link back to this node.
            this._Label = (string)info.GetValue("Label", typeof(string));
            this._Sorting = (SortingType)info.GetValue("Sorting", typeof(SortingType));
        }

        /// <summary>
        /// Method getting object data to provide proper serialization.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Grouping", this._Grouping, typeof(GroupingType));
            info.AddValue("Label", this._Label, typeof(string));
            info.AddValue("Sorting", this._Sorting, typeof(SortingType));
        }
        #endregion

        #region IChinesize Members

        /// <summary>
        /// Translates the grouping through ChildNodes and then the sorting; the label string is
        /// left unchanged. DeChinesize below applies its call to the same parts in the same order.
        /// </summary>
        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in this.ChildNodes)
            {
                node.Chinesize(expressionTranslate, dataSetName);
            }
            if (this._Sorting != null)
            {
                this._Sorting.Chinesize(expressionTranslate, dataSetName);
            }
        }

        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in this.ChildNodes)
            {
                node.DeChinesize(expressionTranslate, dataSetName);
            }
            if (this._Sorting != null)
            {
                this._Sorting.DeChinesize(expressionTranslate, dataSetName);
            }
        }

        #endregion
    }
}
