/*
 * Adds no members and shares IVMVirtualNetwork's GUID.
 */
namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("EBDD67BC-AC7E-4AF3-AEC3-569996DF0829")]
    public interface VMVirtualNetwork : IVMVirtualNetwork
    {
    }
}
