/*
 * Connects a running Lync client to a headset interface object, btw. Main checks that no other
 * copy is running and that the BTStackServer and communicator processes exist. InitializeLyncIf
 * then gets the client, reads a registry trace switch, hooks the client and conversation events,
 * sets up Exchange Web Services and calls SetupBTW before Main enters a message loop. Public On*
 * handlers answer headset requests by walking the client's conversations to answer, end, hold,
 * merge or dial calls, or by counting contacts and Exchange call-log items; slower work runs on
 * delegate pool threads. Lync events report back through btw.PhoneCallStatus and
 * UpdateNumberCallsChanged, and state is shared through static fields such as g_LC, btw,
 * g_szToCallUri and g_fRedialing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.Lync.Model;
using Microsoft.Lync.Model.Conversation;
using Microsoft.Lync.Model.Conversation.AudioVideo;
using Microsoft.Lync.Model.Extensibility;
using Microsoft.Lync.Model.Group;
using Microsoft.Lync.Model.Device;
using Microsoft.Exchange.WebServices.Data;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using System.Globalization;
using System.DirectoryServices;
using System.Net.Security;
using Microsoft.Win32;
using Contact = Microsoft.Lync.Model.Contact;
using Conversation = Microsoft.Lync.Model.Conversation.Conversation;
using SortDirection = Microsoft.Exchange.WebServices.Data.SortDirection;
namespace BTWLyncIntf
{
    static partial class Program
    {
        /// <summary>
        /// GetProcessesByName takes the name without the .exe extension, so IsLyncAppRunning and
        /// IsStackServerRunning pass these bare names.
        /// </summary>
        const string LYNC_PROCESS_NAME = "communicator";
        const string BTSTACKSERVER_PROCESS_NAME = "BTStackServer";
        const string LYNC_MODULE_NAME = "communicator.exe";
        /// <summary>
        /// OnGetNetworkOperator returns this whatever the client's sign-in state.
        /// </summary>
        const string NETWORK_OPERATOR_NAME = "Microsoft Lync";
        /// <summary>
        /// SetupEWS passes these display names to FindFolderByName; FindItems and
        /// GetLastDialedContact search the folder id strings it returns, not these names.
        /// </summary>
        const string MISSED_CONVERSATIONS_FOLDER = "Missed Conversations";
        const string CONVERSATION_HISTORY_FOLDER = "Conversation History";

        /// <summary>
        /// SetupBTW assigns this as the last step of InitializeLyncIf, after the Lync event
        /// handlers are already hooked. OnClientStateChanged and OnClientSignOut test it for null
        /// before use.
        /// </summary>
        static BTSTACKSERVERLib.BtwHeadsetIfClass btw = null;
        /// <summary>
        /// Holds the client from LyncClient.GetClient. InitLync may replace it while the client
        /// state is Invalid, and OnStackServerExited clears it just before the process exits.
        /// </summary>
        static LyncClient g_LC = null;
        /// <summary>
        /// InitializeLyncIf sets this true only after all of its steps succeed, and OnClientSignOut
        /// clears it. do_query does nothing while it is false.
        /// </summary>
        static bool g_bLyncRunning = false;
        /// <summary>
        /// ODS writes to Trace only while this is true. It starts false and InitLync sets it from
        /// the debug registry value, so messages logged before that point are dropped.
        /// </summary>
        static bool g_bTrace = false;
        /// <summary>
        /// OnCall sets this when it is given no contact and falls back to the last dialed one. It
        /// stays set until the next OnCall and selects the redial status codes in the call status
        /// handlers.
        /// </summary>
        static bool g_fRedialing = false;
        /// <summary>
        /// IsLyncAppRunning writes the result of its process search here.
        /// </summary>
        static bool g_bLyncAppRunning = false;
        /// <summary>
        /// The value is in milliseconds: 60 * 1000 = 60,000, so GetAudioLogs waits at most 60
        /// seconds for an Exchange query before returning 0.
        /// </summary>
        static int MAX_EWS_REQUEST_TIMEOUT = 60 * 1000;

        /// <summary>
        /// These are bit flags tested with (type &amp; flag) == flag, so one request may combine
        /// them. Speed dial is only ever compared for exact equality.
        /// </summary>
        static int BTW_PBTYPE_CONTACTS = 0x0001;          // Phone Call
        static int BTW_PBTYPE_MISSED_CALLS = 0x0002;          // Phone Call
        static int BTW_PBTYPE_INCOMING_CALLS = 0x0004;        // Phone Call
        static int BTW_PBTYPE_OUTGOING_CALLS = 0x0008;        // Phone Call
        static int BTW_PBTYPE_SPEED_DIAL = 0x0010;        // Speed dial
        /// <summary>
        /// 0x0002 | 0x0004 | 0x0008 = 0x000E asks for all three call logs. GetAudioCallLogs splits
        /// it into one missed-call search and one incoming/outgoing search.
        /// </summary>
        static int BTW_PBTYPE_COMBINED_CALLS = BTW_PBTYPE_MISSED_CALLS | BTW_PBTYPE_INCOMING_CALLS | BTW_PBTYPE_OUTGOING_CALLS;

        /// <summary>
        /// Holds the result of the latest OnGetPhoneBookCount. It is reset to 0 at the start of
        /// that method, so an early return reports zero; GetAudioCallLogsCallback also writes it.
        /// </summary>
        static int g_nPhoneBookCount = 0;
        /// <summary>
        /// Passes the callee from the contact lookup to the conversation events. StartAudioCall
        /// stores the callee's Uri, OnConversationAdded adds that contact to the next new
        /// conversation and empties this, and OnCall empties it before each dial.
        /// </summary>
        static string g_szToCallUri = "";

        /// <summary>
        /// GetAudioCallLogsCallback signals this after it stores a count. An AutoResetEvent returns
        /// to unsignalled as soon as one waiter is released.
        /// </summary>
        static AutoResetEvent g_AutoResetEvent = new AutoResetEvent(false);
        
        /// <summary>
        /// SetupEWS stores the Exchange folder id strings here. An empty string means the folder
        /// was not found, and FindItems then returns 0 for that log type.
        /// </summary>
        static string szMissedConversations = "";
        static string szConversationHistory = "";

        /// <summary>
        /// SetupEWS creates this once. It stays non-null even when setup fails, so later SetupEWS
        /// calls return the stored bIsEWSInitialized instead of retrying.
        /// </summary>
        static ExchangeService service = null;
        static bool bIsEWSInitialized = false;
        /// <summary>
        /// These signatures describe work run through delegate BeginInvoke on thread-pool threads,
        /// so a headset request can return a count before the matching data is sent.
        /// </summary>
        public delegate int AudioCallLogDelegate(int logType, bool bSendLogs);
        public delegate void PBContactsDelegate();
        public delegate void PBCallLogInfoDelegate(int type);
        public delegate void PBCurrentCallsDelegate();

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Each check logs and returns, which ends the process. The cases are another copy of
            // this program, a missing BTStackServer process, a missing communicator process, or
            // failed client and Exchange setup.
            if (IsAppAlreadyRunning())
            {
                ODS("App already running, exiting");

                return;
            }
            // Besides testing for the process, this hooks its Exited event, so the program shuts
            // down when the stack server stops.
            if (IsStackServerRunning() == false)
            {
                ODS("BTStackServer Not running.");
                return;
            }
            if (IsLyncAppRunning() == false)
            {
                ODS("Lync App Not running.");
                return;
            }
            if (InitializeLyncIf() == false)
            {
                ODS("InitializeLyncIf Failed ");
                return;
            }

            // Runs a message loop with no form on this STA thread. It returns only when
            // Application.Exit is called, as OnStackServerExited does, and the process then ends.
            System.Windows.Forms.Application.Run();
            return;
        }

        /// <summary>
        /// Order matters: the client and its events come first, then Exchange Web Services, then
        /// the headset object, and g_bLyncRunning is set only after all three succeed. The specific
        /// Lync exceptions are caught before the general one so each failure logs its own message.
        /// Every failure returns false, and Main then exits.
        /// </summary>
        static bool InitializeLyncIf()
        {
            try
            {
                // GetClient attaches to the client that is already running; the two catches below
                // handle the cases where it is in use by another process or not running.
                g_LC = LyncClient.GetClient();
                InitLync();
            }
            catch (AlreadyInitializedException cantInitEx)
            {
                ODS("Communicator has been initialized by another process. Exception: " + cantInitEx.Message.ToString());
                return false;
            }
            catch (ClientNotFoundException clientNotFoundEx)
            {
                ODS("Communicator is not running, exiting. Exception: " + clientNotFoundEx.Message.ToString());
                return false;
            }
            catch (Exception ex)
            {
                ODS("GetClient() Exception: " + ex.Message.ToString());
                return false;
            }
            // A failure here stops start-up even though the Lync hooks are already in place, so
            // the program does not run at all without the Exchange call-log setup.
            if (SetupEWS() == false)
            {
                ODS("Error initializing Exchange Web Services");
                return false;

            }
            // The headset object is set up last, once both Lync and Exchange are ready.
            SetupBTW();

            g_bLyncRunning = true;
            return true;
        }

        /// <summary>
        /// Prefixes every message with the program name and writes it to the Trace listeners only
        /// when g_bTrace is set; otherwise the message is discarded.
        /// </summary>
        static void ODS(string str)
        {
            string dstring = "BTWLyncIntf: " + str;

            if (g_bTrace == true)
            {
                Trace.WriteLine(dstring);
            }
        }
        /// <summary>
        /// Reads the trace switch, waits for a usable client and logs the audio device. It then
        /// hooks the client state event and the conversation added and removed events that drive
        /// all call reporting.
        /// </summary>
        private static void InitLync()
        {
            try
            {
                // Check to see if debug is set
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\Talvalio\BTConfig\Debug\");
                // A missing key or value leaves tracing off. A DWORD of 1 turns it on and 0 keeps
                // it off; a value that Convert.ToBoolean cannot read, such as a non-boolean
                // string, throws into the catch below.
                if (key != null)
                {
                    // There's a BtwLyncTrace value to get
                    Object val = key.GetValue("BtwLyncTrace");
                    if (val != null)
                        g_bTrace = Convert.ToBoolean(val);
                }
            }
            catch (Exception ex)
            {
                ODS("InitLync() - Exception caught: " + ex);
            }

            int iRetries;
            // Retries while the client reports Invalid, up to 5 rounds. Each round sleeps 5,000 ms
            // and calls GetClient again, so the wait is at most 25 seconds, and the code goes on
            // even if the state is still Invalid after the fifth try.
            for (iRetries = 0; g_LC.State == ClientState.Invalid && iRetries < 5; iRetries++)
            {
                ODS("InitLync() - g_LC.State == ClientState.Invalid");
                System.Threading.Thread.Sleep(5000);
                g_LC = null;
                g_LC = LyncClient.GetClient();
            }

            // The active audio device is only logged; nothing below depends on it.
            DeviceManager devManager = g_LC.DeviceManager;
            AudioDevice audioDevice = devManager.ActiveAudioDevice;
            if (audioDevice != null)
            {
                ODS("Audio Device: " + audioDevice.Name + " (" + audioDevice.Type + ")");
            }
            else
            {
                ODS("Audio Device null");
            }

            // OnClientStateChanged forwards sign-out and sign-in changes to the headset.
            g_LC.StateChanged += new System.EventHandler<ClientStateChangedEventArgs>(OnClientStateChanged);
            ODS("Lync state: " + GetStateString(g_LC.State));
            

            ConversationManager convManager = g_LC.ConversationManager;
            // OnConversationAdded is where every new call, incoming or outgoing, is first seen;
            // OnConversationRemoved only recounts calls.
            convManager.ConversationAdded += new EventHandler<ConversationManagerEventArgs>(OnConversationAdded);
            convManager.ConversationRemoved += new EventHandler<ConversationManagerEventArgs>(OnConversationRemoved);
        }

        /// <summary>
        /// Turns a client state into log text; any value not listed yields "Unknown".
        /// </summary>
        private static String GetStateString(ClientState state)
        {
            String sState="Unknown";
            switch (state)
            {
                case ClientState.Invalid:
                    sState = "Invalid";
                    break;
                case ClientState.Uninitialized:
                    sState = "Uninitialized";
                    break;
                case ClientState.SignedOut:
                    sState = "Signed Out";
                    break;
                case ClientState.SigningIn:
                    sState = "Signing In";
                    break;
                case ClientState.SignedIn:
                    sState = "Signed In";
                    break;
                case ClientState.SigningOut:
                    sState = "Signing Out";
                    break;
                case ClientState.ShuttingDown:
                    sState = "Shutting Down";
                    break;
                default:
                    break;
            }
            return sState;
        }
        
        /// <summary>
        /// Only SignedOut and SignedIn have an effect here; transitional states such as SigningIn
        /// are just logged.
        /// </summary>
        private static void OnClientStateChanged(object source, ClientStateChangedEventArgs data)
        {
            ODS("OnClientStateChanged newstate = " + GetStateString(data.NewState));
            switch (data.NewState)
            {
                case ClientState.SignedOut:
                    OnClientSignOut();
                    break;
                case ClientState.SignedIn:
                    // Reports network availability to the headset on sign-in. OnClientSignOut
                    // reports its loss. btw may still be null if sign-in comes before SetupBTW.
                    if (btw != null)
                        btw.NetworkService(1);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Answers one ringing call. The first conversation, in collection order, that is Active or
        /// Inactive with its audio modality in Notified gets BeginConnect, and the loop stops
        /// there.
        /// </summary>
        private static void OnAcceptPhone()
        {
            ODS("OnAcceptPhone()");
            ConversationManager convManager = g_LC.ConversationManager;
            if (convManager.Conversations != null)
            {
                foreach (Conversation conv in convManager.Conversations)
                {
                    ODS("Conversation found: state = " + ConversationState.Active + " MobilityState= " + conv.Modalities[ModalityTypes.AudioVideo].State);
                    if (conv.State == ConversationState.Active || conv.State == ConversationState.Inactive)
                    {
                        if (conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Notified)
                        {
                            // The callback state is a pair of the modality and an operation tag.
                            // ModalityCallback reads the tag to choose EndConnect, EndHold,
                            // EndRetrieve or EndForward, then recounts calls.
                            Object[] cbBack = {conv.Modalities[ModalityTypes.AudioVideo], "CONNECT" };
                            conv.Modalities[ModalityTypes.AudioVideo].BeginConnect(new AsyncCallback(ModalityCallback), cbBack);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The routing type is only logged; no audio route is changed.
        /// </summary>
        private static void OnSetAudioRouting(int type)
        {
            ODS("OnSetAudioRouting() Called: " + type.ToString());
        }

        /// <summary>
        /// Ends every conversation whose audio modality is in any state other than Disconnected or
        /// Invalid, ringing and held calls included. Conversation.End closes the whole
        /// conversation, not only its audio.
        /// </summary>
        public static void OnDisconnectAllCalls()
        {
            ODS("OnDisconnectAllCalls()");
            ConversationManager convManager = g_LC.ConversationManager;
            // A null collection means there are no conversations to end.
            if (convManager.Conversations == null)
                return;

            foreach (Conversation conv in convManager.Conversations)
            {
                ODS("Conversation found: state = " + conv.State + " MobilityState= " + conv.Modalities[ModalityTypes.AudioVideo].State);
                if (conv.Modalities[ModalityTypes.AudioVideo].State != ModalityState.Disconnected && conv.Modalities[ModalityTypes.AudioVideo].State != ModalityState.Invalid)
                     conv.End();
            }
        }

        /// <summary>
        /// Completes an asynchronous GetAudioCallLogs run: it takes the delegate from AsyncState,
        /// stores the returned count in g_nPhoneBookCount and then signals g_AutoResetEvent.
        /// </summary>
        private static void GetAudioCallLogsCallback(IAsyncResult iAsyncResult)
        {
            AudioCallLogDelegate del = (AudioCallLogDelegate)iAsyncResult.AsyncState;
            g_nPhoneBookCount = del.EndInvoke(iAsyncResult);
            // to let the original thread wake up so we can send it out
            g_AutoResetEvent.Set();
        }

        /// <summary>
        /// Runs GetAudioCallLogs on a pool thread, blocks the caller until that call completes or
        /// 60 seconds pass, and returns its count. On timeout it returns 0 and the late count is
        /// never read.
        /// </summary>
        private static int GetAudioLogs(int logType, bool bRequestLogs)
        {
            try
            {
                AudioCallLogDelegate del = new AudioCallLogDelegate(GetAudioCallLogs);
                // The delegate itself is passed as state, with no callback. WaitOne returns true
                // when the run finishes in time, and EndInvoke then returns its count or rethrows
                // its exception into the catch below.
                IAsyncResult result = del.BeginInvoke(logType, bRequestLogs, null, del);
                // Block the worked thread until the calllogs are retrieved
                if (result.AsyncWaitHandle.WaitOne(MAX_EWS_REQUEST_TIMEOUT))
                    return del.EndInvoke(result);
            }
            catch (Exception e)
            {
                ODS("GetAudioLogs() - Exception caught: " + e.Message.ToString());
            }
            return 0;
        }
        /// <summary>
        /// Contacts take priority over call logs: for type 0x0003 only contacts are counted.
        /// Exactly 0x0010 (speed dial) counts nothing. Any other type goes to Exchange with
        /// bSendLogs false, so items are counted but not sent, and the caller blocks for up to 60
        /// seconds.
        /// </summary>
        public static void OnGetPhoneBookCount(int type, out int count)
        {
            ODS("OnGetPhoneBookCount() type = " + type);
            count = 0;
            g_nPhoneBookCount = 0;

            // When the client is not signed in, both count and g_nPhoneBookCount stay 0.
            if (g_LC.State != ClientState.SignedIn)
            {
                return;
            }
            if ((type & BTW_PBTYPE_CONTACTS) == BTW_PBTYPE_CONTACTS)
            {
                GroupCollection groups = g_LC.ContactManager.Groups;
                // The subscription serves as a set of contacts already seen, since one contact can
                // belong to several groups. A contact in two groups is added once, so Count is the
                // number of distinct contacts.
                ContactSubscription contactSub = g_LC.ContactManager.CreateSubscription();
                foreach (Group group in groups)
                {
                    foreach (Contact contact in group)
                    {
                        if (contactSub.Contacts.Contains(contact) == false)
                            contactSub.AddContact(contact);
                    }
                }
                
                g_nPhoneBookCount = contactSub.Contacts.Count;
            }
            else if (type != BTW_PBTYPE_SPEED_DIAL) // This does not apply to Lync
            {
                g_nPhoneBookCount = GetAudioLogs(type, false);
            }
            count = g_nPhoneBookCount;
            ODS("OnGetPhoneBookCount() Exited g_nPhoneBookCount = " + g_nPhoneBookCount);
        }

        /// <summary>
        /// EndInvoke completes the pool-thread call and rethrows any exception raised in it.
        /// </summary>
        public static void PBContactsCallback(IAsyncResult iAsyncResult)
        {
            PBContactsDelegate del = (PBContactsDelegate)iAsyncResult.AsyncState;
            del.EndInvoke(iAsyncResult);
        }

        /// <summary>
        /// Returns the distinct-contact count at once, then sends the contacts themselves from a
        /// pool thread through InvokePBContactInfo, so the caller sees the count before any
        /// ContactInfo call arrives. Nothing is queued when the count is 0 or the client is not
        /// signed in.
        /// </summary>
        public static void OnGetPhoneBookContacts(out int count)
        {
            ODS("OnGetPhoneBookContacts()");
            count = 0;
            if (g_LC.State != ClientState.SignedIn)
            {
                return;
            }

            OnGetPhoneBookCount(BTW_PBTYPE_CONTACTS, out count);
            if (count > 0)
            {
                PBContactsDelegate del = new PBContactsDelegate(InvokePBContactInfo);
                IAsyncResult result = del.BeginInvoke(new AsyncCallback(PBContactsCallback), del);
            }
        }

        /// <summary>
        /// Walks the groups in the same order as OnGetPhoneBookCount and uses a fresh subscription
        /// to skip repeats, so each distinct contact is passed to btw.ContactInfo once. The client
        /// state is checked again because this runs later, on another thread.
        /// </summary>
        private static void InvokePBContactInfo()
        {
            ODS("InvokePBContactInfo()");
            
            if (g_LC.State != ClientState.SignedIn)
            {
                return;
            }
            GroupCollection groups = g_LC.ContactManager.Groups;
            ContactSubscription contactSub = g_LC.ContactManager.CreateSubscription();
            foreach (Group group in groups)
            {
                foreach (Contact contact in group)
                {
                    if (contactSub.Contacts.Contains(contact) == false)
                    {
                        contactSub.AddContact(contact);

                        List<object> endpointList = null;
                        String homePhoneNo = "";
                        String workPhoneNo = "";
                        String mobilePhoneNo = "";
                        // Each endpoint's DisplayName is kept by endpoint type; if a contact has
                        // two endpoints of the same type, the later one wins.
                        endpointList = (List<object>)contact.GetContactInformation(ContactInformationType.ContactEndpoints);
                        foreach (ContactEndpoint endpoint in endpointList)
                        {
                             switch (endpoint.Type)
                            {
                                 case ContactEndpointType.HomePhone:
                                     homePhoneNo = endpoint.DisplayName;
                                     break;
                                 case ContactEndpointType.MobilePhone:
                                     mobilePhoneNo = endpoint.DisplayName;
                                     break;
                                 case ContactEndpointType.WorkPhone:
                                     workPhoneNo = endpoint.DisplayName;
                                     break;
                                  default:
                                     break;
                            }
                        }
                        String voipName = contact.Uri;
                        String number = "";
                        // The main number falls back in the order home, mobile, work, then the
                        // contact's Uri. A contact with only a work phone gets the work number,
                        // and one with no phones gets its Uri.
                        if (homePhoneNo.Length > 0)
                            number = homePhoneNo;
                        else if (mobilePhoneNo.Length > 0)
                            number = mobilePhoneNo;
                        else if(workPhoneNo.Length >0)
                            number = workPhoneNo;
                        else
                            number = voipName;
                        // No image path or first name is filled in; the display name is passed as
                        // both the second and the fifth argument of ContactInfo.
                        String imagePath = "";

                        String firstName = "";
                        String userName = "";
                        userName = contact.GetContactInformation(ContactInformationType.DisplayName).ToString();
                        btw.ContactInfo(voipName, userName, number, firstName, userName, workPhoneNo, homePhoneNo, mobilePhoneNo, imagePath);
                        ODS("ContactInfo voipName = " + voipName + " username: " + userName);
                        ODS("ContactInfo workPhone = " + workPhoneNo + " homePhone: " + homePhoneNo + " mobilePhone: " + mobilePhoneNo);
                     }
                }
            }
        }

        /// <summary>
        /// Always reports 0 speed dials and sends nothing; OnGetPhoneBookCount likewise counts
        /// nothing for the speed-dial type.
        /// </summary>
        public static void OnGetPhoneBookSpeedDials(out int count)
        {
            count = 0;
        }

        public static void PBCallLogInfoCallback(IAsyncResult iAsyncResult)
        {
            PBCallLogInfoDelegate del = (PBCallLogInfoDelegate)iAsyncResult.AsyncState;
            del.EndInvoke(iAsyncResult);
        }
        /// <summary>
        /// Makes two passes over Exchange. OnGetPhoneBookCount counts matching items synchronously,
        /// blocking up to 60 seconds. When the count is positive, InvokePBCallLogInfo runs the same
        /// search again on a pool thread with bSendLogs true to send each item.
        /// OnGetPhoneBookCount's sign-in check leaves count 0 when signed out, so nothing is sent.
        /// </summary>
        public static void OnGetPhoneBookLogs(int type, out int count)
        {
            ODS("OnGetPhoneBookLogs(...)");
            count = 0;

            OnGetPhoneBookCount(type, out count);
            if (count > 0)
            {
                PBCallLogInfoDelegate del = new PBCallLogInfoDelegate(InvokePBCallLogInfo);
                IAsyncResult result = del.BeginInvoke(type, new AsyncCallback(PBCallLogInfoCallback), del);
            }
        }

        /// <summary>
        /// The returned count is discarded; this pass exists for the btw.CallLogInfo calls that
        /// FindItems makes while bSendLogs is true. It still goes through GetAudioLogs, so this
        /// pass also stops waiting after 60 seconds.
        /// </summary>
        static void InvokePBCallLogInfo(int type)
        {
            ODS("InvokePBCallLogInfo() type = " + type);

            GetAudioLogs(type, true);
            return;
        }

        /// <summary>
        /// Ends every held conversation, not just the first, and leaves connected and ringing ones
        /// alone.
        /// </summary>
        static void ReleaseAllOnHold()
        {
            ODS("ReleaseAllOnHold()");
            ConversationManager convManager = g_LC.ConversationManager;
            if (convManager.Conversations != null)
            {
                foreach (Conversation conv in convManager.Conversations)
                {
                    if (conv.State == ConversationState.Active || conv.State == ConversationState.Inactive)
                    {
                        if (conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.OnHold)
                        {
                            conv.End(); // end this conversation
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Handles every Active or Inactive conversation in one pass: a connected one is ended, a
        /// held one gets BeginRetrieve and a ringing one gets BeginConnect. There is no break, so
        /// when several calls are on hold, each of them is retrieved.
        /// </summary>
        static void ReleaseAllActiveAcceptOnHold()
        {
            ODS("ReleaseAllActiveAcceptOnHold()");
            
            ConversationManager convManager = g_LC.ConversationManager;
            if (convManager.Conversations != null)
            {
                foreach (Conversation conv in convManager.Conversations)
                {
                    if (conv.State == ConversationState.Active || conv.State == ConversationState.Inactive)
                    {
                        if (conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Connected)
                        {
                            conv.End(); // end this conversation
                        }
                       
                        if (conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.OnHold)
                        {
                            Object[] cbBack = {conv.Modalities[ModalityTypes.AudioVideo], "RETRIEVE" };
                            conv.Modalities[ModalityTypes.AudioVideo].BeginRetrieve(new AsyncCallback(ModalityCallback), cbBack);
                        }
                        if (conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Notified)
                        {
                            Object[] cbBack = {conv.Modalities[ModalityTypes.AudioVideo], "CONNECT" };
                            conv.Modalities[ModalityTypes.AudioVideo].BeginConnect(new AsyncCallback(ModalityCallback), cbBack);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Swaps call states until it meets a ringing call. Each connected conversation gets
        /// BeginHold and each held one gets BeginRetrieve; the first Notified conversation is
        /// answered and the loop stops. For [held A, ringing B], A is retrieved and B answered;
        /// conversations after B are left untouched.
        /// </summary>
        static void HoldAllActiveAcceptOnHold()
        {
            ODS("HoldAllActiveAcceptOnHold()");
            
            ConversationManager convManager = g_LC.ConversationManager;
            if (convManager.Conversations != null)
            {
                foreach (Conversation conv in convManager.Conversations)
                {
                    if (conv.State == ConversationState.Active || conv.State == ConversationState.Inactive)
                    {
                        if (conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Notified)
                        {
                            Object[] cbBack = {conv.Modalities[ModalityTypes.AudioVideo], "CONNECT" };
                            conv.Modalities[ModalityTypes.AudioVideo].BeginConnect(new AsyncCallback(ModalityCallback), cbBack);
                            break;
                        }

                        if (conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Connected)
                        {
                            Object[] cbBack = {conv.Modalities[ModalityTypes.AudioVideo], "HOLD" };
                            conv.Modalities[ModalityTypes.AudioVideo].BeginHold(new AsyncCallback(ModalityCallback), cbBack);
                        }
                        if (conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.OnHold)
                        {
                            Object[] cbBack = {conv.Modalities[ModalityTypes.AudioVideo], "RETRIEVE" };
                            conv.Modalities[ModalityTypes.AudioVideo].BeginRetrieve(new AsyncCallback(ModalityCallback), cbBack);
                        }
                        
                    }
                }
            }
        }

        /// <summary>
        /// Finishes a merge started by AddOnHoldToActive or TransferCall. cbBack[0] is the
        /// conversation BeginMerge was called on, and cbBack[1] is its tag, compared in upper case.
        /// The "Transfer And Drop" tag also ends that conversation once the merge completes; other
        /// tags or an incomplete result only call EndMerge.
        /// </summary>
        static void conversationCallback(IAsyncResult ar)
        {
            ODS("conversationCallback()");
            Object[] cbBack = (Object[])ar.AsyncState;
            Conversation currentConv = (Conversation)cbBack[0];
            if (ar.IsCompleted == true)
            {
                if (cbBack[1].ToString().ToUpper() == "CONVERSATIONS MERGED")
                {
                    currentConv.EndMerge(ar);
                    return;
                }
                if (cbBack[1].ToString().ToUpper() == "TRANSFER AND DROP")
                {
                    currentConv.EndMerge(ar);
                    currentConv.End();
                    return;
                }
             }
            currentConv.EndMerge(ar);
        }

        /// <summary>
        /// For every held conversation, searches the whole collection for the first connected one.
        /// It calls BeginMerge on that connected conversation with the held one as the argument.
        /// Two held calls start two merges into the same connected conversation.
        /// </summary>
        static void AddOnHoldToActive()
        {
            ODS("AddOnHoldToActive()");
            
            ConversationManager convManager = g_LC.ConversationManager;
            if (convManager.Conversations != null)
            {
                foreach (Conversation conv in convManager.Conversations)
                {
                    if (conv.State == ConversationState.Active || conv.State == ConversationState.Inactive)
                    {
                        if (conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.OnHold)
                        {
                            foreach (Conversation subConv in convManager.Conversations)
                            {
                                if (subConv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Connected)
                                {
                                    Object[] cbBack = {subConv,"Conversations Merged"};
                                    subConv.BeginMerge(conv,ModalityTypes.AudioVideo, new AsyncCallback(conversationCallback), cbBack);
                                    break;
                                }
                            }

                        }

                    }
                }
            }
        }

        /// <summary>
        /// For every connected conversation, finds the first other conversation whose RemoteUri
        /// property differs and whose audio is on hold, merges that held call into the connected
        /// one, and stops the inner search. The "Transfer And Drop" tag makes conversationCallback
        /// end the connected conversation after the merge.
        /// </summary>
        static void TransferCall()
        {
            ODS("TransferCall()");
            
            ConversationManager convManager = g_LC.ConversationManager;
            if (convManager.Conversations != null)
            {
                foreach (Conversation conv in convManager.Conversations)
                {
                    if (conv.State == ConversationState.Active || conv.State == ConversationState.Inactive)
                    {
                        if (conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Connected)
                        {
                            foreach (Conversation subConv in convManager.Conversations)
                            {
                                if (conv.Properties[ConversationProperty.RemoteUri] != subConv.Properties[ConversationProperty.RemoteUri])
                                {
                                    if (subConv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.OnHold)
                                    {
                                        Object[] cbBack = { conv, "Transfer And Drop" };
                                        conv.BeginMerge(subConv, ModalityTypes.AudioVideo, new AsyncCallback(conversationCallback), cbBack);
                                        break;
                                    }
                                }
                            }

                        }

                    }
                }
            }
        }
        /// <summary>
        /// The integer is cast to BtwChildEvent. ChildEventCode0 to ChildEventCode4 select, in
        /// order: end held calls; end active calls and take held or ringing ones; swap active and
        /// held calls; merge held calls into active ones; and transfer. Any other value does
        /// nothing.
        /// </summary>
        public static void OnSetCallHold(int holdEvent)
        {
            ODS("OnSetCallHold()");
            switch ((BtwChildEvent)holdEvent)
            {
                case BtwChildEvent.ChildEventCode0:
                    ReleaseAllOnHold();
                    break;
                case BtwChildEvent.ChildEventCode1:
                    ReleaseAllActiveAcceptOnHold();
                    break;
                case BtwChildEvent.ChildEventCode2:
                    HoldAllActiveAcceptOnHold();
                    break;
                case BtwChildEvent.ChildEventCode3:
                    AddOnHoldToActive();
                    break;
                case BtwChildEvent.ChildEventCode4:
                    TransferCall();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Only logs; none of its arguments are read.
        /// </summary>
        private static void OnHagStateChange(object ob1, object ob2, object ob3, int i, int i2)
        {
            ODS("OnHagStateChange()");
        }

        /// <summary>
        /// Reports 1 when the client is signed in and 0 for every other state, including while
        /// signing in.
        /// </summary>
        public static void OnGetNetworkStatus(out int status)
        {
            // not connected if the client is not signed in
            if (g_LC.State == ClientState.SignedIn)
            {
                status = 1;
                return;
            }
            status = 0;
        }

        public static void PBCurrentCallsCallback(IAsyncResult iAsyncResult)
        {
            PBCurrentCallsDelegate del = (PBCurrentCallsDelegate)iAsyncResult.AsyncState;
            del.EndInvoke(iAsyncResult);
        }

        /// <summary>
        /// Maps a conversation to a headset call state number. Connected gives 0 and OnHold gives
        /// 1. Connecting gives 4 when incoming and 2 when outgoing. Notified gives 3 when incoming
        /// and 2 when outgoing. Any other case, including a conversation that is neither Active nor
        /// Inactive, falls back to 0, the same as Connected.
        /// </summary>
        static int ConversationState2BTWState(Conversation conv)
        {
            int btwState = 0;
            ODS("Conversation found: state = " + ConversationState.Active + " MobilityState= " + conv.Modalities[ModalityTypes.AudioVideo].State);
            if (conv.State == ConversationState.Active || conv.State == ConversationState.Inactive)
            {
                if (conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Connected)
                {
                    btwState = 0;
                }
                else if (conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.OnHold)
                {
                    btwState = 1;
                }
                else if (conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Connecting)
                {
                    if (IsIncoming(conv) == true)
                        btwState = 4;
                    else
                        btwState = 2;
                }
                else if (conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Notified)
                {
                    if (IsIncoming(conv) == true)
                        btwState = 3;
                    else
                        btwState = 2;
                }
            }

            return btwState;
        }

        /// <summary>
        /// Sends one entry through btw.CurrentCallsInfo. The id is the caller's 1-based position,
        /// direction is 0 for incoming and 1 for outgoing, and mode is always 0. The number is the
        /// Uri of the first participant that is not self, or empty when there is none.
        /// </summary>
        static void SendCurrentCallInfo(int count,Conversation conv)
        {
            int call_id = count;
            int iState, iDirection, iConf, iMode;
            string sNum = "";

            iState = ConversationState2BTWState(conv);
            iDirection = 1;//outgoing
            if (IsIncoming(conv) == true)
                iDirection = 0; //incoming
            iConf = 0;
            // The conference flag is 1 whenever the participant collection has more than one
            // entry; as the IsSelf check below shows, that collection can include self.
            if (conv.Participants.Count > 1)
                iConf = 1;
            iMode = 0;

            foreach (Participant participant in conv.Participants)
            {
                if (participant.IsSelf == false)
                {
                    sNum = participant.Contact.Uri.ToString();
                    break;
                }
            }
            btw.CurrentCallsInfo(call_id, iState, iDirection, iConf, iMode, sNum);
        }
        /// <summary>
        /// Counts Active or Inactive conversations whose audio is connected or held and returns
        /// that count at once. When the count is positive, InvokePBCurrentCalls sends the entries
        /// from a pool thread. With one connected and one held call, the caller gets 2 and then
        /// entries with ids 1 and 2.
        /// </summary>
        public static void OnGetCurrentCalls(out int count)
        {
            ODS("OnGetCurrentCalls()");
            if (g_LC.State != ClientState.SignedIn)
            {
                count = 0;
                return;
            }
            count = 0;
            ConversationManager convManager = g_LC.ConversationManager;
            if (convManager.Conversations != null)
            {
                foreach (Conversation conv in convManager.Conversations)
                {
                    if (conv.State == ConversationState.Active || conv.State == ConversationState.Inactive)
                    {
                        if (conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Connected
                            || conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.OnHold)
                        {
                            count++;
                        }
                    }
                }
            }

            if (count > 0)
            {
                PBCurrentCallsDelegate del = new PBCurrentCallsDelegate(InvokePBCurrentCalls);
                IAsyncResult result = del.BeginInvoke(new AsyncCallback(PBCurrentCallsCallback), del);
            }
        }
        /// <summary>
        /// Repeats the filter of OnGetCurrentCalls so ids run 1, 2, ... in collection order. The
        /// conversations are read again at this later time, so a call whose state changed in
        /// between is counted as it now stands.
        /// </summary>
        static void InvokePBCurrentCalls()
        {
            ConversationManager convManager = g_LC.ConversationManager;
            int count = 0;
            if (convManager.Conversations != null)
            {
                foreach (Conversation conv in convManager.Conversations)
                {
                    if (conv.State == ConversationState.Active || conv.State == ConversationState.Inactive)
                    {
                        if (conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Connected
                            || conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.OnHold)
                        {
                                count++;
                                SendCurrentCallInfo(count, conv);
                        }
                    }
                }
            }
        }

        private static void OnHSConnChanged(int up)
        {
            ODS("Headset connection changed: " + up);
        }

        /// <summary>
        /// Completes the ContactManager.BeginLookup started by OnCall and branches on the runtime
        /// type name of the result. A distribution group is only logged, while a contact starts an
        /// audio call through StartAudioCall. Only ItemNotFoundException is caught here.
        /// </summary>
        static void LookupCallback(IAsyncResult ar)
        {
            ODS("LookupCallback() Called ");
            try
            {
                if (ar.IsCompleted == true)
                {
                    string searchResults = null;
                    object foundObj;
                    foundObj = g_LC.ContactManager.EndLookup(ar);

                    Type objType;
                    objType = foundObj.GetType();

                    switch (objType.Name)
                    {
                        case "DistributionGroup":
                            DistributionGroup foundDG = foundObj as DistributionGroup;
                            searchResults += foundDG.Name.ToString() + ", " +
                                foundDG.EmailAddress.ToString() + Environment.NewLine;
                            ODS("LookupCallback() " + searchResults);
                            break;
                        case "Contact":
                            Contact foundContact = foundObj as Contact;
                            if (foundContact != null)
                            {
                                ODS("LookupCallback() - Contact" + foundContact.Uri.ToString());
                                StartAudioCall(foundContact);
                            }
                            else
                                ODS("LookupCallback() - Contact NOT found");
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (ItemNotFoundException itemEx)
            {
                ODS("LookupCallback() - ItemNotFoundException :"+ itemEx.Message.ToString());
            }
        }
        /// <summary>
        /// An empty or null contact means redial: the target comes from the most recent outgoing
        /// call in the Exchange history, and g_fRedialing is set so the status handlers use the
        /// redial codes. Otherwise g_fRedialing is cleared. The lookup is asynchronous, and the
        /// dial continues in LookupCallback, StartAudioCall and OnConversationAdded.
        /// </summary>
        public static void OnCall(string contact)
        {
            ODS("Call() contact = " + contact + " Client State: "+GetStateString(g_LC.State));
            // Clearing this first means a Uri left from an earlier lookup that never produced a
            // conversation cannot be attached to the next one.
            g_szToCallUri = "";
            if (g_LC.State != ClientState.SignedIn)
            {
                return;
            }
            if (contact == null)
                contact = "";
            g_fRedialing = false;
            if (contact.Length == 0)
            {
                g_fRedialing = true;
                try
                {
                    // If the Exchange search throws, contact stays empty and the dial ends at the
                    // invalid-contact message below.
                    contact = GetLastDialedContact();
                }
                catch (Exception ex)
                {
                    ODS("OnCall() - Exception caught: " + ex.Message.ToString());
                }
            }
            if (contact.Length > 0)
            {
                try
                {
                    // LookupCallback does not read the ContactManager passed as state; it uses
                    // g_LC directly.
                    g_LC.ContactManager.BeginLookup(contact, new AsyncCallback(LookupCallback), g_LC.ContactManager);
                }
                catch (Exception ex)
                {
                    ODS("OnCall() - Exception caught: " + ex.Message.ToString());
                }
            }
            else
            {
                ODS("Call() Failed - Invalid contact information.");
            }

        }

        /// <summary>
        /// Starts an outgoing call in two stages: the callee's Uri goes into g_szToCallUri, then
        /// AddConversation creates an empty conversation. OnConversationAdded picks up the Uri and
        /// adds that contact, and Conversation_ParticipantAdded connects the audio modality.
        /// </summary>
        static void StartAudioCall(Contact foundContact)
        {
            ODS("StartAudioCall() foundContact = "+foundContact.Uri.ToString());
            g_szToCallUri = foundContact.Uri.ToString();

            g_LC.ConversationManager.AddConversation();
        }
        /// <summary>
        /// Dials through the Lync Automation API instead, with audio only and no settings.
        /// EndStartConversation is called straight after the Begin call, so this blocks until the
        /// conversation has started.
        /// </summary>
        static void StartAudioCallAutomation(Contact foundContact)
        {
            ODS("StartAudioCallAutomation() foundContact = " + foundContact.Uri.ToString());

            // We get a reference to the automation subsystem
            // This is a static method.
            Automation auto = LyncClient.GetAutomation();
            Dictionary<AutomationModalitySettings, object> modalitySettings = new Dictionary<AutomationModalitySettings, object>();

            AutomationModalities modalities = AutomationModalities.Audio;
            
            // Normally, this would only contain a single contact
            // For clarity we are creating it before calling StartConversation.
            List<string> contacts = new List<string>();
            contacts.Add(foundContact.Uri.ToString());

            IAsyncResult result = auto.BeginStartConversation(
                modalities,
                contacts,
                modalitySettings,
                null,
               null
               );

            auto.EndStartConversation(result);
        }

        /// <summary>
        /// The audio channel arrives as the state object so EndSendDtmf can be called on it. A
        /// cancelled request is logged; other exception types are not caught here.
        /// </summary>
        static void SendDTMFCallback(IAsyncResult ar)
        {
            if (ar.IsCompleted == true)
            {
                try
                {
                    ((AudioChannel)ar.AsyncState).EndSendDtmf(ar);
                }
                catch (RequestCanceledException rceEx)
                {
                    ODS("SendDTMFCallback() - Request canceled exception: " + rceEx.Message);
                }
            }
        }
        
        /// <summary>
        /// The integer is taken as a character code: 49 becomes "1" and 35 becomes "#". The tone is
        /// sent on every conversation whose audio is connected, not just one, and any exception
        /// while doing so is logged and stops the loop.
        /// </summary>
        public static void OnSendDTMF(int DTMF)
        {
            ODS("OnSendDTMF() Called: " + DTMF);
            if (g_LC.State != ClientState.SignedIn)
            {
                return;
            }
            
            ConversationManager convManager = g_LC.ConversationManager;
            if (convManager.Conversations == null)
            {
                return;
            }
            try
            {
                foreach (Conversation conv in convManager.Conversations)
                {
                    ODS("Conversation found: state = " + conv.State + " MobilityState= " + conv.Modalities[ModalityTypes.AudioVideo].State);
                    if (conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Connected)
                    {
                        AVModality avModality = conv.Modalities[ModalityTypes.AudioVideo] as AVModality;
                        avModality.AudioChannel.BeginSendDtmf(((char)DTMF).ToString(), new AsyncCallback(SendDTMFCallback), avModality.AudioChannel);
                    }
                }
            }
            catch (Exception ex)
            {
                ODS("OnSendDTMF() - Exception caught: " + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Reports the signed-in user's own Uri as the subscriber number, or an empty string when
        /// not signed in.
        /// </summary>
        public static void OnGetSubscriberNumber(out string number)
        {
            ODS("BTWLyncIntf:OnGetSubscriberNumber() Called: ");
            if (g_LC.State != ClientState.SignedIn)
            {
                number = "";
                return;
            }

            number = g_LC.Self.Contact.Uri.ToString();
        }

        public static void OnGetNetworkOperator(out string name)
        {
            ODS("BTWLyncIntf:OnGetNetworkOperator() Called: ");
            name = NETWORK_OPERATOR_NAME;
        }

        /// <summary>
        /// Treats a call as outgoing only when the conversation's Inviter is the signed-in user. A
        /// null inviter, another inviter or an exception while reading it all give true, and the
        /// finally block always logs the result.
        /// </summary>
        static bool IsIncoming(Conversation conv)
        {
            bool incoming = true;
            try
            {
                Contact inviter = (Contact)conv.Properties[ConversationProperty.Inviter];

                if (inviter != null && inviter.Uri.Equals(g_LC.Self.Contact.Uri))
                {
                    ODS("IsIncoming: Inviter: " + inviter.Uri.ToString());
                    ODS("IsIncoming: Self URI: "+ g_LC.Self.Contact.Uri.ToString());
                    incoming = false;
                }
            }
            catch (Exception ex)
            {
                ODS("IsIncoming() - " + ex.Message);
            }
            finally
            {
                ODS("IsIncoming: " + (incoming ? "True" : "False"));
            }
            return incoming;
        }
        /// <summary>
        /// Only conversations this program creates for dialing have this handler attached. When a
        /// participant other than self joins and the audio modality can connect, the state and
        /// modality handlers are attached before BeginConnect so its Connecting change is seen. A
        /// LyncClientException from these calls is rethrown as a plain Exception out of the event
        /// handler.
        /// </summary>
        private static void Conversation_ParticipantAdded(object source, ParticipantCollectionChangedEventArgs data)
        {
            ODS("Conversation_ParticipantAdded() ");
            if (data.Participant.IsSelf == false && ((Conversation)source).Modalities[ModalityTypes.AudioVideo].CanInvoke(ModalityAction.Connect) == true)
            {
                Object[] cbBack = { ((Conversation)source).Modalities[ModalityTypes.AudioVideo], "CONNECT" };

                try
                {
                    ((Conversation)source).StateChanged += new System.EventHandler<ConversationStateChangedEventArgs>(OnConversationStateChanged);
                    ((Conversation)source).Modalities[ModalityTypes.AudioVideo].ModalityStateChanged += new System.EventHandler<ModalityStateChangedEventArgs>(OnModalityStateChange);
                    ((Conversation)source).Modalities[ModalityTypes.AudioVideo].BeginConnect(new AsyncCallback(ModalityCallback), cbBack);
                }
                catch (LyncClientException lce)
                {
                    throw new Exception("Lync Platform Exception on BeginConnect: " + lce.Message);
                }
            }
        }

        /// <summary>
        /// Three cases, in order. A conversation that is not ringing, can add participants and has
        /// a pending g_szToCallUri is this program's own dial: the contact is added and the method
        /// returns. An incoming ringing conversation is reported with IncomingPhoneCall and hooked.
        /// A conversation already Connecting is reported as an outgoing call and hooked. Notified
        /// and Connecting exclude each other, so at most one of the last two runs, and a
        /// conversation matching neither is not hooked here.
        /// </summary>
        private static void OnConversationAdded(object source, ConversationManagerEventArgs args)
        {
            ODS("OnConversationAdded  State: " + args.Conversation.Modalities[ModalityTypes.AudioVideo].State.ToString());
            if (args.Conversation.Modalities[ModalityTypes.AudioVideo].State != ModalityState.Notified && args.Conversation.CanInvoke(ConversationAction.AddParticipant) && g_szToCallUri.Length > 0)
            {
                args.Conversation.ParticipantAdded += new EventHandler<ParticipantCollectionChangedEventArgs>(Conversation_ParticipantAdded);
                // GetContactByUri resolves the Uri stored by StartAudioCall; clearing it right
                // after keeps the next new conversation from receiving the same contact.
                args.Conversation.AddParticipant(g_LC.ContactManager.GetContactByUri(g_szToCallUri));
                g_szToCallUri = "";
                return;
            }

            if (IsIncoming(args.Conversation) == true)
            {
                if (args.Conversation.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Notified)
                {
                    ODS("Incoming call ");
                    // The caller number is passed as an empty string; UpdateNumberCallsChanged
                    // then sends the new ringing count.
                    btw.IncomingPhoneCall("");
                    UpdateNumberCallsChanged();

                    // Hooks are attached here only for ringing incoming calls; a call seen in
                    // another state gets them only through the Connecting branch below.
                    args.Conversation.StateChanged += new System.EventHandler<ConversationStateChangedEventArgs>(OnConversationStateChanged);
                    args.Conversation.Modalities[ModalityTypes.AudioVideo].ModalityStateChanged += new System.EventHandler<ModalityStateChangedEventArgs>(OnModalityStateChange);
                }
            }

            if (args.Conversation.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Connecting)
            {
                ODS("Outgoing call");
                // Status 4 and 5 report redial progress, and 1 and 3 report a normal dial.
                // OnCall sets g_fRedialing when the headset asks for a redial.
                btw.PhoneCallStatus(g_fRedialing ? 4 : 1);
                UpdateNumberCallsChanged();

                args.Conversation.StateChanged += new System.EventHandler<ConversationStateChangedEventArgs>(OnConversationStateChanged);
                args.Conversation.Modalities[ModalityTypes.AudioVideo].ModalityStateChanged += new System.EventHandler<ModalityStateChangedEventArgs>(OnModalityStateChange);
            }

        }
        /// <summary>
        /// Each time this sees Connecting, it attaches the handlers again, removing them first, so a
        /// conversation keeps one subscription of each.
        /// </summary>
        private static void OnModalityStateChange(object o,ModalityStateChangedEventArgs args)
        {
            // The Connecting test reads the current audio state from the modality's conversation
            // rather than args.NewState, so it reflects the state at the moment the handler runs.
            Modality mod = o as Modality;
            ODS("OnModalityStateChange, newSt=" + args.NewState + " oldSt=" + args.OldState + " status=" + args.StatusCode);

            if (mod.Conversation.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Connecting)
            {
                ODS("Outgoing call");
                btw.PhoneCallStatus(g_fRedialing ? 4 : 1);
                UpdateNumberCallsChanged();
                // Removing with a new delegate works because delegates for the same static method
                // compare equal, and removing one that is not attached has no effect.
                mod.Conversation.StateChanged -= new System.EventHandler<ConversationStateChangedEventArgs>(OnConversationStateChanged);
                mod.Conversation.Modalities[ModalityTypes.AudioVideo].ModalityStateChanged -= new System.EventHandler<ModalityStateChangedEventArgs>(OnModalityStateChange);
                mod.Conversation.StateChanged += new System.EventHandler<ConversationStateChangedEventArgs>(OnConversationStateChanged);
                mod.Conversation.Modalities[ModalityTypes.AudioVideo].ModalityStateChanged += new System.EventHandler<ModalityStateChangedEventArgs>(OnModalityStateChange);
            }

            // On reaching Connected, the headset gets 6 for an incoming call and 2 for an outgoing
            // one, followed by fresh call counts.
            if (mod.State == ModalityState.Connected)
            {
                if (IsIncoming(mod.Conversation) == true)
                {
                    btw.PhoneCallStatus(6);
                }
                else
                {
                    btw.PhoneCallStatus(2);
                }
                UpdateNumberCallsChanged();
            }
            // Counts are refreshed only when the audio leaves a state that holds a call. A ring
            // that goes from Notified to Disconnected is not recounted here; the terminate and
            // removal handlers cover it.
            if (args.NewState == ModalityState.Disconnected)
            {
                if (args.OldState == ModalityState.Connected ||
                    args.OldState == ModalityState.OnHold ||
                    args.OldState == ModalityState.Suspended ||
                    args.OldState == ModalityState.Forwarding ||
                    args.OldState == ModalityState.Transferring)
                {
                    UpdateNumberCallsChanged();
                }
            }
        }

        /// <summary>
        /// Acts only on Terminated, and only when the audio was still ringing or connected.
        /// Incoming calls send 7, and outgoing ones send 3, or 5 while redialing; the counts are
        /// then refreshed. A conversation that ends from another audio state, such as on hold,
        /// sends no status here.
        /// </summary>
        private static void OnConversationStateChanged(object o, ConversationStateChangedEventArgs args)
        {
            if (o == null)
                return;
            Conversation conv = o as Conversation;
            ODS("OnConversationStateChanged, newSt=" + args.NewState + " oldSt=" + args.OldState + " status=" + args.StatusCode);
            if (args.NewState == ConversationState.Terminated)
            {
                if (conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Notified ||
                    conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Connected)
                {
                    if (IsIncoming(conv) == true)
                    {
                        btw.PhoneCallStatus(7);
                    }
                    else
                    {
                        btw.PhoneCallStatus(g_fRedialing ? 5 : 3);
                    }
                    UpdateNumberCallsChanged();
                }
            }
        }
        /// <summary>
        /// Counts audio states across all conversations that are not Invalid and sends them in one
        /// NumberCallsChanged call. Held calls count both as active and as held, and any ringing or
        /// dialing conversation sets its flag. One connected, one held and one ringing call give
        /// NumberCallsChanged(2, 1, 1, 0). A null collection sends nothing.
        /// </summary>
        static void UpdateNumberCallsChanged()
        {
            ODS("UpdateNumberCallsChanged()");
            ConversationManager convManager = g_LC.ConversationManager;
            bool bIncoming = false;
            bool bOutgoing = false;
            if (convManager.Conversations != null)
            {
                int iCallsActive = 0;
                int iCallsOnHold = 0;
                foreach (Conversation conv in convManager.Conversations)
                {
                    if (conv.State != ConversationState.Invalid)
                    {
                        if (conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Notified)
                        {
                            bIncoming = true;
                        }
                        if (conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Connecting)
                        {
                            bOutgoing = true;
                        }
                        if (conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Connected)
                        {
                            iCallsActive++;
                        }
                        if (conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.OnHold)
                        {
                            iCallsActive++;
                            iCallsOnHold++;
                        }
                    }
                }
                btw.NumberCallsChanged(iCallsActive, iCallsOnHold, (bIncoming == true) ? 1 : 0, (bOutgoing == true) ? 1 : 0);
                ODS("btw.NumberCallsChanged(nCallsActive = " + iCallsActive + ", nCallsHold = " + iCallsOnHold + 
                    ", Incoming = "+ ((bIncoming == true) ? 1 : 0)+ " , Outgoing = " + ((bOutgoing == true) ? 1 : 0)+" )");
            }
        }

        /// <summary>
        /// Every removal refreshes the counts, which covers calls whose end the state handlers did
        /// not report.
        /// </summary>
        private static void OnConversationRemoved(object source, ConversationManagerEventArgs args)
        {
            ODS("OnConversationRemoved()");
            UpdateNumberCallsChanged();
        }


       /// <summary>
       /// Completes the Begin call named by the tag in cbBack[1] on the modality in cbBack[0], then
       /// refreshes the counts. An incomplete result does nothing, and a LyncClientException is
       /// logged without a recount.
       /// </summary>
       static void ModalityCallback(IAsyncResult ar)
       {
           Object[] cbBack = (Object[])ar.AsyncState;
           try
           {
               if (ar.IsCompleted == true)
               {
                   if (cbBack[1].ToString() == "RETRIEVE")
                       ((AVModality)cbBack[0]).EndRetrieve(ar);
                   if (cbBack[1].ToString() == "HOLD")
                       ((AVModality)cbBack[0]).EndHold(ar);
                   if (cbBack[1].ToString() == "CONNECT")
                       ((AVModality)cbBack[0]).EndConnect(ar);
                   if (cbBack[1].ToString() == "FORWARD")
                       ((AVModality)cbBack[0]).EndForward(ar);

                   UpdateNumberCallsChanged();
               }
           }
           catch (LyncClientException lce)
           {
               ODS("ModalityCallback() - LyncClientException caught: " + lce.Message.ToString());
           }
       }

       /// <summary>
       /// Completes the BeginStartConversation started by StartConv; the Automation instance
       /// arrives as the state object.
       /// </summary>
       static void StartConversationCallback(IAsyncResult ar)
       {
           try
           {
               if (ar.IsCompleted == true)
               {
                   ((Automation)ar.AsyncState).EndStartConversation(ar);
               }
           }
           catch (LyncClientException lce)
           {
               ODS("StartConversationCallback() - LyncClientException caught: " + lce.Message.ToString());
           }
       }
   
        /// <summary>
        /// Starts an instant-message conversation with one fixed contact, sets a first message and
        /// asks for it to be sent immediately; StartConversationCallback finishes the request.
        /// </summary>
        static void StartConv()
        {
            // We get a reference to the automation subsystem
            // This is a static method.
            Automation auto = LyncClient.GetAutomation();

            // Normally, this would only contain a single contact
            // For clarity we are creating it before calling StartConversation.
            List<string> contacts = new List<string>();
            contacts.Add("user2@test.example");

            // Initial message appears in the conversation window
            string initialMessage = "automated hello";

            // Create a set of modality settings
            Dictionary<AutomationModalitySettings, object> modalitySettings =
                new Dictionary<AutomationModalitySettings, object>();

            // Set the initial message
            modalitySettings.Add(AutomationModalitySettings.FirstInstantMessage, initialMessage);
            // Set to true if you want to Force the conversation NOW
            // False if you want the conversation delayed until the user accepts
            modalitySettings.Add(AutomationModalitySettings.SendFirstInstantMessageImmediately, true);

            IAsyncResult result = auto.BeginStartConversation(
                AutomationModalities.InstantMessage,
                contacts,
                modalitySettings,
                new AsyncCallback(StartConversationCallback),
                auto
                );
        }


        /// <summary>
        /// Acts like a single hook button. It scans every live audio conversation, remembering the
        /// last ringing one and the last other one. It then answers the ringing call if there is
        /// one, and otherwise ends the other. With [connected A, ringing B], B is answered and A is
        /// left alone.
        /// </summary>
        static void do_hook()
        {
            
            ConversationManager convManager = g_LC.ConversationManager;
            Conversation CallFoundRinging = null;
            Conversation CallFoundActive = null;
            if (convManager.Conversations != null)
            {
                foreach (Conversation conv in convManager.Conversations)
                {
               
                    ODS("Conversation found: state = " + ConversationState.Active + " MobilityState= " + conv.Modalities[ModalityTypes.AudioVideo].State);
                    if (conv.State == ConversationState.Active || conv.State == ConversationState.Inactive)
                    {
                        if (conv.Modalities[ModalityTypes.AudioVideo].State != ModalityState.Disconnected && conv.Modalities[ModalityTypes.AudioVideo].State != ModalityState.Invalid)
                        {
                            if (conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Notified)
                            {
                                CallFoundRinging = conv;

                            } 
                            else
                            {
                                CallFoundActive = conv;
                            }
                        }
                    }
                }
                if (CallFoundRinging != null)
                {
                    Object[] cbBack = { CallFoundRinging.Modalities[ModalityTypes.AudioVideo], "CONNECT" };
                    CallFoundRinging.Modalities[ModalityTypes.AudioVideo].BeginConnect(new AsyncCallback(ModalityCallback), cbBack);
                }
                else if (CallFoundActive != null)
                {
                    CallFoundActive.End();
                }
            }
        }

        /// <summary>
        /// Logs each conversation with a 1-based counter and its audio and instant-message modality
        /// states; does nothing while g_bLyncRunning is false.
        /// </summary>
        private static void do_query()
        {
            if (g_bLyncRunning == false)
                return;

            ConversationManager convManager = g_LC.ConversationManager;
            int count = 0;
            if (convManager.Conversations != null)
            {
                foreach (Conversation found in convManager.Conversations)
                {
                    count++;
                    ODS("Conversation found "+count+": state = " + ConversationState.Active + " AudioState= " + found.Modalities[ModalityTypes.AudioVideo].State + " IMState = "+found.Modalities[ModalityTypes.InstantMessage].State);
                }
            }

        }

        /// <summary>
        /// Toggles hold for every Active or Inactive conversation: connected audio gets BeginHold
        /// and held audio gets BeginRetrieve. ModalityCallback finishes each request and refreshes
        /// the counts.
        /// </summary>
        private static void do_hold()
        {
            ConversationManager convManager = g_LC.ConversationManager;
            if (convManager.Conversations != null)
            {
                foreach (Conversation conv in convManager.Conversations)
                {
                    
                    if (conv.State == ConversationState.Active || conv.State == ConversationState.Inactive)
                    {
                        if (conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.Connected)
                        {
                            Object[] cbBack = { conv.Modalities[ModalityTypes.AudioVideo], "HOLD" };
                            conv.Modalities[ModalityTypes.AudioVideo].BeginHold(new AsyncCallback(ModalityCallback), cbBack);
                        }
                        if (conv.Modalities[ModalityTypes.AudioVideo].State == ModalityState.OnHold)
                        {
                            Object[] cbBack = { conv.Modalities[ModalityTypes.AudioVideo], "RETRIEVE" };
                            conv.Modalities[ModalityTypes.AudioVideo].BeginRetrieve(new AsyncCallback(ModalityCallback), cbBack);
                            

                        }
                    }
                }

            }
        }

        /// <summary>
        /// Tells the headset the network is gone and reports zero calls of every kind. A failure
        /// there is logged, and g_bLyncRunning is cleared either way.
        /// </summary>
        static void OnClientSignOut()
        {
            ODS("OnClientSignOut()");
            try
            {
                if (btw != null)
                {
                    btw.NetworkService(0);
                    btw.NumberCallsChanged(0, 0, 0, 0);
                }
            }
            catch (Exception ex)
            {
                ODS("OnClientSignOut() - Exception caught: " + ex.Message.ToString());
            }
            g_bLyncRunning = false;
        }

        // Handlers for BTW Methods

        static void OnStackServerExited(object sender, EventArgs e)
        {
            // Runs when the stack server process found by IsStackServerRunning exits; the hook
            // fires because EnableRaisingEvents was set. Application.Exit ends the message loop
            // started in Main, and the process stops.
            ODS("OnStackServerExited(...)");
            g_LC = null;
            Application.Exit();
        }

        /// <summary>
        /// The name search replaces the GetProcesses result at once. Only the first communicator
        /// process found is hooked, and g_bLyncAppRunning records the outcome.
        /// </summary>
        public static bool IsLyncAppRunning()
        {
            // Get all the processes running on the intended node
            Process[] processList = Process.GetProcesses();
            // Get all processes with the target process name
            processList = Process.GetProcessesByName(LYNC_PROCESS_NAME);
            // Check to see whether the process name exists
            foreach (Process process in processList)
            {
                // The Exited event is raised only once EnableRaisingEvents is true, so
                // OnLyncExited needs both lines to run.
                process.Exited += new EventHandler(OnLyncExited);
                process.EnableRaisingEvents = true;

                g_bLyncAppRunning = true;
                return true;
            }
            // If it gets this far, then FAIL
            g_bLyncAppRunning = false;
            return false;
        }

        public static bool IsStackServerRunning()
        {
            // Get all the processes running on the intended node
            Process[] processList = Process.GetProcesses();

            // Get all processes with the target process name
            processList = Process.GetProcessesByName(BTSTACKSERVER_PROCESS_NAME);
            // Check to see whether the process name exists
            foreach (Process process in processList)
            {
                // With this Exited hook in place, losing the stack server exits this program
                // through OnStackServerExited.
                process.Exited += new EventHandler(OnStackServerExited);
                process.EnableRaisingEvents = true;

                return true;
            }

            // If it gets this far, then FAIL
            return false;
        }

        /// <summary>
        /// Determines if the current process is aleady executing
        /// </summary>
        /// <returns>true if another instance of the process is already executing,
        /// false otherwise
        /// </returns>
        public static Boolean IsAppAlreadyRunning()
        {
			// Get all the processes running on the intended node
			Process existingProcess = Process.GetCurrentProcess();
			// Any other process with this process's name but a different Id counts as an earlier
			// copy, so a second copy started returns true and Main exits.
			Process[] processList = Process.GetProcesses();

			// Get all processes with the target process name
			processList = Process.GetProcessesByName(existingProcess.ProcessName);

			// Check to see whether the process name exists
			foreach (Process process in processList)
			{
				if (existingProcess.Id != process.Id)
				{
					return (true);
				}
			}

            return (false);
        }
        /// <summary>
        /// Runs once. The first call builds the service, installs a certificate check, enables EWS
        /// request and response tracing, locates the server by Autodiscover from the user's mail
        /// address and finds the two call-log folders. Success needs both folder ids. A later call
        /// returns the stored result without retrying, and an exception returns false.
        /// </summary>
        private static bool SetupEWS()
        {
            try
            {
                if (service != null)
                    return bIsEWSInitialized;

                service = new ExchangeService();
                if (service != null)
                {
                    // This callback is process-wide through ServicePointManager, so it applies to
                    // every HTTPS connection in the process; it accepts a certificate only when no
                    // SSL policy error was reported.
                    System.Net.ServicePointManager.ServerCertificateValidationCallback =
                        delegate(Object obj, System.Security.Cryptography.X509Certificates.X509Certificate certificate,
                         System.Security.Cryptography.X509Certificates.X509Chain chain,
                         System.Net.Security.SslPolicyErrors errors)
                        {
                            return errors == System.Net.Security.SslPolicyErrors.None;
                        };
                    service.TraceListener = new TraceListener();
                    service.TraceFlags = TraceFlags.EwsRequest | TraceFlags.EwsResponse;//Tracing is enabled based on both the TraceListener property being non-null and the TraceFlags property being set to one or more trace flags
                    service.TraceEnabled = true;


                    string exchangeUrl = GetDefaultURL(service);

                    // AutodiscoverUrl takes an email address, here the one GetDefaultURL finds,
                    // and sets the service Url from the Autodiscover answer.
                    service.AutodiscoverUrl(exchangeUrl);

                    //found in the Conversation History -> Microsoft.OCS.Voice.Local
                    //      -> Private Branches -> Microsoft.OCS.Voice.Local.Missed Conversations
                    szMissedConversations = FindFolderByName(MISSED_CONVERSATIONS_FOLDER, 0);
                    //found under the root folder, search for Conversation History and then look
                    //into folder for Microsoft.OCS.Voice.Local, there look for Microsoft.OCS.Voice.Local.Conversation History
                    szConversationHistory = FindFolderByName(CONVERSATION_HISTORY_FOLDER, 0);

                    // If either folder is missing, setup returns false and InitializeLyncIf makes
                    // the whole program exit.
                    if (szMissedConversations.Length > 0 && szConversationHistory.Length > 0)
                        bIsEWSInitialized = true;

                }
                return bIsEWSInitialized;

            }
            catch (Exception ex)
            {
                ODS("Error initializing Exchange Web Service: Message: " + ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns the user's SMTP address, not a URL. A Windows name such as DOMAIN\name is split
        /// at the backslash, the directory is searched for sAMAccountName=name, and the first mail
        /// value is returned. A name with no backslash or no directory match throws
        /// ApplicationException.
        /// </summary>
        private static string GetDefaultURL(ExchangeService service)
        {
            string AliasName;

            AliasName = WindowsIdentity.GetCurrent().Name;
            if (!AliasName.Contains("\\"))
                throw new System.ApplicationException("Unknown identity name pattern, cannot retrieve default SMTP address.");

            string UserLogonName;
            UserLogonName = AliasName.Split('\\')[1];

            // A DirectorySearcher with no search root searches the current domain.
            DirectorySearcher Searcher = new DirectorySearcher { Filter = string.Format(CultureInfo.CurrentCulture, "sAMAccountName={0}", UserLogonName) };
            SearchResult Result = Searcher.FindOne();

            if (Result != null)
            {
                string SMTPAddress = Result.Properties["mail"][0].ToString();
                return SMTPAddress;
            }
            else
            {
                ODS("GetDefaultURL() - Exception: Directory entry not found, cannot retrieve default SMTP address.");
                throw new System.ApplicationException("Directory entry not found, cannot retrieve default SMTP address.");
            }

        }

        /// <summary>
        /// Combines up to two Exchange searches. The missed bit runs one over the missed-calls
        /// folder, and the incoming and outgoing bits together run one over the history folder; the
        /// two counts are added. Type 0x000E gives FindItems(0x0002) plus FindItems(0x000C). An
        /// exception keeps whatever was counted before it, and with EWS not set up the result is 0.
        /// </summary>
        static int GetAudioCallLogs(int logType, bool bSendLogs)
        {
            int totalItems = 0;
            if (bIsEWSInitialized == false || service == null)
                return totalItems;

            try
            {
                // Get missed call events
                if ((logType & BTW_PBTYPE_MISSED_CALLS) == BTW_PBTYPE_MISSED_CALLS)
                {
                    // Missed calls are searched with the missed bit alone, so FindItems uses the
                    // missed-calls folder even when other bits were requested.
                    int missedCallItemsFetched = FindItems(service, BTW_PBTYPE_MISSED_CALLS, bSendLogs);
                    totalItems = missedCallItemsFetched;

                    ODS("Missed call count = " + totalItems);
                }

                int incomingOutgoingTypes = 0;
                if ((logType & BTW_PBTYPE_INCOMING_CALLS) == BTW_PBTYPE_INCOMING_CALLS)
                {
                    incomingOutgoingTypes |= BTW_PBTYPE_INCOMING_CALLS;
                }
                if ((logType & BTW_PBTYPE_OUTGOING_CALLS) == BTW_PBTYPE_OUTGOING_CALLS)
                {
                    incomingOutgoingTypes |= BTW_PBTYPE_OUTGOING_CALLS;
                }
                if (incomingOutgoingTypes > 0)
                {
                    int inOutgoingItemsFetched = FindItems(service, incomingOutgoingTypes, bSendLogs);
                    totalItems += inOutgoingItemsFetched;

                    ODS("Incoming/Outgoing call count = " + inOutgoingItemsFetched);
                }
            }
            catch (Exception e)
            {
                ODS("GetAudioCallLogs() Exception: " + e.Message.ToString());
            }
            return totalItems;
        }
        /// <summary>
        /// Decides direction from the sender: if the From address contains the user's own SMTP
        /// address, found again by GetDefaultURL for each item, the item is outgoing. Any exception
        /// in that test gives false, that is, outgoing.
        /// </summary>
        public static bool IsInComing(Item item)
        {
            EmailMessage message = item as EmailMessage;
            EmailAddress email = message.From;
            try
            {
                if (message.From.Address.Contains(GetDefaultURL(service))== true)
                {
                    ODS("This is Outgoing call.");
                    return false;
                }
                else
                {
                    ODS("This is Incoming call.");
                    return true;
                }
            }
            catch (Exception e)
            {
                ODS("IsInComing() Exception: " + e.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Picks the folder and item-class filter from the bits, with missed calls taking
        /// precedence. It then pages through matches 100 at a time, newest first by received time.
        /// Each match is bound again with its first-class properties to read sender and recipients,
        /// which costs one extra request per item. Only items whose direction fits a requested bit
        /// are counted, and they are sent to btw.CallLogInfo when bSendLogs is true. An empty
        /// folder id returns 0.
        /// </summary>
        public static int FindItems(ExchangeService service, int logType, bool bSendLogs)
        {
            int totalItems = 0;
            FolderId folderId = null;
            SearchFilter.SearchFilterCollection searchFilterCollection = null;

            // Request a maximum of 100 items in each FindItems call.
            int pageSize = 100;

            int offset = 0;

            if ((logType & BTW_PBTYPE_MISSED_CALLS) == BTW_PBTYPE_MISSED_CALLS)
            {
                if (szMissedConversations.Length == 0)
                {
                    return totalItems;// nothing found to report
                }
                folderId = new FolderId(szMissedConversations);

                // ContainsSubstring on ItemClass matches the missed-voice class and any longer
                // class name that contains it.
                searchFilterCollection = new SearchFilter.SearchFilterCollection(LogicalOperator.And,
                    new SearchFilter[] {
					        /* search for IPM.Note.Microsoft.Missed.Voice item class 
                             */
                            new SearchFilter.ContainsSubstring(ItemSchema.ItemClass, "IPM.Note.Microsoft.Missed.Voice")
							});
            }
            else if ((logType & BTW_PBTYPE_INCOMING_CALLS) == BTW_PBTYPE_INCOMING_CALLS ||
                (logType & BTW_PBTYPE_OUTGOING_CALLS) == BTW_PBTYPE_OUTGOING_CALLS)
            {
                if (szConversationHistory.Length == 0)
                {
                    return totalItems;// nothing found to report
                }
                folderId = new FolderId(szConversationHistory);

                searchFilterCollection = new SearchFilter.SearchFilterCollection(LogicalOperator.And,
                    new SearchFilter[] {
					        /* search for IPM.Note.Microsoft.Conversation.Voice item class 
                             */
                            new SearchFilter.ContainsSubstring(ItemSchema.ItemClass, "IPM.Note.Microsoft.Conversation.Voice")
							});
            }


            FindItemsResults<Item> findResults=null;
            do
            {

                // Request the DateTimeReceived property along with the item ids.
                ItemView view = new ItemView(pageSize, offset);
                view.OrderBy.Add(ItemSchema.DateTimeReceived, SortDirection.Descending);
                // Only ids and received time are fetched here; Item.Bind below fetches the rest.
                view.PropertySet = new PropertySet(BasePropertySet.IdOnly, ItemSchema.DateTimeReceived);

                // Send the request to search the folder and return the
                // specified properties for matching items.
                findResults = service.FindItems(folderId, searchFilterCollection, view);

                ODS("Total number of items found: " + findResults.TotalCount);

                foreach (Item item in findResults)
                {


                    // Bind to an existing item by using its ItemId.
                    Item itemFound = Item.Bind(service, item.Id, new PropertySet(BasePropertySet.FirstClassProperties));

                    // Direction is computed for every item, missed calls included, because it also
                    // decides which address becomes the other party below.
                    bool bIncoming = IsInComing(itemFound);
                    // Items in the missed-call folder are always counted. History items are
                    // counted, and sent, only when their direction matches a requested bit, so a
                    // request for incoming calls alone skips outgoing entries but still binds them.
                    if ((logType & BTW_PBTYPE_MISSED_CALLS) == BTW_PBTYPE_MISSED_CALLS
                    || ((logType & BTW_PBTYPE_INCOMING_CALLS) == BTW_PBTYPE_INCOMING_CALLS && bIncoming == true)
                    || ((logType & BTW_PBTYPE_OUTGOING_CALLS) == BTW_PBTYPE_OUTGOING_CALLS && bIncoming == false)
                    )
                    {
                        totalItems++;
                    }
                    else
                    {
                        continue;
                    }

                    if (bSendLogs == true)
                    {
                        EmailMessage email = itemFound as EmailMessage;
                        // The conversation id serves as the log entry id, so items from one
                        // conversation share it.
                        String id = itemFound.ConversationId.ToString();
                        
                        // ToOADate gives days since the OLE Automation base date, with the time of
                        // day as a fraction. The int cast drops that fraction, so 08:00 and 12:00
                        // on the same day give the same value.
                        int timeStamp = (int)itemFound.DateTimeCreated.ToOADate();
                        
                        String voipName=null;
                        String userName = null;
                        // For an outgoing call, the other party is the first To recipient whose
                        // address differs from the sender; for an incoming call it is the sender.
                        // If no recipient differs, voipName and userName stay null.
                        if (bIncoming == false)
                        {
                            foreach (EmailAddress emailInfo in email.ToRecipients)
                            {
                                if (emailInfo.Address != email.From.Address)
                                {
                                    voipName = emailInfo.Address;
                                    userName = emailInfo.Name;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            voipName = email.From.Address;
                            userName = email.From.Name;
                        }
                        ODS("FindItems()- CallLogInfo: id = " + id.ToString() + " timeStamp = " + timeStamp.ToString() + " voipName = " + voipName + " userName = " + userName);

                        btw.CallLogInfo(id, timeStamp, voipName, userName);
                    }
                }
                // The offset moves by a full page each round until Exchange reports no more items.
                offset += pageSize;
            } while (findResults.MoreAvailable);

            return totalItems;
        }

        
        /// <summary>
        /// Finds the callee of the most recent outgoing voice conversation. History items are read
        /// newest first, 100 per page, until one is outgoing and has a recipient other than the
        /// sender. Returns empty when EWS is not set up or no such item exists; a successful
        /// SetupEWS guarantees szConversationHistory is not empty.
        /// </summary>
        public static string GetLastDialedContact()
        {
            if (bIsEWSInitialized == false || service == null)
                return "";

            FolderId folderId = null;
            SearchFilter.SearchFilterCollection searchFilterCollection = null;

            // Request a maximum of 100 items in each FindItems call.
            int pageSize = 100;

            int offset = 0;

            folderId = new FolderId(szConversationHistory);

            searchFilterCollection = new SearchFilter.SearchFilterCollection(LogicalOperator.And,
                        new SearchFilter[] {
					        /* search for IPM.Note.Microsoft.Conversation.Voice item class 
                             */
                            new SearchFilter.ContainsSubstring(ItemSchema.ItemClass, "IPM.Note.Microsoft.Conversation.Voice")
							});

            FindItemsResults<Item> findResults = null;
            String toAddress = "";
            bool dialedCall = false;
            do
            {

                // Request the DateTimeReceived property along with the item ids.
                ItemView view = new ItemView(pageSize, offset);
                view.OrderBy.Add(ItemSchema.DateTimeReceived, SortDirection.Descending);
                view.PropertySet = new PropertySet(BasePropertySet.IdOnly, ItemSchema.DateTimeReceived);

                // Send the request to search the folder and return the
                // specified properties for matching items.
                findResults = service.FindItems(folderId, searchFilterCollection, view);

                ODS("Total number of items found: " + findResults.TotalCount);

                foreach (Item item in findResults)
                {
                    Item itemFound = Item.Bind(service, item.Id, new PropertySet(BasePropertySet.FirstClassProperties));

                    if (IsInComing(itemFound) == false)
                    {
                        EmailMessage email = itemFound as EmailMessage;
                        foreach (EmailAddress emailInfo in email.ToRecipients)
                        {
                            if (emailInfo.Address != email.From.Address)
                            {
                                toAddress = emailInfo.Address;
                                dialedCall = true;
                                break;
                            }
                        }
                        // The inner break leaves only the recipient loop, so this second break is
                        // needed to stop scanning items.
                        if (dialedCall == true)
                        {
                            break;
                        }
                    }
                }
                offset += pageSize;
            } while (findResults.MoreAvailable && dialedCall == false);

            return toAddress;
        }

    }
}
