/*
 * Business-layer wrapper for the user-defined parameter table that hands each insert, update,
 * description update, delete and material read to a data-layer object. The constructor obtains
 * that object from the data factory, and every public method forwards its arguments to it
 * unchanged. OnGetSPTypeMethod maps numeric operation codes to stored procedure names. The read
 * method is the only one that reshapes a result: it puts it on the shared args object.
 */
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryWP;
using CYSAREX.DWPUB;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;

namespace ZENROVIO.BLLWP    //等同于namespace BLL
{
    /// <summary>
    /// 用户自定义参数化表 Class
    /// </summary>
    public class BLLWPConstParm : BLLObjectBase
    {
        public BLLWPConstParm() 
        {
            // Every public method dereferences this field, so it has to be set here before any
            // call. A factory result of another type makes the cast throw InvalidCastException
            // when the object is built.
            dbOpeartion = (IDALWPConstParm)DataOpeartion.CreateWPConstParm();
        }
        IDALWPConstParm dbOpeartion;
        /// <summary>
        /// 返回该表的存储过程名
        /// </summary>
        /// <param name="iSPType">SP类型</param>
        /// <returns>存储过程名</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Codes that match no case fall through the switch and return this empty string.
            string sSPName = "";
            // Each case ends in break and the codes are distinct, so the order of the cases does
            // not change the result.
            switch (iSPType)
            {
                case 1230102:
                    sSPName = "WPConstParm_Delete";
                    break;
                case 1230100:
                    sSPName = "WPConstParm_Insert";
                    break;
                case 1230101:
                    sSPName = "WPConstParm_Update";
                    break;
                case 1230104:
                    sSPName = "WPConstParm_UpdateDescription";
                    break;
                // This code maps to a procedure outside the table's own name prefix; it is the
                // read behind WPMeterialParm_Get below.
                case 1230103:
                    sSPName = "WPMeterialParm_Get";
                    break;
            }
            return sSPName;
        }

        /// <summary>
        /// 增加实体Power参数化
        /// </summary>
        /// <param name="args">参数及配置</param>
        /// <param name="ConstParmID">参数化标识</param>
        /// <param name="ConstParmCode">参数代号</param>
        /// <param name="ConstParmName">参数名称</param>
        /// <param name="DoorStructSeriesID">门型序列标识</param>
        /// <param name="Description">描述</param>
        /// <param name="ConstParmPartImage">参数化构件示意图</param>
        /// <param name="ParmRowIndex">参数化行号，用于调节参数化表的显示顺序</param>
        public void WPConstParm_Insert(DALExecuteArgs args, out t_BigID ConstParmID, t_Code ConstParmCode, t_nDesc ConstParmName, t_BigID DoorStructSeriesID, t_nDesc Description, t_Image ConstParmPartImage, t_Status ParmRowIndex)
        {
            // ConstParmID is an out parameter filled by the data layer, so the caller gets the
            // identifier produced by the insert.
            dbOpeartion.WPConstParm_Insert(args, out ConstParmID, ConstParmCode, ConstParmName, DoorStructSeriesID, Description, ConstParmPartImage, ParmRowIndex);
        }

        /// <summary>
        /// 更新实体Power参数化
        /// </summary>
        /// <param name="args">参数及配置</param>
        /// <param name="ConstParmID">参数化标识</param>
        /// <param name="ConstParmCode">参数代号</param>
        /// <param name="ConstParmName">参数名称</param>
        /// <param name="DoorStructSeriesID">门型序列标识</param>
        /// <param name="Description">描述</param>
        /// <param name="ConstParmPartImage">参数化构件示意图</param>
        /// <param name="ParmRowIndex">参数化行号，用于调节参数化表的显示顺序</param>
        public void WPConstParm_Update(DALExecuteArgs args, t_BigID ConstParmID, t_Code ConstParmCode, t_nDesc ConstParmName, t_BigID DoorStructSeriesID, t_nDesc Description, t_Image ConstParmPartImage, t_Status ParmRowIndex)
        {
            // All seven values are passed through as given; this layer adds no checks of its own.
            dbOpeartion.WPConstParm_Update(args, ConstParmID, ConstParmCode, ConstParmName, DoorStructSeriesID, Description, ConstParmPartImage, ParmRowIndex);
        }

        /// <summary>
        /// 更新实体Power参数化
        /// </summary>
        /// <param name="args">参数及配置</param>
        /// <param name="ConstParmID">参数化标识</param>
        /// <param name="ChartDescription">描述</param>
        public void WPConstParm_UpdateDescription(DALExecuteArgs args, t_BigID ConstParmID, t_nLongDesc ChartDescription)
        {
            // Only the identifier and the description are sent, so the table's other columns are
            // not part of this call.
            dbOpeartion.WPConstParm_UpdateDescription(args, ConstParmID, ChartDescription);
        }

        /// <summary>
        /// 删除实体Power参数化
        /// </summary>
        /// <param name="args">参数及配置</param>
        /// <param name="ConstParmID">参数化标识</param>
        public void WPConstParm_Delete(DALExecuteArgs args, t_BigID ConstParmID)
        {
            // The row is addressed only by its identifier.
            dbOpeartion.WPConstParm_Delete(args, ConstParmID);
        }

        /// <summary>
        /// 获取物料准备单数据
        /// </summary>
        /// <param name="args">参数及配置</param>
        /// <param name="DoorStructSeriesID">门型序列标识</param>
        public void WPMeterialParm_Get(DALExecuteArgs args, t_BigID DoorStructSeriesID)
        {
            // The result is not returned but stored on args.SelectResult, so callers read the rows
            // from args after the call. A result that is not a DataTable makes this cast throw
            // InvalidCastException.
            args.SelectResult = (DataTable)dbOpeartion.WPMeterialParm_Get(args, DoorStructSeriesID);
        }

    }
}
