/*
 * Part of the window-header business logic: it holds conversion helpers, reads bill settings into
 * fields, picks glass settings for a window row and collects parameter codes. CalceRoundData
 * copies each recognised BillSettingCode value into an instance field. GetGlassSetting later reads
 * those fields as fallbacks when a glass row from cjo lacks a value, so settings should be loaded
 * before glass is resolved. HardwareCognizanceDataForTypeCodes fills the shared ckl map and ckp
 * code list, first from a "CODE=VALUE;" string and then from series constants. The ObjTo helpers
 * turn unparsable input into a zero or false default instead of throwing.
 */
using System;
using System.Linq;
using System.Data;
using CYSAREX.DWPUB.PubMethod;
using ZENROVIO.DALFactory;
using CYSAREX.DWPUB.Contants;
using System.Security.Cryptography;
using ZENROVIO.IDALSM;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLWP;
using CYSAREX.DWPUB.DataConvert;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALFactory;
using ZENROVIO.Base;
using System.Linq.Expressions;
using System.Xml.Serialization;
namespace ZENROVIO.BLLWP
{
    public partial class BLLWPWindowHeader : BLLObjectBase, IBLLWPWindowHeader
    {
        /// <summary>
        /// Appends the rounding amount as a "+n.n" term, so "W-20" with 5 becomes "W-20+5.0". Blank
        /// input, a zero rounding, or a value that parses as exactly 0 is returned unchanged.
        /// PValue must not be null, because Trim is called on it.
        /// </summary>
        string GetCalcFormula(string PValue, decimal dblRound)
        {
            decimal dblResult;

            if (PValue.Trim() == "")
            {
                return PValue;
            }

            if (dblRound != 0)
            {
                if (decimal.TryParse(PValue, out dblResult) == true && dblResult == 0)
                {
                    return PValue;
                }

                PValue = string.Concat(PValue, "+", dblRound.ToString("0.0"));
            }

            return PValue;
        }

        private string GetDefaultString(DALExecuteArgs e)
        {
            return cmq(e, 0);
        }

        /// <summary>
        /// Returns 0 whenever parsing fails, so DBNull (text "") and "12.5" both give 0. The value
        /// itself must not be null, because ToString is called on it.
        /// </summary>
        private int ObjToInt(object value)
        {
            int result = 0;
            int.TryParse(value.ToString(), out result);
            return result;
        }

        private decimal ObjToDecimal(object value)
        {
            decimal result = 0;
            decimal.TryParse(value.ToString(), out result);
            return result;
        }

        private long ObjToLong(object value)
        {
            long result = 0;
            long.TryParse(value.ToString(), out result);
            return result;
        }

        private byte ObjToByte(object value)
        {
            byte result = 0;
            byte.TryParse(value.ToString(), out result);
            return result;
        }

        /// <summary>
        /// Numeric text counts as true when it is not zero, so "2" gives true and "0" gives false.
        /// Other text goes to bool.TryParse, so "True" gives true and anything unparsable gives
        /// false.
        /// </summary>
        private bool ObjToBool(object value)
        {
            bool result = false;
            int intValue;
            if (int.TryParse(value.ToString(), out intValue))
            {
                result = Convert.ToBoolean(intValue);
            }
            else
            {
                bool.TryParse(value.ToString(), out result);
            }
            return result;
        }

        /// <summary>
        /// Every out value is reset first, so an early return or an unmatched structure type still
        /// leaves 0 or "" defaults.
        /// </summary>
        private void GetGlassSetting(DataRow drWindow, string strKey, out long glassNCodeID, out int installType, out string glassDescription, out decimal spaceWidth, out string glassStyleName)
        {
            glassNCodeID = 0;
            installType = 0;
            glassDescription = "";
            spaceWidth = 0;
            glassStyleName = "";

            int unitFormulaType = ObjToInt(drWindow["UnitFormulaType"]);
            bool useGlass = false;
            bool isDoubleGlass = false;
            // Only rows with UnitFormulaType 1 get glass data. Any other row returns with all
            // outputs empty.
            if (unitFormulaType != 1)
            {
                return;
            }

            int structType = ObjToInt(drWindow["BOMDoorStructType"]);
            long innerGlassNCodeID = 0;
            long outerGlassNCodeID = 0;
            long doubleGlassNCodeID = 0;
            string strInstallType = "";
            decimal dblSpaceWidth = 0;
            string strDescription = "";

            // Without a glass row for strKey, useGlass stays false, so the structure switch falls
            // back to the setting fields.
            if (cjo.ContainsKey(strKey))
            {
                DataRow drGlass = cjo[strKey];
                isDoubleGlass = ObjToBool(drGlass["IsWPDoubleGlass"]);
                innerGlassNCodeID = ObjToLong(drGlass["WPInnerGlassNCodeID"]);
                outerGlassNCodeID = ObjToLong(drGlass["WPOuterGlassNCodeID"]);
                doubleGlassNCodeID = ObjToLong(drGlass["WPDoubleGlassNCodeID"]);
                strInstallType = drGlass["GlassInstallType"].ToString();
                dblSpaceWidth = ObjToDecimal(drGlass["GlassSpaceWidth"]);
                strDescription = drGlass["GlassDescription"].ToString();

                if (drGlass.Table.Columns.Contains("IsUseGlassStyle")
                    && drGlass.Table.Columns.Contains("WPGlassStyleNCodeName")
                    && drGlass["IsUseGlassStyle"].ToString().Trim() == "1")
                {
                    // The style name is wrapped in single quotes, for example Frosted becomes
                    // 'Frosted'. DBNull gives "". The two Columns.Contains checks stop tables
                    // without these columns from throwing.
                    glassStyleName = drGlass["WPGlassStyleNCodeName"] == (object)DBNull.Value ? "" : "'" + drGlass["WPGlassStyleNCodeName"].ToString().Trim() + "'";
                }

                // Double glazing needs only the double-glass code. Otherwise both the inner and
                // the outer code must be positive.
                if (isDoubleGlass)
                {
                    useGlass = doubleGlassNCodeID > 0;
                }
                else
                {
                    useGlass = innerGlassNCodeID > 0 && outerGlassNCodeID > 0;
                }
            }

            // Empty row values fall back to fields that CalceRoundData fills: clm from WPC_GT, cln
            // from WPG_GD and clo from WPG_GSW. A zero or negative spacer width also counts as
            // empty.
            installType = strInstallType != "" ? ObjToInt(strInstallType) : clm;
            glassDescription = strDescription == "" ? cln : strDescription;
            decimal spaceValue = dblSpaceWidth > 0 ? dblSpaceWidth : clo;

            // The structure type chooses a glass code and a fallback. 73, 74 and 90-92 use the
            // double-glass code or WPG_ALL (clh). 83, 85, 94, 96 and 98 use the outer code or
            // WPG_OUT (clj). 84, 86, 95, 97 and 99 use the inner code or WPG_IN (cli). Any other
            // type leaves glassNCodeID and spaceWidth at 0.
            switch (structType)
            {
                case 73:
                case 74:
                case 90:
                case 91:
                case 92:
                    {
                        if (useGlass)
                        {
                            glassNCodeID = doubleGlassNCodeID;
                            // A spacer width applies only to non-double glass from the row. When
                            // falling back, it applies only if WPG_IDIFF (cll) is off.
                            if (!isDoubleGlass)
                            {
                                spaceWidth = spaceValue;
                            }
                        }
                        else
                        {
                            glassNCodeID = clh;
                            if (!cll)
                            {
                                spaceWidth = spaceValue;
                            }
                        }
                        break;
                    }
                case 83:
                case 85:
                case 94:
                case 96:
                case 98:
                    {
                        if (useGlass)
                        {
                            glassNCodeID = outerGlassNCodeID;
                            if (!isDoubleGlass)
                            {
                                spaceWidth = spaceValue;
                            }
                        }
                        else
                        {
                            glassNCodeID = clj;
                            if (!cll)
                            {
                                spaceWidth = spaceValue;
                            }
                        }
                        break;
                    }
                case 84:
                case 86:
                case 95:
                case 97:
                case 99:
                    {
                        if (useGlass)
                        {
                            glassNCodeID = innerGlassNCodeID;
                            if (!isDoubleGlass)
                            {
                                spaceWidth = spaceValue;
                            }
                        }
                        else
                        {
                            glassNCodeID = cli;
                            if (!cll)
                            {
                                spaceWidth = spaceValue;
                            }
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Each settings row is matched by its trimmed, upper-cased BillSettingCode. Unknown codes
        /// are ignored, and if a code repeats, the last row wins.
        /// </summary>
        private void CalceRoundData(DALExecuteArgs e, DataTable tblSettings, DataTable dtWindowHeader)
        {
            using (DataTable dtWindModelType = (DataTable)cis.getWindModelType(e))
            {
                foreach (DataRow item in tblSettings.Rows)
                {
                    switch (item["BillSettingCode"].ToString().Trim().ToUpper())
                    {
                        case "WPC_ALL":
                            {
                                cle = item["BillSettingValue"].ToString().Trim();
                                break;
                            }
                        case "WPC_IN":
                            {
                                clf = item["BillSettingValue"].ToString().Trim();
                                break;
                            }
                        case "WPC_OUT":
                            {
                                clg = item["BillSettingValue"].ToString().Trim();
                                break;
                            }
                        case "WPG_ALL":
                            {
                                // The three WPG glass codes go through ObjToLong, so non-numeric
                                // text becomes 0. A 0 here leaves the fallback glass code empty in
                                // GetGlassSetting.
                                clh = ObjToLong(item["BillSettingValue"].ToString().Trim());
                                break;
                            }
                        case "WPG_IN":
                            {
                                cli = ObjToLong(item["BillSettingValue"].ToString().Trim());
                                break;
                            }
                        case "WPG_OUT":
                            {
                                clj = ObjToLong(item["BillSettingValue"].ToString().Trim());
                                break;
                            }
                        case "WPC_IDIFF":
                            {
                                // The raw value is compared exactly, without trimming, so only "1"
                                // or "True" turns the flag on. " 1" or "true" leaves it false.
                                clk = item["BillSettingValue"].ToString() == "1" || item["BillSettingValue"].ToString() == "True";
                                break;
                            }
                        case "WPG_IDIFF":
                            {
                                cll = item["BillSettingValue"].ToString() == "1" || item["BillSettingValue"].ToString() == "True";
                                break;
                            }
                        case "WPC_GT":
                            {
                                clm = ObjToInt(item["BillSettingValue"]);
                                break;
                            }
                        case "WPG_GD":
                            {
                                cln = item["BillSettingValue"].ToString().Trim();
                                break;
                            }
                        case "WPG_GSW":
                            {
                                clo = ObjToDecimal(item["BillSettingValue"]);
                                break;
                            }
                        case "WPC_FITTING":
                            {
                                clp = ObjToInt(item["BillSettingValue"]);
                                break;
                            }
                        case "WPC_FRAMECOUNT":
                            {
                                clq = ObjToInt(item["BillSettingValue"]);
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// TypeCodes holds ";"-separated "CODE=VALUE" pairs. For example, "H=12;W=7.5" adds H with
        /// "12.0" and W with "7.5", both as upper-case string parameters.
        /// </summary>
        private void HardwareCognizanceDataForTypeCodes(DALExecuteArgs e, t_nDesc TypeCodes, t_BigID TechParmNCodeID, t_BigID SeriesNCodeID)
        {
            string[] mstrHardwareArrays = TypeCodes.Value.Split(';');

            for (int i = 0; i < mstrHardwareArrays.Length; i++)
            {
                string vChar = mstrHardwareArrays[i];
                // Entries without "=" and entries with more than one "=" are skipped, and so are
                // codes already in ckl. An earlier entry therefore wins over a later duplicate.
                if (vChar.Contains("=") == false)
                {
                    continue;
                }

                string[] vParts = vChar.Split('=');
                if (vParts.Length != 2 || ckl.ContainsKey(vParts[0]) == true)
                {
                    continue;
                }

                string v_c = vParts[0].ToUpper();
                // Convert.ToDecimal throws on non-numeric text, so one bad value stops the whole
                // call.
                decimal v_cValue = Convert.ToDecimal(vParts[1]);
                IDALWP.ParamCodeInfo v_Info = new ParamCodeInfo(v_c, IDALWP.enDoorParmDBType.String, v_c, v_cValue.ToString("0.0"), v_cValue.ToString("0.0"), false);
                ckl.Add(v_c, v_Info);

                // ckp is kept free of duplicates by checking before each Add, whereas ckl is keyed
                // by code.
                if (ckp.Contains(v_c) == true)
                {
                    continue;
                }

                ckp.Add(v_c);
            }

            // JH and JW are always appended to ckp, even though neither gets a ckl entry here.
            ckp.Add("JH");
            ckp.Add("JW");

            var input = new t_Table();
            // Series constants for this series and technical parameter fill only the codes that
            // the type string did not already supply.
            input.Value = (DataTable)cix.GetConstDataList(e, SeriesNCodeID, TechParmNCodeID);

            foreach (DataRow row in input.Value.Rows)
            {
                string v_c = row["ConstParmCode"].ToString().Trim();
                string v_cValue = row["SeriesParmValue"].ToString().Trim();
                if (ckl.ContainsKey(v_c) == true)
                {
                    continue;
                }

                // Constant values keep their raw trimmed text and are not reformatted to "0.0".
                // Codes are upper-cased before they are stored.
                ParamCodeInfo v_Info = new ParamCodeInfo(v_c.ToUpper(), IDALWP.enDoorParmDBType.String, v_c.ToUpper(), v_cValue, v_cValue, false);
                ckl.Add(v_c.ToUpper(), v_Info);

                if (ckp.Contains(v_c.ToUpper()) == true)
                {
                    continue;
                }

                ckp.Add(v_c.ToUpper());
            }
        }
    }
}
