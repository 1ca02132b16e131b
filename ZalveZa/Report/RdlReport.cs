// ZalveZa.RdlReport: the RDL 2005 report-definition document classes (the XML form that ZalveZa.Report
// reads and writes with XmlSerializer), written from their callers in 015: each type holds the members
// 015 uses; Items/ItemsElementName pairs are the schema's element choices, named by the ItemsChoiceType enums.
using System;
using System.Xml.Serialization;

namespace ZalveZa.RdlReport
{
    [XmlType(Namespace = NS.Rdl)]
    public class ActionType {
        [XmlElement("BookmarkLink", typeof(string))]
        [XmlElement("Drillthrough", typeof(DrillthroughType))]
        [XmlElement("Hyperlink", typeof(string))]
        [XmlElement("Label", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType8[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class AxisType {
        [XmlElement("CrossAt", typeof(string))]
        [XmlElement("Interlaced", typeof(bool))]
        [XmlElement("LogScale", typeof(bool))]
        [XmlElement("MajorGridLines", typeof(MajorGridLinesType))]
        [XmlElement("MajorInterval", typeof(string))]
        [XmlElement("MajorTickMarks", typeof(AxisTypeMajorTickMarks))]
        [XmlElement("Margin", typeof(bool))]
        [XmlElement("Max", typeof(string))]
        [XmlElement("Min", typeof(string))]
        [XmlElement("MinorGridLines", typeof(MinorGridLinesType))]
        [XmlElement("MinorInterval", typeof(string))]
        [XmlElement("MinorTickMarks", typeof(AxisTypeMinorTickMarks))]
        [XmlElement("Reverse", typeof(bool))]
        [XmlElement("Scalar", typeof(bool))]
        [XmlElement("Style", typeof(StyleType))]
        [XmlElement("Title", typeof(TitleType))]
        [XmlElement("Visible", typeof(bool))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType25[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class BackgroundImageType {
        [XmlElement("BackgroundRepeat", typeof(string))]
        [XmlElement("MIMEType", typeof(string))]
        [XmlElement("Source", typeof(BackgroundImageTypeSource))]
        [XmlElement("Value", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType4[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class BodyType {
        [XmlElement("Columns", typeof(uint))]
        [XmlElement("ColumnSpacing", typeof(string))]
        [XmlElement("Height", typeof(string))]
        [XmlElement("ReportItems", typeof(ReportItemsType))]
        [XmlElement("Style", typeof(StyleType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType30[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class BorderColorStyleWidthType {
        [XmlElement("Bottom", typeof(string))]
        [XmlElement("Default", typeof(string))]
        [XmlElement("Left", typeof(string))]
        [XmlElement("Right", typeof(string))]
        [XmlElement("Top", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType3[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class CategoryAxisType {
        [XmlElement("Axis", typeof(AxisType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class CategoryGroupingType {
        [XmlElement("DynamicCategories", typeof(DynamicCategoriesType))]
        [XmlElement("StaticCategories", typeof(StaticCategoriesType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class CategoryGroupingsType {
        [XmlElement("CategoryGrouping")] public CategoryGroupingType[] CategoryGrouping;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class ChartDataType {
        [XmlElement("ChartSeries")] public ChartSeriesType[] ChartSeries;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class ChartSeriesType {
        [XmlElement("DataPoints", typeof(DataPointsType))]
        [XmlElement("PlotType", typeof(ChartSeriesTypePlotType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class ChartType {
        [XmlAttribute] public string Name;
        [XmlElement("Action", typeof(ActionType))]
        [XmlElement("Bookmark", typeof(string))]
        [XmlElement("CategoryAxis", typeof(CategoryAxisType))]
        [XmlElement("CategoryGroupings", typeof(CategoryGroupingsType))]
        [XmlElement("ChartData", typeof(ChartDataType))]
        [XmlElement("ChartElementOutput", typeof(ChartTypeChartElementOutput))]
        [XmlElement("CustomProperties", typeof(CustomPropertiesType))]
        [XmlElement("DataElementName", typeof(string))]
        [XmlElement("DataElementOutput", typeof(ChartTypeDataElementOutput))]
        [XmlElement("DataSetName", typeof(string))]
        [XmlElement("Filters", typeof(FiltersType))]
        [XmlElement("Height", typeof(string))]
        [XmlElement("KeepTogether", typeof(bool))]
        [XmlElement("Label", typeof(string))]
        [XmlElement("Left", typeof(string))]
        [XmlElement("Legend", typeof(LegendType))]
        [XmlElement("LinkToChild", typeof(string))]
        [XmlElement("NoRows", typeof(string))]
        [XmlElement("PageBreakAtEnd", typeof(bool))]
        [XmlElement("PageBreakAtStart", typeof(bool))]
        [XmlElement("Palette", typeof(ChartTypePalette))]
        [XmlElement("PlotArea", typeof(PlotAreaType))]
        [XmlElement("PointWidth", typeof(uint))]
        [XmlElement("SeriesGroupings", typeof(SeriesGroupingsType))]
        [XmlElement("Style", typeof(StyleType))]
        [XmlElement("Subtype", typeof(ChartTypeSubtype))]
        [XmlElement("ThreeDProperties", typeof(ThreeDPropertiesType))]
        [XmlElement("Title", typeof(TitleType))]
        [XmlElement("ToolTip", typeof(string))]
        [XmlElement("Top", typeof(string))]
        [XmlElement("Type", typeof(ChartTypeType))]
        [XmlElement("ValueAxis", typeof(ValueAxisType))]
        [XmlElement("Visibility", typeof(VisibilityType))]
        [XmlElement("Width", typeof(string))]
        [XmlElement("ZIndex", typeof(uint))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType27[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class ClassType {
        [XmlElement("ClassName", typeof(string))]
        [XmlElement("InstanceName", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType36[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class ClassesType {
        [XmlElement("Class")] public ClassType[] Class;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class CodeModulesType {
        [XmlElement("CodeModule")] public string[] CodeModule;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class ColumnGroupingType {
        [XmlElement("DynamicColumns", typeof(DynamicColumnsRowsType))]
        [XmlElement("FixedHeader", typeof(bool))]
        [XmlElement("Height", typeof(string))]
        [XmlElement("StaticColumns", typeof(StaticColumnsType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class ColumnGroupingsType {
        [XmlElement("ColumnGrouping")] public ColumnGroupingType[] ColumnGrouping;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class ConnectionPropertiesType {
        [XmlElement("ConnectString", typeof(string))]
        [XmlElement("DataProvider", typeof(string))]
        [XmlElement("IntegratedSecurity", typeof(bool))]
        [XmlElement("Prompt", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class CornerType {
        [XmlElement("ReportItems", typeof(ReportItemsType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class CustomDataType {
        [XmlElement("DataColumnGroupings", typeof(DataColumnGroupingsType))]
        [XmlElement("DataRowGroupings", typeof(DataRowGroupingsType))]
        [XmlElement("DataRows", typeof(DataRowsType))]
        [XmlElement("DataSetName", typeof(string))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class CustomPropertiesType {
        [XmlElement("CustomProperty")] public CustomPropertyType[] CustomProperty;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class CustomPropertyType {
        [XmlElement("Name", typeof(string))]
        [XmlElement("Value", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType10[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class CustomReportItemType {
        [XmlAttribute] public string Name;
        [XmlElement("AltReportItem", typeof(ReportItemsType))]
        [XmlElement("Bookmark", typeof(string))]
        [XmlElement("CustomData", typeof(CustomDataType))]
        [XmlElement("CustomProperties", typeof(CustomPropertiesType))]
        [XmlElement("DataElementName", typeof(string))]
        [XmlElement("DataElementOutput", typeof(CustomReportItemTypeDataElementOutput))]
        [XmlElement("Height", typeof(string))]
        [XmlElement("Label", typeof(string))]
        [XmlElement("Left", typeof(string))]
        [XmlElement("RepeatWith", typeof(string))]
        [XmlElement("Style", typeof(StyleType))]
        [XmlElement("Top", typeof(string))]
        [XmlElement("Type", typeof(string))]
        [XmlElement("Visibility", typeof(VisibilityType))]
        [XmlElement("Width", typeof(string))]
        [XmlElement("ZIndex", typeof(uint))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType29[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class DataCellType {
        [XmlElement("DataValue")] public DataValueType[] DataValue;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class DataColumnGroupingsType {
        [XmlElement("DataGroupings", typeof(DataGroupingsType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class DataGroupingType {
        [XmlElement("Action", typeof(ActionType))]
        [XmlElement("CustomProperties", typeof(CustomPropertiesType))]
        [XmlElement("DataGroupings", typeof(DataGroupingsType))]
        [XmlElement("Grouping", typeof(GroupingType))]
        [XmlElement("Sorting", typeof(SortingType))]
        [XmlElement("Static", typeof(bool))]
        [XmlElement("Subtotal", typeof(bool))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType28[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class DataGroupingsType {
        [XmlElement("DataGrouping")] public DataGroupingType[] DataGrouping;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class DataLabelType {
        [XmlElement("Position", typeof(DataLabelTypePosition))]
        [XmlElement("Rotation", typeof(string))]
        [XmlElement("Style", typeof(StyleType))]
        [XmlElement("Value", typeof(string))]
        [XmlElement("Visible", typeof(bool))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType23[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class DataPointType {
        [XmlElement("Action", typeof(ActionType))]
        [XmlElement("DataElementName", typeof(string))]
        [XmlElement("DataElementOutput", typeof(DataPointTypeDataElementOutput))]
        [XmlElement("DataLabel", typeof(DataLabelType))]
        [XmlElement("DataValues", typeof(DataValuesType))]
        [XmlElement("Marker", typeof(MarkerType))]
        [XmlElement("Style", typeof(StyleType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class DataPointsType {
        [XmlElement("DataPoint")] public DataPointType[] DataPoint;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class DataRowGroupingsType {
        [XmlElement("DataGroupings", typeof(DataGroupingsType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class DataRowType {
        [XmlElement("DataCell")] public DataCellType[] DataCell;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class DataRowsType {
        [XmlElement("DataRow")] public DataRowType[] DataRow;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class DataSetReferenceType {
        [XmlElement("DataSetName", typeof(string))]
        [XmlElement("LabelField", typeof(string))]
        [XmlElement("ValueField", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType31[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class DataSetType {
        [XmlAttribute] public string Name;
        [XmlElement("AccentSensitivity", typeof(DataSetTypeAccentSensitivity))]
        [XmlElement("CaseSensitivity", typeof(DataSetTypeCaseSensitivity))]
        [XmlElement("Collation", typeof(string))]
        [XmlElement("Fields", typeof(FieldsType))]
        [XmlElement("Filters", typeof(FiltersType))]
        [XmlElement("KanatypeSensitivity", typeof(DataSetTypeKanatypeSensitivity))]
        [XmlElement("Query", typeof(QueryType))]
        [XmlElement("WidthSensitivity", typeof(DataSetTypeWidthSensitivity))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class DataSetsType {
        [XmlElement("DataSet")] public DataSetType[] DataSet;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class DataSourceType {
        [XmlAttribute] public string Name;
        [XmlElement("ConnectionProperties", typeof(ConnectionPropertiesType))]
        [XmlElement("DataSourceReference", typeof(string))]
        [XmlElement("Transaction", typeof(bool))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class DataSourcesType {
        [XmlElement("DataSource")] public DataSourceType[] DataSource;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class DataValueType {
        [XmlElement("Name", typeof(string))]
        [XmlElement("Value", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType22[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class DataValuesType {
        [XmlElement("DataValue")] public DataValueType[] DataValue;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class DefaultValueType {
        [XmlElement("DataSetReference", typeof(DataSetReferenceType))]
        [XmlElement("Values", typeof(ValuesType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class DetailsType {
        [XmlElement("Grouping", typeof(GroupingType))]
        [XmlElement("Sorting", typeof(SortingType))]
        [XmlElement("TableRows", typeof(TableRowsType))]
        [XmlElement("Visibility", typeof(VisibilityType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class DrillthroughType {
        [XmlElement("BookmarkLink", typeof(string))]
        [XmlElement("Parameters", typeof(ParametersType))]
        [XmlElement("ReportName", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType7[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class DynamicCategoriesType {
        [XmlElement("Grouping", typeof(GroupingType))]
        [XmlElement("Label", typeof(string))]
        [XmlElement("Sorting", typeof(SortingType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class DynamicColumnsRowsType {
        [XmlElement("Grouping", typeof(GroupingType))]
        [XmlElement("ReportItems", typeof(ReportItemsType))]
        [XmlElement("Sorting", typeof(SortingType))]
        [XmlElement("Subtotal", typeof(SubtotalType))]
        [XmlElement("Visibility", typeof(VisibilityType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class DynamicSeriesType {
        [XmlElement("Grouping", typeof(GroupingType))]
        [XmlElement("Label", typeof(string))]
        [XmlElement("Sorting", typeof(SortingType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class EmbeddedImageType {
        [XmlAttribute] public string Name;
        [XmlElement("ImageData", typeof(string))]
        [XmlElement("MIMEType", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType35[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class EmbeddedImagesType {
        [XmlElement("EmbeddedImage")] public EmbeddedImageType[] EmbeddedImage;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class FieldType {
        [XmlAttribute] public string Name;
        [XmlElement(Namespace = NS.Rd)] public string TypeName;
        [XmlElement("DataField", typeof(string))]
        [XmlElement("Value", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType1[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class FieldsType {
        [XmlElement("Field")] public FieldType[] Field;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class FilterType {
        [XmlElement("FilterExpression", typeof(string))]
        [XmlElement("FilterValues", typeof(FilterValuesType))]
        [XmlElement("Operator", typeof(FilterTypeOperator))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class FilterValuesType {
        [XmlElement("FilterValue")] public string[] FilterValue;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class FiltersType {
        [XmlElement("Filter")] public FilterType[] Filter;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class FooterType {
        [XmlElement("RepeatOnNewPage", typeof(bool))]
        [XmlElement("TableRows", typeof(TableRowsType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class GroupExpressionsType {
        [XmlElement("GroupExpression")] public string[] GroupExpression;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class GroupingType {
        [XmlAttribute] public string Name;
        [XmlElement("CustomProperties", typeof(CustomPropertiesType))]
        [XmlElement("DataCollectionName", typeof(string))]
        [XmlElement("DataElementName", typeof(string))]
        [XmlElement("DataElementOutput", typeof(GroupingTypeDataElementOutput))]
        [XmlElement("Filters", typeof(FiltersType))]
        [XmlElement("GroupExpressions", typeof(GroupExpressionsType))]
        [XmlElement("Label", typeof(string))]
        [XmlElement("PageBreakAtEnd", typeof(bool))]
        [XmlElement("PageBreakAtStart", typeof(bool))]
        [XmlElement("Parent", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType17[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class HeaderType {
        [XmlElement("FixedHeader", typeof(bool))]
        [XmlElement("RepeatOnNewPage", typeof(bool))]
        [XmlElement("TableRows", typeof(TableRowsType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType20[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class ImageType {
        [XmlAttribute] public string Name;
        [XmlElement("Bookmark", typeof(string))]
        [XmlElement("DataElementName", typeof(string))]
        [XmlElement("Height", typeof(string))]
        [XmlElement("Label", typeof(string))]
        [XmlElement("Left", typeof(string))]
        [XmlElement("LinkToChild", typeof(string))]
        [XmlElement("Top", typeof(string))]
        [XmlElement("Width", typeof(string))]
        [XmlElement("ZIndex", typeof(uint))]
        [XmlElement("Action", typeof(ActionType))]
        [XmlElement("CustomProperties", typeof(CustomPropertiesType))]
        [XmlElement("DataElementOutput", typeof(ImageTypeDataElementOutput))]
        [XmlElement("MIMEType", typeof(string))]
        [XmlElement("RepeatWith", typeof(string))]
        [XmlElement("Sizing", typeof(ImageTypeSizing))]
        [XmlElement("Source", typeof(ImageTypeSource))]
        [XmlElement("Style", typeof(StyleType))]
        [XmlElement("ToolTip", typeof(string))]
        [XmlElement("Value", typeof(string))]
        [XmlElement("Visibility", typeof(VisibilityType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType15[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class LegendType {
        [XmlElement("InsidePlotArea", typeof(bool))]
        [XmlElement("Layout", typeof(LegendTypeLayout))]
        [XmlElement("Position", typeof(LegendTypePosition))]
        [XmlElement("Style", typeof(StyleType))]
        [XmlElement("Visible", typeof(bool))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType24[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class LineType {
        [XmlAttribute] public string Name;
        [XmlElement("Bookmark", typeof(string))]
        [XmlElement("DataElementName", typeof(string))]
        [XmlElement("Height", typeof(string))]
        [XmlElement("Label", typeof(string))]
        [XmlElement("Left", typeof(string))]
        [XmlElement("LinkToChild", typeof(string))]
        [XmlElement("Top", typeof(string))]
        [XmlElement("Width", typeof(string))]
        [XmlElement("ZIndex", typeof(uint))]
        [XmlElement("Action", typeof(ActionType))]
        [XmlElement("CustomProperties", typeof(CustomPropertiesType))]
        [XmlElement("DataElementOutput", typeof(LineTypeDataElementOutput))]
        [XmlElement("RepeatWith", typeof(string))]
        [XmlElement("Style", typeof(StyleType))]
        [XmlElement("ToolTip", typeof(string))]
        [XmlElement("Visibility", typeof(VisibilityType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType11[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class ListType {
        [XmlAttribute] public string Name;
        [XmlElement("Action", typeof(ActionType))]
        [XmlElement("Bookmark", typeof(string))]
        [XmlElement("CustomProperties", typeof(CustomPropertiesType))]
        [XmlElement("DataElementName", typeof(string))]
        [XmlElement("DataElementOutput", typeof(ListTypeDataElementOutput))]
        [XmlElement("DataInstanceElementOutput", typeof(ListTypeDataInstanceElementOutput))]
        [XmlElement("DataInstanceName", typeof(string))]
        [XmlElement("DataSetName", typeof(string))]
        [XmlElement("FillPage", typeof(bool))]
        [XmlElement("Filters", typeof(FiltersType))]
        [XmlElement("Grouping", typeof(GroupingType))]
        [XmlElement("Height", typeof(string))]
        [XmlElement("KeepTogether", typeof(bool))]
        [XmlElement("Label", typeof(string))]
        [XmlElement("Left", typeof(string))]
        [XmlElement("LinkToChild", typeof(string))]
        [XmlElement("NoRows", typeof(string))]
        [XmlElement("PageBreakAtEnd", typeof(bool))]
        [XmlElement("PageBreakAtStart", typeof(bool))]
        [XmlElement("RepeatWith", typeof(string))]
        [XmlElement("ReportItems", typeof(ReportItemsType))]
        [XmlElement("Sorting", typeof(SortingType))]
        [XmlElement("Style", typeof(StyleType))]
        [XmlElement("ToolTip", typeof(string))]
        [XmlElement("Top", typeof(string))]
        [XmlElement("Visibility", typeof(VisibilityType))]
        [XmlElement("Width", typeof(string))]
        [XmlElement("ZIndex", typeof(uint))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType18[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class MajorGridLinesType {
        [XmlElement("ShowGridLines", typeof(bool))]
        [XmlElement("Style", typeof(StyleType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class MarkerType {
        [XmlElement("Size", typeof(string))]
        [XmlElement("Style", typeof(StyleType))]
        [XmlElement("Type", typeof(MarkerTypeType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class MatrixCellType {
        [XmlElement("ReportItems", typeof(ReportItemsType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class MatrixCellsType {
        [XmlElement("MatrixCell")] public MatrixCellType[] MatrixCell;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class MatrixColumnType {
        [XmlElement("Width", typeof(string))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class MatrixColumnsType {
        [XmlElement("MatrixColumn")] public MatrixColumnType[] MatrixColumn;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class MatrixRowType {
        [XmlElement("Height", typeof(string))]
        [XmlElement("MatrixCells", typeof(MatrixCellsType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class MatrixRowsType {
        [XmlElement("MatrixRow")] public MatrixRowType[] MatrixRow;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class MatrixType {
        [XmlAttribute] public string Name;
        [XmlElement("Action", typeof(ActionType))]
        [XmlElement("Bookmark", typeof(string))]
        [XmlElement("CellDataElementName", typeof(string))]
        [XmlElement("CellDataElementOutput", typeof(MatrixTypeCellDataElementOutput))]
        [XmlElement("ColumnGroupings", typeof(ColumnGroupingsType))]
        [XmlElement("Corner", typeof(CornerType))]
        [XmlElement("CustomProperties", typeof(CustomPropertiesType))]
        [XmlElement("DataElementName", typeof(string))]
        [XmlElement("DataElementOutput", typeof(MatrixTypeDataElementOutput))]
        [XmlElement("DataSetName", typeof(string))]
        [XmlElement("Filters", typeof(FiltersType))]
        [XmlElement("GroupsBeforeRowHeaders", typeof(uint))]
        [XmlElement("Height", typeof(string))]
        [XmlElement("KeepTogether", typeof(bool))]
        [XmlElement("Label", typeof(string))]
        [XmlElement("LayoutDirection", typeof(MatrixTypeLayoutDirection))]
        [XmlElement("Left", typeof(string))]
        [XmlElement("LinkToChild", typeof(string))]
        [XmlElement("MatrixColumns", typeof(MatrixColumnsType))]
        [XmlElement("MatrixRows", typeof(MatrixRowsType))]
        [XmlElement("NoRows", typeof(string))]
        [XmlElement("PageBreakAtEnd", typeof(bool))]
        [XmlElement("PageBreakAtStart", typeof(bool))]
        [XmlElement("RepeatWith", typeof(string))]
        [XmlElement("RowGroupings", typeof(RowGroupingsType))]
        [XmlElement("Style", typeof(StyleType))]
        [XmlElement("ToolTip", typeof(string))]
        [XmlElement("Top", typeof(string))]
        [XmlElement("Visibility", typeof(VisibilityType))]
        [XmlElement("Width", typeof(string))]
        [XmlElement("ZIndex", typeof(uint))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType19[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class MinorGridLinesType {
        [XmlElement("ShowGridLines", typeof(bool))]
        [XmlElement("Style", typeof(StyleType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class PageHeaderFooterType {
        [XmlElement("Height", typeof(string))]
        [XmlElement("PrintOnFirstPage", typeof(bool))]
        [XmlElement("PrintOnLastPage", typeof(bool))]
        [XmlElement("ReportItems", typeof(ReportItemsType))]
        [XmlElement("Style", typeof(StyleType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType34[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class ParameterType {
        [XmlAttribute] public string Name;
        [XmlElement("Omit", typeof(string))]
        [XmlElement("Value", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType6[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class ParameterValueType {
        [XmlElement("Label", typeof(string))]
        [XmlElement("Value", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType32[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class ParameterValuesType {
        [XmlElement("ParameterValue")] public ParameterValueType[] ParameterValue;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class ParametersType {
        [XmlElement("Parameter")] public ParameterType[] Parameter;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class PlotAreaType {
        [XmlElement("Style", typeof(StyleType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class QueryParameterType {
        [XmlAttribute] public string Name;
        [XmlElement("Value", typeof(string))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class QueryParametersType {
        [XmlElement("QueryParameter")] public QueryParameterType[] QueryParameter;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class QueryType {
        [XmlElement("QueryParameters", typeof(QueryParametersType))]
        [XmlElement("Timeout", typeof(uint))]
        [XmlElement("CommandText", typeof(string))]
        [XmlElement("CommandType", typeof(QueryTypeCommandType))]
        [XmlElement("DataSourceName", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType2[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class RectangleType {
        [XmlAttribute] public string Name;
        [XmlElement("Action", typeof(ActionType))]
        [XmlElement("Bookmark", typeof(string))]
        [XmlElement("CustomProperties", typeof(CustomPropertiesType))]
        [XmlElement("DataElementName", typeof(string))]
        [XmlElement("DataElementOutput", typeof(RectangleTypeDataElementOutput))]
        [XmlElement("Height", typeof(string))]
        [XmlElement("Label", typeof(string))]
        [XmlElement("Left", typeof(string))]
        [XmlElement("LinkToChild", typeof(string))]
        [XmlElement("PageBreakAtEnd", typeof(bool))]
        [XmlElement("PageBreakAtStart", typeof(bool))]
        [XmlElement("RepeatWith", typeof(string))]
        [XmlElement("ReportItems", typeof(ReportItemsType))]
        [XmlElement("Style", typeof(StyleType))]
        [XmlElement("ToolTip", typeof(string))]
        [XmlElement("Top", typeof(string))]
        [XmlElement("Visibility", typeof(VisibilityType))]
        [XmlElement("Width", typeof(string))]
        [XmlElement("ZIndex", typeof(uint))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType12[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)] [XmlRoot(Namespace = NS.Rdl, IsNullable = false)]
    public class Report {
        [XmlElement("Author", typeof(string))]
        [XmlElement("AutoRefresh", typeof(uint))]
        [XmlElement("Body", typeof(BodyType))]
        [XmlElement("BottomMargin", typeof(string))]
        [XmlElement("Classes", typeof(ClassesType))]
        [XmlElement("Code", typeof(string))]
        [XmlElement("CodeModules", typeof(CodeModulesType))]
        [XmlElement("CustomProperties", typeof(CustomPropertiesType))]
        [XmlElement("DataElementName", typeof(string))]
        [XmlElement("DataElementStyle", typeof(ReportDataElementStyle))]
        [XmlElement("DataSchema", typeof(string))]
        [XmlElement("DataSets", typeof(DataSetsType))]
        [XmlElement("DataSources", typeof(DataSourcesType))]
        [XmlElement("DataTransform", typeof(string))]
        [XmlElement("Description", typeof(string))]
        [XmlElement("EmbeddedImages", typeof(EmbeddedImagesType))]
        [XmlElement("InteractiveHeight", typeof(string))]
        [XmlElement("InteractiveWidth", typeof(string))]
        [XmlElement("Language", typeof(string))]
        [XmlElement("LeftMargin", typeof(string))]
        [XmlElement("PageFooter", typeof(PageHeaderFooterType))]
        [XmlElement("PageHeader", typeof(PageHeaderFooterType))]
        [XmlElement("PageHeight", typeof(string))]
        [XmlElement("PageWidth", typeof(string))]
        [XmlElement("ReportParameters", typeof(ReportParametersType))]
        [XmlElement("RightMargin", typeof(string))]
        [XmlElement("TopMargin", typeof(string))]
        [XmlElement("Width", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType37[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class ReportItemsType {
        [XmlElement("Chart", typeof(ChartType))]
        [XmlElement("CustomReportItem", typeof(CustomReportItemType))]
        [XmlElement("Image", typeof(ImageType))]
        [XmlElement("Line", typeof(LineType))]
        [XmlElement("List", typeof(ListType))]
        [XmlElement("Matrix", typeof(MatrixType))]
        [XmlElement("Rectangle", typeof(RectangleType))]
        [XmlElement("Subreport", typeof(SubreportType))]
        [XmlElement("Table", typeof(TableType))]
        [XmlElement("Textbox", typeof(TextboxType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class ReportParameterType {
        [XmlAttribute] public string Name;
        [XmlElement("DefaultValue", typeof(DefaultValueType))]
        [XmlElement("Prompt", typeof(string))]
        [XmlElement("Hidden", typeof(bool))]
        [XmlElement("UsedInQuery", typeof(ReportParameterTypeUsedInQuery))]
        [XmlElement("ValidValues", typeof(ValidValuesType))]
        [XmlElement("MultiValue", typeof(bool))]
        [XmlElement("Nullable", typeof(bool))]
        [XmlElement("AllowBlank", typeof(bool))]
        [XmlElement("DataType", typeof(ReportParameterTypeDataType))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType33[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class ReportParametersType {
        [XmlElement("ReportParameter")] public ReportParameterType[] ReportParameter;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class RowGroupingType {
        [XmlElement("DynamicRows", typeof(DynamicColumnsRowsType))]
        [XmlElement("FixedHeader", typeof(bool))]
        [XmlElement("StaticRows", typeof(StaticRowsType))]
        [XmlElement("Width", typeof(string))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class RowGroupingsType {
        [XmlElement("RowGrouping")] public RowGroupingType[] RowGrouping;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class SeriesGroupingType {
        [XmlElement("DynamicSeries", typeof(DynamicSeriesType))]
        [XmlElement("StaticSeries", typeof(StaticSeriesType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class SeriesGroupingsType {
        [XmlElement("SeriesGrouping")] public SeriesGroupingType[] SeriesGrouping;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class SortByType {
        [XmlElement("Direction", typeof(SortByTypeDirection))]
        [XmlElement("SortExpression", typeof(string))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class SortingType {
        [XmlElement("SortBy")] public SortByType[] SortBy;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class StaticCategoriesType {
        [XmlElement("StaticMember")] public StaticMemberType[] StaticMember;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class StaticColumnType {
        [XmlElement("ReportItems", typeof(ReportItemsType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class StaticColumnsType {
        [XmlElement("StaticColumn")] public StaticColumnType[] StaticColumn;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class StaticMemberType {
        [XmlElement("Label", typeof(string))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class StaticRowType {
        [XmlElement("ReportItems", typeof(ReportItemsType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class StaticRowsType {
        [XmlElement("StaticRow")] public StaticRowType[] StaticRow;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class StaticSeriesType {
        [XmlElement("StaticMember")] public StaticMemberType[] StaticMember;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class StyleType {
        [XmlElement("BackgroundColor", typeof(string))]
        [XmlElement("BackgroundGradientEndColor", typeof(string))]
        [XmlElement("BackgroundGradientType", typeof(string))]
        [XmlElement("BackgroundImage", typeof(BackgroundImageType))]
        [XmlElement("BorderColor", typeof(BorderColorStyleWidthType))]
        [XmlElement("BorderStyle", typeof(BorderColorStyleWidthType))]
        [XmlElement("BorderWidth", typeof(BorderColorStyleWidthType))]
        [XmlElement("Calendar", typeof(string))]
        [XmlElement("Color", typeof(string))]
        [XmlElement("Direction", typeof(string))]
        [XmlElement("FontFamily", typeof(string))]
        [XmlElement("FontSize", typeof(string))]
        [XmlElement("FontStyle", typeof(string))]
        [XmlElement("FontWeight", typeof(string))]
        [XmlElement("Format", typeof(string))]
        [XmlElement("Language", typeof(string))]
        [XmlElement("LineHeight", typeof(string))]
        [XmlElement("NumeralLanguage", typeof(string))]
        [XmlElement("NumeralVariant", typeof(string))]
        [XmlElement("PaddingBottom", typeof(string))]
        [XmlElement("PaddingLeft", typeof(string))]
        [XmlElement("PaddingRight", typeof(string))]
        [XmlElement("PaddingTop", typeof(string))]
        [XmlElement("TextAlign", typeof(string))]
        [XmlElement("TextDecoration", typeof(string))]
        [XmlElement("UnicodeBiDi", typeof(string))]
        [XmlElement("VerticalAlign", typeof(string))]
        [XmlElement("WritingMode", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType5[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class SubreportType {
        [XmlAttribute] public string Name;
        [XmlElement("Action", typeof(ActionType))]
        [XmlElement("Bookmark", typeof(string))]
        [XmlElement("CustomProperties", typeof(CustomPropertiesType))]
        [XmlElement("DataElementName", typeof(string))]
        [XmlElement("DataElementOutput", typeof(SubreportTypeDataElementOutput))]
        [XmlElement("Height", typeof(string))]
        [XmlElement("Label", typeof(string))]
        [XmlElement("Left", typeof(string))]
        [XmlElement("LinkToChild", typeof(string))]
        [XmlElement("MergeTransactions", typeof(bool))]
        [XmlElement("NoRows", typeof(string))]
        [XmlElement("Parameters", typeof(ParametersType))]
        [XmlElement("RepeatWith", typeof(string))]
        [XmlElement("ReportName", typeof(string))]
        [XmlElement("Style", typeof(StyleType))]
        [XmlElement("ToolTip", typeof(string))]
        [XmlElement("Top", typeof(string))]
        [XmlElement("Visibility", typeof(VisibilityType))]
        [XmlElement("Width", typeof(string))]
        [XmlElement("ZIndex", typeof(uint))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType16[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class SubtotalType {
        [XmlElement("DataElementName", typeof(string))]
        [XmlElement("DataElementOutput", typeof(SubtotalTypeDataElementOutput))]
        [XmlElement("Position", typeof(SubtotalTypePosition))]
        [XmlElement("ReportItems", typeof(ReportItemsType))]
        [XmlElement("Style", typeof(StyleType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class TableCellType {
        [XmlElement("ColSpan", typeof(uint))]
        [XmlElement("ReportItems", typeof(ReportItemsType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class TableCellsType {
        [XmlElement("TableCell")] public TableCellType[] TableCell;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class TableColumnType {
        [XmlElement("FixedHeader", typeof(bool))]
        [XmlElement("Visibility", typeof(VisibilityType))]
        [XmlElement("Width", typeof(string))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class TableColumnsType {
        [XmlElement("TableColumn")] public TableColumnType[] TableColumn;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class TableGroupType {
        [XmlElement("Footer", typeof(FooterType))]
        [XmlElement("Grouping", typeof(GroupingType))]
        [XmlElement("Header", typeof(HeaderType))]
        [XmlElement("Sorting", typeof(SortingType))]
        [XmlElement("Visibility", typeof(VisibilityType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class TableGroupsType {
        [XmlElement("TableGroup")] public TableGroupType[] TableGroup;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class TableRowType {
        [XmlElement("Height", typeof(string))]
        [XmlElement("TableCells", typeof(TableCellsType))]
        [XmlElement("Visibility", typeof(VisibilityType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class TableRowsType {
        [XmlElement("TableRow")] public TableRowType[] TableRow;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class TableType {
        [XmlAttribute] public string Name;
        [XmlElement("Action", typeof(ActionType))]
        [XmlElement("Bookmark", typeof(string))]
        [XmlElement("CustomProperties", typeof(CustomPropertiesType))]
        [XmlElement("DataElementName", typeof(string))]
        [XmlElement("DataElementOutput", typeof(TableTypeDataElementOutput))]
        [XmlElement("DataSetName", typeof(string))]
        [XmlElement("DetailDataCollectionName", typeof(string))]
        [XmlElement("DetailDataElementName", typeof(string))]
        [XmlElement("DetailDataElementOutput", typeof(TableTypeDetailDataElementOutput))]
        [XmlElement("Details", typeof(DetailsType))]
        [XmlElement("FillPage", typeof(bool))]
        [XmlElement("Filters", typeof(FiltersType))]
        [XmlElement("Footer", typeof(FooterType))]
        [XmlElement("Header", typeof(HeaderType))]
        [XmlElement("Height", typeof(string))]
        [XmlElement("KeepTogether", typeof(bool))]
        [XmlElement("Label", typeof(string))]
        [XmlElement("Left", typeof(string))]
        [XmlElement("LinkToChild", typeof(string))]
        [XmlElement("NoRows", typeof(string))]
        [XmlElement("PageBreakAtEnd", typeof(bool))]
        [XmlElement("PageBreakAtStart", typeof(bool))]
        [XmlElement("RepeatWith", typeof(string))]
        [XmlElement("Style", typeof(StyleType))]
        [XmlElement("TableColumns", typeof(TableColumnsType))]
        [XmlElement("TableGroups", typeof(TableGroupsType))]
        [XmlElement("ToolTip", typeof(string))]
        [XmlElement("Top", typeof(string))]
        [XmlElement("Visibility", typeof(VisibilityType))]
        [XmlElement("Width", typeof(string))]
        [XmlElement("ZIndex", typeof(uint))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType21[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class TextboxType {
        [XmlAttribute] public string Name;
        [XmlElement("Action", typeof(ActionType))]
        [XmlElement("Bookmark", typeof(string))]
        [XmlElement("CanGrow", typeof(bool))]
        [XmlElement("CanShrink", typeof(bool))]
        [XmlElement("CustomProperties", typeof(CustomPropertiesType))]
        [XmlElement("DataElementName", typeof(string))]
        [XmlElement("DataElementOutput", typeof(TextboxTypeDataElementOutput))]
        [XmlElement("DataElementStyle", typeof(TextboxTypeDataElementStyle))]
        [XmlElement("Height", typeof(string))]
        [XmlElement("HideDuplicates", typeof(string))]
        [XmlElement("Label", typeof(string))]
        [XmlElement("Left", typeof(string))]
        [XmlElement("LinkToChild", typeof(string))]
        [XmlElement("RepeatWith", typeof(string))]
        [XmlElement("Style", typeof(StyleType))]
        [XmlElement("ToggleImage", typeof(ToggleImageType))]
        [XmlElement("ToolTip", typeof(string))]
        [XmlElement("Top", typeof(string))]
        [XmlElement("UserSort", typeof(UserSortType))]
        [XmlElement("Value", typeof(string))]
        [XmlElement("Visibility", typeof(VisibilityType))]
        [XmlElement("Width", typeof(string))]
        [XmlElement("ZIndex", typeof(uint))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType14[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class ThreeDPropertiesType {
        [XmlElement("Clustered", typeof(bool))]
        [XmlElement("DepthRatio", typeof(uint))]
        [XmlElement("DrawingStyle", typeof(ThreeDPropertiesTypeDrawingStyle))]
        [XmlElement("Enabled", typeof(bool))]
        [XmlElement("GapDepth", typeof(uint))]
        [XmlElement("HeightRatio", typeof(uint))]
        [XmlElement("Inclination", typeof(string))]
        [XmlElement("Perspective", typeof(uint))]
        [XmlElement("ProjectionMode", typeof(ThreeDPropertiesTypeProjectionMode))]
        [XmlElement("Rotation", typeof(string))]
        [XmlElement("Shading", typeof(ThreeDPropertiesTypeShading))]
        [XmlElement("WallThickness", typeof(uint))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType26[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class TitleType {
        [XmlElement("Caption", typeof(string))]
        [XmlElement("Position", typeof(TitleTypePosition))]
        [XmlElement("Style", typeof(StyleType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class ToggleImageType {
        [XmlElement("InitialState", typeof(string))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class UserSortType {
        [XmlElement("SortExpression", typeof(string))]
        [XmlElement("SortExpressionScope", typeof(string))]
        [XmlElement("SortTarget", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType13[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class ValidValuesType {
        [XmlElement("DataSetReference", typeof(DataSetReferenceType))]
        [XmlElement("ParameterValues", typeof(ParameterValuesType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class ValueAxisType {
        [XmlElement("Axis", typeof(AxisType))]
        public object[] Items;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class ValuesType {
        [XmlElement("Value")] public string[] Value;
    }
    [XmlType(Namespace = NS.Rdl)]
    public class VisibilityType {
        [XmlElement("Hidden", typeof(string))]
        [XmlElement("ToggleItem", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public object[] Items;
        [XmlElement("ItemsElementName")] [XmlIgnore] public ItemsChoiceType9[] ItemsElementName;
    }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType { ConnectString, DataProvider, IntegratedSecurity, Prompt }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType1 { DataField, Value }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType2 { QueryParameters, Timeout, CommandText, CommandType, DataSourceName }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType3 { ID, Bottom, Default, Left, Right, Top }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType4 { BackgroundRepeat, MIMEType, Source, Value }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType5 { [XmlEnum("##any:")] Item, BackgroundColor, BackgroundGradientEndColor, BackgroundGradientType, BackgroundImage, BorderColor, BorderStyle, BorderWidth, Calendar, Color, Direction, FontFamily, FontSize, FontStyle, FontWeight, Format, Language, LineHeight, NumeralLanguage, NumeralVariant, PaddingBottom, PaddingLeft, PaddingRight, PaddingTop, TextAlign, TextDecoration, UnicodeBiDi, VerticalAlign, WritingMode }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType6 { Omit, Value }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType7 { BookmarkLink, Parameters, ReportName }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType8 { BookmarkLink, Drillthrough, Hyperlink, Label }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType9 { Hidden, ToggleItem }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType10 { None, Name, Value }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType11 { Bookmark, DataElementName, Height, Label, Left, LinkToChild, Top, Width, ZIndex, Action, CustomProperties, DataElementOutput, RepeatWith, Style, ToolTip, Visibility }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType12 { Action, Bookmark, CustomProperties, DataElementName, DataElementOutput, Height, Label, Left, LinkToChild, PageBreakAtEnd, PageBreakAtStart, RepeatWith, ReportItems, Style, ToolTip, Top, Visibility, Width, ZIndex }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType13 { SortExpression, SortExpressionScope, SortTarget }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType14 { Action, Bookmark, CanGrow, CanShrink, CustomProperties, DataElementName, DataElementOutput, DataElementStyle, Height, HideDuplicates, Label, Left, LinkToChild, RepeatWith, Style, ToggleImage, ToolTip, Top, UserSort, Value, Visibility, Width, ZIndex }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType15 { Bookmark, DataElementName, Height, Label, Left, LinkToChild, Top, Width, ZIndex, Action, CustomProperties, DataElementOutput, MIMEType, RepeatWith, Sizing, Source, Style, ToolTip, Value, Visibility }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType16 { Action, Bookmark, CustomProperties, DataElementName, DataElementOutput, Height, Label, Left, LinkToChild, MergeTransactions, NoRows, Parameters, RepeatWith, ReportName, Style, ToolTip, Top, Visibility, Width, ZIndex }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType17 { CustomProperties, DataCollectionName, DataElementName, DataElementOutput, Filters, GroupExpressions, Label, PageBreakAtEnd, PageBreakAtStart, Parent }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType18 { Action, Bookmark, CustomProperties, DataElementName, DataElementOutput, DataInstanceElementOutput, DataInstanceName, DataSetName, FillPage, Filters, Grouping, Height, KeepTogether, Label, Left, LinkToChild, NoRows, PageBreakAtEnd, PageBreakAtStart, RepeatWith, ReportItems, Sorting, Style, ToolTip, Top, Visibility, Width, ZIndex }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType19 { None, Action, Bookmark, CellDataElementName, CellDataElementOutput, ColumnGroupings, Corner, CustomProperties, DataElementName, DataElementOutput, DataSetName, Filters, GroupsBeforeRowHeaders, Height, KeepTogether, Label, LayoutDirection, Left, LinkToChild, MatrixColumns, MatrixRows, NoRows, PageBreakAtEnd, PageBreakAtStart, RepeatWith, RowGroupings, Style, ToolTip, Top, Visibility, Width, ZIndex }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType20 { FixedHeader, RepeatOnNewPage, TableRows }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType21 { None, Action, Bookmark, CustomProperties, DataElementName, DataElementOutput, DataSetName, DetailDataCollectionName, DetailDataElementName, DetailDataElementOutput, Details, FillPage, Filters, Footer, Header, Height, KeepTogether, Label, Left, LinkToChild, NoRows, PageBreakAtEnd, PageBreakAtStart, RepeatWith, Style, TableColumns, TableGroups, ToolTip, Top, Visibility, Width, ZIndex }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType22 { Name, Value }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType23 { Position, Rotation, Style, Value, Visible }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType24 { InsidePlotArea, Layout, Position, Style, Visible }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType25 { CrossAt, Interlaced, LogScale, MajorGridLines, MajorInterval, MajorTickMarks, Margin, Max, Min, MinorGridLines, MinorInterval, MinorTickMarks, Reverse, Scalar, Style, Title, Visible }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType26 { Clustered, DepthRatio, DrawingStyle, Enabled, GapDepth, HeightRatio, Inclination, Perspective, ProjectionMode, Rotation, Shading, WallThickness }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType27 { Action, Bookmark, CategoryAxis, CategoryGroupings, ChartData, ChartElementOutput, CustomProperties, DataElementName, DataElementOutput, DataSetName, Filters, Height, KeepTogether, Label, Left, Legend, LinkToChild, NoRows, PageBreakAtEnd, PageBreakAtStart, Palette, PlotArea, PointWidth, SeriesGroupings, Style, Subtype, ThreeDProperties, Title, ToolTip, Top, Type, ValueAxis, Visibility, Width, ZIndex }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType28 { Action, CustomProperties, DataGroupings, Grouping, Sorting, Static, Subtotal }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType29 { None, AltReportItem, Bookmark, CustomData, CustomProperties, DataElementName, DataElementOutput, Height, Label, Left, RepeatWith, Style, Top, Type, Visibility, Width, ZIndex }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType30 { ID, Columns, ColumnSpacing, Height, ReportItems, Style }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType31 { DataSetName, LabelField, ValueField }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType32 { Label, Value }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType33 { DefaultValue, Prompt, Hidden, UsedInQuery, ValidValues, MultiValue, Nullable, AllowBlank, DataType }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType34 { Height, PrintOnFirstPage, PrintOnLastPage, ReportItems, Style }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType35 { ImageData, MIMEType }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType36 { ID, ClassName, InstanceName }
    [XmlType(Namespace = NS.Rdl, IncludeInSchema = false)]
    public enum ItemsChoiceType37 { Author, AutoRefresh, Body, BottomMargin, Classes, Code, CodeModules, CustomProperties, DataElementName, DataElementStyle, DataSchema, DataSets, DataSources, DataTransform, Description, EmbeddedImages, InteractiveHeight, InteractiveWidth, Language, LeftMargin, PageFooter, PageHeader, PageHeight, PageWidth, ReportParameters, RightMargin, TopMargin, Width }
    [XmlType(Namespace = NS.Rdl)]
    public enum AxisTypeMajorTickMarks { None, Inside, Outside, Cross }
    [XmlType(Namespace = NS.Rdl)]
    public enum AxisTypeMinorTickMarks { None, Inside, Outside, Cross }
    [XmlType(Namespace = NS.Rdl)]
    public enum BackgroundImageTypeSource { External, Embedded, Database }
    [XmlType(Namespace = NS.Rdl)]
    public enum ChartSeriesTypePlotType { Auto, Line }
    [XmlType(Namespace = NS.Rdl)]
    public enum ChartTypeChartElementOutput { Output, NoOutput }
    [XmlType(Namespace = NS.Rdl)]
    public enum ChartTypeDataElementOutput { Output, NoOutput, ContentsOnly, Auto }
    [XmlType(Namespace = NS.Rdl)]
    public enum ChartTypePalette { Default, EarthTones, Excel, GrayScale, Light, Pastel, SemiTransparent }
    [XmlType(Namespace = NS.Rdl)]
    public enum ChartTypeSubtype { Stacked, PercentStacked, Plain, Smooth, Exploded, Line, SmoothLine, HighLowClose, OpenHighLowClose, Candlestick }
    [XmlType(Namespace = NS.Rdl)]
    public enum ChartTypeType { Column, Bar, Line, Pie, Scatter, Bubble, Area, Doughnut, Stock }
    [XmlType(Namespace = NS.Rdl)]
    public enum CustomReportItemTypeDataElementOutput { Output, NoOutput, ContentsOnly, Auto }
    [XmlType(Namespace = NS.Rdl)]
    public enum DataLabelTypePosition { Auto, Top, TopLeft, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
    [XmlType(Namespace = NS.Rdl)]
    public enum DataPointTypeDataElementOutput { Output, NoOutput }
    [XmlType(Namespace = NS.Rdl)]
    public enum DataSetTypeAccentSensitivity { True, False, Auto }
    [XmlType(Namespace = NS.Rdl)]
    public enum DataSetTypeCaseSensitivity { True, False, Auto }
    [XmlType(Namespace = NS.Rdl)]
    public enum DataSetTypeKanatypeSensitivity { True, False, Auto }
    [XmlType(Namespace = NS.Rdl)]
    public enum DataSetTypeWidthSensitivity { True, False, Auto }
    [XmlType(Namespace = NS.Rdl)]
    public enum FilterTypeOperator { Equal, Like, NotEqual, GreaterThan, GreaterThanOrEqual, LessThan, LessThanOrEqual, TopN, BottomN, TopPercent, BottomPercent, In, Between }
    [XmlType(Namespace = NS.Rdl)]
    public enum GroupingTypeDataElementOutput { Output, NoOutput, ContentsOnly }
    [XmlType(Namespace = NS.Rdl)]
    public enum ImageTypeDataElementOutput { Output, NoOutput, ContentsOnly, Auto }
    [XmlType(Namespace = NS.Rdl)]
    public enum ImageTypeSizing { AutoSize, Fit, FitProportional, Clip }
    [XmlType(Namespace = NS.Rdl)]
    public enum ImageTypeSource { External, Embedded, Database }
    [XmlType(Namespace = NS.Rdl)]
    public enum LegendTypeLayout { Column, Row, Table }
    [XmlType(Namespace = NS.Rdl)]
    public enum LegendTypePosition { TopLeft, TopCenter, TopRight, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, BottomLeft, BottomCenter, BottomRight }
    [XmlType(Namespace = NS.Rdl)]
    public enum LineTypeDataElementOutput { Output, NoOutput, ContentsOnly, Auto }
    [XmlType(Namespace = NS.Rdl)]
    public enum ListTypeDataElementOutput { Output, NoOutput, ContentsOnly, Auto }
    [XmlType(Namespace = NS.Rdl)]
    public enum ListTypeDataInstanceElementOutput { Output, NoOutput, ContentsOnly }
    [XmlType(Namespace = NS.Rdl)]
    public enum MarkerTypeType { None, Square, Circle, Diamond, Triangle, Cross, Auto }
    [XmlType(Namespace = NS.Rdl)]
    public enum MatrixTypeCellDataElementOutput { Output, NoOutput, ContentsOnly }
    [XmlType(Namespace = NS.Rdl)]
    public enum MatrixTypeDataElementOutput { Output, NoOutput, ContentsOnly, Auto }
    [XmlType(Namespace = NS.Rdl)]
    public enum MatrixTypeLayoutDirection { LTR, RTL }
    [XmlType(Namespace = NS.Rdl)]
    public enum QueryTypeCommandType { Text, StoredProcedure, TableDirect }
    [XmlType(Namespace = NS.Rdl)]
    public enum RectangleTypeDataElementOutput { Output, NoOutput, ContentsOnly, Auto }
    [XmlType(Namespace = NS.Rdl)]
    public enum ReportDataElementStyle { AttributeNormal, ElementNormal }
    [XmlType(Namespace = NS.Rdl)]
    public enum ReportParameterTypeDataType { Boolean, DateTime, Integer, Float, String }
    [XmlType(Namespace = NS.Rdl)]
    public enum ReportParameterTypeUsedInQuery { False, True, Auto }
    [XmlType(Namespace = NS.Rdl)]
    public enum SortByTypeDirection { Ascending, Descending }
    [XmlType(Namespace = NS.Rdl)]
    public enum SubreportTypeDataElementOutput { Output, NoOutput, ContentsOnly, Auto }
    [XmlType(Namespace = NS.Rdl)]
    public enum SubtotalTypeDataElementOutput { Output, NoOutput, ContentsOnly }
    [XmlType(Namespace = NS.Rdl)]
    public enum SubtotalTypePosition { Before, After }
    [XmlType(Namespace = NS.Rdl)]
    public enum TableTypeDataElementOutput { Output, NoOutput, ContentsOnly, Auto }
    [XmlType(Namespace = NS.Rdl)]
    public enum TableTypeDetailDataElementOutput { Output, NoOutput, ContentsOnly }
    [XmlType(Namespace = NS.Rdl)]
    public enum TextboxTypeDataElementOutput { Output, NoOutput, ContentsOnly, Auto }
    [XmlType(Namespace = NS.Rdl)]
    public enum TextboxTypeDataElementStyle { Auto, AttributeNormal, ElementNormal }
    [XmlType(Namespace = NS.Rdl)]
    public enum ThreeDPropertiesTypeDrawingStyle { Cube, Cylinder }
    [XmlType(Namespace = NS.Rdl)]
    public enum ThreeDPropertiesTypeProjectionMode { Perspective, Orthographic }
    [XmlType(Namespace = NS.Rdl)]
    public enum ThreeDPropertiesTypeShading { None, Simple, Real }
    [XmlType(Namespace = NS.Rdl)]
    public enum TitleTypePosition { Center, Near, Far }
    static class NS { public const string Rdl = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition"; public const string Rd = "http://schemas.microsoft.com/SQLServer/reporting/reportdesigner"; }
}
