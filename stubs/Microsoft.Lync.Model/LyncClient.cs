// Stand-in for the Lync client API (Microsoft.Lync.Model), the members 003_BTWLyncIntf calls. The
// client is the process named "communicator"; its signed-in user, contact groups and audio device
// come from lync.xml beside this assembly. Lines "lync <action>" on standard input act for the
// Lync side: "signin", "signout", "incoming <uri>" (a call rings), "answer <uri>" (the far end
// takes an outgoing call), "hangup <uri>" (the far end ends its call). Each call the program makes
// prints as "lync> Method(arguments)".
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Xml.Linq;
using Microsoft.Lync.Model.Conversation;
using Microsoft.Lync.Model.Device;
using Microsoft.Lync.Model.Extensibility;
using StandIn;

namespace Microsoft.Lync.Model
{
    public enum ClientState { Invalid, Uninitialized, SignedOut, SigningIn, SignedIn, SigningOut, ShuttingDown }

    public class ClientStateChangedEventArgs : EventArgs
    {
        internal ClientStateChangedEventArgs(ClientState newState) { NewState = newState; }
        public ClientState NewState { get; private set; }
    }

    public class LyncClientException : Exception
    {
        public LyncClientException(string message) : base(message) { }
    }

    public class AlreadyInitializedException : LyncClientException
    {
        public AlreadyInitializedException(string message) : base(message) { }
    }

    public class ClientNotFoundException : LyncClientException
    {
        public ClientNotFoundException(string message) : base(message) { }
    }

    public class ItemNotFoundException : LyncClientException
    {
        public ItemNotFoundException(string message) : base(message) { }
    }

    public class RequestCanceledException : LyncClientException
    {
        public RequestCanceledException(string message) : base(message) { }
    }

    public class Self
    {
        internal Self(Contact contact) { Contact = contact; }
        public Contact Contact { get; private set; }
    }

    public class LyncClient
    {
        static LyncClient client;
        static readonly object sync = new object();
        ClientState state;

        LyncClient(XElement data)
        {
            ContactManager = new ContactManager(data);
            Self = new Self(ContactManager.GetContactByUri((string)data.Attribute("self")));
            DeviceManager = new DeviceManager((string)data.Attribute("audioDevice"));
            ConversationManager = new ConversationManager(this);
            state = (ClientState)Enum.Parse(typeof(ClientState), (string)data.Attribute("state") ?? "SignedIn");
        }

        public static LyncClient GetClient()
        {
            StandInConsole.Print("lync>", "GetClient()");
            lock (sync)
            {
                if (client == null)
                {
                    if (Process.GetProcessesByName("communicator").Length == 0)
                        throw new ClientNotFoundException("The client process communicator is not running.");
                    client = new LyncClient(XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lync.xml")));
                    StandInConsole.Listen("lync", line => ClientThread.Post(() => client.Act(line)));
                }
                return client;
            }
        }

        public static Automation GetAutomation()
        {
            StandInConsole.Print("lync>", "GetAutomation()");
            return new Automation(GetClient());
        }

        public ClientState State { get { return state; } }
        public DeviceManager DeviceManager { get; private set; }
        public ConversationManager ConversationManager { get; private set; }
        public ContactManager ContactManager { get; private set; }
        public Self Self { get; private set; }

        public event EventHandler<ClientStateChangedEventArgs> StateChanged;

        void SetState(ClientState newState)
        {
            state = newState;
            EventHandler<ClientStateChangedEventArgs> handler = StateChanged;
            if (handler != null)
                handler(this, new ClientStateChangedEventArgs(newState));
        }

        // One line of the Lync side's actions.
        void Act(string line)
        {
            string[] words = line.Split(new char[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            string action = words.Length > 0 ? words[0].ToLowerInvariant() : "";
            string uri = words.Length > 1 ? words[1].Trim() : "";
            switch (action)
            {
                case "signin":
                    SetState(ClientState.SigningIn);
                    SetState(ClientState.SignedIn);
                    break;
                case "signout":
                    SetState(ClientState.SigningOut);
                    SetState(ClientState.SignedOut);
                    break;
                case "incoming":
                    ConversationManager.Ring(ContactManager.GetContactByUri(uri));
                    break;
                case "answer":
                    ConversationManager.Find(uri).RemoteAnswers();
                    break;
                case "hangup":
                    ConversationManager.Find(uri).Terminate();
                    break;
                default:
                    throw new ArgumentException("unknown Lync action: " + line);
            }
        }
    }

    // The client's own thread: the effects of the program's requests and of the Lync side's
    // actions run there one after another, as the client would carry them out. They start once
    // the input line that led to them has been handled, and the next line waits until they are
    // done, so a request never takes effect while the code that made it is still running.
    internal static class ClientThread
    {
        static readonly Queue<Action> work = new Queue<Action>();
        static Thread thread;
        static bool busy;
        static bool released;

        internal static void Post(Action action)
        {
            lock (work)
            {
                if (thread == null)
                {
                    thread = new Thread(Run);
                    thread.IsBackground = true;
                    thread.Name = "Lync client stand-in";
                    thread.Start();
                    StandInConsole.Settle(WaitUntilIdle);
                }
                work.Enqueue(action);
                Monitor.PulseAll(work);
            }
        }

        static void Run()
        {
            while (true)
            {
                Action action;
                lock (work)
                {
                    busy = false;
                    Monitor.PulseAll(work);
                    while (work.Count == 0 || !released)
                        Monitor.Wait(work);
                    action = work.Dequeue();
                    busy = true;
                }
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    StandInConsole.Print("lync<", "failed: " + ex.GetType().Name + ": " + ex.Message);
                }
            }
        }

        static void WaitUntilIdle()
        {
            lock (work)
            {
                released = true;
                Monitor.PulseAll(work);
                while (busy || work.Count > 0)
                    Monitor.Wait(work);
                released = false;
            }
        }
    }

    // The IAsyncResult of the stand-in's Begin methods; Complete runs on the client's thread.
    internal class AsyncResult : IAsyncResult
    {
        readonly AsyncCallback callback;

        internal AsyncResult(AsyncCallback callback, object state)
        {
            this.callback = callback;
            AsyncState = state;
        }

        internal object Result { get; private set; }
        public object AsyncState { get; private set; }
        /// <summary>
        /// Each read gives a new event, set only if the request had already completed when it was
        /// read. A handle taken earlier is never signaled, unlike a usual IAsyncResult, whose
        /// handle is set on completion.
        /// </summary>
        public WaitHandle AsyncWaitHandle { get { return new ManualResetEvent(IsCompleted); } }
        public bool CompletedSynchronously { get { return false; } }
        public bool IsCompleted { get; private set; }

        // Does the work on the client's thread, then completes the request.
        internal static IAsyncResult Begin(AsyncCallback callback, object state, Func<object> work)
        {
            AsyncResult result = new AsyncResult(callback, state);
            ClientThread.Post(() =>
            {
                result.Result = work();
                result.IsCompleted = true;
                if (result.callback != null)
                    result.callback(result);
            });
            return result;
        }
    }
}

namespace Microsoft.Lync.Model.Device
{
    public class AudioDevice
    {
        internal AudioDevice(string name) { Name = name; Type = "Audio"; }
        public string Name { get; private set; }
        public string Type { get; private set; }
    }

    public class DeviceManager
    {
        internal DeviceManager(string audioDevice) { ActiveAudioDevice = audioDevice == null ? null : new AudioDevice(audioDevice); }
        public AudioDevice ActiveAudioDevice { get; private set; }
    }
}

namespace Microsoft.Lync.Model.Extensibility
{
    public enum AutomationModalities { Audio, InstantMessage }

    public enum AutomationModalitySettings { FirstInstantMessage, SendFirstInstantMessageImmediately }

    // Starts conversations with the given participants, as the Lync window would.
    public class Automation
    {
        readonly LyncClient client;

        internal Automation(LyncClient client) { this.client = client; }

        public IAsyncResult BeginStartConversation(AutomationModalities modalities, IEnumerable<string> participantUris, IDictionary<AutomationModalitySettings, object> settings, AsyncCallback callback, object state)
        {
            StandInConsole.Print("lync>", "BeginStartConversation" + StandInConsole.Args(modalities, string.Join(";", participantUris)));
            return AsyncResult.Begin(callback, state, () =>
            {
                Microsoft.Lync.Model.Conversation.Conversation conversation = client.ConversationManager.AddConversation();
                foreach (string uri in participantUris)
                    conversation.AddParticipant(client.ContactManager.GetContactByUri(uri));
                if (modalities == AutomationModalities.Audio)
                    conversation.Modalities[ModalityTypes.AudioVideo].BeginConnect(null, null);
                return conversation;
            });
        }

        /// <summary>
        /// EndStartConversation returns nothing and does not wait for the request, while an End
        /// method of the Begin/End pattern waits for completion and throws its failure.
        /// </summary>
        public void EndStartConversation(IAsyncResult result) { }
    }
}
