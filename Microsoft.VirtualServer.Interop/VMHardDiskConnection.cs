/*
 * Adds no members: exposes IVMHardDiskConnection under its own GUID.
 */
namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("D4454260-B414-4CE3-BF8D-E516E21A3133")]
    public interface VMHardDiskConnection : IVMHardDiskConnection
    {
    }
}
