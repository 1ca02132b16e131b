/*
 * Declares the data-access calls for a BOM header and the values attached to it. These cover
 * reading item and door-parameter definitions, inserting, updating and deleting the header,
 * writing and reading its parameter and column values, and working out area and length figures
 * from a header and item ID. Every member takes a DALExecuteArgs first. Results come back either
 * as DataTable rows or through out and ref arguments. The insert hands the header ID back through
 * its ref argument, and the later value, attribute and delete members all key on a BOMHeaderID.
 */
using System.Data;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.IDALWebOrder
{
    /// <summary>
    /// Query members return DataTable, while the void members hand any figure back only through out
    /// or ref arguments, so callers must supply and then read those variables.
    /// </summary>
    public interface IDALMMBOMHeader
    {
        /// <summary>
        /// 根据物料代码取物料资料
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ItemNCodeID"></param>
        /// <returns></returns>
        DataTable GetItemBase(DALExecuteArgs args, t_BigID ItemNCodeID);

        /// <summary>
        /// 读参数定义表
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        DataTable GetDoorParm(DALExecuteArgs args, t_nCode BOMParmCode);

        /// <summary>
        /// BOMHeaderID is passed by ref, so the caller's variable goes in and may be overwritten by
        /// the call; read it afterwards for the header's ID. Attributes 1 to 3 are t_Qty and 4 to 6
        /// are t_nDesc, the same order the attribute getter and updater use.
        /// </summary>
        void MMBOMHeader_Insert(
            DALExecuteArgs args,
            t_BigID ItemNCodeID,//:物料代码ID
            t_Qty ItemAttrib1,//:高度
            t_Qty ItemAttrib2,//:宽度
            t_Qty ItemAttrib3,//:厚度
            t_nDesc ItemAttrib4,//成品指向

            t_nDesc ItemAttrib5,//锁边方式
            t_nDesc ItemAttrib6,//方孔
            t_nDesc Description,//:描述

            t_nUser ChangedBy,//:修改者
            t_nUser ApproveBy,//:复核者
            t_ID UOMID,//:单位                        
            ref t_BigID BOMHeaderID,

            t_BigID BOMDoorHeaderID
            );

        /// <summary>
        /// 根据物料代码取五金配置
        /// </summary>
        /// <param name="args"></param>
        /// <param name="ItemNCodeID"></param>
        /// <returns></returns>
        DataTable getMMBOMDoorHeaderParmByItemNCodeID(DALExecuteArgs args, t_BigID ItemNCodeID);

        /// <summary>
        /// Void, so the area figure is returned only through the out DoorAreaCal argument; both the
        /// header ID and the item ID are required.
        /// </summary>
        void GetDoorAreaCal(
            DALExecuteArgs args,
            t_BigID BOMHeaderID,
            t_BigID ItemNCodeID,
            out t_Qty DoorAreaCal
            );

        /// <summary>
        /// Has exactly the same parameter list as GetDoorHW2Cal, so swapping one for the other
        /// still compiles; pick by name, not by signature.
        /// </summary>
        void GetDoorH2WCal(
            DALExecuteArgs args,
            t_BigID BOMHeaderID,
            t_BigID ItemNCodeID,
            out  t_Qty TotalLenght
            );

        /// <summary>
        /// Returns its single t_Qty only through the out TotalLenght argument, keyed on the same
        /// header and item pair as the area call.
        /// </summary>
        void GetDoorHW2Cal(
            DALExecuteArgs args,
            t_BigID BOMHeaderID,
            t_BigID ItemNCodeID,
            out  t_Qty TotalLenght
            );

        /// <summary>
        /// Looks a parameter up by its code content rather than by parameter ID and returns the
        /// value as a t_nDesc through the out argument.
        /// </summary>
        void GetDoorParmByCodeContent(
            DALExecuteArgs args,
            t_BigID BOMHeaderID,
            t_Code ParmCodeContent,
            out t_nDesc DoorParmValue);

        /// <summary>
        /// 读配置值列表
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMHeaderID"></param>
        /// <returns></returns>
        DataTable MMBOMHeaderParmValue_Get(DALExecuteArgs args,
            t_BigID BOMHeaderID
            );

        /// <summary>
        /// Keyed on BOMDoorHeaderID, whereas MMBOMHeaderParmValue_Get is keyed on BOMHeaderID; both
        /// are t_BigID, so passing the wrong one compiles without error.
        /// </summary>
        DataTable MMBOMHeaderDoorParmValue_Get(DALExecuteArgs args,
          t_BigID BOMDoorHeaderID
          );

        /// <summary>
        /// 写入BOM头档单价的参数
        /// </summary>
        void BOMHeaderParmValue_Insert(DALExecuteArgs args,
            t_BigID BOMHeaderID,
            t_ID BOMDoorParmID,//:门参数ID
            t_nLongDesc BOMDoorParmValue,//:门参数值

            t_BigID BOMDoorHeaderID);


        /// <summary>
        /// The value is always passed as t_nLongDesc whatever DoorParmDBType says, so any
        /// conversion to the column's type happens behind this call, and ColumnName selects which
        /// column is written.
        /// </summary>
        void MMBOMHeaderParmColumnValue_Update(DALExecuteArgs args,
            t_BigID BOMHeaderID,
            t_Status DoorParmDBType,
            t_nDesc ColumnName,
            t_nLongDesc BOMDoorParmValue);

        /// <summary>
        /// 取物料属性
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMHeaderID"></param>
        /// <param name="ItemAttrib1"></param>
        /// <param name="ItemAttrib2"></param>
        /// <param name="ItemAttrib3"></param>
        /// <param name="ItemAttrib4"></param>
        /// <param name="ItemAttrib5"></param>
        /// <param name="ItemAttrib6"></param>
        void MMBOMHeader_GetItemAttrib(
               DALExecuteArgs args,
               t_BigID BOMHeaderID,
               out t_Qty ItemAttrib1,
               out t_Qty ItemAttrib2,
               out t_Qty ItemAttrib3,
               out t_nDesc ItemAttrib4,
               out t_nDesc ItemAttrib5,
               out t_nDesc ItemAttrib6);

        /// <summary>
        /// 物料属性修改
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMHeaderID"></param>
        /// <param name="ItemAttrib1"></param>
        /// <param name="ItemAttrib2"></param>
        /// <param name="ItemAttrib3"></param>
        /// <param name="ItemAttrib4"></param>
        /// <param name="ItemAttrib5"></param>
        /// <param name="ItemAttrib6"></param>
        void MMBOMHeader_UpdateItemAttrib(
               DALExecuteArgs args,
               t_BigID BOMHeaderID,
               t_Qty ItemAttrib1,
               t_Qty ItemAttrib2,
               t_Qty ItemAttrib3,
               t_nDesc ItemAttrib4,
               t_nDesc ItemAttrib5,
               t_nDesc ItemAttrib6);

        /// <summary>
        /// Takes only the header ID, so it clears the column values for the whole header rather
        /// than a single column.
        /// </summary>
        void MMBOMHeaderParmColumnValue_Delete(DALExecuteArgs args, t_BigID BOMHeaderID);

        /// <summary>
        /// Deletes by header ID alone; the column-value and parameter-value deletes also take just
        /// that ID and sit beside it as separate calls.
        /// </summary>
        void MMBOMHeader_Delete(DALExecuteArgs args, t_BigID BOMHeaderID);

        /// <summary>
        /// 获取显示详细表
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMHeaderID"></param>
        /// <returns></returns>
        DataTable GetBOMDoorDetailCustomer(DALExecuteArgs args, t_BigID BOMHeaderID);

        /// <summary>
        /// 删除明细表
        /// </summary>
        /// <param name="args"></param>
        /// <param name="BOMCustomerAutoID"></param>
        /// <returns></returns>
        void DeleteDetailCustomerByAutoID(DALExecuteArgs args, t_BigID BOMCustomerAutoID);

        /// <summary>
        /// Unlike the insert, this takes SessionID and LoginName and receives BOMHeaderID by value
        /// at the end, so the caller names the header to change and no ID comes back.
        /// </summary>
        void MMBOMHeader_Update(
            DALExecuteArgs args,
              t_BigID SessionID,
              t_nUser LoginName,
              t_BigID BOMDoorHeaderID,
              t_ID UOMID,//:单位              
              t_BigID ItemNCodeID,//:物料代码ID
              t_Qty ItemAttrib1,//:高度
              t_Qty ItemAttrib2,//:宽度
              t_Qty ItemAttrib3,//:厚度
              t_nDesc ItemAttrib4,//成品指向
              t_nDesc ItemAttrib5,//锁边方式
              t_nDesc ItemAttrib6,//方孔
              t_nDesc Description,//:描述
              t_BigID BOMHeaderID
            );

        /// <summary>
        /// Has no parameter-ID argument, so it cannot remove a single parameter's value, only those
        /// for the given header.
        /// </summary>
        void BOMHeaderParmValue_Delete(DALExecuteArgs args, t_BigID BOMHeaderID);
    }
}
