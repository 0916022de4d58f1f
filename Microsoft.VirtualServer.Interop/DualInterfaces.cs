/*
 * Declares managed views of the dual COM interfaces a virtual-machine server exposes, so .NET code
 * can drive guest operating systems, hard disks, keyboard and mouse input, ports, network
 * adapters, security entries and tasks. Each interface is marked ComImport with a fixed GUID, and
 * each member is InternalCall with no managed body, so the runtime forwards every call to the
 * native object behind a runtime callable wrapper. The collection interfaces share one shape: a
 * Count, a default indexer at dispatch ID 0, and an enumerator at dispatch ID -4 that a custom
 * marshaler turns into an IEnumerator, which lets foreach work. Several operations hand back
 * VMTask objects, and IVMTask at the end declares waiting and cancelling. Warning 1591, missing
 * XML documentation on public members, is switched off for the whole file.
 */
#pragma warning disable 1591

namespace Microsoft.VirtualServer.Interop
{

    /// <summary>
    /// The GUID is the interface ID the runtime asks the native object for when a wrapper is cast
    /// to this type, so changing it makes that cast fail with InvalidCastException. FDispatchable
    /// and FDual mean the object answers both through IDispatch and through a vtable, and FHidden
    /// only hides the type from browsers. Because the interface is imported as dual, early-bound
    /// calls use vtable slots in declaration order, so reordering or inserting members changes
    /// which native method runs.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("DA60291B-F1BC-47AF-BB51-A8790962F9D2")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable |
        System.Runtime.InteropServices.TypeLibTypeFlags.FDual |
        System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface IVMGuestOS
    {
        /// <summary>
        /// Takes nothing and returns nothing, so the caller learns of failure only through an
        /// exception. With ComImport signatures, a failing HRESULT from the server is raised as a
        /// COMException rather than returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        void InstallAdditions();

        /// <summary>
        /// The command text is marshaled as a BSTR and marked In, so it travels one way and the
        /// server cannot hand a changed string back. A null argument arrives as a null BSTR, and
        /// the server decides what that means.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        void ExecuteCommand([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string inCommand);

        /// <summary>
        /// Both arguments are plain strings of the same marshaled type, so swapping name and value
        /// still compiles. Only the argument order keeps them straight. Each is copied into its own
        /// BSTR for the duration of the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        void SetParameter([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string inParameterName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string inParameterValue);

        /// <summary>
        /// Unlike the three void members above, this returns a VMTask marshaled as an interface
        /// pointer. The runtime wraps that pointer in a runtime callable wrapper, and a null
        /// pointer reaches the caller as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        VMTask Shutdown();
    }

    /// <summary>
    /// Disk operations here all return VMTask interface pointers rather than void. The interface
    /// carries its own GUID, and like the others it is dual and hidden from browsers.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("DDE45EFD-EF3A-4923-951B-A3F7FF963F07")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable |
        System.Runtime.InteropServices.TypeLibTypeFlags.FDual |
        System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface IVMHardDisk
    {
        /// <summary>
        /// Takes no target and no format, unlike MergeTo below. The result still comes back as a
        /// VMTask interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        VMTask Merge();

        /// <summary>
        /// The path goes over as a BSTR, and the VMHardDiskType value goes over as its underlying
        /// integer. ComAliasName only records the type-library alias for the enum; it does not
        /// change how the value is marshaled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        VMTask MergeTo([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newDiskImagePath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.VirtualServer.Interop.VMHardDiskType")] VMHardDiskType newDiskImageType);

        /// <summary>
        /// Same signature shape as Merge: no arguments and a VMTask result, told apart only by
        /// dispatch ID and vtable slot.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        VMTask Compact();

        /// <summary>
        /// Has the same parameter list as MergeTo, a BSTR path and a VMHardDiskType, so only the
        /// method chosen tells the server whether to merge or convert. An enum value outside the
        /// declared members is still passed through as its integer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        VMTask Convert([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string convertedDiskImagePath, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.VirtualServer.Interop.VMHardDiskType")] VMHardDiskType convertedDiskImageType);
    }

    /// <summary>
    /// Holds only one member, and it is the only way shown here to move a disk connection to
    /// another bus position.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("D4454260-B414-4CE3-BF8D-E516E21A3133")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable |
        System.Runtime.InteropServices.TypeLibTypeFlags.FDual |
        System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface IVMHardDiskConnection
    {
        /// <summary>
        /// Its dispatch ID is 1610743810, not 1610743808, even though it is the only member
        /// declared. Late-bound callers send exactly this number, so it must not be renumbered to
        /// close the gap. Bus and device numbers are plain 32-bit integers that are not
        /// range-checked on the managed side. Any out-of-range position is rejected, if at all, by
        /// the server as a failing HRESULT, which surfaces as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        void SetBusLocation([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.ComAliasNameAttribute("Microsoft.VirtualServer.Interop.VMDriveBusType")] VMDriveBusType busType, [System.Runtime.InteropServices.InAttribute()] int busNumber, [System.Runtime.InteropServices.InAttribute()] int deviceNumber);
    }

    /// <summary>
    /// Without FHidden, this collection is visible in type browsers. Inheriting IEnumerable lets
    /// foreach over a connection collection compile against GetEnumerator below.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("D0BFD2B3-33B2-466D-9C47-6E4A428D0C6B")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable |
        System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IVMHardDiskConnectionCollection : System.Collections.IEnumerable
    {
        /// <summary>
        /// The dispatch ID appears on both the property and its getter, and the two must agree for
        /// late-bound reads of Count to resolve. The property is get-only, so the collection cannot
        /// be resized through it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        int Count { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(1610743808)] get; }

        /// <summary>
        /// Dispatch ID 0 makes this the default member, so late-bound callers can index the
        /// collection without naming a property. The index is a plain int passed straight to the
        /// server, and an out-of-range value comes back as a failing HRESULT rather than being
        /// checked here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        VMHardDiskConnection this[[System.Runtime.InteropServices.InAttribute()] int index]
        {
            // The element comes back as an interface pointer, which the runtime wraps. Fetching
            // the same index twice may therefore yield the same wrapper or a different one,
            // depending on whether the server returns the same native object.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Dispatch ID -4 is the standard new-enumerator ID, and FRestricted keeps it out of
        /// scripting member lists while still letting for-each use it. The custom marshaler wraps
        /// the native IEnumVARIANT in a managed IEnumerator, so each element arrives boxed as
        /// object and must be cast by the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Answers questions about host drives by identifier string and does not return drive objects.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("D26FDA0B-8C65-42B6-84D3-B8B0620BF54B")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable |
        System.Runtime.InteropServices.TypeLibTypeFlags.FDual |
        System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface IVMHostInfo
    {
        /// <summary>
        /// The bool return is marshaled as a VARIANT_BOOL, the default for COM interface methods,
        /// so the server's true or false maps directly. The identifier's format is defined by the
        /// server and is passed unchanged as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743830)]
        bool IsHostDriveMounted([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string HostDriveIdentifier);

        /// <summary>
        /// The size comes back as a signed 32-bit int, so any value above int.MaxValue cannot be
        /// represented by this signature. The unit is not stated in this declaration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743831)]
        int GetHostDriveSize([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string HostDriveIdentifier);
    }

    /// <summary>
    /// Takes keys as strings rather than scan codes or enums. Whatever names or formats are
    /// accepted are the server's to define.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("DED94C45-FFC2-41F8-B0AD-F6DD5512164E")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable |
        System.Runtime.InteropServices.TypeLibTypeFlags.FDual |
        System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface IVMKeyboard
    {
        /// <summary>
        /// PressKey and ReleaseKey take the same key string, so code that pairs them must pass
        /// identical text for the release to match the press.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        void PressKey([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string key);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        void ReleaseKey([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string key);

        /// <summary>
        /// Combines press and release into one call, which avoids a second cross-boundary call for
        /// a simple keystroke.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        void PressAndReleaseKey([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string key);

        /// <summary>
        /// Reads key state through the same string key used by the three calls above. The answer is
        /// returned as a VARIANT_BOOL mapped to bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        bool IsPressed([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string key);

        /// <summary>
        /// TypeAsciiText and TypeKeySequence both take a single BSTR and differ only in dispatch ID
        /// and slot. Passing sequence syntax to one or plain text to the other still compiles, so
        /// the method choice alone decides how the server reads the string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        void TypeAsciiText([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string text);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        void TypeKeySequence([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string keySequence);
    }

    /// <summary>
    /// Addresses buttons by the VMMouseButton enum. No movement or position members are declared on
    /// this interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("D68F0073-E35B-4574-8266-49A4A067ADF8")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable |
        System.Runtime.InteropServices.TypeLibTypeFlags.FDual |
        System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface IVMMouse
    {
        /// <summary>
        /// The enum is marshaled as its integer value. The line break inside the attribute list has
        /// no effect on marshaling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        bool GetButton([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.ComAliasName("Microsoft.VirtualServer.Interop.VMMouseButton")]
        VMMouseButton buttonIndex);

        /// <summary>
        /// The down flag is marshaled as a VARIANT_BOOL. Calling with true and later with false
        /// gives explicit press and release, while Click below does both in one call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        void SetButton([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("Microsoft.VirtualServer.Interop.VMMouseButton")]
        VMMouseButton buttonIndex, [System.Runtime.InteropServices.In] bool down);

        /// <summary>
        /// Takes the same VMMouseButton argument as GetButton and SetButton, so any button value
        /// valid there can be passed here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        void Click([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.ComAliasName("Microsoft.VirtualServer.Interop.VMMouseButton")]
        VMMouseButton buttonIndex);
    }

    /// <summary>
    /// Adapter identity is read through the hidden _ID member, while attach and detach are the
    /// visible operations.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("DCD5D2EB-8776-4EEC-9A3C-F899136AD1CA")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable |
        System.Runtime.InteropServices.TypeLibTypeFlags.FDual |
        System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface IVMNetworkAdapter
    {
        /// <summary>
        /// FHidden together with FRestricted keeps this out of browsers and scripting member lists,
        /// yet early-bound managed code can still call it. The out int is marshaled as a pointer
        /// the server writes through, and the value is defined only after a successful call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute((System.Runtime.InteropServices.TypeLibFuncFlags.FHidden |
            System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted))]
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        void _ID(out int identifier);

        /// <summary>
        /// The network goes over as an interface pointer, so the argument must be an object the
        /// runtime can expose through that COM interface. A null reference is sent as a null
        /// pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        void AttachToVirtualNetwork(
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        VMVirtualNetwork virtualNetwork);

        /// <summary>
        /// Takes no argument naming a network. The dispatch IDs skip 1610743809 between _ID and
        /// AttachToVirtualNetwork, and late-bound callers depend on these exact numbers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        void DetachFromVirtualNetwork();
    }

    /// <summary>
    /// Same layout as the disk-connection collection, but with the enumerator's attributes in
    /// another order. Attribute order has no effect on marshaling.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("DC0DF166-6BB7-4BCC-9C98-EECA0A42FCEB")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable |
        System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IVMNetworkAdapterCollection : System.Collections.IEnumerable
    {
        /// <summary>
        /// The getter's dispatch ID is wrapped onto a second line, which changes nothing. It must
        /// still equal the property's ID.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        int Count { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(
            1610743808)] get; }

        /// <summary>
        /// Indexing by int returns a VMNetworkAdapter. The item is default member 0, so late-bound
        /// code can write the index directly after the collection.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        VMNetworkAdapter this[[System.Runtime.InteropServices.InAttribute()] int index]
        {
            // Returned as an interface pointer and wrapped by the runtime. A null pointer from the
            // server arrives as null.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The custom marshaler bridges the native enumerator to IEnumerator, so foreach over this
        /// collection yields boxed objects, each to be cast to VMNetworkAdapter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Declares only the hidden identity member, so parallel port objects obtained through their
    /// collection expose nothing else through this interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("D8041A88-9EED-40FF-895C-EB914EB3FD3B")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable |
        System.Runtime.InteropServices.TypeLibTypeFlags.FDual |
        System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface IVMParallelPort
    {
        /// <summary>
        /// Restricted and hidden like the other _ID members. The out parameter is written by the
        /// server through a pointer to a 32-bit int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute((System.Runtime.InteropServices.TypeLibFuncFlags.FHidden |
            System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted))]
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        void _ID(out int portID);
    }

    /// <summary>
    /// Collection of parallel ports, with the same Count, default indexer and enumerator pattern as
    /// the other collections.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("DD0B7436-9AA2-46E1-867F-E99A62FE459F")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable |
        System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IVMParallelPortCollection : System.Collections.IEnumerable
    {
        /// <summary>
        /// Dispatch ID 1610743808 matches the other collections' Count, and each collection is a
        /// separate interface, so the shared number causes no clash.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        int Count { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(
            1610743808)] get; }

        /// <summary>
        /// The index is forwarded unchecked. Bounds, and whether numbering starts at zero or one,
        /// are decided by the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        VMParallelPort this[[System.Runtime.InteropServices.InAttribute()] int index]
        {
            // The element is marshaled back as an interface pointer and wrapped as VMParallelPort.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Dispatch ID -4 plus the enumerator marshaler gives managed for-each support. FRestricted
        /// hides it from late-bound member listings.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Enumerates VMRCAuthenticator objects through the same shared collection shape.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("DD76A7C8-C9D2-43D0-8A7B-D88A6BF1EE04")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable |
        System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IVMRCAuthenticatorCollection : System.Collections.IEnumerable
    {
        /// <summary>
        /// Read-only count of authenticators, fetched from the server on each access rather than
        /// cached on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        int Count { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(
            1610743808)] get; }

        /// <summary>
        /// Returns VMRCAuthenticator by position through default member 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        VMRCAuthenticator this[[System.Runtime.InteropServices.InAttribute()] int index]
        {
            // Marshaled as an interface pointer, so the caller receives a wrapper around the
            // server's object.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Items arrive as object through the IEnumerator bridge and need a cast to
        /// VMRCAuthenticator.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Exposes configuration through Configure and identity through a hidden _ID, both with the
    /// usual dual and hidden flags.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("DD0315AB-1919-47CB-9887-7132CA99A62D")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable |
        System.Runtime.InteropServices.TypeLibTypeFlags.FDual |
        System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface IVMSCSIController
    {
        /// <summary>
        /// Both values are passed by value as a VARIANT_BOOL and a 32-bit int, with no range check
        /// on SCSIID here. Any limit on valid IDs is enforced, if at all, by the server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        void Configure([System.Runtime.InteropServices.In]
        bool isBusShared, [System.Runtime.InteropServices.In] int SCSIID);

        /// <summary>
        /// The out parameter is named index here rather than an ID, but it marshals the same way as
        /// the other _ID members: a 32-bit int the server writes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute((System.Runtime.InteropServices.TypeLibFuncFlags.FHidden |
            System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted))]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        void _ID(out int index);
    }

    /// <summary>
    /// Enumerates VMSCSIController objects with the shared collection layout.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("D6728418-3E26-41E3-8431-0A39E4C66BA1")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable |
        System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IVMSCSIControllerCollection : System.Collections.IEnumerable
    {
        /// <summary>
        /// The count is evaluated by the server on each read. Code looping over it should read it
        /// once if the collection may change during the loop.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        int Count { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(
            1610743808)] get; }

        /// <summary>
        /// Indexed access through default member 0, with the index forwarded unchecked.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        VMSCSIController this[[System.Runtime.InteropServices.InAttribute()] int index]
        {
            // The returned pointer is wrapped as VMSCSIController.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The enumerator bridge yields boxed items that must be cast to VMSCSIController.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// ComConversionLoss marks that type-library information could not be fully expressed in this
    /// managed signature. Unlike most single-object interfaces here, it is not marked FHidden.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("D996A9A1-5E82-4AA7-83C9-EBE4BFD48CC6")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable |
        System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    [System.Runtime.InteropServices.ComConversionLoss()]
    public interface IVMSecurity
    {
        /// <summary>
        /// Creates an access entry for a name or SID string and returns it as a VMAccessRights
        /// interface pointer. The Type enum is sent as its integer value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        VMAccessRights AddEntry(
                    [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string nameOrSid,

            [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.ComAliasName("Microsoft.VirtualServer.Interop.VMAccessRightsType")]
        VMAccessRightsType Type);

        /// <summary>
        /// Has exactly the same parameters as AddEntry, so only the method choice decides whether
        /// an entry is looked up or created.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        VMAccessRights FindEntry([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string nameOrSid,

            [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.ComAliasName("Microsoft.VirtualServer.Interop.VMAccessRightsType")]
        VMAccessRightsType Type);

        /// <summary>
        /// Takes the same VMAccessRights type that AddEntry and FindEntry return, so a lookup
        /// result can be passed straight back to remove that entry.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        void RemoveEntry([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        VMAccessRights entryToDelete);

        /// <summary>
        /// The mapping struct goes by reference but is marked In, so it is sent as a pointer and
        /// not copied back. The length comes back through the out int. The IntPtr is passed by
        /// value, so anything the server writes lands in memory that pointer already refers to, not
        /// in the caller's IntPtr variable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute((System.Runtime.InteropServices.TypeLibFuncFlags.FHidden |
            System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted))]
        void _ToSecurityDescriptor([System.Runtime.InteropServices.In] ref _GENERIC_MAPPING genericMapping, [System.Runtime.InteropServices.Out] out int securityDescriptorLength,
                    [System.Runtime.InteropServices.Out] System.IntPtr securityDescriptor);
    }

    /// <summary>
    /// Combines port configuration with the hidden identity member, like the other port interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("DCC026D3-DF80-4203-834E-E5F54939B181")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable |
        System.Runtime.InteropServices.TypeLibTypeFlags.FDual |
        System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface IVMSerialPort
    {
        /// <summary>
        /// Takes the port type as an enum integer, the name as a BSTR, and the immediate-connect
        /// flag as a VARIANT_BOOL, all sent one way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        void Configure(
                    [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.ComAliasName("Microsoft.VirtualServer.Interop.VMSerialPortType")]
        VMSerialPortType portType,

            [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string portName,

            [System.Runtime.InteropServices.In]
        bool connectImmediately);

        /// <summary>
        /// Hidden and restricted identity accessor. Only early-bound code sees it, and the value is
        /// valid only after the call succeeds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute((System.Runtime.InteropServices.TypeLibFuncFlags.FHidden |
            System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted))]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        void _ID(out int portID);
    }

    /// <summary>
    /// Enumerates VMSerialPort objects through the shared collection pattern.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("D4D511A8-2C85-4933-A175-FC5BBA5B265B")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable |
        System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IVMSerialPortCollection : System.Collections.IEnumerable
    {
        /// <summary>
        /// Get-only count, read from the server on each access.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        int Count { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(
            1610743808)] get; }

        /// <summary>
        /// Default member 0 gives late-bound index syntax for serial ports.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        VMSerialPort this[[System.Runtime.InteropServices.InAttribute()] int index]
        {
            // Returned as an interface pointer and wrapped as VMSerialPort.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The enumerator marshaler lets foreach walk serial ports, each item needing a cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Enumerates VMSupportDriver objects with the same three members as every other collection
    /// here.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("D0B2BB9A-075D-4C11-BF55-DA7D3E94B168")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable |
        System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IVMSupportDriverCollection : System.Collections.IEnumerable
    {
        /// <summary>
        /// Read-only count, fetched from the server on each access.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        int Count { [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] [System.Runtime.InteropServices.DispIdAttribute(
            1610743808)] get; }

        /// <summary>
        /// Indexed by int through default member 0, with the server deciding the valid range.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        VMSupportDriver this[[System.Runtime.InteropServices.InAttribute()] int index]
        {
            // The element is marshaled back as an interface pointer to VMSupportDriver.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Restricted new-enumerator member, bridged to IEnumerator for managed iteration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Declares the two members used to wait on or stop a running task. It is dual and hidden like
    /// the other single-object interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.GuidAttribute("D067FEFC-B460-4F9B-9C76-285B10C044E7")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable |
        System.Runtime.InteropServices.TypeLibTypeFlags.FDual |
        System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public interface IVMTask
    {
        /// <summary>
        /// The timeout is a signed 32-bit int passed by value. Its unit and the meaning of special
        /// values are set by the server, not by this declaration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        void WaitForCompletion([System.Runtime.InteropServices.In] int timeout);

        /// <summary>
        /// Takes no arguments and returns nothing. A task that cannot be cancelled reports that
        /// only as a failing HRESULT, which the runtime raises as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        void Cancel();
    }
}
