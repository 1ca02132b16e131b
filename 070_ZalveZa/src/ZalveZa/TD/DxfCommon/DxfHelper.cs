/*
 * Loads an encoded XML configuration of DXF profile data into three tables and builds lookups
 * keyed by material ID and by structure type. It also parses the joint geometry for each node row
 * and stores it on that row. From this data it builds a profile table and derives overlaps and
 * glass spacings, which it writes into the door frame's parameters. LoadXML, which the
 * three-argument constructor runs, must therefore finish before any query is made. The query
 * methods read the dictionaries or filter the node table's default view. A second group of methods
 * builds and finds the 3D filler items linked to door fillers, searching the ModelItems tree by
 * source item.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Drawing;
using ZalveZa.DoorDesign;
using ZalveZa.UIControl;


namespace ZalveZa.TD.DxfCommon
{
    /// <summary>
    /// DXF数据管理类
    ///  管理DXF数据，DXF档案信息(XML配置档中的DTDxf，DTStruct，DTDxfNode)
    /// </summary>
    public class DxfHelper
    {
        /// <summary> 系列型材的DXF信息 key=StructType </summary>
        private Dictionary<long, DxfInfo> dctStructInfo;
        /// <summary> 系列材料的DXF信息 key=MaterialID </summary>
        private Dictionary<long, DxfInfo> dctMaterialInfo;

        /// <summary>当前门的型材明细信息 </summary>
        public List<TDDoorItem> ModelItems;

        /// <summary>系列型材表，由材料DXF信息生成 </summary>
        private DataTable dtStructMaterial;

        /// <summary>  DTStruct信息 </summary>
        private DataTable dtStruct;
        /// <summary>  DXFNode信息，两个型材连接处关系存放在JoinInfo列中 </summary>
        private DataTable dtDxfNode;
        /// <summary> DXFDataInfo 信息</summary>
        private DataTable dtDxfInfo;

        /// <summary>门的窗框或者外框的窗框parent</summary>
        private DoorFrame doorFrame;
        /// <summary>门的系列类型 </summary>
        private enDoorStructSeriesType enSeriesType;
        /// <summary> 门框的深度 </summary>
        public double FrameThickness;

        /// <summary> 玻璃填充区域的编号 </summary>
        internal static int GlassCounter;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DxfHelper()
        {
            // The parameterless constructor only creates empty collections; the tables, the frame
            // and the series type stay unset, while LoadXML writes into doorFrame's parameters and
            // ContrastSpace branches on enSeriesType.
            dctStructInfo = new Dictionary<long, DxfInfo>();
            dctMaterialInfo = new Dictionary<long, DxfInfo>();
            ModelItems = new List<TDDoorItem>();
        }


        /// <summary>
        /// 构造函数，初始化参数
        /// </summary>
        /// <param name="enSeriesType">系列型别</param>
        /// <param name="doorFrame">门框</param>
        /// <param name="strXMLPath">XML配置档位置</param>
        public DxfHelper(enDoorStructSeriesType enSeriesType, DoorFrame doorFrame, string strXMLPath)
        {
            dctStructInfo = new Dictionary<long, DxfInfo>();
            dctMaterialInfo = new Dictionary<long, DxfInfo>();
            // The series type and frame are stored before LoadXML because loading writes derived
            // widths into doorFrame.DoorParms and ContrastSpace picks its branch from
            // enSeriesType.
            this.enSeriesType = enSeriesType;                            
            this.doorFrame = doorFrame;
            ModelItems = new List<TDDoorItem>();
            LoadXML(strXMLPath);

        }

        #region 加载XML档

        /// <summary>
        /// 根据XML中DXF规格加载DXF档
        /// </summary>
        /// <param name="strXMLPath"> XML配置档</param>
        public void LoadXML(string strXMLPath)
        {
            // Normalizes the shared static base folder to backslashes; the change persists in
            // ModelHelper for every later caller, and each path below is built by plain string
            // concatenation onto this value, so it has to end with a separator for names to join.
            if (ModelHelper.DxfFolderBase.Contains("/"))
            {
                ModelHelper.DxfFolderBase = ModelHelper.DxfFolderBase.Replace("/", "\\");
            }

            #region 读取该档号档，并将DXF档加载到DataSet
            //XML配置档是加密文件，使用常规档读取方法无法读取
            DataSet dsDxf = new DataSet();
            // The whole file is read as text, passed through CommonFuntion.UnZip and then
            // Base64.FromBase64, and only the resulting bytes are parsed by DataSet.ReadXml.
            MemoryStream fs = new MemoryStream(Base64.FromBase64(CommonFuntion.UnZip(File.ReadAllText(strXMLPath))));
            dsDxf.ReadXml(fs);

            // Each table is taken only if present; all three are required, and the check below
            // throws with the configuration path in the message if any one is missing.
            if (dsDxf.Tables.Contains("DTDxf"))
            {
                dtDxfInfo = dsDxf.Tables["DTDxf"];
            }
            if (dsDxf.Tables.Contains("DTStruct"))
            {
                dtStruct = dsDxf.Tables["DTStruct"];
            }
            if (dsDxf.Tables.Contains("DTDxfNode"))
            {
                dtDxfNode = dsDxf.Tables["DTDxfNode"];
            }

            if (dtDxfInfo == null || dtStruct == null || dtDxfNode == null)
            {
                throw new Exception("系列型材DXF初始化错误，未能在DxfFile目录下的" + strXMLPath);
            }
            #endregion

            // Reset so that the first type-0 material row read below sets the depth; without it, a
            // second LoadXML on the same instance would keep the old value.
            FrameThickness = 0;

            #region 初始化材料DXF信息
            foreach (DataRow dr in dtDxfInfo.Rows)
            {
                // A missing MaterialID or MaterialType becomes 0 rather than failing, and ID 0 is
                // then an ordinary dictionary key.
                int iMaterialID = dr["MaterialID"] != DBNull.Value ? Convert.ToInt32(dr["MaterialID"]) : 0;
                int iMaterialType = dr["MaterialType"] != DBNull.Value ? Convert.ToInt32(dr["MaterialType"]) : 0;
                string strDxfFile = ModelHelper.DxfFolderBase + dr["DxfFile"].ToString().TrimEnd();
                string strIniFile = ModelHelper.DxfFolderBase + dr["IniFile"].ToString().TrimEnd();
                string sStructType = dr["StructType"].ToString().TrimEnd();

                // When a customer folder is set, only the file name of the configured path is kept
                // and looked up there, e.g. base + "Sub\\A.dxf" becomes CustomerDxfFolder\A.dxf,
                // so configured subfolders are dropped.
                if (!string.IsNullOrEmpty(ModelHelper.CustomerDxfFolder))
                {
                    strDxfFile = Path.Combine(ModelHelper.CustomerDxfFolder, Path.GetFileName(strDxfFile));
                    strIniFile = Path.Combine(ModelHelper.CustomerDxfFolder, Path.GetFileName(strIniFile));
                }

                // Rows whose ini or DXF file is absent are skipped silently, so such a material
                // never enters dctMaterialInfo and every query for it returns null.
                if (!File.Exists(strIniFile) || !File.Exists(strDxfFile))
                {
                    continue;
                }

                // Geometry such as BodyWidth and Height comes from the ini file; the configuration
                // row supplies the path, ID, type and the comma-separated StructType list that
                // GetSpliceSpace splits later.
                DxfInfo info = ModelHelper.LoadDxfInfo(strIniFile);
                info.DxfFile = strDxfFile;
                info.MaterialID = iMaterialID;
                info.MaterialType = iMaterialType;
                info.StructType = sStructType;

                // On duplicate MaterialIDs the first loaded row wins and later rows are dropped.
                if (!dctMaterialInfo.ContainsKey(iMaterialID))
                {
                    dctMaterialInfo.Add(iMaterialID, info);
                }

                // Every type-3 row overwrites the press line width, so the last such row in table
                // order decides the value.
                if (info.MaterialType == 3)
                {
                    doorFrame.DoorParms.FixPressLine_Width = (float)info.BodyWidth;
                }

                //取第一个框型材的高度作为门框深度
                if (info.MaterialType == 0 && FrameThickness == 0)
                {
                    FrameThickness = info.Height;
                }
            }
            #endregion

            #region 初始化StructType
            // Structure rows are loaded the same way but keyed by a single integer StructType;
            // these entries take precedence over material entries in GetSpliceSpace and in
            // GetDxfInfo(int, long).
            foreach (DataRow dr in dtStruct.Rows)
            {
                int iMaterialID = DoorHelper.ToInt(dr["MaterialID"]);
                string strDxfFile = ModelHelper.DxfFolderBase + dr["DxfFile"].ToString().TrimEnd();
                string strIniFile = ModelHelper.DxfFolderBase + dr["IniFile"].ToString().TrimEnd();
                int iStructType = DoorHelper.ToInt(dr["StructType"]);

                if (ModelHelper.CustomerDxfFolder != "")
                {
                    strDxfFile = Path.Combine(ModelHelper.CustomerDxfFolder, Path.GetFileName(strDxfFile));
                    strIniFile = Path.Combine(ModelHelper.CustomerDxfFolder, Path.GetFileName(strIniFile));
                }

                if (!File.Exists(strIniFile) || !File.Exists(strDxfFile))
                {
                    continue;
                }

                DxfInfo info = ModelHelper.LoadDxfInfo(strIniFile);
                info.DxfFile = strDxfFile;
                info.MaterialID = iMaterialID;
                // StructType is kept as text so the entry has the same shape as material entries,
                // whose StructType holds a list.
                info.StructType = iStructType.ToString();

                // For a repeated StructType the first row wins.
                if (!dctStructInfo.ContainsKey(iStructType))
                {
                    dctStructInfo.Add(iStructType, info);
                }
            }
            #endregion

            // Must run after both dictionaries are filled, since each profile row prefers a
            // structure entry and falls back to the material entry.
            GetSpliceSpace();

            #region 初始化DtDxfNode
            // An object column is added so each node row can carry its parsed joint object; the
            // queries and ContrastSpace read it back with "as" casts.
            if (!dtDxfNode.Columns.Contains("JoinInfo"))
            {
                dtDxfNode.Columns.Add("JoinInfo", typeof(object));
            }

            foreach (DataRow dr in dtDxfNode.Rows)
            {
                // A missing NodeType becomes 0, so such a row is parsed as a split joint.
                int iMainMaterialID = dr["MainMaterialID"] != DBNull.Value ? Convert.ToInt32(dr["MainMaterialID"]) : 0;
                int iSubMaterialID = dr["SubMaterialID"] != DBNull.Value ? Convert.ToInt32(dr["SubMaterialID"]) : 0;
                int iNodeType = dr["NodeType"] != DBNull.Value ? Convert.ToInt32(dr["NodeType"]) : 0;
                int iDxfSplitType = dr["DxfSplitType"] != DBNull.Value ? Convert.ToInt32(dr["DxfSplitType"]) : 0;
                string strNodeFile = ModelHelper.DxfFolderBase + dr["DxfNodeFile"].ToString().TrimEnd();

                if (ModelHelper.CustomerDxfFolder != "")
                {
                    strNodeFile = Path.Combine(ModelHelper.CustomerDxfFolder, Path.GetFileName(strNodeFile));
                }

                // Skipped rows keep JoinInfo as DBNull, so queries that match them return null
                // instead of joint data.
                if (!File.Exists(strNodeFile))
                {
                    continue;
                }

                // Any nonzero NodeType is parsed as a lap joint, while GetDxfLapJoinInfo filters
                // only for NodeType 1.
                if (iNodeType != 0)
                {
                    //搭接连接
                    DxfLapJointInfo lapInfo = (DxfLapJointInfo)ModelHelper.ReadLapJointInfo(strNodeFile);
                    lapInfo.MainMaterialID = iMainMaterialID;
                    lapInfo.SubMaterialID = iSubMaterialID;
                    dr["JoinInfo"] = lapInfo;
                }
                else
                {
                    //分隔连接
                    DxfSplitJointInfo splitInfo = (DxfSplitJointInfo)ModelHelper.ReadSplitJointInfo(strNodeFile);
                    splitInfo.MainMaterialID = iMainMaterialID;
                    splitInfo.SubMaterialID = iSubMaterialID;
                    // The split type is stored only on split joints; ContrastSpace and the
                    // split-type query match rows on the DxfSplitType column.
                    splitInfo.DxfSplitType = (enDxfSplitType)iDxfSplitType;
                    dr["JoinInfo"] = splitInfo;
                }
            }
            #endregion

            // Runs last because it reads the JoinInfo objects and material types filled in above.
            ContrastSpace();
        }
        #endregion

        /// <summary>
        /// 根据材料DXF信息生成系列型材表，并补充到门框参数中
        /// </summary>
        private void GetSpliceSpace()
        {
            #region 创建表结构
            // A new table replaces any earlier one each time LoadXML runs, and this same instance
            // is handed to the frame parameters and returned by GetStructMaterial.
            dtStructMaterial = new DataTable();
            dtStructMaterial.Columns.Add("BOMDoorStructType", typeof(int));
            dtStructMaterial.Columns.Add("FactorySeriesMaterialID", typeof(long));
            dtStructMaterial.Columns.Add("SeriesMaterialName", typeof(string));
            dtStructMaterial.Columns.Add("MaterialWidth", typeof(float));
            dtStructMaterial.Columns.Add("MaterialMaxWidth", typeof(float));
            dtStructMaterial.Columns.Add("MaterialWidthSnd", typeof(float));
            dtStructMaterial.Columns.Add("ImpactionWidth", typeof(float));
            dtStructMaterial.Columns.Add("ImpactionWidthSnd", typeof(float));
            dtStructMaterial.Columns.Add("IsDefault", typeof(byte));
            dtStructMaterial.Columns.Add("DisplayWidth", typeof(float));
            dtStructMaterial.Columns.Add("DisplayWidthSnd", typeof(float));
            dtStructMaterial.Columns.Add("ImpactionSlidingWidth", typeof(float));
            dtStructMaterial.Columns.Add("ImpactionSlidingWidthSnd", typeof(float));
            dtStructMaterial.Columns.Add("IsVisibleSeriesMaterialName", typeof(Boolean));
            dtStructMaterial.Columns.Add("ThicknessValue", typeof(float));
            #endregion

            #region 填充型材数据到表 dtStructMaterial
            // One row is produced for each positive structure type of each material, so a material
            // listing "9,15" yields two rows.
            foreach (var item in dctMaterialInfo)
            {
                DxfInfo info = item.Value;
                string[] sStructTypes = info.StructType.Split(',');
                for (int i = 0; i < sStructTypes.Length; i++)
                {
                    int structType;
                    // A failed parse leaves structType at 0, and it is skipped with the other
                    // non-positive values: in "9,15,abc" the entry "abc" is dropped, 9 takes the
                    // half-width branch and 15 the default branch.
                    int.TryParse(sStructTypes[i], out structType);
                    if (structType <= 0)
                    {
                        continue;
                    }

                    DataRow dr;
                    switch (structType)
                    {
                        case 9:
                        case 10:
                        case 11:
                        case 12:
                        case 13:
                        case 80:
                        case 81:
                        case 82:
                            //此类结构按材料宽度的一半计算
                            dr = dtStructMaterial.NewRow();
                            dr["BOMDoorStructType"] = structType;
                            dr["FactorySeriesMaterialID"] = info.MaterialID;
                            dr["MaterialWidth"] = info.BodyWidth / 2;
                            dr["MaterialMaxWidth"] = info.BodyWidth / 2;
                            dr["DisplayWidth"] = info.BodyWidth / 2;
                            dr["MaterialWidthSnd"] = info.BodyWidth / 2;
                            dr["DisplayWidthSnd"] = info.BodyWidth / 2;
                            dr["IsDefault"] = 1;
                            dr["ThicknessValue"] = info.Height;
                            dtStructMaterial.Rows.Add(dr);
                            break;
                        default:
                            //优先使用系列型材的DXF信息
                            DxfInfo structInfo = dctStructInfo.ContainsKey(structType) ? dctStructInfo[structType] : info;
                            dr = dtStructMaterial.NewRow();
                            dr["BOMDoorStructType"] = structType;
                            dr["FactorySeriesMaterialID"] = structInfo.MaterialID;
                            dr["MaterialWidth"] = structInfo.BodyWidth;
                            dr["MaterialMaxWidth"] = structInfo.BodyWidth;
                            dr["DisplayWidth"] = structInfo.BodyWidth;
                            dr["IsDefault"] = 1;
                            dr["ThicknessValue"] = structInfo.Height;
                            dtStructMaterial.Rows.Add(dr);
                            break;
                    }
                }
            }
            #endregion

            // The finished table goes to the frame parameters once, after all rows are added.
            doorFrame.DoorParms.AddFrameStickData(dtStructMaterial);
        }

        /// <summary>
        /// 计算分隔连接处玻璃间距
        /// </summary>
        /// <param name="oInfo">分隔连接信息</param>
        /// <returns>间距</returns>
        private static double GetSplitSpace(DxfSplitJointInfo oInfo)
        {
            // Example: InnerMidPointB.X 30, GlassMidPointB.X 25 and GlassMidPointA.X 5 give 60 -
            // 25 - 5 = 30.0; a negative result is returned as is.
            return Math.Round(oInfo.InnerMidPointB.X * 2 - oInfo.GlassMidPointB.X - oInfo.GlassMidPointA.X, 1);
        }

        /// <summary>
        /// 计算不同分隔档距离带的设置值
        /// </summary>
        private void ContrastSpace()
        {
            #region 平开系列 扇与框的搭接量
            // Only split rows (NodeType 0) whose main and sub materials both loaded are
            // considered, and a main type of 0 or 1 counts as frame.
            if (enSeriesType == enDoorStructSeriesType.Casement)
            {
                bool bFanDone = false;
                bool bScreenDone = false;
                foreach (DataRow dr in dtDxfNode.Rows)
                {
                    int iMainMaterialID = dr["MainMaterialID"] == DBNull.Value ? 0 : Convert.ToInt32(dr["MainMaterialID"]);
                    int iSubMaterialID = dr["SubMaterialID"] == DBNull.Value ? 0 : Convert.ToInt32(dr["SubMaterialID"]);
                    int iNodeType = dr["NodeType"] == DBNull.Value ? 0 : Convert.ToInt32(dr["NodeType"]);
                    DxfSplitJointInfo oInfo = dr["JoinInfo"] as DxfSplitJointInfo;

                    if (iNodeType == 0
                        && dctMaterialInfo.ContainsKey(iMainMaterialID)
                        && dctMaterialInfo.ContainsKey(iSubMaterialID))
                    {
                        int iMainType = dctMaterialInfo[iMainMaterialID].MaterialType;
                        int iSubType = dctMaterialInfo[iSubMaterialID].MaterialType;
                        bool bFrame = iMainType == 0 || iMainType == 1;

                        // Only the first matching row in table order sets each pair of overlaps;
                        // the flags stop later rows from overwriting it, and the loop ends once
                        // both pairs are set.
                        if (!bFanDone && bFrame && iSubType == 2)
                        {
                            //开启扇
                            double dOverlap = 0;
                            if (oInfo != null)
                            {
                                dOverlap = GetSplitSpace(oInfo);
                            }
                            // The gap is stored negated, so a gap of 30 becomes an overlap of -30;
                            // a row without a joint object yields 0.
                            doorFrame.DoorParms.CasementFanBottomOverlap = -(float)dOverlap;
                            doorFrame.DoorParms.CasementFanVerOverlap = -(float)dOverlap;
                            bFanDone = true;
                        }
                        else if (!bScreenDone && bFrame && iSubType == 5)
                        {
                            //纱扇
                            double dScreenOverlap = 0;
                            if (oInfo != null)
                            {
                                // Example: glass midpoints at 40 and 10 with a sub body width of
                                // 25 give 40 - 10 - 25 = 5, stored as -5; this rounds to four
                                // decimals, where GetSplitSpace rounds to one.
                                dScreenOverlap = Math.Round(oInfo.GlassMidPointB.X - oInfo.GlassMidPointA.X - dctMaterialInfo[iSubMaterialID].BodyWidth, 4);
                            }
                            doorFrame.DoorParms.CasementScreenFanOverlap = -(float)dScreenOverlap;
                            doorFrame.DoorParms.CasementScreenFanVerOverlap = -(float)dScreenOverlap;
                            bScreenDone = true;
                        }
                    }

                    if (bFanDone && bScreenDone)
                    {
                        break;
                    }
                }
            }
            #endregion

            #region 推拉系列 各分隔档间距
            // Unlike the casement branch, every qualifying row is applied, so for single-valued
            // parameters the last row of a split type in table order wins, and split types without
            // rows leave their parameters untouched.
            if (enSeriesType == enDoorStructSeriesType.Sliding)
            {
                double dHorizontalWidth = 0;
                foreach (DataRow dr in dtDxfNode.Rows)
                {
                    int iMainMaterialID = dr["MainMaterialID"] == DBNull.Value ? 0 : Convert.ToInt32(dr["MainMaterialID"]);
                    int iSubMaterialID = dr["SubMaterialID"] == DBNull.Value ? 0 : Convert.ToInt32(dr["SubMaterialID"]);
                    int iNodeType = dr["NodeType"] == DBNull.Value ? 0 : Convert.ToInt32(dr["NodeType"]);
                    int iDxfSplitType = dr["DxfSplitType"] == DBNull.Value ? 0 : Convert.ToInt32(dr["DxfSplitType"]);
                    DxfSplitJointInfo oInfo = dr["JoinInfo"] as DxfSplitJointInfo;

                    if (iNodeType != 0
                        || !dctMaterialInfo.ContainsKey(iMainMaterialID)
                        || !dctMaterialInfo.ContainsKey(iSubMaterialID))
                    {
                        continue;
                    }

                    // dSpace resets for each row, so a row without a joint object writes 0 rather
                    // than the previous row's value.
                    double dSpace = 0;
                    switch ((enDxfSplitType)iDxfSplitType)
                    {
                        case enDxfSplitType.Split_SlidingInnerFanBottomSpace:
                            if (oInfo != null)
                                dSpace = GetSplitSpace(oInfo);
                            doorFrame.DoorParms.SlidingGlassInterval_BInnerVertical_Width = (float)dSpace;
                            break;
                        case enDxfSplitType.Split_SlidingMiddleFanBottomSpace:
                            if (oInfo != null)
                                dSpace = GetSplitSpace(oInfo);
                            doorFrame.DoorParms.SlidingGlassInterval_BMiddleVertical_Width = (float)dSpace;
                            break;
                        case enDxfSplitType.Split_SlidingOuterFanBottomSpace:
                            if (oInfo != null)
                                dSpace = GetSplitSpace(oInfo);
                            doorFrame.DoorParms.SlidingGlassInterval_BOuterVertical_Width = (float)dSpace;
                            break;
                        case enDxfSplitType.Split_SlidingFanLeftSpace:
                        case enDxfSplitType.Split_SlidingFanRightSpace:
                            //左右间距累加为水平间距
                            if (oInfo != null)
                                dSpace = GetSplitSpace(oInfo);
                            // Left and right gaps are summed across all such rows, e.g. 6 and 6
                            // give 12; each value is cast to float before it is added.
                            dHorizontalWidth += (float)dSpace;
                            break;
                        case enDxfSplitType.Split_SlidingFanTopSpace:
                            if (oInfo != null)
                                dSpace = GetSplitSpace(oInfo);
                            doorFrame.DoorParms.SlidingGlassInterval_TopVertical_Width = (float)dSpace;
                            break;
                        case enDxfSplitType.Split_SlidingFanLapping:
                            if (oInfo != null)
                                dSpace = dctMaterialInfo[iSubMaterialID].BodyWidth + oInfo.InnerMidPointA.X - oInfo.InnerMidPointB.X;
                            doorFrame.DoorParms.SlidingLappingWidth = (float)dSpace;
                            break;
                        case enDxfSplitType.Split_SlidingFanClosing:
                            if (oInfo != null)
                                dSpace = Math.Round(oInfo.InnerMidPointB.X * 2 - oInfo.GlassMidPointB.X - (oInfo.InnerMidPointA.X * 2 - oInfo.GlassMidPointA.X), 1);
                            doorFrame.DoorParms.SlidingBinding_Width = (float)dSpace;
                            break;
                        case enDxfSplitType.FanGlassSpace:
                            if (oInfo != null)
                                dSpace = GetSplitSpace(oInfo);
                            // One value serves for both width and height.
                            doorFrame.DoorParms.FanGlassSpace_Width = (float)dSpace;
                            doorFrame.DoorParms.FanGlassSpace_Height = (float)dSpace;
                            break;
                        case enDxfSplitType.FixedGlassSpace:    //截面      
                            if (oInfo != null)
                                dSpace = GetSplitSpace(oInfo);
                            doorFrame.DoorParms.FixGlassSpace_Width = (float)dSpace;
                            doorFrame.DoorParms.FixGlassSpace_Height = (float)dSpace;
                            break;
                    }
                }
                // Written after the loop even when there are no left or right rows, so in that
                // case the horizontal interval is set to 0.
                doorFrame.DoorParms.SlidingGlassInterval_Horizontal_Width = (float)dHorizontalWidth;
            }
            #endregion
        }

        #region  对外提供查询零件对象相关

        /// <summary>获取系列型材表 </summary>
        /// <returns>DataTable(dtStructMaterial) 系列型材表</returns>
        public DataTable GetStructMaterial()
        {
            // Returns the live table built by GetSpliceSpace, or null before LoadXML has run;
            // edits by the caller change the same table the frame parameters received.
            return dtStructMaterial;
        }

        /// <summary>Query1 根据材料类型，获得该类型下的所有材料信息</summary>
        /// <param name="MaterialType">材料类型</param>
        /// <returns>该类型的所有材料信息</returns>
        public List<DxfInfo> GetDxfInfoList(int MaterialType)
        {
            // Builds a new list on each call, in dictionary enumeration order; the list is empty
            // when no material has that type.
            List<DxfInfo> lstDxfInfo = new List<DxfInfo>();
            foreach (var item in dctMaterialInfo)
            {
                if (item.Value.MaterialType == MaterialType)
                    lstDxfInfo.Add(item.Value);
            }
            return lstDxfInfo;
        }

        /// <summary>Query2 根据材料ID返回材料信息 </summary>
        /// <param name="MaterialID">材料ID，对应门结构固定属性"FactorySeriesMaterialID"</param>
        /// <returns> 返回材料信息</returns>
        public DxfInfo GetDxfInfo(long MaterialID)
        {
            // Returns null for IDs that were never loaded, including rows skipped because of
            // missing files.
            if (dctMaterialInfo.ContainsKey(MaterialID))
            {
                return dctMaterialInfo[MaterialID];
            }
            return null;
        }
        /// <summary>Query3 根据门型材类型编号取型材信息，找不到时按材料ID查询 </summary>
        /// <param name="StructType">类型编号</param>
        /// <param name="MaterialID">材料ID</param>
        /// <returns> 返回材料信息</returns>
        public DxfInfo GetDxfInfo(int StructType, long MaterialID)
        {
            // Structure entries take precedence; when StructType has no entry, the material ID
            // decides, and the result is null if neither exists.
            if (dctStructInfo.ContainsKey(StructType))
            {
                return dctStructInfo[StructType];
            }
            return GetDxfInfo(MaterialID);
        }

        /// <summary>根据主型材编号和副型材编号返回DxfLapJointInfo信息
        /// 副型材（搭接连接）的关键点相关信息
        /// </summary>
        /// <param name="MainMaterialID">主型材编号</param>
        /// <param name="SubMaterialID">副型材编号</param>
        /// <returns>两个材料的搭接信息</returns>
        public DxfLapJointInfo GetDxfLapJoinInfo(long MainMaterialID, long SubMaterialID)
        {
            DxfLapJointInfo info = null;
            // Setting RowFilter on the table's DefaultView replaces any earlier filter, and the
            // view stays filtered after return, so the join queries and any other user of
            // DefaultView see only the last query's rows.
            String strFilter = "NodeType=1 and MainMaterialID=" + MainMaterialID + " and SubMaterialID=" + SubMaterialID;
            dtDxfNode.DefaultView.RowFilter = strFilter;
            if (dtDxfNode.DefaultView.Count > 0)
            {
                // With several matches the first row of the view is taken; "as" yields null when
                // that row's JoinInfo is DBNull or holds the other kind of joint.
                info = dtDxfNode.DefaultView[0]["JoinInfo"] as DxfLapJointInfo;
            }
            return info;
        }
        /// <summary> 根据主型材编号和副型材编号返回SplitJointInfo信息
        /// </summary>
        /// <param name="MainMaterialID">主型材编号</param>
        /// <param name="SubMaterialID">副型材编号</param>
        /// <returns>两个材料的分隔信息</returns>
        public DxfSplitJointInfo GetDxfSplitJoinInfo(long MainMaterialID, long SubMaterialID)
        {
            DxfSplitJointInfo info = null;
            String strFilter = "NodeType=0 and MainMaterialID=" + MainMaterialID + " and SubMaterialID=" + SubMaterialID;
            dtDxfNode.DefaultView.RowFilter = strFilter;
            if (dtDxfNode.DefaultView.Count > 0)
            {
                info = dtDxfNode.DefaultView[0]["JoinInfo"] as DxfSplitJointInfo;
            }
            return info;
        }

        /// <summary> 根据副型材编号和分隔档类型返回SplitJointInfo信息
        /// </summary>
        /// <param name="SubMaterialID">副型材编号</param>
        /// <param name="DxfSplitType">分隔档类型</param>
        /// <returns>分隔连接信息</returns>
        public DxfSplitJointInfo GetDxfSplitJoinInfo(int SubMaterialID, enDxfSplitType DxfSplitType)
        {
            DxfSplitJointInfo info = null;
            // The main material is ignored here, so the result is the first split row for this sub
            // material and split type, whichever main material it joins.
            string strFilter = "SubMaterialID = " + SubMaterialID + " and DxfSplitType = " + (int)DxfSplitType + " and NodeType=0";
            dtDxfNode.DefaultView.RowFilter = strFilter;
            if (dtDxfNode.DefaultView.Count > 0)
            {
                info = dtDxfNode.DefaultView[0]["JoinInfo"] as DxfSplitJointInfo;
            }
            return info;
        }

        #endregion

        #region  加载模型后 TD模型初始化

        /// <summary>
        /// 根据门的结构生成填充区域 TDDoorFiller
        /// </summary>
        /// <param name="filler">选中的填充区域</param>
        /// <returns>返回的TDDoorFiller完成创建</returns>
        public TDDoorFiller CreateAbnormalTDDoorFiller(DoorFiller filler)
        {
            TDDoorFiller district = new TDDoorFiller();
            // The frame comes from the filler's own FindFrame, not from the helper's doorFrame
            // field.
            DoorFrame frame = filler.FindFrame() as DoorFrame;
            // Press line sides and base points are computed only for fillers whose parent is an
            // abnormal district; otherwise they keep the new object's defaults.
            if (filler.ParentItem is DoorDistrict && (filler.ParentItem as DoorDistrict).IsAbnormalDistrict)
            {
                List<PointF> basePoints;
                district.PressLineSide = frame.GetAbnormalDistrictDoorSides(false, true, filler, out basePoints);
                district.DistrictBasePoints = basePoints;
            }

            if (filler is DoorGauze)
            {
                district.Name = "Gauze";
            }
            else if (filler is DoorBoard)
            {
                district.Name = "Board";
            }
            else
            {
                // GlassCounter is static, so numbering continues across all helper instances: the
                // first glass filler gets "Glass_1_End", the next "Glass_2_End"; gauze and board
                // fillers do not advance it, and nothing here resets it.
                GlassCounter++;
                district.Name = "Glass_" + GlassCounter + "_End";
            }
            // FromItem is the link that FindTDDoorItem matches on; the new filler is not added to
            // ModelItems here.
            district.FromItem = filler;

            return district;
        }

        /// <summary>
        /// 查找已创建的TDDoorFiller，找不到时创建
        /// </summary>
        /// <param name="filler">选中的填充区域</param>
        /// <returns>返回的TDDoorFiller完成创建</returns>
        public TDDoorFiller GetTDDoorFiller(DoorFiller filler)
        {
            // Only fillers already reachable from ModelItems are reused; otherwise each call
            // builds a new one, and a glass filler takes another counter number.
            TDDoorFiller district = FindTDDoorItem(filler) as TDDoorFiller;
            if (district == null)
            {
                district = CreateAbnormalTDDoorFiller(filler);
            }
            return district;
        }


        /// <summary>
        /// 添加压板信息
        /// </summary>
        /// <param name="filler">选中的填充区域</param>
        /// <param name="space">间距</param>
        /// <returns>返回的TDDoorFiller完成创建</returns>
        public TDDoorFiller GetAbnormalTDDoorFiller(DoorFiller filler, double space)
        {
            TDDoorFiller district = GetTDDoorFiller(filler);
            // The sign of the spacing is dropped, so -3 and 3 behave the same, and a spacing of
            // zero never recomputes the sides.
            space = Math.Abs(space);
            // Sides are recomputed only when the spacing changed or no sides exist yet, so
            // repeated calls with the same spacing reuse the cached FillerSide.
            if (space > 0 && (district.Space != space || district.FillerSide == null))
            {
                district.Space = space;
                DoorFrame frame = filler.FindFrame() as DoorFrame;
                List<PointF> pointFs;
                district.FillerSide = frame.GetAbnormalDistrictDoorSides(false, true, filler, out pointFs, (float)district.Space);
            }
            return district;
        }
        #endregion

        #region  查询零件

        /// <summary> 在模型中查询该零件是否已经创建
        /// </summary>
        /// <param name="doorItem">门的子项</param>
        /// <returns>门的子项 - 3D模型对象</returns>
        public TDDoorItem FindTDDoorItem(DoorItem doorItem)
        {
            TDDoorItem oItem;
            // Searches each root in ModelItems depth-first and returns the first item whose
            // FromItem equals doorItem, or null when nothing matches.
            foreach (TDDoorItem item in ModelItems)
            {

                oItem = FindTDDoorItem(doorItem, item);

                if (oItem != null)
                {
                    return oItem;
                }
            }
            return null;
        }

        /// <summary>
        /// Pre-order search: the node itself is tested before its children, and the first match in
        /// child order is returned.
        /// </summary>
        private TDDoorItem FindTDDoorItem(DoorItem doorItem, TDDoorItem tdDoorItem)
        {
            if (tdDoorItem.FromItem == doorItem)
            {
                return tdDoorItem;
            }

            TDDoorItem oItem;
            foreach (TDDoorItem item in tdDoorItem.ChildItems)
            {
                oItem = FindTDDoorItem(doorItem, item);
                if (oItem != null)
                {
                    return oItem;
                }
            }

            return null;
        }

        /// <summary>
        /// Flattens a subtree in pre-order, root included, appending to the caller's list (created
        /// when null) so existing entries are kept.
        /// </summary>
        public void FindAllTDDoorItem(ref List<TDDoorItem> lstTDDoorItem, TDDoorItem tdDoorItem)
        {
            if (lstTDDoorItem == null)
                lstTDDoorItem = new List<TDDoorItem>();
            lstTDDoorItem.Add(tdDoorItem);
            foreach (TDDoorItem td in tdDoorItem.ChildItems)
                FindAllTDDoorItem(ref lstTDDoorItem, td);
        }
        #endregion
    }
}
