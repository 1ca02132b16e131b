/*
 * Business-layer wrapper for pre-stored subject records. The constructor obtains a data-access
 * object from DataOpeartion. Insert, Update and Delete pass their arguments and the caller's
 * DALExecuteArgs unchanged to the matching data-access methods. The override maps three numeric
 * codes to the bare procedure names Insert, Update and Delete and returns an empty string for any
 * other code.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using ZENROVIO.Base;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
     public class BLLWPPreSubject : BLLObjectBase
    {
        private ZENROVIO.IDALWP.IDALWPPreSubject m_IDAL;

		/// <summary>
		///  初始化 BLLWPPreSubject 类的新实例。
		/// </summary>
		public BLLWPPreSubject()
		{
			#region 生成模式：编辑代码
									// The explicit cast throws InvalidCastException at
									// construction if the returned object does not implement
									// IDALWPPreSubject.
									m_IDAL = (ZENROVIO.IDALWP.IDALWPPreSubject)DataOpeartion.CreateWPPreSubject();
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
                case 1220100: sSPName = "Insert"; break;
                case 1220101: sSPName = "Update"; break;
                case 1220102: sSPName = "Delete"; break;
                // Codes outside the three listed give an empty name.
                default: sSPName = ""; break;
            }
            return sSPName;
            #endregion

        }

        #region Public 接口

        /// <summary>
        /// 添加预存科目
        /// </summary>
        public void Insert(DALExecuteArgs args, out t_BigID PreSubjectID, t_nDesc WPSubjectName, t_Status WPSubjectType, t_nText DataSourceSQL, t_Formula OutPutFieldName, t_Formula FactQtyFormula, t_Formula PriceQtyFormula, t_Formula PriceFormula, t_nDesc SubjectUOM, t_nDesc Description)
        {
            // PreSubjectID is an out parameter assigned by the data-access call. DataSourceSQL and
            // the formula fields are passed on as given, with no checks in this layer.
            m_IDAL.Insert(args, out PreSubjectID, WPSubjectName, WPSubjectType, DataSourceSQL, OutPutFieldName, FactQtyFormula, PriceQtyFormula, PriceFormula, SubjectUOM, Description);
		}

        /// <summary>
        /// 修改预存科目
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID PreSubjectID, t_nDesc WPSubjectName, t_Status WPSubjectType, t_nText DataSourceSQL, t_Formula OutPutFieldName, t_Formula FactQtyFormula, t_Formula PriceQtyFormula, t_Formula PriceFormula, t_nDesc SubjectUOM, t_nDesc Description)
        {
            // Update sends the same full set of fields as Insert, keyed by an existing
            // PreSubjectID, so callers must supply every field and not only the changed ones.
            m_IDAL.Update(args, PreSubjectID, WPSubjectName, WPSubjectType, DataSourceSQL, OutPutFieldName, FactQtyFormula, PriceQtyFormula, PriceFormula, SubjectUOM, Description);
		}

        /// <summary>
        /// 删除预存科目
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID PreSubjectID)
        {
            m_IDAL.Delete(args, PreSubjectID);
		}
        #endregion
    }
}
