/*
 * Business-layer wrapper for material structure records. The constructor obtains a data-access
 * object from DataOpeartion, and each public method hands its arguments, together with the
 * caller's DALExecuteArgs, to the matching method on that object. The batch save walks a table and
 * makes one data-access call per row. The override maps numeric procedure codes to
 * stored-procedure names and returns an empty string for any code it does not list.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using ZENROVIO.Base;
using CYSAREX.DWPUB.BLL;
using System.Data;


namespace ZENROVIO.BLLWP
{
     public class BLLWPMaterialStruct : BLLObjectBase
    {
        /// <summary>
        /// Assigned only in the constructor, so every call on one instance goes through the same
        /// data-access object.
        /// </summary>
        private ZENROVIO.IDALWP.IDALWPMaterialStruct m_IDAL;

		/// <summary>
		///  初始化 BLLWPMaterialStruct 类的新实例。
		/// </summary>
		public BLLWPMaterialStruct()
		{
			#region 生成模式：编辑代码
            										// The explicit cast throws InvalidCastException at
            										// construction if the returned object does not
            										// implement IDALWPMaterialStruct.
            										m_IDAL = (ZENROVIO.IDALWP.IDALWPMaterialStruct)DataOpeartion.CreateWPMaterialStruct();
			#endregion
		}

		/// <summary>
		/// 获取 SqlServer 数据库存储过程名。
		/// </summary>
		/// <param name="iSPType">存储过程类型</param>
		/// <returns>具备 BLLObjectBase.SPType 维护的分层结构的数据库存储过程名。
		/// </returns>
		protected override  string OnGetSPTypeMethod(int iSPType)
        {
            #region 生成模式：编辑代码

            string sSPName = "";
            switch( iSPType )
            {
                case 1232000: sSPName = "WPMaterialStruct_Insert"; break;
                case 1232001: sSPName = "WPMaterialStruct_Update"; break;
                case 1232002: sSPName = "WPMaterialStruct_Delete"; break;
                case 1232003: sSPName = "WPFactoryMaterialStructClass_Save"; break;
                case 1232004: sSPName = "WPMaterialStruct_UpdateDescription"; break;
                // Any unlisted code, including zero or a negative value, lands here and yields an
                // empty name rather than an exception.
                default: sSPName = ""; break;
            }
            return sSPName;
            #endregion

        }

        #region Public 接口

        /// <summary>
        /// 添加成型材料的结构信息
        /// </summary>
        public void WPMaterialStruct_Insert(DALExecuteArgs args, out t_BigID MaterialStructID, t_BigID MaterialTypeID, t_ID BOMDoorStructType, t_nCode BOMDoorStructCode, t_ID DetailIndex, t_Status ChildMaterialClassType)
        {
            // MaterialStructID is an out parameter that the data-access call must assign, so the
            // new identifier is only available once the call returns.
            m_IDAL.WPMaterialStruct_Insert(args, out MaterialStructID, MaterialTypeID, BOMDoorStructType, BOMDoorStructCode, DetailIndex, ChildMaterialClassType);
		}

        /// <summary>
        /// 修改成型材料的结构信息
        /// </summary>
        public void WPMaterialStruct_Update(DALExecuteArgs args, t_BigID MaterialStructID, t_BigID MaterialTypeID, t_ID BOMDoorStructType, t_nCode BOMDoorStructCode, t_ID DetailIndex, t_Status ChildMaterialClassType)
        {
            m_IDAL.WPMaterialStruct_Update(args, MaterialStructID, MaterialTypeID, BOMDoorStructType, BOMDoorStructCode, DetailIndex, ChildMaterialClassType);
		}

        /// <summary>
        /// 修改成型材料的结构信息描述
        /// </summary>
        public void WPMaterialStruct_UpdateDescription(DALExecuteArgs args, t_BigID MaterialStructID, t_nLongDesc ChartDescription)
        {
            m_IDAL.WPMaterialStruct_UpdateDescription( args, MaterialStructID, ChartDescription);
        }

        /// <summary>
        /// 删除成型材料的结构信息
        /// </summary>
        public void WPMaterialStruct_Delete(DALExecuteArgs args, t_BigID MaterialStructID)
        {
            m_IDAL.WPMaterialStruct_Delete(args, MaterialStructID);
		}
        /// <summary>
        /// 保存成型材料的结构信息
        /// </summary>
        public void WPFactoryMaterialStructClass_Save(DALExecuteArgs args, t_Table DTMaterialTypeClass)
        {
            t_BigID MaterialTypeID;
            t_Status MatreialClassType;

            // An empty table makes no data-access calls. Each row is saved by its own call, so if
            // a later row fails, the earlier rows have already been passed on.
            foreach (DataRow dr in DTMaterialTypeClass.Value.Rows)
            {
                // Each row must have MaterialStructID and ChildMaterialClassType columns, or the
                // DataRow indexer throws.
                MaterialTypeID = new t_BigID(dr["MaterialStructID"]);
                MatreialClassType = new t_Status(dr["ChildMaterialClassType"]);
                m_IDAL.WPFactoryMaterialStructClass_Save(args, MaterialTypeID, MatreialClassType);
            }

        }

        #endregion
    }
}
