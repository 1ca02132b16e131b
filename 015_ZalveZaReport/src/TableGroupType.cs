/*
 * Holds one group of a report table: its header, footer, grouping, sorting and visibility. It is
 * loaded from a report-definition group and turned back into one by Create. The Header and Footer
 * setters record undo units and wire the new part to this group, its table and its undo engine,
 * and Undo puts back the earlier part for those two members. Assigning Table or UndoEngine to the
 * group passes the value down to an existing header and footer, so the parts stay in step when the
 * group is wired after loading. Chinesize and DeChinesize go through the header and footer first,
 * then the grouping, sorting and visibility, giving each the same translator and data-set name.
 */
namespace ZalveZa.Report
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;

    [Serializable]
    public class TableGroupType : UndoUnitItem, IReportNode, IChinesize, ISerializable
    {
        /// <summary>
        /// Table this group belongs to. It is copied to the header and footer when either is
        /// assigned, and again each time Table is set.
        /// </summary>
        private TableType _Table;
        private IReportNode _ParentNode;
        private FooterType _Footer;
        private GroupingType _Grouping;
        private HeaderType _Header;
        private SortingType _Sorting;
        private VisibilityType _Visibility;

        /// <summary>
        /// After the base undo runs, restores the header or footer from the action's LastMember.
        /// The field is written directly, so the setter neither records a new undo unit nor rewires
        /// the part. A null member name or any other name changes nothing here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Undo(ChangeAction action)
        {
            base.Undo(action);
            string memberName = action.MemberName;
            if (memberName != null)
            {
                if (memberName != "Header")
                {
                    if (memberName != "Footer")
                    {
                        return;
                    }
                }
                else
                {
                    this._Header = (HeaderType) action.LastMember;
                    return;
                }
                this._Footer = (FooterType) action.LastMember;
            }
        }

        /// <summary>
        /// Parts left null are skipped, so a group holding only a grouping translates just that one
        /// part.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in this.ChildNodes)
            {
                node.Chinesize(expressionTranslate, dataSetName);
            }
            if (this._Grouping != null)
            {
                this._Grouping.Chinesize(expressionTranslate, dataSetName);
            }
            if (this._Sorting != null)
            {
                this._Sorting.Chinesize(expressionTranslate, dataSetName);
            }
            if (this._Visibility != null)
            {
                this._Visibility.Chinesize(expressionTranslate, dataSetName);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableGroupType()
            : this((IReportNode) null, null)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableGroupType(IReportNode parentNode)
            : this(parentNode, null)
        {
        }

        /// <summary>
        /// Places each definition item in the property that matches its runtime type. Items of
        /// other types are ignored, and when two items share a type the later one replaces the
        /// earlier. No table is set here, so the header and footer start with a null table until
        /// Table is assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableGroupType(IReportNode parentNode, RdlReport.TableGroupType rdlTableGroupType)
        {
            // No undo is recorded while the group loads from its definition.
            base._Created = false;
            this.ParentNode = parentNode;
            if ((rdlTableGroupType != null) && (rdlTableGroupType.Items != null))
            {
                for (int i = 0; i < rdlTableGroupType.Items.Length; i++)
                {
                    object obj2 = rdlTableGroupType.Items[i];
                    if (obj2 is RdlReport.FooterType)
                    {
                        this.Footer = new FooterType(this, (RdlReport.FooterType) obj2);
                        continue;
                    }
                    if (obj2 is RdlReport.GroupingType)
                    {
                        this.Grouping = new GroupingType(this, (RdlReport.GroupingType) obj2);
                        continue;
                    }
                    if (obj2 is RdlReport.HeaderType)
                    {
                        this.Header = new HeaderType(this, (RdlReport.HeaderType) obj2);
                        continue;
                    }
                    if (obj2 is RdlReport.SortingType)
                    {
                        // Sorting and visibility are built without a parent reference, unlike
                        // footer, grouping and header.
                        this.Sorting = new SortingType((RdlReport.SortingType) obj2);
                        continue;
                    }
                    if (obj2 is RdlReport.VisibilityType)
                    {
                        this.Visibility = new VisibilityType((RdlReport.VisibilityType) obj2);
                    }
                }
            }
            // Loading from the definition is complete: later header and footer edits are recorded
            // for undo.
            base._Created = true;
        }

        /// <summary>
        /// Always returns five slots in the order footer, grouping, header, sorting, visibility,
        /// with null for any missing part. A sorting with zero entries is written as null rather
        /// than as an empty sorting. For example, a group with only a header gives { null, null,
        /// header, null, null }.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal RdlReport.TableGroupType Create()
        {
            RdlReport.TableGroupType type = new RdlReport.TableGroupType();
            type.Items = new object[] { (this._Footer == null) ? null : this._Footer.Create(), (this._Grouping == null) ? null : this._Grouping.Create(), (this._Header == null) ? null : this._Header.Create(), ((this._Sorting == null) || (this._Sorting.Count == 0)) ? null : this._Sorting.Create(), (this._Visibility == null) ? null : this._Visibility.Create() };
            return type;
        }

        /// <summary>
        /// Reverses Chinesize over the same parts in the same order, skipping any that are null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in this.ChildNodes)
            {
                node.DeChinesize(expressionTranslate, dataSetName);
            }
            if (this._Grouping != null)
            {
                this._Grouping.DeChinesize(expressionTranslate, dataSetName);
            }
            if (this._Sorting != null)
            {
                this._Sorting.DeChinesize(expressionTranslate, dataSetName);
            }
            if (this._Visibility != null)
            {
                this._Visibility.DeChinesize(expressionTranslate, dataSetName);
            }
        }

        /// <summary>
        /// Rebuilds the five parts from the names GetObjectData writes. Assignment goes through the
        /// setters, so the header, footer and grouping get this group as parent. The Serializing
        /// flag is raised while the assignments run. Parent node and table are left unset here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected TableGroupType(SerializationInfo info, StreamingContext context)
        {
            base.Serializing = true;
            this.Footer = (FooterType) info.GetValue("Footer", typeof(FooterType));
            this.Grouping = (GroupingType) info.GetValue("Grouping", typeof(GroupingType));
            this.Header = (HeaderType) info.GetValue("Header", typeof(HeaderType));
            this.Sorting = (SortingType) info.GetValue("Sorting", typeof(SortingType));
            this.Visibility = (VisibilityType) info.GetValue("Visibility", typeof(VisibilityType));
            base.Serializing = false;
        }

        /// <summary>
        /// These key names and types must match the ones the serialization constructor reads.
        /// Missing parts are stored as null values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Footer", this._Footer, typeof(FooterType));
            info.AddValue("Grouping", this._Grouping, typeof(GroupingType));
            info.AddValue("Header", this._Header, typeof(HeaderType));
            info.AddValue("Sorting", this._Sorting, typeof(SortingType));
            info.AddValue("Visibility", this._Visibility, typeof(VisibilityType));
        }

        /// <summary>
        /// Builds a new list on each call, holding the header and then the footer when they are
        /// non-null. Grouping, sorting and visibility are not included, which is why Chinesize and
        /// DeChinesize handle them separately. Editing the returned list does not change the group.
        /// </summary>
        public List<IReportNode> ChildNodes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                List<IReportNode> list = new List<IReportNode>();
                if (this.Header != null)
                {
                    list.Add(this.Header);
                }
                if (this.Footer != null)
                {
                    list.Add(this.Footer);
                }
                return list;
            }
        }

        public override UndoEngine UndoEngine
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return base.UndoEngine;
            }
            // Passes the engine only to the header and footer. Grouping, sorting and visibility
            // get none.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.UndoEngine = value;
                if (this._Header != null)
                {
                    this._Header.UndoEngine = base.UndoEngine;
                }
                if (this._Footer != null)
                {
                    this._Footer.UndoEngine = base.UndoEngine;
                }
            }
        }

        public FooterType Footer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Footer;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Records the new and the previous footer before the field is overwritten, because
                // the previous one cannot be reached afterwards.
                base.AddEvaluateUndoUnit("Footer", value, this._Footer);
                this._Footer = value;
                // A null footer clears the part and needs no wiring.
                if (this._Footer != null)
                {
                    this._Footer.ParentNode = this;
                    this._Footer.Table = this._Table;
                    this._Footer.UndoEngine = base.UndoEngine;
                }
            }
        }

        public GroupingType Grouping
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Grouping;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Replacing the grouping records no undo unit and sets only its parent.
                this._Grouping = value;
                if (this._Grouping != null)
                {
                    this._Grouping.ParentNode = this;
                }
            }
        }

        public HeaderType Header
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Header;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Same recording and wiring as Footer: the unit is taken while the previous header
                // is still in the field.
                base.AddEvaluateUndoUnit("Header", value, this._Header);
                this._Header = value;
                if (this._Header != null)
                {
                    this._Header.ParentNode = this;
                    this._Header.Table = this._Table;
                    this._Header.UndoEngine = base.UndoEngine;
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

        public SortingType Sorting
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Sorting;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigned as is, with no undo unit, parent or table.
                this._Sorting = value;
            }
        }

        public TableType Table
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Table;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Passes the table to the header and footer that exist now. Parts assigned later
                // pick it up in their own setters.
                this._Table = value;
                if (this._Footer != null)
                {
                    this._Footer.Table = this._Table;
                }
                if (this._Header != null)
                {
                    this._Header.Table = this._Table;
                }
            }
        }

        public VisibilityType Visibility
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Visibility;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigned as is, with no undo unit, parent or table.
                this._Visibility = value;
            }
        }
    }
}
