/*
 * Manages a tree of lattice style levels, where each level has a name and a parent level ID.
 * Insertion creates the level and updates lattice styles in one callback passed to
 * DBHelper.ExecInTrans, so the two writes run together under that call. Deletion first asks the
 * data layer whether the level can be removed and throws instead of deleting when the check
 * returns true. Renaming is a plain pass-through. OnGetSPTypeMethod maps the codes 1990200 to
 * 1990202 to procedure names for the base class.
 */
using System;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.BLL.SM;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.BLLCommon;
using ZENROVIO.IBLLWP;
using ZENROVIO.IDALWP;
using ZENROVIO.DALFactoryMM;
using ZENROVIO.IBLLMM;
using ZENROVIO.DALFactorySM;
using ZENROVIO.Base;
using ZENROVIO.DALFactorySBBase;
using ZENROVIO.BLLWP.Function;
namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// 系列格条款式分级逻辑层
    /// </summary>
    public class BLLWPLatticeStyleLevel : BLLObjectBase
    {
        #region 成员变量

        /// <summary>
        /// 系列格条款式分级数据访问层对象
        /// </summary>
        private IDALWPLatticeStyleLevel mWPLatticeStyleLevel = null;

        /// <summary>
        /// 格条图案数据访问层对象
        /// </summary>
        private IDALWPLatticeStyle mWPLatticeStyle = null;

        #endregion
        /// <summary>
        /// 模块构造函数
        /// </summary>
        public BLLWPLatticeStyleLevel()
            : base()
        {
            // Both data-access objects must exist before insert runs, because insert uses both of
            // them.
            mWPLatticeStyleLevel = (IDALWPLatticeStyleLevel)DALFactoryWP.DataOpeartion.CreateWPLatticeStyleLevel();
            mWPLatticeStyle = (IDALWPLatticeStyle)DALFactoryWP.DataOpeartion.CreateWPLatticeStyle();
        }

        /// <summary>
        /// 数据库存储过程映射
        /// </summary>
        /// <returns></returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strSPName = "";
            switch (iSPType)
            {
                // The names returned here carry the BLL prefix, matching the method names of this
                // class.
                case 1990200:       //系列格条款式分级表插入
                    strSPName = "BLLWPLatticeStyleLevel_Insert";
                    break;
                case 1990201:       //系列格条款式分级表修改
                    strSPName = "BLLWPLatticeStyleLevel_Update";
                    break;
                case 1990202:       //系列格条款式分级表删除
                    strSPName = "BLLWPLatticeStyleLevel_Delete";
                    break;
                default:
                    break;
            }
            return strSPName;
        }




        #region  系列格条款式分级表CRUD 

        /// <summary>
        /// 系列格条款式分级表数据插入(包括将格条分级信息更新到格条款式表中)
        /// </summary>
        ///<param name="args">执行参数</param>
        ///<param name="LatticeStyleLevelID">LatticeStyleLevelID（主健）</param>
        ///<param name="LatticeStyleLevelName">LatticeStyleLevelName</param>
        ///<param name="LatticeStyleLevelParentID">LatticeStyleLevelParentID</param>
        public void BLLWPLatticeStyleLevel_Insert(DALExecuteArgs args, out t_BigID LatticeStyleLevelID
        , t_nDesc LatticeStyleLevelName
        , t_BigID LatticeStyleLevelParentID
)
        {
            // C# does not let a lambda use an out parameter, so the new ID is captured in this
            // local and copied out after the transaction call.
            t_BigID levelID = default(t_BigID);
            LatticeStyleLevelID = default(t_BigID);
            DBHelper.ExecInTransDelegate cbExecInTransFunc = p=>
            {
                // Both calls receive the same p that ExecInTrans gives the callback, rather than
                // the outer args.
                mWPLatticeStyleLevel.DALWPLatticeStyleLevel_Insert(p, out levelID, LatticeStyleLevelName, LatticeStyleLevelParentID);

                // Passes the parent ID and the newly generated level ID, so this update must
                // follow the insert that produced levelID.
                mWPLatticeStyle.DALWPLatticeStyle_UpdateLevel(p, LatticeStyleLevelParentID, levelID);
            };
            DBHelper.ExecInTrans(args, cbExecInTransFunc);
            // If ExecInTrans throws, this line is not reached and the caller gets no new ID.
            LatticeStyleLevelID = levelID;
        }


        /// <summary>
        /// 系列格条款式分级表数据修改
        /// </summary>
        ///<param name="args">执行参数</param>
        ///<param name="LatticeStyleLevelID">LatticeStyleLevelID（主健）</param>
        ///<param name="LatticeStyleLevelName">LatticeStyleLevelName</param>
        public void BLLWPLatticeStyleLevel_Update(DALExecuteArgs args, t_BigID LatticeStyleLevelID
        , t_nDesc LatticeStyleLevelName 
)
        {
            mWPLatticeStyleLevel.DALWPLatticeStyleLevel_Update(args, LatticeStyleLevelID, LatticeStyleLevelName);
        }


        /// <summary>
        /// 系列格条款式分级表数据删除
        /// </summary>
        ///<param name="args">执行参数</param>
        ///<param name="LatticeStyleLevelID">LatticeStyleLevelID（主健）</param>
        public void BLLWPLatticeStyleLevel_Delete(DALExecuteArgs args, t_BigID LatticeStyleLevelID)
        {
            // A true result means the message below applies: the level still has child levels or
            // lattice styles, so nothing is deleted.
            if (mWPLatticeStyleLevel.DALWPLatticeStyleLevel_VerifyBeforeDelete(args, LatticeStyleLevelID))
            {
                throw new Exception("该分级下存在自子分级或存在格条款式,删除失败.");
            }
            // Check and delete are separate calls on the same args and are not wrapped in
            // ExecInTrans.
            mWPLatticeStyleLevel.DALWPLatticeStyleLevel_Delete(args, LatticeStyleLevelID);
        }
        #endregion

    }
}
