/*
 * Process return codes and the small option sets used across the utility for update mode,
 * notification style, severity, how the utility was called and custom reboot behaviour.
 */
namespace Evritra.EvritraPatchUtility
{
    /// <summary>
    /// Every value is fixed explicitly, so codes stay the same if members are reordered. 6 to 8 are
    /// not assigned, and UnexpectedError is -1. Because two names alias existing values, one switch
    /// can't list both an alias and its original as case labels.
    /// </summary>
    public enum RetCode : int
    {
        Success = 0,
        UserCancel = 1,
        FailAndReportWER = 2,
        ParamsInvalid = 3,
        GarteniaDisabledByAD = 4,
        UACDenied = 5,
        FailAndSuppressWER = 9,
        SuccessAndRestartRequired = 10,
        SuccessForUpdate = 11,
        SuccessForUpdateAndRestartRequired = 12,
        SuccessForUpdateAndShutdownRequired = 13,
        SuccessForUpdateAndRestartForced = 14,
        SuccessForUpdateAndShutdownForced = 15,
        UserCancelForUpdate = 16,
        NoManifestFound = 17,
        NoUpdateFound = 18,
        ManifestDownloadFailed = 19,
        UpdateDownloadFailed = 20,
        UpdateInstallFailed = 21,
        InvokedByLimitUser = 22,
        ParamsInvalidForUpdate = 23,
        // The names the callers use for the two codes above: bad update-mode arguments, and a
        // crash-fix install whose user chose to restart now.
        InvalidIOParameter = ParamsInvalidForUpdate,
        RestartNowRequired = SuccessAndRestartRequired,
        UnexpectedError = -1,
    };

    /// <summary>
    /// ManifestParser reads severity, long-time, custom-mode and reboot data differently depending
    /// on which of these values is configured.
    /// </summary>
    enum UpdateModeEnum
    {
        WERPatch,
        UpdatePatch
    };

    enum NotificationMethodEnum
    {
        BALLOON,
        DIALOG,
        QUIET
    };

    /// <summary>
    /// ManifestParser upper-cases manifest text before parsing it into this enum and the
    /// reboot-type one, so their member names must stay upper case.
    /// </summary>
    public enum SeverityLevelEnum
    {
        CRITICAL,
        RECOMMENDED
    };

    enum CallTypeEnum
    {
        AUTO,
        MANUAL
    }

    enum RebootTypeForCustomModeEnum
    {
        NONE,
        NEEDREBOOT,
        NEEDSHUTDOWN,
        FORCEREBOOT,
        FORCESHUTDOWN
    }

}
