/*
 * Keeps a push record for one combination of series material, item code, material struct and push
 * type in line with a mirror flag. It looks up the existing record ID first: flag 0 removes a
 * found record, and flag 1 updates a found record or inserts a new one. The constructor sets the
 * data-access field that every call uses.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.BLLWP
{
    /// <summary>
    /// BLL组件对象：ZENROVIO.BLLWP.BLLWPFactorySeriesStructPushDxf
    /// </summary>
    public class BLLWPFactorySeriesStructPushDxf : BLLObjectBase
    {
        /// <summary>
        /// 业务逻辑对象初始化，用于访问数据库
        /// </summary>
        public BLLWPFactorySeriesStructPushDxf()
        {
            InitializationWhenIsInFramework();
            this.d = (IDALWP.IDALWPFactorySeriesStructPushDxf)DALFactoryWP.DataOpeartion.CreateWPFactorySeriesStructPushDxf();
        }

        private IDALWP.IDALWPFactorySeriesStructPushDxf d;
        /// <summary>
        /// 根据数据库配置对象，返回SQL部分脚本
        /// </summary>
        /// <param name="iSPType">查询类型</param>
        /// <returns>SQL脚本部分</returns>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sPProcedureFile = "";
            switch (iSPType)
            {
                // WPFactorySeriesStructPushDxf_Update is the only type mapped to a name; all
                // others return the empty string.
                case (int)SPType.WPFactorySeriesStructPushDxf_Update:
                    {
                        sPProcedureFile = "InsertOrUpdate";
                        break;
                    }
            }

            return sPProcedureFile;
        }

        /// <summary>
        /// 更新
        /// </summary>
        public void InsertOrUpdate(DALExecuteArgs args
            , t_BigID FactorySeriesMaterialID
            , t_BigID ItemNCodeID
            , t_BigID MaterialStructID
            , t_Status PushType
            , t_Bool IsDxfVMirror)
        {
            t_BigID FactorySeriesStructPushID = new t_BigID();
            // The ID is passed by ref, so the lookup may leave the starting value in place when it
            // finds no match.
            this.d.GetWPFactorySeriesStructPush(args
                , ref FactorySeriesStructPushID
                , FactorySeriesMaterialID
                , ItemNCodeID
                , MaterialStructID
                , PushType);

            // An ID above zero counts as an existing record. Flag 0 with no record matches neither
            // branch, so nothing is written.
            if (IsDxfVMirror.Value == 0
                && FactorySeriesStructPushID.Value > 0)
            {
                this.d.Delete(args
                    , FactorySeriesStructPushID);
                return;
            }

            // Flag values other than 0 or 1 also write nothing.
            if (IsDxfVMirror.Value == 1)
            {
                if (FactorySeriesStructPushID.Value > 0)
                {
                    // Writes the same key values back to the found record, so the row stays in
                    // step with the lookup.
                    this.d.Update(args
                        , FactorySeriesStructPushID
                        , FactorySeriesMaterialID
                        , ItemNCodeID
                        , MaterialStructID
                        , PushType);
                }
                else
                {
                    this.d.Insert(args
                        , out FactorySeriesStructPushID
                        , FactorySeriesMaterialID
                        , ItemNCodeID
                        , MaterialStructID
                        , PushType);
                }
            }
        }
    }
}
