// Stand-in for the Bluetooth stack server's headset object, BTSTACKSERVERLib.BtwHeadsetIfClass
// (a COM coclass in 002_BTSTACKSERVERLib, which needs Windows and the stack server). Same assembly
// name, namespace and shape: the 7 calls and the 15 add/remove pairs with their delegates.
// Lines "headset <Event> [arguments]" on standard input raise the headset's events, e.g.
// "headset GetPhoneBookCount 1" or "headset Call 5550101"; the values the program hands back through
// out parameters print as "headset< <Event>: ...", and each call the program makes on the object
// prints as "headset> Method(arguments)".
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using StandIn;

namespace BTSTACKSERVERLib
{
    public class BtwHeadsetIfClass
    {
        readonly Dictionary<string, Delegate> handlers = new Dictionary<string, Delegate>(StringComparer.OrdinalIgnoreCase);

        public BtwHeadsetIfClass()
        {
            // Events here are raised from standard-input lines that start with "headset", whereas
            // the COM object's events come from the Bluetooth stack server.
            StandInConsole.Listen("headset", Raise);
        }

        /// <summary>
        /// Each of these calls only prints its arguments; unlike a call on the COM object, nothing
        /// reaches a stack server and no state changes.
        /// </summary>
        public virtual void NetworkService(int networkStatus) { Called("NetworkService", networkStatus); }

        public virtual void IncomingPhoneCall(string phoneNumber) { Called("IncomingPhoneCall", phoneNumber); }

        public virtual void PhoneCallStatus(int callStatus) { Called("PhoneCallStatus", callStatus); }

        public virtual void NumberCallsChanged(int numActive, int numHeld, int callSetupIncoming, int callSetupOutgoing) { Called("NumberCallsChanged", numActive, numHeld, callSetupIncoming, callSetupOutgoing); }

        public virtual void CurrentCallsInfo(int callId, int callState, int direction, int conference, int mode, string number) { Called("CurrentCallsInfo", callId, callState, direction, conference, mode, number); }

        public virtual void ContactInfo(string voipName, string displayName, string number, string firstName, string lastName, string workPhone, string homePhone, string mobilePhone, string imagePath) { Called("ContactInfo", voipName, displayName, number, firstName, lastName, workPhone, homePhone, mobilePhone, imagePath); }

        public virtual void CallLogInfo(string id, int timeStamp, string voipName, string userName) { Called("CallLogInfo", id, timeStamp, voipName, userName); }

        /// <summary>
        /// Handlers are kept in a dictionary keyed case-insensitively by event name, instead of
        /// being advised to the COM object's event source.
        /// </summary>
        public virtual void add_AcceptPhone(_IBtwHeadsetIfEvents_AcceptPhoneEventHandler value) { Add("AcceptPhone", value); }
        public virtual void remove_AcceptPhone(_IBtwHeadsetIfEvents_AcceptPhoneEventHandler value) { Remove("AcceptPhone", value); }
        public virtual void add_SetAudioRouting(_IBtwHeadsetIfEvents_SetAudioRoutingEventHandler value) { Add("SetAudioRouting", value); }
        public virtual void remove_SetAudioRouting(_IBtwHeadsetIfEvents_SetAudioRoutingEventHandler value) { Remove("SetAudioRouting", value); }
        public virtual void add_Call(_IBtwHeadsetIfEvents_CallEventHandler value) { Add("Call", value); }
        public virtual void remove_Call(_IBtwHeadsetIfEvents_CallEventHandler value) { Remove("Call", value); }
        public virtual void add_DisconnectAllCalls(_IBtwHeadsetIfEvents_DisconnectAllCallsEventHandler value) { Add("DisconnectAllCalls", value); }
        public virtual void remove_DisconnectAllCalls(_IBtwHeadsetIfEvents_DisconnectAllCallsEventHandler value) { Remove("DisconnectAllCalls", value); }
        public virtual void add_SendDTMF(_IBtwHeadsetIfEvents_SendDTMFEventHandler value) { Add("SendDTMF", value); }
        public virtual void remove_SendDTMF(_IBtwHeadsetIfEvents_SendDTMFEventHandler value) { Remove("SendDTMF", value); }
        public virtual void add_SetCallHold(_IBtwHeadsetIfEvents_SetCallHoldEventHandler value) { Add("SetCallHold", value); }
        public virtual void remove_SetCallHold(_IBtwHeadsetIfEvents_SetCallHoldEventHandler value) { Remove("SetCallHold", value); }
        public virtual void add_GetSubscriberNumber(_IBtwHeadsetIfEvents_GetSubscriberNumberEventHandler value) { Add("GetSubscriberNumber", value); }
        public virtual void remove_GetSubscriberNumber(_IBtwHeadsetIfEvents_GetSubscriberNumberEventHandler value) { Remove("GetSubscriberNumber", value); }
        public virtual void add_GetNetStatus(_IBtwHeadsetIfEvents_GetNetStatusEventHandler value) { Add("GetNetStatus", value); }
        public virtual void remove_GetNetStatus(_IBtwHeadsetIfEvents_GetNetStatusEventHandler value) { Remove("GetNetStatus", value); }
        public virtual void add_HeadsetConnectionStateChanged(_IBtwHeadsetIfEvents_HeadsetConnectionStateChangedEventHandler value) { Add("HeadsetConnectionStateChanged", value); }
        public virtual void remove_HeadsetConnectionStateChanged(_IBtwHeadsetIfEvents_HeadsetConnectionStateChangedEventHandler value) { Remove("HeadsetConnectionStateChanged", value); }
        public virtual void add_GetCurrentCalls(_IBtwHeadsetIfEvents_GetCurrentCallsEventHandler value) { Add("GetCurrentCalls", value); }
        public virtual void remove_GetCurrentCalls(_IBtwHeadsetIfEvents_GetCurrentCallsEventHandler value) { Remove("GetCurrentCalls", value); }
        public virtual void add_GetNetworkOperator(_IBtwHeadsetIfEvents_GetNetworkOperatorEventHandler value) { Add("GetNetworkOperator", value); }
        public virtual void remove_GetNetworkOperator(_IBtwHeadsetIfEvents_GetNetworkOperatorEventHandler value) { Remove("GetNetworkOperator", value); }
        public virtual void add_GetPhoneBookCount(_IBtwHeadsetIfEvents_GetPhoneBookCountEventHandler value) { Add("GetPhoneBookCount", value); }
        public virtual void remove_GetPhoneBookCount(_IBtwHeadsetIfEvents_GetPhoneBookCountEventHandler value) { Remove("GetPhoneBookCount", value); }
        public virtual void add_GetPhoneBookContacts(_IBtwHeadsetIfEvents_GetPhoneBookContactsEventHandler value) { Add("GetPhoneBookContacts", value); }
        public virtual void remove_GetPhoneBookContacts(_IBtwHeadsetIfEvents_GetPhoneBookContactsEventHandler value) { Remove("GetPhoneBookContacts", value); }
        public virtual void add_GetPhoneBookSpeedDials(_IBtwHeadsetIfEvents_GetPhoneBookSpeedDialsEventHandler value) { Add("GetPhoneBookSpeedDials", value); }
        public virtual void remove_GetPhoneBookSpeedDials(_IBtwHeadsetIfEvents_GetPhoneBookSpeedDialsEventHandler value) { Remove("GetPhoneBookSpeedDials", value); }
        public virtual void add_GetPhoneBookLogs(_IBtwHeadsetIfEvents_GetPhoneBookLogsEventHandler value) { Add("GetPhoneBookLogs", value); }
        public virtual void remove_GetPhoneBookLogs(_IBtwHeadsetIfEvents_GetPhoneBookLogsEventHandler value) { Remove("GetPhoneBookLogs", value); }

        static void Called(string method, params object[] args)
        {
            StandInConsole.Print("headset>", method + StandInConsole.Args(args));
        }

        void Add(string name, Delegate value)
        {
            lock (handlers)
            {
                Delegate current;
                handlers.TryGetValue(name, out current);
                handlers[name] = Delegate.Combine(current, value);
                Monitor.PulseAll(handlers);
            }
        }

        void Remove(string name, Delegate value)
        {
            lock (handlers)
            {
                Delegate current;
                if (handlers.TryGetValue(name, out current))
                    handlers[name] = Delegate.Remove(current, value);
            }
        }

        // Raises one headset event from an input line: the event's name, then its in arguments
        // separated by blanks; a string argument takes the rest of the line ("" when there is
        // none). Out values are printed.
        void Raise(string line)
        {
            string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return;
            // A request that comes while the program is still subscribing waits for its handler.
            Delegate handler;
            lock (handlers)
            {
                DateTime end = DateTime.Now.AddSeconds(5);
                // Waits up to 5 seconds, in 100 ms steps and woken by Add's PulseAll, for a
                // handler to be subscribed; the COM object's events have no such wait.
                while ((!handlers.TryGetValue(words[0], out handler) || handler == null) && DateTime.Now < end)
                    Monitor.Wait(handlers, 100);
            }
            if (handler == null)
            {
                StandInConsole.Print("headset<", words[0] + ": no handler subscribed");
                return;
            }
            ParameterInfo[] parameters = handler.GetType().GetMethod("Invoke").GetParameters();
            object[] args = new object[parameters.Length];
            int next = 1;
            for (int i = 0; i < parameters.Length; i++)
            {
                if (parameters[i].IsOut)
                    continue;
                if (parameters[i].ParameterType == typeof(int))
                    args[i] = int.Parse(words[next++]);
                else
                {
                    args[i] = string.Join(" ", words, Math.Min(next, words.Length), Math.Max(words.Length - next, 0));
                    next = words.Length;
                }
            }
            handler.DynamicInvoke(args);
            List<string> outs = new List<string>();
            for (int i = 0; i < parameters.Length; i++)
            {
                if (parameters[i].IsOut)
                    outs.Add(parameters[i].Name + "=" + (args[i] is string ? "\"" + args[i] + "\"" : args[i]));
            }
            StandInConsole.Print("headset<", words[0] + (outs.Count > 0 ? ": " + string.Join(", ", outs) : ""));
        }
    }

    public delegate void _IBtwHeadsetIfEvents_AcceptPhoneEventHandler();

    public delegate void _IBtwHeadsetIfEvents_SetAudioRoutingEventHandler(int rounting);

    public delegate void _IBtwHeadsetIfEvents_CallEventHandler(string phoneNumber);

    public delegate void _IBtwHeadsetIfEvents_DisconnectAllCallsEventHandler();

    public delegate void _IBtwHeadsetIfEvents_SendDTMFEventHandler(int DTMFCode);

    public delegate void _IBtwHeadsetIfEvents_SetCallHoldEventHandler(int callHold);

    public delegate void _IBtwHeadsetIfEvents_GetSubscriberNumberEventHandler(out string subNumber);

    public delegate void _IBtwHeadsetIfEvents_GetNetStatusEventHandler(out int netStatus);

    public delegate void _IBtwHeadsetIfEvents_HeadsetConnectionStateChangedEventHandler(int status);

    public delegate void _IBtwHeadsetIfEvents_GetCurrentCallsEventHandler(out int curCallList);

    public delegate void _IBtwHeadsetIfEvents_GetNetworkOperatorEventHandler(out string PLMN);

    public delegate void _IBtwHeadsetIfEvents_GetPhoneBookCountEventHandler(int pb, out int Count);

    public delegate void _IBtwHeadsetIfEvents_GetPhoneBookContactsEventHandler(out int startFinish);

    public delegate void _IBtwHeadsetIfEvents_GetPhoneBookSpeedDialsEventHandler(out int startFinish);

    public delegate void _IBtwHeadsetIfEvents_GetPhoneBookLogsEventHandler(int logTypes, out int logCount);
}
