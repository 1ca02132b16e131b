/*
 * Builds material rows for a window's whole-window bindings from its structure rows and parameter
 * headers. It first computes totals from the structure rows: perimeters by structure item, counts
 * of frame and hinge-side rows, and a joined size list. These values, the header parameters and
 * the ckl entries go into one dictionary keyed by parameter code. Each bound detail's formulas are
 * then registered under keys that carry the detail ID, evaluated together, read back by the same
 * keys, and passed to GenerateSeriesMaterialItem. That call also receives the shared parameter
 * collection, the dictionary and the items table.
 */
namespace ZENROVIO.BLLWP
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using ZENROVIO.BLLCommon;
	using ZENROVIO.DALFactoryMM;
	using ZENROVIO.DALFactoryWP;
	using ZENROVIO.DALProfile;
	using ZENROVIO.IBLLMM;
	using ZENROVIO.IBLLWP;
	using ZENROVIO.IDALWP;
	using CYSAREX.DWPUB.BLL;
	using CYSAREX.DWPUB.Contants;

	/// <summary>
	/// BLLWPWindowHeader 的摘要说明。
	/// </summary>
	public partial class BLLWPWindowHeader : BLLObjectBase, IBLLWPWindowHeader
	{
		/// <summary>
		/// The items table is passed by ref and forwarded to GenerateSeriesMaterialItem for each
		/// detail row. The RowFilter on rows is changed several times and cleared before the later
		/// full pass. The filters set here on cju and cjv are still in place when the method
		/// returns.
		/// </summary>
		private void cmg(ZENROVIO.DALProfile.DALExecuteArgs e, CYSAREX.DWPUB.BLL.t_BigID bomKeyID, CYSAREX.DWPUB.BLL.t_BigID createBOMKeyID, System.Data.DataView rows, System.Data.DataView dataItems, System.Data.DataTable headers, ref System.Data.DataTable items)
		{
			ZENROVIO.DALProfile.TSDbParameterCollection parameters;
			System.Collections.Generic.Dictionary<string, ZENROVIO.IDALWP.ParamCodeInfo> dictDoorParmCodeInfo;
			parameters = new TSDbParameterCollection();
			dictDoorParmCodeInfo = new Dictionary<string, ParamCodeInfo>();

			// Only detail rows with BindType=1 are processed. If there are none, the method
			// returns before any parameter is built, so items is left untouched.
			cju.RowFilter = "BindType=1";
			if (cju.Count == 0)
			{
				return;
			}

			// The WTH and WTW values are fixed letters, while the WTFQ and WTSQ values come from
			// the fields clb and clc. All four are substituted later for the matching bind codes.
			string paramWTH = "H";
			string paramWTW = "W";
			string paramWTFQ = clb;
			string paramWTSQ = clc;
			string sizeList = "";
			string glassCodeKey = "";
			string detailItem = "";
			int frameCount = 0;
			int hingeSideCount = 0;
			float stripPerimeter = 0f;
			float framePerimeter = 0f;
			float structPerimeter = 0f;

			// 结构 32 的周长
			rows.RowFilter = "StructItem = 32";
			// Each matching row adds (2W + 2H) × Quantity, and a null width or height counts as 0.
			// For example, W=1200, H=1500 and Quantity 2 add (2400 + 3000) × 2 = 10800. A null
			// Quantity makes Convert.ToInt32 throw.
			if (rows.Count > 0)
			{
				foreach (DataRowView row in rows)
				{
					int quantity = Convert.ToInt32(row["Quantity"]);
					float width = row["FormulaWValue"] == DBNull.Value ? 0f : Convert.ToSingle(row["FormulaWValue"]);
					float height = row["FormulaHValue"] == DBNull.Value ? 0f : Convert.ToSingle(row["FormulaHValue"]);
					structPerimeter += (2f * width + 2f * height) * quantity;
				}
			}

			// 框的周长
			rows.RowFilter = "StructItem = 1";
			if (rows.Count > 0)
			{
				foreach (DataRowView row in rows)
				{
					int quantity = Convert.ToInt32(row["Quantity"]);
					float width = row["FormulaWValue"] == DBNull.Value ? 0f : Convert.ToSingle(row["FormulaWValue"]);
					float height = row["FormulaHValue"] == DBNull.Value ? 0f : Convert.ToSingle(row["FormulaHValue"]);
					framePerimeter += (2f * width + 2f * height) * quantity;
				}
			}

			// 玻条（4）和 系列条（6）的周长
			rows.RowFilter = "StructItem in (4,6)";
			if (rows.Count > 0)
			{
				foreach (DataRowView row in rows)
				{
					int quantity = Convert.ToInt32(row["Quantity"]);
					float width = row["FormulaWValue"] == DBNull.Value ? 0f : Convert.ToSingle(row["FormulaWValue"]);
					float height = row["FormulaHValue"] == DBNull.Value ? 0f : Convert.ToSingle(row["FormulaHValue"]);
					stripPerimeter += (2f * width + 2f * height) * quantity;
				}
			}
			// Clearing the filter is required because the counting loop below iterates rows. Left
			// filtered, it would see only structure items 4 and 6, and the frame count, hinge-side
			// count and glass key would be wrong.
			rows.RowFilter = "";

			// 参数表
			foreach (DataRow parmRow in headers.Rows)
			{
				// Codes are trimmed and upper-cased, so the first header row for a code wins and
				// later duplicates are skipped.
				string parmCode = parmRow["BOMParmCode"].ToString().Trim().ToUpper();
				int parmDBType = ObjToInt(parmRow["DoorParmDBType"]);
				string parmValue = parmRow["BOMParmValue"].ToString().Trim();
				if (dictDoorParmCodeInfo.ContainsKey(parmCode))
				{
					continue;
				}
				// Codes that also appear in ckl are skipped here, so the ckl entry is the one used
				// for them.
				if (ckl.ContainsKey(parmCode))
				{
					continue;
				}
				ParamCodeInfo parmInfo = new ParamCodeInfo(parmCode, (enDoorParmDBType)parmDBType, parmCode, parmValue, parmValue, false);
				BuildParameters(e, parmInfo, dictDoorParmCodeInfo, ref parameters, ref detailItem);
				// The add is guarded so a code already present after BuildParameters returns is
				// not added again, since Dictionary.Add throws on a duplicate key.
				if (!dictDoorParmCodeInfo.ContainsKey(parmCode))
				{
					dictDoorParmCodeInfo.Add(parmCode, parmInfo);
				}
			}

			foreach (KeyValuePair<string, ParamCodeInfo> item in ckl)
			{
				// If the code is already in the dictionary, the ckl entry replaces it by
				// assignment and BuildParameters is not called for it. Otherwise it is built and
				// added like a header parameter.
				if (dictDoorParmCodeInfo.ContainsKey(item.Key))
				{
					dictDoorParmCodeInfo[item.Key] = item.Value;
					continue;
				}
				BuildParameters(e, item.Value, dictDoorParmCodeInfo, ref parameters, ref detailItem);
				if (!dictDoorParmCodeInfo.ContainsKey(item.Key))
				{
					dictDoorParmCodeInfo.Add(item.Key, item.Value);
				}
			}

			// This pass runs over every structure row. StructItem 1 counts frames, and 2 or 5
			// count hinge sides. StructItem 7 sets glassCodeKey, so the last such row wins.
			foreach (DataRowView row in rows)
			{
				int structItem = ObjToInt(row["StructItem"]);
				if (structItem == 1)
				{
					frameCount++;
				}
				if (structItem == 2 || structItem == 5)
				{
					hingeSideCount++;
				}
				if (structItem == 7)
				{
					glassCodeKey = row["StructCodeKey"].ToString().Trim();
				}
			}

			// Each data item contributes SizeH, or SizeW when SizeH is blank, or "0" when both are
			// blank, joined with "+". For example, items (H 600), (H blank, W 450) and (both
			// blank) give "600+450+0".
			foreach (DataRowView item in dataItems)
			{
				if (sizeList != "")
				{
					sizeList += "+";
				}
				string sizeH = item["SizeH"].ToString().Trim();
				string sizeW = item["SizeW"].ToString().Trim();
				sizeList += sizeH == "" ? (sizeW == "" ? "0" : sizeW) : sizeH;
			}

			cjv.RowFilter = "BindType=1";

			// The colour value is a quoted literal with the inner colour clf first and the outer
			// colour clg second. When ckw equals 1, the two parts are swapped.
			string colorValue = string.Concat(new string[] { "'内", clf, "外", clg, "'" });
			if (ckw == 1L)
			{
				colorValue = string.Concat(new string[] { "'外", clg, "内", clf, "'" });
			}

			foreach (DataRowView bind in cjv)
			{
				string wppcode = bind["BindParmCode"].ToString().Trim();
				int parmDBType = ObjToInt(bind["DoorParmDBType"]);
				string fh = "";
				// Each bind code receives its computed value, and any code not listed keeps an
				// empty string. The perimeters are formatted with float.ToString, so their text
				// follows the current culture.
				switch (wppcode)
				{
					case "WPCOLOR":
						// With clk set, WPCOLOR gets the combined inner and outer colour value.
						// Otherwise it gets cle wrapped in single quotes.
						fh = clk ? colorValue : "'" + cle + "'";
						break;
					case "WPWTQ":
						fh = hingeSideCount.ToString();
						break;
					case "WPWTW":
						fh = paramWTW;
						break;
					case "WPWGTH":
						fh = sizeList;
						break;
					case "WPAJK":
						fh = stripPerimeter.ToString();
						break;
					case "WPWTH":
						fh = paramWTH;
						break;
					case "WPZH":
						fh = ckv ? "1" : "0";
						break;
					case "WPWFXQ":
						fh = frameCount.ToString();
						break;
					case "WPWTFQ":
						fh = paramWTFQ;
						break;
					case "WPWTSQ":
						fh = paramWTSQ;
						break;
					case "WPFJK":
						fh = framePerimeter.ToString();
						break;
					case "WPSJK":
						fh = structPerimeter.ToString();
						break;
				}
				// A bind parameter is built even when its value is empty.
				ParamCodeInfo bindInfo = new ParamCodeInfo(wppcode, (enDoorParmDBType)parmDBType, wppcode, "", fh, true);
				BuildParameters(e, bindInfo, dictDoorParmCodeInfo, ref parameters, ref detailItem);
				if (!dictDoorParmCodeInfo.ContainsKey(wppcode))
				{
					dictDoorParmCodeInfo.Add(wppcode, bindInfo);
				}
			}

			// These two calls come after every bind parameter is in the dictionary and before any
			// detail formula is registered, and they share the same parameters and detailItem.
			pdpGetvarCommbindparmCalcFormulaSBPlanAttribute(e, createBOMKeyID, dictDoorParmCodeInfo, ref parameters, ref detailItem, new t_Status((byte)4));
			pdpGetvarCommbindparmCalcFormulaSBPlanAttribute(e, createBOMKeyID, dictDoorParmCodeInfo, ref parameters, ref detailItem, new t_Status((byte)6));

			// For each detail, its formulas are registered under keys made of a prefix and
			// FactorySeriesBindDetailID. IC1–IC6 and DF are registered only when non-empty, while
			// CQ, SQ and EC are always registered, even when empty. IC1–IC3 and the quantities are
			// Decimal, IC4–IC6 and DF are String, and EC is Boolean.
			foreach (DataRowView bindDetail in cju)
			{
				string rowDetail = "";
				t_BigID bindDetailID = new t_BigID(bindDetail["FactorySeriesBindDetailID"]);
				t_nDesc structName = new t_nDesc(bindDetail["BOMDoorStructNCodeName"]);
				t_nDesc itemName = new t_nDesc(bindDetail["ItemNCodeName"]);
				t_Formula attrib1 = new t_Formula(bindDetail["ItemAttrib1Formula"]);
				t_Formula attrib2 = new t_Formula(bindDetail["ItemAttrib2Formula"]);
				t_Formula attrib3 = new t_Formula(bindDetail["ItemAttrib3Formula"]);
				t_Formula attrib4 = new t_Formula(bindDetail["ItemAttrib4Formula"]);
				t_Formula attrib5 = new t_Formula(bindDetail["ItemAttrib5Formula"]);
				t_Formula attrib6 = new t_Formula(bindDetail["ItemAttrib6Formula"]);
				t_Formula childQty = new t_Formula(bindDetail["ChildItemQtyFormula"]);
				t_Formula childSndQty = new t_Formula(bindDetail["ChildItemSndQtyFormula"]);
				t_Formula effect = new t_Formula(bindDetail["EffectFormula"]);
				t_Formula incision = new t_Formula(bindDetail["DoorIncisionFormula"]);
				int formulaType = ObjToInt(bindDetail["BOMDoorFormulaType"]);
				// A type of 0 becomes 4 and is written back to the row, so the second pass over
				// cju also reads 4. The status is type − 1, so the default status is 3.
				if (formulaType == 0)
				{
					formulaType = 4;
					bindDetail["BOMDoorFormulaType"] = 4;
				}
				t_Status formulaStatus = new t_Status(formulaType - 1);
				int detailIndex = ObjToInt(bindDetail["DetailIndex"]);

				// For status 2 or 3, which is type 3 or 4 including the defaulted case, the
				// secondary quantity formula is replaced by the main quantity formula.
				if (formulaStatus.Value == 2 || formulaStatus.Value == 3)
				{
					childSndQty.Value = childQty.Value;
				}

				// This label is prefixed to each formula's context text given to
				// BuildParameters_TryCatch. The context also carries the attribute caption read
				// from ckg, so an error can be traced to its detail row.
				string detailStruct = string.Concat(new string[] { "【显示顺序：", detailIndex.ToString(), " 物料：", itemName.Value, " 结构描述：", structName.Value, "】->" });
				string id = bindDetailID.Value.ToString();

				if (!string.IsNullOrEmpty(attrib1.Value))
				{
					string key = "IC1_" + id;
					ParamCodeInfo info = new ParamCodeInfo(key, enDoorParmDBType.Decimal, key, "", attrib1.Value, true);
					BuildParameters_TryCatch(e, info, dictDoorParmCodeInfo, detailStruct + "【" + ckg["ItemAttrib1"] + "公式】", ref parameters, ref rowDetail);
					if (!dictDoorParmCodeInfo.ContainsKey(key))
					{
						dictDoorParmCodeInfo.Add(key, info);
					}
				}
				if (!string.IsNullOrEmpty(attrib2.Value))
				{
					string key = "IC2_" + id;
					ParamCodeInfo info = new ParamCodeInfo(key, enDoorParmDBType.Decimal, key, "", attrib2.Value, true);
					BuildParameters_TryCatch(e, info, dictDoorParmCodeInfo, detailStruct + "【" + ckg["ItemAttrib2"] + "公式】", ref parameters, ref rowDetail);
					if (!dictDoorParmCodeInfo.ContainsKey(key))
					{
						dictDoorParmCodeInfo.Add(key, info);
					}
				}
				if (!string.IsNullOrEmpty(attrib3.Value))
				{
					string key = "IC3_" + id;
					ParamCodeInfo info = new ParamCodeInfo(key, enDoorParmDBType.Decimal, key, "", attrib3.Value, true);
					BuildParameters_TryCatch(e, info, dictDoorParmCodeInfo, detailStruct + "【" + ckg["ItemAttrib3"] + "公式】", ref parameters, ref rowDetail);
					if (!dictDoorParmCodeInfo.ContainsKey(key))
					{
						dictDoorParmCodeInfo.Add(key, info);
					}
				}
				if (!string.IsNullOrEmpty(attrib4.Value))
				{
					string key = "IC4_" + id;
					ParamCodeInfo info = new ParamCodeInfo(key, enDoorParmDBType.String, key, "", attrib4.Value, true);
					BuildParameters_TryCatch(e, info, dictDoorParmCodeInfo, detailStruct + "【" + ckg["ItemAttrib4"] + "公式】", ref parameters, ref rowDetail);
					if (!dictDoorParmCodeInfo.ContainsKey(key))
					{
						dictDoorParmCodeInfo.Add(key, info);
					}
				}
				if (!string.IsNullOrEmpty(attrib5.Value))
				{
					string key = "IC5_" + id;
					ParamCodeInfo info = new ParamCodeInfo(key, enDoorParmDBType.String, key, "", attrib5.Value, true);
					BuildParameters_TryCatch(e, info, dictDoorParmCodeInfo, detailStruct + "【" + ckg["ItemAttrib5"] + "公式】", ref parameters, ref rowDetail);
					if (!dictDoorParmCodeInfo.ContainsKey(key))
					{
						dictDoorParmCodeInfo.Add(key, info);
					}
				}
				if (!string.IsNullOrEmpty(attrib6.Value))
				{
					string key = "IC6_" + id;
					ParamCodeInfo info = new ParamCodeInfo(key, enDoorParmDBType.String, key, "", attrib6.Value, true);
					BuildParameters_TryCatch(e, info, dictDoorParmCodeInfo, detailStruct + "【" + ckg["ItemAttrib6"] + "公式】", ref parameters, ref rowDetail);
					if (!dictDoorParmCodeInfo.ContainsKey(key))
					{
						dictDoorParmCodeInfo.Add(key, info);
					}
				}
				{
					string key = "CQ_" + id;
					ParamCodeInfo info = new ParamCodeInfo(key, enDoorParmDBType.Decimal, key, "", childQty.Value, true);
					BuildParameters_TryCatch(e, info, dictDoorParmCodeInfo, detailStruct + "【主数量公式】", ref parameters, ref rowDetail);
					if (!dictDoorParmCodeInfo.ContainsKey(key))
					{
						dictDoorParmCodeInfo.Add(key, info);
					}
				}
				{
					string key = "SQ_" + id;
					ParamCodeInfo info = new ParamCodeInfo(key, enDoorParmDBType.Decimal, key, "", childSndQty.Value, true);
					BuildParameters_TryCatch(e, info, dictDoorParmCodeInfo, detailStruct + "【辅助数量公式】", ref parameters, ref rowDetail);
					if (!dictDoorParmCodeInfo.ContainsKey(key))
					{
						dictDoorParmCodeInfo.Add(key, info);
					}
				}
				if (!string.IsNullOrEmpty(incision.Value))
				{
					string key = "DF_" + id;
					ParamCodeInfo info = new ParamCodeInfo(key, enDoorParmDBType.String, key, "", incision.Value, true);
					BuildParameters_TryCatch(e, info, dictDoorParmCodeInfo, detailStruct + "【切角角度公式】", ref parameters, ref rowDetail);
					if (!dictDoorParmCodeInfo.ContainsKey(key))
					{
						dictDoorParmCodeInfo.Add(key, info);
					}
				}
				{
					string key = "EC_" + id;
					ParamCodeInfo info = new ParamCodeInfo(key, enDoorParmDBType.Boolean, key, "", effect.Value, true);
					BuildParameters_TryCatch(e, info, dictDoorParmCodeInfo, detailStruct + "【生效公式】", ref parameters, ref rowDetail);
					if (!dictDoorParmCodeInfo.ContainsKey(key))
					{
						dictDoorParmCodeInfo.Add(key, info);
					}
				}

				// The text gathered for this detail is appended to detailItem, which decides below
				// whether evaluation runs at all.
				detailItem += rowDetail;
			}

			// Evaluation runs once for all details, and only when some text was gathered. The
			// dictionary is passed by ref, and the next loop reads the evaluated ParmValue entries
			// from it.
			if (detailItem != "")
			{
				ExecuteParametersFormula(e, parameters, detailItem, "更多绑定(整窗绑定)", ref dictDoorParmCodeInfo);
			}

			// This second pass over the same filtered view reads the evaluated results by detail
			// ID.
			foreach (DataRowView bindDetail in cju)
			{
				t_BigID bindDetailID = new t_BigID(bindDetail["FactorySeriesBindDetailID"]);
				t_BigID structNCodeID = new t_BigID(ObjToLong(bindDetail["BOMDoorStructNCodeID"]));
				t_BigID childItemNCodeID = new t_BigID(ObjToLong(bindDetail["ChildItemNCodeID"]));
				t_Status formulaStatus = new t_Status(ObjToInt(bindDetail["BOMDoorFormulaType"]) - 1);
				t_nDesc description = new t_nDesc(bindDetail["Description"]);
				// An InStallDirection of exactly "横" gives 0, and any other value, including
				// empty, gives 1.
				t_Status installDirection = new t_Status(string.Equals(bindDetail["InStallDirection"].ToString(), "横") ? 0 : 1);
				t_ID detailIndex = new t_ID(bindDetail["DetailIndex"]);
				t_Status colorType = new t_Status(bindDetail["MaterialColorType"]);
				t_nDesc innerMaterial = new t_nDesc(bindDetail["InnerMaterial"]);
				t_nDesc outerMaterial = new t_nDesc(bindDetail["OuterMaterial"]);
				// The name joins the last StructItem 7 code key with the detail ID. When no such
				// row exists, it is just "_Bind" followed by the ID.
				t_nDesc bindName = new t_nDesc(glassCodeKey + "_Bind" + bindDetailID.Value.ToString());

				string secondFormula = "";
				string firstFormula = "";
				string sndQtyFormula = "";
				string incisionFormula = "";
				string effectFormula = "";
				string attribFormula = "";

				string id = bindDetailID.Value.ToString();
				string ic1Key = "IC1_" + id;
				string ic2Key = "IC2_" + id;
				string ic4Key = "IC4_" + id;
				string sqKey = "SQ_" + id;
				string dfKey = "DF_" + id;
				string ecKey = "EC_" + id;

				// For status 1, which is type 2, the IC2 result becomes the first formula and the
				// IC1 result the second. Every other status keeps IC1 first.
				if (formulaStatus.Value == 1)
				{
					if (dictDoorParmCodeInfo.ContainsKey(ic1Key))
					{
						secondFormula = dictDoorParmCodeInfo[ic1Key].ParmValue;
					}
					if (dictDoorParmCodeInfo.ContainsKey(ic2Key))
					{
						firstFormula = dictDoorParmCodeInfo[ic2Key].ParmValue;
					}
				}
				else
				{
					if (dictDoorParmCodeInfo.ContainsKey(ic1Key))
					{
						firstFormula = dictDoorParmCodeInfo[ic1Key].ParmValue;
					}
					if (dictDoorParmCodeInfo.ContainsKey(ic2Key))
					{
						secondFormula = dictDoorParmCodeInfo[ic2Key].ParmValue;
					}
				}
				if (dictDoorParmCodeInfo.ContainsKey(ic4Key))
				{
					attribFormula = dictDoorParmCodeInfo[ic4Key].ParmValue;
				}
				if (dictDoorParmCodeInfo.ContainsKey(sqKey))
				{
					sndQtyFormula = dictDoorParmCodeInfo[sqKey].ParmValue;
				}
				if (dictDoorParmCodeInfo.ContainsKey(dfKey))
				{
					incisionFormula = dictDoorParmCodeInfo[dfKey].ParmValue;
				}
				if (dictDoorParmCodeInfo.ContainsKey(ecKey))
				{
					effectFormula = dictDoorParmCodeInfo[ecKey].ParmValue;
				}

				int effectValue;
				// An effect result that already parses as an integer, such as "1", is kept as it
				// is. Anything else is computed again as a Boolean through cis.CalculateFormula,
				// and its ParmValue replaces the text.
				if (!int.TryParse(effectFormula, out effectValue))
				{
					ParamCodeInfo effectInfo = new ParamCodeInfo("Effect", enDoorParmDBType.Boolean, "Effect", "", effectFormula, true);
					cis.CalculateFormula(e, ref effectInfo);
					effectFormula = effectInfo.ParmValue;
				}

				// With clk set, the colour type overrides the IC4 result. Type 1 gives the quoted
				// clf, and type 2 gives the quoted clg. Any other type keeps the IC4 value.
				if (clk)
				{
					if (colorType.Value == 1)
					{
						attribFormula = "'" + clf + "'";
					}
					else if (colorType.Value == 2)
					{
						attribFormula = "'" + clg + "'";
					}
					else if (colorType.Value == 3)
					{
						// For example, innerMaterial "A" and outerMaterial "B" give 'A' + clf +
						// 'B' + clg. With ckw equal to 1, the B part comes first. A material
						// matching neither letter contributes nothing.
						string aPart = string.Equals(innerMaterial.Value, "A") ? "A" + clf : (string.Equals(outerMaterial.Value, "A") ? "A" + clg : "");
						string bPart = string.Equals(innerMaterial.Value, "B") ? "B" + clf : (string.Equals(outerMaterial.Value, "B") ? "B" + clg : "");
						attribFormula = "'" + aPart + bPart + "'";
						if (ckw == 1L)
						{
							attribFormula = "'" + bPart + aPart + "'";
						}
					}
				}

				DataRow childRow;
				// The evaluated formulas, bind name, effect result and status go in together with
				// the shared parameters, dictionary and headers. The items table is passed by ref,
				// and the fixed statuses 0 and 2 are sent for every detail row.
				GenerateSeriesMaterialItem(e, bindDetailID, bindDetail.Row, default(t_Desc), new t_ID((int?)formulaStatus.Value), default(t_BigID), default(t_ID), bomKeyID, new t_ID(new int?(0)), ref childItemNCodeID, structNCodeID,
					new t_Formula(firstFormula), new t_Formula(secondFormula), default(t_Formula), new t_Formula(attribFormula), default(t_Formula), default(t_Formula), new t_Formula(sndQtyFormula),
					installDirection, default(t_ID), default(t_ID), default(t_ID), default(t_ID), new t_Formula(incisionFormula), new t_Formula(effectFormula), detailIndex, default(t_BigID), default(t_ID),
					description, new t_Status((byte)0), default(t_Status), default(t_Qty), bindName, parameters, new t_Status((byte)2), default(t_nText), default(t_nDesc),
					dictDoorParmCodeInfo, headers, bindDetail.Row, out childRow, ref items, default(t_Status), default(t_Float), default(t_Bool), new t_nDesc(""), new t_nDesc(""), 0);
			}
		}
	}
}
