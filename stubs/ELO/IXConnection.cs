// Stand-in for the ELO document server client (IndexServer). No document server can run here:
// the "archive" is a folder on this machine (ELO_ARCHIVE_DIR, else <temp>/EloArchiv), one file
// per archived object, so check-in, check-out and the connection test of the project's code run.
using System;
using System.IO;

namespace ELO.IX
{
    /// <summary>A logged-in connection to an IndexServer.</summary>
    public class IXConnection : IDisposable
    {
        private readonly string archiveDir;

        public string Url { get; private set; }
        public string User { get; private set; }
        public bool IsAlive { get; private set; }

        /// <summary>Logs in; an empty URL or user is refused as the server would.</summary>
        public IXConnection(string url, string user, string password)
        {
            if (string.IsNullOrEmpty(url))
                throw new ArgumentException("IndexServer URL is not set");
            if (string.IsNullOrEmpty(user))
                throw new UnauthorizedAccessException("Login failed: no user name");
            Url = url;
            User = user;
            archiveDir = Environment.GetEnvironmentVariable("ELO_ARCHIVE_DIR");
            if (string.IsNullOrEmpty(archiveDir))
                archiveDir = Path.Combine(Path.GetTempPath(), "EloArchiv");
            Directory.CreateDirectory(archiveDir);
            IsAlive = true;
        }

        /// <summary>Stores an object under its id (a new version replaces the old one).</summary>
        public void Checkin(Guid id, byte[] content)
        {
            CheckAlive();
            File.WriteAllBytes(PathOf(id), content);
        }

        /// <summary>Returns the stored object, or null when the archive has no such id.</summary>
        public byte[] Checkout(Guid id)
        {
            CheckAlive();
            string path = PathOf(id);
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        public void Logout()
        {
            IsAlive = false;
        }

        public void Dispose()
        {
            Logout();
        }

        private string PathOf(Guid id)
        {
            return Path.Combine(archiveDir, id.ToString("N") + ".elo");
        }

        private void CheckAlive()
        {
            if (!IsAlive)
                throw new InvalidOperationException("Connection to the IndexServer is closed");
        }
    }
}
