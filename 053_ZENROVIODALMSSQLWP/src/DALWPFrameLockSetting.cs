/*
 * Writes rows of dbo.WPFrameLockSetting in SQL Server. One method inserts a lock setting and
 * returns its new identity, one overwrites a row found by FrameLockSettingID, and one deletes that
 * row. Each call builds its own TSDbParameter collection, bound to the @names in its inline SQL,
 * and runs it through DBHelper.ExecuteNonQuery with the caller's DALExecuteArgs. The audit columns
 * are filled from args.LoginName and getdate(), not from caller values.
 */
using System.Data;
using ZENROVIO.DALProfile;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLWP
{
    public class DALWPFrameLockSetting : IDALWPFrameLockSetting
    {

        /// <summary>
        /// Inserts one row and returns its key through FrameLockSettingID. CreatedBy and ChangedBy
        /// both get the login, and CreateTime and ChangeTime both come from getdate().
        /// </summary>
        public void WPFrameLockSetting_Insert(DALExecuteArgs args, out t_BigID FrameLockSettingID, t_nDesc FrameLockSettingName, t_Qty LockReallyWidth, t_Qty LockReallyHeight, t_Qty LockCoreX, t_Qty LockCoreY, t_Image FrameLockImg, t_Image FrameLockThumbImg)
        {
            #region insert

            // An out parameter must be assigned before it is read, and it is read below when it is
            // wrapped into the FrameLockSettingID parameter. The real key replaces it only after
            // the insert runs.
            FrameLockSettingID = default(t_BigID);

            TSDbParameterCollection sqlParameterCollection = new TSDbParameterCollection();
            // scope_identity() gives the identity created by this insert in this scope, so an
            // identity produced by a trigger on the table would not be picked up.
            string commandText = @"
insert dbo.WPFrameLockSetting
    (FrameLockSettingName, LockReallyWidth, LockReallyHeight, 
    LockCoreX, LockCoreY, FrameLockImg, FrameLockThumbImg,
    ChangedBy,ChangeTime,CreatedBy,CreateTime)
values
    (@FrameLockSettingName, @LockReallyWidth, @LockReallyHeight, 
    @LockCoreX, @LockCoreY, @FrameLockImg, @FrameLockThumbImg,
    @LoginName, getdate(), @LoginName, getdate() )

set @FrameLockSettingID = scope_identity()
";

            sqlParameterCollection.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));
            sqlParameterCollection.Add(new TSDbParameter("FrameLockSettingName", FrameLockSettingName));

            sqlParameterCollection.Add(new TSDbParameter("LockReallyWidth", LockReallyWidth));
            sqlParameterCollection.Add(new TSDbParameter("LockReallyHeight", LockReallyHeight));
            sqlParameterCollection.Add(new TSDbParameter("LockCoreX", LockCoreX));

            sqlParameterCollection.Add(new TSDbParameter("LockCoreY", LockCoreY));
            sqlParameterCollection.Add(new TSDbParameter("FrameLockImg", FrameLockImg));
            sqlParameterCollection.Add(new TSDbParameter("FrameLockThumbImg", FrameLockThumbImg));

            // This entry is flagged with true and read back by name after execution; that is how
            // the value assigned by the batch's final set statement reaches the caller.
            sqlParameterCollection.Add(new TSDbParameter("FrameLockSettingID",FrameLockSettingID, true));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, sqlParameterCollection, true);

            // This must follow ExecuteNonQuery, because the key exists only once the insert has
            // run.
            FrameLockSettingID.SetValueWithObject(sqlParameterCollection["FrameLockSettingID"].Value);

            #endregion
        }

        /// <summary>
        /// Overwrites every editable column of the matching row, both images included, so callers
        /// must pass current values for anything they keep. CreatedBy and CreateTime stay as
        /// inserted.
        /// </summary>
        public void WPFrameLockSetting_Update(DALExecuteArgs args, t_BigID FrameLockSettingID, t_nDesc FrameLockSettingName, t_Qty LockReallyWidth, t_Qty LockReallyHeight, t_Qty LockCoreX, t_Qty LockCoreY, t_Image FrameLockImg, t_Image FrameLockThumbImg)
        {
            #region update

            TSDbParameterCollection sqlParameterCollection = new TSDbParameterCollection();
            string commandText = @"
update dbo.WPFrameLockSetting
set FrameLockSettingName = @FrameLockSettingName,
    LockReallyWidth = @LockReallyWidth,
    LockReallyHeight = @LockReallyHeight,
    LockCoreX = @LockCoreX,
    LockCoreY = @LockCoreY,
    FrameLockImg = @FrameLockImg,
    FrameLockThumbImg = @FrameLockThumbImg,
    ChangedBy = @LoginName,
    ChangeTime = getdate()
where FrameLockSettingID = @FrameLockSettingID
";

            sqlParameterCollection.Add(new TSDbParameter("LoginName", new t_nUser((string)args.LoginName)));

            sqlParameterCollection.Add(new TSDbParameter("FrameLockSettingID", FrameLockSettingID));
            sqlParameterCollection.Add(new TSDbParameter("FrameLockSettingName", FrameLockSettingName));

            sqlParameterCollection.Add(new TSDbParameter("LockReallyWidth", LockReallyWidth));
            sqlParameterCollection.Add(new TSDbParameter("LockReallyHeight", LockReallyHeight));

            sqlParameterCollection.Add(new TSDbParameter("LockCoreX", LockCoreX));
            sqlParameterCollection.Add(new TSDbParameter("LockCoreY", LockCoreY));

            sqlParameterCollection.Add(new TSDbParameter("FrameLockImg", FrameLockImg));
            sqlParameterCollection.Add(new TSDbParameter("FrameLockThumbImg", FrameLockThumbImg));

            // The affected-row count is not examined, so an ID that matches no row leaves the
            // table unchanged without this method reporting it.
            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, sqlParameterCollection, true);

            #endregion
        }

        /// <summary>
        /// Removes the single row with this key; a missing key deletes nothing.
        /// </summary>
        public void WPFrameLockSetting_Delete(DALExecuteArgs args, t_BigID FrameLockSettingID)
        {
            #region delete

            TSDbParameterCollection sqlParameterCollection = new TSDbParameterCollection();
            string commandText = @"
delete dbo.WPFrameLockSetting
where FrameLockSettingID = @FrameLockSettingID
";

            sqlParameterCollection.Add(new TSDbParameter("FrameLockSettingID", FrameLockSettingID));

            DBHelper.ExecuteNonQuery(args, CommandType.Text, commandText, sqlParameterCollection, true);

            #endregion
        }

        #region construction override methed

        /// <summary>
        /// There are no fields to set up, because every method creates its own parameter collection
        /// per call.
        /// </summary>
        public DALWPFrameLockSetting()
        {
            #region object initialize

            #endregion
        }

        #endregion
    }
}
