/*
 * Keeps the current crash, update and patch information in static properties, so one part of the
 * application can store an object and a later step can read it back; SearchingPatchForm reads
 * CrashInformation or UpdateInformation from here.
 */
namespace Evritra.EvritraPatchUtility.Core
{
    /// <summary>
    /// Provides shared information across application.
    /// </summary>
    internal static class WorkObject
    {
        /// <summary>
        /// Plain static fields with no locking or defaults: each property reads null until some
        /// code assigns it.
        /// </summary>
        private static CrashInformation crashInformation;

        internal static CrashInformation CrashInformation
        {
            get { return crashInformation; }
            set { crashInformation = value; }
        }

        private static UpdateInformation updateInformation;

        internal static UpdateInformation UpdateInformation
        {
            get { return updateInformation; }
            set { updateInformation = value; }
        }

        private static PatchInfo patchInfo;

        internal static PatchInfo PatchInfo
        {
            get { return patchInfo; }
            set { patchInfo = value; }
        }

    }
}
