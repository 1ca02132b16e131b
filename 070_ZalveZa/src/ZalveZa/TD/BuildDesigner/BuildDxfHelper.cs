/*
 * Loads external DXF profile definitions from a packed XML file and keeps them by material ID.
 * LoadXML reads the DTDxf table row by row, builds a DxfInfo from each row's ini file and gives it
 * curves, either imported from the drawing or a rectangle from the body size. GetDxfInfo then
 * looks up one entry by ID, and GetDxfInfoList filters entries by line mode and material type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ZalveZa.DoorDesign;
using ZalveZa.UIControl;

namespace ZalveZa.TD.BuildDesigner
{
    #region BuildDxfHelper
    /// <summary>
    /// Cấu trúc Dxf
    /// </summary>
    public class BuildDxfHelper
    {
        /// <summary>
        /// Dữ liệu DxfLine lưu cho các dxf bên ngoài
        /// </summary>
        private DataTable dtDxfLine;
        /// <summary>
        /// Dictionary chứa các DxfInfo cho các dxf ngoài
        /// </summary>
        private Dictionary<long, DxfInfo> dictDxfInfo;
        /// <summary>
        /// Exposes the live dictionary, not a copy, so changes made through it affect later
        /// lookups.
        /// </summary>
        public Dictionary<long, DxfInfo> DictDxfInfo
        {
            get { return dictDxfInfo; }
        }
        #region LoadXML(ViewportLayout viewlayout, string strXMLPath)
        /// <summary>
        /// Load XML cho DXf bên ngoài
        /// </summary>
        /// <param name="viewlayout">ViewportLayout</param>
        /// <param name="strXMLPath">Đường dẫn file</param>
        public void LoadXML(ViewportLayout viewlayout, string strXMLPath)
        {
            DataSet dt;
            string strDxfPath;
            string strIniPath;
            DxfInfo dxf;
            int intMaterialID;
            int intLineMode;
            int intMaterialType;
            LinearPath tLine;

            // The file text is unzipped first, and the result is Base64-decoded into the bytes
            // that the DataSet reads as XML.
            MemoryStream stream = new MemoryStream(Base64.FromBase64(CommonFuntion.UnZip(File.ReadAllText(strXMLPath))));

            dt = new DataSet();
            dt.ReadXml(stream);

            // Without a DTDxf table nothing is loaded, and the dictionary keeps whatever earlier
            // calls added.
            if (dt.Tables.Contains("DTDxf"))
            {
                dtDxfLine = dt.Tables["DTDxf"];

                foreach (DataRow dr in dtDxfLine.Rows)
                {
                    //Id của vật liệu
                    intMaterialID = DoorHelper.ToInt(dr["MaterialID"]);
                    //Kiểu của line
                    intLineMode = DoorHelper.ToInt(dr["LineMode"]);
                    //Kiểu của vật liệu
                    intMaterialType = DoorHelper.ToInt(dr["MaterialType"]);
                    //Đường dẫn tới dxf
                    strDxfPath = ModelHelper.DxfFolderBase + dr["DxfFile"].ToString().TrimEnd();
                    //Đường dẫn tới file khởi tạo
                    strIniPath = ModelHelper.DxfFolderBase + dr["IniFile"].ToString().TrimEnd();

                    // Rows whose ini file or drawing file does not exist are skipped silently, so
                    // a missing file shows up only as a missing material later.
                    if (File.Exists(strIniPath))
                    {
                        if (File.Exists(strDxfPath))
                        {
                            //Đối tượng DxfInfo
                            #region Đối tượng DxfInfo
                            dxf = ModelHelper.LoadDxfInfo(strIniPath);

                            dxf.DxfFile = strDxfPath;
                            dxf.MaterialID = intMaterialID;
                            dxf.LineMode = intLineMode;
                            dxf.MaterialType = intMaterialType;

                            // Material types 4 and 7 take their outline from the drawing itself;
                            // every other type gets a rectangle built from the ini body size.
                            if (intMaterialType == 4 || intMaterialType == 7)
                            {
                                dxf.LstCurves.AddRange(ModelHelper.ImportDwg(viewlayout, strDxfPath));
                            }
                            else
                            {
                                // The rectangle starts and ends at the origin, so for BodyWidth 50
                                // and BodyHeight 30 it runs (0,0), (50,0), (50,30), (0,30), (0,0).
                                tLine = new LinearPath(new List<Point3D>()
                                { 
                                    new Point3D(0, 0, 0), 
                                    new Point3D(dxf.BodyWidth, 0, 0),
                                    new Point3D(dxf.BodyWidth, dxf.BodyHeight, 0),
                                    new Point3D(0, dxf.BodyHeight, 0),
                                    new Point3D(0, 0, 0)
                                }.ToArray());
                                // Reversing flips the travel direction, giving (0,0), (0,30),
                                // (50,30), (50,0), (0,0) for the same example.
                                tLine.Reverse();
                                dxf.LstCurves.Add(new CompositeCurve(tLine));
                            }
                            #endregion

                            // The first row for a material ID wins; a later row with the same ID
                            // is still read and built, then dropped. The int ID widens to the long
                            // key.
                            if (!dictDxfInfo.ContainsKey(intMaterialID))
                            {
                                dictDxfInfo.Add(intMaterialID, dxf);
                            }
                        }
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Trả ra danh sách các dxf theo đường line
        /// </summary>
        /// <param name="LineMode">Kiểu của line</param>
        /// <param name="MaterialType">Kiểu của vật liệu</param>
        /// <returns>List DxfInfo</returns>
        public List<DxfInfo> GetDxfInfoList(int LineMode, int MaterialType)
        {
            List<DxfInfo> lstDxfInfo = new List<DxfInfo>();
            // Matches are gathered into a new list, which is empty when nothing matches, in the
            // dictionary's enumeration order.
            if (dictDxfInfo != null)
            {
                foreach (var kvp in dictDxfInfo)
                {
                    if (kvp.Value.LineMode == LineMode && kvp.Value.MaterialType == MaterialType)
                    {
                        lstDxfInfo.Add(kvp.Value);
                    }
                }
            }
            return lstDxfInfo;
        }
        /// <summary>
        /// Trả về đối tượng DxfInfo
        /// </summary>
        /// <param name="MaterialID">Mã vật liệu</param>
        /// <returns>DxfInfo</returns>
        public DxfInfo GetDxfInfo(long MaterialID)
        {
            // Returns null for an unknown ID, including every ID before LoadXML has run.
            if (dictDxfInfo.ContainsKey(MaterialID))
            {
                return dictDxfInfo[MaterialID];
            }

            return null;
        }

        /// <summary>
        /// Creating the dictionary here lets LoadXML and the lookups run on a fresh instance; the
        /// DataTable stays null until a load finds DTDxf.
        /// </summary>
        public BuildDxfHelper()
        {
            dictDxfInfo = new Dictionary<long, DxfInfo>();
        }
    }
    #endregion
}
