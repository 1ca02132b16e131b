using System;

namespace CYSAREX.RMT.Base
{
    /// <summary>The server's running state as the BLL parts' AssemblyStart listen for it (Running false: it stopped).</summary>
    public class ServerStatusEventArgs : EventArgs
    {
        public ServerStatusEventArgs(bool running) { Running = running; }
        public bool Running { get; private set; }
    }

    public delegate void ServerStatusEventHandler(object sender, ServerStatusEventArgs e);

    /// <summary>Where the parts subscribe to the server's running-state changes.</summary>
    public static class ServerStatus
    {
        public static event ServerStatusEventHandler ServerStatusChanged;
    }
}
