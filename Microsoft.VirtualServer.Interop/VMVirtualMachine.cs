/*
 * Combines IVMVirtualMachine and its events, and shares IVMVirtualMachine's GUID.
 */
namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("FF99EC6F-6E6E-43A0-9035-C1C913E424E8")]
    public interface VMVirtualMachine : IVMVirtualMachine, IVMVirtualMachineEvents_Event
    {
    }
}
