/*
 * Writes rows of dbo.WPLatticeFittingDetail, each a fitting that belongs to a
 * LatticeFittingHeaderID. Insert returns the new row's identity, update overwrites one row by its
 * own key, and the two deletes remove either one detail or every detail under a header. Each call
 * builds its own TSDbParameter collection, bound to the @names in its inline SQL, and runs it
 * through DBHelper.ExecuteNonQuery with the caller's DALExecuteArgs. The audit columns come from
 * args.LoginName and getdate(), never from caller values.
 */
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;
using System.Data;
using ZENROVIO.IDALWP;

namespace ZENROVIO.DALMSSQLWP
{
    public class DALWPLatticeFittingDetail : IDALWPLatticeFittingDetail
    {

        /// <summary>
        /// Stores one fitting under the given header. The sizes are t_Float, and the connection
        /// locations are written as given into a JSON text column. The login goes into both
        /// CreateBy and ChangedBy, and getdate() into both times.
        /// </summary>
        public void DALWPLatticeFittingDetail_Insert(DALExecuteArgs args, out t_BigID LatticeFittingDetailID, t_BigID LatticeFittingHeaderID, t_BigID ItemNCodeID, t_nDesc FittingDetailName, t_Float FittingWidth, t_Float FittingHeight, t_Bool IsLockSizeScale, t_Status FittingConnectPointType, t_Status FittingType, t_nLongDesc FittingConnectLocationJson, t_Image FittingImage, t_Image FittingThumbnailImage)
        {
            #region insert

            // An out parameter must be assigned before it is passed into the parameter collection
            // below; the real key replaces this value after the insert.
            LatticeFittingDetailID = default(t_BigID);

            TSDbParameterCollection sqlParameterCollection = new TSDbParameterCollection();
            // The set statement after the insert copies scope_identity(), the identity created in
            // this scope, into @LatticeFittingDetailID so it can be returned.
            string commandText = @"
insert dbo.WPLatticeFittingDetail
    (LatticeFittingHeaderID, ItemNCodeID, FittingDetailName, FittingWidth, FittingHeight,
    IsLockSizeScale, FittingConnectPointType, FittingType,
    FittingConnectLocationJson, FittingImage, FittingThumbnailImage,
    ChangedBy, ChangeTime, CreateBy, CreateTime)
values
    (@LatticeFittingHeaderID, @ItemNCodeID, @FittingDetailName, @FittingWidth, @FittingHeight,
    @IsLockSizeScale, @FittingConnectPointType, @FittingType,
    @FittingConnectLocationJson, @FittingImage, @FittingThumbnailImage,
    @LoginName, getdate(), @LoginName, getdate())

set @LatticeFittingDetailID = scope_identity()
";

            sqlParameterCollection.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));

            // This entry is flagged with true and fetched by name after execution to carry back
            // the key that the batch assigns.
            sqlParameterCollection.Add(new TSDbParameter("LatticeFittingDetailID",LatticeFittingDetailID, true));

            sqlParameterCollection.Add(new TSDbParameter("LatticeFittingHeaderID", LatticeFittingHeaderID));
            sqlParameterCollection.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            sqlParameterCollection.Add(new TSDbParameter("FittingDetailName", FittingDetailName));
            sqlParameterCollection.Add(new TSDbParameter("FittingWidth", FittingWidth));
            sqlParameterCollection.Add(new TSDbParameter("FittingHeight", FittingHeight));
            sqlParameterCollection.Add(new TSDbParameter("IsLockSizeScale", IsLockSizeScale));
            sqlParameterCollection.Add(new TSDbParameter("FittingConnectPointType", FittingConnectPointType));
            sqlParameterCollection.Add(new TSDbParameter("FittingType", FittingType));
            sqlParameterCollection.Add(new TSDbParameter("FittingConnectLocationJson", FittingConnectLocationJson));
            sqlParameterCollection.Add(new TSDbParameter("FittingImage", FittingImage));
            sqlParameterCollection.Add(new TSDbParameter("FittingThumbnailImage", FittingThumbnailImage));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, sqlParameterCollection, true);

            // This runs only after ExecuteNonQuery, once the batch has assigned the key. The value
            // arrives as an object and is converted by SetValueWithObject.
            LatticeFittingDetailID.SetValueWithObject(sqlParameterCollection["LatticeFittingDetailID"].Value);

            #endregion
        }

        /// <summary>
        /// There is no LatticeFittingHeaderID argument, and the SQL never sets that column, so an
        /// update cannot move a detail to another header. CreateBy and CreateTime also stay as
        /// inserted.
        /// </summary>
        public void DALWPLatticeFittingDetail_Update(DALExecuteArgs args, t_BigID LatticeFittingDetailID, t_BigID ItemNCodeID, t_nDesc FittingDetailName, t_Float FittingWidth, t_Float FittingHeight, t_Bool IsLockSizeScale, t_Status FittingConnectPointType, t_Status FittingType, t_nLongDesc FittingConnectLocationJson, t_Image FittingImage, t_Image FittingThumbnailImage)
        {
            #region update

            TSDbParameterCollection sqlParameterCollection = new TSDbParameterCollection();
            // Every listed column is overwritten, the images and JSON included, so callers must
            // resend current values for the fields they keep.
            string commandText = @"
Update dbo.WPLatticeFittingDetail
set ItemNCodeID = @ItemNCodeID,
    FittingDetailName = @FittingDetailName,
    FittingWidth = @FittingWidth,
    FittingHeight = @FittingHeight,
    IsLockSizeScale = @IsLockSizeScale,
    FittingConnectPointType = @FittingConnectPointType,
    FittingType = @FittingType,
    FittingConnectLocationJson = @FittingConnectLocationJson,
    FittingImage = @FittingImage,
    FittingThumbnailImage = @FittingThumbnailImage,
    ChangedBy = @LoginName,
    ChangeTime = getdate()
where  LatticeFittingDetailID = @LatticeFittingDetailID
";

            sqlParameterCollection.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));

            sqlParameterCollection.Add(new TSDbParameter("LatticeFittingDetailID", LatticeFittingDetailID));

            sqlParameterCollection.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            sqlParameterCollection.Add(new TSDbParameter("FittingDetailName", FittingDetailName));
            sqlParameterCollection.Add(new TSDbParameter("FittingWidth", FittingWidth));
            sqlParameterCollection.Add(new TSDbParameter("FittingHeight", FittingHeight));
            sqlParameterCollection.Add(new TSDbParameter("IsLockSizeScale", IsLockSizeScale));
            sqlParameterCollection.Add(new TSDbParameter("FittingConnectPointType", FittingConnectPointType));
            sqlParameterCollection.Add(new TSDbParameter("FittingType", FittingType));
            sqlParameterCollection.Add(new TSDbParameter("FittingConnectLocationJson", FittingConnectLocationJson));
            sqlParameterCollection.Add(new TSDbParameter("FittingImage", FittingImage));
            sqlParameterCollection.Add(new TSDbParameter("FittingThumbnailImage", FittingThumbnailImage));
            // The affected-row count is discarded, so an unknown LatticeFittingDetailID changes
            // nothing and goes unreported here.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, sqlParameterCollection, true);

            #endregion
        }

        /// <summary>
        /// Deletes one detail by its own key and touches no other rows.
        /// </summary>
        public void DALWPLatticeFittingDetail_Delete(DALExecuteArgs args, t_BigID LatticeFittingDetailID)
        {
            #region delete

            TSDbParameterCollection sqlParameterCollection = new TSDbParameterCollection();
            string commandText = @"
delete dbo.WPLatticeFittingDetail
where LatticeFittingDetailID = @LatticeFittingDetailID
";

            sqlParameterCollection.Add(new TSDbParameter("LatticeFittingDetailID", LatticeFittingDetailID));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, sqlParameterCollection, true);

            #endregion
        }

        /// <summary>
        /// Clears every detail whose LatticeFittingHeaderID matches. For example, a header with
        /// three fittings loses all three in one statement, while a header with none is left as a
        /// no-op. The header row itself is not deleted here.
        /// </summary>
        public void DALWPLatticeFittingDetail_DeleteByHeader(DALExecuteArgs args, t_BigID LatticeFittingHeaderID)
        {
            #region delete

            TSDbParameterCollection sqlParameterCollection = new TSDbParameterCollection();
            string commandText = @"
delete dbo.WPLatticeFittingDetail
where LatticeFittingHeaderID = @LatticeFittingHeaderID
";

            sqlParameterCollection.Add(new TSDbParameter("LatticeFittingHeaderID", LatticeFittingHeaderID));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, sqlParameterCollection, true);

            #endregion
        }

        #region construction override methed

        /// <summary>
        /// Holds no fields; each method builds everything it needs per call.
        /// </summary>
        public DALWPLatticeFittingDetail()
        {
            #region object initialize

            #endregion
        }

        #endregion

    }
}
