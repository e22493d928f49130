namespace BTSTACKSERVERLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// IBTTraceControl Interface
    /// </summary>
    [ComImportAttribute()]
    [TypeLibTypeAttribute(4160)]
    [GuidAttribute("0912ED20-09BA-11D5-A1FB-0090960218CB")]
    public interface IBTTraceControl {
        
        /// <summary>
        /// TraceControl Method of the IBTTraceControl Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void TraceControl([InAttribute()] uint protocol_trace_flags, [InAttribute()] short btcom_trace_level, [InAttribute()] short btm_trace_level, [InAttribute()] short l2cap_trace_level, [InAttribute()] short rfcomm_trace_level, [InAttribute()] short sdp_trace_level, [InAttribute()] short obex_trace_level, [InAttribute()] short btkrnl_trace_level, [InAttribute()] short hci_trace_level, [InAttribute()] short oapp_trace_level, [InAttribute()] short sync_trace_level);
    }
    
    /// <summary>
    /// IBTBUSApiEvents Interface
    /// </summary>
    [ComImportAttribute()]
    [InterfaceTypeAttribute(2)]
    [TypeLibTypeAttribute(4096)]
    [GuidAttribute("6B6F47A8-4647-4221-AF76-DEE2011B4B03")]
    public interface _IBTBUSApiEvents {
        
        /// <summary>
        /// OnResponse Method of the IBTBUSApiEvents Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void OnResponse([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] int response);
        
        /// <summary>
        /// OnActiveSyncState Method of the IBTBUSApiEvents Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        void OnActiveSyncState([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] int State);
    }
    
    /// <summary>
    /// IBTSYNCApi Interface
    /// </summary>
    [ComImportAttribute()]
    [TypeLibTypeAttribute(4160)]
    [GuidAttribute("97E7FBA8-989B-4114-A783-D7DE2FF20934")]
    public interface IBTSYNCApi {
        
        /// <summary>
        /// SYNC_Synchronize Method of the IBTSYNCApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void SYNC_Synchronize([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object guid, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string szServiceName, [InAttribute()] int lDataTypes);
        
        /// <summary>
        /// SYNC_CreateServerConnection Method of the IBTSYNCApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        void SYNC_CreateServerConnection([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object guid);
        
        /// <summary>
        /// SYNC_RemoveServerConnection Method of the IBTSYNCApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        void SYNC_RemoveServerConnection();
        
        /// <summary>
        /// SYNC_Abort Method of the IBTSYNCApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        void SYNC_Abort();
        
        /// <summary>
        /// SYNC_ResolveConflict Method of the IBTSYNCApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        void SYNC_ResolveConflict([InAttribute()] int lHandle, [InAttribute()] int lDecision, [InAttribute()] int bApplyToAll);
        
        /// <summary>
        /// SYNC_Authorize0Vcf Method of the IBTSYNCApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        void SYNC_Authorize0Vcf([InAttribute()] int lHandle, [InAttribute()] int lRequest, [InAttribute()] int lResponse, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string szName);
        
        /// <summary>
        /// SYNC_DeleteConfirmation Method of the IBTSYNCApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        void SYNC_DeleteConfirmation([InAttribute()] int lDecision, [InAttribute()] int bApplyToAll);
        
        /// <summary>
        /// SYNC_Backup Method of the IBTSYNCApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        void SYNC_Backup([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object guid, [InAttribute()] int lDataTypes, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string szPath);
    }
    
    /// <summary>
    /// IBTSYNCDataCallbackApi Interface
    /// </summary>
    [ComImportAttribute()]
    [TypeLibTypeAttribute(4160)]
    [GuidAttribute("D0B6AF5C-14DC-4126-BC21-6D37862BF001")]
    public interface IBTSYNCDataCallbackApi {
        
        /// <summary>
        /// SYNC_AcceptRequest Method of the IBTSYNCDataCallbackApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void SYNC_AcceptRequest([InAttribute()] int lHandle, [InAttribute()] int bAccept);
    }
    
    /// <summary>
    /// IBTVDPApi Interface
    /// </summary>
    [ComImportAttribute()]
    [TypeLibTypeAttribute(4160)]
    [GuidAttribute("D149C2CC-F693-4EB0-8730-EB10DA7C3786")]
    public interface IBTVDPApi {
        
        /// <summary>
        /// VDP_GetState Method of the IBTVDPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void VDP_GetState(out int pState, out ulong pAddr);
        
        /// <summary>
        /// VDP_ConnectToSource Method of the IBTVDPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        void VDP_ConnectToSource([InAttribute()] byte src1, [InAttribute()] byte src2, [InAttribute()] byte src3, [InAttribute()] byte src4, [InAttribute()] byte src5, [InAttribute()] byte src6);
        
        /// <summary>
        /// VDP_Disconnect Method of the IBTVDPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        void VDP_Disconnect();
    }
    
    /// <summary>
    /// IBTOPPDataCallbackApi Interface
    /// </summary>
    [ComImportAttribute()]
    [TypeLibTypeAttribute(4160)]
    [GuidAttribute("23423D80-C492-11D4-9185-0080BD080808")]
    public interface IBTOPPDataCallbackApi {
        
        /// <summary>
        /// OPP_AcceptRequest Method of the IBTOPPDataCallbackApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void OPP_AcceptRequest([InAttribute()] int lHandle, [InAttribute()] int bAccept);
    }
    
    /// <summary>
    /// IBTPBAPApi Interface
    /// </summary>
    [ComImportAttribute()]
    [TypeLibTypeAttribute(4160)]
    [GuidAttribute("FD43FDB9-F6D9-467F-BBF2-D92846451E52")]
    public interface IBTPBAPApi {
        
        /// <summary>
        /// PBAPConnectPbapServer Method of the IBTPBAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void PBAPConnectPbapServer([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string serviceName);
        
        /// <summary>
        /// PBAPDisconnectPbapServer Method of the IBTPBAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        void PBAPDisconnectPbapServer([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] int lHandle);
        
        /// <summary>
        /// PBAPDownloadPhonebook Method of the IBTPBAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        void PBAPDownloadPhonebook([InAttribute()] int lOption);
        
        /// <summary>
        /// PBAPReadPhonebookEntry Method of the IBTPBAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        void PBAPReadPhonebookEntry([InAttribute()] int lIndex);
        
        /// <summary>
        /// PBAPFindPhonebookEntryByName Method of the IBTPBAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        void PBAPFindPhonebookEntryByName([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Name, out int lIndex);
        
        /// <summary>
        /// PBAPFindPhonebookEntryByNumber Method of the IBTPBAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        void PBAPFindPhonebookEntryByNumber([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string phoneNumber, out int lIndex);
    }
    
    /// <summary>
    /// IBTProximity Interface
    /// </summary>
    [ComImportAttribute()]
    [TypeLibTypeAttribute(4160)]
    [GuidAttribute("2FB569F2-776E-475E-B6D6-B5BBEB382EDF")]
    public interface IBTProximity {
        
        /// <summary>
        /// ProximityGetMode Method of the IBTProximity Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void ProximityGetMode(out int pMode);
        
        /// <summary>
        /// ProximityEnable Method of the IBTProximity Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        void ProximityEnable([InAttribute()] long prox_dev_addr);
        
        /// <summary>
        /// ProximityDisable Method of the IBTProximity Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        void ProximityDisable();
        
        /// <summary>
        /// ProximityIsEnabled Method of the IBTProximity Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        void ProximityIsEnabled(out int pCurrentState, out long bda, [InAttribute()] long remote_bda, out int fSupported);
        
        /// <summary>
        /// ProximityGetRSSILock Method of the IBTProximity Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        void ProximityGetRSSILock([InAttribute()] long addr, out double pnRSSILock);
        
        /// <summary>
        /// ProximitySetRSSILock Method of the IBTProximity Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        void ProximitySetRSSILock([InAttribute()] long addr, [InAttribute()] double nRSSILock);
    }
}
