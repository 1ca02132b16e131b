/*
 * Business-layer wrapper for the factory-series level hierarchy, which supports inserting a level,
 * renaming it, deleting it and moving levels under a new parent. Most methods simply forward to
 * the data-access object created in the constructor. Delete first asks the data layer whether the
 * level has children and throws instead of deleting if it does. The parent change passes a text
 * list of IDs to a batch update on the data layer. OnGetSPTypeMethod maps the numeric operation
 * codes to these operation names.
 */
using System;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLWP;
using ZENROVIO.IDALWP;
using ZENROVIO.DALFactoryWP;
using CYSAREX.DWPUB.BLL.Ext;

namespace ZENROVIO.BLLWP
{
    public class BLLWPFactorySeriesLevel : BLLObjectBase
    {
        /// <summary>
        /// Data-access object used by every public method, both for the existence check and for the
        /// writes.
        /// </summary>
        public IDALWPFactorySeriesLevel mWPFactorySeriesLevel;
        public BLLWPFactorySeriesLevel()
        {
            // The 'as' cast yields null rather than an exception if the factory's object does not
            // implement IDALWPFactorySeriesLevel.
            mWPFactorySeriesLevel = DataOpeartion.CreateWPFactorySeriesLevel() as IDALWPFactorySeriesLevel;
        }

        /// <summary>
        /// The codes are not consecutive: 1231207 is insert, 1231208 is rename, 1231254 is parent
        /// change and 1231209 is delete. Any other code returns the empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sProName = "";
            switch (iSPType)//厂家系列分级
            {
                case 1231207:
                    sProName = "WPFactorySeriesLevel_Insert";
                    break;
                
                case 1231208:
                    sProName = "WPFactorySeriesLevel_UpdateName";
                    break;

                case 1231254:
                    sProName = "WPFactorySeriesLevel_UpdateParentLevel";
                    break;

                case 1231209:
                    sProName = "WPFactorySeriesLevel_Delete";
                    break;
            }
            return sProName;
        }
        
        /// <summary>
        /// 厂家系列分级
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesLevelID">记录ID</param>
        /// <param name="DoorStructSeriesID">门型系列</param>
        /// <param name="FactorySeriesLevelName">分类名称</param>
        /// <param name="ParentLevelID">父级分级ID</param>
        public void WPFactorySeriesLevel_Insert(DALExecuteArgs args, ref t_BigID FactorySeriesLevelID, t_BigID DoorStructSeriesID, t_nDesc FactorySeriesLevelName, t_BigID ParentLevelID)
        {
            // The level ID is passed by ref, so whatever the data layer writes into it is returned
            // to the caller. ParentLevelID is forwarded as given.
            mWPFactorySeriesLevel.WPFactorySeriesLevel_Insert(args, ref FactorySeriesLevelID, DoorStructSeriesID, FactorySeriesLevelName, ParentLevelID);
        }

        /// <summary>
        /// 厂家系列分级修改名称
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesLevelID">记录ID</param>
        /// <param name="FactorySeriesLevelName">分类名称</param>
        public void WPFactorySeriesLevel_UpdateName(DALExecuteArgs args, t_BigID FactorySeriesLevelID, t_nDesc FactorySeriesLevelName)
        {
            // Only the name is changed; the parent and the series stay as they are.
            mWPFactorySeriesLevel.WPFactorySeriesLevel_UpdateName(args, FactorySeriesLevelID, FactorySeriesLevelName);
        }

        /// <summary>
        /// 厂家系列分级
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesLevelID">记录ID</param>
        public void WPFactorySeriesLevel_Delete(DALExecuteArgs args, t_BigID FactorySeriesLevelID)
        {
            // The check must come before the delete: when it returns true, the exception stops the
            // method and the delete call is never reached.
            if(mWPFactorySeriesLevel.WPFactorySeriesLevel_ExistChildren(args, FactorySeriesLevelID))
            {
                // The message says the level still has child levels or profile series under it and
                // cannot be deleted.
                throw new Exception("该分级下存在子分级或型材系列，不能删除！");
            }
            mWPFactorySeriesLevel.WPFactorySeriesLevel_Delete(args, FactorySeriesLevelID);
        }

        /// <summary>
        /// 厂家系列分级为同级更换父级节点
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FactorySeriesLevelIDs">ID</param>
        /// <param name="ParentLevelID">父级分级ID</param>
        public void WPFactorySeriesLevel_UpdateParentLevel(DALExecuteArgs args, t_nText FactorySeriesLevelIDs, t_BigID ParentLevelID)
        {
            ParentLevelID.NullIfZero();
            // Several levels are re-parented in one call: FactorySeriesLevelIDs carries the IDs as
            // text, and the data layer's batch method applies the same ParentLevelID to all of
            // them.
            mWPFactorySeriesLevel.WPFactorySeriesLevel_BatchUpdateLevel(args, FactorySeriesLevelIDs, ParentLevelID);
        }
    }
}
