/*
 * Loads profile CAD data and turns it into 3D solids. Configuration lookups build a file name from
 * the profile names, check a dictionary on the ModelProcess, and otherwise load from InitPath,
 * throwing when nothing comes back. Imports find the ReadAutodesk type by reflection in the
 * bitness-specific Eyeshot control assembly, read entities from a path or stream, and pass them to
 * CollectCompositeCurves, which sorts them and chains loose curves into CompositeCurve profiles.
 * Both imports and the export share the lazily set ControlDllPath, and only the path import uses
 * CompositeCurveCache. The extrusion methods then sweep profiles along Z into TSSolid objects,
 * optionally with a material.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ZalveZa.TSEntityBase;
using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD
{
    /// <summary>
    /// 模型操作公共类
    /// </summary>
    public partial class ModelHelper
    {
        #region 基础变量

        public static System.Drawing.Icon AppIcon;  // 程序图标
        public static string DxfFolderBase;  // CAD图文件夹
        /// <summary>
        /// Joined directly to configuration file names with no separator added, so a folder value
        /// needs its own trailing separator.
        /// </summary>
        public static string InitPath = "";
        /// <summary>
        /// Only its directory is used, through Path.GetDirectoryName, so it should name a file; a
        /// folder given without a trailing separator would yield its parent.
        /// </summary>
        public static string DLLPath;  // DLL路径
        public static string CustomerDxfFolder;  // 客户的CAD文件夹，留给临时测试采用，隔离。

        public static System.Drawing.Color DefaultColor = System.Drawing.Color.White;  // 保存初始默认颜色。
        #endregion

        #region CAD数据变量
        internal static double DefaultScale;
        /// <summary>
        /// 提示信息
        /// </summary>
        internal static string _tip = "";  // 信息提示
        /// <summary>
        /// 提示信息
        /// </summary>
        public static string Message
        {
            get { return _tip; }
            internal set
            {
                // Setting appends instead of replacing: starting from the empty _tip, setting "a"
                // then "b" leaves "\r\na\r\nb", with a leading line break. Clearing needs a direct
                // assignment to _tip.
                _tip = string.Format("{0}\r\n{1}", _tip, value);
            }
        }
        // [key]DXF_path.dxf，[Value] CompositeCurve list，用来缓存常用的CAD曲线与块
        internal static Dictionary<string, List<CompositeCurve>> CompositeCurveCache;
        internal static DateTime LastLoadTime;
        internal static DateTime LastModified;

        internal static Dictionary<string, int> FileCounts;
        internal static int ImportCount;
        #endregion

        #region 配置信息

        /// <summary>
        /// 获取型材CAD的配置信息
        /// </summary>
        /// <param name="modelProcess"></param>
        /// <param name="strDxfFile"></param>
        /// <returns></returns>
        public static DxfInfo GetDxfInfo(ModelProcess modelProcess, string strDxfFile)
        {
            // The cache key is the bare strDxfFile, while the file read is InitPath + strDxfFile +
            // ".ini". For example, "A" loads InitPath + "A.ini" once per ModelProcess, and later
            // calls return the same stored object. A null load throws with the .ini name and
            // caches nothing.
            string strIniFile = strDxfFile + ".ini";
            string strPath = InitPath + strIniFile;
            if (modelProcess.dxfInfos.ContainsKey(strDxfFile))
            {
                return modelProcess.dxfInfos[strDxfFile];
            }
            DxfInfo info = (DxfInfo)LoadDxfInfoFromName(strPath);
            if (info == null)
            {
                throw new Exception("<" + strIniFile + ">未设置好。");
            }
            modelProcess.dxfInfos.Add(strDxfFile, info);
            return info;
        }

        /// <summary>
        /// 获取搭接的配置信息
        /// </summary>
        /// <param name="modelProcess"></param>
        /// <param name="strDxfFile"></param>
        /// <param name="strLinkDxfFile"></param>
        /// <returns></returns>
        public static DxfSplitJointInfo GetDxfSplitJointInfo(ModelProcess modelProcess, string strDxfFile, string strLinkDxfFile)
        {
            // Passes an empty marker, so the file name gets no special segment.
            return GetDxfSplitJointInfo(modelProcess, strDxfFile, strLinkDxfFile, "");
        }

        /// <summary>
        /// 获取搭接的配置信息
        /// </summary>
        /// <param name="modelProcess"></param>
        /// <param name="strDxfFile"></param>
        /// <param name="strLinkDxfFile"></param>
        /// <param name="strSpecial">特殊标记，非空时加在文件名中</param>
        /// <returns></returns>
        public static DxfSplitJointInfo GetDxfSplitJointInfo(ModelProcess modelProcess, string strDxfFile, string strLinkDxfFile, string strSpecial)
        {
            // A non-empty marker gets a leading underscore. With "A", "B" and "S" the name is
            // "A_S_搭_B_玻璃.nod", and with "" it is "A_搭_B_玻璃.nod". A null marker is not equal to ""
            // and becomes a lone underscore.
            if (strSpecial != "")
            {
                strSpecial = "_" + strSpecial;
            }
            string strFile = strDxfFile + strSpecial + "_搭_" + strLinkDxfFile + "_玻璃.nod";
            string strPath = InitPath + strFile;
            // Unlike GetDxfInfo, this dictionary is keyed by the full path including InitPath.
            if (modelProcess.splitJointInfos.ContainsKey(strPath))
            {
                return modelProcess.splitJointInfos[strPath];
            }
            // A null result throws with the file name, and a non-null result of another type fails
            // in the cast below.
            object info = ForwardValue(strPath);
            if (info == null)
            {
                throw new Exception("<" + strFile + ">未设置好。");
            }
            return (DxfSplitJointInfo)info;
        }

        /// <summary>
        /// 获取拼接的配置信息
        /// </summary>
        /// <param name="modelProcess"></param>
        /// <param name="strDxfFile"></param>
        /// <param name="strLinkDxfFile"></param>
        /// <returns></returns>
        public static DxfLapJointInfo GetDxfLapJointInfo(ModelProcess modelProcess, string strDxfFile, string strLinkDxfFile)
        {
            // Same naming as the split-joint lookup, but with "_拼_" and no marker: "A" and "B"
            // give InitPath + "A_拼_B_玻璃.nod", which is also the key in lapJointInfos.
            string strFile = strDxfFile + "_拼_" + strLinkDxfFile + "_玻璃.nod";
            string strPath = InitPath + strFile;
            if (modelProcess.lapJointInfos.ContainsKey(strPath))
            {
                return modelProcess.lapJointInfos[strPath];
            }
            // Loaded through ForwardObject, where the split-joint lookup uses ForwardValue.
            object info = ForwardObject(strPath);
            if (info == null)
            {
                throw new Exception("<" + strFile + ">未设置好。");
            }
            return (DxfLapJointInfo)info;
        }

        #endregion

        #region  导入导出CAD

        /// <summary>
        /// Stays empty until the first import or export resolves it. After that the stored path is
        /// reused, even if DLLPath changes.
        /// </summary>
        internal static string ControlDllPath = "";

        /// <summary>
        /// 导入CAD文件到二维实体
        /// </summary>
        /// <param name="viewLayout"></param>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public static List<CompositeCurve> ImportDwg(ViewportLayout viewLayout, string strFileName)
        {
            // Passing -1 as contourNum turns off line merging, which CollectCompositeCurves runs
            // only for non-negative values.
            return ImportDwgFromPath(viewLayout, strFileName, -1);
        }

        /// <summary>
        /// 导入CAD
        /// </summary>
        /// <param name="viewLayout"></param>
        /// <param name="strFileName"></param>
        /// <param name="contourNum"></param>
        /// <returns></returns>
        internal static List<CompositeCurve> ImportDwgFromPath(object viewLayout, object strFileName, int contourNum)
        {
            //开启缓存时根据缓存直接生成数据
            if (CompositeCurveCache != null)
            {
                // Caching is active only once CompositeCurveCache has been assigned. A hit on the
                // file name returns CloneCompositeCurves of the stored list without loading the
                // assembly.
                if (CompositeCurveCache.ContainsKey((string)strFileName))
                {
                    return CloneCompositeCurves(CompositeCurveCache[(string)strFileName]);
                }
            }

            Entity[] ents = null;
            Dictionary<string, Block> blocks = null;
            // 获取DLL目录
            if (ControlDllPath == "")
            {
                // The assembly sits in an x64 or x86 subfolder of DLLPath's directory, chosen by
                // process bitness. For example, directory d in a 64-bit process gives
                // d\x64\devDept.Eyeshot.Control.x64.dll.
                string s = Path.GetDirectoryName(DLLPath);
                if (Environment.Is64BitProcess)
                {
                    ControlDllPath = s + @"\x64\devDept.Eyeshot.Control.x64.dll";
                }
                else
                {
                    ControlDllPath = s + @"\x86\devDept.Eyeshot.Control.x86.dll";
                }
            }
            // Checked on every call, so a file missing after the first resolve still fails here
            // with its path in the message.
            if (!System.IO.File.Exists(ControlDllPath))
            {
                throw new Exception("找不到" + ControlDllPath);
            }
            // 实现CAD转换的一系列代码
            Type t = null;
            // The first exported type named ReadAutodesk, compared ignoring case, is the one used.
            Type[] loadedTypes = Assembly.LoadFrom(ControlDllPath).GetExportedTypes();
            if (loadedTypes.Length > 0)
            {
                foreach (Type tempType in loadedTypes)//在程序集查找类型名称
                {
                    if (tempType.Name.Equals("ReadAutodesk", StringComparison.OrdinalIgnoreCase))
                    {
                        t = tempType;
                        break;
                    }
                }
            }
            if (t != null)
            {
                // Only a (string, string, bool, bool) constructor is accepted. It receives the
                // file name, null and two false flags.
                ConstructorInfo ci = t.GetConstructor(new Type[] { typeof(string), typeof(string), typeof(bool), typeof(bool) });
                if (ci != null)
                {
                    object rd = ci.Invoke(new object[] { strFileName, null, false, false });
                    t.GetMethod("DoWork", new Type[] { typeof(ViewportLayout) }).Invoke(rd, new object[] { viewLayout });

                    // Entities is read only after DoWork has run against the caller's layout.
                    ents = (Entity[])t.GetProperty("Entities").GetValue(rd, null);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("找不到ReadAutodesk的构造函数。");
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("找不到ReadAutodesk类。");
            }
            // 将Entity处理拆分出来处理后返回。
            List<CompositeCurve> tmp_Curve = CollectCompositeCurves(ents, blocks, contourNum);
            // A non-null result is stored under the file name unless the key already exists. The
            // caller then receives what CloneCompositeCurves returns for it, the same as a later
            // cache hit.
            if (CompositeCurveCache != null && tmp_Curve != null && !CompositeCurveCache.ContainsKey((string)strFileName))
            {
                CompositeCurveCache.Add((string)strFileName, tmp_Curve);
                tmp_Curve = CloneCompositeCurves(CompositeCurveCache[(string)strFileName]);
            }
            return tmp_Curve;
        }

        /// <summary>
        /// 修改为从流中导入
        /// </summary>
        /// <param name="modelProcess"></param>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static List<CompositeCurve> ImportDwg(ModelProcess modelProcess, Stream stream)
        {
            // Follows the same reflection steps as the path import, with four differences: it
            // needs a (Stream, string, bool, bool) constructor, takes the layout from
            // modelProcess.M_ViewportLayout, never touches CompositeCurveCache, and throws instead
            // of showing message boxes.
            Entity[] ents = null;
            Dictionary<string, Block> blocks = null;
            if (ControlDllPath == "")
            {
                string s = Path.GetDirectoryName(DLLPath);
                if (Environment.Is64BitProcess)
                {
                    ControlDllPath = s + @"\x64\devDept.Eyeshot.Control.x64.dll";
                }
                else
                {
                    ControlDllPath = s + @"\x86\devDept.Eyeshot.Control.x86.dll";
                }
            }
            if (!System.IO.File.Exists(ControlDllPath))
            {
                throw new Exception("找不到" + ControlDllPath);
            }
            // 实现CAD转换的一系列代码
            Type t = null;
            Type[] loadedTypes = Assembly.LoadFrom(ControlDllPath).GetExportedTypes();
            if (loadedTypes.Length > 0)
            {
                foreach (Type tempType in loadedTypes)//在程序集查找类型名称
                {
                    if (tempType.Name.Equals("ReadAutodesk", StringComparison.OrdinalIgnoreCase))
                    {
                        t = tempType;
                        break;
                    }
                }
            }
            if (t != null)
            {
                ConstructorInfo ci = t.GetConstructor(new Type[] { typeof(Stream), typeof(string), typeof(bool), typeof(bool) });
                if (ci != null)
                {
                    object rd = ci.Invoke(new object[] { stream, null, false, false });
                    t.GetMethod("DoWork", new Type[] { typeof(ViewportLayout) }).Invoke(rd, new object[] { modelProcess.M_ViewportLayout });

                    ents = (Entity[])t.GetProperty("Entities").GetValue(rd, null);
                    // The block table is passed on so that a BlockReference can be exploded
                    // against this file's own definitions.
                    blocks = (Dictionary<string, Block>)t.GetProperty("Blocks").GetValue(rd, null);
                }
                else
                {
                    throw new Exception("找不到ReadAutodesk的构造函数。");
                }
            }
            else
            {
                throw new Exception("找不到ReadAutodesk类。");
            }
            // 将Entity分类讨论后返回。
            return CollectCompositeCurves(ents, blocks, -1);
        }

        /// <summary>
        /// 导出CAD文件
        /// </summary>
        /// <param name="viewportLayout"></param>
        /// <param name="fileName"></param>
        /// <param name="units"></param>
        /// <param name="aciColors"></param>
        /// <param name="selectedOnly"></param>
        /// <param name="lineWeightUnits"></param>
        public static void WriteDxf(ViewportLayout viewportLayout, string fileName, linearUnitsType units, bool aciColors = true, bool selectedOnly = false, lineWeightUnitsType lineWeightUnits = lineWeightUnitsType.Millimeters)
        {
            // Resolves and checks the assembly path the same way the imports do, through the same
            // shared field.
            if (ControlDllPath == "")
            {
                string s = Path.GetDirectoryName(DLLPath);
                if (Environment.Is64BitProcess)
                {
                    ControlDllPath = s + @"\x64\devDept.Eyeshot.Control.x64.dll";
                }
                else
                {
                    ControlDllPath = s + @"\x86\devDept.Eyeshot.Control.x86.dll";
                }
            }
            if (!System.IO.File.Exists(ControlDllPath))
            {
                throw new Exception("找不到" + ControlDllPath);
            }
            // 实现CAD导出的一系列代码
            Type t = null;
            Type[] loadedTypes = Assembly.LoadFrom(ControlDllPath).GetExportedTypes();
            if (loadedTypes.Length > 0)
            {
                foreach (Type tempType in loadedTypes)//在程序集查找类型名称
                {
                    if (tempType.Name.Equals("WriteAutodesk", StringComparison.OrdinalIgnoreCase))
                    {
                        t = tempType;
                        break;
                    }
                }
            }
            if (t == null)
            {
                // A missing type or constructor only shows a message box and returns, so the
                // caller gets neither an exception nor a file.
                System.Windows.Forms.MessageBox.Show("找不到WriteAutodesk类。");
                return;
            }
            // The six-argument constructor takes the parameters in declaration order, and the
            // parameterless DoWork is invoked afterwards.
            ConstructorInfo ci = t.GetConstructor(new Type[] { typeof(ViewportLayout), typeof(string), typeof(linearUnitsType), typeof(bool), typeof(bool), typeof(lineWeightUnitsType) });
            if (ci == null)
            {
                System.Windows.Forms.MessageBox.Show("找不到WriteAutodesk的构造函数。");
                return;
            }
            object wr = ci.Invoke(new object[] { viewportLayout, fileName, units, aciColors, selectedOnly, lineWeightUnits });
            t.GetMethod("DoWork", new Type[0]).Invoke(wr, new object[0]);
        }

        #endregion

        #region 突出生成
        /// <summary> 突出型材或玻璃。 不考虑特点情况下用此方式。</summary>
        public static List<Solid> ExtrudeAsSolidNew(List<CompositeCurve> curves, double length, string matName, int groupIndex, double startExtend, double endExtend, bool bolIsClose)
        {
            // Only positive extensions count, and each adds to the swept length. Example: length
            // 1000, start 10, end 20 gives a 1030 sweep from the profile plane, later shifted by
            // -20 so it spans z = -20 to 1010.
            if (startExtend > 0)
            {
                length = length + startExtend;
            }
            if (endExtend > 0)
            {
                length = length + endExtend;
            }
            List<Solid> sockets = new List<Solid>();
            foreach (CompositeCurve socket in curves)
            {
                // Each profile becomes its own solid, in input order, and every solid carries
                // groupIndex.
                Solid solid = new TSSolid(socket.Extrude(0, 0, length, 0.01, 0.01, bolIsClose));
                solid.GroupIndex = groupIndex;
                sockets.Add(solid);
            }
            // 视觉上移动也影响效率，只能在特殊情况下考虑
            if (endExtend > 0)
            {
                // Shifting back by endExtend places the end extension behind the profile plane.
                TranslateSolids(sockets, new Vector3D(0, 0, -endExtend));
            }
            return sockets;
        }

        /// <summary>
        /// 突出生成并应用材质
        /// </summary>
        /// <param name="modelProcess"></param>
        /// <param name="curves"></param>
        /// <param name="length"></param>
        /// <param name="matName"></param>
        /// <param name="groupIndex"></param>
        /// <param name="startExtend"></param>
        /// <param name="endExtend"></param>
        /// <param name="bolIsClose"></param>
        /// <returns></returns>
        internal static List<Solid> ExtrudeWithMaterial(object modelProcess, List<CompositeCurve> curves, double length, object matName, int groupIndex, double startExtend, double endExtend, bool bolIsClose)
        {
            // Handles length and the final shift as ExtrudeAsSolidNew does, so a positive
            // endExtend ends up behind the profile plane.
            if (startExtend > 0)
            {
                length = length + startExtend;
            }
            if (endExtend > 0)
            {
                length = length + endExtend;
            }
            List<Solid> sockets = new List<Solid>();
            foreach (CompositeCurve compositeCurve in curves)
            {
                // A curve whose extrusion or material step throws is skipped without any report,
                // so the result can hold fewer solids than there are curves.
                try
                {
                    TSSolid solid = new TSSolid(compositeCurve.Extrude(0, 0, length, 0.01, 0.01, bolIsClose));
                    solid.BasePlane = Plane.XY.Clone() as Plane;
                    // A material is applied only for a non-empty name. modelProcess is cast and
                    // read for gaugeSpacing and heightSpacing only in that case, so without a
                    // material it is never touched.
                    if (!string.IsNullOrEmpty((string)matName))
                    {
                        solid.ApplyMaterial((string)matName, textureMappingType.Cubic, ((ModelProcess)modelProcess).gaugeSpacing, ((ModelProcess)modelProcess).heightSpacing);
                    }
                    solid.GroupIndex = groupIndex;
                    sockets.Add(solid);
                }
                catch (Exception) { }
            }
            // 视觉上移动也影响效率，只能在特殊情况下考虑
            if (endExtend > 0)
            {
                TranslateSolids(sockets, new Vector3D(0, 0, -endExtend));
            }
            return sockets;
        }

        /// <summary>
        /// 按扣边界挤压
        /// </summary>
        /// <param name="modelProcess"></param>
        /// <param name="curves"></param>
        /// <param name="length"></param>
        /// <param name="matName"></param>
        /// <param name="groupIndex"></param>
        /// <param name="bolIsClose"></param>
        /// <returns></returns>
        internal static List<Solid> ExtrudeWithMaterialSimple(object modelProcess, List<CompositeCurve> curves, double length, object matName, int groupIndex, bool bolIsClose)
        {
            // Both extensions are zero, so there is no lengthening and no shift.
            return ExtrudeWithMaterial(modelProcess, curves, length, matName, groupIndex, 0, 0, bolIsClose);
        }
        #endregion

        #region 应用材质
        /// <summary>
        /// 给挤压体应用网格。
        /// </summary>
        /// <param name="modelProcess"></param>
        /// <param name="solids"></param>
        internal static void ApplyGauzeMaterial(object modelProcess, List<Solid> solids)
        {
            foreach (Solid solid in solids)
            {
                // Each solid gets the material named by enTDMaterial.MyGauze, with cubic mapping
                // and the model's gaugeSpacing and heightSpacing.
                solid.ApplyMaterial(enTDMaterial.MyGauze.ToString(), textureMappingType.Cubic, ((ModelProcess)modelProcess).gaugeSpacing, ((ModelProcess)modelProcess).heightSpacing);
            }
        }
        #endregion

        #region 其他处理

        /// <summary>
        /// 将entity分类后返回
        /// </summary>
        /// <param name="ents"></param>
        /// <param name="blocks"></param>
        /// <param name="contourNum"></param>
        /// <returns></returns>
        static List<CompositeCurve> CollectCompositeCurves(object ents, Dictionary<string, Block> blocks, int contourNum)
        {
            List<ICurve> o_cuvre = new List<ICurve>(); //其他曲线
            //线数过多时生成CompositeCurve生成3D对象时有数量限制，慢且容易报错。因此这里进行处理
            List<CompositeCurve> f_curve = new List<CompositeCurve>();  // 最终曲线
            // Null or empty input gives an empty list, never null.
            if (ents == null || ((Entity[])ents).Length == 0)
            {
                return f_curve;
            }
            // Entities that are not curves, block references or regions are dropped.
            foreach (Entity ent in (Entity[])ents)
            //此处严格按类型划分，便于后继的处理
            {
                // The order of tests matters. CompositeCurve and LinearPath are both ICurve, so
                // they must be matched before the generic branch: composites are kept whole, and
                // paths are split into segments.
                if (ent is CompositeCurve)
                {
                    f_curve.Add((CompositeCurve)ent);
                }
                else if (ent is LinearPath)
                {
                    ICurve[] polyLines = ((LinearPath)ent).Explode();
                    o_cuvre.AddRange(polyLines);
                }
                else if (ent is ICurve)
                {
                    o_cuvre.Add((ICurve)ent);
                }
                else if (ent is BlockReference)
                {
                    // Only the first chain from the exploded block is kept, and a block that
                    // yields no chain throws on index 0.
                    CompositeCurve newcompositeCurve = (CompositeCurve)ExplodeBlockReference((BlockReference)ent, blocks)[0];
                    f_curve.Add(newcompositeCurve);
                }
                else if (ent is Region)
                {
                    // Region contours are added as separate loose curves and chained again with
                    // the rest.
                    foreach (ICurve item in ((Region)ent).ContourList)
                    {
                        o_cuvre.Add(item);
                    }
                }
            }
            if (o_cuvre.Count > 0)
            {
                List<ICurve> icurvelist;
                //位数超过2000时对导入有损伤(细小线段被当作点处理)。通过设置角度来连接线段减少条数(此时只对直线有效)。尽量不对曲线进行连接转多段线处理。
                if (contourNum >= 0 && contourNum != o_cuvre.Count && o_cuvre.Count > 200)
                {
                    icurvelist = MergeCollinearLines(o_cuvre, 1);
                    if (icurvelist.Count > 2000)
                    {
                        icurvelist = MergeCollinearLines(o_cuvre, 2);
                    }
                }
                else  //不处理
                {
                    icurvelist = o_cuvre;
                }

                //处理后的曲线根据连接方式重新生成CompositeCurve
                foreach (ICurve item in UtilityEx.GetConnectedCurves(icurvelist, 0.001))
                {
                    if (item is CompositeCurve)
                    {
                        f_curve.Add((CompositeCurve)item);
                    }
                }
            }
            return f_curve;
        }

        /// <summary>
        /// 连接直线，尽量不对曲线进行连接转多段线处理.
        /// </summary>
        /// <param name="icurvelist"></param>
        /// <param name="angleErrorPI">误差。由调用方传定义</param>
        /// <returns></returns>
        internal static List<ICurve> MergeCollinearLines(List<ICurve> icurvelist, double angleErrorPI)
        {
            // Makes one pass, keeping a running line that grows while consecutive lines share a
            // direction and touch. The tolerance is in degrees because both angles are converted
            // from radians. Example: (0,0)-(1,0) then (1,0)-(3,0) merge into (0,0)-(3,0); a
            // following (3,0)-(3,2) is 90 degrees off, so (0,0)-(3,0) is emitted and the vertical
            // line starts a new run.
            List<ICurve> newlist = new List<ICurve>();
            Line thisLine = null;
            Vector3D vector1 = null;  // thisLine对应向量
            double angleInXY1 = 0d;
            foreach (ICurve icurve in icurvelist)
            {
                //线段计算角度
                bool bolAdd = false;
                Line newLine = null;
                if (icurve is Line)
                {
                    newLine = icurve as Line;
                    if (thisLine == null)  // 仅用于开启此功能后的第1条线返回真
                    {
                        // The line is cloned before its ends are moved, so the input lines keep
                        // their endpoints.
                        thisLine = ((Line)newLine).Clone() as Line;
                        vector1 = new Vector3D(thisLine.StartPoint, thisLine.EndPoint);
                        vector1.Length = 1;
                        angleInXY1 = vector1.AngleInXY / Math.PI * 180;
                    }
                    else   // 此功能开启后第2条线即到这个地方
                    {
                        Vector3D vector2 = new Vector3D(newLine.StartPoint, newLine.EndPoint);
                        vector2.Length = 1;
                        double angleInXY2 = vector2.AngleInXY / Math.PI * 180;
                        // Both vectors are unit length, so they are equal only when the directions
                        // match. Otherwise the XY angles must differ by less than the tolerance.
                        if (vector2 == vector1 || Math.Abs(angleInXY1 - angleInXY2) < angleErrorPI)//方向向量相同或角度相同
                        {
                            // To join, the new line must start where the run ends or end where it
                            // starts. Any other placement ends the run.
                            if (thisLine.EndPoint == newLine.StartPoint)
                            {
                                thisLine.EndPoint = newLine.EndPoint;
                            }
                            else if (thisLine.StartPoint == newLine.EndPoint)
                            {
                                thisLine.StartPoint = newLine.StartPoint;
                            }
                            else
                            {
                                bolAdd = true;
                            }
                        }
                        else
                        {
                            bolAdd = true;
                        }
                    }
                }
                else
                {
                    bolAdd = true;
                }
                // On a break the run is emitted first. A Line then starts a new run, while any
                // other curve is emitted unchanged and clears the run, so the input order is kept.
                if (bolAdd)//当出现其他类型是将之前判断的线加入列表内
                {
                    if (thisLine != null)
                    {
                        newlist.Add(thisLine);
                    }
                    if (newLine != null)
                    {
                        thisLine = ((Line)newLine).Clone() as Line;
                        vector1 = new Vector3D(thisLine.StartPoint, thisLine.EndPoint);
                        vector1.Length = 1;
                        angleInXY1 = vector1.AngleInXY / Math.PI * 180;
                    }
                    else
                    {
                        newlist.Add(icurve);
                        thisLine = null;
                    }
                }
            }
            // Emits the final run, which no later break would flush.
            if (thisLine != null)
            {
                newlist.Add(thisLine);
            }
            return newlist;
        }

        /// <summary>
        /// 炸开块引用
        /// </summary>
        /// <param name="blockRef"></param>
        /// <param name="blocks"></param>
        /// <returns></returns>
        static ICurve[] ExplodeBlockReference(object blockRef, Dictionary<string, Block> blocks)
        {
            Entity[] explodedEnts;
            try
            {
                // Any explode failure is replaced by an exception asking for the blocks to be
                // exploded in the drawing before import.
                explodedEnts = ((BlockReference)blockRef).Explode(blocks);
            }
            catch
            {
                throw new Exception("请将 CAD 图中的块炸开再导入。");
            }
            // Each exploded entity must be an ICurve, or the Cast throws during ToList. The pieces
            // are chained with the same 0.001 tolerance used for loose curves.
            return UtilityEx.GetConnectedCurves(explodedEnts.Cast<ICurve>().ToList(), 0.001);
        }

        #endregion
        /// <summary>
        /// 重建曲线链：去掉过短的曲线，在断开处补上直线，并补上首尾的连接线
        /// </summary>
        /// <param name="ent"></param>
        static void RebuildCurveChain(object ent)
        {
            // Drops curves of length 1e-6 or less. Leading short curves are skipped without
            // bridging, and after the first real curve, any curve starting away from the last real
            // end gets a bridging Line first. Example: (0,0)-(1,0) and (1.5,0)-(1.5,1) become
            // (0,0)-(1,0), the bridge (1,0)-(1.5,0), the second segment, then a closing line
            // (1.5,1)-(0,0).
            bool bolChanged = false;
            bool bolFirst = true;
            List<ICurve> lst = new List<ICurve>();
            Point3D lastPoint = null;
            foreach (ICurve c in ((CompositeCurve)ent).CurveList)
            {
                if (bolFirst)
                {
                    bolFirst = c.Length() <= 0.000001;
                }
                else if (c.StartPoint != lastPoint)
                {
                    lst.Add(new Line((Point3D)lastPoint.Clone(), (Point3D)c.StartPoint.Clone()));
                    bolChanged = true;
                }
                if (c.Length() > 0.000001)
                {
                    lastPoint = c.EndPoint;
                    lst.Add(c);
                }
                else
                {
                    bolChanged = true;
                }
            }
            // At least one curve longer than 1e-6 is required; otherwise lst is empty and indexing
            // it throws.
            ICurve firstCurve = lst[0];
            ICurve lastCurve = lst[lst.Count - 1];
            if (lastCurve.EndPoint != firstCurve.StartPoint)
            {
                Line closeLine = new Line((Point3D)lastCurve.EndPoint.Clone(), (Point3D)firstCurve.StartPoint.Clone());
                // A closing line is added only when the gap is longer than 1e-6.
                if (closeLine.Length() > 0.000001)
                {
                    lst.Add(closeLine);
                    bolChanged = true;
                }
            }
            // The curve list is replaced and regenerated only when a curve was removed or a
            // bridging or closing line was added.
            if (bolChanged)
            {
                ((CompositeCurve)ent).CurveList = lst;
                ((CompositeCurve)ent).Regen(0);
            }
        }
    }
}
