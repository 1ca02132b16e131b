/*
 * Business-logic wrapper for window fitting sub-items that hands every operation to one
 * data-access object, which the constructor creates through the DataOpeartion factory. Insert and
 * Update first ask that object to verify the pair of sub-item ID and material ID. If the check
 * fails, they throw an Exception whose message says the material already exists, and nothing is
 * written. Delete passes straight through to the data-access object. GetFittingFilter returns its
 * query result by setting it on the args object rather than as a return value. OnGetSPTypeMethod
 * maps numeric operation codes to the names of these public methods.
 */
using System;
using System.Data;

using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 窗配件子项BLL
    /// </summary>
    public class BLLWPFittingItemBase : BLLObjectBase
    {
        //定义业务逻辑数据操作对象
        private IDALWPFittingItemBase dalFittingItemBase = null;

        /// <summary>
        /// 窗配件子项构造函数
        /// </summary>
        public BLLWPFittingItemBase()
            : base()
        {
            #region
            //生成DAL数据操作对象
            dalFittingItemBase =
                (IDALWPFittingItemBase)DataOpeartion.CreateWPFittingItemBase();
            #endregion
        }

        /// <summary>
        /// 获取非SP存储过程名
        /// </summary>
        /// <param name="iSPType">存储过程标识</param>
        /// <returns>存储过程名</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {

            // Starts as an empty string so that any code not listed below, including zero or
            // negative values, yields "" rather than a method name.
            string strReturn = "";
            // Each listed code maps to the name of a public method of this class; for example,
            // 1240503 gives "GetFittingFilter". Cases are matched by value, so placing 1240503
            // ahead of 1240502 has no effect.
            switch (iSPType)
            {
                case 1240500:
                    strReturn = "Insert";
                    break;
                case 1240501:
                    strReturn = "Update";
                    break;
                case 1240503:
                    strReturn = "GetFittingFilter";
                    break;
                case 1240502:
                    strReturn = "Delete";
                    break;
            }
            // The returned string is exactly the declared method name, so renaming Insert, Update,
            // Delete or GetFittingFilter requires changing the matching string here too.
            return strReturn;
        }

        /// <summary>
        /// 新增窗配件子项信息
        /// </summary>
        /// <param name="args">操作参数</param>
        /// <param name="FittingItemBaseID">配件子项ID</param>
        /// <param name="ItemNCodeID">物料ID</param>
        /// <param name="WPFittingType">物料配件类型</param>
        /// <param name="IsCasementGlassFan">开启 玻璃扇玻璃</param>
        /// <param name="IsCasementScreenFan">开启 纱扇</param>
        /// <param name="IsSlidingGlassFan">平开 玻璃扇</param>
        /// <param name="IsSlidingScreenFan">平开 纱扇</param>
        /// <param name="FittingInstallA">潮格扣</param>
        /// <param name="FittingInstallB">平开别子</param>
        /// <param name="FittingInstallC">套窗撑压块</param>
        /// <param name="FittingInstallD">通风撑</param>
        /// <param name="FittingInstallE">玻璃大撑块</param>
        /// <param name="FittingInstallF">玻璃压块</param>
        /// <param name="FittingInstallG">副框构件支撑</param>
        /// <param name="FittingInstallH">副框构件压块</param>
        public void Insert(DALExecuteArgs args
                            , out t_BigID FittingItemBaseID
                            , t_BigID ItemNCodeID
                            , t_Status WPFittingType
                            , t_Bool IsCasementGlassFan
                            , t_Bool IsCasementScreenFan
                            , t_Bool IsSlidingGlassFan
                            , t_Bool IsSlidingScreenFan
                            , t_Bool FittingInstallA
                            , t_Bool FittingInstallB
                            , t_Bool FittingInstallC
                            , t_Bool FittingInstallD
                            , t_Bool FittingInstallE
                            , t_Bool FittingInstallF
                            , t_Bool FittingInstallG
                            , t_Bool FittingInstallH)
        {
            // An out parameter must be assigned before it can be passed to another call, so the ID
            // is set to zero first. The verification therefore sees ID 0 for a new row, while
            // Update passes the existing row's ID to the same check.
            FittingItemBaseID = new t_BigID(new long?(0L));
            //进行新增操作
            if (dalFittingItemBase.VerifyBeForeInsertUpdate(args, FittingItemBaseID, ItemNCodeID))
            {
                // Reached only when the check passes. The DAL call assigns FittingItemBaseID
                // through its own out parameter, replacing the zero set above. The fourteen type
                // and flag arguments are forwarded in the same order they were received, so adding
                // or reordering one must be done in both signatures.
                dalFittingItemBase.Insert(args, out FittingItemBaseID, ItemNCodeID
                            , WPFittingType
                            , IsCasementGlassFan
                            , IsCasementScreenFan
                            , IsSlidingGlassFan
                            , IsSlidingScreenFan
                            , FittingInstallA
                            , FittingInstallB
                            , FittingInstallC
                            , FittingInstallD
                            , FittingInstallE
                            , FittingInstallF
                            , FittingInstallG
                            , FittingInstallH);
            }
            else
                throw new Exception("该物料已存在！");
        }

        /// <summary>
        /// 编辑窗配件子项信息
        /// </summary>
        /// <param name="args">操作参数</param>
        /// <param name="FittingItemBaseID">配件子项ID</param>
        /// <param name="ItemNCodeID">物料ID</param>
        /// <param name="WPFittingType">物料配件类型</param>
        /// <param name="IsCasementGlassFan">开启 玻璃扇玻璃</param>
        /// <param name="IsCasementScreenFan">开启 纱扇</param>
        /// <param name="IsSlidingGlassFan">平开 玻璃扇</param>
        /// <param name="IsSlidingScreenFan">平开 纱扇</param>
        /// <param name="FittingInstallA">潮格扣</param>
        /// <param name="FittingInstallB">平开别子</param>
        /// <param name="FittingInstallC">套窗撑压块</param>
        /// <param name="FittingInstallD">通风撑</param>
        /// <param name="FittingInstallE">玻璃大撑块</param>
        /// <param name="FittingInstallF">玻璃压块</param>
        /// <param name="FittingInstallG">副框构件支撑</param>
        /// <param name="FittingInstallH">副框构件压块</param>
        public void Update(DALExecuteArgs args
                            , t_BigID FittingItemBaseID
                            , t_BigID ItemNCodeID
                            , t_Status WPFittingType
                            , t_Bool IsCasementGlassFan
                            , t_Bool IsCasementScreenFan
                            , t_Bool IsSlidingGlassFan
                            , t_Bool IsSlidingScreenFan
                            , t_Bool FittingInstallA
                            , t_Bool FittingInstallB
                            , t_Bool FittingInstallC
                            , t_Bool FittingInstallD
                            , t_Bool FittingInstallE
                            , t_Bool FittingInstallF
                            , t_Bool FittingInstallG
                            , t_Bool FittingInstallH)
        {
            //进行修改操作
            if (dalFittingItemBase.VerifyBeForeInsertUpdate(args, FittingItemBaseID, ItemNCodeID))
            {
                // Uses the same verification and the same exception as Insert, but with the ID of
                // the row being edited. FittingItemBaseID is passed by value, so Update never
                // changes the caller's ID.
                dalFittingItemBase.Update(args, FittingItemBaseID, ItemNCodeID
                            , WPFittingType
                            , IsCasementGlassFan
                            , IsCasementScreenFan
                            , IsSlidingGlassFan
                            , IsSlidingScreenFan
                            , FittingInstallA
                            , FittingInstallB
                            , FittingInstallC
                            , FittingInstallD
                            , FittingInstallE
                            , FittingInstallF
                            , FittingInstallG
                            , FittingInstallH);
            }
            else
                throw new Exception("该物料已存在！");
        }

        /// <summary>
        /// 删除窗配件子项信息
        /// </summary>
        /// <param name="args">操作参数</param>
        /// <param name="FittingItemBaseID">配件子项ID</param>
        public void Delete(DALExecuteArgs args
                            , t_BigID FittingItemBaseID)
        {
            //进行删除操作
            dalFittingItemBase.Delete(args, FittingItemBaseID);
        }


        /// <summary>
        /// 获取物料下拉列表
        /// </summary>
        /// <param name="args">操作参数</param>
        /// <param name="FactorySeriesID">系列信息 权限控制</param>
        /// <param name="FittingInstallType">配件型</param>
        public void GetFittingFilter(DALExecuteArgs args
                            , t_BigID FactorySeriesID
                            , t_ID FittingInstallType)
        {
            // The direct cast throws InvalidCastException if the DAL returns anything other than a
            // DataTable. A null result passes the cast but makes the next line throw
            // NullReferenceException.
            DataTable result = (DataTable)dalFittingItemBase.GetFittings(args
                            , FactorySeriesID
                            , FittingInstallType);

            // The table is renamed to "OUT" before being handed back.
            result.TableName = "OUT";
            // The method itself returns nothing, so callers must read the rows from
            // args.SelectResult after the call.
            args.SelectResult = result;
        }
    }
}
