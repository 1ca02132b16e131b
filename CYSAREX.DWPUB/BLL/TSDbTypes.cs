using System;
using System.Data;
using System.Globalization;

namespace CYSAREX.DWPUB.BLL
{
    /// <summary>A wrapped nullable number, date or flag.</summary>
    public abstract class TSDbValue<T> : ITSDbType where T : struct
    {
        public T? Value { get; set; }

        protected TSDbValue() { }
        protected TSDbValue(T? value) { Value = value; }
        protected TSDbValue(object value) { SetValueWithObject(value); }

        public object DbValue { get { return Value.HasValue ? (object)Value.Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(T); } }
        public bool IsNotNull { get { return Value.HasValue; } }

        public bool IsNull() { return !Value.HasValue; }

        public void SetValueWithObject(object value)
        {
            ITSDbType wrapped = value as ITSDbType;
            if (wrapped != null) value = wrapped.DbValue;
            if (value == null || value is DBNull || (value is string && ((string)value).Trim().Length == 0))
                Value = null;
            else if (value is T)
                Value = (T)value;
            else
                Value = (T)Convert.ChangeType(value is string ? ((string)value).Trim() : value, typeof(T), CultureInfo.InvariantCulture);
        }

        /// <summary>No value becomes 0; returns the value.</summary>
        public T IsNullToZero()
        {
            if (!Value.HasValue) Value = default(T);
            return Value.Value;
        }

        /// <summary>0 becomes no value.</summary>
        public void NullIfZero()
        {
            if (Value.HasValue && Value.Value.Equals(default(T))) Value = null;
        }

        public override string ToString() { return Value.HasValue ? Convert.ToString(Value.Value, CultureInfo.CurrentCulture) : ""; }
    }

    /// <summary>A wrapped text.</summary>
    public abstract class TSDbText : ITSDbType
    {
        public string Value { get; set; }

        protected TSDbText() { }
        protected TSDbText(string value) { Value = value; }
        protected TSDbText(object value) { SetValueWithObject(value); }

        public object DbValue { get { return Value != null ? (object)Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(string); } }
        public bool IsNotNull { get { return Value != null; } }

        public bool IsNull() { return Value == null; }

        public void SetValueWithObject(object value)
        {
            ITSDbType wrapped = value as ITSDbType;
            if (wrapped != null) value = wrapped.DbValue;
            Value = value == null || value is DBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>No value becomes ""; returns the value.</summary>
        public string IsNullToEmpty()
        {
            if (Value == null) Value = "";
            return Value;
        }

        /// <summary>"" becomes no value.</summary>
        public void NullIfEmpty()
        {
            if (Value != null && Value.Length == 0) Value = null;
        }

        public bool IsNullOrEmptyOrWhiteSpace() { return string.IsNullOrWhiteSpace(Value); }

        public override string ToString() { return Value ?? ""; }
    }

    /// <summary>A wrapped reference value (table, bytes, object).</summary>
    public abstract class TSDbObject<T> : ITSDbType where T : class
    {
        public T Value { get; set; }

        protected TSDbObject() { }
        protected TSDbObject(T value) { Value = value; }

        public object DbValue { get { return Value != null ? (object)Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(T); } }
        public bool IsNotNull { get { return Value != null; } }

        public void SetValueWithObject(object value)
        {
            ITSDbType wrapped = value as ITSDbType;
            if (wrapped != null) value = wrapped.DbValue;
            Value = value == null || value is DBNull ? null : (T)value;
        }
    }

    public class t_BigID : TSDbValue<long> { public t_BigID() { } public t_BigID(long? value) : base(value) { } public t_BigID(object value) : base(value) { } }
    public class t_ID : TSDbValue<int> { public t_ID() { } public t_ID(int? value) : base(value) { } public t_ID(object value) : base(value) { } }
    public class t_SmallID : TSDbValue<short> { public t_SmallID() { } public t_SmallID(short? value) : base(value) { } public t_SmallID(object value) : base(value) { } }
    public class t_Status : TSDbValue<byte> { public t_Status() { } public t_Status(byte? value) : base(value) { } public t_Status(object value) : base(value) { } }
    public class t_Bool : TSDbValue<byte> { public t_Bool() { } public t_Bool(byte? value) : base(value) { } public t_Bool(object value) : base(value) { } }
    public class t_Qty : TSDbValue<decimal> { public t_Qty() { } public t_Qty(decimal? value) : base(value) { } public t_Qty(object value) : base(value) { } }
    public class t_Amount : TSDbValue<decimal> { public t_Amount() { } public t_Amount(decimal? value) : base(value) { } public t_Amount(object value) : base(value) { } }
    public class t_Price : TSDbValue<decimal> { public t_Price() { } public t_Price(decimal? value) : base(value) { } public t_Price(object value) : base(value) { } }
    public class t_Float : TSDbValue<decimal> { public t_Float() { } public t_Float(decimal? value) : base(value) { } public t_Float(object value) : base(value) { } }
    public class t_Discount : TSDbValue<decimal> { public t_Discount() { } public t_Discount(decimal? value) : base(value) { } public t_Discount(object value) : base(value) { } }
    public class t_DTSmall : TSDbValue<DateTime> { public t_DTSmall() { } public t_DTSmall(DateTime? value) : base(value) { } public t_DTSmall(object value) : base(value) { } }
    public class t_DT : TSDbValue<DateTime> { public t_DT() { } public t_DT(DateTime? value) : base(value) { } public t_DT(object value) : base(value) { } }

    public class t_nDesc : TSDbText { public t_nDesc() { } public t_nDesc(string value) : base(value) { } public t_nDesc(object value) : base(value) { } }
    public class t_Desc : TSDbText { public t_Desc() { } public t_Desc(string value) : base(value) { } public t_Desc(object value) : base(value) { } }
    public class t_BigDesc : TSDbText { public t_BigDesc() { } public t_BigDesc(string value) : base(value) { } public t_BigDesc(object value) : base(value) { } }
    public class t_nLongDesc : TSDbText { public t_nLongDesc() { } public t_nLongDesc(string value) : base(value) { } public t_nLongDesc(object value) : base(value) { } }
    public class t_nText : TSDbText { public t_nText() { } public t_nText(string value) : base(value) { } public t_nText(object value) : base(value) { } }
    public class t_Code : TSDbText { public t_Code() { } public t_Code(string value) : base(value) { } public t_Code(object value) : base(value) { } }
    public class t_nCode : TSDbText { public t_nCode() { } public t_nCode(string value) : base(value) { } public t_nCode(object value) : base(value) { } }
    public class t_NumCode : TSDbText { public t_NumCode() { } public t_NumCode(string value) : base(value) { } public t_NumCode(object value) : base(value) { } }
    public class t_Formula : TSDbText { public t_Formula() { } public t_Formula(string value) : base(value) { } public t_Formula(object value) : base(value) { } }
    public class t_nUser : TSDbText { public t_nUser() { } public t_nUser(string value) : base(value) { } public t_nUser(object value) : base(value) { } }

    public class t_Table : TSDbObject<DataTable> { public t_Table() { } public t_Table(DataTable value) : base(value) { } }
    public class t_Image : TSDbObject<byte[]> { public t_Image() { } public t_Image(byte[] value) : base(value) { } }
    public class t_Object : TSDbObject<object> { public t_Object() { } public t_Object(object value) : base(value) { } }
}
