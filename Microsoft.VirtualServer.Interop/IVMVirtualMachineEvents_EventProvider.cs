/*
 * Bridges COM connection-point events from a virtual machine object to .NET delegates, with one
 * add/remove method pair for each of six events. The constructor only stores the connection-point
 * container. The first add looks up the connection point, and each add then advises a fresh sink
 * that carries one delegate and its cookie, kept in a list. Removing a delegate unadvises the
 * first sink whose field for that event equals it, and removing the last sink releases the
 * connection point so the next add looks it up again. Adds, removes and the finalizer all lock on
 * the instance.
 */
namespace Microsoft.VirtualServer.Interop
{
    #region IVMVirtualMachineEvents_EventProvider

    using System;
    using System.Collections;
    using System.Reflection;
    using System.Threading;
    using System.Runtime.InteropServices;

    /// <summary>
    ///    IVMVirtualMachineEvents_EventProvider - delegate based class to manage IVMVirtualMachine events.
    /// </summary>
    internal sealed partial class IVMVirtualMachineEvents_EventProvider : IVMVirtualMachineEvents_Event, IDisposable
    {
        #region IVMVirtualMachineEvents_EventProvider

        // connection point container object
        UCOMIConnectionPointContainer m_ConnectionPointContainer;

        // Collection of helper - one object per connection point.
        ArrayList m_aEventSinkHelpers;

        // Connection point to the control implementing the delegates.
        UCOMIConnectionPoint m_ConnectionPoint;

        /// <summary>
        ///    Identifies the connection point and creates arraylist to keep track of event sinks.
        /// </summary>
        private void Init()
        {
            // The interface ID of the event interface whose connection point is requested from the
            // container.
            Guid iid = typeof(IVMVirtualMachineEvents).GUID;
            // FindConnectionPoint writes straight into the field, so from here on
            // m_ConnectionPoint is non-null and later adds skip Init; if the call throws,
            // m_aEventSinkHelpers stays null.
            m_ConnectionPointContainer.FindConnectionPoint(ref iid, out m_ConnectionPoint);
            // A new list is made only when Init runs, which happens only while the connection
            // point is null.
            m_aEventSinkHelpers = new ArrayList();
        }

        //-- generated event registration methods based on delegates.

        public void add_OnConfigurationChanged(IVMVirtualMachineEvents_OnConfigurationChangedEventHandler h)
        {
            // Locking on the instance keeps two threads from both running Init or changing the
            // sink list at the same time.
            Monitor.Enter(this);
            try
            {
                // The lookup is lazy: it runs on the first add, and again after a removal has
                // released the connection point.
                if (m_ConnectionPoint == null) Init();
                // Every add gets its own sink and its own Advise, even for a delegate already
                // added, so adding h twice leaves two sinks in the list.
                IVMVirtualMachineEvents_SinkHelper eventSink = new IVMVirtualMachineEvents_SinkHelper();
                // Advise runs before the sink is stored; if it throws, nothing is added to the
                // list.
                // The cookie must be kept because Unadvise needs it to detach exactly this sink.
                m_ConnectionPoint.Advise(eventSink, out eventSink.m_dwCookie);
                // Only this event's field is set, and the other delegate fields stay unset; that
                // is how the remove methods tell sinks for different events apart.
                eventSink.m_OnConfigurationChangedDelegate = h;
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally
            {
                // Runs in finally, so an exception from Init or Advise does not leave the instance
                // locked.
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Finds the first sink whose OnConfigurationChanged delegate equals h, unadvises it with
        /// its cookie and drops it; a handler that was never added matches nothing, and the call
        /// returns with no change.
        /// </summary>
        public void remove_OnConfigurationChanged(IVMVirtualMachineEvents_OnConfigurationChangedEventHandler h)
        {
            Monitor.Enter(this);
            try
            {
                // If no handler was ever added, the list is still null and nothing is removed.
                int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                // count is read once and not refreshed after RemoveAt; the loop stops at the first
                // match, so it never indexes past the shortened list.
                for (int index = 0; index < count; index++)
                {
                    IVMVirtualMachineEvents_SinkHelper eventSink = (IVMVirtualMachineEvents_SinkHelper)m_aEventSinkHelpers[index];
                    // The null check passes over sinks made for other events; delegate Equals
                    // compares target and method, so a new delegate instance for the same method
                    // and target also matches.
                    if ((eventSink.m_OnConfigurationChangedDelegate != null) && (eventSink.m_OnConfigurationChangedDelegate.Equals(h)))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // The cookie from Advise names exactly this sink's connection, so the
                        // other sinks keep receiving events.
                        m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                        // count is the length before RemoveAt, so 1 means the removed sink was the
                        // last one; with two sinks, count is 2 and the connection point stays for
                        // the remaining sink.
                        if (count == 1) // last one
                        {
                            // With no sinks left, the wrapper for the connection point is released
                            // and both fields are nulled. That restores the state before the first
                            // add, so the next add calls Init again.
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Advises a new sink that carries only the heartbeat-stopped delegate, looking up the
        /// connection point first if none is held.
        /// </summary>
        public void add_OnHeartbeatStopped(IVMVirtualMachineEvents_OnHeartbeatStoppedEventHandler h)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) Init();
                IVMVirtualMachineEvents_SinkHelper eventSink = new IVMVirtualMachineEvents_SinkHelper();
                // The cookie written here is the value remove_OnHeartbeatStopped later passes to
                // Unadvise.
                m_ConnectionPoint.Advise(eventSink, out eventSink.m_dwCookie);
                eventSink.m_OnHeartbeatStoppedDelegate = h;
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches the first sink whose heartbeat-stopped delegate equals h; sinks for other
        /// events are passed over because their field for this event is null.
        /// </summary>
        public void remove_OnHeartbeatStopped(IVMVirtualMachineEvents_OnHeartbeatStoppedEventHandler h)
        {
            Monitor.Enter(this);
            try
            {
                // Does nothing if called before any handler was added, since the list is still null.
                int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    IVMVirtualMachineEvents_SinkHelper eventSink = (IVMVirtualMachineEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if ((eventSink.m_OnHeartbeatStoppedDelegate != null) && (eventSink.m_OnHeartbeatStoppedDelegate.Equals(h)))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                        // Example: add a heartbeat handler and a state-change handler, then remove
                        // the heartbeat one; count is 2, so the connection point stays for the
                        // state-change sink.
                        if (count == 1) // last one
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as the other adds, storing the handler in the triple-fault field; every
        /// event's sinks are advised on the one shared connection point.
        /// </summary>
        public void add_OnTripleFault(IVMVirtualMachineEvents_OnTripleFaultEventHandler h)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) Init();
                IVMVirtualMachineEvents_SinkHelper eventSink = new IVMVirtualMachineEvents_SinkHelper();
                m_ConnectionPoint.Advise(eventSink, out eventSink.m_dwCookie);
                eventSink.m_OnTripleFaultDelegate = h;
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes at most one sink per call: if h was added three times, three calls are needed
        /// before all its sinks are unadvised.
        /// </summary>
        public void remove_OnTripleFault(IVMVirtualMachineEvents_OnTripleFaultEventHandler h)
        {
            Monitor.Enter(this);
            try
            {
                // The list is null until the first add, so calling this first does nothing.
                int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    IVMVirtualMachineEvents_SinkHelper eventSink = (IVMVirtualMachineEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if ((eventSink.m_OnTripleFaultDelegate != null) && (eventSink.m_OnTripleFaultDelegate.Equals(h)))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                        // Example with a single triple-fault sink: count is 1, so the sink is
                        // removed and unadvised, then the connection point is released and both
                        // fields reset to null.
                        if (count == 1) // last one
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers a reset handler; the list may mix sinks for different events, and each sink
        /// keeps one delegate.
        /// </summary>
        public void add_OnReset(IVMVirtualMachineEvents_OnResetEventHandler h)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) Init();
                IVMVirtualMachineEvents_SinkHelper eventSink = new IVMVirtualMachineEvents_SinkHelper();
                m_ConnectionPoint.Advise(eventSink, out eventSink.m_dwCookie);
                eventSink.m_OnResetDelegate = h;
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unadvises and drops the first sink whose reset delegate equals h, releasing the
        /// connection point if that sink was the only one left.
        /// </summary>
        public void remove_OnReset(IVMVirtualMachineEvents_OnResetEventHandler h)
        {
            Monitor.Enter(this);
            try
            {
                // The list is null until the first add or after the last removal, and counts as empty.
                int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    // The ArrayList stores object, so each entry is cast back to the sink type to
                    // reach its delegate fields and cookie.
                    IVMVirtualMachineEvents_SinkHelper eventSink = (IVMVirtualMachineEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if ((eventSink.m_OnResetDelegate != null) && (eventSink.m_OnResetDelegate.Equals(h)))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                        if (count == 1) // last one
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }


        /// <summary>
        /// Registers an OnRequestShutdown handler through its own sink, so the connection point
        /// holds one advised sink per handler added, across all events.
        /// </summary>
        public void add_OnRequestShutdown(IVMVirtualMachineEvents_OnRequestShutdownEventHandler h)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) Init();
                IVMVirtualMachineEvents_SinkHelper eventSink = new IVMVirtualMachineEvents_SinkHelper();
                m_ConnectionPoint.Advise(eventSink, out eventSink.m_dwCookie);
                eventSink.m_OnRequestShutdownDelegate = h;
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Mirror of add_OnRequestShutdown: it matches on the request-shutdown field only and
        /// removes just the first match.
        /// </summary>
        public void remove_OnRequestShutdown(IVMVirtualMachineEvents_OnRequestShutdownEventHandler h)
        {
            Monitor.Enter(this);
            try
            {
                // Does nothing when no handler was ever added, because the list is still null.
                int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    IVMVirtualMachineEvents_SinkHelper eventSink = (IVMVirtualMachineEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if ((eventSink.m_OnRequestShutdownDelegate != null) && (eventSink.m_OnRequestShutdownDelegate.Equals(h)))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                        if (count == 1) // last one
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Registers an OnStateChange handler; the lock is held across Init and Advise, so a remove
        /// on another thread cannot release the connection point in between.
        /// </summary>
        public void add_OnStateChange(IVMVirtualMachineEvents_OnStateChangeEventHandler h)
        {
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) Init();
                IVMVirtualMachineEvents_SinkHelper eventSink = new IVMVirtualMachineEvents_SinkHelper();
                m_ConnectionPoint.Advise(eventSink, out eventSink.m_dwCookie);
                eventSink.m_OnStateChangeDelegate = h;
                m_aEventSinkHelpers.Add(eventSink);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Detaches one state-change sink equal to h; the loop ends at the first match, or after
        /// count entries with nothing changed.
        /// </summary>
        public void remove_OnStateChange(IVMVirtualMachineEvents_OnStateChangeEventHandler h)
        {
            Monitor.Enter(this);
            try
            {
                // The list is null until the first add, so a remove before it does nothing.
                int count = (m_aEventSinkHelpers == null) ? 0 : m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++)
                {
                    IVMVirtualMachineEvents_SinkHelper eventSink = (IVMVirtualMachineEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if ((eventSink.m_OnStateChangeDelegate != null) && (eventSink.m_OnStateChangeDelegate.Equals(h)))
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                        if (count == 1) // last one
                        {
                            Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only stores the container and makes no call on it, so the connection-point lookup waits
        /// for the first add.
        /// </summary>
        public IVMVirtualMachineEvents_EventProvider(object ConnectionPointContainer)
        {
            // The cast throws InvalidCastException here if the object does not implement
            // UCOMIConnectionPointContainer.
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)ConnectionPointContainer;
        }

        /// <summary>
        ///    Unadvises every sink still advised and releases the connection point.
        /// </summary>
        ~IVMVirtualMachineEvents_EventProvider()
        {
            // Takes the same lock as add and remove, so teardown cannot interleave with a
            // registration on another thread.
            Monitor.Enter(this);
            try
            {
                // A null connection point means no add has run, or the last remove already
                // released it, so there is nothing to undo.
                if (m_ConnectionPoint != null)
                {
                    // The list can be empty here when Init ran but the first Advise threw; the
                    // loop then does nothing and only the release below runs.
                    int count = m_aEventSinkHelpers.Count;
                    for (int index = 0; index < count; index++)
                    {
                        IVMVirtualMachineEvents_SinkHelper eventSink = (IVMVirtualMachineEvents_SinkHelper)m_aEventSinkHelpers[index];
                        // Each sink is detached with its own cookie; entries stay in the list
                        // because the whole list is dropped afterwards.
                        m_ConnectionPoint.Unadvise(eventSink.m_dwCookie);
                    }
                    // The Unadvise calls go through this connection point, so it is released only
                    // after the loop.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        ///    Disposes the connection point container object.
        /// </summary>
        public void Dispose()
        {
            // Reflection finds Object.Finalize, and invoking that virtual method dispatches to
            // this class's destructor, so the teardown runs now on the calling thread; any
            // exception from it arrives wrapped in TargetInvocationException.
            typeof(object).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            // With teardown done, the finalizer is suppressed so it does not run a second time; a
            // repeated Dispose finds the connection point null and changes nothing.
            GC.SuppressFinalize(this);
        }

        #endregion
    }

    #endregion
}
