using System;
using System.Data;
using System.Globalization;

// The database's domain types as values: each holds one nullable value (no value = SQL NULL). They are
// structs: a copy goes into a TSDbParameter, so a caller reads an output value back from the parameter.
namespace CYSAREX.DWPUB.BLL
{
    internal static class TSDbConvert
    {
        internal static object Unwrap(object value)
        {
            ITSDbType wrapped = value as ITSDbType;
            return wrapped != null ? wrapped.DbValue : value;
        }

        /// <summary>null, DBNull and blank text are no value; anything else is converted to T.</summary>
        internal static T? ToValue<T>(object value) where T : struct
        {
            value = Unwrap(value);
            if (value == null || value is DBNull) return null;
            string text = value as string;
            if (text != null)
            {
                if (text.Trim().Length == 0) return null;
                value = text.Trim();
            }
            if (value is T) return (T)value;
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }

    public partial struct t_BigID : ITSDbType
    {
        public t_BigID(long? value) : this() { Value = value; }
        public t_BigID(object value) : this() { SetValueWithObject(value); }

        public long? Value { get; set; }
        public object DbValue { get { return Value.HasValue ? (object)Value.Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(long); } }
        public bool IsNotNull { get { return Value.HasValue; } }
        public bool IsNull() { return !Value.HasValue; }
        public void SetValueWithObject(object value) { Value = TSDbConvert.ToValue<long>(value); }

        /// <summary>No value becomes 0; returns the value.</summary>
        public long IsNullToZero() { if (!Value.HasValue) Value = default(long); return Value.Value; }

        /// <summary>0 becomes no value.</summary>
        public void NullIfZero() { if (Value.HasValue && Value.Value == default(long)) Value = null; }

        public override string ToString() { return Value.HasValue ? Value.Value.ToString() : ""; }
    }

    public partial struct t_ID : ITSDbType
    {
        public t_ID(int? value) : this() { Value = value; }
        public t_ID(object value) : this() { SetValueWithObject(value); }

        public int? Value { get; set; }
        public object DbValue { get { return Value.HasValue ? (object)Value.Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(int); } }
        public bool IsNotNull { get { return Value.HasValue; } }
        public bool IsNull() { return !Value.HasValue; }
        public void SetValueWithObject(object value) { Value = TSDbConvert.ToValue<int>(value); }

        /// <summary>No value becomes 0; returns the value.</summary>
        public int IsNullToZero() { if (!Value.HasValue) Value = default(int); return Value.Value; }

        /// <summary>0 becomes no value.</summary>
        public void NullIfZero() { if (Value.HasValue && Value.Value == default(int)) Value = null; }

        public override string ToString() { return Value.HasValue ? Value.Value.ToString() : ""; }
    }

    public partial struct t_SmallID : ITSDbType
    {
        public t_SmallID(short? value) : this() { Value = value; }
        public t_SmallID(object value) : this() { SetValueWithObject(value); }

        public short? Value { get; set; }
        public object DbValue { get { return Value.HasValue ? (object)Value.Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(short); } }
        public bool IsNotNull { get { return Value.HasValue; } }
        public bool IsNull() { return !Value.HasValue; }
        public void SetValueWithObject(object value) { Value = TSDbConvert.ToValue<short>(value); }

        /// <summary>No value becomes 0; returns the value.</summary>
        public short IsNullToZero() { if (!Value.HasValue) Value = default(short); return Value.Value; }

        /// <summary>0 becomes no value.</summary>
        public void NullIfZero() { if (Value.HasValue && Value.Value == default(short)) Value = null; }

        public override string ToString() { return Value.HasValue ? Value.Value.ToString() : ""; }
    }

    public partial struct t_Status : ITSDbType
    {
        public t_Status(byte? value) : this() { Value = value; }
        public t_Status(object value) : this() { SetValueWithObject(value); }

        public byte? Value { get; set; }
        public object DbValue { get { return Value.HasValue ? (object)Value.Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(byte); } }
        public bool IsNotNull { get { return Value.HasValue; } }
        public bool IsNull() { return !Value.HasValue; }
        public void SetValueWithObject(object value) { Value = TSDbConvert.ToValue<byte>(value); }

        /// <summary>No value becomes 0; returns the value.</summary>
        public byte IsNullToZero() { if (!Value.HasValue) Value = default(byte); return Value.Value; }

        /// <summary>0 becomes no value.</summary>
        public void NullIfZero() { if (Value.HasValue && Value.Value == default(byte)) Value = null; }

        public override string ToString() { return Value.HasValue ? Value.Value.ToString() : ""; }
    }

    public partial struct t_Bool : ITSDbType
    {
        public t_Bool(byte? value) : this() { Value = value; }
        public t_Bool(object value) : this() { SetValueWithObject(value); }

        public byte? Value { get; set; }
        public object DbValue { get { return Value.HasValue ? (object)Value.Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(byte); } }
        public bool IsNotNull { get { return Value.HasValue; } }
        public bool IsNull() { return !Value.HasValue; }
        public void SetValueWithObject(object value) { Value = TSDbConvert.ToValue<byte>(value); }

        /// <summary>No value becomes 0; returns the value.</summary>
        public byte IsNullToZero() { if (!Value.HasValue) Value = default(byte); return Value.Value; }

        /// <summary>0 becomes no value.</summary>
        public void NullIfZero() { if (Value.HasValue && Value.Value == default(byte)) Value = null; }

        public override string ToString() { return Value.HasValue ? Value.Value.ToString() : ""; }
    }

    public partial struct t_Qty : ITSDbType
    {
        public t_Qty(decimal? value) : this() { Value = value; }
        public t_Qty(object value) : this() { SetValueWithObject(value); }

        public decimal? Value { get; set; }
        public object DbValue { get { return Value.HasValue ? (object)Value.Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(decimal); } }
        public bool IsNotNull { get { return Value.HasValue; } }
        public bool IsNull() { return !Value.HasValue; }
        public void SetValueWithObject(object value) { Value = TSDbConvert.ToValue<decimal>(value); }

        /// <summary>No value becomes 0; returns the value.</summary>
        public decimal IsNullToZero() { if (!Value.HasValue) Value = default(decimal); return Value.Value; }

        /// <summary>0 becomes no value.</summary>
        public void NullIfZero() { if (Value.HasValue && Value.Value == default(decimal)) Value = null; }

        public override string ToString() { return Value.HasValue ? Value.Value.ToString() : ""; }
    }

    public partial struct t_Amount : ITSDbType
    {
        public t_Amount(decimal? value) : this() { Value = value; }
        public t_Amount(object value) : this() { SetValueWithObject(value); }

        public decimal? Value { get; set; }
        public object DbValue { get { return Value.HasValue ? (object)Value.Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(decimal); } }
        public bool IsNotNull { get { return Value.HasValue; } }
        public bool IsNull() { return !Value.HasValue; }
        public void SetValueWithObject(object value) { Value = TSDbConvert.ToValue<decimal>(value); }

        /// <summary>No value becomes 0; returns the value.</summary>
        public decimal IsNullToZero() { if (!Value.HasValue) Value = default(decimal); return Value.Value; }

        /// <summary>0 becomes no value.</summary>
        public void NullIfZero() { if (Value.HasValue && Value.Value == default(decimal)) Value = null; }

        public override string ToString() { return Value.HasValue ? Value.Value.ToString() : ""; }
    }

    public partial struct t_Price : ITSDbType
    {
        public t_Price(decimal? value) : this() { Value = value; }
        public t_Price(object value) : this() { SetValueWithObject(value); }

        public decimal? Value { get; set; }
        public object DbValue { get { return Value.HasValue ? (object)Value.Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(decimal); } }
        public bool IsNotNull { get { return Value.HasValue; } }
        public bool IsNull() { return !Value.HasValue; }
        public void SetValueWithObject(object value) { Value = TSDbConvert.ToValue<decimal>(value); }

        /// <summary>No value becomes 0; returns the value.</summary>
        public decimal IsNullToZero() { if (!Value.HasValue) Value = default(decimal); return Value.Value; }

        /// <summary>0 becomes no value.</summary>
        public void NullIfZero() { if (Value.HasValue && Value.Value == default(decimal)) Value = null; }

        public override string ToString() { return Value.HasValue ? Value.Value.ToString() : ""; }
    }

    public partial struct t_Float : ITSDbType
    {
        public t_Float(decimal? value) : this() { Value = value; }
        public t_Float(object value) : this() { SetValueWithObject(value); }

        public decimal? Value { get; set; }
        public object DbValue { get { return Value.HasValue ? (object)Value.Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(decimal); } }
        public bool IsNotNull { get { return Value.HasValue; } }
        public bool IsNull() { return !Value.HasValue; }
        public void SetValueWithObject(object value) { Value = TSDbConvert.ToValue<decimal>(value); }

        /// <summary>No value becomes 0; returns the value.</summary>
        public decimal IsNullToZero() { if (!Value.HasValue) Value = default(decimal); return Value.Value; }

        /// <summary>0 becomes no value.</summary>
        public void NullIfZero() { if (Value.HasValue && Value.Value == default(decimal)) Value = null; }

        public override string ToString() { return Value.HasValue ? Value.Value.ToString() : ""; }
    }

    public partial struct t_Discount : ITSDbType
    {
        public t_Discount(decimal? value) : this() { Value = value; }
        public t_Discount(object value) : this() { SetValueWithObject(value); }

        public decimal? Value { get; set; }
        public object DbValue { get { return Value.HasValue ? (object)Value.Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(decimal); } }
        public bool IsNotNull { get { return Value.HasValue; } }
        public bool IsNull() { return !Value.HasValue; }
        public void SetValueWithObject(object value) { Value = TSDbConvert.ToValue<decimal>(value); }

        /// <summary>No value becomes 0; returns the value.</summary>
        public decimal IsNullToZero() { if (!Value.HasValue) Value = default(decimal); return Value.Value; }

        /// <summary>0 becomes no value.</summary>
        public void NullIfZero() { if (Value.HasValue && Value.Value == default(decimal)) Value = null; }

        public override string ToString() { return Value.HasValue ? Value.Value.ToString() : ""; }
    }

    public partial struct t_DTSmall : ITSDbType
    {
        public t_DTSmall(DateTime? value) : this() { Value = value; }
        public t_DTSmall(object value) : this() { SetValueWithObject(value); }

        public DateTime? Value { get; set; }
        public object DbValue { get { return Value.HasValue ? (object)Value.Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(DateTime); } }
        public bool IsNotNull { get { return Value.HasValue; } }
        public bool IsNull() { return !Value.HasValue; }
        public void SetValueWithObject(object value) { Value = TSDbConvert.ToValue<DateTime>(value); }

        /// <summary>No value becomes 0; returns the value.</summary>
        public DateTime IsNullToZero() { if (!Value.HasValue) Value = default(DateTime); return Value.Value; }

        /// <summary>0 becomes no value.</summary>
        public void NullIfZero() { if (Value.HasValue && Value.Value == default(DateTime)) Value = null; }

        public override string ToString() { return Value.HasValue ? Value.Value.ToString() : ""; }
    }

    public partial struct t_DT : ITSDbType
    {
        public t_DT(DateTime? value) : this() { Value = value; }
        public t_DT(object value) : this() { SetValueWithObject(value); }

        public DateTime? Value { get; set; }
        public object DbValue { get { return Value.HasValue ? (object)Value.Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(DateTime); } }
        public bool IsNotNull { get { return Value.HasValue; } }
        public bool IsNull() { return !Value.HasValue; }
        public void SetValueWithObject(object value) { Value = TSDbConvert.ToValue<DateTime>(value); }

        /// <summary>No value becomes 0; returns the value.</summary>
        public DateTime IsNullToZero() { if (!Value.HasValue) Value = default(DateTime); return Value.Value; }

        /// <summary>0 becomes no value.</summary>
        public void NullIfZero() { if (Value.HasValue && Value.Value == default(DateTime)) Value = null; }

        public override string ToString() { return Value.HasValue ? Value.Value.ToString() : ""; }
    }

    public partial struct t_nDesc : ITSDbType
    {
        public t_nDesc(string value) : this() { Value = value; }
        public t_nDesc(object value) : this() { SetValueWithObject(value); }

        public string Value { get; set; }
        public object DbValue { get { return Value != null ? (object)Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(string); } }
        public bool IsNotNull { get { return Value != null; } }
        public bool IsNull() { return Value == null; }
        public bool IsNullOrEmptyOrWhiteSpace() { return string.IsNullOrWhiteSpace(Value); }

        public void SetValueWithObject(object value)
        {
            value = TSDbConvert.Unwrap(value);
            Value = value == null || value is DBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>No value becomes ""; returns the value.</summary>
        public string IsNullToEmpty() { if (Value == null) Value = ""; return Value; }

        /// <summary>"" becomes no value.</summary>
        public void NullIfEmpty() { if (Value != null && Value.Length == 0) Value = null; }

        public override string ToString() { return Value ?? ""; }
    }

    public partial struct t_Desc : ITSDbType
    {
        public t_Desc(string value) : this() { Value = value; }
        public t_Desc(object value) : this() { SetValueWithObject(value); }

        public string Value { get; set; }
        public object DbValue { get { return Value != null ? (object)Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(string); } }
        public bool IsNotNull { get { return Value != null; } }
        public bool IsNull() { return Value == null; }
        public bool IsNullOrEmptyOrWhiteSpace() { return string.IsNullOrWhiteSpace(Value); }

        public void SetValueWithObject(object value)
        {
            value = TSDbConvert.Unwrap(value);
            Value = value == null || value is DBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>No value becomes ""; returns the value.</summary>
        public string IsNullToEmpty() { if (Value == null) Value = ""; return Value; }

        /// <summary>"" becomes no value.</summary>
        public void NullIfEmpty() { if (Value != null && Value.Length == 0) Value = null; }

        public override string ToString() { return Value ?? ""; }
    }

    public partial struct t_BigDesc : ITSDbType
    {
        public t_BigDesc(string value) : this() { Value = value; }
        public t_BigDesc(object value) : this() { SetValueWithObject(value); }

        public string Value { get; set; }
        public object DbValue { get { return Value != null ? (object)Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(string); } }
        public bool IsNotNull { get { return Value != null; } }
        public bool IsNull() { return Value == null; }
        public bool IsNullOrEmptyOrWhiteSpace() { return string.IsNullOrWhiteSpace(Value); }

        public void SetValueWithObject(object value)
        {
            value = TSDbConvert.Unwrap(value);
            Value = value == null || value is DBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>No value becomes ""; returns the value.</summary>
        public string IsNullToEmpty() { if (Value == null) Value = ""; return Value; }

        /// <summary>"" becomes no value.</summary>
        public void NullIfEmpty() { if (Value != null && Value.Length == 0) Value = null; }

        public override string ToString() { return Value ?? ""; }
    }

    public partial struct t_nLongDesc : ITSDbType
    {
        public t_nLongDesc(string value) : this() { Value = value; }
        public t_nLongDesc(object value) : this() { SetValueWithObject(value); }

        public string Value { get; set; }
        public object DbValue { get { return Value != null ? (object)Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(string); } }
        public bool IsNotNull { get { return Value != null; } }
        public bool IsNull() { return Value == null; }
        public bool IsNullOrEmptyOrWhiteSpace() { return string.IsNullOrWhiteSpace(Value); }

        public void SetValueWithObject(object value)
        {
            value = TSDbConvert.Unwrap(value);
            Value = value == null || value is DBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>No value becomes ""; returns the value.</summary>
        public string IsNullToEmpty() { if (Value == null) Value = ""; return Value; }

        /// <summary>"" becomes no value.</summary>
        public void NullIfEmpty() { if (Value != null && Value.Length == 0) Value = null; }

        public override string ToString() { return Value ?? ""; }
    }

    public partial struct t_nText : ITSDbType
    {
        public t_nText(string value) : this() { Value = value; }
        public t_nText(object value) : this() { SetValueWithObject(value); }

        public string Value { get; set; }
        public object DbValue { get { return Value != null ? (object)Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(string); } }
        public bool IsNotNull { get { return Value != null; } }
        public bool IsNull() { return Value == null; }
        public bool IsNullOrEmptyOrWhiteSpace() { return string.IsNullOrWhiteSpace(Value); }

        public void SetValueWithObject(object value)
        {
            value = TSDbConvert.Unwrap(value);
            Value = value == null || value is DBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>No value becomes ""; returns the value.</summary>
        public string IsNullToEmpty() { if (Value == null) Value = ""; return Value; }

        /// <summary>"" becomes no value.</summary>
        public void NullIfEmpty() { if (Value != null && Value.Length == 0) Value = null; }

        public override string ToString() { return Value ?? ""; }
    }

    public partial struct t_Code : ITSDbType
    {
        public t_Code(string value) : this() { Value = value; }
        public t_Code(object value) : this() { SetValueWithObject(value); }

        public string Value { get; set; }
        public object DbValue { get { return Value != null ? (object)Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(string); } }
        public bool IsNotNull { get { return Value != null; } }
        public bool IsNull() { return Value == null; }
        public bool IsNullOrEmptyOrWhiteSpace() { return string.IsNullOrWhiteSpace(Value); }

        public void SetValueWithObject(object value)
        {
            value = TSDbConvert.Unwrap(value);
            Value = value == null || value is DBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>No value becomes ""; returns the value.</summary>
        public string IsNullToEmpty() { if (Value == null) Value = ""; return Value; }

        /// <summary>"" becomes no value.</summary>
        public void NullIfEmpty() { if (Value != null && Value.Length == 0) Value = null; }

        public override string ToString() { return Value ?? ""; }
    }

    public partial struct t_nCode : ITSDbType
    {
        public t_nCode(string value) : this() { Value = value; }
        public t_nCode(object value) : this() { SetValueWithObject(value); }

        public string Value { get; set; }
        public object DbValue { get { return Value != null ? (object)Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(string); } }
        public bool IsNotNull { get { return Value != null; } }
        public bool IsNull() { return Value == null; }
        public bool IsNullOrEmptyOrWhiteSpace() { return string.IsNullOrWhiteSpace(Value); }

        public void SetValueWithObject(object value)
        {
            value = TSDbConvert.Unwrap(value);
            Value = value == null || value is DBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>No value becomes ""; returns the value.</summary>
        public string IsNullToEmpty() { if (Value == null) Value = ""; return Value; }

        /// <summary>"" becomes no value.</summary>
        public void NullIfEmpty() { if (Value != null && Value.Length == 0) Value = null; }

        public override string ToString() { return Value ?? ""; }
    }

    public partial struct t_NumCode : ITSDbType
    {
        public t_NumCode(string value) : this() { Value = value; }
        public t_NumCode(object value) : this() { SetValueWithObject(value); }

        public string Value { get; set; }
        public object DbValue { get { return Value != null ? (object)Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(string); } }
        public bool IsNotNull { get { return Value != null; } }
        public bool IsNull() { return Value == null; }
        public bool IsNullOrEmptyOrWhiteSpace() { return string.IsNullOrWhiteSpace(Value); }

        public void SetValueWithObject(object value)
        {
            value = TSDbConvert.Unwrap(value);
            Value = value == null || value is DBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>No value becomes ""; returns the value.</summary>
        public string IsNullToEmpty() { if (Value == null) Value = ""; return Value; }

        /// <summary>"" becomes no value.</summary>
        public void NullIfEmpty() { if (Value != null && Value.Length == 0) Value = null; }

        public override string ToString() { return Value ?? ""; }
    }

    public partial struct t_Formula : ITSDbType
    {
        public t_Formula(string value) : this() { Value = value; }
        public t_Formula(object value) : this() { SetValueWithObject(value); }

        public string Value { get; set; }
        public object DbValue { get { return Value != null ? (object)Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(string); } }
        public bool IsNotNull { get { return Value != null; } }
        public bool IsNull() { return Value == null; }
        public bool IsNullOrEmptyOrWhiteSpace() { return string.IsNullOrWhiteSpace(Value); }

        public void SetValueWithObject(object value)
        {
            value = TSDbConvert.Unwrap(value);
            Value = value == null || value is DBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>No value becomes ""; returns the value.</summary>
        public string IsNullToEmpty() { if (Value == null) Value = ""; return Value; }

        /// <summary>"" becomes no value.</summary>
        public void NullIfEmpty() { if (Value != null && Value.Length == 0) Value = null; }

        public override string ToString() { return Value ?? ""; }
    }

    public partial struct t_nUser : ITSDbType
    {
        public t_nUser(string value) : this() { Value = value; }
        public t_nUser(object value) : this() { SetValueWithObject(value); }

        public string Value { get; set; }
        public object DbValue { get { return Value != null ? (object)Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(string); } }
        public bool IsNotNull { get { return Value != null; } }
        public bool IsNull() { return Value == null; }
        public bool IsNullOrEmptyOrWhiteSpace() { return string.IsNullOrWhiteSpace(Value); }

        public void SetValueWithObject(object value)
        {
            value = TSDbConvert.Unwrap(value);
            Value = value == null || value is DBNull ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>No value becomes ""; returns the value.</summary>
        public string IsNullToEmpty() { if (Value == null) Value = ""; return Value; }

        /// <summary>"" becomes no value.</summary>
        public void NullIfEmpty() { if (Value != null && Value.Length == 0) Value = null; }

        public override string ToString() { return Value ?? ""; }
    }

    public partial struct t_Table : ITSDbType
    {
        public t_Table(DataTable value) : this() { Value = value; }

        public DataTable Value { get; set; }
        public object DbValue { get { return Value != null ? (object)Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(DataTable); } }
        public bool IsNotNull { get { return Value != null; } }

        public void SetValueWithObject(object value)
        {
            value = TSDbConvert.Unwrap(value);
            Value = value == null || value is DBNull ? null : (DataTable)value;
        }
    }

    public partial struct t_Image : ITSDbType
    {
        public t_Image(byte[] value) : this() { Value = value; }
        public t_Image(object value) : this() { SetValueWithObject(value); }

        public byte[] Value { get; set; }
        public object DbValue { get { return Value != null ? (object)Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(byte[]); } }
        public bool IsNotNull { get { return Value != null; } }

        public void SetValueWithObject(object value)
        {
            value = TSDbConvert.Unwrap(value);
            Value = value == null || value is DBNull ? null : (byte[])value;
        }
    }

    /// <summary>Bytes (a file's content) as t_Image holds them.</summary>
    public partial struct t_ByteArray : ITSDbType
    {
        public t_ByteArray(byte[] value) : this() { Value = value; }

        public byte[] Value { get; set; }
        public object DbValue { get { return Value != null ? (object)Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(byte[]); } }
        public bool IsNotNull { get { return Value != null; } }

        public void SetValueWithObject(object value)
        {
            value = TSDbConvert.Unwrap(value);
            Value = value == null || value is DBNull ? null : (byte[])value;
        }
    }

    public partial struct t_Object : ITSDbType
    {
        public t_Object(object value) : this() { Value = value; }

        public object Value { get; set; }
        public object DbValue { get { return Value != null ? (object)Value : DBNull.Value; } }
        public Type ValueType { get { return typeof(object); } }
        public bool IsNotNull { get { return Value != null; } }

        public void SetValueWithObject(object value)
        {
            value = TSDbConvert.Unwrap(value);
            Value = value == null || value is DBNull ? null : (object)value;
        }
    }
}
