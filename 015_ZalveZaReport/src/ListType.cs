/*
 * Wraps an RDL list report item as an editable node and carries its data-region settings: data
 * set, filters, grouping, sorting, child report items, paging flags and output options. The
 * three-argument constructor reads the RDL choice arrays into properties, with undo capture off.
 * After that, only the ReportItems and RepeatWith setters record undo units, and Undo restores
 * exactly those two fields. The UndoEngine setter and the ReportItems setter both hand the engine
 * to the child items, so the order in which they are set does not matter. Binary serialization
 * round-trips each property by name.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Runtime.Serialization;

namespace ZalveZa.Report
{
	/// <summary>
	/// The ListType structure. Report item that supports grouping and filtering on the items in
	/// its data region. Its primary layout mechanism is a list.
	/// </summary>
	[Serializable]
    public partial class ListType : ReportItem, IReportItemContainer, IDataRegionReportItem, ISerializable
	{
		private ActionType _Action;
		private ListTypeDataElementOutput _DataElementOutput;
		private ListTypeDataInstanceElementOutput _DataInstanceElementOutput;
		private string _DataInstanceName;
		/// <summary>
		/// The list's own data set name. Chinesize and DeChinesize pass this value to filters,
		/// grouping, sorting and the base class in place of their dataSetName argument.
		/// </summary>
		private string _DataSetName;
		private bool _FillPage;
		private FiltersType _Filters;
		private GroupingType _Grouping;
		private bool _KeepTogether;
		private string _NoRows;
		private bool _PageBreakAtStart;
		private bool _PageBreakAtEnd;
		/// <summary>
		/// The only node that ChildNodes exposes. The property setter makes this list its parent
		/// and owner and shares the undo engine with it.
		/// </summary>
		private ReportItemsType _ReportItems;
		/// <summary>
		/// Like _ReportItems, changes to this field are recorded for undo, and Undo can restore it.
		/// </summary>
		private string _RepeatWith;
		private SortingType _Sorting;
		private string _ToolTip;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Undo(ChangeAction action) 
		{
			// The base class handles inherited members first. The switch then covers only the two
			// members whose setters call AddEvaluateUndoUnit, so any other member name falls
			// through with no change here.
			base.Undo(action);

			switch(action.MemberName) 
			{
				case "ReportItems":
					// Assigns the field directly rather than through the setter, so restoring does
					// not record a new undo unit. It also does not re-run the parent, owner and
					// engine linking on the restored value.
					_ReportItems = (ReportItemsType)action.LastMember;
					break;
				case "RepeatWith":
					_RepeatWith = (string)action.LastMember;
					break;
			}
		}

		// Use with Undo method which is defined in this file
		public override UndoEngine UndoEngine 
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set 
			{
				// The base stores the engine. The getter below returns it from there, so this
				// class keeps no copy of its own.
				base.UndoEngine = value;

				// Passes the engine down so child items record into the same engine. If
				// ReportItems is assigned after this, its setter hands over the engine instead, so
				// either order leaves both sharing one engine.
				if(_ReportItems != null)
					_ReportItems.UndoEngine = base.UndoEngine;
			}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.UndoEngine;
            }
		}

        public override List<IReportNode> ChildNodes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Builds a new list on every call, so callers may change it without touching this
                // item. It holds one entry when ReportItems is set and is empty otherwise.
                List<IReportNode> childNodeList = new List<IReportNode>();

                if(this.ReportItems != null)
                    childNodeList.Add(this.ReportItems);

                return childNodeList;
            }
        }

        #region Properties
		public ActionType Action
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Action; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _Action = value; }
		}

		public ListTypeDataElementOutput DataElementOutput
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _DataElementOutput; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _DataElementOutput = value; }
		}

		public ListTypeDataInstanceElementOutput DataInstanceElementOutput
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _DataInstanceElementOutput; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _DataInstanceElementOutput = value; }
		}

		public string DataInstanceName
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _DataInstanceName; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _DataInstanceName = value; }
		}

		public string DataSetName
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _DataSetName; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _DataSetName = value; }
		}

		public bool FillPage
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _FillPage; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _FillPage = value; }
		}

		public FiltersType Filters
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Filters; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _Filters = value; }
		}

		public GroupingType Grouping
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Grouping; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // The back-link is set only for a non-null value. Assigning null leaves the
                // previous grouping's ParentNode still pointing at this list.
                _Grouping = value;

                if (_Grouping != null)
                    _Grouping.ParentNode = this;
            }
		}

		public bool KeepTogether
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _KeepTogether; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _KeepTogether = value; }
		}

		public string NoRows
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _NoRows; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _NoRows = value; }
		}

		public bool PageBreakAtStart
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _PageBreakAtStart; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _PageBreakAtStart = value; }
		}

		public bool PageBreakAtEnd
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _PageBreakAtEnd; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _PageBreakAtEnd = value; }
		}

		public ReportItemsType ReportItems
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _ReportItems; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Records the old and new values before the field changes, so Undo can bring back
                // the old one under the member name "ReportItems". The name must match the case in
                // Undo.
                this.AddEvaluateUndoUnit("ReportItems", value, _ReportItems);

                _ReportItems = value;

                if (_ReportItems != null)
                {
                    // Links the new child collection into the tree as a child of this list. It
                    // also points the collection at the same undo engine, which may be null if
                    // none has been assigned yet.
                    _ReportItems.ParentNode = this;
                    _ReportItems.Owner = this;
                    _ReportItems.UndoEngine = base.UndoEngine;
                }
            }
		}

		public string RepeatWith
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _RepeatWith; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { this.AddEvaluateUndoUnit("RepeatWith", value, _RepeatWith);

			_RepeatWith = value;
			}
		}

		public SortingType Sorting
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _Sorting; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _Sorting = value; }
		}

		public string ToolTip
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _ToolTip; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _ToolTip = value; }
		}
        #endregion

        #region Constructors
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ListType():this(null, null)
		{
           
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ListType(IReportNode parentNode):this(parentNode, null)
        {
           
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ListType(IReportNode parentNode, ZalveZa.RdlReport.ListType rdlListType)
        {
            // disable undo capturing
            base._Created = false;

            // Set before any child is built, so child constructors that receive this list can
            // already reach its parent.
            ParentNode = parentNode;

            if (rdlListType != null)
            {
                Name = rdlListType.Name;

                // ItemsElementName and Items are parallel arrays. The tag at each index says which
                // property the object at the same index fills. For example, a tag of Top with
                // "1in" becomes a Unit of one inch. The loop bound comes from ItemsElementName, so
                // Items is expected to have at least as many entries.
                if (rdlListType.Items != null)
                {
                    for (int index = 0; index < rdlListType.ItemsElementName.Length; index++)
                    {
                        object obj = rdlListType.Items[index];

                        // If a tag appears more than once, the last one wins. Tags not named below
                        // are skipped without error.
                        switch (rdlListType.ItemsElementName[index])
                        {
                            case ZalveZa.RdlReport.ItemsChoiceType18.Action:
                                Action = new ActionType((ZalveZa.RdlReport.ActionType)obj);
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.Bookmark:
                                Bookmark = (string)obj;
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.CustomProperties:
                                CustomProperties = new CustomPropertiesType((ZalveZa.RdlReport.CustomPropertiesType)obj);
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.DataElementName:
                                DataElementName = (string)obj;
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.DataElementOutput:
                                // Casts the stored object straight to this library's enum type, so
                                // the RDL value must already box as that type.
                                DataElementOutput = (ListTypeDataElementOutput)obj;
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.DataInstanceElementOutput:
                                DataInstanceElementOutput = (ListTypeDataInstanceElementOutput)obj;
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.DataInstanceName:
                                DataInstanceName = (string)obj;
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.DataSetName:
                                DataSetName = (string)obj;
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.FillPage:
                                // Unboxing casts such as this one and the uint cast for ZIndex
                                // need the boxed value to be exactly that type. A differently
                                // typed number would throw InvalidCastException.
                                FillPage = (bool)obj;
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.Filters:
                                Filters = new FiltersType((ZalveZa.RdlReport.FiltersType)obj);
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.Grouping:
                                // Passes this list as parent to the grouping. The Grouping setter
                                // then sets ParentNode again to the same object.
                                Grouping = new GroupingType(this, (ZalveZa.RdlReport.GroupingType)obj);
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.Height:
                                // Parses an RDL size string, such as "2.5in" or "10pt", into a
                                // WebControls Unit. A malformed string throws from the Unit
                                // constructor.
                                Height = new Unit((string)obj);
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.KeepTogether:
                                KeepTogether = (bool)obj;
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.Label:
                                Label = (string)obj;
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.Left:
                                Left = new Unit((string)obj);
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.LinkToChild:
                                LinkToChild = (string)obj;
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.NoRows:
                                NoRows = (string)obj;
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.PageBreakAtEnd:
                                PageBreakAtEnd = (bool)obj;
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.PageBreakAtStart:
                                PageBreakAtStart = (bool)obj;
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.RepeatWith:
                                RepeatWith = (string)obj;
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.ReportItems:
                                // Goes through the ReportItems setter, so the children are linked
                                // as child and owner. Because _Created is false at this point,
                                // this load is not meant to be captured as an undo step.
                                ReportItems = new ReportItemsType(this, (ZalveZa.RdlReport.ReportItemsType)obj);
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.Sorting:
                                Sorting = new SortingType((ZalveZa.RdlReport.SortingType)obj);
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.Style:
                                Style = new StyleType((ZalveZa.RdlReport.StyleType)obj);
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.ToolTip:
                                ToolTip = (string)obj;
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.Top:
                                Top = new Unit((string)obj);
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.Visibility:
                                Visibility = new VisibilityType((ZalveZa.RdlReport.VisibilityType)obj);
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.Width:
                                Width = new Unit((string)obj);
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType18.ZIndex:
                                ZIndex = (uint)obj;
                                break;
                        }
                    }
                }
            }
            // Turns undo capture back on only after every RDL item is applied. If any cast or
            // parse above throws, this line is not reached.
            base._Created = true;
        }
        #endregion

        #region ISerializable Members
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected ListType(SerializationInfo info, StreamingContext context)
		{
			// Marks the object as being rebuilt while properties are set through their setters
			// below. It is cleared at the end, so an exception partway through leaves the flag
			// set.
			base.Serializing = true;


			// Every key read here must match one written in GetObjectData. A missing key makes
			// SerializationInfo.GetValue throw.
			Name = (string)info.GetValue("Name", typeof(string));
			Action = (ActionType)info.GetValue("Action", typeof(ActionType));
			Bookmark = (string)info.GetValue("Bookmark", typeof(string));
			CustomProperties = (CustomPropertiesType)info.GetValue("CustomProperties", typeof(CustomPropertiesType));
			DataElementName = (string)info.GetValue("DataElementName", typeof(string));
			DataElementOutput = (ListTypeDataElementOutput)info.GetValue("DataElementOutput", typeof(ListTypeDataElementOutput));
			DataInstanceElementOutput = (ListTypeDataInstanceElementOutput)info.GetValue("DataInstanceElementOutput", typeof(ListTypeDataInstanceElementOutput));
			DataInstanceName = (string)info.GetValue("DataInstanceName", typeof(string));
			this.DataSetName = (string)info.GetValue("DataSetName", typeof(string));
			FillPage = (bool)info.GetValue("FillPage", typeof(bool));
			// The key "Fitlers" is spelled the same way in GetObjectData. Both sides must change
			// together, or existing serialized data will not load.
			Filters = (FiltersType)info.GetValue("Fitlers", typeof(FiltersType));
			// The Grouping setter re-links the restored grouping to this list as parent. Likewise,
			// the ReportItems setter below re-links parent, owner and undo engine.
			Grouping = (GroupingType)info.GetValue("Grouping", typeof(GroupingType));
			Height = (Unit)info.GetValue("Height", typeof(Unit));
			KeepTogether = (bool)info.GetValue("KeepTogether", typeof(bool));
			Label = (string)info.GetValue("Label", typeof(string));
			Left = (Unit)info.GetValue("Left", typeof(Unit));
			LinkToChild = (string)info.GetValue("LinkToChild", typeof(string));
			NoRows = (string)info.GetValue("NoRows", typeof(string));
			PageBreakAtStart = (bool)info.GetValue("PageBreakAtStart", typeof(bool));
			PageBreakAtEnd = (bool)info.GetValue("PageBreakAtEnd", typeof(bool));
			// This runs through the undo-recording setter while Serializing is true.
			ReportItems = (ReportItemsType)info.GetValue("ReportItems", typeof(ReportItemsType));
			RepeatWith = (string)info.GetValue("RepeatWith", typeof(string));
			Sorting = (SortingType)info.GetValue("Sorting", typeof(SortingType));
			Style = (StyleType)info.GetValue("Style", typeof(StyleType));
			ToolTip = (string)info.GetValue("ToolTip", typeof(string));
			Top = (Unit)info.GetValue("Top", typeof(Unit));
			Visibility = (VisibilityType)info.GetValue("Visibility", typeof(VisibilityType));
			Width = (Unit)info.GetValue("Width", typeof(Unit));
			ZIndex = (uint)info.GetValue("ZIndex", typeof(uint));

			base.Serializing = false;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes the backing fields for members declared in this class and the base properties
            // for inherited ones, one key per member. Null values are stored as they are, and the
            // constructor above reads them back into the same setters.
            info.AddValue("Name", Name);
            info.AddValue("Action", _Action);
            info.AddValue("Bookmark", Bookmark);
            info.AddValue("CustomProperties", CustomProperties);
            info.AddValue("DataElementName", DataElementName);
            info.AddValue("DataElementOutput", _DataElementOutput);
            info.AddValue("DataInstanceElementOutput", _DataInstanceElementOutput);
            info.AddValue("DataInstanceName", _DataInstanceName);
            info.AddValue("DataSetName", _DataSetName);
            info.AddValue("FillPage", _FillPage);
            // Written under "Fitlers" to match the key read in the serialization constructor.
            info.AddValue("Fitlers", _Filters);
            info.AddValue("Grouping", _Grouping);
            info.AddValue("Height", Height);
            info.AddValue("KeepTogether", _KeepTogether);
            info.AddValue("Label", Label);
            info.AddValue("Left", Left);
            info.AddValue("LinkToChild", LinkToChild);
            info.AddValue("NoRows", _NoRows);
            info.AddValue("PageBreakAtStart", _PageBreakAtStart);
            info.AddValue("PageBreakAtEnd", _PageBreakAtEnd);
            info.AddValue("ReportItems", _ReportItems);
            info.AddValue("RepeatWith", _RepeatWith);
            info.AddValue("Sorting", _Sorting);
            info.AddValue("Style", Style);
            info.AddValue("ToolTip", ToolTip);
            info.AddValue("Top", Top);
            info.AddValue("Visibility", Visibility);
            info.AddValue("Width", Width);
            info.AddValue("ZIndex", ZIndex);
        }
        #endregion

        #region Internationalization (i18n) - Chinese/English Resource
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            // Translates the expressions in filters, grouping and sorting, then those of the base
            // item. Each call gets this list's own _DataSetName, so the caller's dataSetName
            // argument is not used.
            if (this.Filters != null) { this.Filters.Chinesize(expressionTranslate, this._DataSetName); }
            if (this.Grouping != null) { this.Grouping.Chinesize(expressionTranslate, this._DataSetName); }
            if (this.Sorting != null) { this.Sorting.Chinesize(expressionTranslate, this._DataSetName); }
            base.Chinesize(expressionTranslate, this._DataSetName);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            // Reverses Chinesize in the same order, children first and then the base. It also
            // resolves against this list's _DataSetName rather than the argument.
            if (this.Filters != null) { this.Filters.DeChinesize(expressionTranslate, this._DataSetName); }
            if (this.Grouping != null) { this.Grouping.DeChinesize(expressionTranslate, this._DataSetName); }
            if (this.Sorting != null) { this.Sorting.DeChinesize(expressionTranslate, this._DataSetName); }

            base.DeChinesize(expressionTranslate, this._DataSetName);
        }
        #endregion
    }
}
