/*
 * Business-layer wrapper for a lattice fitting catalogue with three kinds of record: levels, which
 * carry a parent level ID; series, each tied to a level; and fittings, each tied to a series. Each
 * operation method passes its arguments unchanged to the data-access object created in the
 * constructor, and the class keeps no other state. The level delete and the series delete first
 * ask the data layer whether children exist, and throw instead of deleting when they do. This
 * keeps stored records from losing their parent. OnGetSPTypeMethod supplies the base class with a
 * name for each operation code this class handles.
 */
using System;
using ZENROVIO.IDALWP;
using ZENROVIO.DALFactoryWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLWP
{
    public class BLLWPLatticeFitting : BLLObjectBase
    {
        /// <summary>
        /// Data-access object that every operation method uses. It is set only in the constructor
        /// and stays null when IsUseDB() returns false, so the operation methods need an instance
        /// built in database mode.
        /// </summary>
        public IDALWPLatticeFitting mWPLatticeFitting = null;
        /// <summary>
        /// The base constructor runs first, so IsUseDB() is only asked once the base object is set
        /// up. The factory result is then cast to the lattice fitting interface.
        /// </summary>
        public BLLWPLatticeFitting():base()
        {
            if (IsUseDB())
            {
                mWPLatticeFitting = (IDALWPLatticeFitting)DataOpeartion.CreateWPLatticeFitting();
            }
        }


        /// <summary>
        /// Turns an integer operation code into a name by casting it to SPType. Every handled case
        /// returns a string equal to the enum member's name, e.g.
        /// SPType.WPLatticeFittingSeries_Delete gives "WPLatticeFittingSeries_Delete".
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType) 
        {
            string result = "";
            SPType type = (SPType)iSPType;
            switch (type)
            {
                case SPType.WPLatticeFittingLevel_Insert:
                    result = "WPLatticeFittingLevel_Insert";
                    break;
                case SPType.WPLatticeFittingLevel_Update:
                    result = "WPLatticeFittingLevel_Update";
                    break;
                case SPType.WPLatticeFittingLevel_Delete:
                    result = "WPLatticeFittingLevel_Delete";
                    break;
                case SPType.WPLatticeFittingSeries_Insert:
                    result = "WPLatticeFittingSeries_Insert";
                    break;
                case SPType.WPLatticeFittingSeries_Update:
                    result = "WPLatticeFittingSeries_Update";
                    break;
                case SPType.WPLatticeFittingSeries_Delete:
                    result = "WPLatticeFittingSeries_Delete";
                    break;
                case SPType.WPLatticeFitting_Insert:
                    result = "WPLatticeFitting_Insert";
                    break;
                case SPType.WPLatticeFitting_Update:
                    result = "WPLatticeFitting_Update";
                    break;
                case SPType.WPLatticeFitting_Delete:
                    result = "WPLatticeFitting_Delete";
                    break;
                // Any code outside the nine level, series and fitting operations yields an empty
                // string rather than an exception.
                default:
                    result = "";
                    break;
            }
            return result;
        }

        #region 格子线脚
        #region 格子线格

        /// <summary>
        /// 格子线格的插入
        /// </summary>
        public void WPLatticeFittingLevel_Insert(DALExecuteArgs args, ref t_BigID LatticeFittingLevelID, t_nDesc LatticeFittingLevelName, t_BigID ParentLevelID)
        {
            // LatticeFittingLevelID is passed by ref, so an ID the data layer writes into it
            // reaches the caller.
            mWPLatticeFitting.WPLatticeFittingLevel_Insert(args, ref LatticeFittingLevelID, LatticeFittingLevelName, ParentLevelID);
        }

        /// <summary>
        /// 格子线格的编辑
        /// </summary>
        public void WPLatticeFittingLevel_Update(DALExecuteArgs args, t_BigID LatticeFittingLevelID, t_nDesc LatticeFittingLevelName, t_BigID ParentLevelID)
        {
            mWPLatticeFitting.WPLatticeFittingLevel_Update(args, LatticeFittingLevelID, LatticeFittingLevelName, ParentLevelID);
        }

        /// <summary>
        /// 说明：下级线格存在则不允许顶级线格删除
        /// </summary>
        public void WPLatticeFittingLevel_Delete(DALExecuteArgs args, t_BigID LatticeFittingLevelID)
        {
            // The child check runs before the delete, and a positive answer aborts with an
            // exception. A level that still has child levels or series is therefore left in place.
            bool ExistChildren = mWPLatticeFitting.WPLatticeFittingLevel_ExistChildren(args, LatticeFittingLevelID);
            if (ExistChildren)
                throw new Exception("分类下级存在子分类或系列，不能删除");

            //删除顶级线格
            mWPLatticeFitting.WPLatticeFittingLevel_Delete(args, LatticeFittingLevelID);
        }

        #endregion

        #region 格子线格系列

        /// <summary>
        /// 格子线格系列的插入
        /// </summary>
        public void WPLatticeFittingSeries_Insert(DALExecuteArgs args, ref t_BigID LatticeFittingSeriesID, t_nDesc LatticeFittingSeriesName, t_BigID LatticeFittingLevelID)
        {
            mWPLatticeFitting.WPLatticeFittingSeries_Insert(args, ref LatticeFittingSeriesID, LatticeFittingSeriesName, LatticeFittingLevelID);
        }

        /// <summary>
        /// 格子线格系列的编辑
        /// </summary>
        public void WPLatticeFittingSeries_Update(DALExecuteArgs args, t_BigID LatticeFittingSeriesID, t_nDesc LatticeFittingSeriesName, t_BigID LatticeFittingLevelID)
        {
            mWPLatticeFitting.WPLatticeFittingSeries_Update(args, LatticeFittingSeriesID, LatticeFittingSeriesName, LatticeFittingLevelID);
        }

        /// <summary>
        /// 说明：如果格子系列下存在格子线脚信息，不允许删除
        /// </summary>
        public void WPLatticeFittingSeries_Delete(DALExecuteArgs args, t_BigID LatticeFittingSeriesID)
        {
            // The same guard one step down: a series that still holds fittings raises an
            // exception, and the delete is never issued.
            bool ExistChildren = mWPLatticeFitting.WPLatticeFittingSeries_ExistChildren(args, LatticeFittingSeriesID);
            if (ExistChildren)
                throw new Exception("系列中存在饰件，不能删除");

            mWPLatticeFitting.WPLatticeFittingSeries_Delete(args, LatticeFittingSeriesID);
        }

        #endregion

        /// <summary>
        /// 格子线格的插入
        /// </summary>
        public void WPLatticeFitting_Insert(DALExecuteArgs args, ref t_BigID LatticeFittingID, t_nDesc LatticeFittingName, t_BigID LatticeFittingNCodeID ,t_BigID LatticeFittingSeriesID, t_Float FittingWidth, t_Float FittingHeight, t_Float FittingImport, t_Status LatticeFittingType, t_nText LatticePointsLocation, t_Image LatticeFittingImage)
        {
            // No checks are made here. The series ID, sizes, type, point locations and image go
            // straight through, and the ref ID carries any assigned key back to the caller.
            mWPLatticeFitting.WPLatticeFitting_Insert(args, ref LatticeFittingID, LatticeFittingName, LatticeFittingNCodeID, LatticeFittingSeriesID, FittingWidth, FittingHeight, FittingImport, LatticeFittingType, LatticePointsLocation, LatticeFittingImage);
        }

        /// <summary>
        /// 格子线格的编辑
        /// </summary>
        public void WPLatticeFitting_Update(DALExecuteArgs args, t_BigID LatticeFittingID, t_nDesc LatticeFittingName, t_BigID LatticeFittingNCodeID ,t_BigID LatticeFittingSeriesID, t_Float FittingWidth, t_Float FittingHeight, t_Float FittingImport, t_Status LatticeFittingType, t_nText LatticePointsLocation, t_Image LatticeFittingImage)
        {
            mWPLatticeFitting.WPLatticeFitting_Update(args, LatticeFittingID, LatticeFittingName, LatticeFittingNCodeID, LatticeFittingSeriesID, FittingWidth, FittingHeight, FittingImport, LatticeFittingType, LatticePointsLocation, LatticeFittingImage);
        }

        /// <summary>
        /// 格子线格的删除
        /// </summary>
        public void WPLatticeFitting_Delete(DALExecuteArgs args, t_BigID LatticeFittingID)
        {
            // Unlike levels and series, fittings are deleted here without any child check.
            mWPLatticeFitting.WPLatticeFitting_Delete(args, LatticeFittingID);
        }
        #endregion
    }
}
