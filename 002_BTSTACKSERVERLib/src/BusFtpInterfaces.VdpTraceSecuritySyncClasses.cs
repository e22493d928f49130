#pragma warning disable 1591

namespace BTSTACKSERVERLib
{
    /// <summary>
    /// IBTBUSApi Interface
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Runtime.InteropServices.GuidAttribute("6A105A28-093A-4AD0-99F6-4AAE26E9D25C")]
    public interface IBTBUSApi
    {
        /// <summary>
        /// TypeLibType 4160 on this interface is FDispatchable plus FDual, so its members can be
        /// called through the vtable or through IDispatch by these DispIds. Both results come back
        /// through out parameters rather than a return value, so a caller must supply two int
        /// variables. Because bda is typed object and marshaled as a VARIANT, its shape is checked
        /// during marshaling or by the server, never at compile time.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void BUS_GetSupportedFeatures([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, out int pSupported, out int pFeatures);

        /// <summary>
        /// Takes one VARIANT-marshaled bda and returns nothing; the compiler accepts any object
        /// here, so a value of the wrong kind is only rejected at run time.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void BUS_StartActiveSync([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object bda);

        /// <summary>
        /// Has exactly the same signature as BUS_StartActiveSync, one VARIANT-marshaled bda and no
        /// result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void BUS_StopActiveSync([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object bda);

        /// <summary>
        /// Takes no arguments and returns nothing. As with every member of an imported interface
        /// without PreserveSig, a failing HRESULT from the server surfaces as an exception rather
        /// than as a result code.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void BUS_CreateServerConnection();

        /// <summary>
        /// Takes no arguments. Nothing on the managed side records whether
        /// BUS_CreateServerConnection was called first, so the server alone decides how an
        /// unmatched call is handled.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void BUS_RemoveServerConnection();

        /// <summary>
        /// The state is written through the out int, so the call needs a variable, not a value. The
        /// number it holds carries meaning only for the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void GetActiveSyncState([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, out int pState);
    }

    /// <summary>
    /// BTVDPApi
    /// </summary>
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBTVDPApiEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    [System.Runtime.InteropServices.GuidAttribute("F8B39419-E349-4EF6-A7B9-881142CA4D42")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public partial class BTVDPApiClass : BTSTACKSERVERLib.IBTVDPApi, BTSTACKSERVERLib.BTVDPApi, BTSTACKSERVERLib._IBTVDPApiEvents_Event
    {
        /// <summary>
        /// Declared extern with InternalCall and MethodCodeType.Runtime, so the runtime, not
        /// managed code, dispatches the call to the COM object behind this class. Two values come
        /// back: an int state and a 64-bit unsigned ulong in pAddr.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void VDP_GetState(out int pState, out ulong pAddr);

        /// <summary>
        /// Six single bytes are passed by value in src1 to src6 order. They share one type, so
        /// swapping two arguments still compiles; the server sees them only by position.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void VDP_ConnectToSource([System.Runtime.InteropServices.In] byte src1, [System.Runtime.InteropServices.In] byte src2, [System.Runtime.InteropServices.In] byte src3, [System.Runtime.InteropServices.In] byte src4, [System.Runtime.InteropServices.In] byte src5, [System.Runtime.InteropServices.In] byte src6);

        /// <summary>
        /// Takes nothing. Because the class uses ClassInterfaceType.None, no class interface is
        /// generated, and members like this are reached through the interfaces the class
        /// implements.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void VDP_Disconnect();
    }

    /// <summary>
    /// IBTFTPApi Interface
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(4160)]
    [System.Runtime.InteropServices.GuidAttribute("B25E8120-4816-492A-B044-7416BB056A85")]
    public interface IBTFTPApi
    {
        /// <summary>
        /// addr and guid go out as VARIANTs and szServiceName as a BSTR, so a null string arrives
        /// as a null BSTR. The int written to pHandle has the same type as the lHandle argument
        /// taken by the other FTP_ client methods below.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void FTP_ClientOpen([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object addr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object guid, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szServiceName, out int pHandle);

        /// <summary>
        /// lHandle is passed by value as a 32-bit int. The declarations keep no record of open or
        /// closed handles, so a repeated or unknown handle is passed through unchanged and the
        /// server decides the outcome.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void FTP_ClientClose([System.Runtime.InteropServices.In] int lHandle);

        /// <summary>
        /// Unlike its neighbours, szName carries no In attribute. A by-value string parameter
        /// marshals inward by default, so it still reaches the server as a BSTR and nothing is
        /// copied back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void FTP_PutFile([System.Runtime.InteropServices.In] int lHandle, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szName);

        /// <summary>
        /// Takes two BSTRs in fixed order, szFile then szLocal. Both are plain strings, so swapping
        /// them compiles without any warning.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void FTP_GetFile([System.Runtime.InteropServices.In] int lHandle, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szFile, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szLocal);

        /// <summary>
        /// Takes only the handle and has no out parameter or return value, so whatever the server
        /// produces for it does not come back through this call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void FTP_FolderListing([System.Runtime.InteropServices.In] int lHandle);

        /// <summary>
        /// Takes the handle and one BSTR; the string is passed by value and is not returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void FTP_ChangeFolder([System.Runtime.InteropServices.In] int lHandle, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szFolder);

        /// <summary>
        /// The string goes out by value as a BSTR. COM binds arguments by position and the method
        /// by DispId, so the parameter name plays no part at run time.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void FTP_DeleteFile([System.Runtime.InteropServices.In] int lHandle, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szFolder);

        /// <summary>
        /// Takes only the handle, with the same shape as FTP_FolderListing, FTP_Parent and
        /// FTP_Root.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void FTP_Abort([System.Runtime.InteropServices.In] int lHandle);

        /// <summary>
        /// Handle-only call; the four handle-only methods differ solely in DispId and name, so they
        /// must not be confused when wiring callers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void FTP_Parent([System.Runtime.InteropServices.In] int lHandle);

        /// <summary>
        /// Handle-only call dispatched as id 10.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void FTP_Root([System.Runtime.InteropServices.In] int lHandle);

        /// <summary>
        /// Takes the handle followed by one BSTR, the same argument shape as FTP_CreateFolder,
        /// FTP_ChangeFolder and FTP_DeleteFile.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        void FTP_CreateEmpty([System.Runtime.InteropServices.In] int lHandle, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szFile);

        /// <summary>
        /// Same argument shape as FTP_CreateEmpty; only the DispId, 12, and the name separate them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void FTP_CreateFolder([System.Runtime.InteropServices.In] int lHandle, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szFolder);

        /// <summary>
        /// Its DispId is 14, not 13. Dispatch ids are matched by value against the server, so they
        /// stay exactly as declared even where they are not consecutive. It takes a VARIANT guid
        /// and no lHandle.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        void FTP_CreateServerConnection([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object guid);

        /// <summary>
        /// Takes no arguments and returns nothing; nothing on the managed side ties it to a
        /// previous FTP_CreateServerConnection.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        void FTP_RemoveServerConnection();
    }

    /// <summary>
    /// BTTraceControl
    /// </summary>
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBTTraceControlEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    [System.Runtime.InteropServices.GuidAttribute("0912ED22-09BA-11D5-A1FB-0090960218CB")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public partial class BTTraceControlClass : IBTTraceControl, BTTraceControl, _IBTTraceControlEvents_Event
    {
        /// <summary>
        /// Takes one uint of flags followed by ten short levels, one per named component. The ten
        /// levels share a type, so their order is the only thing telling them apart, and a
        /// misplaced argument still compiles. Each level is limited to the short range, -32768 to
        /// 32767.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void TraceControl([System.Runtime.InteropServices.In] uint protocol_trace_flags, [System.Runtime.InteropServices.In] short btcom_trace_level, [System.Runtime.InteropServices.In] short btm_trace_level, [System.Runtime.InteropServices.In] short l2cap_trace_level, [System.Runtime.InteropServices.In] short rfcomm_trace_level, [System.Runtime.InteropServices.In] short sdp_trace_level, [System.Runtime.InteropServices.In] short obex_trace_level, [System.Runtime.InteropServices.In] short btkrnl_trace_level, [System.Runtime.InteropServices.In] short hci_trace_level, [System.Runtime.InteropServices.In] short oapp_trace_level, [System.Runtime.InteropServices.In] short sync_trace_level);
    }

    /// <summary>
    /// BTSecurityCallback
    /// </summary>
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBTSecurityCallbackEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    [System.Runtime.InteropServices.GuidAttribute("5775505C-9EF1-11D4-AE46-0080BD080808")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public partial class BTSecurityCallbackClass : IBTSecurityCallback, BTSecurityCallback, _IBTSecurityCallbackEvents_Event
    {
        /// <summary>
        /// lpDispatch is marshaled as an IDispatch pointer, so the object passed must be one the
        /// interop layer can expose through IDispatch, or marshaling fails before the server is
        /// reached.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void RegisterSecurity([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object lpDispatch);

        /// <summary>
        /// Has the same single IDispatch-marshaled argument as RegisterSecurity.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void UnregisterSecurity([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object lpDispatch);

        /// <summary>
        /// Takes eight arguments in fixed order: four VARIANTs, then pin_code_len as a short, the
        /// two uint mask halves and an int Result. If the halves carry one 64-bit mask m, a caller
        /// passes low = (uint)m and hi = (uint)(m &gt;&gt; 32). For example, m = 0x0000000300000005
        /// gives low = 5 and hi = 3.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void BTPINCodeRequestCallback([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object bd_addr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object dev_class, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object bd_name, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pin_code, [System.Runtime.InteropServices.In] short pin_code_len, [System.Runtime.InteropServices.In] uint trusted_mask_low, [System.Runtime.InteropServices.In] uint trusted_mask_hi, [System.Runtime.InteropServices.In] int Result);

        /// <summary>
        /// Same list as BTPINCodeRequestCallback without pin_code and pin_code_len, so the mask
        /// halves move up to fourth and fifth place. Code that copies arguments between the two
        /// calls must shift them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void BTAuthorizeRequestCallback([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object bd_addr, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object dev_class, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object bd_name, [System.Runtime.InteropServices.In] uint trusted_mask_low, [System.Runtime.InteropServices.In] uint trusted_mask_hi, [System.Runtime.InteropServices.In] int Result);

        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void OPP_ServerEventAuthorization([System.Runtime.InteropServices.In] int sessionHandle, [System.Runtime.InteropServices.In] int @event, [System.Runtime.InteropServices.In] int authorization, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        /// <summary>
        /// Parameter list identical to OPP_ServerEventAuthorization; only the DispId, 6, and the
        /// name differ.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void FTP_ServerEventAuthorization([System.Runtime.InteropServices.In] int sessionHandle, [System.Runtime.InteropServices.In] int @event, [System.Runtime.InteropServices.In] int authorization, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        /// <summary>
        /// Parameter list identical to the OPP_ and FTP_ variants and dispatched as id 7. Three
        /// ints of one type precede the BSTR, so their order must be kept.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void Sync_ServerEventAuthorization([System.Runtime.InteropServices.In] int sessionHandle, [System.Runtime.InteropServices.In] int @event, [System.Runtime.InteropServices.In] int authorization, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);

        /// <summary>
        /// After three ints come two BSTRs, userid then password. Both are passed by value and
        /// neither is written back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void OAPP_AuthenticateAuthentication([System.Runtime.InteropServices.In] int lRefData, [System.Runtime.InteropServices.In] int @event, [System.Runtime.InteropServices.In] int authentication, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string userid, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string password);
    }

    /// <summary>
    /// BTSYNCApi
    /// </summary>
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBTSYNCApiEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    [System.Runtime.InteropServices.GuidAttribute("0DCE1F17-9C9F-487E-A166-7BB1FCC44EAA")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public partial class BTSYNCApiClass : IBTSYNCApi, BTSYNCApi, _IBTSYNCApiEvents_Event
    {
        /// <summary>
        /// Takes two VARIANTs, a BSTR service name and an int lDataTypes. The int is passed
        /// unchanged, so which values it accepts is decided by the server.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SYNC_Synchronize([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object guid, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szServiceName, [System.Runtime.InteropServices.In] int lDataTypes);

        /// <summary>
        /// Takes one VARIANT-marshaled guid, the same shape as FTP_CreateServerConnection on
        /// IBTFTPApi.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SYNC_CreateServerConnection([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object guid);

        /// <summary>
        /// Takes no arguments; a failing HRESULT from the server is raised as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SYNC_RemoveServerConnection();

        /// <summary>
        /// Takes no handle, so it addresses whatever the server treats as the current sync
        /// operation rather than one chosen by the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SYNC_Abort();

        /// <summary>
        /// bApplyToAll is an int, not a bool, so it marshals as a 32-bit integer and reaches the
        /// server unchanged. All three arguments are ints, so their order is the only thing
        /// separating them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SYNC_ResolveConflict([System.Runtime.InteropServices.In] int lHandle, [System.Runtime.InteropServices.In] int lDecision, [System.Runtime.InteropServices.In] int bApplyToAll);

        /// <summary>
        /// Takes four arguments in order: three ints (lHandle, lRequest, lResponse), then szName as
        /// a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SYNC_Authorize0Vcf([System.Runtime.InteropServices.In] int lHandle, [System.Runtime.InteropServices.In] int lRequest, [System.Runtime.InteropServices.In] int lResponse, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szName);

        /// <summary>
        /// Unlike SYNC_ResolveConflict, this takes no lHandle, only the decision and the
        /// apply-to-all int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SYNC_DeleteConfirmation([System.Runtime.InteropServices.In] int lDecision, [System.Runtime.InteropServices.In] int bApplyToAll);

        /// <summary>
        /// Starts like SYNC_Synchronize with bda and guid, but then takes lDataTypes before the
        /// string, whereas SYNC_Synchronize takes its string before the int. Mixing the two orders
        /// fails to compile because int and string differ.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SYNC_Backup([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object guid, [System.Runtime.InteropServices.In] int lDataTypes, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string szPath);
    }

    /// <summary>
    /// BTSYNCDataCallbackApi
    /// </summary>
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBTSYNCDataCallbackEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    [System.Runtime.InteropServices.GuidAttribute("193E34DF-0513-4367-82BB-8F64E6F41D64")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public partial class BTSYNCDataCallbackApiClass : IBTSYNCDataCallbackApi, BTSYNCDataCallbackApi, _IBTSYNCDataCallbackEvents_Event
    {
        /// <summary>
        /// Takes two ints, a handle and bAccept. bAccept is an int rather than a bool, so it
        /// marshals as a 32-bit integer and the server interprets its value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall, MethodCodeType = System.Runtime.CompilerServices.MethodCodeType.Runtime)]
        public virtual extern void SYNC_AcceptRequest([System.Runtime.InteropServices.In] int lHandle, [System.Runtime.InteropServices.In] int bAccept);
    }
}
#pragma warning restore 1591
