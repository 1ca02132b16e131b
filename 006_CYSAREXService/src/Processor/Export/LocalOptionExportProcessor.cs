/*
 * Copies a list of device items of one kind, chosen by a RestoreOptionType, into a local folder.
 * The constructor maps that option to a processor type. The type selects both the size function
 * Weight uses and the exporter Process runs, so the objects in Files must all be the class that
 * pair casts to. Weight caches its total in TotalSpace. Each exporter then reports progress as the
 * running sum of item sizes over that total, through this class's IProgressor methods, which pass
 * values on unchanged. Per-item copy and conversion errors are logged and skipped, so an exporter
 * returns PROCESSOR_SUCCEED even when some items fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Resources;
using System.Windows.Controls;
using System.IO;
using System.Xml.XPath;
using System.Windows.Threading;
using System.Security;
using System.Security.Cryptography;
using System.Windows.Media.Animation;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Net.Sockets; 
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;
using CYSAREX.Foundation;
using CYSAREX.Foundation.Data;
using CYSAREX.Foundation.Data.Restore;
using CYSAREX.Foundation.Data.Contact;
using CYSAREX.Foundation.Data.Message;
using CYSAREX.Foundation.Data.Note;
using CYSAREX.Foundation.Data.Calendar;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Foundation.Data.Bookmark;
using CYSAREX.Foundation.Data.DataTransfer;
using CYSAREX.Foundation.Data.Attachment;
using CYSAREX.Foundation.Data.Voice;
using CYSAREX.Foundation.Data.Media;
using CYSAREX.Foundation.Data.Photo;
using CYSAREX.Foundation.Data.AppFile;
using CYSAREX.Common.Helper;

namespace CYSAREX.Service.Processor.Export
{
    /// <summary>
    /// LocalOptionExportProcessor interface class 
    /// </summary>
    public class LocalOptionExportProcessor : CYSAREX.Service.Core.IProcessor, CYSAREX.Service.Core.IProgressor
    {
        #region Member definitions

        /// <summary>
        /// Used for logging and, in ExportPhotos, to get a media analyzer.
        /// </summary>
        ApplicationContext _AppContext;
        /// <summary>
        /// Fetched once at construction and used to turn HEIC photos into JPG files.
        /// </summary>
        IHeicConverter _HEICConverter;
        /// <summary>
        /// Fetched once at construction and used only for videos whose format reads as HEVC.
        /// </summary>
        IMediaConverter _MediaConverter;

        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// Constructor
        /// </summary>
        public LocalOptionExportProcessor(ApplicationContext objAppContext, List<object> files, RestoreOptionType type, string localPath)
        {
            _AppContext = objAppContext;
            _HEICConverter = objAppContext.GetHeicConverter();
            _MediaConverter = objAppContext.GetMediaConverter();
            Files = files;
            ExportPath = localPath;
            switch (type)
            {
                case RestoreOptionType.Voicemails:
                    TypeOfProcessor = ProcessorType.LocalVoicemailExporter;
                    break;
                case RestoreOptionType.Photos:
                    TypeOfProcessor = ProcessorType.LocalPhotoExporter;
                    break;
                case RestoreOptionType.Musics:
                    TypeOfProcessor = ProcessorType.LocalMusicExporter;
                    break;
                case RestoreOptionType.Videos:
                    TypeOfProcessor = ProcessorType.LocalVideoExporter;
                    break;
                case RestoreOptionType.Voicememos:
                    TypeOfProcessor = ProcessorType.LocalVoiceMemosExporter;
                    break;
                case RestoreOptionType.AppPhotos:
                    TypeOfProcessor = ProcessorType.LocalAppPhotoExporter;
                    break;
                case RestoreOptionType.AppVideos:
                    TypeOfProcessor = ProcessorType.LocalAppVideoExporter;
                    break;
                case RestoreOptionType.AppDocuments:
                    TypeOfProcessor = ProcessorType.LocalAppDocumentExporter;
                    break;
                case RestoreOptionType.MessageAttachments:
                    TypeOfProcessor = ProcessorType.LocalMessageAttachmentExporter;
                    break;
                case RestoreOptionType.NoteAttachments:
                    TypeOfProcessor = ProcessorType.LocalNoteAttachmentExporter;
                    break;
                case RestoreOptionType.WhatsAppAttachments:
                    TypeOfProcessor = ProcessorType.LocalWhatsAppAttachmentExporter;
                    break;
                case RestoreOptionType.KikAttachments:
                    TypeOfProcessor = ProcessorType.LocalKikAttachmentExporter;
                    break;
                case RestoreOptionType.ViberAttachments:
                    TypeOfProcessor = ProcessorType.LocalViberAttachmentExporter;
                    break;
                default:
                    TypeOfProcessor = ProcessorType.Unknown;
                    break;
            }
            Progressor = null;
            Interrupted = false;
            // TotalSpace starts at 0 so that the first Weight call computes it.
            TotalSpace = 0;
        }

        /// <summary>
        /// Unlike the constructor it leaves TotalSpace alone, so a second Process on the same
        /// instance reuses the first total.
        /// </summary>
        private void Initializer()
        {
            Progressor = null;
            Interrupted = false;
        }

        #endregion

        #region Definitions

        private ProcessorType TypeOfProcessor { get; set; }

        private CYSAREX.Service.Core.IProgressor Progressor { get; set; }

        private bool Interrupted { get; set; }

        private List<object> Files { get; set; }

        private string ExportPath { get; set; }

        /// <summary>
        /// Cached result of Weight. A value of 0 means either not computed yet or an empty total,
        /// and in both cases it is recomputed on each call.
        /// </summary>
        private ulong TotalSpace { get; set; }

        #endregion

        #region IProcessor methods implementation

        /// <summary>
        /// Get processor type.
        /// </summary>
        public ProcessorType Type()
        {
            return TypeOfProcessor;
        }

        /// <summary>
        /// The method to get loading weight value.
        /// </summary>
        /// <returns>The weight value of processor, if failed that will be return 0.</returns>
        public ulong Weight()
        {
            // A cached non-zero total is returned as is, so Files is summed only once per
            // instance.
            if (TotalSpace > 0)
            {
                return TotalSpace;
            }

            if (Files == null || Files.Count <= 0)
            {
                return 0;
            }

            ulong ulTotalSpace = 0;

            // Each helper casts every element to its own item class, and foreach throws
            // InvalidCastException on an element of another class. Types without a case leave the
            // total at 0.
            switch (TypeOfProcessor)
            {
                case ProcessorType.LocalMessageExporter:
                    ulTotalSpace = WeightVoicemails(Files);
                    break;
                case ProcessorType.LocalMessageAttachmentExporter:
                case ProcessorType.LocalNoteAttachmentExporter:
                case ProcessorType.LocalWhatsAppAttachmentExporter:
                case ProcessorType.LocalKikAttachmentExporter:
                    ulTotalSpace = WeightAttachments(Files);
                    break;
                case ProcessorType.LocalPhotoExporter:
                    ulTotalSpace = WeightPhotos(Files);
                    break;
                case ProcessorType.LocalMusicExporter:
                case ProcessorType.LocalVideoExporter:
                    ulTotalSpace = WeightMedias(Files);
                    break;
                case ProcessorType.LocalAppPhotoExporter:
                case ProcessorType.LocalAppVideoExporter:
                case ProcessorType.LocalAppDocumentExporter:
                case ProcessorType.LocalViberAttachmentExporter:
                    ulTotalSpace = WeightAppFiles(Files);
                    break;
                case ProcessorType.LocalVoicemailExporter:
                    ulTotalSpace = WeightVoicemails(Files);
                    break;
                case ProcessorType.LocalVoiceMemosExporter:
                    ulTotalSpace = WeightVoicememos(Files);
                    break;

            }
            TotalSpace = ulTotalSpace;

            return ulTotalSpace;
        }

        /// <summary>
        /// The main process function.
        /// </summary>
        /// <param name="progressor">The progressor interface.</param>
        /// <returns>If succeed returns ProcessorReturn.PROCESSOR_SUCCEED, else returns no-zero value.</returns>
        public int Process(CYSAREX.Service.Core.IProgressor progressor)
        {
            // Returns -1 for a null list, -2 for an empty one, -3 for a missing path, and -4 when
            // the folder cannot be made. Otherwise it returns the selected exporter's result.
            int iRetVal = CYSAREX.Service.Data.ProcessorReturn.PROCESSOR_SUCCEED;

            // Cleared before the progressor is stored, since Initializer sets Progressor to null.
            Initializer();

            Progressor = progressor;
            OnProgressStarted(null);

            if (Files == null)
            {
                iRetVal = -1;
            }
            else if (Files.Count <= 0)
            {
                iRetVal = -2;
            }
            else if (string.IsNullOrEmpty(ExportPath))
            {
                iRetVal = -3;
            }
            else
            {
                // A creation error is only logged. The second Exists check decides between going
                // on and returning -4.
                if (!Directory.Exists(ExportPath))
                {
                    try
                    {
                        Directory.CreateDirectory(ExportPath);
                    }
                    catch (Exception ex)
                    {
                        _AppContext.WriteLog("Local Option Export Processor : Directory Create Failed. {0}", ex.Message);
                    }
                    if (!Directory.Exists(ExportPath))
                    {
                        iRetVal = -4;
                    }
                }

                if (iRetVal == CYSAREX.Service.Data.ProcessorReturn.PROCESSOR_SUCCEED)
                {
                    // Makes sure TotalSpace is set before an exporter divides by it. The exporters
                    // also call Weight, which then returns the cached value.
                    if (TotalSpace <= 0)
                    {
                        Weight();
                    }

                    // Types without a case, Unknown among them, skip export and keep iRetVal at
                    // PROCESSOR_SUCCEED.
                    switch (TypeOfProcessor)
                    {
                        case ProcessorType.LocalVoicemailExporter:
                            iRetVal = ExportVoicemails(Files, ExportPath);
                            break;
                        case ProcessorType.LocalMessageAttachmentExporter:
                        case ProcessorType.LocalNoteAttachmentExporter:
                        case ProcessorType.LocalWhatsAppAttachmentExporter:
                        case ProcessorType.LocalKikAttachmentExporter:
                            iRetVal = ExportAttachments(Files, ExportPath);
                            break;
                        case ProcessorType.LocalPhotoExporter:
                            iRetVal = ExportPhotos(Files, ExportPath);
                            break;
                        case ProcessorType.LocalMusicExporter:
                        case ProcessorType.LocalVideoExporter:
                            iRetVal = ExportMedias(Files, ExportPath);
                            break;
                        case ProcessorType.LocalAppPhotoExporter:
                        case ProcessorType.LocalAppVideoExporter:
                        case ProcessorType.LocalAppDocumentExporter:
                        case ProcessorType.LocalViberAttachmentExporter:
                            iRetVal = ExportAppFiles(Files, ExportPath);
                            break;
                        case ProcessorType.LocalVoiceMemosExporter:
                            iRetVal = ExportVoicememos(Files, ExportPath);
                            break;

                    }
                }
            }

            // Failure goes out before completion, and completion is sent on every path.
            if (iRetVal != ProcessorReturn.PROCESSOR_SUCCEED)
            {
                OnProgressFailured(iRetVal, null);
            }

            OnProgressCompleted(null);

            return iRetVal;
        }

        /// <summary>
        /// Interrupt process
        /// This operation may be used for suspended or interrupted.
        /// </summary>
        public void Stop()
        {
            // Only sets the flag. Exporters see it at their next OnProgressCancelled call, or in
            // ExportVoicemails' inner loop, at the next Interrupted check.
            Interrupted = true;
        }

        #endregion

        #region IProgressor methods implementation

        /// <summary>
        /// This operation may be used for started.
        /// This operation may send progress started message to main task.
        /// </summary>
        /// <param name="obj">Argument definitions, If not null.</param>
        public void OnProgressStarted(object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressStarted(TypeOfProcessor);
            }
        }

        /// <summary>
        /// This operation may be used for complected.
        /// This operation may send progress completed message to main task. 
        /// </summary>
        /// <param name="obj">Argument definitions, If not null.</param>
        public void OnProgressCompleted(object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressCompleted(TypeOfProcessor);
            }
        }

        /// <summary>
        /// This operation may be used for processing in progress.
        /// This operation may send progress updated messageto main task. 
        /// </summary>
        /// <param name="dblProgress">Argument definitions, The progress value.</param>
        /// <param name="args">Argument definitions, If not null.</param>
        public void OnProgressUpdated(double dblProgress, Core.ProgressMsgArgs args)
        {
            // Forwards the fraction unchanged, since each exporter already divides by the full
            // total.
            if (Progressor != null)
            {
                Progressor.OnProgressUpdated(dblProgress, args);
            }
        }

        public void OnProgressSucceed(object obj)
        {
        }

        /// <summary>
        /// This operation may be used for failured.
        /// This operation may send progress failured message to main task. 
        /// </summary>
        /// <param name="iError">Argument definitions, The operation return value.</param>
        /// <param name="obj">Argument definitions, If not null.</param>
        public void OnProgressFailured(int iError, object obj)
        {
            if (Progressor != null)
            {
                Progressor.OnProgressFailured(iError, TypeOfProcessor);
            }
        }

        /// <summary>
        /// This response cancel event.
        /// This operation maywill invoked by main task controoler.
        /// </summary>
        /// <returns>If succeed returns true, else returns false.</returns>
        public bool OnProgressCancelled()
        {
            // The local flag is checked first, and the outer progressor is asked only when Stop
            // has not been called.
            bool bInterrupted = Interrupted;

            // no user interrupted, checking main task control interrupted
            if (!bInterrupted)
            {
                if (Progressor != null)
                {
                    bInterrupted = Progressor.OnProgressCancelled();
                }
            }

            return bInterrupted;
        }

        #endregion

        #region Private functions

        /// <summary>
        /// Sum of Size over the elements, each cast to AttachmentInfoWrapper.
        /// </summary>
        public ulong WeightAttachments(List<object> attachments)
        {
            ulong ulTotalSpace = 0;

            foreach (AttachmentInfoWrapper attachment in attachments)
            {
                ulTotalSpace += (ulong)attachment.Size;
            }

            return ulTotalSpace;
        }

        private int ExportAttachments(List<object> attachments, string localPath)
        {
            int iRetVal = CYSAREX.Service.Data.ProcessorReturn.PROCESSOR_SUCCEED;
            // Total and Current report item counts, while TotalSpace and TotalProcessed are in
            // size units.
            int iAllCount = attachments.Count;
            int iCurrCount = 0;
            ulong ulTotalSpace = Weight();
            ulong ulProcessed = 0;

            foreach (AttachmentInfoWrapper attachment in attachments)
            {
                // A cancel stops before the next item; files already copied stay in the folder.
                if (OnProgressCancelled())
                {
                    break;
                }

                iCurrCount++;
                ulProcessed += (ulong)attachment.Size;

                CYSAREX.Service.Core.ProgressMsgArgs args = new CYSAREX.Service.Core.ProgressMsgArgs();
                args.Total = iAllCount;
                args.Current = iCurrCount;
                args.TotalSpace = ulTotalSpace;
                args.TotalProcessed = ulProcessed;
                args.Obj = TypeOfProcessor;

                // Progress is sent before the copy, with the current item's size already counted.
                // Sizes 100 and 300 give 0.25, then 1.0.
                OnProgressUpdated((double)((double)ulProcessed / (double)ulTotalSpace), args);

                try
                {
                    // The name is the attachment's Name after its last separator, or the source
                    // file's name when that is empty.
                    string targetFile = FileNamePart(attachment.Name);
                    if (string.IsNullOrEmpty(targetFile))
                    {
                        targetFile = Path.GetFileName(attachment.Path);
                    }
                    targetFile = Extentions.Combined(localPath, targetFile);
                    // File.Copy without overwrite throws when the target exists. The catch below
                    // logs it and the loop goes on to the next item.
                    File.Copy(attachment.Path, targetFile);
                }
                catch (Exception ex)
                {
                    _AppContext.WriteLog("LocalAttachmentExportProcessor : Export Failed. Exception = {0}", ex.Message);
                }
            }

            return iRetVal;
        }

        /// <summary>
        /// A flat 1024 * 100 = 102400 units per content item, not real sizes. Messages with 3 and 1
        /// contents give 4 * 102400 = 409600.
        /// </summary>
        public ulong WeightVoicemails(List<object> voices)
        {
            ulong ulTotalSpace = 0;

            foreach (MessageInfoWrapper message in voices)
            {
                if (message.Contents != null)
                {
                    ulTotalSpace += (uint)message.Contents.Count * 1024UL * 100;
                }
            }

            return ulTotalSpace;
        }

        /// <summary>
        /// Counts content items across all messages first, so Total and Current refer to items
        /// rather than messages.
        /// </summary>
        private int ExportVoicemails(List<object> voices, string localPath)
        {
            int iRetVal = CYSAREX.Service.Data.ProcessorReturn.PROCESSOR_SUCCEED;

            int iAllCount = 0;
            int iCurrCount = 0;
            ulong ulTotalSpace = Weight();
            ulong ulProcessed = 0;

            foreach (MessageInfoWrapper message in voices)
            {
                if (message.Contents != null)
                {
                    iAllCount += message.Contents.Count;
                }
            }

            // The outer loop calls OnProgressCancelled, which also asks the outer progressor. The
            // inner loop reads only the Stop flag, so a cancel from the progressor takes effect at
            // the next message.
            foreach (MessageInfoWrapper message in voices)
            {
                if (OnProgressCancelled())
                {
                    break;
                }

                if (message.Contents != null && message.Contents.Count > 0)
                {
                    foreach (MessageContentWrapper content in message.Contents)
                    {
                        if (Interrupted)
                        {
                            break;
                        }

                        iCurrCount++;
                        // Adds the same 102400 per item that WeightVoicemails counted, so when the
                        // total came from this list the last item brings the fraction to 1.0.
                        ulProcessed += 1024 * 100;

                        CYSAREX.Service.Core.ProgressMsgArgs args = new CYSAREX.Service.Core.ProgressMsgArgs();
                        args.Total = iAllCount;
                        args.Current = iCurrCount;
                        args.TotalSpace = ulTotalSpace;
                        args.TotalProcessed = ulProcessed;
                        args.Obj = TypeOfProcessor;

                        OnProgressUpdated((double)((double)ulProcessed / (double)ulTotalSpace), args);

                        try
                        {
                            // The name is the content's Title after its last separator, or else
                            // the file name of Content, which is also the copy source.
                            string targetFile = FileNamePart(content.Title);
                            if (string.IsNullOrEmpty(targetFile))
                            {
                                targetFile = Path.GetFileName(content.Content);
                            }
                            targetFile = Extentions.Combined(localPath, targetFile);
                            File.Copy(content.Content, targetFile);
                        }
                        catch (Exception ex)
                        {
                            _AppContext.WriteLog("LocalVoicemailExportProcessor : Export Failed. Exception = {0}", ex.Message);
                        }
                    }
                }
            }

            return iRetVal;
        }

        /// <summary>
        /// Sum of ImageSize over the elements, each cast to PhotoInfo.
        /// </summary>
        public ulong WeightPhotos(List<object> photos)
        {
            ulong ulTotalSpace = 0;

            foreach (PhotoInfo photo in photos)
            {
                ulTotalSpace += photo.ImageSize;
            }

            return ulTotalSpace;
        }

        /// <summary>
        /// Each photo takes one of three paths by its UniformType flags. HEIC is converted to JPG;
        /// Video is copied or converted when its format is HEVC; anything else is copied with its
        /// creation time set.
        /// </summary>
        private int ExportPhotos(List<object> photos, string localPath)
        {
            int iRetVal = CYSAREX.Service.Data.ProcessorReturn.PROCESSOR_SUCCEED;
            int iAllCount = photos.Count;
            int iCurrCount = 0;
            ulong ulTotalSpace = Weight();
            ulong ulProcessed = 0;

            foreach (PhotoInfo photo in photos)
            {
                // A cancel stops before the next photo; earlier outputs remain.
                if (OnProgressCancelled())
                {
                    break;
                }

                iCurrCount++;
                ulProcessed += photo.ImageSize;

                CYSAREX.Service.Core.ProgressMsgArgs args = new CYSAREX.Service.Core.ProgressMsgArgs();
                args.Total = iAllCount;
                args.Current = iCurrCount;
                args.TotalSpace = ulTotalSpace;
                args.TotalProcessed = ulProcessed;
                args.Obj = TypeOfProcessor;

                OnProgressUpdated((double)((double)ulProcessed / (double)ulTotalSpace), args);

                try
                {
                    string targetFile = FileNamePart(photo.Title);
                    if (string.IsNullOrEmpty(targetFile))
                    {
                        targetFile = Path.GetFileName(photo.LocalPath);
                    }

                    // HEIC is tested before Video, so an item with both flags is handled as HEIC.
                    if ((photo.UniformType & RestorePhotoType.HEIC) != 0)
                    {
                        // Base name and a .JPG extension are passed separately, so IMG_1.HEIC as
                        // the name supplies "IMG_1" and ".JPG".
                        targetFile = Extentions.Combined(localPath, Path.GetFileNameWithoutExtension(targetFile), ".JPG");

                        int liRet = _HEICConverter.Heic2Jpg(photo.LocalPath, targetFile, 90);
                        // Converter errors come back as codes and are only logged; neither the
                        // loop nor the return value changes.
                        if (liRet != (int)ECode.SUCCEED)
                        {
                            _AppContext.WriteLog("LocalPhotoExportProcessor : HEIC Convert Failed. Error Code = {0:D}", liRet);
                        }
                    }
                    else if ((photo.UniformType & RestorePhotoType.Video) != 0)
                    {
                        targetFile = Extentions.Combined(localPath, targetFile);
                        string format = null;
                        var analysizer = _AppContext.GetMediaAnalysizer();
                        if (analysizer != null)
                        {
                            format = analysizer.GetMediaFormat(photo.LocalPath);
                        }
                        // With no analyzer, or a format other than HEVC compared without case, the
                        // file is copied as is. Reaching the else branch therefore means the
                        // analyzer is not null.
                        if (string.IsNullOrEmpty(format) || string.Compare("HEVC", format, true) != 0)
                        {
                            File.Copy(photo.LocalPath, targetFile);
                        }
                        else
                        {
                            // The analyzer's duration is handed to the converter along with the
                            // source and target paths.
                            long duration = analysizer.GetMediaDuration(photo.LocalPath);
                            int liRet = _MediaConverter.HEVC2H264(photo.LocalPath, targetFile, duration);
                            if (liRet != (int)ECode.SUCCEED)
                            {
                                _AppContext.WriteLog("LocalPhotoExportProcessor : HEVC Convert Failed. Error Code = {0:D}", liRet);
                            }
                        }
                    }
                    else
                    {
                        targetFile = Extentions.Combined(localPath, targetFile);
                        File.Copy(photo.LocalPath, targetFile);
                        // Only this plain-copy branch sets the copied file's creation time from
                        // the photo's DateTimeCreated.
                        Extentions.UpdateCreateTime(targetFile, photo.DateTimeCreated);
                    }
                }
                catch (Exception ex)
                {
                    _AppContext.WriteLog("LocalPhotoExportProcessor : Export Failed. Exception = {0}", ex.Message);
                }
            }

            return iRetVal;
        }

        /// <summary>
        /// Sum of FileSize over the elements, each cast to DeviceMediaItem.
        /// </summary>
        public ulong WeightMedias(List<object> medias)
        {
            ulong ulTotalSpace = 0;

            foreach (DeviceMediaItem media in medias)
            {
                ulTotalSpace += (ulong)media.FileSize;
            }

            return ulTotalSpace;
        }

        private int ExportMedias(List<object> medias, string localPath)
        {
            int iRetVal = CYSAREX.Service.Data.ProcessorReturn.PROCESSOR_SUCCEED;
            int iAllCount = medias.Count;
            int iCurrCount = 0;
            ulong ulTotalSpace = Weight();
            ulong ulProcessed = 0;

            foreach (DeviceMediaItem media in medias)
            {
                // A cancel stops before the next media item; earlier copies remain.
                if (OnProgressCancelled())
                {
                    break;
                }

                iCurrCount++;
                ulProcessed += (ulong)media.FileSize;

                CYSAREX.Service.Core.ProgressMsgArgs args = new CYSAREX.Service.Core.ProgressMsgArgs();
                args.Total = iAllCount;
                args.Current = iCurrCount;
                args.TotalSpace = ulTotalSpace;
                args.TotalProcessed = ulProcessed;
                args.Obj = TypeOfProcessor;

                OnProgressUpdated((double)((double)ulProcessed / (double)ulTotalSpace), args);

                try
                {
                    // Base name from Title and extension from the source FilePath are passed
                    // separately, so Song.m4a as title with source x.mp3 supplies "Song" and
                    // ".mp3".
                    string targetFile = Extentions.Combined(localPath, Path.GetFileNameWithoutExtension(media.Title), Path.GetExtension(media.FilePath));

                    File.Copy(media.FilePath, targetFile);
                }
                catch (Exception ex)
                {
                    _AppContext.WriteLog("LocalMediaExportProcessor : Export Failed. Exception = {0}", ex.Message);
                }
            }

            return iRetVal;
        }

        /// <summary>
        /// Sum of Size over the elements, each cast to VoiceInfoWrapper.
        /// </summary>
        public ulong WeightVoicememos(List<object> voices)
        {
            ulong ulTotalSpace = 0;

            foreach (VoiceInfoWrapper voice in voices)
            {
                ulTotalSpace += (ulong)voice.Size;
            }

            return ulTotalSpace;
        }

        private int ExportVoicememos(List<object> voices, string localPath)
        {
            int iRetVal = CYSAREX.Service.Data.ProcessorReturn.PROCESSOR_SUCCEED;
            int iAllCount = voices.Count;
            int iCurrCount = 0;
            ulong ulTotalSpace = Weight();
            ulong ulProcessed = 0;

            // Same pattern as the other exporters: check for a cancel, count the item and its
            // size, report, then copy.
            foreach (VoiceInfoWrapper voice in voices)
            {
                if (OnProgressCancelled())
                {
                    break;
                }

                iCurrCount++;
                ulProcessed += (ulong)voice.Size;

                CYSAREX.Service.Core.ProgressMsgArgs args = new CYSAREX.Service.Core.ProgressMsgArgs();
                args.Total = iAllCount;
                args.Current = iCurrCount;
                args.TotalSpace = ulTotalSpace;
                args.TotalProcessed = ulProcessed;
                args.Obj = TypeOfProcessor;

                OnProgressUpdated((double)((double)ulProcessed / (double)ulTotalSpace), args);

                try
                {
                    // Unlike the other exporters there is no fallback when Name is empty; the text
                    // after its last separator is used directly.
                    string targetFile = Extentions.Combined(localPath, FileNamePart(voice.Name));

                    File.Copy(voice.Path, targetFile);
                }
                catch (Exception ex)
                {
                    _AppContext.WriteLog("LocalVoiceExportProcessor : Export Failed. Exception = {0}", ex.Message);
                }
            }

            return iRetVal;
        }

        /// <summary>
        /// Sum of Size over the elements, each cast to AppFileInfo.
        /// </summary>
        public ulong WeightAppFiles(List<object> files)
        {
            ulong ulTotalSpace = 0;

            foreach (AppFileInfo appFile in files)
            {
                ulTotalSpace += (ulong)appFile.Size;
            }

            return ulTotalSpace;
        }

        /// <summary>
        /// Shared by the four app-file processor types. Each item is copied under its Title's name,
        /// or the LocalPath file name when that is empty.
        /// </summary>
        private int ExportAppFiles(List<object> files, string localPath)
        {
            int iRetVal = CYSAREX.Service.Data.ProcessorReturn.PROCESSOR_SUCCEED;
            int iAllCount = files.Count;
            int iCurrCount = 0;
            ulong ulTotalSpace = Weight();
            ulong ulProcessed = 0;

            foreach (AppFileInfo appFile in files)
            {
                if (OnProgressCancelled())
                {
                    break;
                }

                iCurrCount++;
                ulProcessed += (ulong)appFile.Size;

                CYSAREX.Service.Core.ProgressMsgArgs args = new CYSAREX.Service.Core.ProgressMsgArgs();
                args.Total = iAllCount;
                args.Current = iCurrCount;
                args.TotalSpace = ulTotalSpace;
                args.TotalProcessed = ulProcessed;
                args.Obj = TypeOfProcessor;

                OnProgressUpdated((double)((double)ulProcessed / (double)ulTotalSpace), args);

                try
                {
                    string targetFile = FileNamePart(appFile.Title);
                    if (string.IsNullOrEmpty(targetFile))
                    {
                        targetFile = Path.GetFileName(appFile.LocalPath);
                    }
                    targetFile = Extentions.Combined(localPath, targetFile);
                    File.Copy(appFile.LocalPath, targetFile);
                }
                catch (Exception ex)
                {
                    _AppContext.WriteLog("LocalAppFileExportProcessor : Export Failed. Exception = {0}", ex.Message);
                }
            }

            return iRetVal;
        }

        /// <summary>
        /// Keeps the text after the last backslash, slash or colon: "x\\y.mp4" gives "y.mp4", and
        /// "a:" gives an empty string. Null or empty input is returned unchanged.
        /// </summary>
        private static string FileNamePart(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }
            int index = name.LastIndexOfAny(new[] { '\\', '/', ':' });
            return index >= 0 ? name.Substring(index + 1) : name;
        }

        #endregion
    }
}
