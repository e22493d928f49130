/*
 * Bridges events raised by COM objects through connection points to .NET delegates. Each sink
 * helper class implements one COM event interface and forwards every incoming call to the matching
 * delegate field, doing nothing when that field is null. The event provider classes for the bus,
 * HCRP and MAP interfaces handle registration. An add_ method locks the provider and, on first
 * use, finds the connection point from the container given to the constructor. It then creates a
 * fresh sink holding only the given handler, advises it, and keeps it with its cookie in a list. A
 * remove_ method unadvises the first sink whose delegate equals the handler, and it releases the
 * connection point once the last sink is gone, so that the next add starts over.
 */
namespace BTSTACKSERVERLib
{

    /// <summary>
    /// Receives calls from the bus event source and forwards them. ClassInterfaceType.None exposes
    /// only the implemented event interface to COM, and FHidden keeps the type out of type-library
    /// browsers. The provider builds one instance per add_ call and fills in a single delegate, so
    /// the other delegate stays null and this instance drops that event.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IBTBUSApiEvents_SinkHelper : _IBTBUSApiEvents
    {

        // Event Handlers
        public _IBTBUSApiEvents_OnResponseEventHandler m_OnResponseDelegate;

        public _IBTBUSApiEvents_OnActiveSyncStateEventHandler m_OnActiveSyncStateDelegate;

        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise when this sink was registered; remove_ passes
        /// it back to Unadvise, so it must not change while the sink is advised. Stays 0 until the
        /// provider assigns it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Invoked by the COM source; with no handler set the call simply returns, which is how a
        /// sink built for the other event ignores this one.
        /// </summary>
        public void OnResponse(object bda, int response) 
        {
            if ((m_OnResponseDelegate != null))
            {
                m_OnResponseDelegate(bda, response);
                return;
            }
        }

        public void OnActiveSyncState(object bda, int state) 
        {
            if ((m_OnActiveSyncStateDelegate != null))
            {
                m_OnActiveSyncStateDelegate(bda, state);
                return;
            }
        }

        // Constructor

        internal _IBTBUSApiEvents_SinkHelper()
        {
            // Starts with no cookie and no handlers; the provider sets the cookie and one delegate
            // right after Advise succeeds.
            m_dwCookie = 0;
            m_OnResponseDelegate = null;
            m_OnActiveSyncStateDelegate = null;
        }
    }

    // Class implementing the SafeEvents interface for Outgoing COM events
    internal sealed partial class _IBTBUSApiEvents_EventProvider : _IBTBUSApiEvents_Event, System.IDisposable
    {

        // The IConnectionPointContainer associated with the source object.
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        // List of event sink helpers.
        private System.Collections.ArrayList m_aEventSinkHelpers;

        // The IConnectionPoint associated with the source interface.
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        // Initialize an instance of the _IBTBUSApiEvents_EventProvider class.
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // These 16 bytes are the interface ID that FindConnectionPoint looks up, so they must
            // match the bus event source interface exactly.
            System.Guid tmpGuid = new System.Guid(new byte[] {
                        168,
                        71,
                        111,
                        107,
                        71,
                        70,
                        33,
                        66,
                        175,
                        118,
                        222,
                        226,
                        1,
                        27,
                        75,
                        3});
            // Asks the container held since construction for the connection point of that
            // interface; pCP receives it.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out pCP);
            m_ConnectionPoint = pCP;
            // A new empty list is created on every Init. Init runs only while m_ConnectionPoint is
            // null, which means either first use or after the last sink was removed and everything
            // was released.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        // Add a new _IBTBUSApiEvents event sink.
        public void add_OnResponse(_IBTBUSApiEvents_OnResponseEventHandler handler)
        {
            // Locks on the provider instance, so concurrent add and remove calls cannot interleave
            // the lazy Init, the Advise call and the list updates.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Lazy setup: the connection point is looked up on the first add, and again after
                // a remove has released it.
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IBTBUSApiEvents_SinkHelper _IBTBUSApiEventsHelper;
                // Every add gets its own sink. Adding the same handler twice therefore advises two
                // sinks, and the handler runs twice per event.
                _IBTBUSApiEventsHelper = new _IBTBUSApiEvents_SinkHelper();
                int cookie;
                // Advise registers the sink with the COM source and yields the cookie needed for
                // Unadvise. If it throws, the sink never reaches the list, and finally still
                // releases the lock.
                m_ConnectionPoint.Advise(_IBTBUSApiEventsHelper, out cookie);
                _IBTBUSApiEventsHelper.m_dwCookie = cookie;
                // The handler is assigned only after Advise; an event delivered in between finds
                // the delegate null and is ignored.
                _IBTBUSApiEventsHelper.m_OnResponseDelegate = handler;
                // The list keeps each sink reachable and lets remove_ find it again by its
                // delegate.
                m_aEventSinkHelpers.Add(_IBTBUSApiEventsHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        // Remove an existing _IBTBUSApiEvents event sink.
        public void remove_OnResponse(_IBTBUSApiEvents_OnResponseEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Null before the first add and after the last sink was removed; the call is then
                // a no-op.
                if ((m_aEventSinkHelpers != null))
                {
                    // count is read before any removal; below, it tells whether the removed sink
                    // was the only one left.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((index < count))
                    {
                        // Linear search that stops at the first sink whose delegate equals
                        // handler. Delegate.Equals compares target and method, so an equivalent
                        // delegate built anew still matches, and a handler added twice needs two
                        // removes.
                        do
                        {
                            _IBTBUSApiEvents_SinkHelper sinkHelper = ((_IBTBUSApiEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                            // The null check skips sinks created by add_OnActiveSyncState, whose
                            // m_OnResponseDelegate was never set.
                            if (((sinkHelper.m_OnResponseDelegate != null) 
                                        && sinkHelper.m_OnResponseDelegate.Equals(handler)))
                            {
                                // The sink leaves the list before Unadvise, so if Unadvise throws
                                // the list no longer holds it.
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Example: with two sinks, removing one sees count 2, so the loop
                                // stops and the connection point stays for the other. Removing
                                // that one later sees count 1, and the release below runs.
                                if ((count > 1))
                                {
                                    break;
                                }
                                // Drops the runtime callable wrapper's reference and clears both
                                // fields, so the next add_ runs Init again and remove_ does
                                // nothing until then.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            // Without a match the search moves on; if nothing matches, the list
                            // and connection point stay unchanged.
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        // Add a new _IBTBUSApiEvents event sink.
        public void add_OnActiveSyncState(_IBTBUSApiEvents_OnActiveSyncStateEventHandler handler)
        {
            // Same steps as add_OnResponse, but it fills m_OnActiveSyncStateDelegate. Sinks from
            // both add methods share this provider's list and connection point.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IBTBUSApiEvents_SinkHelper _IBTBUSApiEventsHelper;
                _IBTBUSApiEventsHelper = new _IBTBUSApiEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(_IBTBUSApiEventsHelper, out cookie);
                _IBTBUSApiEventsHelper.m_dwCookie = cookie;
                _IBTBUSApiEventsHelper.m_OnActiveSyncStateDelegate = handler;
                m_aEventSinkHelpers.Add(_IBTBUSApiEventsHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        // Remove an existing _IBTBUSApiEvents event sink.
        public void remove_OnActiveSyncState(_IBTBUSApiEvents_OnActiveSyncStateEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((index < count))
                    {
                        do
                        {
                            _IBTBUSApiEvents_SinkHelper sinkHelper = ((_IBTBUSApiEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                            // Sinks created by add_OnResponse have this delegate null and are
                            // skipped.
                            if (((sinkHelper.m_OnActiveSyncStateDelegate != null) 
                                        && sinkHelper.m_OnActiveSyncStateDelegate.Equals(handler)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // count includes sinks of both events. Removing the last
                                // OnActiveSyncState handler therefore keeps the connection point
                                // while any OnResponse sink remains.
                                if ((count > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        // Constructor
        public _IBTBUSApiEvents_EventProvider(object pConnectionPointContainer)
        {
            // The cast throws InvalidCastException if the object does not expose
            // IConnectionPointContainer. No connection point is looked up until the first add.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(pConnectionPointContainer));
        }

        // Implement the IDispose interface to cleanup the connection point when the user is done.
        public void Dispose()
        {
            // Runs Finalize through reflection; the invoke dispatches virtually, so an override on
            // this class is what runs. SuppressFinalize then stops the garbage collector from
            // finalizing the object again.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Sink for the HCRP event interface with a single event. StateChange passes its five arguments
    /// unchanged to the delegate; with none set, the call is dropped.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IBTHCRPApiEvents_SinkHelper : _IBTHCRPApiEvents
    {

        // Event Handlers
        public _IBTHCRPApiEvents_StateChangeEventHandler m_StateChangeDelegate;

        /// <summary>
        /// Cookie from Advise, handed back to Unadvise by remove_StateChange.
        /// </summary>
        public int m_dwCookie;

        public void StateChange(object refHDPHCRP, object refDevAddress, object refSPP, object refHDP, uint wError) 
        {
            if ((m_StateChangeDelegate != null))
            {
                m_StateChangeDelegate(refHDPHCRP, refDevAddress, refSPP, refHDP, wError);
                return;
            }
        }

        // Constructor

        internal _IBTHCRPApiEvents_SinkHelper()
        {
            // The provider assigns the cookie and the handler after Advise returns.
            m_dwCookie = 0;
            m_StateChangeDelegate = null;
        }
    }

    // Class implementing the SafeEvents interface for Outgoing COM events
    internal sealed partial class _IBTHCRPApiEvents_EventProvider : _IBTHCRPApiEvents_Event, System.IDisposable
    {

        // The IConnectionPointContainer associated with the source object.
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        // List of event sink helpers.
        private System.Collections.ArrayList m_aEventSinkHelpers;

        // The IConnectionPoint associated with the source interface.
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        // Initialize an instance of the _IBTHCRPApiEvents_EventProvider class.
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // Interface ID of the HCRP event source, looked up by FindConnectionPoint; it must
            // match that interface exactly.
            System.Guid tmpGuid = new System.Guid(new byte[] {
                        179,
                        107,
                        92,
                        25,
                        236,
                        137,
                        212,
                        73,
                        144,
                        61,
                        154,
                        188,
                        60,
                        245,
                        164,
                        160});
            // Init runs only while m_ConnectionPoint is null; each run replaces the sink list with
            // an empty one.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out pCP);
            m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        // Add a new _IBTHCRPApiEvents event sink.
        public void add_StateChange(_IBTHCRPApiEvents_StateChangeEventHandler handler)
        {
            // Serializes add and remove on this provider, as in the bus provider.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IBTHCRPApiEvents_SinkHelper _IBTHCRPApiEventsHelper;
                // A separate sink per call; advising the same handler twice yields two callbacks
                // per event.
                _IBTHCRPApiEventsHelper = new _IBTHCRPApiEvents_SinkHelper();
                int cookie;
                // The cookie is stored before the sink joins the list; if Advise throws, nothing
                // is recorded.
                m_ConnectionPoint.Advise(_IBTHCRPApiEventsHelper, out cookie);
                _IBTHCRPApiEventsHelper.m_dwCookie = cookie;
                _IBTHCRPApiEventsHelper.m_StateChangeDelegate = handler;
                m_aEventSinkHelpers.Add(_IBTHCRPApiEventsHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        // Remove an existing _IBTHCRPApiEvents event sink.
        public void remove_StateChange(_IBTHCRPApiEvents_StateChangeEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // No-op when nothing is registered or after the last removal cleared the list.
                if ((m_aEventSinkHelpers != null))
                {
                    // The count before removal decides whether this was the last sink.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((index < count))
                    {
                        do
                        {
                            _IBTHCRPApiEvents_SinkHelper sinkHelper = ((_IBTHCRPApiEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                            // Only the first equal delegate is removed; later duplicates stay
                            // advised.
                            if (((sinkHelper.m_StateChangeDelegate != null) 
                                        && sinkHelper.m_StateChangeDelegate.Equals(handler)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // With count above 1, other sinks remain and the connection point
                                // is kept. At count 1 the list is now empty, so the wrapper is
                                // released and both fields are cleared, and the next add calls
                                // Init again.
                                if ((count > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        // Constructor
        public _IBTHCRPApiEvents_EventProvider(object pConnectionPointContainer)
        {
            // Holds the container for Init; the cast fails at once if the object lacks
            // IConnectionPointContainer.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(pConnectionPointContainer));
        }

        // Implement the IDispose interface to cleanup the connection point when the user is done.
        public void Dispose()
        {
            // Invokes Finalize by reflection with virtual dispatch, then suppresses the
            // collector's own finalization so it does not run a second time.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Sink for the MAP event interface, with three events. Each instance built by the provider
    /// carries one non-null delegate, so the other two methods return without effect for that
    /// instance.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IBTMAPApiEvents_SinkHelper : _IBTMAPApiEvents
    {

        // Event Handlers
        public _IBTMAPApiEvents_StateChangeEventHandler m_StateChangeDelegate;

        /// <summary>
        /// Set only by add_MessageStatusNotify.
        /// </summary>
        public _IBTMAPApiEvents_MessageStatusNotifyEventHandler m_MessageStatusNotifyDelegate;

        /// <summary>
        /// Set only by add_ReadMessageComplete.
        /// </summary>
        public _IBTMAPApiEvents_ReadMessageCompleteEventHandler m_ReadMessageCompleteDelegate;

        /// <summary>
        /// Advise cookie; remove_ methods pass it to Unadvise to detach exactly this sink.
        /// </summary>
        public int m_dwCookie;

        public void StateChange(object refMAPClient, object refDevAddress, object refSPU, int State, int Error) 
        {
            if ((m_StateChangeDelegate != null))
            {
                m_StateChangeDelegate(refMAPClient, refDevAddress, refSPU, State, Error);
                return;
            }
        }

        /// <summary>
        /// Forwards the five notification values in their original order; dropped when no handler
        /// is set.
        /// </summary>
        public void MessageStatusNotify(int instanceID, int MASID, int NotificationStatus, int MsgHandle, string Type) 
        {
            if ((m_MessageStatusNotifyDelegate != null))
            {
                m_MessageStatusNotifyDelegate(instanceID, MASID, NotificationStatus, MsgHandle, Type);
                return;
            }
        }

        /// <summary>
        /// Forwards all seven values, strings included, unchanged; dropped when no handler is set.
        /// </summary>
        public void ReadMessageComplete(int instanceID, int ObexRspCode, string MapClientHandle, string Subject, string ReceptionStatus, string Datetime, int Size) 
        {
            if ((m_ReadMessageCompleteDelegate != null))
            {
                m_ReadMessageCompleteDelegate(instanceID, ObexRspCode, MapClientHandle, Subject, ReceptionStatus, Datetime, Size);
                return;
            }
        }

        // Constructor

        internal _IBTMAPApiEvents_SinkHelper()
        {
            // The provider sets the cookie and one of the three delegates right after Advise.
            m_dwCookie = 0;
            m_StateChangeDelegate = null;
            m_MessageStatusNotifyDelegate = null;
            m_ReadMessageCompleteDelegate = null;
        }
    }

    // Class implementing the SafeEvents interface for Outgoing COM events
    internal sealed partial class _IBTMAPApiEvents_EventProvider : _IBTMAPApiEvents_Event, System.IDisposable
    {

        // The IConnectionPointContainer associated with the source object.
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        // List of event sink helpers.
        private System.Collections.ArrayList m_aEventSinkHelpers;

        // The IConnectionPoint associated with the source interface.
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        // Initialize an instance of the _IBTMAPApiEvents_EventProvider class.
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // Interface ID of the MAP event source; FindConnectionPoint needs it byte for byte.
            System.Guid tmpGuid = new System.Guid(new byte[] {
                        23,
                        8,
                        232,
                        117,
                        206,
                        15,
                        239,
                        70,
                        167,
                        73,
                        101,
                        91,
                        60,
                        192,
                        22,
                        154});
            // On success the connection point is stored and an empty sink list is started; the
            // three event kinds share both.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out pCP);
            m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        // Add a new _IBTMAPApiEvents event sink.
        public void add_StateChange(_IBTMAPApiEvents_StateChangeEventHandler handler)
        {
            // Locks the provider while it lazily initializes, advises and records the new sink.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IBTMAPApiEvents_SinkHelper _IBTMAPApiEventsHelper;
                _IBTMAPApiEventsHelper = new _IBTMAPApiEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(_IBTMAPApiEventsHelper, out cookie);
                _IBTMAPApiEventsHelper.m_dwCookie = cookie;
                _IBTMAPApiEventsHelper.m_StateChangeDelegate = handler;
                // The sink is kept so that remove_StateChange can find it through
                // m_StateChangeDelegate.
                m_aEventSinkHelpers.Add(_IBTMAPApiEventsHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        // Remove an existing _IBTMAPApiEvents event sink.
        public void remove_StateChange(_IBTMAPApiEvents_StateChangeEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // Nothing to remove before the first add or after everything was released.
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((index < count))
                    {
                        do
                        {
                            _IBTMAPApiEvents_SinkHelper sinkHelper = ((_IBTMAPApiEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                            // Sinks for MessageStatusNotify or ReadMessageComplete have this
                            // delegate null and are passed over.
                            if (((sinkHelper.m_StateChangeDelegate != null) 
                                        && sinkHelper.m_StateChangeDelegate.Equals(handler)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // count covers sinks of all three events. Example: one StateChange
                                // sink and one ReadMessageComplete sink give count 2, so removing
                                // the StateChange handler keeps the connection point.
                                if ((count > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        // Add a new _IBTMAPApiEvents event sink.
        public void add_MessageStatusNotify(_IBTMAPApiEvents_MessageStatusNotifyEventHandler handler)
        {
            // Same pattern as add_StateChange, but the handler goes into
            // m_MessageStatusNotifyDelegate.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IBTMAPApiEvents_SinkHelper _IBTMAPApiEventsHelper;
                _IBTMAPApiEventsHelper = new _IBTMAPApiEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(_IBTMAPApiEventsHelper, out cookie);
                _IBTMAPApiEventsHelper.m_dwCookie = cookie;
                // Set after Advise, so an event arriving before this line is ignored by this sink.
                _IBTMAPApiEventsHelper.m_MessageStatusNotifyDelegate = handler;
                m_aEventSinkHelpers.Add(_IBTMAPApiEventsHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        // Remove an existing _IBTMAPApiEvents event sink.
        public void remove_MessageStatusNotify(_IBTMAPApiEvents_MessageStatusNotifyEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // No-op while the list is null.
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((index < count))
                    {
                        do
                        {
                            _IBTMAPApiEvents_SinkHelper sinkHelper = ((_IBTMAPApiEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                            // Matches only sinks made by add_MessageStatusNotify, and only the
                            // first equal one.
                            if (((sinkHelper.m_MessageStatusNotifyDelegate != null) 
                                        && sinkHelper.m_MessageStatusNotifyDelegate.Equals(handler)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // The connection point is released only when the removed sink was
                                // the sole entry of any kind.
                                if ((count > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        // Add a new _IBTMAPApiEvents event sink.
        public void add_ReadMessageComplete(_IBTMAPApiEvents_ReadMessageCompleteEventHandler handler)
        {
            // Same pattern again, filling m_ReadMessageCompleteDelegate.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint == null))
                {
                    Init();
                }
                _IBTMAPApiEvents_SinkHelper _IBTMAPApiEventsHelper;
                _IBTMAPApiEventsHelper = new _IBTMAPApiEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(_IBTMAPApiEventsHelper, out cookie);
                _IBTMAPApiEventsHelper.m_dwCookie = cookie;
                // Only this delegate is set; the sink's other two methods do nothing.
                _IBTMAPApiEventsHelper.m_ReadMessageCompleteDelegate = handler;
                m_aEventSinkHelpers.Add(_IBTMAPApiEventsHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        // Remove an existing _IBTMAPApiEvents event sink.
        public void remove_ReadMessageComplete(_IBTMAPApiEvents_ReadMessageCompleteEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // No-op while the list is null.
                if ((m_aEventSinkHelpers != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if ((index < count))
                    {
                        do
                        {
                            _IBTMAPApiEvents_SinkHelper sinkHelper = ((_IBTMAPApiEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                            // Skips sinks for the other two events and stops at the first equal
                            // handler.
                            if (((sinkHelper.m_ReadMessageCompleteDelegate != null) 
                                        && sinkHelper.m_ReadMessageCompleteDelegate.Equals(handler)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Keeps the connection point while other sinks remain; otherwise
                                // it is released and both fields are cleared, so a later add
                                // re-runs Init.
                                if ((count > 1))
                                {
                                    break;
                                }
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        // Constructor
        public _IBTMAPApiEvents_EventProvider(object pConnectionPointContainer)
        {
            // Stores the container for the lazy Init; an object without IConnectionPointContainer
            // makes the cast throw.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(pConnectionPointContainer));
        }

        // Implement the IDispose interface to cleanup the connection point when the user is done.
        public void Dispose()
        {
            // Runs Finalize by reflection with virtual dispatch, then suppresses the collector's
            // own finalization so it does not repeat.
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Sink for the headset event interface, with fifteen events. Each method checks its own
    /// delegate and forwards the call, so any mix of handlers may be set and the rest are ignored.
    /// Several methods answer the COM caller through ref parameters that the delegate fills as out.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IBtwHeadsetIfEvents_SinkHelper : _IBtwHeadsetIfEvents
    {

        // Event Handlers
        public _IBtwHeadsetIfEvents_AcceptPhoneEventHandler m_AcceptPhoneDelegate;

        public _IBtwHeadsetIfEvents_SetAudioRoutingEventHandler m_SetAudioRoutingDelegate;

        public _IBtwHeadsetIfEvents_CallEventHandler m_CallDelegate;

        public _IBtwHeadsetIfEvents_DisconnectAllCallsEventHandler m_DisconnectAllCallsDelegate;

        public _IBtwHeadsetIfEvents_SendDTMFEventHandler m_SendDTMFDelegate;

        public _IBtwHeadsetIfEvents_SetCallHoldEventHandler m_SetCallHoldDelegate;

        public _IBtwHeadsetIfEvents_GetSubscriberNumberEventHandler m_GetSubscriberNumberDelegate;

        public _IBtwHeadsetIfEvents_GetNetStatusEventHandler m_GetNetStatusDelegate;

        public _IBtwHeadsetIfEvents_HeadsetConnectionStateChangedEventHandler m_HeadsetConnectionStateChangedDelegate;

        public _IBtwHeadsetIfEvents_GetCurrentCallsEventHandler m_GetCurrentCallsDelegate;

        public _IBtwHeadsetIfEvents_GetNetworkOperatorEventHandler m_GetNetworkOperatorDelegate;

        public _IBtwHeadsetIfEvents_GetPhoneBookCountEventHandler m_GetPhoneBookCountDelegate;

        public _IBtwHeadsetIfEvents_GetPhoneBookContactsEventHandler m_GetPhoneBookContactsDelegate;

        public _IBtwHeadsetIfEvents_GetPhoneBookSpeedDialsEventHandler m_GetPhoneBookSpeedDialsDelegate;

        public _IBtwHeadsetIfEvents_GetPhoneBookLogsEventHandler m_GetPhoneBookLogsDelegate;

        /// <summary>
        /// Cookie from IConnectionPoint.Advise, kept for a later Unadvise of this sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Forwards with no arguments; nothing happens without a handler.
        /// </summary>
        public void AcceptPhone() 
        {
            if ((this.m_AcceptPhoneDelegate != null))
            {
                this.m_AcceptPhoneDelegate();
                return;
            }
        }

        public void SetAudioRouting(int rounting) 
        {
            if ((this.m_SetAudioRoutingDelegate != null))
            {
                this.m_SetAudioRoutingDelegate(rounting);
                return;
            }
        }

        public void Call(string phoneNumber) 
        {
            if ((this.m_CallDelegate != null))
            {
                this.m_CallDelegate(phoneNumber);
                return;
            }
        }

        public void DisconnectAllCalls() 
        {
            if ((this.m_DisconnectAllCallsDelegate != null))
            {
                this.m_DisconnectAllCallsDelegate();
                return;
            }
        }

        public void SendDTMF(int DTMFCode) 
        {
            if ((this.m_SendDTMFDelegate != null))
            {
                this.m_SendDTMFDelegate(DTMFCode);
                return;
            }
        }

        public void SetCallHold(int callHold) 
        {
            if ((this.m_SetCallHoldDelegate != null))
            {
                this.m_SetCallHoldDelegate(callHold);
                return;
            }
        }

        /// <summary>
        /// The COM ref string is bound to the delegate's out parameter, so the handler must assign
        /// it and its value returns to the caller. Without a handler, subNumber keeps whatever the
        /// caller passed in.
        /// </summary>
        public void GetSubscriberNumber(ref string subNumber) 
        {
            if ((this.m_GetSubscriberNumberDelegate != null))
            {
                this.m_GetSubscriberNumberDelegate(out subNumber);
                return;
            }
        }

        /// <summary>
        /// Same ref-to-out binding for an int; without a handler netStatus is returned unchanged.
        /// </summary>
        public void GetNetStatus(ref int netStatus) 
        {
            if ((this.m_GetNetStatusDelegate != null))
            {
                this.m_GetNetStatusDelegate(out netStatus);
                return;
            }
        }

        public void HeadsetConnectionStateChanged(int status) 
        {
            if ((this.m_HeadsetConnectionStateChangedDelegate != null))
            {
                this.m_HeadsetConnectionStateChangedDelegate(status);
                return;
            }
        }

        /// <summary>
        /// The handler writes curCallList through the out parameter; with no handler the incoming
        /// value goes back as is.
        /// </summary>
        public void GetCurrentCalls(ref int curCallList) 
        {
            if ((this.m_GetCurrentCallsDelegate != null))
            {
                this.m_GetCurrentCallsDelegate(out curCallList);
                return;
            }
        }

        public void GetNetworkOperator(ref string PLMN) 
        {
            if ((this.m_GetNetworkOperatorDelegate != null))
            {
                this.m_GetNetworkOperatorDelegate(out PLMN);
                return;
            }
        }

        /// <summary>
        /// pb is passed in by value, and only Count flows back through the out parameter.
        /// </summary>
        public void GetPhoneBookCount(int pb, ref int Count) 
        {
            if ((this.m_GetPhoneBookCountDelegate != null))
            {
                this.m_GetPhoneBookCountDelegate(pb, out Count);
                return;
            }
        }

        /// <summary>
        /// startFinish is write-only for the handler, because the out parameter cannot read the
        /// caller's incoming value.
        /// </summary>
        public void GetPhoneBookContacts(ref int startFinish) 
        {
            if ((this.m_GetPhoneBookContactsDelegate != null))
            {
                this.m_GetPhoneBookContactsDelegate(out startFinish);
                return;
            }
        }

        public void GetPhoneBookSpeedDials(ref int startFinish) 
        {
            if ((this.m_GetPhoneBookSpeedDialsDelegate != null))
            {
                this.m_GetPhoneBookSpeedDialsDelegate(out startFinish);
                return;
            }
        }

        /// <summary>
        /// logTypes goes in by value, and logCount is filled by the handler through out.
        /// </summary>
        public void GetPhoneBookLogs(int logTypes, ref int logCount) 
        {
            if ((this.m_GetPhoneBookLogsDelegate != null))
            {
                this.m_GetPhoneBookLogsDelegate(logTypes, out logCount);
                return;
            }
        }

        // Constructor

        internal _IBtwHeadsetIfEvents_SinkHelper()
        {
            // Starts with cookie 0 and every delegate null, so every event is ignored until a
            // handler is assigned.
            this.m_dwCookie = 0;
            this.m_AcceptPhoneDelegate = null;
            this.m_SetAudioRoutingDelegate = null;
            this.m_CallDelegate = null;
            this.m_DisconnectAllCallsDelegate = null;
            this.m_SendDTMFDelegate = null;
            this.m_SetCallHoldDelegate = null;
            this.m_GetSubscriberNumberDelegate = null;
            this.m_GetNetStatusDelegate = null;
            this.m_HeadsetConnectionStateChangedDelegate = null;
            this.m_GetCurrentCallsDelegate = null;
            this.m_GetNetworkOperatorDelegate = null;
            this.m_GetPhoneBookCountDelegate = null;
            this.m_GetPhoneBookContactsDelegate = null;
            this.m_GetPhoneBookSpeedDialsDelegate = null;
            this.m_GetPhoneBookLogsDelegate = null;
        }
    }
}
