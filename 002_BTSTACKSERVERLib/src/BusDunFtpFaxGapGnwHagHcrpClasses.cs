/*
 * Declares managed wrappers for eight creatable COM classes of a server type library. None of them
 * holds managed state: every method is extern with InternalCall, so the runtime forwards each call
 * to the COM object created from the class Guid. Object parameters marked UnmanagedType.Struct
 * travel as VARIANTs, strings as BSTRs, and out parameters are filled in by the server. A failing
 * HRESULT reaches the caller as an exception, because no method uses PreserveSig. The add_ and
 * remove_ methods subscribe delegates to the event interface named in each class's
 * ComSourceInterfaces attribute, whose string is a null-separated list ending in two nulls.
 */
namespace BTSTACKSERVERLib {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The class exposes the following interfaces:
    /// - BTBUSApi
    /// - IBTBUSApi
    /// - _IBTBUSApiEvents
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBTBUSApiEvents\0\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("6980276B-7625-4C01-803F-170258CE9B45")]
    public class BTBUSApiClass : IBTBUSApi, BTBUSApi, _IBTBUSApiEvents_Event {

        /// <summary>
        /// bda goes across as a VARIANT, so any object the interop marshaler can wrap compiles
        /// here, and only the server decides whether its contents are acceptable. Both ints come
        /// back through out parameters, so callers need not initialize them. If the call throws,
        /// their values should not be relied on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void BUS_GetSupportedFeatures([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, out int pSupported, out int pFeatures);

        /// <summary>
        /// Declared void with one inbound VARIANT. Apart from an exception for a failing HRESULT,
        /// nothing about the outcome comes back through this call, so any later report can only
        /// reach managed code through the event accessors below. DispId 2 is the number late-bound
        /// IDispatch callers use, and it must match the server's type library.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void BUS_StartActiveSync([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object bda);

        /// <summary>
        /// Has the same single-VARIANT signature as BUS_StartActiveSync, so the same object can be
        /// passed to both calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void BUS_StopActiveSync([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object bda);

        /// <summary>
        /// Takes and returns nothing. The class declares no fields, so whatever this establishes is
        /// held inside the COM object behind this wrapper instance, not in managed code.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void BUS_CreateServerConnection();

        /// <summary>
        /// With no arguments it cannot name a particular connection. It acts on whatever the COM
        /// object itself tracks for this instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern void BUS_RemoveServerConnection();

        /// <summary>
        /// Uses the same VARIANT input as the ActiveSync calls and writes a plain int through
        /// pState. Nothing here gives meaning to particular values of that int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void GetActiveSyncState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, out int pState);

        /// <summary>
        /// An event accessor, not a dispatch call, so it carries no DispId. Adding a handler hooks
        /// it to the server's _IBTBUSApiEvents source through the runtime's connection-point
        /// support. The handler can then run when the server fires the event, on a thread the
        /// caller does not choose.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void add_OnResponse(_IBTBUSApiEvents_OnResponseEventHandler handler);

        /// <summary>
        /// Removal matches by delegate equality, meaning the same target and method. Passing a new
        /// delegate built from the same instance method removes the earlier one, but a delegate
        /// bound to a different object does not.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnResponse(_IBTBUSApiEvents_OnResponseEventHandler handler);

        /// <summary>
        /// A separate subscription from OnResponse on the same event source, with its own handler
        /// type. A handler added here receives only this event.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void add_OnActiveSyncState(_IBTBUSApiEvents_OnActiveSyncStateEventHandler handler);

        /// <summary>
        /// Must be given a delegate equal to the one added through add_OnActiveSyncState. Otherwise
        /// the original handler stays attached and keeps the target object reachable from the event
        /// source.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void remove_OnActiveSyncState(_IBTBUSApiEvents_OnActiveSyncStateEventHandler handler);
    }
    
    /// <summary>
    /// The class exposes the following interfaces:
    /// - BTDUNApi
    /// - IBTDUNApi
    /// - _IBTDUNApiEvents
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBTDUNApiEvents\0\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("BDE3C238-9E6E-48AD-976A-150EEA183A21")]
    public class BTDUNApiClass : IBTDUNApi, BTDUNApi, _IBTDUNApiEvents_Event {

        /// <summary>
        /// Takes two VARIANTs, a BSTR and an int. IsServer is a 32-bit int, not a bool, so the
        /// server's own zero and nonzero convention applies and a C# bool must be converted by the
        /// caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void DUNCreateConnection([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object guid, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string szServiceName, [System.Runtime.InteropServices.InAttribute()] int IsServer);

        /// <summary>
        /// nComPort is a 16-bit short. A larger int value must be cast, and an unchecked cast
        /// wraps: (short)40000 becomes -25536. bServer is again an int flag rather than a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void DUNRemoveConnection([System.Runtime.InteropServices.InAttribute()] int bServer, [System.Runtime.InteropServices.InAttribute()] short nComPort);
    }
    
    /// <summary>
    /// The class exposes the following interfaces:
    /// - BTFTPApi
    /// - IBTFTPApi
    /// - _IBTFTPApiEvents
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBTFTPApiEvents\0\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("6C7FD446-C88B-4EB6-8819-E89566F197FD")]
    public class BTFTPApiClass : IBTFTPApi, BTFTPApi, _IBTFTPApiEvents_Event {

        /// <summary>
        /// The only method in this class that produces an int: the server writes it through
        /// pHandle. Each FTP method from FTP_ClientClose to FTP_CreateFolder takes an int as its
        /// first argument. addr and guid are VARIANTs and szServiceName is a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void FTP_ClientOpen([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object addr, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object guid, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string szServiceName, out int pHandle);

        /// <summary>
        /// The wrapper keeps no record of which ints are open, so the caller must track which
        /// values it has passed here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void FTP_ClientClose([System.Runtime.InteropServices.InAttribute()] int lHandle);

        /// <summary>
        /// Unlike its neighbours, szName has no explicit In attribute. A by-value string is
        /// marshaled inward only anyway, so it behaves the same. A null string goes across as a
        /// null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void FTP_PutFile([System.Runtime.InteropServices.InAttribute()] int lHandle, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string szName);

        /// <summary>
        /// Takes two BSTRs, szFile and then szLocal. Swapping them still compiles because both are
        /// strings, so the order must be checked by hand.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void FTP_GetFile([System.Runtime.InteropServices.InAttribute()] int lHandle, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string szFile, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string szLocal);

        /// <summary>
        /// Declared void with only the int argument, so no listing comes back through this call's
        /// return value or parameters.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern void FTP_FolderListing([System.Runtime.InteropServices.InAttribute()] int lHandle);

        /// <summary>
        /// Takes the int plus one BSTR. Compare FTP_Parent and FTP_Root below, which take the int
        /// alone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void FTP_ChangeFolder([System.Runtime.InteropServices.InAttribute()] int lHandle, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string szFolder);

        /// <summary>
        /// Its string parameter is named szFolder, like FTP_ChangeFolder's, and is marshaled as a
        /// BSTR in the same way. It is a distinct dispatch member, DispId 7.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void FTP_DeleteFile([System.Runtime.InteropServices.InAttribute()] int lHandle, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string szFolder);

        /// <summary>
        /// Takes only the int. As a void call, it returns nothing except an exception on a failing
        /// HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void FTP_Abort([System.Runtime.InteropServices.InAttribute()] int lHandle);

        /// <summary>
        /// Takes only the int and no path string. Any target it acts on is determined inside the
        /// server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern void FTP_Parent([System.Runtime.InteropServices.InAttribute()] int lHandle);

        /// <summary>
        /// Has the same signature as FTP_Parent and differs only in DispId, 10, so late-bound
        /// callers must use the right number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern void FTP_Root([System.Runtime.InteropServices.InAttribute()] int lHandle);

        /// <summary>
        /// Takes the int plus a BSTR named szFile. Its signature is the same as FTP_CreateFolder's,
        /// so the two are told apart only by name and DispId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern void FTP_CreateEmpty([System.Runtime.InteropServices.InAttribute()] int lHandle, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string szFile);

        /// <summary>
        /// Takes the int and a BSTR. Like the other calls here it is void, so success shows only as
        /// the absence of an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern void FTP_CreateFolder([System.Runtime.InteropServices.InAttribute()] int lHandle, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string szFolder);

        /// <summary>
        /// Takes a guid VARIANT and no int, and returns nothing. It is therefore independent of the
        /// int values written by FTP_ClientOpen.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern void FTP_CreateServerConnection([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object guid);

        /// <summary>
        /// Takes no arguments, so it cannot choose between server connections. It acts on whatever
        /// the COM object holds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern void FTP_RemoveServerConnection();
    }
    
    /// <summary>
    /// The class exposes the following interfaces:
    /// - BTFaxApi
    /// - IBTFaxApi
    /// - _IBTFaxApiEvents
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBTFaxApiEvents\0\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("DC50A422-BA41-11D4-9026-0080BD080808")]
    public class BTFaxApiClass : IBTFaxApi, BTFaxApi, _IBTFaxApiEvents_Event {

        /// <summary>
        /// Has the same parameter types and order as DUNCreateConnection: two VARIANTs, a BSTR and
        /// an int flag. The same argument set fits both, and they differ only in the COM class that
        /// receives the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void FAXCreateConnection([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object guid, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string szServiceName, [System.Runtime.InteropServices.InAttribute()] int IsServer);

        /// <summary>
        /// Has the same shape as DUNRemoveConnection: an int flag and a 16-bit short. An int port
        /// value above 32767 must be cast and wraps, so 40000 becomes -25536.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void FAXRemoveConnection([System.Runtime.InteropServices.InAttribute()] int bServer, [System.Runtime.InteropServices.InAttribute()] short nComPort);
    }
    
    /// <summary>
    /// The class exposes the following interfaces:
    /// - BTGAPApi
    /// - IBTGAPApi
    /// - _IBTGAPEvents
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBTGAPEvents\0\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("B405D36C-76B3-43F0-98FD-4193F41B7A10")]
    public class BTGAPApiClass : IBTGAPApi, BTGAPApi, _IBTGAPEvents_Event {

        /// <summary>
        /// pin_code_len is passed separately from the pin_code VARIANT, and the marshaler does not
        /// compare the two, so the caller must keep them consistent. The two mask parameters are
        /// unsigned 32-bit, so a value such as 0x80000000 passes without a cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void GAPBond([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, [System.Runtime.InteropServices.InAttribute()] int pin_code_len, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object pin_code, [System.Runtime.InteropServices.InAttribute()] uint trusted_mask_low, [System.Runtime.InteropServices.InAttribute()] uint trusted_mask_hi);

        /// <summary>
        /// Takes and returns nothing. A failing HRESULT surfaces as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void GAPStopInquiry();

        /// <summary>
        /// force_new is a 32-bit int passed by value, not a bool. bda goes across as a VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void GAPStartDiscovery([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, [System.Runtime.InteropServices.InAttribute()] int force_new);

        /// <summary>
        /// The result is a VARIANT unmarshaled to object, so the caller must check its runtime type
        /// before casting. p_list_size is by reference, so C# requires the variable to be assigned
        /// before the call. max_size is a separate inbound int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GAPGetAvailableServices([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, [System.Runtime.InteropServices.InAttribute()] ref int p_list_size, [System.Runtime.InteropServices.InAttribute()] int max_size);

        /// <summary>
        /// Same as GAPStartDiscovery with an extra guid VARIANT between bda and force_new. The
        /// order of the two VARIANTs is not checked at compile time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern void GAPStartServiceDiscovery([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object guid, [System.Runtime.InteropServices.InAttribute()] int force_new);

        /// <summary>
        /// lpDispatch is marshaled as IDispatch, so the object passed must be exposable to COM
        /// through that interface. dwCallingProcessID is an unsigned 32-bit value, so an int needs
        /// a cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void RegisterSink([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object lpDispatch, [System.Runtime.InteropServices.InAttribute()] uint dwCallingProcessID);

        /// <summary>
        /// The parameter lacks the In attribute its neighbours carry, but a by-value int is
        /// marshaled inward only either way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void GAPStartInquiry(int bEnableNoFiltersCB);

        /// <summary>
        /// Has the same shape as GAPGetAvailableServices without bda. It returns a VARIANT-derived
        /// object and takes a by-reference int that must be assigned before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GAPGetLocalServices([System.Runtime.InteropServices.InAttribute()] ref int p_list_size, [System.Runtime.InteropServices.InAttribute()] int max_size);

        /// <summary>
        /// Takes only the IDispatch object, without the process id that RegisterSink also takes.
        /// The wrapper keeps no reference, so the caller must still hold the object it wants to
        /// pass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern void UnregisterSink([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object lpDispatch);

        /// <summary>
        /// lNumFilters is passed apart from the filters VARIANT, and nothing here checks the count
        /// against its contents. All three int arguments are 32-bit values passed by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern void GAPStartFilteredInquiry([System.Runtime.InteropServices.InAttribute()] int lFilterType, [System.Runtime.InteropServices.InAttribute()] int lDuration, [System.Runtime.InteropServices.InAttribute()] int lNumFilters, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object filters);

        /// <summary>
        /// Returns a VARIANT as object, like the other getters. bIsServer has no In attribute but,
        /// as a by-value int, it is marshaled inward only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GAPGetConnectionStats([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object guid, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string serviceName, int bIsServer);

        /// <summary>
        /// Has the same shape as GAPGetLocalServices: a by-reference size that must be assigned
        /// first and an inbound maximum. The result object must be type-checked by the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GAPGetActiveConnections([System.Runtime.InteropServices.InAttribute()] ref int plListSize, [System.Runtime.InteropServices.InAttribute()] int lMaxSize);

        /// <summary>
        /// bda is ref with both In and Out, so the VARIANT is marshaled to the server and back.
        /// After the call the caller's variable may hold a different object. plState and pulOpParam
        /// are out ints written by the server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern void GAPGetServiceState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object bda, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object guid, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string serviceName, out int plState, out int pulOpParam);

        /// <summary>
        /// Has exactly the same signature as GAPGetServiceState. The two are told apart only by
        /// name and DispId 14, so late-bound callers must pick the right number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual extern void GAPGetApplicationState([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object bda, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object guid, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string serviceName, out int plState, out int pulOpParam);

        /// <summary>
        /// plNumDevices is out, not ref as in the other list getters, so no starting value is sent
        /// and the variable need not be assigned first. lMaxDevices is inbound.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GAPGetInquiredDevices(out int plNumDevices, [System.Runtime.InteropServices.InAttribute()] int lMaxDevices);

        /// <summary>
        /// Takes two inbound VARIANTs and returns nothing, so success shows only as the absence of
        /// an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern void GAPRemoveExtAppConnection([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object guid);

        /// <summary>
        /// Same as GAPGetAvailableServices with a trailing int lFilter. It has its own DispId, 17,
        /// and returns a VARIANT-derived object the same way.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object GAPGetAvailableServicesEx([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, [System.Runtime.InteropServices.InAttribute()] ref int p_list_size, [System.Runtime.InteropServices.InAttribute()] int max_size, [System.Runtime.InteropServices.InAttribute()] int lFilter);
    }
    
    /// <summary>
    /// The class exposes the following interfaces:
    /// - BTGNWApi
    /// - IBTGNWApi
    /// - _IBTGNWApiEvents
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBTGNWApiEvents\0\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("527BA1C6-653C-4980-8C57-7542655E5C5D")]
    public class BTGNWApiClass : IBTGNWApi, BTGNWApi, _IBTGNWApiEvents_Event {

        /// <summary>
        /// Has the same parameter types and order as DUNCreateConnection, with the int flag named
        /// bServer here. It is not a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void GNWCreateConnection([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object guid, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string szServiceName, [System.Runtime.InteropServices.InAttribute()] int bServer);

        /// <summary>
        /// Takes a guid VARIANT and an int flag, unlike DUNRemoveConnection and
        /// FAXRemoveConnection, which take an int and a short port. An argument list from those
        /// calls will not fit here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void GNWRemoveConnection([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object guid, [System.Runtime.InteropServices.InAttribute()] int bServer);
    }
    
    /// <summary>
    /// The class exposes the following interfaces:
    /// - BTHAGApi
    /// - IBTHAGApi
    /// - _IBTHAGApiEvents
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBTHAGApiEvents\0\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("906D0E71-55E7-478C-ACC4-8F1ACEF0B0B3")]
    public class BTHAGApiClass : IBTHAGApi, BTHAGApi, _IBTHAGApiEvents_Event {

        /// <summary>
        /// Takes and returns nothing. Any connection it sets up stays inside the COM object behind
        /// this wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void HAGCreateServerConnection();

        /// <summary>
        /// Takes one inbound int. The class itself keeps no record of which values are valid.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void HAGRemoveServerConnection([System.Runtime.InteropServices.InAttribute()] int lHandle);

        /// <summary>
        /// bda goes as a VARIANT and serviceName as a BSTR. A null string becomes a null BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern void HAGConnectHeadset([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string serviceName);

        /// <summary>
        /// Pairs a bda VARIANT with an int, unlike HAGConnectHeadset, which takes a BSTR in that
        /// position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern void HAGDisconnectHeadset([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, [System.Runtime.InteropServices.InAttribute()] int lHandle);

        /// <summary>
        /// lStatus is a plain 32-bit int. Nothing here gives meaning to particular values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern void HAGConnectConfirm([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, [System.Runtime.InteropServices.InAttribute()] int lStatus);

        /// <summary>
        /// Same as HAGConnectHeadset with a trailing 32-bit int named Uuid. That argument is an
        /// int, not a guid VARIANT like the guid parameters in the other classes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern void HAGConnectHeadsetUuid([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string serviceName, [System.Runtime.InteropServices.InAttribute()] int Uuid);

        /// <summary>
        /// Takes a single inbound int and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern void HAGVROperation([System.Runtime.InteropServices.InAttribute()] int lOperation);

        /// <summary>
        /// plThrottleBytes is an out int written by the server, so the caller need not initialize
        /// it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern void HAGAVStreamingQuery(out int plThrottleBytes);
    }
    
    /// <summary>
    /// The class exposes the following interfaces:
    /// - BTHCRPApi
    /// - IBTHCRPApi
    /// - _IBTHCRPApiEvents
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBTHCRPApiEvents\0\0")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("30901039-8378-40B1-A820-D2C961DD77E6")]
    public class BTHCRPApiClass : IBTHCRPApi, BTHCRPApi, _IBTHCRPApiEvents_Event {

        /// <summary>
        /// Takes two VARIANTs and a BSTR. Unlike the DUN, Fax and GNW create calls, it has no
        /// trailing int flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern void HCRPCreateConnection([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object guid, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string szServiceName);

        /// <summary>
        /// Takes no arguments, so it cannot name which connection to remove. It acts on whatever
        /// the COM object tracks.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern void HCRPRemoveConnection();

        /// <summary>
        /// Subscribes a handler to the _IBTHCRPApiEvents source through the runtime's
        /// connection-point support. It is an accessor, not a dispatch call, so it has no DispId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void add_StateChange(_IBTHCRPApiEvents_StateChangeEventHandler handler);

        /// <summary>
        /// Removal matches by delegate equality, so pass a delegate with the same target and method
        /// as the one added. Otherwise the earlier handler stays attached.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void remove_StateChange(_IBTHCRPApiEvents_StateChangeEventHandler handler);
    }
}
