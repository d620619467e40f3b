using System;
using System.Text;
using System.IO.Compression;
using IO = System.IO;

namespace belnofen.rgp30.RGPArchive
{
    /// <summary>
    /// Wraps zip creation and extraction so that, between calls, the archive file stays open
    /// read-only with FileShare.None, keeping other processes from opening it until Dispose
    /// releases it.
    /// </summary>
    public class Archiver : IDisposable
    {
        /// <summary>
        /// Stream that holds the current archive; null when no file is held.
        /// </summary>
        IO.FileStream _fs = null;

        public bool Compress(IO.DirectoryInfo diSrc, string pathDst, bool IsComp)
        {
            bool result = false;
            // Releases the hold first, since the held stream would block deleting and rewriting
            // the target.
            Unlock(pathDst);

            try
            {
                IO.FileInfo fiRGA = new IO.FileInfo(pathDst);
                // CreateFromDirectory fails if the destination exists, so an existing archive is
                // deleted first, along with any matching .bak file beside it.
                if (fiRGA.Exists)
                {
                    try
                    {
                        IO.FileInfo fiBak = new IO.FileInfo(fiRGA.FullName + ".bak");
                        if (fiBak.Exists) { fiBak.Delete(); }
                        fiRGA.Delete();
                    }
                    catch { result = false; }
                }

                if (IsComp)
                {
                    // Passing false for includeBaseDirectory puts the folder's contents at the
                    // archive root, with entry names encoded as UTF-8.
                    IO.Compression.ZipFile.CreateFromDirectory(diSrc.FullName, pathDst, IO.Compression.CompressionLevel.Fastest, false, Encoding.UTF8);
                }
                else
                {
                    IO.Compression.ZipFile.CreateFromDirectory(diSrc.FullName, pathDst, IO.Compression.CompressionLevel.NoCompression, false, Encoding.UTF8);
                }

                result = true;
            }
            catch
            {
                result = false;
            }

            // Runs after success and failure alike, taking the hold again on whatever file now
            // exists at the path.
            Lock(pathDst);
            return result;
        }

        public bool Extract(IO.FileInfo fiSrc, string pathDst)
        {
            bool result = false;
            Unlock(fiSrc.FullName);

            try
            {
                // Opening without sharing keeps the archive from changing while it is read.
                _fs = new IO.FileStream(fiSrc.FullName, IO.FileMode.Open, IO.FileAccess.Read, IO.FileShare.None);
                using (IO.Compression.ZipArchive archive = new IO.Compression.ZipArchive(_fs, IO.Compression.ZipArchiveMode.Read))
                {
                    // This overload throws if an entry's target file already exists, and Extract
                    // then returns false.
                    archive.ExtractToDirectory(pathDst);
                }

                result = true;
            }
            catch
            {
                result = false;
            }

            Lock(fiSrc.FullName);
            return result;
        }

        #region IDisposable Members

        /// <summary>
        /// Lock and Unlock also call this; disposal errors are swallowed and the field is cleared,
        /// so repeated calls do nothing further.
        /// </summary>
        public void Dispose()
        {
            if (_fs != null)
            {
                try { _fs.Dispose(); }
                catch { }
                _fs = null;
            }
        }
        #endregion

        void Lock(string path)
        {
            Dispose();
            // Reopening with FileShare.None keeps the archive held between calls. If the file is
            // missing, for example after a failed Compress, the archive is simply left unheld.
            try { _fs = new IO.FileStream(path, IO.FileMode.Open, IO.FileAccess.Read, IO.FileShare.None); }
            catch { _fs = null; }
        }

        void Unlock(string path)
        {
            Dispose();
        }
    }
}
