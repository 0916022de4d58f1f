/*
 * Declares a COM collection of DVD drive objects that .NET code can read by count, by index
 * through the default member, or with foreach.
 */
namespace Microsoft.VirtualServer.Interop
{
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("D9DADFEC-7148-47BF-9EEC-63AD0CD5DC1D"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport]
    public interface IVMDVDDriveCollection : IEnumerable
    {
        [DispId(0x60020000)]
        int Count { [DispId(0x60020000), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0)]
        VMDVDDrive this[[In] int index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// The custom marshaler converts the COM enumerator behind dispatch ID -4 into an
        /// IEnumerator, which is what lets foreach walk the drives.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] [TypeLibFunc(TypeLibFuncFlags.FRestricted), DispId(-4)]
        new IEnumerator GetEnumerator();
    }
}
