using System;
using System.IO;
using System.Net;

using Evritra.EvritraPatchUtility.Exceptions;
using Evritra.EvritraPatchUtility.Util.Logging;

namespace Evritra.EvritraPatchUtility.BackgroundWorkers
{
    /// <summary>
    /// Small HTTP client for the manifest and the applicability command: a GET that saves the file
    /// under its last path segment, and a HEAD that tells whether a file is on the server. Every
    /// request carries the configured User-Agent.
    /// </summary>
    class HttpFileDownloader
    {
        private string m_userAgent;

        public HttpFileDownloader(string userAgent)
        {
            m_userAgent = userAgent;
        }

        /// <summary>
        /// Returns the status the server answered, e.g. 200, 304 or 404. Only a 200 writes the
        /// file, at AbsoluteFileName, and carries the Last-Modified date when the server sent one.
        /// createDir creates localDir when it is missing. When no answer comes at all, a
        /// ConnectionFailureException is thrown.
        /// </summary>
        public HttpFileDownloadInfo DownloadFile(Uri uri, string localDir, bool createDir)
        {
            HttpFileDownloadInfo info = new HttpFileDownloadInfo();
            info.DownloadDir = localDir;
            info.FileName = Path.GetFileName(uri.LocalPath);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.UserAgent = m_userAgent;
            HttpWebResponse response = null;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
                info.HttpStatus = response.StatusCode;
                if (HttpStatusCode.OK == response.StatusCode)
                {
                    if (createDir && !Directory.Exists(localDir))
                    {
                        Directory.CreateDirectory(localDir);
                    }
                    using (Stream responseStream = response.GetResponseStream())
                    using (FileStream fileStream = new FileStream(info.AbsoluteFileName, FileMode.Create, FileAccess.Write))
                    {
                        responseStream.CopyTo(fileStream);
                    }
                    if (!string.IsNullOrEmpty(response.Headers[HttpResponseHeader.LastModified]))
                    {
                        info.DateLastModified = response.LastModified;
                    }
                }
            }
            catch (WebException webEx)
            {
                info.HttpStatus = GetStatusOrThrow(uri, webEx);
            }
            finally
            {
                if (null != response)
                {
                    response.Close();
                }
            }
            EventLogger.WriteInfo(string.Format("GET {0} answered {1}.", uri, (int)info.HttpStatus));
            return info;
        }

        /// <summary>
        /// True only when the server answers the HEAD request with 200.
        /// </summary>
        public bool CheckFile(Uri uri)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.UserAgent = m_userAgent;
            request.Method = "HEAD";
            HttpStatusCode status;
            try
            {
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    status = response.StatusCode;
                }
            }
            catch (WebException webEx)
            {
                status = GetStatusOrThrow(uri, webEx);
            }
            EventLogger.WriteInfo(string.Format("HEAD {0} answered {1}.", uri, (int)status));
            return HttpStatusCode.OK == status;
        }

        /// <summary>
        /// An answer with an error status, such as 404, is a result. No answer is a connection
        /// failure.
        /// </summary>
        private static HttpStatusCode GetStatusOrThrow(Uri uri, WebException webEx)
        {
            HttpWebResponse errorResponse = webEx.Response as HttpWebResponse;
            if (null == errorResponse)
            {
                throw new ConnectionFailureException(string.Format("No answer from {0}: {1}", uri, webEx.Message), webEx);
            }
            HttpStatusCode status = errorResponse.StatusCode;
            errorResponse.Close();
            return status;
        }
    }
}
