// Stand-in part of the virtual-machine server's COM host: the connection points of its objects.
// A connection point is a native COM object (its vtable is built here), as the event providers
// release it with Marshal.ReleaseComObject; the sinks that it is advised of are kept by EventSource.
namespace VirtualServerStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The sinks advised for one source interface of one object, and the raising of its events.
    /// </summary>
    internal sealed class EventSource
    {
        internal const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
        readonly Guid sourceInterface;
        readonly Dictionary<int, object> sinks = new Dictionary<int, object>();
        int lastCookie;

        public EventSource(Type sourceInterface)
        {
            this.sourceInterface = sourceInterface.GUID;
        }

        public void FindConnectionPoint(ref Guid riid, out UCOMIConnectionPoint ppCP)
        {
            if (riid != sourceInterface) throw new COMException("No connection point for " + riid, CONNECT_E_NOCONNECTION);
            ppCP = ConnectionPoint.Create(this);
        }

        /// <summary>
        /// Calls every advised sink, each through the source interface T.
        /// </summary>
        public void Raise<T>(Action<T> call)
        {
            List<object> advised;
            lock (sinks) advised = new List<object>(sinks.Values);
            foreach (object sink in advised) call((T)sink);
        }

        internal int Advise(object sink)
        {
            lock (sinks)
            {
                sinks.Add(++lastCookie, sink);
                return lastCookie;
            }
        }

        internal bool Unadvise(int cookie)
        {
            lock (sinks) return sinks.Remove(cookie);
        }
    }

    /// <summary>
    /// The native IConnectionPoint: a block [vtable, handle of its EventSource, reference count].
    /// </summary>
    internal static class ConnectionPoint
    {
        const int S_OK = 0, E_NOINTERFACE = unchecked((int)0x80004002), E_NOTIMPL = unchecked((int)0x80004001);
        static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");
        static readonly Guid IID_IConnectionPoint = typeof(UCOMIConnectionPoint).GUID;

        delegate int QueryInterfaceMethod(IntPtr self, ref Guid iid, out IntPtr result);
        delegate int CountMethod(IntPtr self);
        delegate int AdviseMethod(IntPtr self, IntPtr sink, out int cookie);
        delegate int UnadviseMethod(IntPtr self, int cookie);
        delegate int NotImplementedMethod(IntPtr self, IntPtr result);

        // The delegates stay referenced here, so their function pointers stay valid.
        static readonly Delegate[] methods =
        {
            new QueryInterfaceMethod(QueryInterface), new CountMethod(AddRef), new CountMethod(Release),
            new NotImplementedMethod(NotImplemented), new NotImplementedMethod(NotImplemented),
            new AdviseMethod(Advise), new UnadviseMethod(Unadvise), new NotImplementedMethod(NotImplemented),
        };
        static readonly IntPtr vtable = BuildVtable();

        static IntPtr BuildVtable()
        {
            IntPtr table = Marshal.AllocHGlobal(IntPtr.Size * methods.Length);
            for (int i = 0; i < methods.Length; i++)
                Marshal.WriteIntPtr(table, i * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(methods[i]));
            return table;
        }

        public static UCOMIConnectionPoint Create(EventSource source)
        {
            IntPtr self = Marshal.AllocHGlobal(IntPtr.Size * 3);
            Marshal.WriteIntPtr(self, vtable);
            Marshal.WriteIntPtr(self, IntPtr.Size, GCHandle.ToIntPtr(GCHandle.Alloc(source)));
            Marshal.WriteIntPtr(self, IntPtr.Size * 2, new IntPtr(1));
            object wrapper = Marshal.GetObjectForIUnknown(self);
            Release(self);
            return (UCOMIConnectionPoint)wrapper;
        }

        static EventSource Source(IntPtr self)
        {
            return (EventSource)GCHandle.FromIntPtr(Marshal.ReadIntPtr(self, IntPtr.Size)).Target;
        }

        static int QueryInterface(IntPtr self, ref Guid iid, out IntPtr result)
        {
            result = IntPtr.Zero;
            if (iid != IID_IUnknown && iid != IID_IConnectionPoint) return E_NOINTERFACE;
            AddRef(self);
            result = self;
            return S_OK;
        }

        static int AddRef(IntPtr self)
        {
            lock (methods)
            {
                int count = Marshal.ReadIntPtr(self, IntPtr.Size * 2).ToInt32() + 1;
                Marshal.WriteIntPtr(self, IntPtr.Size * 2, new IntPtr(count));
                return count;
            }
        }

        static int Release(IntPtr self)
        {
            lock (methods)
            {
                int count = Marshal.ReadIntPtr(self, IntPtr.Size * 2).ToInt32() - 1;
                Marshal.WriteIntPtr(self, IntPtr.Size * 2, new IntPtr(count));
                if (count == 0)
                {
                    GCHandle.FromIntPtr(Marshal.ReadIntPtr(self, IntPtr.Size)).Free();
                    Marshal.FreeHGlobal(self);
                }
                return count;
            }
        }

        static int Advise(IntPtr self, IntPtr sink, out int cookie)
        {
            cookie = Source(self).Advise(Marshal.GetObjectForIUnknown(sink));
            return S_OK;
        }

        static int Unadvise(IntPtr self, int cookie)
        {
            return Source(self).Unadvise(cookie) ? S_OK : EventSource.CONNECT_E_NOCONNECTION;
        }

        /// <summary>
        /// GetConnectionInterface, GetConnectionPointContainer and EnumConnections all land here
        /// and return E_NOTIMPL in this stub, while the COM IConnectionPoint contract has them
        /// report the source interface, hand back the container and list the connections; only
        /// Advise and Unadvise do real work.
        /// </summary>
        static int NotImplemented(IntPtr self, IntPtr result)
        {
            return E_NOTIMPL;
        }
    }
}
