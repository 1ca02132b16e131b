using System;
using System.Data;

// The conversions the callers rely on: a wrapper is assigned its plain value (null included, which is no
// value), and compared with a value or null by its Value.
namespace CYSAREX.DWPUB.BLL
{
    public partial struct t_BigID
    {
        public static implicit operator t_BigID(long? value) { return new t_BigID(value); }
        /// <summary>The id itself, as BD's formula update casts it (throws when it has no value).</summary>
        public static explicit operator long(t_BigID id) { return id.Value.Value; }
        /// <summary>An id is empty when it has no value.</summary>
        public bool IsNullOrEmptyOrWhiteSpace() { return Value == null; }
        public static bool operator ==(t_BigID a, t_BigID b) { return a.Value == b.Value; }
        public static bool operator !=(t_BigID a, t_BigID b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is t_BigID && this == (t_BigID)obj; }
        public override int GetHashCode() { return Value == null ? 0 : Value.GetHashCode(); }
    }

    public partial struct t_ID
    {
        public static implicit operator t_ID(int? value) { return new t_ID(value); }
        public static bool operator ==(t_ID a, t_ID b) { return a.Value == b.Value; }
        public static bool operator !=(t_ID a, t_ID b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is t_ID && this == (t_ID)obj; }
        public override int GetHashCode() { return Value == null ? 0 : Value.GetHashCode(); }
    }

    public partial struct t_SmallID
    {
        public static implicit operator t_SmallID(short? value) { return new t_SmallID(value); }
    }

    public partial struct t_Status
    {
        public static implicit operator t_Status(byte? value) { return new t_Status(value); }
    }

    public partial struct t_Bool
    {
        public static implicit operator t_Bool(byte? value) { return new t_Bool(value); }
        public static bool operator ==(t_Bool a, t_Bool b) { return a.Value == b.Value; }
        public static bool operator !=(t_Bool a, t_Bool b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is t_Bool && this == (t_Bool)obj; }
        public override int GetHashCode() { return Value == null ? 0 : Value.GetHashCode(); }
    }

    public partial struct t_Qty
    {
        public static implicit operator t_Qty(decimal? value) { return new t_Qty(value); }
    }

    public partial struct t_Amount
    {
        public static implicit operator t_Amount(decimal? value) { return new t_Amount(value); }
    }

    public partial struct t_Price
    {
        public static implicit operator t_Price(decimal? value) { return new t_Price(value); }
    }

    public partial struct t_Float
    {
        public static implicit operator t_Float(decimal? value) { return new t_Float(value); }
    }

    public partial struct t_Discount
    {
        public static implicit operator t_Discount(decimal? value) { return new t_Discount(value); }
    }

    public partial struct t_DTSmall
    {
        public static implicit operator t_DTSmall(DateTime? value) { return new t_DTSmall(value); }
        public static bool operator ==(t_DTSmall a, t_DTSmall b) { return a.Value == b.Value; }
        public static bool operator !=(t_DTSmall a, t_DTSmall b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is t_DTSmall && this == (t_DTSmall)obj; }
        public override int GetHashCode() { return Value == null ? 0 : Value.GetHashCode(); }
    }

    public partial struct t_DT
    {
        public static implicit operator t_DT(DateTime? value) { return new t_DT(value); }
    }

    public partial struct t_nDesc
    {
        public static implicit operator t_nDesc(string value) { return new t_nDesc(value); }
        public static bool operator ==(t_nDesc a, t_nDesc b) { return a.Value == b.Value; }
        public static bool operator !=(t_nDesc a, t_nDesc b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is t_nDesc && this == (t_nDesc)obj; }
        public override int GetHashCode() { return Value == null ? 0 : Value.GetHashCode(); }
    }

    public partial struct t_Desc
    {
        public static implicit operator t_Desc(string value) { return new t_Desc(value); }
    }

    public partial struct t_BigDesc
    {
        public static implicit operator t_BigDesc(string value) { return new t_BigDesc(value); }
    }

    public partial struct t_nLongDesc
    {
        public static implicit operator t_nLongDesc(string value) { return new t_nLongDesc(value); }
    }

    public partial struct t_nText
    {
        public static implicit operator t_nText(string value) { return new t_nText(value); }
    }

    public partial struct t_Code
    {
        public static implicit operator t_Code(string value) { return new t_Code(value); }
    }

    public partial struct t_nCode
    {
        public static implicit operator t_nCode(string value) { return new t_nCode(value); }
    }

    public partial struct t_NumCode
    {
        public static implicit operator t_NumCode(string value) { return new t_NumCode(value); }
    }

    public partial struct t_Formula
    {
        public static implicit operator t_Formula(string value) { return new t_Formula(value); }
    }

    public partial struct t_nUser
    {
        public static implicit operator t_nUser(string value) { return new t_nUser(value); }
    }

    public partial struct t_Table
    {
        public static implicit operator t_Table(DataTable value) { return new t_Table(value); }
        public static bool operator ==(t_Table a, t_Table b) { return ReferenceEquals(a.Value, b.Value); }
        public static bool operator !=(t_Table a, t_Table b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is t_Table && this == (t_Table)obj; }
        public override int GetHashCode() { return Value == null ? 0 : Value.GetHashCode(); }
        /// <summary>The table's first row; null when it has none.</summary>
        public DataRow FirstDataRow { get { return Value != null && Value.Rows.Count > 0 ? Value.Rows[0] : null; } }
    }

    public partial struct t_Image
    {
        public static implicit operator t_Image(byte[] value) { return new t_Image(value); }
    }
}
