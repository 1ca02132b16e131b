// The part of JobHelper (NamedPipes/JobHelper.cs, partial) that makes its job; the project's file that held it is missing.
using System;
using CYSAREX.Foundation.Helper;

namespace CYSAREX.Service.NamedPipes
{
    public partial class JobHelper
    {
        /// <summary>Makes the job the helper processes are put in (AddProcess); Dispose ends them with it.</summary>
        public bool CreateJob()
        {
            if (_hProcess == IntPtr.Zero) _hProcess = Win32Helper.CreateJobObject();
            return _hProcess != IntPtr.Zero;
        }
    }
}

namespace CYSAREX.Service.NamedPipes
{
    /// <summary>State the pipe clients share: the device the host made active, which
    /// NamedPipeTSFoundationManager.SetActiveDevice sends in place of its argument (null until the host sets it).
    /// Written from that caller; the project's file that held it is missing.</summary>
    public class NamedPipeTSFoundation
    {
        public static NamedPipeTSFoundation Instance { get; } = new NamedPipeTSFoundation();

        public IDeviceContext ActiveDevice { get; set; }
    }
}
