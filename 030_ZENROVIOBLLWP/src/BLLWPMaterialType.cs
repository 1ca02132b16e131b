/*
 * Business-layer wrapper for material type records. The constructor obtains a data-access object
 * from DataOpeartion. The insert, update, delete and need-produce methods pass their arguments and
 * the caller's DALExecuteArgs straight to that object. The two batch saves each read a table and
 * make one data-access call per row, one for display order and one for class type. The override
 * maps numeric procedure codes to stored-procedure names and returns an empty string for unlisted
 * codes.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using ZENROVIO.Base;
using CYSAREX.DWPUB.BLL;
using System.Data;



namespace ZENROVIO.BLLWP
{
     public class BLLWPMaterialType : BLLObjectBase
    {
        /// <summary>
        /// Set once in the constructor and shared by every public method on the instance.
        /// </summary>
        private ZENROVIO.IDALWP.IDALWPMaterialType m_IDAL;

		/// <summary>
		///  初始化 BLLWPMaterialType 类的新实例。
		/// </summary>
		public BLLWPMaterialType()
		{
			#region 生成模式：编辑代码
									// The explicit cast throws InvalidCastException at
									// construction if the returned object does not implement
									// IDALWPMaterialType.
									m_IDAL = (ZENROVIO.IDALWP.IDALWPMaterialType)DataOpeartion.CreateWPMaterialType();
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
                // Order of cases does not affect the lookup. Adding a case whose value is already
                // used here would fail to compile.
                case 1241301: sSPName = "WPMaterialType_UpdateIsNeedProduce"; break;
                case 1231800: sSPName = "WPMaterialType_Insert"; break;
                case 1231801: sSPName = "WPMaterialType_Update"; break;
                case 1231802: sSPName = "WPMaterialType_Delete"; break;
                case 1231803: sSPName = "WPFactoryMaterialTypeSeq_Save"; break;
                case 1231804: sSPName = "WPFactoryMaterialTypeClass_Save"; break;
                // Unlisted codes yield an empty name here instead of an exception.
                default: sSPName = ""; break;
            }
            return sSPName;
            #endregion

        }

        #region Public 接口

        /// <summary>
        /// 添加成型材料类型
        /// </summary>
        public void WPMaterialType_Insert(DALExecuteArgs args, out t_BigID MaterialTypeID, t_nDesc MaterialTypeName, t_BigID DoorStructSeriesID, t_Image MaterialTypeImage, t_Status MaterialColorSettingType, t_Status MaterialClassType)
        {
            // MaterialTypeID is an out parameter that the data-access call must assign before
            // returning.
            m_IDAL.WPMaterialType_Insert(args, out MaterialTypeID, MaterialTypeName, DoorStructSeriesID, MaterialTypeImage, MaterialColorSettingType, MaterialClassType);
        }

        /// <summary>
        /// 修改成型材料类型
        /// </summary>
        public void WPMaterialType_Update(DALExecuteArgs args, t_BigID MaterialTypeID, t_nDesc MaterialTypeName, t_Image MaterialTypeImage, t_Status MaterialColorSettingType, t_Status MaterialClassType)
        {
            // Unlike insert, this call passes no DoorStructSeriesID, so the update cannot change
            // that value.
            m_IDAL.WPMaterialType_Update(args, MaterialTypeID, MaterialTypeName, MaterialTypeImage, MaterialColorSettingType, MaterialClassType);
		}

        /// <summary>
        /// 删除成型材料类型
        /// </summary>
        public void WPMaterialType_Delete(DALExecuteArgs args, t_BigID MaterialTypeID)
        {
            m_IDAL.WPMaterialType_Delete(args, MaterialTypeID);
		}
        /// <summary>
        ///  保存成型材料排序信息
        /// </summary>
        public void WPFactoryMaterialTypeSeq_Save(DALExecuteArgs args, t_Table DTMaterialTypeSeq)
        {
            t_BigID MaterialTypeID;
            t_ID DisplayIndexSeq;
            
            // An empty table makes no calls. Every row is saved separately, so a failure partway
            // through comes after earlier rows have already been handed to the data-access object.
            foreach (DataRow dr in DTMaterialTypeSeq.Value.Rows)
            {
                // Rows need MaterialTypeID and DisplayIndexSeq columns, or the DataRow indexer
                // throws.
                MaterialTypeID = new t_BigID(dr["MaterialTypeID"]);
                DisplayIndexSeq = new t_ID(dr["DisplayIndexSeq"]);
                m_IDAL.WPFactoryMaterialTypeSeq_Save( args, MaterialTypeID, DisplayIndexSeq);
            }
           

        } 
        
        /// <summary>
        /// 保存成型材料科目信息
        /// </summary>
        public void WPFactoryMaterialTypeClass_Save(DALExecuteArgs args, t_Table DTMaterialTypeClass)
        {
            t_BigID MaterialTypeID;
            t_Status MatreialClassType;

            // As with the sequence save, there is one call per row and no call for an empty table.
            // The rows need MaterialTypeID and MaterialClassType columns.
            foreach (DataRow dr in DTMaterialTypeClass.Value.Rows)
            {
                MaterialTypeID = new t_BigID(dr["MaterialTypeID"]);
                MatreialClassType = new t_Status(dr["MaterialClassType"]);
                m_IDAL.WPFactoryMaterialTypeClass_Save(args, MaterialTypeID, MatreialClassType);
            }
        }

        /// <summary>
        /// 修改成型材料类型
        /// </summary>
        public void WPMaterialType_UpdateIsNeedProduce(DALExecuteArgs args, t_BigID MaterialTypeID, t_Bool IsNeedProduce)
        {
            m_IDAL.WPMaterialType_UpdateIsNeedProduce(args, MaterialTypeID, IsNeedProduce);
        }  
        #endregion
    }
}
