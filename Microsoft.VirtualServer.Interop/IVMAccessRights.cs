/*
 * Declares a COM dual interface with one hidden, restricted method. It takes a generic mapping
 * structure by reference and returns an access mask as an unsigned integer.
 */
namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("D666F369-10CE-48FD-B42F-EA82905BDB88")]
    public interface IVMAccessRights
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60020016), TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)]
        void _GetAccessMask([In] ref _GENERIC_MAPPING genericMapping, out uint accessMask);
    }
}
