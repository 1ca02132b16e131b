/*
 * Restores merged app data onto the connected device in five stages: take a fresh local backup of
 * the device, merge the source backup's app data into a temp folder through the context's app-data
 * restore service, write the merged files and a preferences plist into that backup, restore the
 * edited backup to the device, then report success. Process runs the stages in strict order, each
 * only if earlier ones returned 0 and Interrupted is still false. The class passes itself as
 * progressor to its sub-processors, so all progress goes through OnProgressUpdated and is rescaled
 * by CurrentStep. Stop only raises Interrupted and asks running parts to stop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CYSAREX.Common.Helper;

namespace CYSAREX.Service.Processor.Restore
{
  using IProgressor = Core.IProgressor;
  using IProcessor = Core.IProcessor;

  /// <summary>
  /// Serves both as the processor a caller runs and as the progressor handed to its own backup and
  /// restore sub-processors, so the IProgressor methods below handle calls from both directions.
  /// </summary>
  public class AppDataRestoreProcessor : IProcessor, IProgressor
  {
    /// <summary>
    /// Source of every service used here; the app-data restore service is looked up again at each
    /// use rather than cached.
    /// </summary>
    private ApplicationContext objApplicationContext;
    private Foundation.IDeviceManager objDeviceManager;
    private Device.IDeviceService objDeviceService;
    /// <summary>
    /// Supplied by the caller; UpdateFileToBackup returns -1 while it is null.
    /// </summary>
    private Foundation.IBackupEditor objBackupEditor;
    /// <summary>
    /// Set in Process and read by StopBackup on another thread, so Stop can reach the backup that
    /// is running; Initializer clears it each run.
    /// </summary>
    private CYSAREX.Service.Processor.Backup.iTunesBackupProcessor backupProcessor; 
    private iTunesRestoreProcessor restoreProcessor = null;
    private CYSAREX.Service.Database.IDBAccessor _DBAccessor;

    /// <summary>
    /// _SoureBackupFolder is the backup whose app data gets merged and becomes the restore
    /// service's in_folder. The device services are fetched once here, so Process reports -3 or -4
    /// if the context had none at construction.
    /// </summary>
    public AppDataRestoreProcessor(ApplicationContext objApplicationContext,
        Foundation.IBackupEditor backupEditor, string _SoureBackupFolder)
    {
      this.objApplicationContext = objApplicationContext;
      this.objDeviceService = objApplicationContext.GetDeviceService();
      this.objDeviceManager = objApplicationContext.GetDeviceManager();
      this.objBackupEditor = backupEditor;
      this.TypeOfProcessor = Data.ProcessorType.LocalWhatsAppRestorer;
      this._DBAccessor = objApplicationContext.GetDBAccessor();
      this.Progressor= null;
      this.Interrupted = false;
      this.SourceBackupFolder = _SoureBackupFolder;
    }

    /// <summary>
    /// Resets per-run state at the start of each Process call. Messages is not
    /// reset here.
    /// </summary>
    private void Initializer()
    {
      // Clearing the sub-processor references keeps a Stop during the next run from reaching the
      // previous run's processors.
      this.Progressor = null;
      this.Interrupted = false;
      this.backupProcessor = null;
      this.restoreProcessor = null;
      this.CurrentStep = RestoreWhatsAppStep.Backup;
    }

    private CYSAREX.Service.Data.ProcessorType TypeOfProcessor { get; set; }
    /// <summary>
    /// The outer progressor given to Process; every forwarding method returns early while it is
    /// null.
    /// </summary>
    private IProgressor Progressor { get; set; }
    /// <summary>
    /// Set by Stop, possibly from another thread; Process checks it between stages and
    /// UpdateFileToBackup checks it before each file.
    /// </summary>
    private bool Interrupted { get; set; }
    private List<Foundation.Data.Message.MessageInfoWrapper> Messages { get; set; }
    /// <summary>
    /// Chooses the progress band in OnProgressUpdated and gates completion and success forwarding;
    /// Process moves it Backup, WriteDataBase, UpdateFiles, Restore, Done.
    /// </summary>
    private RestoreWhatsAppStep CurrentStep { get; set; }
    private string SourceBackupFolder { get; set; }

    /// <summary>
    /// Raises Interrupted first so Process quits at its next check even if no sub-step is running,
    /// then hands the sub-processor stops to StopBackup's thread and also stops the restore service
    /// on the caller's thread.
    /// </summary>
    public void Stop()
    {
      this.Interrupted = true;
      this.StopBackup();

      var objAppDataRestore = this.objApplicationContext.GetAppDataRestore();
      if (objAppDataRestore != null)
      {
        objAppDataRestore.Stop();
      }
      return;
    }

    public CYSAREX.Service.Data.ProcessorType Type()
    {
      return this.TypeOfProcessor;
    }

    /// <summary>
    /// A fixed weight of 2 × 1073741824 = 2147483648, independent of how much data is restored.
    /// </summary>
    public ulong Weight()
    {
      ulong gB32 = 1073741824UL;
      return 2UL * gB32;
    }

    /// <summary>
    /// Returns 0 only after all five stages succeed. Otherwise: -3, -4, -5 for a missing device
    /// manager, device service or active device; -6 empty device id; -7 encrypted device; -11
    /// passcode iCloud check true; -8 backup failed; -17 required files missing from the new
    /// backup; -13 no restore service; -14 merge status nonzero; -10 backup edit failed; -15 device
    /// restore failed; -16 interrupted at any check.
    /// </summary>
    public int Process(IProgressor progressor)
    {
      var rt = 0;
      // Initializer runs before the progressor is stored, so a CurrentStep of Done or a raised
      // flag from an earlier run cannot carry into this one.
      this.Initializer();
      this.Progressor = progressor;

      this.OnProgressStarted(null);

      // Both start empty so cleanup can run on every path: Directory.Exists returns false for an
      // empty string, so nothing is deleted when validation fails before the folders exist.
      var backupDir = string.Empty;
      var tempDir = string.Empty;

      if (this.objDeviceManager == null)
      {
        rt = -3;
      }else
      if (this.objDeviceService == null)
      {
        rt = -4;
      }else
      if (this.objDeviceService.ActiveDevice == null)
      {
        rt = -5;
      }else
      {
        var deviceId = this.objDeviceService.GetDeviceID(this.objDeviceService.ActiveDevice);
        if (string.IsNullOrEmpty(deviceId))
        {
          rt = -6;
        }
        else
        {
          if (this.objDeviceManager.IsDeviceEncrypted(deviceId))
          {
            rt = -7;
          }
          else
          {
            var strdevice_id = this.objDeviceService.GetDeviceID(this.objDeviceService.ActiveDevice);
            if (this.objDeviceManager.IsDeviceOpeniCloud(strdevice_id, Foundation.Data.iCloud.iCloudType.Passcode))
            {
              rt = -11;
            }
            else
            {

              #region Step1:Backup
              this.CurrentStep = RestoreWhatsAppStep.Backup;
              // The local backup folder sits under the root returned by
              // DiskHelper.GetHardDiskLargestFreeSpace; CreateDirectory does nothing if it already
              // exists, and the folder is then marked hidden.
              backupDir = Path.Combine(DiskHelper.GetHardDiskLargestFreeSpace(), "TS_iCareFone", "Msg_WhatsApp");
              Directory.CreateDirectory(backupDir);
              File.SetAttributes(backupDir, FileAttributes.Hidden);
              if (this.Interrupted)
              {
                rt = -16;
              }
              else
              {
                #region First Backup
                // param and the trailing 0 go to iTunesBackupProcessor unchanged; passing this as
                // progressor puts its progress in the Backup band, 0 to 0.3.
                var param = 8224;
                this.backupProcessor = new Processor.Backup.iTunesBackupProcessor(
                    this.objApplicationContext, param, backupDir, 0);
                int stepResult = this.backupProcessor.Process(this);
                if (stepResult != 0)
                {
                  // The backup's own error code is only logged; the caller sees -8.
                  rt = -8;
                  this.objApplicationContext.WriteLog(
                     "AppDataRestoreProcessor : Backup Failed. Error Code : {0:D}.", stepResult);
                }
                #endregion

                // Later stages and cleanup use the folder the backup processor reports, replacing
                // the path built above.
                backupDir = this.backupProcessor.Folder;

                // An interrupt during a successful backup maps to -16, while a failed backup keeps
                // -8 even if Stop was also called.
                if (rt != 0 || this.Interrupted)
                {
                  if (rt == 0)
                  {
                    rt = -16;
                  }
                }
                else
                {
                  // Each required file is looked up first at the backup root, then under a
                  // subfolder named by the first two characters of its name, so both layouts are
                  // accepted.
                  string sms_ds_store_source_backup_path = Path.Combine(backupDir, "7c7fba66680ef796b916b067077cc246adacf01d");
                  string pud_source_backup_path = Path.Combine(backupDir, "b8548dc30aa1030df0ce18ef08b882cf7ab5212f");

                  if (!File.Exists(sms_ds_store_source_backup_path))
                  {
                    sms_ds_store_source_backup_path = Path.Combine(backupDir, "7c", "7c7fba66680ef796b916b067077cc246adacf01d");
                  }

                  if (!File.Exists(pud_source_backup_path))
                  {
                    pud_source_backup_path = Path.Combine(backupDir, "b8", "b8548dc30aa1030df0ce18ef08b882cf7ab5212f");
                  }

                  // Both files must be present after the fallback lookups, or the run ends with
                  // -17 before the restore service is touched.
                  if (!File.Exists(sms_ds_store_source_backup_path) || !File.Exists(pud_source_backup_path))
                  {
                    rt = -17;

                    this.objApplicationContext.WriteLog(
                      "AppDataRestoreProcessor : Target Device Backup db null.");
                  }else
                  {
                        #endregion

                        #region Step2:RestoreWhatsAppMsgDbFile
                        this.objApplicationContext.WriteLog(
                          "AppDataRestoreProcessor : rb merge start.");

                    //MergeWhatsApp
                    var pRestoreService = this.objApplicationContext.GetAppDataRestore();
                    if (pRestoreService == null)
                    {
                      this.objApplicationContext.WriteLog(
                        "AppDataRestoreProcessor : rb merge , objAppDataRestore is null.");
                      rt = -13;
                    }
                    else
                    {
                      this.CurrentStep = RestoreWhatsAppStep.WriteDataBase;
                      // tempDir is deleted and recreated so the merge starts with no files left
                      // from a previous run.
                      tempDir = Path.Combine(DiskHelper.GetHardDiskLargestFreeSpace(), "TS_iCareFone", "WhatsApp_Temp");
                      if (Directory.Exists(tempDir))
                      {
                        Directory.Delete(tempDir, true);
                      }
                      Directory.CreateDirectory(tempDir);
                      File.SetAttributes(tempDir, FileAttributes.Hidden);

                      // Handlers are attached before the interrupt check and detached on both
                      // branches below, so after a normal return the shared restore service holds
                      // no reference to this instance.
                      pRestoreService.RestoreProgressEvent_Start += 
                          this.RestoreProgressStartEventHandle;
                      pRestoreService.RestoreProgressEvent_Changed += 
                          this.RestoreProgressChangedEventHandle;
                      pRestoreService.RestoreProgressEvent_End += 
                          this.RestoreProgressEndEventHandle;

                      if (this.Interrupted)
                      {
                        rt = -16;
                        pRestoreService.RestoreProgressEvent_Start -=
                            this.RestoreProgressStartEventHandle;
                        pRestoreService.RestoreProgressEvent_Changed -=
                            this.RestoreProgressChangedEventHandle;
                        pRestoreService.RestoreProgressEvent_End -=
                            this.RestoreProgressEndEventHandle;
                      }
                      else
                      {
                        // in_folder is the source backup and out_folder the fresh device backup;
                        // serial number and resource folder are left null.
                        Foundation.Data.Restore.RestoreAppDataParams appDataParams =
                            new Foundation.Data.Restore.RestoreAppDataParams();
                        appDataParams.dest_dev_serial_num = null;
                        appDataParams.in_folder = this.SourceBackupFolder;
                        appDataParams.out_folder = backupDir;
                        appDataParams.resource_folder = null;
                        appDataParams.RestoreType =
                            Foundation.Data.Restore.AppDataRestoreType.WhatsApp;
                        appDataParams.temp_folder = tempDir;

                        pRestoreService.SetRestoreParams(appDataParams);
                        // The call returns its RestoredFilesInfo here; Changed events raised
                        // meanwhile arrive through RestoreProgressChangedEventHandle and land in
                        // the WriteDataBase band, 0.3 to 0.5.
                        Foundation.Data.Restore.RestoredFilesInfo restoredFilesInfo =
                             pRestoreService.RestoreWhatsApp();

                        pRestoreService.RestoreProgressEvent_Start -=
                            this.RestoreProgressStartEventHandle;
                        pRestoreService.RestoreProgressEvent_Changed -=
                            this.RestoreProgressChangedEventHandle;
                        pRestoreService.RestoreProgressEvent_End -=
                            this.RestoreProgressEndEventHandle;

                        this.objApplicationContext.WriteLog(
                            "AppDataRestoreProcessor : rb merge end.");

                        // Any nonzero restore_status is logged and becomes -14; the file list is
                        // not used then.
                        if (restoredFilesInfo.restore_status != 0)
                        {
                          this.objApplicationContext.WriteLog(
                            "AppDataRestoreProcessor : rb merge Failed. restore_status : {0:D}.",
                            restoredFilesInfo.restore_status);
                          rt = -14;
                        }
                        else
                        {
                          #region copy/paste and update plist
                          if (this.Interrupted)
                          {
                            rt = -16;
                          }
                          else
                          {
                            //update plist
                            var currentDevicePlist = Path.Combine(
                              tempDir, "com.apple.purplebuddy.plist");
                            // The plist from the fresh backup is copied into tempDir under its
                            // on-device name, overwriting any copy there; if neither lookup finds
                            // it, no copy is made and the tempDir path is still passed on.
                            string sourceDevicePlistPath = Path.Combine(backupDir, "80fa782261261e54bb73c0253e5b6beefb6a2f39");
                            if (!File.Exists(sourceDevicePlistPath))
                            {
                              sourceDevicePlistPath = Path.Combine(backupDir, "80", "80fa782261261e54bb73c0253e5b6beefb6a2f39");
                            }
                            if (File.Exists(sourceDevicePlistPath))
                            {
                              File.Copy(sourceDevicePlistPath, currentDevicePlist, true);
                            }
                            #endregion
                            if (this.Interrupted)
                            {
                              rt = -16;
                            }
                            else
                            {
                              #region Step3 Update Target backup! 

                              this.CurrentStep = RestoreWhatsAppStep.UpdateFiles;
                              // Calls the overload taking RestoredFilesInfo, which writes each
                              // merged file and then the plist into backupDir.
                              stepResult = this.UpdateFileToBackup(backupDir, restoredFilesInfo, currentDevicePlist);
                              

                              if (stepResult != 0)
                              {
                                this.objApplicationContext.WriteLog(
                                  "AppDataRestoreProcessor : File Update Failed. Error Code = {0:D}", stepResult);
                                rt = -10;
                              }
                              else if(this.Interrupted)
                              {
                                rt = -16;
                              }else
                              {
                              #endregion

                                #region Step4:Restore 
                                this.CurrentStep = RestoreWhatsAppStep.Restore;
                                // Restores the edited backupDir with Normal options, passing the
                                // empty string unchanged; its progress falls in the 0.7 to 1.0
                                // band.
                                restoreProcessor = new iTunesRestoreProcessor(
                                    this.objApplicationContext, backupDir, ""
                                    , Foundation.Data.Device.DeviceRestoreTypeOptions.Normal);
                                stepResult = restoreProcessor.Process(this);
                                if (stepResult != 0)
                                {
                                  rt = -15;
                                  this.objApplicationContext.WriteLog(
                                    "AppDataRestoreProcessor: Restore Failed. Error Code : {0:D}.", stepResult);
                                }
                                else
                                {
                                  #endregion

                                  #region Step5:completed
                                  // CurrentStep must reach Done before OnProgressSucceed, since
                                  // both it and OnProgressCompleted forward only in that step.
                                  this.CurrentStep = RestoreWhatsAppStep.Done;
                                  this.OnProgressSucceed(null);
                                  #endregion
                                }
                              }
                            }
                          }
                        #endregion
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }

      // Runs on success, failure and interrupt alike, calling CloseDBFiles before either folder is
      // deleted. Any exception is logged and swallowed, so cleanup never changes rt.
      try
      {
        var cleanupRestoreService = objApplicationContext.GetAppDataRestore();
        if (cleanupRestoreService != null)
        {
          cleanupRestoreService.CloseDBFiles();
        }
        if (Directory.Exists(backupDir))
        {
          Directory.Delete(backupDir, true);
        }
        if (Directory.Exists(tempDir))
        {
          Directory.Delete(tempDir, true);
        }
      }
      catch (System.Exception ex)
      {
        this.objApplicationContext.WriteLog(
          "AppDataRestoreProcessor : Cleanup Failed. {0}", ex.Message);
      }


      // Failure is reported before completion; OnProgressCompleted forwards only when CurrentStep
      // is Done, so a failed or interrupted run reports just the failure.
      if (rt != 0)
      {
        this.OnProgressFailured(rt, null);
      }

      this.OnProgressCompleted(null);
      return rt;
    }

    private int AddSmsSqlite(SQLiteConnection sqliteCon, string text, string handle_id_str, DateTime date, bool fromMe)
    {
      return 0;
    }

    /// <summary>
    /// Writes fixed entries: the shared app-group domain, its ChatStorage.sqlite from whatsapp, the
    /// HomeDomain directory chain and the plist. Results combine with &amp; rather than &amp;&amp;,
    /// so every update runs even after one fails, and any failure gives -4. Returns -1 with no
    /// editor, -2 if Open fails (without Close), -3 if StartEdit fails.
    /// </summary>
    private int UpdateFileToBackup(string backup, string whatsapp, string plist)
    {
      if (this.objBackupEditor == null)
      {
        return -1;
      }
      if (0 != this.objBackupEditor.Open(backup, true))
      {
        return -2;
      }
      var rt = 0;
      if (0 != this.objBackupEditor.StartEdit())
      {
        rt = -3;
      }
      else
      {
        bool flagAll = true;
        flagAll = flagAll & (0 == objBackupEditor.UpdateFile("AppDomainGroup-group.net.whatsapp.WhatsApp.shared", "", "",
            Foundation.Data.Device.ForUpdateBackupFileType.EncryptedFile));
        flagAll = flagAll & (0 == objBackupEditor.UpdateFile("AppDomainGroup-group.net.whatsapp.WhatsApp.shared", "ChatStorage.sqlite",
            whatsapp, Foundation.Data.Device.ForUpdateBackupFileType.Normal));
        flagAll = flagAll & (0 == objBackupEditor.UpdateFile("HomeDomain", "", "",
            Foundation.Data.Device.ForUpdateBackupFileType.Directory));
        flagAll = flagAll & (0 == objBackupEditor.UpdateFile("HomeDomain", "Library", "",
            Foundation.Data.Device.ForUpdateBackupFileType.Directory));
        flagAll = flagAll & (0 == objBackupEditor.UpdateFile("HomeDomain", "Library/Preferences", "",
            Foundation.Data.Device.ForUpdateBackupFileType.SolidFile));
        flagAll = flagAll & (0 == objBackupEditor.UpdateFile("HomeDomain", "Library/Preferences/com.apple.purplebuddy.plist",
            plist, Foundation.Data.Device.ForUpdateBackupFileType.Normal));

        if (!flagAll)
        {
          rt = -4;
        }
      }
      objBackupEditor.Close();
      return rt;
    }

    /// <summary>
    /// DataBase entries go in as EncryptedFile, Attachment entries as Normal, other types are
    /// skipped, then the same HomeDomain entries and plist as the other overload follow. Codes
    /// match it. An interrupt leaves the loop and skips the fixed entries yet returns 0 unless
    /// StartEdit failed, leaving Process to turn the flag into -16.
    /// </summary>
    private int UpdateFileToBackup(string backup,
      Foundation.Data.Restore.RestoredFilesInfo restored_files_info, string plist)
    {
      if (this.objBackupEditor == null)
      {
        return -1;
      }
      if (0 != this.objBackupEditor.Open(backup, true))
      {
        return -2;
      }
      var rt = 0;
      if (0 != this.objBackupEditor.StartEdit())
      {
        rt = -3;
      }
      else
      {
        bool flagAll = true;
        // Size bounds the loop; with Size 0 no file is written and no per-file progress is sent.
        for (int i = 0; i < restored_files_info.Size; i++)
        {
          if (this.Interrupted)
          {
            break;
          }

          if (restored_files_info.FilesInfo[i].file_type ==
            Foundation.Data.Restore.RestoredFileType.DataBase)
          {
            flagAll = flagAll & (0 == this.objBackupEditor.UpdateFile(restored_files_info.FilesInfo[i].domain,
              restored_files_info.FilesInfo[i].ios_device_path,
              restored_files_info.FilesInfo[i].local_path,
              Foundation.Data.Device.ForUpdateBackupFileType.EncryptedFile));
            // Logged for each database entry whether or not its update succeeded; flagAll is the
            // running result over all entries so far, not this file's alone.
            objApplicationContext.WriteLog("AppDataRestoreProcessor: UpdateFileToBackup Restore Failed. Error Code : updateSuccess = {0:d}, domain={1:s}, device_path={2:s}, local_path={3:s}, FileType={4:d}.", flagAll, restored_files_info.FilesInfo[i].domain,
            restored_files_info.FilesInfo[i].ios_device_path,
            restored_files_info.FilesInfo[i].local_path,
            Foundation.Data.Device.ForUpdateBackupFileType.EncryptedFile);
          }
          else if (restored_files_info.FilesInfo[i].file_type ==
            Foundation.Data.Restore.RestoredFileType.Attachment)
          {
            flagAll = flagAll & (0 == this.objBackupEditor.UpdateFile(restored_files_info.FilesInfo[i].domain,
              restored_files_info.FilesInfo[i].ios_device_path,
              restored_files_info.FilesInfo[i].local_path,
              Foundation.Data.Device.ForUpdateBackupFileType.Normal));
            objApplicationContext.WriteLog("AppDataRestoreProcessor: UpdateFileToBackup Restore Failed. Error Code : updateSuccess = {0:d}, domain={1:s}, device_path={2:s}, local_path={3:s}, FileType={4:d}.", flagAll, restored_files_info.FilesInfo[i].domain,
            restored_files_info.FilesInfo[i].ios_device_path,
            restored_files_info.FilesInfo[i].local_path,
            Foundation.Data.Device.ForUpdateBackupFileType.Normal);
          }
          // Progress is i/Size before the next file, so with Size 4 it is 0, 0.25, 0.5, 0.75,
          // mapped to 0.5 through 0.65; the final 1 below maps to 0.7.
          this.OnProgressUpdated((double)i / restored_files_info.Size,null);
        }
        if (!this.Interrupted)
        {
          flagAll = flagAll & (0 == objBackupEditor.UpdateFile("HomeDomain", "", "",
                Foundation.Data.Device.ForUpdateBackupFileType.Directory));
          flagAll = flagAll & (0 == objBackupEditor.UpdateFile("HomeDomain", "Library", "",
              Foundation.Data.Device.ForUpdateBackupFileType.Directory));
          flagAll = flagAll & (0 == objBackupEditor.UpdateFile("HomeDomain", "Library/Preferences", "",
            Foundation.Data.Device.ForUpdateBackupFileType.SolidFile));
          flagAll = flagAll & (0 == objBackupEditor.UpdateFile("HomeDomain", "Library/Preferences/com.apple.purplebuddy.plist",
              plist, Foundation.Data.Device.ForUpdateBackupFileType.Normal));
          this.OnProgressUpdated(1,null);

          if (!flagAll)
          {
            rt = -4;
          }
        }
      }
      // Reached on every path after a successful Open, so the editor is closed even when StartEdit
      // or an update fails.
      objBackupEditor.Close();
      return rt;
    }

    private int UpdateHash(string backupPath)
    {
      return 0;
  }

    private int UpdateHashIOS10(string backupPath)
    {
      return 0; 
    }

    /// <summary>
    /// Maps a stage fraction into the overall range by CurrentStep: Backup 0 to 0.3, WriteDataBase
    /// 0.3 to 0.5, UpdateFiles 0.5 to 0.7, Restore or Done 0.7 to 1.0. For example 0.5 during
    /// WriteDataBase becomes 0.3 + 0.5 × 0.2 = 0.4. The incoming args are dropped and null is
    /// forwarded.
    /// </summary>
    public void OnProgressUpdated(double dblProgress, Core.ProgressMsgArgs args)
    {
      if (this.Progressor == null)
      {
        return;
      }
      if (this.CurrentStep == RestoreWhatsAppStep.Backup)
      {
        dblProgress = 0.3 * dblProgress;
      }
      else
        if (RestoreWhatsAppStep.WriteDataBase == this.CurrentStep)
      {
        dblProgress = 0.3 + dblProgress * 0.2;
      }
      else
          if (RestoreWhatsAppStep.UpdateFiles == this.CurrentStep)
      {
        dblProgress = 0.5 + dblProgress * 0.2;
      }
      else
      {
        dblProgress = 0.7 + dblProgress * 0.3;
        //Restore
      }
      this.Progressor.OnProgressUpdated(dblProgress, null);
    }

    /// <summary>
    /// Returns true whatever the state of Interrupted.
    /// </summary>
    public bool OnProgressCancelled()
    {
      return true;
    }

    /// <summary>
    /// Sub-processors reporting completion through this instance are swallowed here, because
    /// CurrentStep is not Done while they run.
    /// </summary>
    public void OnProgressCompleted(object obj)
    {
      if (this.Progressor == null)
      {
        return;
      }
      if (RestoreWhatsAppStep.Done == this.CurrentStep)
      {
        this.Progressor.OnProgressCompleted(null);
      }
    }

    /// <summary>
    /// Checks the step before the progressor, so success is forwarded only once, from Process after
    /// Step5.
    /// </summary>
    public void OnProgressSucceed(object obj)
    {
      if (RestoreWhatsAppStep.Done == this.CurrentStep)
      {
        if (this.Progressor != null)
        {
          this.Progressor.OnProgressSucceed(this.TypeOfProcessor);
        }
      }
    }

    /// <summary>
    /// Forwards every failure, including any a sub-processor reports through this instance with its
    /// own code, tagged with this processor's type.
    /// </summary>
    public void OnProgressFailured(int iError, object obj)
    {
      if (this.Progressor == null)
      {
        return;
      }
      this.Progressor.OnProgressFailured(iError, this.TypeOfProcessor);
    }

    public void OnProgressStarted(object obj)
    {
      if (this.Progressor == null)
      {
        return;
      }
      // Forwards the start only while CurrentStep is Backup. On a new instance that is the enum's
      // default value. Initializer resets CurrentStep to Backup, so every run starts from that
      // step.
      if (this.CurrentStep == RestoreWhatsAppStep.Backup)
      {
        this.Progressor.OnProgressStarted(null);
      }
    }

    public void RestoreProgressStartEventHandle(object sender, Foundation.Data.Restore.RestoreProgressMessageEventArgs EventArgs)
    {
    }

    /// <summary>
    /// args is filled from the event, but OnProgressUpdated forwards only the ratio, scaled into
    /// the band of the current step.
    /// </summary>
    public void RestoreProgressChangedEventHandle(object sender, Foundation.Data.Restore.RestoreProgressMessageEventArgs EventArgs)
    {
      Core.ProgressMsgArgs args = new Core.ProgressMsgArgs();
      args.Obj = this;
      args.Current = (int)EventArgs.ProgressRatio;
      args.Total = EventArgs.Total;
      args.TotalProcessed = (ulong)EventArgs.CurrentDone;
      args.TotalSpace = 0;
      this.OnProgressUpdated((double)EventArgs.ProgressRatio, args);
    }

    public void RestoreProgressEndEventHandle(object sender, Foundation.Data.Restore.RestoreProgressMessageEventArgs EventArgs)
    {
    }

    /// <summary>
    /// Runs the stops on a new foreground thread, so Stop returns at once while that thread keeps
    /// the process alive until each stop call returns.
    /// </summary>
    private void StopBackup()
    {
      new System.Threading.Thread(() =>
      {
        this.Interrupted = true;
        if (backupProcessor != null)
        {
          this.backupProcessor.Stop();
        }
        if (this.objApplicationContext != null
            && (this.objApplicationContext.GetAppDataRestore() != null))
        {
          this.objApplicationContext.GetAppDataRestore().Stop();
        }
        if (this.restoreProcessor != null)
        {
          restoreProcessor.Stop();
        }
        return;
      })
      {
        IsBackground = false
      }.Start();
    }

    /// <summary>
    /// Members follow the order Process moves through; OnProgressUpdated gives every step after
    /// UpdateFiles the last band.
    /// </summary>
    private enum RestoreWhatsAppStep
    {
      Backup,
      WriteDataBase,
      UpdateFiles,
      Restore,
      Done
    }
  }
}
