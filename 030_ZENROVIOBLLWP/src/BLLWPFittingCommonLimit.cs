/*
 * Business-layer wrapper for fitting limit rows tied to a factory series. Insert and Update first
 * ask the data-access object to verify the item, install type and series, and they write only when
 * that check returns true. Delete forwards straight through without a check. When the check fails,
 * the methods do nothing more, since neither returns a result or throws on its own.
 */
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.Contants;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALWP;
namespace ZENROVIO.BLLWP
{
	/// <summary>
	/// 配件公用限定条件
	/// </summary>
    public class BLLWPFittingCommonLimit : BLLObjectBase
    {
        private IDALWPFittingCommonLimit _WPFittingCommonLimit;
        public BLLWPFittingCommonLimit()
        {
            this.Init(this);
            _WPFittingCommonLimit = (IDALWPFittingCommonLimit)DataOpeartion.CreateWPFittingCommonLimit();
        }

        /// <summary>
        /// Codes 1241100–1241102 map to the bare names "Insert", "Update" and "Delete". Any other
        /// code returns sSQL's empty initial value.
        /// </summary>
        protected override string OnGetSPTypeMethod(int iSPType)
        {
            string sSQL = "";
            switch (iSPType)
            {
                case 1241100:
                    sSQL = "Insert";
                    break;
                case 1241101:
                    sSQL = "Update";
                    break;
                case 1241102:
                    sSQL = "Delete";
                    break;
            }
            return sSQL;
        }

        /// <summary>
        /// Insert
        /// </summary>
        public void Insert(DALExecuteArgs args,t_BigID FactorySeriesID,t_Status FittingInstallType,t_BigID ItemNCodeID,t_Bool UseInGlassFan,t_Bool UseInScreenFan)
        {
            // The check takes ItemNCodeID, FittingInstallType and FactorySeriesID in that order,
            // which differs from Insert's own parameter order. UseInGlassFan and UseInScreenFan
            // play no part in it.
            if (_WPFittingCommonLimit.VerifyBeForeInsertUpdate(args,ItemNCodeID,FittingInstallType,FactorySeriesID))
            {
                _WPFittingCommonLimit.Insert(args,FactorySeriesID,FittingInstallType,ItemNCodeID,UseInGlassFan,UseInScreenFan);
            }
        }
        /// <summary>
        /// Update
        /// </summary>
        public void Update(DALExecuteArgs args,t_BigID FittingCommonLimitID,t_BigID FactorySeriesID,t_Status FittingInstallType,t_BigID ItemNCodeID,t_Bool UseInGlassFan,t_Bool UseInScreenFan)
        {
            // This is the same check as in Insert. FittingCommonLimitID goes only to the update
            // itself, not to the check.
            if (_WPFittingCommonLimit.VerifyBeForeInsertUpdate(args,ItemNCodeID,FittingInstallType,FactorySeriesID))
            {
                _WPFittingCommonLimit.Update(args,FittingCommonLimitID,FactorySeriesID,FittingInstallType,ItemNCodeID,UseInGlassFan,UseInScreenFan);
            }
        }
        /// <summary>
        /// Delete
        /// </summary>
        public void Delete(DALExecuteArgs args,t_BigID FittingCommonLimitID)
        {
            // Delete runs with no verification step first.
            _WPFittingCommonLimit.Delete(args,FittingCommonLimitID);
        }
    }
}
