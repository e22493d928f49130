/*
 * Four COM event-provider classes each get a finalizer that removes their event subscriptions when
 * the garbage collector reclaims the provider. Each finalizer holds a lock on the provider while
 * it walks the provider's list of sink helpers. It passes every helper's cookie to Unadvise on the
 * shared connection point, and only then releases that connection point's runtime callable
 * wrapper. Exceptions are swallowed, and the finally block releases the lock on every path.
 */
namespace BTSTACKSERVERLib {
    
    internal sealed partial class _IBTBUSApiEvents_EventProvider
    {

        // Finalizer: unadvise every event sink helper and release the connection point.
        ~_IBTBUSApiEvents_EventProvider()
        {
            // The lock on the provider instance serializes this teardown with any other code that
            // locks the same instance while it touches the sink list or the connection point.
            System.Threading.Monitor.Enter(this);
            // Any exception from the cast, Unadvise or ReleaseComObject is caught and dropped, so
            // none leaves the finalizer; an unhandled exception there would end the process.
            try
            {
                if ((m_ConnectionPoint != null))
                {
                    // The count is read once, so the loop covers only the helpers present now.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    // The guard makes the do-while safe for an empty list: with 0 helpers nothing
                    // is unadvised, and with 3 helpers indexes 0, 1 and 2 are visited.
                    if ((index < count))
                    {
                        do
                        {
                            _IBTBUSApiEvents_SinkHelper sinkHelper = ((_IBTBUSApiEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                            // Each cookie identifies one earlier advise on this connection point,
                            // and Unadvise must come before the release below.
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                    // ReleaseComObject drops the wrapper's reference to the COM connection point
                    // once every sink is unadvised.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // Exit is in finally, so the lock is released even when Unadvise or the cast
                // throws.
                System.Threading.Monitor.Exit(this);
            }
        }
    }
    
    internal sealed partial class _IBTHCRPApiEvents_EventProvider
    {

        // Finalizer: unadvise every event sink helper and release the connection point.
        ~_IBTHCRPApiEvents_EventProvider()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    // This uses the same guarded loop as the bus provider, so an empty helper list
                    // skips straight to the release.
                    if ((index < count))
                    {
                        do
                        {
                            _IBTHCRPApiEvents_SinkHelper sinkHelper = ((_IBTHCRPApiEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                    // The release comes after the loop, because the connection point cannot be
                    // called once its wrapper is released.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
    
    internal sealed partial class _IBTMAPApiEvents_EventProvider
    {

        // Finalizer: unadvise every event sink helper and release the connection point.
        ~_IBTMAPApiEvents_EventProvider()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((m_ConnectionPoint != null))
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    // An empty list skips the loop, as in the providers above.
                    if ((index < count))
                    {
                        do
                        {
                            _IBTMAPApiEvents_SinkHelper sinkHelper = ((_IBTMAPApiEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            index = (index + 1);
                        }
                        while ((index < count));
                    }
                    // The release follows the unadvise loop for the same ordering reason as above.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
    
    internal sealed partial class _IBtwHeadsetIfEvents_EventProvider
    {
        
        /// <summary>
        ///Finalizer for the _IBtwHeadsetIfEvents_EventProvider: unadvises every sink and
        ///releases the connection point
        ///</summary>
        ~_IBtwHeadsetIfEvents_EventProvider()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint != null))
                {
                    int cEventSinks = this.m_aEventSinkHelpers.Count;
                    // This plain for loop does the same work as the guarded do-while loops above.
                    for (int i = 0; (i < cEventSinks); i = (i + 1))
                    {
                        _IBtwHeadsetIfEvents_SinkHelper oSink = ((_IBtwHeadsetIfEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        this.m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                    }
                    // The connection point is released only after all cookies have been unadvised.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
