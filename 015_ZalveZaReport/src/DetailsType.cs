/*
 * Models the detail section of a table: its rows plus optional grouping, sorting and visibility,
 * linked into a report tree through ParentNode and ChildNodes. It converts from and to the
 * generated ZalveZa.RdlReport.DetailsType. Whenever the owning table or the undo engine changes,
 * it pushes the new value down to its rows to keep them in step. Replacing TableRows records an
 * undo unit, and Undo restores the earlier rows object. Chinesize and DeChinesize walk the
 * children and also the sorting and visibility, which ChildNodes leaves out.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZalveZa.Report
{
	[Serializable()]
	public class DetailsType: UndoUnitItem, IReportNode, IChinesize, ISerializable
	{
		private TableType _Table;

		public TableType Table
		{
			get
			{
				return _Table;
			}
			// The new table is passed to the current rows. A rows object assigned later picks up
			// the table in the TableRows setter, so the two stay consistent whichever is set
			// first.
			set
			{
				_Table=value;
				if(	_TableRows!= null)
				{
					_TableRows.Table = _Table;
				}
			
			}
		}
		/// <summary>
		/// After the base class handles the action, a TableRows change is reverted by writing the
		/// field directly. Using the setter would call AddEvaluateUndoUnit again and re-link the
		/// rows. The restored rows keep whatever parent, table and undo engine they already had.
		/// </summary>
		public override void Undo(ChangeAction action)
		{
			base.Undo (action);
			switch (action.MemberName )
			{
				case "TableRows":
					_TableRows=(TableRowsType)action.LastMember ;
					break;
				default:
					break;
			}
		}
    
		public override UndoEngine UndoEngine
		{
			get
			{
				return base.UndoEngine;
			}
			// Passed on to the current rows so they share this node's undo engine; the TableRows
			// setter does the same for rows assigned later.
			set
			{
				base.UndoEngine = value;
				if(	_TableRows!= null)
				{
					_TableRows.UndoEngine = this.UndoEngine;
				}
			}
		}

        #region Private Field

        private IReportNode _ParentNode;
        private GroupingType _Grouping;
        private SortingType _Sorting;
        private VisibilityType _Visibility;
        private TableRowsType _TableRows;

        #endregion

        #region Public Property Get/Set

        /// <summary>
        ///父节点
        /// </summary>
        public IReportNode ParentNode
        {
            get { return _ParentNode; }
            set { _ParentNode = value; }
        }

        /// <summary>
        ///子节点
        /// </summary>
        public List<IReportNode> ChildNodes
        {
            // Builds a new list on each call, with rows first and grouping second, and leaves out
            // null parts. Sorting and visibility are never included, so a walk over ChildNodes
            // does not reach them.
            get
            {
                List<IReportNode> lstChildNodes = new List<IReportNode>();
                if (this.TableRows != null)
                {
                    lstChildNodes.Add(this.TableRows);
                }
                if (this.Grouping != null)
                {
                    lstChildNodes.Add(this.Grouping);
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
        ///排序
        /// </summary>
        public SortingType Sorting
        {
            get { return _Sorting; }
            set { _Sorting = value; }
        }
        
        /// <summary>
        ///是否隐藏
        /// </summary>
        public VisibilityType Visibility
        {
            get { return _Visibility; }
            set { _Visibility = value; }
        }
        
        /// <summary>
        ///对应的行
        /// </summary>
        public TableRowsType TableRows
        {
            get { return _TableRows; 
                
            }
            set
            {
                // Called with the new and the old value before the field is overwritten, while the
                // old rows can still be passed along.
                this.AddEvaluateUndoUnit("TableRows", value, _TableRows);
                _TableRows = value; 
                // A newly assigned rows object is linked to this node and given the current table
                // and undo engine. A null value is stored without any linking.
                if(_TableRows != null)
				{
					_TableRows.ParentNode = this;
                    _TableRows.Table = _Table;

                    _TableRows.UndoEngine = this.UndoEngine;
				}	
            }
        }
        #endregion
	    
        #region Ctor
        public DetailsType()
            : this(null, null)
		{
		}
        public DetailsType(IReportNode parentNode)
            : this(parentNode, null)
        {
        }

        public DetailsType(IReportNode parentNode, ZalveZa.RdlReport.DetailsType rdlDetailsType)
        {
            // _Created is false while the parts are being built, and is set to true once every
            // item from the RDL input has been applied.
            _Created = false;

            this.ParentNode = parentNode;

            // Empty rows are assigned first, so TableRows is never null after construction, even
            // when the RDL input has no rows; a rows item in the input replaces them. No table has
            // been set yet, so the rows get a null table until Table is assigned.
            this.TableRows = new TableRowsType();
            if (rdlDetailsType != null && rdlDetailsType.Items != null)
            {
                // Parts are told apart by runtime type. Unknown items are skipped, and a repeated
                // kind replaces the earlier one.
                for (int i = 0; i < ((object[])rdlDetailsType.Items).Length; i++)
                {
                    object objItem = ((object[])rdlDetailsType.Items)[i];
                    if (objItem is ZalveZa.RdlReport.GroupingType)
                    {
                        this.Grouping = new GroupingType(this, (ZalveZa.RdlReport.GroupingType)objItem);
                    }
                    else if (objItem is ZalveZa.RdlReport.SortingType)
                    {
                        this.Sorting = new SortingType((ZalveZa.RdlReport.SortingType)objItem);
                    }
                    else if (objItem is ZalveZa.RdlReport.TableRowsType)
                    {
                        this.TableRows = new TableRowsType(this, (ZalveZa.RdlReport.TableRowsType)objItem);
                    }
                    else if (objItem is ZalveZa.RdlReport.VisibilityType)
                    {
                        this.Visibility = new VisibilityType((ZalveZa.RdlReport.VisibilityType)objItem);
                    }
                }
            }

            _Created = true;
        }
        #endregion

        #region Function

        internal ZalveZa.RdlReport.DetailsType Create()
        {
            ZalveZa.RdlReport.DetailsType rdlDetailsType = new ZalveZa.RdlReport.DetailsType();
            // There are four slots in a fixed order: grouping, sorting, rows and visibility, with
            // null for any absent part. A sorting whose Count is 0 is also written as null.
            rdlDetailsType.Items = new object[]
            {
                this._Grouping == null ? (object)null : (object)this._Grouping.Create(), 
                (object) this._Sorting == null || this._Sorting.Count == 0 ? (object) null : (object) this._Sorting.Create(),
                TableRows == null ? (object)null : (object)this.TableRows.Create(), 
                this._Visibility == null ? (object)null : (object)this._Visibility.Create()
            };
            return rdlDetailsType;
        }
        #endregion

        #region ISerializable members

        /// <summary>
        /// Constructor to support serialization.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        protected DetailsType(SerializationInfo info, StreamingContext context)
        {
            // Serializing is raised while the parts are assigned through their setters, which link
            // the grouping and the rows back to this node. Table and ParentNode are not stored, so
            // they stay unset after deserialization.
            this.Serializing = true;

            this.Grouping = (GroupingType)info.GetValue("Grouping", typeof(GroupingType)); 
 
            this.Sorting = (SortingType)info.GetValue("Sorting", typeof(SortingType));
           
            this.Visibility = (VisibilityType)info.GetValue("Visibility", typeof(VisibilityType));
              
            this.TableRows = (TableRowsType) info.GetValue("TableRows", typeof(TableRowsType));
            
            this.Serializing = false;
        }

        /// <summary>
        /// Method getting object data to provide proper serialization.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Grouping", this._Grouping, typeof(GroupingType));
            info.AddValue("Sorting", this._Sorting, typeof(SortingType));
            info.AddValue("Visibility", this._Visibility, typeof(VisibilityType));
            info.AddValue("TableRows", this._TableRows, typeof(TableRowsType));
        }
        #endregion

        #region IChinesize Members

        /// <summary>
        /// The child nodes are translated first, then visibility and sorting, because ChildNodes
        /// does not contain them. DeChinesize below walks the same parts in the same order.
        /// </summary>
        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode node in this.ChildNodes)
            {
                node.Chinesize(expressionTranslate, dataSetName);
            }
            if (this._Visibility != null)
            {
                this._Visibility.Chinesize(expressionTranslate, dataSetName);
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
            if (this._Visibility != null)
            {
                this._Visibility.DeChinesize(expressionTranslate, dataSetName);
            }

            if (this._Sorting != null)
            {
                this._Sorting.DeChinesize(expressionTranslate, dataSetName);
            }
        }

        #endregion
    }
}
