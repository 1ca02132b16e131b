/*
 * Business-layer wrapper for pre-parameter records. It forwards insert, update and delete calls to
 * a data-access object created once in the constructor, passing each caller's DALExecuteArgs
 * straight through. An override maps numeric stored-procedure type codes to the names of those
 * three methods.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DbWork;
using ZENROVIO.IDALWP;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.IBLLWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    public class BLLWPPreParm:BLLObjectBase
    {

        /// <summary>
        /// Every call goes to this data-access object. It is set only in the constructor, so every
        /// method depends on that factory call having succeeded.
        /// </summary>
        private IDALWPPreParm dalObj;

        public BLLWPPreParm()
        {
            dalObj = (IDALWPPreParm)DataOpeartion.CreateWPPreParm();
        }

        /// <summary>
        /// Returns the method name for one of the three known codes, and an empty string for any
        /// other code, because the default case leaves returnValue unchanged.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string returnValue = "";
            switch (iSPType)
            {
                case 1220200:
                    returnValue = "Insert";
                    break;
                case 1220201:
                    returnValue = "Update";
                    break;
                case 1220202:
                    returnValue = "Delete";
                    break;
                default:
                    break;
            }
            return returnValue;
        }


        /// <summary>
        /// 插入数据 
        /// </summary>
        public void Insert(DALExecuteArgs args,out t_BigID PreParmID, t_nCode ParmCode, t_nDesc ParmName, t_Status DoorParmDBType, t_nText ParmSQL, t_nDesc Description, t_Status PreParmType)
        {
            // PreParmType is prepared before the call. Update takes no such argument, so only
            // inserts pass it on.
            PreParmType.IsNullToZero();
            dalObj.Insert(args,out PreParmID, ParmCode, ParmName, DoorParmDBType, ParmSQL, Description, PreParmType);
        }
        /// <summary>
        /// 修改数据
        /// </summary>
        public void Update(DALExecuteArgs args,t_BigID PreParmID, t_nCode ParmCode, t_nDesc ParmName, t_Status DoorParmDBType, t_nText ParmSQL, t_nDesc Description)
        {
            dalObj.Update(args,PreParmID, ParmCode, ParmName, DoorParmDBType, ParmSQL, Description);
        }


        /// <summary>
        /// 删除数据
        /// </summary>
        public void Delete(DALExecuteArgs args,t_BigID PreParmID)
        {
            dalObj.Delete(args, PreParmID);
        } 
    }
}
