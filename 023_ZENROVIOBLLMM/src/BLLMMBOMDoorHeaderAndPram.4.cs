/*
 * Business-logic methods for door and window BOM headers: one rewrites a formula for database use,
 * and the rest create, copy, import, rename or delete series and item trees. GetFormulaRelateParm
 * is pure string work. It hides quoted literals, prefixes known parameter and formula names with
 * "@", puts the literals back, and returns the names it found. Most other public methods fill a
 * fresh helper context with their arguments, hand one of its methods to RunInTrans as an
 * ExecInTransDelegate, and read the new ids back from that same context once the transaction
 * returns. DeleteItemGlass, UpdateItemGlass and InsertWindow first read rows through
 * mMMBOMDoorHeaderAndPram, and UpdateItemGlass writes through it directly without RunInTrans.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ZENROVIO.DBWork;
using System.Text.RegularExpressions;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants.DWPUB_FMM_Enum;
using CYSAREX.DWPUB.Contants.DWPUB_ImplantID;
using ZENROVIO.IDALMM;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLSL;
using ZENROVIO.IBLLWP;
using ZENROVIO.BLLCommon;

namespace ZENROVIO.BLLMM
{
    public partial class BLLMMBOMDoorHeaderAndPram : BLLObjectBase, ZENROVIO.IBLLMM.IBLLMMBOMDoorHeaderAndPram
    {
        #region 型材公式

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetFormulaRelateParm(string strCode, string strFormula, out string strFormulaInSP, List<string> lstParms, List<string> lstFormulaCode)
        {
            strFormulaInSP = strFormula;

            // Maps a 1-based counter to the text of each quoted literal, so the literal can be put
            // back after name matching.
            Dictionary<Int32, string> dTemp = new Dictionary<int, string>();
            int index = 0;
            string s = strFormula;
            strFormula = "";
            int i = s.IndexOf("'");

            // Each pass copies the text before an opening quote and takes the literal up to the
            // closing quote, then looks for the next opening quote.
            while (i >= 0)
            {
                strFormula += s.Substring(0, i);  //去掉公式中单引号所含的字符串，用正则直接无法分离出来
                s = s.Substring(i + 1);
                i = s.IndexOf("'");

                // An opening quote with no closing quote means the literal cannot be cut out, so
                // the whole call fails.
                if (i < 0)
                {
                    throw new System.Exception(string.Format("变量{0}的公式所包含的字符串书写不正确：单引号不匹配。", strCode));
                }

                string sTemp = s.Substring(0, i);

                index++;
                dTemp.Add(index, sTemp);
                // The literal is replaced by a placeholder such as index 1 giving "公式所含字符串00001".
                // Fixed five-digit padding stops one placeholder from being a prefix of another
                // during the final Replace.
                strFormula = strFormula + "公式所含字符串" + index.ToString().PadLeft(5, '0');

                s = s.Substring(i + 1);
                i = s.IndexOf("'");
            }

            // Whatever follows the last closing quote, or the whole formula if it has no quotes,
            // is kept unchanged.
            strFormula = strFormula + s;

            // Rebuilt from scratch below out of matches and the text between them.
            strFormulaInSP = "";

            List<string> lInputParms = new List<string>();

            // Matches identifiers that start with a letter, underscore or CJK character. Numbers
            // and operators therefore pass through as gap text. Placeholders also match, and
            // because they are in neither list they are copied unchanged.
            Regex mr = new Regex(@"[A-Za-z_\u4E00-\uFA29]+[0-9A-Za-z_\u4E00-\uFA29]*", RegexOptions.IgnoreCase);
            Match m = mr.Match(strFormula);
            if (m.Success == false)
            {
                strFormulaInSP = strFormula;
            }
            else
            {
                int iFirst = 0;

                while (m.Success == true)
                {
                    string sMatch = m.Value;
                    int num = m.Index;
                    // Text ahead of the first identifier, such as "(" in "(W+H)", is copied once
                    // before any match is handled.
                    if ((iFirst == 0) && (num != 0))
                    {
                        strFormulaInSP = strFormula.Substring(0, num);
                    }

                    iFirst = 1;

                    if (lstParms.Contains(sMatch.ToUpper()) || (lstFormulaCode.Contains(sMatch.ToUpper())))
                    {
                        // Duplicates are checked by exact spelling, so "W" and "w" can both be
                        // returned even though both satisfy the upper-case lookup.
                        if (lInputParms.Contains(sMatch) == false)
                        {
                            lInputParms.Add(sMatch.TrimEnd());
                        }

                        if (num > 0 && strFormulaInSP == "")
                        {
                            strFormulaInSP = strFormulaInSP + strFormula.Substring(0, num);
                        }

                        // A known name gets the "@" prefix, so "H" becomes "@H"; unknown
                        // identifiers are copied as they are.
                        strFormulaInSP = strFormulaInSP + "@" + sMatch;
                    }
                    else
                    {
                        strFormulaInSP = strFormulaInSP + sMatch;
                    }

                    // After each identifier the gap up to the next match is appended, or the rest
                    // of the string after the last match. This keeps operators, digits and spaces
                    // in place.
                    m = m.NextMatch();
                    if (m.Success == false)
                    {
                        strFormulaInSP = strFormulaInSP + strFormula.Substring(num + sMatch.Length);
                    }
                    else
                    {
                        strFormulaInSP = strFormulaInSP + strFormula.Substring(num + sMatch.Length, m.Index - num - sMatch.Length);
                    }
                }
            }

            // Swaps each placeholder back to its quoted literal, so strFormulaInSP has the
            // original quotes while names inside literals were never prefixed.
            foreach (KeyValuePair<int, string> kvp in dTemp)
            {
                string sKey = "公式所含字符串" + kvp.Key.ToString().PadLeft(5, '0');

                strFormulaInSP = strFormulaInSP.Replace(sKey, "'" + kvp.Value + "'");
            }

            return lInputParms;
        }



        #endregion


        #region  型材门窗样式创建 

        /// <summary>
        /// Copies the tree under OldNCodeItemID inside one transaction through the context's
        /// CopyNCodeTree, and returns the new node id produced there.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void MultiCopy(DALExecuteArgs args, t_BigID OldNCodeItemID, out t_BigID NewItemNCodeID, t_nDesc PlusName, t_Status CopyType, t_BigID ParentNCodeItemID)  
        {
            CallSiteHelpers copyContext = new CallSiteHelpers();
            copyContext.Owner = this;
            copyContext.ParentId = OldNCodeItemID;
            copyContext.NamePrefix = PlusName;
            copyContext.ParentNodeId = ParentNCodeItemID;
            copyContext.Status = CopyType;
            copyContext.OutputNodeId = new t_BigID();
            // ItemKind carries the copy type as an int next to the raw Status.
            copyContext.ItemKind = Convert.ToInt32(copyContext.Status.Value);

            DBHelper.ExecInTransDelegate transDoor = new DBHelper.ExecInTransDelegate(copyContext.CopyNCodeTree);

            // NewItemNCodeID is read from the context only after RunInTrans returns, because the
            // transactional delegate is what fills OutputNodeId.
            RunInTrans(args,transDoor);

            NewItemNCodeID = copyContext.OutputNodeId;
        }

        #endregion


        #region 产品系列

        /// <summary>
        /// Wraps the supplied tables in DataViews and runs the context's ImportDoorStructures in
        /// one transaction under ItemPropertyNCodeID01.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ImportBOMFormulaFromFactory(DALExecuteArgs args, t_nDesc SeriesName, t_BigID ItemPropertyNCodeID01, t_Table DTHeader, t_Table DTDetail, t_Table DTUnitFormula, t_Table DTSNDetail, 
            t_Table DTBOMParm, t_Table DTHeaderParm, t_Table DTItemStruct, t_Table DTStructHeader, t_Table DTStructCell, t_Table DTStructStick, t_Table DTStructNote)
        {
            DoorStructSyncHelper importContext = new DoorStructSyncHelper() { Owner = this, TableInfo = DTHeader, ExecuteArgs = args, ParentId = ItemPropertyNCodeID01 };

            importContext.HeaderView = new DataView(importContext.TableInfo.Value);
            importContext.DetailView = new DataView(DTDetail.Value);
            DataView viewFormula = new DataView(DTUnitFormula.Value);
            DataView viewSNDetail = new DataView(DTSNDetail.Value);
            importContext.ItemView = new DataView(DTBOMParm.Value);
            importContext.ParamView = new DataView(DTHeaderParm.Value);
            DataView viewStructHeader = new DataView(DTStructHeader.Value);
            DataView viewStructCell = new DataView(DTStructCell.Value);
            DataView viewStructStick = new DataView(DTStructStick.Value);
            DataView viewStructNote = new DataView(DTStructNote.Value);
            importContext.ChildView = new DataView(DTItemStruct.Value);

            // Both id maps are new for every call, so mappings from one import never leak into
            // another.
            importContext.ItemIdMap = new Dictionary<long, long>();
            importContext.ChildIdMap = new Dictionary<long, long>();

            DBHelper.ExecInTransDelegate trans = new DBHelper.ExecInTransDelegate(importContext.ImportDoorStructures);

            RunInTrans(importContext.ExecuteArgs, trans);
        }
        #endregion


        #region 型材显示明细信息

        #region 玻璃

        /// <summary>
        /// Creates a factory series for a detail item in one transaction and returns three new ids
        /// through the out parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InsertItemGlass(DALExecuteArgs args, out t_BigID ItemNCodeID, out t_BigID BOMDoorHeaderID, out t_BigID FactorySeriesID, t_BigID ParentFactorySeriesID, 
                               t_BigID DoorStructSeriesID, t_nDesc FactorySeriesName, t_Status ItemType)
        {
            FactorySeriesInserter insertContext = new FactorySeriesInserter();
            insertContext.OwnerBll = this;
            insertContext.SeriesDescription = FactorySeriesName;
            insertContext.SeriesGroupId = ParentFactorySeriesID;
            insertContext.SeriesTypeId = DoorStructSeriesID;
            insertContext.SeriesStatus = ItemType;

            ItemNCodeID = new t_BigID();       
            BOMDoorHeaderID = new t_BigID();
            FactorySeriesID = new t_BigID();

            insertContext.NewFactorySeriesId = new t_BigID();
            insertContext.HeaderRefId = new t_BigID();
            insertContext.FactorySeriesId = new t_BigID();
            // A factory-series business object from the SL module is created per call and used by
            // InsertFactorySeries.
            insertContext.SeriesService = (IBLLSLFactorySeries)BLLCreate.CreateBObj((int)BLLIndex_SL.FactorySeries);

            DBHelper.ExecInTransDelegate transOne = new DBHelper.ExecInTransDelegate(insertContext.InsertFactorySeries);
            RunInTrans(args,transOne);

            // Which context field feeds which out parameter follows these assignments, not the
            // field names: BOMDoorHeaderID takes FactorySeriesId, and ItemNCodeID takes
            // HeaderRefId.
            FactorySeriesID.Value = insertContext.NewFactorySeriesId.Value;
            BOMDoorHeaderID.Value = insertContext.FactorySeriesId.Value;
            ItemNCodeID.Value = insertContext.HeaderRefId.Value;
        }

        #endregion

        #region 复制玻璃
        /// <summary>
        /// Copies the source factory series under the new name in one transaction and returns the
        /// ids created for the copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CopyItemGlass( DALExecuteArgs args, out t_BigID ItemNCodeID, out t_BigID BOMDoorHeaderID,  out t_BigID FactorySeriesID, t_BigID CopyFromItemNCodeID,
                                                   t_BigID CopyFromBOMDoorHeaderID, t_BigID CopyFromFactorySeriesID, t_nDesc FactorySeriesName)
        {
            CopyItemGlassState copyContext = new CopyItemGlassState();
            copyContext.OwnerBll = this;
            copyContext.SeriesId = CopyFromFactorySeriesID;
            copyContext.SeriesDescription = FactorySeriesName;
            copyContext.HeaderSeriesId = CopyFromBOMDoorHeaderID;
            copyContext.ParentId = CopyFromItemNCodeID;

            ItemNCodeID = new t_BigID();
            BOMDoorHeaderID = new t_BigID();
            FactorySeriesID = new t_BigID();

            copyContext.NewSeriesId = new t_BigID();
            copyContext.ItemId = new t_BigID();
            copyContext.FactorySeriesId = new t_BigID();
            copyContext.SeriesService = (IBLLSLFactorySeries)BLLCreate.CreateBObj((int)BLLIndex_SL.FactorySeries);

            DBHelper.ExecInTransDelegate transOne = new DBHelper.ExecInTransDelegate(copyContext.CopyFactorySeries);
            RunInTrans(args,transOne);

            // Same cross mapping as InsertItemGlass, read after the transaction has filled the
            // context.
            FactorySeriesID.Value = copyContext.NewSeriesId.Value;
            BOMDoorHeaderID.Value = copyContext.FactorySeriesId.Value;
            ItemNCodeID.Value = copyContext.ItemId.Value;
        }
        #endregion

        #region 删除明细产品系列
        /// <summary>
        /// Looks up the header and series ids for the item, then runs DeleteFactorySeries in a
        /// transaction with those ids.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void DeleteItemGlass(DALExecuteArgs args, t_BigID ItemNCodeID)
        {
            DeleteItemGlassState deleteContext = new DeleteItemGlassState();
            deleteContext.OwnerBll = this;
            deleteContext.LoginArgs = args;
            deleteContext.DeleteId = new t_BigID();
            deleteContext.SeriesId = new t_BigID();

            using (DataTable tblBom = (DataTable)mMMBOMDoorHeaderAndPram.GetItemInfo(deleteContext.LoginArgs,ItemNCodeID)) //这是用以判断明细系列是否存在BOM表身的情况
            {
                // With no matching row, DeleteId and SeriesId stay as new, empty t_BigID values
                // when the delete runs.
                if (tblBom.Rows.Count > 0)   //明细产品系列存在BOM表身的情况下需对数据进行完全的删除
                {
                    deleteContext.DeleteId.SetValueWithObject(tblBom.Rows[0]["BOMDoorHeaderID"]);
                    deleteContext.SeriesId.SetValueWithObject(tblBom.Rows[0]["FactorySeriesID"]);
                }
            }

            deleteContext.SeriesService = (IBLLSLFactorySeries)BLLCreate.CreateBObj((int)BLLIndex_SL.FactorySeries);

            DBHelper.ExecInTransDelegate transTwo = new DBHelper.ExecInTransDelegate(deleteContext.DeleteFactorySeries);
            RunInTrans(deleteContext.LoginArgs,transTwo);
        }

        #endregion

        #region 型材显示明细信息，修改显示系列名称
         /// <summary>
         /// Renames a detail series after a duplicate-name check, without a RunInTrans wrapper.
         /// </summary>
         [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateItemGlass( DALExecuteArgs args, t_BigID ItemNCodeID, t_nDesc ItemNCodeName)
        {
            t_BigID BOMDoorHeaderID = new t_BigID();
            t_BigID FactorySeriesID = new t_BigID();

            using (DataTable tblBom = (DataTable)mMMBOMDoorHeaderAndPram.GetItemInfo(args,ItemNCodeID)) //这是用以判断明细系列是否存在BOM表身的情况
            {
                // With no row, FactorySeriesID stays empty and is passed as such to
                // UpdateFactoryName.
                if (tblBom.Rows.Count > 0)   //明细产品系列存在BOM表身的情况下需改变产品系列和门窗明细系列名称
                {
                    BOMDoorHeaderID.SetValueWithObject(tblBom.Rows[0]["BOMDoorHeaderID"]);
                    FactorySeriesID.SetValueWithObject(tblBom.Rows[0]["FactorySeriesID"]);
                }
            }

            // A name that VerifyFactoryName reports as taken stops the call before any update.
            if (mMMBOMDoorHeaderAndPram.VerifyFactoryName(args, ItemNCodeID, ItemNCodeName))
            {
                throw new Exception("该系列名称已存在！");
            }
            else
            {
                mMMBOMDoorHeaderAndPram.UpdateFactoryName(args, ItemNCodeID, FactorySeriesID, ItemNCodeName);
            }

        }
        #endregion

        #endregion


        #region 型材窗相关信息表

        #region 型材显示明细信息

        /// <summary>
        /// Creates a window factory series in one transaction and returns its new id. The optional
        /// parameter group is read beforehand and laid out for the editor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InsertWindow(DALExecuteArgs args,out t_BigID FactorySeriesID, t_nDesc FactorySeriesName, t_BigID DoorStructSeriesID, t_Status MaterialSeriesType, t_Status PullDoorType, t_Status PushTrackType, t_BigID WPFactorySeriesID, 
                               t_BigID FactorySeriesLevelID,t_BigID RefFactorySeriesID,t_BigID DoorParmGroupHeaderID)
        {
            BindingHelpers seriesContext = new BindingHelpers();
            seriesContext.OwnerBll = this;
            seriesContext.SeriesDescription = FactorySeriesName;
            seriesContext.ParentId = DoorStructSeriesID;
            seriesContext.ActiveStatus = MaterialSeriesType;
            seriesContext.PublishStatus = PullDoorType;
            seriesContext.ReviewStatus = PushTrackType;
            seriesContext.GroupId = FactorySeriesLevelID;
            seriesContext.VersionId = RefFactorySeriesID;
            seriesContext.ItemRefId = DoorParmGroupHeaderID;

            FactorySeriesID = new t_BigID();

            seriesContext.SeriesId = new t_BigID();
            seriesContext.HeaderRefId = new t_BigID();
            seriesContext.ParmRows = null;
            seriesContext.WpSeriesService = (IBLLWPFactorySeries)BLLCreate.CreateBObj((int)BLLIndex_WP.FactorySeries);
            // Status is 40 when DoorStructSeriesID is 3 and 30 otherwise. A null id compares
            // unequal, so it also gives 30.
            seriesContext.SeriesStatus = new t_Status((object)((seriesContext.ParentId.Value == 3) ? 40 : 30));

            using (DataTable tblSeries = (DataTable)mMMBOMDoorHeaderAndPram.DALMMBOMDoorHeaderAndPram_GetNCodeItemID4WindowLevel(args, seriesContext.GroupId, seriesContext.ParentId))
            {
                // Only the first row's NCodeItemID is used; with no rows HeaderRefId stays empty.
                if (tblSeries.Rows.Count > 0)
                {
                    seriesContext.HeaderRefId.SetValueWithObject((object)Convert.ToInt64(tblSeries.Rows[0]["NCodeItemID"]));
                }
            }

            // ParmRows stays null when no parameter group header id is given.
            if (seriesContext.ItemRefId.Value.HasValue)
            {
                IDALMMBOMDoorParmGoupDetail parmGroupDetail = (IDALMMBOMDoorParmGoupDetail)CreateDoorParmGroupDetailDal();
                seriesContext.ParmRows = (DataTable)InvokeGetParmGroupDetail(parmGroupDetail, args, seriesContext.ItemRefId);

                if (seriesContext.ParmRows.Rows.Count > 0)
                {
                    int editorRow = 0;
                    int rowCount = seriesContext.ParmRows.Rows.Count;

                    // Rows fill an editor grid two per line, at columns 0 and 2, and the line
                    // advances after each odd index. Five rows give (0,0), (0,2), (1,0), (1,2),
                    // (2,0).
                    for (int i = 0; i < rowCount; i++)
                    {
                        DataRow row = seriesContext.ParmRows.Rows[i];

                        if (i % 2 == 1)
                        {
                            row["EditorRow"] = editorRow;
                            row["EditorColumn"] = 2;
                            editorRow++;
                        }
                        else
                        {
                            row["EditorRow"] = editorRow;
                            row["EditorColumn"] = 0;
                        }
                    }
                }
            }

            DBHelper.ExecInTransDelegate transOne = new DBHelper.ExecInTransDelegate(seriesContext.SaveWpFactorySeries);

            // SaveWpFactorySeries reads everything prepared above from the context, and it sets
            // SeriesId, which is copied out afterwards.
            RunInTrans(args,transOne);

            FactorySeriesID.Value = seriesContext.SeriesId.Value;
        }

        #endregion

        #endregion
    }
}
