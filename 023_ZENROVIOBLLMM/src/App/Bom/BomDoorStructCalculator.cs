/*
 * Evaluates the formulas stored on one door-structure BOM row on a separate thread and writes the
 * computed values back into that same DataRow. The constructor captures the row, the parameter
 * name, formula, value and type lists, and a set of t_ID settings that choose how each numeric
 * formula is rounded. RunInBackground starts a thread that runs CalculateInThread, which calls
 * Calculate. Calculate normalizes each formula through the WP formula BLL, wraps the numeric ones
 * in SQL rounding expressions, and sends them all in one batch to the DAL's GetFormulaParmValue.
 * It then copies the returned strings onto row columns under the shared lock. Failures are wrapped
 * and appended to the shared exception list, and the callback, if set, is called with null after
 * the try/catch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;

using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALMM;
using ZENROVIO.DBWork;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IBLLBD;
using ZENROVIO.IBLLMM;
using ZENROVIO.IBLLBL;
using ZENROVIO.IBLLWP;
using ZENROVIO.IBLLPT;
using ZENROVIO.IBLLSL;
using ZENROVIO.IBLLSN;
using ZENROVIO.IBLLIM;

namespace App.Bom
{
    /// <summary>
    /// Holds everything one row's calculation needs, so the worker thread reads only instance state
    /// apart from the shared lock, exception list and callback.
    /// </summary>
    internal class BomDoorStructCalculator
    {
        /// <summary>
        /// Completion callback; CalculateInThread always passes null for the path argument.
        /// </summary>
        public delegate void PathCallback(string strDbpFileFullName);

        /// <summary>
        /// Row being calculated. It is read for formulas at the start of Calculate and written back
        /// inside the lock, so any other thread that touches the same table must lock on the same
        /// objLockHandle.
        /// </summary>
        private DataRow obj;
        /// <summary>
        /// The constructor replaces this initial object with its argument, so all calculators given
        /// the same handle serialize their row writes; a null handle makes the lock statement throw
        /// ArgumentNullException.
        /// </summary>
        private object objLockHandle = new object();
        /// <summary>
        /// Created per instance in the constructor and used once, for the batched
        /// GetFormulaParmValue call.
        /// </summary>
        private IDALMMBOMHeaderCal dal;
        private DALExecuteArgs strDALArgs;
        private PathCallback delegateMethod;
        private CYSAREX.DWPUB.BLL.t_BigID strBOMHeaderID;
        private CYSAREX.DWPUB.BLL.t_nUser strUserID;
        /// <summary>
        /// Parameter names, formulas, values and value types, passed to the DAL as parallel lists;
        /// Calculate sends trimmed copies of the formula and value lists and leaves the caller's
        /// lists untouched.
        /// </summary>
        private List<string> strParmNameLst;
        private List<string> strFormulaLst;
        private List<string> strValue1Lst;
        private List<int> intValueTypeLst;
        private CYSAREX.DWPUB.BLL.t_BigID strNextBOMHeaderID;
        /// <summary>
        /// Its Value is the decimal count used in the numeric(22,n) rounding of the quantity
        /// formula.
        /// </summary>
        private CYSAREX.DWPUB.BLL.t_ID iNextBOMSortID;
        private CYSAREX.DWPUB.BLL.t_ID iNextBOMSortDetailID;
        /// <summary>
        /// Mode switch for the length formula: Value 2 rounds by the system-wide setting, Value 3
        /// rounds to iNextBOMSortSecondDetailID decimals, and any other value leaves the formula
        /// unwrapped.
        /// </summary>
        private CYSAREX.DWPUB.BLL.t_ID iNextBOMSortDetailCalID;
        /// <summary>
        /// Same mode switch for the width formula; in mode 3 it takes its decimal count from
        /// iNextBOMSortSecondDetailCalID.
        /// </summary>
        private CYSAREX.DWPUB.BLL.t_ID iNextBOMSortDetailAttachMentID;
        /// <summary>
        /// Same mode switch for attribute 3; in mode 3 it takes its decimal count from
        /// iNextBOMSortSecondDetailAttachmentID.
        /// </summary>
        private CYSAREX.DWPUB.BLL.t_ID iNextBOMSortSecondID;
        private CYSAREX.DWPUB.BLL.t_ID iNextBOMSortSecondDetailID;
        private CYSAREX.DWPUB.BLL.t_ID iNextBOMSortSecondDetailCalID;
        private CYSAREX.DWPUB.BLL.t_ID iNextBOMSortSecondDetailAttachmentID;
        /// <summary>
        /// Shared with the caller and with other calculators; a failed run appends one wrapped
        /// exception here instead of letting the exception escape the thread.
        /// </summary>
        private List<Exception> AllException;

        /// <summary>
        /// Only stores references and creates the DAL object, with no validation. A null formula,
        /// value or type list therefore shows up later as an exception inside Calculate, where
        /// CalculateInThread records it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BomDoorStructCalculator(DataRow dr, List<Exception> allException, DALExecuteArgs _DALArgs, CYSAREX.DWPUB.BLL.t_BigID _BOMHeaderID, CYSAREX.DWPUB.BLL.t_nUser _UserID,
                List<string> _ParmNameLst, List<string> _FormulaLst, List<string> _Value1Lst, List<int> _ValueTypeLst, CYSAREX.DWPUB.BLL.t_BigID _NextBomHeaderID, CYSAREX.DWPUB.BLL.t_ID _iNextBOMSortID,
                CYSAREX.DWPUB.BLL.t_ID _iNextBOMSortDetailID, CYSAREX.DWPUB.BLL.t_ID _iNextBOMSortDetailCalID, CYSAREX.DWPUB.BLL.t_ID _iNextBOMSortDetailAttachMentID,
                CYSAREX.DWPUB.BLL.t_ID _iNextBOMSortSecondID, CYSAREX.DWPUB.BLL.t_ID _iNextBOMSortSecondDetailID, CYSAREX.DWPUB.BLL.t_ID _iNextBOMSortSecondDetailCalID,
                CYSAREX.DWPUB.BLL.t_ID _iNextBOMSortSecondDetailAttachMentID, Object _in_lockHandle, PathCallback _CalBase)
        {
            this.AllException = allException;

            this.dal = DataOpeartion.CreateMMBOMHeaderCal();

            this.strParmNameLst = _ParmNameLst;
            this.obj = dr;
            this.strDALArgs = _DALArgs;
            this.strBOMHeaderID = _BOMHeaderID;
            this.strUserID = _UserID;
            this.strFormulaLst = _FormulaLst;
            this.strValue1Lst = _Value1Lst;
            this.intValueTypeLst = _ValueTypeLst;
            this.strNextBOMHeaderID = _NextBomHeaderID;
            this.iNextBOMSortID = _iNextBOMSortID;
            this.iNextBOMSortDetailID = _iNextBOMSortDetailID;
            this.iNextBOMSortDetailCalID = _iNextBOMSortDetailCalID;
            this.iNextBOMSortDetailAttachMentID = _iNextBOMSortDetailAttachMentID;
            this.iNextBOMSortSecondID = _iNextBOMSortSecondID;
            this.iNextBOMSortSecondDetailID = _iNextBOMSortSecondDetailID;
            this.iNextBOMSortSecondDetailCalID = _iNextBOMSortSecondDetailCalID;
            this.iNextBOMSortSecondDetailAttachmentID = _iNextBOMSortSecondDetailAttachMentID;
            this.objLockHandle = _in_lockHandle;
            this.delegateMethod = _CalBase;
        }

        /// <summary>
        /// Returns as soon as the new thread has started; results appear only as changes to the
        /// row, entries in the exception list and the callback call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RunInBackground()
        {
            BomDoorStructCalculator.StartThread(new Thread(new ThreadStart(this.CalculateInThread)));
        }

        /// <summary>
        /// Thread entry point. It catches every exception from Calculate so that none goes
        /// unhandled on the worker thread, which would end the process. When the row's
        /// BOMDoorStructNCodeName is non-blank, the message is prefixed with that name in brackets.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CalculateInThread()
        {
            try
            {
                this.Calculate();
            }
            catch (System.Exception ex)
            {
                string csMessage = "";

                if (this.obj["BOMDoorStructNCodeName"].ToString().TrimEnd() != "")
                {
                    csMessage = "结构描述[" + this.obj["BOMDoorStructNCodeName"].ToString().TrimEnd() + "]计算发生错误：\n" + ex.Message;
                }
                else
                {
                    csMessage = ex.Message;
                }
                // Only the message text goes into the new Exception; the original exception type
                // and stack trace are not kept.
                this.AllException.Add(new Exception(csMessage));
            }

            // Runs after a success and after a caught failure alike, so each run yields one
            // callback; AllException shows which runs failed.
            if (this.delegateMethod != null) this.delegateMethod(null);
        }

        /// <summary>
        /// Works in three phases: read and normalize the row's formulas, build one batch of field
        /// expressions with rounding applied, then evaluate them through the DAL and copy the typed
        /// results into the row under the lock. Any exception in these steps propagates to
        /// CalculateInThread.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Calculate()
        {
            new global::Formula.FormulaParser();

            CYSAREX.DWPUB.BLL.t_Qty t_Value1 = default(CYSAREX.DWPUB.BLL.t_Qty);
            CYSAREX.DWPUB.BLL.t_Qty t_Value2 = default(CYSAREX.DWPUB.BLL.t_Qty);
            CYSAREX.DWPUB.BLL.t_Qty t_Value3 = default(CYSAREX.DWPUB.BLL.t_Qty);
            CYSAREX.DWPUB.BLL.t_nDesc t_Value4 = default(CYSAREX.DWPUB.BLL.t_nDesc);
            CYSAREX.DWPUB.BLL.t_nDesc t_Value5 = default(CYSAREX.DWPUB.BLL.t_nDesc);
            CYSAREX.DWPUB.BLL.t_nDesc t_Value6 = default(CYSAREX.DWPUB.BLL.t_nDesc);
            CYSAREX.DWPUB.BLL.t_Qty t_q_in_CalValue1 = default(CYSAREX.DWPUB.BLL.t_Qty);
            string s_in_DoorIncisionQty = "";

            List<string> formulaLst = new List<string>();
            List<string> value1Lst = new List<string>();
            List<int> valueTypeLst = new List<int>();

            // The DAL receives trimmed copies, so trailing spaces in the caller's entries never
            // reach it, and the caller's lists stay as they were.
            for (int i = 0; i < this.strFormulaLst.Count; i++)
            {
                formulaLst.Add(this.strFormulaLst[i].ToString().TrimEnd());
            }
            for (int i = 0; i < this.strValue1Lst.Count; i++)
            {
                value1Lst.Add(this.strValue1Lst[i].ToString().TrimEnd());
            }
            for (int i = 0; i < this.intValueTypeLst.Count; i++)
            {
                valueTypeLst.Add(this.intValueTypeLst[i]);
            }

            // These columns are required. DataRow's indexer throws ArgumentException when a column
            // is missing, which ends the run through the catch in CalculateInThread.
            string CalFormula1 = this.obj["ItemAttrib1Formula"].ToString().TrimEnd();
            string CalFormula2 = this.obj["ItemAttrib2Formula"].ToString().TrimEnd();
            string CalFormula3 = this.obj["ItemAttrib3Formula"].ToString().TrimEnd();
            string CalFormula4 = this.obj["ItemAttrib4Formula"].ToString().TrimEnd();
            string CalFormula5 = this.obj["ItemAttrib5Formula"].ToString().TrimEnd();
            string CalFormula6 = this.obj["ItemAttrib6Formula"].ToString().TrimEnd();
            string CalFormulaDoorIncision = "";
            // DoorIncisionFormula is the only column checked before it is read; when it is absent,
            // the cut formula stays empty and its result is never read.
            if (this.obj.Table.Columns.Contains("DoorIncisionFormula"))
            {
                CalFormulaDoorIncision = this.obj["DoorIncisionFormula"].ToString().TrimEnd();
            }
            string CalFormulaChildItemQty = this.obj["ChildItemQtyFormula"].ToString().TrimEnd();
            this.obj["BOMDoorStructID"].ToString().TrimEnd();
            if (this.obj["ChildItemQtySeq"].ToString().TrimEnd() != "")
            {
                Convert.ToInt16(this.obj["ChildItemQtySeq"]);
            }
            if (this.obj["ISCustomerFirstAdd"].ToString().TrimEnd() != "")
            {
                Convert.ToBoolean(this.obj["ISCustomerFirstAdd"]);
            }
            string strCutName = "切割";
            // Seeded with the row's current value, so it is written back unchanged unless the cut
            // formula yields a non-empty result.
            s_in_DoorIncisionQty = this.obj["DoorIncisionQty"].ToString().TrimEnd();
            string CalFormulaGTStyle = this.obj["GTStyleFormula"].ToString().TrimEnd();
            string CalFormulaGTFitting = this.obj["GTFittingFormula"].ToString().TrimEnd();
            string CalFormulaGTModel = this.obj["GTModelFormula"].ToString().TrimEnd();

            CYSAREX.DWPUB.BLL.t_nDesc t_GTStyle = default(CYSAREX.DWPUB.BLL.t_nDesc);
            CYSAREX.DWPUB.BLL.t_BigID t_GTFitting = default(CYSAREX.DWPUB.BLL.t_BigID);
            CYSAREX.DWPUB.BLL.t_nDesc t_GTModel = default(CYSAREX.DWPUB.BLL.t_nDesc);

            CYSAREX.DWPUB.BLL.t_Formula curItemFormula;

            // The BLL object is fetched through the helper event and cast; if the object returned
            // is not an IBLLWPFormula, the cast throws InvalidCastException.
            ZENROVIO.IBLLWP.IBLLWPFormula ibll = (ZENROVIO.IBLLWP.IBLLWPFormula)BLLHelper.RaiseGetBLLObjectEvent(1221600);
            // Each formula goes by ref through WPFormula_HandleFormula and then IsNullToEmpty
            // before its Value is read back, so the != "" checks below test the processed text.
            // The nine blocks differ only in their source and target variables.
            curItemFormula = new CYSAREX.DWPUB.BLL.t_Formula(CalFormula1);
            ibll.WPFormula_HandleFormula(null, ref curItemFormula);
            curItemFormula.IsNullToEmpty();
            CalFormula1 = curItemFormula.Value;

            curItemFormula = new CYSAREX.DWPUB.BLL.t_Formula(CalFormula2);
            ibll.WPFormula_HandleFormula(null, ref curItemFormula);
            curItemFormula.IsNullToEmpty();
            CalFormula2 = curItemFormula.Value;

            curItemFormula = new CYSAREX.DWPUB.BLL.t_Formula(CalFormula3);
            ibll.WPFormula_HandleFormula(null, ref curItemFormula);
            curItemFormula.IsNullToEmpty();
            CalFormula3 = curItemFormula.Value;

            curItemFormula = new CYSAREX.DWPUB.BLL.t_Formula(CalFormula4);
            ibll.WPFormula_HandleFormula(null, ref curItemFormula);
            curItemFormula.IsNullToEmpty();
            CalFormula4 = curItemFormula.Value;

            curItemFormula = new CYSAREX.DWPUB.BLL.t_Formula(CalFormula5);
            ibll.WPFormula_HandleFormula(null, ref curItemFormula);
            curItemFormula.IsNullToEmpty();
            CalFormula5 = curItemFormula.Value;

            curItemFormula = new CYSAREX.DWPUB.BLL.t_Formula(CalFormula6);
            ibll.WPFormula_HandleFormula(null, ref curItemFormula);
            curItemFormula.IsNullToEmpty();
            CalFormula6 = curItemFormula.Value;

            curItemFormula = new CYSAREX.DWPUB.BLL.t_Formula(CalFormulaGTStyle);
            ibll.WPFormula_HandleFormula(null, ref curItemFormula);
            curItemFormula.IsNullToEmpty();
            CalFormulaGTStyle = curItemFormula.Value;

            curItemFormula = new CYSAREX.DWPUB.BLL.t_Formula(CalFormulaGTFitting);
            ibll.WPFormula_HandleFormula(null, ref curItemFormula);
            curItemFormula.IsNullToEmpty();
            CalFormulaGTFitting = curItemFormula.Value;

            curItemFormula = new CYSAREX.DWPUB.BLL.t_Formula(CalFormulaGTModel);
            ibll.WPFormula_HandleFormula(null, ref curItemFormula);
            curItemFormula.IsNullToEmpty();
            CalFormulaGTModel = curItemFormula.Value;

            // Three parallel lists with one entry per output field, in a fixed order. Index i of
            // the DAL result is read back for fieldNameList[i], so any new field must be added to
            // all three lists at the same point.
            List<string> fieldNameList = new List<string>();
            List<int> fieldTypeList = new List<int>();
            List<string> fieldValueList = new List<string>();

            if (CalFormulaGTStyle == "")
            {
                CalFormulaGTStyle = "";
            }
            fieldNameList.Add("格条款式");
            fieldTypeList.Add(0);
            fieldValueList.Add(CalFormulaGTStyle);

            // A non-empty fitting formula is rounded to zero decimals through numeric(22,0); an
            // empty one stays empty.
            if (CalFormulaGTFitting != "")
            {
                CalFormulaGTFitting = " round ( cast (" + CalFormulaGTFitting + " as numeric(22,0) ),0)";
            }
            else
            {
                CalFormulaGTFitting = "";
            }
            fieldNameList.Add("格条饰件");
            fieldTypeList.Add(2);
            fieldValueList.Add(CalFormulaGTFitting);

            fieldNameList.Add("格条型号");
            fieldTypeList.Add(0);
            fieldValueList.Add(CalFormulaGTModel);

            // When the system settings are empty, the defaults are one decimal and decimal type
            // "0".
            string strSNSavedecimals = ZENROVIO.BLLMM.BLLMMBOMHeaderCal.strSNSavedecimals;
            string strSNSaveDecimalType = ZENROVIO.BLLMM.BLLMMBOMHeaderCal.strSNSaveDecimalType;

            if (strSNSavedecimals == "")
            {
                strSNSavedecimals = "1";
            }
            if (strSNSaveDecimalType == "")
            {
                strSNSaveDecimalType = "0";
            }

            // Convert.ToInt16 throws FormatException on non-numeric text. The scale factor is 10
            // to the power of the decimal count, so 2 decimals gives 100.
            int floatPointFormat = Convert.ToInt16(strSNSavedecimals);
            int floatPointFormat2 = (int)Math.Pow(10, floatPointFormat);

            // In mode 2 the system decimal type picks the wrapper. With type "0" and 1 decimal,
            // formula f becomes (ceiling((f)*10)/10.0), so 12.34 gives 12.4. Type "3" uses floor
            // and gives 12.3, and type "2" gives round(cast(f as numeric(22,1)),1). Any other type
            // leaves f unwrapped.
            if (CalFormula1 != "")
            {
                if (this.iNextBOMSortDetailCalID.Value == 2)
                {
                    if (strSNSaveDecimalType == "2")
                    {
                        CalFormula1 = " round ( cast (" + CalFormula1 + " as numeric(22," + strSNSavedecimals + ") )," + strSNSavedecimals + ")";
                    }
                    else if (strSNSaveDecimalType == "0")
                    {
                        CalFormula1 = " (ceiling ( (" + CalFormula1 + ")*" + floatPointFormat2 + ")/" + floatPointFormat2 + ".0)";
                    }
                    else if (strSNSaveDecimalType == "3")
                    {
                        CalFormula1 = " ( floor( (" + CalFormula1 + ")*" + floatPointFormat2 + ")/" + floatPointFormat2 + ".0)";
                    }
                }
                else if (this.iNextBOMSortDetailCalID.Value == 3)
                {
                    string strDecimals1 = this.iNextBOMSortSecondDetailID.Value.ToString().TrimEnd();
                    // Mode 3 ignores the system setting and takes its decimal count from another
                    // t_ID; for example, a Value of 3 gives round(cast(f as numeric(22,3)),3).
                    CalFormula1 = " round ( cast (" + CalFormula1 + " as numeric(22," + strDecimals1 + ") )," + strDecimals1 + ")";
                }
            }
            else
            {
                CalFormula1 = "";
            }
            fieldNameList.Add("长度");
            fieldTypeList.Add(3);
            fieldValueList.Add(CalFormula1);

            // Width uses the same three-way wrapping as length, switched by its own mode and
            // decimals settings.
            if (CalFormula2 != "")
            {
                if (this.iNextBOMSortDetailAttachMentID.Value == 2)
                {
                    if (strSNSaveDecimalType == "2")
                    {
                        CalFormula2 = " round ( cast (" + CalFormula2 + " as numeric(22," + strSNSavedecimals + ") )," + strSNSavedecimals + ")";
                    }
                    else if (strSNSaveDecimalType == "0")
                    {
                        CalFormula2 = " (ceiling ( (" + CalFormula2 + ")*" + floatPointFormat2 + ")/" + floatPointFormat2 + ".0)";
                    }
                    else if (strSNSaveDecimalType == "3")
                    {
                        CalFormula2 = " (floor ( (" + CalFormula2 + ")*" + floatPointFormat2 + ")/" + floatPointFormat2 + ".0)";
                    }
                }
                else if (this.iNextBOMSortDetailAttachMentID.Value == 3)
                {
                    string strDecimals2 = this.iNextBOMSortSecondDetailCalID.Value.ToString().TrimEnd();
                    CalFormula2 = " round ( cast (" + CalFormula2 + " as numeric(22," + strDecimals2 + ") )," + strDecimals2 + ")";
                }
            }
            else
            {
                CalFormula2 = "";
            }
            fieldNameList.Add("宽度");
            fieldTypeList.Add(3);
            fieldValueList.Add(CalFormula2);

            // Attribute 3 follows the same pattern, again with its own mode and decimals settings.
            if (CalFormula3 != "")
            {
                if (this.iNextBOMSortSecondID.Value == 2)
                {
                    if (strSNSaveDecimalType == "2")
                    {
                        CalFormula3 = " round ( cast (" + CalFormula3 + " as numeric(22," + strSNSavedecimals + ") )," + strSNSavedecimals + ")";
                    }
                    else if (strSNSaveDecimalType == "0")
                    {
                        CalFormula3 = " (ceiling ( (" + CalFormula3 + ")*" + floatPointFormat2 + ")/" + floatPointFormat2 + ".0)";
                    }
                    else if (strSNSaveDecimalType == "3")
                    {
                        CalFormula3 = " (floor ( (" + CalFormula3 + ")*" + floatPointFormat2 + ")/" + floatPointFormat2 + ".0)";
                    }
                }
                else if (this.iNextBOMSortSecondID.Value == 3)
                {
                    string strDecimals3 = this.iNextBOMSortSecondDetailAttachmentID.Value.ToString().TrimEnd();
                    CalFormula3 = " round ( cast (" + CalFormula3 + " as numeric(22," + strDecimals3 + ") )," + strDecimals3 + ")";
                }
            }
            else
            {
                CalFormula3 = "";
            }
            fieldNameList.Add("辅助属性3");
            fieldTypeList.Add(3);
            fieldValueList.Add(CalFormula3);

            // The 颜色, 材质 and 辅助属性6 entries carry type 0 and are sent with no rounding wrapper.
            fieldNameList.Add("颜色");
            fieldTypeList.Add(0);
            fieldValueList.Add(CalFormula4);

            fieldNameList.Add("材质");
            fieldTypeList.Add(0);
            fieldValueList.Add(CalFormula5);

            fieldNameList.Add("辅助属性6");
            fieldTypeList.Add(0);
            fieldValueList.Add(CalFormula6);

            string strQtyName = "数量";
            // An empty quantity formula stays empty, so its DAL result is never read; a non-empty
            // one is rounded to iNextBOMSortID decimals.
            if (CalFormulaChildItemQty != "")
            {
                string strQtyDecimals = this.iNextBOMSortID.Value.ToString().TrimEnd();
                CalFormulaChildItemQty = "round(cast(" + CalFormulaChildItemQty + " as numeric(22," + strQtyDecimals + ") )," + strQtyDecimals + ")";
            }
            fieldNameList.Add(strQtyName);
            fieldTypeList.Add(3);
            fieldValueList.Add(CalFormulaChildItemQty);

            fieldNameList.Add(strCutName);
            fieldTypeList.Add(0);
            fieldValueList.Add(CalFormulaDoorIncision);

            if (fieldNameList != null && fieldNameList.Count > 0)
            {
                // A single DAL call evaluates every field formula against the parameter lists.
                // resultLst must line up by index with fieldNameList and hold an entry for every
                // non-empty formula, or the indexing below throws ArgumentOutOfRangeException.
                List<string> resultLst = this.dal.GetFormulaParmValue(this.strDALArgs, fieldNameList, fieldValueList, fieldTypeList,
                    this.strParmNameLst, formulaLst, value1Lst, valueTypeLst);

                int fieldCount = fieldNameList.Count;
                for (int i = 0; i < fieldCount; i++)
                {
                    string strFieldName = fieldNameList[i];
                    string strResult = "";
                    // Results are read only for non-empty formulas, and empty results are skipped,
                    // so such a field keeps its earlier value.
                    if (fieldValueList[i].TrimEnd() != "")
                    {
                        strResult = resultLst[i];
                    }
                    if (strResult == "")
                    {
                        continue;
                    }

                    if (strFieldName == "")
                    {
                        t_Value1 = new CYSAREX.DWPUB.BLL.t_Qty(Convert.ToDecimal(strResult));
                    }
                    else if (strFieldName == "")
                    {
                        t_Value2 = new CYSAREX.DWPUB.BLL.t_Qty(Convert.ToDecimal(strResult));
                    }
                    else if (strFieldName == "")
                    {
                        t_Value3 = new CYSAREX.DWPUB.BLL.t_Qty(Convert.ToDecimal(strResult));
                    }
                    else if (strFieldName == "")
                    {
                        t_Value4 = new CYSAREX.DWPUB.BLL.t_nDesc(strResult);
                    }
                    else if (strFieldName == "")
                    {
                        t_Value5 = new CYSAREX.DWPUB.BLL.t_nDesc(strResult);
                    }
                    else if (strFieldName == "")
                    {
                        t_Value6 = new CYSAREX.DWPUB.BLL.t_nDesc(strResult);
                    }
                    else if (strFieldName == strQtyName)
                    {
                        // Convert.ToDecimal uses the current culture's decimal separator and
                        // throws FormatException on text that is not a number.
                        t_q_in_CalValue1 = new CYSAREX.DWPUB.BLL.t_Qty(Convert.ToDecimal(strResult));
                    }
                    else if (strFieldName == "")
                    {
                        t_GTStyle = new CYSAREX.DWPUB.BLL.t_nDesc(strResult);
                    }
                    else if (strFieldName == "")
                    {
                        t_GTFitting = new CYSAREX.DWPUB.BLL.t_BigID(Convert.ToInt64(strResult));
                    }
                    else if (strFieldName == "")
                    {
                        t_GTModel = new CYSAREX.DWPUB.BLL.t_nDesc(strResult);
                    }
                    else if (strFieldName == strCutName)
                    {
                        // The cut result is stored as text, without parsing.
                        s_in_DoorIncisionQty = strResult;
                    }
                }
            }

            // Writes happen under the shared lock because DataTable is not safe for concurrent
            // writes, and other calculators holding the same handle may be updating rows of the
            // same table.
            lock (this.objLockHandle)
            {
                // Each value is written when present and otherwise set to DBNull, so a rerun
                // clears a value left by an earlier calculation.
                if (t_Value1.Value.HasValue)
                {
                    this.obj["ItemAttrib1Value"] = t_Value1.Value;
                }
                else
                {
                    this.obj["ItemAttrib1Value"] = System.DBNull.Value;
                }

                if (t_Value2.Value.HasValue)
                {
                    this.obj["ItemAttrib2Value"] = t_Value2.Value;
                }
                else
                {
                    this.obj["ItemAttrib2Value"] = System.DBNull.Value;
                }

                if (t_Value3.Value.HasValue)
                {
                    this.obj["ItemAttrib3Value"] = t_Value3.Value;
                }
                else
                {
                    this.obj["ItemAttrib3Value"] = System.DBNull.Value;
                }

                if (t_Value4.Value != null)
                {
                    this.obj["ItemAttrib4Value"] = t_Value4.Value;
                }
                else
                {
                    this.obj["ItemAttrib4Value"] = System.DBNull.Value;
                }

                if (t_Value5.Value != null)
                {
                    this.obj["ItemAttrib5Value"] = t_Value5.Value;
                }
                else
                {
                    this.obj["ItemAttrib5Value"] = System.DBNull.Value;
                }

                if (t_Value6.Value != null)
                {
                    this.obj["ItemAttrib6Value"] = t_Value6.Value;
                }
                else
                {
                    this.obj["ItemAttrib6Value"] = System.DBNull.Value;
                }

                if (t_q_in_CalValue1.Value.HasValue)
                {
                    this.obj["ChildItemQty"] = t_q_in_CalValue1.Value;
                }
                else
                {
                    this.obj["ChildItemQty"] = System.DBNull.Value;
                }

                if (t_GTStyle.Value != null)
                {
                    this.obj["GTStyleValue"] = t_GTStyle.Value;
                }
                else
                {
                    this.obj["GTStyleValue"] = System.DBNull.Value;
                }

                if (t_GTFitting.Value.HasValue)
                {
                    this.obj["GTFittingValue"] = t_GTFitting.Value;
                }
                else
                {
                    this.obj["GTFittingValue"] = System.DBNull.Value;
                }

                if (t_GTModel.Value != null)
                {
                    this.obj["GTModelValue"] = t_GTModel.Value;
                }
                else
                {
                    this.obj["GTModelValue"] = System.DBNull.Value;
                }

                // Unlike the other columns, DoorIncisionQty is never cleared; an empty result
                // leaves its existing value in place.
                if (s_in_DoorIncisionQty != "")
                {
                    this.obj["DoorIncisionQty"] = s_in_DoorIncisionQty;
                }
            }
        }

        /// <summary>
        /// Takes an object and casts it, so anything other than a Thread throws
        /// InvalidCastException; Start throws ThreadStateException if the thread has already been
        /// started.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void StartThread(object o)
        {
            ((System.Threading.Thread)o).Start();
        }
    }
}
