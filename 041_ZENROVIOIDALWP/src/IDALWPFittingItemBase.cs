/*
 * Declares data access for base fitting item rows. Each row pairs an item code ID and a fitting
 * type with four fan-kind flags and eight install-position flags, A to H. Insert returns the new
 * ID through out, while update and delete take it as the key. GetFittings reads rows as a
 * DataTable, and VerifyBeForeInsertUpdate returns a bool.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;

namespace ZENROVIO.IDALWP
{   
    public interface IDALWPFittingItemBase
    {
         /// <summary>
         /// The twelve t_Bool flags are positional: four fan kinds, then install positions A to H.
         /// </summary>
         void Insert(DALExecuteArgs args, out t_BigID FittingItemBaseID,
              t_BigID ItemNCodeID, t_Status WPFittingType, t_Bool IsCasementGlassFan, t_Bool IsCasementScreenFan, t_Bool IsSlidingGlassFan,
              t_Bool IsSlidingScreenFan,
              t_Bool FittingInstallA, t_Bool FittingInstallB, t_Bool FittingInstallC, t_Bool FittingInstallD,
              t_Bool FittingInstallE, t_Bool FittingInstallF, t_Bool FittingInstallG, t_Bool FittingInstallH);

         /// <summary>
         /// Same flag order as Insert, keyed by FittingItemBaseID.
         /// </summary>
         void Update(DALExecuteArgs args, t_BigID FittingItemBaseID,
             t_BigID ItemNCodeID, t_Status WPFittingType, t_Bool IsCasementGlassFan, t_Bool IsCasementScreenFan, t_Bool IsSlidingGlassFan, t_Bool IsSlidingScreenFan,
            t_Bool FittingInstallA, t_Bool FittingInstallB, t_Bool FittingInstallC, t_Bool FittingInstallD,
              t_Bool FittingInstallE, t_Bool FittingInstallF, t_Bool FittingInstallG, t_Bool FittingInstallH
             );

         void  Delete(DALExecuteArgs args, t_BigID FittingItemBaseID);


         /// <summary>
         /// Filters by series and install type. FittingInstallType is typed t_ID here, while the
         /// limit interfaces use t_Status for it.
         /// </summary>
         DataTable GetFittings(DALExecuteArgs args, t_BigID FactorySeriesID, t_ID FittingInstallType);

        /// <summary>
        /// Takes the row's own ID as well as the item code, unlike the limit checks, which take no
        /// row ID.
        /// </summary>
        bool VerifyBeForeInsertUpdate(DALExecuteArgs args, t_BigID FittingItemBaseID, t_BigID ItemNCodeID);
    }
}
