/*
 * Models a rectangle report item that can hold nested report items. It can be built empty, from an
 * RDL RectangleType, or from SerializationInfo. The RDL constructor walks the parallel Items and
 * ItemsElementName arrays and sends each value to a property, wrapping nested RDL objects in their
 * ZalveZa.Report counterparts and parsing size strings into Unit values. RepeatWith and
 * ReportItems are the members this class tracks for undo: their setters record each change with
 * AddEvaluateUndoUnit, and Undo writes the earlier value back. Setting ReportItems or UndoEngine
 * keeps the child collection linked to this rectangle and using the same undo engine.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Web.UI.WebControls;
using ZalveZa.RdlReport;

namespace ZalveZa.Report
{
    #region RectangleType

    /// <summary>
    /// Draws a rectangle in a report - with more functionality than 
    /// traditional rectangle controls. (.RDL)
    /// </summary>
    [Serializable]
    public partial class RectangleType : ReportItem, IReportItemContainer, ISerializable
    {
        /// <summary>
        /// Backing fields. Only RepeatWith and ReportItems go through undo tracking; the setters of
        /// the other fields assign them with no undo record.
        /// </summary>
        ActionType _Action;
        RectangleTypeDataElementOutput _DataElementOutput;
        bool _PageBreakAtStart;
        bool _PageBreakAtEnd;
        string _RepeatWith;
        ReportItemsType _ReportItems;
        string _ToolTip;

        /// <summary>
        /// Gets the child nodes of this element.
        /// </summary>
        public override List<IReportNode> ChildNodes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {

                // A new list is built on every call. It holds ReportItems as the only child when
                // that is set and is empty otherwise, so adding to or removing from the returned
                // list does not change this rectangle.
                List<IReportNode> childNodes = new List<IReportNode>();
                if (ReportItems != null) childNodes.Add((IReportNode)ReportItems);
                return childNodes;
            }
        }

        /// <summary>
        /// Provides a reference to the UndoEngine.
        /// </summary>
        public override UndoEngine UndoEngine
        {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return base.UndoEngine; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // The new engine is passed down to ReportItems so that nested items record into
                // the same engine. If ReportItems is assigned later, its setter copies the engine
                // at that point.
                base.UndoEngine = value;
                if (_ReportItems != null) this._ReportItems.UndoEngine = base.UndoEngine;
            }
        }

        /// <summary>
        /// Undo method that gets called when a property value of this class has been rolled back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Undo(ChangeAction action)
        {

            // The base class handles the action first, and the switch then restores the two
            // members this class records. The fields are written directly instead of through the
            // setters, so the rollback records no new undo unit and does not repeat the parent and
            // owner wiring of ReportItems.
            base.Undo(action);
            switch (action.MemberName)
            {
                // The value comes from action.LastMember and is cast back to the member's type. A
                // non-null value of another type throws InvalidCastException.
                case "RepeatWith":
                    _RepeatWith = (string)action.LastMember;
                    break;
                case "ReportItems":
                    _ReportItems = (ReportItemsType)action.LastMember;
                    break;
            }
        }

        //
        //  Simple properties
        //
        #region Simple Properties

        /// <summary>
        /// Allows to access Field Action
        /// </summary>
        public ActionType Action
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Action; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _Action = value; }
        }

        /// <summary>
        /// Allows to access Field DataElementOutput
        /// </summary>
        public RectangleTypeDataElementOutput DataElementOutput
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _DataElementOutput; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _DataElementOutput = value; }
        }

        /// <summary>
        /// Allows to access Field PageBreakAtStart
        /// </summary>
        public bool PageBreakAtStart
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _PageBreakAtStart; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _PageBreakAtStart = value; }
        }

        /// <summary>
        /// Allows to access Field PageBreakAtEnd
        /// </summary>
        public bool PageBreakAtEnd
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _PageBreakAtEnd; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _PageBreakAtEnd = value; }
        }
        #endregion

        //
        //  Complex properties
        //
        #region Complex Properties

        /// <summary>
        /// Gets or Sets the RepeatWith property.
        /// </summary>
        public string RepeatWith
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _RepeatWith; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // The undo unit is recorded with both the new value and the current value before
                // the field changes, because after the assignment the old value would be gone.
                AddEvaluateUndoUnit("RepeatWith", value, this._RepeatWith);
                _RepeatWith = value;
            }
        }

        /// <summary>
        /// Gets or Sets the ReportItems property.
        /// </summary>
        public ReportItemsType ReportItems
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _ReportItems; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // As with RepeatWith, the undo unit is recorded before the assignment, while the
                // old collection is still in the field.
                AddEvaluateUndoUnit("ReportItems", value, this._ReportItems);
                _ReportItems = value;
                if (_ReportItems != null)
                {
                    // A non-null collection gets this rectangle as parent and owner and shares its
                    // undo engine. Assigning null only clears the field; the collection that was
                    // replaced keeps the links it already had.
                    _ReportItems.ParentNode = this;
                    _ReportItems.Owner = this;
                    _ReportItems.UndoEngine = base.UndoEngine;
                }
            }
        }

        #endregion
        //
        //  Unhandled properties
        //
        #region Unhandled Properties

        /// <summary>
        /// Allows to access Field ToolTip
        /// </summary>
        public string ToolTip
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _ToolTip; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _ToolTip = value; }
        }
        #endregion

        ///<summary>
        /// Default Constructor.
        ///</summary>
        public RectangleType() : this(null, null)
        {
        }

        ///<summary>
        /// Constructor.
        ///</summary>
        ///<param name="parentNode">Parent node of this element.</param>
        public RectangleType(IReportNode parentNode) : this(parentNode, null)
        {
        }

        ///<summary>
        /// Constructor.
        ///</summary>
        ///<param name="parentNode">Parent node of this element.</param>
        ///<param name="rdlRectangleType">Instance of ZalveZa.RdlReport.RectangleType</param>
        public RectangleType(IReportNode parentNode, ZalveZa.RdlReport.RectangleType rdlRectangleType)
        {
            // _Created stays false while the properties below are filled from the RDL object. It
            // becomes true only at the end of the constructor, and this also happens when no RDL
            // object is given.
            _Created = false;
            // The parameterless constructor reaches this point with null, so such a rectangle
            // starts with no parent and no content.
            ParentNode = parentNode;
            if (rdlRectangleType != null)
            {
                Name = rdlRectangleType.Name;

                // Items and ItemsElementName are parallel arrays, and the loop is bounded by
                // ItemsElementName. If an element name appears twice, the later value overwrites
                // the earlier one; a name with no case here is skipped.
                if (rdlRectangleType.Items != null)
                {
                    for (int i = 0; i < rdlRectangleType.ItemsElementName.Length; i++)
                    {
                        // Nested RDL objects (Action, CustomProperties, ReportItems, Style,
                        // Visibility) are wrapped in new ZalveZa.Report objects. Strings, bools,
                        // the enum and ZIndex are cast from object, and a cast throws
                        // InvalidCastException when the item has another type.
                        object item = ((object[])rdlRectangleType.Items)[i];
                        switch (rdlRectangleType.ItemsElementName[i])
                        {
                            case ZalveZa.RdlReport.ItemsChoiceType12.Action:
                                Action = new ZalveZa.Report.ActionType((ZalveZa.RdlReport.ActionType)item);
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType12.Bookmark:
                                Bookmark = (string)item;
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType12.CustomProperties:
                                CustomProperties = new ZalveZa.Report.CustomPropertiesType((ZalveZa.RdlReport.CustomPropertiesType)item);
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType12.DataElementName:
                                DataElementName = (string)item;
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType12.DataElementOutput:
                                DataElementOutput = (ZalveZa.Report.RectangleTypeDataElementOutput)item;
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType12.Height:
                                // Unit parses a number followed by a unit, so "2.5in" gives Value
                                // 2.5 and Type Inch. A string it cannot parse throws, which ends
                                // construction. Left, Top and Width are parsed the same way.
                                Height = new Unit((string)item);
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType12.Label:
                                Label = (string)item;
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType12.Left:
                                Left = new Unit((string)item);
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType12.LinkToChild:
                                LinkToChild = (string)item;
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType12.PageBreakAtEnd:
                                PageBreakAtEnd = (bool)item;
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType12.PageBreakAtStart:
                                PageBreakAtStart = (bool)item;
                                break;
                            // This goes through the RepeatWith setter, so AddEvaluateUndoUnit is
                            // called here as well, while _Created is still false.
                            case ZalveZa.RdlReport.ItemsChoiceType12.RepeatWith:
                                RepeatWith = (string)item;
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType12.ReportItems:
                                // The nested collection receives this rectangle as its parent when
                                // it is built. The ReportItems setter then also sets parent and
                                // owner and copies the undo engine.
                                ReportItems = new ZalveZa.Report.ReportItemsType(this, (ZalveZa.RdlReport.ReportItemsType)item);
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType12.Style:
                                Style = new ZalveZa.Report.StyleType((ZalveZa.RdlReport.StyleType)item);
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType12.ToolTip:
                                ToolTip = (string)item;
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType12.Top:
                                Top = new Unit((string)item);
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType12.Visibility:
                                Visibility = new ZalveZa.Report.VisibilityType((ZalveZa.RdlReport.VisibilityType)item);
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType12.Width:
                                Width = new Unit((string)item);
                                break;
                            case ZalveZa.RdlReport.ItemsChoiceType12.ZIndex:
                                // This is an unboxing cast, so it throws InvalidCastException
                                // unless the item is a boxed uint.
                                ZIndex = (uint)item;
                                break;
                        }
                    }
                }
            }
            _Created = true;
        }

        #region ISerializable Members
        /// <summary>
        /// Deserialization constructor; restores the members of this class
        /// from the SerializationInfo.
        /// </summary>
        protected RectangleType(SerializationInfo info, StreamingContext context)
        {

            // Values are restored through the properties rather than the fields, so the RepeatWith
            // and ReportItems setters run: they record undo units and link the restored collection
            // to this rectangle. Each key must match one written by GetObjectData, or GetValue
            // throws SerializationException.
            Name = (string)info.GetValue("Name", typeof(string));
            Action = (ActionType)info.GetValue("Action", typeof(ActionType));
            Bookmark = (string)info.GetValue("Bookmark", typeof(string));
            CustomProperties = (CustomPropertiesType)info.GetValue("CustomProperties", typeof(CustomPropertiesType));
            DataElementName = (string)info.GetValue("DataElementName", typeof(string));
            DataElementOutput = (RectangleTypeDataElementOutput)info.GetValue("DataElementOutput", typeof(RectangleTypeDataElementOutput));
            Height = (Unit)info.GetValue("Height", typeof(Unit));
            Label = (string)info.GetValue("Label", typeof(string));
            Left = (Unit)info.GetValue("Left", typeof(Unit));
            LinkToChild = (string)info.GetValue("LinkToChild", typeof(string));
            PageBreakAtStart = (bool)info.GetValue("PageBreakAtStart", typeof(bool));
            PageBreakAtEnd = (bool)info.GetValue("PageBreakAtEnd", typeof(bool));
            RepeatWith = (string)info.GetValue("RepeatWith", typeof(string));
            ReportItems = (ReportItemsType)info.GetValue("ReportItems", typeof(ReportItemsType));
            Style = (StyleType)info.GetValue("Style", typeof(StyleType));
            ToolTip = (string)info.GetValue("ToolTip", typeof(string));
            Top = (Unit)info.GetValue("Top", typeof(Unit));
            Visibility = (VisibilityType)info.GetValue("Visibility", typeof(VisibilityType));
            Width = (Unit)info.GetValue("Width", typeof(Unit));
            ZIndex = (uint)info.GetValue("ZIndex", typeof(uint));
        }

        /// <summary>
        /// This method is invoked implicitly by the framework
        /// to collect the required private members for serialization
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {

            // Writes inherited members through their properties and this class's own members from
            // their fields, all under the keys the deserialization constructor reads.
            // base.GetObjectData is not called, so a value is saved only if it is added here.
            info.AddValue("Name", Name, typeof(string));
            info.AddValue("Action", _Action, typeof(ActionType));
            info.AddValue("Bookmark", Bookmark, typeof(string));
            info.AddValue("CustomProperties", CustomProperties, typeof(CustomPropertiesType));
            info.AddValue("DataElementName", DataElementName, typeof(string));
            info.AddValue("DataElementOutput", _DataElementOutput, typeof(RectangleTypeDataElementOutput));
            info.AddValue("Height", Height, typeof(Unit));
            info.AddValue("Label", Label, typeof(string));
            info.AddValue("Left", Left, typeof(Unit));
            info.AddValue("LinkToChild", LinkToChild, typeof(string));
            info.AddValue("PageBreakAtStart", _PageBreakAtStart, typeof(bool));
            info.AddValue("PageBreakAtEnd", _PageBreakAtEnd, typeof(bool));
            info.AddValue("RepeatWith", _RepeatWith, typeof(string));
            info.AddValue("ReportItems", _ReportItems, typeof(ReportItemsType));
            info.AddValue("Style", Style, typeof(StyleType));
            info.AddValue("ToolTip", _ToolTip, typeof(string));
            info.AddValue("Top", Top, typeof(Unit));
            info.AddValue("Visibility", Visibility, typeof(VisibilityType));
            info.AddValue("Width", Width, typeof(Unit));
            info.AddValue("ZIndex", ZIndex, typeof(uint));
        }
        #endregion
    }

    #endregion
}
