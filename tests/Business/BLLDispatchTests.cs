using System;
using System.Data;
using Xunit;
using ZENROVIO.BLLMM;
using ZENROVIO.DALProfile;

namespace Tests.Business
{
    // A request as the client sends it (SP code + a table "IN" whose columns name the parameters) runs
    // through BLLObjectBase to the method OnGetSPTypeMethod names, with the row's values bound by name.
    public class BLLDispatchTests
    {
        private static DataTable Request(string formulaCode)
        {
            DataTable input = new DataTable("IN");
            input.Columns.Add("BOMDoorHeaderID", typeof(long));
            input.Columns.Add("FormulaCode", typeof(string));
            input.Rows.Add(7L, formulaCode);
            return input;
        }

        [Fact]
        public void Code255000RunsInsertWithTheRowsValues()
        {
            BLLMMBOMDoorFormula bll = new BLLMMBOMDoorFormula();
            DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

            // The bound FormulaCode reaches Insert, whose own checks reject it before any write.
            Exception sqlWord = Assert.ThrowsAny<Exception>(() => bll.Execute(255000, args, Request("select")));
            Assert.Contains("select", sqlWord.Message);
            Exception empty = Assert.ThrowsAny<Exception>(() => bll.Execute(255000, args, Request("")));
            Assert.Equal("编码不能为空。", empty.Message);
        }

        [Fact]
        public void UnknownCodeIsRefused()
        {
            Assert.Throws<NotSupportedException>(() => new BLLMMBOMDoorFormula().Execute(1, new DALExecuteArgs(), Request("A")));
        }
    }
}
