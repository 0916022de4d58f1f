/*
 * Adds no members: exposes IVMNetworkAdapter under its own GUID.
 */
namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("DCD5D2EB-8776-4EEC-9A3C-F899136AD1CA")]
    public interface VMNetworkAdapter : IVMNetworkAdapter
    {
    }
}
