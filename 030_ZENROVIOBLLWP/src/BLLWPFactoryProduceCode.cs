/*
 * Business-layer wrapper for processing code records. Insert, update and delete each pass their
 * arguments unchanged to a data-access object created in the constructor. OnGetSPTypeMethod maps
 * operation codes 1235800 to 1235802 onto those method names.
 */
using System.Web.Services.Protocols;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;
using ZENROVIO.DALFactoryWP;

namespace ZENROVIO.BLLWP
{
    public class BLLWPFactoryProduceCode : BLLObjectBase
    {
        private IDALWPFactoryProduceCode mWPFactoryProduceCode;

        public BLLWPFactoryProduceCode()
            : base()
        {
            //外挂程序
            mWPFactoryProduceCode = (IDALWPFactoryProduceCode)DataOpeartion.CreateWPFactoryProduceCode();
        }

        /// <summary>
        /// Each known code returns the name of the matching public method of this class; any other
        /// code returns an empty string.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            switch (iSPType)
            {
                //增加加工码档案信息
                case 1235800:
                    return "Insert";
                //修改加工码档案信息
                case 1235801:
                    return "Update";
                //删除加工码档案信息
                case 1235802:
                    return "Delete";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 增加加工码档案信息
        /// </summary>
        public void Insert(DALExecuteArgs args, out t_BigID ProduceCodeID, t_BigID ProduceTypeID, t_nDesc ProduceCode, t_nText GCode, t_nDesc Description, t_BigID ProduceKnifeID)
        {
            // The new record's ID comes back through the DAL call's out parameter and goes
            // straight to the caller.
            mWPFactoryProduceCode.Insert(args, out ProduceCodeID, ProduceTypeID, ProduceCode, GCode, Description, ProduceKnifeID);
        }

        /// <summary>
        /// 修改加工码档案信息
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID ProduceCodeID, t_nDesc ProduceCode, t_nText GCode, t_nDesc Description, t_BigID ProduceKnifeID)
        {
            // No category ID is passed, so this method cannot move a code to another category;
            // that value is set only by Insert.
            mWPFactoryProduceCode.Update(args, ProduceCodeID, ProduceCode, GCode, Description, ProduceKnifeID);
        }

        /// <summary>
        /// 删除加工码档案信息
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID ProduceCodeID)
        {

            mWPFactoryProduceCode.Delete(args, ProduceCodeID);
        }
    }
}
