/*
 * Holds the option enums of the report definition, plus wrapper types that mirror the
 * ZalveZa.RdlReport classes for valid values, value axes, value lists and visibility. Each wrapper
 * has a constructor that reads the RdlReport object's loosely typed Items array into typed
 * properties. Each also has an internal Create that builds a new RdlReport object from those
 * properties, so a definition can be loaded, edited through the wrappers and written out again.
 * The wrappers implement ISerializable with named entries, and UtilList spreads list contents over
 * numbered entries. VisibilityType also implements IChinesize so its Hidden expression can go
 * through ExpressionTranslate in both directions.
 */
namespace ZalveZa.Report {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using System.Xml.Xsl;
    using System.Web.Configuration;

    /// <summary>
    /// Like the other enums here, members keep their default zero-based values, so declaration
    /// order fixes the number used by any cast or binary serialization; reordering members changes
    /// stored values.
    /// </summary>
    public enum AxisTypeMajorTickMarks {

        None,

        Inside,

        Outside,

        Cross,
    }

    public enum AxisTypeMinorTickMarks {

        None,

        Inside,

        Outside,

        Cross,
    }

    public enum BackgroundImageTypeSource {

        External,

        Embedded,

        Database,
    }

    public enum ChangeActionType {

        Add,

        Evaluate,

        Remove,
    }

    public enum ChartSeriesTypePlotType {

        Auto,

        Line,
    }

    public enum ChartTypeChartElementOutput {

        Output,

        NoOutput,
    }

    public enum ChartTypeDataElementOutput {

        Output,

        NoOutput,

        ContentsOnly,

        Auto,
    }

    public enum ChartTypePalette {

        Default,

        EarthTones,

        Excel,

        GrayScale,

        Light,

        Pastel,

        SemiTransparent,
    }

    public enum ChartTypeSubtype {

        Stacked,

        PercentStacked,

        Plain,

        Smooth,

        Exploded,

        Line,

        SmoothLine,

        HighLowClose,

        OpenHighLowClose,

        Candlestick,
    }

    public enum ChartTypeType {

        Column,

        Bar,

        Line,

        Pie,

        Scatter,

        Bubble,

        Area,

        Doughnut,

        Stock,
    }

    public enum CustomReportItemTypeDataElementOutput {

        Output,

        NoOutput,

        ContentsOnly,

        Auto,
    }

    public enum DataLabelTypePosition {

        Auto,

        Top,

        TopLeft,

        TopRight,

        Left,

        Center,

        Right,

        BottomLeft,

        Bottom,

        BottomRight,
    }

    public enum DataPointTypeDataElementOutput {

        Output,

        NoOutput,
    }

    public enum DataSetTypeAccentSensitivity {

        True,

        False,

        Auto,
    }

    public enum DataSetTypeCaseSensitivity {

        True,

        False,

        Auto,
    }

    public enum DataSetTypeKanatypeSensitivity {

        True,

        False,

        Auto,
    }

    public enum DataSetTypeWidthSensitivity {

        True,

        False,

        Auto,
    }

    public enum FilterTypeOperator {

        Equal,

        Like,

        NotEqual,

        GreaterThan,

        GreaterThanOrEqual,

        LessThan,

        LessThanOrEqual,

        TopN,

        BottomN,

        TopPercent,

        BottomPercent,

        In,

        Between,
    }

    public enum GroupingTypeDataElementOutput {

        Output,

        NoOutput,

        ContentsOnly,
    }

    /// <summary>
    /// Turns the choice-style Items array of the RdlReport type into two typed properties; either
    /// stays null when that child is absent.
    /// </summary>
    [Serializable]
    public class ValidValuesType :ISerializable{

        private DataSetReferenceType _DataSetReference;
        private ParameterValuesType _ParameterValues;

        public DataSetReferenceType DataSetReference {
            get {
                return this._DataSetReference;
            }
            set {
                this._DataSetReference = value;
            }
        }

        public ParameterValuesType ParameterValues {
            get {
                return this._ParameterValues;
            }
            set {
                this._ParameterValues = value;
            }
        }

        public ValidValuesType() { }
        /// <summary>
        /// Scans every Items entry and keeps the last entry of each matching type. Entries of any
        /// other type are ignored, and a null Items array leaves both properties null.
        /// </summary>
        public ValidValuesType(ZalveZa.RdlReport.ValidValuesType rdlValidValuesType) {
            if (rdlValidValuesType.Items != null) {
                for (int i = 0; i < rdlValidValuesType.Items.Length; i++) {
                    object item = rdlValidValuesType.Items[i];
                    if (item is ZalveZa.RdlReport.DataSetReferenceType) {
                        this.DataSetReference = new DataSetReferenceType((ZalveZa.RdlReport.DataSetReferenceType)item);
                    }
                    else if (item is ZalveZa.RdlReport.ParameterValuesType) {
                        this.ParameterValues = new ParameterValuesType((ZalveZa.RdlReport.ParameterValuesType)item);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new RdlReport object on each call, and each child object is produced by its own
        /// Create.
        /// </summary>
        internal ZalveZa.RdlReport.ValidValuesType Create() {
            ZalveZa.RdlReport.ValidValuesType item = new ZalveZa.RdlReport.ValidValuesType();
            // The array always has two slots in this order, DataSetReference then ParameterValues;
            // an unset property gives a null slot, not a shorter array.
            item.Items = new Object[] { 
                _DataSetReference==null?null: _DataSetReference.Create(),
                _ParameterValues==null?null: _ParameterValues.Create(),
            };
            return item;
        }


        #region

        /// <summary>
        /// Reads back the two entries that GetObjectData writes under the same keys, so renaming a
        /// key on one side stops data written by the other from loading.
        /// </summary>
        protected ValidValuesType(SerializationInfo info, StreamingContext context) {
            this._DataSetReference = (DataSetReferenceType)info.GetValue("DataSetReference", typeof(DataSetReferenceType));
            this._ParameterValues = (ParameterValuesType)info.GetValue("ParameterValues", typeof(ParameterValuesType));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
            info.AddValue("DataSetReference", this._DataSetReference, typeof(DataSetReferenceType));
            info.AddValue("ParameterValues", this._ParameterValues, typeof(ParameterValuesType));
        }

        #endregion
    }

    /// <summary>
    /// Wraps the single AxisType child of the RdlReport value axis.
    /// </summary>
    [Serializable]
    public class ValueAxisType : ISerializable {

        private AxisType _Axis;

        /// <summary>
        ///Optional element. The value axis to be printed.
        ///If omitted, the value axis is not printed.
        /// </summary>
        public AxisType Axis {
            get {
                return this._Axis;
            }
            set {
                this._Axis = value;
            }
        }

        public ValueAxisType() { }
        /// <summary>
        /// Only Items entries of AxisType are taken; when there are several, the last one wins, and
        /// a null Items array leaves Axis null.
        /// </summary>
        public ValueAxisType(ZalveZa.RdlReport.ValueAxisType rdlValueAxisType) {
            if (rdlValueAxisType.Items != null) {
                for (int i = 0; i < rdlValueAxisType.Items.Length; i++) {
                    object item = rdlValueAxisType.Items[i];
                    if (item is ZalveZa.RdlReport.AxisType) {
                        this.Axis = new AxisType((ZalveZa.RdlReport.AxisType)item);
                    }
                }
            }
        }

        internal ZalveZa.RdlReport.ValueAxisType Create() {
            ZalveZa.RdlReport.ValueAxisType item = new ZalveZa.RdlReport.ValueAxisType();
            // Items is always a one-element array, holding null when Axis is unset.
            item.Items = new Object[] { 
                   _Axis==null?null: _Axis.Create()                 };
            return item;
        }

        #region

        protected ValueAxisType(SerializationInfo info, StreamingContext context) { }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context) { }

        #endregion
    }

    /// <summary>
    /// A list of strings that stands for the RdlReport Value array; the list contents are its only
    /// state.
    /// </summary>
    [Serializable]
    public class ValuesType : List<String>, ISerializable {

        public ValuesType() { }
        /// <summary>
        /// A null Value array leaves the list empty.
        /// </summary>
        public ValuesType(ZalveZa.RdlReport.ValuesType rdlValuesType) {
            if (rdlValuesType.Value != null) {
                this.AddRange(rdlValuesType.Value);
            }
        }
        internal ZalveZa.RdlReport.ValuesType Create() {
            ZalveZa.RdlReport.ValuesType item = new ZalveZa.RdlReport.ValuesType();
            // ToArray makes a new array, so later changes to this list do not reach the created
            // object.
            item.Value = this.ToArray();
            return item;
        }

        #region

        /// <summary>
        /// Rebuilds the list from the numbered entries Value0, Value1 and onward that GetObjectData
        /// writes through UtilList.
        /// </summary>
        protected ValuesType(SerializationInfo info, StreamingContext context)
            : base() {
            this.AddRange(UtilList<String>.SIGetValues(info, context, "Value"));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
            UtilList<String>.SIAddValues(info, context, "Value", this);
        }
        #endregion
    }

    /// <summary>
    ///支持数据类型转换，
    ///将TS.Win.RdlReport.VisibilityType类型转换为本类实例化对象
    /// </summary>
    [Serializable]
    public class VisibilityType : IChinesize, ISerializable {

        /// <summary>
        /// Raw Hidden text, either a literal true or false or an expression; null means not set.
        /// </summary>
        private String _Hidden = null;
        private String _ToggleItem;

        /// <summary>
        /// 统一都定义为string
        /// </summary>
        public string Hidden {
            // Null or empty is returned as is, a true or false in any letter case comes back
            // lowercased, and any other text, such as an expression, is returned unchanged; for
            // example, a stored "True" reads as "true".
            get {
                if (string.IsNullOrEmpty(this._Hidden)) {
                    return this._Hidden;
                }
                if (this._Hidden.Equals("false", StringComparison.CurrentCultureIgnoreCase) ||
                    this._Hidden.Equals("true", StringComparison.CurrentCultureIgnoreCase)) {

                    return this._Hidden.ToLower();
                }

                return this._Hidden;
            }
            set {
                // When nothing is stored yet, or the new value is null or empty, the value is kept
                // verbatim; only later assignments lowercase true or false. The getter lowercases
                // on read anyway, so callers see the same result either way.
                if (string.IsNullOrEmpty(value) || this._Hidden == null) {
                    this._Hidden = value;
                    return;
                }
                if (value.Equals("false", StringComparison.CurrentCultureIgnoreCase) ||
                    value.Equals("true", StringComparison.CurrentCultureIgnoreCase)) {

                    this._Hidden = value.ToLower();
                }
                else {
                    this._Hidden = value;
                }
            }
        }

        public string ToggleItem {
            get {
                return this._ToggleItem;
            }
            set {
                this._ToggleItem = value;
            }
        }

        public VisibilityType() { }
        /// <summary>
        /// Items and ItemsElementName are parallel arrays: the element name at an index says which
        /// property the value at the same index fills. The loop runs over ItemsElementName, so
        /// Items must be at least as long.
        /// </summary>
        public VisibilityType(ZalveZa.RdlReport.VisibilityType rdlVisibilityType) {
            if (rdlVisibilityType.Items != null) {
                for (int i = 0; i < rdlVisibilityType.ItemsElementName.Length; i++) {
                    object obj = rdlVisibilityType.Items[i];
                    switch (rdlVisibilityType.ItemsElementName[i]) {
                        case ZalveZa.RdlReport.ItemsChoiceType9.Hidden: {
                                this.Hidden = (string)obj;
                                break;
                            }
                        case ZalveZa.RdlReport.ItemsChoiceType9.ToggleItem: {
                                this.ToggleItem = ((string)obj);
                                break;
                            }
                    }
                }
            }
        }

        internal ZalveZa.RdlReport.VisibilityType Create() {
            ZalveZa.RdlReport.VisibilityType item = new ZalveZa.RdlReport.VisibilityType();
            // Both entries are always written, in the same order as their element names below,
            // even when a value is null; Hidden is read through the getter, so a true or false
            // comes out lowercased.
            item.Items = new Object[] {
                Hidden,
                ToggleItem
            };
            item.ItemsElementName = new ZalveZa.RdlReport.ItemsChoiceType9[] {
                ZalveZa.RdlReport.ItemsChoiceType9.Hidden,
                ZalveZa.RdlReport.ItemsChoiceType9.ToggleItem
            };
            return item;
        }

        #region

        /// <summary>
        /// Sets the raw fields directly and skips the Hidden setter's rules; the getter still
        /// normalizes on read.
        /// </summary>
        protected VisibilityType(SerializationInfo info, StreamingContext context) {
            this._Hidden = info.GetString("Hidden");
            this._ToggleItem = info.GetString("ToggleItem");
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context) {
            info.AddValue("Hidden", this._Hidden);
            info.AddValue("ToggleItem", this._ToggleItem);
        }
        #endregion

        /// <summary>
        /// 不出错误情况下，转换成功
        ///  1、Hidden
        /// </summary>
        /// <param name="expressionTranslate"></param>
        /// <param name="dataSetName"></param>
        public void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName) {
            // Passes the raw field rather than the getter's normalized value, and leaves
            // ToggleItem untranslated.
            this._Hidden = expressionTranslate.Chinesize(this._Hidden, dataSetName);
        }

        /// <summary>
        ///  1、Hidden
        /// </summary>
        /// <param name="expressionTranslate"></param>
        /// <param name="dataSetName"></param>
        public void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName) {
            // Applies the reverse translation to the same raw field, again leaving ToggleItem
            // untouched.
            this._Hidden = expressionTranslate.DeChinesize(this._Hidden, dataSetName);
        }
    }

    /// <summary>
    /// These small role interfaces each expose one shared property, such as width, height, data set
    /// name or child items, so a node can be handled without its concrete type.
    /// </summary>
    public interface IHaveWidthNode {
        Unit Width { get; set; }
    }

    public interface IHaveHeightNode {
        Unit Height { get; set; }
    }

    public interface IDataRegionReportItem {

        string DataSetName { get; set; }
    }

    public interface IReportItemContainer {

        ReportItemsType ReportItems { get; set; }
    }

    /// <summary>
    /// 表达式需要将中文转换为英文，将英文转换为中文，
    /// </summary>
    public interface IChinesize {
        void Chinesize(ExpressionTranslate expressionTranslate,string dataSetName);
        void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName);
    }

    /// <summary>
    /// A lookup contract over items that carry both a Name and a ChineseName, resolving in either
    /// direction; IgnoreCase reports whether these lookups ignore letter case.
    /// </summary>
    interface INameItems<T> {
         bool  IgnoreCase{get;}
        /// <summary>
        /// @Name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
         bool ContainsName(string name);

        /// <summary>
        /// @ChineseName
        /// </summary>
        /// <param name="chineseName"></param>
        /// <returns></returns>
         bool ContainsChineseName(string chineseName);

        /// <summary>
        /// @Name > @ChineseName
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
         string GetChinseseName(string name);

        /// <summary>
        /// @ChineseName > @Name
        /// </summary>
        /// <param name="chineseName"></param>
        /// <returns></returns>
         string GetName(string chineseName);

        /// <summary>
        /// @Name > T
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        T GetByName(string name);


        /// <summary>
        /// @ChineseName >T
        /// </summary>
        /// <param name="chineseName"></param>
        /// <returns></returns>
         T GetByChineseName(string chineseName);
    }

    /// <summary>
    /// 支持集合类型转换
    /// </summary>
    internal class UtilList<T> {


        /// <summary>
        /// Writes each element under the base name plus its zero-based index, with typeof(T) as the
        /// declared type; for the name "Value" and three strings, the keys are Value0, Value1 and
        /// Value2. A null collection writes nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SIAddValues(SerializationInfo info, StreamingContext context, string name, System.Collections.Generic.IEnumerable<T> collection) {
            int i = 0;
            if (collection != null && collection.GetEnumerator() != null) {
                foreach (T t in collection) {
                    info.AddValue(name + i, t, typeof(T));
                    ++i;
                }
            }
        }

        /// <summary>
        /// Reads Value0, Value1 and onward until a lookup fails or gives null. SerializationInfo
        /// throws for a missing key, and the empty catch turns that into the end of the list: for
        /// the three keys above, reading Value3 throws and three items come back. A stored null
        /// element also ends the read, so nothing after it is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static T[] SIGetValues(SerializationInfo info, StreamingContext context, string name) {
            System.Collections.Generic.List<T> list = new System.Collections.Generic.List<T>();
            int i = 0;
            try {
                while (true) {
                    T val = (T)info.GetValue(name + i, typeof(T));
                    if (val == null) break;
                    list.Add(val);
                    ++i;
                }
            }
            catch { }
            return list.ToArray();
        }

    }
}
