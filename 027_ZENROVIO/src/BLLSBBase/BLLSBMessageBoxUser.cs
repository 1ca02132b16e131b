/*
 * Saves, per login and per named message-box object, the flag that says whether that prompt is
 * shown again. The constructor prepares the database and SSDB, then obtains the data-access object
 * that Modify uses. Modify first looks up the object's ID from its name. It then updates the
 * user's existing row for that object, or inserts a new row if there is none.
 */
using System.Data;
using ZENROVIO.Base;
using CYSAREX.RMT.Base;
using ZENROVIO.DALProfile;
using ZENROVIO.BLLCommon;
using CYSAREX.DWPUB.BLL;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.DALFactorySBBase;
using ZENROVIO.DBWork.SSDBWork;
using ZENROVIO.IDALSBBase;

namespace ZENROVIO.BLLSBBase
{
    public class BLLSBMessageBoxUser : BLLObjectBase
    {
        /// <summary>
        /// Data-access object set in the constructor; every database call of this class goes
        /// through it.
        /// </summary>
        public IDALSBMessageBoxUser mSBMessageBoxUser;

        public BLLSBMessageBoxUser()
        {
            // The data-access object is created only after database and SSDB initialisation have
            // run, in this order.
            DataOpeartion.InitDatabase();
            this.SSDBInit();
            mSBMessageBoxUser = DataOpeartion.CreateSBMessageBoxUser();
        }

        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string strsptype = "";
            // Only code 1011500 maps to "Modify"; any other code yields an empty string.
            switch (iSPType)
            {
                case 1011500:
                     strsptype = "Modify";
                    break;
            }
            return strsptype;
        }

        /// <summary>
        /// 修改信息提示表
        /// </summary>
        /// <param name="LoginName">登录账号</param>
        /// <param name="MessageBoxOjbectName">提示信息的对象名称</param>
        /// <param name="UnPromptNextTime">下次不在提示
        /// 		0：在提示
        /// 		1：下次不提示</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void Modify(DALExecuteArgs args, t_nUser LoginName, t_Desc MessageBoxOjbectName, t_Bool UnPromptNextTime)
        {
            DataTable dtMessageBoxOjbect;
            DataRow drMessageBoxOjbect;
            t_BigID MessageBoxOjbectID;

            DataTable dtMessageBoxUser;
            DataRow drMessageBoxUser;
            t_BigID MessageBoxUserID;


            //先查出 信息提示对象编码 MessageBoxOjbectID;
            dtMessageBoxOjbect = mSBMessageBoxUser.GetSBMessageBoxOjbectByName(args, MessageBoxOjbectName);
            // If no object has this name, the method returns without writing anything; with
            // several matches only the first row's ID is used.
            if (dtMessageBoxOjbect.Rows.Count > 0)
            {
                drMessageBoxOjbect = dtMessageBoxOjbect.Rows[0];
                MessageBoxOjbectID = new t_BigID(drMessageBoxOjbect["MessageBoxOjbectID"]);
            }
            else
            { 
                return;
            }
           

                //MessageBoxUser_GetSubmit  列出用户表信息
                dtMessageBoxUser = mSBMessageBoxUser.GetSBMessageBoxUserByObjectID(args, MessageBoxOjbectID, LoginName); ;
                // A row for this object ID and login gets its flag updated through its
                // MessageBoxUserID; otherwise a new row is inserted. If several rows match, only
                // the first is updated.
                if (dtMessageBoxUser.Rows.Count > 0)
                {
                    //修改函数  MessageBoxUser_EditSubmit
                    drMessageBoxUser = dtMessageBoxUser.Rows[0];
                    MessageBoxUserID = new t_BigID(drMessageBoxUser["MessageBoxUserID"]);
                        mSBMessageBoxUser.Update(args, MessageBoxUserID, UnPromptNextTime);

                }
                else
                {
                    //添加函数 MessageBoxUser_AddSubmit
                    mSBMessageBoxUser.Insert(args, MessageBoxOjbectID, LoginName, UnPromptNextTime);

                }
            
            
            //再过来MessageBoxUser抓LoginName, UnPromptNextTime执行相应的操作


        }

    }
}
