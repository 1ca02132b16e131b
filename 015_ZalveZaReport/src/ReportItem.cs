/*
 * Models a positioned report item: its placement (Left, Top, ZIndex), naming, visibility and
 * descriptive strings, plus undo and a two-way name translation. Name, Left, Top and ZIndex are
 * recorded through AddEvaluateUndoUnit before the field changes. Undo later restores Left, Top and
 * ZIndex by matching the same member-name strings. Chinesize and DeChinesize first run the base
 * logic, then the visibility's own translation, then rewrite DataSetName when the item is an
 * IDataRegionReportItem.
 */
namespace ZalveZa.Report
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Web.UI.WebControls;
    
    using ZalveZa.Report.Util;

    [Serializable]
    public class ReportItem : ReportItemBase
    {
        // Fields
        private string _Name;
        /// <summary>
        /// _Left and _Top hold values produced by UnitUtil.ConvertToCm when set through their
        /// properties; a negative stored value is reported as Unit.Empty by the getters.
        /// </summary>
        private string _Bookmark;
        /// <summary>
        /// Null until assigned; the property exposes it without any checks.
        /// </summary>
        private CustomPropertiesType _CustomProperties;
        private string _DataElementName;
        private string _Label;
        private Unit _Left;
        private string _LinkToChild;
        private Unit _Top;
        /// <summary>
        /// May be null, so both translation methods test it before delegating.
        /// </summary>
        private VisibilityType _Visibility;
        private uint _ZIndex;

        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReportItem()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Unit PointToContainer(UnitPoint point)
        {
			return Unit.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            // The base class runs first, so its members are translated before this item's
            // visibility and data set name.
            base.Chinesize(expressionTranslate,dataSetName);
            if(_Visibility!=null)
            {
                _Visibility.Chinesize(expressionTranslate,dataSetName);
            }

			//添加对DataSetName属性的支持
			if(this is ZalveZa.Report.IDataRegionReportItem)
			{
				ZalveZa.Report.IDataRegionReportItem item=(ZalveZa.Report.IDataRegionReportItem)this;
				// The name is replaced only when the report's data set collection knows it under
				// the current name; an unknown name is left unchanged rather than failing.
				if(expressionTranslate.Report.DataSets.ContainsName(item.DataSetName))
				{
					item.DataSetName=expressionTranslate.Report.DataSets.GetChinseseName(item.DataSetName);
				}
			}
        
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            // This mirrors Chinesize: base first, then visibility, then DataSetName, so a round
            // trip touches the same members in the same order.
            base.DeChinesize(expressionTranslate,dataSetName);
            if(_Visibility!=null)
            {
                _Visibility.DeChinesize(expressionTranslate,dataSetName);
            }

			//添加对DataSetName 属性的支持
			if(this is ZalveZa.Report.IDataRegionReportItem)
			{
				ZalveZa.Report.IDataRegionReportItem item=(ZalveZa.Report.IDataRegionReportItem)this;
				// This is the reverse lookup: the current name must be found among the translated
				// names before it is mapped back with GetName.
				if(expressionTranslate.Report.DataSets.ContainsChineseName(item.DataSetName))
				{
					item.DataSetName=expressionTranslate.Report.DataSets.GetName(item.DataSetName);
				}
			}
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Undo(ChangeAction action) 
		{
			// The base class handles its own members first; member names not listed below change
			// nothing here.
			base.Undo (action);			
			// These labels must match the strings passed to AddEvaluateUndoUnit in the setters; a
			// renamed string would make that change silently not undo.
			switch(action.MemberName)
			{
				case "Left":
					// Unboxing cast: LastMember must hold a Unit for Left and Top and a uint for
					// ZIndex, or an InvalidCastException is thrown.
					this._Left = (Unit)action.LastMember;
					break;

				case "Top":
					this._Top = (Unit)action.LastMember;
					break;
			
				case "ZIndex":
					this._ZIndex = (uint)action.LastMember;
					break;
			}
		}
        // Properties
        
        public string Bookmark
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Bookmark;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._Bookmark = value;
            }
        }

        public CustomPropertiesType CustomProperties
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._CustomProperties;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._CustomProperties = value;
            }
        }
        
        public string DataElementName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._DataElementName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._DataElementName = value;
            }
        }

        public string Label
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Label;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._Label = value;
            }
        }

        public Unit Left
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A negative stored offset is hidden from callers; for example, a stored value of
                // -1 returns Unit.Empty, whose Value is 0.
                if (this._Left.Value < 0.0)
                {
                    return Unit.Empty;
                }
                return this._Left;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
				// The value is normalized before it is recorded, so the undo entry and the field
				// hold the same converted unit.
				Unit value2 = UnitUtil.ConvertToCm(value);

				// The raw field is passed here, not the getter result, so a negative stored offset
				// is kept as is rather than turned into Unit.Empty.
				this.AddEvaluateUndoUnit("Left" ,value2,this._Left);
                this._Left = value2;
             }
        }
		
        public string LinkToChild
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._LinkToChild;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._LinkToChild = value;
            }
        }
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The change is recorded before the field is overwritten, so the current name is
                // still available to be logged.
                this.AddEvaluateUndoUnit("Name" ,value,this._Name);
                this._Name = value;
            }
        }


        public Unit Top
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this._Top.Value < 0.0)
                {
                    return Unit.Empty;
                }
                return this._Top;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
				Unit value2 = UnitUtil.ConvertToCm(value);
				this.AddEvaluateUndoUnit("Top" ,value2,this._Top);
				this._Top = UnitUtil.ConvertToCm(value2);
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
                this._Visibility = value;
            }
        }

        public uint ZIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._ZIndex;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // As with the other tracked members, the new value and the current value go to the
                // undo log before the assignment.
                this.AddEvaluateUndoUnit("ZIndex" ,value,this._ZIndex);
                this._ZIndex = value;
            }
        }
    }
}
