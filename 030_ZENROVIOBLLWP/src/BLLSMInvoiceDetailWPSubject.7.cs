/*
 * Builds per-leaf and per-fan parameter tables from a model DataSet holding "Leaf" and "Fan"
 * tables. Each table has three columns: ParmCode, ParmValue and ParmDBType. GetHoseModeParameters
 * handles a leaf, and GetFanModeParameters handles one Fan row. Both fill their table only through
 * AddNewMpdeParm. Every branch of a method adds the same set of codes, using zeros or empty
 * strings where a value does not apply, so callers always get a fixed list of rows. Areas are
 * width times height divided by 1,000,000, and all numbers are stored as strings.
 */
using System;
using System.Linq;
using System.Data;

using ZENROVIO.BLLCommon;
using ZENROVIO.Base.Logic;
using ZENROVIO.Base.Model;

using ZENROVIO.IBLLWP;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// BLLSMInvoiceDetailWPSubject 类说明：
    /// 
    /// 订单详细信息业务处理层
    /// </summary>
    public partial class BLLSMInvoiceDetailWPSubject : BLLObjectBase, IBLLSMInvoiceDetailWPSubject
    {
        /// <summary>
        /// Returns seven parameter rows for one leaf. The kind of leaf is chosen by the first
        /// letter of leafid: "F" takes the fixed branch, "A" takes the active branch, and anything
        /// else gets all zeros.
        /// </summary>
        private DataTable GetHoseModeParameters(DataSet modeSet, string leafid)
        {
            DataTable Frames = (DataTable)modeSet.Tables["Frame"];
            DataTable Leafs = (DataTable)modeSet.Tables["Leaf"];
            DataTable Fans = (DataTable)modeSet.Tables["Fan"];
            // The ParmValue column is a string, so numeric results are written with
            // decimal.ToString(). That means the decimal separator follows the current culture.
            DataTable snResult = new DataTable();
            snResult.Columns.Add("ParmCode", typeof(string));
            snResult.Columns.Add("ParmValue", typeof(string));
            snResult.Columns.Add("ParmDBType", typeof(int));

            string pFanArea = "";
            // This divisor turns a width-times-height product into the stored area. For example,
            // 1200 × 1500 gives 1,800,000, and 1,800,000 / 1,000,000 = 1.8.
            decimal minH = 1000000;

            // This finds the first Leaf row whose LeafID text equals leafid. Both the "F" and "A"
            // branches index cLeaf directly, so such a row must exist for them.
            DataRow cLeaf = Leafs.Rows.OfType<DataRow>().FirstOrDefault(p => p["LeafID"].ToString() == leafid);

            decimal cGlassW = 0;
            decimal cGlassH = 0;
            int vc = 0;
            DataRow[] span;
            if (leafid.StartsWith("F"))
            {
                #region 固定位算面积
                decimal lFixArea = 0;
                cGlassW = BLLCommonFuns.ConvertValue<decimal>(cLeaf["GauW"]);
                cGlassH = BLLCommonFuns.ConvertValue<decimal>(cLeaf["GauH"]);
                // The fixed-position area uses the GauW and GauH columns. The fixed glass area
                // below uses DisW and DisH instead, so these two areas can differ.
                lFixArea = (cGlassW * cGlassH) / minH;
                pFanArea = lFixArea.ToString();
                this.AddNewMpdeParm("固定位面积", pFanArea, 3, snResult);
                this.AddNewMpdeParm("活动位面积", "0", 3, snResult);

                cGlassW = BLLCommonFuns.ConvertValue<decimal>(cLeaf["DisW"]);
                cGlassH = BLLCommonFuns.ConvertValue<decimal>(cLeaf["DisH"]);
                lFixArea = (cGlassW * cGlassH) / minH;
                pFanArea = lFixArea.ToString();
                this.AddNewMpdeParm("固定玻璃面积", pFanArea, 3, snResult);

                // The louver area reuses the fixed glass area just computed when IsLayer is the
                // text "1". Any other IsLayer value gives "0".
                pFanArea = cLeaf["IsLayer"].ToString() == "1" ? pFanArea : "0";
                this.AddNewMpdeParm("百叶面积", pFanArea, 3, snResult);
                this.AddNewMpdeParm("活动玻璃扇面积", "0", 3, snResult);
                this.AddNewMpdeParm("活动纱扇面积", "0", 3, snResult);
                this.AddNewMpdeParm("活动位是否带防护栏", "0", 1, snResult);
                #endregion
            }
            else if (leafid.StartsWith("A"))
            {
                #region 活动位算面积
                // Single quotes are doubled so that leafid can sit inside the quoted literal of
                // the DataTable.Select filter below.
                string pLeafName = leafid.Replace("'", "''");
                this.AddNewMpdeParm("固定位面积", "0", 3, snResult);

                decimal lActiveArea = 0;
                cGlassW = BLLCommonFuns.ConvertValue<decimal>(cLeaf["GauW"]);
                cGlassH = BLLCommonFuns.ConvertValue<decimal>(cLeaf["GauH"]);
                lActiveArea = (cGlassW * cGlassH) / minH;
                pFanArea = lActiveArea.ToString();
                this.AddNewMpdeParm("活动位面积", pFanArea, 3, snResult);

                // In the active branch, the louver area copies the active-position area (GauW ×
                // GauH) rather than a glass area.
                pFanArea = cLeaf["IsLayer"].ToString() == "1" ? pFanArea : "0";
                this.AddNewMpdeParm("百叶面积", pFanArea, 3, snResult);
                this.AddNewMpdeParm("固定玻璃面积", "0", 3, snResult);

                decimal lGlassFanArea = 0;
                // This matches Fan rows whose LeafName equals leafid itself, not the leaf's own
                // name column. FMode 0 rows are summed here as glass fans, and FMode 1 rows are
                // summed next as screen fans.
                span = (DataRow[])Fans.Select(string.Format("LeafName = '{0}' AND FMode = 0", pLeafName));

                for (vc = 0; vc < span.Length; vc++)
                {
                    DataRow gRow = span[vc];

                    cGlassW = BLLCommonFuns.ConvertValue<decimal>(gRow["FW"]);
                    cGlassH = BLLCommonFuns.ConvertValue<decimal>(gRow["FH"]);
                    // Each fan adds its own area to the running total. For example, fans of
                    // 600×1000 and 500×1000 add 0.6 and 0.5, giving 1.1. If no rows match, the
                    // result stays 0.
                    lGlassFanArea = lGlassFanArea + (cGlassW * cGlassH) / minH;
                }
                pFanArea = lGlassFanArea.ToString();
                this.AddNewMpdeParm("活动玻璃扇面积", pFanArea, 3, snResult);

                decimal lSFanArea = 0;
                span = (DataRow[])Fans.Select(string.Format("LeafName = '{0}' AND FMode = 1", pLeafName));

                for (vc = 0; vc < span.Length; vc++)
                {
                    DataRow gRow = span[vc];

                    cGlassW = BLLCommonFuns.ConvertValue<decimal>(gRow["FW"]);
                    cGlassH = BLLCommonFuns.ConvertValue<decimal>(gRow["FH"]);
                    lSFanArea = lSFanArea + (cGlassW * cGlassH) / minH;
                }
                pFanArea = lSFanArea.ToString();
                this.AddNewMpdeParm("活动纱扇面积", pFanArea, 3, snResult);

                string pFanSwitch = "0";
                // The IsAgainst column is optional in the Leaf table. If the column is missing or
                // the value is DBNull, the flag is "0". Otherwise the raw text is passed through.
                if (cLeaf.Table.Columns.Contains("IsAgainst"))
                {
                    pFanSwitch = cLeaf["IsAgainst"] == DBNull.Value ? "0" : cLeaf["IsAgainst"].ToString();
                }
                AddNewMpdeParm("活动位是否带防护栏", pFanSwitch, 1, snResult);
                #endregion
            }
            else
            {
                // If leafid has neither prefix, the same seven codes are still written with "0",
                // so callers see a complete row set.
                this.AddNewMpdeParm("固定位面积", "0", 3, snResult);
                this.AddNewMpdeParm("活动位面积", "0", 3, snResult);
                this.AddNewMpdeParm("百叶面积", "0", 3, snResult);
                this.AddNewMpdeParm("固定玻璃面积", "0", 3, snResult);
                this.AddNewMpdeParm("活动玻璃扇面积", "0", 3, snResult);
                this.AddNewMpdeParm("活动纱扇面积", "0", 3, snResult);
                this.AddNewMpdeParm("活动位是否带防护栏", "0", 1, snResult);
            }

            return snResult;


        }//盒子模式
        
        /// <summary>
        /// Returns ten parameter rows for the Fan row whose FanID text equals fanid. If there is no
        /// such fan, the same ten codes are returned with "0" or empty values.
        /// </summary>
        private DataTable GetFanModeParameters(DataSet modeSet, string fanid)
        {
            DataTable Frames = (DataTable)modeSet.Tables["Frame"];
            DataTable Leafs = (DataTable)modeSet.Tables["Leaf"];
            DataTable Fans = (DataTable)modeSet.Tables["Fan"];
            DataTable snResult = new DataTable();
            snResult.Columns.Add("ParmCode", typeof(string));
            snResult.Columns.Add("ParmValue", typeof(string));
            snResult.Columns.Add("ParmDBType", typeof(int));

            string pModel = "";
            decimal minH = 1000000;

            DataRow cFan = Fans.Rows.OfType<DataRow>().FirstOrDefault(p => p["FanID"].ToString() == fanid);

            if (cFan != null)
            {
                string pLeafName = cFan["LeafName"].ToString();
                // The parent leaf is found by LeafName, and it is read below for IsLayer. A
                // matching Leaf row must therefore exist whenever the fan is found.
                DataRow ptRow = Leafs.Rows.OfType<DataRow>().FirstOrDefault(p => p["LeafName"].ToString() == pLeafName);

                //-扇类型
                pModel = cFan["FType"].ToString() == "0" ? "平开" : "推拉";
                this.AddNewMpdeParm("扇类型", pModel, 0, snResult);

                //--窗扇尺寸
                pModel = cFan["FMode"].ToString() == "0" ? BLLCommonFuns.ConvertValue<decimal>(cFan["FW"]).ToString() : "0";
                this.AddNewMpdeParm("玻璃扇宽", pModel, 3, snResult);
                pModel = cFan["FMode"].ToString() == "0" ? BLLCommonFuns.ConvertValue<decimal>(cFan["FH"]).ToString() : "0";
                this.AddNewMpdeParm("玻璃扇高", pModel, 3, snResult);


                pModel = cFan["FMode"].ToString() == "1" ? BLLCommonFuns.ConvertValue<decimal>(cFan["FW"]).ToString() : "0";
                this.AddNewMpdeParm("纱扇宽", pModel, 3, snResult);
                pModel = cFan["FMode"].ToString() == "1" ? BLLCommonFuns.ConvertValue<decimal>(cFan["FH"]).ToString() : "0";
                this.AddNewMpdeParm("纱扇高", pModel, 3, snResult);

                //--窗扇开启方向
                string cFOpen = cFan["FOpen"].ToString();
                // An empty FOpen gives an empty direction. "1" maps to the first label, and every
                // other non-empty value maps to the second label.
                if (cFOpen != "")
                {
                    if (cFOpen == "1")
                    {
                        pModel = "内开";
                    }
                    else
                    {
                        pModel = "外开";
                    }
                }
                else
                {
                    pModel = "";
                }
                this.AddNewMpdeParm("开启方向", pModel, 0, snResult);

                //--窗扇开启方式
                pModel = cFan["FOpenTName"].ToString();
                this.AddNewMpdeParm("开启方式", pModel, 0, snResult);

                decimal lC = 0;
                decimal lGlassFan = 0;
                decimal lFanW = 0;
                decimal lFanH = 0;
                string pAdjArea = "0";
                #region 尺寸计算
                //--获取玻璃扇面积
                decimal lGlassFanW = cFan["FMode"].ToString() == "0" ? BLLCommonFuns.ConvertValue<decimal>(cFan["FW"]) : 0;
                decimal lGlassFanH = cFan["FMode"].ToString() == "0" ? BLLCommonFuns.ConvertValue<decimal>(cFan["FH"]) : 0;
                lGlassFan = (lGlassFanW * lGlassFanH) / minH;
                pModel = lGlassFan.ToString();
                this.AddNewMpdeParm("玻璃扇面积", pModel, 3, snResult);

                //--获取纱扇面积
                decimal lSFanW = cFan["FMode"].ToString() == "1" ? BLLCommonFuns.ConvertValue<decimal>(cFan["FW"]) : 0;
                decimal lSFanH = cFan["FMode"].ToString() == "1" ? BLLCommonFuns.ConvertValue<decimal>(cFan["FH"]) : 0;
                // lSFanW is overwritten here with the screen area, not the width. Its value is
                // used only for the row added next.
                lSFanW = (lSFanW * lSFanH) / minH;
                pModel = lSFanW.ToString();
                this.AddNewMpdeParm("纱扇面积", pModel, 3, snResult);

                //--获取扇百叶面积
                if (ptRow["IsLayer"].ToString() == "1")
                {
                    lFanW = BLLCommonFuns.ConvertValue<decimal>(cFan["FW"]);
                }
                lFanH = ptRow["IsLayer"].ToString() == "1" ? BLLCommonFuns.ConvertValue<decimal>(cFan["FH"]) : 0;
                lC = (lFanW * lFanH) / minH;
                pAdjArea = lC.ToString();
                #endregion
                this.AddNewMpdeParm("扇百叶面积", pAdjArea, 3, snResult);
            }
            else
            {
                this.AddNewMpdeParm("扇类型", "", 0, snResult);
                this.AddNewMpdeParm("玻璃扇宽", "0", 3, snResult);
                this.AddNewMpdeParm("玻璃扇高", "0", 3, snResult);
                this.AddNewMpdeParm("纱扇宽", "0", 3, snResult);
                this.AddNewMpdeParm("纱扇高", "0", 3, snResult);
                this.AddNewMpdeParm("开启方向", "", 0, snResult);
                this.AddNewMpdeParm("开启方式", "", 0, snResult);
                this.AddNewMpdeParm("玻璃扇面积", "0", 3, snResult);
                this.AddNewMpdeParm("纱扇面积", "0", 3, snResult);
                this.AddNewMpdeParm("扇百叶面积", "0", 3, snResult);
            }
            return snResult;
        }//推拉扇模式

        /// <summary>
        /// 添加输入参数信息
        /// </summary>
        /// <param name="ParmCode"></param>
        /// <param name="ParmValue"></param>
        /// <param name="ParmDBType"></param>
        /// <param name="dtResult"></param>
        private void AddNewMpdeParm(string ParmCode, string ParmValue, int ParmDBType, DataTable dtResult)
        {
            // This appends one row to dtResult, which must already have the ParmCode, ParmValue
            // and ParmDBType columns. Both callers create them. Rows keep the order of the calls,
            // and duplicate codes are not checked.
            DataRow nRow = dtResult.NewRow();
            nRow["ParmCode"] = ParmCode;
            nRow["ParmValue"] = ParmValue;
            nRow["ParmDBType"] = ParmDBType;
            dtResult.Rows.Add(nRow);
        }
    }
}
