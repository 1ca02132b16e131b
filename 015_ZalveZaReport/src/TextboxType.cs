/*
 * Represents one text placeholder in a report with its styling, and supports building it from an
 * RdlReport textbox, undoing changes and binary serialization. The main constructor sets a default
 * style with 2pt padding, then copies each RdlReport item into the matching property by pairing
 * the Items array with ItemsElementName by index. The Value, CanGrow, CanShrink and RepeatWith
 * setters record an undo unit before they change their field. Undo reads the old value back into
 * those same four fields. GetObjectData and the protected deserializing constructor use the same
 * string keys, so both must change together.
 */
namespace ZalveZa.Report
{
	using System;
	using System.Collections.Generic;
	using System.Web.UI.WebControls;
	using System.Xml.Serialization;
	using System.Runtime.Serialization;
	using ZalveZa.RdlReport;
	/// <summary>
	/// A single (text) data placeholder, with associated styling information.
	/// </summary>
	[Serializable()]
	public partial class TextboxType : ReportItem, ISerializable
	{
		/// <summary>
		/// Backing fields for the properties declared in this class. The other members written
		/// during serialization (Name, Bookmark, Height, Style and so on) come from ReportItem.
		/// </summary>
		private ActionType _Action;
		private bool _CanGrow;
		private bool _CanShrink;
		private TextboxTypeDataElementOutput _DataElementOutput;
		private TextboxTypeDataElementStyle _DataElementStyle;
		private string _HideDuplicates;
		private string _RepeatWith;
		private ToggleImageType _ToggleImage;
		private string _ToolTip;
		private UserSortType _UserSort;
		/// <summary>
		/// Can hold null when null is assigned through Value. The getter hides that by returning an
		/// empty string, but GetObjectData and the Chinesize methods work on the raw field.
		/// </summary>
		private string _Value;

		/// <summary>
		/// Lets ReportItem restore its own members first, then puts back the last value for the
		/// four members whose setters record undo units. The fields are written directly, not
		/// through the setters, so undoing does not record a new undo unit.
		/// </summary>
		public override void Undo(ChangeAction action)
		{
			base.Undo(action);

			// These names must match the strings passed to AddEvaluateUndoUnit in the setters. Any
			// other member name is left to the base class.
			switch (action.MemberName)
			{
				case "Value":
					_Value = (string)action.LastMember;
					break;
				case "CanGrow":
					_CanGrow = (bool)action.LastMember;
					break;
				case "CanShrink":
					_CanShrink = (bool)action.LastMember;
					break;
				case "RepeatWith":
					_RepeatWith = (string)action.LastMember;
					break;
			}
		}
		/// <summary>
		/// Only forwards to ReportItem, so setting the engine here has exactly the base class's
		/// effect.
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
			}
		}

		/// <summary>
		/// A textbox has no child report nodes. Each call returns a new empty list, so adding to
		/// the returned list changes nothing on the textbox.
		/// </summary>
		public override List<IReportNode>ChildNodes
		{
			get
			{
				List<IReportNode> list = new List<IReportNode>();
				return list;
			}
		}
		/// <summary>
		/// Creates a new TextboxType.
		/// </summary>
		public TextboxType() : this(null, null){}

		/// <summary>
		/// Creates a new TextboxType.
		/// </summary>
		/// <param name="parentNode">The parent node of this node.</param>
		public TextboxType(IReportNode parentNode) : this(parentNode, null){}

		/// <summary>
		/// Creates a new TextboxType.
		/// </summary>
		public TextboxType(IReportNode parentNode, RdlReport.TextboxType rdlTextboxType)
		{
			// The flag is false while the properties below are assigned, and is set to true only
			// after every RdlReport item has been copied.
			_Created = false;
			ParentNode = parentNode;
			// Default style used when the source has no Style item. A Style item in the RdlReport
			// data replaces this whole object, padding included.
			this.Style = new StyleType();
			this.Style.PaddingBottom = new Unit("2pt");
			this.Style.PaddingTop = new Unit("2pt");
			this.Style.PaddingLeft = new Unit("2pt");
			this.Style.PaddingRight = new Unit("2pt");

			// Starts the value as empty rather than null, so an RdlReport textbox without a Value
			// item still reads as "".
			this._Value = "";

			// A null source (as from the two shorter constructors) leaves just the default style
			// and the empty value.
			if (rdlTextboxType != null)
			{
				this.Name = rdlTextboxType.Name;
				if (rdlTextboxType.Items != null)
				{
					// Items[i] is the value and ItemsElementName[i] names which element it is, so
					// both arrays must be in the same order. The loop length comes from
					// ItemsElementName, so Items needs at least that many entries. If an element
					// appears twice, the later one wins. Element kinds without a case are skipped.
					for(int i=0; i<rdlTextboxType.ItemsElementName.Length; i++)
					{
						// Element values arrive untyped; each case below casts or wraps obj to the
						// property's type.
						object obj=(rdlTextboxType.Items as object[])[i];
						switch(rdlTextboxType.ItemsElementName[i])
						{
							case RdlReport.ItemsChoiceType14.Action  :
								Action = new ActionType((RdlReport.ActionType)obj);
								break;
							case RdlReport.ItemsChoiceType14.Bookmark :
								Bookmark = (string)obj;
								break;
							case RdlReport.ItemsChoiceType14.CanGrow :
								CanGrow = (bool)obj;
								break;
							case RdlReport.ItemsChoiceType14.CanShrink :
								CanShrink = (bool)obj;
								break;
							case RdlReport.ItemsChoiceType14.CustomProperties :
								CustomProperties = new CustomPropertiesType((RdlReport.CustomPropertiesType)obj);
								break;
							case RdlReport.ItemsChoiceType14.DataElementName :
								DataElementName = (string)obj;
								break;
							case RdlReport.ItemsChoiceType14.DataElementOutput :
								DataElementOutput = (TextboxTypeDataElementOutput)obj;
								break;
							case RdlReport.ItemsChoiceType14.DataElementStyle :
								DataElementStyle = (TextboxTypeDataElementStyle)obj;
								break;
							// Sizes arrive as strings such as "2pt" and are parsed into Unit
							// values. Height, Left, Top and Width all take this path.
							case RdlReport.ItemsChoiceType14.Height :
								Height = new Unit((string)obj);
								break;
							case RdlReport.ItemsChoiceType14.HideDuplicates:
								HideDuplicates = (string)obj;
								break;
							case RdlReport.ItemsChoiceType14.Label :
								Label = (string)obj;
								break;
							case RdlReport.ItemsChoiceType14.Left :
								Left = new Unit((string)obj);
								break;
							case RdlReport.ItemsChoiceType14.LinkToChild:
								LinkToChild = (string)obj;
								break;
							case RdlReport.ItemsChoiceType14.RepeatWith:
								RepeatWith = (string)obj;
								break;
							case RdlReport.ItemsChoiceType14.Style :
								Style = new StyleType((RdlReport.StyleType)obj);
								break;
							case RdlReport.ItemsChoiceType14.ToggleImage:
								ToggleImage = new ToggleImageType((RdlReport.ToggleImageType)obj);
								break;
							case RdlReport.ItemsChoiceType14.ToolTip :
								ToolTip = (string)obj;
								break;
							case RdlReport.ItemsChoiceType14.Top :
								Top = new Unit((string)obj);
								break;
							case RdlReport.ItemsChoiceType14.UserSort:
								UserSort = new UserSortType((RdlReport.UserSortType)obj);
								break;
							case RdlReport.ItemsChoiceType14.Value :
								Value = (string)obj;
								break;
							case RdlReport.ItemsChoiceType14.Visibility :
								Visibility = new VisibilityType((RdlReport.VisibilityType)obj);
								break;
							case RdlReport.ItemsChoiceType14.Width :
								Width = new Unit((string)obj);
								break;
							case RdlReport.ItemsChoiceType14.ZIndex :
								ZIndex = (uint)obj;
								break;
						}
					}
				}
			}

			_Created = true;
		}
		/// <summary>
		/// Deserialize constructor for the class.
		/// </summary>
		protected TextboxType(SerializationInfo info, StreamingContext context)
		{
			// Serializing is true while the stored values are assigned through the property
			// setters below, and false again at the end.
			this.Serializing = true;

			// Each key must match the one written in GetObjectData. The parent node and default
			// style are not set here: Style comes entirely from the stream.
			this.Name = (string)info.GetValue("Name", typeof(string));
			this.Action = (ActionType)info.GetValue("Action", typeof(ActionType));
			this.Bookmark = (string)info.GetValue("Bookmark", typeof(string));
			this.CanGrow = (bool)info.GetValue("CanGrow", typeof(bool));
			this.CanShrink = (bool)info.GetValue("CanShrink", typeof(bool));
			this.CustomProperties = (CustomPropertiesType)info.GetValue("CustomProperties", typeof(CustomPropertiesType));
			this.DataElementName = (string)info.GetValue("DataElementName", typeof(string));
			this.DataElementOutput = (TextboxTypeDataElementOutput)info.GetValue("DataElementOutput", typeof(TextboxTypeDataElementOutput));
			this.DataElementStyle = (TextboxTypeDataElementStyle)info.GetValue("DataElementStyle", typeof(TextboxTypeDataElementStyle));
			this.Height = (Unit)info.GetValue("Height", typeof(Unit));
			this.HideDuplicates = (string)info.GetValue("HideDuplicates", typeof(string));
			this.Label = (string)info.GetValue("Label", typeof(string));
			this.Left = (Unit)info.GetValue("Left", typeof(Unit));
			this.LinkToChild = (string)info.GetValue("LinkToChild", typeof(string));
			this.RepeatWith = (string)info.GetValue("RepeatWith", typeof(string));
			this.Style = (StyleType)info.GetValue("Style", typeof(StyleType));
			this.ToggleImage = (ToggleImageType)info.GetValue("ToggleImage", typeof(ToggleImageType));
			this.ToolTip = (string)info.GetValue("ToolTip", typeof(string));
			this.Top = (Unit)info.GetValue("Top", typeof(Unit));
			this.UserSort = (UserSortType)info.GetValue("UserSort", typeof(UserSortType));
			this.Value = (string)info.GetValue("Value", typeof(string));
			this.Visibility = (VisibilityType)info.GetValue("Visibility", typeof(VisibilityType));
			this.Width = (Unit)info.GetValue("Width", typeof(Unit));
			this.ZIndex = (uint)info.GetValue("ZIndex", typeof(uint));

			this.Serializing = false;
		}

		/// <summary>
		/// Serialize method for the class
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Members declared in this class are written from their fields, and inherited ones
			// through their properties. Value is written from _Value, so a null value round-trips
			// as null rather than as "".
			info.AddValue("Name", this.Name, typeof(string));
			info.AddValue("Action", this._Action, typeof(ActionType));
			info.AddValue("Bookmark", this.Bookmark, typeof(string));
			info.AddValue("CanGrow", this._CanGrow, typeof(bool));
			info.AddValue("CanShrink", this._CanShrink, typeof(bool));
			info.AddValue("CustomProperties", this.CustomProperties, typeof(CustomPropertiesType));
			info.AddValue("DataElementName", this.DataElementName, typeof(string));
			info.AddValue("DataElementOutput", this._DataElementOutput, typeof(TextboxTypeDataElementOutput));
			info.AddValue("DataElementStyle", this._DataElementStyle, typeof(TextboxTypeDataElementStyle));
			info.AddValue("Height", this.Height, typeof(Unit));
			info.AddValue("HideDuplicates", this._HideDuplicates, typeof(string));
			info.AddValue("Label", this.Label, typeof(string));
			info.AddValue("Left", this.Left, typeof(Unit));
			info.AddValue("LinkToChild", this.LinkToChild, typeof(string));
			info.AddValue("RepeatWith", this._RepeatWith, typeof(string));
			info.AddValue("Style", this.Style, typeof(StyleType));
			info.AddValue("ToggleImage", this._ToggleImage, typeof(ToggleImageType));
			info.AddValue("ToolTip", this._ToolTip, typeof(string));
			info.AddValue("Top", this.Top, typeof(Unit));
			info.AddValue("UserSort", this._UserSort, typeof(UserSortType));
			info.AddValue("Value", this._Value, typeof(string));
			info.AddValue("Visibility", this.Visibility, typeof(VisibilityType));
			info.AddValue("Width", this.Width, typeof(Unit));
			info.AddValue("ZIndex", this.ZIndex, typeof(uint));
		}

		/// <summary>
		/// Action to perform when clicking on this item.
		/// </summary>
		public ActionType Action 
		{
			get {return _Action; }
			set {_Action = value;}
		}

		/// <summary>
		/// If true, the report item should grow to accomodate the displayed data.
		/// </summary>
		public bool CanGrow 
		{
			get { return this._CanGrow; }
			set 
			{
				// Records the new and old values under the name that Undo switches on, before the
				// field changes.
				this.AddEvaluateUndoUnit("CanGrow", value, this._CanGrow); 
				this._CanGrow = value;
			}
		}

		/// <summary>
		/// If true, the report item should shrink, if the report item contents can fit in less space.
		/// </summary>
		public bool CanShrink 
		{
			get { return this._CanShrink; }
			set 
			{
				this.AddEvaluateUndoUnit("CanShrink", value, this._CanShrink); 
				this._CanShrink = value;
			}
		}

		/// <summary>
		/// Indicates what should be output when this textbox is output as a data element.
		/// </summary>
		public TextboxTypeDataElementOutput DataElementOutput 
		{
			get {return _DataElementOutput; }
			set {_DataElementOutput = value;}
		}

		/// <summary>
		/// Defines the default output behavior for any data in this textbox if the document is output with style.
		/// </summary>
		public TextboxTypeDataElementStyle DataElementStyle 
		{
			get {return _DataElementStyle; }
			set {_DataElementStyle = value;}
		}

		/// <summary>
		/// Name of the grouping or data set within which repeated textbox contents are hidden.
		/// </summary>
		public string HideDuplicates 
		{
			// Like Action, DataElementOutput, DataElementStyle, ToggleImage, ToolTip and UserSort,
			// this setter records no undo unit, so Undo cannot restore it.
			get { return _HideDuplicates; }
			set { _HideDuplicates = value; }
		}

		/// <summary>
		/// Name of the data region with which this item is repeated.
		/// </summary>
		public string RepeatWith 
		{
			get { return this._RepeatWith; }
			set 
			{	
				// The undo unit is recorded before assignment, so the old value passed is the one
				// still in the field.
				this.AddEvaluateUndoUnit("RepeatWith", value, this._RepeatWith); 
				this._RepeatWith = value;
			}
		}

		/// <summary>
		/// Optional images to use when toggling visibility of other report items.
		/// </summary>
		public ToggleImageType ToggleImage 
		{
			get {return _ToggleImage; }
			set { _ToggleImage = value; }
		}

		/// <summary>
		/// Tool-tip associated with this item.
		/// </summary>
		public string ToolTip 
		{
			get {return _ToolTip; }
			set { _ToolTip = value; }
		}

		/// <summary>
		/// Provides sorting behavior for an individual textbox instance.
		/// </summary>
		public UserSortType UserSort 
		{
			get {return _UserSort; }
			set { _UserSort = value; }
		}

		/// <summary>
		/// Textbox value - this is the data that should appear in the textbox.
		/// </summary>
		public string Value 
		{
			// Never returns null: a null field reads as "".
			get { return _Value != null ? _Value : ""; }
			// Passes the raw field as the old value, so undoing after the first assignment can
			// restore null rather than "".
			set { this.AddEvaluateUndoUnit("Value", value, this._Value); this._Value = value; }
		}

		/// <summary>
		/// Lets the base class translate its own members first, then rewrites the textbox value
		/// through expressionTranslate's method of the same name, scoped by dataSetName.
		/// </summary>
		public override void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
		{
			base.Chinesize(expressionTranslate, dataSetName);
			this._Value = expressionTranslate.Chinesize(this._Value, dataSetName);
		}

		/// <summary>
		/// Mirrors Chinesize: base members first, then the value through
		/// expressionTranslate.DeChinesize with the same data set name.
		/// </summary>
		public override void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
		{
			base.DeChinesize(expressionTranslate, dataSetName);
			this._Value = expressionTranslate.DeChinesize(this._Value, dataSetName);
		}

		/// <summary>
		/// Uses the Value property, so a null value prints as an empty string.
		/// </summary>
		public override string ToString()
		{
			return "{ZalveZa.Report.TextboxType name=" + this.Name + ", value=" + this.Value + "}";
		}
	}
}
