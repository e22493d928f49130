using System;
using System.Globalization;
using Evritra.EvritraPatchUtility.Util;
using Evritra.EvritraPatchUtility.Util.Logging;

namespace Evritra.EvritraPatchUtility.Core
{
    /// <summary>
    /// Update information used searching the solution(patch) in the manifest file.
    /// </summary>
    /// <remarks>When GARTENIA is invoked by SSU, it will use the Update information provided by SSU to search
    /// the update in the manifest file.</remarks>
    internal class UpdateInformation
    {
        /// <summary>
        /// The fields hold trimmed, invariant-uppercase values in the order maker ID, hardware ID,
        /// firmware version, data version.
        /// </summary>
        string makerid;
        string hardwareid;
        string firmwareversion;
        string dataversion;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="info">Update information.
        /// This parameter is a string array which contains maker ID, hardware ID, firmware version, data version.
        /// </param>
        /// <exception cref="System.ArgumentException">
        /// The format of Update information is wrong.
        /// </exception>
        public UpdateInformation(string[] info)
        {
            // Exactly four parts are required. GetUpdateInfoFromParameterParser passes the
            // dash-split appversion value, so the count depends on how many dashes that value had.
            if (info.Length != 4)
            {
                throw new ArgumentException("Update Information is not sufficient.");
            }

            for (int i = 0; i < 4; i++)
            {
                // The message gives a zero-based index, so an empty hardware ID reports 1.
                if (string.IsNullOrEmpty(info[i]))
                {
                    throw new ArgumentException(string.Format("Update information sequence is Maker ID, Hardware ID, Firmware Version, Data Version.\nAt least the {0}th update information is null or empty.", i));
                }
            }

            this.makerid = info[0].ToUpper(CultureInfo.InvariantCulture).Trim();
            this.hardwareid = info[1].ToUpper(CultureInfo.InvariantCulture).Trim();
            this.firmwareversion = info[2].ToUpper(CultureInfo.InvariantCulture).Trim();
            this.dataversion = info[3].ToUpper(CultureInfo.InvariantCulture).Trim();

            // Validate writes the reason to the event log. The exception carries no message.
            if (false == Validate())
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Get update infomation from command line parameter parser.
        /// </summary>
        /// <param name="parser">ParameterParser</param>
        /// <returns>This function return a new UpdateInformation.</returns>
        /// <see cref="Evritra.EvritraPatchUtility.Core.UpdateInformation"/>
        public static UpdateInformation GetUpdateInfoFromParameterParser(ParameterParser parser)
        {
            // One "appversion" value carries all four fields separated by '-'. "ab-12-3-4" gives
            // four parts. "ab-12-3-4-5" gives five parts and "ab--3-4" has an empty second part,
            // and both make the constructor throw.
            return new UpdateInformation(parser["appversion"].Split(new Char[] { '-' }));
        }


        /// <summary>
        /// Update information
        /// </summary>
        /// <remarks>
        /// This property return a string array which contains 
        /// maker ID,
        /// hardware ID,
        /// firmware version,
        /// data version.
        /// </remarks>
        public string[] UpdateInfo
        {
            get
            {
                // A new array is built per call, so editing it leaves this object unchanged.
                return new string[]
                {
                    this.makerid,
                    this.hardwareid,
                    this.firmwareversion,
                    this.dataversion
                };
            }
        }

        /// <summary>
        /// Return a string which represents the current object.
        /// </summary>
        /// <returns>Returns a string that represents the current object.</returns>
        /// <remarks>
        /// This string contains 
        /// maker ID,
        /// hardware ID,
        /// firmware version,
        /// data version.
        /// </remarks>
        public override string ToString()
        {
            // The fields are joined with '-' in the same order the parser splits them, so " ab-12
            // -3-4" reads back as "AB-12-3-4".
            return this.makerid + "-" + this.hardwareid + "-" + this.firmwareversion + "-" + this.dataversion;
        }

        /// <summary>
        /// Check if the update information is valid.
        /// </summary>
        /// <returns>Return true if all update information is valid.</returns>
        private bool Validate()
        {
            if (this.makerid == "TRUE")
            {
                EventLogger.WriteError("makerid is not provided");
                return false;
            }

            if (this.hardwareid == "TRUE")
            {
                EventLogger.WriteError("hardwareid is not provided");
                return false;
            }
            if (this.firmwareversion == "TRUE")
            {
                EventLogger.WriteError("firmwareversion is not provided");
                return false;
            }
            if (this.dataversion == "TRUE")
            {
                EventLogger.WriteError("dataversion is not provided");
                return false;
            }


            return true;
        }


    }
}
