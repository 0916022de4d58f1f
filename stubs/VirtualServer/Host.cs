// Stand-in for the virtual-machine server's COM host, for running the interop under Mono on Linux.
// It is not the server: it keeps the state that the interop's calls set and read back, and raises
// the events that its own state changes cause. ole32.c's CoCreateInstance calls Host.Create.
namespace VirtualServerStandIn
{
    using System;
    using System.Runtime.InteropServices;
    using Microsoft.VirtualServer.Interop;

    public static class Host
    {
        const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);

        /// <summary>
        /// Creates the server object for a class ID and hands out its interface pointer.
        /// </summary>
        public static int Create(IntPtr classId, IntPtr interfaceId, IntPtr result)
        {
            Guid clsid = (Guid)Marshal.PtrToStructure(classId, typeof(Guid));
            Guid iid = (Guid)Marshal.PtrToStructure(interfaceId, typeof(Guid));
            object server;
            if (clsid == typeof(VMVirtualMachineClass).GUID) server = new VirtualMachine();
            else if (clsid == typeof(VMVirtualNetworkClass).GUID) server = new VirtualNetwork();
            else return REGDB_E_CLASSNOTREG;
            IntPtr unknown = Marshal.GetIUnknownForObject(server);
            IntPtr pointer;
            int hr = Marshal.QueryInterface(unknown, ref iid, out pointer);
            Marshal.Release(unknown);
            Marshal.WriteIntPtr(result, pointer);
            return hr;
        }

        internal static COMException Refuse(string message)
        {
            return new COMException(message, unchecked((int)0x80004005));
        }
    }
}
