using System;

using Evritra.EvritraPatchUtility.Gui.FlowScreens;

namespace Evritra.EvritraPatchUtility
{
    /// <summary>
    /// Creates all eight flow screens once and hands out the same instances on every lookup.
    /// </summary>
    internal class ChildFormCollection
    {
        private ChildFormBase[] childForms;
        private PreNotificationForm form1;
        private SearchingPatchForm form2;
        private NotificationForm form3;
        private DownloadPatchForm form4;
        private InstallPatchForm form5;
        private ResultSuccessForm form6;
        private ResultFailForm form7;
        private ResultFailFormForUpdate form8;

        public ChildFormCollection()
        {
            form1 = new PreNotificationForm();
            form2 = new SearchingPatchForm();
            form3 = new NotificationForm();
            form4 = new DownloadPatchForm();
            form5 = new InstallPatchForm();
            form6 = new ResultSuccessForm();
            form7 = new ResultFailForm();
            form8 = new ResultFailFormForUpdate();

            childForms = new ChildFormBase[] { form1, form2, form3, form4, form5, form6, form7, form8 };
        }

        public ChildFormBase this[string name]
        {
            get
            {
                ChildFormBase retChildForm = null;
                // Lookup ignores case and surrounding spaces. Unknown names return null, and a
                // null name throws.
                switch (name.Trim().ToUpper())
                {
                    case "PRENOTIFICATION":
                        retChildForm = form1;
                        break;

                    case "SEARCH":
                        retChildForm = form2;
                        break;

                    case "NOTIFICATION":
                        retChildForm = form3;
                        break;

                    case "DOWNLOAD":
                        retChildForm = form4;
                        break;

                    case "INSTALL":
                        retChildForm = form5;
                        break;

                    case "RESULTSUCCESS":
                        retChildForm = form6;
                        break;

                    case "RESULTFAIL":
                        retChildForm = form7;
                        break;

                    case "RESULTFAILFORUPDATE":
                        retChildForm = form8;
                        break;

                    default:
                        break;
                }

                return retChildForm;
            }
        }
    }
}
