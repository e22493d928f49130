/*
 * Copies one remote file to a local path over an HTTP request, optionally reporting progress
 * through a BackgroundWorker and stopping when it asks to cancel. Download first checks the two
 * paths and creates the local folder, then gets the response and has WriteToFile stream the body
 * to disk in 4096-byte chunks. Progress is passed back to the caller through ref parameters as the
 * chunks arrive. Failures are logged and give false rather than throwing.
 */
using System;
using System.IO;
using System.Net;
using System.ComponentModel;

using Evritra.EvritraPatchUtility.Util.Logging;

namespace Evritra.EvritraPatchUtility.Engine
{
    class PatchDownloader
    {
        /// <summary>
        /// Chunk size for each read from the response and each write to the file.
        /// </summary>
        const int BUFSIZE = 4096;
        string m_ServerPath;           // from
        string m_LocalPath;            // to

        BackgroundWorker bWorker = null;

        public PatchDownloader(string serverPath, string localPath, BackgroundWorker bgw)
        {
            m_ServerPath = serverPath;
            m_LocalPath = localPath;
            bWorker = bgw;
        }

        /// <summary>
        /// Returns true only when the bytes written equal totalSize. totalSize is overwritten only
        /// when the server sends a positive Content-Length. downloadedBytes and counter add to
        /// whatever the caller passed in, so they must start at zero. Example: a Content-Length of
        /// 10000 read to the end gives 10000 == 10000 and true. A cancelled transfer, or an unknown
        /// length with totalSize left at 0, gives false.
        /// </summary>
        public bool Download(ref long totalSize, ref long downloadedBytes, ref int counter, ref bool bDownloading, System.ComponentModel.DoWorkEventArgs e)
        {
            if (!ValidateDownloadParameters(m_ServerPath, m_LocalPath))
            {
                EventLogger.WriteError(@"Server path or local path is not valid.");
                return false;
            }

            bool downLoadComplete = false;
            HttpWebRequest myHttpWebRequest = null;
            HttpWebResponse myHttpWebResponse = null;
            Stream responseStream = null;
            try
            {
                myHttpWebRequest = (HttpWebRequest)WebRequest.Create(m_ServerPath);

                myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse();
                
                // Notify it is downloading
                bDownloading = true;
                if (myHttpWebResponse.ContentLength > 0)
                {
                    totalSize = myHttpWebResponse.ContentLength;
                }
                
                responseStream = myHttpWebResponse.GetResponseStream();
                // Runs in the calling thread until the body ends or cancellation is seen.
                WriteToFile(m_LocalPath, responseStream, totalSize, ref downloadedBytes, ref counter);
                
                if (totalSize == downloadedBytes)
                {                    
                    downLoadComplete = true;
                }
            }
            catch (WebException webEx)
            {
                EventLogger.WriteException(string.Format("WebException occurred when getting response, error message: {0}", webEx.Message));
                return false;
            }
            catch (Exception ex)
            {
                EventLogger.WriteException(string.Format("Exception occurred when getting web response. Error message: {0}", ex.Message));
                return false;
            }
            finally
            {                
                // Closing the response in finally also runs on the early error returns.
                if (null != myHttpWebResponse)
                {
                    myHttpWebResponse.Close();
                }
            }

            return downLoadComplete;
        }

        private static bool IsValidUri(string uri)
        {
            Uri tempUri;
            // Only absolute URIs pass; "patch.cab" or "files/patch.cab" fail.
            return Uri.TryCreate(uri, UriKind.Absolute, out tempUri);
        }

        /// <summary>
        /// Returns false after logging for null or empty paths or a non-absolute server URI.
        /// Otherwise it creates the local file's folder when it is missing; a bare file name such
        /// as "patch.cab" has no folder part, so nothing is created.
        /// </summary>
        private static bool ValidateDownloadParameters(string serverPath, string localPath)
        {
            bool parameterValid = false;
            if (string.IsNullOrEmpty(serverPath) || string.IsNullOrEmpty(localPath))
            {
                EventLogger.WriteError(@"ServerPath or LocalPath is null or empty.");
            }
            else if (!IsValidUri(serverPath))
            {
                EventLogger.WriteError(string.Format(@"ServerPath {0} is not a well-formed Uri string.", serverPath));
            }
            else
            {
                try
                {
                    string localDir = Path.GetDirectoryName(localPath);
                    if (localDir != String.Empty && !Directory.Exists(localDir))
                    {
                        Directory.CreateDirectory(localDir);
                    }

                    parameterValid = true;
                }
                catch (ArgumentException aEx)
                {
                    EventLogger.WriteException(string.Format(@"Exception occurred when validating serverpath and localpath, error message: {0}", aEx.Message));
                }
                catch (Exception ex)
                {
                    EventLogger.WriteException(string.Format(@"Exception occurred when validating serverpath and localpath, error message: {0}", ex.Message));
                }
            }

            return parameterValid;            
        }
        
        /// <summary>
        /// FileMode.Create truncates any existing file. Cancellation is checked after each read and
        /// before writing it, so the chunk just read is dropped and the file stays short. The
        /// progress percentage multiplies before dividing: 8192 of 10000 bytes gives 81. No report
        /// is made once downloadedBytes reaches totalSize, so 100 is never sent from here, and a
        /// totalSize of 0 never reaches the division.
        /// </summary>
        private void WriteToFile(string localFile, Stream responseStream, long totalSize, ref long downloadedBytes, ref int counter)
        {  
            using (FileStream fileStream = new FileStream(localFile, FileMode.Create, FileAccess.Write))
            {
                byte[] byteBuffer = new byte[BUFSIZE];
                int bytesRead = responseStream.Read(byteBuffer, 0, BUFSIZE);
                while (bytesRead > 0)
                {
                    if (null != bWorker && bWorker.CancellationPending)
                    {
                        break;
                    }

                    fileStream.Write(byteBuffer, 0, bytesRead);
                    downloadedBytes += bytesRead;
                    if (downloadedBytes < totalSize)
                    {
                        if (null != bWorker)
                        {
                            bWorker.ReportProgress((int)(100 * downloadedBytes / totalSize));
                        }
                    }

                    // Counts chunks written, one per loop pass.
                    counter++;
                    bytesRead = responseStream.Read(byteBuffer, 0, BUFSIZE);
                }
            }            
        }
    }
}
