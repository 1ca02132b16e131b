// The server half of WP's produce (machining) code categories (the category tree TSFactoryProduceType_tv is
// pending on the client): WP's AssemblyStart hands out BLLWPFactoryProduceType for 1235700-1235702 and
// BLLWPFactoryProduceCode for 1235800-1235802; a category is deleted only when it holds no subcategory and no code.
using System;
using System.Data;
using System.IO;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Client
{
    public class WPFactoryProduceTypeTests : IDisposable
    {
        private static readonly object started = new ZENROVIO.BLLWP.Factory.AssemblyStart();
        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        public WPFactoryProduceTypeTests()
        {
            Assert.NotNull(started);
            if (Directory.Exists("testdata")) Directory.Delete("testdata", true);
        }

        public void Dispose()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            try { Directory.Delete("testdata", true); } catch (IOException) { }
        }

        private DataSet Run(int spType, params object[] namesAndValues)
        {
            DataTable input = new DataTable("IN");
            for (int i = 0; i < namesAndValues.Length; i += 2)
                input.Columns.Add((string)namesAndValues[i], namesAndValues[i + 1] is DBNull ? typeof(long) : namesAndValues[i + 1].GetType());
            DataRow row = input.NewRow();
            for (int i = 0; i < namesAndValues.Length; i += 2)
                row[i / 2] = namesAndValues[i + 1];
            input.Rows.Add(row);
            return ((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(spType)).Execute(spType, args, input);
        }

        private long AddType(string name, long parentID)
        {
            return Convert.ToInt64(Run(1235700, "ProduceTypeID", DBNull.Value, "ProduceTypeName", name, "ParentProduceTypeID", parentID)
                .Tables[0].Rows[0]["@ProduceTypeID"]);
        }

        private int TypeCount()
        {
            return DBHelper.ExecuteQuery(args, "select ProduceTypeID from dbo.WPFactoryProduceType").Rows.Count;
        }

        [Fact]
        public void ACategoryIsDeletedOnlyWithoutSubcategoriesAndCodes()
        {
            long root = AddType("锁孔", 0);
            long child = AddType("执手孔", root);
            long code = Convert.ToInt64(Run(1235800, "ProduceCodeID", DBNull.Value, "ProduceTypeID", child, "ProduceCode", "LK01",
                "GCode", "G01 X10", "Description", "", "ProduceKnifeID", 2L).Tables[0].Rows[0]["@ProduceCodeID"]);

            Assert.Contains("子分类", Assert.ThrowsAny<Exception>(() => Run(1235702, "ProduceTypeID", root)).Message);
            Assert.Contains("加工码", Assert.ThrowsAny<Exception>(() => Run(1235702, "ProduceTypeID", child)).Message);
            Assert.Equal(2, TypeCount());

            Run(1235701, "ProduceTypeID", child, "ProduceTypeName", "合页孔");
            Assert.Equal("合页孔", DBHelper.ExecuteQuery(args, "select ProduceTypeName from dbo.WPFactoryProduceType where ParentProduceTypeID <> 0").Rows[0][0]);

            // With its code gone the subcategory goes, and then its parent.
            Run(1235802, "ProduceCodeID", code, "ProduceTypeID", child, "ProduceCode", "LK01", "GCode", "", "Description", "", "ProduceKnifeID", 2L);
            Run(1235702, "ProduceTypeID", child);
            Run(1235702, "ProduceTypeID", root);
            Assert.Equal(0, TypeCount());
        }
    }
}
