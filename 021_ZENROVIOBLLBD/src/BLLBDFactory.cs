/*
 * Business logic for factory records: the constructor obtains a data-access object, and the
 * insert, update and delete methods pass their arguments to it. Insert and update first ask that
 * object whether the name or short name is already in use, and throw if it is. OnGetSPTypeMethod
 * maps three numeric codes to the names of these three methods.
 */
using System;
using ZENROVIO.Base;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALBD;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryBD;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLBD
{
    /// <summary>
    /// 业务逻辑代码类  BLLBDFactory
    /// </summary>
    public class BLLBDFactory : BLLObjectBase
    {
        /// <summary>
        /// Data-access object used by every operation; it is assigned once, in the constructor.
        /// </summary>
        IDALBDFactory fe;

        public BLLBDFactory()
        {
            fe = (IDALBDFactory)DataOpeartion.CreateBDFactory();
        }

        #region 基本处理

        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string methodName = "";
            // Any code other than 2001200, 2001201 or 2001202 leaves the name as an empty string.
            switch (iSPType)
            {
                case 2001200:
                    methodName = "BLLBDFactory_Insert";
                    break;
                case 2001201:
                    methodName = "BLLBDFactory_Update";
                    break;
                case 2001202:
                    methodName = "BLLBDFactory_Delete";
                    break;
            }
            return methodName;
        }
        #endregion

        /*================================================
         * 工厂表新增
         ================================================*/
        public void BLLBDFactory_Insert(DALExecuteArgs args,
			out t_BigID FactoryID
			,t_Desc FactoryName
			,t_Desc FactoryShortName
			,t_nDesc Description
			)
		{
            // FactoryID is an out parameter, so it must be assigned before it can be passed to the
            // duplicate check.
            FactoryID = default(t_BigID);
            FactoryID.IsNullToZero();
            Description.IsNullToEmpty();

            #region 数据验证
            // 验证数据是否合法
            if (fe.BLLBDFactory_VerifyIfExistsShortName(args, FactoryID, FactoryName, FactoryShortName))
            {
                // Thrown before the insert call, so nothing is written when a duplicate is
                // reported.
                throw new Exception("已存在相同名称或简称的工厂,请检查并修改后再保存.");
            }
            #endregion

            t_BigID newFactoryID = default(t_BigID);
            fe.BLLBDFactory_Insert(args, out newFactoryID
				,FactoryName
				,FactoryShortName
				,Description
				);
            // Returns the ID produced by the data layer to the caller.
            FactoryID = newFactoryID;
		}
        /*================================================
         * 工厂表编辑
         ================================================*/
        public void BLLBDFactory_Update(DALExecuteArgs args,
			t_BigID FactoryID
			,t_Desc FactoryName
			,t_Desc FactoryShortName
			,t_nDesc Description
			)
		{
            Description.IsNullToEmpty();

            #region 数据验证
            // 验证数据是否合法
            if (fe.BLLBDFactory_VerifyIfExistsShortName(args, FactoryID, FactoryName, FactoryShortName))
            {
                throw new Exception("已存在相同名称或简称的工厂,请检查并修改后再保存.");
            }
            #endregion

            fe.BLLBDFactory_Update(args
				,FactoryID
				,FactoryName
				,FactoryShortName
				,Description
				);
		}
        /*================================================
         * 工厂表删除
         ================================================*/
        public void BLLBDFactory_Delete(DALExecuteArgs args,
			t_BigID FactoryID
			)
		{
			// Delete runs no check of its own before forwarding the ID.
			fe.BLLBDFactory_Delete(args
			,FactoryID
			);
		}
	}
}
