/*
 * Models the header of an RDL table: a fixed-header flag, a repeat-on-new-page flag and the table
 * rows. Changes to TableRows and RepeatOnNewPage are recorded through the UndoUnitItem base and
 * restored by Undo. Whenever TableRows is replaced, the header wires it to itself, to the owning
 * table and to the undo engine. The Table and UndoEngine setters pass later changes down to it as
 * well. Create converts the header back into the RdlReport form, and the ISerializable pair
 * rebuilds it from a stream.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;

namespace ZalveZa.Report
{
    /// <summary>
    /// Summary description for HeaderType.
    /// </summary>
    [Serializable]
    public class HeaderType : UndoUnitItem, IReportNode, IChinesize, ISerializable
    {
        /// <summary>
        /// Kept so it can be copied into TableRows whenever either one changes.
        /// </summary>
        private TableType _Table;
        private IReportNode _ParentNode;
        private bool _FixedHeader;
        private bool _RepeatOnNewPage;
        private TableRowsType _TableRows;

        #region Data Member

        /// <summary>
        /// The setter also updates the current rows, so it does not matter whether Table or
        /// TableRows is assigned first.
        /// </summary>
        public TableType Table
        {
            get
            {
                return _Table;
            }
            set
            {
                _Table = value;
                if (_TableRows != null)
                {
                    _TableRows.Table = _Table;
                }
            }
        }

        /// <summary>
        /// The base class runs first. Then the field named by the change is restored from
        /// LastMember. Writing the field directly skips the setter, so the restore records no new
        /// undo unit and does not rewire ParentNode, Table or UndoEngine on the restored rows.
        /// </summary>
        public override void Undo(ChangeAction action)
        {
            base.Undo(action);

            switch (action.MemberName)
            {
                case "TableRows":
                    this._TableRows = (TableRowsType)action.LastMember;
                    break;
                case "RepeatOnNewPage":
                    this._RepeatOnNewPage = (bool)action.LastMember;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Passes a new engine down to the current rows, so their own changes are recorded by the
        /// same engine.
        /// </summary>
        public override UndoEngine UndoEngine
        {
            get
            {
                return base.UndoEngine;
            }
            set
            {
                base.UndoEngine = value;
                if (_TableRows != null)
                {
                    _TableRows.UndoEngine = value;
                }
            }
        }

        #region IReportElement Member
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
        /// Contains at most one node, TableRows, or none when it is null. Chinesize and DeChinesize
        /// walk this list.
        /// </summary>
        public List<IReportNode> ChildNodes
        {
            get
            {
                List<IReportNode> childNodes = new List<IReportNode>();
                if (TableRows != null) childNodes.Add(TableRows);

                return childNodes;
            }
        }

        public bool FixedHeader
        {
            get
            {
                return _FixedHeader;
            }
            set
            {
                _FixedHeader = value;
            }
        }

        public bool RepeatOnNewPage
        {
            get
            {
                return _RepeatOnNewPage;
            }
            set
            {
                // The undo unit is recorded before the field is overwritten, so it captures the
                // old value.
                this.AddEvaluateUndoUnit("RepeatOnNewPage", value, this._RepeatOnNewPage);
                _RepeatOnNewPage = value;
            }
        }

        public TableRowsType TableRows
        {
            get
            {
                return _TableRows;
            }
            set
            {
                // The old rows are captured for undo before being replaced. Non-null rows are then
                // given this header as parent plus the current table and undo engine. Null is
                // stored as is.
                this.AddEvaluateUndoUnit("TableRows", value, this._TableRows);
                this._TableRows = value;
                if (this._TableRows != null)
                {
                    this._TableRows.ParentNode = this;
                    this._TableRows.Table = this._Table;
                    this._TableRows.UndoEngine = base.UndoEngine;
                }
            }
        }


        #endregion

        #endregion

        public HeaderType() : this(null, null)
        {
        }

        public HeaderType(IReportNode parentNode)
            : this(parentNode, null)
        {
        }

        /// <summary>
        /// RepeatOnNewPage starts true, and FixedHeader starts false. With a null rdlHeaderType, or
        /// one with null Items, the header keeps those defaults and an empty TableRowsType.
        /// </summary>
        public HeaderType(IReportNode parentNode, ZalveZa.RdlReport.HeaderType rdlHeaderType)
            : base()
        {

            this._RepeatOnNewPage = true;
            // _Created becomes true only after values have been loaded from RDL, and stays false
            // for a header built from scratch.
            base._Created = false;
            this.ParentNode = parentNode;
            // Set through the setter, so even the default rows are wired to this header and
            // recorded as an undo unit.
            this.TableRows = new TableRowsType();

            if (rdlHeaderType != null && rdlHeaderType.Items != null)
            {
                // Items[i] is read according to the tag at ItemsElementName[i]. A later TableRows
                // entry replaces the default rows created above.
                for (int i = 0; i < rdlHeaderType.ItemsElementName.Length; i++)
                {
                    switch (rdlHeaderType.ItemsElementName[i])
                    {
                        case ZalveZa.RdlReport.ItemsChoiceType20.FixedHeader:
                            this.FixedHeader = (bool)(rdlHeaderType.Items[i]);
                            break;
                        case ZalveZa.RdlReport.ItemsChoiceType20.RepeatOnNewPage:
                            this.RepeatOnNewPage = (bool)(rdlHeaderType.Items[i]);
                            break;
                        case ZalveZa.RdlReport.ItemsChoiceType20.TableRows:
                            this.TableRows = new TableRowsType(this, (ZalveZa.RdlReport.TableRowsType)(rdlHeaderType.Items[i]));
                            break;
                        default:
                            break;
                    }

                }
                base._Created = true;
            }
        }

        /// <summary>
        /// Builds parallel Items and ItemsElementName arrays in the order FixedHeader,
        /// RepeatOnNewPage, TableRows. If TableRows is null, its slot holds null but keeps its tag.
        /// </summary>
        internal ZalveZa.RdlReport.HeaderType Create()
        {
            ZalveZa.RdlReport.HeaderType rdlHeaderType = new ZalveZa.RdlReport.HeaderType();
            // FixedHeader is written only when true. For example, with FixedHeader false and
            // RepeatOnNewPage true, Items is {true, rows} with tags {RepeatOnNewPage, TableRows}.
            if (this.FixedHeader)
            {
                rdlHeaderType.Items = (object[])new object[] { this.FixedHeader, 
                                                        this.RepeatOnNewPage,
                                                        this.TableRows==null ? null:this.TableRows.Create() };
                rdlHeaderType.ItemsElementName = (ZalveZa.RdlReport.ItemsChoiceType20[])
                                                 new ZalveZa.RdlReport.ItemsChoiceType20[] {
                                                                           ZalveZa.RdlReport.ItemsChoiceType20.FixedHeader,
                                                                           ZalveZa.RdlReport.ItemsChoiceType20.RepeatOnNewPage,                                                                 
                                                                           ZalveZa.RdlReport.ItemsChoiceType20.TableRows
                                                                                        };
            }
            else
            {
                rdlHeaderType.Items = (object[])new object[] {
                                                        this.RepeatOnNewPage,
                                                        this.TableRows==null ? null:this.TableRows.Create() };
                rdlHeaderType.ItemsElementName = (ZalveZa.RdlReport.ItemsChoiceType20[])
                                                 new ZalveZa.RdlReport.ItemsChoiceType20[] {       
                                                                           ZalveZa.RdlReport.ItemsChoiceType20.RepeatOnNewPage,                                                                 
                                                                           ZalveZa.RdlReport.ItemsChoiceType20.TableRows
                                                                                        };
            }

            return rdlHeaderType;
        }


        #region ISerializable Member

        protected HeaderType(SerializationInfo info, StreamingContext context) : base()
        {
            _RepeatOnNewPage = true;
            // Serializing is raised around the TableRows setter and lowered afterwards. Table is
            // still null at that point, so the rows get a null table until Table is assigned.
            this.Serializing = true;
            this.TableRows = (TableRowsType)info.GetValue("TableRows", typeof(TableRowsType));
            this._FixedHeader = (bool)info.GetValue("FixedHeader", typeof(bool));
            // Replaces the true default set above with the stored value. ParentNode and Table are
            // not stored, so the caller must restore them.
            this._RepeatOnNewPage = (bool)info.GetValue("RepeatOnNewPage", typeof(bool));
            this.Serializing = false;
        }

        /// <summary>
        /// Key names must match the ones read by the protected constructor above.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("TableRows", TableRows, typeof(TableRowsType));
            info.AddValue("FixedHeader", this._FixedHeader, typeof(bool));
            info.AddValue("RepeatOnNewPage", this._RepeatOnNewPage, typeof(bool));
        }

        #endregion

        #region IChinesize Member

        /// <summary>
        /// Forwards the translator to each child node, which is only TableRows when present.
        /// </summary>
        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode obj in this.ChildNodes)
            {
                obj.Chinesize(expressionTranslate, dataSetName);
            }           
        }

        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode obj in this.ChildNodes)
            {
                obj.DeChinesize(expressionTranslate, dataSetName);
            }  
        }

        #endregion
    }
}
