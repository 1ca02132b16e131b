// The server half of WP's window fitting items (the page WPFittingItemBase_q): WP's AssemblyStart hands out
// BLLWPFittingItemBase for 1240500-1240503, which keeps one row a material (the sashes and install places it
// fits) and lists the materials that fit a series kind and an install place for the fitting drop-down.
using System;
using System.Data;
using System.IO;
using Xunit;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace Tests.Client
{
    public class WPFittingItemBaseTests : IDisposable
    {
        private static readonly object started = new ZENROVIO.BLLWP.Factory.AssemblyStart();
        private readonly DALExecuteArgs args = new DALExecuteArgs { LoginName = "admin" };

        public WPFittingItemBaseTests()
        {
            Assert.NotNull(started);
            if (Directory.Exists("testdata")) Directory.Delete("testdata", true);
            foreach (string material in new[] { "701, 'W701', 0", "702, 'W702', 0", "703, 'W703', 1" })
                DBHelper.ExecuteNonQuery(args, CommandType.Text, "insert dbo.BDNCode (NCodeItemID, NCode, NCodeForbidden, NCodeClassID) values (" + material + ", 3)",
                    new TSDbParameterCollection());
        }

        public void Dispose()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            try { Directory.Delete("testdata", true); } catch (IOException) { }
        }

        // One item: the sashes it fits (casement glass/screen, sliding glass/screen) and its one install place (1 = A ... 8 = H).
        private DataSet Save(int spType, long? id, long item, bool casementGlass, bool slidingScreen, int place)
        {
            DataTable input = new DataTable("IN");
            input.Columns.Add("FittingItemBaseID", typeof(long));
            input.Columns.Add("ItemNCodeID", typeof(long));
            input.Columns.Add("WPFittingType", typeof(int));
            foreach (string c in new[] { "IsCasementGlassFan", "IsCasementScreenFan", "IsSlidingGlassFan", "IsSlidingScreenFan" })
                input.Columns.Add(c, typeof(bool));
            for (char c = 'A'; c <= 'H'; c++)
                input.Columns.Add("FittingInstall" + c, typeof(bool));
            DataRow row = input.NewRow();
            row[0] = id.HasValue ? (object)id.Value : DBNull.Value;
            row[1] = item;
            row[2] = 1;
            row[3] = casementGlass;
            row[4] = false;
            row[5] = false;
            row[6] = slidingScreen;
            for (int i = 0; i < 8; i++)
                row[7 + i] = i + 1 == place;
            input.Rows.Add(row);
            return ((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(spType)).Execute(spType, args, input);
        }

        private DataTable Fitting(long seriesKind, int place)
        {
            DataTable input = new DataTable("IN");
            input.Columns.Add("FactorySeriesID", typeof(long));
            input.Columns.Add("FittingInstallType", typeof(int));
            input.Rows.Add(seriesKind, place);
            ((BLLObjectBase)BLLHelper.RaiseGetBLLObjectEvent(1240503)).Execute(1240503, args, input);
            return args.SelectResult;
        }

        [Fact]
        public void AMaterialIsKeptOnceAndListedWhereItFits()
        {
            long casement = Convert.ToInt64(Save(1240500, null, 701, true, false, 1).Tables[0].Rows[0]["@FittingItemBaseID"]);
            Save(1240500, null, 702, false, true, 3);
            Save(1240500, null, 703, true, false, 1);

            // A material already kept is refused, by a new row or by another row's edit; its own row may save it again.
            Assert.Contains("已存在", Assert.ThrowsAny<Exception>(() => Save(1240500, null, 701, false, true, 3)).Message);
            Assert.Contains("已存在", Assert.ThrowsAny<Exception>(() => Save(1240501, casement, 702, true, false, 1)).Message);
            Save(1240501, casement, 701, true, false, 2);

            // Casement series (1) with place B: the casement item moved to B; the forbidden material 703 is not offered.
            DataTable list = Fitting(1, 2);
            Assert.Equal(1, list.Rows.Count);
            Assert.Equal(701L, Convert.ToInt64(list.Rows[0]["ItemNCodeID"]));
            Assert.Equal(0, Fitting(1, 1).Rows.Count);
            // Sliding screen series (7) with place C: the sliding screen item only.
            list = Fitting(7, 3);
            Assert.Equal(1, list.Rows.Count);
            Assert.Equal(702L, Convert.ToInt64(list.Rows[0]["ItemNCodeID"]));

            Save(1240502, casement, 701, true, false, 2);
            Assert.Equal(0, Fitting(1, 2).Rows.Count);
        }
    }
}
