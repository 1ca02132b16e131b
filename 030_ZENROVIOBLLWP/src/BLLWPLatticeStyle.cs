/*
 * Saves a lattice style record together with its child single rows from a DataTable. Insert,
 * Update and Delete each wrap their DAL calls in one delegate and pass it to DBHelper.ExecInTrans
 * with the caller's args, so every step runs with the same arg. Insert writes the header first,
 * then adds one child per table row under the new ID. Update rewrites the header, removes all of
 * its children, then re-adds them from the table. Delete removes the children before the header.
 * Both DAL objects are created once in the constructor and shared by all three methods.
 */
using System.Data;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using ZENROVIO.IBLLWP;
using ZENROVIO.IBLLMM;

namespace ZENROVIO.BLLWP
{
    public class BLLWPLatticeStyle : BLLObjectBase
    {
        public BLLWPLatticeStyle()
            : base()
        {
            // Both DAL objects come from the DataOpeartion factory and are cast to their
            // interfaces here, before any method can use them.
            this.ald = (ZENROVIO.IDALWP.IDALWPLatticeStyle)DataOpeartion.CreateWPLatticeStyle();
            ale = (IDALWPLatticeStyleSingle)DataOpeartion.CreateWPLatticeStyleSingle();
        }
        /// <summary>
        /// Writes the header row of a lattice style.
        /// </summary>
        private IDALWPLatticeStyle ald;
        /// <summary>
        /// Writes the child single rows, keyed by LatticeStyleID.
        /// </summary>
        private IDALWPLatticeStyleSingle ale;
        /// <summary>
        /// 获取特定操作对应的SP过程名称
        /// </summary>
        /// <param name="iSPType">操作类型</param>        
        /// <returns>返回特定操作的SP名称</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            // Maps an operation code to the name of the method that handles it; for example,
            // 1990301 yields "BLLWPLatticeStyle_Update".
            string sMethodName = "";
            switch (iSPType)
            {
                case (1990300):
                    sMethodName = "BLLWPLatticeStyle_Insert";
                    break;
                case (1990301):
                    sMethodName = "BLLWPLatticeStyle_Update";
                    break;
                case (1990302):
                    sMethodName = "BLLWPLatticeStyle_Delete";
                    break;
                default:
                    // An unknown code yields an empty string rather than an exception.
                    sMethodName = "";
                    break;
            }
            return sMethodName;
        }

        /// <summary>
        /// BLLWPLatticeStyle_Insert
        ///添加
        /// </summary>
        /// <param name="args">传入参数</param>
        /// <param name="LatticeStyleID">LatticeStyleID</param>
        /// <param name="LatticeStyleName">LatticeStyleName</param>
        /// <param name="LatticeStyleLevelID">LatticeStyleLevelID</param>
        /// <param name="FanCount">FanCount</param>
        /// <param name="WindowSerialize">WindowSerialize</param>
        /// <param name="DTLatticeStyleSingle">DTLatticeStyleSingle</param>
        /// <returns></returns>
        /// <remarks>
        /// 自动生成
        /// </remarks>
        public void BLLWPLatticeStyle_Insert(DALExecuteArgs args, out t_BigID LatticeStyleID, t_nDesc LatticeStyleName, t_BigID LatticeStyleLevelID, t_ID FanCount, t_Image WindowSerialize, t_Image LatticeImage, t_Object DTLatticeStyleSingle)
        {
            // The as-cast gives null when Value is not a DataTable, and the loop below would then
            // throw, so callers must pass a DataTable. An empty table just inserts no children.
            DataTable DTLatticeStyleSingle1 = DTLatticeStyleSingle.Value as DataTable;
            LatticeStyleID = new t_BigID();
            // C# does not allow an out parameter inside a lambda, so the new ID is captured in
            // this local and copied out after the transaction call returns.
            t_BigID newLatticeStyleID = new t_BigID();
            DBHelper.ExecInTransDelegate del = new DBHelper.ExecInTransDelegate((arg) =>
            {

                // The header is inserted first because its generated ID is needed for every child
                // insert.
                ald.DALWPLatticeStyle_Insert(arg, out newLatticeStyleID, LatticeStyleName, LatticeStyleLevelID, FanCount, WindowSerialize, LatticeImage);

                foreach (DataRow dr in DTLatticeStyleSingle1.Rows)
                {
                    t_Image LatticeSingleImage = new t_Image();
                    // Each row must have the columns "WindowSerialize" (child image),
                    // "LatticeSingleImage" (thumbnail) and "LatticeStyleIndex" (index). A missing
                    // column makes the DataRow indexer throw.
                    LatticeSingleImage.SetValueWithObject(dr["WindowSerialize"]);
                    t_Image LatticeSingleThumbImage = new t_Image();
                    LatticeSingleThumbImage.SetValueWithObject(dr["LatticeSingleImage"]);
                    t_Status singleindex = new t_Status();
                    singleindex.SetValueWithObject(dr["LatticeStyleIndex"]);
                    ale.DALWPLatticeStyleSingle_Insert(arg, newLatticeStyleID, LatticeSingleImage, LatticeSingleThumbImage, singleindex);
                }

            });
            DBHelper.ExecInTrans(args, del);
            // This line runs only if ExecInTrans returns normally. If it throws, LatticeStyleID
            // keeps the empty value set earlier.
            LatticeStyleID.Value = newLatticeStyleID.Value;
        }



        /// <summary>
        /// BLLWPLatticeStyle_Update
        ///修改
        /// </summary>
        /// <param name="args">传入参数</param>
        /// <param name="LatticeStyleID">LatticeStyleID</param>
        /// <param name="LatticeStyleName">LatticeStyleName</param>
        /// <param name="FanCount">FanCount</param>
        /// <param name="WindowSerialize">WindowSerialize</param>
        /// <param name="DTLatticeStyleSingle">DTLatticeStyleSingle</param>
        /// <returns></returns>
        /// <remarks>
        /// 自动生成
        /// </remarks>
        public void BLLWPLatticeStyle_Update(DALExecuteArgs args, t_BigID LatticeStyleID, t_nDesc LatticeStyleName, t_ID FanCount, t_Image WindowSerialize, t_Image LatticeImage, t_Object DTLatticeStyleSingle)
        {
            DataTable DTLatticeStyleSingle1 = DTLatticeStyleSingle.Value as DataTable;
            DBHelper.ExecInTransDelegate del = new DBHelper.ExecInTransDelegate((arg) =>
            {

                // The level ID is not among the update arguments, so this path never changes the
                // style's level.
                ald.DALWPLatticeStyle_Update(arg, LatticeStyleID, LatticeStyleName, FanCount, WindowSerialize, LatticeImage);
                // Children are replaced as a whole. Deleting before re-inserting keeps the rows
                // added below from being removed, and the table must list every child that should
                // remain.
                ale.DALWPLatticeStyleSingle_DeleteByLatticeStyleID(arg, LatticeStyleID);

                foreach (DataRow dr in DTLatticeStyleSingle1.Rows)
                {
                    t_Image LatticeSingleImage = new t_Image();
                    LatticeSingleImage.SetValueWithObject(dr["WindowSerialize"]);
                    t_Image LatticeSingleThumbImage = new t_Image();
                    LatticeSingleThumbImage.SetValueWithObject(dr["LatticeSingleImage"]);
                    t_Status singleindex = new t_Status();
                    singleindex.SetValueWithObject(dr["LatticeStyleIndex"]);
                    ale.DALWPLatticeStyleSingle_Insert(arg, LatticeStyleID, LatticeSingleImage, LatticeSingleThumbImage, singleindex);
                }

            });
            DBHelper.ExecInTrans(args, del);

        }

        /// <summary>
        /// BLLWPLatticeStyle_Delete
        ///删除
        /// </summary>
        /// <param name="args">传入参数</param>
        /// <param name="LatticeStyleID">LatticeStyleID</param>
        /// <returns></returns>
        /// <remarks>
        /// 自动生成
        /// </remarks>
        public void BLLWPLatticeStyle_Delete(DALExecuteArgs args, t_BigID LatticeStyleID)
        {
            DBHelper.ExecInTransDelegate del = new DBHelper.ExecInTransDelegate((arg) =>
            {
                // Children are removed before their header, so no child row is left pointing at a
                // header that no longer exists.
                ale.DALWPLatticeStyleSingle_DeleteByLatticeStyleID(arg, LatticeStyleID);
                ald.DALWPLatticeStyle_Delete(arg, LatticeStyleID);
            });
            DBHelper.ExecInTrans(args, del);
        }

    }
}
