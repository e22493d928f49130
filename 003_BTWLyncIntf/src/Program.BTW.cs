using System;
using System.Windows.Forms;
using Microsoft.Exchange.WebServices.Data;

namespace BTWLyncIntf
{
    /// <summary>
    /// The headset's call-hold (CHLD) codes, as SetCallHold passes them.
    /// </summary>
    enum BtwChildEvent
    {
        ChildEventCode0 = 0,    // release all held calls
        ChildEventCode1 = 1,    // release the active calls, accept the held or waiting call
        ChildEventCode2 = 2,    // hold the active calls, accept the held or waiting call
        ChildEventCode3 = 3,    // add the held call to the conversation
        ChildEventCode4 = 4     // join the two calls and leave (transfer)
    }

    static partial class Program
    {
        /// <summary>
        /// Creates the stack server's headset object and subscribes the handlers of its 15
        /// requests.
        /// </summary>
        static void SetupBTW()
        {
            btw = new BTSTACKSERVERLib.BtwHeadsetIfClass();
            btw.add_AcceptPhone(new BTSTACKSERVERLib._IBtwHeadsetIfEvents_AcceptPhoneEventHandler(OnAcceptPhone));
            btw.add_SetAudioRouting(new BTSTACKSERVERLib._IBtwHeadsetIfEvents_SetAudioRoutingEventHandler(OnSetAudioRouting));
            btw.add_Call(new BTSTACKSERVERLib._IBtwHeadsetIfEvents_CallEventHandler(OnCall));
            btw.add_DisconnectAllCalls(new BTSTACKSERVERLib._IBtwHeadsetIfEvents_DisconnectAllCallsEventHandler(OnDisconnectAllCalls));
            btw.add_SendDTMF(new BTSTACKSERVERLib._IBtwHeadsetIfEvents_SendDTMFEventHandler(OnSendDTMF));
            btw.add_SetCallHold(new BTSTACKSERVERLib._IBtwHeadsetIfEvents_SetCallHoldEventHandler(OnSetCallHold));
            btw.add_GetSubscriberNumber(new BTSTACKSERVERLib._IBtwHeadsetIfEvents_GetSubscriberNumberEventHandler(OnGetSubscriberNumber));
            btw.add_GetNetStatus(new BTSTACKSERVERLib._IBtwHeadsetIfEvents_GetNetStatusEventHandler(OnGetNetworkStatus));
            btw.add_HeadsetConnectionStateChanged(new BTSTACKSERVERLib._IBtwHeadsetIfEvents_HeadsetConnectionStateChangedEventHandler(OnHSConnChanged));
            btw.add_GetCurrentCalls(new BTSTACKSERVERLib._IBtwHeadsetIfEvents_GetCurrentCallsEventHandler(OnGetCurrentCalls));
            btw.add_GetNetworkOperator(new BTSTACKSERVERLib._IBtwHeadsetIfEvents_GetNetworkOperatorEventHandler(OnGetNetworkOperator));
            btw.add_GetPhoneBookCount(new BTSTACKSERVERLib._IBtwHeadsetIfEvents_GetPhoneBookCountEventHandler(OnGetPhoneBookCount));
            btw.add_GetPhoneBookContacts(new BTSTACKSERVERLib._IBtwHeadsetIfEvents_GetPhoneBookContactsEventHandler(OnGetPhoneBookContacts));
            btw.add_GetPhoneBookSpeedDials(new BTSTACKSERVERLib._IBtwHeadsetIfEvents_GetPhoneBookSpeedDialsEventHandler(OnGetPhoneBookSpeedDials));
            btw.add_GetPhoneBookLogs(new BTSTACKSERVERLib._IBtwHeadsetIfEvents_GetPhoneBookLogsEventHandler(OnGetPhoneBookLogs));
        }

        /// <summary>
        /// The Lync client ended: the headset loses the network and its calls, and the bridge
        /// ends as it does when the stack server exits.
        /// </summary>
        static void OnLyncExited(object sender, EventArgs e)
        {
            ODS("OnLyncExited(...)");
            g_bLyncAppRunning = false;
            OnClientSignOut();
            g_LC = null;
            Application.Exit();
        }

        /// <summary>
        /// Searches the whole mailbox, a page at a time from offset, for the voice folder whose
        /// display name ends in "." + folderName, such as Microsoft.OCS.Voice.Local.Missed
        /// Conversations for "Missed Conversations". Returns its unique id, or "" when there is
        /// none.
        /// </summary>
        static string FindFolderByName(string folderName, int offset)
        {
            int pageSize = 100;
            FolderView view = new FolderView(pageSize, offset);
            view.Traversal = FolderTraversal.Deep;

            FindFoldersResults findResults = service.FindFolders(WellKnownFolderName.MsgFolderRoot,
                new SearchFilter.ContainsSubstring(FolderSchema.DisplayName, folderName), view);
            foreach (Folder folder in findResults)
            {
                if (folder.DisplayName.EndsWith("." + folderName))
                {
                    ODS("FindFolderByName() found " + folder.DisplayName);
                    return folder.Id.UniqueId;
                }
            }
            if (findResults.MoreAvailable)
                return FindFolderByName(folderName, offset + pageSize);

            ODS("FindFolderByName() - no folder for " + folderName);
            return "";
        }

        /// <summary>
        /// Hands the Exchange Web Services trace to ODS.
        /// </summary>
        class TraceListener : ITraceListener
        {
            public void Trace(string traceType, string traceMessage)
            {
                ODS("EWS " + traceType + ": " + traceMessage);
            }
        }
    }
}
