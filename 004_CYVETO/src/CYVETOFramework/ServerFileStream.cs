/*
 * Stream that keeps only a path, a position and the open mode locally, and performs each length
 * query, read and write through cServerFileStream_Proxy, passing the path and the current position
 * each time. The first Read or Write uses the mode given to the constructor. After that, reads use
 * Open and writes use Append, so a Create or Truncate mode takes effect only once.
 * WriteFileToClient and WriteFileToServer use this stream to copy a whole file between a local
 * FileStream and the proxy, in chunks of up to 16 MiB.
 */
using System;
using System.IO;

namespace CYVETO.CYVETOFramework {
    public class ServerFileStream : Stream {

        /// <summary>
        /// Local cursor; Seek, Read and Write move it, and it is sent to the proxy with every read
        /// and write.
        /// </summary>
        private long position;
        private string serverFilePath;
        private FileMode mode;
        private FileAccess access;
        /// <summary>
        /// Set after the first Read or Write, so later calls stop reapplying the constructor's
        /// mode.
        /// </summary>
        private bool triedReadingOrWriting = false;

        public ServerFileStream(string filePath, bool isServerPath, bool temp, FileMode mode, FileAccess access) {

            // Rejects the modes that create, truncate or append when Write access is missing; Open
            // and OpenOrCreate pass with read-only access.
            if ((access & FileAccess.Write) != FileAccess.Write &&
                (mode == FileMode.Truncate ||
                mode == FileMode.CreateNew ||
                mode == FileMode.Create ||
                mode == FileMode.Append)) {

                throw new ArgumentException("Neplatná kombinace FileMode a FileAccess");
            }

            this.mode = mode;
            this.access = access;

            // A server path is only normalised to a full path locally; any other path is resolved
            // by the proxy, with temp passed along to it.
            if (isServerPath) {

                serverFilePath = Path.GetFullPath(filePath);
            }
            else {

                serverFilePath = cServerFileStream_Proxy.GetServerFilePath(filePath, temp);
            }
        }

        public string ServerFilePath {
            get {
                return serverFilePath;
            }
        }

        public override bool CanRead {
            get {
                return (access & FileAccess.Read) == FileAccess.Read;
            }
        }

        public override bool CanSeek {
            get {
                return true;
            }
        }

        public override bool CanWrite {
            get {
                return (access & FileAccess.Write) == FileAccess.Write;
            }
        }

        public override void Flush() {
            
        }

        /// <summary>
        /// Asked of the proxy on every access, so the value reflects the file at that moment rather
        /// than a cached size.
        /// </summary>
        public override long Length {
            get {
                return cServerFileStream_Proxy.GetLength(serverFilePath);
            }
        }

        public override long Position {
            get {
                return position;
            }
            set {
                position = value;
            }
        }

        /// <summary>
        /// Only a negative result is rejected; seeking past the end is allowed. With Length 100,
        /// Seek(-30, End) gives 70 and Seek(-101, End) throws; from position 10, Seek(-10, Current)
        /// gives 0 and Seek(-11, Current) throws.
        /// </summary>
        public override long Seek(long offset, SeekOrigin origin) {

            switch (origin) {

                case SeekOrigin.Begin:
                    if (offset < 0) {
                        throw new ArgumentOutOfRangeException("offset");
                    }
                    position = offset;
                    break;

                case SeekOrigin.End:
                    long length = Length;
                    if (-offset > length) {
                        throw new ArgumentOutOfRangeException("offset");
                    }
                    position = length + offset;
                    break;

                case SeekOrigin.Current:
                    if (-offset > position) {
                        throw new ArgumentOutOfRangeException("offset");
                    }
                    position += offset;
                    break;

                default:
                    throw new ArgumentOutOfRangeException("origin");

            }

            return position;
        }

        /// <summary>
        /// Fetches up to count bytes at the current position from the proxy and copies the returned
        /// bytes into buffer at offset. The returned length, not the requested one, tells the
        /// caller how many bytes arrived, and zero ends the copy loops below.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count) {

            if (!CanRead) {
                throw new InvalidOperationException("CanRead == false");
            }

            FileMode actualMode;
            if (!triedReadingOrWriting) {
                actualMode = mode;
            } else {
                actualMode = FileMode.Open;
            }

            byte[] bytes = cServerFileStream_Proxy.Read(serverFilePath, actualMode, position, count);
            int nBytesRead = bytes.Length;
            System.Buffer.BlockCopy(bytes, 0, buffer, offset, nBytesRead);

            position += count;
            triedReadingOrWriting = true;

            return nBytesRead;
        }

        public override void Write(byte[] buffer, int offset, int count) {

            if (!CanWrite) {
                throw new InvalidOperationException("CanWrite == false");
            }

            FileMode actualMode;
            if (!triedReadingOrWriting) {
                actualMode = mode;
            } else {
                actualMode = FileMode.Append;
            }

            // The proxy takes a whole array, so a slice is copied out first: for a 10-byte buffer
            // with offset 2 and count 5, a new 5-byte array holds buffer[2] through buffer[6].
            if (offset > 0 || count < buffer.Length) {
                byte[] temp = new byte[count];
                System.Buffer.BlockCopy(buffer, offset, temp, 0, count);
                buffer = temp;
            }

            cServerFileStream_Proxy.Write(serverFilePath, actualMode, buffer, position);
            position += count;

            triedReadingOrWriting = true; 
        }

        public override void SetLength(long value) {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Copies a file reached through the proxy to a local path and returns that local full
        /// path. clientFileMode is cast straight to FileMode, so its values must line up with
        /// FileMode's.
        /// </summary>
        public static string WriteFileToClient(string serverFilePath, string clientFilePath, bool temp, global::ServerFileStreamFileMode clientFileMode) {

            ServerFileStream strSource = new ServerFileStream(serverFilePath, false, false, FileMode.Open, FileAccess.Read);

            string clientFileFullPath = null;
            // A rooted client path is used as given; a relative one is placed under the temp
            // folder or the application folder, as temp selects.
            if (Path.IsPathRooted(clientFilePath)) {
                clientFileFullPath = clientFilePath;
            }
            else {

                if (temp) {
                    clientFileFullPath = Enviroment.GetTempPath();
                }
                else {
                    clientFileFullPath = Enviroment.GetAppPath(true);
                }

                clientFileFullPath = Path.Combine(clientFileFullPath, clientFilePath);
            }

            bool doCopy = true;
            // Pro jistotu !!!
            if (!Enviroment.BezimClientServer) {
                // Outside client-server mode, both paths can name the same local file; the
                // case-insensitive comparison then skips the copy, so the target stream never
                // opens the file it is reading from.
                doCopy = string.Compare(clientFileFullPath, strSource.ServerFilePath, StringComparison.OrdinalIgnoreCase) != 0;
            }
         
            if (doCopy) {

                using (FileStream strTarget = new FileStream(clientFileFullPath, (FileMode)clientFileMode)) {

                    // The buffer is 16 MiB, or the source length if that is smaller: a 5000-byte
                    // file gets a 5000-byte buffer. Length is fetched from the proxy again for the
                    // check and for the cast.
                    int bufferSize = 16 * 1024 * 1024;
                    if (strSource.Length < bufferSize) {
                        bufferSize = (int)strSource.Length;
                    }
                    byte[] buffer = new byte[bufferSize];
                    int count;
                    while ((count = strSource.Read(buffer, 0, bufferSize)) > 0) {
                        strTarget.Write(buffer, 0, count);
                    }
                }
            }

            return clientFileFullPath;
        }

        /// <summary>
        /// Uploads a local file through the proxy and returns the server path the proxy resolved.
        /// The local file must exist; the first chunk is written with serverFileMode and the later
        /// chunks with Append.
        /// </summary>
        public static string WriteFileToServer(string serverFilePath, global::ServerFileStreamFileMode serverFileMode, string clientFileFullPath) {

            if (!File.Exists(clientFileFullPath)) {
                throw new FileNotFoundException("Nenalezen soubor " + clientFileFullPath);
            }

            ServerFileStream strTarget = new ServerFileStream(serverFilePath, false, false, (FileMode)serverFileMode, FileAccess.Write);

            bool doCopy = true;
            // Pro jistotu !!!
            if (!Enviroment.BezimClientServer) {
                doCopy = string.Compare(clientFileFullPath, strTarget.ServerFilePath, StringComparison.OrdinalIgnoreCase) != 0;
            }

            if (doCopy) {

                // Chunks are sized as in WriteFileToClient, and the loop stops when the local
                // FileStream reads zero bytes.
                using (FileStream strSource = new FileStream(clientFileFullPath, System.IO.FileMode.Open)) {

                    int bufferSize = 16 * 1024 * 1024;
                    if (strSource.Length < bufferSize) {
                        bufferSize = (int)strSource.Length;
                    }

                    byte[] buffer = new byte[bufferSize];
                    int count;
                    while ((count = strSource.Read(buffer, 0, bufferSize)) > 0) {
                        strTarget.Write(buffer, 0, count);
                    }
                }
            }

            return strTarget.ServerFilePath;
        }
    }
}
