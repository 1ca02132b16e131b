/*
 * Two helpers turn a BOM data row into code strings. GetFaceMaterialCode picks inner and outer
 * codes and face labels, then chooses a single-quoted result by the row's color type, falling back
 * to cmq. GetFixedColorCode substitutes a default string into the row's FixedColor formula, builds
 * parameters for each token in it, evaluates them, and returns the TempCode value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZENROVIO.IBLLWP;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IDALWP;
using ZENROVIO.BLLCommon;
using ZENROVIO.Base;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DBWork;
namespace ZENROVIO.BLLWP
{
	public partial class BLLWPWindowHeader : BLLObjectBase, IBLLWPWindowHeader
	{
		/// <summary>
		/// Returns what cmq gives for the struct type when the material type is not 27, 45 or 72,
		/// when clk is false, or when no color-type branch matches.
		/// </summary>
		private string GetFaceMaterialCode(ZENROVIO.DALProfile.DALExecuteArgs v_dalArgs, System.Data.DataRow v_drRow, int v_iGHType, CYSAREX.DWPUB.BLL.t_BigID v_bigID)
		{
			int iMaterialTypeID = v_drRow["MaterialTypeID"].ToInt();
			int iColorType = v_drRow["MaterialColorType"].ToInt();
			int iFixedPressDouble = cjz["IsFixedPressDouble"].ToInt();
			int iStructType = v_drRow["BOMDoorStructType"].ToInt();

			string strInnerCode = clf;
			string strOuterCode = clg;
			// When ckx is 1 and cky has a row with this BOMDoorStructType, the inner and outer
			// codes swap, and every later branch uses the swapped pair.
			System.Data.DataRow[] drManuls = cky.Select(string.Concat("BOMDoorStructType=", iStructType.ToString()));
			if (ckx == 1 && drManuls.Length > 0)
			{
				strInnerCode = clg;
				strOuterCode = clf;
			}

			// Face labels default to "A" and "B". Only the first returned row is read, and a
			// DBNull column keeps its default.
			System.Data.DataTable dtDisctionItem = cjb.DisctionWPDrillPlugsBind(v_dalArgs, v_bigID);
			string strFaceA = "A";
			string strFaceB = "B";
			if (dtDisctionItem.Rows.Count > 0)
			{
				System.Data.DataRow drItem = dtDisctionItem.Rows[0];
				if (drItem["FaceAName"] != System.DBNull.Value)
				{
					strFaceA = drItem["FaceAName"].ToString();
				}
				if (drItem["FaceBName"] != System.DBNull.Value)
				{
					strFaceB = drItem["FaceBName"].ToString();
				}
			}

			if ((iMaterialTypeID != 27 && iMaterialTypeID != 45 && iMaterialTypeID != 72) || !clk)
			{
				return cmq(v_dalArgs, iStructType);
			}

			string strInner = v_drRow["InnerMaterial"].ToString().Trim();
			string strOuter = v_drRow["OuterMaterial"].ToString().Trim();

			// Each face code stays empty unless a side is labelled with that letter, and the inner
			// side wins when both are. For example, Inner "B" and Outer "A" give A = FaceA plus
			// the outer code and B = FaceB plus the inner code.
			string strACode = "";
			if (strInner == "A")
			{
				strACode = string.Concat(strFaceA, strInnerCode);
			}
			else if (strOuter == "A")
			{
				strACode = string.Concat(strFaceA, strOuterCode);
			}

			string strBCode = "";
			if (strInner == "B")
			{
				strBCode = string.Concat(strFaceB, strInnerCode);
			}
			else if (strOuter == "B")
			{
				strBCode = string.Concat(strFaceB, strOuterCode);
			}

			// For rows where IsFixedPressDouble is 1 and the color type is 4, v_iGHType 1 picks
			// the inner code, 2 picks the outer code, and any other value falls back to cmq.
			if (iFixedPressDouble == 1 && iColorType == 4)
			{
				if (v_iGHType == 1)
				{
					return string.Concat("'", strInnerCode, "'");
				}
				if (v_iGHType == 2)
				{
					return string.Concat("'", strOuterCode, "'");
				}
				return cmq(v_dalArgs, iStructType);
			}

			// Color type 3 joins both face codes inside one pair of quotes, with A first unless
			// ckw is 1.
			if (iColorType == 3)
			{
				string strCode = string.Concat("'", strACode, strBCode, "'");
				if (ckw == 1)
				{
					strCode = string.Concat("'", strBCode, strACode, "'");
				}
				return strCode;
			}
			if (iColorType == 2)
			{
				return string.Concat("'", strOuterCode, "'");
			}
			if (iColorType == 1)
			{
				return string.Concat("'", strInnerCode, "'");
			}
			return cmq(v_dalArgs, iStructType);
		}

		/// <summary>
		/// Only rows with color type 0 and a non-empty FixedColor are evaluated. All others return
		/// "".
		/// </summary>
		private string GetFixedColorCode(ZENROVIO.DALProfile.DALExecuteArgs v_dalArgs, System.Data.DataRow v_drRow)
		{
			int iColorType = v_drRow["MaterialColorType"].ToInt();
			string strCode = v_drRow["FixedColor"].ToString().Trim();
			if (iColorType != 0 || strCode == "")
			{
				return "";
			}

			// WPCOLOR is matched case-insensitively, but replacing it uppercases the whole code.
			if (strCode.ToUpper().Contains("WPCOLOR"))
			{
				string strColor = this.GetDefaultString(v_dalArgs);
				strCode = strCode.ToUpper().Replace("WPCOLOR", strColor);
			}

			ZENROVIO.DALProfile.TSDbParameterCollection tSDbParameterCollection = new ZENROVIO.DALProfile.TSDbParameterCollection();
			ParamCodeInfo paramCodeInfo = new ParamCodeInfo("TempCode", enDoorParmDBType.String, "TempCode", strCode, strCode, true);
			string strFormula = "";
			System.Collections.Generic.Dictionary<string, ParamCodeInfo> strs1 = RebuildFormulaByDictionary(strCode, cko, out strFormula);
			string str1 = "";
			// Parameters for every token are built into the shared collection and str1 before
			// TempCode's own parameters.
			foreach (KeyValuePair<string, ParamCodeInfo> key in strs1)
			{
				BuildParameters(v_dalArgs, key.Value, strs1, ref tSDbParameterCollection, ref str1);
			}
			if (strCode == "")
			{
				return strCode;
			}

			BuildParameters(v_dalArgs, paramCodeInfo, strs1, ref tSDbParameterCollection, ref str1);
			// TempCode is added only if absent, so a token with that key is kept.
			// ExecuteParametersFormula then fills its ParmValue, which is read back.
			if (!strs1.ContainsKey("TempCode"))
			{
				strs1.Add("TempCode", paramCodeInfo);
			}
			ExecuteParametersFormula(v_dalArgs, tSDbParameterCollection, str1, "计算下层玻璃", ref strs1);
			return strs1["TempCode"].ParmValue;
		}
	}
}
