/*
 * Copies, deletes and reads custom unit program records, together with their detail rows and the
 * formulas attached to them, through five data-access objects that the constructor obtains from
 * the factory. Delete and copy first read the formulas whose reference ID is the program ID and
 * whose reference type status is 2. Delete then removes those formulas, the detail rows and the
 * program inside one transaction. Copy duplicates the detail rows and passes each formula to
 * FormulaCopy. FormulaCopy checks the target scope through FormulaOperateProcess and FormulaGet,
 * then either inserts a new formula or overwrites the matching one, branching on the source
 * formula's operate type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLWP;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 生产通用工艺控制器
    /// </summary>
    public class BLLWPUnitProgramCustom : BLLObjectBase
    {

        /// <summary>
        /// 初始化
        /// </summary>
        public BLLWPUnitProgramCustom()
        {
            // Every public method delegates to these five data-access objects, so all of them must
            // be created before any other member is used; the constructor is the only place that
            // assigns them.
            this.mWPUnitProgramCustom = (IDALWPUnitProgramCustom)(DataOpeartion.CreateWPUnitProgramCustom());

            this.mWPUnitProgramCustomDetail = (IDALWPUnitProgramCustomDetail)(DataOpeartion.CreateWPUnitProgramCustomDetail());

            this.mWPFormula = (IDALWPFormula)(DataOpeartion.CreateWPFormula());

            this.mWPFormulaSingleCondition = (IDALWPFormulaSingleCondition)(DataOpeartion.CreateWPFormulaSingleCondition());

            this.mWPFormulaMoreCondition = (IDALWPFormulaMoreCondition)(DataOpeartion.CreateWPFormulaMoreCondition());
        }

        /// <summary>
        /// 通过传入的存储过程类型，返回对应的存储过程名称
        /// </summary>
        /// <param name="iSPType">存储过程类型</param>
        /// <returns>存储过程名称</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strResult;
            // Maps each supported stored-procedure type to a name spelled the same as its enum
            // member. For example, SPType.WPUnitProgramCustom_Copy maps to
            // "WPUnitProgramCustom_Copy".
            switch (iSPType)
            {
                case (int)SPType.WPUnitProgramCustom_Insert:
                    strResult = "WPUnitProgramCustom_Insert";
                    break;
                case (int)SPType.WPUnitProgramCustom_Delete:
                    strResult = "WPUnitProgramCustom_Delete";
                    break;
                case (int)SPType.WPUnitProgramCustom_Update:
                    strResult = "WPUnitProgramCustom_Update";
                    break;
                case (int)SPType.WPUnitProgramCustom_GetImg:
                    strResult = "WPUnitProgramCustom_GetImg";
                    break;
                case (int)SPType.WPUnitProgramCustom_Copy:
                    strResult = "WPUnitProgramCustom_Copy";
                    break;
                // Any type this class does not handle yields an empty name rather than an
                // exception, so callers must treat an empty result as "no procedure".
                default:
                    strResult = "";
                    break;
            }
            return strResult;
        }

        #region 实现接口

        #region 成员

        /// <summary>
        /// These two data-access objects are public, so code outside this class can call the
        /// program and detail tables directly without going through these methods. The three
        /// formula objects below are used only internally.
        /// </summary>
        public IDALWPUnitProgramCustom mWPUnitProgramCustom;
        public IDALWPUnitProgramCustomDetail mWPUnitProgramCustomDetail;
        private IDALWPFormula mWPFormula;
        private IDALWPFormulaSingleCondition mWPFormulaSingleCondition;
        private IDALWPFormulaMoreCondition mWPFormulaMoreCondition;

        #endregion 成员

        #region WPUnitProgramCustom

        /// <summary>
        /// 新增一行通用工艺自定义
        /// </summary>
        /// <param name="args">DAL执行参数</param>
        /// <param name="UnitProgramCustomID">通用工艺自定义编号</param>
        /// <param name="UnitProgramCustomName">通用工艺自定义名称</param>
        /// <param name="UnitProgramCustomType">通用工艺自定义所属产品类型</param>
        /// <param name="UnitProgramCustomImg">通用工艺自定义图片</param>
        /// <param name="UnitProgramCustomThumbImg">门_通用工艺自定义缩略图</param>
        /// <param name="UnitProgramCustomSerialize">通用工艺自定义序列化文件</param>
        /// <param name="CustomUnitType">自定义单元类型</param>
        /// <param name="IsAllowFillInFan">是否允许添加扇</param>
        /// <param name="IsAllowFillInFix">是否允许添加固定</param>
        /// <param name="ActivityGlassCount">活动玻璃片数</param>
        /// <param name="ActivityGauzeCount">活动纱片数</param>
        /// <param name="FixedCount">固定玻璃片数</param>
        /// <param name="IsUseFixedLength">是否优先使用固定长度</param>
        /// <param name="FixedLength">固定长度</param>
        /// <param name="IsCommon">是否常用</param>
        /// <param name="UnitProgramCustomCategoryID">Index</param>
        public void WPUnitProgramCustom_Insert(DALExecuteArgs args, ref t_BigID UnitProgramCustomID,
            t_nDesc UnitProgramCustomName, t_Status UnitProgramCustomType, t_Image UnitProgramCustomImg,
            t_Image UnitProgramCustomThumbImg, t_Image UnitProgramCustomSerialize, t_Status CustomUnitType,
            t_Bool IsAllowFillInFan, t_Bool IsAllowFillInFix, t_ID ActivityGlassCount, t_ID ActivityGauzeCount,
            t_ID FixedCount, t_Bool IsUseFixedLength, t_Float FixedLength, t_Bool IsCommon,
            t_BigID UnitProgramCustomCategoryID)
        {
            // Passes the call straight through. UnitProgramCustomID is by reference so that the
            // data layer can hand back the ID it assigns to the new row.
            mWPUnitProgramCustom.WPUnitProgramCustom_Insert(args, ref UnitProgramCustomID,
                UnitProgramCustomName, UnitProgramCustomType, UnitProgramCustomImg, UnitProgramCustomThumbImg,
                UnitProgramCustomSerialize, CustomUnitType, IsAllowFillInFan, IsAllowFillInFix, ActivityGlassCount,
                ActivityGauzeCount, FixedCount, IsUseFixedLength, FixedLength, IsCommon, UnitProgramCustomCategoryID);
        }

        /// <summary>
        /// 更新一行通用工艺自定义
        /// </summary>
        /// <param name="args">DAL执行参数</param>
        /// <param name="UnitProgramCustomID">通用工艺自定义编号</param>
        /// <param name="UnitProgramCustomName">通用工艺自定义名称</param>
        /// <param name="UnitProgramCustomType">通用工艺自定义所属产品类型</param>
        /// <param name="UnitProgramCustomImg">通用工艺自定义图片</param>
        /// <param name="UnitProgramCustomThumbImg">门_通用工艺自定义缩略图</param>
        /// <param name="UnitProgramCustomSerialize">通用工艺自定义序列化文件</param>
        /// <param name="CustomUnitType">自定义单元类型</param>
        /// <param name="IsAllowFillInFan">是否允许添加扇</param>
        /// <param name="IsAllowFillInFix">是否允许添加固定</param>
        /// <param name="ActivityGlassCount">活动玻璃片数</param>
        /// <param name="ActivityGauzeCount">活动纱片数</param>
        /// <param name="FixedCount">固定玻璃片数</param>
        /// <param name="IsUseFixedLength">是否优先使用固定长度</param>
        /// <param name="FixedLength">固定长度</param>
        /// <param name="IsCommon">是否常用</param>
        /// <param name="UnitProgramCustomCategoryID">Index</param>
        public void WPUnitProgramCustom_Update(DALExecuteArgs args, t_BigID UnitProgramCustomID,
            t_nDesc UnitProgramCustomName, t_Status UnitProgramCustomType, t_Image UnitProgramCustomImg,
            t_Image UnitProgramCustomThumbImg, t_Image UnitProgramCustomSerialize, t_Status CustomUnitType,
            t_Bool IsAllowFillInFan, t_Bool IsAllowFillInFix, t_ID ActivityGlassCount, t_ID ActivityGauzeCount,
            t_ID FixedCount, t_Bool IsUseFixedLength, t_Float FixedLength, t_Bool IsCommon,
            t_BigID UnitProgramCustomCategoryID)
        {
            // Passes the call straight through with no validation. The row to change is chosen by
            // UnitProgramCustomID.
            this.mWPUnitProgramCustom.WPUnitProgramCustom_Update(args, UnitProgramCustomID, UnitProgramCustomName,
                UnitProgramCustomType, UnitProgramCustomImg, UnitProgramCustomThumbImg, UnitProgramCustomSerialize,
                CustomUnitType, IsAllowFillInFan, IsAllowFillInFix, ActivityGlassCount, ActivityGauzeCount,
                FixedCount, IsUseFixedLength, FixedLength, IsCommon, UnitProgramCustomCategoryID);
        }

        /// <summary>
        /// 按UnitProgramCustomID删除一行通用工艺自定义
        /// </summary>
        /// <param name="args">DAL执行参数</param>
        /// <param name="UnitProgramCustomID">通用工艺自定义编号</param>
        public void WPUnitProgramCustom_Delete(DALExecuteArgs args, t_BigID UnitProgramCustomID)
        {
            // Both tables are read with the caller's args, before the transaction opens. As a
            // result, the set of rows to delete is fixed before any delete runs. Status 2 selects
            // formulas whose reference ID is this program ID, the same filter that
            // WPUnitProgramCustom_Copy uses.
            DataTable dt = (DataTable)(this.mWPUnitProgramCustomDetail.WPUnitProgramCustomDetail_Get(args, UnitProgramCustomID));
            DataTable dtFormula = (DataTable)(this.mWPFormula.WPFormula_GetByFormulaParmTypeRefID(args, UnitProgramCustomID, new t_Status((byte)2)));
            DBHelper.ExecInTransDelegate ExecInTransAction = delegate(DALExecuteArgs e)
            {
                //公式管理
                foreach (DataRow Row in dtFormula.Rows)
                {
                    // The FormulaID cell is passed to t_BigID as a raw object. The copy path
                    // instead parses the cell through its string form.
                    t_BigID FormulaID = new t_BigID(Row["FormulaID"]);

                    //公式管理
                    mWPFormula.WPFormula_Delete(e, FormulaID);
                }

                foreach (DataRow Row in dt.Rows)
                {
                    t_BigID DetailID = new t_BigID(Row["UnitProgramCustomDetailID"]);

                    //通用工艺自定义明细
                    mWPUnitProgramCustomDetail.WPUnitProgramCustomDetail_Delete(e, DetailID);
                }

                //通用工艺自定义
                mWPUnitProgramCustom.WPUnitProgramCustom_Delete(e, UnitProgramCustomID);
            };
            // The delegate receives its own DALExecuteArgs e from ExecInTrans, and every delete
            // inside uses e rather than the outer args.
            DBHelper.ExecInTrans(args, ExecInTransAction);
        }

        /// <summary>
        /// 按UnitProgramCustomID查询通用工艺自定义的图片
        /// </summary>
        /// <param name="args">DAL执行参数</param>
        /// <param name="UnitProgramCustomID">通用工艺自定义编号</param>
        /// <param name="UnitProgramCustomImg">通用工艺自定义图片</param>
        /// <param name="UnitProgramCustomThumbImg">门_通用工艺自定义缩略图</param>
        /// <param name="UnitProgramCustomSerialize">通用工艺自定义序列化文件</param>
        public void WPUnitProgramCustom_GetImg(DALExecuteArgs args, t_BigID UnitProgramCustomID,
            out t_Image UnitProgramCustomImg, out t_Image UnitProgramCustomThumbImg, out t_Image UnitProgramCustomSerialize)
        {
            // Passes the call straight through. The image, the thumbnail and the serialized
            // content all come back as out parameters in a single call.
            this.mWPUnitProgramCustom.WPUnitProgramCustom_GetImg(args, UnitProgramCustomID, out UnitProgramCustomImg,
                out UnitProgramCustomThumbImg, out UnitProgramCustomSerialize);
        }

        /// <summary>
        /// 根据旧编号和新编号，复制一份通用工艺自定义
        /// </summary>
        /// <param name="args">DAL执行参数</param>
        /// <param name="oldUnitProgramCustomID">旧通用工艺自定义编号</param>
        /// <param name="newUnitProgramCustomID">新通用工艺自定义编号</param>
        public void WPUnitProgramCustom_Copy(DALExecuteArgs args, t_BigID oldUnitProgramCustomID,
            t_BigID newUnitProgramCustomID)
        {
            // Detail rows are copied first, in one call, and without a wrapping transaction here.
            // Each formula copied afterwards opens its own transactions inside FormulaCopy.
            this.mWPUnitProgramCustomDetail.WPUnitProgramCustomDetail_Copy(args, oldUnitProgramCustomID, newUnitProgramCustomID);

            // Only formulas with reference type status 2 that point at the old program ID are
            // copied. This is the same selection that delete uses.
            DataTable dt = (DataTable)(this.mWPFormula.WPFormula_GetByFormulaParmTypeRefID(args, oldUnitProgramCustomID, new t_Status((byte)2)));

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                t_BigID FormulaID = new t_BigID(long.Parse(dt.Rows[i]["FormulaID"].ToString()));

                // NewProgramID is passed as 0, so inside FormulaCopy a source init type of 2
                // becomes 1. The new program ID becomes the formula's reference ID.
                FormulaCopy(args, FormulaID, new t_BigID(0L), newUnitProgramCustomID);
            }
        }

        #region 公式

        /// <summary>
        /// 公式拷贝
        /// </summary>
        public void FormulaCopy(DALExecuteArgs args,
        t_BigID FormulaID,
        t_BigID NewProgramID,
        t_BigID NewFormulaParmTypeRefID)
        {
            #region 获取公式信息

            // Reads the source formula. If it is missing, the method returns without any effect
            // and without an error.
            DataTable dt = (DataTable)(mWPFormula.WPFormula_GetFew(args, FormulaID));

            // The product-type reference stays 0 for every lookup and insert in this method.
            // Copied formulas are therefore always scoped by program and reference ID only.
            t_BigID ProductTypeRefID = new t_BigID(0L);

            if (dt == null || dt.Rows.Count == 0)
            {
                return;
            }

            DataRow FormulaRow = dt.Rows[0];

            // The operate type selects the branch below: 0 is single condition, 1 is multiple
            // condition, 2 is multiple-condition multiple-variable, and 3 is parameter condition.
            // Any other value makes the method return without copying anything.
            int iOperateType = Convert.ToInt32(FormulaRow["FormulaOperateType"]);

            int iInitType = Convert.ToInt16(FormulaRow["FormulaParmInitType"]);

            // Init type 2 is rewritten for the new copy. For example, NewProgramID 57 gives 0 and
            // NewProgramID 0 gives 1. FormulaOperateProcess still reads the raw source value from
            // the row, not this remapped one.
            if (iInitType == 2)
            {
                bool bHasProgram = false;
                long? lProgramID = NewProgramID.Value;
                if (lProgramID.HasValue && lProgramID.Value != 0L)
                {
                    bHasProgram = true;
                }
                iInitType = bHasProgram ? 0 : 1;
            }

            #endregion

            #region 新建公式

            if (iOperateType == 0 || iOperateType == 1)
            {
                int iExistOperateType;
                t_BigID NewFormulaID = default(t_BigID);
                // Runs before the transaction. It either throws when the target formula may not be
                // overwritten, or reports whether a formula with the same code already exists in
                // the target scope. iExistOperateType is -1 when none exists, and NewFormulaID
                // then stays default.
                FormulaOperateProcess(args, FormulaRow, ProductTypeRefID, NewProgramID, NewFormulaParmTypeRefID,
                    iOperateType, out iExistOperateType, ref NewFormulaID);

                if (iOperateType == 0)
                {
                    //单条件变量
                    DBHelper.ExecInTransDelegate ExecInTransAction = delegate(DALExecuteArgs e)
                    {
                        // -1 means nothing with this code exists in the target scope, so a new
                        // formula is inserted. Otherwise the found formula keeps its ID and only
                        // its code, name and DB type are overwritten.
                        if (iExistOperateType == -1)
                        {
                            t_BigID InsertFormulaID = default(t_BigID);
                            t_BigID InsertDetailID = default(t_BigID);
                            mWPFormula.WPFormula_InsertFew(e, ref InsertFormulaID, ref InsertDetailID,
                                new t_Code(FormulaRow["FormulaCode"]), new t_nDesc(FormulaRow["FormulaName"]),
                                new t_Status(FormulaRow["DoorParmDBType"]), new t_Status(iOperateType),
                                ProductTypeRefID, NewProgramID, NewFormulaParmTypeRefID,
                                new t_Status(FormulaRow["FormulaParmType"]), new t_Status(iInitType),
                                new t_nDesc(""), default(t_ID));
                            // The ID generated by the insert is copied into the captured
                            // NewFormulaID. This makes the else-value update and the condition
                            // copy below act on the new row.
                            NewFormulaID.SetValueWithObject(InsertFormulaID.Value);
                        }
                        else
                        {
                            mWPFormula.WPFormula_UpdateFew(e, NewFormulaID,
                                new t_Code(FormulaRow["FormulaCode"]), new t_nDesc(FormulaRow["FormulaName"]),
                                new t_Status(FormulaRow["DoorParmDBType"]), new t_nDesc(""), default(t_ID));
                        }

                        mWPFormula.WPFormula_UpdateElseValueFormula(e, NewFormulaID, new t_Formula(FormulaRow["ElseValueFormula"]));

                        // The existing condition rows are removed before copying, so an
                        // overwritten formula ends up with exactly the source's single conditions
                        // and no leftover ones.
                        mWPFormulaSingleCondition.WPFormulaSingleCondition_DeleteOnly(e, NewFormulaID);

                        mWPFormulaSingleCondition.WPFormulaSingleCondition_Copy(e, FormulaID, NewFormulaID);
                    };

                    DBHelper.ExecInTrans(args, ExecInTransAction);
                }
                else
                {
                    //多条件变量
                    DBHelper.ExecInTransDelegate ExecInTransAction = delegate(DALExecuteArgs e)
                    {
                        // The flow matches the single-condition branch, using the
                        // multiple-condition tables. It also copies the condition column count,
                        // which must be set on the formula along with its rows.
                        if (iExistOperateType == -1)
                        {
                            t_BigID InsertFormulaID = default(t_BigID);
                            t_BigID InsertDetailID = default(t_BigID);
                            mWPFormula.WPFormula_InsertFew(e, ref InsertFormulaID, ref InsertDetailID,
                                new t_Code(FormulaRow["FormulaCode"]), new t_nDesc(FormulaRow["FormulaName"]),
                                new t_Status(FormulaRow["DoorParmDBType"]), new t_Status(iOperateType),
                                ProductTypeRefID, NewProgramID, NewFormulaParmTypeRefID,
                                new t_Status(FormulaRow["FormulaParmType"]), new t_Status(iInitType),
                                new t_nDesc(""), default(t_ID));
                            NewFormulaID.SetValueWithObject(InsertFormulaID.Value);
                        }
                        else
                        {
                            mWPFormula.WPFormula_UpdateFew(e, NewFormulaID,
                                new t_Code(FormulaRow["FormulaCode"]), new t_nDesc(FormulaRow["FormulaName"]),
                                new t_Status(FormulaRow["DoorParmDBType"]), new t_nDesc(""), default(t_ID));
                        }

                        mWPFormula.WPFormula_UpdateMoreConditionColumnCount(e, NewFormulaID, new t_ID(FormulaRow["MoreConditionColumnCount"]));

                        mWPFormula.WPFormula_UpdateElseValueFormula(e, NewFormulaID, new t_Formula(FormulaRow["ElseValueFormula"]));

                        // The old multiple-condition rows are cleared first, then replaced by the
                        // source formula's rows.
                        mWPFormulaMoreCondition.WPFormulaMoreCondition_DeleteOnly(e, NewFormulaID);

                        mWPFormulaMoreCondition.WPFormulaMoreCondition_Copy(e, FormulaID, NewFormulaID);
                    };

                    DBHelper.ExecInTrans(args, ExecInTransAction);
                }
            }
            else if (iOperateType == 2)
            {
                //多条件多变量
                DataTable dtHeader = (DataTable)(mWPFormula.WPFormulaMoreVariableHeader_Get(args, FormulaID));

                // A type-2 formula with no header row is skipped silently, the same way as a
                // missing source formula.
                if (dtHeader == null || dtHeader.Rows.Count == 0)
                {
                    return;
                }

                DataRow HeaderRow = dtHeader.Rows[0];

                t_BigID OldHeaderID = new t_BigID(HeaderRow["FormulaMoreVariableHeaderID"]);

                t_ID ConditionColumnCount = new t_ID(HeaderRow["ConditionColumnCount"]);

                // lstVariableCode holds the trimmed codes of the source variables. dicHeaderCodes
                // maps each existing target header to its codes. The two slot-keyed dictionaries
                // hold the source row and the existing target formula ID for each of the slots 1
                // to 5.
                List<string> lstVariableCode = new List<string>(0);
                Dictionary<long, List<string>> dicHeaderCodes = new Dictionary<long, List<string>>(0);
                Dictionary<int, DataRow> dicVariableRow = new Dictionary<int, DataRow>(0);
                Dictionary<int, t_BigID> dicVariableFormulaID = new Dictionary<int, t_BigID>(0);

                // The header has up to five variable slots, named Variable1FormulaID to
                // Variable5FormulaID. Slots that are null, or whose formula cannot be read, are
                // left out entirely.
                for (int i = 1; i <= 5; i++)
                {
                    t_BigID VariableFormulaID = default(t_BigID);
                    string strFieldName = string.Format("Variable{0}FormulaID", i);

                    if (HeaderRow[strFieldName] != DBNull.Value)
                    {
                        VariableFormulaID.SetValueWithObject(HeaderRow[strFieldName]);
                    }

                    if (!VariableFormulaID.Value.HasValue)
                    {
                        continue;
                    }

                    DataTable dtVariable = (DataTable)(mWPFormula.WPFormula_GetFew(args, VariableFormulaID));

                    if (dtVariable == null || dtVariable.Rows.Count == 0)
                    {
                        continue;
                    }

                    DataRow VariableRow = dtVariable.Rows[0];

                    t_nDesc VariableCode = new t_nDesc(VariableRow["FormulaCode"]);

                    // Codes are trimmed so they compare equal to the trimmed codes that FormulaGet
                    // returns.
                    lstVariableCode.Add(VariableCode.Value.TrimEnd());

                    int iExistOperateType;
                    t_BigID ExistFormulaID = default(t_BigID);
                    // Each variable is checked separately against the target scope. Any approved
                    // or conflicting existing formula throws at this point, before anything is
                    // written.
                    FormulaOperateProcess(args, VariableRow, ProductTypeRefID, NewProgramID, NewFormulaParmTypeRefID,
                        iOperateType, out iExistOperateType, ref ExistFormulaID);

                    // Only variables that already exist in the target scope add a header to
                    // dicHeaderCodes. New variables leave ExistFormulaID without a value.
                    if (ExistFormulaID.Value.HasValue)
                    {
                        DataTable dtExistHeader = (DataTable)(mWPFormula.WPFormulaMoreVariableHeader_Get(args, ExistFormulaID));

                        if (dtExistHeader == null || dtExistHeader.Rows.Count == 0)
                        {
                            //编码[{0}]:找不到对应的公式块设置
                            throw (new Exception(string.Format("编码[{0}]:找不到对应的公式块设置", VariableCode.Value)));
                        }

                        t_BigID ExistHeaderID = new t_BigID(dtExistHeader.Rows[0]["FormulaMoreVariableHeaderID"]);

                        // Each existing header's code list is loaded once and cached. The check
                        // that the variable's code belongs to that header runs only when the
                        // header is first seen.
                        if (!dicHeaderCodes.ContainsKey(ExistHeaderID.Value.Value))
                        {
                            List<string> lstHeaderCode = FormulaGet(args, ExistHeaderID);

                            if (!lstHeaderCode.Contains(VariableCode.Value.TrimEnd()))
                            {
                                //编码[{0}]:找不到对应的公式块设置
                                throw (new Exception(string.Format("编码[{0}]:找不到对应的公式块设置", VariableCode.Value)));
                            }

                            dicHeaderCodes.Add(ExistHeaderID.Value.Value, lstHeaderCode);
                        }
                    }

                    // Only slots that passed every check are recorded, keyed by their original
                    // slot number. A slot number can therefore be 3 even when slot 2 is empty.
                    dicVariableRow.Add(i, VariableRow);
                    dicVariableFormulaID.Add(i, ExistFormulaID);
                }

                long lMatchHeaderID = 0L;

                // More than one existing header means the source variables are split across
                // separate blocks in the target, and the copy is refused. Each header lists the
                // matching codes, which are removed as they are found, so a code is named under
                // the first header that holds it. The trailing comma and the final separator
                // character are then stripped.
                if (dicHeaderCodes.Count > 1)
                {
                    StringBuilder sbMessage = new StringBuilder();
                    foreach (long lHeaderID in dicHeaderCodes.Keys)
                    {
                        StringBuilder sbCodes = new StringBuilder();
                        List<string> lstHeaderCode = dicHeaderCodes[lHeaderID];
                        for (int j = lstVariableCode.Count - 1; j >= 0; j--)
                        {
                            string strCode = lstVariableCode[j];
                            if (lstHeaderCode.Contains(strCode))
                            {
                                sbCodes.AppendFormat("{0},", strCode);
                                lstVariableCode.RemoveAt(j);
                            }
                        }

                        if (sbCodes.Length > 0)
                        {
                            sbCodes.Remove(sbCodes.Length - 1, 1);
                            sbMessage.AppendFormat("({0})和", sbCodes.ToString());
                        }
                    }

                    if (sbMessage.Length > 0)
                    {
                        sbMessage.Remove(sbMessage.Length - 1, 1);
                    }

                    throw (new Exception(string.Format("以下的编码存在于不同的多条件多变量公式块设置中，不能更新：\r\n{0}", sbMessage.ToString())));
                }
                else if (dicHeaderCodes.Count == 1)
                {
                    // With exactly one existing header, every code already in that header must
                    // appear among the source variable codes. Header codes that are left over
                    // after removing the matches cause an exception. Note that the list stored in
                    // dicHeaderCodes is changed in place here.
                    foreach (long lHeaderID in dicHeaderCodes.Keys)
                    {
                        lMatchHeaderID = lHeaderID;
                        List<string> lstHeaderCode = dicHeaderCodes[lHeaderID];
                        List<string> lstAllCode = new List<string>(lstHeaderCode);
                        for (int j = lstHeaderCode.Count - 1; j >= 0; j--)
                        {
                            if (lstVariableCode.Contains(lstHeaderCode[j]))
                            {
                                lstHeaderCode.RemoveAt(j);
                            }
                        }

                        if (lstHeaderCode.Count > 0)
                        {
                            throw (new Exception(string.Format("", string.Join(",", lstAllCode.ToArray()))));
                        }
                    }
                }

                Dictionary<int, int> dicIndexMap = new Dictionary<int, int>(0);

                // Existing header: the copy is merged into the header found in the target.
                // Otherwise a new header is created in the else branch.
                if (dicHeaderCodes.Count != 0)
                {
                    t_BigID MatchHeaderID = new t_BigID(lMatchHeaderID);

                    DBHelper.ExecInTransDelegate ExecInTransAction = delegate(DALExecuteArgs e)
                    {
                        // The header's formula slots are cleared and then refilled in compact
                        // order inside the same transaction, so the slots from before the copy do
                        // not survive.
                        mWPFormula.WPFormulaMoreVariableHeader_ClearFormulaID(e, MatchHeaderID);

                        // Slots are renumbered from 1 without gaps. For example, source slots 1, 3
                        // and 4 become indices 1, 2 and 3, and dicIndexMap records 1→1, 2→3 and
                        // 3→4 for copying the detail rows.
                        int iIndex = 1;
                        foreach (int iKey in dicVariableRow.Keys)
                        {
                            DataRow VariableRow = dicVariableRow[iKey];
                            t_BigID VariableFormulaID = dicVariableFormulaID[iKey];

                            // An existing variable formula is updated and relinked to the header
                            // at its new index. A new one is inserted directly into the header at
                            // that index.
                            if (VariableFormulaID.Value.HasValue)
                            {
                                mWPFormula.WPFormula_UpdateFew(e, VariableFormulaID,
                                    new t_Code(VariableRow["FormulaCode"]), new t_nDesc(VariableRow["FormulaName"]),
                                    new t_Status(VariableRow["DoorParmDBType"]), new t_nDesc(""), default(t_ID));

                                mWPFormula.WPFormulaMoreVariableHeader_UpdateFormulaID(e, MatchHeaderID, VariableFormulaID, iIndex);
                            }
                            else
                            {
                                mWPFormula.WPFormula_InsertVariable(e, ref VariableFormulaID,
                                    new t_Code(VariableRow["FormulaCode"]), new t_nDesc(VariableRow["FormulaName"]),
                                    new t_Status(VariableRow["DoorParmDBType"]), new t_Status(iOperateType),
                                    ProductTypeRefID, NewProgramID, NewFormulaParmTypeRefID,
                                    new t_Status(VariableRow["FormulaParmType"]), MatchHeaderID, new t_ID(iIndex),
                                    new t_Status(iInitType), new t_nDesc(""));

                                dicVariableFormulaID[iKey] = VariableFormulaID;
                            }

                            mWPFormula.WPFormula_UpdateElseValueFormula(e, VariableFormulaID, new t_Formula(VariableRow["ElseValueFormula"]));

                            dicIndexMap.Add(iIndex, iKey);

                            iIndex++;
                        }

                        // Sets the condition column count from the source header and the variable
                        // count from the slots that were kept. Then the source detail rows are
                        // copied with columns remapped through dicIndexMap.
                        mWPFormula.WPFormulaMoreVariableHeader_UpdateColumnCount(e, MatchHeaderID, ConditionColumnCount, new t_ID(dicVariableRow.Count));

                        mWPFormula.WPFormulaMoreVariableDetail_Copy(e, OldHeaderID, MatchHeaderID, dicIndexMap);
                    };

                    DBHelper.ExecInTrans(args, ExecInTransAction);
                }
                else
                {
                    // Cleared because no slot had an existing formula. This branch then fills the
                    // dictionary again, keyed by the new index rather than the slot number.
                    dicVariableFormulaID.Clear();

                    DBHelper.ExecInTransDelegate ExecInTransAction = delegate(DALExecuteArgs e)
                    {
                        int iIndex = 1;
                        t_BigID NewHeaderID = default(t_BigID);
                        foreach (int iKey in dicVariableRow.Keys)
                        {
                            DataRow VariableRow = dicVariableRow[iKey];
                            t_BigID VariableFormulaID = default(t_BigID);

                            // The first variable is inserted with WPFormula_InsertFew, which
                            // returns the new header ID through its second ref argument. The
                            // remaining variables are then attached to that header by index.
                            if (iIndex == 1)
                            {
                                mWPFormula.WPFormula_InsertFew(e, ref VariableFormulaID, ref NewHeaderID,
                                    new t_Code(VariableRow["FormulaCode"]), new t_nDesc(VariableRow["FormulaName"]),
                                    new t_Status(VariableRow["DoorParmDBType"]), new t_Status(iOperateType),
                                    ProductTypeRefID, NewProgramID, NewFormulaParmTypeRefID,
                                    new t_Status(VariableRow["FormulaParmType"]), new t_Status(iInitType),
                                    new t_nDesc(""), default(t_ID));
                            }
                            else
                            {
                                mWPFormula.WPFormula_InsertVariable(e, ref VariableFormulaID,
                                    new t_Code(VariableRow["FormulaCode"]), new t_nDesc(VariableRow["FormulaName"]),
                                    new t_Status(VariableRow["DoorParmDBType"]), new t_Status(iOperateType),
                                    ProductTypeRefID, NewProgramID, NewFormulaParmTypeRefID,
                                    new t_Status(VariableRow["FormulaParmType"]), NewHeaderID, new t_ID(iIndex),
                                    new t_Status(iInitType), new t_nDesc(""));
                            }

                            mWPFormula.WPFormula_UpdateElseValueFormula(e, VariableFormulaID, new t_Formula(VariableRow["ElseValueFormula"]));

                            dicVariableFormulaID.Add(iIndex, VariableFormulaID);

                            dicIndexMap.Add(iIndex, iKey);

                            iIndex++;
                        }

                        // The column counts and the detail-row copy use NewHeaderID, which the
                        // first insert in the loop assigned.
                        mWPFormula.WPFormulaMoreVariableHeader_UpdateColumnCount(e, NewHeaderID, ConditionColumnCount, new t_ID(dicVariableRow.Count));

                        mWPFormula.WPFormulaMoreVariableDetail_Copy(e, OldHeaderID, NewHeaderID, dicIndexMap);
                    };

                    DBHelper.ExecInTrans(args, ExecInTransAction);
                }
            }
            else if (iOperateType == 3)
            {
                //参数条件
                int iExistOperateType;
                t_BigID NewFormulaID = default(t_BigID);
                // The parameter-condition branch follows the single-condition pattern. It also
                // carries the source's BOMDoorParmID on insert and on update, and replaces the
                // rows of the parameter-condition tables.
                FormulaOperateProcess(args, FormulaRow, ProductTypeRefID, NewProgramID, NewFormulaParmTypeRefID,
                    iOperateType, out iExistOperateType, ref NewFormulaID);

                DBHelper.ExecInTransDelegate ExecInTransAction = delegate(DALExecuteArgs e)
                {
                    if (iExistOperateType == -1)
                    {
                        t_BigID InsertFormulaID = default(t_BigID);
                        t_BigID InsertDetailID = default(t_BigID);
                        mWPFormula.WPFormula_InsertFew(e, ref InsertFormulaID, ref InsertDetailID,
                            new t_Code(FormulaRow["FormulaCode"]), new t_nDesc(FormulaRow["FormulaName"]),
                            new t_Status(FormulaRow["DoorParmDBType"]), new t_Status(iOperateType),
                            ProductTypeRefID, NewProgramID, NewFormulaParmTypeRefID,
                            new t_Status(FormulaRow["FormulaParmType"]), new t_Status(iInitType),
                            new t_nDesc(""), new t_ID(FormulaRow["BOMDoorParmID"]));
                        NewFormulaID.SetValueWithObject(InsertFormulaID.Value);
                    }
                    else
                    {
                        mWPFormula.WPFormula_UpdateFew(e, NewFormulaID,
                            new t_Code(FormulaRow["FormulaCode"]), new t_nDesc(FormulaRow["FormulaName"]),
                            new t_Status(FormulaRow["DoorParmDBType"]), new t_nDesc(""),
                            new t_ID(FormulaRow["BOMDoorParmID"]));
                    }

                    mWPFormula.WPFormula_UpdateElseValueFormula(e, NewFormulaID, new t_Formula(FormulaRow["ElseValueFormula"]));

                    // The existing parameter conditions are removed before the source rows are
                    // copied, so the result mirrors the source exactly.
                    mWPFormulaSingleCondition.WPFormulaParmConditon_DeleteOnly(e, NewFormulaID);

                    mWPFormulaSingleCondition.WPFormulaParmConditon_Copy(e, FormulaID, NewFormulaID);
                };

                DBHelper.ExecInTrans(args, ExecInTransAction);
            }

            #endregion
        }

        /// <summary>
        /// 检查公式是否允许更新，并返回已存在公式的操作类型和编号
        /// </summary>
        private void FormulaOperateProcess(DALExecuteArgs args, DataRow FormulaRow, t_BigID ProductTypeRefID,
            t_BigID ProgramID, t_BigID FormulaParmTypeRefID, int iOperateType,
            out int iExistOperateType, ref t_BigID ExistFormulaID)
        {
            // The code and the parameter type are trimmed before the lookup. The target formula is
            // matched by code, product-type reference, program, reference ID and parameter type.
            t_Code FormulaCode = new t_Code(FormulaRow["FormulaCode"].ToString().TrimEnd());
            int iInitType = Convert.ToInt16(FormulaRow["FormulaParmInitType"]);
            t_Status ParmType = new t_Status(FormulaRow["FormulaParmType"].ToString().TrimEnd());

            DataTable dt = (DataTable)(mWPFormula.WPFormula_GetFewByCode(args, FormulaCode, ProductTypeRefID,
                ProgramID, FormulaParmTypeRefID, ParmType));

            // Defaults mean "no existing formula". They are set before the early return, so
            // callers always receive -1 and a default ID when nothing matches.
            iExistOperateType = -1;
            ExistFormulaID = default(t_BigID);

            if (dt == null || dt.Rows.Count <= 0)
            {
                return;
            }

            // Only the first match is considered, even if the lookup returns more than one row.
            DataRow ExistRow = dt.Rows[0];

            int iExistInitType = Convert.ToInt16(ExistRow["FormulaParmInitType"]);
            int iExistParmType = Convert.ToInt16(ExistRow["FormulaParmType"]);

            // A null IsApproved counts as not approved. An approved existing formula can never be
            // overwritten.
            bool bIsApproved = ExistRow["IsApproved"] == DBNull.Value ? false
                : Convert.ToBoolean(ExistRow["IsApproved"]);
            if (bIsApproved)
            {
                throw (new Exception(string.Format("编码[{0}]的公式块已审核，不能更新", FormulaCode.Value)));
            }

            // The checks use the source row's raw init type. A source with init type 2 is refused
            // when the target already holds the same code with init type 1. With existing init
            // type 0, the message depends on whether the existing parameter type is nonzero.
            if (iInitType == 2 && iExistInitType == 1)
            {
                throw (new Exception(string.Format("编码[{0}]的公式块已在通用公式块中存在，不能更新", FormulaCode.Value)));
            }

            if (iInitType == 2 && iExistInitType == 0)
            {
                if (iExistParmType != 0)
                {
                    throw (new Exception(string.Format("编码[{0}]的公式块已在计价方案使用，不能更新", FormulaCode.Value)));
                }

                throw (new Exception(string.Format("编码[{0}]的公式块已在公式BOM使用，不能更新", FormulaCode.Value)));
            }

            // Reached only when the existing formula may be overwritten. Its operate type and ID
            // are handed back so that the caller updates that formula instead of inserting a new
            // one.
            iExistOperateType = Convert.ToInt32(ExistRow["FormulaOperateType"]);
            ExistFormulaID.SetValueWithObject(ExistRow["FormulaID"]);
        }

        /// <summary>
        /// 获取多变量公式块表头中的公式编码
        /// </summary>
        /// <param name="args">DAL执行参数</param>
        /// <param name="HeaderID">多变量公式块表头标识</param>
        private List<string> FormulaGet(DALExecuteArgs args, t_BigID HeaderID)
        {
            List<string> lstResult = new List<string>(0);

            // Codes are read from columns FormulaCode1 to FormulaCode5 of the first row only. No
            // row gives an empty list.
            DataTable dt = (DataTable)(this.mWPFormula.WPFormulaMoreVariableHeader_GetCodes(args, HeaderID));

            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow FormulaRow = dt.Rows[0];

                for (int i = 1; i <= 5; i++)
                {
                    string FormulaFieldName = string.Format("FormulaCode{0}", i);
                    string FormulaCode = FormulaRow[FormulaFieldName].ToString().TrimEnd();

                    // Null cells turn into empty strings through ToString and are skipped along
                    // with blanks. A duplicate code is kept once, so the list can hold fewer than
                    // five entries.
                    if (!string.IsNullOrEmpty(FormulaCode) && !lstResult.Contains(FormulaCode))
                    {
                        lstResult.Add(FormulaCode);
                    }
                }
            }

            return lstResult;
        }
        #endregion 公式

        #endregion WPUnitProgramCustom

        #endregion 实现接口
    }
}
