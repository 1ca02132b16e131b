/*
 * Models one report table column: a fixed-header flag, an optional visibility rule and a width.
 * The column is loaded from an RdlReport.TableColumnType and written back to one by Create. Width
 * is the only property whose edits are recorded and restored by Undo. Binary serialization stores
 * the same three values. The Chinesize and DeChinesize passes reach only the visibility rule,
 * because the column reports no child nodes.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace ZalveZa.Report
{
    #region class TableColumnType

    /// <summary>
    /// Implementing ISerializable means the protected constructor and GetObjectData decide which
    /// values are stored: only the flag, visibility and width, not the Table or ParentNode links.
    /// </summary>
    [
        Serializable
    ]
    public class TableColumnType : UndoUnitItem, IReportNode, IChinesize, IHaveWidthNode,
        System.Runtime.Serialization.ISerializable
    {
        #region Undo

        /// <summary>
        /// 执行撤销操作
        /// </summary>
        public override void Undo(ChangeAction action)
        {
            base.Undo(action);

            // Width is the only member this class restores; other member names are handled by the
            // base call alone. The restore goes back through the Width setter rather than the
            // field.
            switch (action.MemberName)
            {
                case "Width": Width = (Unit)action.LastMember; break;
            }
        }

        public override UndoEngine UndoEngine
        {
            get { return base.UndoEngine; }
            set { base.UndoEngine = value; }
        }

        #endregion


        #region Private Fields

        /// <summary>
        /// The Table and ParentNode links are set from outside, by the constructor or by the owning
        /// column list when the column is added or inserted.
        /// </summary>
        private TableType _Table;
        private IReportNode _ParentNode;

        private bool _FixedHeader = false;
        private VisibilityType _Visibility;
        private Unit _Width;

        #endregion


        #region Table

        public TableType Table
        {
            get { return _Table; }
            set { _Table = value; }
        }


        #endregion


        #region ParentNode

        public IReportNode ParentNode
        {
            get { return _ParentNode; }
            set { _ParentNode = value; }
        }

        #endregion


        #region ChildNodes

        public System.Collections.Generic.List<IReportNode> ChildNodes
        {
            get
            {
                // A new empty list is built on every call, so the loops in Chinesize and
                // DeChinesize run zero times.
                System.Collections.Generic.List<IReportNode> childs = new System.Collections.Generic.List<IReportNode>();

                return childs;
            }
        }

        #endregion


        #region Properties

        public bool FixedHeader
        {
            get { return _FixedHeader; }
            set { _FixedHeader = value; }
        }

        public VisibilityType Visibility
        {
            get { return _Visibility; }
            set { _Visibility = value; }
        }

        public Unit Width
        {
            get
            {
                // A stored width with a negative Value is reported as Unit.Empty, so callers and
                // Create see an empty width rather than the negative one.
                if (_Width.Value < 0)
                {
                    return Unit.Empty;
                }
                else
                {
                    return _Width;
                }
            }
            set
            {
                // The new and old widths are passed before the field is overwritten, so an undo
                // action can hand the old width back as LastMember.
                AddEvaluateUndoUnit("Width", value, _Width);

                _Width = value;
            }
        }

        #endregion


        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public TableColumnType()
            : this(null, null)
        {
        }

        public TableColumnType(IReportNode parentNode)
            : this(parentNode, null)
        {
        }

        /// <summary>
        /// Custom constructor.
        /// </summary>
        public TableColumnType(IReportNode parentNode, RdlReport.TableColumnType rdlTableColumnType)
        {
            _Created = false;
            this.ParentNode = parentNode;

            if (rdlTableColumnType != null)
            {
                if (rdlTableColumnType.Items != null)
                {
                    // Items are matched by their runtime type, not by position: a bool sets
                    // FixedHeader, a VisibilityType is wrapped, and a string is parsed as a Unit
                    // (for example "2.5in"). Items of any other type are ignored, and a later item
                    // of the same type overwrites an earlier one.
                    for (int i = 0; i < rdlTableColumnType.Items.Length; i++)
                    {
                        object item = rdlTableColumnType.Items[i];

                        if (item is bool)
                        {
                            FixedHeader = (bool)item;
                        }
                        else if (item is RdlReport.VisibilityType)
                        {
                            Visibility = new VisibilityType((RdlReport.VisibilityType)item);
                        }
                        else if (item is string)
                        {
                            // Loading goes through the Width setter; no undo is recorded for it, as
                            // _Created is still false.
                            Width = new Unit((string)item);
                        }
                    }
                }
            }

            // Loading from the definition is complete: later edits are recorded for undo.
            _Created = true;
        }

        #endregion


        #region Create

        /// <summary>
        /// Create nullable instance.
        /// </summary>
        internal RdlReport.TableColumnType Create()
        {
            RdlReport.TableColumnType item = new RdlReport.TableColumnType();

            if (FixedHeader)
            {
                // The slots are always fixed header, visibility, width. With FixedHeader false,
                // the first slot is null. An empty width is written as "0pt", so a default column
                // gives { null, null, "0pt" }.
                item.Items = new object[] { FixedHeader, Visibility == null ? null : Visibility.Create(), Width.IsEmpty ? "0pt" : Width.ToString() };
            }
            else
            {
                item.Items = new object[] { null, Visibility == null ? null : Visibility.Create(), Width.IsEmpty ? "0pt" : Width.ToString() };
            }

            return item;
        }

        #endregion


        #region Serialization

        protected TableColumnType(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            // Serializing is raised while the three stored values are assigned through their
            // property setters, and lowered once all three are read.
            Serializing = true;

            this.FixedHeader = (bool)info.GetValue("FixedHeader", typeof(bool));
            this.Visibility = (VisibilityType)info.GetValue("Visibility", typeof(VisibilityType));
            this.Width = (Unit)info.GetValue("Width", typeof(Unit));

            Serializing = false;
        }

        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("FixedHeader", this._FixedHeader, typeof(bool));
            info.AddValue("Visibility", this._Visibility, typeof(VisibilityType));
            // Width is read through its getter, so a negative stored width is saved as Unit.Empty.
            // The flag and visibility are read from their fields.
            info.AddValue("Width", this.Width, typeof(Unit));
        }

        #endregion


        #region IChinesize 成员

        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in ChildNodes)
            {
                node.Chinesize(expressionTranslate, dataSetName);
            }

            // Visibility is null when the definition gave none, so it is checked before it is
            // passed the translation.
            if (_Visibility != null)
            {
                _Visibility.Chinesize(expressionTranslate, dataSetName);
            }
        }

        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in ChildNodes)
            {
                node.DeChinesize(expressionTranslate, dataSetName);
            }

            if (_Visibility != null)
            {
                _Visibility.DeChinesize(expressionTranslate, dataSetName);
            }
        }

        #endregion
    }
    #endregion
}
