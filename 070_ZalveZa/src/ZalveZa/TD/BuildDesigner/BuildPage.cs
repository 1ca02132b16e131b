/*
 * Acts as the root item of a house design tree and ties that tree to the Eyeshot ViewportLayout
 * that draws it. The insert methods create Eyeshot entities in the viewport, wrap them in
 * BuildPoint, BuildLine or BuildSurface objects linked back through EntityData, and hang them
 * under a parent item; the collector methods walk the tree to find items by type. Save writes the
 * page through FRWriter, while Load clears the page, reads it back with FRReader, resolves name
 * references between items, re-adds base entities to the viewport and rebuilds each house.
 * SaveHouseObj exports the material entities to OBJ, MTL, XML and JS files for rendering.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using devDept.Graphics;
using HouseFactory;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using ZalveZa.TD.BuildDesigner.Serialize;
using ZalveZa.TD.BuildDesigner.Utils;
using ZalveZa.UIControl;

namespace ZalveZa.TD.BuildDesigner
{
    #region BuildPage
    public partial class BuildPage : BuildItem
    {
        /// <summary>
        /// Leaves ViewLayout null, yet the insert, load, export and serialization paths all
        /// dereference it, so those members need a page built with the viewport constructor.
        /// </summary>
        public BuildPage()
        {
        }

        /// <summary>
        /// The page does not own the viewport: Copy passes this same ViewportLayout to the new
        /// page, so several pages can draw into one viewport.
        /// </summary>
        public BuildPage(ViewportLayout viewLayout)
        {
            _ViewLayout = viewLayout;
        }


        /// <summary>
        /// True only while Load(Stream, bool, bool) runs; its finally block resets it even when
        /// reading throws.
        /// </summary>
        private bool _IsLoading = false;

        private ViewportLayout _ViewLayout;

        /// <summary>
        /// 视图
        /// </summary>
        public ViewportLayout ViewLayout
        {
            get { return _ViewLayout; }
        }

        private BuildDxfHelper _BuildDxfHelper;
        /// <summary>
        /// Dxf生产帮助类
        /// </summary>
        public BuildDxfHelper PageBuildDxfHelper
        {
            get { return _BuildDxfHelper; }
            set { _BuildDxfHelper = value; }
        }

        /// <summary>
        /// Backing text for HouseInfo, written and read under the key "HouseInfo" by Serialize and
        /// Deserialize.
        /// </summary>
        public string _HouseInfo;

        /// <summary>
        /// 房屋信息
        /// </summary>
        public string HouseInfo
        {
            get { return _HouseInfo; }
            set { _HouseInfo = value; }
        }

        /// <summary>
        /// Set from the stream in Deserialize; Serialize always writes true for this key whatever
        /// the field holds.
        /// </summary>
        public bool IsLoadXML;
        /// <summary>
        /// Compressed viewport XML read in Deserialize; DeserializeHouseModel unzips it into
        /// ViewLayout and does nothing while it is null.
        /// </summary>
        public string HouseModelSerialize;
        #region 方法

        /// <summary>
        /// 创建唯一名称
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string CreateUniqueName(string name)
        {
            // Checks against the names GetChildNames returns for the page.
            List<string> items = GetChildNames();
            return this.CreateUniqueName(items, name);
        }
        /// <summary>
        /// Always appends a counter padded to two digits, starting at 01, even when name itself is
        /// free. With names {"Line01","Line02"} and name "Line", the loop tries Line01, then
        /// Line02, and returns Line03. From 100 on the padding no longer applies, giving Line100.
        /// </summary>
        public string CreateUniqueName(List<string> lstNames, string name)
        {
            string tempName = name;
            int i = 1;
            do
            {
                name = tempName + i.ToString().PadLeft(2, '0');
                i++;
            } while (lstNames.Contains(name));
            return name;
        }

        /// <summary>
        /// 获取所有BuildPoint
        /// </summary>
        /// <param name="item"></param>
        /// <param name="lstPoints"></param>
        public void CollectionAllBuildPoint(BuildItem item, ref List<BuildPoint> lstPoints)
        {
            // Depth-first walk that descends only into children that are not BuildPoints, so items
            // nested below a BuildPoint are not visited. Points are appended without a duplicate
            // check.
            foreach (BuildItem i in item.ChildItems)
            {
                if (i is BuildPoint)
                    lstPoints.Add((BuildPoint)i);
                else
                    CollectionAllBuildPoint(i, ref lstPoints);
            }
        }

        /// <summary>
        /// 获取所有BildLine
        /// </summary>
        /// <param name="item"></param>
        /// <param name="lstLines"></param>
        public void CollectionAllBuildLine(BuildItem item, ref List<BuildLine> lstLines)
        {
            // Same walk as the point collector, but a line already in lstLines is skipped, so
            // passing a partly filled list adds only new lines.
            foreach (BuildItem i in item.ChildItems)
            {
                if (i is BuildLine)
                {
                    if (!lstLines.Contains((BuildLine)i))
                        lstLines.Add((BuildLine)i);
                }
                else
                    CollectionAllBuildLine(i, ref lstLines);
            }
        }

        public void CollectionAllArcBuildLine(BuildItem item, ref List<BuildLine> lstLines)
        {
            foreach (BuildItem i in item.ChildItems)
            {
                if (i is BuildLine)
                {
                    // Keeps only lines whose IsArc is true. A non-arc BuildLine is neither added
                    // nor searched below.
                    if (!lstLines.Contains((BuildLine)i))
                        if (((BuildLine)i).IsArc)
                            lstLines.Add((BuildLine)i);
                }
                else
                    CollectionAllArcBuildLine(i, ref lstLines);
            }
        }

        /// <summary>
        /// 获取所有BuildHouse
        /// </summary>
        /// <param name="item"></param>
        /// <param name="lstHouses"></param>
        public void CollectionAllBuildHouse(BuildItem item, ref List<BuildHourse> lstHouses)
        {
            // Stops at each BuildHourse, so a house nested inside another house is not collected.
            foreach (BuildItem i in item.ChildItems)
            {
                if (i is BuildHourse)
                {
                    if (!lstHouses.Contains((BuildHourse)i))
                        lstHouses.Add((BuildHourse)i);
                }
                else
                    CollectionAllBuildHouse(i, ref lstHouses);
            }
        }

        /// <summary>
        /// 获取指定类型的所有BuildLine
        /// </summary>
        /// <param name="item"></param>
        /// <param name="eLineMode"></param>
        /// <param name="lstLines"></param>
        private void CollectionAllBuildLine(BuildItem item, enLineMode eLineMode, ref List<BuildLine> lstLines)
        {
            BuildLine line;
            foreach (BuildItem i in item.ChildItems)
            {
                if (i is BuildLine)
                {
                    line = i as BuildLine;
                    // A line is added only when its LineMode equals eLineMode. As in the other
                    // collectors, nothing below a BuildLine is searched.
                    if (!lstLines.Contains(line))
                        if (line.LineMode == eLineMode)
                            lstLines.Add(line);
                }
                else
                    CollectionAllBuildLine(i, eLineMode, ref lstLines);
            }
        }

        /// <summary>
        /// 获取当前家的所有BuildLine
        /// </summary>
        /// <returns></returns>
        public List<BuildLine> GetAllBuildLine()
        {
            List<BuildLine> lstLines = new List<BuildLine>();
            // Starts from the page itself, so the result holds every reachable line in depth-first
            // order.
            CollectionAllBuildLine(this, ref lstLines);
            return lstLines;
        }

        /// <summary>
        /// 获取当前家某种类型的BuildLine
        /// </summary>
        /// <param name="eLineMode"></param>
        /// <returns></returns>
        public List<BuildLine> GetAllBuildLine(enLineMode eLineMode)
        {
            List<BuildLine> lstLines = new List<BuildLine>();
            CollectionAllBuildLine(this, eLineMode, ref lstLines);
            return lstLines;
        }

        /// <summary>
        /// 收集BuildSurface
        /// </summary>
        /// <param name="item"></param>
        /// <param name="lstFaces"></param>
        public void CollectionAllBuildSurface(BuildItem item, ref List<BuildSurface> lstFaces)
        {
            foreach (BuildItem i in item.ChildItems)
            {
                if (i is BuildSurface)
                {
                    lstFaces.Add((BuildSurface)i);
                }
                else
                    CollectionAllBuildSurface(i, ref lstFaces);
            }
        }

        /// <summary>
        /// 查找对应的面
        /// </summary>
        /// <param name="buildLine"></param>
        /// <param name="eSurfaceMode"></param>
        /// <returns></returns>
        public BuildSurface FindBuildSurface(BuildLine buildLine, enSurfaceMode eSurfaceMode)
        {
            Plane myPlane = null;

            // Collects all surfaces before the null check. The search returns the first surface of
            // the requested mode whose plane holds the base line within a 0.0001 tolerance, or
            // null when none matches.
            List<BuildSurface> lstFaces = new List<BuildSurface>();
            CollectionAllBuildSurface(this, ref lstFaces);
            if (buildLine == null)
                return null;
            foreach (BuildSurface f in lstFaces)
            {
                if (f.SurfaceMode != eSurfaceMode)
                    continue;
                myPlane = BuildHelper.GetBuildSurfacePlane(f);
                // Surfaces for which BuildHelper yields no plane are skipped rather than ending
                // the search.
                if (myPlane == null)
                    continue;
                if (((Line)buildLine.BaseLine).IsInPlane(myPlane, 0.0001))//判断是共面
                    return f;
            }
            return null;
        }

        /// <summary>
        /// 查找当前线的前后线
        /// </summary>
        /// <param name="buildLine"></param>
        /// <param name="lstStartBuildLines"></param>
        /// <param name="lstEndBuildLines"></param>
        public void FindBuildLines(BuildLine buildLine, out List<BuildLine> lstStartBuildLines, out  List<BuildLine> lstEndBuildLines)
        {
            // Fills lstStartBuildLines with the other lines on which buildLine's start point lies,
            // and lstEndBuildLines with those on which its end point lies. buildLine itself is
            // excluded.
            List<BuildLine> lstLines = GetAllBuildLine();
            lstStartBuildLines = new List<BuildLine>();
            lstEndBuildLines = new List<BuildLine>();
            double lineLength, minDistance, distance;
            Point3D otherEndPoint;
            foreach (BuildLine line in lstLines)
            {
                if (line == buildLine)
                    continue;
                lineLength = ((Line)line.BaseLine).Length();
                minDistance = ((Line)line.BaseLine).StartPoint.DistanceTo(((Line)buildLine.BaseLine).StartPoint);
                if (minDistance <= lineLength)
                {
                    otherEndPoint = ((Line)line.BaseLine).PointAt(minDistance);
                    if (BuildHelper.Round4d(((Line)buildLine.BaseLine).StartPoint.DistanceTo(otherEndPoint)) == 0)
                        lstStartBuildLines.Add(line);
                }
                // The same test runs independently for buildLine's end point, so one line can land
                // in both lists.
                distance = ((Line)line.BaseLine).StartPoint.DistanceTo(((Line)buildLine.BaseLine).EndPoint);
                if (distance <= lineLength)
                {
                    otherEndPoint = ((Line)line.BaseLine).PointAt(distance);
                    if (BuildHelper.Round4d(((Line)buildLine.BaseLine).EndPoint.DistanceTo(otherEndPoint)) == 0)
                        lstEndBuildLines.Add(line);
                }
            }
        }
        #endregion

        #region 生产图块方法
        /// <summary>
        /// 开始插入房屋
        /// </summary>
        /// <param name="hourseType"></param>
        public void BeginInsertHouse(int hourseType)
        {
            // When HouseBuilder.CreateHouse returns null, the page is left unchanged.
            BuildHourse house = (BuildHourse)HouseBuilder.CreateHouse(hourseType, this);
            if (house == null)
                return;
            // The house is attached to the page before InitHourse and BuildHouse run, and it is
            // initialised before it is built.
            this.ChildItems.Add(house);
            house.InitHourse();
            house.BuildHouse();
        }

        /// <summary>
        /// 将房屋保存成Xml文件和Obj文件
        /// </summary>
        /// <param name="strObjFile"></param>
        public void SaveHouseObj(string strObjFile, int ImageWidth = 800, int ImageHeight = 600)
        {
            // Writes strObjFile through WriteOBJ and derives sibling .mtl, .xml and .js paths from
            // its directory and base name. DTOBJ gets one row per exported entity with face width,
            // face height and material length. Camara gets a single row holding the current camera
            // and the requested image size. FanInfo goes only to the .js file, as JSON, and only
            // when it has rows; it is not part of the XML DataSet.
            DataSet ds = new DataSet("DSOBJ");

            #region 材料参数表
            DataTable dtObj = new DataTable("DTOBJ");
            dtObj.Columns.Add("OBJName", typeof(string));
            dtObj.Columns.Add("FaceWidth", typeof(float));  //面宽
            dtObj.Columns.Add("FaceHeight", typeof(float));  //面高
            dtObj.Columns.Add("MaterialLength", typeof(float));  //材料长度
            #endregion

            #region 摄像机参数
            DataTable du = new DataTable("Camara");
            du.Columns.Add("CamaraLoactionX", typeof(float));
            du.Columns.Add("CamaraLoactionY", typeof(float));
            du.Columns.Add("CamaraLoactionZ", typeof(float));
            du.Columns.Add("TargetX", typeof(float));
            du.Columns.Add("TargetY", typeof(float));
            du.Columns.Add("TargetZ", typeof(float));
            du.Columns.Add("ImageWidth", typeof(int));
            du.Columns.Add("ImageHeight", typeof(int));
            #endregion

            #region 风扇参数表
            DataTable dt = new DataTable("FanInfo");//风扇参数
            dt.Columns.Add("FanName", typeof(string));  //风扇
            dt.Columns.Add("MoveDirect", typeof(string));  //开启方向
            dt.Columns.Add("FrameName", typeof(string));
            dt.Columns.Add("OBJName", typeof(string));
            #endregion

            DataRow drCamara = du.NewRow();
            drCamara["CamaraLoactionX"] = ViewLayout.Camera.Location.X;
            drCamara["CamaraLoactionY"] = ViewLayout.Camera.Location.Y;
            drCamara["CamaraLoactionZ"] = ViewLayout.Camera.Location.Z;

            drCamara["TargetX"] = ViewLayout.Camera.Target.X;
            drCamara["TargetY"] = ViewLayout.Camera.Target.Y;
            drCamara["TargetZ"] = ViewLayout.Camera.Target.Z;
            drCamara["ImageWidth"] = ImageWidth;
            drCamara["ImageHeight"] = ImageHeight;
            du.Rows.Add(drCamara);

            // A separate viewport holds only the exported clones. It shares the Layers object and
            // copies every material except the one keyed "Meadow", which is therefore left out of
            // the export.
            ViewportLayout viewImage = new ViewportLayout();
            viewImage.Layers = ViewLayout.Layers;
            foreach (KeyValuePair<string, Material> material in ViewLayout.Materials)
            {
                if (material.Key.Equals("Meadow"))
                    continue;
                viewImage.Materials.Add(material.Key, material.Value);
            }

            // Maps an entity index in viewImage to the name that later replaces WriteOBJ's default
            // Object_<index> name.
            Dictionary<int, string> dicMaterialFormalEntitys = new Dictionary<int, string>();
            List<BuildBase> items = GetAllChildBase();
            // Counts visited BuildLines and BuildSurfaces together, so the number inside a line
            // name counts build items, not entities.
            int itemIndex = 0;
            foreach (BuildBase bb in items)
            {
                if (bb is BuildLine)
                {
                    BuildLine buildLine = bb as BuildLine;
                    List<Entity> lstEntity = new List<Entity>();
                    if (buildLine.MaterialFormalEntity != null && buildLine.MaterialFormalEntity.Count > 0)
                    {
                        lstEntity.AddRange(buildLine.MaterialFormalEntity);
                    }
                    foreach (Entity entity in lstEntity)
                    {
                        // Only entities that are currently in the main viewport and sit on a layer
                        // above zero are exported.
                        if (!ViewLayout.Entities.Contains(entity))
                            continue;
                        int entityIndex = viewImage.Entities.Count;
                        if (entity.LayerIndex <= 0)
                            continue;
                        enTDLayerIndex layerIndex = (enTDLayerIndex)entity.LayerIndex;
                        // The key here is the index the clone will get in viewImage, the same
                        // index space as the keys added below.
                        if (dicMaterialFormalEntitys.ContainsKey(entityIndex))
                            continue;
                        // The name prefix comes from the entity's layer. For a layer not listed
                        // below, name stays empty and objName becomes just "_" followed by the
                        // entity index.
                        string name = "";
                        if (layerIndex == enTDLayerIndex.HousePillarLineModel)
                        {
                            name = "PillarLine_Ver_" + itemIndex;
                        }
                        else
                        {
                            switch (layerIndex)
                            {
                                case enTDLayerIndex.HouseTopFace:
                                    name = "TopGlass_" + itemIndex;
                                    break;
                                case enTDLayerIndex.HouseTipLineMaterial:
                                    name = "MainLine_Tip_" + itemIndex;
                                    break;
                                case enTDLayerIndex.HouseHorSplitLineMaterial:
                                case enTDLayerIndex.HouseVerSplitLineMaterial:
                                    // Split lines are classed by their direction from start to end
                                    // base point. A Z change under 10 means horizontal; otherwise
                                    // X and Y changes both under 10 mean vertical; anything else
                                    // is sloped. For example, (1000,0,5) gives SplitLine_Hor,
                                    // (3,4,2000) gives SplitLine_Ver and (800,0,600) gives
                                    // SplitLine_Tip.
                                    Vector3D vDirector = new Vector3D(buildLine.StartBasePoint.BasePoint3D, buildLine.EndBasePoint.BasePoint3D);
                                    if (Math.Abs(vDirector.Z) < 10)
                                        name = "SplitLine_Hor_" + itemIndex;
                                    else if (Math.Abs(vDirector.X) < 10 && Math.Abs(vDirector.Y) < 10)
                                        name = "SplitLine_Ver_" + itemIndex;
                                    else
                                        name = "SplitLine_Tip_" + itemIndex;
                                    break;
                                case enTDLayerIndex.HouseRidgeLineMaterial:
                                    name = "RidgeLine_Hor_" + itemIndex;
                                    break;
                                case enTDLayerIndex.HouseMainLineMaterial:
                                    name = "MainLine_Hor_" + itemIndex;
                                    break;
                                case enTDLayerIndex.HousePillarLineMaterial:
                                    name = "PillarLine_Ver_" + itemIndex;
                                    break;
                            }
                        }
                        viewImage.Entities.Add((Entity)entity.Clone(), entity.LayerIndex);
                        // Appends the clone's index in viewImage, e.g. MainLine_Hor_3_17, which
                        // keeps names distinct even though all entities of one line share the same
                        // itemIndex.
                        string objName = name + "_" + (viewImage.Entities.Count - 1);
                        dicMaterialFormalEntitys.Add(viewImage.Entities.Count - 1, objName);

                        DataRow dr = dtObj.NewRow();
                        dr["OBJName"] = objName;
                        // Width, height and length come from the owning BuildLine, so every entity
                        // of one line gets the same dimensions.
                        dr["FaceWidth"] = buildLine.DxfBodyWidth;
                        dr["FaceHeight"] = buildLine.DxfBodyHeight;
                        dr["MaterialLength"] = buildLine.GetLineLength();
                        dtObj.Rows.Add(dr);
                        dtObj.AcceptChanges();
                    }
                    itemIndex++;
                }
                if (bb is BuildSurface)
                {
                    foreach (Entity entity in ((BuildSurface)bb).MaterialFormalEntity)
                    {
                        if (!ViewLayout.Entities.Contains(entity))
                            continue;
                        if (entity.LayerIndex <= 0)
                            continue;
                        viewImage.Entities.Add((Entity)entity.Clone(), entity.LayerIndex);
                        int entityIndex = viewImage.Entities.Count - 1;
                        if (dicMaterialFormalEntitys.ContainsKey(entityIndex))
                            continue;
                        // Surface entities are named Glass_<index>. Only OBJName is filled, so the
                        // size columns stay empty for glass rows.
                        string name = "Glass_" + (viewImage.Entities.Count - 1);
                        dicMaterialFormalEntitys.Add(viewImage.Entities.Count - 1, name);

                        DataRow dr = dtObj.NewRow();
                        dr["OBJName"] = name;
                        dtObj.Rows.Add(dr);
                        dtObj.AcceptChanges();
                    }
                    itemIndex++;
                }
            }

            #region 风扇数据
            // Fan entities are taken from the whole main viewport, not from the tree. They are
            // recognised by string EntityData with at least seven '&'-separated fields: 0 is the
            // name prefix, 1 and 2 are two sizes, 3 is the face height, 4 the fan name, 5 the
            // frame name and 6 the opening direction.
            foreach (Entity entity in ViewLayout.Entities)
            {
                if (entity.EntityData == null)
                    continue;
                if (!(entity.EntityData is string))
                    continue;
                string strData = entity.EntityData.ToString();
                if (!strData.Contains("&"))
                    continue;
                string[] datas = strData.Split('&');
                if (datas.Length < 7)
                    continue;
                int entityIndex = viewImage.Entities.Count;
                string objName = datas[0] + "_" + entityIndex.ToString();
                viewImage.Entities.Add((Entity)entity.Clone(), entity.LayerIndex);
                dicMaterialFormalEntitys.Add(entityIndex, objName);

                DataRow drFan = dt.NewRow();
                drFan["OBJName"] = objName;
                drFan["MoveDirect"] = datas[6];
                drFan["FrameName"] = datas[5];
                drFan["FanName"] = datas[4];
                dt.Rows.Add(drFan);

                float sizeA, sizeB, faceHeight;
                // A size that fails to parse stays 0. The smaller of the two sizes becomes
                // FaceWidth and the larger becomes MaterialLength, so sizes 900 and 600 give width
                // 600 and length 900.
                float.TryParse(datas[1], out sizeA);
                float.TryParse(datas[2], out sizeB);
                float.TryParse(datas[3], out faceHeight);
                DataRow dr = dtObj.NewRow();
                dr["OBJName"] = objName;
                dr["FaceWidth"] = Math.Min(sizeA, sizeB);
                dr["FaceHeight"] = faceHeight;
                dr["MaterialLength"] = Math.Max(sizeA, sizeB);
                dtObj.Rows.Add(dr);
            }
            #endregion

            string dirName = Path.GetDirectoryName(strObjFile);  //获取文件当前所在目录
            string fileName = Path.GetFileNameWithoutExtension(strObjFile);//获取文件名

            string strMtlFile = Path.Combine(dirName, fileName + ".mtl");
            string strXml = Path.Combine(dirName, fileName + ".xml");
            string strJs = Path.Combine(dirName, fileName + ".js");

            // WriteOBJ names each object Object_<entity index>. The mtl text is read and rewritten
            // only if that file exists.
            WriteOBJ dwgSTL = new WriteOBJ(viewImage, strObjFile, false);
            dwgSTL.DoWork();

            //替换对象名称
            string objText = File.ReadAllText(strObjFile);
            string setStr = "";
            if (File.Exists(strMtlFile))
                setStr = File.ReadAllText(strMtlFile);
            // Replacing from the highest index down renames Object_12 before Object_1, so the
            // shorter name cannot overwrite the start of the longer one. Both the original and the
            // lower-case spellings are replaced, in the obj text and in the mtl text.
            for (int i = viewImage.Entities.Count - 1; i >= 0; i--)
            {
                if (!dicMaterialFormalEntitys.ContainsKey(i))
                    continue;
                string newName = dicMaterialFormalEntitys[i];
                string newNameLower = newName.ToLower();
                string oldName = "Object_" + i;
                string oldNameLower = oldName.ToLower();
                objText = objText.Replace(oldName, newName).Replace(oldNameLower, newNameLower);
                setStr = setStr.Replace(oldName, newName).Replace(oldNameLower, newNameLower);
            }
            File.WriteAllText(strObjFile, objText);
            if (File.Exists(strMtlFile))
                File.WriteAllText(strMtlFile, setStr);

            //玻璃贴图坐标取整
            List<string> lstObjLines = new List<string>();
            using (StreamReader reader = new StreamReader(strObjFile))
            {
                string readLine = string.Empty;
                while ((readLine = reader.ReadLine()) != null)
                {
                    lstObjLines.Add(readLine);
                }
            }
            // Tracks whether the current group, opened by a "g " line, has a Glass_ name. Texture
            // coordinates are rounded only inside such groups.
            bool isGlass = false;
            for (int i = 0; i < lstObjLines.Count; i++)
            {
                string objLine = lstObjLines[i];
                if (objLine.StartsWith("g "))
                    isGlass = objLine.StartsWith("g Glass_");
                if (!isGlass || !objLine.StartsWith("vt "))
                    continue;
                try
                {
                    // Each parsed coordinate is formatted with " 0", which supplies the separating
                    // space and rounds to a whole number, so "vt 0.37 1.62" becomes "vt 0 2". A
                    // token that does not parse is dropped from the line.
                    string[] values = objLine.Substring(3).Split(' ');
                    string newLine = "vt";
                    decimal value;
                    for (int j = 0; j < values.Length; j++)
                    {
                        if (decimal.TryParse(values[j], out value))
                            newLine += value.ToString(" 0");
                    }
                    lstObjLines[i] = newLine;
                }
                catch (Exception)
                {
                }
            }
            StringBuilder strBlader = new StringBuilder();
            foreach (string d in lstObjLines)
            {
                strBlader.AppendLine(d);
            }
            File.WriteAllText(strObjFile, strBlader.ToString());

            ds.Tables.Add(dtObj);
            ds.Tables.Add(du); //相机参数
            // The XML holds DTOBJ and Camara together with their schema, so the column types
            // survive a reload.
            ds.WriteXml(strXml, System.Data.XmlWriteMode.WriteSchema); //保存XML 文件

            if (dt.Rows.Count > 0)
            {
                // The script assigns the fan table, converted by DoorHelper.DataTableToJson, to a
                // fanData variable.
                File.WriteAllText(strJs, "var fanData = " + ZalveZa.DoorDesign.DoorHelper.DataTableToJson(dt));
            }
        }
        #endregion

        #region 插入
        public devDept.Eyeshot.Entities.Point InsertPoint(BuildItem parentItem, Point3D p, enPointMode pointMode)
        {
            // Split points go to layer index 32 and every other mode to 31. A ridge point gets a
            // BuildPointRidge wrapper; any other mode gets a plain BuildPoint.
            int intIndex = 0;
            BuildPoint bPoint = null;
            if (pointMode == enPointMode.SplitPoint)
                intIndex = 32;
            else
                intIndex = 31;
            Entity point = new devDept.Eyeshot.Entities.Point(p);
            this.ViewLayout.Entities.Add(point, intIndex, Color.Black);
            if (pointMode == enPointMode.RidgePoint)
                bPoint = new BuildPointRidge((devDept.Eyeshot.Entities.Point)point);
            else
                bPoint = new BuildPoint((devDept.Eyeshot.Entities.Point)point);
            bPoint.PointMode = pointMode;
            // The entity and its wrapper refer to each other: the BuildPoint constructor receives
            // the entity, and EntityData receives the BuildPoint.
            point.EntityData = bPoint;
            parentItem.ChildItems.Add(bPoint);
            return (devDept.Eyeshot.Entities.Point)point;
        }
        public Line InsertLine(BuildItem parentItem, devDept.Eyeshot.Entities.Point pStart, devDept.Eyeshot.Entities.Point pEnd, enLineMode lineMode)
        {
            // Any mode not matched below stays on the HouseFloorBaseLine layer.
            enTDLayerIndex eLayerIndex = enTDLayerIndex.HouseFloorBaseLine;
            if (lineMode == enLineMode.MainSideLine)
            {
                eLayerIndex = enTDLayerIndex.HouseMainBaseLine;
            }
            else if (lineMode == enLineMode.RidgeLine)
            {
                eLayerIndex = enTDLayerIndex.HouseRidgeBaseLine;
            }
            else if (lineMode == enLineMode.HorSplitLine)
            {
                eLayerIndex = enTDLayerIndex.HouseHorSplitBaseLine;
            }
            else if (lineMode == enLineMode.VerSplitLine)
            {
                eLayerIndex = enTDLayerIndex.HouseVerSplitBaseLine;
            }
            else if (lineMode == enLineMode.PillarLine)
            {
                eLayerIndex = enTDLayerIndex.HousePillarBaseLine;
            }
            else if (lineMode == enLineMode.TipSideLine)
            {
                eLayerIndex = enTDLayerIndex.HouseTipBaseLine;
            }
            // The line runs between the positions (StartPoint) of the two point entities and is
            // drawn in the shared base-line colour.
            Entity baseLine = new Line(pStart.StartPoint, pEnd.StartPoint);
            this.ViewLayout.Entities.Add(baseLine, (int)eLayerIndex, BuildHelper.TD_HouseBaseLineColor);//绘制线框
            BuildLine line;
            if (lineMode == enLineMode.PillarLine)
                line = new BuildLinePillar(pStart, pEnd, (Line)baseLine);
            else
                line = new BuildLine(pStart, pEnd, (Line)baseLine);
            parentItem.ChildItems.Add(line);
            line.LineMode = lineMode;
            // Storing the BuildLine in EntityData lets InsertSurface and InsertCamberedSurface
            // turn these Line entities back into BuildLines.
            baseLine.EntityData = line;
            return (Line)baseLine;
        }
        public Entity InsertSurface(BuildItem parentItem, enSurfaceMode faceMode, params Line[] lines)
        {
            // 实体面
            List<BuildLine> buildLines = new List<BuildLine>();
            // Lines whose EntityData is not a BuildLine, such as lines not made by InsertLine, are
            // dropped silently, so the surface can get fewer edges than were passed.
            foreach (Line l in lines)
            {
                if (l.EntityData is BuildLine)
                    buildLines.Add((BuildLine)l.EntityData);
            }
            BuildSurface buildFace = new BuildSurface(buildLines.ToArray());
            buildFace.SurfaceMode = faceMode;          
            // Returns the surface's base entity as a Solid, or null when the BuildSurface produced
            // none.
            Solid myAe = buildFace.BaseEntity != null ? (Solid)buildFace.BaseEntity : null;

            parentItem.ChildItems.Add(buildFace);
            return myAe;
        }
        /// <summary>
        /// 插入背景图
        /// </summary>
        /// <param name="parentItem"></param>
        /// <param name="lines"></param>
        public void InsertSurface(BuildItem parentItem, enSurfaceMode faceMode, out BuildSurface buildface, params Line[] lines)
        {
            // Builds the surface the same way as the other InsertSurface overload but hands back
            // the BuildSurface itself instead of its entity.
            List<BuildLine> buildLines = new List<BuildLine>();

            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].EntityData is BuildLine)
                    buildLines.Add((BuildLine)lines[i].EntityData);
            }
            buildface = new BuildSurface(buildLines.ToArray());
            buildface.SurfaceMode = faceMode;
            parentItem.ChildItems.Add(buildface);
        }

        public Entity InsertCamberedSurface(BuildItem parentItem, enSurfaceMode faceMode, params Line[] lines)
        {
            // Builds the same BuildSurface as InsertSurface from the lines that carry a BuildLine.
            // It returns the base entity as a Solid, or null.
            Entity myAe;
            List<BuildLine> buildLines = new List<BuildLine>();
            for (int i = 0; i <= lines.Length - 1; i++)
            {
                if (lines[i].EntityData != null)
                {
                    if (lines[i].EntityData is BuildLine)
                        buildLines.Add((BuildLine)lines[i].EntityData);
                }
            }
            BuildSurface engSurface = new BuildSurface(buildLines.ToArray());
            engSurface.SurfaceMode = faceMode;         
            myAe = null;
            if (engSurface.BaseEntity != null)
                myAe = (Solid)engSurface.BaseEntity;
            parentItem.ChildItems.Add(engSurface);           
            return myAe;
        }
        #endregion

        /// <summary>
        /// 数据保存
        /// </summary>
        /// <param name="stream"></param>
        public void Save(Stream stream)
        {
            // The writer is disposed even if writing or saving throws.
            FRWriter writer = new FRWriter();
            try
            {
                writer.Write(this);
                writer.Save(stream);
            }
            finally
            {
                writer.Dispose();
            }
        }

        public void Save(string fileName)
        {
            // FileMode.Create replaces any existing file of that name.
            FileStream stream = new FileStream(fileName, FileMode.Create);
            try
            {
                Save((Stream)stream);
            }
            finally
            {
                stream.Dispose();
            }
        }

        public void Load(Stream stream, bool bolIsVisibleBaseEntity)
        {
            // Always loads with bLoadStructDefault set to true.
            this.Load(stream, true, bolIsVisibleBaseEntity);
        }

        internal void Load(Stream stream, bool bLoadStructDefault, bool bolIsVisibleBaseEntity)
        {
            // Clear empties the tree first, so a load replaces the page's items rather than
            // merging with them; entities already in the viewport are not removed here.
            this.Clear();
            try
            {
                _IsLoading = true;
                using (FRReader reader = new FRReader(this))
                {
                    try
                    {
                        reader.Load(stream);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    // ReadRoot fills this page from the loaded data, then DeserializeReference
                    // turns stored names back into object links. That second step must follow
                    // ReadRoot because names resolve against the loaded tree.
                    reader.ReadRoot(this);
                    DeserializeReference();
                }
                // Every loaded item with a base entity has it added to ViewLayout with the
                // requested visibility. After that, only direct children that are houses are
                // rebuilt.
                List<BuildBase> items = this.GetAllChildBase();
                foreach (BuildItem bd in items)
                {
                    if (bd.BaseEntity == null)
                        continue;
                    bd.BaseEntity.Visible = bolIsVisibleBaseEntity;
                    this.ViewLayout.Entities.Add((Entity)bd.BaseEntity);
                }
                foreach (BuildItem bd in this.ChildItems)
                {
                    if (!(bd is BuildHourse))
                        continue;
                    ((BuildHourse)bd).BuildHouse();
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                _IsLoading = false;
            }
        }
        /// <summary>
        /// Resolves references for every descendant first, then for the page itself.
        /// </summary>
        private void DeserializeReference()
        {
            BuildItemCollection childItems = ChildItems;
            DeserializeReference(childItems);
            DeserializeReference(this);
        }
        /// <summary>
        /// Each item is resolved before its children, giving a depth-first pre-order.
        /// </summary>
        private void DeserializeReference(BuildItemCollection items)
        {
            foreach (BuildItem childItem in items)
            {
                DeserializeReference(childItem);

                if (childItem.ChildItems.Count > 0)
                {
                    DeserializeReference(childItem.ChildItems);
                }
            }
        }
        private void DeserializeReference(BuildBase item)
        {
            // A stored value with a comma after its first character is treated as a list: for
            // "Line01,Line02", each name is looked up among all descendants and passed to the item
            // under the same Name2 key, one call per name. A value that starts with a comma is
            // passed as one name.
            List<BuildBase> allChildBases = GetAllChildBase();
            List<BuildBase.RefInfo> refInfos = item.GetRefInfos();

            if (refInfos == null)
                return;

            foreach (BuildBase.RefInfo ba in refInfos)
            {
                if (((string)ba.Value).IndexOf(",") > 0)
                {
                    string[] names = ((string)ba.Value).Split(',');
                    int namesCount = names.Length;
                    for (int i = 0; i < namesCount; i++)
                    {
                        item.DeserializeReference((string)ba.Name2, FindBaseByName(names[i], allChildBases));
                    }
                }
                else
                {
                    item.DeserializeReference((string)ba.Name2, FindBaseByName((string)ba.Value, allChildBases));
                }
            }
        }
        public override void Clear()
        {
            // Children are cleared before the base class clears its own state.
            ChildItems.Clear();
            base.Clear();
        }

        public void Load(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // Loads with base entities visible.
                this.Load(stream, true);
            }
        }

        /// <summary>
        /// 拷贝当前页
        /// </summary>
        /// <returns></returns>
        public BuildPage Copy()
        {
            // The copy shares this page's viewport, so loading it adds the copy's base entities to
            // the same ViewLayout next to the originals.
            BuildPage copyPage = new BuildPage(this.ViewLayout);
            //序列化当前页
            MemoryStream ms = new MemoryStream();

            try
            {
                // A save-then-load round trip through memory gives the copy new item objects.
                // Position is reset so that Load reads from the start.
                this.Save(ms);
                ms.Position = 0;
                copyPage.Load(ms, true);
            }
            finally
            {
                ms.Dispose();
            }
            return copyPage;
        }

        /// <summary>
        /// 重新生成子项的唯一名称
        /// </summary>
        /// <param name="buildItem"></param>
        internal void EnsureUniqueChildNames(BuildItem buildItem)
        {
            // All names under buildItem are blanked first, so the old names do not count as taken
            // when the page's names are gathered.
            List<BuildBase> items = buildItem.GetAllChildBase();
            foreach (BuildBase item in items)
            {
                item.Name = string.Empty;
            }
            List<string> lstNames = GetChildNames();
            foreach (BuildBase item in items)
            {
                if (!(item is BuildItem))
                    continue;
                // Each BuildItem gets its DisplayClassName plus the next free counter, and the new
                // name joins the list so the next item moves on. With Line01 already used, two new
                // lines become Line02 and Line03. Descendants that are not BuildItems keep an
                // empty name.
                item.Name = CreateUniqueName(lstNames, (string)((BuildItem)item).DisplayClassName);
                if (lstNames.Contains((string)((BuildItem)item).Name))
                    continue;
                lstNames.Add((string)((BuildItem)item).Name);
            }
        }

        public BuildBase FindByName(string name)
        {
            return FindChildByName(name);
        }

        #region 生成设计参数
        /// <summary>
        /// 读取房屋设计参数
        /// </summary>
        public List<BuildGauge> GetHouseGauge()
        {
            List<BuildGauge> gs = new List<BuildGauge>();
            foreach (BuildItem item in this.ChildItems)
            {
                if (item is BuildHourse)
                {
                    Dictionary<string, string> hourseValue = ((BuildHourse)item).ReadBuildHouseParmValue();
                }
            }
            return gs;
        }
        #endregion

        #region 获取房屋模型数据。   
        /// <summary>
        /// 获取房屋模型数据。    
        /// </summary>
        /// <returns></returns>
        public string GetHouseModelSerialize()
        {
            // Builds a temporary viewport that shares this page's Layers and Materials objects. It
            // holds clones of the material entities of every item except surfaces, plus all
            // main-viewport entities on layer index 44.
            ViewportLayout viewLayout = new ViewportLayout();
            viewLayout.Layers = this.ViewLayout.Layers;
            viewLayout.Materials = this.ViewLayout.Materials;
            List<Entity> entityAll = new List<Entity>();
            foreach (BuildBase bb in this.GetAllChildBase())
            {
                if (!(bb is BuildItem) || bb is BuildSurface)
                    continue;
                BuildItem item = bb as BuildItem;
                if (item.MaterialFormalEntity != null && item.MaterialFormalEntity.Count > 0)
                    entityAll.AddRange(item.MaterialFormalEntity.ToArray());
            }
            List<Entity> Models = this.ViewLayout.Entities.Where(p => p.LayerIndex == 44).ToList();
            entityAll.AddRange(Models.ToArray());
            foreach (Entity entity in entityAll)
            {
                Entity entity1 = (Entity)entity.Clone();
                // EntityData is copied from the source explicitly, so each clone carries the same
                // data object into the XML writer.
                entity1.EntityData = entity.EntityData;
                viewLayout.Entities.Add(entity1, entity.LayerIndex);
            }
            // The viewport XML is compressed with CommonFuntion.Zip; DeserializeHouseModel
            // reverses this with UnZip.
            return CommonFuntion.Zip(ZalveZa.TD.BuildDesigner.Serialize.XmlWriter.GetWriteViewportXml(viewLayout));
        }
        #endregion

        /// <summary>
        /// 反序列化的图块重新放入到当前页视口中。
        /// </summary>
        public void DeserializeHouseModel()
        {
            if (HouseModelSerialize != null)
            {
                // Entities and materials are cleared before reading, so the viewport ends up
                // holding only what the stored XML describes.
                this.ViewLayout.Entities.Clear();
                this.ViewLayout.Materials.Clear();
                string data = CommonFuntion.UnZip(HouseModelSerialize);
                ZalveZa.TD.BuildDesigner.Serialize.XmlReader.ReadXMLStr(this.ViewLayout, data);
            }
        }

        #region 子类的重写方法
        public override void Serialize(ZalveZa.TD.BuildDesigner.Utils.FRWriter writer)
        {
            base.Serialize(writer);
            // HouseModelSerialize is rebuilt from the viewport by GetHouseModelSerialize at every
            // save, not taken from the field.
            writer.WriteStr("HouseInfo", _HouseInfo);
            writer.WriteBool("IsLoadXML", true);
            writer.WriteStr("HouseModelSerialize", GetHouseModelSerialize());
        }

        public override void Deserialize(FRReader reader)
        {
            base.Deserialize(reader);
            // These keys must match the ones written in Serialize.
            _HouseInfo = reader.ReadStr("HouseInfo");
            IsLoadXML = reader.ReadBool("IsLoadXML");
            HouseModelSerialize = reader.ReadStr("HouseModelSerialize");
        }
        #endregion
    }
    #endregion
}
