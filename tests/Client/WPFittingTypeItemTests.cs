// The server half of WP's fitting types (the fitting type setting page frmWPFittingTypeSetting is pending on the
// client): WP's AssemblyStart hands out BLLWPFittingTypeItem for 1233700-1233702, which links a material to a
// fitting type through 053's DAL to the SQL Server stand-in of App.config; a material belongs to one type only.
using System;
using System.Data;
using System.IO;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Client
{
    public class WPFittingTypeItemTests : IDisposable
    {
        private static readonly object started = new ZENROVIO.BLLWP.Factory.AssemblyStart();
        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        public WPFittingTypeItemTests()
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

        private DataSet Run(int spType, long? id, long fittingTypeID, long itemNCodeID)
        {
            DataTable input = new DataTable("IN");
            input.Columns.Add("FittingTypeItemID", typeof(long));
            input.Columns.Add("FittingTypeID", typeof(long));
            input.Columns.Add("ItemNCodeID", typeof(long));
            input.Rows.Add(id.HasValue ? (object)id.Value : DBNull.Value, fittingTypeID, itemNCodeID);
            return ((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(spType)).Execute(spType, args, input);
        }

        private DataTable Items()
        {
            return DBHelper.ExecuteQuery(args, "select FittingTypeItemID, FittingTypeID, ItemNCodeID from dbo.WPFittingTypeItem order by FittingTypeItemID");
        }

        [Fact]
        public void AMaterialIsLinkedToOneFittingTypeOnly()
        {
            long hinge = Convert.ToInt64(Run(1233700, null, 1, 501).Tables[0].Rows[0]["@FittingTypeItemID"]);
            long handle = Convert.ToInt64(Run(1233700, null, 2, 502).Tables[0].Rows[0]["@FittingTypeItemID"]);
            Assert.Equal(2, Items().Rows.Count);

            // The same material under another type is refused, by an insert or by moving another row onto it.
            Assert.Contains("配件类型", Assert.ThrowsAny<Exception>(() => Run(1233700, null, 2, 501)).Message);
            Assert.Contains("配件类型", Assert.ThrowsAny<Exception>(() => Run(1233701, handle, 2, 501)).Message);
            Assert.Equal(2, Items().Rows.Count);

            // A row saved with its own material again is no clash; a free material is taken.
            Run(1233701, hinge, 1, 501);
            Run(1233701, handle, 2, 503);
            DataTable items = Items();
            Assert.Equal(501L, Convert.ToInt64(items.Rows[0]["ItemNCodeID"]));
            Assert.Equal(503L, Convert.ToInt64(items.Rows[1]["ItemNCodeID"]));

            // Once unlinked, the material may go to another type.
            Run(1233702, hinge, 1, 501);
            Run(1233700, null, 2, 501);
            items = Items();
            Assert.Equal(2, items.Rows.Count);
            Assert.Equal(2L, Convert.ToInt64(items.Rows[1]["FittingTypeID"]));
        }
    }
}
