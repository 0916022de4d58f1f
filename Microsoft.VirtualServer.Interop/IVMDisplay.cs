/*
 * Declares the COM interface for a virtual machine display: setting its width and height in
 * pixels, plus a hidden, restricted thumbnail call.
 */
namespace Microsoft.VirtualServer.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("DD98CA7F-EB60-4757-84A5-F3317314E8BA"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IVMDisplay
    {
        [DispId(0x60020000), MethodImpl(MethodImplOptions.InternalCall)]
        void SetDimensions([In] int displayPixelWidth, [In] int displayPixelHeight);
        /// <summary>
        /// SizeConst declares the out array for marshaling as 0xc00, that is 3072, unsigned
        /// integers, which the native side fills.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden), DispId(0x60020004)]
        void _GenerateThumbnail([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=0xc00)] uint[] thumbnailImage);
    }
}
