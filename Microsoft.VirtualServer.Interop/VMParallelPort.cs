/*
 * Adds no members: exposes IVMParallelPort under its own GUID.
 */
namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("D8041A88-9EED-40FF-895C-EB914EB3FD3B")]
    public interface VMParallelPort : IVMParallelPort
    {
    }
}
