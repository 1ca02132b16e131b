// A stand-in for TSCommon's TCPDownloader, the client that asks the vendor's update server whether a newer
// build of a product exists. That server is not part of this project and is not rebuilt: this stand-in has no
// server to ask, so every check finishes with a failure code and no update is ever offered.
using System;

namespace TSCommon
{
    public class TCPDownloader
    {
        /// <summary>ErrorCode of a check that could not reach an update server.</summary>
        private const int NoUpdateServer = -1;

        private static readonly object SyncRoot = new object();
        private static TCPDownloader instance;

        private bool canUpdate;

        private TCPDownloader()
        {
        }

        public event EventHandler<CheckFinishedEventArgs> CheckFinishedValidEvent;

        public static TCPDownloader Instance()
        {
            lock (SyncRoot)
            {
                if (instance == null)
                {
                    instance = new TCPDownloader();
                }
                return instance;
            }
        }

        /// <summary>Checks for an update of product pid; the result comes back through CheckFinishedValidEvent.</summary>
        public void CheckUpdate(string pid, UpdaterLanguage language)
        {
            canUpdate = false;
            CheckFinishedValidEvent?.Invoke(this, new CheckFinishedEventArgs(NoUpdateServer));
        }

        /// <summary>True when the last check found a newer build.</summary>
        public bool IsCanUpdate()
        {
            return canUpdate;
        }
    }
}
