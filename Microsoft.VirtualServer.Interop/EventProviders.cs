/*
 * Bridges COM connection-point events from the Virtual Server interop interfaces to .NET
 * delegates. For each events interface, a sink helper implements that interface and passes each
 * incoming call to the single delegate it holds for that method; if that delegate is null, the
 * call does nothing. An event provider wraps an object that must implement
 * UCOMIConnectionPointContainer. On the first handler added, it looks up the matching connection
 * point; it then advises one new sink helper per handler and keeps the helpers in a list so it can
 * unadvise them by cookie. Removing the last helper, Dispose or finalization unadvises and
 * releases the connection point, and a later add starts over.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.VirtualServer.Interop
{

    //
    // Events interface IVMDVDDriveEvents
    //

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IVMDVDDriveEvents_SinkHelper : IVMDVDDriveEvents
    {
        /// <summary>
        /// The provider's add accessors set exactly one of these two delegates on each helper and
        /// leave the other null. The helper still receives both kinds of COM call, but it silently
        /// drops the kind it has no delegate for.
        /// </summary>
        public IVMDVDDriveEvents_OnMediaEjectEventHandler m_OnMediaEjectDelegate;
        public IVMDVDDriveEvents_OnMediaInsertEventHandler m_OnMediaInsertDelegate;
        /// <summary>
        /// Cookie that the connection point returns from Advise and that Unadvise must be given to
        /// detach this helper. It stays 0 until the provider advises the helper.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Called by the connection point when it raises this event. It passes the media string
        /// through unchanged to the attached delegate, if there is one.
        /// </summary>
        public void OnMediaEject(string media)
        {
            if (null != m_OnMediaEjectDelegate)
            {
                m_OnMediaEjectDelegate(media);
            }
            return;
        }

        /// <summary>
        /// Works like OnMediaEject. A helper created by the OnMediaEject add accessor has no insert
        /// delegate, so for it this call is a no-op.
        /// </summary>
        public void OnMediaInsert(string media)
        {
            if (null != m_OnMediaInsertDelegate)
            {
                m_OnMediaInsertDelegate(media);
            }
            return;
        }

        /// <summary>
        /// Internal, so only this assembly creates helpers; in the code shown, the provider's add
        /// accessors do so. All delegates start null and the cookie starts at 0.
        /// </summary>
        internal IVMDVDDriveEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnMediaEjectDelegate = null;
            m_OnMediaInsertDelegate = null;
        }

    }

    internal sealed partial class IVMDVDDriveEvents_EventProvider : IVMDVDDriveEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor. Only Init reads it, and only to look up the connection
        /// point for the events interface.
        /// </summary>
        UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds every advised helper, for all events of the interface, in the order they were
        /// added. It is null before the first add and after the last remove, and it is non-null
        /// exactly when m_ConnectionPoint is non-null.
        /// </summary>
        ArrayList m_aEventSinkHelpers;
        UCOMIConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            // typeof(...).GUID yields the interface's own GUID, so the lookup asks the container
            // for the connection point of this exact events interface.
            Guid iid = typeof(IVMDVDDriveEvents).GUID;
            m_ConnectionPointContainer.FindConnectionPoint(ref iid, out m_ConnectionPoint);
            // A fresh list is created every time, so after the provider tears down on the last
            // remove, the next add begins with an empty list.
            m_aEventSinkHelpers = new ArrayList();
            return;
        }

        public event IVMDVDDriveEvents_OnMediaEjectEventHandler OnMediaEject
        {
            add
            {
                lock (this)
                {
                    // Lazy setup. The first add, or the first add after a full teardown, finds the
                    // connection point; later adds reuse it.
                    if (null == m_ConnectionPoint) Init();
                    IVMDVDDriveEvents_SinkHelper helper = new IVMDVDDriveEvents_SinkHelper();
                    // One Advise per handler: adding three handlers registers three separate
                    // sinks, and the connection point calls each of them. The cookie goes straight
                    // into the helper so the remove accessor can unadvise that one sink later.
                    m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                    helper.m_OnMediaEjectDelegate = value;
                    // The list keeps the helper reachable from managed code and is the only place
                    // the remove accessor and the finalizer can find its cookie.
                    m_aEventSinkHelpers.Add(helper);
                }
                return;
            }
            remove
            {
                lock (this)
                {
                    // count is read once, before any removal. A null list gives 0, so removing a
                    // handler that was never added, or removing after teardown, does nothing.
                    int count = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index < count)
                    {
                        do
                        {
                            IVMDVDDriveEvents_SinkHelper sinkHelper = (IVMDVDDriveEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Delegate equality compares target and method, so a handler added
                            // twice sits in two helpers, is called twice per event, and needs two
                            // removes. The loop stops at the first match.
                            if (null != sinkHelper.m_OnMediaEjectDelegate && sinkHelper.m_OnMediaEjectDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Since count predates RemoveAt, 1 < count means other helpers
                                // remain. Example: with helpers for two handlers, removing one
                                // gives count 2, so the code breaks and the connection point
                                // stays. With one helper, count is 1 and teardown follows.
                                if (1 < count) break;
                                // Drops the runtime-callable wrapper's reference to the connection
                                // point, now that no sink is advised on it.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                // Nulling both fields together keeps them in step, so the next add
                                // calls Init and the finalizer sees no work to do.
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
                return;
            }
        }

        public event IVMDVDDriveEvents_OnMediaInsertEventHandler OnMediaInsert
        {
            add
            {
                lock (this)
                {
                    if (null == m_ConnectionPoint) Init();
                    IVMDVDDriveEvents_SinkHelper helper = new IVMDVDDriveEvents_SinkHelper();
                    m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                    helper.m_OnMediaInsertDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                return;
            }
            remove
            {
                lock (this)
                {
                    int count = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index < count)
                    {
                        do
                        {
                            IVMDVDDriveEvents_SinkHelper sinkHelper = (IVMDVDDriveEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if (null != sinkHelper.m_OnMediaInsertDelegate && sinkHelper.m_OnMediaInsertDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (1 < count) break;
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Unadvises every sink still advised and releases the connection point, whether the
        /// garbage collector or Dispose runs it.
        /// </summary>
        ~IVMDVDDriveEvents_EventProvider()
        {
            lock (this)
            {
                if (null != m_ConnectionPoint)
                {
                    // No null check on the list is needed here: when m_ConnectionPoint is
                    // non-null, the list was created by Init and has not been cleared.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index < count)
                    {
                        do
                        {
                            IVMDVDDriveEvents_SinkHelper sinkHelper = (IVMDVDDriveEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Every helper still in the list is advised, so each cookie is
                            // unadvised in order before the connection point is released.
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            index++;
                        }
                        while (index < count);
                    }
                    // After this, both fields are null, so a second run of this method, through
                    // Dispose followed by the garbage collector, or a second Dispose, skips all
                    // the work.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            return;
        }

        public IVMDVDDriveEvents_EventProvider(object container)
        {
            // The cast throws InvalidCastException at once if the object does not implement
            // UCOMIConnectionPointContainer. No connection point is looked up until the first
            // handler is added.
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
            return;
        }

        public void Dispose()
        {
            // The destructor compiles to a protected Finalize method, which is found and run here
            // through reflection so that explicit disposal performs the same unadvise and release
            // steps.
            GetType().GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            // Finalize has already run, so the garbage collector is told not to queue this object
            // for finalization again.
            GC.SuppressFinalize(this);
            return;
        }
    }

    //
    // Events interface IVMFloppyDriveEvents
    //

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IVMFloppyDriveEvents_SinkHelper : IVMFloppyDriveEvents
    {
        /// <summary>
        /// Same one-delegate-per-helper pattern as the DVD sink helper: the floppy provider's add
        /// accessors fill in only one of these two fields on each helper.
        /// </summary>
        public IVMFloppyDriveEvents_OnMediaEjectEventHandler m_OnMediaEjectDelegate;
        public IVMFloppyDriveEvents_OnMediaInsertEventHandler m_OnMediaInsertDelegate;
        /// <summary>
        /// Filled by Advise in the floppy provider and passed back to Unadvise when the handler is
        /// removed or the provider is finalized.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Invoked by the floppy drive's connection point, it forwards the media string to the
        /// delegate when one is attached.
        /// </summary>
        public void OnMediaEject(string media)
        {
            if (null != m_OnMediaEjectDelegate)
            {
                m_OnMediaEjectDelegate(media);
            }
            return;
        }

        public void OnMediaInsert(string media)
        {
            if (null != m_OnMediaInsertDelegate)
            {
                m_OnMediaInsertDelegate(media);
            }
            return;
        }

        /// <summary>
        /// Starts with no delegates and cookie 0; the floppy provider's add accessors are what fill
        /// these in.
        /// </summary>
        internal IVMFloppyDriveEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnMediaEjectDelegate = null;
            m_OnMediaInsertDelegate = null;
        }

    }

    internal sealed partial class IVMFloppyDriveEvents_EventProvider : IVMFloppyDriveEvents_Event, IDisposable
    {
        /// <summary>
        /// Received from the constructor and read only by Init to find the floppy events connection
        /// point.
        /// </summary>
        UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Shared by both events' add and remove accessors; it is null exactly when
        /// m_ConnectionPoint is null.
        /// </summary>
        ArrayList m_aEventSinkHelpers;
        UCOMIConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            Guid iid = typeof(IVMFloppyDriveEvents).GUID;
            // Lookup keyed by the GUID of IVMFloppyDriveEvents, as typeof(...).GUID returns it.
            m_ConnectionPointContainer.FindConnectionPoint(ref iid, out m_ConnectionPoint);
            m_aEventSinkHelpers = new ArrayList();
            return;
        }

        public event IVMFloppyDriveEvents_OnMediaEjectEventHandler OnMediaEject
        {
            add
            {
                lock (this)
                {
                    if (null == m_ConnectionPoint) Init();
                    IVMFloppyDriveEvents_SinkHelper helper = new IVMFloppyDriveEvents_SinkHelper();
                    // Each eject handler gets its own advised sink and cookie.
                    m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                    helper.m_OnMediaEjectDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                return;
            }
            remove
            {
                lock (this)
                {
                    // Pre-removal count, or 0 with no list; an unknown handler leaves every sink
                    // and the connection point untouched.
                    int count = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index < count)
                    {
                        do
                        {
                            IVMFloppyDriveEvents_SinkHelper sinkHelper = (IVMFloppyDriveEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if (null != sinkHelper.m_OnMediaEjectDelegate && sinkHelper.m_OnMediaEjectDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Other helpers, whether for eject or insert, still depend on the
                                // connection point, so only the last removal releases it.
                                if (1 < count) break;
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
                return;
            }
        }

        public event IVMFloppyDriveEvents_OnMediaInsertEventHandler OnMediaInsert
        {
            add
            {
                lock (this)
                {
                    if (null == m_ConnectionPoint) Init();
                    IVMFloppyDriveEvents_SinkHelper helper = new IVMFloppyDriveEvents_SinkHelper();
                    // Each insert handler gets its own advised sink, like eject handlers, and both
                    // kinds share one list and one connection point.
                    m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                    helper.m_OnMediaInsertDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                return;
            }
            remove
            {
                lock (this)
                {
                    int count = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index < count)
                    {
                        do
                        {
                            IVMFloppyDriveEvents_SinkHelper sinkHelper = (IVMFloppyDriveEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Only helpers holding an insert delegate can match, so an eject
                            // handler equal to the value is never removed here.
                            if (null != sinkHelper.m_OnMediaInsertDelegate && sinkHelper.m_OnMediaInsertDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (1 < count) break;
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Unadvises every sink still advised and releases the connection point, whether the
        /// garbage collector or Dispose runs it.
        /// </summary>
        ~IVMFloppyDriveEvents_EventProvider()
        {
            lock (this)
            {
                if (null != m_ConnectionPoint)
                {
                    // Safe to read without a null check for the same reason as in the DVD
                    // provider: the list and the connection point are set and cleared together.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index < count)
                    {
                        do
                        {
                            IVMFloppyDriveEvents_SinkHelper sinkHelper = (IVMFloppyDriveEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Detaches each remaining floppy sink by its cookie before the
                            // connection point itself is released.
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            index++;
                        }
                        while (index < count);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            return;
        }

        public IVMFloppyDriveEvents_EventProvider(object container)
        {
            // Must be given an object implementing UCOMIConnectionPointContainer; otherwise
            // construction fails with a cast exception.
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
            return;
        }

        public void Dispose()
        {
            // Runs the floppy provider's destructor body through reflection, then suppresses the
            // finalizer so cleanup happens once.
            GetType().GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            GC.SuppressFinalize(this);
            return;
        }
    }

    //
    // Events interface IVMVirtualServerEvents
    //

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IVMVirtualServerEvents_SinkHelper : IVMVirtualServerEvents
    {
        /// <summary>
        /// Four delegate fields, one per method of the interface. Each helper created by the
        /// provider has just one of them set, according to which event's add accessor made it.
        /// </summary>
        public IVMVirtualServerEvents_OnHeartbeatStoppedEventHandler m_OnHeartbeatStoppedDelegate;
        public IVMVirtualServerEvents_OnEventLoggedEventHandler m_OnEventLoggedDelegate;
        public IVMVirtualServerEvents_OnVMStateChangeEventHandler m_OnVMStateChangeDelegate;
        public IVMVirtualServerEvents_OnServiceEventEventHandler m_OnServiceEventDelegate;
        /// <summary>
        /// Cookie from Advise in the server provider, needed by Unadvise in the remove accessors
        /// and the finalizer.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Forwards the name passed by the connection point, unchanged.
        /// </summary>
        public void OnHeartbeatStopped(string vm_name)
        {
            if (null != m_OnHeartbeatStoppedDelegate)
            {
                m_OnHeartbeatStoppedDelegate(vm_name);
            }
            return;
        }

        /// <summary>
        /// Passes the integer argument through as received, without interpreting it.
        /// </summary>
        public void OnEventLogged(int event_source)
        {
            if (null != m_OnEventLoggedDelegate)
            {
                m_OnEventLoggedDelegate(event_source);
            }
            return;
        }

        /// <summary>
        /// The only server event with two arguments; both are forwarded in the same order.
        /// </summary>
        public void OnVMStateChange(string vm_name, VMVMState state)
        {
            if (null != m_OnVMStateChangeDelegate)
            {
                m_OnVMStateChangeDelegate(vm_name, state);
            }
            return;
        }

        public void OnServiceEvent(int event_source)
        {
            if (null != m_OnServiceEventDelegate)
            {
                m_OnServiceEventDelegate(event_source);
            }
            return;
        }

        /// <summary>
        /// Clears all four delegates and the cookie; the server provider's add accessors set one
        /// delegate and, through Advise, the cookie.
        /// </summary>
        internal IVMVirtualServerEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnHeartbeatStoppedDelegate = null;
            m_OnEventLoggedDelegate = null;
            m_OnVMStateChangeDelegate = null;
            m_OnServiceEventDelegate = null;
        }

    }

    internal sealed partial class IVMVirtualServerEvents_EventProvider : IVMVirtualServerEvents_Event, IDisposable
    {
        /// <summary>
        /// Container given to the constructor and used only by Init to locate the server events
        /// connection point.
        /// </summary>
        UCOMIConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One list serves all four server events, so the connection point stays alive while any
        /// handler for any of them remains.
        /// </summary>
        ArrayList m_aEventSinkHelpers;
        UCOMIConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            // Asks for the connection point keyed by the GUID of IVMVirtualServerEvents.
            Guid iid = typeof(IVMVirtualServerEvents).GUID;
            m_ConnectionPointContainer.FindConnectionPoint(ref iid, out m_ConnectionPoint);
            m_aEventSinkHelpers = new ArrayList();
            return;
        }

        public event IVMVirtualServerEvents_OnHeartbeatStoppedEventHandler OnHeartbeatStopped
        {
            add
            {
                lock (this)
                {
                    if (null == m_ConnectionPoint) Init();
                    IVMVirtualServerEvents_SinkHelper helper = new IVMVirtualServerEvents_SinkHelper();
                    // A new sink is advised per handler, so the server's connection point calls
                    // every helper for every event, and each helper forwards only its own kind.
                    m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                    helper.m_OnHeartbeatStoppedDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                return;
            }
            remove
            {
                lock (this)
                {
                    int count = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index < count)
                    {
                        do
                        {
                            IVMVirtualServerEvents_SinkHelper sinkHelper = (IVMVirtualServerEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Matches only helpers created for OnHeartbeatStopped whose delegate
                            // equals the value; helpers for the other three events are passed
                            // over.
                            if (null != sinkHelper.m_OnHeartbeatStoppedDelegate && sinkHelper.m_OnHeartbeatStoppedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                // Example: with one heartbeat handler and one state-change
                                // handler, removing the heartbeat handler sees count 2 and keeps
                                // the connection point for the other.
                                if (1 < count) break;
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
                return;
            }
        }

        public event IVMVirtualServerEvents_OnEventLoggedEventHandler OnEventLogged
        {
            add
            {
                lock (this)
                {
                    if (null == m_ConnectionPoint) Init();
                    IVMVirtualServerEvents_SinkHelper helper = new IVMVirtualServerEvents_SinkHelper();
                    m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                    helper.m_OnEventLoggedDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                return;
            }
            remove
            {
                lock (this)
                {
                    int count = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index < count)
                    {
                        do
                        {
                            IVMVirtualServerEvents_SinkHelper sinkHelper = (IVMVirtualServerEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Same matching rule, restricted to helpers holding an event-logged
                            // delegate.
                            if (null != sinkHelper.m_OnEventLoggedDelegate && sinkHelper.m_OnEventLoggedDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (1 < count) break;
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
                return;
            }
        }

        public event IVMVirtualServerEvents_OnVMStateChangeEventHandler OnVMStateChange
        {
            add
            {
                lock (this)
                {
                    if (null == m_ConnectionPoint) Init();
                    IVMVirtualServerEvents_SinkHelper helper = new IVMVirtualServerEvents_SinkHelper();
                    m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                    helper.m_OnVMStateChangeDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                return;
            }
            remove
            {
                lock (this)
                {
                    int count = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index < count)
                    {
                        do
                        {
                            IVMVirtualServerEvents_SinkHelper sinkHelper = (IVMVirtualServerEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Restricted to helpers holding a state-change delegate; only the
                            // first equal one is removed.
                            if (null != sinkHelper.m_OnVMStateChangeDelegate && sinkHelper.m_OnVMStateChangeDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (1 < count) break;
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
                return;
            }
        }

        public event IVMVirtualServerEvents_OnServiceEventEventHandler OnServiceEvent
        {
            add
            {
                lock (this)
                {
                    if (null == m_ConnectionPoint) Init();
                    IVMVirtualServerEvents_SinkHelper helper = new IVMVirtualServerEvents_SinkHelper();
                    m_ConnectionPoint.Advise(helper, out helper.m_dwCookie);
                    helper.m_OnServiceEventDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                return;
            }
            remove
            {
                lock (this)
                {
                    int count = (null == m_aEventSinkHelpers) ? 0 : m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index < count)
                    {
                        do
                        {
                            IVMVirtualServerEvents_SinkHelper sinkHelper = (IVMVirtualServerEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Restricted to helpers holding a service-event delegate.
                            if (null != sinkHelper.m_OnServiceEventDelegate && sinkHelper.m_OnServiceEventDelegate.Equals(value))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                if (1 < count) break;
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Unadvises every sink still advised and releases the connection point, whether the
        /// garbage collector or Dispose runs it.
        /// </summary>
        ~IVMVirtualServerEvents_EventProvider()
        {
            lock (this)
            {
                if (null != m_ConnectionPoint)
                {
                    // Every helper still in the list, from any of the four events, is unadvised in
                    // the loop below.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (index < count)
                    {
                        do
                        {
                            IVMVirtualServerEvents_SinkHelper sinkHelper = (IVMVirtualServerEvents_SinkHelper)m_aEventSinkHelpers[index];
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            index++;
                        }
                        while (index < count);
                    }
                    // Released only after every cookie has been unadvised, and only once, because
                    // the field is nulled right after.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            return;
        }

        public IVMVirtualServerEvents_EventProvider(object container)
        {
            // The cast fails immediately if the object lacks UCOMIConnectionPointContainer.
            m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
            return;
        }

        public void Dispose()
        {
            // Reuses the destructor's cleanup through reflection so that the server provider's
            // Dispose and finalizer share one path.
            GetType().GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            GC.SuppressFinalize(this);
            return;
        }
    }

    //
    // Events interface IVMVirtualMachineEvents
    //

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class IVMVirtualMachineEvents_SinkHelper : IVMVirtualMachineEvents
    {
        /// <summary>
        /// Six delegate fields, one per method of IVMVirtualMachineEvents. A helper forwards only
        /// the calls whose delegate is non-null and ignores the rest.
        /// </summary>
        public IVMVirtualMachineEvents_OnConfigurationChangedEventHandler m_OnConfigurationChangedDelegate;
        public IVMVirtualMachineEvents_OnHeartbeatStoppedEventHandler m_OnHeartbeatStoppedDelegate;
        public IVMVirtualMachineEvents_OnTripleFaultEventHandler m_OnTripleFaultDelegate;
        public IVMVirtualMachineEvents_OnResetEventHandler m_OnResetDelegate;
        public IVMVirtualMachineEvents_OnRequestShutdownEventHandler m_OnRequestShutdownDelegate;
        public IVMVirtualMachineEvents_OnStateChangeEventHandler m_OnStateChangeDelegate;
        /// <summary>
        /// Zero until a connection point's Advise writes the cookie for this sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Both arguments are passed through as received, including the untyped new_value object.
        /// </summary>
        public void OnConfigurationChanged(string setting_name, object new_value)
        {
            if (null != m_OnConfigurationChangedDelegate)
            {
                m_OnConfigurationChangedDelegate(setting_name, new_value);
            }
            return;
        }

        /// <summary>
        /// Takes no arguments, so the delegate is simply invoked when present.
        /// </summary>
        public void OnHeartbeatStopped()
        {
            if (null != m_OnHeartbeatStoppedDelegate)
            {
                m_OnHeartbeatStoppedDelegate();
            }
            return;
        }

        public void OnTripleFault()
        {
            if (null != m_OnTripleFaultDelegate)
            {
                m_OnTripleFaultDelegate();
            }
            return;
        }

        public void OnReset()
        {
            if (null != m_OnResetDelegate)
            {
                m_OnResetDelegate();
            }
            return;
        }

        public void OnRequestShutdown()
        {
            if (null != m_OnRequestShutdownDelegate)
            {
                m_OnRequestShutdownDelegate();
            }
            return;
        }

        /// <summary>
        /// Forwards the VMVMState value unchanged.
        /// </summary>
        public void OnStateChange(VMVMState state)
        {
            if (null != m_OnStateChangeDelegate)
            {
                m_OnStateChangeDelegate(state);
            }
            return;
        }

        /// <summary>
        /// All six delegates start null, so a new helper ignores every call until a delegate is
        /// assigned.
        /// </summary>
        internal IVMVirtualMachineEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnConfigurationChangedDelegate = null;
            m_OnHeartbeatStoppedDelegate = null;
            m_OnTripleFaultDelegate = null;
            m_OnResetDelegate = null;
            m_OnRequestShutdownDelegate = null;
            m_OnStateChangeDelegate = null;
        }

    }

}
