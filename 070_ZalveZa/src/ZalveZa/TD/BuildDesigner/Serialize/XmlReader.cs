/*
 * Rebuilds the materials and entities of an Eyeshot viewport from XML, read either from a file
 * path (ReadXML) or from a string (ReadXMLStr). Both entry points add every child of the root's
 * Materials element as a named material, and then add each child of Entities as an entity. This
 * puts the names in place before entities refer to them through MaterialName. LoadEntity
 * dispatches on the element name to per-type loaders. These read geometry through shared point,
 * vector, plane, interval and color helpers, then call ApplyEntityData for the common entity
 * properties. Floating-point text is parsed with the invariant culture, so "1.5" means one and a
 * half on any machine.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Drawing;
using System.Xml.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using ZalveZa.TD.BuildDesigner.Serialize;
using System.Runtime.CompilerServices;

namespace ZalveZa.TD.BuildDesigner.Serialize
{

    /// <summary>
    /// Holds only a path. The loading logic is static, and the instance method merely opens the
    /// file and runs the same material-then-entity sequence as ReadXMLStr.
    /// </summary>
    public class XmlReader
    {
        /// <summary>
        /// Read only by ReadXML. The static entry points and loaders never touch it.
        /// </summary>
        readonly string fileName;

        /// <summary>
        /// Stores the path without checking it. A null path is rejected later by ReadXML, and a
        /// path to a missing file fails when XDocument.Load runs.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public XmlReader(string fileName)
        {
            //full path to file
            this.fileName = fileName;
        }

        /// <summary>
        /// Loads the document at fileName and appends its contents to the viewport's existing
        /// Materials and Entities collections; it does not clear either collection first. A
        /// document without a Materials or Entities element under the root throws a
        /// NullReferenceException, because Element returns null.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void ReadXML(ViewportLayout v)
        {
            // The null check happens before any file access, so nothing is added to the viewport
            // when the path is null.
            if (fileName == null)
                throw new ApplicationException("File not found: " + fileName);

            XDocument doc = XDocument.Load(fileName);

            // Materials are loaded first so that any MaterialName assigned by ApplyEntityData
            // already matches a registered material.
            foreach (XElement xMaterial in doc.Root.Element("Materials").Elements())
            {
                string name;
                // The key under which the material is registered comes from the material's Name
                // child, returned through the out parameter.
                Material material = LoadMaterial(xMaterial, out name);
                v.Materials.Add(name, material);
            }

            foreach (XElement xEntity in doc.Root.Element("Entities").Elements())
            {
                // LoadEntity returns null for an element name it does not handle, or when any
                // loader throws, and that return value is passed to Add as it is.
                v.Entities.Add(LoadEntity(xEntity));
            }
        }

        /// <summary>
        /// Does the same work as ReadXML, but takes the XML text directly and needs no instance.
        /// The string is parsed into an XmlDocument and then converted to an XDocument for the
        /// shared loaders.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void ReadXMLStr(ViewportLayout v, string strXml)
        {
            XDocument doc;

            XmlDocument xmldocument = new XmlDocument();
            // With no resolver, the XmlDocument does not fetch external DTDs or entities
            // referenced by the string while parsing.
            xmldocument.XmlResolver = null;
            xmldocument.LoadXml(strXml);

            using (XmlNodeReader reader = new XmlNodeReader(xmldocument))
            {
                // MoveToContent skips the XML declaration, comments and whitespace, so that
                // XDocument.Load starts at the root element.
                reader.MoveToContent();
                doc = XDocument.Load(reader);
            }

            foreach (XElement xMaterial in doc.Root.Element("Materials").Elements())
            {
                string name;
                Material material = LoadMaterial(xMaterial, out name);
                v.Materials.Add(name, material);
            }

            // Entities are added after every material exists, matching the order used in ReadXML.
            foreach (XElement x in doc.Root.Element("Entities").Elements())
            {
                v.Entities.Add(LoadEntity(x));
            }
        }

        /// <summary>
        /// Builds one Material from the child elements Name, Ambient, Diffuse, Specular,
        /// Description, Shininess and Environment, all of which are required. Texture and
        /// ReflectionImage are optional. If any required child is missing, a NullReferenceException
        /// is thrown; because nothing catches it here, it aborts the whole read.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static Material LoadMaterial(XElement xMaterial, out string name)
        {
            System.Drawing.Image texture = null;
            System.Drawing.Image reflectionImage = null;

            name = xMaterial.Element("Name").Value;

            System.Drawing.Color ambientMaterial = ParseColor(xMaterial.Element("Ambient"));
            System.Drawing.Color diffuse = ParseColor(xMaterial.Element("Diffuse"));
            System.Drawing.Color specular = ParseColor(xMaterial.Element("Specular"));
            string text = xMaterial.Element("Description").Value;
            // Shininess is parsed directly as a float, while Environment is parsed as a double and
            // narrowed to float. For example, "0.35" becomes 0.35f in both cases.
            float shininess = float.Parse(xMaterial.Element("Shininess").Value, NumberStyles.Float, CultureInfo.InvariantCulture);
            float envReflection = (float)double.Parse(xMaterial.Element("Environment").Value, NumberStyles.Float, CultureInfo.InvariantCulture);

            // A reflection image is only looked for inside this branch, so a ReflectionImage
            // element is ignored when no Texture element is present.
            if (xMaterial.Element("Texture") != null)
            {
                Convert.ToInt32(xMaterial.Element("Texture").Element("Length").Value);
                // Bytes holds Base64 text that is decoded into an in-memory image. The
                // MemoryStream is not disposed, because a GDI+ image created from a stream needs
                // that stream for as long as the image lives.
                texture = Image.FromStream(new MemoryStream(Convert.FromBase64String(xMaterial.Element("Texture").Element("Bytes").Value)));
                if (xMaterial.Element("ReflectionImage") != null)
                {
                    Convert.ToInt32(xMaterial.Element("ReflectionImage").Element("Length").Value);
                    reflectionImage = Image.FromStream(new MemoryStream(Convert.FromBase64String(xMaterial.Element("ReflectionImage").Element("Bytes").Value)));
                }
            }

            return new Material(ambientMaterial, diffuse, specular, shininess, envReflection, texture, reflectionImage);
        }

        /// <summary>
        /// Maps the element's local name to a loader. Because XName.ToString includes a namespace
        /// in braces, for example "{ns}Line", only elements without a namespace match a case. Any
        /// exception thrown by a loader is swallowed, so one malformed entity yields null instead
        /// of stopping the load.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static Entity LoadEntity(XElement xEntity)
        {
            try
            {
                switch (xEntity.Name.ToString())
                {
                    case "Line":
                        return LoadLine(xEntity);
                    case "Circle":
                        return LoadCircle(xEntity);
                    case "Arc":
                        return LoadArc(xEntity);
                    case "LinearDim":
                        return LoadLinearDim(xEntity);
                    case "Mesh":
                        return LoadMesh(xEntity);
                    case "Solid":
                        return LoadSolid(xEntity);
                    case "Solid3D":
                        return LoadSolid3D(xEntity);
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Creates a line from the StartPoint and EndPoint children, then applies the shared entity
        /// properties. LoadCurve also uses this loader for Solid3D edges, so those edge elements
        /// must carry the same required entity fields.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static Line LoadLine(XElement xLine)
        {
            Line line = new Line(LoadPoint3D(xLine.Element("StartPoint")), LoadPoint3D(xLine.Element("EndPoint")));

            ApplyEntityData(line, xLine);

            return line;
        }

        /// <summary>
        /// Reads Radius, Center and Plane, then applies the shared entity data. A missing child
        /// throws, and LoadEntity turns that into a null entity.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static Circle LoadCircle(XElement xCircle)
        {
            double radius = double.Parse(xCircle.Element("Radius").Value, NumberStyles.Float, CultureInfo.InvariantCulture);
            Point3D center = LoadPoint3D(xCircle.Element("Center"));
            Circle circle = new Circle(LoadPlane(xCircle.Element("Plane")), center, radius);
            ApplyEntityData(circle, xCircle);
            return circle;
        }

        /// <summary>
        /// Like LoadCircle, but it also reads a Domain interval whose t0 and t1 are passed as the
        /// arc's last two constructor arguments. For example, t0=0 and t1=1.5708 are handed over
        /// unchanged.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static Entity LoadArc(XElement xArc)
        {
            double radius = double.Parse(xArc.Element("Radius").Value, NumberStyles.Float, CultureInfo.InvariantCulture);
            Point3D center = LoadPoint3D(xArc.Element("Center"));

            var plane = LoadPlane(xArc.Element("Plane"));
            var domain = LoadInterval(xArc.Element("Domain"));

            Arc arc = new Arc(plane, center, radius, domain.t0, domain.t1);
            ApplyEntityData(arc, xArc);
            return arc;
        }

        /// <summary>
        /// Reads the plane, the two ExtLine points, the DimLinePosition point and a Height value,
        /// and passes them to the LinearDim constructor in that order.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static Entity LoadLinearDim(XElement xLinearDim)
        {
            Plane plane = LoadPlane(xLinearDim.Element("Plane"));
            Point3D extLine1 = LoadPoint3D(xLinearDim.Element("ExtLine1"));
            Point3D extLine2 = LoadPoint3D(xLinearDim.Element("ExtLine2"));
            Point3D dimLinePosition = LoadPoint3D(xLinearDim.Element("DimLinePosition"));
            double height = double.Parse(xLinearDim.Element("Height").Value, NumberStyles.Float, CultureInfo.InvariantCulture);

            LinearDim linearDim = new LinearDim(plane, extLine1, extLine2, dimLinePosition, height);
            ApplyEntityData(linearDim, xLinearDim);

            return linearDim;
        }

        /// <summary>
        /// Reads the t0 and t1 children as invariant-culture doubles. It does not check that t0 is
        /// less than t1.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static Interval LoadInterval(XElement xInterval)
        {
            double t0 = double.Parse(xInterval.Element("t0").Value, NumberStyles.Float, CultureInfo.InvariantCulture);
            return new Interval(t0, double.Parse(xInterval.Element("t1").Value, NumberStyles.Float, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Builds a plane from the Origin point and the VectorX and VectorY vectors. The surface
        /// loaders below take the plane's Z axis from the resulting Plane object, not from the XML.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static Plane LoadPlane(XElement xPlane)
        {
            Point3D origin = LoadPoint3D(xPlane.Element("Origin"));

            Vector3D axisX = LoadVector3D(xPlane.Element("VectorX"));

            Vector3D axisY = LoadVector3D(xPlane.Element("VectorY"));

            Plane plane = new Plane(origin, axisX, axisY);

            return plane;
        }

        /// <summary>
        /// Reads integer A, R, G and B children; for example A=255, R=0, G=128, B=255 gives an
        /// opaque color. Color.FromArgb throws ArgumentException for any component outside 0–255.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static System.Drawing.Color ParseColor(XElement xElement)
        {
            int red = Convert.ToInt32(xElement.Element("R").Value);
            int green = Convert.ToInt32(xElement.Element("G").Value);
            int blue = Convert.ToInt32(xElement.Element("B").Value);

            return System.Drawing.Color.FromArgb(Convert.ToInt32(xElement.Element("A").Value), red, green, blue);
        }

        /// <summary>
        /// Reads the X, Y and Z children as invariant-culture doubles. A missing child throws a
        /// NullReferenceException, and unparsable text throws a FormatException.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static Vector3D LoadVector3D(XElement xVector)
        {
            double x = double.Parse(xVector.Element("X").Value, NumberStyles.Float, CultureInfo.InvariantCulture);

            double y = double.Parse(xVector.Element("Y").Value, NumberStyles.Float, CultureInfo.InvariantCulture);

            double z = double.Parse(xVector.Element("Z").Value, NumberStyles.Float, CultureInfo.InvariantCulture);

            return new Vector3D(x, y, z);
        }

        /// <summary>
        /// Uses the same X, Y and Z layout as LoadVector3D. Vertex lists in meshes and solids are
        /// read through this helper in document order, and that order defines the indices that
        /// triangles and edges refer to.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static Point3D LoadPoint3D(XElement xPoint)
        {
            double x = double.Parse(xPoint.Element("X").Value, NumberStyles.Float, CultureInfo.InvariantCulture);

            double y = double.Parse(xPoint.Element("Y").Value, NumberStyles.Float, CultureInfo.InvariantCulture);

            double z = double.Parse(xPoint.Element("Z").Value, NumberStyles.Float, CultureInfo.InvariantCulture);

            return new Point3D(x, y, z);
        }

        /// <summary>
        /// Reads the X and Y children as floats. LoadMesh uses it for texture coordinates.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static System.Drawing.PointF LoadPointF(XElement xPointF)
        {
            float x = float.Parse(xPointF.Element("X").Value, NumberStyles.Float, CultureInfo.InvariantCulture);
            float y = float.Parse(xPointF.Element("Y").Value, NumberStyles.Float, CultureInfo.InvariantCulture);

            return new System.Drawing.PointF(x, y);
        }

        /// <summary>
        /// Copies the properties common to every entity. ColorMethod, Color, LineWeight and Visible
        /// are required. MaterialName, GroupIndex, PatternValue and BuildItemName are applied only
        /// when present, so a missing optional element leaves the entity's constructor default in
        /// place.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static void ApplyEntityData(Entity e, XElement xEntity)
        {
            // The value is narrowed to a byte before the enum cast, so only its low eight bits
            // survive. For example, 257 becomes 1.
            e.ColorMethod = (colorMethodType)(byte)Convert.ToInt32(xEntity.Element("ColorMethod").Value);
            e.Color = ParseColor(xEntity.Element("Color"));

            if (xEntity.Element("MaterialName") != null)
                e.MaterialName = Convert.ToString(xEntity.Element("MaterialName").Value);

            e.LineWeight = float.Parse(xEntity.Element("LineWeight").Value, NumberStyles.Float, CultureInfo.InvariantCulture);
            // Convert.ToBoolean accepts "True" or "false" in any letter case, but throws a
            // FormatException for text such as "1".
            e.Visible = Convert.ToBoolean(xEntity.Element("Visible").Value);

            if (xEntity.Element("GroupIndex") != null)
                e.GroupIndex = Convert.ToInt32(xEntity.Element("GroupIndex").Value);

            // Each child of PatternValue contributes one float, in document order. An empty
            // PatternValue element produces an empty pattern array rather than leaving the pattern
            // unset.
            if (xEntity.Element("PatternValue") != null)
            {
                List<float> pattern = new List<float>();
                foreach (XElement xValue in xEntity.Element("PatternValue").Elements())
                {
                    pattern.Add(float.Parse(xValue.Value, NumberStyles.Float, CultureInfo.InvariantCulture));
                }
                e.LineTypePattern = pattern.ToArray();
            }

            // Only trailing whitespace is removed. "Door  " is stored as "Door", while a value of
            // only spaces passes the empty check and is stored as an empty string.
            if (xEntity.Element("BuildItemName") != null && xEntity.Element("BuildItemName").Value != "")
            {
                e.EntityData = xEntity.Element("BuildItemName").Value.TrimEnd();
            }
        }

        /// <summary>
        /// Reads NatureType first, because it decides which triangle class ConvertTriangle builds
        /// for every element under Triangles. Vertices and triangles are required. When
        /// TextureCoordinates is absent, the mesh gets an empty coordinate array.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static Entity LoadMesh(XElement xMesh)
        {
            Mesh.natureType type = (Mesh.natureType)Convert.ToInt32(xMesh.Element("NatureType").Value);
            Mesh.edgeStyleType edgeStyle = (Mesh.edgeStyleType)Convert.ToInt32(xMesh.Element("EdgeStyle").Value);

            List<Point3D> list = new List<Point3D>();
            foreach (XElement current2 in xMesh.Element("Vertices").Elements())
            {
                list.Add(LoadPoint3D(current2));
            }

            List<IndexTriangle> list3 = new List<IndexTriangle>();
            foreach (XElement current in xMesh.Element("Triangles").Elements())
            {
                list3.Add(ConvertTriangle(type, current));
            }

            List<System.Drawing.PointF> list4 = new List<System.Drawing.PointF>();
            if (xMesh.Element("TextureCoordinates") != null)
            {
                foreach (XElement current4 in xMesh.Element("TextureCoordinates").Elements())
                {
                    list4.Add(LoadPointF(current4));
                }
            }

            var mesh = new Mesh(type, edgeStyle);

            // The arrays are assigned after construction, in the order triangles, vertices, then
            // texture coordinates. The triangle indices are plain integers from the XML and are
            // not checked against the vertex count here.
            mesh.Triangles = list3.ToArray();
            mesh.Vertices = list.ToArray();
            mesh.TextureCoords = list4.ToArray();

            ApplyEntityData(mesh, xMesh);

            return mesh;
        }

        /// <summary>
        /// Plain and MulticolorPlain share the plain IndexTriangle reader, and Smooth and
        /// MulticolorSmooth share the SmoothTriangle reader. Any other nature value yields null,
        /// which is stored in the triangle list.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static IndexTriangle ConvertTriangle(Mesh.natureType mt, XElement xTriangle)
        {
            switch (mt)
            {
                case Mesh.natureType.Plain:
                case Mesh.natureType.MulticolorPlain:
                    return LoadIndexTriangle(xTriangle);
                case Mesh.natureType.ColorPlain:
                    return LoadColorTriangle(xTriangle);
                case Mesh.natureType.RichPlain:
                    return LoadRichTriangle(xTriangle);
                case Mesh.natureType.Smooth:
                case Mesh.natureType.MulticolorSmooth:
                    return LoadSmoothTriangle(xTriangle);
                case Mesh.natureType.ColorSmooth:
                    return LoadColorSmoothTriangle(xTriangle);
                case Mesh.natureType.RichSmooth:
                    return LoadRichSmoothTriangle(xTriangle);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reads nine required integers, three each from the V, N and T elements. Convert.ToInt32
        /// throws on non-numeric text, and LoadEntity turns that into a null entity.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static IndexTriangle LoadRichSmoothTriangle(XElement xTriangle)
        {
            RichSmoothTriangle richSmoothTriangle = new RichSmoothTriangle();

            richSmoothTriangle.V1 = Convert.ToInt32(xTriangle.Element("V1").Value);
            richSmoothTriangle.V2 = Convert.ToInt32(xTriangle.Element("V2").Value);
            richSmoothTriangle.V3 = Convert.ToInt32(xTriangle.Element("V3").Value);
            richSmoothTriangle.N1 = Convert.ToInt32(xTriangle.Element("N1").Value);
            richSmoothTriangle.N2 = Convert.ToInt32(xTriangle.Element("N2").Value);
            richSmoothTriangle.N3 = Convert.ToInt32(xTriangle.Element("N3").Value);
            richSmoothTriangle.T1 = Convert.ToInt32(xTriangle.Element("T1").Value);
            richSmoothTriangle.T2 = Convert.ToInt32(xTriangle.Element("T2").Value);
            richSmoothTriangle.T3 = Convert.ToInt32(xTriangle.Element("T3").Value);

            return richSmoothTriangle;
        }

        /// <summary>
        /// Reads the V and N index triples plus R, G and B. Convert.ToByte throws an
        /// OverflowException for a component such as 300.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static IndexTriangle LoadColorSmoothTriangle(XElement xTriangle)
        {
            ColorSmoothTriangle colorSmoothTriangle = new ColorSmoothTriangle();

            colorSmoothTriangle.V1 = Convert.ToInt32(xTriangle.Element("V1").Value);
            colorSmoothTriangle.V2 = Convert.ToInt32(xTriangle.Element("V2").Value);
            colorSmoothTriangle.V3 = Convert.ToInt32(xTriangle.Element("V3").Value);
            colorSmoothTriangle.N1 = Convert.ToInt32(xTriangle.Element("N1").Value);
            colorSmoothTriangle.N2 = Convert.ToInt32(xTriangle.Element("N2").Value);
            colorSmoothTriangle.N3 = Convert.ToInt32(xTriangle.Element("N3").Value);
            colorSmoothTriangle.R = Convert.ToByte(xTriangle.Element("R").Value);
            colorSmoothTriangle.G = Convert.ToByte(xTriangle.Element("G").Value);
            colorSmoothTriangle.B = Convert.ToByte(xTriangle.Element("B").Value);
            return colorSmoothTriangle;
        }

        /// <summary>
        /// Reads the V and N index triples only. Any extra elements on the triangle are ignored.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static IndexTriangle LoadSmoothTriangle(XElement xTriangle)
        {
            SmoothTriangle smoothTriangle = new SmoothTriangle();
            smoothTriangle.V1 = Convert.ToInt32(xTriangle.Element("V1").Value);
            smoothTriangle.V2 = Convert.ToInt32(xTriangle.Element("V2").Value);
            smoothTriangle.V3 = Convert.ToInt32(xTriangle.Element("V3").Value);
            smoothTriangle.N1 = Convert.ToInt32(xTriangle.Element("N1").Value);
            smoothTriangle.N2 = Convert.ToInt32(xTriangle.Element("N2").Value);
            smoothTriangle.N3 = Convert.ToInt32(xTriangle.Element("N3").Value);

            return smoothTriangle;
        }

        /// <summary>
        /// Reads the V and T index triples; color and N children are not read.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static IndexTriangle LoadRichTriangle(XElement xTriangle)
        {
            RichTriangle richTriangle = new RichTriangle();
            richTriangle.V1 = Convert.ToInt32(xTriangle.Element("V1").Value);
            richTriangle.V2 = Convert.ToInt32(xTriangle.Element("V2").Value);
            richTriangle.V3 = Convert.ToInt32(xTriangle.Element("V3").Value);
            richTriangle.T1 = Convert.ToInt32(xTriangle.Element("T1").Value);
            richTriangle.T2 = Convert.ToInt32(xTriangle.Element("T2").Value);
            richTriangle.T3 = Convert.ToInt32(xTriangle.Element("T3").Value);

            return richTriangle;
        }

        /// <summary>
        /// Reads the V index triple and one R, G, B color for the whole triangle, each limited to
        /// 0–255 by Convert.ToByte.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static IndexTriangle LoadColorTriangle(XElement xTriangle)
        {
            ColorTriangle colorTriangle = new ColorTriangle();
            colorTriangle.V1 = Convert.ToInt32(xTriangle.Element("V1").Value);
            colorTriangle.V2 = Convert.ToInt32(xTriangle.Element("V2").Value);
            colorTriangle.V3 = Convert.ToInt32(xTriangle.Element("V3").Value);
            colorTriangle.R = Convert.ToByte(xTriangle.Element("R").Value);
            colorTriangle.G = Convert.ToByte(xTriangle.Element("G").Value);
            colorTriangle.B = Convert.ToByte(xTriangle.Element("B").Value);

            return colorTriangle;
        }

        /// <summary>
        /// Reads only V1, V2 and V3, the minimum shape shared by all triangle kinds.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static IndexTriangle LoadIndexTriangle(XElement xTriangle)
        {
            IndexTriangle indexTriangle = new IndexTriangle();
            indexTriangle.V1 = Convert.ToInt32(xTriangle.Element("V1").Value);
            indexTriangle.V2 = Convert.ToInt32(xTriangle.Element("V2").Value);
            indexTriangle.V3 = Convert.ToInt32(xTriangle.Element("V3").Value);
            return indexTriangle;
        }

        /// <summary>
        /// Rebuilds a boundary-representation solid from SolidType, an optional texture mapping and
        /// a list of portions. Each portion carries edge data, faces, cycles, vertices and an Id.
        /// These records refer to each other by integer position, so the XML child order must be
        /// preserved exactly.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static Entity LoadSolid(XElement xSolid)
        {
            Solid.brepType solidType = (Solid.brepType)Convert.ToInt32(xSolid.Element("SolidType").Value);
            TextureMappingData textureMapping = null;

            // The Mapping element itself is required and throws when absent. Only its MappingMode
            // child decides whether a TextureMappingData is created; without MappingMode, the
            // solid gets a null mapping.
            if (xSolid.Element("Mapping").Element("MappingMode") != null)
            {
                textureMapping = new TextureMappingData(
                    (textureMappingType)Convert.ToInt32(xSolid.Element("Mapping").Element("MappingMode").Value),
                    double.Parse(xSolid.Element("Mapping").Element("ScaleX").Value, NumberStyles.Float, CultureInfo.InvariantCulture),
                    double.Parse(xSolid.Element("Mapping").Element("ScaleY").Value, NumberStyles.Float, CultureInfo.InvariantCulture),
                    LoadPoint3D(xSolid.Element("Mapping").Element("Min")),
                    LoadPoint3D(xSolid.Element("Mapping").Element("Max")));
            }

            List<Solid.Portion> list = new List<Solid.Portion>();
            foreach (XElement xElement in xSolid.Element("SolidPortions").Elements())
            {
                List<Solid.EdgeData> list2 = new List<Solid.EdgeData>();
                foreach (XElement xEdgeData in xElement.Element("EdgeDatas").Elements())
                {
                    list2.Add(LoadEdgeData(xEdgeData));
                }

                List<Solid.Face> list3 = new List<Solid.Face>();
                foreach (XElement xFace in xElement.Element("Faces").Elements())
                {
                    list3.Add(LoadFace(xFace));
                }

                List<Solid.Cycle> list4 = new List<Solid.Cycle>();
                foreach (XElement xCycle in xElement.Element("Cycles").Elements())
                {
                    list4.Add(LoadCycle(xCycle));
                }

                List<Point3D> list5 = new List<Point3D>();
                foreach (XElement xPoint3D in xElement.Element("Vertices").Elements())
                {
                    list5.Add(LoadPoint3D(xPoint3D));
                }

                // The Id is parsed with the invariant culture and handed to the portion unchanged.
                int id = int.Parse(xElement.Element("Id").Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
                Solid.Portion item2 = new Solid.Portion(list2.ToArray(), list3.ToArray(), list4.ToArray(), list5.ToArray(), id);

                list.Add(item2);
            }

            Solid solid = new Solid(solidType, textureMapping, (IList<Solid.Portion>)list.ToArray());
            ApplyEntityData(solid, xSolid);

            return solid;
        }

        /// <summary>
        /// Fills a default EdgeData struct with seven integer links and a float Angle. Because the
        /// struct is returned by value, the caller stores its own copy.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static Solid.EdgeData LoadEdgeData(XElement xEdgeData)
        {
            Solid.EdgeData edgeD = default(Solid.EdgeData);

            edgeD.Type = Convert.ToInt32(xEdgeData.Element("Type").Value);
            edgeD.BeginVertex = Convert.ToInt32(xEdgeData.Element("BeginVertex").Value);
            edgeD.EndVertex = Convert.ToInt32(xEdgeData.Element("EndVertex").Value);
            edgeD.PreviousEdge = Convert.ToInt32(xEdgeData.Element("PreviousEdge").Value);
            edgeD.NextEdge = Convert.ToInt32(xEdgeData.Element("NextEdge").Value);
            edgeD.PreviousFace = Convert.ToInt32(xEdgeData.Element("PreviousFace").Value);
            edgeD.NextFace = Convert.ToInt32(xEdgeData.Element("NextFace").Value);
            edgeD.Angle = float.Parse(xEdgeData.Element("Angle").Value, NumberStyles.Float, CultureInfo.InvariantCulture);

            return edgeD;
        }

        /// <summary>
        /// FirstContour is taken from the element named FaceContour, so the XML must use that name
        /// for this field.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static Solid.Face LoadFace(XElement xFace)
        {
            Solid.Face face = default(Solid.Face);
            face.FaceLabel = Convert.ToInt32(xFace.Element("FaceLabel").Value);
            face.FirstContour = Convert.ToInt32(xFace.Element("FaceContour").Value);

            return face;
        }

        /// <summary>
        /// Reads the FirstEdge and NextContour integers into a default Cycle struct.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static Solid.Cycle LoadCycle(XElement xCycle)
        {
            Solid.Cycle cycle = default(Solid.Cycle);
            cycle.FirstEdge = Convert.ToInt32(xCycle.Element("FirstEdge").Value);
            cycle.NextContour = Convert.ToInt32(xCycle.Element("NextContour").Value);

            return cycle;
        }

        /// <summary>
        /// Builds a Solid3D from its vertices, edges and faces. Each edge's first child element is
        /// its curve, and each face's first child element is its surface. Because the curve loaders
        /// call ApplyEntityData, every edge curve needs the required entity fields; if one fails,
        /// the whole Solid3D becomes null through LoadEntity's catch.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static Entity LoadSolid3D(XElement xSolid3D)
        {
            List<Point3D> list3 = new List<Point3D>();
            foreach (XElement xPoint3D in xSolid3D.Element("Vertices").Elements())
            {
                list3.Add(LoadPoint3D(xPoint3D));
            }

            List<Solid3D.Edge> list = new List<Solid3D.Edge>();
            foreach (XElement xEdge in xSolid3D.Element("Edges").Elements())
            {
                // The explicit int conversion of an XElement parses with XmlConvert rules and
                // throws an ArgumentNullException when StartPointIndex or EndPointIndex is
                // missing.
                list.Add(new Solid3D.Edge(LoadCurve(xEdge.Elements().First()), (int)xEdge.Element("StartPointIndex"), (int)xEdge.Element("EndPointIndex")));
            }

            List<Solid3D.Face> list2 = new List<Solid3D.Face>();
            foreach (XElement xFace in xSolid3D.Element("Faces").Elements())
            {
                // Loops are found by searching all descendants and taking the first element named
                // Loops. Sense must be "true" or "false" for bool.Parse.
                list2.Add(new Solid3D.Face(LoadAnalyticSurf(xFace.Elements().First()), LoadLoops(xFace.Descendants("Loops").First()), bool.Parse(xFace.Element("Sense").Value)));
            }

            // The fourth constructor argument is passed as an explicitly typed null.
            var solidd = new Solid3D(list3.ToArray(), list.ToArray(), list2.ToArray(), (Solid3D.Face[][])null);

            ApplyEntityData(solidd, xSolid3D);

            return solidd;
        }

        /// <summary>
        /// Accepts only Line, Circle and Arc elements, reusing the entity loaders. Any other name
        /// returns null rather than throwing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static ICurve LoadCurve(XElement xEntityBase)
        {
            switch (xEntityBase.Name.ToString())
            {
                case "Line":
                    return (ICurve)LoadLine(xEntityBase);
                case "Circle":
                    return (ICurve)LoadCircle(xEntityBase);
                case "Arc":
                    return (ICurve)LoadArc(xEntityBase);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Recognises PlanarSurf, CylindricalSurf and TabulatedSurf; any other surface name
        /// produces null for that face.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static AnalyticSurf LoadAnalyticSurf(XElement xSurf)
        {
            switch (xSurf.Name.ToString())
            {
                case "PlanarSurf":
                    return LoadPlanarSurf(xSurf);
                case "CylindricalSurf":
                    return LoadCylindricalSurf(xSurf);
                case "TabulatedSurf":
                    return LoadTabulatedSurf(xSurf);
                default:
                    return null;
            }
        }

        /// <summary>
        /// The first descendant in document order is read as the plane. The surface is built from
        /// that plane's origin, Z axis and X axis, plus a trailing 0.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static AnalyticSurf LoadPlanarSurf(XElement xSurf)
        {
            Plane plane = LoadPlane(xSurf.Descendants().First());
            return new PlanarSurf(plane.Origin, plane.AxisZ, plane.AxisX, 0);
        }

        /// <summary>
        /// Reads the plane the same way as the planar loader. The radius comes from a lowercase
        /// "radius" attribute on the surface element, not from a child element.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static AnalyticSurf LoadCylindricalSurf(XElement xSurf)
        {
            Plane plane = LoadPlane(xSurf.Descendants().First());
            double radius = double.Parse(xSurf.Attribute("radius").Value, NumberStyles.Float, CultureInfo.InvariantCulture);
            return new CylindricalSurf(plane.Origin, plane.AxisZ, plane.AxisX, radius, 0);
        }

        /// <summary>
        /// The first descendant is read as the curve. The Generatrix child is read as a point and
        /// copied into a vector with the same components; for example, (0, 0, 10) becomes the
        /// vector (0, 0, 10).
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static AnalyticSurf LoadTabulatedSurf(XElement xSurf)
        {
            ICurve curve1 = LoadCurve(xSurf.Descendants().First());
            Point3D generatrix = LoadPoint3D(xSurf.Element("Generatrix"));
            return new TabulatedSurf(curve1, new Vector3D(generatrix.X, generatrix.Y, generatrix.Z), 0);
        }

        /// <summary>
        /// Each child of Loops becomes one loop, with its own sense attribute. Every descendant of
        /// a loop, at any depth, is read as an oriented edge and must carry CurveIndex and sense
        /// attributes. CurveIndex is parsed with the current culture, while bool.Parse accepts only
        /// "true" or "false" in any letter case.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        static Solid3D.Loop[] LoadLoops(XElement xLoops)
        {
            List<Solid3D.Loop> list = new List<Solid3D.Loop>();

            foreach (XElement xLoop in xLoops.Elements())
            {
                List<Solid3D.OrientedEdge> list2 = new List<Solid3D.OrientedEdge>();
                foreach (XElement xOrientedEdge in xLoop.Descendants())
                {
                    int curveIndex = int.Parse(xOrientedEdge.Attribute("CurveIndex").Value);
                    bool sense = bool.Parse(xOrientedEdge.Attribute("sense").Value);
                    list2.Add(new Solid3D.OrientedEdge(curveIndex, sense));
                }
                list.Add(new Solid3D.Loop(list2.ToArray(), bool.Parse(xLoop.Attribute("sense").Value)));
            }

            return list.ToArray();
        }

    }
}
