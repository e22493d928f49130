/*
 * Keeps an in-memory SMS list in step with a phone's message store by reacting to callbacks raised
 * through static events on App, and republishes the results through this class's own static
 * events. A count notification resets the download counters and requests messages by index through
 * the shared config object. Each message callback appends one SMSMessage, and the list is sorted
 * and published once the expected number has arrived. Static send, read and delete calls record a
 * pending index and operation, which the later deleted-notification applies to the list. Carrier,
 * battery and signal notifications are copied into AppSettings and forwarded.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Threading;

namespace SMSEditor
{
    /// <summary>
    /// Instances share the static config, the pending read/delete index and operation, and every
    /// event, so subscribers receive updates from any instance.
    /// </summary>
    public class BTW_SMS_EventHelper
    {

        /// <summary>
        /// Called whenever the list changes, so subscribers always get a fresh unread count before
        /// the list itself.
        /// </summary>
        public void FireSMSMessageCountAndListEvents()
        {
           // Replaces the count reported by the device with the number of messages actually held.
           // The status line then shows what the list contains.
           iInboxMessageCount = listSMSMessage.Count;
           UnReadSMSMessageCount();
            if (SMSUpdatedMessageListEvent != null)
                SMSUpdatedMessageListEvent(listSMSMessage);
        }
        #region Windows API Proxy Wrappers

        #region Private Data
        /// <summary>
        /// Copied from App by each constructor, and used by the static send, read and delete
        /// methods. Those methods therefore need an instance to have been built first.
        /// </summary>
        private static wbtapiM.BTWConfig m_btwConfig = null;
        /// <summary>
        /// Kept newest first after each complete download. Cleared only on a download-complete
        /// notification, so new-message reads append to it.
        /// </summary>
        public List<SMSMessage> listSMSMessage = new List<SMSMessage>();
        private Random rd = new Random();
        /// <summary>
        /// Index of the message waiting for a read or delete confirmation. It is -1 when nothing is
        /// pending, and UpdateSMSMessageListEntries ignores negative values.
        /// </summary>
        private static int iIndex = -1;
        #endregion

        #endregion
        /// <summary>
        /// Static, so a handler added here receives events from every instance.
        /// </summary>
        public static event SMSUnReadMessageCountHandler SMSUnReadMessageCountEvent;

        public static event SMSUpdatedMessageListCallbackHandler SMSUpdatedMessageListEvent;

        public static event SMSStatuBarStausHanlder SMSStatusBarStausEvent;

        public static event SMSProgressBarHanlder SMSProgressBarEvent;

        public static event SMSCarrierNameHandler SMSCarrierNameEvent;
       
        public static event SMSBatteryHandler SMSBatteryEvent;

        public static event SMSPhoneSignalStrengthHandler SMSPhoneSignalStrengthEvent;

        public static event SMSMessageStatusHandler SMSMessageStatusEvent; 

        public delegate void SMSUnReadMessageCountHandler(int count);
        public delegate void SMSUpdatedMessageListCallbackHandler(List<SMSMessage> smsMessageList);
        public delegate void SMSStatuBarStausHanlder(string str);
        public delegate void SMSProgressBarHanlder(int value, int maxValue, bool visibility, string str);
        public delegate void SMSCarrierNameHandler(string carrierName);
        public delegate void SMSBatteryHandler(int value);
        public delegate void SMSPhoneSignalStrengthHandler(int value);
        public delegate void SMSMessageStatusHandler(string str, SMSMessageStatus smsMessageStatus);
        public delegate int SMSWaitHandler1(int lHandle, int lIndex);
        
        /// <summary>
        /// Of these values, this class raises only SEND_COMPLETE, SEND_FAIL, DELETE_COMPLETE and
        /// DELETE_FAIL.
        /// </summary>
        public enum SMSMessageStatus
        {
            MSG_STATUS_NONE,
            MSG_STATUS_SENDING,
            MSG_STATUS_READING,
            MSG_STATUS_DELETING,
            MSG_STATUS_SEND_COMPLETE,
            MSG_STATUS_READ_COMPLETE,
            MSG_STATUS_DELETE_COMPLETE,
            MSG_STATUS_SEND_FAIL,
            MSG_STATUS_READ_FAIL,
            MSG_STATUS_DELETE_FAIL
        }
       /// <summary>
       /// Operation awaiting confirmation. Read and Delete both end in the same message-deleted
       /// notification, and this value tells them apart.
       /// </summary>
       public enum SMSMessageReadDeleteType
       {
           None,
           Read,
           Delete
       }
       
       #region Notification Status
        /// <summary>
        /// Values follow declaration order (NEW_MESSAGE = 0 through SETUP = 12). The count callback
        /// routes on the numeric value, so reordering these members changes which branch handles
        /// each status.
        /// </summary>
        public enum SMSNotificationStatus
        {
            MSG_STATUS_UPDATE_NEW_MESSAGE,
            MSG_STATUS_UPDATE_CONNECTION,
            MSG_STATUS_UPDATE_READ_COMPLETE,
            MSG_STATUS_UPDATE_DOWNLOAD_COMPLETE,
            MSG_STATUS_UPDATE_SEND_COMPLETE,
            MSG_STATUS_UPDATE_MESSAGE_DELETED,
            MSG_STATUS_UPDATE_PHONEBOOK_READY,
            MSG_STATUS_UPDATE_PHONE_CARRIER,
            MSG_STATUS_UPDATE_PHONE_ROAM,
            MSG_STATUS_UPDATE_PHONE_SIGNAL,
            MSG_STATUS_UPDATE_PHONE_BATTERY,
            MSG_STATUS_UPDATE_PHONE_SERVICE,
            MSG_STATUS_UPDATE_PHONE_SETUP
        }
        #endregion
        /// <summary>
        /// Set from the device count on notifications, then overwritten with listSMSMessage.Count
        /// each time the list is published.
        /// </summary>
        int iInboxMessageCount;
        /// <summary>
        /// Incremented by the message callback. When it equals iMessageToRead, the batch is
        /// complete.
        /// </summary>
        public int iNumberOfMessageAdded;
        /// <summary>
        /// Used only by the wait-driven read chain, to track which index to request next.
        /// </summary>
        public int iNumberOfMessageDownloaded;
        /// <summary>
        /// Expected batch size: 1 for a single new message, otherwise the device's message count.
        /// </summary>
        public int iMessageToRead;
        public int iHandle;
        /// <summary>
        /// Pause in milliseconds between enabling notifications and requesting the download in
        /// Init. Init runs inside the constructor, so that call always uses this default.
        /// </summary>
        public int iSleepDelay = 1000;

        /// <summary>
        /// Last unread count that was published. UnReadSMSMessageCount compares against it so the
        /// event fires only on a change.
        /// </summary>
        int iUnReadMessage;

        bool IsInitMapDownloadMessage;
        /// <summary>
        /// Tried in order by TryParseExact: RFC1123, sortable, universal sortable, and compact
        /// forms with 'T' between date and time.
        /// </summary>
        string[] DateFormats = new string[] { "r", "s", "u", "yyyyMMddTHHmmss", "yyyyMMddTHHmmssTHHmm", "yyyyMMddTHHmmsszzz" };
       /// <summary>
       /// Static, so one pending operation is remembered at a time. A second read or delete before
       /// the confirmation replaces the first.
       /// </summary>
       static SMSMessageReadDeleteType eSMSMessageReadDeleteType = SMSMessageReadDeleteType.None;

        /// <summary>
        /// Last handle and index delivered by the wait callback.
        /// </summary>
        private Int32 lHandle = -1;
        private Int32 lIndex = -1;
        /// <summary>
        /// When true, each wait callback requests the next index. Set only by the three-argument
        /// AddMessage.
        /// </summary>
        private bool bIsWaitHandlerEnabled = false;

        /// <summary>
        /// Wires the four App callbacks before Init runs, so notifications raised by Init's
        /// download request have handlers. Each new instance adds another set of subscriptions.
        /// </summary>
        public BTW_SMS_EventHelper()
        {
            m_btwConfig = App.m_btwConfig;

            App.SMSCallbackCountEvent += new App.SMSCallbackCountHandler(App_SMSCallbackCountEvent);
            App.SMSCallbackMsgEvent += new App.SMSCallbackMsgHandler(App_SMSCallbackMsgEvent);
            App.SMSWaitHanlerEvent += new App.SMSWaitHandler(App_SMSWaitHanlerEvent);
            App.APPSMSStatusBarStausEvent += new App.APPSMSStatuBarStausHanlder(App_APPSMSStatusBarStausEvent);
            
            // Runs synchronously and blocks the constructor for at least iSleepDelay milliseconds.
            Init();
        }

        /// <summary>
        /// Chains reads one at a time. For example, with iMessageToRead = 3, callbacks one and two
        /// request indexes 1 and 2, and the third makes the counter equal 3, so the chain stops.
        /// </summary>
        private void App_SMSWaitHanlerEvent(int lHandle, int lIndex)
        {
           this.lHandle = lHandle;
           this.lIndex = lIndex;

           if (bIsWaitHandlerEnabled)
            {
                iNumberOfMessageDownloaded++;
                if (iMessageToRead != iNumberOfMessageDownloaded)
                {
                    ReadMessageAndWait(lHandle, iNumberOfMessageDownloaded);
                }
            }
        }

        private void App_APPSMSStatusBarStausEvent(string str)
        {
            SMSStatusBarStausEvent(str);
        }

        /// <summary>
        /// Turns on device notifications, waits, and then asks the device for its messages. The
        /// resulting counts and messages arrive later through the App callbacks.
        /// </summary>
        public void Init()
        {
            App.LogTrace(false, "+BTW_SMS_EventHelper.Init", false);
            m_btwConfig.MAPSetNotification(iHandle, 1);
            App.LogTrace(false, "After calling MAPSetNotification", true);
            SMSStatusBarStausEvent(App.GetResourceString("Message_Downloading_Started_Message_Event"));

            // Gives the device time to accept the notification setting before the download
            // request.
            System.Threading.Thread.Sleep(iSleepDelay);
            SMSStatusBarStausEvent(App.GetResourceString("Message_Downloading_After_Wait_Message_Event"));
   
            m_btwConfig.MAPDownloadMessage(iHandle, 0);
            App.LogTrace(false, "After calling MAPDownloadMessage", false);
            // Cleared by the first list-related count notification.
            IsInitMapDownloadMessage = true;
            App.LogTrace(false, "-BTW_SMS_EventHelper.Init", false);
        }
       
        /// <summary>
        /// Statuses 0 to 3 start a new batch of message reads; higher statuses report send or
        /// delete results and phone state.
        /// </summary>
        private void App_SMSCallbackCountEvent(int lStatus, int lValue1, int lValue2, string lpMsg, object userData)
        {
            App.LogTrace(false, "+BTW_SMS_EventHelper.App_SMSCallbackCountEvent", false);
            // Depends on the enum order: NEW_MESSAGE, CONNECTION, READ_COMPLETE and
            // DOWNLOAD_COMPLETE are 0 to 3. A negative status also lands here and falls to
            // default.
            if (lStatus <= (int)SMSNotificationStatus.MSG_STATUS_UPDATE_DOWNLOAD_COMPLETE)
            {
                Boolean clear = false;
                Int32 iCount = 0;
                Boolean isNewMsg = false;
                switch (lStatus)
                {
                    case (int)SMSNotificationStatus.MSG_STATUS_UPDATE_NEW_MESSAGE:
                    // CONNECTION and READ_COMPLETE leave iCount at 0, so AddMessage(0, false)
                    // reaches NoSMSInList and simply republishes the current list.
                    case (int)SMSNotificationStatus.MSG_STATUS_UPDATE_CONNECTION:
                    case (int)SMSNotificationStatus.MSG_STATUS_UPDATE_READ_COMPLETE:

                        if (lStatus == (int)SMSNotificationStatus.MSG_STATUS_UPDATE_NEW_MESSAGE)
                        {
                            clear = false;
                            // For a new message, lValue1 is used both as the index to read and as
                            // the inbox count.
                            iCount = lValue1;
                            isNewMsg = true;

                            iInboxMessageCount = iCount;
                            App.LogTrace(false, "MSG_STATUS_UPDATE_NEW_MESSAGE to add with index ------" + iCount, true);
                            SMSStatusBarStausEvent(App.GetResourceString("New_Message_Receive_Start_Message_Event"));
                        }

                        else if (lStatus == (int)SMSNotificationStatus.MSG_STATUS_UPDATE_CONNECTION)
                        {
                            App.LogTrace(false, "MSG_STATUS_UPDATE_CONNECTION", true);
                        }
                        else if (lStatus == (int)SMSNotificationStatus.MSG_STATUS_UPDATE_READ_COMPLETE)
                        {
                            App.LogTrace(false, "MSG_STATUS_UPDATE_READ_COMPLETE", true);
                        }
                        break;
                    // A full download replaces the whole list, so it is cleared before every index
                    // from 0 to lValue1 - 1 is requested.
                    case (int)SMSNotificationStatus.MSG_STATUS_UPDATE_DOWNLOAD_COMPLETE:
                        clear = true;
                        iCount = lValue1;
                        isNewMsg = false;
                        iInboxMessageCount = iCount;
                        App.LogTrace(false, "MSG_STATUS_UPDATE_DOWNLOAD_COMPLETE for " + iCount, true);
                        SMSStatusBarStausEvent(App.GetResourceString("Message_Download_Complete_Message_Event"));
                        break;
                    default:
                        break;
                }
                if (clear)
                    listSMSMessage.Clear();
                // Reset before any read is requested, so the message callback counts the new batch
                // from zero.
                iNumberOfMessageAdded = 0;
                iNumberOfMessageDownloaded = 0;
                // A new message is one read, while a full download expects one message per index.
                // For example, lValue1 = 12 expects 12 messages.
                if (isNewMsg)
                    iMessageToRead = 1;
                else
                    iMessageToRead = iCount;
                // isNewMsg selects the single-index read of iCount. Otherwise every index below
                // iCount is read.
                AddMessage(iCount, isNewMsg);
                if (IsInitMapDownloadMessage)
                {
                    IsInitMapDownloadMessage = false;
                }
            }
            else
            {
                switch (lStatus)
                {
                    case (int)SMSNotificationStatus.MSG_STATUS_UPDATE_SEND_COMPLETE:
                        // The device reports success as a value of at least 1. Anything lower
                        // raises SEND_FAIL.
                        if (lValue1 >= 1)
                        {
                            FireSMSMessageStatusEvent(App.GetResourceString("Message_Send_Successfully"), SMSMessageStatus.MSG_STATUS_SEND_COMPLETE);
                            App.LogTrace(false, "MSG_STATUS_UPDATE_SEND_COMPLETE ", true);
                            SMSStatusBarStausEvent(App.GetResourceString("Message_Send_Complete_Message_Event"));
                            String strMessageStatus = App.GetResourceString("Inbox_Message_Count") + " (" + iInboxMessageCount.ToString() + ") " + App.GetResourceString("Unread_Message_Count") + " (" + iUnReadMessage.ToString() + ") ";
                            SMSStatusBarStausEvent(strMessageStatus);
                            SMSProgressBarEvent(iNumberOfMessageAdded, iMessageToRead, false, App.GetResourceString("All_Messages_Are_Upto_Date"));
                        }
                        else
                        {
                            FireSMSMessageStatusEvent(App.GetResourceString("Message_Not_Send"), SMSMessageStatus.MSG_STATUS_SEND_FAIL);
                        }
                        break;
                    // Confirms both deletes and mark-as-read requests, since ReadSMSMessage also
                    // goes through MAPDeleteMessage. Both raise DELETE_COMPLETE.
                    case (int)SMSNotificationStatus.MSG_STATUS_UPDATE_MESSAGE_DELETED:
                        if (lValue1 >= 1)
                        {
                            FireSMSMessageStatusEvent(App.GetResourceString("Message_Deleted_Successfully"), SMSMessageStatus.MSG_STATUS_DELETE_COMPLETE);
                            // Applies the operation recorded by the static ReadSMSMessage or
                            // DeleteSMSMessage call to the cached list.
                            UpdateSMSMessageListEntries(iIndex, eSMSMessageReadDeleteType);
                            // Cleared afterwards, so a repeated confirmation finds index -1 and
                            // leaves the list alone.
                            ResetIndexAndSMSMessageReadDeleteType();
                            App.LogTrace(false, "MSG_STATUS_UPDATE_MESSAGE_DELETED deleted or read ", true);
                            SMSStatusBarStausEvent(App.GetResourceString("Message_Deleted_Read_Message_Event"));

                            String strMessageStatus = App.GetResourceString("Inbox_Message_Count") + " (" + iInboxMessageCount.ToString() + ") " + App.GetResourceString("Unread_Message_Count") + " (" + iUnReadMessage.ToString() + ") ";
                            SMSStatusBarStausEvent(strMessageStatus);
                            SMSProgressBarEvent(iNumberOfMessageAdded, iMessageToRead, false, App.GetResourceString("All_Messages_Are_Upto_Date"));
                        }
                        else
                        {
                            FireSMSMessageStatusEvent(App.GetResourceString("Message_Not_Deleted"), SMSMessageStatus.MSG_STATUS_DELETE_FAIL);
                        }
                        break;
                    case (int)SMSNotificationStatus.MSG_STATUS_UPDATE_PHONE_CARRIER:
                        // A null carrier name is stored as an empty string, so subscribers always
                        // receive a non-null value.
                        AppSettings.CarrierName = string.IsNullOrEmpty(lpMsg) ? string.Empty : lpMsg; 
                        if (SMSCarrierNameEvent != null)
                            SMSCarrierNameEvent(AppSettings.CarrierName);
                        break;
                    case (int)SMSNotificationStatus.MSG_STATUS_UPDATE_PHONE_BATTERY:
                        AppSettings.BatteryLevel = lValue1;
                        if (SMSBatteryEvent != null)
                            SMSBatteryEvent(AppSettings.BatteryLevel);
                        break;
                    case (int)SMSNotificationStatus.MSG_STATUS_UPDATE_PHONE_SIGNAL:
                        AppSettings.PhoneSignalStrength = lValue1;
                        if (SMSPhoneSignalStrengthEvent != null)
                            SMSPhoneSignalStrengthEvent(AppSettings.PhoneSignalStrength);
                        break;
                    // PHONEBOOK_READY, PHONE_ROAM, PHONE_SERVICE and PHONE_SETUP are received but
                    // not acted on.
                    default:
                        break;
                }
            }
            App.LogTrace(false, "-BTW_SMS_EventHelper.App_SMSCallbackCountEvent", false);
        }

        /// <summary>
        /// Drops a trailing '+hhmm' offset so the compact formats in DateFormats can match. For
        /// example, 'yyyyMMddTHHmmss+hhmm' becomes 'yyyyMMddTHHmmss'. A '-' offset is left in
        /// place.
        /// </summary>
        private string CheckUTCOffset(string timeStamp)
        {
            try
            {
                String sTimeForParsing = string.Empty;
                Int32 iPlusIndex = -1;
                iPlusIndex = timeStamp.IndexOf("+");
                // A '+' at position 0 is kept, so the whole string goes on unchanged.
                if (iPlusIndex > 0)
                {
                    sTimeForParsing = timeStamp.Remove(iPlusIndex);
                }
                else
                {
                    sTimeForParsing = timeStamp;
                }
                return sTimeForParsing;
            }
            catch
            {
                return System.DateTime.Now.ToString();
            }
        }
       
        /// <summary>
        /// Rebuilds a compact stamp by fixed positions into a form DateTime.Parse accepts.
        /// 'yyyyMMddTHHmmss+hhmm' becomes 'yyyy-MM-ddTHH:mm:ss+hh:mm'.
        /// </summary>
        private string ConvertToReadableDateTime(string timeStamp)
        {
            try
            {
                String sDateTime = string.Empty;
                sDateTime = timeStamp.Substring(0, 4);//year
                sDateTime += "-";
                sDateTime += timeStamp.Substring(4, 2);//month
                sDateTime += "-";
                sDateTime += timeStamp.Substring(6, 2);//day
                // Position 8 is copied as-is and is expected to be the 'T' separator.
                sDateTime += timeStamp.Substring(8, 1);
                sDateTime += timeStamp.Substring(9, 2);
                sDateTime += ":";
                sDateTime += timeStamp.Substring(11, 2);
                sDateTime += ":";
                sDateTime += timeStamp.Substring(13, 2);
                // Optional offset: the sign at 15, hours at 16-17 and minutes at 18-19. A length
                // of exactly 17 makes Substring(16, 2) throw, which drops to the catch.
                if (timeStamp.Length > 15)
                    sDateTime += timeStamp.Substring(15, 1);
                if (timeStamp.Length > 16)
                {
                    sDateTime += timeStamp.Substring(16, 2);
                    sDateTime += ":";
                }
                if (timeStamp.Length > 18)
                    sDateTime += timeStamp.Substring(18, 2);
                return sDateTime;
            }
            catch
            {
                // Any input shorter than 15 characters also ends here, giving the current local
                // time as a string.
                return System.DateTime.Now.ToString();
            }
        }

        /// <summary>
        /// Behaves the same as GetArrayOfMatches: each regex match, in order, is converted to T.
        /// </summary>
        public  T[] GetMatches<T>(string Input, string MatchPattern) where T : IConvertible
        {
            List<T> Lst = new List<T>();
            Regex regex = new Regex(MatchPattern);
            MatchCollection matches = regex.Matches(Input);

            foreach (Match match in matches)
                Lst.Add((T)Convert.ChangeType(match.Value, typeof(T)));
            return Lst.ToArray(); 
        }

        /// <summary>
        /// Turns a sender number into '&lt;prefix&gt;(AAA) PPP LLLL' from its last ten characters.
        /// For example, '+1 222-333-4444' gives '+1(222) 333 4444'. Returns an empty string when
        /// fewer than ten remain, and the caller then keeps the raw sender.
        /// </summary>
        string CanonicalPhoneNumberFormat(string PhoneNumber)
        {
            App.LogTrace(false, "+BTW_SMS_EventHelper.CanonicalPhoneNumberFormat", false);
            // Keeps only '+' signs and runs of digits, dropping spaces, dashes and parentheses.
            // '+1 222-333-4444' becomes '+12223334444'.
            string[] parsingResults = GetArrayOfMatches<string>(PhoneNumber, @"[\+]|\d+");
            string matchedPhoneNumber = string.Empty;
           
            foreach (string part in parsingResults)
            {
                matchedPhoneNumber += part;
            }

            // If nothing matched, the original text is split as it stands.
            if (!string.IsNullOrEmpty(matchedPhoneNumber))
                PhoneNumber = matchedPhoneNumber;
            
            string canonicalPhoneNumber = string.Empty;
            string lastFourNumers, prefixNumbers, areaCodeNumbers, internationalNumbers;
            try
            {
                // Counted from the end, so exactly ten digits leave an empty international part:
                // '2223334444' gives '(222) 333 4444'.
                lastFourNumers = PhoneNumber.Substring(PhoneNumber.Trim().Length - 4, 4);
                prefixNumbers = PhoneNumber.Substring(PhoneNumber.Trim().Length - 7, 3);
                areaCodeNumbers = PhoneNumber.Substring(PhoneNumber.Trim().Length - 10, 3);
                internationalNumbers = PhoneNumber.Substring(0, PhoneNumber.Trim().Length - 10);

                canonicalPhoneNumber = string.Format("{0}({1}) {2} {3}", internationalNumbers, areaCodeNumbers, prefixNumbers, lastFourNumers);
            }
            catch (Exception ex)
            {
                // Fewer than ten characters gives a negative Substring start, which throws and
                // ends up here.
                canonicalPhoneNumber = string.Empty;
                App.LogTrace(true, ex.Message + Environment.NewLine + ex.StackTrace, false);
            }
            finally
            {
                App.LogTrace(false, "-BTW_SMS_EventHelper.CanonicalPhoneNumberFormat", false);
            }

            return canonicalPhoneNumber;
        }

        /// <summary>
        /// Collects every match of MatchPattern in Input, left to right, converted to T with
        /// Convert.ChangeType.
        /// </summary>
        public  T[] GetArrayOfMatches<T>(string Input, string MatchPattern) where T : IConvertible
        {
            List<T> Lst = new List<T>();
            Regex regex = new Regex(MatchPattern);
            MatchCollection matches = regex.Matches(Input);

            foreach (Match match in matches)
                Lst.Add((T)Convert.ChangeType(match.Value, typeof(T)));
            return Lst.ToArray();
        }

        /// <summary>
        /// Handles one downloaded message. It normalises the timestamp and sender, then appends to
        /// the list. When the batch count reaches iMessageToRead, it sorts newest first and
        /// publishes the list, counts and progress.
        /// </summary>
        private void App_SMSCallbackMsgEvent(int lIndex, string lpSender, string lpMsg, string TimeStamp, string name, int iStatus, object userData)
        {
           App.LogTrace(false, "+BTW_SMS_EventHelper.App_SMSCallbackMsgEvent", false);
            try
            {
                // A missing timestamp and any parse failure both fall back to the current local
                // time, so every message gets a parseable Received value.
                if (!string.IsNullOrEmpty(TimeStamp))
                {
                    try
                    {
                        DateTime UTCTimeStamp;
                        // The '+' offset has already been stripped, so the parsed value is the
                        // phone's wall-clock time with no offset applied.
                        if (DateTime.TryParseExact(CheckUTCOffset(TimeStamp), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out UTCTimeStamp))
                        {
                            TimeStamp = UTCTimeStamp.ToString();
                            App.LogTrace(false, "TryParseExact TimeStamp" + TimeStamp, true);
                        }
                        else
                        {
                            // Fallback for stamps none of the formats fit, parsed with the current
                            // culture. If the rebuild fails, its current-time string is parsed
                            // instead.
                            DateTime dateCheck = System.DateTime.Parse(ConvertToReadableDateTime(TimeStamp), null, System.Globalization.DateTimeStyles.AdjustToUniversal);
                            TimeStamp = dateCheck.ToString();
                        } 
                    }
                    catch
                    {
                        TimeStamp = System.DateTime.Now.ToString();
                    }
                }
                else
                {
                    TimeStamp = System.DateTime.Now.ToString();
                }

                App.LogTrace(false, "App_SMSCallbackMsgEvent lIndex =  " + lIndex + " lpSender = " + lpSender + " Message = " + lpMsg + " TimeStamp = " + TimeStamp + " name = " + name + " iStatus = " + iStatus, true);

                // A status of 0 means unread, and any other value means read.
                Boolean Read = true;
                if (iStatus == 0)
                    Read = false;
                else
                    Read = true;

                // An empty result means the number was too short to format, so the sender is kept
                // as received.
                String strLpSender = CanonicalPhoneNumberFormat(lpSender);

                if (!string.IsNullOrEmpty(strLpSender))
                    lpSender = strLpSender;

                // The contact name is used for display when present. Otherwise the sender number
                // appears in both places.
                if (string.IsNullOrEmpty(name))
                {
                    // The random '1000'-prefixed value is a fresh token for each message. The
                    // device index is passed as a string.
                    listSMSMessage.Add(new SMSMessage(lpSender, lpMsg, lpSender, ("1000" + rd.Next()), lIndex.ToString(), DateTime.Now.Date.ToString(), Read, TimeStamp, string.Empty, "GK"));
                }
                else
                {
                    listSMSMessage.Add(new SMSMessage(name, lpMsg, lpSender, ("1000" + rd.Next()), lIndex.ToString(), DateTime.Now.Date.ToString(), Read, TimeStamp, string.Empty, "GK"));
                }

                SMSStatusBarStausEvent(App.GetResourceString("A_Message_Downloading_Message_Event"));

                // Reported before the increment, so the first message shows 0 of iMessageToRead.
                SMSProgressBarEvent(iNumberOfMessageAdded, iMessageToRead, true, string.Empty);

                iNumberOfMessageAdded++;

                // Fires once per batch. Extra callbacks push the counter past iMessageToRead and
                // publish nothing.
                if (iMessageToRead == iNumberOfMessageAdded)
                {
                    // Orders by Received date ascending, with ItemId as the tiebreak. A date that
                    // will not convert is treated as the current time, which sorts it among the
                    // newest.
                    listSMSMessage.Sort(delegate(SMSMessage SMSMessage1, SMSMessage SMSMessage2)
                    {
                        DateTime dateTime1;
                        DateTime dateTime2;
                        try
                        {
                            dateTime1 = Convert.ToDateTime(SMSMessage1.Received);
                        }
                        catch
                        {
                            dateTime1 = System.DateTime.Now;
                        }
                        try
                        {
                            dateTime2 = Convert.ToDateTime(SMSMessage2.Received);
                        }
                        catch
                        {
                            dateTime2 = System.DateTime.Now;
                        }


                        if (dateTime1.CompareTo(dateTime2) != 0)
                            return dateTime1.CompareTo(dateTime2);

                        // ItemId is compared as a string, so '10' sorts before '9'.
                        return SMSMessage1.ItemId.CompareTo(SMSMessage2.ItemId);

                    });
                    // Reversing the ascending sort leaves the newest message first.
                    listSMSMessage.Reverse();
                    FireSMSMessageCountAndListEvents();

                    // Uses iUnReadMessage, which the publish just above has refreshed from the
                    // list.
                    String strMessageStatus = App.GetResourceString("Inbox_Message_Count") + " (" + iInboxMessageCount.ToString() + ") " + App.GetResourceString("Unread_Message_Count") + " (" + iUnReadMessage.ToString() + ") ";
                    SMSStatusBarStausEvent(strMessageStatus);
                    SMSProgressBarEvent(iNumberOfMessageAdded, iMessageToRead, false, App.GetResourceString("All_Messages_Are_Upto_Date"));
                }
            }
            catch (Exception ex)
            {
                App.LogTrace(false, ex.Message + Environment.NewLine + ex.StackTrace, false);
                // A message that failed still counts, so the list is published once the expected
                // total has arrived. A failure in the publish itself has already been counted, so
                // this takes the count past the total and publishes nothing twice.
                if (iMessageToRead == ++iNumberOfMessageAdded)
                    FireSMSMessageCountAndListEvents();
            }
            finally
            {
                App.LogTrace(false, "-BTW_SMS_EventHelper.App_SMSCallbackMsgEvent", false);
            }
        }

        #region  MessageStatistics
        /// <summary>
        /// Counts messages with Read == false. The event fires only when the total differs from the
        /// last published value, but the stored value is always updated.
        /// </summary>
        private void UnReadSMSMessageCount()
        {
            App.LogTrace(false, "+BTW_SMS_EventHelper.UnReadSMSMessageCount", false);

            int iUnReadMessageCount = 0;
            foreach (SMSMessage SMSMessageCount in listSMSMessage)
            {
                if (SMSMessageCount.Read == false)
                    iUnReadMessageCount++;
            }
            if (iUnReadMessageCount != iUnReadMessage)
            {
                if (SMSUnReadMessageCountEvent != null)
                    SMSUnReadMessageCountEvent(iUnReadMessageCount);
            }
            iUnReadMessage = iUnReadMessageCount;
            App.LogTrace(false, "-BTW_SMS_EventHelper.UnReadSMSMessageCount", false);
        }

        /// <summary>
        /// Returns the device's immediate result. Delivery is confirmed later by the SEND_COMPLETE
        /// notification.
        /// </summary>
        public static Boolean SendSMSMessage(string receipentPhoneNumber, string message)
        {
            App.LogTrace(false, "+BTW_SMS_EventHelper.SendSMSMessage", false);
            Boolean result = false;
            result = m_btwConfig.MAPSendMessage(0, receipentPhoneNumber, message);
            App.LogTrace(false, "-BTW_SMS_EventHelper.SendSMSMessage", false);
            return result;
        }

        /// <summary>
        /// Records the pending delete before the request goes out, so the MESSAGE_DELETED
        /// confirmation knows to remove index from the list.
        /// </summary>
        public static Boolean DeleteSMSMessage(int index)
        {
            App.LogTrace(false, "+BTW_SMS_EventHelper.DeleteSMSMessage", false);
            eSMSMessageReadDeleteType = SMSMessageReadDeleteType.Delete;
            iIndex = index;
            Boolean result = false;
            // A fourth argument of 1 is used here and in ReadSMSMessage. The third argument of 1
            // marks this call as a delete, where ReadSMSMessage passes 0.
            result = m_btwConfig.MAPDeleteMessage(0, index, 1, 1);
            // Blocks the calling thread for 1.5 seconds after the request.
            System.Threading.Thread.Sleep(1500);
            App.LogTrace(false, "-BTW_SMS_EventHelper.DeleteSMSMessage", false);
            return result;
        }

        /// <summary>
        /// Marks a message as read on the device through the same call as delete, with the third
        /// argument 0. The list entry is flagged read once MESSAGE_DELETED confirms it.
        /// </summary>
        public static Boolean ReadSMSMessage(int index)
        {
            App.LogTrace(false, "+BTW_SMS_EventHelper.ReadSMSMessage", false);
            eSMSMessageReadDeleteType = SMSMessageReadDeleteType.Read;
            iIndex = index;
            Boolean result = false;
            result = m_btwConfig.MAPDeleteMessage(0, index, 0, 1);
            System.Threading.Thread.Sleep(1500);
            App.LogTrace(false, "-BTW_SMS_EventHelper.ReadSMSMessage", false);
            return result;
        }
        /// <summary>
        /// Clears the pending operation so later confirmations do nothing until a new request is
        /// made.
        /// </summary>
        private void ResetIndexAndSMSMessageReadDeleteType()
        {
            iIndex = -1;
            eSMSMessageReadDeleteType = SMSMessageReadDeleteType.None;
        }
        /// <summary>
        /// Applies a confirmed read or delete to the cached list and republishes it. The parameter
        /// shadows the static pending-operation field.
        /// </summary>
        public void UpdateSMSMessageListEntries(int index, SMSMessageReadDeleteType eSMSMessageReadDeleteType)
        {
            App.LogTrace(false, "+BTW_SMS_EventHelper.UpdateSMSMessageListEntries", false);
            // The reset value -1 skips all work.
            if (index >= 0)
            {
                SMSMessage SMSMessage2 = null;
                SMSMessage2 = listSMSMessage.Find(delegate(SMSMessage SMSMessage1)
                {
                    // Matches the device index as text against ItemId. Only the first match is
                    // changed.
                    if (SMSMessage1.ItemId.Trim() == index.ToString().Trim())
                        return true;
                    return false;
                });
                if (SMSMessage2 != null)
                    switch (eSMSMessageReadDeleteType)
                    {
                        case SMSMessageReadDeleteType.None:
                            break;
                        case SMSMessageReadDeleteType.Delete:
                            listSMSMessage.Remove(SMSMessage2);
                            FireSMSMessageCountAndListEvents();
                            break;
                        case SMSMessageReadDeleteType.Read:
                            // IndexOf returns the found message itself, so its Read flag is set
                            // and the republish recomputes the unread count.
                            listSMSMessage[listSMSMessage.IndexOf(SMSMessage2)].Read = true;
                            FireSMSMessageCountAndListEvents();
                            break;
                        default:
                            break;
                    }
            }
            App.LogTrace(false, "-BTW_SMS_EventHelper.UpdateSMSMessageListEntries", false);
        }
        /// <summary>
        /// Only requests the read; the message arrives later through App_SMSCallbackMsgEvent. The
        /// field iHandle is sent to the device, and the lHandle parameter is not used.
        /// </summary>
        public void ReadMessageAndWait(int lHandle, int lIndex)
        {
            App.LogTrace(false, "+BTW_SMS_EventHelper.ReadMessageAndWait", false);
            m_btwConfig.MAPReadMessage(iHandle, lIndex);
            SMSStatusBarStausEvent(string.Format(App.GetResourceString("Index_Message_Downloading_Message_Event"), lIndex));
            App.LogTrace(false, "MAPReadMessage   " + lIndex, true);
            App.LogTrace(false, "-BTW_SMS_EventHelper.ReadMessageAndWait", false);
        }


        #endregion
        #region Add Message Event related Methods

        /// <summary>
        /// Variant that turns on the wait-driven chain. Only index 0 is requested here, and
        /// App_SMSWaitHanlerEvent requests the following indexes one by one.
        /// </summary>
        private void AddMessage(int count, bool isItCountIndex, bool isEnabled)
        {
            App.LogTrace(false, "+BTW_SMS_EventHelper.AddMessage", false);
            // Set before any request, so the first wait callback already sees the chain enabled.
            bIsWaitHandlerEnabled = isEnabled;
            try
            {
                App.LogTrace(false, "Message to download/read" + count, true);
               // A single new message: count is the index to read, not a total.
               if(isItCountIndex)
               {
                   SMSStatusBarStausEvent(string.Format(App.GetResourceString("Index_Message_To_Download_Message_Event"), iMessageToRead));
                   ReadMessageAndWait(iHandle, count);
                   SMSProgressBarEvent(1, iMessageToRead, true, string.Empty);
                   SMSStatusBarStausEvent(string.Format(App.GetResourceString("Index_Message_Reading_Message_Event"), 1));
                   System.Threading.Thread.Sleep(300);
               }
               else
               {
                   if (count > 0)
                       SMSStatusBarStausEvent(string.Format(App.GetResourceString("Index_Message_To_Download_Message_Event"), iMessageToRead));
                   else
                   {
                       NoSMSInList();
                       return;
                   }
                   // Runs once, asking for index 0. The rest follow through wait callbacks.
                   for (int i = 0; i < 1; i++)
                   {
                       
                       ReadMessageAndWait(iHandle, i);
                       SMSProgressBarEvent(i, iMessageToRead, true, string.Empty);
                       SMSStatusBarStausEvent(string.Format(App.GetResourceString("Index_Message_Reading_Message_Event"), i));
                       App.LogTrace(false, "MAPReadMessage" + count, true);
                   }
                }
            }
            catch (Exception ex)
            {
                App.LogTrace(true, ex.Message + Environment.NewLine + ex.StackTrace, false);
            }
            App.LogTrace(false, "-BTW_SMS_EventHelper.AddMessage", false);
        }
        /// <summary>
        /// Requests the reads for one batch. A count of 0 or less publishes the current list at
        /// once instead of reading.
        /// </summary>
        private void AddMessage(int count, bool isItCountIndex)
        {
            App.LogTrace(false, "+BTW_SMS_EventHelper.AddMessage", false);
            try
            {
                App.LogTrace(false, "Message to download/read" + count, true);
            // A single new message: count is the index to read, and progress shows 1 of 1.
            if (isItCountIndex)
            {
                SMSStatusBarStausEvent(string.Format(App.GetResourceString("Index_Message_To_Download_Message_Event"), iMessageToRead));
                ReadMessageAndWait(iHandle, count);
                SMSProgressBarEvent(1, iMessageToRead, true, string.Empty);
                SMSStatusBarStausEvent(string.Format(App.GetResourceString("Index_Message_Downloading_Message_Event"), 1));
                System.Threading.Thread.Sleep(300);
            }
            else
            {
                if (count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        SMSStatusBarStausEvent(string.Format(App.GetResourceString("Index_Message_To_Download_Message_Event"), iMessageToRead));
                        ReadMessageAndWait(iHandle, i);
                        SMSProgressBarEvent(i, iMessageToRead, true, string.Empty);
                        SMSStatusBarStausEvent(string.Format(App.GetResourceString("Index_Message_Downloading_Message_Event"), i));
                        App.LogTrace(false, "MAPReadMessage" + count, true);
                        // Pauses max(count * 20, 200) ms after each request. With 5 messages each
                        // pause is 200 ms; with 30 it is 600 ms, about 18 s in total.
                        Thread.Sleep((count * 20) > 200 ? (count * 20) : 200);
                    }
                }
                else
                {
                    // With nothing to read, the list and counts are still published, so the view
                    // updates.
                    NoSMSInList();
                }
            }
            }
            catch (Exception ex)
            {
                App.LogTrace(true, ex.Message + Environment.NewLine + ex.StackTrace, false);
            }
            App.LogTrace(false, "-BTW_SMS_EventHelper.AddMessage", false);
        }
        /// <summary>
        /// Publishes the list and unread count, then the inbox/unread status line. Also used when a
        /// notification needs no reads.
        /// </summary>
        public void NoSMSInList()
        {
            App.LogTrace(false, "+BTW_SMS_EventHelper.NoSMSInList", false);
           FireSMSMessageCountAndListEvents();
           String strMessageStatus = App.GetResourceString("Inbox_Message_Count") + " (" + iInboxMessageCount.ToString() + ") " + App.GetResourceString("Unread_Message_Count") + " (" + iUnReadMessage.ToString() + ") ";
           SMSStatusBarStausEvent(strMessageStatus);
           App.LogTrace(false, "-BTW_SMS_EventHelper.NoSMSInList", false);
         } 
        #endregion

        /// <summary>
        /// Wraps the null check, so sends and deletes can report a result even with no subscriber.
        /// </summary>
        private void FireSMSMessageStatusEvent(string str, SMSMessageStatus smsMessageStatus)
        {
            if (SMSMessageStatusEvent != null)
                SMSMessageStatusEvent(str, smsMessageStatus);
        }
    }
  }
