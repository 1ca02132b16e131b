/*
 * Static forwarding helpers for AdapterResultGrid: each casts object arguments with as to one
 * concrete type and performs a single member read, write or call. A wrong argument type becomes
 * null, so it fails with a NullReferenceException inside the helper, not an InvalidCastException
 * at the call site. Each calculation event kind gets a set: plugin dispatch to PluginQuery, a
 * Handled reader, an On... invoker on an AdapterResultGrid, and accessors for that event's args.
 * Other helpers cover rows, views, grid styling, strings, numeric conversion and rounding, filter
 * and sort args, and CellValueChanged subscription. No helper keeps state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;

using ZalveZa.BaseType;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.Plugin;
using ZalveZa.UIControl;
using CYSAREX.Data.Contants;

namespace ZalveZa.Adapter
{
    public partial class AdapterResultGrid : IAdapterResult
    {
        /// <summary>
        /// NoInlining keeps this and every helper below as its own call frame, so a failure shows
        /// the helper's name in the stack trace. SetAdded changes the row's RowState to Added,
        /// which makes a later adapter update treat it as an insert; ADO.NET throws
        /// InvalidOperationException unless the row is currently Unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRowAdded(System.Object e) {
            (e as DataRow).SetAdded();
        }

        /// <summary>
        /// Returns the DataTable carried by an ImportMultiInputDataEventArgs, typed as object so
        /// callers cast it themselves.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetImportDataTable(System.Object e) {
            return (e as ImportMultiInputDataEventArgs).ImportDataTable;
        }

        /// <summary>
        /// DataView.ToTable copies only the rows visible through the view's current RowFilter and
        /// Sort into a new DataTable, in sorted order. Later edits to the copy do not reach the
        /// view's source table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object DataViewToTable(System.Object e) {
            return (e as DataView).ToTable();
        }

        /// <summary>
        /// The object argument must really be an object array; any other type becomes null before
        /// it reaches InsertNewRowAndFill.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void GridInsertNewRowAndFill(System.Object e, System.Object m) {
            (e as TSDataGridView).InsertNewRowAndFill(m as System.Object[]);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void GridDeleteAllRows(System.Object e) {
            (e as TSDataGridView).DeleteAllRows();
        }

        /// <summary>
        /// Colour helpers return fixed System.Drawing values so colour choices pass through the
        /// same forwarding style as the rest of the class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetRedColor() {
            return Color.Red;
        }

        /// <summary>
        /// ForeColor is an ambient Control property, so setting it on a container also changes
        /// children that have not set their own colour.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetControlForeColor(System.Object e, System.Drawing.Color m) {
            (e as Control).ForeColor = m;
        }

        /// <summary>
        /// The cast is to TSDataGridViewExt, not TSDataGridView, so the argument must be that type
        /// or derived from it, or the call throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetColumnHeadersCellStyle(System.Object e) {
            return (e as ZalveZa.Controls.TSDataGridViewExt).ColumnHeadersDefaultCellStyle;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Drawing.Color GetBlackColor() {
            return Color.Black;
        }

        /// <summary>
        /// Writes the colour into the style object itself, so every cell or header sharing that
        /// style instance changes together.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCellStyleForeColor(System.Object e, System.Drawing.Color m) {
            (e as DataGridViewCellStyle).ForeColor = m;
        }

        /// <summary>
        /// A null first argument throws; a null second argument makes Equals return false. For
        /// example, "Amount" against "amount" with OrdinalIgnoreCase gives true, while Ordinal
        /// gives false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Boolean StringEqualsWith(System.Object e, System.Object m, System.StringComparison o) {
            return (e as System.String).Equals(m as System.String, o);
        }

        /// <summary>
        /// Only a Dictionary of string to string is accepted; a dictionary with other type
        /// arguments casts to null and throws here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Int32 GetDictionaryCount(System.Object e) {
            return (e as System.Collections.Generic.Dictionary<string, string>).Count;
        }

        /// <summary>
        /// Hands the plugin-side args to PluginQuery.gev; the outcome is read back through
        /// IsPlgRelateFieldValueHandled on the same args object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PluginCalGetRelateFieldValue(System.Object e, System.Object m) {
            (e as PluginQuery).gev(m as PlgCalGetRelateFieldValueEventArgs);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Boolean IsPlgRelateFieldValueHandled(System.Object e) {
            return (e as PlgCalGetRelateFieldValueEventArgs).Handled;
        }

        /// <summary>
        /// Invokes the instance's OnCalGetRelateFieldValue, so a static caller can fire the grid's
        /// own related-value event for a given AdapterResultGrid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RaiseCalGetRelateFieldValue(System.Object e, System.Object m) {
            (e as AdapterResultGrid).OnCalGetRelateFieldValue(m as CalGetRelateFieldValueEventArgs);
        }

        /// <summary>
        /// Value is typed object and is returned untouched, so it may be null or any boxed type a
        /// handler stored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetRelateFieldValueArgValue(System.Object e) {
            return (e as CalGetRelateFieldValueEventArgs).Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetRelateValueComputeFieldName(System.Object e) {
            return (e as CalGetRelateFieldValueEventArgs).ComputeFieldName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetRelateValueRelateFieldName(System.Object e) {
            return (e as CalGetRelateFieldValueEventArgs).RelateFieldName;
        }

        /// <summary>
        /// TargetDataGridView is returned as object; callers cast it to the grid type they need.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetRelateValueTargetGrid(System.Object e) {
            return (e as CalGetRelateFieldValueEventArgs).TargetDataGridView;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetRelateValueMethodParms(System.Object e) {
            return (e as CalGetRelateFieldValueEventArgs).MethodParms;
        }

        /// <summary>
        /// A null prefix throws ArgumentNullException, and an empty prefix always matches. For
        /// example, "abc" starts with "AB" under OrdinalIgnoreCase but not under Ordinal.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Boolean StringStartsWithText(System.Object e, System.Object m, System.StringComparison o) {
            return (e as System.String).StartsWith(m as System.String, o);
        }

        /// <summary>
        /// Remove(start, count) drops count characters beginning at start: "Total:5" with 0 and 6
        /// gives "5". Start plus count beyond the length throws ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object StringRemoveRange(System.Object e, System.Int32 m, System.Int32 o) {
            return (e as System.String).Remove(m, o);
        }

        /// <summary>
        /// Reads the AdapterField of a PresentationEdit, the object that GetAdapterFieldEditorValue
        /// and GetAdapterFieldType then query by field name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetEditAdapterField(System.Object e) {
            return (e as PresentationEdit).AdapterField;
        }

        /// <summary>
        /// Calls through the IAdapterField interface, so whichever implementation the edit holds
        /// decides the returned editor value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetAdapterFieldEditorValue(System.Object e, System.Object m) {
            return (e as ZalveZa.IAdapter.IAdapterField).GetEditorValue(m as System.String);
        }

        /// <summary>
        /// Stores the value as given with no conversion; any type check must happen before this
        /// call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRelateFieldValueArgValue(System.Object e, System.Object m) {
            (e as CalGetRelateFieldValueEventArgs).Value = m;
        }

        /// <summary>
        /// Same plugin step as the value request, but for the value's type: the args go to
        /// PluginQuery.gew and Handled is read back from them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PluginCalGetRelateFieldValueType(System.Object e, System.Object m) {
            (e as PluginQuery).gew(m as PlgCalGetRelateFieldValueTypeEventArgs);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Boolean IsPlgRelateFieldValueTypeHandled(System.Object e) {
            return (e as PlgCalGetRelateFieldValueTypeEventArgs).Handled;
        }

        /// <summary>
        /// Invokes OnCalGetRelateFieldValueType on the given instance so its handlers can fill in
        /// ValueType.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RaiseCalGetRelateFieldValueType(System.Object e, System.Object m) {
            (e as AdapterResultGrid).OnCalGetRelateFieldValueType(m as CalGetRelateFieldValueTypeEventArgs);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type GetRelateTypeArgValueType(System.Object e) {
            return (e as CalGetRelateFieldValueTypeEventArgs).ValueType;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetRelateTypeComputeFieldName(System.Object e) {
            return (e as CalGetRelateFieldValueTypeEventArgs).ComputeFieldName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetRelateTypeRelateFieldName(System.Object e) {
            return (e as CalGetRelateFieldValueTypeEventArgs).RelateFieldName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetRelateTypeTargetGrid(System.Object e) {
            return (e as CalGetRelateFieldValueTypeEventArgs).TargetDataGridView;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetRelateTypeMethodParms(System.Object e) {
            return (e as CalGetRelateFieldValueTypeEventArgs).MethodParms;
        }

        /// <summary>
        /// Asks the field implementation for the Type of a named field; the name is cast from
        /// object to string first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type GetAdapterFieldType(System.Object e, System.Object m) {
            return (e as ZalveZa.IAdapter.IAdapterField).GetFieldType(m as System.String);
        }

        /// <summary>
        /// ValueType is the type the grid column declares for its cell values, which can differ
        /// from the underlying DataColumn type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type GetGridColumnValueType(System.Object e) {
            return (e as DataGridViewColumn).ValueType;
        }

        /// <summary>
        /// The DataColumnCollection string indexer returns null rather than throwing when no column
        /// has that name, so a missing name reaches GetDataColumnDataType as null and throws there.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetDataColumnByName(System.Object e, System.Object m) {
            return (e as System.Data.DataColumnCollection)[m as string];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Type GetDataColumnDataType(System.Object e) {
            return (e as System.Data.DataColumn).DataType;
        }

        /// <summary>
        /// Writes the resolved Type back into the args so the raiser of the event can read it after
        /// handlers run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRelateTypeArgValueType(System.Object e, System.Type value) {
            (e as CalGetRelateFieldValueTypeEventArgs).ValueType = value;
        }

        /// <summary>
        /// Plugin step for field writes: args go to PluginQuery.gex and IsPlgSetFieldValueHandled
        /// reads back whether the plugin dealt with them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PluginCalSetFieldValue(System.Object e, System.Object m) {
            (e as PluginQuery).gex(m as PlgCalSetFieldValueEventArgs);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Boolean IsPlgSetFieldValueHandled(System.Object e) {
            return (e as PlgCalSetFieldValueEventArgs).Handled;
        }

        /// <summary>
        /// Invokes OnCalSetFieldValue on the given instance so its own handlers see the write
        /// request.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RaiseCalSetFieldValue(System.Object e, System.Object m) {
            (e as AdapterResultGrid).OnCalSetFieldValue(m as CalSetFieldValueEventArgs);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetSetValueComputeFieldName(System.Object e) {
            return (e as CalSetFieldValueEventArgs).ComputeFieldName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetSetValueArgValue(System.Object e) {
            return (e as CalSetFieldValueEventArgs).Value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetSetValueTargetGrid(System.Object e) {
            return (e as CalSetFieldValueEventArgs).TargetDataGridView;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetSetValueMethodParms(System.Object e) {
            return (e as CalSetFieldValueEventArgs).MethodParms;
        }

        /// <summary>
        /// Forwards a type name string to DbType.GetSqlDbTypeScale and returns its integer result
        /// unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Int32 GetDbTypeScale(System.Object e) {
            return CYSAREX.Data.Contants.DbType.GetSqlDbTypeScale(e as System.String);
        }

        /// <summary>
        /// Convert.ToInt64 returns 0 for null, throws InvalidCastException for DBNull, throws
        /// OverflowException beyond the Int64 range, and rounds fractions to even: 2.5 gives 2 and
        /// 3.5 gives 4.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Int64 ConvertToInt64(System.Object e) {
            return System.Convert.ToInt64(e);
        }

        /// <summary>
        /// ChangeType needs the value to implement IConvertible unless it already has the target
        /// type, and uses the current culture: "12.5" to Decimal gives 12.5 where the decimal
        /// separator is a dot. Null to a value type throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object ConvertChangeType(System.Object e, System.Type m) {
            return System.Convert.ChangeType(e, m);
        }

        /// <summary>
        /// The mode decides midpoints: 2.345 to 2 digits gives 2.35 with AwayFromZero but 2.34 with
        /// ToEven. Digits outside 0 to 28 throw ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Decimal RoundDecimalWithMode(System.Decimal e, System.Int32 m, MidpointRounding o) {
            return Math.Round(e, m, o);
        }

        /// <summary>
        /// Plugin step for special formulas: args go to PluginQuery.gey and
        /// IsPlgSpecialFormulaHandled reads back the plugin's answer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PluginCalGetSpecialFormula(System.Object e, System.Object m) {
            (e as PluginQuery).gey(m as PlgCalGetSpecialFormulaEventArgs);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Boolean IsPlgSpecialFormulaHandled(System.Object e) {
            return (e as PlgCalGetSpecialFormulaEventArgs).Handled;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RaiseCalGetSpecialFormula(System.Object e, System.Object m) {
            (e as AdapterResultGrid).OnCalGetSpecialFormula(m as CalGetSpecialFormulaEventArgs);
        }

        /// <summary>
        /// ReturnFormula and OldFormula are separate fields, so a handler can read the original
        /// text while writing a replacement.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetSpecialReturnFormula(System.Object e) {
            return (e as CalGetSpecialFormulaEventArgs).ReturnFormula;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetSpecialOldFormula(System.Object e) {
            return (e as CalGetSpecialFormulaEventArgs).OldFormula;
        }

        /// <summary>
        /// A non-string value casts to null, so the stored formula becomes null rather than the
        /// object's text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetSpecialReturnFormula(System.Object e, System.Object m) {
            (e as CalGetSpecialFormulaEventArgs).ReturnFormula = m as System.String;
        }

        /// <summary>
        /// DisplayIndex is the column's visual position, which differs from its Index once columns
        /// are reordered or hidden ones precede it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Int32 GetColumnDisplayIndex(System.Object e) {
            return (e as DataGridViewColumn).DisplayIndex;
        }

        /// <summary>
        /// DataGridViewBand is the base of both columns and rows, so this accepts either.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetBandDefaultCellStyle(System.Object e) {
            return (e as DataGridViewBand).DefaultCellStyle;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetCellStyleFormat(System.Object e) {
            return (e as DataGridViewCellStyle).Format;
        }

        /// <summary>
        /// Alignment is a DataGridViewContentAlignment value, returned as is for callers to
        /// inspect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DataGridViewContentAlignment GetCellStyleAlignment(System.Object e) {
            return (e as DataGridViewCellStyle).Alignment;
        }

        /// <summary>
        /// The conversion is exact for every Int32, so no rounding happens here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Decimal IntToDecimal(System.Int32 e) {
            return (decimal)e;
        }

        /// <summary>
        /// A zero divisor throws DivideByZeroException. Decimal division keeps up to 28 significant
        /// digits: 1 divided by 3 gives 0.3333333333333333333333333333.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Decimal DivideDecimal(System.Decimal e, System.Decimal m) {
            return (e / m);
        }

        /// <summary>
        /// Without a mode Math.Round uses banker's rounding: 2.345 to 2 digits gives 2.34 and 2.355
        /// gives 2.36.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Decimal RoundDecimalDigits(System.Decimal e, System.Int32 m) {
            return Math.Round(e, m);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetColumnEventColumn(System.Object e) {
            return (e as DataGridViewColumnEventArgs).Column;
        }

        /// <summary>
        /// Passes a name and a decimal to PresentationQuery.drp; the next helper does the same with
        /// an Int32 through drq.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PresentationSetDecimalValue(System.Object e, System.Object m, System.Decimal o) {
            (e as ZalveZa.Presentation.PresentationQuery).drp(m as System.String, o);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PresentationSetIntValue(System.Object e, System.Object m, System.Int32 o) {
            (e as ZalveZa.Presentation.PresentationQuery).drq(m as System.String, o);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetApplySort(System.Object e) {
            return (e as ApplySortEventArgs).Sort;
        }

        /// <summary>
        /// Sort is typed string, so any non-string argument is stored as null, clearing the sort
        /// text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetApplySort(System.Object e, System.Object m) {
            (e as ApplySortEventArgs).Sort = m as System.String;
        }

        /// <summary>
        /// Same rule as SetApplySort: a non-string value becomes null in RowFilterExt.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetApplyFilterRowFilterExt(System.Object e, System.Object m) {
            (e as ApplyFilterEventArgs).RowFilterExt = m as System.String;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static TSDataGridView.enQuickFilterSortActionType GetApplyFilterActionType(System.Object e) {
            return (e as ApplyFilterEventArgs).ActionType;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetApplyFilterRowFilter(System.Object e) {
            return (e as ApplyFilterEventArgs).RowFilter;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetApplyFilterQuickFilterFieldNames(System.Object e) {
            return (e as ApplyFilterEventArgs).QuickFilterFieldNames;
        }

        /// <summary>
        /// Forwards two strings to PerformQuery4QuickFilter; a non-string argument arrives as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void PresentationPerformQuickFilterQuery(System.Object e, System.Object m, System.Object o) {
            (e as ZalveZa.Presentation.PresentationQuery).PerformQuery4QuickFilter(m as System.String, o as System.String);
        }

        /// <summary>
        /// The boolean is passed straight to ClearFilterSort; ReApplyFilterSort, below, takes no
        /// arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void GridClearFilterSort(System.Object e, System.Boolean m) {
            (e as TSDataGridView).ClearFilterSort(m);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void GridReApplyFilterSort(System.Object e) {
            (e as TSDataGridView).ReApplyFilterSort();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetGridColumnQuickFilterEnabled(System.Object e, System.Boolean m) {
            (e as TSDataGridView).ColumnQuickFilterEnabled = m;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Object GetFilterSortShowColumnName(System.Object e) {
            return (e as TSBeforeColumnHeaderFilterSortShowArgs).ColumnName;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Boolean IsFilterSortShowGetAdd(System.Object e) {
            return (e as TSBeforeColumnHeaderFilterSortShowArgs).IsGetAdd;
        }

        /// <summary>
        /// Writes IsRunning on the args, which are read back from by whoever raised the show event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFilterSortShowRunning(System.Object e, System.Boolean m) {
            (e as TSBeforeColumnHeaderFilterSortShowArgs).IsRunning = m;
        }

        /// <summary>
        /// A non-DataTable argument is stored as null in ColumnTable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFilterSortShowColumnTable(System.Object e, System.Object m) {
            (e as TSBeforeColumnHeaderFilterSortShowArgs).ColumnTable = m as System.Data.DataTable;
        }

        /// <summary>
        /// RowState reflects the row's change tracking, for example Added after SetRowAdded has run
        /// on an Unchanged row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static DataRowState GetDataRowState(System.Object e) {
            return (e as System.Data.DataRow).RowState;
        }

        /// <summary>
        /// If the second argument is not a DataGridViewCellEventHandler it becomes null, and adding
        /// a null delegate to an event does nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddCellValueChangedHandler(System.Object e, System.Object m) {
            (e as DataGridView).CellValueChanged += m as DataGridViewCellEventHandler;
        }

        /// <summary>
        /// Removal matches by delegate equality, so the same target and method as the added handler
        /// are required; removing one never added is a no-op.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RemoveCellValueChangedHandler(System.Object e, System.Object m) {
            (e as DataGridView).CellValueChanged -= m as DataGridViewCellEventHandler;
        }

        /// <summary>
        /// Signature for a callback taking no arguments and returning nothing.
        /// </summary>
        private delegate void NoArgsCallback();
        /// <summary>
        /// Signature for a callback that receives a DataView and a row index.
        /// </summary>
        private delegate void DataViewRowCallback(DataView dvOrg, int rowIndex);
    }
}
