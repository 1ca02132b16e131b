/*
 * Builds the material output for one structural item of a window header and, when its series
 * structure calls for it, expands it into structural child rows. Attributes are gathered in layers
 * (series-material view, bind-detail view or custom-detail query, door-name rules, then the child
 * item row), and each later layer overrides the earlier ones. Early-exit rules then drop items
 * that have no series material. When the struct flag formula is positive, the series structure
 * adjusts the length and width formulas, a color formula is derived by color or material type, and
 * the item may be handed to cmn. Unless the structure removes the item itself, production remarks
 * are parsed and everything goes to FillBOMDoorMaterialRow. State shared across calls lives in the
 * class's filtered views and in the door-name-keyed dictionaries of press install types and door
 * indexes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYSAREX.DWPUB.BLL;
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IBLLWP;
using ZENROVIO.IDALWP;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 窗单主表
    /// </summary>
    public partial class BLLWPWindowHeader : BLLObjectBase, IBLLWPWindowHeader
    {
        /// <summary>
        /// Resolves the series-material attributes for one item, applies the early-exit rules,
        /// optionally expands the item through its series structure, and finally emits the item
        /// itself. childItemNCodeID is passed by ref because the non-222..225 structure path
        /// replaces it with the structure's child item code. seriesMaterialRow is null when neither
        /// view lookup finds a row. resultTable is passed on by ref to both cmn and
        /// FillBOMDoorMaterialRow. The color paths that read doorIndex.Value.Value need doorIndex
        /// to hold a value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void GenerateSeriesMaterialItem(DALExecuteArgs e, t_BigID factorySeriesBindDetailID, DataRow childItemRow, t_Desc doorName, t_ID itemKind, t_BigID parentDetailID, t_ID doorIndex, t_BigID windowHeaderID, t_ID doorStructType, ref t_BigID childItemNCodeID, t_BigID sourceItemID, t_Formula lengthFormula, t_Formula widthFormula, t_Formula heightFormula, t_Formula colorFormula, t_Formula areaFormula, t_Formula weightFormula, t_Formula qtyFormula, t_Status itemStatus, t_ID unitID, t_ID positionID, t_ID sectionID, t_ID groupID, t_Formula positionFormula, t_Formula structFlagFormula, t_ID displayIndexSeq, t_BigID factorySeriesMaterialID, t_ID sortIndex, t_nDesc itemDescription, t_Status calcStatus, t_Status openDirection, t_Qty quantity, t_nDesc itemTags, TSDbParameterCollection parameters, t_Status isNotGenToChild, t_nText remarks, t_nDesc paramValues, Dictionary<string, ParamCodeInfo> paramCodes, DataTable detailTable, DataRow sourceRow, out DataRow seriesMaterialRow, ref DataTable resultTable, t_Status colorStatus, t_Float rate, t_Bool isManual, t_nDesc installDescription, t_nDesc installPosition, int level)
		{
			// Cleared only when the series structure marks the item IsRemoveSelf, in which case
			// the item's own row is not emitted.
			bool  generateSelf = true;
			openDirection.IsNullToZero();
			// These locals hold series-material attributes. Each later source (series-material
			// view, bind detail, door-name rule, child item row) overwrites what an earlier one
			// set.
			t_nDesc  seriesMaterialName = default(t_nDesc );
			t_ID  displayIndex = new t_ID(0) ;
			t_Status  materialClassType = default(t_Status );
			t_BigID  seriesMaterialID = default(t_BigID );
			seriesMaterialRow = null;
			t_Formula  fixedColor = default(t_Formula );
			t_Status  materialColorType = new t_Status(0) ;
			t_ID  childItemFormulaType = default(t_ID );
			t_Float  scrapPercent = default(t_Float );
			t_Bool  isBackFlush = default(t_Bool );
			t_BigID  workProcedureNCodeID = default(t_BigID );
			t_Price  bomDoorUnitPrice = default(t_Price );
			t_Formula  bomDoorAddPriceFormula = default(t_Formula );
			t_Price  childItemEvaluatePrice = default(t_Price );
			t_Formula  childItemEvaluateFormula = default(t_Formula );
			t_BigID  purchaseWorkProcedureNCodeID = default(t_BigID );
			t_Formula  doorExplainFormula = default(t_Formula );
			t_Bool  isRelateProductionTask = default(t_Bool );
			t_Formula  purchaseWorkProcedureFormula = default(t_Formula );
			t_Desc  produceRemarks = default(t_Desc );
			t_Bool  notMerge = default(t_Bool );
			t_Desc  innerDesc = default(t_Desc );
			t_Desc  outerDesc = default(t_Desc );
			t_Float  innerValue = default(t_Float );
			t_Float  outerValue = default(t_Float );
			t_Bool  isWindowBent = default(t_Bool );
			Dictionary<string, string> paramDictionary;
			// Struct type 234 presets these two values. The series-material row, the itemKind 1
			// rule or the child item row can still overwrite them, because each later source wins.
			if (( doorStructType.Value == 234))
			{
				isNotGenToChild.Value = 2;
				materialClassType.SetValueWithObject(1);
			}
			// An explicit series material ID takes precedence. seriesMaterialID is set even when
			// the view has no matching row, and the attributes then stay at their defaults.
			if (( factorySeriesMaterialID.Value > 0))
			{
				seriesMaterialID.Value = factorySeriesMaterialID.Value;
				// mSeriesMaterialView is shared class state. Its RowFilter stays set after this
				// call, so every lookup here sets its own filter before reading.
				mSeriesMaterialView.RowFilter = $@"FactorySeriesMaterialID={factorySeriesMaterialID.Value}";
				if (( mSeriesMaterialView.Count > 0))
				{
					seriesMaterialRow = mSeriesMaterialView[0].Row;
					seriesMaterialName.SetValueWithObject(mSeriesMaterialView[0]["SeriesMaterialName"]);
					displayIndex.SetValueWithObject(mSeriesMaterialView[0]["DisplayIndexSeq"]);
					materialClassType.SetValueWithObject(mSeriesMaterialView[0]["MaterialClassType"]);
					fixedColor.SetValueWithObject(mSeriesMaterialView[0]["FixedColor"]);
					materialColorType.SetValueWithObject(mSeriesMaterialView[0]["MaterialColorType"]);
					scrapPercent.SetValueWithObject(mSeriesMaterialView[0]["ScrapPercent"]);
					isBackFlush.SetValueWithObject(mSeriesMaterialView[0]["IsBackFlush"]);
					workProcedureNCodeID.SetValueWithObject(mSeriesMaterialView[0]["WorkProcedureNCodeID"]);
					bomDoorUnitPrice.SetValueWithObject(mSeriesMaterialView[0]["BOMDoorUnitPrice"]);
					bomDoorAddPriceFormula.SetValueWithObject(mSeriesMaterialView[0]["BOMDoorAddPriceFormula"]);
					childItemEvaluatePrice.SetValueWithObject(mSeriesMaterialView[0]["ChildItemEvaluatePrice"]);
					childItemEvaluateFormula.SetValueWithObject(mSeriesMaterialView[0]["ChildItemEvaluateFormula"]);
					purchaseWorkProcedureNCodeID.SetValueWithObject(mSeriesMaterialView[0]["PurchaseWorkProcedureNCodeID"]);
					doorExplainFormula.SetValueWithObject(mSeriesMaterialView[0]["DoorExplainFormula"]);
					isRelateProductionTask.SetValueWithObject(mSeriesMaterialView[0]["IsRelateProductionTask"]);
					isNotGenToChild.SetValueWithObject(mSeriesMaterialView[0]["IsNotGenToChild"]);
				}
			}
			else if (( doorStructType.Value != null))
			{
				// Without an explicit ID, the first row flagged IsDefault=1 for this struct type
				// supplies both the ID and the attributes. A null IsDefault counts as 0.
				mSeriesMaterialView.RowFilter = $@"BOMDoorStructType={doorStructType.Value} and isnull(IsDefault,0)=1";
				if (( mSeriesMaterialView.Count > 0))
				{
					seriesMaterialRow = mSeriesMaterialView[0].Row;
					seriesMaterialID.Value = Convert.ToInt64(mSeriesMaterialView[0]["FactorySeriesMaterialID"]);
					seriesMaterialName.SetValueWithObject(mSeriesMaterialView[0]["SeriesMaterialName"]);
					displayIndex.SetValueWithObject(mSeriesMaterialView[0]["DisplayIndexSeq"]);
					materialClassType.SetValueWithObject(mSeriesMaterialView[0]["MaterialClassType"]);
					fixedColor.SetValueWithObject(mSeriesMaterialView[0]["FixedColor"]);
					materialColorType.SetValueWithObject(mSeriesMaterialView[0]["MaterialColorType"]);
					scrapPercent.SetValueWithObject(mSeriesMaterialView[0]["ScrapPercent"]);
					isBackFlush.SetValueWithObject(mSeriesMaterialView[0]["IsBackFlush"]);
					workProcedureNCodeID.SetValueWithObject(mSeriesMaterialView[0]["WorkProcedureNCodeID"]);
					bomDoorUnitPrice.SetValueWithObject(mSeriesMaterialView[0]["BOMDoorUnitPrice"]);
					bomDoorAddPriceFormula.SetValueWithObject(mSeriesMaterialView[0]["BOMDoorAddPriceFormula"]);
					childItemEvaluatePrice.SetValueWithObject(mSeriesMaterialView[0]["ChildItemEvaluatePrice"]);
					childItemEvaluateFormula.SetValueWithObject(mSeriesMaterialView[0]["ChildItemEvaluateFormula"]);
					purchaseWorkProcedureNCodeID.SetValueWithObject(mSeriesMaterialView[0]["PurchaseWorkProcedureNCodeID"]);
					doorExplainFormula.SetValueWithObject(mSeriesMaterialView[0]["DoorExplainFormula"]);
					isRelateProductionTask.SetValueWithObject(mSeriesMaterialView[0]["IsRelateProductionTask"]);
					isNotGenToChild.SetValueWithObject(mSeriesMaterialView[0]["IsNotGenToChild"]);
				}
			}
			// Bind-detail values override the name, produce remarks and NotMerge only when they
			// are non-null and not blank, so blank cells keep the series-material values.
			if (( factorySeriesBindDetailID.Value > 0))
			{
				mSeriesBindDetailView.RowFilter = $@"FactorySeriesBindDetailID ={factorySeriesBindDetailID.Value}";
				if (( mSeriesBindDetailView.Count > 0))
				{
					var bindDetail = mSeriesBindDetailView[0];
					if (( bindDetail[@"SeriesMaterialName"] != DBNull.Value && !string.IsNullOrWhiteSpace(bindDetail[@"SeriesMaterialName"].ToString())))
					{
						seriesMaterialName.SetValueWithObject(bindDetail[@"SeriesMaterialName"]);
					}
					if (( bindDetail[@"ProduceRemarks"] != DBNull.Value && !string.IsNullOrWhiteSpace(bindDetail[@"ProduceRemarks"].ToString())))
					{
						produceRemarks.SetValueWithObject(bindDetail[@"ProduceRemarks"]);
					}
					if (( bindDetail[@"NotMerge"] != DBNull.Value && !string.IsNullOrWhiteSpace(bindDetail[@"NotMerge"].ToString())))
					{
						notMerge.SetValueWithObject(bindDetail[@"NotMerge"]);
					}
				}
				else
				{
					// When the bind detail is not in the cached view, only the series material
					// name is looked up, through the custom-detail query.
					var customDetailTable = mWPUnitProgramCustomDetail.WPUnitProgramCustomDetail_GetSeriesMaterialName(e, factorySeriesBindDetailID);
					if (( customDetailTable.Rows.Count > 0))
					{
						var customDetailRow = customDetailTable.Rows[0];
						if (( customDetailRow[@"SeriesMaterialName"] != DBNull.Value && !string.IsNullOrWhiteSpace(customDetailRow[@"SeriesMaterialName"].ToString())))
						{
							seriesMaterialName.SetValueWithObject(customDetailRow[@"SeriesMaterialName"]);
						}
					}
				}
			}
			// For itemKind 1 outside struct types 75, 242 and 243, child generation is set to 2
			// and the class type follows the door name's first letter. 'A' gives 3 and 'F' gives
			// 2. Any other or null name leaves the class type unchanged.
			if (( itemKind.Value == 1))
			{
				if (( doorStructType.Value != 75 && doorStructType.Value != 242 && doorStructType.Value != 243))
				{
					isNotGenToChild.Value = 2;
					if (( doorName.Value != null && doorName.Value.StartsWith("A")))
					{
						materialClassType.SetValueWithObject(3);
					}
					else
					{
						if (( doorName.Value != null && doorName.Value.StartsWith("F")))
						{
							materialClassType.SetValueWithObject(2);
						}
					}
				}
			}
			// The child item row is applied last, so its values replace those from the
			// series-material row. The two optional columns are copied only when they exist and
			// are non-null.
			if (( childItemRow != null))
			{
				childItemFormulaType.SetValueWithObject(childItemRow["ChildItemFormulaType"]);
				scrapPercent.SetValueWithObject(childItemRow["ScrapPercent"]);
				isBackFlush.SetValueWithObject(childItemRow["IsBackFlush"]);
				workProcedureNCodeID.SetValueWithObject(childItemRow["WorkProcedureNCodeID"]);
				bomDoorUnitPrice.SetValueWithObject(childItemRow["BOMDoorUnitPrice"]);
				bomDoorAddPriceFormula.SetValueWithObject(childItemRow["BOMDoorAddPriceFormula"]);
				childItemEvaluatePrice.SetValueWithObject(childItemRow["ChildItemEvaluatePrice"]);
				childItemEvaluateFormula.SetValueWithObject(childItemRow["ChildItemEvaluateFormula"]);
				purchaseWorkProcedureNCodeID.SetValueWithObject(childItemRow["PurchaseWorkProcedureNCodeID"]);
				doorExplainFormula.SetValueWithObject(childItemRow["DoorExplainFormula"]);
				isRelateProductionTask.SetValueWithObject(childItemRow["IsRelateProductionTask"]);
				isNotGenToChild.SetValueWithObject(childItemRow["IsNotGenToChild"]);
				if (( childItemRow.Table.Columns.Contains("PurchaseWorkProcedureFormula") && childItemRow["PurchaseWorkProcedureFormula"] != DBNull.Value))
				{
					purchaseWorkProcedureFormula.SetValueWithObject(childItemRow["PurchaseWorkProcedureFormula"]);
				}
				if (( childItemRow.Table.Columns.Contains("MaterialClassType") && childItemRow["MaterialClassType"] != DBNull.Value))
				{
					materialClassType.SetValueWithObject(childItemRow["MaterialClassType"]);
				}
			}
			// The ID is appended before the WindowBent check. Example: tags "Lock_WindowBent" with
			// ID 12 become "Lock_WindowBent_12", then "Lock_12" with isWindowBent set to 1.
			if (( seriesMaterialID.Value != null && itemTags.Value != null))
			{
				itemTags.Value = itemTags.Value + "_" + seriesMaterialID.Value;
			}
			// isWindowBent stays at its default when itemTags is null. Otherwise it is 1 or 0
			// depending on the WindowBent marker.
			isWindowBent = default(t_Bool );
			if (( itemTags.Value != null))
			{
				if (( itemTags.Value.Contains("WindowBent")))
				{
					isWindowBent.Value = ObjToByte(1);
					itemTags.Value = itemTags.Value.Replace("_WindowBent", "");
				}
				else
				{
					isWindowBent.Value = ObjToByte(0);
				}
			}
			materialColorType.IsNullToZero();
			fixedColor.IsNullToEmpty();
			// Only a positive series display index replaces the caller's displayIndexSeq.
			if (( displayIndex.Value > 0))
			{
				displayIndexSeq.Value = displayIndex.Value;
			}
			// An itemKind 0 item with no series material (null or 0) and no source item is
			// dropped, unless its struct type is one of the listed exceptions. Type 93 is kept
			// only when childItemNCodeID is positive.
			if (( itemKind.Value == 0 && ( seriesMaterialID.Value == null || seriesMaterialID.Value == 0) && sourceItemID.Value == null && (( doorStructType.Value != 238 && doorStructType.Value != 239 && doorStructType.Value != 240 && doorStructType.Value != 241 && doorStructType.Value != 246 && doorStructType.Value != 93 && doorStructType.Value != 247) || ( doorStructType.Value == 93 && childItemNCodeID.Value <= 0))))
			{
				return;
			}
			// Struct types 75, 204 and 205 require a series material. Without one, nothing is
			// generated for any itemKind.
			if (( ( doorStructType.Value == 75 || doorStructType.Value == 204 || doorStructType.Value == 205) && (( seriesMaterialID.Value == null || seriesMaterialID.Value == 0))))
			{
				return;
			}
			// paramValues is parsed as key=value pairs separated by ';'. Example: "B22=5;W=900;"
			// gives {B22:5, W:900}. Empty pieces are skipped, the first occurrence of a duplicate
			// key wins, and a value may itself contain '='.
			paramDictionary = new Dictionary<string, string>();
			if (( paramValues.Value != null))
			{
				foreach (string paramPair in paramValues.Value.Split(';'))
				{
					if (( paramPair == ""))
					{
						continue;
					}
					// A non-empty piece without '=' gives IndexOf -1 and Substring throws, so
					// every piece must contain one.
					var equalIndex = paramPair.IndexOf('=');
					var paramKey = paramPair.Substring(0, equalIndex);
					var paramValue = paramPair.Substring(equalIndex + 1, paramPair.Length - equalIndex - 1);
					if (( paramDictionary.ContainsKey(paramKey) == false ))
					{
						paramDictionary.Add(paramKey, paramValue);
					}
				}
			}
			// Structure expansion runs only when the struct flag formula converts to a positive
			// integer. Otherwise generateSelf stays true and the item is emitted directly.
			if (( ObjToInt(structFlagFormula.Value) > 0))
			{
				var materialDetailCount = 0;
				var isRemoveSelf = false;
				t_BigID  factorySeriesStructID = default(t_BigID );
				// Types 222 to 225 look up the structure only when a series material ID is
				// present, and take their color from face materials and the clk/clf/clg values.
				// All other types always query the structure and derive color by material type.
				if (( doorStructType.Value == 222 || doorStructType.Value == 223 || doorStructType.Value == 224 || doorStructType.Value == 225)) 
				{
					if (( seriesMaterialID.Value > 0))
					{
						using (var structTable = mFactorySeriesStruct.WPFactorySeriesStruct_Get(e, seriesMaterialID, doorStructType))
						{
							if (( structTable.Rows.Count > 0))
							{
								var structRow = structTable.Rows[0];
								factorySeriesStructID = new t_BigID(ObjToLong(structRow["FactorySeriesStructID"]));
								ObjToInt(structRow["MaterialTypeID"]);
								var colorType = ObjToInt(structRow["MaterialColorType"]);
								materialDetailCount = Convert.ToInt32(structRow["MaterialDetailCount"]);
								isRemoveSelf = Convert.ToBoolean(structRow["IsRemoveSelf"]);
								var colorValue = "";
								var cornerInstallType = 1;
								// The corner install type is read only for color type 5 with a
								// nonzero invoice detail and a door name starting with 'T'.
								// Otherwise it stays 1, and the reversed face order below is not
								// used.
								if (( mInvoiceDetailID != 0 && colorType == 5))
								{
									var invoiceDoorTable = mSMInvoiceDetail.GetSMInvoiceDetailWPDoor(e, new t_BigID((long)mInvoiceDetailID));
									if (( doorName.Value != null && doorName.Value.StartsWith("T")))
									{
										var doorView = invoiceDoorTable.DefaultView;
										var filterDoorName = doorName.Value;
										// Single quotes in the door name are doubled so the
										// RowFilter string literal stays valid.
										doorView.RowFilter = "WPDoorName = '" + filterDoorName.Replace("'", "''") + "'";
										if (( doorView.Count > 0))
										{
											cornerInstallType = Convert.ToInt32(doorView[0]["CornerInstallType"]);
										}
									}
								}
								var deviationQty = Convert.ToDecimal(structRow["DeviationQty"]);
								// The deviation is applied to the length and width formulas only
								// when the source row has no IsGetFormulaValue column or that cell
								// is DBNull.
								if (( sourceRow.Table.Columns.Contains("IsGetFormulaValue") == false || ( sourceRow.Table.Columns.Contains("IsGetFormulaValue") && sourceRow["IsGetFormulaValue"] == System.DBNull.Value))) 
								{
									lengthFormula.Value = GetCalcFormula(lengthFormula.Value, deviationQty);
									widthFormula.Value = GetCalcFormula(widthFormula.Value, deviationQty);
								}
								// The disconnect item for childItemNCodeID can rename faces A and
								// B. An empty or DBNull face name falls back to the plain letter,
								// because DBNull converts to an empty string.
								var disconnectItemTable = this.mWPDisconnectItem.GetWPDisconnectItem(e, childItemNCodeID);
								if (( clk))
								{
									var innerSideColor = clf;
									var outerSideColor = clg;
									var innerMaterial = structRow["InnerMaterial"].ToString().TrimEnd();
									var outerMaterial = structRow["OuterMaterial"].ToString().TrimEnd();
									// Each face takes the inner side color if the inner material
									// is that letter, otherwise the outer side color if the outer
									// material is, otherwise nothing. Example: inner "A", outer
									// "B", clf "W", clg "G", no disconnect row gives faceAColor
									// "AW" and faceBColor "BG".
									var faceAColor = "";
									var faceBColor = "";
									if (( disconnectItemTable.Rows.Count > 0))
									{
										if (( disconnectItemTable.Rows[0]["FaceAName"] != null && disconnectItemTable.Rows[0]["FaceAName"].ToString() != ""))
										{
											faceAColor = innerMaterial.Equals("A") ? disconnectItemTable.Rows[0]["FaceAName"] + innerSideColor : outerMaterial.Equals("A") ? disconnectItemTable.Rows[0]["FaceAName"] + outerSideColor : "";
										}
										else
										{
											faceAColor = innerMaterial.Equals("A") ? "A" + innerSideColor : outerMaterial.Equals("A") ? "A" + outerSideColor : "";
										}
										if (( disconnectItemTable.Rows[0]["FaceBName"] != null && disconnectItemTable.Rows[0]["FaceBName"].ToString() != ""))
										{
											faceBColor = innerMaterial.Equals("B") ? disconnectItemTable.Rows[0]["FaceBName"] + innerSideColor : outerMaterial.Equals("B") ? disconnectItemTable.Rows[0]["FaceBName"] + outerSideColor : "";
										}
										else
										{
											faceBColor = innerMaterial.Equals("B") ? "B" + innerSideColor : outerMaterial.Equals("B") ? "B" + outerSideColor : "";
										}
									}
									else
									{
										faceAColor = innerMaterial.Equals("A") ? "A" + innerSideColor : outerMaterial.Equals("A") ? "A" + outerSideColor : "";
										faceBColor = innerMaterial.Equals("B") ? "B" + innerSideColor : outerMaterial.Equals("B") ? "B" + outerSideColor : "";
									}
									// Color types 3 and 5 quote both faces together, for example
									// "'AWBG'". Type 2 quotes clg and type 1 quotes clf. Other
									// types leave colorValue empty here.
									if (( colorType == 3 || colorType == 5))
									{
										colorValue = "'" + faceAColor + faceBColor + "'";
									}
									else
									{
										if (( colorType == 2))
										{
											colorValue = "'" + clg + "'";
										}
										else
										{
											if (( colorType == 1))
											{
												colorValue = "'" + clf + "'";
											}
										}
									}
									// For color type 5 with corner install type 0, the side colors
									// are swapped and the faces rebuilt, so the example above
									// becomes "'AGBW'".
									if (( colorType == 5 && cornerInstallType == 0))
									{
										var reversedFaceAColor = "";
										var reversedFaceBColor = "";
										innerSideColor = clg;
										outerSideColor = clf;
										if (( disconnectItemTable.Rows.Count > 0))
										{
											if (( disconnectItemTable.Rows[0]["FaceAName"] != null && disconnectItemTable.Rows[0]["FaceAName"].ToString() != ""))
											{
												reversedFaceAColor = innerMaterial.Equals("A") ? disconnectItemTable.Rows[0]["FaceAName"] + innerSideColor : outerMaterial.Equals("A") ? disconnectItemTable.Rows[0]["FaceAName"] + outerSideColor : "";
											}
											else
											{
												reversedFaceAColor = innerMaterial.Equals("A") ? "A" + innerSideColor : outerMaterial.Equals("A") ? "A" + outerSideColor : "";
											}
											if (( disconnectItemTable.Rows[0]["FaceBName"] != null && disconnectItemTable.Rows[0]["FaceBName"].ToString() != ""))
											{
												reversedFaceBColor = innerMaterial.Equals("B") ? disconnectItemTable.Rows[0]["FaceBName"] + innerSideColor : outerMaterial.Equals("B") ? disconnectItemTable.Rows[0]["FaceBName"] + outerSideColor : "";
											}
											else
											{
												reversedFaceBColor = innerMaterial.Equals("B") ? "B" + innerSideColor : outerMaterial.Equals("B") ? "B" + outerSideColor : "";
											}
										}
										else
										{
											reversedFaceAColor = innerMaterial.Equals("A") ? "A" + innerSideColor : outerMaterial.Equals("A") ? "A" + outerSideColor : "";
											reversedFaceBColor = innerMaterial.Equals("B") ? "B" + innerSideColor : outerMaterial.Equals("B") ? "B" + outerSideColor : "";
										}
										colorValue = "'" + reversedFaceAColor + reversedFaceBColor + "'";
									}
								}
								// Color type 0 uses the fixed color code of the structure row,
								// whether or not clk is set.
								if (( colorType == 0))
								{
									colorValue = this.GetFixedColorCode(e, structRow);
								}
								// An empty result keeps the caller's colorFormula unchanged.
								if (( colorValue != ""))
								{
									colorFormula.Value = colorValue;
								}
							}
						}
					}
				}
				else
				{
					using (var childStructTable = mFactorySeriesStruct.WPFactorySeriesStruct_Get(e, seriesMaterialID, doorStructType))
					{
						if (( childStructTable.Rows.Count > 0))
						{
							var childStructRow = childStructTable.Rows[0];
							factorySeriesStructID = new t_BigID(ObjToLong(childStructRow["FactorySeriesStructID"]));
							// The structure's child item code replaces the by-ref
							// childItemNCodeID, so both the caller and the color lookups below see
							// the new value.
							childItemNCodeID.Value = ObjToLong(childStructRow["ChildItemNCodeID"]);
							isRemoveSelf = Convert.ToBoolean(childStructRow["IsRemoveSelf"]);
							materialDetailCount = Convert.ToInt32(childStructRow["MaterialDetailCount"]);
							var childDeviationQty = Convert.ToDecimal(childStructRow["DeviationQty"]);
							if (( sourceRow.Table.Columns.Contains("IsGetFormulaValue") == false || ( sourceRow.Table.Columns.Contains("IsGetFormulaValue") && sourceRow["IsGetFormulaValue"] == System.DBNull.Value))) 
							{
								lengthFormula.Value = GetCalcFormula(lengthFormula.Value, childDeviationQty);
								widthFormula.Value = GetCalcFormula(widthFormula.Value, childDeviationQty);
							}
							var colorText = "";
							if (( seriesMaterialRow != null))
							{
								var pressInstallType = ObjToInt(seriesMaterialRow["PressInstallType"]);
								var materialTypeID = ObjToInt(seriesMaterialRow["MaterialTypeID"]);
								var bomDoorStructType = ObjToInt(seriesMaterialRow["BOMDoorStructType"]);
								var innerDescText = "";
								var outerDescText = "";
								var innerValueNumber = 0.0f;
								var outerValueNumber = 0.0f;
								// The material type ID selects the color helper. Each block
								// replaces colorFormula only with a non-empty result, but still
								// resets the inner and outer descriptions it fills. Type 83 is
								// split by BOMDoorStructType: 115 and 116 go to the area branch,
								// and 113 and 114 go to the screen branch.
								if (( materialTypeID == 1 || materialTypeID == 2 || materialTypeID == 7 || materialTypeID == 8 || materialTypeID == 46 || materialTypeID == 47 || materialTypeID == 15 || materialTypeID == 16 || materialTypeID == 17 || materialTypeID == 33 || materialTypeID == 34 || materialTypeID == 62 || materialTypeID == 63 || materialTypeID == 64 || materialTypeID == 43 || materialTypeID == 44 || materialTypeID == 31 || materialTypeID == 101 || materialTypeID == 102 || materialTypeID == 103 || materialTypeID == 104 || materialTypeID == 80 || materialTypeID == 85 || materialTypeID == 86 || materialTypeID == 90 || materialTypeID == 91 || materialTypeID == 94 || materialTypeID == 99 || materialTypeID == 112 || materialTypeID == 113))
								{
									colorText = GetFrameColorFormula(e, childItemNCodeID, seriesMaterialRow, out innerDescText, out outerDescText, out innerValueNumber, out outerValueNumber);
									if (( colorText != ""))
									{
										colorFormula.Value = colorText;
									}
									innerDesc = new t_Desc(innerDescText);
									outerDesc = new t_Desc(outerDescText);
									innerValue = new t_Float(innerValueNumber);
									outerValue = new t_Float(outerValueNumber);
								}
								if (( materialTypeID == 3 || materialTypeID == 35 || materialTypeID == 83 && ( bomDoorStructType == 115 || bomDoorStructType == 116) || materialTypeID == 87 || materialTypeID == 95 || materialTypeID == 100 || materialTypeID == 114 || materialTypeID == 117 || materialTypeID == 121))
								{
									colorText = calcArea(e, childItemNCodeID, seriesMaterialRow, doorIndex.Value.Value, out innerDescText, out outerDescText, out innerValueNumber, out outerValueNumber);
									if (( colorText != ""))
									{
										colorFormula.Value = colorText;
									}
									innerDesc = new t_Desc(innerDescText);
									outerDesc = new t_Desc(outerDescText);
									innerValue = new t_Float(innerValueNumber);
									outerValue = new t_Float(outerValueNumber);
									// Types 3 and 87 record the door's press install type and
									// index the first time that door name is seen. A later bead
									// item of type 4, 88 or 115 for the same door reads them back.
									// These items must therefore be processed first, or the bead
									// falls back to press type 0 and keeps its own index.
									if (( materialTypeID == 3 || materialTypeID == 87))
									{
										if (( mSashPressInstallTypes.ContainsKey(doorName.Value) == false))
										{
											mSashPressInstallTypes.Add(doorName.Value, pressInstallType);
										}
										if (( mDoorIndexes.ContainsKey(doorName.Value) == false))
										{
											mDoorIndexes.Add(doorName.Value, doorIndex.Value.Value);
										}
									}
								}
								if (( materialTypeID == 10 || materialTypeID == 83 && ( bomDoorStructType == 113 || bomDoorStructType == 114)))
								{
									var screenColorFormula = GetPPIDExpress_BackSTY_Face2(e, childItemNCodeID, seriesMaterialRow, doorIndex.Value.Value);
									if (( screenColorFormula != ""))
									{
										colorFormula.Value = screenColorFormula;
									}
									// Screen types record the same per-door data in
									// mScreenPressInstallTypes, for the type 13 items read below.
									// mDoorIndexes is shared with the sash entries, so the first
									// index stored for a door name is the one kept.
									if (( mScreenPressInstallTypes.ContainsKey(doorName.Value) == false))
									{
										mScreenPressInstallTypes.Add(doorName.Value, pressInstallType);
									}
									if (( mDoorIndexes.ContainsKey(doorName.Value) == false))
									{
										mDoorIndexes.Add(doorName.Value, doorIndex.Value.Value);
									}
								}
								if (( materialTypeID == 4 || materialTypeID == 88 || materialTypeID == 115))
								{
									var sashPressInstallType = 0;
									if (( mSashPressInstallTypes.ContainsKey(doorName.Value)))
									{
										sashPressInstallType = mSashPressInstallTypes[doorName.Value];
									}
									if (( mDoorIndexes.ContainsKey(doorName.Value)))
									{
										// doorIndex is overwritten with the stored index, and that
										// value also goes on to cmn and FillBOMDoorMaterialRow.
										doorIndex.Value = mDoorIndexes[doorName.Value];
									}
									var sashBeadColorFormula = GetPPIDExpress_BackSTY_Face1_OTHER(e, seriesMaterialRow, doorIndex.Value.Value, sashPressInstallType);
									if (( sashBeadColorFormula != ""))
									{
										colorFormula.Value = sashBeadColorFormula;
									}
								}
								if (( materialTypeID == 13))
								{
									var screenPressInstallType = 0;
									if (( mScreenPressInstallTypes.ContainsKey(doorName.Value)))
									{
										screenPressInstallType = mScreenPressInstallTypes[doorName.Value];
									}
									if (( mDoorIndexes.ContainsKey(doorName.Value)))
									{
										doorIndex.Value = mDoorIndexes[doorName.Value];
									}
									var screenBeadColorFormula = GetPPIDExpress_BackNonSTY_Face2(e, seriesMaterialRow, doorIndex.Value.Value, screenPressInstallType);
									if (( screenBeadColorFormula != ""))
									{
										colorFormula.Value = screenBeadColorFormula;
									}
								}
								if (( materialTypeID == 6 || materialTypeID == 89 || materialTypeID == 116))
								{
									var doorColorFormula = GetPPIDExpress_BackSTY_Face1(e, doorName.Value, seriesMaterialRow);
									if (( doorColorFormula != ""))
									{
										colorFormula.Value = doorColorFormula;
									}
								}
								if (( materialTypeID == 27 || materialTypeID == 72 || materialTypeID == 45))
								{
									var openColorFormula = GetFaceMaterialCode(e, seriesMaterialRow, openDirection.Value.Value, childItemNCodeID);
									if (( openColorFormula != ""))
									{
										colorFormula.Value = openColorFormula;
									}
								}
								if (( materialTypeID == 18 || materialTypeID == 19 || materialTypeID == 20 || materialTypeID == 22 || materialTypeID == 28 || materialTypeID == 29 || materialTypeID == 48 || materialTypeID == 51 || materialTypeID == 65 || materialTypeID == 67 || materialTypeID == 68 || materialTypeID == 73 || materialTypeID == 74 || materialTypeID == 81 || materialTypeID == 123 || materialTypeID == 209))
								{
									var accessoryColorFormula = calcArea(e, childItemNCodeID, seriesMaterialRow, ref innerDescText, ref outerDescText);
									innerDesc = new t_Desc(innerDescText);
									outerDesc = new t_Desc(outerDescText);
									if (( accessoryColorFormula != ""))
									{
										colorFormula.Value = accessoryColorFormula;
									}
								}
							}
							// The fixed color code is applied after all the material-type helpers,
							// so a non-empty result overrides any color chosen above.
							colorText = GetFixedColorCode(e, seriesMaterialRow);
							if (( colorText != ""))
							{
								colorFormula.Value = colorText;
							}
						}
					}
				}
				// If no structure row was found, isRemoveSelf stays false and the item is still
				// emitted.
				generateSelf = !( isRemoveSelf);
				// A positive material detail count expands the structure into child rows through
				// cmn. installPosition is mapped from Top/Bottom/Left/Right to a one-character
				// label, and any other value, including null, maps to the default label.
				if (( materialDetailCount > 0))
				{
					switch(installPosition.Value)
					{
						case "Top":
							 installPosition = new t_nDesc("上");
							 break;
						case "Bottom":
							 installPosition = new t_nDesc("下");
							 break;
						case "Left":
							 installPosition = new t_nDesc("左");
							 break;
						case "Right":
							 installPosition = new t_nDesc("右");
							 break;
						default:
							 installPosition = new t_nDesc("无");
							 break;
					}
					// Parameter B22, when present in paramValues, is passed as the structure
					// parameter text. Otherwise an empty text is sent.
					t_nText structParamText = new t_nText("");
					if (( paramDictionary.ContainsKey("B22")))
					{
						structParamText = new t_nText(paramDictionary["B22"]);
					}
					this.cmn(e, doorName , factorySeriesStructID , lengthFormula , widthFormula , colorFormula , qtyFormula , itemStatus , positionFormula , windowHeaderID , parentDetailID , doorIndex , sortIndex , displayIndexSeq , calcStatus , itemTags , detailTable , unitID , positionID , sectionID , groupID , materialClassType , installDescription , ref resultTable , isWindowBent , installPosition , level , structParamText );
				}
			}
			if (( generateSelf))
			{
				if (( itemKind.Value == 1 && ( doorStructType.Value == 75 && ( seriesMaterialID.Value == 0)) ))
				{
					return;
				}
				// The structure row supplies the production remarks, and its NotMerge value
				// replaces the bind-detail value.
				using (var seriesStructTable = mFactorySeriesStruct.WPFactorySeriesStruct_Get(e, seriesMaterialID, doorStructType))
				{
					if (( seriesStructTable.Rows.Count > 0))
					{
						var seriesStructRow = seriesStructTable.Rows[0];
						var remarkTable = new DataTable();
						remarkTable.Columns.Add("MachineContent");
						remarkTable.Columns.Add("ProduceRemarksCondition");
						var produceRemarksText = "";
						if (( seriesStructRow["ProduceRemarks"] != DBNull.Value))
						{
							produceRemarksText = seriesStructRow["ProduceRemarks"].ToString();
						}
						// Remarks text with no ';' is used as is. Otherwise each
						// "content,condition" entry before the last ';' is parsed, and each entry
						// needs a comma. Example: "Cut,0;Drill,1;" yields two entries, and the
						// trailing empty piece is dropped.
						var remarkParts = produceRemarksText.Split(';');
						if (( remarkParts.Length <= 1))
						{
							produceRemarks.Value = produceRemarksText;
						}
						else
						{
							for (var remarkIndex = 0; remarkIndex < remarkParts.Length - 1; remarkIndex++)
							{
								if (( remarkParts.Length > 1))
								{
									var remarkRow = remarkTable.NewRow();
									var remarkFields = remarkParts[remarkIndex].Split(',');
									remarkRow["MachineContent"] = remarkFields[0];
									remarkRow["ProduceRemarksCondition"] = remarkFields[1];
									remarkTable.Rows.Add(remarkRow);
								}
							}
							// Condition 0 always appends the content plus '、', after any remarks
							// already set by the bind detail. Condition 1 appends only when
							// itemTags contains Lock, and then strips "Lock_" from the tags.
							// Example: tags "Lock_12" with "Drill,1;" give remarks "Drill、" and
							// tags "12". Each condition must parse as an unsigned 16-bit number.
							foreach (DataRow conditionRow in remarkTable.Rows)
							{
								if (( Convert.ToUInt16(conditionRow["ProduceRemarksCondition"].ToString()) == 0))
								{
									produceRemarks.Value = produceRemarks.Value + conditionRow["MachineContent"].ToString() + "、";
								}
								else
								{
									if (( Convert.ToUInt16(conditionRow["ProduceRemarksCondition"].ToString()) == 1 && itemTags.Value != null && itemTags.Value.Contains("Lock")))
									{
										produceRemarks.Value = produceRemarks.Value + conditionRow["MachineContent"].ToString() + "、";
										itemTags.Value = itemTags.Value.Replace("Lock_", "");
									}
								}
							}
						}
					}
					// NotMerge from the structure row replaces the bind-detail value only when the
					// column exists, a row was found and the cell is not DBNull.
					if (( seriesStructTable.Columns.Contains("NotMerge") && seriesStructTable.Rows.Count > 0))
					{
						if (( seriesStructTable.Rows[0]["NotMerge"] != DBNull.Value || seriesStructTable.Rows[0]["NotMerge"].ToString() != ""))
						{
							notMerge = new t_Bool(Convert.ToByte(seriesStructTable.Rows[0]["NotMerge"]));
						}
					}
				}
				// All gathered values are passed to FillBOMDoorMaterialRow, with resultTable by
				// reference. These include the adjusted formulas, color formula, remarks,
				// WindowBent flag and the face descriptions.
				this.FillBOMDoorMaterialRow(e, doorName , itemKind , parentDetailID , doorIndex , windowHeaderID , doorStructType , lengthFormula , widthFormula , heightFormula , colorFormula , areaFormula , weightFormula , qtyFormula , itemStatus , unitID , positionID , sectionID , groupID , positionFormula , structFlagFormula , displayIndexSeq , factorySeriesMaterialID , childItemNCodeID , sourceItemID , isManual , sortIndex , itemDescription , seriesMaterialName , calcStatus , quantity , itemTags , childItemFormulaType , scrapPercent , isBackFlush , workProcedureNCodeID , bomDoorUnitPrice , bomDoorAddPriceFormula , childItemEvaluatePrice , childItemEvaluateFormula , purchaseWorkProcedureNCodeID , doorExplainFormula , isRelateProductionTask , isNotGenToChild , purchaseWorkProcedureFormula , materialClassType , remarks , paramValues , sourceRow , ref resultTable , colorStatus , rate , produceRemarks , notMerge , isWindowBent , innerDesc , outerDesc , innerValue , outerValue );
			}
		}
    }
}
