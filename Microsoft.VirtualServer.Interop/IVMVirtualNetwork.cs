/*
 * Declares one member that returns the network's ID through an out VARIANT.
 */
namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("EBDD67BC-AC7E-4AF3-AEC3-569996DF0829")]
    public interface IVMVirtualNetwork
    {
        /// <summary>
        /// Hidden and restricted, so type library browsers do not list it. The ID comes back as an
        /// object.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FHidden | TypeLibFuncFlags.FRestricted), MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020000)]
        void _ID([Out, MarshalAs(UnmanagedType.Struct)] out object virtualNetworkID);
    }
}
