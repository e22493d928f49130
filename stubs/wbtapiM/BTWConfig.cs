// Stand-in for wbtapiM, the Bluetooth stack vendor's managed wrapper (device configuration and the
// MAP message access calls). It simulates one paired phone. The phone's address, name, carrier,
// signal, battery, inbox and the messages it receives later come from a text file: the file named
// by the WBTAPIM_PHONE environment variable, else wbtapiM-phone.txt beside this assembly.
// Callbacks are raised in order on one background thread, as a stack's callback thread raises them.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace wbtapiM
{
    public enum BTW_CONFIG_RETCODE
    {
        CONFIG_SUCCESS,
        CONFIG_DEVICE_NOT_FOUND,
        MAP_STATE_NOT_CONNECTED
    }

    public enum BTW_ITEM_STATE
    {
        NONE,
        CONNECTED
    }

    public delegate void ServiceStatusCallback(long bda, object userData, int lStatus);
    public delegate void DeviceStatusCallback(object userData);
    public delegate void MAPStatusChangedCallback(long bda, uint cod, string bdName, int Handle, int Status, object userData);
    public delegate void MAPMsgNotifyCallback(int lHandle, int lStatus, int lValue1, int lValue2, string lpMsg, object userData);
    public delegate void MAPReadMsgCompleteCallback(int lHandle, int lIndex, string sender, string msg, string timeStamp, string name, int iStatus, object userData);

    public class BTWConfig
    {
        // Notification numbers of the MAP notify callback.
        private const int STATUS_NEW_MESSAGE = 0;
        private const int STATUS_DOWNLOAD_COMPLETE = 3;
        private const int STATUS_SEND_COMPLETE = 4;
        private const int STATUS_MESSAGE_DELETED = 5;
        private const int STATUS_PHONE_CARRIER = 7;
        private const int STATUS_PHONE_SIGNAL = 9;
        private const int STATUS_PHONE_BATTERY = 10;

        /// <summary>
        /// NONE while there is no MAP session.
        /// </summary>
        public BTW_ITEM_STATE m_MapState = BTW_ITEM_STATE.NONE;

        private class PhoneMessage
        {
            public string TimeStamp, Sender, Name, Text;
            public bool Read;
            public int DelaySeconds;
        }

        private readonly object m_lock = new object();
        private readonly long m_bda;
        private long m_phoneAddress = -1;
        private uint m_cod;
        private string m_deviceName = string.Empty;
        private string m_carrier = string.Empty;
        private int m_signal;
        private int m_battery;
        private int m_autoConnect;
        private readonly List<PhoneMessage> m_inbox = new List<PhoneMessage>();
        private readonly List<PhoneMessage> m_incoming = new List<PhoneMessage>();
        private readonly List<PhoneMessage> m_sent = new List<PhoneMessage>();
        /// <summary>
        /// The inbox as of the last download. Indexes passed by the caller are positions in it; a
        /// deleted message leaves a null so that the other indexes stay valid until the next download.
        /// </summary>
        private List<PhoneMessage> m_listing = new List<PhoneMessage>();
        private readonly List<Timer> m_incomingTimers = new List<Timer>();
        private int m_handle;
        private int m_sessionCount;

        private MAPStatusChangedCallback m_onMapStatusChanged;
        private object m_mapStatusUserData;
        private MAPMsgNotifyCallback m_onMsgNotify;
        private object m_msgNotifyUserData;
        private MAPReadMsgCompleteCallback m_onReadMsgComplete;
        private object m_readMsgUserData;

        private BlockingCollection<Action> m_callbackQueue;

        public BTWConfig(long bda)
        {
            m_bda = bda;
        }

        /// <summary>
        /// Reads the phone file. Fails when it cannot be read or when it describes a phone with
        /// another address than the one this configuration was made for.
        /// </summary>
        public BTW_CONFIG_RETCODE Initialize()
        {
            string path = Environment.GetEnvironmentVariable("WBTAPIM_PHONE");
            if (string.IsNullOrEmpty(path))
            {
                path = Path.Combine(Path.GetDirectoryName(typeof(BTWConfig).Assembly.Location), "wbtapiM-phone.txt");
            }
            try
            {
                LoadPhone(path);
            }
            catch (Exception ex)
            {
                ODS(true, "wbtapiM: cannot read the phone file " + path + ": " + ex.Message);
                return BTW_CONFIG_RETCODE.CONFIG_DEVICE_NOT_FOUND;
            }
            if (m_phoneAddress != m_bda)
            {
                ODS(true, "wbtapiM: no paired device with address " + m_bda.ToString("X12"));
                return BTW_CONFIG_RETCODE.CONFIG_DEVICE_NOT_FOUND;
            }
            m_callbackQueue = new BlockingCollection<Action>();
            Thread callbackThread = new Thread(RunCallbacks);
            callbackThread.IsBackground = true;
            callbackThread.Name = "wbtapiM callbacks";
            callbackThread.Start(m_callbackQueue);
            return BTW_CONFIG_RETCODE.CONFIG_SUCCESS;
        }

        public void Uninitialize()
        {
            lock (m_lock)
            {
                StopIncoming();
                m_MapState = BTW_ITEM_STATE.NONE;
                if (m_callbackQueue != null)
                {
                    m_callbackQueue.CompleteAdding();
                    m_callbackQueue = null;
                }
            }
        }

        public string getDeviceName()
        {
            return m_deviceName;
        }

        /// <summary>
        /// Debug trace (OutputDebugString on Windows, through the default trace listener).
        /// </summary>
        public void ODS(bool isError, string text)
        {
            Trace.WriteLine(text, isError ? "SMSEditor error" : "SMSEditor");
        }

        /// <summary>
        /// Service and device status changes are not simulated, so these callbacks are never raised.
        /// </summary>
        public void SetCallbacks(ServiceStatusCallback onServiceStatus, ref object serviceUserData, DeviceStatusCallback onDeviceStatus, ref object deviceUserData)
        {
        }

        public void SetOnMAPStatusChangedCallback(MAPStatusChangedCallback callback, ref object userData)
        {
            m_onMapStatusChanged = callback;
            m_mapStatusUserData = userData;
        }

        public void SetOnMAPMsgNotifyCallback(MAPMsgNotifyCallback callback, ref object userData)
        {
            m_onMsgNotify = callback;
            m_msgNotifyUserData = userData;
        }

        public void SetOnMAPReadMsgCompleteCallback(MAPReadMsgCompleteCallback callback, ref object userData)
        {
            m_onReadMsgComplete = callback;
            m_readMsgUserData = userData;
        }

        /// <summary>
        /// Opens a session with the phone's message server. The result arrives through the MAP
        /// status callback: Status 0 means connected.
        /// </summary>
        public BTW_CONFIG_RETCODE MAPConnectMessageServer()
        {
            lock (m_lock)
            {
                if (m_callbackQueue == null)
                {
                    return BTW_CONFIG_RETCODE.MAP_STATE_NOT_CONNECTED;
                }
                m_MapState = BTW_ITEM_STATE.CONNECTED;
                m_handle = ++m_sessionCount;
                RaiseMapStatus(m_handle, 0);
                return BTW_CONFIG_RETCODE.CONFIG_SUCCESS;
            }
        }

        public void MAPDisconnectMessageServer(int handle)
        {
            lock (m_lock)
            {
                if (!IsSession(handle))
                {
                    return;
                }
                StopIncoming();
                m_MapState = BTW_ITEM_STATE.NONE;
                RaiseMapStatus(m_handle, 1);
            }
        }

        /// <summary>
        /// The stand-in makes no shortcut for the device, so there is nothing to delete.
        /// </summary>
        public void MapDeleteLink()
        {
            ODS(false, "wbtapiM: MapDeleteLink");
        }

        /// <summary>
        /// Keeps the auto-connect flag: 1 after the user connected, 0 after the user closed.
        /// </summary>
        public void MAPSaveConfig(int autoConnect)
        {
            m_autoConnect = autoConnect;
            ODS(false, "wbtapiM: auto-connect " + m_autoConnect);
        }

        /// <summary>
        /// Turning notifications on makes the phone report carrier, signal and battery, and deliver
        /// the messages it receives later.
        /// </summary>
        public void MAPSetNotification(int handle, int enable)
        {
            lock (m_lock)
            {
                if (!IsSession(handle))
                {
                    return;
                }
                StopIncoming();
                if (enable == 0)
                {
                    return;
                }
                RaiseNotify(STATUS_PHONE_CARRIER, 0, m_carrier);
                RaiseNotify(STATUS_PHONE_SIGNAL, m_signal, string.Empty);
                RaiseNotify(STATUS_PHONE_BATTERY, m_battery, string.Empty);
                foreach (PhoneMessage message in m_incoming)
                {
                    m_incomingTimers.Add(new Timer(ReceiveMessage, message, message.DelaySeconds * 1000, Timeout.Infinite));
                }
            }
        }

        /// <summary>
        /// Takes the list of inbox messages (only the unread ones if asked) and reports its size.
        /// Without a session the request is dropped.
        /// </summary>
        public void MAPDownloadMessage(int handle, int unreadOnly)
        {
            lock (m_lock)
            {
                if (!IsSession(handle))
                {
                    ODS(false, "wbtapiM: download without a session ignored");
                    return;
                }
                m_listing = m_inbox.FindAll(message => unreadOnly == 0 || !message.Read);
                RaiseNotify(STATUS_DOWNLOAD_COMPLETE, m_listing.Count, string.Empty);
            }
        }

        /// <summary>
        /// Reports one message of the last download. An index with no message is reported with an
        /// empty sender.
        /// </summary>
        public void MAPReadMessage(int handle, int index)
        {
            lock (m_lock)
            {
                if (!IsSession(handle))
                {
                    return;
                }
                PhoneMessage message = Listed(index) ?? new PhoneMessage { TimeStamp = string.Empty, Sender = string.Empty, Name = string.Empty, Text = string.Empty };
                int session = m_handle;
                Raise(delegate
                {
                    if (m_onReadMsgComplete != null)
                    {
                        m_onReadMsgComplete(session, index, message.Sender, message.Text, message.TimeStamp, message.Name, message.Read ? 1 : 0, m_readMsgUserData);
                    }
                });
            }
        }

        /// <summary>
        /// Sends a text. The phone refuses a recipient without a digit. The result is reported
        /// through the notify callback: 1 sent, 0 not sent.
        /// </summary>
        public bool MAPSendMessage(int handle, string to, string text)
        {
            lock (m_lock)
            {
                if (!IsSession(handle))
                {
                    return false;
                }
                bool sent = to != null && to.IndexOfAny("0123456789".ToCharArray()) >= 0;
                if (sent)
                {
                    m_sent.Add(new PhoneMessage { TimeStamp = DateTime.Now.ToString("yyyyMMdd'T'HHmmss"), Sender = to, Text = text ?? string.Empty, Read = true });
                    ODS(false, "wbtapiM: sent to " + to + ": " + text);
                }
                RaiseNotify(STATUS_SEND_COMPLETE, sent ? 1 : 0, string.Empty);
                return sent;
            }
        }

        /// <summary>
        /// statusType 1 deletes the message when value is 1; statusType 0 sets its read flag to
        /// value. The result is reported through the notify callback: 1 done, 0 no such message.
        /// </summary>
        public bool MAPDeleteMessage(int handle, int index, int statusType, int value)
        {
            lock (m_lock)
            {
                if (!IsSession(handle))
                {
                    return false;
                }
                PhoneMessage message = Listed(index);
                if (message != null)
                {
                    if (statusType == 1)
                    {
                        if (value == 1)
                        {
                            m_inbox.Remove(message);
                            m_listing[index] = null;
                        }
                    }
                    else
                    {
                        message.Read = value != 0;
                    }
                }
                RaiseNotify(STATUS_MESSAGE_DELETED, message != null ? 1 : 0, string.Empty);
                return message != null;
            }
        }

        private bool IsSession(int handle)
        {
            // The caller passes 0 for the current session.
            return m_MapState == BTW_ITEM_STATE.CONNECTED && (handle == 0 || handle == m_handle);
        }

        private PhoneMessage Listed(int index)
        {
            return index >= 0 && index < m_listing.Count ? m_listing[index] : null;
        }

        private void ReceiveMessage(object state)
        {
            PhoneMessage message = (PhoneMessage)state;
            lock (m_lock)
            {
                if (m_MapState != BTW_ITEM_STATE.CONNECTED || !m_incoming.Remove(message))
                {
                    return;
                }
                message.TimeStamp = DateTime.Now.ToString("yyyyMMdd'T'HHmmss");
                m_inbox.Add(message);
                m_listing.Add(message);
                RaiseNotify(STATUS_NEW_MESSAGE, m_listing.Count - 1, string.Empty);
            }
        }

        private void StopIncoming()
        {
            foreach (Timer timer in m_incomingTimers)
            {
                timer.Dispose();
            }
            m_incomingTimers.Clear();
        }

        private void RaiseMapStatus(int handle, int status)
        {
            Raise(delegate
            {
                if (m_onMapStatusChanged != null)
                {
                    m_onMapStatusChanged(m_bda, m_cod, m_deviceName, handle, status, m_mapStatusUserData);
                }
            });
        }

        private void RaiseNotify(int status, int value1, string text)
        {
            int session = m_handle;
            Raise(delegate
            {
                if (m_onMsgNotify != null)
                {
                    m_onMsgNotify(session, status, value1, 0, text, m_msgNotifyUserData);
                }
            });
        }

        private void Raise(Action callback)
        {
            if (m_callbackQueue != null)
            {
                m_callbackQueue.Add(callback);
            }
        }

        private void RunCallbacks(object queue)
        {
            foreach (Action callback in ((BlockingCollection<Action>)queue).GetConsumingEnumerable())
            {
                try
                {
                    callback();
                }
                catch (Exception ex)
                {
                    ODS(true, "wbtapiM: callback failed: " + ex);
                }
            }
        }

        /// <summary>
        /// One record a line, fields split by '|'; the last field of a message is its text and may
        /// hold '|' itself. Lines starting with '#' are comments.
        ///   device|address (hex)|name|class of device (hex)
        ///   status|carrier|signal|battery
        ///   inbox|time stamp (yyyyMMddTHHmmss, optional +hhmm)|sender|name|read (0 or 1)|text
        ///   incoming|seconds after notifications are on|sender|name|text
        /// </summary>
        private void LoadPhone(string path)
        {
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim().Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                string[] fields = line.Split('|');
                switch (fields[0])
                {
                    case "device":
                        m_phoneAddress = long.Parse(fields[1], System.Globalization.NumberStyles.AllowHexSpecifier);
                        m_deviceName = fields[2];
                        m_cod = uint.Parse(fields[3], System.Globalization.NumberStyles.AllowHexSpecifier);
                        break;
                    case "status":
                        m_carrier = fields[1];
                        m_signal = int.Parse(fields[2]);
                        m_battery = int.Parse(fields[3]);
                        break;
                    case "inbox":
                        m_inbox.Add(new PhoneMessage { TimeStamp = fields[1], Sender = fields[2], Name = fields[3], Read = fields[4] == "1", Text = string.Join("|", fields, 5, fields.Length - 5) });
                        break;
                    case "incoming":
                        m_incoming.Add(new PhoneMessage { DelaySeconds = int.Parse(fields[1]), Sender = fields[2], Name = fields[3], Text = string.Join("|", fields, 4, fields.Length - 4) });
                        break;
                    default:
                        throw new FormatException("unknown record: " + line);
                }
            }
        }
    }
}
