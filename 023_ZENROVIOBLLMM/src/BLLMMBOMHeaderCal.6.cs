/*
 * Finds which parameter and formula codes a door BOM header's formulas refer to, and turns the
 * header's special SN formulas into seven component quantities. Both GetRelateFormulaPiece
 * overloads build one upper-case lookup list from the passed parameters and calculated formula
 * codes. Each part-attribute formula and each component SN formula is then run through
 * GetFormulaRelateParm under a label naming its attribute or component, and the codes it returns
 * are gathered. The longer overload also pulls in detail rows and SN formulas from related door
 * headers, found by item name and by window frames linked to the invoice detail. Both overloads
 * then widen the result with CollectDependentParms, which follows dictFormulaParm recursively so
 * that codes used inside referenced formulas are added as well. CalSNFormula has mMMBOMHeaderCal
 * evaluate the SP formulas, scales the results by QtyMultiplier, and for SpecialHeaderID applies
 * special quantities and the IsDefaultOne fallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IDALMM;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLMM;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;
using ZENROVIO.IBLLBL;
using ZENROVIO.IBLLWP;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLPT;
using ZENROVIO.IBLLSL;
using ZENROVIO.DBWork;

namespace ZENROVIO.BLLMM
{
    public partial class BLLMMBOMHeaderCal : BLLObjectBase, IBLLMMBOMHeaderCal
    {
        /// <summary>
        /// 根据BOMHeader上的相关公式，查找出所有关联的公式代码
        /// </summary>
        /// <param name="BOMDoorHeaderID"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetRelateFormulaPiece(DALExecuteArgs args, t_BigID BOMDoorHeaderID, List<string> lstParms, List<string> lisCodeCal, Dictionary<string, string> dictFormulaParm)
        {
            // The door-calculation data object is created fresh by the DataOpeartion factory on
            // each call, so nothing fetched through it is kept between calls.
            IDALMMBOMDoorCal mMMBOMDoorCal = DataOpeartion.CreateMMBOMDoorCal();

            //取得以构件为单位的设计中用到的公式
            List<string> lstRelateCode = new List<string>();
            // Parameter codes and calculated formula codes are merged into one upper-case list
            // that every GetFormulaRelateParm call below searches against; for example, lstParms
            // ["w"] and lisCodeCal ["=A"] give ["W", "=A"]. A null entry in either list would
            // throw at ToUpper.
            foreach (string sParm in lstParms)
            {
                lstRelateCode.Add(sParm.ToUpper());
            }
            foreach (string sCode in lisCodeCal)
            {
                lstRelateCode.Add(sCode.ToUpper());
            }
            // Collects every code returned by the scans below, upper-cased; the same code can
            // appear more than once when several formulas use it.
            List<string> lstFormula = new List<string>();
            // The using block disposes the detail table once its rows have been scanned.
            using (DataTable table = mMMBOMDoorCal.GetBOMDoorDetailFew(args, BOMDoorHeaderID))
            {
                // Each detail row carries seven attribute formulas: length, width, thickness,
                // colour, glass style, glass material and quantity.
                int count = table.Rows.Count;
                for (int i = 0; i < count; i++)
                {
                    DataRow row = table.Rows[i];
                    //检查零件的公式
                    string strC = row["ItemAttrib1Formula"].ToString().TrimEnd();
                    string strK = row["ItemAttrib2Formula"].ToString().TrimEnd();
                    string strH = row["ItemAttrib3Formula"].ToString().TrimEnd();
                    string strSE = row["ItemAttrib4Formula"].ToString().TrimEnd();
                    string strBTextra = row["ItemAttrib5Formula"].ToString().TrimEnd();
                    string strBOMPntrial = row["ItemAttrib6Formula"].ToString().TrimEnd();
                    string strItemQty = row["ItemAttrib7Formula"].ToString().TrimEnd();
                    string strError;
                    // Each call gets a new empty list as its fourth argument, so no state carries
                    // from one formula to the next; the label names the attribute that owns the
                    // formula, and each returned code is upper-cased before it is collected.
                    foreach (string sCode in GetFormulaRelateParm("长度", strC, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                    foreach (string sCode in GetFormulaRelateParm("宽度", strK, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                    foreach (string sCode in GetFormulaRelateParm("厚度", strH, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                    foreach (string sCode in GetFormulaRelateParm("颜色", strSE, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                    foreach (string sCode in GetFormulaRelateParm("玻璃款式", strBTextra, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                    foreach (string sCode in GetFormulaRelateParm("玻璃材质", strBOMPntrial, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                    foreach (string sCode in GetFormulaRelateParm("数量", strItemQty, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                }
            }
            //取得BOMHeader技术配置中使用到的公式
            using (DataTable Table = mMMBOMDoorSNFormula.GetMMBOMDoorSNFormulaByHeaderIDFew(args, BOMDoorHeaderID))
            {
                foreach (DataRow dr in Table.Rows)
                {
                    //检查门构件技术配置中使用的公式
                    string strFrameFormula = dr["FramSNFormula"].ToString().TrimEnd();
                    string strFanFormula = dr["FanSNFormula"].ToString().TrimEnd();
                    string strGlassFormula = dr["GlassSNFormula"].ToString().TrimEnd();
                    string strWaistFormula = dr["WaistSNFormula"].ToString().TrimEnd();
                    string strBoardFormula = dr["BoardSNFormula"].ToString().TrimEnd();
                    string strFittingFormula = dr["FittingSNFormula"].ToString().TrimEnd();
                    string strOtherFormula = dr["OtherSNFormula"].ToString().TrimEnd();
                    string strError;
                    // These scans use the component names as labels, and their results go into the
                    // same lstFormula as the attribute scans above.
                    foreach (string sCode in GetFormulaRelateParm("框", strFrameFormula, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                    foreach (string sCode in GetFormulaRelateParm("扇", strFanFormula, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                    foreach (string sCode in GetFormulaRelateParm("玻璃", strGlassFormula, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                    foreach (string sCode in GetFormulaRelateParm("腰头", strWaistFormula, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                    foreach (string sCode in GetFormulaRelateParm("板材", strBoardFormula, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                    foreach (string sCode in GetFormulaRelateParm("配件", strFittingFormula, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                    foreach (string sCode in GetFormulaRelateParm("其他", strOtherFormula, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                }
            }
            //由于现在支持到描述级的公式（名称的第一个字符为==），所以，要递归检查描述级公式的关联门类以及其他类公式
            List<string> lstParameter = new List<string>();
            foreach (string sPam in lstFormula)
            {
                // List.Contains compares case-sensitively, so an upper-cased code matches only if
                // lisCodeCal holds it in that same case.
                if (lisCodeCal.Contains(sPam))
                {
                    CollectDependentParms(sPam, lisCodeCal, dictFormulaParm, ref lstParameter);
                }
            }
            // Dependencies are appended only if they are not already in lstFormula. For example,
            // with lstFormula ["=A", "W"] and lstParameter ["=A", "=B"], only "=B" is added.
            // Repeats already in lstFormula are kept.
            foreach (string sPam in lstParameter)
            {
                if (!lstFormula.Contains(sPam))
                {
                    lstFormula.Add(sPam);
                }
            }
            // The order is detail-row codes first, then SN-configuration codes, then newly found
            // dependencies.
            return lstFormula;
        }

        /// <summary>
        /// 计算门类的明细数量
        /// </summary>
        /// <param name="args"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <param name="BOMDoorHeaderID"></param>
        /// <param name="lstAllParms"></param>
        /// <param name="listFormulaCode"></param>
        /// <param name="listFormulaValue"></param>
        /// <param name="listFormulaType"></param>
        /// <param name="IsDefaultOne"></param>
        /// <param name="FrameQty"></param>
        /// <param name="FanQty"></param>
        /// <param name="GlassQty"></param>
        /// <param name="WaistQty"></param>
        /// <param name="BoardQty"></param>
        /// <param name="FittingQty"></param>
        /// <param name="OtherQty"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CalSNFormula(DALExecuteArgs args, t_BigID InvoiceDetailID, t_BigID BOMDoorHeaderID, List<string> lstAllParms, List<string> listFormulaCode, List<string> listFormulaValue, List<int> listFormulaType, bool IsDefaultOne, out t_ID FrameQty, out t_ID FanQty, out t_ID GlassQty, out t_ID WaistQty, out t_ID BoardQty, out t_ID FittingQty, out t_ID OtherQty)
        {
            // Every out quantity starts at zero, so a header with no SP formula rows returns seven
            // zeros and skips the IsDefaultOne rule.
            FrameQty = new t_ID(0);
            FanQty = new t_ID(0);
            GlassQty = new t_ID(0);
            WaistQty = new t_ID(0);
            BoardQty = new t_ID(0);
            FittingQty = new t_ID(0);
            OtherQty = new t_ID(0);
            // These three lists go to GetFormulaParmValue together: component names, the formula
            // text for each, and the formula category for each.
            List<int> lstFrmType = new List<int>();
            List<string> lstFormulaCode = new List<string>();
            List<string> lstAllFormulaCode = new List<string>();
            //取得BOMHeader技术配置中使用到的公式代码
            using (DataTable Table = mMMBOMDoorSNFormula.GetMMBOMDoorSNFormulaSPByHeaderIDFew(args, BOMDoorHeaderID))
            {
                t_BigID ProductID = new t_BigID();
                // Each row appends its seven formulas in the fixed order frame, sash, glass,
                // board, waist, fitting, other, so n rows give 7n entries while there are only
                // seven names.
                for (int i = 0; i < Table.Rows.Count; i++)
                {
                    DataRow dr = Table.Rows[i];
                    ProductID.SetValueWithObject(dr["ItemNCodeID"]);
                    //检查构件技术配置中使用的公式
                    string strFrameFormula = dr["FramSNFormulaSP"].ToString().TrimEnd();
                    lstFormulaCode.Add(strFrameFormula);
                    string strFanFormula = dr["FanSNFormulaSP"].ToString().TrimEnd();
                    lstFormulaCode.Add(strFanFormula);
                    string strGlassFormula = dr["GlassSNFormulaSP"].ToString().TrimEnd();
                    lstFormulaCode.Add(strGlassFormula);
                    string strBoardFormula = dr["BoardSNFormulaSP"].ToString().TrimEnd();
                    lstFormulaCode.Add(strBoardFormula);
                    string strWaistFormula = dr["WaistSNFormulaSP"].ToString().TrimEnd();
                    lstFormulaCode.Add(strWaistFormula);
                    string strFittingFormula = dr["FittingSNFormulaSP"].ToString().TrimEnd();
                    lstFormulaCode.Add(strFittingFormula);
                    string strOtherFormula = dr["OtherSNFormulaSP"].ToString().TrimEnd();
                    lstFormulaCode.Add(strOtherFormula);
                }
                // lstFormulaCode is non-empty only when the query returned at least one row, so
                // this block is what decides whether any quantity is computed.
                if (lstFormulaCode.Count > 0)
                {
                    //需要计算数量
                    lstAllFormulaCode.Add("框");
                    lstAllFormulaCode.Add("扇");
                    lstAllFormulaCode.Add("玻璃");
                    lstAllFormulaCode.Add("板材");
                    lstAllFormulaCode.Add("腰头");
                    lstAllFormulaCode.Add("配件");
                    lstAllFormulaCode.Add("其他");
                    //公式是特殊类型的（SP）
                    lstFrmType.Add((int)enumFormulaCategory.SNCalFormulaSP);
                    lstFrmType.Add((int)enumFormulaCategory.SNCalFormulaSP);
                    lstFrmType.Add((int)enumFormulaCategory.SNCalFormulaSP);
                    lstFrmType.Add((int)enumFormulaCategory.SNCalFormulaSP);
                    lstFrmType.Add((int)enumFormulaCategory.SNCalFormulaSP);
                    lstFrmType.Add((int)enumFormulaCategory.SNCalFormulaSP);
                    lstFrmType.Add((int)enumFormulaCategory.SNCalFormulaSP);
                    // The evaluator gets the component formulas plus the parameters and formula
                    // values already known to the caller, and its result is read by position. It
                    // must return at least seven entries, or the indexing below throws
                    // ArgumentOutOfRangeException.
                    List<string> lstFormulaValue = mMMBOMHeaderCal.GetFormulaParmValue(args, lstAllFormulaCode, lstFormulaCode, lstFrmType,
                        lstAllParms, listFormulaCode, listFormulaValue, listFormulaType);

                    // An empty result counts as zero. Other text goes through Convert.ToDecimal,
                    // which uses the current culture and throws on non-numeric input.
                    // Convert.ToInt32 then rounds half to even, so "2.5" becomes 2 and "3.5"
                    // becomes 4.
                    int iFrameNum = Convert.ToInt32(Convert.ToDecimal(lstFormulaValue[0] == "" ? "0" : lstFormulaValue[0]));
                    int iFanNum = Convert.ToInt32(Convert.ToDecimal(lstFormulaValue[1] == "" ? "0" : lstFormulaValue[1]));
                    int iGlassNum = Convert.ToInt32(Convert.ToDecimal(lstFormulaValue[2] == "" ? "0" : lstFormulaValue[2]));
                    int iBoardNum = Convert.ToInt32(Convert.ToDecimal(lstFormulaValue[3] == "" ? "0" : lstFormulaValue[3]));
                    int iWaistNum = Convert.ToInt32(Convert.ToDecimal(lstFormulaValue[4] == "" ? "0" : lstFormulaValue[4]));
                    int iFittingNum = Convert.ToInt32(Convert.ToDecimal(lstFormulaValue[5] == "" ? "0" : lstFormulaValue[5]));
                    int iOtherNum = Convert.ToInt32(Convert.ToDecimal(lstFormulaValue[6] == "" ? "0" : lstFormulaValue[6]));
                    // Each count is scaled by the integer part of QtyMultiplier; for example, a
                    // frame result of "1.6" becomes 2, and with a multiplier of 3 it becomes 6.
                    iFrameNum = (int)QtyMultiplier.Value * iFrameNum;
                    iFanNum = (int)QtyMultiplier.Value * iFanNum;
                    iGlassNum = (int)QtyMultiplier.Value * iGlassNum;
                    iBoardNum = (int)QtyMultiplier.Value * iBoardNum;
                    iWaistNum = (int)QtyMultiplier.Value * iWaistNum;
                    iFittingNum = (int)QtyMultiplier.Value * iFittingNum;
                    iOtherNum = (int)QtyMultiplier.Value * iOtherNum;
                    // Special quantities and the default-one rule apply only when this header is
                    // the one held in SpecialHeaderID; for any other header the scaled counts are
                    // stored as they are.
                    if (BOMDoorHeaderID.Value == SpecialHeaderID.Value)
                    {
                        //计算框，扇，玻璃，板材，腰头，配件，其它 的特殊数量SpecialSNNum
                        mMMBOMHeaderCal.CalculateSpecialSNQty(args, InvoiceDetailID, ref iFrameNum, ref iFanNum, ref iGlassNum, ref iWaistNum, ref iBoardNum, ref iFittingNum, ref iOtherNum);
                        //当计算出的零件数量都为零的时候，根据IsDefaultOne的约束，判断是否另其返回值为“1”
                        if (iFrameNum + iFanNum + iGlassNum + iBoardNum + iWaistNum + iFittingNum + iOtherNum == 0)
                        {
                            if (IsDefaultOne)
                            {
                                iOtherNum = 1;
                            }
                        }
                    }
                    // The t_ID objects created at the top are updated through Value rather than
                    // replaced.
                    FrameQty.Value = iFrameNum;
                    FanQty.Value = iFanNum;
                    GlassQty.Value = iGlassNum;
                    BoardQty.Value = iBoardNum;
                    WaistQty.Value = iWaistNum;
                    FittingQty.Value = iFittingNum;
                    OtherQty.Value = iOtherNum;
                }
            }
        }

        /// <summary>
        /// 为用于工程文件生成保存的临时表计算公式使用
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMDoorHeaderID"></param>
        /// <param name="lstParms"></param>
        /// <param name="strBTItemNCodeName"></param>
        /// <param name="strCPItemNCodeName"></param>
        /// <param name="lBOMHeaderID"></param>
        /// <param name="lisCodeCal"></param>
        /// <param name="dictFormulaParm"></param>
        /// <param name="InvoiceDetailID"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<string> GetRelateFormulaPiece(DALExecuteArgs args, t_BigID BOMDoorHeaderID, List<string> lstParms, string strBTItemNCodeName, string strCPItemNCodeName, long lBOMHeaderID, List<string> lisCodeCal, Dictionary<string, string> dictFormulaParm, t_BigID InvoiceDetailID)
        {
            // This overload does the same scan as the one above. It also folds in detail rows and
            // SN formulas from related door headers, which are found through strBTItemNCodeName,
            // strCPItemNCodeName and the window frames of InvoiceDetailID.
            IDALMMBOMDoorCal mMMBOMDoorCal = DataOpeartion.CreateMMBOMDoorCal();

            //取得以构件为单位的设计中用到的公式
            List<string> lstRelateCode = new List<string>();
            // The same merged upper-case lookup list as in the first overload; it is also used for
            // the related headers' formulas.
            foreach (string sParm in lstParms)
            {
                lstRelateCode.Add(sParm.ToUpper());
            }
            foreach (string sCode in lisCodeCal)
            {
                lstRelateCode.Add(sCode.ToUpper());
            }
            List<string> lstFormula = new List<string>();
            // The full detail query is used here, and the table stays open because rows from
            // related headers are imported into it before the row scan near the end of this block.
            using (DataTable table = mMMBOMDoorCal.GetBOMDoorDetail(args, BOMDoorHeaderID))
            {
                //对于中空产品和复合门产品需要将起子门（上扇，下扇，副框）的公式也取出来（属于检查传入参数中是否包涵了于中空产品和复合门产品相关的字段上的公式Begin）
                if (strBTItemNCodeName != "")
                {
                    // Only the first matching header row is used; further rows are ignored.
                    DataTable tableBT = mMMBOMHeaderCal.GetBOMDoorHeaderByItem(args, new t_nDesc(strBTItemNCodeName));
                    if (tableBT.Rows.Count > 0)
                    {
                        t_BigID BTItemNCodeID = new t_BigID();
                        t_BigID BTBOMDoorHeaderID = new t_BigID();
                        BTItemNCodeID.SetValueWithObject(tableBT.Rows[0]["ItemNCodeID"]);
                        BTBOMDoorHeaderID.SetValueWithObject(tableBT.Rows[0]["BOMDoorHeaderID"]);
                        // The child detail rows are imported only when a door header ID was
                        // actually read.
                        if (BTBOMDoorHeaderID.Value != null)
                        {
                            // The child header's detail is fetched with lBOMHeaderID and a status
                            // of 1 passed along with its own header ID.
                            DataTable tableBT2 = mMMBOMHeaderCal.GetBOMDoorDetail(args, BTBOMDoorHeaderID, new t_BigID(lBOMHeaderID), new t_Status(1));
                            // The child quantity formula is renamed so that the final scan reads
                            // it under ItemAttrib7Formula, like a main row. The returned table
                            // must contain ChildItemQtyFormula, or the indexer yields null and
                            // this line throws.
                            tableBT2.Columns["ChildItemQtyFormula"].ColumnName = "ItemAttrib7Formula";
                            // The marker column is added only when the query did not already
                            // return one.
                            if (!tableBT2.Columns.Contains("ChildBOMHeaderType"))
                            {
                                tableBT2.Columns.Add("ChildBOMHeaderType", typeof(int));
                            }
                            foreach (DataRow drBT in tableBT2.Rows)
                            {
                                //标记对应于中空（压条）为1
                                drBT["ChildBOMHeaderType"] = 1;
                                // ImportRow copies the row into the main detail table, so the
                                // attribute loop near the end of this block scans it with the main
                                // rows.
                                table.ImportRow(drBT);
                            }
                        }
                        // The related header's SN formulas are scanned straight into lstFormula,
                        // using the same component labels as for the main header.
                        using (DataTable BTTable = mMMBOMDoorSNFormula.GetMMBOMDoorSNFormulaByHeaderID(args, BTBOMDoorHeaderID))
                        {
                            foreach (DataRow dr in BTTable.Rows)
                            {
                                //检查门构件技术配置中使用的公式(以参数的格式标识的公式)
                                string strFrameFormula = dr["FramSNFormula"].ToString().TrimEnd();
                                string strFanFormula = dr["FanSNFormula"].ToString().TrimEnd();
                                string strGlassFormula = dr["GlassSNFormula"].ToString().TrimEnd();
                                string strWaistFormula = dr["WaistSNFormula"].ToString().TrimEnd();
                                string strBoardFormula = dr["BoardSNFormula"].ToString().TrimEnd();
                                string strFittingFormula = dr["FittingSNFormula"].ToString().TrimEnd();
                                string strOtherFormula = dr["OtherSNFormula"].ToString().TrimEnd();
                                string strError;
                                //检查薄板工艺配置公式里面是关联了“产品总体设置”参数中传入的参数（如：数量）
                                foreach (string sCode in GetFormulaRelateParm("框", strFrameFormula, out strError, lstRelateCode, new List<string>()))
                                {
                                    lstFormula.Add(sCode.ToUpper());
                                }
                                foreach (string sCode in GetFormulaRelateParm("扇", strFanFormula, out strError, lstRelateCode, new List<string>()))
                                {
                                    lstFormula.Add(sCode.ToUpper());
                                }
                                foreach (string sCode in GetFormulaRelateParm("玻璃", strGlassFormula, out strError, lstRelateCode, new List<string>()))
                                {
                                    lstFormula.Add(sCode.ToUpper());
                                }
                                foreach (string sCode in GetFormulaRelateParm("腰头", strWaistFormula, out strError, lstRelateCode, new List<string>()))
                                {
                                    lstFormula.Add(sCode.ToUpper());
                                }
                                foreach (string sCode in GetFormulaRelateParm("板材", strBoardFormula, out strError, lstRelateCode, new List<string>()))
                                {
                                    lstFormula.Add(sCode.ToUpper());
                                }
                                foreach (string sCode in GetFormulaRelateParm("配件", strFittingFormula, out strError, lstRelateCode, new List<string>()))
                                {
                                    lstFormula.Add(sCode.ToUpper());
                                }
                                foreach (string sCode in GetFormulaRelateParm("其他", strOtherFormula, out strError, lstRelateCode, new List<string>()))
                                {
                                    lstFormula.Add(sCode.ToUpper());
                                }
                            }
                        }
                    }
                }
                // Same handling for the second related item name, except the imported rows are
                // marked 2.
                if (strCPItemNCodeName != "")
                {
                    // As in the branch above, only the first header row found for the name is
                    // used.
                    DataTable tableCP = mMMBOMHeaderCal.GetBOMDoorHeaderByItem(args, new t_nDesc(strCPItemNCodeName));
                    if (tableCP.Rows.Count > 0)
                    {
                        t_BigID CPItemNCodeID = new t_BigID();
                        t_BigID CPBOMDoorHeaderID = new t_BigID();
                        CPItemNCodeID.SetValueWithObject(tableCP.Rows[0]["ItemNCodeID"]);
                        CPBOMDoorHeaderID.SetValueWithObject(tableCP.Rows[0]["BOMDoorHeaderID"]);
                        if (CPBOMDoorHeaderID.Value != null)
                        {
                            DataTable tableCP2 = mMMBOMHeaderCal.GetBOMDoorDetail(args, CPBOMDoorHeaderID, new t_BigID(lBOMHeaderID), new t_Status(1));
                            tableCP2.Columns["ChildItemQtyFormula"].ColumnName = "ItemAttrib7Formula";
                            if (!tableCP2.Columns.Contains("ChildBOMHeaderType"))
                            {
                                tableCP2.Columns.Add("ChildBOMHeaderType", typeof(int));
                            }
                            foreach (DataRow drCP in tableCP2.Rows)
                            {
                                //标记对应于拼装为2
                                drCP["ChildBOMHeaderType"] = 2;
                                table.ImportRow(drCP);
                            }
                        }
                        using (DataTable CPTable = mMMBOMDoorSNFormula.GetMMBOMDoorSNFormulaByHeaderID(args, CPBOMDoorHeaderID))
                        {
                            foreach (DataRow dr in CPTable.Rows)
                            {
                                //检查门构件技术配置中使用的公式(以参数的格式标识的公式)
                                string strFrameFormula = dr["FramSNFormula"].ToString().TrimEnd();
                                string strFanFormula = dr["FanSNFormula"].ToString().TrimEnd();
                                string strGlassFormula = dr["GlassSNFormula"].ToString().TrimEnd();
                                string strWaistFormula = dr["WaistSNFormula"].ToString().TrimEnd();
                                string strBoardFormula = dr["BoardSNFormula"].ToString().TrimEnd();
                                string strFittingFormula = dr["FittingSNFormula"].ToString().TrimEnd();
                                string strOtherFormula = dr["OtherSNFormula"].ToString().TrimEnd();
                                string strError;
                                //检查拼装工艺配置公式里面是关联了“产品总体设置”参数中传入的参数（如：数量）
                                foreach (string sCode in GetFormulaRelateParm("框", strFrameFormula, out strError, lstRelateCode, new List<string>()))
                                {
                                    lstFormula.Add(sCode.ToUpper());
                                }
                                foreach (string sCode in GetFormulaRelateParm("扇", strFanFormula, out strError, lstRelateCode, new List<string>()))
                                {
                                    lstFormula.Add(sCode.ToUpper());
                                }
                                foreach (string sCode in GetFormulaRelateParm("玻璃", strGlassFormula, out strError, lstRelateCode, new List<string>()))
                                {
                                    lstFormula.Add(sCode.ToUpper());
                                }
                                foreach (string sCode in GetFormulaRelateParm("腰头", strWaistFormula, out strError, lstRelateCode, new List<string>()))
                                {
                                    lstFormula.Add(sCode.ToUpper());
                                }
                                foreach (string sCode in GetFormulaRelateParm("板材", strBoardFormula, out strError, lstRelateCode, new List<string>()))
                                {
                                    lstFormula.Add(sCode.ToUpper());
                                }
                                foreach (string sCode in GetFormulaRelateParm("配件", strFittingFormula, out strError, lstRelateCode, new List<string>()))
                                {
                                    lstFormula.Add(sCode.ToUpper());
                                }
                                foreach (string sCode in GetFormulaRelateParm("其他", strOtherFormula, out strError, lstRelateCode, new List<string>()))
                                {
                                    lstFormula.Add(sCode.ToUpper());
                                }
                            }
                        }
                    }
                }
                //处理窗连门的情况
                using (DataTable tableFrame = mMMBOMHeaderCal.SMInvoiceDetailWindowFrame_Get(args, InvoiceDetailID))
                {
                    foreach (DataRow dr in tableFrame.Rows)
                    {
                        DataTable tableCP = mMMBOMHeaderCal.GetBOMDoorHeaderByItem(args, new t_BigID(dr["KitID"]));
                        t_BigID CPBOMDoorHeaderID = new t_BigID();
                        // When no header matches the KitID, CPBOMDoorHeaderID keeps its default
                        // value and the detail import below is skipped.
                        if (tableCP.Rows.Count > 0)
                        {
                            CPBOMDoorHeaderID.SetValueWithObject(tableCP.Rows[0]["BOMDoorHeaderID"]);
                        }
                        if (CPBOMDoorHeaderID.Value != null)
                        {
                            DataTable tableCP2 = mMMBOMHeaderCal.GetBOMDoorDetail(args, CPBOMDoorHeaderID, new t_BigID(lBOMHeaderID), new t_Status(1));
                            tableCP2.Columns["ChildItemQtyFormula"].ColumnName = "ItemAttrib7Formula";
                            if (!tableCP2.Columns.Contains("ChildBOMHeaderType"))
                            {
                                tableCP2.Columns.Add("ChildBOMHeaderType", typeof(int));
                            }
                            foreach (DataRow drCP in tableCP2.Rows)
                            {
                                //标记对应于窗连门为3
                                drCP["ChildBOMHeaderType"] = 3;
                                table.ImportRow(drCP);
                            }
                        }
                        using (DataTable CPTable = mMMBOMDoorSNFormula.GetMMBOMDoorSNFormulaByHeaderID(args, CPBOMDoorHeaderID))
                        {
                            foreach (DataRow drCP in CPTable.Rows)
                            {
                                //检查门构件技术配置中使用的公式(以参数的格式标识的公式)
                                string strFrameFormula = drCP["FramSNFormula"].ToString().TrimEnd();
                                string strFanFormula = drCP["FanSNFormula"].ToString().TrimEnd();
                                string strGlassFormula = drCP["GlassSNFormula"].ToString().TrimEnd();
                                string strWaistFormula = drCP["WaistSNFormula"].ToString().TrimEnd();
                                string strBoardFormula = drCP["BoardSNFormula"].ToString().TrimEnd();
                                string strFittingFormula = drCP["FittingSNFormula"].ToString().TrimEnd();
                                string strOtherFormula = drCP["OtherSNFormula"].ToString().TrimEnd();
                                string strError;
                                //检查拼装工艺配置公式里面是关联了“产品总体设置”参数中传入的参数（如：数量）
                                foreach (string sCode in GetFormulaRelateParm("框", strFrameFormula, out strError, lstRelateCode, new List<string>()))
                                {
                                    lstFormula.Add(sCode.ToUpper());
                                }
                                foreach (string sCode in GetFormulaRelateParm("扇", strFanFormula, out strError, lstRelateCode, new List<string>()))
                                {
                                    lstFormula.Add(sCode.ToUpper());
                                }
                                foreach (string sCode in GetFormulaRelateParm("玻璃", strGlassFormula, out strError, lstRelateCode, new List<string>()))
                                {
                                    lstFormula.Add(sCode.ToUpper());
                                }
                                foreach (string sCode in GetFormulaRelateParm("腰头", strWaistFormula, out strError, lstRelateCode, new List<string>()))
                                {
                                    lstFormula.Add(sCode.ToUpper());
                                }
                                foreach (string sCode in GetFormulaRelateParm("板材", strBoardFormula, out strError, lstRelateCode, new List<string>()))
                                {
                                    lstFormula.Add(sCode.ToUpper());
                                }
                                foreach (string sCode in GetFormulaRelateParm("配件", strFittingFormula, out strError, lstRelateCode, new List<string>()))
                                {
                                    lstFormula.Add(sCode.ToUpper());
                                }
                                foreach (string sCode in GetFormulaRelateParm("其他", strOtherFormula, out strError, lstRelateCode, new List<string>()))
                                {
                                    lstFormula.Add(sCode.ToUpper());
                                }
                            }
                        }
                    }
                }

                // Rows.Count is read on each pass, so the loop covers the main rows plus every row
                // imported above.
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    DataRow row = table.Rows[i];
                    //检查零件的公式
                    string strC = row["ItemAttrib1Formula"].ToString().TrimEnd();
                    string strK = row["ItemAttrib2Formula"].ToString().TrimEnd();
                    string strH = row["ItemAttrib3Formula"].ToString().TrimEnd();
                    string strSE = row["ItemAttrib4Formula"].ToString().TrimEnd();
                    string strBTextra = row["ItemAttrib5Formula"].ToString().TrimEnd();
                    string strBOMPntrial = row["ItemAttrib6Formula"].ToString().TrimEnd();
                    string strItemQty = row["ItemAttrib7Formula"].ToString().TrimEnd();
                    string strError;
                    foreach (string sCode in GetFormulaRelateParm("长度", strC, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                    foreach (string sCode in GetFormulaRelateParm("宽度", strK, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                    foreach (string sCode in GetFormulaRelateParm("厚度", strH, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                    foreach (string sCode in GetFormulaRelateParm("颜色", strSE, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                    foreach (string sCode in GetFormulaRelateParm("玻璃款式", strBTextra, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                    foreach (string sCode in GetFormulaRelateParm("玻璃材质", strBOMPntrial, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                    foreach (string sCode in GetFormulaRelateParm("数量", strItemQty, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                }
            }
            // The main header's own SN formulas are scanned last, after those of the related
            // headers.
            using (DataTable Table = mMMBOMDoorSNFormula.GetMMBOMDoorSNFormulaByHeaderID(args, BOMDoorHeaderID))
            {
                foreach (DataRow dr in Table.Rows)
                {
                    //检查门构件技术配置中使用的公式
                    string strFrameFormula = dr["FramSNFormula"].ToString().TrimEnd();
                    string strFanFormula = dr["FanSNFormula"].ToString().TrimEnd();
                    string strGlassFormula = dr["GlassSNFormula"].ToString().TrimEnd();
                    string strWaistFormula = dr["WaistSNFormula"].ToString().TrimEnd();
                    string strBoardFormula = dr["BoardSNFormula"].ToString().TrimEnd();
                    string strFittingFormula = dr["FittingSNFormula"].ToString().TrimEnd();
                    string strOtherFormula = dr["OtherSNFormula"].ToString().TrimEnd();
                    string strError;
                    foreach (string sCode in GetFormulaRelateParm("框", strFrameFormula, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                    foreach (string sCode in GetFormulaRelateParm("扇", strFanFormula, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                    foreach (string sCode in GetFormulaRelateParm("玻璃", strGlassFormula, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                    foreach (string sCode in GetFormulaRelateParm("腰头", strWaistFormula, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                    foreach (string sCode in GetFormulaRelateParm("板材", strBoardFormula, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                    foreach (string sCode in GetFormulaRelateParm("配件", strFittingFormula, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                    foreach (string sCode in GetFormulaRelateParm("其他", strOtherFormula, out strError, lstRelateCode, new List<string>()))
                    {
                        lstFormula.Add(sCode.ToUpper());
                    }
                }
            }
            //由于现在支持到描述级的公式（名称的第一个字符为==），所以，要递归检查描述级公式的关联门类以及其他类公式
            List<string> lstParameter = new List<string>();
            // Expansion works as in the first overload: only codes found in lisCodeCal are
            // followed, and lstParameter records each code that has been walked.
            foreach (string sPam in lstFormula)
            {
                if (lisCodeCal.Contains(sPam))
                {
                    CollectDependentParms(sPam, lisCodeCal, dictFormulaParm, ref lstParameter);
                }
            }
            // Only dependencies not already collected are appended to the result.
            foreach (string sPam in lstParameter)
            {
                if (!lstFormula.Contains(sPam))
                {
                    lstFormula.Add(sPam);
                }
            }
            // The result can hold the same code more than once, and its order follows the scan
            // order above.
            return lstFormula;
        }

        /// <summary>
        /// 递归的方法，得到描述级公式中门类的数据
        /// </summary>
        /// <param name="sParm"></param>
        /// <param name="lisCodeCal"></param>
        /// <param name="dictFormulaParm"></param>
        /// <param name="lstParameter"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void CollectDependentParms(string sParm, List<string> lisCodeCal, Dictionary<string, string> dictFormulaParm, ref List<string> lstParameter)
        {
            // This membership check is the only stop for the recursion. A code already recorded is
            // not walked again, so a cycle such as A using B and B using A ends after both are
            // added.
            if (!lstParameter.Contains(sParm))
            {
                lstParameter.Add(sParm);
                // A code with no formula text in dictFormulaParm is still recorded but is not
                // expanded further.
                if (dictFormulaParm.ContainsKey(sParm))
                {
                    string sFormula = dictFormulaParm[sParm];
                    string strError;
                    // The nested formula is searched against lisCodeCal as given, not the merged
                    // upper-case list, and each code found is walked in turn, depth first.
                    foreach (string sPam in GetFormulaRelateParm("其他", sFormula, out strError, lisCodeCal, new List<string>()))
                    {
                        CollectDependentParms(sPam, lisCodeCal, dictFormulaParm, ref lstParameter);
                    }
                }
            }
        }
    }
}
