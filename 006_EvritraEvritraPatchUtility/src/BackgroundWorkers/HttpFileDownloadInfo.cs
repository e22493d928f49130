/*
 * Holds where one downloaded file sits, the HTTP status returned for it and its last-modified
 * time. The four-argument constructor rejects a null directory or file name and a status or date
 * without a value, so an object built that way starts complete. The parameterless one leaves all
 * four fields null for the properties to fill. Afterwards the status and date setters still refuse
 * null, while the directory and file name setters accept any value.
 */
using System;
using System.Net;

namespace Evritra.EvritraPatchUtility.BackgroundWorkers
{
    class HttpFileDownloadInfo
    {
        private string m_downloadDir;

        private string m_fileName;

        private HttpStatusCode? m_httpStatusCode;

        private DateTime? m_dateLastModified;


        public HttpFileDownloadInfo()
        {
        }

        public HttpFileDownloadInfo(string downloadDir, string fileName, HttpStatusCode? httpStatusCode, DateTime? dateLastModified)
        {
            if (null == downloadDir)
            {
                throw new ArgumentNullException("downloadDir", "The parameter downloadDir is null");
            }
            if (null == fileName)
            {
                throw new ArgumentNullException("fileName", "the parameter fileName is null");
            }
            // The status and date are nullable only in type: one without a value is reported as
            // ArgumentNullException, just like a null reference.
            if (false == httpStatusCode.HasValue)
            {
                throw new ArgumentNullException("httpStatusCode", "the parameter httpStatusCode is null");
            }
            if (false == dateLastModified.HasValue)
            {
                throw new ArgumentNullException("dateLastModified", "the parameter dateLastModified is null");
            }

            m_downloadDir = downloadDir;
            m_fileName = fileName;
            m_httpStatusCode = httpStatusCode;
            m_dateLastModified = dateLastModified;
        }

        public string DownloadDir
        {
            get
            {
                return m_downloadDir;
            }
            set
            {
                m_downloadDir = value;
            }
        }

        public string FileName
        {
            get
            {
                return m_fileName;
            }
            set
            {
                m_fileName = value;
            }
        }

        public string AbsoluteFileName
        {
            get
            {
                // Joins with a single backslash and no Path.Combine normalising: "C:\dl" and
                // "a.zip" give "C:\dl\a.zip", and a directory that already ends in a backslash
                // gives a doubled one. Unset fields count as empty strings in the concatenation,
                // so a fresh object yields "\".
                return (m_downloadDir + "\\" + m_fileName);
            }
        }

        public HttpStatusCode? HttpStatus
        {
            get
            {
                return m_httpStatusCode;
            }
            set
            {
                if (false == value.HasValue)
                {
                    throw new ArgumentNullException("value", "The setter value is null");
                }
                m_httpStatusCode = value;
            }
        }

        public DateTime? DateLastModified
        {
            get
            {
                return m_dateLastModified;
            }
            set
            {
                if (false == value.HasValue)
                {
                    throw new ArgumentNullException("value", "the setter value is null");
                }
                m_dateLastModified = value;
            }
        }

    }
}
