using System;
using System.Data;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Business
{
    // IM's safety-stock generation (1107001, BLLIMSafeStockQtyGen.Get, handed out by IM's AssemblyStart): the
    // page's choices of past months and last year's months, with their weights in percent, are checked before
    // any stock is read.
    public class IMSafeStockQtyTests
    {
        private static readonly object started = new ZENROVIO.BLLIM.Factory.AssemblyStart();

        private static string Refusal(object useBefore, object beforeMonths, object beforeRate, object useSame, object sameMonths, object sameRate)
        {
            DataTable input = new DataTable("IN");
            input.Columns.Add("IsUseBeforeMonth", typeof(byte));
            input.Columns.Add("BeforeMonths", typeof(int));
            input.Columns.Add("BeforeMonthRate", typeof(decimal));
            input.Columns.Add("IsUseSameMonth", typeof(byte));
            input.Columns.Add("SameMonths", typeof(int));
            input.Columns.Add("SameMonthRate", typeof(decimal));
            input.Columns.Add("CalSafeQtyType", typeof(byte));
            input.Rows.Add(useBefore, beforeMonths, beforeRate, useSame, sameMonths, sameRate, (byte)0);
            BLLObjectBase bll = (BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(1107001);
            return Assert.ThrowsAny<Exception>(() => bll.Execute(1107001, new DALExecuteArgs { LoginName = "admin" }, input)).Message;
        }

        [Fact]
        public void PeriodsAndWeightsAreCheckedBeforeAnyStockIsRead()
        {
            Assert.NotNull(started);
            DBNull none = DBNull.Value;
            Assert.Equal("“过去月份领料”与“去年同期领料”必须最少勾选一个", Refusal((byte)0, 3, 50m, none, none, none));
            Assert.Equal("请输入过去的月份数", Refusal((byte)1, none, 50m, (byte)0, none, none));
            Assert.Equal("请输入过去的百分比", Refusal((byte)1, 3, 0m, (byte)0, none, none));
            Assert.Equal("请输入同期的百分比", Refusal((byte)0, none, none, (byte)1, 4, none));
            Assert.Equal("过去百分比与去年同期百分比之和不能大于100", Refusal((byte)1, 3, 60m, (byte)1, 4, 50m));
            Assert.Equal("去年同期百分比不能大于100", Refusal((byte)0, none, none, (byte)1, 4, 120m));
        }
    }
}
