/*
 * Employee business rules that sit in front of the employee and code-item data objects. Insert and
 * Update first check that the employee name is not already taken in its code class and throw if it
 * is. They then write through the employee data object. Insert also finds the logged-in user and
 * may give that user an automatic data right to the new employee. Update and Delete each log an
 * upload data record through the code-item object after the write. The upload state is Normal for
 * Update and Deleted for Delete, so later readers can see the change.
 */
using System;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALBD;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IBLLSBBase;
using ZENROVIO.DALFactoryBD;
using DataOpeartion = ZENROVIO.DALFactoryBD.DataOpeartion;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.Contants;

namespace ZENROVIO.BLLBD
{
    /// <summary>
    /// 职员业务逻辑类
    /// </summary>
    public class BLLBDEmployee : BLLObjectBase
    {
        /// <summary>
        /// 职员数据访问对象
        /// </summary>
        public IDALBDEmployee mBDEmployee = (IDALBDEmployee)DataOpeartion.CreateBDEmployee();
        /// <summary>
        /// NCode数据访问对象
        /// </summary>
        public IDALBDNCode mBDNCode = DataOpeartion.CreateBDNCode() as IDALBDNCode;
        /// <summary>
        /// 职员数据权限业务对象
        /// </summary>
        public IBLLSBPermissionEmployeeData mSBPermissionEmployeeData = BLLHelper.RaiseGetBLLObjectEvent((int)BLLObjID.TS_DW_IBLLSBBase_IBLLSBPermissionEmployeeData) as IBLLSBPermissionEmployeeData;
        /// <summary>
        /// Field initializers run before this body, so the employee, code-item and permission
        /// objects are already set when the user business object is resolved here.
        /// </summary>
        public BLLBDEmployee()
        {
            mSBUser = BLLHelper.RaiseGetBLLObjectEvent((int)BLLObjID.TS_DW_IBLLSBBase_IBLLSBUser) as IBLLSBUser;
        }
        /// <summary>
        /// 用户业务对象
        /// </summary>
        public IBLLSBUser mSBUser;
        /// <summary>
        /// 区域数据访问对象
        /// </summary>
        public IDALBDArea mBDArea;
        #region  Protected function 

        /// <summary>
        /// 获取存储过程名
        /// </summary>
        /// <param name="iSPType">存储过程操作类型</param>
        /// <returns></returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Maps an operation type to a stored procedure method name: add gives "Insert", update
            // gives "Update" and delete gives "Delete". Any other type, including an unknown code,
            // falls through to an empty string.
            string strSPTypeMethod;
            switch (iSPType)
            {
                case (int)DB_OPType.DB_OP_ADD:
                    strSPTypeMethod = "Insert";
                    break;
                case (int)DB_OPType.DB_OP_UPDATE:
                    strSPTypeMethod = "Update";
                    break;
                case ((int)DB_OPType.DB_OP_DELETE):
                    strSPTypeMethod = "Delete";
                    break;
                default:
                    strSPTypeMethod = "";
                    break;
            }
            return strSPTypeMethod;
        }

        #endregion

        #region  Public function

        /// <summary>
        /// 插入职员
        /// </summary>
        /// <param name="args">IN参数。</param>
        /// <param name="NCodeItemID">OUT参数。</param>
        /// <param name="NCodeClassID">IN参数。</param>
        /// <param name="NCode">IN参数。</param>
        /// <param name="NCodeName">IN参数。</param>
        /// <param name="Description">IN参数。</param>
        /// <param name="EmployeeNo">IN参数。工号</param>
        /// <param name="Sex">IN参数。</param>
        /// <param name="JoinCompanyTime">IN参数。</param>
        /// <param name="LeaveCompanyTime">IN参数。</param>
        /// <param name="DepartmentNCodeID">IN参数。</param>
        /// <param name="IdCard">IN参数。</param>
        /// <param name="Address">IN参数。</param>
        /// <param name="Diploma">IN参数。</param>
        /// <param name="BirthDate">IN参数。生日</param>
        /// <param name="EBeginDate">IN参数。</param>
        /// <param name="EEndDate">IN参数。</param>
        /// <param name="GBeginDate">IN参数。</param>
        /// <param name="GEndDate">IN参数。</param>
        /// <param name="MBeginDate">IN参数。</param>
        /// <param name="MEndDate">IN参数。</param>
        /// <param name="PhoneNumber">IN参数。</param>
        /// <param name="NCodeIsLeaf">IN参数。</param>
        /// <param name="MobilePhoneNo">IN参数。</param>
        /// <param name="TaskAmount">IN参数。</param>
        public void Insert(DALExecuteArgs args, out t_BigID NCodeItemID, t_ID NCodeClassID, t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description, t_Desc EmployeeNo, t_Status Sex, t_DTSmall JoinCompanyTime, t_DTSmall LeaveCompanyTime, t_BigID DepartmentNCodeID, t_Desc IdCard, t_nDesc Address, t_nCode Diploma, t_DTSmall BirthDate, t_DTSmall EBeginDate, t_DTSmall EEndDate, t_DTSmall GBeginDate, t_DTSmall GEndDate, t_DTSmall MBeginDate, t_DTSmall MEndDate, t_Desc PhoneNumber, t_Bool NCodeIsLeaf, t_nDesc MobilePhoneNo, t_Amount TaskAmount)
        {
            // The out parameter has to be assigned before it is read by the duplicate check below,
            // so it starts at 0 until the data layer supplies the real new ID.
            NCodeItemID = new t_BigID((long)0);
            // A caller that leaves the class ID empty gets the employee code class, so the
            // duplicate check and the insert both run against that class.
            if (!NCodeClassID.Value.HasValue)
            {
                NCodeClassID.SetValueWithObject((int)NCodeClassType.Employee);
            }
            // Item ID 0 goes to the duplicate check because no record exists yet. TrimEnd with an
            // empty char array strips trailing whitespace, so a padded name appears in the error
            // without its trailing spaces.
            if (true == mBDNCode.VerifyIfExists(args, NCodeItemID, NCodeName, NCodeClassID))
            {
                throw new Exception("该职员名称[" + NCodeName.Value.ToString().TrimEnd(new char[] { }) + "]已存在，添加失败！");
            }
            else
            {
                // The data layer overwrites NCodeItemID with the new record's ID, and the
                // permission step below relies on that ID.
                mBDEmployee.Insert(args, out NCodeItemID, NCodeClassID, NCode, NCodeName, Description, EmployeeNo, Sex, JoinCompanyTime, LeaveCompanyTime, DepartmentNCodeID, IdCard, Address, Diploma, BirthDate, EBeginDate, EEndDate, GBeginDate, GEndDate, MBeginDate, MEndDate, PhoneNumber, NCodeIsLeaf, MobilePhoneNo, TaskAmount);
            }
            t_Table resultDT;
            // The current user is looked up by the login name carried in args. This step runs only
            // after the employee row has been written.
            mSBUser.GetUserByName(args, new t_nUser(args.LoginName), out resultDT);
            t_ID LoginNameID = new t_ID(0);
            // If the login name matches no user, no right is added and Insert still ends without
            // error.
            if (resultDT.Value.Rows.Count > 0)
            {
                // Only the first matching row is used, and its UserID column becomes the ID for
                // the permission check.
                LoginNameID.SetValueWithObject(resultDT.Value.Rows[0]["UserID"]);
                t_BigID temp;
                //如果有权限，就自动添加项目组职员权限
                if (mSBPermissionEmployeeData.VerifyAutoAddEmployeeRight(args, LoginNameID, out temp))
                {
                    // The automatic right is added only when the check returns true and also fills
                    // temp with a value. A true result with an empty temp adds nothing.
                    if (temp.Value.HasValue)
                    {
                        mBDEmployee.DealAutoAddEmployeeRight(args, LoginNameID, temp, NCodeItemID);
                    }
                }
            }
        }

        /// <summary>
        /// 修改职员
        /// </summary>
        /// <param name="args">IN参数。</param>
        /// <param name="NCodeItemID">IN参数。</param>
        /// <param name="NCodeClassID">IN参数。</param>
        /// <param name="NCode">IN参数。</param>
        /// <param name="NCodeName">IN参数。</param>
        /// <param name="Description">IN参数。</param>
        /// <param name="EmployeeNo">IN参数。工号</param>
        /// <param name="Sex">IN参数。</param>
        /// <param name="JoinCompanyTime">IN参数。</param>
        /// <param name="LeaveCompanyTime">IN参数。</param>
        /// <param name="DepartmentNCodeID">IN参数。</param>
        /// <param name="IdCard">IN参数。</param>
        /// <param name="Address">IN参数。</param>
        /// <param name="Diploma">IN参数。</param>
        /// <param name="BirthDate">IN参数。生日</param>
        /// <param name="EBeginDate">IN参数。</param>
        /// <param name="EEndDate">IN参数。</param>
        /// <param name="GBeginDate">IN参数。</param>
        /// <param name="GEndDate">IN参数。</param>
        /// <param name="MBeginDate">IN参数。</param>
        /// <param name="MEndDate">IN参数。</param>
        /// <param name="PhoneNumber">IN参数。</param>
        /// <param name="MobilePhoneNo">IN参数。</param>
        /// <param name="TaskAmount">IN参数。</param>
        public void Update(DALExecuteArgs args, t_BigID NCodeItemID, t_ID NCodeClassID, t_NumCode NCode, t_nDesc NCodeName, t_nDesc Description, t_Desc EmployeeNo, t_Status Sex, t_DTSmall JoinCompanyTime, t_DTSmall LeaveCompanyTime, t_BigID DepartmentNCodeID, t_Desc IdCard, t_nDesc Address, t_nCode Diploma, t_DTSmall BirthDate, t_DTSmall EBeginDate, t_DTSmall EEndDate, t_DTSmall GBeginDate, t_DTSmall GEndDate, t_DTSmall MBeginDate, t_DTSmall MEndDate, t_Desc PhoneNumber, t_nDesc MobilePhoneNo, t_Amount TaskAmount)
        {
            // Unlike Insert, the employee's own ID is passed, together with the name and class, to
            // the duplicate check.
            if (true == mBDNCode.VerifyIfExists(args, NCodeItemID, NCodeName, NCodeClassID))
            {
                throw new Exception("该职员名称[" + NCodeName.Value.ToString().TrimEnd(new char[] { }) + "]已存在，修改失败！");
            }
            else
            {
                mBDEmployee.Update(args, NCodeItemID, NCodeClassID, NCode, NCodeName, Description, EmployeeNo, Sex, JoinCompanyTime, LeaveCompanyTime, DepartmentNCodeID, IdCard, Address, Diploma, BirthDate, EBeginDate, EEndDate, GBeginDate, GEndDate, MBeginDate, MEndDate, PhoneNumber, MobilePhoneNo, TaskAmount);
                // The upload record is written only after a successful update, because an
                // exception from the data layer skips these lines. Both flags are set to 1 and the
                // state is Normal.
                t_Bool NodeChanged = new t_Bool((byte)1);
                t_Status NState = new t_Status((byte)NodeState.Normal);
                t_Bool NCodeState = new t_Bool((byte)1);
                mBDNCode.APPUploadDataRecord_Update(args, NState, NCodeClassID, NCodeItemID, NCodeState, NodeChanged);
            }
        }

        /// <summary>
        /// 删除职员
        /// </summary>
        /// <param name="args">IN参数。</param>
        /// <param name="NCodeItemID">IN参数。</param>
        public void Delete(DALExecuteArgs args, t_BigID NCodeItemID)
        {
            mBDEmployee.Delete(args, NCodeItemID);
            // Delete takes no class ID, so the upload record uses the employee code class
            // directly, with state Deleted and both flags set to 1. No name check runs before the
            // delete.
            t_Bool NodeChanged = new t_Bool((byte)1);
            t_Status NState = new t_Status((byte)NodeState.Deleted);
            mBDNCode.APPUploadDataRecord_Update(args, NState, new t_ID((int)NCodeClassType.Employee), NCodeItemID, new t_Bool((byte)1), NodeChanged);
        }
        #endregion
    }
}
