/*
 * Bridges COM connection-point events to .NET delegates. _IBtwHeadsetIfEvents_EventProvider wraps
 * an object cast to IConnectionPointContainer. The first handler added for any of its events looks
 * up one connection point. Every add call then creates a new sink helper, advises it to that
 * point, stores the returned cookie and the delegate on it, and keeps it in one list shared by all
 * event kinds. Remove calls search that list for the sink whose matching delegate field equals the
 * handler, unadvise it by cookie, and release the connection point once the list's last sink is
 * gone. _IBTLAPApiEvents_SinkHelper is a separate sink that forwards StateChange callbacks to one
 * optional delegate.
 */
namespace BTSTACKSERVERLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Reflection;
    
    
    /// <summary>
    /// Sink object handed to a connection point for _IBTLAPApiEvents. ClassInterfaceType.None means
    /// COM sees only the implemented event interface and no automatic class interface, and FHidden
    /// keeps the type from being shown by type-library browsers. It carries one delegate and the
    /// cookie from the Advise call that registered it. Both are public fields, so the code that
    /// advises the sink can fill them in after construction.
    /// </summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None), TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    public sealed class _IBTLAPApiEvents_SinkHelper : _IBTLAPApiEvents
    {
        
        /// <summary>
        ///StateChange delegate
        ///</summary>
        public _IBTLAPApiEvents_StateChangeEventHandler m_StateChangeDelegate;
        
        /// <summary>
        ///Store returned cookie from Advise
        ///</summary>
        public int m_dwCookie;
        
        /// <summary>
        ///StateChange delegate
        ///</summary>
        public void StateChange(object sender, object pluginid, object serviceid, object serviceVersion, System.Int16 state, uint errorcode)
        {
            // The event source calls this method. When no delegate is stored the callback is
            // dropped without error, so a callback that arrives before a handler is set, or after
            // it is cleared, does nothing.
            if ((this.m_StateChangeDelegate != null))
            {
                // All six arguments pass straight through unchanged, including the Int16 state and
                // the uint error code. An exception thrown by the handler propagates back to the
                // caller of StateChange.
                this.m_StateChangeDelegate(sender, pluginid, serviceid, serviceVersion, state, errorcode);
            }
        }
        
        /// <summary>
        ///Constructor
        ///</summary>
        internal _IBTLAPApiEvents_SinkHelper()
        {
            // Zero and null mark a sink that is not registered yet. The cookie only means
            // something once Advise has returned one, and the delegate is assigned afterwards by
            // whoever advised this sink. The constructor is internal, so only code in this
            // assembly can create these sinks.
            this.m_dwCookie = 0;
            this.m_StateChangeDelegate = null;
        }
    }

    internal sealed partial class _IBtwHeadsetIfEvents_EventProvider : _IBtwHeadsetIfEvents_Event, System.IDisposable
    {
        
        /// <summary>
        ///IConnectionPointContainer
        ///</summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        ///ArrayList to SinkHelpers
        ///</summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        ///IConnectionPoint
        ///</summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        ///Initialize an array to hold SinkHelpers and initialize a Connection Point for  _IBtwHeadsetIfEvents
        ///</summary>
        private void Init()
        {
            // Runs lazily from the first add call. It runs again after the last sink has been
            // removed, because removal nulls both m_ConnectionPoint and m_aEventSinkHelpers.
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // Identifier of the outgoing event interface, built from its 16-byte form.
            // FindConnectionPoint takes it by reference to select the matching point from the
            // container.
            System.Guid eventsGuid = new System.Guid(new byte[] { 72, 179, 89, 184, 9, 93, 56, 65, 158, 15, 234, 161, 78, 169, 170, 63 });
            //Find the connection point
            this.m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out pCP);
            //Save it to the COM object
            this.m_ConnectionPoint = pCP;
            // A new empty list is created on every call. Init is reached only while
            // m_ConnectionPoint is null, which in this class means before the first add or after
            // removal has already nulled the list, so no live sinks are dropped here. If
            // FindConnectionPoint throws, both fields keep their old values and the next add tries
            // the lookup again.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        ///Supports custom event wiring
        ///</summary>
        public void add_AcceptPhone(_IBtwHeadsetIfEvents_AcceptPhoneEventHandler value)
        {
            // Locks on the provider instance itself, so every add and remove, for all event kinds,
            // runs one at a time and the shared list and connection point are never changed
            // concurrently. The finally block releases the lock even when Init or Advise throws.
            System.Threading.Monitor.Enter(this);
            try
            {
                // m_ConnectionPoint doubles as the initialised flag. Null means the lookup has not
                // happened yet, or the last removal released everything.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // Each handler gets its own sink and its own Advise call, even for the same
                // delegate. Adding one handler twice gives two sinks, two cookies and two
                // callbacks per event.
                _IBtwHeadsetIfEvents_SinkHelper oSink = new _IBtwHeadsetIfEvents_SinkHelper();
                int iCookie = 0;
                // If Advise throws, the sink is never stored and the delegate never recorded, so
                // apart from a possible new Init the provider state stays unchanged.
                this.m_ConnectionPoint.Advise(oSink, out iCookie);
                // The cookie is kept on the sink because Unadvise in remove_AcceptPhone needs
                // exactly this value to detach this sink.
                oSink.m_dwCookie = iCookie;
                oSink.m_AcceptPhoneDelegate = value;
                this.m_aEventSinkHelpers.Add(oSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event unwiring
        ///</summary>
        public void remove_AcceptPhone(_IBtwHeadsetIfEvents_AcceptPhoneEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null list means nothing was ever added or the last sink has already been
                // removed. Removing then does nothing and raises no error, and the same holds for
                // a handler that was never added.
                if ((this.m_aEventSinkHelpers != null))
                {
                    // Count is read once, before the loop. The loop stops with break straight
                    // after RemoveAt, so the indices that shift after a removal are never used.
                    int cEventSinks = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < cEventSinks); i = (i + 1))
                    {
                        _IBtwHeadsetIfEvents_SinkHelper oSink = ((_IBtwHeadsetIfEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Only the AcceptPhone field is compared; sinks created for other events
                        // have it null and are skipped. Delegate equality matches on target and
                        // method, so a new delegate built from the same method on the same object
                        // still finds its sink.
                        if (((null != oSink.m_AcceptPhoneDelegate) 
                                    && oSink.m_AcceptPhoneDelegate.Equals(value)))
                        {
                            //Remove this sink from our ArrayList
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            //Unwire the event
                            this.m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                            //If we've removed the last delegate, release the connection point
                            if ((cEventSinks == 1))
                            {
                                // cEventSinks counts sinks of every event kind before the removal.
                                // The point is therefore released only when this was the last sink
                                // of any kind. For example, with one AcceptPhone sink and one Call
                                // sink, removing AcceptPhone sees 2 and keeps the point.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                // Nulling both fields returns the provider to its unconnected
                                // state, so the next add of any event calls Init and looks up the
                                // connection point again.
                                this.m_aEventSinkHelpers = null;
                            }
                            // Stops at the first match, so when a handler was added twice, one
                            // remove detaches only one of its sinks.
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event wiring
        ///</summary>
        public void add_SetAudioRouting(_IBtwHeadsetIfEvents_SetAudioRoutingEventHandler value)
        {
            // Takes the same instance lock as every other add and remove, so a SetAudioRouting add
            // cannot interleave with a removal that is releasing the connection point.
            System.Threading.Monitor.Enter(this);
            try
            {
                // The first add of any event kind performs the lookup; later adds reuse the stored
                // point and list.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper oSink = new _IBtwHeadsetIfEvents_SinkHelper();
                int iCookie = 0;
                // The new sink is registered with the source before its delegate is set, and
                // Advise fills in the cookie used later by remove_SetAudioRouting.
                this.m_ConnectionPoint.Advise(oSink, out iCookie);
                oSink.m_dwCookie = iCookie;
                oSink.m_SetAudioRoutingDelegate = value;
                // Only a sink that was advised successfully reaches the shared list, so every list
                // entry has a valid cookie.
                this.m_aEventSinkHelpers.Add(oSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event unwiring
        ///</summary>
        public void remove_SetAudioRouting(_IBtwHeadsetIfEvents_SetAudioRoutingEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Removing with nothing registered is a no-op rather than an error.
                if ((this.m_aEventSinkHelpers != null))
                {
                    int cEventSinks = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < cEventSinks); i = (i + 1))
                    {
                        _IBtwHeadsetIfEvents_SinkHelper oSink = ((_IBtwHeadsetIfEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Matches on the SetAudioRouting field only; a Call or AcceptPhone sink
                        // registered with the same delegate object is not affected here.
                        if (((null != oSink.m_SetAudioRoutingDelegate) 
                                    && oSink.m_SetAudioRoutingDelegate.Equals(value)))
                        {
                            //Remove this sink from our ArrayList
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            //Unwire the event
                            this.m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                            //If we've removed the last delegate, release the connection point
                            if ((cEventSinks == 1))
                            {
                                // Runs only when the list held exactly one sink in total before
                                // this removal. With two SetAudioRouting sinks, the first remove
                                // sees 2 and keeps the point, and the second sees 1 and releases
                                // it.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event wiring
        ///</summary>
        public void add_Call(_IBtwHeadsetIfEvents_CallEventHandler value)
        {
            // The lock covers Init, Advise and the list update together, so two threads adding
            // Call handlers at once cannot both run Init.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper oSink = new _IBtwHeadsetIfEvents_SinkHelper();
                int iCookie = 0;
                // One Advise per added handler, so the source keeps one registration for each Call
                // handler in the list.
                this.m_ConnectionPoint.Advise(oSink, out iCookie);
                oSink.m_dwCookie = iCookie;
                // Each sink stores its handler in the field that belongs to its event, which is
                // the field remove_Call later inspects.
                oSink.m_CallDelegate = value;
                this.m_aEventSinkHelpers.Add(oSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event unwiring
        ///</summary>
        public void remove_Call(_IBtwHeadsetIfEvents_CallEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // The null check guards against removals after the last sink was released, when
                // the list no longer exists.
                if ((this.m_aEventSinkHelpers != null))
                {
                    int cEventSinks = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < cEventSinks); i = (i + 1))
                    {
                        _IBtwHeadsetIfEvents_SinkHelper oSink = ((_IBtwHeadsetIfEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Sinks for other events leave m_CallDelegate null, and the null check
                        // skips them before Equals is called.
                        if (((null != oSink.m_CallDelegate) 
                                    && oSink.m_CallDelegate.Equals(value)))
                        {
                            //Remove this sink from our ArrayList
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            //Unwire the event
                            this.m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                            //If we've removed the last delegate, release the connection point
                            if ((cEventSinks == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                // After the last sink goes, the provider holds no COM references,
                                // and the next add starts again from Init.
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event wiring
        ///</summary>
        public void add_DisconnectAllCalls(_IBtwHeadsetIfEvents_DisconnectAllCallsEventHandler value)
        {
            // Every add path has the same shape: lock, lazy Init, new sink, Advise, store cookie
            // and delegate, append.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper oSink = new _IBtwHeadsetIfEvents_SinkHelper();
                int iCookie = 0;
                // Advise hands the sink to the connection point, and the cookie it returns
                // identifies this one registration.
                this.m_ConnectionPoint.Advise(oSink, out iCookie);
                oSink.m_dwCookie = iCookie;
                oSink.m_DisconnectAllCallsDelegate = value;
                // The list is needed for removal, since it is the only place the cookie of each
                // DisconnectAllCalls sink is kept.
                this.m_aEventSinkHelpers.Add(oSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event unwiring
        ///</summary>
        public void remove_DisconnectAllCalls(_IBtwHeadsetIfEvents_DisconnectAllCallsEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    // With one DisconnectAllCalls sink and two GetNetStatus sinks, removing
                    // DisconnectAllCalls sees a count of 3, so the connection point stays in use.
                    int cEventSinks = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < cEventSinks); i = (i + 1))
                    {
                        _IBtwHeadsetIfEvents_SinkHelper oSink = ((_IBtwHeadsetIfEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((null != oSink.m_DisconnectAllCallsDelegate) 
                                    && oSink.m_DisconnectAllCallsDelegate.Equals(value)))
                        {
                            //Remove this sink from our ArrayList
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            //Unwire the event
                            this.m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                            //If we've removed the last delegate, release the connection point
                            if ((cEventSinks == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event wiring
        ///</summary>
        public void add_SendDTMF(_IBtwHeadsetIfEvents_SendDTMFEventHandler value)
        {
            // The lock is held until the finally block even if Advise throws, so a failed SendDTMF
            // add never leaves the provider locked.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper oSink = new _IBtwHeadsetIfEvents_SinkHelper();
                int iCookie = 0;
                // The cookie value returned is opaque; it is only stored and later passed back
                // unchanged to Unadvise.
                this.m_ConnectionPoint.Advise(oSink, out iCookie);
                oSink.m_dwCookie = iCookie;
                // The handler is recorded only after Advise returns, so a failed Advise leaves no
                // sink holding this delegate.
                oSink.m_SendDTMFDelegate = value;
                this.m_aEventSinkHelpers.Add(oSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event unwiring
        ///</summary>
        public void remove_SendDTMF(_IBtwHeadsetIfEvents_SendDTMFEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int cEventSinks = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < cEventSinks); i = (i + 1))
                    {
                        _IBtwHeadsetIfEvents_SinkHelper oSink = ((_IBtwHeadsetIfEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Matches the first sink whose SendDTMF delegate equals the handler, in
                        // the order the sinks were added.
                        if (((null != oSink.m_SendDTMFDelegate) 
                                    && oSink.m_SendDTMFDelegate.Equals(value)))
                        {
                            //Remove this sink from our ArrayList
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            //Unwire the event
                            this.m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                            //If we've removed the last delegate, release the connection point
                            if ((cEventSinks == 1))
                            {
                                // ReleaseComObject drops the runtime wrapper's reference to the
                                // connection point, and the field is set to null next so the
                                // released object is never used again.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event wiring
        ///</summary>
        public void add_SetCallHold(_IBtwHeadsetIfEvents_SetCallHoldEventHandler value)
        {
            // SetCallHold registration follows the same locking and lazy Init as every other
            // event.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper oSink = new _IBtwHeadsetIfEvents_SinkHelper();
                int iCookie = 0;
                // Each call creates a separate source-side registration, so the number of Advise
                // calls equals the number of sinks in the list.
                this.m_ConnectionPoint.Advise(oSink, out iCookie);
                oSink.m_dwCookie = iCookie;
                oSink.m_SetCallHoldDelegate = value;
                this.m_aEventSinkHelpers.Add(oSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event unwiring
        ///</summary>
        public void remove_SetCallHold(_IBtwHeadsetIfEvents_SetCallHoldEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // A remove before any add, or after full release, reaches this check with a null
                // list and exits.
                if ((this.m_aEventSinkHelpers != null))
                {
                    int cEventSinks = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < cEventSinks); i = (i + 1))
                    {
                        _IBtwHeadsetIfEvents_SinkHelper oSink = ((_IBtwHeadsetIfEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // A handler added under SetCallHold can only be removed through
                        // remove_SetCallHold, since only this field is compared here.
                        if (((null != oSink.m_SetCallHoldDelegate) 
                                    && oSink.m_SetCallHoldDelegate.Equals(value)))
                        {
                            //Remove this sink from our ArrayList
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            //Unwire the event
                            this.m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                            //If we've removed the last delegate, release the connection point
                            if ((cEventSinks == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                // Clearing the list together with the point keeps them in step:
                                // both are null or both are set.
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event wiring
        ///</summary>
        public void add_GetSubscriberNumber(_IBtwHeadsetIfEvents_GetSubscriberNumberEventHandler value)
        {
            // Any add can be the one that triggers Init; here the first subscription is
            // GetSubscriberNumber.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper oSink = new _IBtwHeadsetIfEvents_SinkHelper();
                int iCookie = 0;
                // On success, the GetSubscriberNumber sink is registered with the source and
                // identified by iCookie.
                this.m_ConnectionPoint.Advise(oSink, out iCookie);
                oSink.m_dwCookie = iCookie;
                oSink.m_GetSubscriberNumberDelegate = value;
                // The sink is appended at the end, so removal scans older sinks before newer ones.
                this.m_aEventSinkHelpers.Add(oSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event unwiring
        ///</summary>
        public void remove_GetSubscriberNumber(_IBtwHeadsetIfEvents_GetSubscriberNumberEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int cEventSinks = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < cEventSinks); i = (i + 1))
                    {
                        _IBtwHeadsetIfEvents_SinkHelper oSink = ((_IBtwHeadsetIfEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // The sink for this event is found by delegate equality, not by cookie,
                        // since the caller only supplies the handler.
                        if (((null != oSink.m_GetSubscriberNumberDelegate) 
                                    && oSink.m_GetSubscriberNumberDelegate.Equals(value)))
                        {
                            //Remove this sink from our ArrayList
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            //Unwire the event
                            this.m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                            //If we've removed the last delegate, release the connection point
                            if ((cEventSinks == 1))
                            {
                                // When a single GetSubscriberNumber sink was the only entry,
                                // cEventSinks is 1 here and the connection point is released.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event wiring
        ///</summary>
        public void add_GetNetStatus(_IBtwHeadsetIfEvents_GetNetStatusEventHandler value)
        {
            // The lock is the provider object itself, so outside code that locks the same instance
            // competes for it too.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper oSink = new _IBtwHeadsetIfEvents_SinkHelper();
                int iCookie = 0;
                // Advise registers the new GetNetStatus sink, giving one registration for each
                // handler.
                this.m_ConnectionPoint.Advise(oSink, out iCookie);
                oSink.m_dwCookie = iCookie;
                oSink.m_GetNetStatusDelegate = value;
                this.m_aEventSinkHelpers.Add(oSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event unwiring
        ///</summary>
        public void remove_GetNetStatus(_IBtwHeadsetIfEvents_GetNetStatusEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int cEventSinks = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < cEventSinks); i = (i + 1))
                    {
                        _IBtwHeadsetIfEvents_SinkHelper oSink = ((_IBtwHeadsetIfEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Other event kinds' sinks carry null in m_GetNetStatusDelegate and never
                        // match here.
                        if (((null != oSink.m_GetNetStatusDelegate) 
                                    && oSink.m_GetNetStatusDelegate.Equals(value)))
                        {
                            //Remove this sink from our ArrayList
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            //Unwire the event
                            this.m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                            //If we've removed the last delegate, release the connection point
                            if ((cEventSinks == 1))
                            {
                                // Reached only when this removal empties the shared list;
                                // otherwise the point stays advised for the remaining sinks.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event wiring
        ///</summary>
        public void add_HeadsetConnectionStateChanged(_IBtwHeadsetIfEvents_HeadsetConnectionStateChangedEventHandler value)
        {
            // HeadsetConnectionStateChanged subscriptions share the one connection point and list
            // with every other event.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper oSink = new _IBtwHeadsetIfEvents_SinkHelper();
                int iCookie = 0;
                // If Init has just run, this is the first use of the newly found connection point.
                this.m_ConnectionPoint.Advise(oSink, out iCookie);
                oSink.m_dwCookie = iCookie;
                oSink.m_HeadsetConnectionStateChangedDelegate = value;
                // After this line the list count includes the new sink, which later removals
                // compare against 1.
                this.m_aEventSinkHelpers.Add(oSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event unwiring
        ///</summary>
        public void remove_HeadsetConnectionStateChanged(_IBtwHeadsetIfEvents_HeadsetConnectionStateChangedEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int cEventSinks = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < cEventSinks); i = (i + 1))
                    {
                        _IBtwHeadsetIfEvents_SinkHelper oSink = ((_IBtwHeadsetIfEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Null-first ordering avoids calling Equals on a sink that serves a
                        // different event.
                        if (((null != oSink.m_HeadsetConnectionStateChangedDelegate) 
                                    && oSink.m_HeadsetConnectionStateChangedDelegate.Equals(value)))
                        {
                            //Remove this sink from our ArrayList
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            //Unwire the event
                            this.m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                            //If we've removed the last delegate, release the connection point
                            if ((cEventSinks == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                // Both fields return to null together, so the next add must call
                                // Init again before Advise.
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event wiring
        ///</summary>
        public void add_GetCurrentCalls(_IBtwHeadsetIfEvents_GetCurrentCallsEventHandler value)
        {
            // Adding a GetCurrentCalls handler takes the same path and lock as the other events.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper oSink = new _IBtwHeadsetIfEvents_SinkHelper();
                int iCookie = 0;
                // A second add of the same GetCurrentCalls handler repeats this Advise and gets a
                // different cookie.
                this.m_ConnectionPoint.Advise(oSink, out iCookie);
                oSink.m_dwCookie = iCookie;
                oSink.m_GetCurrentCallsDelegate = value;
                this.m_aEventSinkHelpers.Add(oSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event unwiring
        ///</summary>
        public void remove_GetCurrentCalls(_IBtwHeadsetIfEvents_GetCurrentCallsEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int cEventSinks = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < cEventSinks); i = (i + 1))
                    {
                        _IBtwHeadsetIfEvents_SinkHelper oSink = ((_IBtwHeadsetIfEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Only the first equal GetCurrentCalls delegate is removed, even if
                        // several sinks hold it.
                        if (((null != oSink.m_GetCurrentCallsDelegate) 
                                    && oSink.m_GetCurrentCallsDelegate.Equals(value)))
                        {
                            //Remove this sink from our ArrayList
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            //Unwire the event
                            this.m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                            //If we've removed the last delegate, release the connection point
                            if ((cEventSinks == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                // The list is discarded, not just emptied, which is the state Init
                                // later detects through the null connection point.
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event wiring
        ///</summary>
        public void add_GetNetworkOperator(_IBtwHeadsetIfEvents_GetNetworkOperatorEventHandler value)
        {
            // The lock and lazy Init apply to GetNetworkOperator as to the rest.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper oSink = new _IBtwHeadsetIfEvents_SinkHelper();
                int iCookie = 0;
                // Advise happens under the lock, so the cookie stored just after it belongs to
                // this sink.
                this.m_ConnectionPoint.Advise(oSink, out iCookie);
                oSink.m_dwCookie = iCookie;
                oSink.m_GetNetworkOperatorDelegate = value;
                this.m_aEventSinkHelpers.Add(oSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event unwiring
        ///</summary>
        public void remove_GetNetworkOperator(_IBtwHeadsetIfEvents_GetNetworkOperatorEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int cEventSinks = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < cEventSinks); i = (i + 1))
                    {
                        _IBtwHeadsetIfEvents_SinkHelper oSink = ((_IBtwHeadsetIfEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // The handler matches when it equals the stored GetNetworkOperator
                        // delegate, for example the same method on the same object.
                        if (((null != oSink.m_GetNetworkOperatorDelegate) 
                                    && oSink.m_GetNetworkOperatorDelegate.Equals(value)))
                        {
                            //Remove this sink from our ArrayList
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            //Unwire the event
                            this.m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                            //If we've removed the last delegate, release the connection point
                            if ((cEventSinks == 1))
                            {
                                // Release occurs only if the pre-removal count was 1, meaning no
                                // sink for any event remains.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event wiring
        ///</summary>
        public void add_GetPhoneBookCount(_IBtwHeadsetIfEvents_GetPhoneBookCountEventHandler value)
        {
            // GetPhoneBookCount registration: lock, lazy Init, new sink, Advise, then record
            // cookie and handler.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper oSink = new _IBtwHeadsetIfEvents_SinkHelper();
                int iCookie = 0;
                // The Advise result is needed later, because removal can detach the sink only
                // through its cookie.
                this.m_ConnectionPoint.Advise(oSink, out iCookie);
                oSink.m_dwCookie = iCookie;
                oSink.m_GetPhoneBookCountDelegate = value;
                this.m_aEventSinkHelpers.Add(oSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event unwiring
        ///</summary>
        public void remove_GetPhoneBookCount(_IBtwHeadsetIfEvents_GetPhoneBookCountEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int cEventSinks = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < cEventSinks); i = (i + 1))
                    {
                        _IBtwHeadsetIfEvents_SinkHelper oSink = ((_IBtwHeadsetIfEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Only the GetPhoneBookCount field is checked, so sinks for the other
                        // phone-book events do not match.
                        if (((null != oSink.m_GetPhoneBookCountDelegate) 
                                    && oSink.m_GetPhoneBookCountDelegate.Equals(value)))
                        {
                            //Remove this sink from our ArrayList
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            //Unwire the event
                            this.m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                            //If we've removed the last delegate, release the connection point
                            if ((cEventSinks == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                // After this, a remove call finds a null list and returns at once
                                // until another add runs Init.
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event wiring
        ///</summary>
        public void add_GetPhoneBookContacts(_IBtwHeadsetIfEvents_GetPhoneBookContactsEventHandler value)
        {
            // GetPhoneBookContacts handlers are added like all others, one sink and one cookie
            // each.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper oSink = new _IBtwHeadsetIfEvents_SinkHelper();
                int iCookie = 0;
                // The new sink is registered with the source here, and nothing is stored unless
                // this succeeds.
                this.m_ConnectionPoint.Advise(oSink, out iCookie);
                oSink.m_dwCookie = iCookie;
                oSink.m_GetPhoneBookContactsDelegate = value;
                this.m_aEventSinkHelpers.Add(oSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event unwiring
        ///</summary>
        public void remove_GetPhoneBookContacts(_IBtwHeadsetIfEvents_GetPhoneBookContactsEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int cEventSinks = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < cEventSinks); i = (i + 1))
                    {
                        _IBtwHeadsetIfEvents_SinkHelper oSink = ((_IBtwHeadsetIfEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Equals is reached only for sinks whose GetPhoneBookContacts field is
                        // non-null.
                        if (((null != oSink.m_GetPhoneBookContactsDelegate) 
                                    && oSink.m_GetPhoneBookContactsDelegate.Equals(value)))
                        {
                            //Remove this sink from our ArrayList
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            //Unwire the event
                            this.m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                            //If we've removed the last delegate, release the connection point
                            if ((cEventSinks == 1))
                            {
                                // Releases the point only for the last remaining sink; earlier
                                // removals leave it advised for the others.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event wiring
        ///</summary>
        public void add_GetPhoneBookSpeedDials(_IBtwHeadsetIfEvents_GetPhoneBookSpeedDialsEventHandler value)
        {
            // GetPhoneBookSpeedDials registration holds the instance lock from start to finish.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper oSink = new _IBtwHeadsetIfEvents_SinkHelper();
                int iCookie = 0;
                // Each added GetPhoneBookSpeedDials handler gets its own registration and cookie.
                this.m_ConnectionPoint.Advise(oSink, out iCookie);
                oSink.m_dwCookie = iCookie;
                oSink.m_GetPhoneBookSpeedDialsDelegate = value;
                this.m_aEventSinkHelpers.Add(oSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event unwiring
        ///</summary>
        public void remove_GetPhoneBookSpeedDials(_IBtwHeadsetIfEvents_GetPhoneBookSpeedDialsEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int cEventSinks = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < cEventSinks); i = (i + 1))
                    {
                        _IBtwHeadsetIfEvents_SinkHelper oSink = ((_IBtwHeadsetIfEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Removal matches by delegate equality on the GetPhoneBookSpeedDials field
                        // only.
                        if (((null != oSink.m_GetPhoneBookSpeedDialsDelegate) 
                                    && oSink.m_GetPhoneBookSpeedDialsDelegate.Equals(value)))
                        {
                            //Remove this sink from our ArrayList
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            //Unwire the event
                            this.m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                            //If we've removed the last delegate, release the connection point
                            if ((cEventSinks == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                // Full teardown happens only after the final sink's Unadvise has
                                // already run.
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event wiring
        ///</summary>
        public void add_GetPhoneBookLogs(_IBtwHeadsetIfEvents_GetPhoneBookLogsEventHandler value)
        {
            // GetPhoneBookLogs uses the same lock and the same lazy connection-point setup.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _IBtwHeadsetIfEvents_SinkHelper oSink = new _IBtwHeadsetIfEvents_SinkHelper();
                int iCookie = 0;
                // Advise registers this GetPhoneBookLogs sink; a failure leaves the list
                // unchanged.
                this.m_ConnectionPoint.Advise(oSink, out iCookie);
                oSink.m_dwCookie = iCookie;
                oSink.m_GetPhoneBookLogsDelegate = value;
                this.m_aEventSinkHelpers.Add(oSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Supports custom event unwiring
        ///</summary>
        public void remove_GetPhoneBookLogs(_IBtwHeadsetIfEvents_GetPhoneBookLogsEventHandler value)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int cEventSinks = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < cEventSinks); i = (i + 1))
                    {
                        _IBtwHeadsetIfEvents_SinkHelper oSink = ((_IBtwHeadsetIfEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Sinks from other events skip this test because their GetPhoneBookLogs
                        // field stays null.
                        if (((null != oSink.m_GetPhoneBookLogsDelegate) 
                                    && oSink.m_GetPhoneBookLogsDelegate.Equals(value)))
                        {
                            //Remove this sink from our ArrayList
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            //Unwire the event
                            this.m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                            //If we've removed the last delegate, release the connection point
                            if ((cEventSinks == 1))
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                // With the list gone, the provider is back to the state it had
                                // right after construction.
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        ///Constructor for the _IBtwHeadsetIfEvents_EventProvider
        ///</summary>
        public _IBtwHeadsetIfEvents_EventProvider(object container)
        {
            // Stores the container only; the connection point lookup is put off until the first
            // add. A container that does not implement IConnectionPointContainer makes this cast
            // throw InvalidCastException.
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        ///Destructor for the _IBtwHeadsetIfEvents_EventProvider
        ///</summary>
        public void Dispose()
        {
            // Invoking the Finalize MethodInfo through reflection dispatches virtually, so it runs
            // whatever finalizer this instance's type defines. SuppressFinalize then stops the
            // garbage collector from running that finalizer a second time.
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
}
