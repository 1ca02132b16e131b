using System;
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using System.Data.Common;
using CYSAREX.DWPUB;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IBLLWP;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP    //等同于namespace BLL
{
    /// <summary>
    /// 门型序列表 Class
    /// </summary>
    public class BLLWPDoorStructSeries : BLLObjectBase, IBLLWPDoorStructSeries
    {
        /// <summary>
        /// The series and the level tables use two data-layer objects, because level changes must
        /// also stamp the owning series' version.
        /// </summary>
        public BLLWPDoorStructSeries()
        {
            dbOpeartion = (IDALWPDoorStructSeries)DataOpeartion.CreateWPDoorStructSeries();
            dbLevelOpeartion = (IDALWPDoorStructSeriesLevel)DataOpeartion.CreateWPDoorStructSeriesLevel();
        }

        IDALWPDoorStructSeries dbOpeartion;
        IDALWPDoorStructSeriesLevel dbLevelOpeartion;
        /// <summary>
        /// 返回该表的存储过程名
        /// </summary>
        /// <param name="iSPType">SP类型</param>
        /// <returns>存储过程名</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Codes that match no case return this empty string.
            string sSPName = "";
            // Codes 1230600 to 1230603 cover the series, 1230604 to 1230606 the levels, and
            // 1230607 the version stamp.
            switch (iSPType)
            {
                case 1230602:
                    sSPName = "WPDoorStructSeries_Delete";
                    break;
                case 1230600:
                    sSPName = "WPDoorStructSeries_Insert";
                    break;
                case 1230601:
                    sSPName = "WPDoorStructSeries_Update";
                    break;
                case 1230603:
                    sSPName = "WPDoorStructSeries_UpdateSeriesImage";
                    break;
                case 1230606:
                    sSPName = "WPDoorStructSeriesLevel_Delete";
                    break;
                case 1230604:
                    sSPName = "WPDoorStructSeriesLevel_Insert";
                    break;
                case 1230605:
                    sSPName = "WPDoorStructSeriesLevel_Update";
                    break;
                case 1230607:
                    sSPName = "ChangeWPDoorStructVersion";
                    break;
            }
            return sSPName;
        }

        /// <summary>
        /// 增加实体门型序列
        /// </summary>
        /// <param name="args">参数及配置</param>
        /// <param name="DoorStructSeriesID">门型序列标识</param>
        /// <param name="DoorStructSeriesName">门型序列名称</param>
        public void WPDoorStructSeries_Insert(DALExecuteArgs args, out t_BigID DoorStructSeriesID, t_nDesc DoorStructSeriesName)
        {
            // The version is stamped only after the insert, because the new series identifier
            // exists only once the data layer has filled it in.
            dbOpeartion.WPDoorStructSeries_Insert(args, out DoorStructSeriesID, DoorStructSeriesName);
            ChangeWPDoorStructVersion(args, DoorStructSeriesID);
        }
        /// <summary>
        /// 更新实体门型序列
        /// </summary>
        /// <param name="args">参数及配置</param>
        /// <param name="DoorStructSeriesID">门型序列标识</param>
        /// <param name="DoorStructSeriesName">门型序列名称</param>
        public void WPDoorStructSeries_Update(DALExecuteArgs args, t_BigID DoorStructSeriesID, t_nDesc DoorStructSeriesName)
        {
            dbOpeartion.WPDoorStructSeries_Update(args, DoorStructSeriesID, DoorStructSeriesName);
            ChangeWPDoorStructVersion(args, DoorStructSeriesID);
        }
        /// <summary>
        /// 删除实体门型序列
        /// </summary>
        /// <param name="args">参数及配置</param>
        /// <param name="DoorStructSeriesID">门型序列标识</param>
        public void WPDoorStructSeries_Delete(DALExecuteArgs args, t_BigID DoorStructSeriesID)
        {
            dbOpeartion.WPDoorStructSeries_Delete(args, DoorStructSeriesID);
            // The version is stamped with the identifier of the series just deleted, after the
            // delete has run.
            ChangeWPDoorStructVersion(args, DoorStructSeriesID);
        }
        /// <summary>
        /// 更新实体门型系列的图标
        /// </summary>
        /// <param name="args">参数及配置</param>
        /// <param name="DoorStructSeriesID">门型序列标识</param>
        public void WPDoorStructSeries_UpdateSeriesImage(DALExecuteArgs args, t_BigID DoorStructSeriesID, t_Image SeriesImage)
        {
            // Changing the image stamps no new version, unlike the other series changes.
            dbOpeartion.WPDoorStructSeries_UpdateSeriesImage(args, DoorStructSeriesID, SeriesImage);
        }

        /// <summary>
        /// 增加实体门型级别表
        /// </summary>
        /// <param name="args">参数及配置</param>
        /// <param name="DoorStructSeriesLevelID">门型级别表标识</param>
        /// <param name="DoorStructSeriesLevelName">门型级别名称</param>
        /// <param name="ParentDoorStructSeriesLevelID">父门型级别标识</param>
        /// <param name="LevelIsLeaf">级别是否叶子节点：为“Y”的即为可选叶子门型，不能作为父门型。</param>
        /// <param name="DoorStructSeriesID">门型序列标识</param>
        public void WPDoorStructSeriesLevel_Insert(DALExecuteArgs args, out t_BigID DoorStructSeriesLevelID, t_nDesc DoorStructSeriesLevelName, t_BigID ParentDoorStructSeriesLevelID, t_Bool LevelIsLeaf, t_BigID DoorStructSeriesID)
        {
            dbLevelOpeartion.WPDoorStructSeriesLevel_Insert(args, out DoorStructSeriesLevelID, DoorStructSeriesLevelName, ParentDoorStructSeriesLevelID, LevelIsLeaf, DoorStructSeriesID);
            // The level carries its series identifier, so that series is the one whose version is
            // stamped.
            ChangeWPDoorStructVersion(args, DoorStructSeriesID);
        }
        /// <summary>
        /// 更新实体门型级别表
        /// </summary>
        /// <param name="args">参数及配置</param>
        /// <param name="DoorStructSeriesLevelID">门型级别表标识</param>
        /// <param name="DoorStructSeriesLevelName">门型级别名称</param>
        /// <param name="ParentDoorStructSeriesLevelID">父门型级别标识</param>
        /// <param name="LevelIsLeaf">级别是否叶子节点：为“Y”的即为可选叶子门型，不能作为父门型。</param>
        /// <param name="DoorStructSeriesID">门型序列标识</param>
        public void WPDoorStructSeriesLevel_Update(DALExecuteArgs args, t_BigID DoorStructSeriesLevelID, t_nDesc DoorStructSeriesLevelName, t_BigID ParentDoorStructSeriesLevelID, t_Bool LevelIsLeaf, t_BigID DoorStructSeriesID)
        {
            dbLevelOpeartion.WPDoorStructSeriesLevel_Update(args, DoorStructSeriesLevelID, DoorStructSeriesLevelName, ParentDoorStructSeriesLevelID, LevelIsLeaf, DoorStructSeriesID);
            ChangeWPDoorStructVersion(args, DoorStructSeriesID);
        }
        /// <summary>
        /// 删除实体门型级别表
        /// </summary>
        /// <param name="args">参数及配置</param>
        /// <param name="DoorStructSeriesLevelID">门型级别表标识</param>
        public void WPDoorStructSeriesLevel_Delete(DALExecuteArgs args, t_BigID DoorStructSeriesLevelID)
        {
            // This method receives only the level identifier, so the series to stamp has to be
            // found through a read.
            // The read uses the same level identifier that the line below deletes. Its result
            // decides whether any version is stamped.
            DataTable rsTable = (DataTable)dbLevelOpeartion.WPDoorStructSeriesLevel_Get(args, DoorStructSeriesLevelID);
            dbLevelOpeartion.WPDoorStructSeriesLevel_Delete(args, DoorStructSeriesLevelID);
            try
            {
                // When the read returns no rows, the level is treated as having no series and no
                // version is stamped.
                if (rsTable.Rows.Count > 0)
                {
                    // Only the first row is used, and its DoorStructSeriesID column becomes the
                    // series to stamp.
                    t_BigID DoorStructSeriesID = new t_BigID(rsTable.Rows[0]["DoorStructSeriesID"]);

                    ChangeWPDoorStructVersion(args, DoorStructSeriesID);
                }
            }
            finally
            {
                // The table is disposed even when building the identifier or stamping the version
                // throws.
                if (rsTable != null)
                {
                    rsTable.Dispose();
                }
            }
        }

        /// <summary>
        /// 更新门型序列的版本号
        /// </summary>
        /// <param name="args">参数及配置</param>
        /// <param name="DoorStructSeriesID">门型序列标识</param>
        public void ChangeWPDoorStructVersion(DALExecuteArgs args, t_BigID DoorStructSeriesID)
        {
            string lCurrentDateString;
            t_BigID DoorStructVersionNO = null;
            // The clock is read once, so the date part and the millisecond part come from the same
            // instant.
            DateTime lCurrentDate = DateTime.Now;
            // The millisecond is appended zero padded to three digits, so the string has 15 digits,
            // for example 12 date digits plus "007" or plus "457". Two calls in the same millisecond
            // give the same number.
            lCurrentDateString = lCurrentDate.ToString("yyMMddHHmmss") + lCurrentDate.Millisecond.ToString("D3");
            // At most 15 digits always fit in Int64, so the conversion cannot overflow.
            DoorStructVersionNO = new t_BigID(Convert.ToInt64(lCurrentDateString));

            // The new number overwrites the series' stored version on every change that calls this
            // method.
            dbOpeartion.UpdateWPDoorStructVersion(args, DoorStructSeriesID, DoorStructVersionNO);
        }

    }
    

    

}
