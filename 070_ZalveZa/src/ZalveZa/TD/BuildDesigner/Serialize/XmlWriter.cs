/*
 * Turns an Eyeshot ViewportLayout into an XML tree and either saves it to a file or returns it as
 * a string. The output has a ViewportLayout root with a Materials list and an Entities list.
 * WriteElement dispatches each entity on its exact runtime type name to a per-type builder, and
 * each builder nests point, plane, interval, array and surface helpers before appending the shared
 * AddCommonData and AddBuildItemName fields. Every member apart from the stored file name is
 * static and stateless, so the helpers can be called in any order. Enums are written as their
 * integer values, and arrays carry a count attribute ahead of their children.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using ZalveZa.TD.BuildDesigner;

namespace ZalveZa.TD.BuildDesigner.Serialize
{
    /// <summary>
    /// Holds only the target path for WriteViewport; GetWriteViewportXml and all the element
    /// builders are static and need no instance.
    /// </summary>
    public class XmlWriter
    {
        /// <summary>
        /// Path handed to XDocument.Save in WriteViewport; it is set once in the constructor and
        /// never changed.
        /// </summary>
        private readonly string _fileName;

        /// <summary>
        /// Stores the path without checking it; WriteViewport is the first place that looks at it.
        /// </summary>
        public XmlWriter(string fileName)
        {
            _fileName = fileName;
        }
       
        #region WriteEyeshot
        /// <summary>
        /// Builds the Materials and Entities sections from the viewport in library iteration order
        /// and writes the whole document to _fileName. This builds the same tree as
        /// GetWriteViewportXml, so a change to the layout must be made in both places.
        /// </summary>
        public void WriteViewport(ViewportLayout v)
        {
            // A null path is rejected here, before any XML is built, so no partial work is done
            // for it.
            if (_fileName == null)
                throw new ApplicationException("File not found: " + _fileName);

            XDocument setupXml = new XDocument();
            XElement viewportLayoutXml = new XElement("ViewportLayout");

            XElement materialsXml = new XElement("Materials");
            // Each dictionary entry becomes one Material element, and the dictionary key is stored
            // as its Name child.
            foreach (KeyValuePair<string, Material> m in v.Materials)
            {
                materialsXml.Add(WriteElement(m.Key, m.Value));
            }

            viewportLayoutXml.Add(materialsXml);
           
            XElement entitiesXml = new XElement("Entities");
            // WriteElement returns null for entity types it does not handle, and XContainer.Add
            // ignores null content. Such entities are silently left out of the Entities element
            // rather than raising an error.
            foreach (Entity e in v.Entities)
            {
                entitiesXml.Add(WriteElement(e));
            }

            viewportLayoutXml.Add(entitiesXml);

            setupXml.Add(viewportLayoutXml);

            // XDocument.Save(string) creates the file, or overwrites it if it exists; exceptions
            // from the file system propagate to the caller.
            setupXml.Save(_fileName);
        }

        /// <summary>
        /// Same tree as WriteViewport but returned as indented XML text with no file access and no
        /// file-name check, so it can be used without constructing an XmlWriter.
        /// </summary>
        public static string GetWriteViewportXml(ViewportLayout v)
        {
            XDocument setupXml = new XDocument();
            XElement viewportLayoutXml = new XElement("ViewportLayout");

            XElement materialsXml = new XElement("Materials");
            foreach (KeyValuePair<string, Material> m in v.Materials)
            {
                materialsXml.Add(WriteElement(m.Key, m.Value));
            }

            viewportLayoutXml.Add(materialsXml);

            XElement entitiesXml = new XElement("Entities");
            foreach (Entity e in v.Entities)
            {
                entitiesXml.Add(WriteElement(e));
            }

            viewportLayoutXml.Add(entitiesXml);

            setupXml.Add(viewportLayoutXml);

            return setupXml.ToString();
        }
        #endregion

        #region EyeshotXmlExtensions
        #region EntityTypes
        /// <summary>
        /// Matches on the full type name string rather than on `is`, so only exact Eyeshot types
        /// match. A subclass of Line, for example, has a different name, falls to default and
        /// yields null.
        /// </summary>
        public static XElement WriteElement(Entity entity)
        {
            XElement entityXml;
            // For example, a Circle instance gives "devDept.Eyeshot.Entities.Circle", which
            // selects GetCircleXml.
            string entityType = entity.GetType().ToString();

            switch (entityType)
            {
                case "devDept.Eyeshot.Entities.Line":
                    entityXml = GetLineXml(entity);
                    break;
                case "devDept.Eyeshot.Entities.Circle":
                    entityXml = GetCircleXml(entity);
                    break;
                case "devDept.Eyeshot.Entities.Arc":
                    entityXml = GetArcXml(entity);
                    break;
                case "devDept.Eyeshot.Entities.LinearDim":
                    entityXml = GetLinearDimXml(entity);
                    break;
                case "devDept.Eyeshot.Entities.Mesh":
                    entityXml = GetMeshXml(entity);
                    break;
                case "devDept.Eyeshot.Entities.Solid":
                    entityXml = GetSolidXml(entity);
                    break;
                case "devDept.Eyeshot.Entities.Solid3D":
                    entityXml = GetSolid3DXml(entity);
                    break;
                // Returning null lets callers pass the result straight to XContainer.Add, which
                // skips it.
                default:
                    //Unknown Entity class.
                    return null;
            }
            return entityXml;
        }

        /// <summary>
        /// Writes one material as a flat element: Name, the Ambient, Diffuse and Specular colour
        /// channels, Minify as an integer enum value, Description, Shininess and Environment.
        /// Texture and ReflectionImage are added only when images are present.
        /// </summary>
        public static XElement WriteElement(string materialName, Material material)
        {
            XElement materialXml = new XElement("Material");

            XElement materialNameXml = new XElement("Name", materialName);
            materialXml.Add(materialNameXml);

            // Each colour becomes a nested element with R, G, B and A children in that fixed
            // order; Diffuse and Specular below use the same shape.
            XElement ambientXml = new XElement("Ambient", 
                new XElement("R", material.Ambient.R), 
                new XElement("G", material.Ambient.G), 
                new XElement("B", material.Ambient.B),
                new XElement("A", material.Ambient.A));
            materialXml.Add(ambientXml);

            XElement diffuseXml = new XElement("Diffuse",
                new XElement("R", material.Diffuse.R),
                new XElement("G", material.Diffuse.G),
                new XElement("B", material.Diffuse.B),
                new XElement("A", material.Diffuse.A));
            materialXml.Add(diffuseXml);

            XElement specularXml = new XElement("Specular",
                new XElement("R", material.Specular.R),
                new XElement("G", material.Specular.G),
                new XElement("B", material.Specular.B),
                new XElement("A", material.Specular.A));
            materialXml.Add(specularXml);

            // The minifying function enum is stored as its integer, so reading it back depends on
            // the enum keeping the same numbering.
            XElement minifyXml = new XElement("Minify", (int)material.MinifyingFunction);
            materialXml.Add(minifyXml);

            XElement descriptionxXml = new XElement("Description", material.Description);
            materialXml.Add(descriptionxXml);

            XElement shininessXml = new XElement("Shininess", material.Shininess);
            materialXml.Add(shininessXml);

            XElement environmentXml = new XElement("Environment", material.Environment);
            materialXml.Add(environmentXml);

            // The reflection image is only considered inside this branch, so a material with a
            // reflection image but no texture image writes neither.
            if (material.TextureImage != null)
            {
                try
                {
                    // Each image is encoded as PNG into memory and stored as Base64 text next to
                    // its byte length.
                    MemoryStream image = new MemoryStream();
                    material.TextureImage.Save(image, ImageFormat.Png);

                    // GetBuffer returns the stream's whole internal array, which can be longer
                    // than the PNG data. The Length element records how many of the decoded bytes
                    // belong to the image.
                    XElement textureXml = new XElement("Texture",
                        new XElement("Length", image.Length),
                        new XElement("Bytes", Convert.ToBase64String(image.GetBuffer())));

                    materialXml.Add(textureXml);

                    // The stream is replaced rather than reset, so the reflection bytes never
                    // share a buffer with the texture bytes.
                    if (material.ReflectionImage != null) 
                    {
                        image = new MemoryStream();
                        material.ReflectionImage.Save(image, ImageFormat.Png);

                        textureXml = new XElement("ReflectionImage",
                            new XElement("Length", image.Length),
                            new XElement("Bytes", Convert.ToBase64String(image.GetBuffer())));

                        materialXml.Add(textureXml);
                    }
                }
                catch (Exception e) 
                {
                }
            }

            return materialXml;
        }

        /// <summary>
        /// Appends the attributes shared by every entity kind, in this order: ColorMethod as an
        /// integer, Color as R/G/B/A, MaterialName, LineWeight, Visible and GroupIndex. Each
        /// per-type builder calls it after its own geometry, so these elements always follow the
        /// geometry children.
        /// </summary>
        public static void AddCommonData(Entity entity, XElement entityXml)
        {
            XElement colorMethodXml = new XElement("ColorMethod", (int)entity.ColorMethod);
            entityXml.Add(colorMethodXml);

            XElement colorXml = new XElement("Color", 
                                                new XElement("R", entity.Color.R), 
                                                new XElement("G", entity.Color.G), 
                                                new XElement("B", entity.Color.B),
                                                new XElement("A", entity.Color.A)
                                            );
            entityXml.Add(colorXml);

            XElement materialNameXml = new XElement("MaterialName", entity.MaterialName);
            entityXml.Add(materialNameXml);

            XElement lineWeightXml = new XElement("LineWeight", entity.LineWeight);
            entityXml.Add(lineWeightXml);

            XElement visibleXml = new XElement("Visible", entity.Visible);
            entityXml.Add(visibleXml);

            XElement groupXml = new XElement("GroupIndex", entity.GroupIndex);
            entityXml.Add(groupXml);
        }

        /// <summary>
        /// Always adds exactly one BuildItemName element, so every entity element has one
        /// regardless of what is attached to it.
        /// </summary>
        private static void AddBuildItemName(Entity entity, XElement entityXml)
        {
            // When EntityData is a BuildItem, its Name is copied; any other data, including null,
            // falls to the else branch.
            if(entity.EntityData is BuildItem)
            {
                string itemName = (string)((BuildItem)entity.EntityData).Name;
                XElement entityNameXml = new XElement("BuildItemName", itemName);
                entityXml.Add(entityNameXml);
            }
            else
            {
                // Entities without a BuildItem get an empty BuildItemName element, not a missing
                // one.
                string itemName = "";
                XElement entityNameXml = new XElement("BuildItemName", itemName);
                entityXml.Add(entityNameXml);
            }
        }
        #endregion

        #region EyeshotEntityItems

        /// <summary>
        /// Line geometry is just its two endpoints, written as StartPoint and EndPoint with X/Y/Z
        /// children.
        /// </summary>
        private static XElement GetLineXml(object o)
        {
            XElement entityXml = null;
            // The `as` cast is not checked for null; WriteElement and GetEntityXml only call this
            // after matching the exact Line type name.
            Line l = o as Line;

            entityXml = new XElement("Line",
                GetPointXml(l.StartPoint, "StartPoint"),
                GetPointXml(l.EndPoint, "EndPoint")
                );

            AddCommonData(l, entityXml);
            AddBuildItemName(l, entityXml);

            return entityXml;
        }
        /// <summary>
        /// A circle is stored as Center, Plane and Radius, followed by the common data and the
        /// build item name.
        /// </summary>
        private static XElement GetCircleXml(object c)
        {
            XElement circleXml = null;
            Circle circle = c as Circle;

            circleXml = new XElement("Circle");

            circleXml.Add(GetPointXml(circle.Center, "Center"));

            // The plane fixes the circle's orientation in space, because the centre and radius
            // alone do not say which way it faces.
            circleXml.Add(GetPlaneXml(circle.Plane));

            circleXml.Add(new XElement("Radius", circle.Radius));

            AddCommonData(circle, circleXml);
            AddBuildItemName(circle, circleXml);

            return circleXml;
        }
        /// <summary>
        /// An arc is written like a circle but starts with its parameter Domain, which bounds the
        /// part of the circle that the arc covers.
        /// </summary>
        private static XElement GetArcXml(object a)
        {
            XElement arcXml = null;
            Arc arc = a as Arc;

            arcXml = new XElement("Arc");

            Plane p = arc.Plane;

            // The Domain interval becomes a Domain element with t0 and t1 children.
            arcXml.Add(GetIntervalXml(arc.Domain, "Domain"));

            arcXml.Add(GetPointXml(arc.Center, "Center"));

            arcXml.Add(GetPlaneXml(p));

            arcXml.Add(new XElement("Radius", arc.Radius));

            AddCommonData(arc, arcXml);
            AddBuildItemName(arc, arcXml);

            return arcXml;
        }

        /// <summary>
        /// Uses a direct cast, which throws InvalidCastException on a wrong type, unlike the `as`
        /// casts used by the other builders.
        /// </summary>
        private static XElement GetLinearDimXml(object ld)
        {
            LinearDim linearDim = null;
            linearDim = (LinearDim)ld;

            XElement ldXml = new XElement("LinearDim");
            // The dimension is stored as its plane, two extension-line points, the dimension-line
            // position and the text height.
            ldXml.Add(GetPlaneXml(linearDim.Plane));
            ldXml.Add(GetPointXml(linearDim.ExtLine1, "ExtLine1"));
            ldXml.Add(GetPointXml(linearDim.ExtLine2, "ExtLine2"));

            ldXml.Add(GetPointXml(linearDim.DimLinePosition, "DimLinePosition"));

            ldXml.Add(new XElement("Height", linearDim.Height));

            AddCommonData(linearDim, ldXml);
            AddBuildItemName(linearDim, ldXml);

            return ldXml;
        }

        /// <summary>
        /// Only Origin, AxisX and AxisY are written, as Origin, VectorX and VectorY; the plane
        /// normal is not stored separately.
        /// </summary>
        private static XElement GetPlaneXml(object p)
        {
            XElement xml = null;

            xml = new XElement("Plane");

            Plane plane = (Plane)p;

            xml.Add(GetPointXml(plane.Origin, "Origin"));
            // The axes are passed to GetPointXml, so they are written with the same X/Y/Z layout
            // as points even though the element is named VectorX.
            xml.Add(GetPointXml(plane.AxisX, "VectorX"));
            xml.Add(GetPointXml(plane.AxisY, "VectorY"));

            return xml;
        }

        /// <summary>
        /// The name argument is typed object but is cast to string, so anything that is not a
        /// string throws when the element is created.
        /// </summary>
        private static XElement GetIntervalXml(Interval i, object type)
        {
            XElement xml = null;

            xml = new XElement((string)type);
            
                xml.Add(new XElement("t0", i.t0));
                xml.Add(new XElement("t1", i.t1));
            return xml;
        }

        /// <summary>
        /// Writes a point under the caller's element name; for example, a point (1,2,3) with name
        /// "Center" becomes Center with X=1, Y=2 and Z=3 children.
        /// </summary>
        private static XElement GetPointXml(Point3D p, object type)
        {
            XElement xml = null;

            xml = new XElement((string)type,
                new XElement("X", p.X),
                new XElement("Y", p.Y),
                new XElement("Z", p.Z));
            
            return xml;
        }

        /// <summary>
        /// Writes a Point3D array as a Vertices element with a count attribute and one V child per
        /// point, in array order. It is used for mesh, solid-portion and Solid3D vertices.
        /// </summary>
        private static XElement GetPointArrayXml(object p)
        {
            XElement pointsArrayXml = null;
            Point3D[] pArray = (Point3D[])p;

            // The count comes from the array length, so an empty array gives count="0" and no V
            // children; a null argument throws.
            pointsArrayXml = new XElement("Vertices", new XAttribute("count", ((Array)p).Length));

            Point3D entry;
            for (int i = 0; i < pArray.Length; i++)
            {
                entry = pArray[i];
                pointsArrayXml.Add(GetPointXml(entry, "V"));

            }

            return pointsArrayXml;
        }

        /// <summary>
        /// Two-dimensional counterpart of GetPointXml, with only X and Y children.
        /// </summary>
        private static XElement GetPointFXml(System.Drawing.PointF p, object type)
        {
            XElement xml = null;

            xml = new XElement((string)type,
                new XElement("X", p.X),
                new XElement("Y", p.Y)
                );

            return xml;
        }

        /// <summary>
        /// Writes texture coordinates as a TextureCoordinates element with a count attribute and
        /// one TextureCoordinatePoint per entry.
        /// </summary>
        private static XElement GetPointFArrayXml(object p)
        {
            XElement pointFArrayXml = null;
            PointF[] pArray = (PointF[])p;

            pointFArrayXml = new XElement("TextureCoordinates", new XAttribute("count", ((Array)p).Length));

            PointF entry;
            for (int i = 0; i < pArray.Length; i++)
            {
                entry = pArray[i];
                pointFArrayXml.Add(GetPointFXml(entry, "TextureCoordinatePoint"));

            }

            return pointFArrayXml;
        }

        /// <summary>
        /// A mesh is stored as NatureType and EdgeStyle integers, then Vertices, Triangles,
        /// optional TextureCoordinates and the common data.
        /// </summary>
        private static XElement GetMeshXml(object m)
        {
            XElement meshXml = null;
            Mesh mesh = m as Mesh;

            // NatureType is written first because it decides which per-triangle fields
            // GetTrianglesArrayXml adds.
            XElement natureType = new XElement("NatureType", (int)mesh.MeshNature);

            XElement edgeStyle = new XElement("EdgeStyle", (int)mesh.EdgeStyle);

            
            meshXml = new XElement("Mesh",
                natureType, edgeStyle);

            meshXml.Add(GetPointArrayXml(mesh.Vertices));

            meshXml.Add(GetTrianglesArrayXml(mesh.Triangles, mesh.MeshNature));

            // The TextureCoordinates element is left out entirely when the mesh has none, rather
            // than written as an empty list.
            if(mesh.TextureCoords != null)
                meshXml.Add(GetPointFArrayXml(mesh.TextureCoords));

            AddCommonData(mesh, meshXml);
            AddBuildItemName(mesh, meshXml);

            return meshXml;
        }

        /// <summary>
        /// Writes each triangle's V1–V3 vertex indices, then extra fields chosen by the mesh
        /// nature. Every element of the array must be of the triangle subclass that the nature
        /// implies, or the cast for that nature throws InvalidCastException.
        /// </summary>
        private static XElement GetTrianglesArrayXml(object a, Mesh.natureType natType)
        {
            XElement outerXml = null;
            //inner xml will vary based on natType which is an enum
            XElement innerXml = null;

            // The array is received as object and cast back here; a non-IndexTriangle array throws
            // at this line.
            IndexTriangle[] trianglesArray = (IndexTriangle[])a;

            ColorTriangle colorTriangle;
            RichTriangle richTriangle;
            SmoothTriangle smoothTriangle;
            ColorSmoothTriangle colorSmoothTriangle;
            RichSmoothTriangle richSmoothTriangle;

            // The count attribute equals the array length, so it always matches the number of
            // Triangle children written below.
            outerXml = new XElement("Triangles", new XAttribute("count", ((Array)a).Length));

            //We know what's coming in the array but the array is passed simply as object,
            //so we need to cast element and add to XElement as appropriate.
            IndexTriangle triangle;
            for (int i = 0; i < trianglesArray.Length; i++)
            {
                triangle = trianglesArray[i];

                innerXml = new XElement("Triangle", 
                    new XElement("V1", triangle.V1),
                    new XElement("V2", triangle.V2),
                    new XElement("V3", triangle.V3)
                    );

                // For example, a Color mesh adds R, G and B after the indices, while a
                // RichWithSmooth mesh adds T1–T3 and then N1–N3. PlainMesh and any nature without
                // a case add nothing beyond V1–V3.
                switch (natType)
                {
                    case Mesh.natureType.PlainMesh:
                        break;
                    case Mesh.natureType.Color:
                        // A Color nature expects ColorTriangle elements, whose R/G/B values are
                        // written after the indices.
                        colorTriangle = (ColorTriangle) triangle;
                        innerXml.Add(
                            new XElement("R", colorTriangle.R),
                            new XElement("G", colorTriangle.G),
                            new XElement("B", colorTriangle.B));
                        break;
                    case Mesh.natureType.Rich:
                        richTriangle = (RichTriangle)triangle;
                        innerXml.Add( 
                            new XElement("T1", richTriangle.T1),
                            new XElement("T2", richTriangle.T2),
                            new XElement("T3", richTriangle.T3));
                        break;
                    // Smooth and SmoothWithColor share this branch: both cast to SmoothTriangle
                    // and write only the normals N1–N3.
                    case Mesh.natureType.Smooth:
                    case Mesh.natureType.SmoothWithColor:
                        smoothTriangle = (SmoothTriangle) triangle;
                        innerXml.Add(
                            new XElement("N1", smoothTriangle.N1),
                            new XElement("N2", smoothTriangle.N2),
                            new XElement("N3", smoothTriangle.N3)
                        );

                        break;
                    case Mesh.natureType.ColorWithSmoothAndTexture:
                        break;
                    case Mesh.natureType.ColorWithSmooth:
                        colorSmoothTriangle = (ColorSmoothTriangle) triangle;
                        innerXml.Add(
                            new XElement("R", colorSmoothTriangle.R),
                            new XElement("G", colorSmoothTriangle.G),
                            new XElement("B", colorSmoothTriangle.B),
                            new XElement("N1", colorSmoothTriangle.N1),
                            new XElement("N2", colorSmoothTriangle.N2),
                            new XElement("N3", colorSmoothTriangle.N3)
                        );
                        break;
                    case Mesh.natureType.RichWithSmooth:
                        // RichWithSmooth writes the texture fields T1–T3 before the normals N1–N3,
                        // the same order used by the Rich and Smooth cases on their own.
                        richSmoothTriangle = (RichSmoothTriangle) triangle;
                        innerXml.Add(
                            new XElement("T1", richSmoothTriangle.T1),
                            new XElement("T2", richSmoothTriangle.T2),
                            new XElement("T3", richSmoothTriangle.T3),
                            new XElement("N1", richSmoothTriangle.N1),
                            new XElement("N2", richSmoothTriangle.N2),
                            new XElement("N3", richSmoothTriangle.N3)
                        );
                        break;
                    default:
                        break;
                }

                // The Triangle element is appended after the switch, so every triangle is written
                // even when its nature adds no extra fields.
                outerXml.Add(innerXml);
            }

            return outerXml;
        }

        /// <summary>
        /// A B-rep solid is stored as its SolidType integer, a Mapping element, a SolidPortions
        /// list, and then the common data.
        /// </summary>
        private static XElement GetSolidXml(object s)
        {
            XElement solidXml = null;
            Solid solid = s as Solid;

            // BRepMode is written as its integer enum value, under the element name SolidType.
            solidXml = new XElement("Solid", new XElement("SolidType", (int)solid.BRepMode));

            XElement txMapper = new XElement("Mapping");
            // Mapping is always present; it is empty when the solid has no texture mapping and
            // otherwise holds MappingMode, ScaleX, ScaleY, Max and Min.
            if (solid.TextureMapping != null)
            {
                txMapper.Add(new XElement("MappingMode", (int)solid.TextureMapping.MappingMode));
                txMapper.Add(new XElement("ScaleX", solid.TextureMapping.ScaleX));
                txMapper.Add(new XElement("ScaleY", solid.TextureMapping.ScaleY));
                txMapper.Add(GetPointXml(solid.TextureMapping.Max, "Max"));
                txMapper.Add(GetPointXml(solid.TextureMapping.Min, "Min"));
            }
            solidXml.Add(txMapper);

            // The count attribute is taken from Portions.Count before the loop, so it matches the
            // number of SolidPortion children written.
            XElement portionsXml = new XElement("SolidPortions", new XAttribute("count", solid.Portions.Count));
            for (int i = 0; i < solid.Portions.Count; i++)
            {
                //store portions
                XElement portionXml = new XElement("SolidPortion");
                // Each portion is written as EdgeDatas, Faces, Cycles, Vertices and Id, in that
                // fixed order.
                devDept.Eyeshot.Entities.Solid.Portion portion = solid.Portions[i];

                portionXml.Add(GetEdgeDataArrayXml(portion.EdgeDatas));
                portionXml.Add(GetFaceArrayXml(portion.Faces));
                portionXml.Add(GetCycleArrayXml(portion.Cycles));
                portionXml.Add(GetPointArrayXml(portion.Vertices));
                portionXml.Add(new XElement("Id", portion.Id));

                portionsXml.Add(portionXml);
            }

            solidXml.Add(portionsXml);

            AddCommonData(solid, solidXml);
            AddBuildItemName(solid, solidXml);

            return solidXml;
        }

        /// <summary>
        /// Writes each cycle's FirstEdge and NextContour values as written in the portion, without
        /// following or changing them.
        /// </summary>
        private static XElement GetCycleArrayXml(object c)
        {
            XElement cyclesXml = null;
            devDept.Eyeshot.Entities.Solid.Cycle[] cyclesArray = (devDept.Eyeshot.Entities.Solid.Cycle[])c;

            cyclesXml = new XElement("Cycles", new XAttribute("count", ((Array)c).Length));

            for (int i = 0; i < cyclesArray.Length; i++)
            {
                devDept.Eyeshot.Entities.Solid.Cycle entry = cyclesArray[i];
                // FirstEdge and NextContour are written as plain numbers; nothing here checks them
                // against the edge or cycle arrays.
                XElement cycleXml = new XElement("Cycle", new XElement("FirstEdge", entry.FirstEdge),
                    new XElement("NextContour", entry.NextContour));

                cyclesXml.Add(cycleXml);

            }

            return cyclesXml;
        }

        /// <summary>
        /// Each face is written with its FaceLabel and its FirstContour value; the contour value is
        /// stored under the name FaceContour.
        /// </summary>
        private static XElement GetFaceArrayXml(object f)
        {
            XElement facesXml = null;
            XElement faceXml = null;
            devDept.Eyeshot.Entities.Solid.Face[] facesArray = (devDept.Eyeshot.Entities.Solid.Face[])f;

            facesXml = new XElement("Faces", new XAttribute("count", ((Array)f).Length));
            for (int i = 0; i < facesArray.Length; i++)
            {
                devDept.Eyeshot.Entities.Solid.Face face = facesArray[i];
                // Note the name change: the property FirstContour is written as FaceContour, so
                // the element name differs from the property name.
                faceXml = new XElement("Face",
                    new XElement("FaceLabel", face.FaceLabel),
                    new XElement("FaceContour", face.FirstContour)
                );

                facesXml.Add(faceXml);

            }

            return facesXml;
        }

        /// <summary>
        /// Writes every edge record of a portion with its Type and with the begin/end vertex,
        /// previous/next edge and previous/next face values, plus Angle.
        /// </summary>
        private static XElement GetEdgeDataArrayXml(object e)
        {
            XElement edgesXml = null;
            XElement edgeDataXml = null;

            devDept.Eyeshot.Entities.Solid.EdgeData[] edgeDataArray = 
                        (devDept.Eyeshot.Entities.Solid.EdgeData[])e;


            edgesXml = new XElement("EdgeDatas", new XAttribute("count", ((Array)e).Length));
            
            for (int i = 0; i < edgeDataArray.Length; i++)
            {
                devDept.Eyeshot.Entities.Solid.EdgeData entry = edgeDataArray[i];

                // The values are copied exactly as stored, so the links between edges and faces
                // survive only as long as the array order is kept.
                edgeDataXml = new XElement("EdgeData",
                    new XElement("Type", entry.Type),
                    new XElement("BeginVertex", entry.BeginVertex),
                    new XElement("EndVertex", entry.EndVertex),
                    new XElement("PreviousEdge", entry.PreviousEdge),
                    new XElement("NextEdge", entry.NextEdge),
                    new XElement("PreviousFace", entry.PreviousFace),
                    new XElement("NextFace", entry.NextFace),
                    new XElement("Angle", entry.Angle)
                );

                edgesXml.Add(edgeDataXml);
            }

            return edgesXml;
        }

        /// <summary>
        /// A Solid3D is stored as Vertices, Edges and Faces followed by the common data; its edges
        /// and faces carry curve and surface geometry through the helpers below.
        /// </summary>
        private static XElement GetSolid3DXml(object s)
        {
            XElement solid3DXml = null;
            Solid3D solid = s as Solid3D;

            solid3DXml = new XElement("Solid3D");
            solid3DXml.Add(GetPointArrayXml(solid.Vertices));
            solid3DXml.Add(GetEdgeArrayXml(solid.Edges));
            solid3DXml.Add(GetFace3DArrayXml(solid.Faces));
            
            AddCommonData(solid, solid3DXml);
            AddBuildItemName(solid, solid3DXml);
            return solid3DXml;
        }
        #endregion

        #region subitems
        /// <summary>
        /// Each edge is written with its curve and its StartPointIndex and EndPointIndex values.
        /// </summary>
        private static XElement GetEdgeArrayXml(object e)
        {
            XElement edgesXml = null;
            Solid3D.Edge[] edgesArray = (Solid3D.Edge[])e;

            edgesXml = new XElement("Edges", new XAttribute("count", ((Array)e).Length));
            for (int i = 0; i < edgesArray.Length; i++)
            {
                Solid3D.Edge entry = edgesArray[i];
                // GetEntityXml handles only Line, Circle and Arc curves; for any other curve it
                // returns null and Add skips it, leaving only the two indices in the Edge element.
                XElement edgeXml = new XElement("Edge", GetEntityXml(entry.Curve),
                    new XElement("StartPointIndex", entry.StartPointIndex),
                    new XElement("EndPointIndex", entry.EndPointIndex)
                );

                edgesXml.Add(edgeXml);
            }

            return edgesXml;
        }

        /// <summary>
        /// Each face element holds the surface element returned by GetLoopArrayXml, with Loops
        /// nested inside it, followed by the face's Sense.
        /// </summary>
        private static XElement GetFace3DArrayXml(object f)
        {
            XElement facesXml = null;
            XElement face3DXml = null;
            Solid3D.Face[] facesArray = (Solid3D.Face[])f;

            facesXml = new XElement("Faces", new XAttribute("count", ((Array)f).Length));
            for (int i = 0; i < facesArray.Length; i++)
            {
                Solid3D.Face face = facesArray[i];
                // The loops are not direct children of Face; they sit inside the surface element.
                face3DXml = new XElement("Face", GetLoopArrayXml(face),
                    new XElement("Sense", face.Sense)
                );

                facesXml.Add(face3DXml);
            }

            return facesXml;
        }

        /// <summary>
        /// A reduced form of WriteElement for curves inside solids and surfaces: it recognises only
        /// Line, Circle and Arc, by exact type name, and returns null for anything else.
        /// </summary>
        private static XElement GetEntityXml(object e)
        {
            // The same exact-name rule as WriteElement applies, so subclasses of these curves are
            // not recognised.
            string entityType = e.GetType().ToString();

            switch (entityType)
            {
                case "devDept.Eyeshot.Entities.Line":
                    return GetLineXml((Entity)e);
                case "devDept.Eyeshot.Entities.Circle":
                    return GetCircleXml((Entity)e);
                case "devDept.Eyeshot.Entities.Arc":
                    return GetArcXml((Entity)e);
                default:
                    //Unknown Entity class.
                    return null;
            }

        }

        /// <summary>
        /// Despite taking the face as object, this returns the face's surface element with a Loops
        /// child added. Each loop records its sense and lists its oriented edges as CurveIndex and
        /// sense attributes.
        /// </summary>
        private static XElement GetLoopArrayXml(object l)
        {
            XElement surfaceXml = null;
            XElement loopXml = null;
            XElement loopsXml = null;
            XElement oeXml = null;

            // The surface is written first because it becomes the parent element that the Loops
            // list is attached to.
            surfaceXml = GetSurfaceXml(((Solid3D.Face)l).Surface);

            loopsXml = new XElement("Loops");
            Solid3D.Loop[] loopArray = ((Solid3D.Face)l).Loops;

            for (int i = 0; i < loopArray.Length; i++)
            {
                Solid3D.Loop loop = loopArray[i];
                // Loops and oriented edges use attributes rather than child elements, unlike most
                // of this file; a reader must look for sense and CurveIndex as attributes.
                loopXml = new XElement("Loop", new XAttribute("sense", loop.Sense));
                Solid3D.OrientedEdge[] oeArray = loop.Segments;

                for (int j = 0; j < oeArray.Length; j++)
                {
                    Solid3D.OrientedEdge oe = oeArray[j];
                    oeXml = new XElement("OrientedEdge",
                        new XAttribute("CurveIndex", oe.CurveIndex),
                        new XAttribute("sense", oe.Sense));
                    loopXml.Add(oeXml);

                }

                loopsXml.Add(loopXml);

            }

            // Attaching Loops to the surface element is what produces the Face/Surface/Loops
            // nesting written by GetFace3DArrayXml.
            surfaceXml.Add(loopsXml);

            return surfaceXml;
        }
        #endregion

        #region surfaces
        /// <summary>
        /// Dispatches on the exact surface type name to one of the three builders below; any other
        /// surface type returns null.
        /// </summary>
        private static XElement GetSurfaceXml(object surf)
        {
            string surfaceType = surf.GetType().ToString();

            switch (surfaceType)
            {
                case "devDept.Geometry.PlanarSurf":
                    return GetPlanarSurfXml(surf);
                case "devDept.Geometry.CylindricalSurf":
                    return GetCylSurfXml(surf);
                case "devDept.Geometry.TabulatedSurf":
                    return GetTabulatedSurfXml(surf);
                default:
                    return null;
            }
        }

        /// <summary>
        /// A planar surface is fully described by its plane and is written through GetPlaneXml.
        /// </summary>
        private static XElement GetPlanarSurfXml(object surf)
        {
            XElement surfXml = new XElement("PlanarSurf");
            surfXml.Add(GetPlaneXml(((PlanarSurf)surf).Plane));
            return surfXml;
        }

        /// <summary>
        /// A cylindrical surface is written with its radius and its plane.
        /// </summary>
        private static XElement GetCylSurfXml(object surf)
        {
            // The radius is written as an attribute, while the plane is written as a child
            // element.
            XElement surfXml = new XElement("CylindricalSurf", new XAttribute("radius", ((CylindricalSurf)surf).Radius));
            surfXml.Add(GetPlaneXml(((CylindricalSurf)surf).Plane));
            return surfXml;
        }

        /// <summary>
        /// A tabulated surface is written as its directrix curve followed by its Generatrix, which
        /// is stored in point form.
        /// </summary>
        private static XElement GetTabulatedSurfXml(object surf)
        {
            XElement surfXml = new XElement("TabulatedSurf");
            // The directrix goes through GetEntityXml, so only a Line, Circle or Arc directrix is
            // written; any other kind gives null and is skipped by Add.
            surfXml.Add(GetEntityXml(((TabulatedSurf)surf).Directrix));
            surfXml.Add(GetPointXml(((TabulatedSurf)surf).Generatrix, "Generatrix"));
            return surfXml;
        }
        
        #endregion
        #endregion
    }

    
}
