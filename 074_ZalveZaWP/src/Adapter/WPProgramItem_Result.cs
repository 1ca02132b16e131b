/*
 * Sets up the cells of the program-item condition grid. OnReadMultiInput builds a
 * SourceGridDataBizObj for the condition field in args.ResultDataDictionary and, in most cases,
 * adds it to the condition model's patch list. It then gives the cell one of three things: a cell
 * prompt created by reflection, a search prompt backed by program-document adapters, or a fixed
 * list of values. The choice depends on the condition's dictionary name and on whether the
 * condition model is in query mode. Two private handlers serve the part-code cell prompt: one
 * supplies its prompt parameters, and the other fills a combo parameter object from the master,
 * detail and business collections and then asks the service model for the combo object. The
 * ProgramID setter passes its value to SetMasterProgramID.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Presentation;
using ZalveZa.Controls.Forms;
using ZalveZa.PageCommon;
using ZalveZa.Main;
using ZalveZa.Resource;
using ZalveZa.TD.Controller;
using ZalveZa.TD.Model;
using ZalveZa.TD.Views;
using ZalveZa.TD.Cabinet;
using ZalveZa.TD.MainFrame;
using ZalveZa.StyleResource;

namespace ZalveZa.WP.Adapter
{
    /// <summary>
    /// WPProgramItem_Result
    /// </summary>
    public partial class WPProgramItem_Result : ZalveZa.Adapter.AdapterResultGrid
    {
        /// <summary>
        /// Only the cell prompt named WPProgramItem_PartCodeCondi gets parameters here; for any
        /// other name, e.CellPromptParms is left as the caller set it.
        /// </summary>
        private void OnCellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            if (e.CellPropmtName == "WPProgramItem_PartCodeCondi")
            {
                // base.GetType() returns the runtime type, so the type is looked up by name in the
                // assembly that holds this object's actual class. If no type has that name,
                // GetType returns null and the chained GetConstructor call throws. The type also
                // needs a public parameterless constructor, because
                // GetConstructor(Type.EmptyTypes) finds only that one.
                e.CellPromptParms = base.GetType().Assembly.GetType("ZalveZa.TD.Adapter.TDPart_CellPrompt").GetConstructor(Type.EmptyTypes).Invoke(null);
            }
        }

        /// <summary>
        /// Builds the parameters for the part-code combo from several sources: the business
        /// object's dictionary, this adapter's collections and the master and detail models. It
        /// then fetches the ComboBizObject from the service model.
        /// </summary>
        private void OnCellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            SourceGridDataBizObj bizObject = (SourceGridDataBizObj)e.BizObject;
            int partType = 0;
            // The known-service object for the business object name is cast directly, so an object
            // of another type throws InvalidCastException here rather than yielding null.
            SourceGridParms_Comboes parms = (SourceGridParms_Comboes) this.AdapterHelper.GetKnownService_Comboes(bizObject.RelatedMainTableDataDictionary.BandItem.BusinessOjbectName);
            parms.BaseObjectType = bizObject.RelatedMainTableDataDictionary.BandItem.BusinessOjbectName;
            // These methods are named by strings, not delegates, so renaming a method in code does
            // not update these values.
            parms.MethodForGetCondiSQL = "GetWhereSQLByWPProgramItemCondiItemSetCollec";
            parms.MethodForGetCimmonParms = "GetSourceGridBlockParms";
            parms.MethodForGetSourceGrid_BlockParms_Comboes = "GetSourceGrid_BlockParms_Comboes";
            DataTable table = base.BizColl.TableC();
            // partType is 0 for group conditions; for all other conditions it is the integer in
            // C_Type of the first row of this adapter's collection.
            if (bizObject.RelatedMainTableDataDictionary.Name == "WPProgramItem_GroupCondi")
            {
                partType = 0;
            }
            else
            {
                // This assumes the table has at least one row and that C_Type holds an integer. An
                // empty table throws an index error, and a DBNull or non-numeric value makes
                // int.Parse throw FormatException.
                partType = int.Parse(table.Rows[0]["C_Type"].ToString());
            }
            // A parent collection stored under this key takes priority: its first row's
            // C_PartCodeID becomes the object ID. Without it, the ID comes from ObjectIDParms
            // under the key "b".
            if (base.BizColl.PropertyHT.ContainsKey("WPProgramItem_PartCodeCondi_ParentBizColl"))
            {
                BizCollection collection = (BizCollection) this.BizColl.PropertyHT["WPProgramItem_PartCodeCondi_ParentBizColl"];
                parms.ObjectIDValue = collection.TableC().Rows[0]["C_PartCodeID"].ToString();
            }
            else
            {
                parms.ObjectIDValue = this.ObjectIDParms.Get("b");
            }
            parms.ConditionCollection = bizObject.RelatedMainTableDataDictionary.BandItem.AdapterMasterDataset.CondiCollection_SingleValue;
            parms.MethodForGetIntegrationData = "GetIntegrationData";
            parms.MethodForGetPartCodeWithProgram = "GetPartCodeWithProgram";
            parms.MethodForSetLinkProperty = "SetLinkProperty";
            parms.MethodForSetMultiPartQty = "SetMultiPartQty";
            // The program ID is the C_DocumentID of the master collection's first row, so the
            // master model must already hold a row when the combo is created.
            parms.ProgramID = this.MasterModel.BizColl.TableC().Rows[0]["C_DocumentID"].ToString();
            parms.IsNewIndex = this.IsNewIndex;
            // At detail level, the combo is also told the parent program, given the detail
            // collection, and marked as an update.
            if (this.DetailModel.DataLevel == TSDataLevel.Detail)
            {
                parms.IsNewIndex = this.IsNewIndex;
                parms.ParentProgramID = this.MasterModel.BizColl.TableC().Rows[0]["C_DocumentID"].ToString();
                parms.ParentProgramBizColl = this.DetailModel.BizColl;
                parms.IsUpdate = true;
            }
            // The service is requested under the part-code name for both part-code and group
            // conditions; partType is what tells them apart.
            e.ComboBizObject = (ComboBizObject)this.ServiceModel.GetKnowService("WPProgramItem_PartCodeCondi", parms);
            parms.Type = partType;
        }

        /// <summary>
        /// OnReadMultiInput
        /// </summary>
        /// <param name="args"></param>
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
			// The base class handles the arguments first, and the cell is configured after that.
			base.OnReadMultiInput(args);
            SourceGridDataBizObj bizObject = new SourceGridDataBizObj();
            bizObject.RelatedMainTableDataDictionary = args.ResultDataDictionary;
            bizObject.EndEditType = SourceGridEndEditType.FreeInput;
            // Every cell built here gets free-input editing and the shared static key-down handler
            // of ConditionalMultiQuery, whichever branch runs below.
            bizObject.AfterKeyDownHandler += ConditionalMultiQuery.afterKeyDownHandler;
            string condiName = args.ResultDataDictionary.BandItem.AdapterMasterDataset.DataDictionary.Name;
            // The object is added to the condition model's SourceGridBizObjects unless all three
            // hold: the field is the band-flag condition, the state is MasterDetail, and the
            // property index is 0. The configuration below is still applied to the object in every
            // case.
            if (condiName != "WPProgramItem_BandFlag" || args.Condition.CurrentState != TSDataLevel.MasterDetail || args.Condition.CurrentPropertyIndex != 0)
            {
                bizObject.IndexPropertyItem = null;
                // PROPERTYLIST becomes the index property name only when the condition table has
                // no column with that name.
                if (!this.ConditionModel.BizColl.TableC().Columns.Contains("PROPERTYLIST"))
                {
                    bizObject.IndexPropertyName = "PROPERTYLIST";
                }
                this.ConditionModel.Patchs.SourceGridBizObjects.Add(bizObject);
            }
            // Part-code and group conditions get only a reflection-created cell prompt of the
            // matching TD type. They skip all the search and fixed-list setup below.
            if (condiName == "WPProgramItem_PartCodeCondi")
            {
                bizObject.CellPromptParms = base.GetType().Assembly.GetType("ZalveZa.TD.Adapter.TDPart_CellPrompt").GetConstructor(Type.EmptyTypes).Invoke(null);
            }
            else if (condiName == "WPProgramItem_GroupCondi")
            {
                bizObject.CellPromptParms = base.GetType().Assembly.GetType("ZalveZa.TD.Adapter.TDPartGroup_CellPrompt").GetConstructor(Type.EmptyTypes).Invoke(null);
            }
            else
            {
                // The starting values come from the adapter's own settings. When a _BOSetting
                // object is present, its values replace these defaults before the per-condition
                // rules below adjust them.
                bool needsSearch = base.SupportsUserPromptQuery;
                bool enableDefault = base.SupportsFixPrompt;
                if (base.BizColl._BOSetting != null)
                {
                    needsSearch = Convert.ToBoolean(base.BizColl._BOSetting.SupportsUserPromptQuery);
                    enableDefault = Convert.ToBoolean(base.BizColl._BOSetting.SupportsFixPrompt);
                }
                int mixedDispFieldType = 0;
                bool mixedKeyEqualPQ = false;
                string queryDatasetName = "";
                string datasetName = "";
                // Example: for WPProgramItem_PartCondi in query mode, needsSearch becomes true,
                // enableDefault false, mixedDispFieldType 0x6|0x8 = 14 and mixedKeyEqualPQ true.
                // The search prompt then gets a mixed dictionary indexed by C_BandMark.
                if (((condiName == "WPProgramItem_PartCountCondi") || (condiName == "WPProgramItem_AttributeCondi")) || (condiName == "WPProgramItem_PartCondi"))
                {
                    mixedDispFieldType = 0x6 | 0x8;
                    if (this.ConditionModel.IsQueryMode)
                    {
                        needsSearch = true;
                        enableDefault = false;
                    }
                    mixedKeyEqualPQ = true;
                    queryDatasetName = "Coll_WPProgramItemMD_WithProgramInfo";
                    datasetName = "Coll_WPProgramItemSoure_Program";
                }
                else if (condiName == "WPProgramItem_RemarkCondi")
                {
                    // Unlike the part conditions above, the remark condition sets its dataset
                    // names and mixedKeyEqualPQ only in query mode.
                    if (this.ConditionModel.IsQueryMode)
                    {
                        needsSearch = true;
                        enableDefault = false;
                        mixedKeyEqualPQ = true;
                        queryDatasetName = "Coll_WPProgramItemMD_WithProgramInfo";
                        datasetName = "Coll_WPProgramItemSoure_Program";
                    }
                }
                else if (condiName == "WPProgramItem_AddedWord")
                {
                    if (this.ConditionModel.IsQueryMode)
                    {
                        needsSearch = true;
                        enableDefault = false;
                    }
                    queryDatasetName = "Coll_WPProgramItemMD_WithProgramInfo";
                    datasetName = "Coll_WPProgramItemSoure_Program";
                }
                else if (condiName == "WPProgramItem_BandFlag")
                {
                    // In query mode the band flag turns off both search and defaults, so it always
                    // falls through to the fixed value list below.
                    if (this.ConditionModel.IsQueryMode)
                    {
                        enableDefault = false;
                        needsSearch = false;
                    }
                    mixedDispFieldType = 0;
                }
                else if (((((condiName == "WPProgramItem_FBProject") || (condiName == "WPProgramItem_FBCustomer")) || ((condiName == "WPProgramItem_FBBatch") || (condiName == "WPProgramItem_FBPosition"))) || ((condiName == "WPProgramItem_FBDesigner") || (condiName == "WPProgramItem_FBCode"))) || condiName == "WPProgramItem_FBIsConfirmed")
                {
                    if (this.ConditionModel.IsQueryMode)
                    {
                        needsSearch = true;
                        enableDefault = false;
                    }
                    queryDatasetName = "Coll_WPFBProgramRelatedMD_WithProgramInfo";
                    datasetName = "Coll_WPProgramItemSoure_Program";
                }
                else if (condiName == "WPProgramItem_MaterialTextureCondi")
                {
                    if (this.ConditionModel.IsQueryMode)
                    {
                        needsSearch = true;
                        enableDefault = false;
                    }
                }
                else if (condiName == "WPProgramItem_ModelCondi")
                {
                    // 0xe|0x10 evaluates to 30, and because mixedKeyEqualPQ is true, the mixed
                    // dictionary is indexed by C_BandMark.
                    mixedDispFieldType = 0xe | 0x10;
                    if (this.ConditionModel.IsQueryMode)
                    {
                        needsSearch = true;
                        enableDefault = false;
                    }
                    mixedKeyEqualPQ = true;
                }
                else if (condiName == "WPProgramItem_TDRelatedPartCondi")
                {
                    // mixedKeyEqualPQ is passed by reference, so its value is whatever
                    // SetRelatedPartMixedKey leaves in it.
                    SetRelatedPartMixedKey(ref mixedKeyEqualPQ);
                    if (this.ConditionModel.IsQueryMode)
                    {
                        needsSearch = true;
                        enableDefault = false;
                    }
                    datasetName = "Coll_WPProgramItemSoure_Program";
                    queryDatasetName = "Coll_WPProgramItemMD_Program";
                }
                else if (condiName == "WPProgramItem_TDDesignerCondi")
                {
                    if (this.ConditionModel.IsQueryMode)
                    {
                        needsSearch = true;
                        enableDefault = false;
                    }
                    // 0x2c is 44. mixedKeyEqualPQ stays false, so the mixed dictionary for this
                    // condition is indexed by PROPERTYLIST.
                    mixedDispFieldType = 0x2c;
                }
                else if (condiName == "WPProgramItem_TDRelatedFloorInfo")
                {
                    if (this.ConditionModel.IsQueryMode)
                    {
                        needsSearch = true;
                        enableDefault = false;
                    }
                    datasetName = "Coll_WPProgramItemSoure_Batch";
                    queryDatasetName = "Coll_WPProgramItemMD_Batch";
                }
                else if (condiName == "WPProgramItem_TDRelatedPartArea")
                {
                    if (this.ConditionModel.IsQueryMode)
                    {
                        needsSearch = true;
                        enableDefault = false;
                    }
                    datasetName = "Coll_WPProgramItemSoure_ProductPartArea";
                    queryDatasetName = "Coll_WPProgramItemMD_ProductPartArea";
                }
                else if (condiName == "WPProgramItem_ProductCustomerInfo")
                {
                    if (this.ConditionModel.IsQueryMode)
                    {
                        needsSearch = true;
                        enableDefault = false;
                    }
                    datasetName = "Coll_WPProgramItemSoure_ProductCustomer";
                    queryDatasetName = "Coll_WPProgramItemMD_ProductCustomer";
                }
                else if (condiName == "WPProgramItem_PartLength" || condiName == "WPProgramItem_PartWidth" || condiName == "WPProgramItem_PartHeighth" || condiName == "WPProgramItem_PartWeight")
                {
                    if (this.ConditionModel.IsQueryMode)
                    {
                        needsSearch = true;
                        enableDefault = false;
                    }
                    mixedKeyEqualPQ = true;
                    queryDatasetName = "Coll_WPProgramItemMD_WithPartGeneralInfoKey5and6";
                    datasetName = "Coll_WPProgramItemSoure_PartGeneral";
                }
                else if (this.ConditionModel.IsQueryMode)
                {
                    needsSearch = true;
                    enableDefault = false;
                }
                // needsSearch decides the cell's kind: a prompt that opens a search (below), or a
                // fixed list of values with optional defaults (else branch).
                if (needsSearch)
                {
                    bizObject.NeedsPrompt = true;
                    bizObject.PromptDataDictionary = new DataDictionary();
                    EmptyDDBandItem item = new EmptyDDBandItem();
                    // The band flag uses its own band-mark master dataset and fill handler, in
                    // place of the program-document adapters.
                    if (condiName == "WPProgramItem_BandFlag")
                    {
                        item.AdapterMasterDataset = new PromptDispByBandMark_MasterDataset();
                        bizObject.PromptDataDictionary.BandItem = item;
                        bizObject.OnFillResultDataDictionary = new PromptDispByBandMark_OnFillResultDataDictionary();
                    }
                    else
                    {
                        // The prompt adapter queries with queryDatasetName and shows datasetName,
                        // tied to the program document through FunctionIDForDocument,
                        // DocNameForDocument and MasterDetail level. The program result adapter
                        // set up after it uses the same document settings.
                        AdapterPromptDispByDocumentName promptAdapter = new AdapterPromptDispByDocumentName();
                        promptAdapter.DatasetNameForQuery = queryDatasetName;
                        promptAdapter.DatasetName = datasetName;
                        // Each master dataset is pointed back at the adapter that owns it, and the
                        // same back-link is made for programAdapter below.
                        promptAdapter.AdapterMasterDataset.RelatedAdapter = promptAdapter;
                        promptAdapter.FunctionIDForDocument = 0x1343;
                        promptAdapter.DocNameForDocument = "CIS:WPDocument_Program";
                        promptAdapter.DataLevelForDocumentName = TSDataLevel.MasterDetail;
                        promptAdapter.AdapterMasterDataset.OnFillResultDataDictionary = new TDProgram_OnFillResultDataDictionary();
                        TDProgram_AdapterResultGrid programAdapter = new TDProgram_AdapterResultGrid();
                        programAdapter.AdapterMasterDataset.RelatedAdapter = programAdapter;
                        programAdapter.FunctionIDForDocument = 0x1343;
                        programAdapter.DocNameForDocument = "CIS:WPDocument_Program";
                        programAdapter.DataLevelForDocumentName = TSDataLevel.MasterDetail;
                        // A new list replaces any existing AdapterMasterList. The program adapter
                        // is always its first entry, and the mixed dictionary, when built, is the
                        // second.
                        promptAdapter.AdapterMasterList = new ArrayList();
                        promptAdapter.AdapterMasterList.Add(programAdapter);
                        // A mixed re-statistics dictionary is added only when a display field type
                        // was set or the key must equal the query key. Conditions with neither get
                        // only the program adapter.
                        if (mixedDispFieldType != 0 || mixedKeyEqualPQ)
                        {
                            TDReStatMixed_Fetch_Add_DataDictionary mixedDictionary = new TDReStatMixed_Fetch_Add_DataDictionary();
                            mixedDictionary.RelatedAdapter = promptAdapter;
                            mixedDictionary.MixedDispFieldType = mixedDispFieldType;
                            mixedDictionary.MixedKeyEqualPQ = mixedKeyEqualPQ;
                            // With mixedKeyEqualPQ, results are mixed by the C_BandMark property;
                            // otherwise they are mixed by PROPERTYLIST.
                            if (mixedKeyEqualPQ)
                            {
                                mixedDictionary.StrMixingIndexPropertyNames = "C_BandMark";
                            }
                            else
                            {
                                mixedDictionary.StrMixingIndexPropertyNames = "PROPERTYLIST";
                            }
                            mixedDictionary.BandItem.BusinessOjbectName = programAdapter.BusinessOjbectName;
                            TDReStatMixed_MasterDataset mixedMasterDataset = new TDReStatMixed_MasterDataset();
                            // The dictionary and its master dataset refer to each other, and both
                            // links are set before the dictionary is added to the list.
                            mixedMasterDataset.DataDictionary = mixedDictionary;
                            mixedDictionary.AdapterMasterDataset = mixedMasterDataset;
                            promptAdapter.AdapterMasterList.Add(mixedDictionary);
                        }
                        bizObject.AdapterForQueryPromptResult = promptAdapter;
                        ConditionalMultiQuery query = new ConditionalMultiQuery();
                        bizObject.NewItemObject = query;
                    }
                }
                else
                {
                    // Defaults are used only outside the search path. When they are on, the shared
                    // static DefaultValueRefresh handler refreshes the default value.
                    if (enableDefault)
                    {
                        bizObject.EnableDefault = true;
                        bizObject.DefaultValueRefreshEvent = ConditionalMultiQuery.DefaultValueRefresh;
                    }
                    bizObject.PromptItemValueCollection = new SourceGridItemValueCollection();
                    // Material texture and confirmation conditions get two fixed values each and
                    // no NewItemObject; all other conditions get a ConditionalMultiQuery for new
                    // items.
                    if (condiName == "WPProgramItem_MaterialTextureCondi")
                    {
                        string[] textureValues = new string[] { "A", "B" };
                        foreach (string textureValue in textureValues)
                        {
                            SourceGridItemValue itemValue = new SourceGridItemValue();
                            itemValue.Value = textureValue;
                            bizObject.PromptItemValueCollection.AddItemValue(itemValue);
                        }
                    }
                    else if (condiName == "WPProgramItem_FBIsConfirmed")
                    {
                        string[] confirmedValues = new string[] { "Y", "N" };
                        foreach (string confirmedValue in confirmedValues)
                        {
                            SourceGridItemValue itemValue = new SourceGridItemValue();
                            itemValue.Value = confirmedValue;
                            bizObject.PromptItemValueCollection.AddItemValue(itemValue);
                        }
                    }
                    else
                    {
                        bizObject.NewItemObject = new ConditionalMultiQuery();
                        // The band flag offers seven value and display-text pairs in the order
                        // added. The value "0" appears as both the first and the last entry, each
                        // with its own display text.
                        if (condiName == "WPProgramItem_BandFlag")
                        {
                            string bandMarkName = "板件标记";
                            SourceGridItemValue bandValue = new SourceGridItemValue();
                            bandValue.Value = "0";
                            bandValue.DisplayValue = "非文件夹";
                            bizObject.PromptItemValueCollection.AddItemValue(bandValue);
                            bandValue = new SourceGridItemValue();
                            bandValue.Value = "1";
                            bandValue.DisplayValue = "文件夹";
                            bizObject.PromptItemValueCollection.AddItemValue(bandValue);
                            GetBandMarkName(args, ref bandMarkName);
                            bandValue = new SourceGridItemValue();
                            bandValue.Value = "204";
                            bandValue.DisplayValue = "开孔";
                            bizObject.PromptItemValueCollection.AddItemValue(bandValue);
                            bandValue = new SourceGridItemValue();
                            bandValue.Value = "203";
                            bandValue.DisplayValue = "铰前";
                            bizObject.PromptItemValueCollection.AddItemValue(bandValue);
                            bandValue = new SourceGridItemValue();
                            bandValue.Value = "202";
                            bandValue.DisplayValue = "长拉筋";
                            bizObject.PromptItemValueCollection.AddItemValue(bandValue);
                            bandValue = new SourceGridItemValue();
                            bandValue.Value = "201";
                            bandValue.DisplayValue = "短拉筋";
                            bizObject.PromptItemValueCollection.AddItemValue(bandValue);
                            bandValue = new SourceGridItemValue();
                            bandValue.Value = "0";
                            bandValue.DisplayValue = "未定义";
                            bizObject.PromptItemValueCollection.AddItemValue(bandValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ProgramID
        /// </summary>
        public long ProgramID
        {
            set
            {
                // The property is write-only: it has no getter, and the value is passed straight
                // to SetMasterProgramID. Convert.ToInt64 leaves a long unchanged.
                this.SetMasterProgramID(Convert.ToInt64(value));
            }
        }
	}
}
