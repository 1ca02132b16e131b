/*
 * Business-layer classes for fitting package projects and their variable items. Each class gets
 * its data-access objects from the DataOpeartion factory and forwards calls to them. Both classes
 * map numeric stored-procedure type codes to procedure names for the base class. The project class
 * adds rules around those calls: picture rows are updated or inserted one at a time, an update
 * first clears the project's variable items for the given put mode and runs through ExecInTrans,
 * and a delete is refused while the project has children. The item class drops the quantity
 * whenever no item code is given.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// Business object for a package project, including its pictures, its copy and the removal of
    /// its variable items when it is updated.
    /// </summary>
    public class BLLWPFittingPackageProject : ZENROVIO.BLLCommon.BLLObjectBase
    {

        /// <summary>
        /// Data-access object that receives every project and picture call made by this class.
        /// </summary>
        public ZENROVIO.IDALWP.IDALWPFittingPackageProject mWPFittingPackageProject;
        /// <summary>
        /// Held here only so that an update can delete the project's variable items in the same
        /// ExecInTrans call as the project update.
        /// </summary>
        public ZENROVIO.IDALWP.IDALWPFittingPackageVariableItem mWPFittingPackageVariableItem;

        public BLLWPFittingPackageProject()
            : base()
        {
            // Both data-access objects are created once per business object and cast to their
            // interfaces; the cast throws if the factory returns some other type.
            mWPFittingPackageProject = (ZENROVIO.IDALWP.IDALWPFittingPackageProject)ZENROVIO.DALFactoryWP.DataOpeartion.CreateWPFittingPackageProject();
            mWPFittingPackageVariableItem = (ZENROVIO.IDALWP.IDALWPFittingPackageVariableItem)ZENROVIO.DALFactoryWP.DataOpeartion.CreateWPFittingPackageVariableItem();
        }

        /// <summary>
        /// Turns a stored-procedure type code into a procedure name; a code that is not listed
        /// returns the empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strSPMethodName = "";
            switch (iSPType)
            {
                case 1233800:
                    strSPMethodName = "WPFittingPackageProject_Insert";
                    break;
                case 1233801:
                    strSPMethodName = "WPFittingPackageProject_Update";
                    break;
                case 1233802:
                    strSPMethodName = "WPFittingPackageProject_Delete";
                    break;
                case 1233803:
                    strSPMethodName = "WPFittingPackageProject_Copy";
                    break;
                case 1233804:
                    strSPMethodName = "WPFittingPackageProjectPicture_Update";
                    break;
            }
            return strSPMethodName;
        }

        #region Custom方法

        /// <summary>
        /// 包装工程-图片-图片修改
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FittingPackageProjectID"></param>
        /// <param name="DTProjectPicture"></param>
        public void WPFittingPackageProjectPicture_Update(DALExecuteArgs args, t_BigID FittingPackageProjectID
                    , t_Table DTProjectPicture)
        {
            DataTable dt = null;
            t_BigID btPackageProjectPictureID = new t_BigID();
            
            // Each row is handled on its own, so a table with no rows changes nothing.
            foreach (DataRow dr in DTProjectPicture.Value.Rows)
            {
                // The column must hold a number, because Convert.ToInt64 throws on DBNull; this
                // value is the place key passed to the lookup and to the insert.
                t_BigID btFittingPutModePlaceID = new t_BigID(Convert.ToInt64(dr["FittingPutModePictureUnitID"]));
                // A DBNull or non-byte-array cell becomes null through the as cast, and that null
                // is what gets saved.
                t_Image value = new t_Image(dr["FittingPackageByte"] as Byte[]);

                //查找包装工程中是否有对应的图片,有就UPDATE,没有就INSERT
                dt = mWPFittingPackageProject.WPFittingPackageProjectPicture_Get(args, FittingPackageProjectID, btFittingPutModePlaceID);
                // Only the first matching row is used, so if the lookup returns two pictures for
                // the same project and place, only the first is updated.
                if (dt.Rows.Count>0)
                {
                    // A new ID object is made for each row, so an ID from an earlier row never
                    // carries over.
                    btPackageProjectPictureID = new t_BigID();
                    btPackageProjectPictureID.SetValueWithObject(dt.Rows[0]["PackageProjectPictureID"]);//得到当前包装工程的图片库ID
                    mWPFittingPackageProject.WPFittingPackageProjectPicture_Update(args, btPackageProjectPictureID, value);
                }
                else
                {
                    // With no existing picture, the row is linked by project ID and place ID
                    // rather than by a picture ID.
                    mWPFittingPackageProject.WPFittingPackageProjectPicture_Insert(args, FittingPackageProjectID, btFittingPutModePlaceID, value);
                }
            }
        }

        #endregion
        #region 修改信息
        /// <summary>
        /// Pass-through insert; the new project ID comes back through the ref parameter.
        /// </summary>
        public void WPFittingPackageProject_Insert(DALExecuteArgs args
                        , ref t_BigID FittingPackageProjectID
                        , t_BigID FittingPutModeID
                        , t_nDesc FittingPackageProjectName
                        , t_Bool IsLeaf
                        , t_BigID ParentID)
        {

            mWPFittingPackageProject.WPFittingPackageProject_Insert(args
                        , ref FittingPackageProjectID
                        , FittingPutModeID
                        , FittingPackageProjectName
                        ,IsLeaf
                        , ParentID);
        }

        #region mWPFittingPackageProject_Update
        /// <summary>
        /// Updates a project after clearing its variable items for the given put mode, so items
        /// linked to an old put mode do not remain.
        /// </summary>
        public void WPFittingPackageProject_Update(DALExecuteArgs args
                      , t_BigID FittingPackageProjectID
                      , t_BigID FittingPutModeID
                      , t_nDesc FittingPackageProjectName
                      , t_Bool IsLeaf
                      , t_BigID ParentID)
        {

            // Both steps use argsInDelegate, the arguments ExecInTrans supplies, instead of the
            // outer args, so they run under the same call.
            DBHelper.ExecInTransDelegate execMultTt = delegate(DALExecuteArgs argsInDelegate)
            {
                // The delete comes before the update; if the update throws inside ExecInTrans, the
                // delete is part of the same call.
                mWPFittingPackageVariableItem.WPFittingPackageVariableItem_DeleteByProjectID(argsInDelegate
                    , FittingPackageProjectID
                    , FittingPutModeID);

                mWPFittingPackageProject.WPFittingPackageProject_Update(argsInDelegate
                      , FittingPackageProjectID
                      , FittingPutModeID
                      , FittingPackageProjectName
                      , IsLeaf
                      , ParentID);
            };

            DBHelper.ExecInTrans(args, execMultTt);
        }
        #endregion
        #endregion

        /// <summary>
        /// Deletes a project only when it has no child projects, and removes its pictures after the
        /// project row.
        /// </summary>
        public void WPFittingPackageProject_Delete(DALExecuteArgs args
            , t_BigID FittingPackageProjectID)
        {
            // ExistsChildren fills this flag through its ref parameter.
            t_Bool value = new t_Bool();
            mWPFittingPackageProject.WPFittingPackageProject_ExistsChildren(args, FittingPackageProjectID
                                                                    , ref value);
            // A flag with no value counts as "no children", so the delete goes ahead.
            if (value.Value.HasValue && Convert.ToBoolean(value.Value.Value))
            {
                // The message says the item has children and cannot be deleted; nothing is removed
                // in that case.
                throw (new Exception("该项拥有下级，不能删除！"));
            }
            else
            {
                mWPFittingPackageProject.WPFittingPackageProject_Delete(args, FittingPackageProjectID);

                mWPFittingPackageProject.WPFittingPackageProjectPicture_Delete(args, FittingPackageProjectID);
            }

        }

        /// <summary>
        /// Pass-through copy under a new name; the copy's ID comes back through the ref parameter.
        /// </summary>
        public void WPFittingPackageProject_Copy(DALExecuteArgs args
            , t_BigID FittingPackageProjectID
            , t_nDesc FittingPackageProjectNameNew
            , ref t_BigID FittingPackageProjectIDNew)
        {
            mWPFittingPackageProject.WPFittingPackageProject_Copy(args
                 , FittingPackageProjectID
                 , FittingPackageProjectNameNew
                 , ref FittingPackageProjectIDNew);

        }
    }

    /// <summary>
    /// Business object for a project's variable items. It clears the quantity when an item has no
    /// code and otherwise passes calls to its data-access object.
    /// </summary>
    public class BLLWPFittingPackageVariableItem : ZENROVIO.BLLCommon.BLLObjectBase
    {
        public ZENROVIO.IDALWP.IDALWPFittingPackageVariableItem mWPFittingPackageVariableItem;
        public BLLWPFittingPackageVariableItem()
            : base()
        {
            mWPFittingPackageVariableItem = (ZENROVIO.IDALWP.IDALWPFittingPackageVariableItem)ZENROVIO.DALFactoryWP.DataOpeartion.CreateWPFittingPackageVariableItem();
        }

        /// <summary>
        /// Maps its own range of type codes; any other code returns the empty string through the
        /// default branch.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strSPMethodName = "";
            switch (iSPType)
            {
                case 1233900:
                    strSPMethodName = "WPFittingPackageVariableItem_Insert";
                    break;
                case 1233901:
                    strSPMethodName = "WPFittingPackageVariableItem_Update";
                    break;
                case 1233902:
                    strSPMethodName = "WPFittingPackageVariableItem_Delete";
                    break;
                default:
                    strSPMethodName = "";
                    break;
            }
            return strSPMethodName;
        }

        /// <summary>
        /// 包装工程-明细-明细添加
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FittingPackageVariableItemID"></param>
        /// <param name="FittingPackageProjectID"></param>
        /// <param name="FittingPutModePlaceID"></param>
        /// <param name="ItemNCodeID"></param>
        /// <param name="ItemQty"></param>
        public void WPFittingPackageVariableItem_Insert(DALExecuteArgs args
            , ref t_BigID FittingPackageVariableItemID
            , t_BigID FittingPackageProjectID
            , t_BigID FittingPutModePlaceID
            , t_BigID ItemNCodeID
            , t_Qty ItemQty
            , t_BigID BOMDoorStructID)
        {
            // With no item code, the caller's quantity is replaced by a freshly constructed t_Qty,
            // so a quantity is never saved without an item. Only the local parameter is
            // reassigned, so the caller's object is left unchanged.
            if (ItemNCodeID.Value == null)
            {
                ItemQty = new t_Qty();
            }

            // The new item ID comes back through the ref parameter.
            mWPFittingPackageVariableItem.WPFittingPackageVariableItem_Insert(args
                , ref FittingPackageVariableItemID
                , FittingPackageProjectID
                , FittingPutModePlaceID
                , ItemNCodeID
                , ItemQty
                , BOMDoorStructID);
        }
        /// <summary>
        /// 包装工程-明细-明细修改
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FittingPackageVariableItemID"></param>
        /// <param name="FittingPackageProjectID"></param>
        /// <param name="FittingPutModePlaceID"></param>
        /// <param name="ItemNCodeID"></param>
        /// <param name="ItemQty"></param>
        public void WPFittingPackageVariableItem_Update(DALExecuteArgs args
            , t_BigID FittingPackageVariableItemID
            , t_BigID FittingPackageProjectID
            , t_BigID FittingPutModePlaceID
            , t_BigID ItemNCodeID
            , t_Qty ItemQty
            , t_BigID BOMDoorStructID)
        {
            // Applies the same rule as insert: an item with no code gets a freshly constructed
            // quantity instead of the caller's.
            if (ItemNCodeID.Value == null)
            {
                ItemQty = new t_Qty();
            }

            mWPFittingPackageVariableItem.WPFittingPackageVariableItem_Update(args
                , FittingPackageVariableItemID
                , FittingPackageProjectID
                , FittingPutModePlaceID
                , ItemNCodeID
                , ItemQty
                , BOMDoorStructID);
        }
        /// <summary>
        /// 包装工程-明细-明细删除
        /// </summary>
        /// <param name="args"></param>
        /// <param name="FittingPackageVariableItemID"></param>
        public void WPFittingPackageVariableItem_Delete(DALExecuteArgs args
            , t_BigID FittingPackageVariableItemID)
        {
            // Deletes by item ID only and does not look at the project or the put mode.
            mWPFittingPackageVariableItem.WPFittingPackageVariableItem_Delete(args
                , FittingPackageVariableItemID);
        }
    }
}
