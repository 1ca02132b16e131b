/*
 * Business-layer wrapper for put-material headers that passes Insert, Update and Delete to a
 * data-access object built by the factory in the constructor. The header number returned by Insert
 * is the key that detail rows and the other-cost save take as PutMeterialHeaderNo.
 * OnGetSPTypeMethod maps the three header SPType values to "Insert", "Update" and "Delete".
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALFactoryPT;
using ZENROVIO.BLLCommon;
using ZENROVIO.IDALPT;

namespace ZENROVIO.BLLPT
{
    public class BLLPTPutMeterialHeader : BLLObjectBase
    {
        #region 数据层对象
        public IDALPTPutMeterialHeader mPTPutMeterialHeader = null;
        #endregion

        #region 构造函数
        public BLLPTPutMeterialHeader()
        {
            CreateObject(this);
            // Cast to the interface; a factory result that does not implement it throws
            // InvalidCastException.
            mPTPutMeterialHeader = (IDALPTPutMeterialHeader)DataOpeartion.CreatePTPutMeterialHeader();
        }
        #endregion

        #region 取得存储过程的类型
        /// <summary>
        /// 取得存储过程的类型
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Unrecognised SPType values return an empty string.
            switch (iSPType)
            {
                case (int)SPType.PTPutMeterialHeader_Insert:
                    return "Insert";
                case (int)SPType.PTPutMeterialHeader_Update:
                    return "Update";
                case (int)SPType.PTPutMeterialHeader_Delete:
                    return "Delete";
                default:
                    return "";
            }
        }
        #endregion

        #region 增加
        /// <summary>
        /// Both the header number and PutMeterialName are out parameters, filled by the data layer
        /// rather than chosen by the caller.
        /// </summary>
        public void Insert(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, out t_BigID PutMeterialHeaderNo, out t_nDesc PutMeterialName, t_BigID DepartmentNCodeID, t_BigID CustomerNCodeID, t_DTSmall PlanStartWorkingDate, t_DTSmall PlanCompleteDate, t_nDesc Description, t_nUser CreateBy, t_DTSmall CreateTime, t_DTSmall BillDate, t_nDesc PutItemDescription)
        {
            mPTPutMeterialHeader.Insert(args, SessionID, LoginName, out PutMeterialHeaderNo, out PutMeterialName, DepartmentNCodeID, CustomerNCodeID, PlanStartWorkingDate, PlanCompleteDate, Description, CreateBy, CreateTime, BillDate, PutItemDescription);
        }
        #endregion

        #region 修改
        /// <summary>
        /// Takes the number and name produced by Insert back as inputs, along with a LockerID.
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID LockerID, t_BigID PutMeterialHeaderNo, t_nDesc PutMeterialName, t_BigID DepartmentNCodeID, t_BigID CustomerNCodeID, t_DTSmall PlanStartWorkingDate, t_DTSmall PlanCompleteDate, t_nDesc Description, t_nUser CreateBy, t_DTSmall CreateTime, t_DTSmall BillDate, t_nDesc PutItemDescription)
        {
            mPTPutMeterialHeader.Update(args, SessionID, LoginName, LockerID, PutMeterialHeaderNo, PutMeterialName, DepartmentNCodeID, CustomerNCodeID, PlanStartWorkingDate, PlanCompleteDate, Description, CreateBy, CreateTime, BillDate, PutItemDescription);
        }
        #endregion

        #region 删除
        /// <summary>
        /// Keyed by the header number from Insert, with the same LockerID argument that Update
        /// takes.
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID SessionID, t_nUser LoginName, t_BigID LockerID, t_BigID PutMeterialHeaderNo)
        {
            mPTPutMeterialHeader.Delete(args, SessionID, LoginName, LockerID, PutMeterialHeaderNo);
        }
        #endregion
    }
}
