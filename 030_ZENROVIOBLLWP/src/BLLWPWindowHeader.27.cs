/*
 * Business-layer service for window headers, most of whose methods pass their arguments to a
 * data-access object and return its DataTable unchanged. A few methods add logic: the
 * material-parameter call merges a series' parameter rows into the style list and attaches a
 * Base64 copy of both tables; the factory-series calls read a table and, if it is empty, insert
 * default rows and read it again. GetFillingInfo(string) pulls a name and a model number out of a
 * filling string into a GlassInfo. Init must run before any window-header method, because it is
 * what creates _daoWPWindowHeader. The smaller classes map integer codes to method names for
 * material-parameter and suite-colour saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Text.RegularExpressions;
using System.IO;
using ZENROVIO.BLLCommon;
using ZENROVIO.Base;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IBLLWP;
using ZENROVIO.IBLLMM;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using ZENROVIO.IDALMM;
using ZENROVIO.DALFactoryMM;

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPWindowHeader : BLLObjectBase, IBLLWPWindowHeader
    {
        /// <summary>
        /// Serves every window-header query; Init creates it only when it is still null, so a
        /// preset instance is kept.
        /// </summary>
        private IDALWPWindowHeader _daoWPWindowHeader;
        /// <summary>
        /// Used by the factory-series methods, including the get-or-seed ones that insert rows when
        /// a read comes back empty.
        /// </summary>
        private IDALWPFactorySeries _daoFactorySeries;
        private IDALWPDisconnectItem _daoDisConnectItem;

        public DataTable GetWPFactorySeriesDetail(DALExecuteArgs args, t_BigID MaterialTypeID, t_BigID FactorySeriesID)
        {
            return this._daoWPWindowHeader.GetWPFactorySeriesDetail(args, MaterialTypeID, FactorySeriesID);
        }

        public DataTable GetWPFactorySeriesSN(DALExecuteArgs args, t_BigID MaterialTypeID)
        {
            return this._daoWPWindowHeader.GetWPFactorySeriesSN(args, MaterialTypeID);
        }

        public DataTable GetFillingInfo(DALExecuteArgs args, t_BigID MaterialTypeID)
        {
            return this._daoWPWindowHeader.GetFillingInfo(args, MaterialTypeID);
        }

        public DataTable GetMaterialParmSTY(DALExecuteArgs args, t_BigID MaterialTypeID)
        {
            return this._daoWPWindowHeader.GetMaterialParmSTY(args, MaterialTypeID);
        }

        public DataTable GetMaterialParmALL(DALExecuteArgs args, t_BigID MaterialTypeID)
        {
            return this._daoWPWindowHeader.GetMaterialParmALL(args, MaterialTypeID);
        }

        /// <summary>
        /// Needs the style list (dt1), the full parameter list (dt2) and the series' saved values
        /// (dt3) all read with the same MaterialTypeID. SetMaterialParmSaveDataTable changes dt1 in
        /// place, so the returned table is the merged style list with the encoded column added.
        /// </summary>
        public DataTable GetWPFactoryMaterialParmValue(DALExecuteArgs args, t_BigID SeriesID, t_BigID MaterialTypeID)
        {
            DataTable dt1 = this._daoWPWindowHeader.GetMaterialParmSTY(args, MaterialTypeID);
            DataTable dt2 = this._daoWPWindowHeader.GetMaterialParmALL(args, MaterialTypeID);
            DataTable dt3 = this._daoWPWindowHeader.WPFactoryMaterialParmValue_Get(args, SeriesID, MaterialTypeID);
            this.SetMaterialParmSaveDataTable(dt1, dt2, dt3);
            return dt1;
        }

        public DataTable GetWPWindowSuiteColor(DALExecuteArgs args, t_BigID SuiteColorID)
        {
            return this._daoWPWindowHeader.GetWPWindowSuiteColor(args, SuiteColorID);

        }
        /// <summary>
        /// A zero-row result means the series has no suite colours yet: defaults are inserted and
        /// the table is read again. A null result is returned as it is, with no insert.
        /// </summary>
        public DataTable GetWPFactorySeriesSuiteColor(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            DataTable dt1 = _daoFactorySeries.WPFactorySeriesSuiteColor_Get(args, FactorySeriesID);
            if (dt1 != null && dt1.Rows.Count == 0)
            {
                this._daoFactorySeries.WPFactorySeriesSuiteColor_Insert(args, FactorySeriesID);
                dt1 = _daoFactorySeries.WPFactorySeriesSuiteColor_Get(args, FactorySeriesID);
            }
            return dt1;
        }

        public DataTable GetWPUnitName(DALExecuteArgs args)
        {
            return this._daoWPWindowHeader.WPUnitName_Get(args);
        }

        public DataTable GetItemBase(DALExecuteArgs args, t_BigID SeriesID)
        {
            return this._daoWPWindowHeader.GetItemBase(args, SeriesID);
        }

        public DataTable GetConstConfig(DALExecuteArgs args, t_nDesc Desc)
        {
            return this._daoWPWindowHeader.GetConstConfig(args, Desc);
        }

        /// <summary>
        /// Returns two elements: [0] from CompanyMailAddress and [1] from CompanyMailPwd of the
        /// first row whose MailFuncTypeID reads "1". If no row matches, both elements stay null.
        /// </summary>
        public string[] GetMailDisposeConfig(DALExecuteArgs args)
        {
            string[] strMailDisposeArr = new string[2];
            DataTable dt = this._daoWPWindowHeader.MailDispose_Get(args);
            foreach (DataRow row in dt.Rows)
            {
                if (Convert.ToString(row["MailFuncTypeID"]) == "1")
                {
                    strMailDisposeArr[0] = Convert.ToString(row["CompanyMailAddress"]);
                    strMailDisposeArr[1] = Convert.ToString(row["CompanyMailPwd"]);
                    break;
                }
            }
            return strMailDisposeArr;
        }

        public string[] GetCustomerMail(DALExecuteArgs args, t_BigID CustomerID, int iFlag)
        {
            return this._daoWPWindowHeader.CustomerMail_Get(args, CustomerID, iFlag);
        }

        public DataTable GetMailModelConfig(DALExecuteArgs args, t_BigID MailModelID)
        {
            return this._daoWPWindowHeader.MailModelConfig_Get(args, MailModelID);
        }

        public DataTable GetWPFactorySeriesDataInfoGP(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            DataTable dt1 = _daoFactorySeries.WPFactorySeriesGPData_Get(args, FactorySeriesID);
            if (dt1 != null && dt1.Rows.Count == 0)
            {
                this._daoFactorySeries.WPFactorySeriesGPData_Insert(args, FactorySeriesID);
                dt1 = _daoFactorySeries.WPFactorySeriesGPData_Get(args, FactorySeriesID);
            }
            return dt1;
        }

        /// <summary>
        /// Same get-or-seed pattern, but keyed by CraftConfigID, and the seeding call is
        /// WPFactorySeriesGPData_Insert with that ID.
        /// </summary>
        public DataTable GetWPFactorySeriesSBTDataHT(DALExecuteArgs args, t_BigID CraftConfigID)
        {
            DataTable dt1 = _daoFactorySeries.WPFactorySeriesSBTData_Get(args, CraftConfigID);
            if (dt1 != null && dt1.Rows.Count == 0)
            {
                this._daoFactorySeries.WPFactorySeriesGPData_Insert(args, CraftConfigID);
                dt1 = _daoFactorySeries.WPFactorySeriesSBTData_Get(args, CraftConfigID);
            }
            return dt1;
        }

        /// <summary>
        /// Reads the FG data; if that comes back with zero rows, it seeds through
        /// WPFactorySeriesGPData_Insert and reads the FG data again.
        /// </summary>
        public DataTable GetWPFactorySeriesDataInfoFG(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            DataTable dt1 = _daoFactorySeries.WPFactorySeriesFGData_Get(args, FactorySeriesID);
            if (dt1 != null && dt1.Rows.Count == 0)
            {
                this._daoFactorySeries.WPFactorySeriesGPData_Insert(args, FactorySeriesID);
                dt1 = _daoFactorySeries.WPFactorySeriesFGData_Get(args, FactorySeriesID);
            }
            return dt1;
        }

        public DataTable GetWPFactorySeriesInfoMSG(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            return _daoFactorySeries.WPFactorySeriesMSG_Get(args, FactorySeriesID);
        }

        public DataTable GetWPFactorySeriesUnitConfig(DALExecuteArgs args, t_BigID FactorySeriesID)
        {
            return _daoFactorySeries.WPFactorySeriesUnitConfig_Get(args, FactorySeriesID);
        }

        /// <summary>
        /// dt2 must contain every column of dt1, because new rows copy values by column name.
        /// </summary>
        private void SetMaterialParmSaveDataTable(DataTable dt1, DataTable dt2, DataTable dt3)
        {
            System.Data.DataView dv = new DataView(dt1);
            foreach (DataRow dr in dt2.Rows)
            {
                // The view tracks dt1, so rows added in earlier passes show up in the search.
                // Setting Sort before each Find re-sorts, so a name repeated in dt2 is added only
                // once.
                dv.Sort = "MaterialParmName ASC";
                int index = dv.Find(dr["MaterialParmName"]);
                DataRow row;
                // A negative index means dt1 has no row with this MaterialParmName. Matched names
                // are left untouched and keep their style value.
                if ((index < 0))
                {
                    row = dt1.NewRow();
                    foreach (DataColumn dc in dt1.Columns)
                    {
                        switch (dc.ColumnName)
                        {
                            case "MaterialParmValue":
                                // Added parameters default to a value of 1.
                                row[dc.ColumnName] = (int)1;
                                break;
                            case "moduleSpec":
                                object temp = dr["moduleSpec"];
                                // A DBNull moduleSpec is stored as 0, so added rows always carry a
                                // number.
                                if (Convert.IsDBNull(temp))
                                {
                                    row["moduleSpec"] = 0;
                                }
                                else
                                {
                                    row["moduleSpec"] = dr["moduleSpec"];
                                }
                          
                                break;
                            default:
                                row[dc.ColumnName] = dr[dc.ColumnName];
                                break;
                        }
                    }
                    dt1.Rows.Add(row);
                }
            }
            #region 处理数据
            // These table names become element names in the XML, so the reader of the encoded
            // string has to expect "dtFSMParm" and "MaterialParmSTY". Adding a table to the new
            // DataSet fails if the table already belongs to another DataSet.
            dt3.TableName = "dtFSMParm";
            dt1.TableName = "MaterialParmSTY";
            DataSet ds = new DataSet();
            ds.Tables.Add(dt3);
            ds.Tables.Add(dt1);
            MemoryStream stream = new MemoryStream();
            // WriteSchema puts the column types into the XML, so the tables can be rebuilt from
            // the string alone.
            ds.WriteXml(stream, XmlWriteMode.WriteSchema);
            byte[] data = stream.ToArray();
            string strseriesparmlist = Base64.ToBase64(data); 
            #endregion
            // The column is added after serializing, so the encoded copy does not contain itself.
            // Every row gets the same string, e.g. 5 rows each hold the one encoded copy of both
            // tables.
            dt1.Columns.Add(new DataColumn("FactorySeriesMateRialParmDataSet", typeof(string)));
            foreach (DataRow row in dt1.Rows)
            {
                row["FactorySeriesMateRialParmDataSet"] = strseriesparmlist;
            }
        }

        /// <summary>
        /// Returns only the rows bound to WindowNo through ComboBindDoorName. When MaterialType is
        /// "Filling" it keeps MaterialTypeID 33; for any other value it keeps 34.
        /// </summary>
        public DataTable GetWPFactoryMaterialParmDataInfo(DALExecuteArgs args, t_BigID SeriesID, t_BigID MaterialTypeID, t_nDesc WindowNo, t_nDesc MaterialType)
        {
            DataTable dt = this._daoWPWindowHeader.WPFactoryMaterialParmValue_Get(args, SeriesID, MaterialTypeID);
            string windowNo = Convert.ToString((object)WindowNo);
            int materialTypeID;
            if (MaterialType == "Filling")
            {
                // A MaterialTypeID that is not an integer counts as 0, so that row is never kept.
                IEnumerable<DataRow> rows = dt.Rows.Cast<DataRow>().Where(row => Convert.ToInt16(int.TryParse(row["MaterialTypeID"].ToString(), out materialTypeID) ? materialTypeID : 0) == 33 && row["ComboBindDoorName"].ToString() == windowNo);
                // Clone copies only the schema, so the result has the same columns as the source
                // but only the filtered rows, copied over column by column.
                DataTable dts = dt.Clone();
                foreach (DataRow row in rows)
                {
                    DataRow rw = dts.NewRow();
                    foreach (DataColumn dc in dts.Columns)
                    {
                        rw[dc.ColumnName] = row[dc.ColumnName];
                    }
                    dts.Rows.Add(rw);
                }
                return dts;
            }
            else
            {

                // Same copy as the Filling branch, but it keeps MaterialTypeID 34.
                IEnumerable<DataRow> rows = dt.Rows.Cast<DataRow>().Where(row => Convert.ToInt16(int.TryParse(row["MaterialTypeID"].ToString(), out materialTypeID) ? materialTypeID : 0) == 34 && row["ComboBindDoorName"].ToString() == windowNo);
                DataTable dts = dt.Clone();
                foreach (DataRow row in rows)
                {
                    DataRow rw = dts.NewRow();
                    foreach (DataColumn dc in dts.Columns)
                    {
                        rw[dc.ColumnName] = row[dc.ColumnName];
                    }
                    dts.Rows.Add(rw);
                }
                return dts;
            }
        }

        public DataTable GetWPFactorySeriesMateRialParmDataInfo(DALExecuteArgs args, t_BigID SeriesID, t_BigID MaterialParmID)
        {
            long seriesId;
            long materialParmId;
            // A failed parse leaves 0. The query text therefore gets the decimal form of a long;
            // e.g. an unreadable SeriesID becomes SeriesIF='0' and yields no rows.
            long.TryParse(Convert.ToString((object)SeriesID), out seriesId);
            long.TryParse(Convert.ToString((object)MaterialParmID), out materialParmId);
            // 模具 is renamed to moduleSpec to match the column name used when material parameters
            // are merged.
            string unitSql = "SELECT 参数,颜色转换,单位,数值,模具 as moduleSpec FROM FactorySeriesMaterialParm WHERE SeriesIF='" + seriesId + "' and MaterialParmID='" + materialParmId + "' ";
            return DBHelper.ExecuteQueryUnCommitted(args, unitSql);
        }

        /// <summary>
        /// The full name defaults to the whole input string, and the model number defaults to "",
        /// when their patterns find nothing.
        /// </summary>
        public GlassInfo GetFillingInfo(string FillingString)
        {
            string strGlassFullName = FillingString;
            string strGlassItemModel = "";

            // Takes the first run of non-whitespace that comes after '>' and right before '</';
            // e.g. "<g>Clear6</g>" gives "Clear6".
            string strPattern = "(?<=>)\\S+(?=</)";
            Regex regex = new Regex(strPattern);

            MatchCollection mat = regex.Matches(FillingString);
            if (mat.Count > 0)
            {
                strGlassFullName = mat[0].Value;
            }

            // Takes a signed integer that follows "A=" and ends at a comma; e.g. "A=-12,B=3" gives
            // "-12".
            string strPattern1 = "(?<=A=)([+-])?\\d+(?=,)";
            Regex regex1 = new Regex(strPattern1);

            MatchCollection mat1 = regex1.Matches(FillingString);
            if (mat1.Count > 0)
            {
                strGlassItemModel = mat1[0].Value;
            }
            else
            {
                // Used when there is no comma after the number: the digits must be followed by an
                // '8', which is not part of the match. In "A=58" this gives "5".
                strPattern1 = "(?<=A=)([+-])?\\d+(?=8)";
                regex1 = new Regex(strPattern1);
                mat1 = regex1.Matches(FillingString);
                if (mat1.Count > 0)
                {
                    strGlassItemModel = mat1[0].Value;
                }
            }

            GlassInfo info = new GlassInfo(strGlassFullName, strGlassItemModel);

            return info;
        }

        public DataTable GetWPFactorySeriesData(DALExecuteArgs args, t_BigID SeriesID, t_BigID MaterialProcessID)
        {
            DataTable dt = _daoFactorySeries.WPFactorySeriesData_Get(args, SeriesID, MaterialProcessID);
            return dt;
        }

        public DataTable GetWPDisconnectItem(DALExecuteArgs args, t_BigID DisConnectID)
        {
            return this._daoDisConnectItem.GetWPDisconnectItem(args, DisConnectID);
        }

        /// <summary>
        /// Creates only the window-header data object, and only when none is set.
        /// </summary>
        public override void Init()
        {
            if (this._daoWPWindowHeader == null)
            {
                this._daoWPWindowHeader = DALFactoryWP.DataOpeartion.CreateWPWindowHeader();
            }
        }
        #region 中空变性三维处理
        /// <summary>
        /// Passes the arguments on without a DALExecuteArgs, unlike the other calls here.
        /// </summary>
        public WPWindowHeaderBH[] GetConvertWPWindowFormulaToWindowStrucCode(t_BigID itemModelID, t_BigID modelTypeID, t_BigDesc wpSerializXML)
        {
            return this._daoWPWindowHeader.GetConvertWPWindowFormulaToWindowStrucCode(itemModelID, modelTypeID, wpSerializXML);
        } 
        #endregion
    }

    public class GlassInfo
    {
        public string GlassFullName = ""; //材料全称

        public string GlassItemModel = ""; //材料型号

        /// <summary>
        /// A null name or model becomes "", so neither field is ever null.
        /// </summary>
        public GlassInfo(string strGlassFullName, string strGlassItemModel)
        {
            if (strGlassFullName == null || strGlassFullName == "")
                strGlassFullName = "";

            if (strGlassItemModel == null || strGlassItemModel == "")
                strGlassItemModel = "";

            this.GlassFullName = strGlassFullName;
            this.GlassItemModel = strGlassItemModel;
        }
    }


    public class BLLWPMaterialParm : BLLObjectBase
    {
        private IDALWPMaterialParm _materialParm;
        public BLLWPMaterialParm()
        {
            this._materialParm = (IDALWPMaterialParm)DALFactoryWP.DataOpeartion.CreateWPMaterialParm();
        }

        /// <summary>
        /// Maps a stored-procedure type code to the name of the method on this class that handles
        /// it; any other code gives "".
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strMethod = "";
            switch (iSPType)
            {
                case 1231900:
                    strMethod = "WPMaterialParm_Insert";
                    break;
                case 1231901:
                    strMethod = "WPMaterialParm_Update";
                    break;
                case 1231902:
                    strMethod = "WPMaterialParm_Delete";
                    break;
                default:
                    strMethod = "";
                    break;
            }

            return strMethod;
        }
        /// <summary>
        /// MaterialParmID is an output parameter, filled by the data layer with the ID of the new
        /// row.
        /// </summary>
        public void WPMaterialParm_Insert(DALExecuteArgs args, out t_BigID MaterialParmID, t_BigID MaterialTypeID, t_nCode MaterialParmCode, t_nDesc MaterialParmName)
        {
            this._materialParm.WPMaterialParm_Insert(args, out MaterialParmID, MaterialTypeID, MaterialParmCode, MaterialParmName);
        }

        public void WPMaterialParm_Update(DALExecuteArgs args, t_BigID MaterialParmID, t_BigID MaterialTypeID, t_nCode MaterialParmCode, t_nDesc MaterialParmName)
        {
            this._materialParm.WPMaterialParm_Update(args, MaterialParmID, MaterialTypeID, MaterialParmCode, MaterialParmName);
        }

        public void WPMaterialParm_Delete(DALExecuteArgs args, t_BigID MaterialParmID)
        {
            this._materialParm.WPMaterialParm_Delete(args, MaterialParmID);
        }
    }

    public class BLLWPWindowSuiteColor : BLLObjectBase
    {
        private IDALWPWindowSuiteColor _WPWindowSuiteColor;
        public BLLWPWindowSuiteColor()
        {
            this._WPWindowSuiteColor = (IDALWPWindowSuiteColor)DALFactoryWP.DataOpeartion.CreateWPWindowSuiteColor();
        }
        /// <summary>
        /// Only code 1231289 is recognised, mapped to WPWindowSuiteColor_Save; any other code gives
        /// "".
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strMethod = "";
            switch (iSPType)
            {
                case 1231289:
                    strMethod = "WPWindowSuiteColor_Save";
                    break;
                default:
                    strMethod = "";
                    break;
            }
            return strMethod;
        }
        /// <summary>
        /// Passes the series ID and the suite-colour names straight to the data layer in a single
        /// call.
        /// </summary>
        public void WPWindowSuiteColor_Save(DALExecuteArgs args, t_BigID FactorySeriesID, t_BigDesc SuiteColorNames)
        {
            this._WPWindowSuiteColor.WPWindowSuiteColor_Save(args, FactorySeriesID, SuiteColorNames);
        }
    }

}
