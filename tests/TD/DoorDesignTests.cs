using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using devDept.Eyeshot;
using Xunit;
using ZalveZa.DoorDesign;
using ZalveZa.TD;
using ZalveZa.TD.DxfCommon;
using ZalveZa.UIControl;

namespace Tests.TD
{
    /// <summary>
    /// Door designs: a saved window opened for the 3-D model (ModelProcess), and the bar materials of a frame
    /// computed from its series' profile configuration (DxfHelper, then ReapplyFrameParms and ComputeMeterial,
    /// as ModelProcess runs them).
    /// </summary>
    public class DoorDesignTests
    {
        // A 1200 x 1500 frame: top, right and left bars of structure kind 1, the sill of kind 2. At the top-right
        // corner the top bar runs through (Butt), so the right bar laps under it; the other corners are mitred.
        private const string Window =
            "<DoorPage Version=\"1\"><DoorFrame Name=\"框\" FrameComboName=\"D1\" Left=\"0\" Top=\"0\" Width=\"1200\" Height=\"1500\">"
            + "<FrameSegment SegmentLocation=\"Top\" StructType=\"1\" CornerLinkType=\"Butt\" />"
            + "<FrameSegment SegmentLocation=\"Right\" StructType=\"1\" />"
            + "<FrameSegment SegmentLocation=\"Bottom\" StructType=\"2\" />"
            + "<FrameSegment SegmentLocation=\"Left\" StructType=\"1\" />"
            + "</DoorFrame></DoorPage>";

        [Fact]
        public void SavedWindowIsOpenedAndCheckedAgainstTheWall()
        {
            var process = new ModelProcess(new ViewportLayout());
            string message = "";

            // The 1200 wide frame does not fit a 1000 wide wall.
            Assert.False(process.CreateModelObjWithSerialize(Encoding.UTF8.GetBytes(Window), "w.obj", 1000, 240, 3000, 0, 0, ref message));
            Assert.Equal("窗体超出墙体范围", message);

            // Nor a 1500 high frame set 1600 up a 3000 high wall.
            message = "";
            Assert.False(process.CreateModelObjWithSerialize(Encoding.UTF8.GetBytes(Window), "w.obj", 2000, 240, 3000, 0, 1600, ref message));
            Assert.Equal("窗体超出墙体范围", message);

            message = "";
            Assert.False(process.CreateModelObjWithSerialize(Encoding.UTF8.GetBytes("not a window"), "w.obj", 2000, 240, 3000, 0, 0, ref message));
            Assert.Equal("打开窗型失败", message);
        }

        [Fact]
        public void FrameBarsTakeTheSeriesProfilesAndAreCutToLength()
        {
            string dir = Path.Combine(Path.GetTempPath(), "td2door" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string oldBase = ModelHelper.DxfFolderBase, oldCustomer = ModelHelper.CustomerDxfFolder;
            try
            {
                // Profile 101 (frame, kinds 1) 60 wide and 70 deep; profile 102 (sill, kind 2) 80 wide, 70 deep.
                WriteProfile(dir, "p101", 60, 70);
                WriteProfile(dir, "p102", 80, 70);
                var ds = new DataSet();
                DataTable dxf = ds.Tables.Add("DTDxf");
                foreach (string c in new[] { "MaterialID", "MaterialType", "DxfFile", "IniFile", "StructType" }) dxf.Columns.Add(c);
                dxf.Rows.Add("101", "0", "p101.dxf", "p101.ini", "1");
                dxf.Rows.Add("102", "0", "p102.dxf", "p102.ini", "2");
                DataTable st = ds.Tables.Add("DTStruct");
                foreach (string c in new[] { "MaterialID", "DxfFile", "IniFile", "StructType" }) st.Columns.Add(c);
                DataTable node = ds.Tables.Add("DTDxfNode");
                foreach (string c in new[] { "MainMaterialID", "SubMaterialID", "NodeType", "DxfSplitType", "DxfNodeFile" }) node.Columns.Add(c);
                var xml = new StringWriter();
                ds.WriteXml(xml, XmlWriteMode.WriteSchema);
                string config = Path.Combine(dir, "2-0");
                File.WriteAllText(config, CommonFuntion.Zip(Base64.ToBase64(Encoding.UTF8.GetBytes(xml.ToString()))));
                ModelHelper.DxfFolderBase = "";
                ModelHelper.CustomerDxfFolder = dir;

                var page = new DoorPage();
                page.Load(new MemoryStream(Encoding.UTF8.GetBytes(Window)));
                DoorFrame frame = (DoorFrame)page.ChildItems[0];
                new DxfHelper(enDoorStructSeriesType.Normal, frame, config);
                page.ReapplyFrameParms(frame);
                var data = (DoorStructData)page.ComputeMeterial();

                DataRow[] bars = data.FrameUnitData.Select("", "Location");
                Assert.Equal(new[] { "Bottom:102:1200", "Left:101:1500", "Right:101:1440", "Top:101:1200" },
                    bars.Select(r => r["Location"] + ":" + r["MaterialID"] + ":" + r["Length"]).ToArray());
                Assert.All(frame.Segments, s => Assert.Equal(70f, s.Thickness));
                // The sill's face is its profile's width: the bars' inner outline stands 80 above the frame bottom.
                Assert.Equal(1420f, frame.Segments.Single(s => s.SegmentLocation == enItemLocation.Bottom).SegmentSide.StartPointInner.Y, 2);

                DataRow[] corners = data.LapData.Select("LinkType = 'Butt'");
                Assert.Single(corners);
                Assert.Equal(4, data.LapData.Rows.Count);
            }
            finally
            {
                ModelHelper.DxfFolderBase = oldBase;
                ModelHelper.CustomerDxfFolder = oldCustomer;
                Directory.Delete(dir, true);
            }
        }

        private static void WriteProfile(string dir, string name, double bodyWidth, double height)
        {
            File.WriteAllText(Path.Combine(dir, name + ".dxf"), "");
            File.WriteAllText(Path.Combine(dir, name + ".ini"), CommonFuntion.Zip("BW=" + bodyWidth + "\r\nH=" + height + "\r\nW=" + bodyWidth + "\r\n"));
        }
    }
}
