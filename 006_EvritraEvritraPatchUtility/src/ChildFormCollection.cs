/*
 * Builds one instance of each of the eight flow-screen forms when the collection is created and
 * hands them out by a short text key. Repeated lookups with the same key therefore return the same
 * form object, so state left on a form is still there the next time that screen is fetched. Keys
 * are trimmed and upper-cased before matching. An unknown key gives null instead of an exception.
 */
using System;

using Evritra.EvritraPatchUtility.Gui.FlowScreens;

namespace Evritra.EvritraPatchUtility
{
    internal class ChildFormCollection
    {
        private ChildFormBase[] childForms;
        private PreNotificationForm preNotificationForm;
        private SearchingPatchForm searchingPatchForm;
        private NotificationForm notificationForm;
        private DownloadPatchForm downloadPatchForm;
        private InstallPatchForm installPatchForm;
        private ResultSuccessForm resultSuccessForm;
        private ResultFailForm resultFailForm;
        private ResultFailFormForUpdate resultFailFormForUpdate;

        public ChildFormCollection()
        {
            preNotificationForm = new PreNotificationForm();
            searchingPatchForm = new SearchingPatchForm();
            notificationForm = new NotificationForm();
            downloadPatchForm = new DownloadPatchForm();
            installPatchForm = new InstallPatchForm();
            resultSuccessForm = new ResultSuccessForm();
            resultFailForm = new ResultFailForm();
            resultFailFormForUpdate = new ResultFailFormForUpdate();

            // The array and the named fields refer to the same eight objects; the array only
            // groups them under the base type.
            childForms = new ChildFormBase[] { preNotificationForm, searchingPatchForm, notificationForm, downloadPatchForm,
                installPatchForm, resultSuccessForm, resultFailForm, resultFailFormForUpdate };
        }

        /// <summary>
        /// Maps keys such as "download", " Install " or "ResultFailForUpdate" to their form. Any
        /// other key gives null, so callers must check the result.
        /// </summary>
        public ChildFormBase this[string name]
        {
            get
            {
                ChildFormBase retChildForm = null;
                // Trimming and upper-casing make " search" and "SEARCH" land on the same case. A
                // null name throws NullReferenceException here rather than returning null.
                switch (name.Trim().ToUpper())
                {
                    case "PRENOTIFICATION":
                        retChildForm = preNotificationForm;
                        break;

                    case "SEARCH":
                        retChildForm = searchingPatchForm;
                        break;

                    case "NOTIFICATION":
                        retChildForm = notificationForm;
                        break;

                    case "DOWNLOAD":
                        retChildForm = downloadPatchForm;
                        break;

                    case "INSTALL":
                        retChildForm = installPatchForm;
                        break;

                    case "RESULTSUCCESS":
                        retChildForm = resultSuccessForm;
                        break;

                    case "RESULTFAIL":
                        retChildForm = resultFailForm;
                        break;

                    case "RESULTFAILFORUPDATE":
                        retChildForm = resultFailFormForUpdate;
                        break;

                    default:
                        break;
                }

                return retChildForm;
            }
        }
    }
}
