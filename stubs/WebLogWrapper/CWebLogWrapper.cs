// A stand-in for WebLogWrapper's CWebLogWrapper, the client that identifies this install to the vendor's
// weblog/analytics service and reports events to it. That service is not part of this project and is not
// rebuilt: the install's user id is a GUID kept in a file under the user's application data, and each report is
// appended, one tab-separated line, to weblog.txt beside it instead of being sent.
using System;
using System.IO;

namespace WebLogWrapper
{
    public class CWebLogWrapper : IDisposable
    {
        private static readonly object _lock = new object();
        private static CWebLogWrapper _instance;
        private readonly string _dir;

        private CWebLogWrapper()
        {
            _dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WebLogWrapper");
        }

        public static CWebLogWrapper GetInstance()
        {
            lock (_lock)
            {
                return _instance ?? (_instance = new CWebLogWrapper());
            }
        }

        /// <summary>The install's id: made on first use, the same afterwards.</summary>
        public string GetUserGuid()
        {
            lock (_lock)
            {
                string file = Path.Combine(_dir, "user.id");
                if (File.Exists(file)) return File.ReadAllText(file).Trim();
                Directory.CreateDirectory(_dir);
                string id = Guid.NewGuid().ToString("D");
                File.WriteAllText(file, id);
                return id;
            }
        }

        /// <summary>No account signs in through this stand-in: the user is known by the install's id.</summary>
        public string GetUserID()
        {
            return GetUserGuid();
        }

        public void GAReport(string followId, string productName, string version, string category, string action, string label, string dimension)
        {
            lock (_lock)
            {
                Directory.CreateDirectory(_dir);
                File.AppendAllText(Path.Combine(_dir, "weblog.txt"),
                    string.Join("\t", DateTime.UtcNow.ToString("o"), followId, productName, version, category, action, label, dimension) + Environment.NewLine);
            }
        }

        public void Dispose()
        {
            lock (_lock)
            {
                if (_instance == this) _instance = null;
            }
        }
    }
}
