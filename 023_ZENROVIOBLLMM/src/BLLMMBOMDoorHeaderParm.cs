/*
 * Business-logic layer for the links between a door BOM header and its door parameters, including
 * their layout position, formula and flags. The data-layer objects come from the factory and the
 * business objects from BLLHelper.RaiseGetBLLObjectEvent, all in the constructor, and every method
 * below uses these fields. Methods that write more than one thing put their calls in a delegate
 * and hand it to DBHelper.ExecInTrans, so each inner call gets the DALExecuteArgs the delegate
 * receives. Several methods rebuild a header's formulas by calling MakeDoorParmFormula twice,
 * first with flag 1 and then with flag 0. The position methods compare a caller's table with the
 * links already stored for the header, by building comma-separated ID lists and filtering with
 * DataTable.Select.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLMM
{
	/// <summary>
	/// BLLMMBOMDoorHeaderParm:ZENROVIO.BLLMM.BLLMMBOMDoorHeaderParm.cs
	/// </summary>
    public class BLLMMBOMDoorHeaderParm : ZENROVIO.BLLCommon.BLLObjectBase, ZENROVIO.IBLLMM.IBLLMMBOMDoorHeaderParm
    {
        /// <summary>
        /// DALMMBOMDoorHeaderParm
        /// </summary>
        public ZENROVIO.IDALMM.IDALMMBOMDoorHeaderParm mMMBOMDoorHeaderParm;
        /// <summary>
        /// Business object for the shared door parameter records; InsertNewParm and Update write
        /// these first and then the header link row.
        /// </summary>
        public ZENROVIO.IBLLMM.IBLLMMBOMDoorParm mMMBOMDoorParm; //门板数据对象		
        /// <summary>
        /// Data-layer access to door parameters, used to read one parameter row (default value and
        /// flags) before a link is created or updated.
        /// </summary>
        public ZENROVIO.IDALMM.IDALMMBOMDoorParm mIDALMMBOMDoorParm;//门板数据层接口
        /// <summary>
        /// Business object that writes the value-limit rows for a header and parameter pair from
        /// the item table passed to InsertNewParm and Update.
        /// </summary>
        public ZENROVIO.IBLLMM.IBLLMMBOMDoorParmValueLimit mMMBOMDoorParmValueLimit; //门板值范围业务逻辑层接口  
        /// <summary>
        /// Formula builder called after inserts and formula-affecting edits. It is always called
        /// with flag 1 and then flag 0.
        /// </summary>
        public ZENROVIO.IBLLMM.IBLLMakeDoorParmFormula mMakeDoorParmFormula;//生成参数公式业务逻辑层接口
	

        /// <summary>
        /// Fills all five collaborator fields. The explicit casts throw InvalidCastException if the
        /// factory or event returns an object that does not implement the interface. A null result
        /// is stored as null, and the methods that use it fail later.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public BLLMMBOMDoorHeaderParm()
		{
            mMMBOMDoorHeaderParm = (ZENROVIO.IDALMM.IDALMMBOMDoorHeaderParm)ZENROVIO.DALFactoryMM.DataOpeartion.CreateMMBOMDoorHeaderParm();
            mIDALMMBOMDoorParm = (ZENROVIO.IDALMM.IDALMMBOMDoorParm)ZENROVIO.DALFactoryMM.DataOpeartion.CreateMMBOMDoorParm();
            // The numeric argument selects which business object the event returns. Keep it paired
            // with the interface in the cast.
            mMMBOMDoorParm = (ZENROVIO.IBLLMM.IBLLMMBOMDoorParm)ZENROVIO.BLLCommon.BLLHelper.RaiseGetBLLObjectEvent(34901);
            mMMBOMDoorParmValueLimit = (ZENROVIO.IBLLMM.IBLLMMBOMDoorParmValueLimit)ZENROVIO.BLLCommon.BLLHelper.RaiseGetBLLObjectEvent(1002500);
            mMakeDoorParmFormula = (ZENROVIO.IBLLMM.IBLLMakeDoorParmFormula)ZENROVIO.BLLCommon.BLLHelper.RaiseGetBLLObjectEvent(1001802);
		}

        /// <summary>
        /// Turns a numeric operation code into a method-name string, for example 1001203 gives
        /// "InsertMulit" and 1001212 gives "BathSortParmPosition". Each returned string equals the
        /// name of a public method below, spelling included. Keep them in step when renaming a
        /// method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		protected override string OnGetSPTypeMethod(int iSPType)
		{	
			// Stays empty for any code the switch does not list.
			string strSPName = "";

            // Codes are matched exactly. The case order has no effect because every case breaks.
            switch (iSPType)
            {
                case 1001201:
                    strSPName = "Update";
                    break;
                case 1001204:
                    strSPName = "InsertNewParm";
                    break;
                case 1001200:
                    strSPName = "Insert";
                    break;
                case 1001203:
                    strSPName = "InsertMulit";
                    break;
                case 1001202:
                    strSPName = "Delete";
                    break;
                case 1001205:
                    strSPName = "UpdatePosition";
                    break;
                case 1001206:
                    strSPName = "GetUsedInBillInvoice";
                    break;
                case 1001208:
                    strSPName = "MultipleInsert";
                    break;
                case 1001210:
                    strSPName = "UpdateParamFormula";
                    break;
                case 1001207:
                    strSPName = "UpdateParmPosition";
                    break;
                case 1001211:
                    strSPName = "UpdateParamPosition";
                    break;
                case 1001209:
                    strSPName = "MultipleDelete";
                    break;
                case 1001215:
                    strSPName = "BLLMMBOMDoorHeaderParm_UpdateForbiddenToNetOrder";
                    break;
                case 1001212:
                    strSPName = "BathSortParmPosition";
                    break;
                case 1001214:
                    strSPName = "BathReplaceParm";
                    break;
                case 1001213:
                    strSPName = "BathAddParmPosition";
                    break;
                case 1001216:
                    strSPName = "BLLMMBOMDoorHeaderParm_BatchUpdateForbiddenToNetOrder";
                    break;
                // Unlisted codes fall through here and the method returns the initial empty
                // string.
                default:
                    break;
            }
            return strSPName;
        }

        #region 接口实现
        /// <summary>
        /// 添加门板参数--数据逻辑层
        /// </summary>
        /// <param name="BOMDoorHeaderParmID">BOM门板参数ID</param>
        /// <param name="BOMDoorHeaderID">BOM门板ID</param>
        /// <param name="BOMDoorParmID">BOM门板参数ID</param>
        /// <param name="CanBeEmpty">允许为空</param>
        /// <param name="ParamFormula">公式</param>
        /// <param name="EditorWidth">宽度</param>
        /// <param name="EditorHeight">高度</param>
        /// <param name="EditorRow">编辑器容器行</param>
        /// <param name="EditorColumn">编辑器容器列</param>
        /// <param name="DefaultValue">默认值</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(ZENROVIO.DALProfile.DALExecuteArgs args, ref CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderParmID, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderID, CYSAREX.DWPUB.BLL.t_BigID BOMDoorParmID, CYSAREX.DWPUB.BLL.t_Bool CanBeEmpty, CYSAREX.DWPUB.BLL.t_Formula ParamFormula, CYSAREX.DWPUB.BLL.t_Status EditorWidth, CYSAREX.DWPUB.BLL.t_Status EditorHeight, CYSAREX.DWPUB.BLL.t_Status EditorRow, CYSAREX.DWPUB.BLL.t_Status EditorColumn, CYSAREX.DWPUB.BLL.t_nDesc DefaultValue, CYSAREX.DWPUB.BLL.t_Bool UseSpecialParmFormula)
        {
            // A ref parameter cannot be captured by an anonymous method, so the incoming ID is
            // copied into a local that the delegate can pass by ref.
            CYSAREX.DWPUB.BLL.t_BigID HeaderParmID = new CYSAREX.DWPUB.BLL.t_BigID(BOMDoorHeaderParmID.Value);

            DBHelper.ExecInTransDelegate exedelegate = delegate(DALExecuteArgs o)
            {
                // Inserts the link row. The trailing flag, which InsertNewParm fills from
                // ForbiddenToNetOrder, is fixed to 0 here.
                mMMBOMDoorHeaderParm.Insert(o, ref HeaderParmID, BOMDoorHeaderID, BOMDoorParmID, CanBeEmpty, ParamFormula, EditorWidth, EditorHeight, EditorRow, EditorColumn, DefaultValue, UseSpecialParmFormula, new CYSAREX.DWPUB.BLL.t_Bool { Value = 0 });
                // Rebuilds the header's formulas inside the same delegate with the same args, so
                // the new parameter is included. This is the same flag-1-then-0 pair as in
                // ReMakeBOMHeaderFormula.
                mMakeDoorParmFormula.MakeDoorParmFormula(o, BOMDoorHeaderID, new CYSAREX.DWPUB.BLL.t_Bool { Value = 1 });
                mMakeDoorParmFormula.MakeDoorParmFormula(o, BOMDoorHeaderID, new CYSAREX.DWPUB.BLL.t_Bool { Value = 0 });
            };
            // If ExecInTrans throws, the next line is not reached and the caller's ID object is
            // not updated.
            DBHelper.ExecInTrans(args, exedelegate);

            // Copies the ID produced by the data layer back into the caller's ref object after the
            // delegate has run.
            BOMDoorHeaderParmID.SetValueWithObject(HeaderParmID.Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MultipleInsert(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_nLongDesc BOMDoorHeaderIDStr, CYSAREX.DWPUB.BLL.t_nLongDesc BOMDoorParmIDStr)
        {
            // Only the parameter list is split. For example "12,34" gives two data-layer calls
            // with 12 and 34, each with the whole header ID string unchanged. An empty or
            // non-numeric entry such as the middle of "5,,6" makes Convert.ToInt64 throw inside
            // the delegate.
            string[] strID = BOMDoorParmIDStr.Value.Split(',');
            DBHelper.ExecInTransDelegate exedelegate = delegate(DALExecuteArgs o)
            {
                for (int i = 0; i < strID.Length; i++)
                {
                    // Builds a new t_BigID per entry so each call gets its own ID object.
                    mMMBOMDoorHeaderParm.MultipleInsert(o, BOMDoorHeaderIDStr, new CYSAREX.DWPUB.BLL.t_BigID(Convert.ToInt64(strID[i])));
                }
            };
            DBHelper.ExecInTrans(args, exedelegate);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void MultipleDelete(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_nLongDesc BOMDoorHeaderIDStr, CYSAREX.DWPUB.BLL.t_nLongDesc BOMDoorParmIDStr)
        {
            // Both comma lists go straight to the data layer in one call, with no ExecInTrans
            // wrapper and no splitting here.
            mMMBOMDoorHeaderParm.MultipleDelete(args,BOMDoorHeaderIDStr , BOMDoorParmIDStr);
        }

        /// <summary>
        /// 自定义添加门板参数--业务逻辑层
        /// </summary>
        /// <param name="BOMDoorHeaderParmID">BOM门板参数ID</param>
        /// <param name="BOMDoorHeaderID">BOM门板ID</param>
        /// <param name="BOMDoorParmID">BOM门板参数ID</param>
        /// <param name="BOMParmCode">门板参数编号</param>
        /// <param name="BOMParmName">门板参数名称</param>
        /// <param name="DoorParmIsNCode">门板参数是否自编码</param>
        /// <param name="NCodeClassID">自编码类型编号</param>
        /// <param name="NCodeRefMember">自编码类型成员</param>
        /// <param name="DoorParmDBType">门板参数数据类型</param>
        /// <param name="ItemAttribRefType">商品属性参照类型</param>
        /// <param name="ControlType">门板参数控件类型</param>
        /// <param name="ParmCodeContent">门板参数编码规则</param>
        /// <param name="FormatString">门板参数格式化样式</param>
        /// <param name="DefaultValue">门板参数默认值</param>
        /// <param name="IsDisplay">门板参数是否显示</param>
        /// <param name="EditorWidth">门板参数编辑器宽度</param>
        /// <param name="EditorHeight">门板参数编辑器高度</param>
        /// <param name="ParamType">门板参数性质</param>
        /// <param name="Description">门板参数说明</param>
        /// <param name="DoorParmUseType">门板参数用途类型</param>
        /// <param name="BOMDoorParmFormula">门板参数公式</param>
        /// <param name="ParamFormula">门板参数生成公式</param>
        /// <param name="CanBeEmpty">门板参数允许为空</param>
        /// <param name="DTNCodeItemID">门板参数项集合</param>
        /// <param name="ParmDigitsType">门板参数数据类型</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertNewParm(ZENROVIO.DALProfile.DALExecuteArgs args, ref CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderParmID, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderID, ref CYSAREX.DWPUB.BLL.t_BigID BOMDoorParmID,
            CYSAREX.DWPUB.BLL.t_nCode BOMParmCode, CYSAREX.DWPUB.BLL.t_nDesc BOMParmName, CYSAREX.DWPUB.BLL.t_Bool DoorParmIsNCode, CYSAREX.DWPUB.BLL.t_ID NCodeClassID, CYSAREX.DWPUB.BLL.t_Status NCodeRefMember, CYSAREX.DWPUB.BLL.t_Status DoorParmDBType, CYSAREX.DWPUB.BLL.t_Status ItemAttribRefType, CYSAREX.DWPUB.BLL.t_ID ControlType, CYSAREX.DWPUB.BLL.t_nCode ParmCodeContent, CYSAREX.DWPUB.BLL.t_Desc FormatString, CYSAREX.DWPUB.BLL.t_nDesc DefaultValue, CYSAREX.DWPUB.BLL.t_Bool IsDisplay, CYSAREX.DWPUB.BLL.t_Status EditorWidth, CYSAREX.DWPUB.BLL.t_Status EditorHeight, CYSAREX.DWPUB.BLL.t_Status ParamType, CYSAREX.DWPUB.BLL.t_nDesc Description, CYSAREX.DWPUB.BLL.t_Status DoorParmUseType, CYSAREX.DWPUB.BLL.t_Formula BOMDoorParmFormula, CYSAREX.DWPUB.BLL.t_Formula ParamFormula, CYSAREX.DWPUB.BLL.t_Bool CanBeEmpty, CYSAREX.DWPUB.BLL.t_Table DTNCodeItemID, CYSAREX.DWPUB.BLL.t_Status ParmDigitsType, CYSAREX.DWPUB.BLL.t_Bool IsConcernHistoryPrice, CYSAREX.DWPUB.BLL.t_Bool UseSpecialParmFormula,CYSAREX.DWPUB.BLL.t_Bool DoorParmShowImage,CYSAREX.DWPUB.BLL.t_Bool ForbiddenToNetOrder,CYSAREX.DWPUB.BLL.t_Bool IsDisplayInFutureHome)
        {
            // The login name from args becomes the user recorded on the new door parameter.
            CYSAREX.DWPUB.BLL.t_nUser LoginUser = new CYSAREX.DWPUB.BLL.t_nUser(args.LoginName);
            // These local copies exist because the ref parameters cannot be used inside the
            // delegate. They are written back after ExecInTrans returns.
            CYSAREX.DWPUB.BLL.t_BigID HeaderParmID = new CYSAREX.DWPUB.BLL.t_BigID(BOMDoorHeaderParmID.Value);
            CYSAREX.DWPUB.BLL.t_BigID DoorParmID = new CYSAREX.DWPUB.BLL.t_BigID(BOMDoorParmID.Value);
            // Normalizes the three optional flags with IsNullToZero before any insert reads them.
            UseSpecialParmFormula.IsNullToZero();
            ForbiddenToNetOrder.IsNullToZero();
            IsDisplayInFutureHome.IsNullToZero();

            DBHelper.ExecInTransDelegate exedelegate = delegate(DALExecuteArgs o)
            {
                // Passed as null, so the new door parameter is created with no origin ID.
                CYSAREX.DWPUB.BLL.t_BigID BOMDoorParmOrgID = null;
                // A new parameter starts at row 0 and column 0. The same objects are passed to
                // both the parameter insert and the link insert.
                CYSAREX.DWPUB.BLL.t_Status EditorRow = new CYSAREX.DWPUB.BLL.t_Status(0);
                CYSAREX.DWPUB.BLL.t_Status EditorColumn = new CYSAREX.DWPUB.BLL.t_Status(0);

                // Creates the shared door parameter first. It fills DoorParmID by ref, and the
                // link insert below depends on that ID.
                mMMBOMDoorParm.Insert(o, BOMDoorParmOrgID, LoginUser, ref DoorParmID, BOMParmCode, BOMParmName, DoorParmIsNCode, NCodeClassID, NCodeRefMember, DoorParmDBType, ItemAttribRefType, ControlType, ParmCodeContent, FormatString, IsDisplay, EditorRow, EditorColumn, EditorWidth, ParamType, Description, DoorParmUseType, BOMDoorParmFormula, ParmDigitsType, new CYSAREX.DWPUB.BLL.t_Bool { Value = 0 }, IsConcernHistoryPrice, DefaultValue, null, null, new CYSAREX.DWPUB.BLL.t_Bool { Value = 1 }, DoorParmShowImage, IsDisplayInFutureHome);

                // The link and value limits are written only when the parameter insert produced an
                // ID and a header ID was given. Otherwise only the parameter row is written.
                if (DoorParmID.Value.HasValue && BOMDoorHeaderID.Value.HasValue)
                {
                    // Links the new parameter to the header with the caller's layout, formula,
                    // default value and the normalized flags.
                    mMMBOMDoorHeaderParm.Insert(o, ref HeaderParmID, BOMDoorHeaderID, DoorParmID, CanBeEmpty, ParamFormula, EditorWidth, EditorHeight, EditorRow, EditorColumn, DefaultValue, UseSpecialParmFormula, ForbiddenToNetOrder);

                    CYSAREX.DWPUB.BLL.t_BigID BOMDoorParmValueLimitID = null;
                    // Writes the value-limit rows from DTNCodeItemID. The out ID is not used
                    // afterwards.
                    mMMBOMDoorParmValueLimit.Insert(o, out BOMDoorParmValueLimitID, BOMDoorHeaderID, DoorParmID, DTNCodeItemID, NCodeClassID);
                }
            };
            DBHelper.ExecInTrans(args, exedelegate);

            // Returns both generated IDs to the caller through the ref objects. If no link was
            // inserted, HeaderParmID still holds the value copied in at the start.
            BOMDoorParmID.Value = DoorParmID.Value;
            BOMDoorHeaderParmID.Value = HeaderParmID.Value;
        }

        /// <summary>
        /// 修改门扇参数--业务逻辑层
        /// </summary>
        /// <param name="BOMDoorParmID">BOM门板参数ID</param>
        /// <param name="BOMDoorHeaderID">BOM门板ID</param>
        /// <param name="BOMParmCode">门板参数编号</param>
        /// <param name="BOMParmName">门板参数名称</param>
        /// <param name="DoorParmIsNCode">门板参数是否自编码</param>
        /// <param name="NCodeClassID">自编码类型编号</param>
        /// <param name="NCodeRefMember">自编码类型成员</param>
        /// <param name="DoorParmDBType">门板参数数据类型</param>
        /// <param name="ItemAttribRefType">商品属性参照类型</param>
        /// <param name="ControlType">门板参数控件类型</param>
        /// <param name="ParmCodeContent">门板参数编码规则</param>
        /// <param name="FormatString">门板参数格式化样式</param>
        /// <param name="DefaultValue">门板参数默认值</param>
        /// <param name="IsDisplay">门板参数是否显示</param>
        /// <param name="EditorWidth">门板参数编辑器宽度</param>
        /// <param name="EditorHeight">门板参数编辑器高度</param>
        /// <param name="ParamType">门板参数性质</param>
        /// <param name="Description">门板参数说明</param>
        /// <param name="DoorParmUseType">门板参数用途类型</param>
        /// <param name="BOMDoorParmFormula">门板参数公式</param>
        /// <param name="ParamFormula">门板参数生成公式</param>
        /// <param name="ParmDigitsType">门板参数数据长度</param>
        /// <param name="CanBeEmpty">门板参数允许为空</param>
        /// <param name="DTNCodeItemID">门板参数项集合</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderParmID, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderID, CYSAREX.DWPUB.BLL.t_BigID BOMDoorParmID, CYSAREX.DWPUB.BLL.t_nCode BOMParmCode, CYSAREX.DWPUB.BLL.t_nDesc BOMParmName, CYSAREX.DWPUB.BLL.t_Bool DoorParmIsNCode, CYSAREX.DWPUB.BLL.t_ID NCodeClassID, CYSAREX.DWPUB.BLL.t_Status NCodeRefMember, CYSAREX.DWPUB.BLL.t_Status DoorParmDBType, CYSAREX.DWPUB.BLL.t_Status ItemAttribRefType, CYSAREX.DWPUB.BLL.t_ID ControlType, CYSAREX.DWPUB.BLL.t_nCode ParmCodeContent, CYSAREX.DWPUB.BLL.t_Desc FormatString, CYSAREX.DWPUB.BLL.t_nDesc DefaultValue, CYSAREX.DWPUB.BLL.t_Bool IsDisplay, CYSAREX.DWPUB.BLL.t_Status EditorRow, CYSAREX.DWPUB.BLL.t_Status EditorColumn, CYSAREX.DWPUB.BLL.t_Status EditorWidth, CYSAREX.DWPUB.BLL.t_Status EditorHeight, CYSAREX.DWPUB.BLL.t_Status ParamType, CYSAREX.DWPUB.BLL.t_nDesc Description, CYSAREX.DWPUB.BLL.t_Status DoorParmUseType, CYSAREX.DWPUB.BLL.t_Formula BOMDoorParmFormula, CYSAREX.DWPUB.BLL.t_Formula ParamFormula, CYSAREX.DWPUB.BLL.t_Status ParmDigitsType, CYSAREX.DWPUB.BLL.t_Bool CanBeEmpty, CYSAREX.DWPUB.BLL.t_Table DTNCodeItemID, CYSAREX.DWPUB.BLL.t_Bool CaculateCanEdit, CYSAREX.DWPUB.BLL.t_Bool IsConcernHistoryPrice, CYSAREX.DWPUB.BLL.t_Bool UseSpecialParmFormula,CYSAREX.DWPUB.BLL.t_Bool DoorParmShowImage,CYSAREX.DWPUB.BLL.t_Bool ForbiddenToNetOrder,CYSAREX.DWPUB.BLL.t_Bool IsDisplayInFutureHome)
        {
            // The origin ID and new ID passed to the door parameter update are both null.
            CYSAREX.DWPUB.BLL.t_BigID BOMDoorParmOrgID = null;
            CYSAREX.DWPUB.BLL.t_nUser LoginUser = new CYSAREX.DWPUB.BLL.t_nUser(args.LoginName);
            CYSAREX.DWPUB.BLL.t_BigID NewBOMDoorParmID = null;
            // Same flag normalization as InsertNewParm, done before the delegate reads them.
            UseSpecialParmFormula.IsNullToZero();
            ForbiddenToNetOrder.IsNullToZero();
            IsDisplayInFutureHome.IsNullToZero();
            DBHelper.ExecInTransDelegate exedelegate = delegate(DALExecuteArgs o)
            {
                //门扇历史记录查询
                int oldUseType = 0;
                string oldDoorParmFormula = "";
                string oldParamFormula = "";

                // Reads the old use type and both old formulas before any write. The comparisons
                // at the end need the pre-update values, so this call must stay first. Both IDs
                // must have values, because .Value.Value throws InvalidOperationException on an
                // empty nullable.
                mMMBOMDoorHeaderParm.GetOldFormula(o, BOMDoorParmID.Value.Value, BOMDoorHeaderID.Value.Value, out oldUseType, out oldDoorParmFormula, out oldParamFormula);

                // Takes the parameter's stored DefaultValue, so the shared parameter update keeps
                // its own default. The DefaultValue argument is written only to the header link
                // row. If no row is found, this stays null.
                CYSAREX.DWPUB.BLL.t_nDesc ParmDefaultValue = null;
                using (DataTable dt = mIDALMMBOMDoorParm.GetParm(o, BOMDoorParmID))
                {
                    if (dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        ParmDefaultValue.SetValueWithObject(dr["DefaultValue"]);
                    }
                }

                // Updates the shared parameter record with the caller's values, except that the
                // default comes from the stored row read above.
                mMMBOMDoorParm.Update(o, BOMDoorParmOrgID, LoginUser, NewBOMDoorParmID, BOMDoorParmID, BOMParmCode, BOMParmName, DoorParmIsNCode, NCodeClassID, NCodeRefMember, DoorParmDBType, ItemAttribRefType, ControlType, ParmCodeContent, FormatString, IsDisplay, EditorRow, EditorColumn, EditorWidth, ParamType, Description, DoorParmUseType, BOMDoorParmFormula, ParmDigitsType, CaculateCanEdit, IsConcernHistoryPrice, ParmDefaultValue, null, null, new CYSAREX.DWPUB.BLL.t_Bool(1), DoorParmShowImage, IsDisplayInFutureHome);

                // Updates this header's link row, including its own DefaultValue, code and name.
                mMMBOMDoorHeaderParm.Update(o, ref BOMDoorHeaderParmID, BOMDoorHeaderID, BOMDoorParmID, CanBeEmpty, ParamFormula, EditorWidth, EditorHeight, EditorRow, EditorColumn, DefaultValue, ParmDigitsType, BOMParmCode, BOMParmName, UseSpecialParmFormula, ForbiddenToNetOrder);

                CYSAREX.DWPUB.BLL.t_BigID BOMDoorParmValueLimitID = null;
                // Writes the value-limit rows again from DTNCodeItemID, as InsertNewParm does.
                mMMBOMDoorParmValueLimit.Insert(o, out BOMDoorParmValueLimitID, BOMDoorHeaderID, BOMDoorParmID, DTNCodeItemID, NCodeClassID);

                // Only one branch runs. If the shared parameter formula changed, every header that
                // GetReCalculateBOMDoorHeader returns for this parameter is rebuilt. Otherwise
                // only this header is rebuilt, and only when the use type or this header's
                // ParamFormula changed. For example, changing the shared formula rebuilds all
                // headers using the parameter, even if ParamFormula also changed.
                if (oldDoorParmFormula != BOMDoorParmFormula.Value.ToString())
                {
                    foreach (DataRow dr in mMMBOMDoorHeaderParm.GetReCalculateBOMDoorHeader(o, BOMDoorParmID.Value.Value).Rows)
                    {
                        // Each returned row is wrapped as a header ID and rebuilt with the
                        // transaction args o.
                        ReMakeBOMHeaderFormula(o, new CYSAREX.DWPUB.BLL.t_BigID(dr["BOMDoorHeaderID"]));
                    }
                }
                else if (DoorParmUseType.Value.Value != oldUseType)
                {
                    ReMakeBOMHeaderFormula(o, BOMDoorHeaderID);
                }
                else if (oldParamFormula != ParamFormula.Value.ToString())
                {
                    ReMakeBOMHeaderFormula(o, BOMDoorHeaderID);
                }
            };
            // All reads, updates and formula rebuilds above go through this single ExecInTrans
            // call.
            DBHelper.ExecInTrans(args, exedelegate);

        }

        /// <summary>
        /// 门板参数添加端位置--数据逻辑层
        /// </summary>
        /// <param name="CurrentBOMDoorParmID">当前BOM门板参数ID</param>
        /// <param name="NextBOMDoorParmID">下一个BOM门板参数ID</param>
        /// <param name="BOMDoorHeaderID">BOM门板ID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public void UpdatePosition(ZENROVIO.DALProfile.DALExecuteArgs args,CYSAREX.DWPUB.BLL.t_BigID CurrentBOMDoorParmID, CYSAREX.DWPUB.BLL.t_BigID NextBOMDoorParmID, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderID)
		{
            // Passes straight through to the data layer with the caller's args and no transaction
            // wrapper.
            mMMBOMDoorHeaderParm.UpdatePosition(args,CurrentBOMDoorParmID, NextBOMDoorParmID, BOMDoorHeaderID);
		}

        /// <summary>
        /// 门板参数添加端位置--业务逻辑层
        /// </summary>
        /// <param name="DTBOMDoorParm">包含当前BOM门板参数ID和下一个门板参数ID的子表</param>
        /// <param name="BOMDoorHeaderID">BOM门板ID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BathSortParmPosition(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_Table DTBOMDoorParm, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderID)
		{
            // Every row must have BOMDoorParmID, RowIndex, ColumnIndex, Width and Height columns.
            // The DataRow indexer throws ArgumentException for a missing column.
            DataTable dtBOMDoorParm = DTBOMDoorParm.Value;
			DBHelper.ExecInTransDelegate exedelegate=delegate(DALExecuteArgs o)
			{
                //重新排序 
                foreach (DataRow dr in dtBOMDoorParm.Rows)
                {
                    // Only positions are written. No link rows are added or removed here, unlike
                    // UpdateParmPosition.
                    CYSAREX.DWPUB.BLL.t_BigID BOMDoorParmID = new CYSAREX.DWPUB.BLL.t_BigID(dr["BOMDoorParmID"]);
                    // Layout values are wrapped as t_ID because the data-layer UpdateParmPosition
                    // takes that type.
                    mMMBOMDoorHeaderParm.UpdateParmPosition(o, BOMDoorParmID, BOMDoorHeaderID, new CYSAREX.DWPUB.BLL.t_ID(dr["RowIndex"]), new CYSAREX.DWPUB.BLL.t_ID(dr["ColumnIndex"]), new CYSAREX.DWPUB.BLL.t_ID(dr["Width"]), new CYSAREX.DWPUB.BLL.t_ID(dr["Height"]));
                }
			};
			DBHelper.ExecInTrans(args,exedelegate);
		}

        /// <summary>
        /// 门板参数添加端位置--业务逻辑层
        /// </summary>
        /// <param name="DTBOMDoorParm">包含当前BOM门板参数ID和下一个门板参数ID的子表</param>
        /// <param name="BOMDoorHeaderID">BOM门板ID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BathAddParmPosition(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_Table DTBOMDoorParm, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderID)
		{
            // This method only adds links. Existing links are neither deleted nor repositioned.
            string strBomDoorParmIDs = "";
            DataTable dtBOMDoorParm = DTBOMDoorParm.Value;
            // The existing links are read once with the caller's args, before the delegate runs.
            // The delegate works on this in-memory snapshot.
            DataTable dt = mMMBOMDoorHeaderParm.GetMMBOMDoorHeaderParm(args, BOMDoorHeaderID);
            DBHelper.ExecInTransDelegate exedelegate = delegate(DALExecuteArgs o)
            {
                strBomDoorParmIDs = "";
                CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderParmID = null;

                // Builds a list of already-linked parameter IDs, for example "11,12".
                foreach (DataRow dr in dt.Rows)
                {
                    if (strBomDoorParmIDs != "")
                    {
                        strBomDoorParmIDs += ",";
                    }
                    strBomDoorParmIDs += dr["BOMDoorParmID"].ToString();
                }

                DataTable dt1; DataRow dr1;
                // With an empty list, a "not in ()" filter would not be valid, so that case goes
                // to the else branch, which inserts every supplied row.
                if (!string.IsNullOrEmpty(strBomDoorParmIDs))
                {
                    // Keeps only supplied parameters that are not linked yet. Supplied 11 and 13
                    // against stored 11 and 12 gives just 13.
                    DataRow[] drs = dtBOMDoorParm.Select("BOMDoorParmID not in (" + strBomDoorParmIDs + ")");
                    for (int i = 0; i < drs.Length; i++)
                    {
                        DataRow dr = drs[i];
                        // Each candidate parameter is looked up. A parameter with no row is
                        // skipped silently.
                        dt1 = mIDALMMBOMDoorParm.GetParm(o, new CYSAREX.DWPUB.BLL.t_BigID(dr["BOMDoorParmID"]));
                        if (dt1.Rows.Count > 0)
                        {
                            dr1 = dt1.Rows[0];
                            // New links get CanBeEmpty 1 and an empty formula. Layout comes from
                            // the supplied row, and the default value and both flags from the
                            // parameter row. The same BOMDoorHeaderParmID object is reused by ref
                            // across inserts and never read.
                            mMMBOMDoorHeaderParm.Insert(o, ref BOMDoorHeaderParmID, BOMDoorHeaderID, new CYSAREX.DWPUB.BLL.t_BigID(dr["BOMDoorParmID"]), new CYSAREX.DWPUB.BLL.t_Bool(1), new CYSAREX.DWPUB.BLL.t_Formula(""), new CYSAREX.DWPUB.BLL.t_Status(dr["Width"]), new CYSAREX.DWPUB.BLL.t_Status(dr["Height"]), new CYSAREX.DWPUB.BLL.t_Status(dr["RowIndex"]), new CYSAREX.DWPUB.BLL.t_Status(dr["ColumnIndex"]), new CYSAREX.DWPUB.BLL.t_nDesc(dr1["DefaultValue"]), new CYSAREX.DWPUB.BLL.t_Bool(dr1["UseSpecialParmFormula"]), new CYSAREX.DWPUB.BLL.t_Bool(dr1["ForbiddenToNetOrder"]));
                        }
                    }
                }
                else
                {
                    // No links exist yet, so every supplied row is a candidate.
                    foreach (DataRow dr in dtBOMDoorParm.Rows)
                    {
                        dt1 = mIDALMMBOMDoorParm.GetParm(o, new CYSAREX.DWPUB.BLL.t_BigID(dr["BOMDoorParmID"]));
                        if (dt1.Rows.Count > 0)
                        {
                            dr1 = dt1.Rows[0];
                            mMMBOMDoorHeaderParm.Insert(o, ref BOMDoorHeaderParmID, BOMDoorHeaderID, new CYSAREX.DWPUB.BLL.t_BigID(dr["BOMDoorParmID"]), new CYSAREX.DWPUB.BLL.t_Bool(1), new CYSAREX.DWPUB.BLL.t_Formula(""), new CYSAREX.DWPUB.BLL.t_Status(dr["Width"]), new CYSAREX.DWPUB.BLL.t_Status(dr["Height"]), new CYSAREX.DWPUB.BLL.t_Status(dr["RowIndex"]), new CYSAREX.DWPUB.BLL.t_Status(dr["ColumnIndex"]), new CYSAREX.DWPUB.BLL.t_nDesc(dr1["DefaultValue"]), new CYSAREX.DWPUB.BLL.t_Bool(dr1["UseSpecialParmFormula"]), new CYSAREX.DWPUB.BLL.t_Bool(dr1["ForbiddenToNetOrder"]));
                        }
                    }
                }
            };
            DBHelper.ExecInTrans(args, exedelegate);
		}

        /// <summary>
        /// 门板参数添加端位置--业务逻辑层
        /// </summary>
        /// <param name="DTBOMDoorParm">包含当前BOM门板参数ID和下一个门板参数ID的子表</param>
        /// <param name="BOMDoorHeaderID">BOM门板ID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateParmPosition(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_Table DTBOMDoorParm, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderID)
		{
			// Reconciles the header's links with the supplied table in three phases. It deletes
			// links missing from the table, inserts table rows not yet linked, and then
			// repositions every table row.
			string strBomDoorParmIDs="";
            DataTable dtBOMDoorParm = DTBOMDoorParm.Value;
            // Snapshot of stored links read before the delegate. The deletes below do not change
            // this table.
            DataTable dt = mMMBOMDoorHeaderParm.GetMMBOMDoorHeaderParm(args, BOMDoorHeaderID);
			DBHelper.ExecInTransDelegate exedelegate=delegate(DALExecuteArgs o)
			{
                // Builds the list of supplied parameter IDs for the delete filter.
                foreach (DataRow dr in dtBOMDoorParm.Rows)
                {
                    if (strBomDoorParmIDs != "")
                    {
                        strBomDoorParmIDs += ",";
                    }
                    strBomDoorParmIDs += dr["BOMDoorParmID"].ToString();
                }

                if (strBomDoorParmIDs != "")
                {
                    // Stored links whose parameter is not in the supplied table are deleted.
                    // Stored 11 and 12 against supplied 11 and 13 deletes 12.
                    DataRow[] drs = dt.Select("BOMDoorParmID not in (" + strBomDoorParmIDs + ")");
                    for (int i = 0; i < drs.Length; i++)
                    {
                        DataRow dr = drs[i];
                        mMMBOMDoorHeaderParm.Delete(o, BOMDoorHeaderID, new CYSAREX.DWPUB.BLL.t_BigID(dr["BOMDoorParmID"]));
                    }
                }
                else
                {
                    // An empty supplied table deletes every stored link for the header.
                    foreach (DataRow dr in dt.Rows)
                    {
                        mMMBOMDoorHeaderParm.Delete(o, BOMDoorHeaderID, new CYSAREX.DWPUB.BLL.t_BigID(dr["BOMDoorParmID"]));
                    }
                }

                // The list is rebuilt from the snapshot, so it still holds links deleted above. In
                // the example it is "11,12", and only 13 is inserted.
                strBomDoorParmIDs = "";
                CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderParmID = null;

                foreach (DataRow dr in dt.Rows)
                {
                    if (strBomDoorParmIDs != "")
                    {
                        strBomDoorParmIDs += ",";
                    }
                    strBomDoorParmIDs += dr["BOMDoorParmID"].ToString();
                }

                DataTable dt1; DataRow dr1;
                // Same insert logic as BathAddParmPosition. An empty snapshot means every supplied
                // row is inserted.
                if (strBomDoorParmIDs != "")
                {
                    DataRow[] drs = dtBOMDoorParm.Select("BOMDoorParmID not in (" + strBomDoorParmIDs + ")");
                    for (int i = 0; i < drs.Length; i++)
                    {
                        DataRow dr = drs[i];
                        dt1 = mIDALMMBOMDoorParm.GetParm(o, new CYSAREX.DWPUB.BLL.t_BigID(dr["BOMDoorParmID"]));
                        if (dt1.Rows.Count > 0)
                        {
                            dr1 = dt1.Rows[0];
                            // Defaults for inserted links match BathAddParmPosition: CanBeEmpty 1,
                            // an empty formula, layout from the table, and default and flags from
                            // the parameter row.
                            mMMBOMDoorHeaderParm.Insert(o, ref BOMDoorHeaderParmID, BOMDoorHeaderID, new CYSAREX.DWPUB.BLL.t_BigID(dr["BOMDoorParmID"]), new CYSAREX.DWPUB.BLL.t_Bool(1), new CYSAREX.DWPUB.BLL.t_Formula(""), new CYSAREX.DWPUB.BLL.t_Status(dr["Width"]), new CYSAREX.DWPUB.BLL.t_Status(dr["Height"]), new CYSAREX.DWPUB.BLL.t_Status(dr["RowIndex"]), new CYSAREX.DWPUB.BLL.t_Status(dr["ColumnIndex"]), new CYSAREX.DWPUB.BLL.t_nDesc(dr1["DefaultValue"]), new CYSAREX.DWPUB.BLL.t_Bool(dr1["UseSpecialParmFormula"]), new CYSAREX.DWPUB.BLL.t_Bool(dr1["ForbiddenToNetOrder"]));
                        }
                    }
                }
                else
                {
                    foreach (DataRow dr in dtBOMDoorParm.Rows)
                    {
                        dt1 = mIDALMMBOMDoorParm.GetParm(o, new CYSAREX.DWPUB.BLL.t_BigID(dr["BOMDoorParmID"]));
                        if (dt1.Rows.Count > 0)
                        {
                            dr1 = dt1.Rows[0];
                            mMMBOMDoorHeaderParm.Insert(o, ref BOMDoorHeaderParmID, BOMDoorHeaderID, new CYSAREX.DWPUB.BLL.t_BigID(dr["BOMDoorParmID"]), new CYSAREX.DWPUB.BLL.t_Bool(1), new CYSAREX.DWPUB.BLL.t_Formula(""), new CYSAREX.DWPUB.BLL.t_Status(dr["Width"]), new CYSAREX.DWPUB.BLL.t_Status(dr["Height"]), new CYSAREX.DWPUB.BLL.t_Status(dr["RowIndex"]), new CYSAREX.DWPUB.BLL.t_Status(dr["ColumnIndex"]), new CYSAREX.DWPUB.BLL.t_nDesc(dr1["DefaultValue"]), new CYSAREX.DWPUB.BLL.t_Bool(dr1["UseSpecialParmFormula"]), new CYSAREX.DWPUB.BLL.t_Bool(dr1["ForbiddenToNetOrder"]));
                        }
                    }
                }

                //重新排序 
				foreach(DataRow dr in dtBOMDoorParm.Rows)
				{
                    // Repositioning runs for every supplied row, including rows just inserted, so
                    // their layout is written again here.
                    CYSAREX.DWPUB.BLL.t_BigID BOMDoorParmID = new CYSAREX.DWPUB.BLL.t_BigID(dr["BOMDoorParmID"]);
                    // Height is optional in the supplied table. When the column is missing, a null
                    // height is passed while row, column and width stay required.
                    if (dtBOMDoorParm.Columns.Contains("Height"))
                    {
                        mMMBOMDoorHeaderParm.UpdateParmPosition(o, BOMDoorParmID, BOMDoorHeaderID, new CYSAREX.DWPUB.BLL.t_ID(dr["RowIndex"]), new CYSAREX.DWPUB.BLL.t_ID(dr["ColumnIndex"]), new CYSAREX.DWPUB.BLL.t_ID(dr["Width"]), new CYSAREX.DWPUB.BLL.t_ID(dr["Height"]));
                    }
                    else
                    {
                        mMMBOMDoorHeaderParm.UpdateParmPosition(o, BOMDoorParmID, BOMDoorHeaderID, new CYSAREX.DWPUB.BLL.t_ID(dr["RowIndex"]), new CYSAREX.DWPUB.BLL.t_ID(dr["ColumnIndex"]), new CYSAREX.DWPUB.BLL.t_ID(dr["Width"]), null);
                    }
				}
			};
			DBHelper.ExecInTrans(args,exedelegate);
		}

        /// <summary>
        /// 批量添加门板参数--业务逻辑层
        /// </summary>
        /// <param name="BOMDoorHeaderID">BOM门板ID</param>
        /// <param name="DTParam">门板参数子表</param>
        /// <param name="BOMDoorHeaderParmIDStr">新增的BOM门板参数ID集合</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InsertMulit(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderID, CYSAREX.DWPUB.BLL.t_Table DTParam, ref CYSAREX.DWPUB.BLL.t_Desc BOMDoorHeaderParmIDStr)
        {
            // Collects the IDs of the links actually created, so the caller learns which rows were
            // added.
            string strBOMDoorHeaderParmIDs = "";
            DataTable dtParam = DTParam.Value;
            DBHelper.ExecInTransDelegate exedelegate = delegate(DALExecuteArgs o)
            {
                foreach (DataRow dr in dtParam.Rows)
                {
                    CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderParmID = null;
                    // Convert.ToInt64 throws on a DBNull or non-numeric BOMDoorParmID, and the
                    // rest of the delegate does not run.
                    CYSAREX.DWPUB.BLL.t_BigID BOMDoorParmID = new CYSAREX.DWPUB.BLL.t_BigID(Convert.ToInt64(dr["BOMDoorParmID"]));
                    CYSAREX.DWPUB.BLL.t_Bool CanBeEmpty = new CYSAREX.DWPUB.BLL.t_Bool(1);
                    // Every new link gets CanBeEmpty 1. The data layer fills BOMDoorHeaderParmID
                    // by ref.
                    mMMBOMDoorHeaderParm.InsertNewDoorHeaderParm(o, ref BOMDoorHeaderParmID, BOMDoorHeaderID, BOMDoorParmID, CanBeEmpty);
                    // Rows for which the data layer produced no ID are left out of the result
                    // list.
                    if (BOMDoorHeaderParmID.Value.HasValue)
                    {
                        if (strBOMDoorHeaderParmIDs != "")
                        {
                            strBOMDoorHeaderParmIDs += ",";
                        }
                        strBOMDoorHeaderParmIDs += BOMDoorHeaderParmID.Value.ToString();
                    }
                }
            };
            DBHelper.ExecInTrans(args, exedelegate);
            // Written only after ExecInTrans returns, for example "101,102" for two created links.
            // It is an empty string if none were created.
            BOMDoorHeaderParmIDStr.Value = strBOMDoorHeaderParmIDs;
        }

        /// <summary>
        /// 门板参数修改公式--数据逻辑层
        /// </summary>
        /// <param name="BOMDoorParmID">BOM门板参数ID</param>
        /// <param name="BOMDoorHeaderID">BOM门板ID</param>
        /// <param name="ParamFormula">门板参数生成公式</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateParamFormula(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID BOMDoorParmID, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderID, CYSAREX.DWPUB.BLL.t_Formula ParamFormula,CYSAREX.DWPUB.BLL.t_Bool UseSpecialParmFormula)
		{
            // Stores the header's formula and special-formula flag in one data-layer call. Unlike
            // Update, it rebuilds no formulas.
            mMMBOMDoorHeaderParm.UpdateParamFormula(args, BOMDoorParmID, BOMDoorHeaderID, ParamFormula,UseSpecialParmFormula);
		}

        /// <summary>
        /// 批量修改门扇禁止向网上订单上传标记
        /// </summary>
        /// <param name="BOMDoorParmID"></param>
        /// <param name="BOMDoorHeaderID"></param>
        /// <param name="ForbiddenToNetOrder"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BLLMMBOMDoorHeaderParm_UpdateForbiddenToNetOrder(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID BOMDoorParmID, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderID, CYSAREX.DWPUB.BLL.t_Bool ForbiddenToNetOrder)
        {
            // Passes straight through to the data layer for one parameter and one header, with no
            // transaction wrapper.
            mMMBOMDoorHeaderParm.BLLMMBOMDoorHeaderParm_UpdateForbiddenToNetOrder(args, BOMDoorParmID, BOMDoorHeaderID, ForbiddenToNetOrder);
        }

        /// <summary>
        /// 批量修改门扇到订单头上传标记
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BLLMMBOMDoorHeaderParm_BatchUpdateForbiddenToNetOrder(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID OriginalBOMDoorHeaderID, CYSAREX.DWPUB.BLL.t_nLongDesc BOMDoorHeaderIDs)
        {
            // Normalizes the target header list with IsNullToEmpty before it is passed on for each
            // parameter.
            BOMDoorHeaderIDs.IsNullToEmpty();

            // Reads the links of the original header with the caller's args. There is no
            // ExecInTrans wrapper, so each per-parameter call below runs on its own.
            DataTable dt = mMMBOMDoorHeaderParm.GetMMBOMDoorHeaderParm(args, OriginalBOMDoorHeaderID);
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Convert.ToInt64 throws on a DBNull parameter ID, which stops the loop
                    // partway through.
                    Int64 BomDoorParmID = Convert.ToInt64(dr["BOMDoorParmID"]);

                    CYSAREX.DWPUB.BLL.t_BigID BOMDoorParmIDTemp = null;


                    BOMDoorParmIDTemp = new CYSAREX.DWPUB.BLL.t_BigID(BomDoorParmID);
                    

                    // For each parameter of the original header, passes the original header ID and
                    // the whole target list to the data layer.
                    mMMBOMDoorHeaderParm.BLLMMBOMDoorHeaderParm_BatchUpdateForbiddenToNetOrder(args, BOMDoorParmIDTemp, OriginalBOMDoorHeaderID, BOMDoorHeaderIDs);
                }
            }
            
        }
        #endregion

        #region 接口实现
        /// <summary>
        /// 删除门板参数--数据逻辑层
        /// </summary>
        /// <param name="BOMDoorParmID">BOM门板参数ID</param>
        /// <param name="BOMDoorHeaderID">BOM门板ID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Delete(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderID, CYSAREX.DWPUB.BLL.t_BigID BOMDoorParmID)
		{
            // The argument order here is header then parameter, the reverse of UpdateParamFormula.
            // Check it when calling either method.
            mMMBOMDoorHeaderParm.Delete(args,BOMDoorHeaderID, BOMDoorParmID);
		}

        /// <summary>
        /// 业务逻辑层--生成参数公式
        /// </summary>
        /// <param name="BOMDoorHeaderID">BOMDoorHeaderID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReMakeBOMHeaderFormula(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderID)
		{
			//全覆盖
			mMakeDoorParmFormula.MakeDoorParmFormula(args,BOMDoorHeaderID,new CYSAREX.DWPUB.BLL.t_Bool(1));
			//补足法
			mMakeDoorParmFormula.MakeDoorParmFormula(args,BOMDoorHeaderID,new CYSAREX.DWPUB.BLL.t_Bool(0));
		}

        /// <summary>
        /// 检查门板参数是否在单据中用到
        /// </summary>
        /// <param name="BOMDoorParmID">门板参数ID</param>
        /// <param name="BOMDoorHeaderID">门板ID</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetUsedInBillInvoice(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID BOMDoorParmID, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderID)
		{
            // The data layer's table is not returned. It is placed in args.SelectResult, which is
            // where the caller reads it.
            DataTable dt = mMMBOMDoorHeaderParm.GetUsedInBillInvoice(args, BOMDoorParmID, BOMDoorHeaderID);
            args.SelectResult = dt;
		}

        /// <summary>
        /// 门板参数修改位置--业务逻辑层
        /// </summary>
        /// <param name="BOMDoorParmID">BOM门板参数ID</param>
        /// <param name="BOMDoorHeaderID">BOM门板ID</param>
        /// <param name="EditorRow">编辑器容器行</param>
        /// <param name="EditorColumn">编辑器容器列</param>
        /// <param name="EditorWidth">宽度</param>
        /// <param name="EditorHeight">高度</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateParamPosition(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID BOMDoorParmID, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderID, CYSAREX.DWPUB.BLL.t_Status EditorRow, CYSAREX.DWPUB.BLL.t_Status EditorColumn, CYSAREX.DWPUB.BLL.t_Status EditorWidth, CYSAREX.DWPUB.BLL.t_Status EditorHeight)
		{
            // Each t_Status value is cast to int? and wrapped as t_ID, because the data-layer
            // UpdateParmPosition takes t_ID, as in BathSortParmPosition.
            mMMBOMDoorHeaderParm.UpdateParmPosition(args,BOMDoorParmID, BOMDoorHeaderID,new CYSAREX.DWPUB.BLL.t_ID((int?)EditorRow.Value),new CYSAREX.DWPUB.BLL.t_ID((int?)EditorColumn.Value),new CYSAREX.DWPUB.BLL.t_ID((int?)EditorWidth.Value),new CYSAREX.DWPUB.BLL.t_ID((int?)EditorHeight.Value));
		}

        /// <summary>
        /// 批量更新门扇对象数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BathReplaceParm(ZENROVIO.DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID BOMDoorHeaderIDOrg, CYSAREX.DWPUB.BLL.t_Table DTBOMDoorHeaderID)
        {
            // Reused for each row of the target table.
            CYSAREX.DWPUB.BLL.t_BigID CurrentBOMDoorHeaderID=null;

            // Each row of DTBOMDoorHeaderID names one target header in its BOMDoorHeaderID column.
            foreach (DataRow dr in DTBOMDoorHeaderID.Value.Rows)
            {
                CurrentBOMDoorHeaderID = new CYSAREX.DWPUB.BLL.t_BigID(dr["BOMDoorHeaderID"]);

                // Skips the source header itself, so it is never replaced with its own parameters.
                if (CurrentBOMDoorHeaderID.Value != BOMDoorHeaderIDOrg.Value)
                {
                    // Parameters are copied before value limits for each target. There is no
                    // ExecInTrans wrapper, so a failure partway through leaves earlier targets
                    // already written.
                    mMMBOMDoorHeaderParm.BathReplaceParm(args, BOMDoorHeaderIDOrg, CurrentBOMDoorHeaderID);
                    mMMBOMDoorHeaderParm.BathReplaceParmValueLimit(args, BOMDoorHeaderIDOrg, CurrentBOMDoorHeaderID);
                }
            }
        }
        #endregion
	}

}
