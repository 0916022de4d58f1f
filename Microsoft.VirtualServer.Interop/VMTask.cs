/*
 * Adds no members: exposes IVMTask under its own GUID.
 */
namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("D067FEFC-B460-4F9B-9C76-285B10C044E7")]
    public interface VMTask : IVMTask
    {
    }
}
