/*
 * Converts local media files in list order. A .HEIC file gets a JPEG copy beside it through the
 * HEIC converter. A .MOV file gets a re-encoded copy through the media converter, using the
 * duration read by the media analyzer. Other files are skipped. Progress goes to the caller's
 * progressor once per file, before that file's conversion starts. A conversion error code or
 * exception is only logged, so Process returns nonzero only when a converter is missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CYSAREX.Foundation;
using CYSAREX.Service.Core;
using CYSAREX.Service.Data;

namespace CYSAREX.Service.Processor.Photo
{
    public class PhotoConvertProcessor : IProcessor, IProgressor
    {
        private ApplicationContext _AppContext = null;
        private IHeicConverter _HeicConverter = null;
        private IMediaConverter _MediaConverter = null;
        private IMediaAnalysizer _MediaAnalysizer = null;
        private IEventAggregator _EventAggregator = null;

        public PhotoConvertProcessor(ApplicationContext objAppContext, List<string> photoPaths)
        {
            _AppContext = objAppContext;
            _MediaConverter = objAppContext.GetMediaConverter();
            _HeicConverter = objAppContext.GetHeicConverter();
            _MediaAnalysizer = objAppContext.GetMediaAnalysizer();
            _EventAggregator = objAppContext.GetEventAggregator();

            this.PhotoPaths = photoPaths;
            this.Progressor = null;
            this.Interrupted = false;
            this.TotalSpace = 0;
            this.ExportedSpace = 0;
            this.CurrentIndex = 0;
        }

        /// <summary>
        /// Resets only the progressor and the cancel flag; the path list given to the constructor
        /// is kept across runs.
        /// </summary>
        private void Initializer()
        {
            this.Progressor = null;
            this.Interrupted = false;
        }

        #region Properties

        private ProcessorType TypeOfProcessor { get; set; }
        private IProgressor Progressor { get; set; }
        private bool Interrupted { get; set; }

        private List<string> PhotoPaths { get; set; }
        private ulong TotalSpace { get; set; }
        private ulong ExportedSpace { get; set; }
        private int CurrentIndex { get; set; }

        #endregion

        #region Interface of IProcessor

        public ProcessorType Type()
        {
            return this.TypeOfProcessor;
        }

        /// <summary>
        /// Always 0: this processor offers no size-based weight.
        /// </summary>
        public ulong Weight()
        {
            return 0;
        }

        /// <summary>
        /// Sends Started first, so every exit path, early returns included, also sends Completed.
        /// </summary>
        public int Process(IProgressor progressor)
        {
            int iResult = 0;
            Initializer();
            Progressor = progressor;

            OnProgressStarted(TypeOfProcessor);

            // These early returns still send the Failured and Completed notices, since Started has
            // been sent.
            if (_HeicConverter == null)
            {
                OnProgressFailured(-1, TypeOfProcessor);
                OnProgressCompleted(TypeOfProcessor);
                return -1;
            }
            if (_MediaConverter == null)
            {
                OnProgressFailured(-2, TypeOfProcessor);
                OnProgressCompleted(TypeOfProcessor);
                return -2;
            }

            // Cancellation is checked before each file. Breaking out still sends Completed and
            // returns 0.
            for (int i = 0; i < PhotoPaths.Count; i++)
            {
                if (OnProgressCancelled())
                    break;

                ProgressMsgArgs args = new ProgressMsgArgs();
                args.Total = PhotoPaths.Count;
                args.Current = (i + 1);
                args.Obj = Path.GetFileName(PhotoPaths[i]);
                // Progress is a percentage, not a 0–1 ratio: the second of 3 files sends 2 / 3 *
                // 100 ≈ 66.7, with args carrying the file name.
                OnProgressUpdated(((double)args.Current / (double)args.Total) * 100, args);

                string fileExt = Path.GetExtension(PhotoPaths[i]);
                // Files without an extension are skipped. The switch upper-cases the extension, so
                // ".heic" and ".HEIC" match alike.
                if (!string.IsNullOrEmpty(fileExt))
                {
                    try
                    {
                        int result = -1;
                        switch (fileExt.ToUpper())
                        {
                            case ".HEIC":
                                {
                                    // For example, "D:\p\IMG_1.HEIC" writes "D:\p\IMG_1.jpg" next
                                    // to the source; a nonzero result is only logged.
                                    string destPath = Path.ChangeExtension(PhotoPaths[i], "jpg");
                                    result = _HeicConverter.Heic2Jpg(PhotoPaths[i], destPath, 90);
                                    if (result != 0)
                                    {
                                        _AppContext.WriteLog("PhotoConvertProcessor : HEIC Convert Failed. Error Code : {0:D}", result);
                                    }
                                }
                                break;
                            case ".MOV":
                                {
                                    long imageLength = _MediaAnalysizer.GetMediaDuration(PhotoPaths[i]);
                                    // ChangeExtension with null strips the extension, so
                                    // "D:\p\clip.MOV" writes "D:\p\clip_s.MOV", keeping the source
                                    // extension's case.
                                    string destPath = Path.ChangeExtension(PhotoPaths[i], null) + "_s" + fileExt;
                                    result = _MediaConverter.HEVC2H264(PhotoPaths[i], destPath, imageLength);
                                    if (result != 0)
                                    {
                                        _AppContext.WriteLog("PhotoConvertProcessor : HEVC Convert Failed. Error Code : {0:D}", result);
                                    }

                                }
                                break;
                            default:
                                break;
                        }
                    }
                    catch (Exception e)
                    {
                        _AppContext.WriteLog("PhotoConvertProcessor : Convert Failed. Exception : {0}", e.Message);
                    }
                }
            }

            if (iResult != 0)
            {
                OnProgressFailured(iResult, TypeOfProcessor);
            }

            OnProgressCompleted(TypeOfProcessor);

            return iResult;
        }

        public void Stop()
        {
            Interrupted = true;
        }

        #endregion

        #region Interface of IProgressor

        public void OnProgressStarted(object obj)
        {
            if (Progressor != null)
                Progressor.OnProgressStarted(TypeOfProcessor);
        }

        public void OnProgressCompleted(object obj)
        {
            if (Progressor != null)
                Progressor.OnProgressCompleted(TypeOfProcessor);
        }

        public void OnProgressUpdated(double dblProgress, ProgressMsgArgs args)
        {
            if (Progressor != null)
                Progressor.OnProgressUpdated(dblProgress, args);
        }

        public void OnProgressSucceed(object obj)
        {
            // Not Do Anything here
        }

        public void OnProgressFailured(int iError, object obj)
        {
            if (Progressor != null)
                Progressor.OnProgressFailured(iError, TypeOfProcessor);
        }

        /// <summary>
        /// The local Stop flag wins; otherwise the caller's progressor decides.
        /// </summary>
        public bool OnProgressCancelled()
        {
            bool bInterrupt = Interrupted;
            if (!bInterrupt && Progressor != null)
                bInterrupt = Progressor.OnProgressCancelled();

            return bInterrupt;
        }

        #endregion
    }
}
