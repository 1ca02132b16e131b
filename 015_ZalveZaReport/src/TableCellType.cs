/*
 * Wraps one table cell of the RDL model as an editable report node that holds a column span and
 * the report items placed in the cell, and converts to and from ZalveZa.RdlReport.TableCellType.
 * The constructor reads the RDL Items array by element type, and Create writes it back as a
 * two-element array. Setting Table, UndoEngine or ReportItems pushes the owning table, undo engine
 * and parent link down into the report items. Changes to ColSpan and ReportItems are passed to the
 * undo machinery, and Undo restores those fields by member name.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ZalveZa.Report
{
    /// <summary>
    /// A TableCell object.
    /// </summary>
    [Serializable]
    public class TableCellType : UndoUnitItem, IReportNode, IChinesize, IReportItemContainer, ISerializable
    {

        private TableType _Table;
        private TableColumnType _OwningColumn;
        private IReportNode _ParentNode;
        /// <summary>
        /// Starts at 1 in both constructors; TableCellsType converts it with Convert.ToInt32 and
        /// treats it as the number of columns the cell covers.
        /// </summary>
        private uint _ColSpan;

        private ReportItemsType _ReportItems;

        public TableType Table
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Table; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _Table = value;
                // Keeps the report items' Owner in step with the table; a cell with no report
                // items yet only stores the table.
                if (_ReportItems != null)
                {
                    _ReportItems.Owner = _Table;
                }
            }
        }

        public override UndoEngine UndoEngine
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.UndoEngine;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.UndoEngine = value;
                // Passes the engine on so edits inside the cell's report items go to the same undo
                // engine as the cell.
                if (_ReportItems != null)
                {
                    _ReportItems.UndoEngine = base.UndoEngine;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Undo(ChangeAction action)
        {
            base.Undo(action);
            // Restores the field directly from the action's LastMember instead of through the
            // property setters, so AddEvaluateUndoUnit is not called again and restored report
            // items get no new parent, owner or undo engine.
            switch (action.MemberName)
            {
                case "ReportItems":
                    _ReportItems = (ReportItemsType)action.LastMember;
                    break;
                case "ColSpan":
                    _ColSpan = (uint)action.LastMember;
                    break;
            }
        }

        public TableColumnType OwningColumn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _OwningColumn; }
        }

        public IReportNode ParentNode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ParentNode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _ParentNode = value; }
        }

        public List<IReportNode> ChildNodes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                List<IReportNode> childNodes = new List<IReportNode>();
                // Reading ReportItems creates an empty collection when none exists, so this
                // condition holds and the list always has exactly one child.
                if (this.ReportItems != null)
                {
                    childNodes.Add(this.ReportItems);
                }

                return childNodes;
            }
        }

        public uint ColSpan
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _ColSpan;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Passes the new and the previous span to the undo record before the field
                // changes; Undo later reads the value back from the action's LastMember.
                base.AddEvaluateUndoUnit("ColSpan", value, _ColSpan);
                _ColSpan = value;
            }
        }

        public ReportItemsType ReportItems
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Created on first read and stored straight into the field, so this path records
                // no undo unit and sets no parent, owner or undo engine on the new collection.
                if (_ReportItems == null)
                {
                    _ReportItems = new ReportItemsType();
                }
                return _ReportItems;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The undo record is taken before the assignment so it still sees the old
                // collection.
                base.AddEvaluateUndoUnit("ReportItems", value, _ReportItems);
                _ReportItems = value;
                if (_ReportItems != null)
                {
                    // Attaches the new collection to this cell, its table and its undo engine; a
                    // null value only clears the field.
                    _ReportItems.ParentNode = this;
                    _ReportItems.Owner = _Table;
                    _ReportItems.UndoEngine = base.UndoEngine;
                }
            }
        }

        /// <summary>
        /// Initialize an instance of a TableCell class by calling the default method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableCellType() : this(null) { }

        /// <summary>
        /// Initialize an instance of a TableCell class by calling the parent node method.
        /// </summary>
        /// <param name="parentNode">
        /// Passes in the parent node.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableCellType(IReportNode parentNode) : this(parentNode, null) { }

        /// <summary>
        /// Initialize an instance of a TableCell class by calling the parent node, table and original object method.
        /// </summary>
        /// <param name="parentNode">
        /// Passes in the parent node.
        /// </param>
        /// <param name="rdlTableCellType">
        /// Passes in the original object.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableCellType(IReportNode parentNode, ZalveZa.RdlReport.TableCellType rdlTableCellType)
        {
            // A cell spans one column unless the RDL data supplies a span.
            _ColSpan = 1;
            // _Created is false while the RDL items are copied in and becomes true once loading is
            // done.
            _Created = false;
            ParentNode = parentNode;

            if (rdlTableCellType != null && rdlTableCellType.Items != null)
            {
                for (int i = 0; i < rdlTableCellType.Items.Length; i++)
                {
                    object obj = rdlTableCellType.Items[i];
                    // Items are told apart by runtime type, not position: a uint is the span, an
                    // RDL report items object becomes the cell content, anything else is skipped,
                    // and a later item of the same kind replaces an earlier one.
                    if (obj is uint)
                    {
                        ColSpan = (uint)obj;
                    }
                    else if (obj is ZalveZa.RdlReport.ReportItemsType)
                    {
                        ReportItems = new ReportItemsType(
                            this, (ZalveZa.RdlReport.ReportItemsType)obj);
                    }
                }

            }
            _Created = true;
        }

        /// <summary>
        /// Assigns the value of the nodes to the Report of the original object.
        /// </summary>
        /// <returns>
        /// Returns the result of the assignment.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ZalveZa.RdlReport.TableCellType Create()
        {
            ZalveZa.RdlReport.TableCellType rdlTableCellType = new ZalveZa.RdlReport.TableCellType();

            // Span first, report items second; the constructor matches by type, so this order
            // round-trips. Reading ReportItems here creates an empty collection if the cell had
            // none.
            rdlTableCellType.Items = new Object[] 
            {
                ColSpan,
                ReportItems == null ? null : ReportItems.Create()
            };
            return rdlTableCellType;
        }

        #region ISerializable Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected TableCellType(SerializationInfo info, StreamingContext context)
        {
            _ColSpan = 1;
            Serializing = true;
            // Assigned to the field, so no undo unit is recorded; ReportItems below goes through
            // its setter and is reattached to this cell, while Table is not in the stream and
            // stays unset.
            _ColSpan = (uint)info.GetValue("ColSpan", typeof(uint));
            ReportItems = (ReportItemsType)info.GetValue("ReportItems", typeof(ReportItemsType));

            Serializing = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ColSpan", _ColSpan);
            // Writes the field rather than the property, so a cell whose report items were never
            // read serializes null instead of an empty collection.
            info.AddValue("ReportItems", _ReportItems, typeof(ReportItemsType));
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            // Forwards to the report items, the only child node.
            foreach (IReportNode reportNode in ChildNodes)
            {
                reportNode.Chinesize(expressionTranslate, dataSetName);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            // Same traversal as Chinesize, calling DeChinesize on each child.
            foreach (IReportNode reportNode in ChildNodes)
            {
                reportNode.DeChinesize(expressionTranslate, dataSetName);
            }
        }
    }
}
