// Stand-in for the Lync client API: conversations and their audio (see LyncClient.cs). A
// conversation's audio/video modality runs Disconnected -> Connecting -> Connected for a call
// the user places (Connected once the far end answers), Notified -> Connected for a ringing call
// the user takes, Connected <-> OnHold, and Disconnected when it ends. Participants lists the far
// parties only; a conversation's modalities are the user's own, so their Participant is the user,
// as in the client API. The client's thread carries out the requests and raises the events (see
// ClientThread in LyncClient.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Lync.Model.Conversation.AudioVideo;
using StandIn;

namespace Microsoft.Lync.Model.Conversation
{
    public enum ConversationState { Active, Inactive, Terminated, Invalid }

    public enum ConversationProperty { Inviter, RemoteUri }

    public enum ConversationAction { AddParticipant }

    public enum ModalityTypes { AudioVideo, InstantMessage }

    public enum ModalityState { Invalid, Disconnected, Connecting, Notified, Connected, OnHold, Suspended, Forwarding, Transferring }

    public enum ModalityAction { Connect }

    public class ConversationManagerEventArgs : EventArgs
    {
        internal ConversationManagerEventArgs(Conversation conversation) { Conversation = conversation; }
        public Conversation Conversation { get; private set; }
    }

    public class ConversationStateChangedEventArgs : EventArgs
    {
        internal ConversationStateChangedEventArgs(ConversationState oldState, ConversationState newState) { OldState = oldState; NewState = newState; }
        public ConversationState OldState { get; private set; }
        public ConversationState NewState { get; private set; }
        public int StatusCode { get { return 0; } }
    }

    public class ModalityStateChangedEventArgs : EventArgs
    {
        internal ModalityStateChangedEventArgs(ModalityState oldState, ModalityState newState) { OldState = oldState; NewState = newState; }
        public ModalityState OldState { get; private set; }
        public ModalityState NewState { get; private set; }
        public int StatusCode { get { return 0; } }
    }

    public class ParticipantCollectionChangedEventArgs : EventArgs
    {
        internal ParticipantCollectionChangedEventArgs(Participant participant) { Participant = participant; }
        public Participant Participant { get; private set; }
    }

    public class Participant
    {
        internal Participant(Contact contact, bool isSelf) { Contact = contact; IsSelf = isSelf; }
        public Contact Contact { get; private set; }
        public bool IsSelf { get; private set; }
    }

    public class ConversationManager
    {
        readonly LyncClient client;
        readonly List<Conversation> conversations = new List<Conversation>();
        int lastNumber;

        internal ConversationManager(LyncClient client) { this.client = client; }

        internal LyncClient Client { get { return client; } }

        // A copy, so that a caller may end conversations while it walks the list.
        public IList<Conversation> Conversations
        {
            get { lock (conversations) return conversations.ToList().AsReadOnly(); }
        }

        public event EventHandler<ConversationManagerEventArgs> ConversationAdded;
        public event EventHandler<ConversationManagerEventArgs> ConversationRemoved;

        // A conversation the user starts, with no participant yet.
        public Conversation AddConversation()
        {
            Conversation conversation = Add(client.Self.Contact, null, ModalityState.Disconnected);
            StandInConsole.Print("lync>", "AddConversation() -> " + conversation);
            ClientThread.Post(() => Raise(ConversationAdded, conversation));
            return conversation;
        }

        // A call from caller starts ringing.
        internal void Ring(Contact caller)
        {
            Raise(ConversationAdded, Add(caller, caller, ModalityState.Notified));
        }

        Conversation Add(Contact inviter, Contact remote, ModalityState audioState)
        {
            lock (conversations)
            {
                Conversation conversation = new Conversation(this, "c" + (++lastNumber), inviter, remote, audioState);
                conversations.Add(conversation);
                return conversation;
            }
        }

        internal Conversation Find(string remoteUri)
        {
            lock (conversations)
            {
                Conversation found = conversations.LastOrDefault(c => c.Participants.Any(p => string.Equals(p.Contact.Uri, remoteUri, StringComparison.OrdinalIgnoreCase)));
                if (found == null)
                    throw new ItemNotFoundException("No conversation with " + remoteUri);
                return found;
            }
        }

        internal void Remove(Conversation conversation)
        {
            lock (conversations)
                conversations.Remove(conversation);
            Raise(ConversationRemoved, conversation);
        }

        void Raise(EventHandler<ConversationManagerEventArgs> handler, Conversation conversation)
        {
            if (handler != null)
                handler(this, new ConversationManagerEventArgs(conversation));
        }
    }

    public class Conversation
    {
        readonly ConversationManager manager;
        readonly string name;
        readonly List<Participant> participants = new List<Participant>();
        readonly Dictionary<ModalityTypes, Modality> modalities = new Dictionary<ModalityTypes, Modality>();
        readonly Dictionary<ConversationProperty, object> properties = new Dictionary<ConversationProperty, object>();

        internal Conversation(ConversationManager manager, string name, Contact inviter, Contact remote, ModalityState audioState)
        {
            this.manager = manager;
            this.name = name;
            State = ConversationState.Active;
            properties[ConversationProperty.Inviter] = inviter;
            modalities[ModalityTypes.AudioVideo] = new AVModality(this, audioState);
            modalities[ModalityTypes.InstantMessage] = new Modality(this, ModalityState.Disconnected);
            if (remote != null)
                Join(remote);
        }

        public ConversationState State { get; private set; }
        public IDictionary<ModalityTypes, Modality> Modalities { get { return modalities; } }
        public IDictionary<ConversationProperty, object> Properties { get { return properties; } }
        public IList<Participant> Participants { get { lock (participants) return participants.ToList().AsReadOnly(); } }
        internal Participant Self { get { return new Participant(manager.Client.Self.Contact, true); } }

        public event EventHandler<ParticipantCollectionChangedEventArgs> ParticipantAdded;
        public event EventHandler<ConversationStateChangedEventArgs> StateChanged;

        /// <summary>
        /// CanInvoke ignores the action it is given. Every action counts as possible while the
        /// conversation is Active, whereas the client judges the action asked for.
        /// </summary>
        public bool CanInvoke(ConversationAction action)
        {
            return State == ConversationState.Active;
        }

        public void AddParticipant(Contact contact)
        {
            StandInConsole.Print("lync>", "AddParticipant" + StandInConsole.Args(this, contact.Uri));
            ClientThread.Post(() =>
            {
                Participant participant = Join(contact);
                EventHandler<ParticipantCollectionChangedEventArgs> handler = ParticipantAdded;
                if (handler != null)
                    handler(this, new ParticipantCollectionChangedEventArgs(participant));
            });
        }

        Participant Join(Contact contact)
        {
            Participant participant = new Participant(contact, false);
            lock (participants)
                participants.Add(participant);
            if (!properties.ContainsKey(ConversationProperty.RemoteUri))
                properties[ConversationProperty.RemoteUri] = contact.Uri;
            return participant;
        }

        public void End()
        {
            StandInConsole.Print("lync>", "End" + StandInConsole.Args(this));
            ClientThread.Post(Terminate);
        }

        // Ends the conversation: it is terminated, its audio disconnects and it leaves the list.
        internal void Terminate()
        {
            if (State == ConversationState.Terminated)
                return;
            ConversationState oldState = State;
            State = ConversationState.Terminated;
            EventHandler<ConversationStateChangedEventArgs> handler = StateChanged;
            if (handler != null)
                handler(this, new ConversationStateChangedEventArgs(oldState, State));
            foreach (Modality modality in modalities.Values)
                modality.SetState(ModalityState.Disconnected);
            manager.Remove(this);
        }

        // The other conversation's participants join this one and the other conversation ends.
        public IAsyncResult BeginMerge(Conversation other, ModalityTypes modalityTypes, AsyncCallback callback, object state)
        {
            StandInConsole.Print("lync>", "BeginMerge" + StandInConsole.Args(this, other, modalityTypes));
            return AsyncResult.Begin(callback, state, () =>
            {
                foreach (Participant participant in other.Participants)
                    Join(participant.Contact);
                other.Terminate();
                return null;
            });
        }

        /// <summary>
        /// EndMerge returns at once and reports nothing. In the Begin/End pattern the client API
        /// follows, End waits until the operation completes and throws its failure. Here a failed
        /// merge shows only as a "lync&lt; failed" line from the client's thread.
        /// </summary>
        public void EndMerge(IAsyncResult result) { }

        internal void RemoteAnswers()
        {
            Modality audio = modalities[ModalityTypes.AudioVideo];
            if (audio.State == ModalityState.Connecting)
                audio.SetState(ModalityState.Connected);
        }

        public override string ToString()
        {
            Participant first = Participants.FirstOrDefault();
            return name + (first == null ? "" : " " + first.Contact.Uri);
        }
    }

    public class Modality
    {
        internal Modality(Conversation conversation, ModalityState state)
        {
            Conversation = conversation;
            State = state;
        }

        public Conversation Conversation { get; private set; }
        public ModalityState State { get; private set; }

        public Participant Participant { get { return Conversation.Self; } }

        public event EventHandler<ModalityStateChangedEventArgs> ModalityStateChanged;

        internal void SetState(ModalityState newState)
        {
            ModalityState oldState = State;
            if (oldState == newState)
                return;
            State = newState;
            EventHandler<ModalityStateChangedEventArgs> handler = ModalityStateChanged;
            if (handler != null)
                handler(this, new ModalityStateChangedEventArgs(oldState, newState));
        }

        /// <summary>
        /// This CanInvoke also ignores its action and looks only at the state. Connect counts as
        /// possible while the modality is Disconnected or Notified.
        /// </summary>
        public bool CanInvoke(ModalityAction action)
        {
            return State == ModalityState.Disconnected || State == ModalityState.Notified;
        }

        // Takes a ringing call, or calls the participants (Connecting until the far end answers).
        public IAsyncResult BeginConnect(AsyncCallback callback, object state)
        {
            StandInConsole.Print("lync>", "BeginConnect" + StandInConsole.Args(Conversation));
            if (!CanInvoke(ModalityAction.Connect))
                throw new LyncClientException("Connect is not possible in state " + State);
            return AsyncResult.Begin(callback, state, () =>
            {
                if (Conversation.State != ConversationState.Terminated && CanInvoke(ModalityAction.Connect))
                    SetState(State == ModalityState.Notified ? ModalityState.Connected : ModalityState.Connecting);
                return null;
            });
        }

        public IAsyncResult BeginHold(AsyncCallback callback, object state)
        {
            StandInConsole.Print("lync>", "BeginHold" + StandInConsole.Args(Conversation));
            return Change(ModalityState.Connected, ModalityState.OnHold, callback, state);
        }

        public IAsyncResult BeginRetrieve(AsyncCallback callback, object state)
        {
            StandInConsole.Print("lync>", "BeginRetrieve" + StandInConsole.Args(Conversation));
            return Change(ModalityState.OnHold, ModalityState.Connected, callback, state);
        }

        IAsyncResult Change(ModalityState from, ModalityState to, AsyncCallback callback, object state)
        {
            if (State != from)
                throw new LyncClientException("Not possible in state " + State);
            return AsyncResult.Begin(callback, state, () =>
            {
                if (State == from)
                    SetState(to);
                return null;
            });
        }

        /// <summary>
        /// These End methods also neither wait for the request nor throw its failure, unlike End
        /// methods of the Begin/End pattern.
        /// </summary>
        public void EndConnect(IAsyncResult result) { }
        public void EndHold(IAsyncResult result) { }
        public void EndRetrieve(IAsyncResult result) { }
        public void EndForward(IAsyncResult result) { }
    }
}

namespace Microsoft.Lync.Model.Conversation.AudioVideo
{
    public class AVModality : Modality
    {
        internal AVModality(Conversation conversation, ModalityState state) : base(conversation, state)
        {
            AudioChannel = new AudioChannel(conversation);
        }

        public AudioChannel AudioChannel { get; private set; }
    }

    public class AudioChannel
    {
        readonly Conversation conversation;

        internal AudioChannel(Conversation conversation) { this.conversation = conversation; }

        // Plays the tones into the call.
        public IAsyncResult BeginSendDtmf(string tones, AsyncCallback callback, object state)
        {
            StandInConsole.Print("lync>", "BeginSendDtmf" + StandInConsole.Args(conversation, tones));
            return AsyncResult.Begin(callback, state, () => null);
        }

        public void EndSendDtmf(IAsyncResult result) { }
    }
}
