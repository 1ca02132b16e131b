// WP's fitting package projects as the server keeps them: WP's AssemblyStart hands out BLLWPFittingPackageProject
// for 1233800-1233804, which saves a project, its put-mode pictures (one a picture slot, overwritten when the slot
// has one) and deletes it with its pictures through 053's DAL on the SQL Server stand-in of App.config; a project
// with projects under it is refused.
using System;
using System.Data;
using System.IO;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Database
{
    public class WPFittingPackageProjectTests : IDisposable
    {
        private static readonly object started = new ZENROVIO.BLLWP.Factory.AssemblyStart();
        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        public WPFittingPackageProjectTests()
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

        private DataSet Run(int spType, params object[] columnsAndValues)
        {
            DataTable input = new DataTable("IN");
            for (int i = 0; i < columnsAndValues.Length; i += 2)
                input.Columns.Add((string)columnsAndValues[i], columnsAndValues[i + 1] is DataTable ? typeof(object) : columnsAndValues[i + 1].GetType());
            input.Rows.Add();
            for (int i = 0; i < columnsAndValues.Length; i += 2) input.Rows[0][i / 2] = columnsAndValues[i + 1];
            return ((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(spType)).Execute(spType, args, input);
        }

        private long Insert(string name, bool leaf, long parent)
        {
            DataSet result = Run(1233800, "FittingPutModeID", 9L, "FittingPackageProjectName", name, "IsLeaf", leaf, "ParentID", parent);
            return Convert.ToInt64(result.Tables[0].Rows[0]["@FittingPackageProjectID"]);
        }

        private static DataTable Pictures(params object[] slotsAndBytes)
        {
            DataTable pictures = new DataTable();
            pictures.Columns.Add("FittingPutModePictureUnitID", typeof(long));
            pictures.Columns.Add("FittingPackageByte", typeof(byte[]));
            for (int i = 0; i < slotsAndBytes.Length; i += 2) pictures.Rows.Add(slotsAndBytes[i], slotsAndBytes[i + 1]);
            return pictures;
        }

        private DataTable Query(string sql)
        {
            return DBHelper.ExecuteQuery(args, sql);
        }

        [Fact]
        public void ProjectKeepsOnePictureASlotAndGoesWithItsPicturesUnlessProjectsStandUnderIt()
        {
            long parent = Insert("平开窗五金", false, 0L);
            long project = Insert("执手方案", true, parent);
            Assert.Equal("执手方案", Query("select FittingPackageProjectName from dbo.WPFittingPackageProject where FittingPackageProjectID = " + project).Rows[0][0]);

            Run(1233804, "FittingPackageProjectID", project, "DTProjectPicture", Pictures(7L, new byte[] { 1 }, 8L, new byte[] { 2 }));
            Run(1233804, "FittingPackageProjectID", project, "DTProjectPicture", Pictures(7L, new byte[] { 3 }));
            DataTable pictures = Query("select FittingPutModePictureUnitID, FittingPackageByte from dbo.WPFittingPackageProjectPicture order by FittingPutModePictureUnitID");
            Assert.Equal(2, pictures.Rows.Count);
            Assert.Equal(new byte[] { 3 }, (byte[])pictures.Rows[0]["FittingPackageByte"]);
            Assert.Equal(new byte[] { 2 }, (byte[])pictures.Rows[1]["FittingPackageByte"]);

            // the parent holds the project: refused, nothing deleted
            Assert.Contains("下级", Assert.ThrowsAny<Exception>(() => Run(1233802, "FittingPackageProjectID", parent)).Message);
            Assert.Equal(2, Query("select FittingPackageProjectID from dbo.WPFittingPackageProject").Rows.Count);

            Run(1233802, "FittingPackageProjectID", project);
            Assert.Equal(1, Query("select FittingPackageProjectID from dbo.WPFittingPackageProject").Rows.Count);
            Assert.Equal(0, Query("select PackageProjectPictureID from dbo.WPFittingPackageProjectPicture").Rows.Count);
        }

        [Fact]
        public void ACopiedProjectKeepsTheStructsOfItsItems()
        {
            long project = Insert("执手方案", true, 0L);
            Run(1234000, "FittingPackageFixedItemID", 0L, "FittingPackageProjectID", project, "ItemNCodeID", 21L, "ItemQty", 2m, "BOMDoorStructID", 5L);
            Run(1233900, "FittingPackageVariableItemID", 0L, "FittingPackageProjectID", project, "FittingPutModePlaceID", 3L, "ItemNCodeID", 22L, "ItemQty", 1m, "BOMDoorStructID", 6L);

            DataSet result = Run(1233803, "FittingPackageProjectID", project, "FittingPackageProjectNameNew", "执手方案二", "FittingPackageProjectIDNew", 0L);
            long copy = Convert.ToInt64(result.Tables[0].Rows[0]["@FittingPackageProjectIDNew"]);
            Assert.NotEqual(project, copy);
            DataTable fixedItems = Query("select ItemNCodeID, BOMDoorStructID from dbo.WPFittingPackageFixedItem where FittingPackageProjectID = " + copy);
            Assert.Equal(1, fixedItems.Rows.Count);
            Assert.Equal(5L, Convert.ToInt64(fixedItems.Rows[0]["BOMDoorStructID"]));
            DataTable variableItems = Query("select ItemNCodeID, BOMDoorStructID from dbo.WPFittingPackageVariableItem where FittingPackageProjectID = " + copy);
            Assert.Equal(1, variableItems.Rows.Count);
            Assert.Equal(6L, Convert.ToInt64(variableItems.Rows[0]["BOMDoorStructID"]));
        }
    }
}
