/*
 * Adds two private steps of formula evaluation to the partial class. FormulaSpecial reads one
 * detail row of flags, formulas and names. It also parses the JSON in the node's DoorInfoJson
 * column into Leaf and Fan tables and merges the parameters that QueryDoorFormulaParms returns
 * into the shared collections dfb, dfc, dfd, dfe and dff. It then calls GatherInfoIns4 once for
 * each enabled item or row. SortMultiFormula moves codes from a pending list into an ordered list
 * in repeated passes, so that each code follows the codes it depends on, and after a bounded
 * number of passes it turns any leftovers into empty-valued parameters. Neither method returns a
 * value: both work by changing instance collections and the lists the caller passes in.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ZENROVIO.Base;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Web.Script.Serialization;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 物理层：工施节点明细解析公式科目下框
    /// </summary>
    public partial class BLLSMInvoiceDetailWPSubject : BLLObjectBase, ZENROVIO.IBLLWP.IBLLSMInvoiceDetailWPSubject
    {
        /// <summary>
        /// 过程：根据先需要解析本户里体还需要解析子户里体的特殊公式
        /// </summary>
        /// <param name="e">执行行为源数据</param>
        /// <param name="subject">当前科目</param>
        /// <param name="sAreaID">当前科目节点细部ID</param>
        /// <param name="asAreaID">当前科目节点细部ID</param>
        /// <param name="by">节点信息</param>
        /// <param name="rowGatherMode">汇总方式</param>
        /// <param name="hasunit">是否是整户</param>
        /// <param name="orderclass">序类型</param>
        /// <param name="orderno">序号</param>
        /// <param name="areasubjectparentid">细部明细父ID</param>
        /// <param name="maxOrderNo">最大节点序ID</param>
        /// <param name="desc">描述</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FormulaSpecial(ZENROVIO.DALProfile.DALExecuteArgs e, t_BigID subject, t_BigID sAreaID, t_BigID asAreaID, DataTable by, Boolean hasunit, t_Status orderclass, string orderno,
          int rowGatherMode, t_BigID maxOrderNo, t_BigID areasubjectparentid, t_nDesc desc)
        {
            // Stays false unless the gate below reads the column; at the end it decides whether
            // the material item is named with the caller's desc or with a fixed text.
            bool useMaterial4Combo = false;
            long? id = maxOrderNo.Value;
            // The gate only applies when maxOrderNo is non-zero, rowGatherMode is 3 and orderno is
            // non-empty; otherwise the method goes on whatever the flag is. A null Value compares
            // as not equal to 0L, so it passes this test. Example: rowGatherMode 3, orderno "1"
            // and a false flag make the method return before adding anything.
            if ((id != 0L) && (rowGatherMode == 3) && (orderno != ""))
            {
                DataTable invoiceDetailWP = this.dew.QueryInvoiceDetailWP(e, maxOrderNo);
                // A DBNull in UseMaterial4Combo counts as false. Only the first returned row is
                // read.
                useMaterial4Combo = invoiceDetailWP.Rows[0]["UseMaterial4Combo"] == DBNull.Value ? false : TSConvertExt.ToBool(invoiceDetailWP.Rows[0]["UseMaterial4Combo"]);
                if (!useMaterial4Combo)
                {
                    return;
                }
            }
            // The finally block at the end disposes this table, so each early return below still
            // releases it.
            DataTable batch = this.dew.QueryAreaSubJectNode(e, sAreaID);
            try
            {
                // With no node row, or a null DoorInfoJson, there is nothing to parse, and the
                // method adds no items.
                if (batch.Rows.Count < 1)
                {
                    return;
                }
                if (batch.Rows[0]["DoorInfoJson"] == DBNull.Value)
                {
                    return;
                }
                // The detail row is read by asAreaID, not by sAreaID; only its first row supplies
                // the settings below.
                DataTable batch1 = this.dew.QueryInvoiceDetailWP(e, asAreaID);
                if (batch1.Rows.Count < 1)
                {
                    return;
                }
                DataRow dRow = batch1.Rows[0];
                // Each Z_ code is registered with its type only when it is absent, so repeated
                // calls don't throw on a duplicate key and keep a type that is already set. Six
                // codes are SDouble and two are Str2000.
                if (!this.dff.ContainsKey("Z_SJ"))
                    this.dff.Add("Z_SJ", (int)WPFormula.DBType.SDouble);
                if (!this.dff.ContainsKey("Z_JJ"))
                    this.dff.Add("Z_JJ", (int)WPFormula.DBType.SDouble);
                if (!this.dff.ContainsKey("Z_DJ"))
                    this.dff.Add("Z_DJ", (int)WPFormula.DBType.SDouble);
                if (!this.dff.ContainsKey("Z_ZK"))
                    this.dff.Add("Z_ZK", (int)WPFormula.DBType.SDouble);
                if (!this.dff.ContainsKey("Z_BZ"))
                    this.dff.Add("Z_BZ", (int)WPFormula.DBType.Str2000);
                if (!this.dff.ContainsKey("Z_IA1"))
                    this.dff.Add("Z_IA1", (int)WPFormula.DBType.SDouble);
                if (!this.dff.ContainsKey("Z_IA2"))
                    this.dff.Add("Z_IA2", (int)WPFormula.DBType.SDouble);
                if (!this.dff.ContainsKey("Z_IA4"))
                    this.dff.Add("Z_IA4", (int)WPFormula.DBType.Str2000);
                // Each following block reads one column into a typed holder; a DBNull leaves the
                // default (flag 0, empty formula or empty name), so a null flag column disables
                // its item.
                t_Bool parm_MJBJ_A = new t_Bool(0);
                if (dRow["UseTotalArea"] != DBNull.Value)
                {
                    parm_MJBJ_A.SetValueWithObject(dRow["UseTotalArea"]);
                }
                t_Formula parm_MJBJ_A_JG = new t_Formula("");
                if (dRow["TotalAreaPriceFormula"] != DBNull.Value)
                {
                    parm_MJBJ_A_JG.SetValueWithObject(dRow["TotalAreaPriceFormula"]);
                }
                t_Formula parm_MJBJ_A_SL = new t_Formula("");
                if (dRow["TotalAreaQtyFormula"] != DBNull.Value)
                {
                    parm_MJBJ_A_SL.SetValueWithObject(dRow["TotalAreaQtyFormula"]);
                }
                t_Bool parm_HDSL_A = new t_Bool(0);
                if (dRow["UseActivity"] != DBNull.Value)
                {
                    parm_HDSL_A.SetValueWithObject(dRow["UseActivity"]);
                }
                t_Bool parm_Qty_SF_C = new t_Bool(0);
                if (dRow["UseFanQty"] != DBNull.Value)
                {
                    parm_Qty_SF_C.SetValueWithObject(dRow["UseFanQty"]);
                }
                t_Formula parm_SFDJ_A = new t_Formula("");
                if (dRow["FanPrice"] != DBNull.Value)
                {
                    parm_SFDJ_A.SetValueWithObject(dRow["FanPrice"]);
                }
                t_Bool parm_UseSingleFanArea = new t_Bool(0);
                if (dRow["UseSingleFanArea"] != DBNull.Value)
                {
                    parm_UseSingleFanArea.SetValueWithObject(dRow["UseSingleFanArea"]);
                }
                t_Formula parm_SingleFanAreaPrice = new t_Formula("");
                if (dRow["FanSingleAreaPriceFormula"] != DBNull.Value)
                {
                    parm_SingleFanAreaPrice.SetValueWithObject(dRow["FanSingleAreaPriceFormula"]);
                }
                t_Formula parm_SingleFanAreaQty = new t_Formula("");
                if (dRow["FanSingleAreaQtyFormula"] != DBNull.Value)
                {
                    parm_SingleFanAreaQty.SetValueWithObject(dRow["FanSingleAreaQtyFormula"]);
                }
                t_Bool parm_HDMJ_A = new t_Bool(0);
                if (dRow["UseActivityArea"] != DBNull.Value)
                {
                    parm_HDMJ_A.SetValueWithObject(dRow["UseActivityArea"]);
                }
                t_Formula parm_HDMJBJ_A = new t_Formula("");
                if (dRow["ActivityAreaPriceFormula"] != DBNull.Value)
                {
                    parm_HDMJBJ_A.SetValueWithObject(dRow["ActivityAreaPriceFormula"]);
                }
                t_Formula parm_HDMJSL_A = new t_Formula("");
                if (dRow["ActivityAreaQtyFormula"] != DBNull.Value)
                {
                    parm_HDMJSL_A.SetValueWithObject(dRow["ActivityAreaQtyFormula"]);
                }
                t_Bool parm_Qty_ZLDS_C = new t_Bool(0);
                if (dRow["UseFixed"] != DBNull.Value)
                {
                    parm_Qty_ZLDS_C.SetValueWithObject(dRow["UseFixed"]);
                }
                t_Bool parm_Qty_ZLDS_ZM = new t_Bool(0);
                if (dRow["UseFixedQty"] != DBNull.Value)
                {
                    parm_Qty_ZLDS_ZM.SetValueWithObject(dRow["UseFixedQty"]);
                }
                t_Formula parm_ZLJJ_C = new t_Formula("");
                if (dRow["FixedPrice"] != DBNull.Value)
                {
                    parm_ZLJJ_C.SetValueWithObject(dRow["FixedPrice"]);
                }
                t_Bool parm_UseSingleFixed = new t_Bool(0);
                if (dRow["UseSingleFixedArea"] != DBNull.Value)
                {
                    parm_UseSingleFixed.SetValueWithObject(dRow["UseSingleFixedArea"]);
                }
                t_Formula parm_SingleFixedPrice = new t_Formula("");
                if (dRow["FixedSingleAreaPriceFormula"] != DBNull.Value)
                {
                    parm_SingleFixedPrice.SetValueWithObject(dRow["FixedSingleAreaPriceFormula"]);
                }
                t_Formula parm_SingleFixedQty = new t_Formula("");
                if (dRow["FixedSingleAreaQtyFormula"] != DBNull.Value)
                {
                    parm_SingleFixedQty.SetValueWithObject(dRow["FixedSingleAreaQtyFormula"]);
                }
                t_Bool parm_Qty_ZLDSMJ = new t_Bool(0);
                if (dRow["UseFixedArea"] != DBNull.Value)
                {
                    parm_Qty_ZLDSMJ.SetValueWithObject(dRow["UseFixedArea"]);
                }
                t_Formula parm_ZLMJBJ_C = new t_Formula("");
                if (dRow["FixedAreaPriceFormula"] != DBNull.Value)
                {
                    parm_ZLMJBJ_C.SetValueWithObject(dRow["FixedAreaPriceFormula"]);
                }
                t_Formula parm_ZLMJZM = new t_Formula("");
                if (dRow["FixedAreaQtyFormula"] != DBNull.Value)
                {
                    parm_ZLMJZM.SetValueWithObject(dRow["FixedAreaQtyFormula"]);
                }
                t_Bool parm_ZZCBJFS = new t_Bool(0);
                if (dRow["UseMaterialPrice"] != DBNull.Value)
                {
                    parm_ZZCBJFS.SetValueWithObject(dRow["UseMaterialPrice"]);
                }
                t_Formula parm_CLJG = new t_Formula("");
                if (dRow["MaterialPriceFormula"] != DBNull.Value)
                {
                    parm_CLJG.SetValueWithObject(dRow["MaterialPriceFormula"]);
                }
                t_Formula parm_CLMJ = new t_Formula("");
                if (dRow["MaterialAreaFormula"] != DBNull.Value)
                {
                    parm_CLMJ.SetValueWithObject(dRow["MaterialAreaFormula"]);
                }
                t_nDesc parm_MJ_A = new t_nDesc("");
                if (dRow["TotalAreaName"] != DBNull.Value)
                {
                    parm_MJ_A.SetValueWithObject(dRow["TotalAreaName"]);
                }
                t_nDesc parm_SF_C = new t_nDesc("");
                if (dRow["FanQtyName"] != DBNull.Value)
                {
                    parm_SF_C.SetValueWithObject(dRow["FanQtyName"]);
                }
                t_nDesc parm_ZJC_C = new t_nDesc("");
                if (dRow["SingleFanAreaName"] != DBNull.Value)
                {
                    parm_ZJC_C.SetValueWithObject(dRow["SingleFanAreaName"]);
                }
                t_nDesc parm_HDMJMC_A = new t_nDesc("");
                if (dRow["ActivityAreaName"] != DBNull.Value)
                {
                    parm_HDMJMC_A.SetValueWithObject(dRow["ActivityAreaName"]);
                }
                t_nDesc parm_ZM_C = new t_nDesc("");
                if (dRow["FixedQtyName"] != DBNull.Value)
                {
                    parm_ZM_C.SetValueWithObject(dRow["FixedQtyName"]);
                }
                t_nDesc parm_ZLC_C = new t_nDesc("");
                if (dRow["SingleFixedAreaName"] != DBNull.Value)
                {
                    parm_ZLC_C.SetValueWithObject(dRow["SingleFixedAreaName"]);
                }
                t_nDesc parm_ZLMJ_C = new t_nDesc("");
                if (dRow["FixedAreaName"] != DBNull.Value)
                {
                    parm_ZLMJ_C.SetValueWithObject(dRow["FixedAreaName"]);
                }
                // The parsed DataSet must contain tables named Leaf and Fan; the Tables indexer
                // gives null for a missing name, and the Rows accesses below need both tables.
                DataSet ds = TSConvertExt.ToDataSet(batch.Rows[0]["DoorInfoJson"] == DBNull.Value ? "" : batch.Rows[0]["DoorInfoJson"].ToString());
                DataTable dtLeaf = ds.Tables["Leaf"];
                DataTable dtFan = ds.Tables["Fan"];
                List<DataRow> drLeafList = new List<DataRow>();
                if (dtLeaf.Rows.Count > 0)
                {
                    // An empty orderno takes every leaf row; otherwise only rows whose FrameN
                    // equals orderno are taken. Single quotes are doubled for the Select filter
                    // syntax, so "A'1" becomes FrameN = 'A''1'.
                    if (orderno == "")
                    {
                        drLeafList = dtLeaf.Rows.OfType<DataRow>().ToList();
                    }
                    else
                    {
                        drLeafList = dtLeaf.Select(string.Format("FrameN = '{0}'", (orderno ?? "").Replace("'", "''"))).ToList();
                    }
                }
                List<DataRow> drFanList = new List<DataRow>();
                DataRow[] drTempFanChilds;
                if (dtFan.Rows.Count > 0)
                {
                    // For each chosen leaf, fan rows with the same LeafName and FMode 0 are
                    // collected. Except drops rows already in the list, so a fan matched by two
                    // leaves that share a name is added only once.
                    foreach (DataRow frameNdr in drLeafList)
                    {
                        string leafName = frameNdr["LeafName"].ToString();
                        drTempFanChilds = dtFan.Select(string.Format("LeafName = '{0}' and FMode = 0", leafName.Replace("'", "''")));
                        if (drTempFanChilds.Count() > 0)
                        {
                            drFanList.AddRange(drTempFanChilds.Except(drFanList).ToList());
                        }
                    }
                }
                // Each returned parameter row is merged into the parallel lists dfb, dfc and dfd,
                // which are matched by position, and into the dictionaries dfe and dff, which are
                // keyed by code.
                IEnumerator dse = this.QueryDoorFormulaParms(ds, orderno).Rows.GetEnumerator();
                try
                {
                    while (dse.MoveNext())
                    {
                        DataRow dr = (DataRow)dse.Current;
                        int parmdbtype = TSConvertExt.ToInt(dr["ParmDBType"]);
                        string parmcode = dr["ParmCode"].ToString();
                        string parmvalue = dr["ParmValue"].ToString();
                        int rowIndex = -1;
                        // rowIndex stays -1 when the code is new, and that chooses the append
                        // branch.
                        if (dfc.Contains(parmcode))
                        {
                            rowIndex = dfc.IndexOf(parmcode);
                        }
                        if (rowIndex >= 0)
                        {
                            // An existing code is overwritten at the same position in all three
                            // lists, so their indexes stay aligned. Remove followed by Add
                            // replaces each dictionary entry without throwing on the existing key.
                            dfb[rowIndex] = parmdbtype;
                            dfc[rowIndex] = parmcode;
                            dfd[rowIndex] = parmvalue;
                            dfe.Remove(parmcode);
                            dfe.Add(parmcode, parmvalue);
                            dff.Remove(parmcode);
                            dff.Add(parmcode, parmdbtype);
                        }
                        else
                        {
                            // A new code is appended to all three lists together, so it gets the
                            // same index in each.
                            dfb.Add(parmdbtype);
                            dfc.Add(parmcode);
                            dfd.Add(parmvalue);
                            dfe.Add(parmcode, parmvalue);
                            dff.Add(parmcode, parmdbtype);
                        }
                    }
                }
                finally
                {
                    // Disposes the enumerator when it implements IDisposable, as a foreach loop
                    // would.
                    IDisposable disposable1 = dse as IDisposable;
                    if (disposable1 != null)
                    {
                        disposable1.Dispose();
                    }
                }
                // Both tables are read once here and passed unchanged to every GatherInfoIns4 call
                // below.
                DataTable invoiceWP = this.dew.QueryInvoiceWP(e, asAreaID);
                DataTable totalInvoiceWP = this.dex.QueryTotalInvoiceWP(e, asAreaID, new t_Status(0));
                //体面积部件
                if (TSConvertExt.ToBool(parm_MJBJ_A.Value))
                {
                    // Each GatherInfoIns4 call passes a price formula, a quantity (formula or
                    // count), an integer passed as given, a name holder and a unit label. Empty
                    // leaf and fan names mean the item is not tied to one leaf.
                    GatherInfoIns4(e, subject, sAreaID, ds, by, "", "", orderno, parm_MJBJ_A_JG.Value, parm_MJBJ_A_SL.Value, 1, invoiceWP, totalInvoiceWP, parm_MJ_A, areasubjectparentid, "㎡");
                }
                //活动数量部件
                if (TSConvertExt.ToBool(parm_HDSL_A.Value))
                {
                    // Counts the collected fan rows. drFanList only holds FMode 0 rows, so this
                    // ends equal to drFanList.Count. Example: two leaves with 2 and 1 such fans
                    // give 3, passed on as "3".
                    int parm_Qty_HDSL = 0;
                    foreach (DataRow child in drFanList)
                    {
                        string fLeafName = child["LeafName"].ToString();
                        string fFanName = child["FanName"].ToString();

                        if (child["FMode"].ToInt32NotNull() == 0)
                        {
                            parm_Qty_HDSL = parm_Qty_HDSL + 1;
                        }
                        // With the single-fan-area flag set, one item is added per fan row,
                        // carrying that row's leaf and fan names.
                        if (TSConvertExt.ToBool(parm_UseSingleFanArea.Value))
                        {
                            GatherInfoIns4(e, subject, sAreaID, ds, by, fLeafName, fFanName, orderno, parm_SingleFanAreaPrice.Value, parm_SingleFanAreaQty.Value, 7, invoiceWP, totalInvoiceWP, parm_ZJC_C, areasubjectparentid, "㎡");
                        }
                    }

                    if (TSConvertExt.ToBool(parm_Qty_SF_C.Value))
                    {
                        // The count, not a formula, goes in the quantity position. It is only
                        // final after the loop above, so this call must come after it.
                        GatherInfoIns4(e, subject, sAreaID, ds, by, "", "", orderno, parm_SFDJ_A.Value, parm_Qty_HDSL.ToString(), 6, invoiceWP, totalInvoiceWP, parm_SF_C, areasubjectparentid, "扇");
                    }

                    if (TSConvertExt.ToBool(parm_HDMJ_A.Value))
                    {
                        // The activity-area item needs UseActivity as well as its own flag, but it
                        // does not use the fan count.
                        GatherInfoIns4(e, subject, sAreaID, ds, by, "", "", orderno, parm_HDMJBJ_A.Value, parm_HDMJSL_A.Value, 5, invoiceWP, totalInvoiceWP, parm_HDMJMC_A, areasubjectparentid, "㎡");
                    }
                }
                // This block is independent of the UseActivity block; both, either or neither can
                // run.
                if (TSConvertExt.ToBool(parm_Qty_ZLDS_C.Value))
                {
                    int parm_Qty_ZLDS = 0;
                    foreach (DataRow child in drLeafList)
                    {
                        string fLeafName = child["LeafName"].ToString();
                        // Only leaf names containing an upper-case "F" are counted, because
                        // Contains is case-sensitive. Example: "F1", "M1", "F2" give a count of 2.
                        if (!fLeafName.Contains("F"))
                        {
                            continue;
                        }
                        parm_Qty_ZLDS = parm_Qty_ZLDS + 1;
                        if (TSConvertExt.ToBool(parm_UseSingleFixed.Value))
                        {
                            GatherInfoIns4(e, subject, sAreaID, ds, by, fLeafName, "", orderno, parm_SingleFixedPrice.Value, parm_SingleFixedQty.Value, 4, invoiceWP, totalInvoiceWP, parm_ZLC_C, areasubjectparentid, "㎡");
                        }
                    }

                    if (TSConvertExt.ToBool(parm_Qty_ZLDS_ZM.Value))
                    {
                        // As with the fan count, the leaf count is passed as the quantity string
                        // and must come after the loop.
                        GatherInfoIns4(e, subject, sAreaID, ds, by, "", "", orderno, parm_ZLJJ_C.Value, parm_Qty_ZLDS.ToString(), 3, invoiceWP, totalInvoiceWP, parm_ZM_C, areasubjectparentid, "个");
                    }

                    if (TSConvertExt.ToBool(parm_Qty_ZLDSMJ.Value))
                    {
                        GatherInfoIns4(e, subject, sAreaID, ds, by, "", "", orderno, parm_ZLMJBJ_C.Value, parm_ZLMJZM.Value, 2, invoiceWP, totalInvoiceWP, parm_ZLMJ_C, areasubjectparentid, "㎡");
                    }
                }
                if (TSConvertExt.ToBool(parm_ZZCBJFS.Value))
                {
                    // The default name means "minimum pricing area".
                    t_nDesc itemdesc = new t_nDesc("最小计价面积");
                    if (useMaterial4Combo)
                    {
                        // useMaterial4Combo can only be true when the gate at the top found the
                        // flag set, and in that case the caller's desc names the item instead.
                        itemdesc = desc;
                    }
                    GatherInfoIns4(e, subject, sAreaID, ds, by, "", "", orderno, parm_CLJG.Value, parm_CLMJ.Value, 8, invoiceWP, totalInvoiceWP, itemdesc, areasubjectparentid, "㎡");
                }
            }
            finally
            {
                if (batch != null)
                {
                    batch.Dispose();
                }
            }
        }

        /// <summary>
        /// 过程：把请求添加到计算类中并把关系存储起来给后续排序
        /// </summary>
        /// <param name="e">执行行为源数据</param>
        /// <param name="upDesc">当前科目</param>
        /// <param name="s">按先后顺序同时没有依赖的简单公式</param>
        /// <param name="as">等待检查依赖的复杂公式</param>
        /// <param name="by">等待检查依赖的复杂公式　描述</param>
        /// <param name="do">key--公式编码 value 公式解释</param>
        /// <param name="if">key--公式参数编码  value 参数类型</param>
        /// <param name="in">已存在的参数编码</param>
        /// <param name="is">参数值</param>
        /// <param name="on">参数类型</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SortMultiFormula(ZENROVIO.DALProfile.DALExecuteArgs e, t_BigID upDesc, List<string> s, List<string> @as, List<string> by,
            Dictionary<string, string> @do, Dictionary<string, int> @if, List<string> @in, List<string> @is, List<int> on)
        {
            // Maps each pending code to its dependency list; it is built once, so the passes below
            // don't compute dependencies again.
            Dictionary<string, List<string>> relateRelation = new Dictionary<string, List<string>>();

            // ci is taken before the loop. @as and by are read at the same index, so by must be at
            // least as long as @as.
            for (int ii = 0, ci = @as.Count; ii < ci; ii++)
            {
                string resultDesc = "";
                string parmSubjectCode = @as[ii];
                List<string> relateParms = new List<string>();
                // For a code held in dez, the stored list in dfa is reused and by[ii] is kept as
                // the description. Otherwise GetFormulaRelateParm returns the list and sets the
                // description through its out parameter, receiving @in and @as.
                if (this.dez.Contains(parmSubjectCode))
                {
                    relateParms = this.dfa[parmSubjectCode];
                    resultDesc = by[ii];
                }
                else
                {
                    relateParms = this.GetFormulaRelateParm(parmSubjectCode, by[ii], out resultDesc, @in, @as);
                }

                // Dictionary.Add throws ArgumentException if the code is already in @do or appears
                // twice in @as.
                @do.Add(parmSubjectCode, resultDesc);
                relateRelation.Add(parmSubjectCode, relateParms);
            }


            // The starting number of pending codes limits how many passes run before giving up.
            int parmcount = @as.Count;
            int loopCount = 0;
            while (@as.Count > 0)
            {
                // In each pass, a code is ready when every dependency is in s or in @in. After
                // RemoveAt, i-- makes sure the item that shifted into slot i is still checked. A
                // code moved earlier in the same pass already counts for codes later in that pass.
                for (int i = 0; i < @as.Count; i++)
                {
                    List<string> parmTempGx = relateRelation[@as[i]];
                    bool canAdd = true;
                    //把所有依赖项都检查一遍如果所有依赖项都存在参数字典后就可以放到公式变量中
                    foreach (string gx in parmTempGx)
                    {
                        // Only the dependency is upper-cased, not the list entries, so a match
                        // needs s and @in to hold upper-case codes. Example: A needs B, and B
                        // needs X, which is in @in. In pass 1, A waits and B moves; in pass 2, A
                        // moves, giving s = [.., B, A].
                        if (!s.Contains(gx.ToUpper()) && !@in.Contains(gx.ToUpper()))
                        {
                            canAdd = false;
                        }
                    }

                    if (canAdd)
                    {
                        s.Add(@as[i]);
                        @as.RemoveAt(i);
                        i--;
                    }
                }

                loopCount = loopCount + 1;

                // After more passes than the starting count, any codes still pending (for example
                // A needs B and B needs A; with parmcount 2, the third pass ends it) are appended
                // to @in with an empty value in @is and their type from @if in on, so the three
                // lists grow together. @if must hold each such code, or its indexer throws
                // KeyNotFoundException.
                if (loopCount > parmcount && @as.Count > 0)
                {
                    foreach (string item in @as)
                    {
                        @in.Add(item);
                        @is.Add("");
                        on.Add(@if[item]);
                    }
                    break;
                }
            }
        }

    }
}
