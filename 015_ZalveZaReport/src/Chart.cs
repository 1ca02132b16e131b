/*
 * Turns an RDL chart element into an editable chart object with typed properties, and saves and
 * restores that object through ISerializable. The RDL side stores its content as two parallel
 * arrays: one holds the values and the other says what kind each value is. The three-argument
 * constructor walks those arrays and routes each value to its property. Nested RDL objects are
 * wrapped in the matching local types, enums and simple values are cast, and size strings are
 * parsed into Unit. GetObjectData writes every property under a string key, and the protected
 * serialization constructor reads the same keys back. ActionType follows the same load and
 * serialize pattern, and its Create method rebuilds the RDL action from the properties.
 */
using System;
using ZalveZa.RdlReport;
using System.Runtime.Serialization;
using System.Data.Common;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace ZalveZa.Report
{
    [Serializable]
    public partial class ChartType : ReportItem, IDataRegionReportItem, ISerializable
    {
        #region Types

        /// <summary>
        /// Holds the chart's action wrapper. It is only filled when the RDL source has an Action
        /// item, so it stays null for charts without one.
        /// </summary>
        private ActionType _Action;
        /// <summary>
        /// User defined Action
        /// </summary>
        public ActionType Action
        {
            get { return _Action; }
            set { _Action = value; }
        }

        private CategoryAxisType _CategoryAxis;
        /// <summary>
        /// Category Axis Properties
        /// </summary>
        public CategoryAxisType CategoryAxis
        {
            get { return _CategoryAxis; }
            set { _CategoryAxis = value; }
        }

        /// <summary>
        /// Holds the category grouping list. The setter below points the list's ParentNode back at
        /// this chart so the list can reach its owner. Assigning null clears the field without
        /// changing the old list's ParentNode.
        /// </summary>
        private CategoryGroupingsType _CategoryGroupings;
        /// <summary>
        /// Category group List
        /// </summary>
        public CategoryGroupingsType CategoryGroupings
        {
            get { return _CategoryGroupings; }
            set { _CategoryGroupings = value; if (_CategoryGroupings != null) _CategoryGroupings.ParentNode = this; }
        }

        /// <summary>
        /// Holds the wrapped data selection. It is built from the RDL ChartData item and otherwise
        /// left null.
        /// </summary>
        private ChartDataType _ChartData;
        /// <summary>
        /// Data Selection element
        /// </summary>
        public ChartDataType ChartData
        {
            get { return _ChartData; }
            set { _ChartData = value; }
        }

        private ChartTypeDataElementOutput _DataElementOutput;
        /// <summary>
        /// data element output 
        /// </summary>
        public ChartTypeDataElementOutput DataElementOutput
        {
            get { return _DataElementOutput; }
            set { _DataElementOutput = value; }
        }

        private ChartTypeChartElementOutput _ChartElementOutput;
        /// <summary>
        /// chart element output
        /// </summary>
        public ChartTypeChartElementOutput ChartElementOutput
        {
            get { return _ChartElementOutput; }
            set { _ChartElementOutput = value; }
        }

        private string _DataSetName;
        /// <summary>
        /// value that specifies a dataset associated with this chart 
        /// </summary>
        public string DataSetName
        {
            get { return _DataSetName; }
            set { _DataSetName = value; }
        }

        private FiltersType _Filters;
        /// <summary>
        /// List of conditions to use when filtering data prior to processing these data by the report processor. 
        /// </summary>
        public FiltersType Filters
        {
            get { return _Filters; }
            set { _Filters = value; }
        }

        /// <summary>
        /// Holds the page-break flag. It keeps the default false unless the RDL source supplies a
        /// boxed bool for KeepTogether.
        /// </summary>
        private bool _KeepTogether;
        /// <summary>
        /// Specifies the page break behaviour of containing report items after processing by the report processor
        /// </summary>
        public bool KeepTogether
        {
            get { return _KeepTogether; }
            set { _KeepTogether = value; }
        }

        private LegendType _Legend;
        /// <summary>
        /// Type of Legend
        /// </summary>
        public LegendType Legend
        {
            get { return _Legend; }
            set { _Legend = value; }
        }

        /// <summary>
        /// Holds the NoRows text, which is stored as given. A missing element leaves it null, not
        /// empty.
        /// </summary>
        private string _NoRows;
        /// <summary>
        /// text to display in place of a table when the query returns no rows.
        /// </summary>
        public string NoRows
        {
            get { return _NoRows; }
            set { _NoRows = value; }
        }

        private bool _PageBreakAtStart;
        /// <summary>
        /// Indicates whether to put a page break one before processing the report item. 
        /// </summary>
        public bool PageBreakAtStart
        {
            get { return _PageBreakAtStart; }
            set { _PageBreakAtStart = value; }
        }

        private bool _PageBreakAtEnd;
        /// <summary>
        /// Indicates whether to put a page break one after processing this report item. 
        /// </summary>
        public bool PageBreakAtEnd
        {
            get { return _PageBreakAtEnd; }
            set { _PageBreakAtEnd = value; }
        }

        private ChartTypePalette _Palette;
        /// <summary>
        /// Specifies a standard set of color schemes for coloring chart data. 
        /// </summary>
        public ChartTypePalette Palette
        {
            get { return _Palette; }
            set { _Palette = value; }
        }

        private PlotAreaType _PlotArea;
        /// <summary>
        /// Properties for the chart's plot area. 
        /// </summary>
        public PlotAreaType PlotArea
        {
            get { return _PlotArea; }
            set { _PlotArea = value; }
        }

        /// <summary>
        /// Holds the point width. The field is unsigned, so negative widths cannot be stored, and
        /// the RDL loader must supply an exact boxed uint.
        /// </summary>
        private uint _PointWidth;
        /// <summary>
        /// Controls the width of pie slices or bars when thay are not specified.
        /// </summary>
        public uint PointWidth
        {
            get { return _PointWidth; }
            set { _PointWidth = value; }
        }

        /// <summary>
        /// Holds the series grouping list. Like CategoryGroupings, its setter stamps this chart as
        /// the list's ParentNode whenever a non-null list is assigned.
        /// </summary>
        private SeriesGroupingsType _SeriesGroupings;
        /// <summary>
        /// Type of series group element
        /// </summary>
        public SeriesGroupingsType SeriesGroupings
        {
            get { return _SeriesGroupings; }
            set { _SeriesGroupings = value; if (_SeriesGroupings != null) _SeriesGroupings.ParentNode = this; }
        }

        private ChartTypeSubtype _Subtype;
        /// <summary>
        /// Specifies the subtype of pie or bar charts. 
        /// </summary>
        public ChartTypeSubtype Subtype
        {
            get { return _Subtype; }
            set { _Subtype = value; }
        }

        private ThreeDPropertiesType _ThreeDProperties;
        /// <summary>
        /// whether to display chart in 3D.
        /// </summary>
        public ThreeDPropertiesType ThreeDProperties
        {
            get { return _ThreeDProperties; }
            set { _ThreeDProperties = value; }
        }

        private TitleType _Title;
        /// <summary>
        /// Chart title properties
        /// </summary>
        public TitleType Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        private string _ToolTip;
        /// <summary>
        /// ToolTip text
        /// </summary>
        public string ToolTip
        {
            get { return _ToolTip; }
            set { _ToolTip = value; }
        }

        private ValueAxisType _ValueAxis;
        /// <summary>
        /// Value Axis Properties
        /// </summary>
        public ValueAxisType ValueAxis
        {
            get { return _ValueAxis; }
            set { _ValueAxis = value; }
        }

        /// <summary>
        /// Holds the chart kind as the ChartTypeType enum. It is copied straight from the RDL item
        /// without validation.
        /// </summary>
        private ChartTypeType _Type;
        /// <summary>
        /// Type of chart this is
        /// </summary>
        public ChartTypeType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Delegates to the full constructor with no parent and no RDL source. Every property keeps
        /// its default (null references, false, 0), and _Created ends up true.
        /// </summary>
        public ChartType()
            : this(null, null)
        {
        }

        /// <summary>
        /// Sets the parent node but loads no content. It is used when a chart is built in code and
        /// not read from RDL.
        /// </summary>
        public ChartType(IReportNode parentNode)
            : this(parentNode, null)
        {
        }

        /// <summary>
        /// Loads from an RDL chart. If rdlChartType is null, only ParentNode is set and the result
        /// is the same as the one-argument overload.
        /// </summary>
        public ChartType(IReportNode parentNode, ZalveZa.RdlReport.ChartType rdlChartType)
        {
            // _Created stays false while the properties below are assigned. It becomes true only
            // after every item has been applied, so each assignment made during loading sees it as
            // false.
            _Created = false;
            ParentNode = parentNode;

            if (rdlChartType != null)
            {
                // Name comes from the RDL object's own property and not from the Items array.
                Name = rdlChartType.Name;

                // Items and ItemsElementName are parallel arrays. Entry i of the kind array
                // describes entry i of the value array. The loop is bounded by ItemsElementName,
                // so that array must be non-null whenever Items is. If it is longer than Items,
                // indexing throws IndexOutOfRangeException.
                if (rdlChartType.Items != null)
                {
                    for (int i = 0; i < rdlChartType.ItemsElementName.Length; i++)
                    {
                        // Items is cast to object[] before indexing. A different runtime array
                        // type would make this cast throw.
                        object item = ((object[])rdlChartType.Items)[i];
                        // There is no default case, so element kinds not listed here are silently
                        // ignored. If a kind appears twice, the later value overwrites the earlier
                        // one. For example, two Title items leave only the second TitleType on the
                        // chart.
                        switch (rdlChartType.ItemsElementName[i])
                        {
                            case ItemsChoiceType27.Action:
                                this.Action = new ActionType((ZalveZa.RdlReport.ActionType)item);
                                break;
                            case ItemsChoiceType27.Bookmark:
                                this.Bookmark = (string)item;
                                break;
                            case ItemsChoiceType27.CategoryAxis:
                                this.CategoryAxis = new CategoryAxisType((ZalveZa.RdlReport.CategoryAxisType)item);
                                break;
                            case ItemsChoiceType27.CategoryGroupings:
                                // The grouping wrapper receives this chart at construction. The
                                // CategoryGroupings setter then sets its ParentNode to this chart
                                // again.
                                this.CategoryGroupings = new CategoryGroupingsType(this, (ZalveZa.RdlReport.CategoryGroupingsType)item);
                                break;
                            case ItemsChoiceType27.ChartData:
                                this.ChartData = new ChartDataType((ZalveZa.RdlReport.ChartDataType)item);
                                break;
                            case ItemsChoiceType27.ChartElementOutput:
                                // Enum values arrive boxed. This unboxing cast throws
                                // InvalidCastException if the item is not a boxed value of a
                                // compatible enum.
                                this.ChartElementOutput = (ChartTypeChartElementOutput)item;
                                break;
                            case ItemsChoiceType27.CustomProperties:
                                this.CustomProperties = new CustomPropertiesType((ZalveZa.RdlReport.CustomPropertiesType)item);
                                break;
                            case ItemsChoiceType27.DataElementName:
                                this.DataElementName = (string)item;
                                break;
                            case ItemsChoiceType27.DataElementOutput:
                                this.DataElementOutput = (ChartTypeDataElementOutput)item;
                                break;
                            case ItemsChoiceType27.DataSetName:
                                this.DataSetName = (string)item;
                                break;
                            case ItemsChoiceType27.Filters:
                                this.Filters = new FiltersType((ZalveZa.RdlReport.FiltersType)item);
                                break;
                            case ItemsChoiceType27.Height:
                                // Unit(string) parses text such as "2.5in" into Value 2.5 with
                                // type Inch. Malformed text throws FormatException, which aborts
                                // the constructor with the chart only partly filled. Left, Top and
                                // Width use the same parsing.
                                this.Height = new Unit((string)item);
                                break;
                            case ItemsChoiceType27.KeepTogether:
                                // This is an unboxing cast, so the RDL layer must already have
                                // produced a bool. A string such as "true" would throw.
                                this.KeepTogether = (bool)item;
                                break;
                            case ItemsChoiceType27.Label:
                                this.Label = (string)item;
                                break;
                            case ItemsChoiceType27.Left:
                                this.Left = new Unit((string)item);
                                break;
                            case ItemsChoiceType27.Legend:
                                this.Legend = new LegendType((ZalveZa.RdlReport.LegendType)item);
                                break;
                            case ItemsChoiceType27.LinkToChild:
                                this.LinkToChild = (string)item;
                                break;
                            case ItemsChoiceType27.NoRows:
                                this.NoRows = (string)item;
                                break;
                            case ItemsChoiceType27.PageBreakAtEnd:
                                this.PageBreakAtEnd = (bool)item;
                                break;
                            case ItemsChoiceType27.PageBreakAtStart:
                                this.PageBreakAtStart = (bool)item;
                                break;
                            case ItemsChoiceType27.Palette:
                                this.Palette = (ChartTypePalette)item;
                                break;

                            case ItemsChoiceType27.PlotArea:
                                this.PlotArea = new PlotAreaType((ZalveZa.RdlReport.PlotAreaType)item);
                                break;
                            case ItemsChoiceType27.PointWidth:
                                // Unboxing to uint requires an exact boxed uint. A boxed int 5
                                // would throw InvalidCastException even though the value fits.
                                this.PointWidth = (uint)item;
                                break;
                            case ItemsChoiceType27.SeriesGroupings:
                                // Like CategoryGroupings above, the wrapper is built with this
                                // chart as parent, and the setter stamps ParentNode as well.
                                this.SeriesGroupings = new SeriesGroupingsType(this, (ZalveZa.RdlReport.SeriesGroupingsType)item);
                                break;
                            case ItemsChoiceType27.Style:
                                this.Style = new StyleType((ZalveZa.RdlReport.StyleType)item);
                                break;
                            case ItemsChoiceType27.Subtype:
                                this.Subtype = (ChartTypeSubtype)item;
                                break;
                            case ItemsChoiceType27.ThreeDProperties:
                                this.ThreeDProperties = new ThreeDPropertiesType((ZalveZa.RdlReport.ThreeDPropertiesType)item);
                                break;
                            case ItemsChoiceType27.Title:
                                this.Title = new TitleType((ZalveZa.RdlReport.TitleType)item);
                                break;
                            case ItemsChoiceType27.ToolTip:
                                this.ToolTip = (string)item;
                                break;
                            case ItemsChoiceType27.Top:
                                this.Top = new Unit((string)item);
                                break;
                            case ItemsChoiceType27.Type:
                                this.Type = (ChartTypeType)item;
                                break;
                            case ItemsChoiceType27.ValueAxis:
                                this.ValueAxis = new ValueAxisType((ZalveZa.RdlReport.ValueAxisType)item);
                                break;
                            case ItemsChoiceType27.Visibility:
                                this.Visibility = new VisibilityType((ZalveZa.RdlReport.VisibilityType)item);
                                break;
                            case ItemsChoiceType27.Width:
                                this.Width = new Unit((string)item);
                                break;
                            case ItemsChoiceType27.ZIndex:
                                this.ZIndex = (uint)item;
                                break;

                        }
                    }
                }

            }
            // Marks the object as fully created only after all items have been applied, including
            // when there was no RDL source.
            _Created = true;
        }
        #endregion
        #region Serialization Constructor/ISerializable 
        /// <summary>
        /// Rebuilds the chart from the keys that GetObjectData wrote. SerializationInfo.GetValue
        /// throws SerializationException when a key is absent, so every key read here must also be
        /// written there. Assignments go through the setters, so grouping lists are re-parented to
        /// this new instance.
        /// </summary>
        protected ChartType(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            this.Action = (ActionType)info.GetValue("Action", typeof(ActionType));
            this.Bookmark = (String)info.GetValue("Bookmark", typeof(string));
            this.CategoryAxis = (CategoryAxisType)info.GetValue("CategoryAxis", typeof(CategoryAxisType));
            this.CategoryGroupings = (CategoryGroupingsType)info.GetValue("CategoryGroupings", typeof(CategoryGroupingsType));
            this.ChartData = (ChartDataType)info.GetValue("ChartData", typeof(ChartDataType));
            this.ChartElementOutput = (ChartTypeChartElementOutput)info.GetValue("ChartElementOutput", typeof(ChartTypeChartElementOutput));
            this.CustomProperties = (CustomPropertiesType)info.GetValue("CustomProperties", typeof(CustomPropertiesType));
            this.DataElementName = (String)info.GetValue("DataElementName", typeof(string));
            this.DataElementOutput = (ChartTypeDataElementOutput)info.GetValue("DataElementOutput", typeof(ChartTypeDataElementOutput));
            this.DataSetName = (String)info.GetValue("DataSetName", typeof(string));
            // The key string must match the one used in GetObjectData character for character.
            // Changing only one side makes deserialization throw.
            this.Filters = (FiltersType)info.GetValue("Fitlers", typeof(FiltersType));
            // Unit is a value type, so it is read back as a boxed Unit and unboxed. Height, Left,
            // Top and Width all round-trip this way.
            this.Height = (Unit)(info.GetValue("Height", typeof(Unit)));
            this.KeepTogether = (bool)info.GetValue("KeepTogether", typeof(bool));
            this.Label = (String)info.GetValue("Label", typeof(string));
            this.Left = (Unit)(info.GetValue("Left", typeof(Unit)));
            this.Legend = (LegendType)info.GetValue("Legend", typeof(LegendType));
            this.LinkToChild = (String)info.GetValue("LinkToChild", typeof(string));
            this.Name = (String)info.GetValue("Name", typeof(string));
            this.NoRows = (String)info.GetValue("NoRows", typeof(string));
            this.PageBreakAtEnd = (bool)info.GetValue("PageBreakAtEnd", typeof(bool));
            this.PageBreakAtStart = (bool)info.GetValue("PageBreakAtStart", typeof(bool));
            this.Palette = (ChartTypePalette)info.GetValue("Palette", typeof(ChartTypePalette));
            // The parent is read as an object reference. Deserializing a chart therefore also
            // restores its parent graph, which must itself have been serializable when the chart
            // was written.
            this.ParentNode = ((IReportNode)info.GetValue("ParentNode", typeof(IReportNode)));
            this.PlotArea = (PlotAreaType)info.GetValue("PlotArea", typeof(PlotAreaType));
            this.PointWidth = (uint)info.GetValue("PointWidth", typeof(uint));
            // Assigning through the setter sets SeriesGroupings.ParentNode to this deserialized
            // chart, so the restored list points back at its owner.
            this.SeriesGroupings = (SeriesGroupingsType)info.GetValue("SeriesGroupings", typeof(SeriesGroupingsType));
            this.Style = (StyleType)info.GetValue("Style", typeof(StyleType));
            this.Subtype = (ChartTypeSubtype)info.GetValue("Subtype", typeof(ChartTypeSubtype));
            this.ThreeDProperties = (ThreeDPropertiesType)info.GetValue("ThreeDProperties", typeof(ThreeDPropertiesType));
            this.Title = (TitleType)info.GetValue("Title", typeof(TitleType));
            this.ToolTip = (String)info.GetValue("ToolTip", typeof(string));
            this.Top = (Unit)(info.GetValue("Top", typeof(Unit)));
            this.Type = (ChartTypeType)info.GetValue("Type", typeof(ChartTypeType));
            this.ValueAxis = (ValueAxisType)info.GetValue("ValueAxis", typeof(ValueAxisType));
            this.Visibility = (VisibilityType)info.GetValue("Visibility", typeof(VisibilityType));
            this.Width = ((Unit)info.GetValue("Width", typeof(Unit)));
            this.ZIndex = (uint)info.GetValue("ZIndex", typeof(uint));
        }

        /// <summary>
        /// Writes 37 keyed entries, one for each value the serialization constructor reads. Keys
        /// are looked up by name, so their order does not matter, but adding or renaming a property
        /// here needs the same change in the constructor.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The declared type is passed with each value, so null references such as an unset
            // Action are stored as typed nulls and read back as null.
            info.AddValue("Action", this.Action, typeof(ActionType));
            info.AddValue("Bookmark", this.Bookmark, typeof(String));
            info.AddValue("CategoryAxis", this.CategoryAxis, typeof(CategoryAxisType));
            info.AddValue("CategoryGroupings", this.CategoryGroupings, typeof(CategoryGroupingsType));
            info.AddValue("ChartData", this.ChartData, typeof(ChartDataType));
            info.AddValue("ChartElementOutput", this.ChartElementOutput, typeof(ChartTypeChartElementOutput));
            info.AddValue("CustomProperties", this.CustomProperties, typeof(CustomPropertiesType));
            info.AddValue("DataElementName", this.DataElementName, typeof(String));
            info.AddValue("DataElementOutput", this.DataElementOutput, typeof(ChartTypeDataElementOutput));
            info.AddValue("DataSetName", this.DataSetName, typeof(String));
            // This key is read under the same string in the serialization constructor, and the two
            // must stay identical.
            info.AddValue("Fitlers", this.Filters, typeof(FiltersType));
            info.AddValue("Height", this.Height, typeof(Unit));
            info.AddValue("KeepTogether", this.KeepTogether, typeof(bool));
            info.AddValue("Label", this.Label, typeof(String));
            info.AddValue("Left", this.Left, typeof(Unit));
            info.AddValue("Legend", this.Legend, typeof(LegendType));
            info.AddValue("LinkToChild", this.LinkToChild, typeof(String));
            info.AddValue("Name", this.Name, typeof(String));
            info.AddValue("NoRows", this.NoRows, typeof(String));
            info.AddValue("PageBreakAtEnd", this.PageBreakAtEnd, typeof(bool));
            info.AddValue("PageBreakAtStart", this.PageBreakAtStart, typeof(bool));
            info.AddValue("Palette", this.Palette, typeof(ChartTypePalette));
            // ParentNode is written as a reference, so the formatter serializes the parent node
            // along with the chart. Shared references are kept once within the same graph.
            info.AddValue("ParentNode", this.ParentNode, typeof(IReportNode));
            info.AddValue("PlotArea", this.PlotArea, typeof(PlotAreaType));
            info.AddValue("PointWidth", this.PointWidth, typeof(uint));
            info.AddValue("SeriesGroupings", this.SeriesGroupings, typeof(SeriesGroupingsType));
            info.AddValue("Style", this.Style, typeof(StyleType));
            info.AddValue("Subtype", this.Subtype, typeof(ChartTypeSubtype));
            info.AddValue("ThreeDProperties", this.ThreeDProperties, typeof(ThreeDPropertiesType));
            info.AddValue("Title", this.Title, typeof(TitleType));
            info.AddValue("ToolTip", this.ToolTip, typeof(String));
            info.AddValue("Top", this.Top, typeof(Unit));
            info.AddValue("Type", this.Type, typeof(ChartTypeType));
            info.AddValue("ValueAxis", this.ValueAxis, typeof(ValueAxisType));
            info.AddValue("Visibility", this.Visibility, typeof(VisibilityType));
            info.AddValue("Width", this.Width, typeof(Unit));
            info.AddValue("ZIndex", this.ZIndex, typeof(uint));
        }
        #endregion
    }

    #region ActionType 
    /// <summary>
    /// Holds the link, drillthrough and label settings of a report item action. It converts from
    /// the RDL action and back again, and it also supports ISerializable.
    /// </summary>
    [Serializable]
    public class ActionType : ISerializable
    {

        private string _BookmarkLink;
        /// <summary>
        /// Link to bookmark
        /// </summary>
        public string BookmarkLink
        {
            get { return _BookmarkLink; }
            set { _BookmarkLink = value; }
        }

        private DrillthroughType _Drillthrough;
        /// <summary>
        /// Drillthrough
        /// </summary>
        public DrillthroughType Drillthrough
        {
            get { return _Drillthrough; }
            set { _Drillthrough = value; }
        }

        private string _Hyperlink;
        /// <summary>
        /// Hyperlink
        /// </summary>
        public string Hyperlink
        {
            get { return _Hyperlink; }
            set { _Hyperlink = value; }
        }

        private string _Label;
        /// <summary>
        /// Label value
        /// </summary>
        public string Label
        {
            get { return _Label; }
            set { _Label = value; }
        }
        #region Constructor
        public ActionType()
        {
        }

        /// <summary>
        /// The argument must not be null, because its Items property is read right away. Loading
        /// uses the same parallel-array walk as ChartType: a later duplicate overwrites an earlier
        /// one, and unknown kinds are skipped.
        /// </summary>
        public ActionType(ZalveZa.RdlReport.ActionType rdlActionType)
        {
            if (rdlActionType.Items != null)
            {
                for (int i = 0; i < rdlActionType.ItemsElementName.Length; i++)
                {
                    // Items is cast to object[] and indexed by the same i as ItemsElementName. The
                    // two arrays must therefore line up position by position.
                    object item = ((object[])rdlActionType.Items)[i];
                    switch (rdlActionType.ItemsElementName[i])
                    {
                        case ItemsChoiceType8.BookmarkLink:
                            this.BookmarkLink = (string)item;
                            break;
                        case ItemsChoiceType8.Drillthrough:
                            // The nested drillthrough is wrapped in the local DrillthroughType,
                            // which does its own conversion from the RDL object.
                            this.Drillthrough = new DrillthroughType((ZalveZa.RdlReport.DrillthroughType)item);
                            break;
                        case ItemsChoiceType8.Hyperlink:
                            this.Hyperlink = (string)item;
                            break;
                        case ItemsChoiceType8.Label:
                            this.Label = (string)item;
                            break;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Reverses the RDL constructor by building a fresh RDL action from the four properties.
        /// Drillthrough is converted through its own Create method.
        /// </summary>
        internal ZalveZa.RdlReport.ActionType Create()
        {
            ZalveZa.RdlReport.ActionType rdlActionType = new ZalveZa.RdlReport.ActionType();
            // All four slots are always emitted, and unset properties stay as null entries. For
            // example, an action with only Hyperlink set produces { null, null, hyperlink, null }
            // together with the full four-entry kind array.
            rdlActionType.Items = new object[] { this.BookmarkLink, this.Drillthrough == null ? null : this.Drillthrough.Create(), this.Hyperlink, this.Label };
            // The kind array must stay in the same order as the value array above, because each
            // position pairs a value with its element kind.
            rdlActionType.ItemsElementName = new ItemsChoiceType8[] { ItemsChoiceType8.BookmarkLink, ItemsChoiceType8.Drillthrough, ItemsChoiceType8.Hyperlink, ItemsChoiceType8.Label };
            return rdlActionType;
        }
        #region Serialization Constructor
        /// <summary>
        /// Reads back the keys written by GetObjectData. GetString returns the stored string,
        /// including null, and Drillthrough is fetched as a typed object reference.
        /// </summary>
        protected ActionType(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Assigns the backing field directly. This has the same effect as the setter, which
            // only stores the value.
            _BookmarkLink = info.GetString("BookmarkLink");
            this.Drillthrough = (DrillthroughType)info.GetValue("Drillthrough", typeof(DrillthroughType));
            _Hyperlink = info.GetString("Hyperlink");
            _Label = info.GetString("Label");
        }
        #endregion
        #region ISerializable 
        /// <summary>
        /// The method is virtual, so a subclass can add its own keys. The four key strings here
        /// must match those read in the serialization constructor.
        /// </summary>
        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("BookmarkLink", this.BookmarkLink);
            // The declared type is passed explicitly, so an unset Drillthrough is stored as a
            // typed null and restored as null.
            info.AddValue("Drillthrough", (this.Drillthrough), typeof(DrillthroughType));
            info.AddValue("Hyperlink", _Hyperlink);
            info.AddValue("Label", _Label);
        }
        #endregion
    }
    #endregion
}
