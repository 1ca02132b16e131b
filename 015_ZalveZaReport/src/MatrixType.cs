/*
 * Builds a matrix report item (a grid with row groupings, column groupings, a corner and cells)
 * from a generated RDL object, and supports binary serialization of all of its settings. The
 * three-argument constructor walks the RDL object's parallel Items and ItemsElementName arrays and
 * sends each entry to the matching property. The child-section setters (ColumnGroupings, Corner,
 * MatrixColumns, MatrixRows, RowGroupings) link each new child back to this matrix as both
 * ParentNode and Matrix. Expression translation hands the matrix's own DataSetName to the base
 * class, so expressions inside the matrix resolve against that dataset.
 */
using System;
using System.Xml.Serialization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Runtime.Serialization;
using System.Data.OleDb;
using System.Data.SqlClient;

using ZalveZa.RdlReport;

namespace ZalveZa.Report
{
    [Serializable()]
    public partial class MatrixType:ReportItem,IDataRegionReportItem,ISerializable
    {
        private ActionType _Action;  

        private string _CellDataElementName;  

        private MatrixTypeCellDataElementOutput _CellDataElementOutput;

        private ColumnGroupingsType _ColumnGroupings;

        private CornerType _Corner;

        private MatrixTypeDataElementOutput _DataElementOutput;  

        private string _DataSetName;  

        private FiltersType _Filters;

        /// <summary>
        /// Unsigned count read straight from the RDL item; unboxing it later requires the boxed
        /// value to be exactly a uint.
        /// </summary>
        private uint _GroupsBeforeRowHeaders;  

        private bool _KeepTogether;  

        private MatrixTypeLayoutDirection _LayoutDirection;  

        private MatrixColumnsType _MatrixColumns;

        private MatrixRowsType _MatrixRows;

        private string _NoRows;  

        private bool _PageBreakAtStart;  

        private bool _PageBreakAtEnd;  

        private string _RepeatWith;

        private RowGroupingsType _RowGroupings;

        private string _ToolTip;   

        /// <summary>
        /// Returns only the four grid sections that are set, in the order MatrixRows, RowGroupings,
        /// Corner, ColumnGroupings; MatrixColumns, Filters and the scalar settings are not part of
        /// this list.
        /// </summary>
        public override List<IReportNode> ChildNodes
        {
            get
            {
                // A fresh list is built on every read, so adding to or removing from the result
                // never changes the matrix itself.
                List<IReportNode> childNodes = new List<IReportNode>();
                if (this.MatrixRows != null)
                {
                    childNodes.Add(this.MatrixRows);
                }
                if (this.RowGroupings != null)
                {
                    childNodes.Add(this.RowGroupings);
                }
                if (this.Corner != null)
                {
                    childNodes.Add(this.Corner);
                }
                if (this.ColumnGroupings != null)
                {
                    childNodes.Add(this.ColumnGroupings);
                }
                return childNodes;
            }
        }

        public ActionType Action
        {
            get { return this._Action; }
            set { this._Action = value; }
        }
        public string CellDataElementName
        {
            get { return this._CellDataElementName; }
            set { this._CellDataElementName = value; }
        }
        public MatrixTypeCellDataElementOutput CellDataElementOutput
        {
            get { return this._CellDataElementOutput; }
            set { this._CellDataElementOutput = value; }
        }
        /// <summary>
        /// Like the other child-section setters, assigning here also makes this matrix the child's
        /// ParentNode and Matrix, so tree walks and lookups from the child can reach back to it.
        /// </summary>
        public ColumnGroupingsType ColumnGroupings
        {
            get { return this._ColumnGroupings; }
            set 
            {
                this._ColumnGroupings = value;
                // Assigning null only clears the field; the old child keeps its references to this
                // matrix.
                if (this._ColumnGroupings != null)
                {
                    this._ColumnGroupings.ParentNode = this;
                    this._ColumnGroupings.Matrix = this;
                }
            }
        }
        public CornerType Corner
        {
            get { return this._Corner; }
            set 
            {
                this._Corner = value;
                if (this._Corner != null)
                {
                    this._Corner.ParentNode = this;
                    this._Corner.Matrix = this;
                }
            }
        }
        public MatrixTypeDataElementOutput DataElementOutput
        {
            get { return this._DataElementOutput; }
            set { this._DataElementOutput = value; }
        }
        public string DataSetName
        {
            get { return this._DataSetName; }
            set { this._DataSetName = value; }
        }
        public FiltersType Filters
        {
            get { return this._Filters; }
            set { this._Filters = value; }
        }
        public uint GroupsBeforeRowHeaders
        {
            get { return this._GroupsBeforeRowHeaders; }
            set { this._GroupsBeforeRowHeaders = value; }
        }
        public bool KeepTogether
        {
            get { return this._KeepTogether; }
            set { this._KeepTogether = value; }
        }
        public MatrixTypeLayoutDirection LayoutDirection
        {
            get { return this._LayoutDirection; }
            set { this._LayoutDirection = value; }
        }
        public MatrixColumnsType MatrixColumns
        {
            get { return this._MatrixColumns; }
            set 
            {
                // Keeps the same back-link rule as the other sections, even though MatrixColumns
                // is not returned by ChildNodes.
                this._MatrixColumns = value;

                if (this._MatrixColumns != null)
                {
                    this._MatrixColumns.ParentNode = this;
                    this._MatrixColumns.Matrix = this;
                }
            }
        }
        public MatrixRowsType MatrixRows
        {
            get { return this._MatrixRows; }
            set 
            {
                this._MatrixRows = value;
                if (this._MatrixRows != null)
                {
                    this._MatrixRows.ParentNode = this;
                    this._MatrixRows.Matrix = this;
                }
            }
        }
        public string NoRows
        {
            get { return this._NoRows; }
            set { this._NoRows = value; }
        }
        public bool PageBreakAtStart
        {
            get { return this._PageBreakAtStart; }
            set { this._PageBreakAtStart = value; }
        }
        public bool PageBreakAtEnd
        {
            get { return this._PageBreakAtEnd; }
            set { this._PageBreakAtEnd = value; }
        }
        public string RepeatWith
        {
            get { return this._RepeatWith; }
            set { this._RepeatWith = value; }
        }
        public RowGroupingsType RowGroupings
        {
            get { return this._RowGroupings; }
            set 
            {
                this._RowGroupings = value;
                if (this._RowGroupings != null)
                {
                    this._RowGroupings.ParentNode = this;
                    this._RowGroupings.Matrix = this;
                }
            }
        }
        public string ToolTip
        {
            get { return this._ToolTip; }
            set { this._ToolTip = value; }
        }

        /// <summary>
        /// Both shorter constructors chain into the three-argument one with a null RDL object,
        /// giving an empty matrix with no name and default settings.
        /// </summary>
        public MatrixType() : this(null, null) { }
        public MatrixType(IReportNode parentNode) : this(parentNode, null) { }
        public MatrixType(IReportNode parentNode, ZalveZa.RdlReport.MatrixType rdlMatrixType)
        {
            // The created flag stays false while the properties are filled from the RDL object and
            // is set to true only at the very end.
            base._Created = false;
            this.ParentNode = parentNode;

            if (rdlMatrixType != null)
            {
                base.Name = rdlMatrixType.Name;

                // With no Items the matrix keeps only its parent and name, and the flag still ends
                // up true.
                if (rdlMatrixType.Items != null)
                {
                    // ItemsElementName[i] says which RDL element Items[i] holds, so the two arrays
                    // are read side by side; the loop length comes from the name array.
                    for (int i = 0; i < rdlMatrixType.ItemsElementName.Length; i++)
                    {
                        // Items is cast to an object array so each entry can be taken as its own
                        // boxed value before the switch decides its real type.
                        object item = ((object[])rdlMatrixType.Items)[i];

                        // Each case casts the entry to the type its element name implies; a
                        // mismatch throws InvalidCastException. If an element name appears twice,
                        // the later entry overwrites the earlier one.
                        switch (rdlMatrixType.ItemsElementName[i])
                        {
                            // Entries tagged None carry no setting and are skipped.
                            case ItemsChoiceType19.None:
                                {
                                    break;
                                }


                            case ItemsChoiceType19.Action:
                                {
                                    // Nested RDL objects are wrapped in this library's own types
                                    // rather than stored as they are.
                                    this.Action = new ActionType((ZalveZa.RdlReport.ActionType)item);
                                    break;
                                }
                            case ItemsChoiceType19.Bookmark:
                                {
                                    this.Bookmark = (string)item;
                                    break;
                                }
                            case ItemsChoiceType19.CellDataElementName:
                                {
                                    this.CellDataElementName = (string)item;
                                    break;
                                }
                            case ItemsChoiceType19.CellDataElementOutput:
                                {
                                    this.CellDataElementOutput = (MatrixTypeCellDataElementOutput)item;
                                    break;
                                }
                            case ItemsChoiceType19.ColumnGroupings:
                                {
                                    // Passing this as the parent, and then assigning through the
                                    // setter, gives the new section its parent link both during
                                    // and after its construction.
                                    this.ColumnGroupings = new ColumnGroupingsType(this, (ZalveZa.RdlReport.ColumnGroupingsType)item);
                                    break;
                                }
                            case ItemsChoiceType19.Corner:
                                {
                                    this.Corner = new CornerType(this, (ZalveZa.RdlReport.CornerType)item);
                                    break;
                                }
                            case ItemsChoiceType19.CustomProperties:
                                {
                                    this.CustomProperties = new CustomPropertiesType((ZalveZa.RdlReport.CustomPropertiesType)item);
                                    break;
                                }
                            case ItemsChoiceType19.DataElementName:
                                {
                                    this.DataElementName = (string)item;
                                    break;
                                }
                            case ItemsChoiceType19.DataElementOutput:
                                {
                                    this.DataElementOutput = (MatrixTypeDataElementOutput)item;
                                    break;
                                }
                            case ItemsChoiceType19.DataSetName:
                                {
                                    this.DataSetName = (string)item;
                                    break;
                                }
                            case ItemsChoiceType19.Filters:
                                {
                                    this.Filters = new FiltersType((ZalveZa.RdlReport.FiltersType)item);
                                    break;
                                }
                            case ItemsChoiceType19.GroupsBeforeRowHeaders:
                                {
                                    // Direct unboxing: this works only when the boxed value is a
                                    // uint, not some other integer type.
                                    this.GroupsBeforeRowHeaders = (uint)item;
                                    break;
                                }
                            case ItemsChoiceType19.Height:
                                {
                                    // Size and position strings are parsed by Unit's string
                                    // constructor, so a value such as "2.5in" becomes 2.5 inches,
                                    // while a string Unit cannot parse throws.
                                    this.Height = new Unit((string)item);
                                    break;
                                }
                            case ItemsChoiceType19.KeepTogether:
                                {
                                    this.KeepTogether = (bool)item;
                                    break;
                                }
                            case ItemsChoiceType19.Label:
                                {
                                    this.Label = (string)item;
                                    break;
                                }
                            case ItemsChoiceType19.LayoutDirection:
                                {
                                    this.LayoutDirection = (MatrixTypeLayoutDirection)item;
                                    break;
                                }
                            case ItemsChoiceType19.Left:
                                {
                                    this.Left = new Unit((string)item);
                                    break;
                                }
                            case ItemsChoiceType19.LinkToChild:
                                {
                                    this.LinkToChild = (string)item;
                                    break;
                                }
                            case ItemsChoiceType19.MatrixColumns:
                                {
                                    this.MatrixColumns = new MatrixColumnsType(this, (ZalveZa.RdlReport.MatrixColumnsType)item);
                                    break;
                                }
                            case ItemsChoiceType19.MatrixRows:
                                {
                                    // Rows and columns are built the same way as the groupings,
                                    // with this matrix as their parent.
                                    this.MatrixRows = new MatrixRowsType(this, (ZalveZa.RdlReport.MatrixRowsType)item);
                                    break;
                                }
                            case ItemsChoiceType19.NoRows:
                                {
                                    this.NoRows = (string)item;
                                    break;
                                }
                            case ItemsChoiceType19.PageBreakAtEnd:
                                {
                                    this.PageBreakAtEnd = (bool)item;
                                    break;
                                }
                            case ItemsChoiceType19.PageBreakAtStart:
                                {
                                    this.PageBreakAtStart = (bool)item;
                                    break;
                                }
                            case ItemsChoiceType19.RepeatWith:
                                {
                                    this.RepeatWith = (string)item;
                                    break;
                                }
                            case ItemsChoiceType19.RowGroupings:
                                {
                                    this.RowGroupings = new RowGroupingsType(this, (ZalveZa.RdlReport.RowGroupingsType)item);
                                    break;
                                }
                            case ItemsChoiceType19.Style:
                                {
                                    this.Style = new StyleType((ZalveZa.RdlReport.StyleType)item);
                                    break;
                                }
                            case ItemsChoiceType19.ToolTip:
                                {
                                    this.ToolTip = (string)item;
                                    break;
                                }
                            case ItemsChoiceType19.Top:
                                {
                                    this.Top = new Unit((string)item);
                                    break;
                                }
                            case ItemsChoiceType19.Visibility:
                                {
                                    this.Visibility = new VisibilityType((ZalveZa.RdlReport.VisibilityType)item);
                                    break;
                                }
                            case ItemsChoiceType19.Width:
                                {
                                    this.Width = new Unit((string)item);
                                    break;
                                }
                            case ItemsChoiceType19.ZIndex:
                                {
                                    // ZIndex is unboxed as a uint in the same way as
                                    // GroupsBeforeRowHeaders.
                                    this.ZIndex = (uint)item;
                                    break;
                                }
                        }
                    }
                }
            }

            // Reached only after every item has been applied, including when the RDL object was
            // null.
            base._Created = true;
        }

        #region ISerializable 成员
        /// <summary>
        /// Rebuilds a matrix from the values written by GetObjectData. Each key must be present,
        /// because SerializationInfo.GetValue throws SerializationException for a missing name.
        /// </summary>
        protected MatrixType(SerializationInfo info, StreamingContext context)
        {
            this.Action = (ActionType)info.GetValue("Action", typeof(ActionType));
            this.Bookmark = (string)info.GetValue("Bookmark", typeof(string));
            this.CellDataElementName = (string)info.GetValue("CellDataElementName", typeof(string));
            this.CellDataElementOutput = (MatrixTypeCellDataElementOutput)info.GetValue("CellDataElementOutput", typeof(MatrixTypeCellDataElementOutput));
            // Assigning through the property rather than the field re-creates the child's
            // ParentNode and Matrix links after deserialization.
            this.ColumnGroupings = (ColumnGroupingsType)info.GetValue("ColumnGroupings", typeof(ColumnGroupingsType));
            this.Corner = (CornerType)info.GetValue("Corner", typeof(CornerType));
            this.CustomProperties = (CustomPropertiesType)info.GetValue("CustomProperties", typeof(CustomPropertiesType));
            this.DataElementName = (string)info.GetValue("DataElementName", typeof(string));
            this.DataElementOutput = (MatrixTypeDataElementOutput)info.GetValue("DataElementOutput", typeof(MatrixTypeDataElementOutput));
            this.DataSetName = (string)info.GetValue("DataSetName", typeof(string));
            // The key read here must be spelled exactly as in GetObjectData, or Filters is not
            // restored.
            this.Filters = (FiltersType)info.GetValue("Fitlers", typeof(FiltersType));
            this.GroupsBeforeRowHeaders = (uint)info.GetValue("GroupsBeforeRowHeaders", typeof(uint));
            this.Height = (Unit)info.GetValue("Height", typeof(Unit));
            this.KeepTogether = (bool)info.GetValue("KeepTogether", typeof(bool));
            this.Label = (string)info.GetValue("Label", typeof(string));
            this.LayoutDirection = (MatrixTypeLayoutDirection)info.GetValue("LayoutDirection", typeof(MatrixTypeLayoutDirection));
            this.Left = (Unit)info.GetValue("Left", typeof(Unit));
            this.LinkToChild = (string)info.GetValue("LinkToChild", typeof(string));
            this.MatrixColumns = (MatrixColumnsType)info.GetValue("MatrixColumns", typeof(MatrixColumnsType));
            this.MatrixRows = (MatrixRowsType)info.GetValue("MatrixRows", typeof(MatrixRowsType));
            this.NoRows = (string)info.GetValue("NoRows", typeof(string));
            this.PageBreakAtStart = (bool)info.GetValue("PageBreakAtStart", typeof(bool));
            this.PageBreakAtEnd = (bool)info.GetValue("PageBreakAtEnd", typeof(bool));
            this.RepeatWith = (string)info.GetValue("RepeatWith", typeof(string));
            this.RowGroupings = (RowGroupingsType)info.GetValue("RowGroupings", typeof(RowGroupingsType));
            this.Style = (StyleType)info.GetValue("Style", typeof(StyleType));
            this.ToolTip = (string)info.GetValue("ToolTip", typeof(string));
            this.Top = (Unit)info.GetValue("Top", typeof(Unit));
            this.Visibility = (VisibilityType)info.GetValue("Visibility", typeof(VisibilityType));
            this.Width = (Unit)info.GetValue("Width", typeof(Unit));
            this.ZIndex = (uint)info.GetValue("ZIndex", typeof(uint));
            // Name is set through the property last; its value does not depend on the order of the
            // other reads.
            this.Name = (string)info.GetValue("Name", typeof(string));
        }

        /// <summary>
        /// Writes every matrix setting and every inherited report-item setting under fixed key
        /// names that the protected constructor reads back.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Matrix-specific values come straight from the backing fields, while inherited values
            // such as Bookmark, Height and Style are read through the base properties.
            info.AddValue("Action", this._Action, typeof(ActionType));
            info.AddValue("Bookmark", this.Bookmark, typeof(string));
            info.AddValue("CellDataElementName", this._CellDataElementName, typeof(string));
            info.AddValue("CellDataElementOutput", this._CellDataElementOutput, typeof(MatrixTypeCellDataElementOutput));
            info.AddValue("ColumnGroupings", this._ColumnGroupings, typeof(ColumnGroupingsType));
            info.AddValue("Corner", this._Corner, typeof(CornerType));
            info.AddValue("CustomProperties", this.CustomProperties, typeof(CustomPropertiesType));
            info.AddValue("DataElementName", this.DataElementName, typeof(string));
            info.AddValue("DataElementOutput", this._DataElementOutput, typeof(MatrixTypeDataElementOutput));
            info.AddValue("DataSetName", this._DataSetName, typeof(string));
            // This key name must stay the same as the one read in the deserialization constructor.
            info.AddValue("Fitlers", this._Filters, typeof(FiltersType));
            info.AddValue("GroupsBeforeRowHeaders", this._GroupsBeforeRowHeaders, typeof(uint));
            info.AddValue("Height", this.Height, typeof(Unit));
            info.AddValue("KeepTogether", this._KeepTogether, typeof(bool));
            info.AddValue("Label", this.Label, typeof(string));
            info.AddValue("LayoutDirection", this._LayoutDirection, typeof(MatrixTypeLayoutDirection));
            info.AddValue("Left", this.Left, typeof(Unit));
            info.AddValue("LinkToChild", this.LinkToChild, typeof(string));
            info.AddValue("MatrixColumns", this._MatrixColumns, typeof(MatrixColumnsType));
            info.AddValue("MatrixRows", this._MatrixRows, typeof(MatrixRowsType));
            info.AddValue("NoRows", this._NoRows, typeof(string));
            info.AddValue("PageBreakAtStart", this._PageBreakAtStart, typeof(bool));
            info.AddValue("PageBreakAtEnd", this._PageBreakAtEnd, typeof(bool));
            info.AddValue("RepeatWith", this._RepeatWith, typeof(string));
            info.AddValue("RowGroupings", this._RowGroupings, typeof(RowGroupingsType));
            info.AddValue("Style", this.Style, typeof(StyleType));
            info.AddValue("ToolTip", this._ToolTip, typeof(string));
            info.AddValue("Top", this.Top, typeof(Unit));
            info.AddValue("Visibility", this.Visibility, typeof(VisibilityType));
            info.AddValue("Width", this.Width, typeof(Unit));
            info.AddValue("ZIndex", this.ZIndex, typeof(uint));
            info.AddValue("Name", this.Name, typeof(string));
        }
        #endregion        
                
        /// <summary>
        /// The passed dataSetName is ignored, and the matrix's own DataSetName goes to the base
        /// translation instead, so the matrix's expressions are resolved against its bound dataset.
        /// </summary>
        public override void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            base.Chinesize(expressionTranslate, this._DataSetName);
        }

        /// <summary>
        /// Reverse translation uses the matrix's own DataSetName for the same reason.
        /// </summary>
        public override void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            base.DeChinesize(expressionTranslate, this._DataSetName);
        }
    }
}
