/*
 * Downloads a file over HTTP with one reused WebClient and passes its progress and completion on
 * as this class's own events. Separately, it extracts a zip archive into a folder and raises a
 * progress event per entry. Before extracting an entry, it checks that the entry's path stays
 * inside the target folder. When Debug is true, each step is appended to a log file under the
 * application's startup folder. All events are raised with a null sender.
 */
using Ionic.Zip;
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace BRIRIVEL.Encoder
{
    /// <summary>
    /// This class manages download of file throug http and then decompress it
    /// </summary>
    public class ComponentUpdate
    {
        /// <summary>
        /// One WebClient serves every download, so CancelDownload cancels whichever download it is
        /// running.
        /// </summary>
        WebClient wc = new WebClient();
        /// <summary>
        /// Logging is on by default, and the Log folder must already exist or File.AppendAllText
        /// throws.
        /// </summary>
        public bool Debug = true;

        public event EventHandler<System.ComponentModel.AsyncCompletedEventArgs> DownloadFileCompleted;

        void OnDownloadFileCompleted(System.ComponentModel.AsyncCompletedEventArgs e)
        {
            EventHandler<System.ComponentModel.AsyncCompletedEventArgs> handler = DownloadFileCompleted;
            if (handler != null)
            {
                // The sender is null, so handlers cannot use it to reach this instance.
                handler(null, e);
            }
        }

        public event EventHandler<DownloadProgressChangedEventArgs> DownloadProgressChanged;

        void OnDownloadProgressChanged(DownloadProgressChangedEventArgs e)
        {
            EventHandler<DownloadProgressChangedEventArgs> handler = DownloadProgressChanged;
            if (handler != null)
            {
                handler(null, e);
            }
        }

        /// <summary>
        /// Before the archive is opened, both values are -1. After that, Files is the entry count
        /// and ActualFile is the number of entries extracted so far.
        /// </summary>
        public class DecompresProcessingEventArgs : EventArgs
        {
            public int Files { get; set; }
            public int ActualFile { get; set; }
        }

        public event EventHandler<DecompresProcessingEventArgs> DecompresProcessing;

        void OnDecompresProcessing(DecompresProcessingEventArgs e)
        {
            EventHandler<DecompresProcessingEventArgs> handler = DecompresProcessing;
            if (handler != null)
            {
                handler(null, e);
            }
        }

        public event EventHandler<EventArgs> DecompresFinished;

        void OnDecompresFinished(EventArgs e)
        {
            EventHandler<EventArgs> handler = DecompresFinished;
            if (handler != null)
            {
                handler(null, e);
            }
        }


        public void DownloadFile(string urlFrom, string saveTo)
        {
            
            // This sets the protocol for the whole process, so it applies to every later
            // connection, not just this download.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;


            // Removing each handler before adding it keeps it attached only once across repeated
            // calls. Removing a handler that was never attached does nothing.
            wc.DownloadProgressChanged -= Wc_DownloadProgressChanged;
            wc.DownloadFileCompleted -= Wc_DownloadFileCompleted;
            wc.DownloadProgressChanged += Wc_DownloadProgressChanged;
            wc.DownloadFileCompleted += Wc_DownloadFileCompleted;
            FlushToLog("Starting download of file: " + urlFrom);
            wc.DownloadFileAsync(new Uri(urlFrom), saveTo);
        }

        private void FlushToLog(string data)
        {
            if (Debug)
            {
                string logFile = Application.StartupPath + "\\Log\\Components.txt";
                string finalMsg = DateTime.Now.ToString() + " " + data + Environment.NewLine;
                File.AppendAllText(logFile, finalMsg);
            }
        }

        private void Wc_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // When there is no error, e.Error?.ToString() yields null, and nothing is written
            // after "Error:".
            FlushToLog("Download finished. Cancelled: " + e.Cancelled.ToString() + ", Error:" + e.Error?.ToString());
            OnDownloadFileCompleted(e);
        }

        private void Wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            OnDownloadProgressChanged(e);
        }

        public void CancelDownload()
        {
            FlushToLog("Download Cancelled by user");
            wc.CancelAsync();
        }

        public void Decompress(string extractFrom, string extractToFolder)
        {
            FlushToLog("Decompress started.");

            OnDecompresProcessing(new DecompresProcessingEventArgs() { Files = -1, ActualFile = -1 });
            using (ZipFile zip = ZipFile.Read(extractFrom))
            {
                int totalFiles = zip.Entries.Count;
                OnDecompresProcessing(new DecompresProcessingEventArgs() { Files = totalFiles, ActualFile = 0 });
                int i = 0;
                OnDecompresProcessing(new DecompresProcessingEventArgs() { Files = totalFiles, ActualFile = i });
                foreach (ZipEntry e in zip)
                {
                    // With the folder C:\App\Out, the entry "../x.txt" resolves to C:\App\x.txt,
                    // which lacks the C:\App\Out\ prefix, so extraction stops with an exception.
                    // Entries extracted before it stay on disk.
                    if (!IsInsideFolder(extractToFolder, e.FileName))
                    {
                        FlushToLog("Archive entry outside of target folder: " + e.FileName);
                        throw new IOException("Archive entry '" + e.FileName + "' points outside of the target folder.");
                    }
                    // Existing files with the same path are replaced without prompting.
                    e.Extract(extractToFolder, ExtractExistingFileAction.OverwriteSilently);
                    i++;
                    OnDecompresProcessing(new DecompresProcessingEventArgs() { Files = totalFiles, ActualFile = i });
                }

                FlushToLog("Decompress of " + totalFiles.ToString() + " files finished");
            }

            // This is reached only if every entry was extracted without an exception.
            OnDecompresFinished(new EventArgs());
        }

        private static bool IsInsideFolder(string folder, string entryName)
        {
            // A null or empty folder resolves to the current directory.
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
            // The trailing separator stops C:\Out from matching a path under C:\Output.
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            string target = Path.GetFullPath(Path.Combine(baseFull, entryName));
            // The comparison ignores case, so a prefix that differs only in letter case still
            // counts as inside.
            return target.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }
    }
}
