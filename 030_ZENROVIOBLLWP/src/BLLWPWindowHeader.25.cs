/*
 * Checks the parameter values stored for a BOM door against the values encoded in a drawing's
 * parameter string and reports every mismatch. The BOM rows are first reduced to a map from each
 * recognised numeric parameter code to a drawing key, keeping only the first row per code. The
 * drawing string is then split into key/value pairs. Each mapped code whose key appears in the
 * drawing is compared with a column of the first ParmValue row, named after that BOM row's id.
 * Some codes are checked only when the drawing's colour-type or glass-type entry holds a
 * particular value, and keys get a door-name prefix when the window is split. The result is an
 * empty string when nothing is checked or all values match; otherwise it holds one message per
 * mismatch, each preceded by a newline.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IBLLWP;
using ZENROVIO.BLLCommon;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 说明：[窗设计-窗编辑]
    /// </summary>
    public partial class BLLWPWindowHeader:BLLObjectBase, IBLLWPWindowHeader
    {
        /// <summary>
        /// 验证BOM参数值与绘图参数值是否相等
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string WPWindowHeader_ValidateParm(DALExecuteArgs args
          , t_nText WindowParmInfo, t_Table BOMParm, t_Table ParmValue, t_Bool IsWPSplit, t_nDesc WPDoorName)
        {
            DataTable dtBomInfo = BOMParm.Value;
            DataTable dtParmValue = ParmValue.Value;
            string result = "";
            // Missing input returns the same empty string as a full match, so callers cannot tell
            // "not checked" from "no differences".
            if (WindowParmInfo.Value == null || WindowParmInfo.Value == "")
            {
                return result;
            }
            if (dtBomInfo == null || dtBomInfo.Rows.Count == 0)
            {
                return result;
            }
            if (dtParmValue == null || dtParmValue.Rows.Count == 0)
            {
                return result;
            }

            #region 验证参数编码是否正确
            // DicParmCode maps a code to its drawing key, DicDoorParmKey maps the code to its
            // ParmValue column name, and DicDoorParm maps that column name to the BOM row used for
            // the message label.
            Dictionary<string, DataRow> DicDoorParm = new Dictionary<string, DataRow>();
            Dictionary<string, string> DicDoorParmKey = new Dictionary<string, string>();
            Dictionary<string, string> DicParmCode = new Dictionary<string, string>();
            foreach (DataRow dr in dtBomInfo.Rows)
            {
                string ParmCode = dr["ParmCodeContent"].ToString().Trim();
                if (ParmCode == "")
                {
                    continue;
                }
                string KeyParmCode = "";
                // Codes not listed here leave KeyParmCode empty and are skipped just below; for
                // example "1" becomes "H" and "45" becomes "MBMC".
                switch (ParmCode)
                {
                    case "1":
                        KeyParmCode = "H";
                        break;
                    case "2":
                        KeyParmCode = "W";
                        break;
                    case "3":
                        KeyParmCode = "YS";
                        break;
                    case "10":
                        KeyParmCode = "SW";
                        break;
                    case "45":
                        KeyParmCode = "MBMC";
                        break;
                    case "46":
                        KeyParmCode = "DBMC";
                        break;
                    case "53":
                        KeyParmCode = "BLMC";
                        break;
                    case "67":
                        KeyParmCode = "DYTMC";
                        break;
                    case "68":
                        KeyParmCode = "DJ";
                        break;
                    case "69":
                        KeyParmCode = "YTH";
                        break;
                    case "70":
                        KeyParmCode = "YTFG";
                        break;
                    case "71":
                        KeyParmCode = "NYS";
                        break;
                    case "72":
                        KeyParmCode = "WYS";
                        break;
                    case "73":
                        KeyParmCode = "ZKJL";
                        break;
                    case "74":
                        KeyParmCode = "BLZPFS";
                        break;
                    case "75":
                        KeyParmCode = "BLBZ";
                        break;
                    case "76":
                        KeyParmCode = "PJB";
                        break;
                }
                if (string.IsNullOrWhiteSpace(KeyParmCode))
                {
                    continue;
                }

                // Only the first BOM row for each code is used; later rows with the same code are
                // ignored before any dictionary is written.
                if (DicParmCode.ContainsKey(ParmCode))
                {
                    continue;//一个类型参数只要一个值
                }

                DicParmCode.Add(ParmCode, KeyParmCode);
                // The ParmValue column is named from the row id, so BOMDoorParmID 12 gives column
                // "DoorParm_12".
                string DoorParmKey = "DoorParm_" + dr["BOMDoorParmID"].ToString();
                DicDoorParmKey.Add(ParmCode, DoorParmKey);
                DicDoorParm.Add(DoorParmKey, dr);
            }
            if (DicParmCode.Count <= 0)
            {
                return result;
            }
            #endregion

            // Only the first ParmValue row is compared; any further rows are ignored.
            DataRow drParmValue = dtParmValue.Rows[0];

            #region 与绘图明细参数进行判断
            // The expected format is "key=value;key=value". For example, "H=1200;W=800" gives
            // H→1200 and W→800. Segments without exactly one '=' are dropped, values are not
            // trimmed, and the first occurrence of a repeated key wins.
            string[] ParmInfo = WindowParmInfo.Value.Split(';');
            Dictionary<string, string> DicParm = new Dictionary<string, string>();
            for (int i = 0; i < ParmInfo.Length; ++i)
            {
                string[] parm = ParmInfo[i].Split('=');
                if (parm.Length != 2)
                {
                    continue;
                }
                if (DicParm.ContainsKey(parm[0]))
                {
                    continue;
                }
                DicParm.Add(parm[0], parm[1]);
            }

            bool isSplit = Convert.ToBoolean(IsWPSplit.Value);
            string WindPatternName = WPDoorName.Value;
            string KeyCode = "YSLX";
            string KeyCodeT = "BLLX";
            // For a split window with a door name such as "A", both type keys and every parameter
            // key are looked up with that prefix, for example "A_YSLX" and "A_H".
            if (isSplit && WindPatternName != "")
            {
                KeyCode = WindPatternName + "_" + KeyCode;
                KeyCodeT = WindPatternName + "_" + KeyCodeT;
            }

            foreach (string code in DicParmCode.Keys)
            {
                //部分参数只针对特定的颜色类型或玻璃类型进行检查
                switch (code)
                {
                    // Here continue applies to the foreach, so the code is skipped entirely when
                    // the type entry is absent or holds a different value.
                    case "3":
                        if (!DicParm.ContainsKey(KeyCode) || DicParm[KeyCode] != "单色")
                        {
                            continue;
                        }
                        break;
                    case "71":
                    case "72":
                        if (!DicParm.ContainsKey(KeyCode) || DicParm[KeyCode] != "双色")
                        {
                            continue;
                        }
                        break;
                    case "45":
                    case "46":
                    case "73":
                        if (!DicParm.ContainsKey(KeyCodeT) || DicParm[KeyCodeT] != "双层玻璃")
                        {
                            continue;
                        }
                        break;
                    case "53":
                        if (!DicParm.ContainsKey(KeyCodeT) || DicParm[KeyCodeT] != "中空玻璃")
                        {
                            continue;
                        }
                        break;
                }

                string KeyName = DicParmCode[code];
                if (isSplit && WindPatternName != "")
                {
                    KeyName = WindPatternName + "_" + KeyName;
                }
                // A code whose key is missing from the drawing is skipped without any message.
                if (!DicParm.ContainsKey(KeyName))
                {
                    continue;
                }

                string DoorParmKey = DicDoorParmKey[code];
                // This indexer throws if ParmValue lacks the "DoorParm_<id>" column, so that
                // column must exist for every BOM row kept above.
                string parmValueT = drParmValue[DoorParmKey].ToString();
                string parmT = DicParm[KeyName];
                DataRow drDoorParm = DicDoorParm[DoorParmKey];
                string ParmName = string.Format("{0}({1})", drDoorParm["BOMParmName"].ToString().Trim(), drDoorParm["BOMParmCode"].ToString().Trim());

                switch (code)
                {
                    // Numeric codes are parsed as decimals using the current culture, and text
                    // that does not parse becomes 0. So "1200.0" matches "1200", and an empty BOM
                    // value matches a drawing value of "0".
                    case "1":
                    case "2":
                    case "68":
                    case "69":
                    case "70":
                    case "73":
                        {
                            decimal valueDoor = 0;
                            decimal.TryParse(parmValueT, out valueDoor);
                            decimal valueT = 0;
                            decimal.TryParse(parmT, out valueT);
                            if (valueDoor != valueT)
                            {
                                // Messages are appended with a leading newline, so any non-empty
                                // result begins with a line break.
                                result = result + Environment.NewLine + string.Format("参数{0}值[{1}]与画图值[{2}]不相等", ParmName, valueDoor, valueT);
                            }
                        }
                        break;
                    // Text codes use exact ordinal string comparison, so differences in case or
                    // surrounding spaces count as mismatches.
                    case "3":
                    case "10":
                    case "45":
                    case "46":
                    case "53":
                    case "67":
                    case "71":
                    case "72":
                    case "74":
                    case "75":
                    case "76":
                        if (parmValueT != parmT)
                        {
                            result = result + Environment.NewLine + string.Format("参数{0}值[{1}]与画图值[{2}]不相等", ParmName, parmValueT, parmT);
                        }
                        break;
                }
            }
            #endregion
            return result;
        }
    }
}
