/*
 * Wraps a subreport item of an RDL report for the editing model. One constructor copies values
 * from the generated RDL object into typed properties, and a pair of ISerializable members saves
 * and restores the same values under fixed string keys. Values shared with other report items,
 * such as Name, Height, Style and Visibility, are written through members inherited from
 * ReportItem. Values specific to subreports live in the private fields below. A deserialized copy
 * gets back every saved value but not ParentNode, which only the other constructors set.
 */
using System;
using System.Runtime.Serialization;
using System.Web.UI.WebControls;
using System.Data;
using ZalveZa.RdlReport;

namespace ZalveZa.Report
{
    [Serializable]
    public partial class SubreportType : ReportItem, ISerializable
    {
        #region Attributes

        /// <summary>
        /// Set from the RDL Action element, which is wrapped in a new ActionType rather than kept
        /// as the RDL object.
        /// </summary>
        private ActionType _Action;

        private SubreportTypeDataElementOutput _DataElementOutput;

        /// <summary>
        /// Stays false unless the RDL item list contains a MergeTransactions entry.
        /// </summary>
        private bool _MergeTransactions;

        /// <summary>
        /// This and the other plain string fields are copied from the RDL items unchanged and stay
        /// null when the matching element is absent.
        /// </summary>
        private string _NoRows;

        private ParametersType _Parameters;

        private string _RepeatWith;

        private string _ReportName;

        private string _ToolTip;
        #endregion

        #region Properties

        public ActionType Action
        {
            get { return _Action; }
            set { _Action = value; }
        }

        public SubreportTypeDataElementOutput DataElementOutput
        {
            get { return _DataElementOutput; }
            set { _DataElementOutput = value; }
        }

        public bool MergeTransactions
        {
            get { return _MergeTransactions; }
            set { _MergeTransactions = value; }
        }

        public string NoRows
        {
            get { return _NoRows; }
            set { _NoRows = value; }
        }

        public ParametersType Parameters
        {
            get { return _Parameters; }
            set { _Parameters = value; }
        }

        public string RepeatWith
        {
            get { return _RepeatWith; }
            set { _RepeatWith = value; }
        }

        public string ReportName
        {
            get { return _ReportName; }
            set { _ReportName = value; }
        }

        public string ToolTip
        {
            get { return _ToolTip; }
            set { _ToolTip = value; }
        }
        #endregion

        /// <summary>
        /// Both shorter constructors go through the three-argument one, so an item built with no
        /// RDL source still passes through the _Created false/true sequence and ends with a null or
        /// given ParentNode.
        /// </summary>
        public SubreportType() : this(null, null) { }
        public SubreportType(IReportNode parentNode) : this(parentNode, null) { }

        /// <summary>
        /// Copies each entry of the RDL item list into the matching property. Entries whose kind
        /// has no case are ignored, and a null RDL object leaves every property at its default.
        /// </summary>
        public SubreportType(IReportNode parentNode, ZalveZa.RdlReport.SubreportType rdlSubreportType) : base()
        {
            // _Created stays false while the properties below are assigned and turns true only
            // after the whole item list has been applied.
            _Created = false;

            this.ParentNode = parentNode;

            if (rdlSubreportType != null)
            {
                this.Name = rdlSubreportType.Name;

                // The RDL object keeps its children as two arrays paired by index.
                // ItemsElementName[i] names the element and Items[i] holds its value, so the
                // switch picks a conversion by name rather than by the value's runtime type.
                if (rdlSubreportType.Items != null)
                    for (int i = 0; i < rdlSubreportType.ItemsElementName.Length; i++)
                    {
                        object o = ((object[])rdlSubreportType.Items)[i];

                        // An element name may occur more than once, and a later entry then
                        // overwrites the property set by an earlier one.
                        switch (rdlSubreportType.ItemsElementName[i])
                        {
                            case ItemsChoiceType16.Action:
                                Action = new ActionType((ZalveZa.RdlReport.ActionType)o);
                                break;

                            case ItemsChoiceType16.Bookmark:
                                Bookmark = (string)o;
                                break;

                            case ItemsChoiceType16.CustomProperties:
                                CustomProperties = new CustomPropertiesType((ZalveZa.RdlReport.CustomPropertiesType)o);
                                break;

                            case ItemsChoiceType16.DataElementName:
                                DataElementName = (string)o;
                                break;

                            case ItemsChoiceType16.DataElementOutput:
                                DataElementOutput = (SubreportTypeDataElementOutput)o;
                                break;

                            // Size and position values arrive as strings and are parsed by the
                            // Unit constructor, so "2.5in" becomes a Unit of 2.5 inches. A string
                            // that Unit cannot parse makes the constructor throw.
                            case ItemsChoiceType16.Height:
                                Height = new Unit((string)o);
                                break;

                            case ItemsChoiceType16.Label:
                                Label = (string)o;
                                break;

                            case ItemsChoiceType16.Left:
                                Left = new Unit((string)o);
                                break;

                            case ItemsChoiceType16.LinkToChild:
                                LinkToChild = (string)o;
                                break;

                            // The RDL value is already a boxed bool and is unboxed directly.
                            case ItemsChoiceType16.MergeTransactions:
                                MergeTransactions = (bool)o;
                                break;

                            case ItemsChoiceType16.NoRows:
                                NoRows = (string)o;
                                break;

                            case ItemsChoiceType16.Parameters:
                                Parameters = new ParametersType((ZalveZa.RdlReport.ParametersType)o);
                                break;

                            case ItemsChoiceType16.RepeatWith:
                                RepeatWith = (string)o;
                                break;

                            case ItemsChoiceType16.ReportName:
                                ReportName = (string)o;
                                break;

                            case ItemsChoiceType16.Style:
                                Style = new StyleType((ZalveZa.RdlReport.StyleType)o);
                                break;

                            case ItemsChoiceType16.ToolTip:
                                ToolTip = (string)o;
                                break;

                            case ItemsChoiceType16.Top:
                                Top = new Unit((string)o);
                                break;

                            case ItemsChoiceType16.Visibility:
                                Visibility = new VisibilityType((ZalveZa.RdlReport.VisibilityType)o);
                                break;

                            case ItemsChoiceType16.Width:
                                Width = new Unit((string)o);
                                break;

                            // ZIndex must arrive boxed as uint, because unboxing fails for any
                            // other numeric type.
                            case ItemsChoiceType16.ZIndex:
                                ZIndex = (uint)o;
                                break;
                        }
                    }
            }

            _Created = true;
        }

        /// <summary>
        /// Rebuilds the item from the keys written by GetObjectData. Every key must be present,
        /// since SerializationInfo.GetValue throws when a name is missing, so renaming a key in one
        /// method needs the same change in the other.
        /// </summary>
        protected SubreportType(SerializationInfo info, StreamingContext context)
        {
            Action = (ActionType)info.GetValue("Action", typeof(ActionType));
            Bookmark = (string)info.GetValue("Bookmark", typeof(string));
            CustomProperties = (CustomPropertiesType)info.GetValue("CustomProperties", typeof(CustomPropertiesType));
            DataElementName = (string)info.GetValue("DataElementName", typeof(string));
            DataElementOutput = (SubreportTypeDataElementOutput)info.GetValue("DataElementOutput", typeof(SubreportTypeDataElementOutput));
            Height = (Unit)info.GetValue("Height", typeof(Unit));
            Label = (string)info.GetValue("Label", typeof(string));
            Left = (Unit)info.GetValue("Left", typeof(Unit));
            LinkToChild = (string)info.GetValue("LinkToChild", typeof(string));
            MergeTransactions = (bool)info.GetValue("MergeTransactions", typeof(bool));
            NoRows = (string)info.GetValue("NoRows", typeof(string));
            Parameters = (ParametersType)info.GetValue("Parameters", typeof(ParametersType));
            RepeatWith = (string)info.GetValue("RepeatWith", typeof(string));
            ReportName = (string)info.GetValue("ReportName", typeof(string));
            Style = (StyleType)info.GetValue("Style", typeof(StyleType));
            ToolTip = (string)info.GetValue("ToolTip", typeof(string));
            Top = (Unit)info.GetValue("Top", typeof(Unit));
            Visibility = (VisibilityType)info.GetValue("Visibility", typeof(VisibilityType));
            Width = (Unit)info.GetValue("Width", typeof(Unit));
            ZIndex = (uint)info.GetValue("ZIndex", typeof(uint));
            Name = (string)info.GetValue("Name", typeof(string));
        }

        /// <summary>
        /// Writes subreport-specific values from the backing fields and inherited values through
        /// their properties. ParentNode is not written, so the parent link is lost across a save
        /// and restore.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Action", this._Action, typeof(ActionType));
            info.AddValue("Bookmark", this.Bookmark, typeof(string));
            info.AddValue("CustomProperties", this.CustomProperties, typeof(CustomPropertiesType));
            info.AddValue("DataElementName", this.DataElementName, typeof(string));
            info.AddValue("DataElementOutput", this._DataElementOutput, typeof(SubreportTypeDataElementOutput));
            info.AddValue("Height", this.Height, typeof(Unit));
            info.AddValue("Label", this.Label, typeof(string));
            info.AddValue("Left", this.Left, typeof(Unit));
            info.AddValue("LinkToChild", this.LinkToChild, typeof(string));
            info.AddValue("MergeTransactions", this._MergeTransactions, typeof(bool));
            info.AddValue("NoRows", this._NoRows, typeof(string));
            info.AddValue("Parameters", this._Parameters, typeof(ParametersType));
            info.AddValue("RepeatWith", this._RepeatWith, typeof(string));
            info.AddValue("ReportName", this._ReportName, typeof(string));
            info.AddValue("Style", this.Style, typeof(StyleType));
            info.AddValue("ToolTip", this._ToolTip, typeof(string));
            info.AddValue("Top", this.Top, typeof(Unit));
            info.AddValue("Visibility", this.Visibility, typeof(VisibilityType));
            info.AddValue("Width", this.Width, typeof(Unit));
            info.AddValue("ZIndex", this.ZIndex, typeof(uint));
            info.AddValue("Name", this.Name, typeof(string));
        }
    }
}
