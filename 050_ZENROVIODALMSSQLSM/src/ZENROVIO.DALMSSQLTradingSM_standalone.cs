/*
 * Static wrappers on the invoice detail data access class, each taking untyped object arguments,
 * casting them to a concrete type and forwarding to one framework call: string joining, trimming
 * and comparison, DataRow and DataRowCollection access, collection enumeration, decimal parsing,
 * the current time, disposal and reading the database name from execute arguments. Every method is
 * marked NoInlining, so it stays a separate call. An argument of the wrong type fails at the cast
 * with InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactorySM;
using ZENROVIO.DBWork.Common;
using ZENROVIO.DBWork.MsSQL;

namespace ZENROVIO.DALMSSQLSM
{
    public partial class DALSMInvoiceDetail : ZENROVIO.IDALSM.IDALSMInvoiceDetail
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatThree(object first, object second, object third)
        {
            // string.Concat treats null parts as empty, so ("A", null, "B") yields "AB".
            return string.Concat((string)first, (string)second, (string)third);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRow(object rows, int index)
        {
            // An index outside 0 to Count minus one throws IndexOutOfRangeException.
            return ((DataRowCollection)rows)[index];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetField(object row, object columnName)
        {
            // A column name not in the row's table throws ArgumentException, and a database null
            // comes back as DBNull.Value, not null.
            return ((DataRow)row)[(string)columnName];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object TrimEndChars(object text, object trimChars)
        {
            // A null text throws NullReferenceException, while a null or empty trimChars array
            // trims trailing white space instead.
            return ((string)text).TrimEnd((char[])trimChars);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatArray(object parts)
        {
            // A null array throws ArgumentNullException; null elements inside it count as empty.
            return string.Concat((string[])parts);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DateTime GetNow()
        {
            // Local time, not UTC.
            return DateTime.Now;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool NotEqual(object left, object right)
        {
            // Compares by value with the != operator, so null equals only null and no exception is
            // raised.
            return (string)left != (string)right;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static decimal ToDecimal(object text)
        {
            // A null string converts to 0 rather than throwing. Parsing follows the current
            // culture, so under en-US "12.50" gives 12.50m, and text that does not parse throws
            // FormatException.
            return Convert.ToDecimal((string)text);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatTwo(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ConcatFour(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCollectionEnumerator(object collection)
        {
            // Pair with MoveNext and GetCurrent: Current is only defined after MoveNext has
            // returned true.
            return ((InternalDataCollectionBase)collection).GetEnumerator();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetCurrent(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).Current;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool StringEquals(object left, object right)
        {
            // Unlike NotEqual, a null left operand throws NullReferenceException here.
            return ((string)left).Equals((string)right);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool MoveNext(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).MoveNext();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        /// <summary>
        /// The cast needs a DALExecuteArgs instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDBName(object args)
        {
            return ((DALExecuteArgs)args).DBName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InvokeHelper()
        {
            c.h.mk();
        }
    }
}
