/*
 * Declares the COM interop surface of the stack server's headset object. IBtwHeadsetIf holds the
 * calls a client makes into the server, _IBtwHeadsetIfEvents is the dispatch source interface the
 * server calls back on, and _IBtwHeadsetIfEvents_Event recasts each callback as an add_/remove_
 * pair taking its own delegate type. BtwHeadsetIfClass implements all three with extern
 * InternalCall members, so no member has a managed body and the runtime supplies each one. Because
 * BtwHeadsetIf carries CoClassAttribute, new BtwHeadsetIf() creates a BtwHeadsetIfClass. A client
 * then subscribes delegates through the add_ methods and makes its outgoing calls through the
 * IBtwHeadsetIf members, whose DispIds the class repeats one for one.
 */
namespace BTSTACKSERVERLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// IBtwHeadsetIf Interface: the calls the headset bridge makes on the stack server. The
    /// DispIds and the vtable order are not known from the type library; they follow the order
    /// in which the bridge's calls are listed here.
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [TypeLibTypeAttribute(4160)]
    [GuidAttribute("00000000-0000-0000-0000-000000000001")]
    public interface IBtwHeadsetIf {
        
        /// <summary>
        /// NetworkService Method of the IBtwHeadsetIf Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void NetworkService([InAttribute()] int networkStatus);
        
        /// <summary>
        /// IncomingPhoneCall Method of the IBtwHeadsetIf Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        void IncomingPhoneCall([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string phoneNumber);
        
        /// <summary>
        /// PhoneCallStatus Method of the IBtwHeadsetIf Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        void PhoneCallStatus([InAttribute()] int callStatus);
        
        /// <summary>
        /// NumberCallsChanged Method of the IBtwHeadsetIf Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        void NumberCallsChanged([InAttribute()] int numActive, [InAttribute()] int numHeld, [InAttribute()] int callSetupIncoming, [InAttribute()] int callSetupOutgoing);
        
        /// <summary>
        /// CurrentCallsInfo Method of the IBtwHeadsetIf Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        void CurrentCallsInfo([InAttribute()] int callId, [InAttribute()] int callState, [InAttribute()] int direction, [InAttribute()] int conference, [InAttribute()] int mode, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string number);
        
        /// <summary>
        /// ContactInfo Method of the IBtwHeadsetIf Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        void ContactInfo([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string voipName, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string displayName, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string number, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string firstName, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string lastName, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string workPhone, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string homePhone, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string mobilePhone, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string imagePath);
        
        /// <summary>
        /// CallLogInfo Method of the IBtwHeadsetIf Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        void CallLogInfo([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string id, [InAttribute()] int timeStamp, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string voipName, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string userName);
    }
    
    /// <summary>
    /// IBtwHeadsetIfEvents Interface: the requests the stack server raises for the headset, in the
    /// order of _IBtwHeadsetIfEvents_SinkHelper.
    /// </summary>
    [ComImportAttribute()]
    [InterfaceTypeAttribute(2)]
    [TypeLibTypeAttribute(4096)]
    [GuidAttribute("B859B348-5D09-4138-9E0F-EAA14EA9AA3F")]
    public interface _IBtwHeadsetIfEvents {
        
        /// <summary>
        /// AcceptPhone Method of the IBtwHeadsetIfEvents Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void AcceptPhone();
        
        /// <summary>
        /// SetAudioRouting Method of the IBtwHeadsetIfEvents Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        void SetAudioRouting([InAttribute()] int rounting);
        
        /// <summary>
        /// Call Method of the IBtwHeadsetIfEvents Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        void Call([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string phoneNumber);
        
        /// <summary>
        /// DisconnectAllCalls Method of the IBtwHeadsetIfEvents Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        void DisconnectAllCalls();
        
        /// <summary>
        /// SendDTMF Method of the IBtwHeadsetIfEvents Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        void SendDTMF([InAttribute()] int DTMFCode);
        
        /// <summary>
        /// SetCallHold Method of the IBtwHeadsetIfEvents Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        void SetCallHold([InAttribute()] int callHold);
        
        /// <summary>
        /// GetSubscriberNumber Method of the IBtwHeadsetIfEvents Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        void GetSubscriberNumber([InAttribute()] [OutAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] ref string subNumber);
        
        /// <summary>
        /// GetNetStatus Method of the IBtwHeadsetIfEvents Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        void GetNetStatus([InAttribute()] [OutAttribute()] ref int netStatus);
        
        /// <summary>
        /// HeadsetConnectionStateChanged Method of the IBtwHeadsetIfEvents Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(9)]
        void HeadsetConnectionStateChanged([InAttribute()] int status);
        
        /// <summary>
        /// GetCurrentCalls Method of the IBtwHeadsetIfEvents Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10)]
        void GetCurrentCalls([InAttribute()] [OutAttribute()] ref int curCallList);
        
        /// <summary>
        /// GetNetworkOperator Method of the IBtwHeadsetIfEvents Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(11)]
        void GetNetworkOperator([InAttribute()] [OutAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] ref string PLMN);
        
        /// <summary>
        /// GetPhoneBookCount Method of the IBtwHeadsetIfEvents Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(12)]
        void GetPhoneBookCount([InAttribute()] int pb, [InAttribute()] [OutAttribute()] ref int Count);
        
        /// <summary>
        /// GetPhoneBookContacts Method of the IBtwHeadsetIfEvents Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(13)]
        void GetPhoneBookContacts([InAttribute()] [OutAttribute()] ref int startFinish);
        
        /// <summary>
        /// GetPhoneBookSpeedDials Method of the IBtwHeadsetIfEvents Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(14)]
        void GetPhoneBookSpeedDials([InAttribute()] [OutAttribute()] ref int startFinish);
        
        /// <summary>
        /// GetPhoneBookLogs Method of the IBtwHeadsetIfEvents Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(15)]
        void GetPhoneBookLogs([InAttribute()] int logTypes, [InAttribute()] [OutAttribute()] ref int logCount);
    }
    
    /// <summary>
    /// Events of _IBtwHeadsetIfEvents, wired through _IBtwHeadsetIfEvents_EventProvider.
    /// </summary>
    [ComEventInterfaceAttribute(typeof(_IBtwHeadsetIfEvents), typeof(_IBtwHeadsetIfEvents_EventProvider))]
    [TypeLibTypeAttribute(16)]
    [ComVisibleAttribute(false)]
    public interface _IBtwHeadsetIfEvents_Event {
        
        /// <summary>
        /// Takes a handler for the AcceptPhone request, which carries no arguments;
        /// remove_AcceptPhone is the paired call for taking it off.
        /// </summary>
        void add_AcceptPhone(_IBtwHeadsetIfEvents_AcceptPhoneEventHandler value);
        
        /// <summary>
        /// Takes off a handler added by add_AcceptPhone; each remove_ below pairs with the add_
        /// line above it.
        /// </summary>
        void remove_AcceptPhone(_IBtwHeadsetIfEvents_AcceptPhoneEventHandler value);
        
        /// <summary>
        /// The handler gets the routing value as a plain int, matching the rounting argument of the
        /// source method with DispId 2.
        /// </summary>
        void add_SetAudioRouting(_IBtwHeadsetIfEvents_SetAudioRoutingEventHandler value);
        
        void remove_SetAudioRouting(_IBtwHeadsetIfEvents_SetAudioRoutingEventHandler value);
        
        /// <summary>
        /// The handler receives the number to dial as a managed string; on the source interface it
        /// is a BSTR.
        /// </summary>
        void add_Call(_IBtwHeadsetIfEvents_CallEventHandler value);
        
        void remove_Call(_IBtwHeadsetIfEvents_CallEventHandler value);
        
        /// <summary>
        /// Like AcceptPhone, a request with no arguments and no reply value.
        /// </summary>
        void add_DisconnectAllCalls(_IBtwHeadsetIfEvents_DisconnectAllCallsEventHandler value);
        
        void remove_DisconnectAllCalls(_IBtwHeadsetIfEvents_DisconnectAllCallsEventHandler value);
        
        /// <summary>
        /// The DTMF code arrives as an int, not a char, so any mapping to a key is left to the
        /// handler.
        /// </summary>
        void add_SendDTMF(_IBtwHeadsetIfEvents_SendDTMFEventHandler value);
        
        void remove_SendDTMF(_IBtwHeadsetIfEvents_SendDTMFEventHandler value);
        
        /// <summary>
        /// The hold request is a single int passed by value, so nothing the handler does to it is
        /// seen by the server.
        /// </summary>
        void add_SetCallHold(_IBtwHeadsetIfEvents_SetCallHoldEventHandler value);
        
        void remove_SetCallHold(_IBtwHeadsetIfEvents_SetCallHoldEventHandler value);
        
        /// <summary>
        /// First of the requests that expect a reply: the handler's delegate returns the subscriber
        /// number through an out string parameter.
        /// </summary>
        void add_GetSubscriberNumber(_IBtwHeadsetIfEvents_GetSubscriberNumberEventHandler value);
        
        void remove_GetSubscriberNumber(_IBtwHeadsetIfEvents_GetSubscriberNumberEventHandler value);
        
        /// <summary>
        /// The network status reply is an out int, so the handler must set it on every path before
        /// returning.
        /// </summary>
        void add_GetNetStatus(_IBtwHeadsetIfEvents_GetNetStatusEventHandler value);
        
        void remove_GetNetStatus(_IBtwHeadsetIfEvents_GetNetStatusEventHandler value);
        
        /// <summary>
        /// Unlike the Get requests, a connection state change is a notification: status comes in by
        /// value and nothing goes back.
        /// </summary>
        void add_HeadsetConnectionStateChanged(_IBtwHeadsetIfEvents_HeadsetConnectionStateChangedEventHandler value);
        
        void remove_HeadsetConnectionStateChanged(_IBtwHeadsetIfEvents_HeadsetConnectionStateChangedEventHandler value);
        
        /// <summary>
        /// The reply for current calls is a single out int.
        /// </summary>
        void add_GetCurrentCalls(_IBtwHeadsetIfEvents_GetCurrentCallsEventHandler value);
        
        void remove_GetCurrentCalls(_IBtwHeadsetIfEvents_GetCurrentCallsEventHandler value);
        
        /// <summary>
        /// The operator reply is an out string named PLMN, which the handler has to assign before
        /// it returns.
        /// </summary>
        void add_GetNetworkOperator(_IBtwHeadsetIfEvents_GetNetworkOperatorEventHandler value);
        
        void remove_GetNetworkOperator(_IBtwHeadsetIfEvents_GetNetworkOperatorEventHandler value);
        
        /// <summary>
        /// One of two requests with both an input and a reply: pb comes in by value and Count goes
        /// out.
        /// </summary>
        void add_GetPhoneBookCount(_IBtwHeadsetIfEvents_GetPhoneBookCountEventHandler value);
        
        void remove_GetPhoneBookCount(_IBtwHeadsetIfEvents_GetPhoneBookCountEventHandler value);
        
        /// <summary>
        /// Contacts and speed dials share the out int startFinish shape but use separate delegate
        /// types, so a delegate built for one is not accepted by the other's add_ method.
        /// </summary>
        void add_GetPhoneBookContacts(_IBtwHeadsetIfEvents_GetPhoneBookContactsEventHandler value);
        
        void remove_GetPhoneBookContacts(_IBtwHeadsetIfEvents_GetPhoneBookContactsEventHandler value);
        
        /// <summary>
        /// Speed dials follow the same pattern as contacts: no input, with startFinish returned.
        /// </summary>
        void add_GetPhoneBookSpeedDials(_IBtwHeadsetIfEvents_GetPhoneBookSpeedDialsEventHandler value);
        
        void remove_GetPhoneBookSpeedDials(_IBtwHeadsetIfEvents_GetPhoneBookSpeedDialsEventHandler value);
        
        /// <summary>
        /// The second request with input and reply: logTypes comes in, logCount goes out.
        /// </summary>
        void add_GetPhoneBookLogs(_IBtwHeadsetIfEvents_GetPhoneBookLogsEventHandler value);
        
        /// <summary>
        /// Last of the fifteen pairs, one for each method of _IBtwHeadsetIfEvents in the same
        /// order.
        /// </summary>
        void remove_GetPhoneBookLogs(_IBtwHeadsetIfEvents_GetPhoneBookLogsEventHandler value);
    }
    
    /// <summary>
    /// ComVisible(false) keeps each of these delegate types out of what is exposed to COM; they
    /// exist for managed handlers passed to the add_ and remove_ methods.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IBtwHeadsetIfEvents_AcceptPhoneEventHandler();
    
    [ComVisibleAttribute(false)]
    public delegate void _IBtwHeadsetIfEvents_SetAudioRoutingEventHandler(int rounting);
    
    /// <summary>
    /// Call is the only request whose handler receives a string argument.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IBtwHeadsetIfEvents_CallEventHandler(string phoneNumber);
    
    [ComVisibleAttribute(false)]
    public delegate void _IBtwHeadsetIfEvents_DisconnectAllCallsEventHandler();
    
    [ComVisibleAttribute(false)]
    public delegate void _IBtwHeadsetIfEvents_SendDTMFEventHandler(int DTMFCode);
    
    /// <summary>
    /// callHold is the whole request; the handler returns nothing.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IBtwHeadsetIfEvents_SetCallHoldEventHandler(int callHold);
    
    /// <summary>
    /// Where the source method takes subNumber by ref, the delegate takes it out: C# requires the
    /// handler to assign it before returning and never lets it read a value passed in.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IBtwHeadsetIfEvents_GetSubscriberNumberEventHandler(out string subNumber);
    
    /// <summary>
    /// Same ref-to-out change as above, here for the int netStatus.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IBtwHeadsetIfEvents_GetNetStatusEventHandler(out int netStatus);
    
    /// <summary>
    /// status is the only argument; unlike the Get delegates there is no out parameter here.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IBtwHeadsetIfEvents_HeadsetConnectionStateChangedEventHandler(int status);
    
    /// <summary>
    /// Ref becomes out again; the delegate returns void, so the int parameter is the only way a
    /// reply leaves the handler.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IBtwHeadsetIfEvents_GetCurrentCallsEventHandler(out int curCallList);
    
    [ComVisibleAttribute(false)]
    public delegate void _IBtwHeadsetIfEvents_GetNetworkOperatorEventHandler(out string PLMN);
    
    /// <summary>
    /// pb stays an input by value while Count, a ref in the source interface, becomes out.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IBtwHeadsetIfEvents_GetPhoneBookCountEventHandler(int pb, out int Count);
    
    [ComVisibleAttribute(false)]
    public delegate void _IBtwHeadsetIfEvents_GetPhoneBookContactsEventHandler(out int startFinish);
    
    /// <summary>
    /// Same signature as the contacts delegate, yet a distinct type; one method can still be
    /// converted to both.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IBtwHeadsetIfEvents_GetPhoneBookSpeedDialsEventHandler(out int startFinish);
    
    /// <summary>
    /// logTypes is input only; logCount, ref in the source, is out here, so the handler must always
    /// set it.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IBtwHeadsetIfEvents_GetPhoneBookLogsEventHandler(int logTypes, out int logCount);
    
    /// <summary>
    /// BtwHeadsetIf coclass interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [GuidAttribute("00000000-0000-0000-0000-000000000001")]
    [CoClassAttribute(typeof(BtwHeadsetIfClass))]
    public interface BtwHeadsetIf : IBtwHeadsetIf, _IBtwHeadsetIfEvents_Event {
    }
    
    /// <summary>
    /// COM coclass wrapper for the headset interface. The runtime creates the stack server's
    /// object for it and routes add_X/remove_X to _IBtwHeadsetIfEvents_EventProvider through the
    /// ComEventInterface of _IBtwHeadsetIfEvents_Event.
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [GuidAttribute("00000000-0000-0000-0000-000000000002")]
    [TypeLibTypeAttribute(2)]
    [ClassInterfaceAttribute(((short)(0)))]
    [ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBtwHeadsetIfEvents\0\0")]
    public class BtwHeadsetIfClass : IBtwHeadsetIf, BtwHeadsetIf, _IBtwHeadsetIfEvents_Event {
        
        /// <summary>
        /// Repeats DispId 1 of IBtwHeadsetIf.NetworkService; as extern InternalCall it has no
        /// managed body, and a call on the class goes to the COM object the runtime created.
        /// </summary>
        [DispIdAttribute(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void NetworkService([InAttribute()] int networkStatus);
        
        /// <summary>
        /// The phone number is marshaled to a BSTR for the duration of the call; a null string goes
        /// across as a null BSTR.
        /// </summary>
        [DispIdAttribute(2)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void IncomingPhoneCall([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string phoneNumber);
        
        /// <summary>
        /// Passed by value, like every int in these outgoing calls; none of IBtwHeadsetIf's methods
        /// returns anything to the caller.
        /// </summary>
        [DispIdAttribute(3)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PhoneCallStatus([InAttribute()] int callStatus);
        
        /// <summary>
        /// Four ints in fixed order: active, held, incoming setup, outgoing setup. All share one
        /// type, so swapped arguments still compile.
        /// </summary>
        [DispIdAttribute(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void NumberCallsChanged([InAttribute()] int numActive, [InAttribute()] int numHeld, [InAttribute()] int callSetupIncoming, [InAttribute()] int callSetupOutgoing);
        
        /// <summary>
        /// Five ints and then the number string; as with NumberCallsChanged, argument order is
        /// checked only by position.
        /// </summary>
        [DispIdAttribute(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void CurrentCallsInfo([InAttribute()] int callId, [InAttribute()] int callState, [InAttribute()] int direction, [InAttribute()] int conference, [InAttribute()] int mode, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string number);
        
        /// <summary>
        /// Nine strings, each marshaled as its own BSTR; they are matched by position only, so the
        /// work, home and mobile numbers must not be swapped.
        /// </summary>
        [DispIdAttribute(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ContactInfo([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string voipName, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string displayName, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string number, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string firstName, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string lastName, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string workPhone, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string homePhone, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string mobilePhone, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string imagePath);
        
        /// <summary>
        /// timeStamp crosses as a 32-bit int between the id and the two name strings.
        /// </summary>
        [DispIdAttribute(7)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void CallLogInfo([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string id, [InAttribute()] int timeStamp, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string voipName, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string userName);
        
        /// <summary>
        /// Each add_/remove_ below must keep the exact delegate type of its
        /// _IBtwHeadsetIfEvents_Event member, because the class implements that interface by
        /// matching name and signature.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void add_AcceptPhone(_IBtwHeadsetIfEvents_AcceptPhoneEventHandler value);
        
        /// <summary>
        /// Being public, the same method also implements the member BtwHeadsetIf inherits, so the
        /// class and both interfaces reach one body.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void remove_AcceptPhone(_IBtwHeadsetIfEvents_AcceptPhoneEventHandler value);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void add_SetAudioRouting(_IBtwHeadsetIfEvents_SetAudioRoutingEventHandler value);
        
        /// <summary>
        /// remove_ methods take the same delegate type as their add_ partner, so a handler can be
        /// taken off only with a delegate of that type.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void remove_SetAudioRouting(_IBtwHeadsetIfEvents_SetAudioRoutingEventHandler value);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void add_Call(_IBtwHeadsetIfEvents_CallEventHandler value);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void remove_Call(_IBtwHeadsetIfEvents_CallEventHandler value);
        
        /// <summary>
        /// No managed code runs here either; like every member of the class, the body comes from
        /// the runtime.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void add_DisconnectAllCalls(_IBtwHeadsetIfEvents_DisconnectAllCallsEventHandler value);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void remove_DisconnectAllCalls(_IBtwHeadsetIfEvents_DisconnectAllCallsEventHandler value);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void add_SendDTMF(_IBtwHeadsetIfEvents_SendDTMFEventHandler value);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void remove_SendDTMF(_IBtwHeadsetIfEvents_SendDTMFEventHandler value);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void add_SetCallHold(_IBtwHeadsetIfEvents_SetCallHoldEventHandler value);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void remove_SetCallHold(_IBtwHeadsetIfEvents_SetCallHoldEventHandler value);
        
        /// <summary>
        /// The reply-carrying subscriptions start here; their delegates use out parameters.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void add_GetSubscriberNumber(_IBtwHeadsetIfEvents_GetSubscriberNumberEventHandler value);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void remove_GetSubscriberNumber(_IBtwHeadsetIfEvents_GetSubscriberNumberEventHandler value);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void add_GetNetStatus(_IBtwHeadsetIfEvents_GetNetStatusEventHandler value);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void remove_GetNetStatus(_IBtwHeadsetIfEvents_GetNetStatusEventHandler value);
        
        /// <summary>
        /// Connection state changes are subscribed like the requests, though their handler sends
        /// nothing back.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void add_HeadsetConnectionStateChanged(_IBtwHeadsetIfEvents_HeadsetConnectionStateChangedEventHandler value);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void remove_HeadsetConnectionStateChanged(_IBtwHeadsetIfEvents_HeadsetConnectionStateChangedEventHandler value);
        
        /// <summary>
        /// GetCurrentCalls handlers reply through a single out int.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void add_GetCurrentCalls(_IBtwHeadsetIfEvents_GetCurrentCallsEventHandler value);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void remove_GetCurrentCalls(_IBtwHeadsetIfEvents_GetCurrentCallsEventHandler value);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void add_GetNetworkOperator(_IBtwHeadsetIfEvents_GetNetworkOperatorEventHandler value);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void remove_GetNetworkOperator(_IBtwHeadsetIfEvents_GetNetworkOperatorEventHandler value);
        
        /// <summary>
        /// The handler type taken here has both an input (pb) and an out reply (Count).
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void add_GetPhoneBookCount(_IBtwHeadsetIfEvents_GetPhoneBookCountEventHandler value);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void remove_GetPhoneBookCount(_IBtwHeadsetIfEvents_GetPhoneBookCountEventHandler value);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void add_GetPhoneBookContacts(_IBtwHeadsetIfEvents_GetPhoneBookContactsEventHandler value);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void remove_GetPhoneBookContacts(_IBtwHeadsetIfEvents_GetPhoneBookContactsEventHandler value);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void add_GetPhoneBookSpeedDials(_IBtwHeadsetIfEvents_GetPhoneBookSpeedDialsEventHandler value);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void remove_GetPhoneBookSpeedDials(_IBtwHeadsetIfEvents_GetPhoneBookSpeedDialsEventHandler value);
        
        /// <summary>
        /// Last subscription pair; the class declares no fields or constructors, only these extern
        /// members.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void add_GetPhoneBookLogs(_IBtwHeadsetIfEvents_GetPhoneBookLogsEventHandler value);
        
        /// <summary>
        /// Ends the class: seven outgoing calls and fifteen add_/remove_ pairs, every one extern.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void remove_GetPhoneBookLogs(_IBtwHeadsetIfEvents_GetPhoneBookLogsEventHandler value);
    }
}
