using System.Drawing;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using Xunit;
using ZalveZa.TD;
using ZalveZa.TD.BuildDesigner.Serialize;
using ZalveZa.TD.BuildDesigner.Utils;

namespace Tests.TD
{
    /// <summary>
    /// The house designer's model snapshot (BuildPage.HouseModelSerialize) read back into a viewport by
    /// XmlReader.ReadXMLStr, and the designer's layers (TDLayerIndex).
    /// </summary>
    public class HouseModelXmlTests
    {
        private const string Common = "<ColorMethod>1</ColorMethod><Color><R>255</R><G>0</G><B>0</B><A>255</A></Color>"
            + "<LineWeight>2</LineWeight><Visible>True</Visible>";

        private static string P(string name, double x, double y, double z) => $"<{name}><X>{x}</X><Y>{y}</Y><Z>{z}</Z></{name}>";

        private static string XyPlane => "<Plane>" + P("Origin", 0, 0, 0) + P("VectorX", 1, 0, 0) + P("VectorY", 0, 1, 0) + "</Plane>";

        [Fact]
        public void ModelSnapshotLoadsMaterialsAndEntities()
        {
            string solid = "<Solid><SolidType>0</SolidType><Mapping /><SolidPortions count=\"1\"><SolidPortion>"
                + "<EdgeDatas count=\"4\">"
                + Edge(0, 1, 3, 1) + Edge(1, 2, 0, 2) + Edge(2, 3, 1, 3) + Edge(3, 0, 2, 0)
                + "</EdgeDatas><Faces count=\"1\"><Face><FaceLabel>0</FaceLabel><FaceContour>0</FaceContour></Face></Faces>"
                + "<Cycles count=\"1\"><Cycle><FirstEdge>0</FirstEdge><NextContour>-1</NextContour></Cycle></Cycles>"
                + "<Vertices>" + P("Point3D", 0, 0, 0) + P("Point3D", 300, 0, 0) + P("Point3D", 300, 0, 200) + P("Point3D", 0, 0, 200) + "</Vertices>"
                + "<Id>0</Id></SolidPortion></SolidPortions>" + Common + "<MaterialName>MyGlass</MaterialName><BuildItemName>面01 </BuildItemName></Solid>";
            string xml = "<ViewportLayout><Materials><Material><Name>MyGlass</Name>"
                + "<Ambient><R>100</R><G>100</G><B>100</B><A>255</A></Ambient><Diffuse><R>10</R><G>20</G><B>30</B><A>128</A></Diffuse>"
                + "<Specular><R>0</R><G>0</G><B>0</B><A>255</A></Specular><Minify>0</Minify><Description></Description>"
                + "<Shininess>1</Shininess><Environment>0.25</Environment></Material></Materials><Entities>"
                + "<Line>" + P("StartPoint", 0, 0, 0) + P("EndPoint", 300, 400, 0) + Common + "<BuildItemName>线01</BuildItemName></Line>"
                + "<Arc><Radius>100</Radius>" + P("Center", 0, 0, 0) + XyPlane + "<Domain><t0>0</t0><t1>1.5707963267948966</t1></Domain>" + Common + "</Arc>"
                + solid
                + "<Line>" + P("StartPoint", 0, 0, 0) + "<EndPoint><X>oops</X><Y>0</Y><Z>0</Z></EndPoint>" + Common + "</Line>"
                + "</Entities></ViewportLayout>";

            var view = new ViewportLayout();
            XmlReader.ReadXMLStr(view, xml);

            Material glass = view.Materials["MyGlass"];
            Assert.Equal(Color.FromArgb(128, 10, 20, 30), glass.Diffuse);
            Assert.Equal(0.25f, glass.Environment);

            Assert.Equal(4, view.Entities.Count);
            var line = (Line)view.Entities[0];
            Assert.Equal(500, line.Length(), 6);
            Assert.Equal(Color.FromArgb(255, 255, 0, 0), line.Color);
            Assert.Equal(colorMethodType.byEntity, line.ColorMethod);
            Assert.Equal("线01", line.EntityData);

            var arc = (Arc)view.Entities[1];
            Assert.Equal(100 * System.Math.PI / 2, arc.Length(), 6);
            Assert.Equal(0, arc.EndPoint.X, 6);
            Assert.Equal(100, arc.EndPoint.Y, 6);

            var face = (Solid)view.Entities[2];
            Assert.Equal(300 * 200, face.Area, 6);
            Assert.Equal("MyGlass", face.MaterialName);
            Assert.Equal("面01", face.EntityData);

            // an entity that cannot be read is kept as an empty slot; the rest of the model still loads
            Assert.Null(view.Entities[3]);
        }

        private static string Edge(int begin, int end, int previous, int next)
            => $"<EdgeData><Type>0</Type><BeginVertex>{begin}</BeginVertex><EndVertex>{end}</EndVertex><PreviousEdge>{previous}</PreviousEdge>"
               + $"<NextEdge>{next}</NextEdge><PreviousFace>0</PreviousFace><NextFace>-1</NextFace><Angle>0</Angle></EdgeData>";

        [Fact]
        public void LayersAreRegisteredOnceAndClearedByIndex()
        {
            var view = new ViewportLayout();
            TDLayerIndex.InitLayers(view);
            int count = view.Layers.Count;
            TDLayerIndex.InitLayers(view);
            Assert.Equal(count, view.Layers.Count);
            Assert.Equal(System.Enum.GetNames(typeof(enTDLayerIndex)).Length, count);

            int faces = (int)enTDLayerIndex.HouseSideFace;
            Entity Add(int layer) { var e = new Line(new Point3D(0, 0, 0), new Point3D(1, 0, 0)); view.Entities.Add(e, layer); return e; }
            Entity keep0 = Add(0);
            Add(faces);
            Add(faces);
            Entity keepTop = Add((int)enTDLayerIndex.HouseTopFace);
            Add(faces);

            TDLayerIndex.RemoveWithLayerIndex(view, enTDLayerIndex.HouseSideFace);
            Assert.Equal(new[] { keep0, keepTop }, view.Entities.ToArray());

            // the base layer is never cleared
            TDLayerIndex.RemoveWithLayerIndex(view, enTDLayerIndex.Layer0);
            Assert.Equal(2, view.Entities.Count);
        }
    }
}
