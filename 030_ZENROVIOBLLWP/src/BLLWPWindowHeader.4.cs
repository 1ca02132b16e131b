/*
 * Turns one leaf row of a window or door header into drawing and material rows appended to
 * hwDrawTable. CreateWPLeafDrawStruct reads the leaf's structure codes from dr and picks the unit
 * program that matches its DoorUnitID through iProgramView. It then gets parameters through cna
 * and registers that program's unit formulas as named parameters (HF_, WF_, CF_, NF_, AF_, EF_
 * followed by the UnitFormulaID), so that they are evaluated together. A second pass over the same
 * formulas reads the computed values back and either queues glass rows for one merged hand-off to
 * cnu or emits each row through GenerateSeriesMaterialItem. Leaves with StructItem 1, 4, 6 or 42
 * then go through cme, and StructItem 4 or 6 also receive fitting rows. The method shares class
 * state such as dicWPLeafRow, dicWPUnitFormulaCache, ckr, slidingModelView and
 * reCalFittingTypeTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ZENROVIO.Base;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLWP;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.Base.BaseDataStruct;
using ZENROVIO.Base.BaseDataStructChild;
using ZENROVIO.DBWork;

namespace ZENROVIO.BLLWP
{
    public partial class BLLWPWindowHeader : BLLObjectBase, IBLLWPWindowHeader
    {

		/// <summary>
		/// Builds every draw row for a single leaf row dr and appends it to hwDrawTable. It returns
		/// without output when no unit program matches the leaf's DoorUnitID. Each optional column
		/// of dr is read only if the column exists, and an absent column keeps the default set just
		/// before it.
		/// </summary>
		private  void CreateWPLeafDrawStruct(ZENROVIO.DALProfile.DALExecuteArgs e, t_BigID iInvoiceDetailID, t_BigID iCustomerID, DataView iProgramView, DataRow dr, DataTable dBOMDistrictDaoPinFormulaTable, Dictionary<string, string> dicFormula, DataTable SMInvoiceWPDistrictList, ref DataTable hwDrawTable)
		{
			// Used as the key into dicWPLeafRow and copied into every emitted row, so trailing
			// blanks are trimmed to match the stored keys.
			string leafName = "";
			if (dr.Table.Columns.Contains("LeafName"))
			{
				leafName = dr["LeafName"].ToString().TrimEnd();
			}
			int StructItem = 0;
			if (dr.Table.Columns.Contains("StructItem"))
			{
				StructItem = ObjToInt(dr["StructItem"]);
			}
			int WPUnitType = 0;
			if (dr.Table.Columns.Contains("DoorUnitID"))
			{
				WPUnitType = ObjToInt(dr["DoorUnitID"]);
			}
			// The column-to-variable mapping stands as written: LeftStruct feeds LockItem,
			// RightStruct feeds SkylightItem, TopStruct feeds AtticItem and BottomStruct feeds
			// TopFanItem. These four values are passed unchanged to every
			// GenerateSeriesMaterialItem and cnu call.
			int LockItem = 0;
			if (dr.Table.Columns.Contains("LeftStruct"))
			{
				LockItem = ObjToInt(dr["LeftStruct"]);
			}
			int SkylightItem = 0;
			if (dr.Table.Columns.Contains("RightStruct"))
			{
				SkylightItem = ObjToInt(dr["RightStruct"]);
			}
			int AtticItem = 0;
			if (dr.Table.Columns.Contains("TopStruct"))
			{
				AtticItem = ObjToInt(dr["TopStruct"]);
			}
			int TopFanItem = 0;
			if (dr.Table.Columns.Contains("BottomStruct"))
			{
				TopFanItem = ObjToInt(dr["BottomStruct"]);
			}
			long FactorySeriesMaterialID = 0;
			if (dr.Table.Columns.Contains("FactorySeriesMaterialID"))
			{
				FactorySeriesMaterialID = ObjToInt(dr["FactorySeriesMaterialID"]);
			}
			int headerAbnormalType = 0;
			if (dr.Table.Columns.Contains("AbnormalType"))
			{
				headerAbnormalType = ObjToInt(dr["AbnormalType"]);
			}
			// Quantity defaults to 1 and a stored 0 is also treated as 1, so the need-quantity
			// formula built below is never multiplied by zero.
			int Quntity = 1;
			if (dr.Table.Columns.Contains("Quantity"))
			{
				Quntity = ObjToInt(dr["Quantity"].ToString());
				Quntity = ((Quntity == 0) ? 1 : Quntity);
			}
			// This sets the filter on the caller's view and leaves it in place after return. For
			// example, DoorUnitID 7 filters to WPUnitType=7, and the first matching row supplies
			// the unit program.
			iProgramView.RowFilter = "WPUnitType=" + WPUnitType;
			if (iProgramView.Count <= 0)
			{
				return;
			}
			DataRow WPUnitRow = iProgramView[0].Row;
			long UnitProgramID = Convert.ToInt64(iProgramView[0]["UnitProgramID"]);
			TSDbParameterCollection tSDbParameterCollection = new TSDbParameterCollection();
			Dictionary<string, ParamCodeInfo> paramCodeTable = new Dictionary<string, ParamCodeInfo>();
			string planningHasNoGlassStructCodeKey = "";
			DateTime time3 = DateTime.Now;
			// The parameter collection, the planning key and paramCodeTable are passed by ref. The
			// code after this call reads entries such as WPG_IDIFF, TUEX, JW and JH from them, so
			// this call must run before any formula is registered.
			cna(e, new t_BigID(UnitProgramID), WPUnitRow, iCustomerID, dr, SMInvoiceWPDistrictList, ref tSDbParameterCollection, ref planningHasNoGlassStructCodeKey, ref paramCodeTable);
			// When the stored leaf row carries glass ids, WPG_IDIFF is forced to 1 for a
			// double-glass leaf that has a double-glass code, or to 0 for a single-glass leaf that
			// has both inner and outer codes. The value is written both to paramCodeTable and to
			// the parameter collection, so the two stay in step.
			if (dicWPLeafRow.ContainsKey(leafName))
			{
				DataRow drWPLeaf2 = dicWPLeafRow[leafName];
				if (drWPLeaf2.Table.Columns.Contains("IsWPDoubleGlass"))
				{
					bool IsWPDoubleGlass = ObjToBool(drWPLeaf2["IsWPDoubleGlass"]);
					long WPInnerGlassNCodeID = ObjToLong(drWPLeaf2["WPInnerGlassNCodeID"]);
					long WPOuterGlassNCodeID = ObjToLong(drWPLeaf2["WPOuterGlassNCodeID"]);
					long WPDoubleGlassNCodeID = ObjToLong(drWPLeaf2["WPDoubleGlassNCodeID"]);
					if (IsWPDoubleGlass && WPDoubleGlassNCodeID > 0)
					{
						if (paramCodeTable.ContainsKey("WPG_IDIFF"))
						{
							paramCodeTable["WPG_IDIFF"].ParmValue = (IsWPDoubleGlass ? "1" : "0");
							tSDbParameterCollection["WPG_IDIFF"].Value = paramCodeTable["WPG_IDIFF"].ParmValue;
						}
					}
					else if (!IsWPDoubleGlass && WPInnerGlassNCodeID > 0 && WPOuterGlassNCodeID > 0 && paramCodeTable.ContainsKey("WPG_IDIFF"))
					{
						paramCodeTable["WPG_IDIFF"].ParmValue = (IsWPDoubleGlass ? "1" : "0");
						tSDbParameterCollection["WPG_IDIFF"].Value = paramCodeTable["WPG_IDIFF"].ParmValue;
					}
				}
			}
			DateTime tnow4 = DateTime.Now;
			WriteTimeSpan(string.Concat("Span_1_Unit_", StructItem), time3, tnow4);
			// Formula rows are cached per UnitProgramID, and the method always works on a copy.
			// The columns added below and the rows appended by AppendLeafFittingFormula therefore
			// never change the cached table.
			DataTable FormulaTable = new DataTable();
			if (dicWPUnitFormulaCache.ContainsKey(UnitProgramID))
			{
				FormulaTable = dicWPUnitFormulaCache[UnitProgramID].Copy();
			}
			else
			{
				FormulaTable = wpUnitFormulaDal.WPUnitFormula_Get(e, iCustomerID, new t_BigID(UnitProgramID));
				dicWPUnitFormulaCache.Add(UnitProgramID, FormulaTable.Copy());
			}
			if (!FormulaTable.Columns.Contains("StructCodeKey"))
			{
				FormulaTable.Columns.Add("StructCodeKey", typeof(string));
			}
			if (!FormulaTable.Columns.Contains("StructMaterialID"))
			{
				FormulaTable.Columns.Add("StructMaterialID", typeof(long));
			}
			if (!FormulaTable.Columns.Contains("MaterialProduceInfo"))
			{
				FormulaTable.Columns.Add("MaterialProduceInfo", typeof(string));
			}
			// Only StructItem 4 or 6 pulls extra fitting formula rows from the leaf table into
			// this pass.
			if (StructItem == 4 || StructItem == 6)
			{
				AppendLeafFittingFormula(leafName, dr.Table, ref FormulaTable);
			}
			// When the product setting SlidingGrooveIsSame is 1, TUFX takes TUEX's value and
			// formula in both stores, so formulas that reference TUFX evaluate like TUEX.
			if (ckr.ContainsKey("SlidingGrooveIsSame") && ObjToInt(ckr["SlidingGrooveIsSame"]) == 1 && paramCodeTable.ContainsKey("TUFX") && paramCodeTable.ContainsKey("TUEX"))
			{
				paramCodeTable["TUFX"].ParmValue = paramCodeTable["TUEX"].ParmValue;
				paramCodeTable["TUFX"].ParmFormula = paramCodeTable["TUEX"].ParmFormula;
				tSDbParameterCollection["TUFX"].Value = tSDbParameterCollection["TUEX"].Value;
			}
			// First pass: each formula text becomes a ParamCodeInfo keyed by prefix and
			// UnitFormulaID, and is handed to BuildParameters. If a key is already in
			// paramCodeTable, the first entry stays. Height, width and need quantity are Long;
			// color and angle are Decimal; effect is String.
			for (int i = 0; i < FormulaTable.Rows.Count; i++)
			{
				DataRow dataRow = FormulaTable.Rows[i];
				long UnitFormulaID = ObjToLong(dataRow["UnitFormulaID"]);
				string HeithtParam = dataRow["HeightFormula"].ToString();
				string WidthParam = dataRow["WidthFormula"].ToString();
				string ColorParam = dataRow["ColorFormula"].ToString();
				// The leaf quantity is appended as a multiplier. For example, NeedQtyFormula "2"
				// with Quantity 3 becomes "2*3". An empty formula becomes "*3".
				string NeedQtyParam = dataRow["NeedQtyFormula"].ToString() + "*" + Quntity;
				string AngleParam = dataRow["CutAngleFormula"].ToString();
				string EffectlParam = dataRow["EffectFormula"].ToString();
				if (!string.IsNullOrEmpty(HeithtParam))
				{
					string Hcodekey = "HF_" + UnitFormulaID;
					ParamCodeInfo parmH = new ParamCodeInfo(Hcodekey, enDoorParmDBType.Long, Hcodekey, "", HeithtParam, NeedCalculate: true);
					BuildParameters(e, parmH, paramCodeTable, ref tSDbParameterCollection, ref planningHasNoGlassStructCodeKey);
					if (!paramCodeTable.ContainsKey(Hcodekey))
					{
						paramCodeTable.Add(Hcodekey, parmH);
					}
				}
				if (!string.IsNullOrEmpty(WidthParam))
				{
					string Wcodekey = "WF_" + UnitFormulaID;
					ParamCodeInfo parmW = new ParamCodeInfo(Wcodekey, enDoorParmDBType.Long, Wcodekey, "", WidthParam, NeedCalculate: true);
					BuildParameters(e, parmW, paramCodeTable, ref tSDbParameterCollection, ref planningHasNoGlassStructCodeKey);
					if (!paramCodeTable.ContainsKey(Wcodekey))
					{
						paramCodeTable.Add(Wcodekey, parmW);
					}
				}
				if (!string.IsNullOrEmpty(ColorParam))
				{
					string CRcodekey = "CF_" + UnitFormulaID;
					ParamCodeInfo parmCR = new ParamCodeInfo(CRcodekey, enDoorParmDBType.Decimal, CRcodekey, "", ColorParam, NeedCalculate: true);
					BuildParameters(e, parmCR, paramCodeTable, ref tSDbParameterCollection, ref planningHasNoGlassStructCodeKey);
					if (!paramCodeTable.ContainsKey(CRcodekey))
					{
						paramCodeTable.Add(CRcodekey, parmCR);
					}
				}
				// Unlike height, width, color and angle, the need-quantity and effect parameters
				// are registered even when their formula text is empty. The second pass therefore
				// always finds an NF_ and an EF_ key.
				string Ncodekey = "NF_" + UnitFormulaID;
				ParamCodeInfo parmN = new ParamCodeInfo(Ncodekey, enDoorParmDBType.Long, Ncodekey, "", NeedQtyParam, NeedCalculate: true);
				BuildParameters(e, parmN, paramCodeTable, ref tSDbParameterCollection, ref planningHasNoGlassStructCodeKey);
				if (!paramCodeTable.ContainsKey(Ncodekey))
				{
					paramCodeTable.Add(Ncodekey, parmN);
				}
				if (!string.IsNullOrEmpty(AngleParam))
				{
					string Acodekey = "AF_" + UnitFormulaID;
					ParamCodeInfo parmA = new ParamCodeInfo(Acodekey, enDoorParmDBType.Decimal, Acodekey, "", AngleParam, NeedCalculate: true);
					BuildParameters(e, parmA, paramCodeTable, ref tSDbParameterCollection, ref planningHasNoGlassStructCodeKey);
					if (!paramCodeTable.ContainsKey(Acodekey))
					{
						paramCodeTable.Add(Acodekey, parmA);
					}
				}
				string Ecodekey = "EF_" + UnitFormulaID;
				ParamCodeInfo parmE = new ParamCodeInfo(Ecodekey, enDoorParmDBType.String, Ecodekey, "", EffectlParam, NeedCalculate: true);
				BuildParameters(e, parmE, paramCodeTable, ref tSDbParameterCollection, ref planningHasNoGlassStructCodeKey);
				if (!paramCodeTable.ContainsKey(Ecodekey))
				{
					paramCodeTable.Add(Ecodekey, parmE);
				}
			}
			// A non-empty planning key is evaluated here, after every formula has been registered,
			// so the values read in the second pass are already calculated.
			if (planningHasNoGlassStructCodeKey != "")
			{
				ExecuteParametersFormula(e, tSDbParameterCollection, planningHasNoGlassStructCodeKey, "活动扇/固定玻璃", ref paramCodeTable);
			}
			// Collects the glass rows that are merged instead of emitted one at a time. It copies
			// the formula schema and adds glass, leaf, size-text and custom-unit columns, and it
			// is handed to cnu once after the second pass.
			DataTable fWWPDoorUnitFormulaNoGlassTable = FormulaTable.Clone();
			fWWPDoorUnitFormulaNoGlassTable.Columns.Add("ChildItemNCodeID", typeof(long));
			fWWPDoorUnitFormulaNoGlassTable.Columns.Add("GlassSpaceWidth", typeof(decimal));
			fWWPDoorUnitFormulaNoGlassTable.Columns.Add("GlassDescription", typeof(string));
			fWWPDoorUnitFormulaNoGlassTable.Columns.Add("GlassInstallType", typeof(int));
			fWWPDoorUnitFormulaNoGlassTable.Columns.Add("LeafName", typeof(string));
			fWWPDoorUnitFormulaNoGlassTable.Columns.Add("DRGlassBOMInfo", typeof(DataRow));
			if (!fWWPDoorUnitFormulaNoGlassTable.Columns.Contains("FormulaW"))
			{
				DataColumnCollection columns = fWWPDoorUnitFormulaNoGlassTable.Columns;
				columns.Add("FormulaW", typeof(float));
				columns.Add("FormulaWText", typeof(string));
				columns.Add("FormulaWValueText", typeof(string));
				columns.Add("FormulaWValue", typeof(float));
				columns.Add("FormulaH", typeof(float));
				columns.Add("FormulaHText", typeof(string));
				columns.Add("FormulaHValueText", typeof(string));
				columns.Add("FormulaHValue", typeof(float));
			}
			if (!fWWPDoorUnitFormulaNoGlassTable.Columns.Contains("UnitProgramCustomID"))
			{
				fWWPDoorUnitFormulaNoGlassTable.Columns.Add("UnitProgramCustomID", typeof(int));
			}
			if (!fWWPDoorUnitFormulaNoGlassTable.Columns.Contains("UnitProgramCustomName"))
			{
				fWWPDoorUnitFormulaNoGlassTable.Columns.Add("UnitProgramCustomName", typeof(string));
			}
			// dr must contain a CustomUnitID column. A positive id loads the custom unit program,
			// whose name is copied into glass rows.
			int leafUnitProgramCustomID = ((dr["CustomUnitID"] == DBNull.Value) ? 0 : Convert.ToInt32(dr["CustomUnitID"]));
			DataTable dt4Custom = new DataTable();
			if (leafUnitProgramCustomID > 0)
			{
				dt4Custom = mWPUnitProgramCustom.WPUnitProgramCustom_Get(e, new t_BigID(leafUnitProgramCustomID));
			}
			// Structure types listed in reCalFittingTypeTable take their material id from the
			// formula row's StructMaterialID instead of the leaf's series material.
			List<int> RequiredReCalFittingTypeList = new List<int>();
			foreach (DataRow item3 in reCalFittingTypeTable.Rows)
			{
				int structType = ObjToInt(item3["BOMDoorStructType"]);
				RequiredReCalFittingTypeList.Add(structType);
			}
			// Second pass over the same formula rows: each row's calculated values are read back
			// by key and the row is either skipped, queued for merging, or emitted.
			for (int j = 0; j < FormulaTable.Rows.Count; j++)
			{
				DataRow row4 = FormulaTable.Rows[j];
				long UnitFormulaID2 = ObjToLong(row4["UnitFormulaID"]);
				int installType = ((row4["InstallType"] != DBNull.Value) ? Convert.ToInt16(row4["InstallType"]) : 0);
				string HeithtToCalc = "";
				string WidthToCalc = "";
				string colorSpace = "";
				string needQtyToCalc = "";
				string angleToCalc = "";
				string effectlToCalc = "";
				string materialProduceInfo = "";
				string descLockToFanBottom = "";
				t_nDesc sCodeKey = default(t_nDesc);
				// The structure code key joins the leaf's StructCodeKey and the UnitFormulaID,
				// with a Lock suffix when the formula's own key contains Lock. For example, leaf
				// key K1 and id 12 give K1_12, or K1_12_Lock.
				if (FormulaTable.Rows[j]["StructCodeKey"].ToString().Contains("Lock"))
				{
					sCodeKey = new t_nDesc(dr["StructCodeKey"].ToString() + "_" + UnitFormulaID2 + "_" + "Lock");
				}
				else
				{
					sCodeKey = new t_nDesc(dr["StructCodeKey"].ToString() + "_" + UnitFormulaID2);
				}
				int fanStructType = ObjToInt(row4["BOMDoorStructType"]);
				// FactorySeriesMaterialID is reset from dr on every row, so an override taken from
				// StructMaterialID for one row does not carry over to the next.
				if (dr.Table.Columns.Contains("FactorySeriesMaterialID"))
				{
					FactorySeriesMaterialID = ObjToInt(dr["FactorySeriesMaterialID"]);
				}
				if (RequiredReCalFittingTypeList.Contains(fanStructType))
				{
					FactorySeriesMaterialID = ObjToLong(row4["StructMaterialID"]);
				}
				// For StructItem 35, formula structure type 75 is replaced by the leaf's own
				// StructType when that value is positive.
				if (StructItem == 35 && fanStructType == 75)
				{
					int structType2 = ObjToInt(dr["StructType"]);
					if (structType2 > 0)
					{
						fanStructType = structType2;
					}
				}
				string fanSlidingTrack = "";
				if (FormulaTable.Columns.Contains("SlidingTrack"))
				{
					fanSlidingTrack = ((row4["SlidingTrack"] == DBNull.Value) ? "" : row4["SlidingTrack"].ToString());
				}
				string fanLocation = "";
				if (FormulaTable.Columns.Contains("Location"))
				{
					fanLocation = ((row4["Location"] == DBNull.Value) ? "" : row4["Location"].ToString());
				}
				int fanWaist = 0;
				if (FormulaTable.Columns.Contains("WaistNum"))
				{
					fanWaist = ((row4["WaistNum"] == DBNull.Value) ? 0 : ObjToInt(row4["WaistNum"]));
				}
				int installmentType = ObjToInt(row4["HorizontalType"]);
				int UnitFormulaType = ObjToInt(row4["UnitFormulaType"]);
				if (row4.Table.Columns.Contains("MaterialProduceInfo"))
				{
					materialProduceInfo = row4["MaterialProduceInfo"].ToString().TrimEnd();
				}
				// The IsDrawAbnormalFiller setting is read on every iteration. With the setting at
				// 0, an abnormal header skips formula types 0 and 1. Otherwise it skips type 0,
				// and header type 4 skips everything except type 1. For example, header type 4
				// with formula type 2 is kept with the setting at 0 but skipped when the setting
				// is on.
				int isDrawAbnormalFiller = 0;
				GetProductSettingInt("IsDrawAbnormalFiller", out isDrawAbnormalFiller);
				if (isDrawAbnormalFiller == 0)
				{
					if (headerAbnormalType > 0 && (UnitFormulaType == 0 || UnitFormulaType == 1))
					{
						continue;
					}
				}
				else if ((headerAbnormalType > 0 && UnitFormulaType == 0) || (headerAbnormalType == 4 && UnitFormulaType != 1))
				{
					continue;
				}
				if (row4.Table.Columns.Contains("DescLockToFanBottom"))
				{
					descLockToFanBottom = row4["DescLockToFanBottom"].ToString();
				}
				DateTime time7 = DateTime.Now;
				string Hcodekey2 = "HF_" + UnitFormulaID2;
				string Wcodekey2 = "WF_" + UnitFormulaID2;
				string CRcodekey2 = "CF_" + UnitFormulaID2;
				string Ncodekey2 = "NF_" + UnitFormulaID2;
				string Acodekey2 = "AF_" + UnitFormulaID2;
				string Ecodekey2 = "EF_" + UnitFormulaID2;
				// The values come from the ParmValue entries filled during the first pass and the
				// formula evaluation. A missing key leaves the empty string.
				if (paramCodeTable.ContainsKey(Hcodekey2))
				{
					HeithtToCalc = paramCodeTable[Hcodekey2].ParmValue;
				}
				if (paramCodeTable.ContainsKey(Wcodekey2))
				{
					WidthToCalc = paramCodeTable[Wcodekey2].ParmValue;
				}
				if (paramCodeTable.ContainsKey(CRcodekey2))
				{
					colorSpace = paramCodeTable[CRcodekey2].ParmValue;
				}
				if (paramCodeTable.ContainsKey(Ncodekey2))
				{
					needQtyToCalc = paramCodeTable[Ncodekey2].ParmValue;
				}
				if (paramCodeTable.ContainsKey(Acodekey2))
				{
					angleToCalc = paramCodeTable[Acodekey2].ParmValue;
				}
				if (paramCodeTable.ContainsKey(Ecodekey2))
				{
					effectlToCalc = paramCodeTable[Ecodekey2].ParmValue;
				}
				DateTime time8 = DateTime.Now;
				WriteTimeSpan(string.Concat("Span_2_Unit_", StructItem), time7, time8);
				// An effect that already parses as an integer, such as "1", is used as is. Any
				// other text is evaluated through CalculateFormula and replaced by its result.
				if (!int.TryParse(effectlToCalc, out var effectCountToCalc))
				{
					ParamCodeInfo parmEffectFormula = new ParamCodeInfo("Effect", enDoorParmDBType.String, "Effect", "", effectlToCalc, NeedCalculate: true);
					wpCalculateDal.CalculateFormula(e, ref parmEffectFormula);
					effectlToCalc = parmEffectFormula.ParmValue;
				}
				t_BigID iStructRecordID = default(t_BigID);
				t_ID iChildItemNCodeID = default(t_ID);
				t_nDesc iGlassDescription = default(t_nDesc);
				t_Qty iGlassSpaceWidth = default(t_Qty);
				string DRGlassBOMInfo = "";
				// Only glass formulas (type 1) read glass settings. The out values land in
				// variables as written: glassInstallType goes to iChildItemNCodeID,
				// childItemNCodeID to iStructRecordID when positive, and width to
				// iGlassDescription. The merged row below maps them back to the GlassInstallType,
				// ChildItemNCodeID and GlassDescription columns.
				if (UnitFormulaType == 1)
				{
					GetGlassSetting(row4, leafName, out var childItemNCodeID, out var glassInstallType, out var width, out var glassWidth, out DRGlassBOMInfo);
					iChildItemNCodeID.Value = glassInstallType;
					if (childItemNCodeID > 0)
					{
						iStructRecordID.Value = childItemNCodeID;
					}
					if (glassWidth > decimal.Zero)
					{
						iGlassSpaceWidth.Value = glassWidth;
					}
					iGlassDescription.Value = width;
				}
				// A glass row is queued for merging only when merging is enabled, its structure
				// type is in this fixed set and its evaluated effect is 1. Any other row is
				// emitted on its own in the else branch.
				if (isMergeGlassStruct && UnitFormulaType == 1 && (fanStructType == 73 || fanStructType == 74 || fanStructType == 233 || fanStructType == 90 || fanStructType == 91 || fanStructType == 92 || fanStructType == 83 || fanStructType == 85 || fanStructType == 94 || fanStructType == 96 || fanStructType == 98 || fanStructType == 84 || fanStructType == 86 || fanStructType == 95 || fanStructType == 97 || fanStructType == 99) && ObjToInt(effectlToCalc) == 1)
				{
					DataRow newW2 = fWWPDoorUnitFormulaNoGlassTable.NewRow();
					// Copying ItemArray by position relies on this table having the formula
					// columns first, in the same order, as a clone of FormulaTable.
					newW2.ItemArray = row4.ItemArray;
					newW2["HeightFormula"] = HeithtToCalc;
					newW2["WidthFormula"] = WidthToCalc;
					newW2["EffectFormula"] = effectlToCalc;
					newW2["NeedQtyFormula"] = needQtyToCalc;
					if (iStructRecordID.Value.HasValue)
					{
						newW2["ChildItemNCodeID"] = iStructRecordID.Value;
					}
					if (iGlassSpaceWidth.Value.HasValue)
					{
						newW2["GlassSpaceWidth"] = iGlassSpaceWidth.Value;
					}
					if (iGlassDescription.Value != null)
					{
						newW2["GlassDescription"] = iGlassDescription.Value;
					}
					if (iChildItemNCodeID.Value.HasValue)
					{
						newW2["GlassInstallType"] = iChildItemNCodeID.Value;
					}
					if (sCodeKey.Value != null)
					{
						newW2["StructCodeKey"] = sCodeKey.Value;
					}
					newW2["LeafName"] = leafName;
					newW2["InstallType"] = installType;
					newW2["FormulaW"] = dr["FormulaW"];
					newW2["FormulaWText"] = dr["FormulaWText"];
					newW2["FormulaWValueText"] = dr["FormulaWValueText"];
					newW2["FormulaWValue"] = dr["FormulaWValue"];
					newW2["FormulaH"] = dr["FormulaH"];
					newW2["FormulaHText"] = dr["FormulaHText"];
					newW2["FormulaHValueText"] = dr["FormulaHValueText"];
					newW2["FormulaHValue"] = dr["FormulaHValue"];
					if (dt4Custom.Rows.Count > 0)
					{
						string updm = ((dt4Custom.Rows[0]["UnitProgramCustomName"] == DBNull.Value) ? "" : dt4Custom.Rows[0]["UnitProgramCustomName"].ToString());
						newW2["UnitProgramCustomName"] = updm;
					}
					newW2["UnitProgramCustomID"] = leafUnitProgramCustomID;
					fWWPDoorUnitFormulaNoGlassTable.Rows.Add(newW2);
				}
				else
				{
					// Builds a one-row table per formula row, matching the formula schema plus
					// size-text and custom-unit columns, and passes it to
					// GenerateSeriesMaterialItem as the source row. Values are copied column by
					// column by name.
					DataTable clonedTable = FormulaTable.Clone();
					if (!clonedTable.Columns.Contains("FormulaW"))
					{
						DataColumnCollection columns2 = clonedTable.Columns;
						columns2.Add("FormulaW", typeof(float));
						columns2.Add("FormulaWText", typeof(string));
						columns2.Add("FormulaWValueText", typeof(string));
						columns2.Add("FormulaWValue", typeof(float));
						columns2.Add("FormulaH", typeof(float));
						columns2.Add("FormulaHText", typeof(string));
						columns2.Add("FormulaHValueText", typeof(string));
						columns2.Add("FormulaHValue", typeof(float));
					}
					DataRow cloneRow3 = clonedTable.NewRow();
					foreach (DataColumn item4 in FormulaTable.Columns)
					{
						cloneRow3[item4.ColumnName] = row4[item4.ColumnName];
					}
					if (!clonedTable.Columns.Contains("UnitProgramCustomID"))
					{
						clonedTable.Columns.Add("UnitProgramCustomID", typeof(int));
					}
					if (!clonedTable.Columns.Contains("UnitProgramCustomName"))
					{
						clonedTable.Columns.Add("UnitProgramCustomName", typeof(string));
					}
					// Only glass rows receive the leaf's size texts and custom-unit data. Other
					// rows leave those columns at DBNull.
					if (UnitFormulaType == 1)
					{
						cloneRow3["FormulaW"] = dr["FormulaW"];
						cloneRow3["FormulaWText"] = dr["FormulaWText"];
						cloneRow3["FormulaWValueText"] = dr["FormulaWValueText"];
						cloneRow3["FormulaWValue"] = dr["FormulaWValue"];
						cloneRow3["FormulaH"] = dr["FormulaH"];
						cloneRow3["FormulaHText"] = dr["FormulaHText"];
						cloneRow3["FormulaHValueText"] = dr["FormulaHValueText"];
						cloneRow3["FormulaHValue"] = dr["FormulaHValue"];
						if (dt4Custom.Rows.Count > 0)
						{
							string updm2 = ((dt4Custom.Rows[0]["UnitProgramCustomName"] == DBNull.Value) ? "" : dt4Custom.Rows[0]["UnitProgramCustomName"].ToString());
							cloneRow3["UnitProgramCustomName"] = updm2;
						}
						cloneRow3["UnitProgramCustomID"] = leafUnitProgramCustomID;
					}
					t_nDesc HWDoorStructParaText2 = default(t_nDesc);
					// The B22 parameter text joins the sliding model text and the leaf's
					// SlidingPutModeIndex. It reads the first row of slidingModelView under
					// whatever RowFilter the view currently holds. For example, ConstText T and
					// index 2 give "B22=T_2;".
					if (dicWPLeafRow.ContainsKey(leafName))
					{
						DataRow drWPLeaf = dicWPLeafRow[leafName];
						int doorFanSlidingType = ((drWPLeaf["SlidingPutModeIndex"] == DBNull.Value) ? 0 : Convert.ToInt32(drWPLeaf["SlidingPutModeIndex"]));
						string paraText2 = "";
						if (slidingModelView.Count > 0)
						{
							string SlidingModelText = slidingModelView[0]["ConstText"].ToString().TrimEnd();
							UnitProgramID = ObjToLong(slidingModelView[0]["UnitProgramID"]);
							paraText2 = SlidingModelText + "_" + doorFanSlidingType;
						}
						HWDoorStructParaText2 = new t_nDesc("B22=" + paraText2 + ";");
					}
					// The DescLockToFanBottom text is appended to the glass description before
					// emission; a null description becomes that text alone.
					iGlassDescription.Value += descLockToFanBottom;
					// Emits the row with fixed status 2 and the evaluated height, width, color,
					// quantity, angle and effect texts. iStructRecordID is passed by ref, and
					// hwDrawTable receives the output.
					GenerateSeriesMaterialItem(e, default(t_BigID), null, new t_Desc(leafName), new t_ID(UnitFormulaType), new t_BigID(ObjToLong(row4["UnitProgramID"])), new t_ID(WPUnitType), iCustomerID, new t_ID(fanStructType), ref iStructRecordID, default(t_BigID), new t_Formula(HeithtToCalc), new t_Formula(WidthToCalc), default(t_Formula), new t_Formula(colorSpace), new t_Formula(DRGlassBOMInfo), default(t_Formula), new t_Formula(needQtyToCalc), new t_Status((object)installmentType), new t_ID(LockItem), new t_ID(SkylightItem), new t_ID(AtticItem), new t_ID(TopFanItem), new t_Formula(angleToCalc), new t_Formula(effectlToCalc), new t_ID(0), new t_BigID(FactorySeriesMaterialID), iChildItemNCodeID, iGlassDescription, new t_Status((object)headerAbnormalType), new t_Status((object)installType), iGlassSpaceWidth, sCodeKey, tSDbParameterCollection, new t_Status(2), new t_nText(materialProduceInfo), HWDoorStructParaText2, paramCodeTable, SMInvoiceWPDistrictList, cloneRow3, out var resultDataRow, ref hwDrawTable, default(t_Status), default(t_Float), default(t_Bool), new t_nDesc(fanSlidingTrack), new t_nDesc(fanLocation), fanWaist);
					DateTime time9 = DateTime.Now;
					WriteTimeSpan(string.Concat("Span_3_Unit_", StructItem), time8, time9);
				}
			}
			// All merged glass rows collected in the second pass go to cnu together, and only when
			// at least one row was queued.
			if (fWWPDoorUnitFormulaNoGlassTable.Rows.Count > 0)
			{
				cnu(e, SMInvoiceWPDistrictList, new t_ID(WPUnitType), iCustomerID, new t_ID(LockItem), new t_ID(SkylightItem), new t_ID(AtticItem), new t_ID(TopFanItem), fWWPDoorUnitFormulaNoGlassTable, ref hwDrawTable);
			}
			switch (StructItem)
			{
				case 1:
				case 4:
				case 6:
				case 42:
					DateTime time10 = DateTime.Now;
					cme(e, iCustomerID, iInvoiceDetailID, dr, SMInvoiceWPDistrictList, default(t_Status), ref hwDrawTable);
					DateTime time11 = DateTime.Now;
					WriteTimeSpan(string.Concat("Span_4_Unit_", StructItem), time10, time11);
					break;
			}
			// Fitting rows for StructItem 4 or 6 need the leaf's stored row. Without a
			// dicWPLeafRow entry, no fitting output is produced.
			if ((StructItem == 4 || StructItem == 6) && dicWPLeafRow.ContainsKey(leafName))
			{
				DataRow drWPLeaf3 = dicWPLeafRow[leafName];
				long FittingItemNCodeID = ObjToLong(drWPLeaf3["FittingItemNCodeID"]);
				int FittingStuffStyle = ObjToInt(drWPLeaf3["FittingStuffStyle"]);
				long SMInvoiceWPDistrictFittingID = 0L;
				if (drWPLeaf3.Table.Columns.Contains("InvoiceDetailWPDistrictID"))
				{
					SMInvoiceWPDistrictFittingID = ObjToLong(drWPLeaf3["InvoiceDetailWPDistrictID"]);
				}
				// Fitting styles 30 and 31 take their items from the stored district fitting list
				// and then return, so the default fitting path below is not used for them.
				if (FittingStuffStyle == 31 || FittingStuffStyle == 30)
				{
					using DataTable dt4FittingDetail = wpCalculateDal.GetSMInvoiceDetailWPDistrictFitting(e, new t_BigID(SMInvoiceWPDistrictFittingID));
					// This lookup flags, per fan name type and install type, items that need
					// calculation. Flagged items, items without an ItemNCodeID and items with a
					// quantity of zero or less are skipped. The remaining items are emitted with
					// unit formula type 2, their quantity as the formula and effect "1".
					DataTable dt4DoorFanNeedCalItem = wpCalculateDal.GetMMBOMDoorDetailIsNeedCalculate(e, new t_BigID(FittingItemNCodeID));
					foreach (DataRow fittingRow in dt4FittingDetail.Rows)
					{
						int IsNeedCalculate = 0;
						int DoorFanNameType = ObjToInt(fittingRow["DoorFanNameType"]);
						int FittingInstallType = ObjToInt(fittingRow["FittingInstallType"]);
						DataRow[] selectRows = dt4DoorFanNeedCalItem.Select(string.Format("DoorFanNameType={0} and FittingInstallType={1}", DoorFanNameType.ToString(), FittingInstallType.ToString()));
						if (selectRows.Length != 0)
						{
							IsNeedCalculate = ObjToInt(selectRows[0]["IsNeedCalculate"]);
						}
						if (fittingRow["ItemNCodeID"] == DBNull.Value || IsNeedCalculate != 0)
						{
							continue;
						}
						decimal itemQty = ObjToDecimal(fittingRow["ItemQty"]);
						if (!(itemQty > decimal.Zero))
						{
							continue;
						}
						t_BigID iDoorStuff2 = new t_BigID(fittingRow["ItemNCodeID"]);
						t_BigID iFittingStructID = new t_BigID(fittingRow["BOMDoorStructID"]);
						GenerateSeriesMaterialItem(e, default(t_BigID), null, new t_Desc(leafName), new t_ID(2), default(t_BigID), new t_ID(WPUnitType), iCustomerID, default(t_ID), ref iDoorStuff2, iFittingStructID, default(t_Formula), default(t_Formula), default(t_Formula), default(t_Formula), default(t_Formula), default(t_Formula), new t_Formula(itemQty.ToString()), default(t_Status), new t_ID(LockItem), new t_ID(SkylightItem), new t_ID(AtticItem), new t_ID(TopFanItem), default(t_Formula), new t_Formula("1"), new t_ID(0), default(t_BigID), default(t_ID), default(t_nDesc), new t_Status(0), default(t_Status), default(t_Qty), default(t_nDesc), tSDbParameterCollection, new t_Status(2), default(t_nText), default(t_nDesc), paramCodeTable, SMInvoiceWPDistrictList, fittingRow, out var _, ref hwDrawTable, default(t_Status), default(t_Float), default(t_Bool), new t_nDesc(""), new t_nDesc(""), 0);
					}
					return;
				}
				// An unset fitting id falls back to the class-level default. If the result is
				// still not positive, no fitting row is emitted.
				if (FittingItemNCodeID == 0)
				{
					FittingItemNCodeID = defaultFittingItemNCodeID;
				}
				if (FittingItemNCodeID > 0)
				{
					string DoorFanSlidingModelText = "";
					string SlidingModelText2 = "";
					int doorFanSlidingType2 = ((drWPLeaf3["SlidingPutModeIndex"] == DBNull.Value) ? 0 : Convert.ToInt32(drWPLeaf3["SlidingPutModeIndex"]));
					int IsContainScreenWindow = ((drWPLeaf3["IsContainScreenWindow"] == DBNull.Value) ? 0 : Convert.ToInt32(drWPLeaf3["IsContainScreenWindow"]));
					// Unlike the earlier B22 lookup, this one refilters the sliding model view to
					// the leaf's unit type first.
					slidingModelView.RowFilter = "ConstValue=" + WPUnitType;
					if (slidingModelView.Count > 0)
					{
						SlidingModelText2 = slidingModelView[0]["ConstText"].ToString().TrimEnd();
						UnitProgramID = ObjToLong(slidingModelView[0]["UnitProgramID"]);
						DoorFanSlidingModelText = SlidingModelText2 + "_" + doorFanSlidingType2;
					}
					string MaterialSetName7 = "";
					t_BigID iDoorFanMaterialSetID2 = new t_BigID(0L);
					if (drWPLeaf3.Table.Columns.Contains("DoorFanMaterialSetID"))
					{
						iDoorFanMaterialSetID2 = new t_BigID(drWPLeaf3["DoorFanMaterialSetID"]);
					}
					// The material set label falls back to a fixed default name when the leaf has
					// no set id or the set lookup returns no rows.
					if (iDoorFanMaterialSetID2.Value == 0)
					{
						MaterialSetName7 = "默认";
					}
					else
					{
						DataTable dt4MaterialSet3 = doorFanMaterialSetDal.GetDoorFanMaterialSet(e, iDoorFanMaterialSetID2);
						if (dt4MaterialSet3 != null && dt4MaterialSet3.Rows.Count > 0)
						{
							MaterialSetName7 = dt4MaterialSet3.Rows[0]["DoorFanMaterialSetName"].ToString();
						}
						else
						{
							MaterialSetName7 = "默认";
						}
					}
					// Fitting size comes from the JW and JH parameters, with "0" when either is
					// absent.
					string WidthToCalc4 = (paramCodeTable.ContainsKey("JW") ? paramCodeTable["JW"].ParmValue.ToString() : "0");
					string HeightToCalc4 = (paramCodeTable.ContainsKey("JH") ? paramCodeTable["JH"].ParmValue.ToString() : "0");
					t_BigID iFittingItemNCodeID = new t_BigID(FittingItemNCodeID);
					// Packs four parameters into one text. For example, model text T, index 2,
					// screen flag 1 and set name S give "B22=T_2;B23=1;B30=T;B31=S".
					t_nDesc HWDoorStructParaText3 = new t_nDesc("B22=" + DoorFanSlidingModelText + ";B23=" + IsContainScreenWindow + ";B30=" + SlidingModelText2 + ";B31=" + MaterialSetName7);
					// Emits one default fitting row with unit formula type 3, structure type 234,
					// quantity 1 and the default color as a quoted literal. No source row is
					// passed.
					GenerateSeriesMaterialItem(e, default(t_BigID), null, new t_Desc(leafName), new t_ID(3), default(t_BigID), new t_ID(WPUnitType), iCustomerID, new t_ID(234), ref iFittingItemNCodeID, default(t_BigID), new t_Formula(WidthToCalc4), new t_Formula(HeightToCalc4), default(t_Formula), new t_Formula("'" + defaultFittingColor + "'"), default(t_Formula), default(t_Formula), new t_Formula("1"), default(t_Status), new t_ID(LockItem), new t_ID(SkylightItem), new t_ID(AtticItem), new t_ID(TopFanItem), default(t_Formula), new t_Formula("1"), new t_ID(0), default(t_BigID), default(t_ID), default(t_nDesc), new t_Status(0), default(t_Status), default(t_Qty), default(t_nDesc), tSDbParameterCollection, new t_Status(2), default(t_nText), HWDoorStructParaText3, paramCodeTable, SMInvoiceWPDistrictList, null, out var _, ref hwDrawTable, default(t_Status), default(t_Float), default(t_Bool), new t_nDesc(""), new t_nDesc(""), 0);
				}
			}
		}
	}
}
