/*
 * Static helpers for the formula-import class. Each takes untyped object arguments, casts them to
 * one concrete type and forwards a single call to that type's member. The targets are ADO.NET
 * tables, views, rows and collections, strings, Convert, Regex, StringBuilder, or a data-access
 * interface together with its DALExecuteArgs. Every helper is marked NoInlining, so it stays a
 * separate call at each call site. An argument of the wrong type fails the cast with
 * InvalidCastException before any work is done. No helper keeps state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using System.Text.RegularExpressions;
using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.BLLBD
{
    public partial class BLLBDFormulaImport : BLLObjectBase
    {
        /// <summary>
        /// Returns false on every call; because of NoInlining, a branch on it stays a real method
        /// call rather than a fixed constant.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetTemplateTable(object formulaImport, object cParam, t_nDesc nDesc, t_nLongDesc nTemplate, t_nLongDesc nTable)
        {
            // Both untyped arguments are cast to the interface and to DALExecuteArgs, and the
            // three descriptors are passed through unchanged; the resulting table comes back as
            // object and the caller must cast it.
            return ((IDALBD.IDALBDFormulaImport)formulaImport).GetTable((DALExecuteArgs)cParam, nDesc, nTemplate, nTable);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetDefaultView(object table)
        {
            return ((DataTable)table).DefaultView;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRows(object table)
        {
            return ((DataTable)table).Rows;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCollectionEnumerator(object collection)
        {
            // Enumerates the rows or columns of a DataRowCollection or DataColumnCollection
            // through their common base; use it with MoveNext, GetCurrent and DisposeObject.
            return ((InternalDataCollectionBase)collection).GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCurrent(object enumerator)
        {
            // Read this only after MoveNext has returned true, not before the first MoveNext and
            // not after it returns false.
            return ((System.Collections.IEnumerator)enumerator).Current;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowValue(object row, object columnName)
        {
            // An unknown column name throws; a database null comes back as DBNull.Value, and
            // passing that to TrimText or a string cast then throws InvalidCastException.
            return ((DataRow)row)[(string)columnName];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimText(object text)
        {
            // A null string throws NullReferenceException, so check rows for DBNull before
            // trimming.
            return ((string)text).Trim();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ToInt32(object value)
        {
            // Convert rules apply: null gives 0, DBNull throws InvalidCastException, and a
            // fractional value rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4.
            return Convert.ToInt32(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatText3(object first, object second, object third)
        {
            // Null parts count as empty text, so ("a", null, "c") gives "ac".
            return string.Concat((string)first, (string)second, (string)third);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SelectRows(object table, object filter)
        {
            // Returns a DataRow[] of the rows that match the filter expression, boxed as object;
            // an invalid expression throws.
            return ((DataTable)table).Select((string)filter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool MoveNext(object enumerator)
        {
            return ((System.Collections.IEnumerator)enumerator).MoveNext();
        }

        /// <summary>
        /// Ends an enumeration begun with GetCollectionEnumerator; the argument must implement
        /// IDisposable or the cast throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DisposeObject(object disposable)
        {
            ((IDisposable)disposable).Dispose();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SelectRowsSorted(object table, object filter, object sort)
        {
            // Same as SelectRows, but the matches are ordered by a sort expression such as a
            // column name followed by ASC or DESC.
            return ((DataTable)table).Select((string)filter, (string)sort);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TextNotEquals(object left, object right)
        {
            // Ordinal and null-safe comparison, so null against "" counts as different and gives
            // true.
            return (string)left != (string)right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static long ToInt64(object value)
        {
            // Follows the same Convert rules as ToInt32 but covers the 64-bit range.
            return Convert.ToInt64(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatObjects2(object first, object second)
        {
            // Each object is turned into text with ToString and null counts as empty, so (5, "x")
            // gives "5x".
            return string.Concat(first, second);
        }

        /// <summary>
        /// The assignment marks the row as modified unless it has not yet been added;
        /// AcceptTableChanges later commits that state.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowValue(object row, object columnName, object value)
        {
            ((DataRow)row)[(string)columnName] = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatText1(object format, object arg0)
        {
            // The text may contain only the placeholder {0}; a {1} in it throws FormatException
            // because there is only one argument.
            return string.Format((string)format, arg0);
        }

        /// <summary>
        /// After this is set, GetViewCount, GetRowViewAt and ViewToTable see only the matching
        /// rows, so set the filter before reading them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetRowFilter(object view, object filter)
        {
            ((DataView)view).RowFilter = (string)filter;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetViewCount(object view)
        {
            // Counts only the rows that pass the current RowFilter, not every row in the
            // underlying table.
            return ((DataView)view).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ViewToTable(object view)
        {
            // Builds a new DataTable that holds only the rows the view exposes, in view order;
            // changes to it do not affect the source table.
            return ((DataView)view).ToTable();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowAt(object rows, int index)
        {
            // The index must be from 0 to Count-1, or the collection throws.
            return ((DataRowCollection)rows)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TextEquals(object left, object right)
        {
            // Ordinal equality; two nulls compare equal and a null never equals a string.
            return (string)left == (string)right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatText2(object format, object arg0, object arg1)
        {
            return string.Format((string)format, arg0, arg1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetViewTable(object view)
        {
            // Returns the whole underlying table, so the view's filter does not apply to it.
            return ((DataView)view).Table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatTextArray(object format, object args)
        {
            // The args value must be an object array; a string array is accepted too, because
            // arrays of reference types convert to object[].
            return string.Format((string)format, (object[])args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatObjectArray(object values)
        {
            // Null elements are treated as empty text.
            return string.Concat((object[])values);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CopyTable(object table)
        {
            // Copies both structure and rows into an independent table, so later edits do not
            // reach the original.
            return ((DataTable)table).Copy();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static short ToInt16(object value)
        {
            // Values outside -32768 to 32767 throw OverflowException; for example, 40000 fails
            // here even though ToInt32 accepts it.
            return Convert.ToInt16(value);
        }

        /// <summary>
        /// The ID is passed straight to the server-formula interface; this helper does no checking
        /// of its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteSingleCondition(object formula, object cParam, t_BigID lParmID)
        {
            ((IDALBD.IDALBDUpdateFormulaFromServer)formula).WPFormulaSingleCondition_DeleteOnly((DALExecuteArgs)cParam, lParmID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteMoreCondition(object formula, object cParam, t_BigID lParmID)
        {
            ((IDALBD.IDALBDUpdateFormulaFromServer)formula).WPFormulaMoreCondition_DeleteOnly((DALExecuteArgs)cParam, lParmID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteParmCondition(object formula, object cParam, t_BigID lParmID)
        {
            ((IDALBD.IDALBDUpdateFormulaFromServer)formula).WPFormulaParmConditon_Delete((DALExecuteArgs)cParam, lParmID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeleteMoreVariableDetail(object formula, object cParam, t_BigID lParmID)
        {
            ((IDALBD.IDALBDUpdateFormulaFromServer)formula).WPFormulaMoreVariableDetail_Detele((DALExecuteArgs)cParam, lParmID);
        }

        /// <summary>
        /// Forwards the picture ID to the formula-import interface's detail delete; no other step
        /// is taken here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DeletePictureDetail(object formulaImport, object cParam, t_BigID lPictureID)
        {
            ((IDALBD.IDALBDFormulaImport)formulaImport).IDALBDFormulaImport_MMBOMDoorWPPicture_DeleteDetail((DALExecuteArgs)cParam, lPictureID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatText4(object first, object second, object third, object fourth)
        {
            // As with ConcatText3, null parts count as empty text.
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        /// <summary>
        /// Inserts one parameter row for a picture, passing the description through as a string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InsertPictureParm(object formulaImport, object cParam, t_BigID lPictureID, t_BigID lParmID, object sParmDesc)
        {
            ((IDALBD.IDALBDFormulaImport)formulaImport).IDALBDFormulaImport_MMBOMDoorWPPictureParmInsert((DALExecuteArgs)cParam, lPictureID, lParmID, (string)sParmDesc);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object NewRow(object table)
        {
            // The new row has the table's columns but stays detached until AddRow is called, so
            // the order is NewRow, then SetRowValue, then AddRow.
            return ((DataTable)table).NewRow();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatText2(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumns(object table)
        {
            return ((DataTable)table).Columns;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeOfHandle(RuntimeTypeHandle handle)
        {
            // Turns a runtime type handle into a Type, which AddColumn needs as the column's data
            // type.
            return Type.GetTypeFromHandle(handle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AddColumn(object columns, object columnName, Type columnType)
        {
            // Adding a name that already exists in the collection throws DuplicateNameException;
            // ContainsColumn can test for it first.
            return ((DataColumnCollection)columns).Add((string)columnName, columnType);
        }

        /// <summary>
        /// Attaches a row created by NewRow on the same table; a row that belongs to another table,
        /// or is already added, throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddRow(object rows, object row)
        {
            ((DataRowCollection)rows).Add((DataRow)row);
        }

        /// <summary>
        /// Commits every pending change, so added and modified rows become Unchanged and deleted
        /// rows are removed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AcceptTableChanges(object table)
        {
            ((DataTable)table).AcceptChanges();
        }

        /// <summary>
        /// Stores the table on the execute arguments object so that later code reading SelectResult
        /// receives it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectResult(object cParam, object table)
        {
            ((DALExecuteArgs)cParam).SelectResult = (DataTable)table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCollectionCount(object collection)
        {
            // Gives the number of items in a row or column collection; an empty table gives 0.
            return ((InternalDataCollectionBase)collection).Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExecuteInTransaction(object cParam, object action)
        {
            // The action must be a DBHelper.ExecInTransDelegate; a delegate of any other type
            // fails the cast before ExecInTrans runs.
            DBHelper.ExecInTrans((DALExecuteArgs)cParam, (DBHelper.ExecInTransDelegate)action);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowTable(object row)
        {
            // Gives the table that owns the row, which lets a caller reach its Columns from a row
            // alone.
            return ((DataRow)row).Table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ContainsColumn(object columns, object columnName)
        {
            // Lets a caller check for a column before reading it or adding it.
            return ((DataColumnCollection)columns).Contains((string)columnName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object FormatText3(object format, object arg0, object arg1, object arg2)
        {
            // Placeholders {0} to {2} are allowed; a higher index throws FormatException.
            return string.Format((string)format, arg0, arg1, arg2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatObjects3(object first, object second, object third)
        {
            // Null values count as empty text; other values are turned into text with ToString.
            return string.Concat(first, second, third);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ExistsFormulaData(object formula, object cParam, t_nDesc nNCode, t_nDesc nFName)
        {
            // The result is returned as object, so the caller decides how to read it.
            return ((IDALBD.IDALBDUpdateFormulaFromServer)formula).ExistsData((DALExecuteArgs)cParam, nNCode, nFName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int ParseInt32(object text)
        {
            // A null string gives 0, surrounding spaces are allowed so " 12 " gives 12, and
            // non-numeric text throws FormatException.
            return Convert.ToInt32((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object TrimEndChars(object text, object trimChars)
        {
            // Removes every trailing character found in the set, so ("1,2,,", {','}) gives "1,2";
            // a null or empty set trims whitespace instead.
            return ((string)text).TrimEnd((char[])trimChars);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFactorySeriesLevel(object formula, object cParam, t_nDesc nName, t_ID iSeries, t_ID iLevel)
        {
            // Looks up a factory series and level by name through the server-formula interface,
            // passing the IDs through unchanged.
            return ((IDALBD.IDALBDUpdateFormulaFromServer)formula).GetFactorySeriesLevelByName((DALExecuteArgs)cParam, nName, iSeries, iLevel);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFactoryShortNameNCodeID(object formulaImport, object cParam, t_nDesc nShortName, t_BigID lParentID, t_Status tStatus)
        {
            return ((IDALBD.IDALBDFormulaImport)formulaImport).IDALDALBDFormulaImport_GetFactoryShortNameNCodeID((DALExecuteArgs)cParam, nShortName, lParentID, tStatus);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetNCodeItemIDForWindowLevel(object nCodeTree, object cParam, t_BigID lNodeID, t_BigID lLevelID)
        {
            // The node and level IDs are passed through as they are, and the item ID comes back as
            // object.
            return ((IDALBD.IDALBDNCodeTreeView)nCodeTree).DALBDNCodeTreeView_GetNCodeItemID4WindowLevel((DALExecuteArgs)cParam, lNodeID, lLevelID);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void UpdateMMItemCategory(object nCodeTree, object cParam, t_BigID lNodeID, t_BigID lCategoryID, t_BigID lItemID, t_Status tStatus)
        {
            ((IDALBD.IDALBDNCodeTreeView)nCodeTree).DALBDNCodeTreeView_UpdateMMItemCategory((DALExecuteArgs)cParam, lNodeID, lCategoryID, lItemID, tStatus);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ToBoolean(object value)
        {
            // Convert rules apply: null gives false, any non-zero number gives true, and text must
            // read "True" or "False" in any case.
            return Convert.ToBoolean(value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool VerifyNCodeExists(object formula, object cParam, t_nDesc nNCode, t_nDesc nFName)
        {
            // Returns the interface's answer directly as a bool, with no cast needed by the
            // caller.
            return ((IDALBD.IDALBDUpdateFormulaFromServer)formula).VerifyExistsNCode((DALExecuteArgs)cParam, nNCode, nFName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int IndexOfText(object text, object value)
        {
            // Culture-sensitive search that returns -1 when the text is absent; check for that
            // before passing the result to the substring helpers.
            return ((string)text).IndexOf((string)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringRange(object text, int startIndex, int length)
        {
            // For example ("ABCDEF", 2, 3) gives "CDE"; a start plus length greater than the text
            // length throws ArgumentOutOfRangeException.
            return ((string)text).Substring(startIndex, length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SubstringFrom(object text, int startIndex)
        {
            // A start equal to the length gives ""; a start past the length throws.
            return ((string)text).Substring(startIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object PadLeftText(object text, int totalWidth, char paddingChar)
        {
            // For example ("7", 3, '0') gives "007"; text that is already at least that wide comes
            // back unchanged.
            return ((string)text).PadLeft(totalWidth, paddingChar);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object RegexMatch(object regex, object input)
        {
            // Returns the first Match, which is also a Group and a Capture, so the same object
            // works with IsGroupSuccess, GetCaptureValue, GetCaptureIndex and NextMatchOf.
            return ((Regex)regex).Match((string)input);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsGroupSuccess(object group)
        {
            // A failed match still returns an object; check this before reading the value or
            // index.
            return ((Group)group).Success;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetCaptureValue(object capture)
        {
            return ((Capture)capture).Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetCaptureIndex(object capture)
        {
            // Gives the zero-based position of the capture within the input string.
            return ((Capture)capture).Index;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToUpperText(object text)
        {
            // Uses the current culture's casing rules.
            return ((string)text).ToUpper();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ToLowerText(object text)
        {
            return ((string)text).ToLower();
        }

        /// <summary>
        /// Loops continue with NextMatchOf until IsGroupSuccess returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object NextMatchOf(object match)
        {
            return ((Match)match).NextMatch();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int GetTextLength(object text)
        {
            return ((string)text).Length;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ReplaceText(object text, object oldValue, object newValue)
        {
            // Replaces every occurrence; an empty oldValue throws ArgumentException, and a null
            // newValue removes the matches.
            return ((string)text).Replace((string)oldValue, (string)newValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetFormulaSysobjects(object formula, object cParam, t_nDesc nNCode)
        {
            // Passes only the code descriptor; the result comes back as object.
            return ((IDALBD.IDALBDUpdateFormulaFromServer)formula).GetSysobjects((DALExecuteArgs)cParam, nNCode);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnAt(object columns, int index)
        {
            return ((DataColumnCollection)columns)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetColumnName(object column)
        {
            return ((DataColumn)column).ColumnName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowViewAt(object view, int index)
        {
            // The index counts rows within the view as filtered and sorted, not positions in the
            // underlying table.
            return ((DataView)view)[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetRowViewValue(object rowView, object columnName)
        {
            // Like GetRowValue, this can return DBNull.Value for a database null.
            return ((DataRowView)rowView)[(string)columnName];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TextEqualsValue(object text, object value)
        {
            // Unlike TextEquals, a null left operand throws NullReferenceException instead of
            // returning false.
            return ((string)text).Equals((string)value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendText(object builder, object text)
        {
            // Returns the same builder, so appends can be chained.
            return ((StringBuilder)builder).Append((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetColumnType(object column)
        {
            return ((DataColumn)column).DataType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TypeEquals(Type left, Type right)
        {
            // Reference equality of Type objects, used to compare a column's DataType with a known
            // type.
            return left == right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsBlankText(object text)
        {
            // True for null, "" and text made only of whitespace, such as "   ".
            return string.IsNullOrWhiteSpace((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DateTime ToDateTime(object text)
        {
            // Null gives DateTime.MinValue; other text is parsed with the current culture, and
            // unreadable text throws FormatException.
            return Convert.ToDateTime((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object AppendTextLine(object builder, object text)
        {
            // Appends the text followed by Environment.NewLine.
            return ((StringBuilder)builder).AppendLine((string)text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ConcatTextArray(object values)
        {
            // Joins the strings with no separator; null elements count as empty text.
            return string.Concat((string[])values);
        }
    }
}
