using System;
using System.Globalization;
using Evritra.EvritraPatchUtility.GarteniaEnvironment;
using Evritra.EvritraPatchUtility.Util;
using Evritra.EvritraPatchUtility.Util.Logging;


namespace Evritra.EvritraPatchUtility.Core
{
    /// <summary>
    /// Crash information used searching the solution(patch) in the manifest file.
    /// </summary>
    /// 
    /// <remarks>
    /// When GARTENIA is invoked by WER, it will use the crash information provided by WER to search
    /// the solution(patch) in the manifest file.
    /// </remarks>
    /// 
    /// @See Evritra.EvritraPatchUtility.Core.ManifestParser.GetPatchInfo
    internal class CrashInformation
    {
        /// <summary>
        /// Keys looked up in the command-line parser. GetCrashInfoFromParameterParser passes their
        /// values in this order, and the constructor's indexes 0 to 7 rely on that order.
        /// </summary>
        private const string APPNAME = "appname";
        private const string APPVERSION = "appversion";
        private const string APPLINKDATE = "applinkdate";
        private const string MODULENAME = "modulename";
        private const string MODULEVERSION = "moduleversion";
        private const string MODULELINKDATE = "modulelinkdate";
        private const string OFFSET = "offset";
        private const string ERRORCODE = "errorcode";

        /// <summary>
        /// All eight fields hold trimmed, invariant-uppercase text, so "0x1f" is stored as "0X1F".
        /// </summary>
        private string appname;
        private string appver;
        private string applinkdate;
        private string modname;
        private string modver;
        private string modlinkdate;
        private string offset;
        private string errcode;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="info">Crash information.
        /// 
        /// This parameter is a string array which contains 
        /// application name,
        /// application version,
        /// application link date,
        /// module name,
        /// module version,
        /// module link date,
        /// crash offset,
        /// exception code.
        /// </param>
        ///
        /// <exception cref="System.ArgumentException">
        /// The format of crash information is wrong.
        /// </exception>
        public CrashInformation(string[] info)
        {
            // The length is checked first so the loop below never indexes past the array. A null
            // array fails here with NullReferenceException, not ArgumentException.
            if (info.Length != 8)
            {
                throw new ArgumentException("Crash Information is not sufficient.");
            }

            for (int i = 0; i < 8; i++)
            {
                // The message gives a zero-based index, so an empty module name reports 3.
                if (string.IsNullOrEmpty(info[i]))
                {
                    throw new ArgumentException(string.Format("Crash information sequence is appname, appver, applinkdate, modname, modver, modlinkdate, offset, errcode.\nAt least the {0}th crash information is null or empty.", i));
                }
            }

            // Uppercasing uses the invariant culture so the result does not depend on the
            // machine's locale.
            this.appname = info[0].ToUpper(CultureInfo.InvariantCulture).Trim();
            this.appver = info[1].ToUpper(CultureInfo.InvariantCulture).Trim();
            this.applinkdate = info[2].ToUpper(CultureInfo.InvariantCulture).Trim();
            this.modname = info[3].ToUpper(CultureInfo.InvariantCulture).Trim();
            this.modver = info[4].ToUpper(CultureInfo.InvariantCulture).Trim();
            this.modlinkdate = info[5].ToUpper(CultureInfo.InvariantCulture).Trim();
            this.offset = info[6].ToUpper(CultureInfo.InvariantCulture).Trim();
            this.errcode = info[7].ToUpper(CultureInfo.InvariantCulture).Trim();

            // Validate writes the specific reason to the event log. The exception thrown here
            // carries no message.
            if (false == Validate())
            {
                throw new ArgumentException();
            }

        }

        /// <summary>
        /// Get crash infomation from command line parameter parser.
        /// </summary>
        /// <param name="parser">ParameterParser</param>
        /// <returns>This function return a new CrashInformation.</returns>
        /// <see cref="Evritra.EvritraPatchUtility.Core.CrashInformation"/>
        public static CrashInformation GetCrashInfoFromParameterParser(ParameterParser parser)
        {
            // The array order must match the constructor's index order. A null or empty value
            // fails the constructor with an ArgumentException that names its index.
            return new CrashInformation(new string[] 
            { 
                parser[APPNAME] ,
                parser[APPVERSION],
                parser[APPLINKDATE],
                parser[MODULENAME],
                parser[MODULEVERSION],
                parser[MODULELINKDATE],
                parser[OFFSET],
                parser[ERRORCODE]                
            });
        }

        /// <summary>
        /// Crash information
        /// </summary>
        /// <remarks>
        /// This property return a string array which contains 
        /// application name,
        /// application version,
        /// application link date,
        /// module name,
        /// module version,
        /// module link date,
        /// crash offset,
        /// exception code.
        /// </remarks>
        public string[] CrashInfo
        {
            get
            {
                // A fresh array is built on each call, so changing it does not change this object.
                return new string[] 
                {
                    this.appname,
                    this.appver,
                    this.applinkdate,
                    this.modname,
                    this.modver,
                    this.modlinkdate,
                    this.offset,
                    this.errcode 
                };
            }
        }

        /// <summary>
        /// Return a string which represents the current object.
        /// </summary>
        /// <returns>Returns a string that represents the current object.</returns>
        ///  <remarks>
        /// This string contains 
        /// application name,
        /// application version,
        /// application link date,
        /// module name,
        /// module version,
        /// module link date,
        /// crash offset,
        /// exception code.
        /// </remarks>
        public override string ToString()
        {
            // Search puts this text into the exception it raises when no patch matches.
            return string.Format("appname = {0} : appversion = {1} : applinkdate = {2} : modulename = {3} : moduleversion = {4} : modulelinkdate = {5} : offset = {6} : errorcode = {7}",
                                    this.appname,
                                    this.appver,
                                    this.applinkdate,
                                    this.modname,
                                    this.modver,
                                    this.modlinkdate,
                                    this.offset,
                                    this.errcode);
        }

        /// <summary>
        /// Check if the crash information is valid.
        /// </summary>
        /// <returns>Return true if all crash information is valid.</returns>
        private bool Validate()
        {
            // A bare switch gives "true", which the constructor has upper-cased.
            if (this.appname == "TRUE")
            {
                EventLogger.WriteError("AppName is not provided");
                return false;
            }

            if (this.appver == "TRUE")
            {
                EventLogger.WriteError("AppVer is not provided");
                return false;
            }
            if (this.modname == "TRUE")
            {
                EventLogger.WriteError("ModName is not provided");
                return false;
            }
            if (this.modver == "TRUE")
            {
                EventLogger.WriteError("ModVer is not provided");
                return false;
            }

            // The link dates, offset and error code must be hex with a 0X prefix. The names and
            // versions get no format check.
            if (false == IsHEXString(this.applinkdate))
            {
                EventLogger.WriteError(string.Format("AppLinkDate {0} is not in valid HEX string.", this.applinkdate));
                return false;
            }

            if (false == IsHEXString(this.modlinkdate))
            {
                EventLogger.WriteError(string.Format("ModLinkDate {0} is not in valid HEX string.", this.modlinkdate));
                return false;
            }

            if (false == IsHEXString(this.offset))
            {
                EventLogger.WriteError(string.Format("Offset {0} is not in valid HEX string.", this.offset));
                return false;
            }

            if (false == IsHEXString(this.errcode))
            {
                EventLogger.WriteError(string.Format("ErrorCode {0} is not in valid HEX string.", this.errcode));
                return false;
            }


            return true;
        }

        /// <summary>
        /// Check if a string is a valid HEX expression
        /// </summary>
        /// <param name="str">The string to be checked.</param>
        /// <returns>Return true if the string is a HEX expression, otherwise return false.</returns>
        private bool IsHEXString(string str)
        {
            // Empty input, or input without the 0X prefix, returns false without writing to the
            // log.
            bool result = false;

            if (!string.IsNullOrEmpty(str))
            {
                if (str.Trim().ToUpper(CultureInfo.InvariantCulture).StartsWith("0X"))
                {
                    try
                    {
                        string hexDigits = str.Trim().ToUpper(CultureInfo.InvariantCulture).Replace("0X", "");
                        // The accepted width follows the process, not the OS. A 32-bit process
                        // accepts at most 8 hex digits and a 64-bit one at most 16. "0X8000000C"
                        // passes both, while "0X1FFFFFFFF" (9 digits) fails only in a 32-bit
                        // process.
                        if (IntPtr.Size == 4)    //32bit system
                        {
                            // The parsed value is discarded. Only whether the text parses matters.
                            int.Parse(hexDigits, System.Globalization.NumberStyles.HexNumber);
                        }
                        else                    //64bit system
                        {
                            long.Parse(hexDigits, System.Globalization.NumberStyles.HexNumber);
                        }
                        result = true;
                    }
                    catch (Exception e)
                    {
                        // Parse failures, including overflow and non-hex characters, are logged
                        // here with an example of the expected form.
                        EventLogger.WriteError(string.Format("{0} is not a valid HEX string. Error message: {1}\n A Valid HEX string looks like 0X8000000C", str, e.Message));
                        result = false;
                    }
                }
            }

            return result;
        }

    }
}
