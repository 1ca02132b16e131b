using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Xunit;
using ZalveZa.UIControl;

namespace Tests.Client
{
    /// <summary>
    /// 073's grid column filter (TSColumnFilterInfo, made by the column filter popup for a TSDataGridViewTextBoxColumn):
    /// the condition it builds from the user's picks, run as the grid's view filter on rows of each value type.
    /// </summary>
    public class UIControlColumnFilterTests
    {
        private static TSColumnFilterInfo Filter(string field, enTSTextBoxValueType type)
        {
            TSDataGridViewTextBoxColumn column = new TSDataGridViewTextBoxColumn { DataPropertyName = field };
            column.TSValueType = type;
            return (TSColumnFilterInfo)Activator.CreateInstance(typeof(TSColumnFilterInfo), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { column }, null);
        }

        private static int[] Rows(TSColumnFilterInfo filter)
        {
            DataTable t = new DataTable();
            t.Columns.Add("ID", typeof(int));
            t.Columns.Add("Name", typeof(string));
            t.Columns.Add("Qty", typeof(decimal));
            t.Columns.Add("BillDate", typeof(DateTime));
            t.Rows.Add(1, "O'Neil", 5m, new DateTime(2025, 3, 4, 15, 0, 0));
            t.Rows.Add(2, "", 9m, new DateTime(2025, 12, 31));
            t.Rows.Add(3, null, 12m, new DateTime(2026, 1, 1));
            t.Rows.Add(4, "Ann", null, null);
            t.Rows.Add(5, "Bob", 7m, new DateTime(2024, 6, 1));
            return new DataView(t, filter.BuildFilterString(), "ID", DataViewRowState.CurrentRows).ToTable().Rows.Cast<DataRow>().Select(r => (int)r["ID"]).ToArray();
        }

        [Fact]
        public void PickedValuesAndComparisonsFilterTheGridsRows()
        {
            // Text picks: a quote in a value, and a blank pick meaning empty or missing text.
            TSColumnFilterInfo name = Filter("Name", enTSTextBoxValueType.String);
            name.FilterMode = TSColumnFilterInfo.enFilterMode.List;
            name.ValueList = new List<string> { "O'Neil", " ", "Ann" };
            Assert.Equal(new[] { 1, 2, 3, 4 }, Rows(name));

            // Date picks: a whole year, a month, a day (any time of it), and the blank pick.
            TSColumnFilterInfo date = Filter("BillDate", enTSTextBoxValueType.DateTime);
            date.FilterMode = TSColumnFilterInfo.enFilterMode.List;
            date.ValueList = new List<string> { "2024", "2025-12", "2025-03-04" };
            Assert.Equal(new[] { 1, 2, 5 }, Rows(date));
            date.ValueList = new List<string> { "" };
            Assert.Equal(new[] { 4 }, Rows(date));

            // Two comparisons on a number column, joined by "or" or by the default "and".
            TSColumnFilterInfo qty = Filter("Qty", enTSTextBoxValueType.Number);
            qty.FilterMode = TSColumnFilterInfo.enFilterMode.Special;
            qty.CompareFirst = TSColumnFilterInfo.enCompareMode.More;
            qty.ValueFirst = "8";
            qty.CompareSecond = TSColumnFilterInfo.enCompareMode.LessAndEqual;
            qty.ValueSecond = "9";
            Assert.Equal(new[] { 2 }, Rows(qty));
            qty.IsAnd = false;
            Assert.Equal(new[] { 1, 2, 3, 5 }, Rows(qty));

            // Starts-with on text.
            name.FilterMode = TSColumnFilterInfo.enFilterMode.Special;
            name.CompareFirst = TSColumnFilterInfo.enCompareMode.Start;
            name.ValueFirst = "B";
            Assert.Equal(new[] { 5 }, Rows(name));
        }

        [Fact]
        public void TheSecondComparisonAloneFiltersTheGridsRows()
        {
            // The first comparison left empty: the second one alone is the condition, with no "and" before it.
            TSColumnFilterInfo qty = Filter("Qty", enTSTextBoxValueType.Number);
            qty.FilterMode = TSColumnFilterInfo.enFilterMode.Special;
            qty.CompareSecond = TSColumnFilterInfo.enCompareMode.LessAndEqual;
            qty.ValueSecond = "9";
            Assert.Equal(new[] { 1, 2, 5 }, Rows(qty));
        }
    }
}
