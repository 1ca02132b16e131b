/*
 * Validates and writes program parameter records through a data-access object from DataOpeartion.
 * Outside the server the constructor fetches that object, checks rights and registers the service
 * name; on the server the field stays unassigned. Insert and Update run the same checks in the
 * same order before writing: first a rule tying the preset parameter to type and SQL, then two
 * code checks on ParmCode, then a duplicate-code check in the data-access layer. Delete writes
 * with no checks. OnGetSPTypeMethod maps codes 1220500 to 1220502 to the method names.
 */
using System;

using ZENROVIO.DBWork;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.Base;

using CYSAREX.DWPUB.BLL;


namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 底工程
    /// </summary>
    public class BLLWPProgramParm : BLLObjectBase
    {
        /// <summary>
        /// Data-access object for parameters; set only when BLLObject.isExecuteInServer is false.
        /// </summary>
        private ZENROVIO.IDALWP.IDALWPProgramParm dda;

        /// <summary>
        /// 构造一个BLLWPProgramParm的对象
        /// 用户权限校验
        /// Server端构造Copy不做校验
        /// </summary>
        public BLLWPProgramParm()
        {
            if (BLLObject.isExecuteInServer == true)
            {
            }
            else
            {
                this.dda = DataOpeartion.CreateWPProgramParm() as ZENROVIO.IDALWP.IDALWPProgramParm;

                this.CheckRight();

                base.SetServiceNameValue(this);
            }
        }


        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string argsRequestDataSetKey = "";

            // Unknown codes return the empty string; e.g. 1220502 gives "Delete".
            switch (iSPType)
            {
                case 1220500:

                    argsRequestDataSetKey = "Insert";

                    break;
                case 1220501:

                    argsRequestDataSetKey = "Update";

                    break;
                case 1220502:

                    argsRequestDataSetKey = "Delete";

                    break;
            }
            return argsRequestDataSetKey;

        }
        #region 增删改
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="args">执行数据库参数</param>
        public void Insert(
            ZENROVIO.DALProfile.DALExecuteArgs args
            , out t_BigID ProgramParmID
            , t_BigID ProgramID
            , t_BigID PreParmID
            , t_nCode ParmCode
            , t_nDesc ParmName
            , t_Status DoorParmDBType
            , t_nText ParmSQL
            , t_nDesc Description)
        {
            // When no preset parameter is chosen, the parameter must carry its own type and SQL;
            // with PreParmID set, both may be empty.
            if (PreParmID.Value == null)
            {
                // Throws when the type is null or the SQL text is exactly the empty string.
                if (DoorParmDBType.Value == null || ParmSQL.Value == "")
                {
                    throw new Exception("没有选择预设自定义参数时，参数类型和逻辑SQL不能为空");
                }
            }

            // ParmCode.Value is converted with ToString, so a null value throws here before either
            // code check runs.
            CodeChecker.CheckCodeFormat(ParmCode.Value.ToString());
            CodeChecker.CheckCodeWord(ParmCode.Value.ToString());

            // Insert passes 0 for the record's own ID, while Update passes ProgramParmID, so only
            // the update check receives the row being edited.
            dda.CheckParmCode(args, new t_BigID(0), ProgramID, ParmCode);


            dda.Insert(args
                , out ProgramParmID
                , ProgramID
                , PreParmID
                , ParmCode
                , ParmName
                , DoorParmDBType
                , ParmSQL
                , Description);

        }


        /// <summary>
		/// 编辑
		/// </summary>
        /// <param name="args">执行数据库参数</param>
        public void Update(
            ZENROVIO.DALProfile.DALExecuteArgs args
            , t_BigID ProgramParmID
            , t_BigID ProgramID
            , t_BigID PreParmID
            , t_nCode ParmCode
            , t_nDesc ParmName
            , t_Status DoorParmDBType
            , t_nText ParmSQL
            , t_nDesc Description)
        {
            if (PreParmID.Value == null)
            {
                if (DoorParmDBType.Value == null || ParmSQL.Value == "")
                {
                    throw new Exception("没有选择预设自定义参数时，参数类型和逻辑SQL不能为空");
                }
            }

            CodeChecker.CheckCodeFormat(ParmCode.Value.ToString());
            CodeChecker.CheckCodeWord(ParmCode.Value.ToString());

            // Same duplicate-code check as Insert, but given the edited record's own ID.
            dda.CheckParmCode(args, ProgramParmID, ProgramID, ParmCode);

            dda.Update(args
            , ProgramParmID
            , ProgramID
            , PreParmID
            , ParmCode
            , ParmName
            , DoorParmDBType
            , ParmSQL
            , Description);
        }

        /// <summary>
		/// 删除
		/// </summary>
        /// <param name="args">执行数据库参数</param>
        public void Delete(ZENROVIO.DALProfile.DALExecuteArgs args, t_BigID ProgramParmID)
        {
            // No validation runs before deletion.
            dda.Delete(args
                , ProgramParmID);
        }
        #endregion
    }
}
