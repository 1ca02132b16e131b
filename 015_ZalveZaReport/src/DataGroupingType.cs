/*
 * Models one data grouping node of a data region, converted to and from
 * RdlReport.DataGroupingType. It holds a nested DataGroupings list, a Grouping, a Sorting list,
 * custom properties and the Static and Subtotal flags. The RDL form keeps these as two parallel
 * arrays, Items and ItemsElementName, where the name at index i says what Items[i] is. The
 * constructor reads them by that pairing and Create writes them back in a fixed order. The setters
 * for DataGroupings and Grouping point the child's ParentNode at this node, so parent links hold
 * after building or deserializing.
 */
using System; 
using System.Collections.Generic; 
using System.Runtime.Serialization; 
using ZalveZa.RdlReport;

namespace ZalveZa.Report
{
    [Serializable]
    public class DataGroupingType : IReportNode, IChinesize, ISerializable
    {
        /// <summary>
        /// This field is not serialized. It is set only by a constructor that takes a parent, or by
        /// the containing collection when it adopts this node.
        /// </summary>
        private IReportNode _ParentNode;
        private CustomPropertiesType _CustomProperties;
        private DataGroupingsType _DataGroupings;
        private GroupingType _Grouping;
        private SortingType _Sorting;
        private Boolean _Static;
        private Boolean _Subtotal;

        public IReportNode ParentNode
        {
            get { return _ParentNode; }
            set { _ParentNode = value; }
        }

        /// <summary>
        /// Grouping and nested DataGroupings are listed as children. The translation methods handle
        /// Sorting separately, while CustomProperties are never translated.
        /// </summary>
        public List<IReportNode> ChildNodes
        {
            get
            {
                List<IReportNode> list = new List<IReportNode>();
                if (_Grouping != null) list.Add(_Grouping);
                if (_DataGroupings != null) list.Add(_DataGroupings);
                return list;
            }
        }

        public CustomPropertiesType CustomProperties
        {
            get { return _CustomProperties; }
            set { _CustomProperties = value; }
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

        public GroupingType Grouping
        {
            get { return _Grouping; }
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
        /// Sorting is kept outside ChildNodes and its setter sets no parent link; the translation
        /// methods call it directly.
        /// </summary>
        public SortingType Sorting
        {
            get { return _Sorting; }
            set { _Sorting = value; }
        }

        /// <summary>
        /// Static and Subtotal stay false when the RDL data has no entry for them.
        /// </summary>
        public Boolean Static
        {
            get { return _Static; }
            set { _Static = value; }
        }

        public Boolean Subtotal
        {
            get { return _Subtotal; }
            set { _Subtotal = value; }
        }

        public DataGroupingType()
        {
        }

        public DataGroupingType(IReportNode parentNode)
            : this()
        {
            _ParentNode = parentNode;
        }

        public DataGroupingType(IReportNode parentNode, RdlReport.DataGroupingType rdlDataGroupingType)
            : this(parentNode)
        {
            if (rdlDataGroupingType.Items != null)
            {
                // Each ItemsElementName entry names the kind of the Items element at the same
                // index, and that kind picks the cast below. A later entry of the same kind
                // replaces an earlier one.
                for (int i = 0; i < rdlDataGroupingType.ItemsElementName.Length; i++)
                {
                    object item = rdlDataGroupingType.Items[i];
                    switch (rdlDataGroupingType.ItemsElementName[i])
                    {
                        // Action entries are read past and not stored, so Create does not write
                        // them back.
                        case ItemsChoiceType28.Action:
                            break;
                        case ItemsChoiceType28.CustomProperties:
                            CustomProperties = new CustomPropertiesType((RdlReport.CustomPropertiesType)item);
                            break;
                        case ItemsChoiceType28.DataGroupings:
                            DataGroupings = new DataGroupingsType(this, (RdlReport.DataGroupingsType)item);
                            break;
                        case ItemsChoiceType28.Grouping:
                            Grouping = new GroupingType(this, (RdlReport.GroupingType)item);
                            break;
                        case ItemsChoiceType28.Sorting:
                            Sorting = new SortingType((RdlReport.SortingType)item);
                            break;
                        case ItemsChoiceType28.Static:
                            // The flags arrive boxed in the object array and are unboxed here.
                            Static = (Boolean)item;
                            break;
                        case ItemsChoiceType28.Subtotal:
                            Subtotal = (Boolean)item;
                            break;
                    }
                }
            }
        }

        internal RdlReport.DataGroupingType Create()
        {
            RdlReport.DataGroupingType rdlDataGroupingType = new RdlReport.DataGroupingType();
            // All six slots are always written, in the same order as the names below. Absent parts
            // become null, and an empty Sorting is written as null just like a missing one. For
            // example, a node with only Grouping set and Static true yields Items [null, null,
            // grouping, null, true, false].
            rdlDataGroupingType.Items = new object[] { CustomProperties == null ? null : CustomProperties.Create()
                                                      ,_DataGroupings == null ? null : _DataGroupings.Create()
                                                      ,_Grouping == null ? null : _Grouping.Create()
                                                      ,_Sorting == null ||_Sorting.Count==0 ? null :_Sorting.Create()
                                                      ,_Static
                                                      ,_Subtotal};

            // This array must stay index-aligned with Items above. Each name labels the element at
            // the same position, so reordering one array without the other mislabels the values.
            rdlDataGroupingType.ItemsElementName = new ItemsChoiceType28[] { ItemsChoiceType28.CustomProperties
                                                                            ,ItemsChoiceType28.DataGroupings
                                                                            ,ItemsChoiceType28.Grouping
                                                                            ,ItemsChoiceType28.Sorting
                                                                            ,ItemsChoiceType28.Static
                                                                            ,ItemsChoiceType28.Subtotal};
            return rdlDataGroupingType;
        }

        /// <summary>
        /// Reads every key that GetObjectData writes. DataGroupings and Grouping go through their
        /// setters, so each restored child gets this node as its parent again.
        /// </summary>
        protected DataGroupingType(SerializationInfo info, StreamingContext context)
        {
            this.CustomProperties = (CustomPropertiesType)info.GetValue("CustomProperties", typeof(CustomPropertiesType));
            this.DataGroupings = (DataGroupingsType)info.GetValue("DataGroupings", typeof(DataGroupingsType));
            this.Grouping = (GroupingType)info.GetValue("Grouping", typeof(GroupingType));
            this.Sorting = (SortingType)info.GetValue("Sorting", typeof(SortingType));
            _Static = (Boolean)info.GetValue("Static", typeof(Boolean));
            _Subtotal = (Boolean)info.GetValue("Subtotal", typeof(Boolean));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("CustomProperties", _CustomProperties, typeof(CustomPropertiesType));
            info.AddValue("DataGroupings", _DataGroupings, typeof(DataGroupingsType));
            info.AddValue("Grouping", _Grouping, typeof(GroupingType));
            info.AddValue("Sorting", _Sorting, typeof(SortingType));
            info.AddValue("Static", _Static, typeof(Boolean));
            info.AddValue("Subtotal", _Subtotal, typeof(Boolean));
        }

        /// <summary>
        /// Visits Grouping, then nested DataGroupings, then Sorting, passing the same translator
        /// and data set name to each.
        /// </summary>
        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode iReportNode in this.ChildNodes)
            {
                iReportNode.Chinesize(expressionTranslate, dataSetName);
            }
            if (_Sorting != null)
            {
                _Sorting.Chinesize(expressionTranslate, dataSetName);
            }
        }

        /// <summary>
        /// Walks the same nodes in the same order as Chinesize, calling DeChinesize on each.
        /// </summary>
        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode iReportNode in this.ChildNodes)
            {
                iReportNode.DeChinesize(expressionTranslate, dataSetName);
            }
            if (_Sorting != null)
            {
                _Sorting.DeChinesize(expressionTranslate, dataSetName);
            }
        }
    }
}
