using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;
using ZalveZa.BaseType;
using ZalveZa.DoorDesign;
using ZalveZa.TD;
using ZalveZa.UIControl;
using ZalveZa.WP.Controls.DrawData;
using ZalveZa.WP.Controls.DrawWindow;
using ZalveZa.WP.Controls.Handler;

namespace Tests.Client
{
    /// <summary>
    /// WP's door design frame (frmDesignFrame), the one screen that opens TD's model forms. No file opens the frame,
    /// so it is built as its (StringDict) constructor is meant to be called and shown as a dialog page is
    /// (PreShowPage, then loaded in its host). Registering the master view builds the design's model for it and
    /// takes the master window out of drawing; the 3-D command opens TD's model form on the design, whose frame
    /// TD builds from its series' profile drawing.
    /// </summary>
    public class TDDesignFrameTests
    {
        private const string Window =
            "<DoorPage Version=\"1\"><DoorFrame Name=\"框\" FrameComboName=\"D1\" Left=\"0\" Top=\"0\" Width=\"1200\" Height=\"1500\">"
            + "<FrameSegment SegmentLocation=\"Top\" StructType=\"1\" />"
            + "<FrameSegment SegmentLocation=\"Right\" StructType=\"1\" />"
            + "<FrameSegment SegmentLocation=\"Bottom\" StructType=\"1\" />"
            + "<FrameSegment SegmentLocation=\"Left\" StructType=\"1\" />"
            + "</DoorFrame></DoorPage>";

        [Fact]
        public void MasterViewIsRegisteredAndTheDesignOpensAsATDModel()
        {
            string dir = Path.Combine(Path.GetTempPath(), "td7frame" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string oldDir = Environment.CurrentDirectory, oldBase = ModelHelper.DxfFolderBase, oldCustomer = ModelHelper.CustomerDxfFolder, oldDll = ModelHelper.DLLPath;
            string controlDll = dir + @"\x64\devDept.Eyeshot.Control.x64.dll";
            try
            {
                // The plain series' profile configuration: profile 101, 60 wide and 70 deep, for every bar.
                File.WriteAllText(Path.Combine(dir, "p101.ini"), CommonFuntion.Zip("BW=60\r\nH=70\r\nW=60\r\n"));
                // Its drawing: a 60 x 70 rectangle of lines. TD reads it through the CAD control assembly it loads
                // from beside its own (the stand-in's reader; the path is written as on Windows).
                File.WriteAllText(Path.Combine(dir, "p101.dxf"), string.Join("\n", new[] { "0,0,60,0", "60,0,60,70", "60,70,0,70", "0,70,0,0" }
                    .Select(l => l.Split(',')).Select(p => "0\nLINE\n10\n" + p[0] + "\n20\n" + p[1] + "\n11\n" + p[2] + "\n21\n" + p[3])) + "\n0\nEOF\n");
                File.Copy(typeof(devDept.Eyeshot.ViewportLayout).Assembly.Location, controlDll);
                ModelHelper.DLLPath = Path.Combine(dir, "ZalveZa.dll");
                var ds = new DataSet();
                DataTable dxf = ds.Tables.Add("DTDxf");
                foreach (string c in new[] { "MaterialID", "MaterialType", "DxfFile", "IniFile", "StructType" }) dxf.Columns.Add(c);
                dxf.Rows.Add("101", "0", "p101.dxf", "p101.ini", "1");
                DataTable st = ds.Tables.Add("DTStruct");
                foreach (string c in new[] { "MaterialID", "DxfFile", "IniFile", "StructType" }) st.Columns.Add(c);
                DataTable node = ds.Tables.Add("DTDxfNode");
                foreach (string c in new[] { "MainMaterialID", "SubMaterialID", "NodeType", "DxfSplitType", "DxfNodeFile" }) node.Columns.Add(c);
                var xml = new StringWriter();
                ds.WriteXml(xml, XmlWriteMode.WriteSchema);
                File.WriteAllText(Path.Combine(dir, "2-1"), CommonFuntion.Zip(Base64.ToBase64(Encoding.UTF8.GetBytes(xml.ToString()))));
                Environment.CurrentDirectory = dir;
                ModelHelper.DxfFolderBase = "";
                ModelHelper.CustomerDxfFolder = dir;

                using (var host = new Form())
                {
                    var frame = new frmDesignFrame(new StringDict());
                    frame.PreShowPage();
                    DesignDataHelper.instance.Design.LoadXml(Window);
                    host.Controls.Add(frame);
                    host.Show();

                    Assert.Equal(DialogResult.OK, frame.DialogResultT);
                    ToolStripItem[] commands = frame.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().ToArray();
                    // Without a registered view there is no model to show.
                    commands.Single(i => i.Text == "三维").PerformClick();
                    Assert.Empty(Application.OpenForms.OfType<Model3DView>());

                    commands.Single(i => i.Text == "主视图").PerformClick();
                    Assert.False(GlobalData.enableDrawWindow.Master.Enabled);
                    Assert.True(GlobalData.enableDrawWindow.Front.Enabled);

                    commands.Single(i => i.Text == "三维").PerformClick();
                    Model3DView view = Application.OpenForms.OfType<Model3DView>().Single();
                    try
                    {
                        Assert.Equal(350, view.Width);
                        // The design's frame is built by TD into its model item: four bars, each the profile's 60 x 70
                        // section along its side of the 1200 x 1500 frame, shown in the form's view.
                        DoorFrame door = (DoorFrame)view.DoorPage.ChildItems.Cast<DoorItem>().Single();
                        TDDoorItem built = view.Process.FrameDxfHelper[door].ModelItems.Single();
                        Assert.Same(door, built.FromItem);
                        Assert.Equal(new[] { "FrameTop0 1200x70x60", "FrameRight0 60x70x1500", "FrameBottom0 1200x70x60", "FrameLeft0 60x70x1500" },
                            built.ChildItems.Cast<TDDoorItem>().Select(b => b.Name + " " + Size(b.ItemEntitys.Single())).ToArray());
                        Assert.Equal(4, view.viewportLayout1.Entities.Count);
                        Assert.Same(DesignDataHelper.instance.Design.DocumentElement, view.Controls.OfType<Model2DView>().Single().PartElement);
                    }
                    finally
                    {
                        view.Dispose();
                    }
                }
            }
            finally
            {
                Environment.CurrentDirectory = oldDir;
                ModelHelper.DxfFolderBase = oldBase;
                ModelHelper.CustomerDxfFolder = oldCustomer;
                ModelHelper.DLLPath = oldDll;
                File.Delete(controlDll);
                Directory.Delete(dir, true);
            }
        }

        private static string Size(devDept.Eyeshot.Entities.Entity e)
        {
            return Math.Round(e.BoxSize.X) + "x" + Math.Round(e.BoxSize.Y) + "x" + Math.Round(e.BoxSize.Z);
        }
    }
}
