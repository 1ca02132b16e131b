/*
 * Keeps the ordered report items of a report or grouping element and converts them to and from the
 * RdlReport.ReportItemsType serialization form. The RDL constructor wraps each RDL item in its
 * matching ReportItem subclass, and Create turns each item back into its RDL object in list order.
 * Add and Insert attach an item by setting its ParentNode, Parent and UndoEngine. They, Remove and
 * RemoveAt also record undo units, which Undo reverses. The Owner and UndoEngine setters push
 * their new value down to the items already held, and Width and Height give the items' right and
 * bottom extent in centimetres.
 */
using System;
using System.IO;
using System.Web;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using ZalveZa.RdlReport;
using ZalveZa.Report.Util;

namespace ZalveZa.Report
{
    /// <summary>
    /// The set of report items that are to appear in this report or in the parent grouping element.
    /// </summary>
    [Serializable]
    public class ReportItemsType : UndoUnitItem, IReportNode, IList<ReportItem>,ISerializable, IChinesize, ICollection
    {
        /// <summary>
        /// Report item given to each held item as its Parent; set through Owner, which also updates
        /// items already in the list.
        /// </summary>
        private ReportItemBase _Owner;
        private IReportNode _ParentNode;
        /// <summary>
        /// Backing list of the items in insertion order; the constructors create it.
        /// </summary>
        private List<ReportItem> items;

        /// <summary>
        /// Owner report item.
        /// </summary>
        public ReportItemBase Owner
        {
            get { return _Owner; }
            set
            {
                // The new owner is pushed to the items already held so their Parent matches Owner;
                // items added later get it in Add, Insert or the indexer setter.
                _Owner = value;
                if (items != null)
                {
                    foreach (ReportItem item in items)
                    {
                        item.Parent = _Owner;
                    }
                }
            }
        }

        public override UndoEngine UndoEngine
        {
            get
            {
                return base.UndoEngine;
            }
            set
            {
                // The base engine is set first, then each held item gets that same engine, so the
                // items and the collection use one undo engine.
                base.UndoEngine = value;
                if (items != null)
                {
                    foreach (ReportItem reportItem in items)
                    {
                        reportItem.UndoEngine = base.UndoEngine;
                    }
                }
            }
        }

        /// <summary>
        /// Reverses a recorded change after the base class handles it: an Add is undone by removing
        /// action.NewMember, and a Remove by reinserting action.LastMember at action.Index, the
        /// position Remove read before deleting. Other action types only reach the base call.
        /// </summary>
        public override void Undo(ChangeAction action)
        {
            base.Undo(action);
            switch (action.ActionType)
            {
                case ChangeActionType.Add:
                    Remove((ReportItem)action.NewMember);
                    break;
                case ChangeActionType.Remove:
                    Insert(action.Index, (ReportItem)action.LastMember);
                    break;
            }
        }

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
        /// Builds a new list on each read, so changing the returned list does not change this
        /// collection; item order is kept.
        /// </summary>
        public System.Collections.Generic.List<IReportNode> ChildNodes
        {
            get
            {
                System.Collections.Generic.List<IReportNode> childNodes = new System.Collections.Generic.List<IReportNode>();
                if (this.items != null)
                {
                    foreach (ReportItem item in this.items)
                    {
                        childNodes.Add(item);
                    }
                }
                return childNodes;
            }
        }

        /// <summary>
        /// No parent and no RDL source, so the collection starts empty.
        /// </summary>
        public ReportItemsType() : this(null, null) { }
        
        public ReportItemsType(IReportNode parentNode)
            : this(parentNode, null)
        {
            ParentNode = parentNode;
        }
        
        public ReportItemsType(IReportNode parentNode, RdlReport.ReportItemsType rdlReportItemsType)
        {
            // _Created stays false while the constructor adds the wrapped items and is set true
            // only after all of them are added.
            _Created = false;
            items = new List<ReportItem>();
            ParentNode = parentNode;
            // A null source, or a source whose Items is null, leaves the collection empty.
            if (rdlReportItemsType != null && rdlReportItemsType.Items != null)
            {
                for (int i = 0; i < rdlReportItemsType.Items.Length; i++)
                {
                    object o = rdlReportItemsType.Items[i];
                    // Each RDL object is matched by its runtime type and wrapped with this
                    // collection as its parent node; an object of any other type is skipped
                    // without error.
                    if (o is RdlReport.ChartType)
                    {
                        ChartType chartType = new ChartType(this, (RdlReport.ChartType)o);
                        Add(chartType);
                    }
                    else if (o is RdlReport.CustomReportItemType)
                    {
                        CustomReportItemType customReportItemType = new CustomReportItemType(this, (RdlReport.CustomReportItemType)o);
                        Add(customReportItemType);
                    }
                    else if (o is RdlReport.ImageType)
                    {
                        ImageType imageType = new ImageType(this, (RdlReport.ImageType)o);
                        Add(imageType);
                    }
                    else if (o is RdlReport.LineType)
                    {
                        LineType lineType = new LineType(this, (RdlReport.LineType)o);
                        Add(lineType);
                    }
                    else if (o is RdlReport.ListType)
                    {
                        ListType listType = new ListType(this, (RdlReport.ListType)o);
                        Add(listType);
                    }
                    else if (o is RdlReport.MatrixType)
                    {
                        MatrixType matrixType = new MatrixType(this, (RdlReport.MatrixType)o);
                        Add(matrixType);
                    }
                    else if (o is RdlReport.RectangleType)
                    {
                        RectangleType rectangleType = new RectangleType(this, (RdlReport.RectangleType)o);
                        Add(rectangleType);
                    }
                    else if (o is RdlReport.SubreportType)
                    {
                        SubreportType subreportType = new SubreportType(this, (RdlReport.SubreportType)o);
                        Add(subreportType);
                    }
                    else if (o is RdlReport.TableType)
                    {
                        TableType tableType = new TableType(this, (RdlReport.TableType)o);
                        Add(tableType);
                    }
                    else if (o is RdlReport.TextboxType)
                    {
                        TextboxType textboxType = new TextboxType(this, (RdlReport.TextboxType)o);
                        Add(textboxType);
                    }
                }
            }
            _Created = true;
        }

        /// <summary>
        /// Builds the RDL form by calling Create on each item, keeping list order; an item whose
        /// type matches none of the ten checks is left out, and an item matching several takes the
        /// first check in this order.
        /// </summary>
        internal RdlReport.ReportItemsType Create()
        {
            List<object> tagItems = new List<object>();
            if (this.items != null)
            {
                foreach (ReportItem item in this)
                {
                    if (item is ChartType)
                    {
                        tagItems.Add(((ChartType)item).Create());
                        continue;
                    }
                    if (item is CustomReportItemType)
                    {
                        tagItems.Add(((CustomReportItemType)item).Create());
                        continue;
                    }
                    if (item is ImageType)
                    {
                        tagItems.Add(((ImageType)item).Create());
                        continue;
                    }
                    if (item is LineType)
                    {
                        tagItems.Add(((LineType)item).Create());
                        continue;
                    }
                    if (item is ListType)
                    {
                        tagItems.Add(((ListType)item).Create());
                        continue;
                    }
                    if (item is MatrixType)
                    {
                        tagItems.Add(((MatrixType)item).Create());
                        continue;
                    }
                    if (item is RectangleType)
                    {
                        tagItems.Add(((RectangleType)item).Create());
                        continue;
                    }
                    if (item is SubreportType)
                    {
                        tagItems.Add(((SubreportType)item).Create());
                        continue;
                    }
                    if (item is TableType)
                    {
                        tagItems.Add(((TableType)item).Create());
                        continue;
                    }
                    if (item is TextboxType)
                    {
                        tagItems.Add(((TextboxType)item).Create());
                        continue;
                    }
                }
            }
            else
            {
                // With no backing list, a single new textbox is emitted instead of an empty Items
                // array; its name is built from its hash code.
                TextboxType textbox = new TextboxType();
                textbox.Name = "ztxt" + textbox.GetHashCode();
                tagItems.Add(textbox.Create());
            }
            RdlReport.ReportItemsType reportItemsType = new RdlReport.ReportItemsType();
            reportItemsType.Items = tagItems.ToArray();
            return reportItemsType;
        }

        public ReportItem[] ToArray()
        {
            return items.ToArray();
        }

        /// <summary>
        /// Attaches the item, then records the undo unit at index Count, the position the item
        /// takes once appended; an exception while recording is swallowed, so the item is still
        /// added.
        /// </summary>
        public void Add(ReportItem item)
        {
            if (item != null)
            {
                item.ParentNode = this;
                item.Parent = _Owner;
                item.UndoEngine = this.UndoEngine;
                try
                {
                    this.AddAddUndoUnit("Item", item, Count);
                }
                catch (Exception)
                {
                }
                
            }
            // A null item is still appended, without being attached or recorded.
            if (items == null)
            {
                items = new List<ReportItem>();
            }
            items.Add(item);
        }

        public void Clear()
        {
            // Removes each item through Remove, working over a copy, so each item gets its own
            // undo unit and the loop never changes the list it iterates.
            List<ReportItem> tempItems = new List<ReportItem>(items);
            foreach (ReportItem item in tempItems)
            {
                this.Remove(item);
            }
        }

        public bool Contains(ReportItem item)
        {
            return items.Contains(item);
        }

        public bool Remove(ReportItem item)
        {
            if (item != null)
            {
                // The index is read before removal so that undo can reinsert the item at the same
                // place. An item not present yields -1 and records no undo unit.
                int index = IndexOf(item);
                if (index >= 0)
                {
                    this.AddRemoveUndoUnit("Item", item, index);
                }
            }
            return items.Remove(item);
        }

        public void CopyTo(ReportItem[] array, int index)
        {
            if (items != null)
            {
                items.CopyTo(array, index);
            }
        }

        public int IndexOf(ReportItem item)
        {
            return items.IndexOf(item);
        }

        /// <summary>
        /// Like Add, but the undo unit records the given index and an exception while recording is
        /// not caught.
        /// </summary>
        public void Insert(int index, ReportItem item)
        {
            if (item != null)
            {
                item.ParentNode = this;
                item.Parent = _Owner;
                item.UndoEngine = UndoEngine;
                this.AddAddUndoUnit("Item", item, index);
            }
            items.Insert(index, item);
        }

        /// <summary>
        /// Records the item and its index before removing it so that undo can reinsert it at the
        /// same position; an index out of range throws when the list is read.
        /// </summary>
        public void RemoveAt(int index)
        {
            this.AddRemoveUndoUnit("Item", items[index], index);
            items.RemoveAt(index);
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public int Count
        {
            get
            {
                if (items != null)
                {
                    return items.Count;
                }
                return 0;
            }
        }

        public ReportItem this[int index]
        {
            get
            {
                if (items == null)
                {
                    // Without a backing list, any index reads as null.
                    return null;
                }
                return items[index];
            }
            set
            {
                // The setter replaces the item without recording an undo unit and sets only
                // Parent, not ParentNode or UndoEngine.
                items[index] = value;
                if (items[index] != null)
                {
                    items[index].Parent = Owner;
                }
            }
        }


        /// <summary>
        /// Sorts a copy by ZIndex, then clears and re-adds the items, so the new order passes
        /// through Remove and Add and records undo units for each item. List.Sort is not stable, so
        /// items with equal ZIndex may change their relative order.
        /// </summary>
        public void Sort()
        {
            List<ReportItem> temp = new List<ReportItem>(this);
            temp.Sort(new Comparison<ReportItem>(CompareReportItem));
            this.Clear();
            this.AddRange(temp);
        }

        /// <summary>
        /// Orders by ascending ZIndex: ZIndex 1 against 3 gives -1, equal values give 0, and 3
        /// against 1 gives 1.
        /// </summary>
        public int CompareReportItem(ReportItem a, ReportItem b)
        {
            if (a.ZIndex < b.ZIndex)
            {
                return -1;
            }
            else if (a.ZIndex == b.ZIndex)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Returns null rather than an empty enumerator when there is no backing list.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            if (items == null)
            {
                return null;
            }
            if (items == null)
            {
                return null;
            }
            return items.GetEnumerator();
        }

        /// <summary>
        /// Explicit generic enumerator; like the public one, it returns null when there is no
        /// backing list.
        /// </summary>
        IEnumerator<ReportItem> IEnumerable<ReportItem>.GetEnumerator()
        {
            if (items == null)
            {
                return null;
            }
            return items.GetEnumerator();
        }

        /// <summary>
        /// Adds through Add, so each item is attached and gets its own undo unit.
        /// </summary>
        public void AddRange(IEnumerable<ReportItem> collection)
        {
            foreach (ReportItem item in collection)
            {
                this.Add(item);
            }
        }

        /// <summary>
        /// Rebuilds the items from the ReportItems entry through AddRange while Serializing is
        /// true, and clears Serializing once they are added.
        /// </summary>
        protected ReportItemsType(SerializationInfo info, StreamingContext context)
        {
            Serializing = true;
            items = new List<ReportItem>();
            this.AddRange(UtilList<ReportItem>.SIGetValues(info, context, "ReportItems"));
            Serializing = false;
        }

        /// <summary>
        /// Writes the items under ReportItems, the name the deserializing constructor reads;
        /// nothing is written when there is no backing list.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (items != null)
            {
                UtilList<ReportItem>.SIAddValues(info, context, "ReportItems", this);
            }
        }

        /// <summary>
        /// 获取项的宽度
        /// </summary>
        public Unit Width
        {
            // Returns the largest Left plus Width among the items, both converted to centimetres.
            // For example, an item at 2cm with width 3cm and one at 4cm with width 0.5cm give 5cm.
            // With no items the result is 0cm.
            get
            {
                Unit unit = Unit.Empty;
                double max = Double.MinValue;
                if (items != null)
                {
                    foreach (ReportItem item in this)
                    {
                        double result = UnitUtil.ConvertToCm(item.Left).Value + UnitUtil.ConvertToCm(item.Width).Value;
                        if (result > max)
                        {
                            max = result;
                        }
                    }
                }
                if (max == Double.MinValue)
                {
                    max = 0;
                }
                return new Unit(max, UnitType.Cm);
            }
        }

        public Unit Height
        {
            // Same as Width but over Top plus Height, giving the lowest bottom edge in
            // centimetres, or 0cm with no items.
            get
            {
                Unit unit = Unit.Empty;
                double max = Double.MinValue;
                if (items != null)
                {
                    foreach (ReportItem item in this)
                    {
                        double result = UnitUtil.ConvertToCm(item.Top).Value + UnitUtil.ConvertToCm(item.Height).Value;
                        if (result > max)
                        {
                            max = result;
                        }
                    }
                }
                if (max == Double.MinValue)
                {
                    max = 0;
                }
                return new Unit(max, UnitType.Cm);
            }
        }

        /// <summary>
        /// Forwards the call to each child node with the same translator and data set name;
        /// DeChinesize below does the same.
        /// </summary>
        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode childNode in this.ChildNodes)
            {
                childNode.Chinesize(expressionTranslate, dataSetName);
            }
        }

        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode childNode in this.ChildNodes)
            {
                childNode.DeChinesize(expressionTranslate, dataSetName);
            }
        }

        #region ICollection 成员

        /// <summary>
        /// The non-generic CopyTo copies through an ArrayList, so the items can go into a
        /// System.Array of any element type that accepts them.
        /// </summary>
        public void CopyTo(
           System.Array array, int index)
        {
            System.Collections.ArrayList temp = new System.Collections.ArrayList(this.items);
            temp.CopyTo(array, index);
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public Object SyncRoot
        {
            // The collection itself serves as the lock object.
            get { return this; }
        }
        #endregion
    }
}
