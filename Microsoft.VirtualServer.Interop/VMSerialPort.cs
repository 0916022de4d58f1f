/*
 * Adds no members: exposes IVMSerialPort under its own GUID.
 */
namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("DCC026D3-DF80-4203-834E-E5F54939B181")]
    public interface VMSerialPort : IVMSerialPort
    {
    }
}
