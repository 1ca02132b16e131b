/*
 * An immutable record holding six values of independent generic types: a code, an item id, three
 * unit ids and a rate. The constructor writes each argument once into a readonly field, and each
 * getter only returns its field. Equals, GetHashCode and ToString all visit the same six fields in
 * the same order, so two instances with equal fields compare equal, hash alike and can serve as
 * keys in hashed collections.
 */
using System;
using System.Collections.Generic;

namespace ZalveZa.IM
{
    /// <summary>
    /// Each type parameter types exactly one field. Instances built with different type arguments
    /// are never equal, because the cast in Equals fails and yields null.
    /// </summary>
    internal sealed class ItemUnitInfo<T0, T1, T2, T3, T4, T5>
    {
        /// <summary>
        /// Hides the backing field in the debugger's variable view, so only the NCode property
        /// value appears there.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly T0 nCode;

        public T0 NCode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return nCode;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly T1 nCodeItemID;

        public T1 NCodeItemID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return nCodeItemID;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly T2 sndUOMID;

        public T2 SndUOMID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return sndUOMID;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly T3 stockBillUOMID;

        public T3 StockBillUOMID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return stockBillUOMID;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly T4 uomID;

        public T4 UOMID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return uomID;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly T5 itemSndUOMRate;

        public T5 ItemSndUOMRate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return itemSndUOMRate;
            }
        }

        /// <summary>
        /// DebuggerHidden makes the debugger step over this constructor instead of stopping inside
        /// it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerHidden]
        public ItemUnitInfo(T0 code, T1 codeItemID, T2 sndUomID, T3 stockBillUomID, T4 uomId, T5 sndUomRate)
        {
            t.bd.kvn();
            // Arguments map to fields by position. Passing the unit ids in a different order would
            // store them under the wrong properties, and nothing here detects that.
            nCode = code;
            nCodeItemID = codeItemID;
            sndUOMID = sndUomID;
            stockBillUOMID = stockBillUomID;
            uomID = uomId;
            itemSndUOMRate = sndUomRate;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerHidden]
        public override bool Equals(object value)
        {
            // The 'as' cast returns null both for a null argument and for any other type, so those
            // cases return false rather than throwing. The class is sealed, so no subclass can
            // reach this point.
            ItemUnitInfo<T0, T1, T2, T3, T4, T5> other = value as ItemUnitInfo<T0, T1, T2, T3, T4, T5>;
            // EqualityComparer<T>.Default accepts null fields without throwing and uses
            // IEquatable<T> when a type implements it. The checks stop at the first field that
            // differs.
            return other != null
                && System.Collections.Generic.EqualityComparer<T0>.Default.Equals(nCode, other.nCode)
                && System.Collections.Generic.EqualityComparer<T1>.Default.Equals(nCodeItemID, other.nCodeItemID)
                && System.Collections.Generic.EqualityComparer<T2>.Default.Equals(sndUOMID, other.sndUOMID)
                && System.Collections.Generic.EqualityComparer<T3>.Default.Equals(stockBillUOMID, other.stockBillUOMID)
                && System.Collections.Generic.EqualityComparer<T4>.Default.Equals(uomID, other.uomID)
                && System.Collections.Generic.EqualityComparer<T5>.Default.Equals(itemSndUOMRate, other.itemSndUOMRate);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerHidden]
        public override int GetHashCode()
        {
            // The seed is multiplied by the constant, then each field's hash is added and the sum
            // multiplied again, in field order. Because of this ordering, swapping two fields'
            // values usually changes the result. A null field contributes the hash the default
            // comparer gives for null.
            return (((((unchecked(316624295 * -1521134295) + System.Collections.Generic.EqualityComparer<T0>.Default.GetHashCode(nCode)) * -1521134295 + System.Collections.Generic.EqualityComparer<T1>.Default.GetHashCode(nCodeItemID)) * -1521134295 + System.Collections.Generic.EqualityComparer<T2>.Default.GetHashCode(sndUOMID)) * -1521134295 + System.Collections.Generic.EqualityComparer<T3>.Default.GetHashCode(stockBillUOMID)) * -1521134295 + System.Collections.Generic.EqualityComparer<T4>.Default.GetHashCode(uomID)) * -1521134295 + System.Collections.Generic.EqualityComparer<T5>.Default.GetHashCode(itemSndUOMRate);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerHidden]
        public override string ToString()
        {
            // A null format provider means the current culture formats the text. Null fields pass
            // null, which Format prints as empty, for example "{ NCode = , NCodeItemID = 7, ...
            // }". The doubled braces produce literal braces.
            return string.Format((System.IFormatProvider)null, "{{ NCode = {0}, NCodeItemID = {1}, SndUOMID = {2}, StockBillUOMID = {3}, UOMID = {4}, ItemSndUOMRate = {5} }}", new object[] { nCode == null ? null : nCode.ToString(), nCodeItemID == null ? null : nCodeItemID.ToString(), sndUOMID == null ? null : sndUOMID.ToString(), stockBillUOMID == null ? null : stockBillUOMID.ToString(), uomID == null ? null : uomID.ToString(), itemSndUOMRate == null ? null : itemSndUOMRate.ToString() });
        }
    }
}
