/*
 * Declares data access for fitting package projects, which form a tree through ParentID and
 * IsLeaf. It also covers a child-existence check, a copy under a new name, and the pictures
 * attached to each project per put-mode picture unit. IDs and the existence result come back
 * through ref parameters rather than return values. Only the picture read returns data, as a
 * DataTable.
 */
using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using System.Data;

namespace ZENROVIO.IDALWP
{
    /// <summary>
    /// Project calls come first, followed by the picture calls.
    /// </summary>
    public interface IDALWPFittingPackageProject
    {
        //工程方案
        void WPFittingPackageProject_Insert(DALExecuteArgs args, ref t_BigID FittingPackageProjectID, t_BigID FittingPutModeID,
            t_nDesc FittingPackageProjectName, t_Bool IsLeaf, t_BigID ParentID);

        /// <summary>
        /// Keyed by FittingPackageProjectID. The parent ID is passed again on every update.
        /// </summary>
        void WPFittingPackageProject_Update(DALExecuteArgs args, t_BigID FittingPackageProjectID, t_BigID FittingPutModeID,
            t_nDesc FittingPackageProjectName, t_Bool IsLeaf, t_BigID ParentIDe);

        void WPFittingPackageProject_Delete(DALExecuteArgs args, t_BigID FittingPackageProjectID);


        /// <summary>
        /// The answer is written to the ref Exists flag, not returned.
        /// </summary>
        void WPFittingPackageProject_ExistsChildren(DALExecuteArgs args, t_BigID FittingPackageProjectID, ref t_Bool Exists);

        /// <summary>
        /// The new name goes in, and the new project's ID comes back through the ref
        /// FittingPackageProjectIDNew.
        /// </summary>
        void WPFittingPackageProject_Copy(DALExecuteArgs args, t_BigID FittingPackageProjectID, t_nDesc FittingPackageProjectNameNew,
            ref t_BigID FittingPackageProjectIDNew);


        /// <summary>
        /// Keyed by project and FittingPutModePictureUnitID, with the picture bytes as a t_Image.
        /// </summary>
        void WPFittingPackageProjectPicture_Insert(DALExecuteArgs args, t_BigID FittingPackageProjectID, t_BigID FittingPutModePictureUnitID,
            t_Image FittingPackageByte);

        /// <summary>
        /// Keyed by PackageProjectPictureID. Only the image is changed.
        /// </summary>
        void WPFittingPackageProjectPicture_Update(DALExecuteArgs args, t_BigID PackageProjectPictureID, t_Image FittingPackageByte);

        /// <summary>
        /// Takes FittingPackageProjectID, not a picture ID like the update.
        /// </summary>
        void WPFittingPackageProjectPicture_Delete(DALExecuteArgs args, t_BigID FittingPackageProjectID);

        /// <summary>
        /// Filters by both the project and the picture unit.
        /// </summary>
        DataTable WPFittingPackageProjectPicture_Get(DALExecuteArgs args, t_BigID FittingPackageProjectID, t_BigID FittingPutModePictureUnitID);
    }
}
