// MM's unit-of-measure job as the server runs it: MM's AssemblyStart hands out BLLMMUOM for 1017000-1017008,
// which keeps unit groups and their units through 045's DALMMUOM and DBHelper on the SQL Server stand-in of
// App.config. The items the checks read (MMItemBase) are the schema's, with the columns they read.
using System;
using System.Data;
using System.IO;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Database
{
    public class MMUOMTests : IDisposable
    {
        private static readonly object started = new ZENROVIO.BLLMM.Factory.AssemblyStart();
        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        public MMUOMTests()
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

        private DataRow Run(int spType, params object[] namesAndValues)
        {
            DataTable input = new DataTable("IN");
            for (int i = 0; i < namesAndValues.Length; i += 2) input.Columns.Add((string)namesAndValues[i], namesAndValues[i + 1].GetType());
            DataRow row = input.NewRow();
            for (int i = 0; i < namesAndValues.Length; i += 2) row[i / 2] = namesAndValues[i + 1];
            input.Rows.Add(row);
            DataTable output = ((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(spType)).Execute(spType, args, input).Tables[0];
            return output.Rows.Count > 0 ? output.Rows[0] : null;
        }

        private long Unit(long group, string name)
        {
            return Convert.ToInt64(Run(1017006, "UOMGroupID", group, "UOM", name, "IsBaseUOM", (byte)0)["@UOMID"]);
        }

        private void Item(long id, long group, long secondUnit)
        {
            TSDbParameterCollection p = new TSDbParameterCollection();
            p.Add(new TSDbParameter("ID", new CYSAREX.DWPUB.BLL.t_BigID(id)));
            p.Add(new TSDbParameter("G", new CYSAREX.DWPUB.BLL.t_BigID(group)));
            p.Add(new TSDbParameter("S", new CYSAREX.DWPUB.BLL.t_BigID(secondUnit)));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, "insert dbo.MMItemBase (NCodeItemID, UOMGroupID, SndUOMID) values (@ID, @G, @S)", p);
        }

        [Fact]
        public void GroupsFirstUnitIsItsBaseAndAnItemsSecondUnitIsChecked()
        {
            long length = Convert.ToInt64(Run(1017001, "UOMGroup", "Length")["@UOMGroupID"]);
            long metre = Unit(length, "m"), centimetre = Unit(length, "cm");
            DataTable units = DBHelper.ExecuteQuery(args, "select UOMID, IsBaseUOM from dbo.MMUOM where UOMGroupID = " + length + " order by UOMID");
            Assert.True(Convert.ToBoolean(units.Rows[0]["IsBaseUOM"]));
            Assert.False(Convert.ToBoolean(units.Rows[1]["IsBaseUOM"]));
            Assert.Equal(metre, Convert.ToInt64(DBHelper.ExecuteQuery(args, "select UOMGroupBaseUOMID from dbo.MMUOMGroup where UOMGroupID = " + length).Rows[0][0]));

            // The item's units: the group's base unit is the primary, the item's own second unit is kept.
            Item(1, length, centimetre);
            DataRow verified = Run(1017000, "ItemNCodeID", 1L);
            Assert.Equal(metre, Convert.ToInt64(verified["@UOMID"]));
            Assert.Equal(centimetre, Convert.ToInt64(verified["@SndUOMID"]));

            Item(2, length, metre);
            Assert.Equal("辅助单位不能与主计量单位相同。", Assert.ThrowsAny<Exception>(() => Run(1017000, "ItemNCodeID", 2L)).Message);
            long weight = Convert.ToInt64(Run(1017001, "UOMGroup", "Weight")["@UOMGroupID"]);
            Item(3, length, Unit(weight, "kg"));
            Assert.Equal("辅助单位必须属于物料指定的计量单位组。", Assert.ThrowsAny<Exception>(() => Run(1017000, "ItemNCodeID", 3L)).Message);

            // A group items use is not deleted.
            Assert.Equal("当前计量单位已被物料使用，无法删除。", Assert.ThrowsAny<Exception>(() => Run(1017003, "UOMGroupID", length)).Message);
            Assert.Equal(3, DBHelper.ExecuteQuery(args, "select * from dbo.MMUOM where UOMGroupID in ( " + length + ", " + weight + " )").Rows.Count);
        }

        [Fact]
        public void AUnitNoItemUsesIsDeletedAndABuiltInUnitIsKept()
        {
            long volume = Convert.ToInt64(Run(1017001, "UOMGroup", "Volume")["@UOMGroupID"]);
            long litre = Unit(volume, "L"), millilitre = Unit(volume, "mL");
            Run(1017008, "UOMID", millilitre);
            Assert.Equal(0, DBHelper.ExecuteQuery(args, "select * from dbo.MMUOM where UOMID = " + millilitre).Rows.Count);

            DBHelper.ExecuteNonQuery(args, CommandType.Text, "update dbo.MMUOM set IsSysConfig = 1 where UOMID = " + litre, null);
            Assert.Equal("当前数据为系统内置数据，不允许删除。", Assert.ThrowsAny<Exception>(() => Run(1017008, "UOMID", litre)).Message);
            Assert.Equal(1, DBHelper.ExecuteQuery(args, "select * from dbo.MMUOM where UOMID = " + litre).Rows.Count);
        }

        [Fact]
        public void AGroupMadeAloneStartsUnapprovedAndIsApproved()
        {
            long group = Convert.ToInt64(Run(1017001, "UOMGroup", "Area")["@UOMGroupID"]);
            Run(1017004, "UOMGroupID", group);
            Assert.Equal(2, Convert.ToInt32(DBHelper.ExecuteQuery(args, "select ApproveStatus from dbo.MMUOMGroup where UOMGroupID = " + group).Rows[0][0]));
        }
    }
}
