/*
 * Acts as the service locator for the service layer. It wraps a system context obtained with the
 * event aggregator at construction, sends its WriteLog output through that context, and hands out
 * service objects that are created on first request and cached in fields for the life of the
 * instance. Most device-related getters return null until iTunesToolInitializer has returned 0,
 * which sets the one flag they test; the converter, editor, decrypter and package getters only
 * need the system context to exist. Some getters guard creation with a single static lock shared
 * by every instance, while others create without locking. Dispose tears down the repair object,
 * device service, aggregator and system context in that order.
 */
using System;
using CYSAREX.Foundation;
using CYSAREX.Service.Restore;
using CYSAREX.Service.Device;
using CYSAREX.Service.Transfer;
using CYSAREX.Service.Database;
using CYSAREX.Service.Backup;
using CYSAREX.Service.Export;
using CYSAREX.Service.Manager;
using CYSAREX.Service.Service.Restore;
using System.Text;
using System.Reflection;
using CYSAREX.Foundation.Data.iTunes;
using CYSAREX.Foundation.Data.Contract;
using CYSAREX.Common.Helper;
using Microsoft.Win32;

namespace CYSAREX.Service
{
	public class ApplicationContext
	{
        /// <summary>
        /// Equals 100 × 1024 × 1024.
        /// </summary>
        public const long DEVICE_RESERVED_SPACE = 104857600L;

        /// <summary>
        /// Static, so one lock object is shared by every ApplicationContext instance. It guards the
        /// double-checked creation in GetDeviceService, GetAppDataRestoreService and
        /// GetAppDataRestore, and the creation in both Android getters.
        /// </summary>
        private readonly static object _DeviceServiceLock = new object();

        private IEventAggregator _EventAggregator;
		private ISystemContext _SystemContext;
		private IDeviceService _DeviceService;
		private ISystemRepair _SystemRepair;
        private IDeviceFileService _FileService;
        private IDeviceRestoreService _RestoreService;
        private ITransferService _TransferService;
        private iTunesTransfer _iTunesTransfer;
        private IBackupService _BackupService;
        private IBackupConstructService _BackupConstructService;
        private IBackupAnalysisService _BackupAnalysisService;
        private IBackupAnalysisPool _BackupAnalysisPool;
        private IBackupInfoAnalysis _BackupInfoAnalysis;
        private IDBAccessor _BackupDBAccessor;
        private IExportService _ExportService;
        private IAppDataRestoreService _AppDataRestoreService;
        private IAppDataRestore _AppDataRestore;
        private IWhatsAppSerializerToJson _WhatsAppSerializer;
        private CYSAREX.Service.Service.AndroidDevice.IAndroidDeviceService _AndroidDeviceService;
        private CYSAREX.Service.Service.Backup.IAndroidBackupAndRestoreService _AndroidBackupAndRestoreService;
        /// <summary>
        /// Set only by a successful iTunesToolInitializer and never cleared; the gated getters test
        /// it and return null while it is false.
        /// </summary>
        private bool _iTunesContextInitialized;
        /// <summary>
        /// The context subscribes itself to the aggregator, then takes the system context from
        /// SystemContextImpl.GetInstance with the same aggregator; that context is the sink for the
        /// WriteLog calls below.
        /// </summary>
        public ApplicationContext(string appName, IEventAggregator aggregator)
		{
			this.AppName = appName;
			this._EventAggregator = aggregator;
			this._EventAggregator.Subscribe(this);
			this._SystemContext = CYSAREX.Implement.SystemContextImpl.GetInstance(aggregator);
		}

        /// <summary>
        /// Runs the context's lighter initializer only; it does not set _iTunesContextInitialized,
        /// so the gated getters keep returning null after this call alone.
        /// </summary>
        public int SimplestToolInitializer()
        {
            return this._SystemContext.SimplestToolInitializer();
        }

		public int iTunesToolInitializer()
		{
            WriteLog("iTunes Context Start Init.");
            // A return of 0 counts as success; any other value is passed back unchanged and leaves
            // the flag as it was, so a failure after an earlier success does not disable the
            // getters.
            int ret = _SystemContext.iTunesToolInitializer();
            if (0 == ret)
                _iTunesContextInitialized = true;
            if (0 == ret)
                WriteLog("iTunes Context Init okkkkkkkkkk");
            else
                WriteLog($"iTunes Context Init Failed. Error : {ret}");
            return ret;
		}
		public string AppName { get; private set; }

        public CYSAREX.Foundation.Data.iTunes.iTunesVersion VersionOfComponent { get; set; }

        /// <summary>
        /// Remembers the last exception WriteExceptionLog wrote, so that repeated exceptions of the
        /// same type can be suppressed.
        /// </summary>
        private System.Exception lastEx = new System.Exception();

        /// <summary>
        /// Turns a log argument into text: null becomes "Null", a string that is empty or only
        /// whitespace becomes "String.Empty", and anything else uses ToString, even a non-string
        /// whose ToString yields whitespace.
        /// </summary>
        private string GetNullorEmptyString(object obj)
        {
            if (obj == null)
            {
                return "Null";
            }
            string strVal = obj.ToString();
            if (obj is string && string.IsNullOrWhiteSpace(strVal))
            {
                return "String.Empty";
            }
            return obj.ToString();
        }

        public void WriteExceptionLog(string exceptionTitle, System.Exception ex)
        {
            if (ex == null)
            {
                return;
            }
            // Suppression compares only the exact runtime type, not message or stack. Two
            // different IOExceptions in a row produce one log entry, while an exception of another
            // type in between lets the next one through again.
            if (lastEx.GetType() == ex.GetType())
            {
                return;
            }
            lastEx = ex;
            // The stack trace goes through GetNullorEmptyString because an exception that was
            // never thrown has a null StackTrace, which then appears as "Null".
            var smsg = $"Message:{ex.Message},\nStackTrace:{GetNullorEmptyString(ex.StackTrace)}";
            var msg = GetLogString("{0},{1}", exceptionTitle, smsg);
            // The built message is passed as the argument to "{0}" rather than as the format
            // string, so braces inside the exception text cannot break string.Format.
            this.WriteLog("{0}", msg);
        }

        public void WriteErrorLog(string format, params object[] args)
        {
            args = FormatArgs(args);
            var msg = GetLogString(format, args);
            this.WriteLog("Error:{0}", msg);
        }

        /// <summary>
        /// Rewrites the array in place, so when a caller passes its own object[] instead of
        /// separate params, that caller's elements are replaced by their log strings; a null array
        /// comes back as null.
        /// </summary>
        private object[] FormatArgs(object[] args)
        {
            if (args != null)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    var arg = args[i];
                    args[i] = GetNullorEmptyString(arg);
                }
            }
            return args;
        }

        public void WriteLog(string format, params object[] args)
		{
			// Every failure while formatting or writing is swallowed, so this overload never
			// throws to the caller; once Dispose has cleared the context, the message is dropped.
			try
			{
                args = FormatArgs(args);
                var cformat = GetLogString(format, args);
				if (null != this._SystemContext)
				{
                    this._SystemContext.WriteLog(cformat);
				}
			}
			catch
			{
			}
		}

        /// <summary>
        /// If the format does not match the arguments, for example "{1}" with one argument,
        /// string.Format throws. The fallback is then the array's own ToString, which gives its
        /// type name such as "System.Object[]" rather than the values.
        /// </summary>
        private string GetLogString(string format, params object[] args)
        {
            string msg = string.Empty;
            try
            {
                msg = string.Format(format, args);
            }
            catch (Exception)
            {
                msg = args.ToString();
            }
            return msg;
        }

		/// <summary>
		/// Dumps each public property of obj through reflection, one "Name=value" line each between
		/// braces after the full type name. A null value prints as empty, and a getter that throws
		/// contributes its exception message in place of the value. For a type N.Foo with Id 3 the
		/// text is "N.Foo:\n{\nId=3\n}\n".
		/// </summary>
		public void WriteLog(object obj)
		{
			Type type = obj.GetType();
			PropertyInfo[] properties = type.GetProperties();
			StringBuilder sb = new StringBuilder();
			sb.Append(type.ToString());
			sb.Append(":");
			sb.Append("\n{\n");
			foreach (PropertyInfo pi in properties)
			{
				try
				{
					sb.Append(pi.Name);
					sb.Append("=");
					object obj2 = pi.GetValue(obj, null);
					if (obj2 == null)
					{
						obj2 = string.Empty;
					}
					sb.Append(obj2.ToString());
				}
				catch (Exception ex)
				{
					sb.Append(ex.Message);
				}
				finally
				{
					// The newline is written in finally so that each property ends its line
					// whether or not its getter threw.
					sb.Append("\n");
				}
			}
			sb.Append("}\n");
			this._SystemContext.WriteLog(sb.ToString());
		}

		/// <summary>
		/// Disposes and forgets the repair object, so the next GetSystemRepair builds a new one if
		/// the iTunes flag is set.
		/// </summary>
		public void DisposeSystemRepair()
		{
			if (this._SystemRepair != null)
			{
				this._SystemRepair.Dispose();
				this._SystemRepair = null;
			}
		}

		/// <summary>
		/// The system context is released last, so the disposals before it run while it still
		/// exists; afterwards it is null and WriteLog(format, args) drops messages. The aggregator
		/// is unsubscribed from before it is disposed.
		/// </summary>
		public void Dispose()
		{
			this.DisposeSystemRepair();
			if (this._DeviceService != null)
			{
				this._DeviceService.Dispose();
				this._DeviceService = null;
			}
			if (null != this._EventAggregator)
			{
				this._EventAggregator.Unsubscribe(this);
				this._EventAggregator.Dispose();
				this._EventAggregator = null;
			}
			if (null != this._SystemContext)
			{
                this._SystemContext.Dispose();
				this._SystemContext = null;
			}
		}

		public IEventAggregator GetEventAggregator()
		{
			return this._EventAggregator;
		}

		public ISystemContext GetSystemContext()
		{
			return this._SystemContext;
		}

		public IDeviceFileService GetFileService()
		{
            return this._FileService;
		}

		public IDeviceService GetDeviceService()
		{
			// Double-checked creation: the unlocked test skips the lock once the service exists,
			// and the second test under the lock stops two threads that both saw null from
			// building two services.
			if (this._iTunesContextInitialized && this._DeviceService == null)
			{
                lock (ApplicationContext._DeviceServiceLock)
                {
                    if (this._DeviceService == null)
                    {
                        this._DeviceService = new DeviceService(this);
                    }
                }
			}
			return this._DeviceService;
		}

        public ISystemRepair GetSystemRepair()
        {
            // Builds the repair object only when GetDeviceManager yields a manager, which in turn
            // needs both the flag and a live system context; this path takes no lock.
            if (this._iTunesContextInitialized && this._SystemRepair == null)
            {
                IDeviceManager mgr = this.GetDeviceManager();
                if (null != mgr && null == this._SystemRepair)
                {
                    this._SystemRepair = new SystemRepair(this);
                }
            }
            return this._SystemRepair;
        }

		public IDeviceRestoreService GetDeviceRestoreService()
		{
			// Unlike GetDeviceService, this getter and the next two check and create without
			// taking the lock.
			if (this._iTunesContextInitialized && this._RestoreService == null)
			{
				this._RestoreService = new RestoreImp();
			}
			return this._RestoreService;
		}

        public ITransferService GetTransferService()
        {
            if (this._iTunesContextInitialized && this._TransferService == null)
            {
                this._TransferService = new TransferImp();
            }
            return this._TransferService;
        }

        public iTunesTransfer GetiTunesTransfer()
        {
            if (this._iTunesContextInitialized && this._iTunesTransfer == null)
            {
                this._iTunesTransfer = new iTunesTransferImpl(this);
            }
            return this._iTunesTransfer;
        }

        public IBackupService GetBackupService()
        {
            if (this._iTunesContextInitialized && this._BackupService == null)
            {
                this._BackupService = new BackupImpl(this);
            }   
            // Logs each call that ends without a service, with the flag written as 1 or 0.
            if(this._BackupService == null)
                WriteLog($"GetBackupService failedddddddddd : {(this._iTunesContextInitialized ? 1 : 0):D}");
            return this._BackupService;
        }

        public IAppDataRestoreService GetAppDataRestoreService()
        {
            if(this._iTunesContextInitialized && null == this._AppDataRestoreService)
            {
                // This getter shares the static device lock, so creating this service waits on any
                // concurrent creation in GetDeviceService or GetAppDataRestore.
                lock (ApplicationContext._DeviceServiceLock)
                {
                    if (this._AppDataRestoreService == null)
                    {
                        this._AppDataRestoreService = new AppDataRestoreImp();
                    }
                }                
            }
            return this._AppDataRestoreService;
        }

        /// <summary>
        /// The backup construct, analysis, database, export and WhatsApp getters do not depend on
        /// iTunes initialization and always return an instance.
        /// </summary>
        /// <summary>The toolkit's app-data merge engine; like the other iTunes-dependent getters, null until the
        /// iTunes context is initialised.</summary>
        public IAppDataRestore GetAppDataRestore()
        {
            if (this._iTunesContextInitialized && null == this._AppDataRestore)
            {
                lock (_DeviceServiceLock)
                {
                    // Not constructed here: the instance comes from the system context and is then
                    // cached for the life of this object.
                    if (this._AppDataRestore == null)
                        this._AppDataRestore = this._SystemContext.GetAppDataRestore();
                }
            }
            return this._AppDataRestore;
        }

        public CYSAREX.Service.Service.AndroidDevice.IAndroidDeviceService GetAndroidDeviceService()
        {
            // There is no initialization check, and the lock is taken on every call rather than
            // only the first, so both Android getters return an instance whenever asked.
            lock (_DeviceServiceLock)
            {
                if (this._AndroidDeviceService == null)
                    this._AndroidDeviceService = new CYSAREX.Service.Service.AndroidDevice.AndroidDeviceService(this);
            }
            return this._AndroidDeviceService;
        }

        public CYSAREX.Service.Service.Backup.IAndroidBackupAndRestoreService GetAndroidBackupAndRestoreService()
        {
            lock (_DeviceServiceLock)
            {
                if (this._AndroidBackupAndRestoreService == null)
                    this._AndroidBackupAndRestoreService = new CYSAREX.Service.Service.Backup.AndroidBackupAndRestoreService(this);
            }
            return this._AndroidBackupAndRestoreService;
        }

        public IBackupConstructService GetBackupConstructService()
        {
            if (this._BackupConstructService == null)
            {
                this._BackupConstructService = new BackupConstructService(this);
            }
            return this._BackupConstructService;
        }

        public IBackupAnalysisService GetBackupAnalysisService()
        {
            if (this._BackupAnalysisService == null)
            {
                this._BackupAnalysisService = new DeviceBackupService(this);
            }
            return this._BackupAnalysisService;
        }
        public IBackupAnalysisPool GetBackupAnalysisPoolImpl()
        {
            return this._BackupAnalysisPool;
        }
        public IDBAccessor GetDBAccessor()
        {
            if(this._BackupDBAccessor == null)
            {
                this._BackupDBAccessor = new DBAccessor(this);
            }
            return this._BackupDBAccessor;
        }

        public IExportService GetExportService()
        {
            if(null == this._ExportService)
            {
                this._ExportService = new ExportImp();
            }
            return this._ExportService;
        }

        public IWhatsAppSerializerToJson GetWhatsAppSerializer()
        {
            if(null == this._WhatsAppSerializer)
            {
                this._WhatsAppSerializer = new WhatsAppSerializerToJson(this);
            }
            return this._WhatsAppSerializer;
        }
		public IDeviceManager GetDeviceManager()
		{
            // Writes the two gating values to a log4net logger named "GetDeviceManager" on every
            // call, separately from the WriteLog path.
            var log = log4net.LogManager.GetLogger("GetDeviceManager");
            log.Info($"this._SystemContext:{this._SystemContext}");
            log.Info($"this._iTunesContextInitialized:{this._iTunesContextInitialized}");
            // Returns null unless the system context exists and the flag is set; the managers from
            // here down to GetLocalMediaManager follow the same rule.
            if (null != this._SystemContext && _iTunesContextInitialized)
			{
				return this._SystemContext.GetDeviceManager();
			}
			return null;
		}

		public IFileManager GetFileManager()
		{
			if (null != this._SystemContext && _iTunesContextInitialized)
			{
				return this._SystemContext.GetFileManager();
			}
			return null;
		}

		public IAppManager GetAppManager()
		{
			if (null != this._SystemContext && _iTunesContextInitialized)
			{
				return this._SystemContext.GetAppManager();
			}
			return null;
		}

        public IBookManager GetBookManager()
        {
            if (null != this._SystemContext && _iTunesContextInitialized)
            {
                return this._SystemContext.GetBookManager();
            }
            return null;
        }

        public IBookmarkManager GetBookmarkManager()
        {
            if (null != this._SystemContext && _iTunesContextInitialized)
            {
                return this._SystemContext.GetBookmarkManager();
            }
            return null;
        }

		public IContactManager GetContactManager()
		{
			if (null != this._SystemContext && _iTunesContextInitialized)
			{
				return this._SystemContext.GetContactManager();
			}
			return null;
		}

		public IPhotoManager GetPhotoManager()
		{
			if (null != this._SystemContext && _iTunesContextInitialized)
			{
				return this._SystemContext.GetPhotoManager();
			}
			return null;
		}

		public IDeviceMediaManager GetDeviceMediaManager()
		{
			if (null != this._SystemContext && _iTunesContextInitialized)
			{
				return this._SystemContext.GetDeviceMediaManager();
			}
			return null;
		}

		public ILocalMediaManager GetLocalMediaManager()
		{
			if (null != this._SystemContext && _iTunesContextInitialized)
			{
				return this._SystemContext.GetLocalMediaManager();
			}
			return null;
		}

		/// <summary>
		/// From here on, the getters skip the flag and test only that the system context exists, so
		/// they delegate even before any initializer has run. They return null themselves only when
		/// the context is null, as after Dispose.
		/// </summary>
		public IPackageManager GetPackageManager()
		{
			if (null != this._SystemContext)
			{
				return this._SystemContext.GetPackageManager();
			}
			return null;
		}

		public IMediaAnalysizer GetMediaAnalysizer()
		{
			if (null != this._SystemContext)
			{
				return this._SystemContext.GetMediaAnalysizer();
			}
			return null;
		}

		public IMediaConverter GetMediaConverter()
		{
			if (null != this._SystemContext)
			{
				return this._SystemContext.GetMediaConverter();
			}
			return null;
		}

		public IHeicConverter GetHeicConverter()
		{
			if (null != this._SystemContext)
			{
				return this._SystemContext.GetHeicConverter();
			}
			return null;
		}

		public IBackupEditor GetBackupEditer()
		{
			if (null != this._SystemContext)
			{
				return this._SystemContext.GetBackupEditor();
			}
			return null;
		}

		public IBackupEditorEx GetBackupEditerEx()
		{
			if (null != this._SystemContext)
			{
				return this._SystemContext.GetBackupEditorEx();
			}
			return null;
		}
		public iTunesBackupDecrypter GetBackupDecrypter()
		{
			if (null != this._SystemContext)
			{
				return this._SystemContext.GetBackupDecrypter();
			}
			return null;
		}
		public iTunesEnvManager GetEnvFitManager()
		{
			if (null != this._SystemContext)
			{
				return this._SystemContext.GetEnvFitManager();
			}
			return null;
		}

		[System.Runtime.InteropServices.DllImport("Kernel32.dll")]
		public static extern int FormatMessage(int flag, ref IntPtr source, int msgid, int langid, ref string buf, int size, ref IntPtr args);

		public static string GetSysErrMsg(int errCode)
		{
			IntPtr tempptr = IntPtr.Zero;
			String msg = null;
			// Asks Windows for the system message text of errCode. The flags are
			// FORMAT_MESSAGE_FROM_SYSTEM, FORMAT_MESSAGE_IGNORE_INSERTS and
			// FORMAT_MESSAGE_ALLOCATE_BUFFER, and language 0 lets the system pick. The same zero
			// pointer is passed for source and arguments, which these flags do not use.
			FormatMessage(0x1000 | 0x200 | 0x100, ref tempptr, errCode, 0, ref msg, 255, ref tempptr);
			return msg;
		}
        #region LOG

        public void Debug(object message)
        {
        }

        public void Info(object message)
        {
        }

        public void Warn(object message)
        {
        }
        public void Error(object message)
        {
        }

        public void Fatal(object message)
        {
        }

        public void Warn(object message, Exception ex)
        {
        }

        public void Error(object message, Exception ex)
        {
        }
        public void Fatal(object message, Exception ex)
        {
        }
        #endregion
    }
}
