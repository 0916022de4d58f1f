namespace Microsoft.VirtualServer.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [ComImport, Guid("D3406C24-D353-4329-B5A0-5738FBA1C982"), ClassInterface(ClassInterfaceType.None)]
    public class VMVirtualNetworkClass : IVMVirtualNetwork, VMVirtualNetwork
    {
        /// <summary>
        /// The TypeLibFunc flags mark this member as hidden and restricted in the type library.
        /// The ID comes back as a VARIANT through an out parameter rather than as a return value.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FRestricted), MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
        public virtual extern void _ID([Out, MarshalAs(UnmanagedType.Struct)] out object virtualNetworkID);
    }
}
