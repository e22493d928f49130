namespace BTSTACKSERVERLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// IBTHCRPApiEvents Interface
    /// </summary>
    [ComImportAttribute()]
    [InterfaceTypeAttribute(2)]
    [TypeLibTypeAttribute(4096)]
    [GuidAttribute("195C6BB3-89EC-49D4-903D-9ABC3CF5A4A0")]
    public interface _IBTHCRPApiEvents {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void StateChange([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object refHDPHCRP, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object refDevAddress, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object refSPP, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object refHDP, [InAttribute()] uint wError);
    }
    
    /// <summary>
    /// IBTMAPApiEvents Interface
    /// </summary>
    [ComImportAttribute()]
    [InterfaceTypeAttribute(2)]
    [TypeLibTypeAttribute(4096)]
    [GuidAttribute("75E80817-0FCE-46EF-A749-655B3CC0169A")]
    public interface _IBTMAPApiEvents {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void StateChange([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object refMAPClient, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object refDevAddress, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object refSPU, [InAttribute()] int State, [InAttribute()] int Error);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        void MessageStatusNotify([InAttribute()] int instanceID, [InAttribute()] int MASID, [InAttribute()] int NotificationStatus, [InAttribute()] int MsgHandle, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Type);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        void ReadMessageComplete([InAttribute()] int instanceID, [InAttribute()] int ObexRspCode, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string MapClientHandle, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Subject, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string ReceptionStatus, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Datetime, [InAttribute()] int Size);
    }
    
    /// <summary>
    /// IBTLAPApiEvents Interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [InterfaceTypeAttribute(2)]
    [TypeLibTypeAttribute(4096)]
    [GuidAttribute("00000000-0000-0000-0000-000000000003")]
    public interface _IBTLAPApiEvents {
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void StateChange([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object sender, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object pluginid, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object serviceid, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object serviceVersion, [InAttribute()] short state, [InAttribute()] uint errorcode);
    }
    
    [ComVisibleAttribute(false)]
    public delegate void _IBTBUSApiEvents_OnResponseEventHandler(object bda, int response);
    
    [ComVisibleAttribute(false)]
    public delegate void _IBTBUSApiEvents_OnActiveSyncStateEventHandler(object bda, int State);
    
    [ComVisibleAttribute(false)]
    public delegate void _IBTHCRPApiEvents_StateChangeEventHandler(object refHDPHCRP, object refDevAddress, object refSPP, object refHDP, uint wError);
    
    [ComVisibleAttribute(false)]
    public delegate void _IBTMAPApiEvents_StateChangeEventHandler(object refMAPClient, object refDevAddress, object refSPU, int State, int Error);
    
    [ComVisibleAttribute(false)]
    public delegate void _IBTMAPApiEvents_MessageStatusNotifyEventHandler(int instanceID, int MASID, int NotificationStatus, int MsgHandle, string Type);
    
    [ComVisibleAttribute(false)]
    public delegate void _IBTMAPApiEvents_ReadMessageCompleteEventHandler(int instanceID, int ObexRspCode, string MapClientHandle, string Subject, string ReceptionStatus, string Datetime, int Size);
    
    [ComVisibleAttribute(false)]
    public delegate void _IBTLAPApiEvents_StateChangeEventHandler(object sender, object pluginid, object serviceid, object serviceVersion, short state, uint errorcode);
    
    /// <summary>
    /// IBTDUNApi Interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [TypeLibTypeAttribute(4160)]
    [GuidAttribute("00000000-0000-0000-0000-000000000004")]
    public interface IBTDUNApi {
        
        /// <summary>
        /// DUNCreateConnection Method of the IBTDUNApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void DUNCreateConnection([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object guid, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string szServiceName, [InAttribute()] int IsServer);
        
        /// <summary>
        /// DUNRemoveConnection Method of the IBTDUNApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        void DUNRemoveConnection([InAttribute()] int bServer, [InAttribute()] short nComPort);
    }
    
    /// <summary>
    /// IBTFaxApi Interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [TypeLibTypeAttribute(4160)]
    [GuidAttribute("00000000-0000-0000-0000-000000000005")]
    public interface IBTFaxApi {
        
        /// <summary>
        /// FAXCreateConnection Method of the IBTFaxApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void FAXCreateConnection([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object guid, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string szServiceName, [InAttribute()] int IsServer);
        
        /// <summary>
        /// FAXRemoveConnection Method of the IBTFaxApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        void FAXRemoveConnection([InAttribute()] int bServer, [InAttribute()] short nComPort);
    }
    
    /// <summary>
    /// IBTGAPApi Interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [TypeLibTypeAttribute(4160)]
    [GuidAttribute("00000000-0000-0000-0000-000000000006")]
    public interface IBTGAPApi {
        
        /// <summary>
        /// GAPBond Method of the IBTGAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void GAPBond([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] int pin_code_len, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object pin_code, [InAttribute()] uint trusted_mask_low, [InAttribute()] uint trusted_mask_hi);
        
        /// <summary>
        /// GAPStopInquiry Method of the IBTGAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        void GAPStopInquiry();
        
        /// <summary>
        /// GAPStartDiscovery Method of the IBTGAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        void GAPStartDiscovery([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] int force_new);
        
        /// <summary>
        /// GAPGetAvailableServices Method of the IBTGAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        object GAPGetAvailableServices([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] ref int p_list_size, [InAttribute()] int max_size);
        
        /// <summary>
        /// GAPStartServiceDiscovery Method of the IBTGAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        void GAPStartServiceDiscovery([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object guid, [InAttribute()] int force_new);
        
        /// <summary>
        /// RegisterSink Method of the IBTGAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        void RegisterSink([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object lpDispatch, [InAttribute()] uint dwCallingProcessID);
        
        /// <summary>
        /// GAPStartInquiry Method of the IBTGAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        void GAPStartInquiry(int bEnableNoFiltersCB);
        
        /// <summary>
        /// GAPGetLocalServices Method of the IBTGAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        object GAPGetLocalServices([InAttribute()] ref int p_list_size, [InAttribute()] int max_size);
        
        /// <summary>
        /// UnregisterSink Method of the IBTGAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(9)]
        void UnregisterSink([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object lpDispatch);
        
        /// <summary>
        /// GAPStartFilteredInquiry Method of the IBTGAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10)]
        void GAPStartFilteredInquiry([InAttribute()] int lFilterType, [InAttribute()] int lDuration, [InAttribute()] int lNumFilters, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object filters);
        
        /// <summary>
        /// GAPGetConnectionStats Method of the IBTGAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(11)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        object GAPGetConnectionStats([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object guid, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string serviceName, int bIsServer);
        
        /// <summary>
        /// GAPGetActiveConnections Method of the IBTGAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(12)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        object GAPGetActiveConnections([InAttribute()] ref int plListSize, [InAttribute()] int lMaxSize);
        
        /// <summary>
        /// GAPGetServiceState Method of the IBTGAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(13)]
        void GAPGetServiceState([InAttribute()] [OutAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] ref object bda, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object guid, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string serviceName, out int plState, out int pulOpParam);
        
        /// <summary>
        /// GAPGetApplicationState Method of the IBTGAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(14)]
        void GAPGetApplicationState([InAttribute()] [OutAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] ref object bda, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object guid, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string serviceName, out int plState, out int pulOpParam);
        
        /// <summary>
        /// GAPGetInquiredDevices Method of the IBTGAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(15)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        object GAPGetInquiredDevices(out int plNumDevices, [InAttribute()] int lMaxDevices);
        
        /// <summary>
        /// GAPRemoveExtAppConnection Method of the IBTGAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(16)]
        void GAPRemoveExtAppConnection([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object guid);
        
        /// <summary>
        /// GAPGetAvailableServicesEx Method of the IBTGAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(17)]
        [return: MarshalAsAttribute(UnmanagedType.Struct)]
        object GAPGetAvailableServicesEx([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] ref int p_list_size, [InAttribute()] int max_size, [InAttribute()] int lFilter);
    }
    
    /// <summary>
    /// IBTGNWApi Interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [TypeLibTypeAttribute(4160)]
    [GuidAttribute("00000000-0000-0000-0000-000000000007")]
    public interface IBTGNWApi {
        
        /// <summary>
        /// GNWCreateConnection Method of the IBTGNWApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void GNWCreateConnection([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object guid, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string szServiceName, [InAttribute()] int bServer);
        
        /// <summary>
        /// GNWRemoveConnection Method of the IBTGNWApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        void GNWRemoveConnection([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object guid, [InAttribute()] int bServer);
    }
    
    /// <summary>
    /// IBTHAGApi Interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [TypeLibTypeAttribute(4160)]
    [GuidAttribute("00000000-0000-0000-0000-000000000008")]
    public interface IBTHAGApi {
        
        /// <summary>
        /// HAGCreateServerConnection Method of the IBTHAGApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void HAGCreateServerConnection();
        
        /// <summary>
        /// HAGRemoveServerConnection Method of the IBTHAGApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        void HAGRemoveServerConnection([InAttribute()] int lHandle);
        
        /// <summary>
        /// HAGConnectHeadset Method of the IBTHAGApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        void HAGConnectHeadset([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string serviceName);
        
        /// <summary>
        /// HAGDisconnectHeadset Method of the IBTHAGApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        void HAGDisconnectHeadset([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] int lHandle);
        
        /// <summary>
        /// HAGConnectConfirm Method of the IBTHAGApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        void HAGConnectConfirm([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] int lStatus);
        
        /// <summary>
        /// HAGConnectHeadsetUuid Method of the IBTHAGApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        void HAGConnectHeadsetUuid([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string serviceName, [InAttribute()] int Uuid);
        
        /// <summary>
        /// HAGVROperation Method of the IBTHAGApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        void HAGVROperation([InAttribute()] int lOperation);
        
        /// <summary>
        /// HAGAVStreamingQuery Method of the IBTHAGApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        void HAGAVStreamingQuery(out int plThrottleBytes);
    }
    
    /// <summary>
    /// IBTHCRPApi Interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [TypeLibTypeAttribute(4160)]
    [GuidAttribute("00000000-0000-0000-0000-000000000009")]
    public interface IBTHCRPApi {
        
        /// <summary>
        /// HCRPCreateConnection Method of the IBTHCRPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void HCRPCreateConnection([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object guid, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string szServiceName);
        
        /// <summary>
        /// HCRPRemoveConnection Method of the IBTHCRPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        void HCRPRemoveConnection();
    }
    
    /// <summary>
    /// IBTHSPApi Interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [TypeLibTypeAttribute(4160)]
    [GuidAttribute("00000000-0000-0000-0000-00000000000A")]
    public interface IBTHSPApi {
        
        /// <summary>
        /// HSPCreateServerConnection Method of the IBTHSPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void HSPCreateServerConnection();
        
        /// <summary>
        /// HSPRemoveServerConnection Method of the IBTHSPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        void HSPRemoveServerConnection([InAttribute()] int lHandle);
        
        /// <summary>
        /// HSPConnectGateway Method of the IBTHSPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        void HSPConnectGateway([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string serviceName);
        
        /// <summary>
        /// HSPDisconnectGateway Method of the IBTHSPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        void HSPDisconnectGateway([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] int lHandle);
        
        /// <summary>
        /// HSPConnectConfirm Method of the IBTHSPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        void HSPConnectConfirm([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] int lStatus);
        
        /// <summary>
        /// HSPConnectGatewayUuid Method of the IBTHSPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        void HSPConnectGatewayUuid([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string serviceName, [InAttribute()] int Uuid);
        
        /// <summary>
        /// HSPDial Method of the IBTHSPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        void HSPDial([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string phone_number);
        
        /// <summary>
        /// HSPRedial Method of the IBTHSPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        void HSPRedial();
        
        /// <summary>
        /// HSPAnswer Method of the IBTHSPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(9)]
        void HSPAnswer([InAttribute()] int lCallId);
        
        /// <summary>
        /// HSPHold Method of the IBTHSPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10)]
        void HSPHold([InAttribute()] int lCallId, [InAttribute()] int bOnOff);
        
        /// <summary>
        /// HSPHangup Method of the IBTHSPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(11)]
        void HSPHangup([InAttribute()] int lCallId);
        
        /// <summary>
        /// HSPPrivacy Method of the IBTHSPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(12)]
        void HSPPrivacy([InAttribute()] int lCallId, [InAttribute()] int bOnOff);
        
        /// <summary>
        /// HSPDtmf Method of the IBTHSPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(13)]
        void HSPDtmf([InAttribute()] int iNum);
        
        /// <summary>
        /// HSPGetCallerID Method of the IBTHSPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(14)]
        void HSPGetCallerID([InAttribute()] int lCallId, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string szCallerID);
        
        /// <summary>
        /// HSPGetCallerName Method of the IBTHSPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(15)]
        void HSPGetCallerName([InAttribute()] int lCallId, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string szCallerName);
        
        /// <summary>
        /// HSPGetCallerPicture Method of the IBTHSPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(16)]
        void HSPGetCallerPicture([InAttribute()] int lCallId, [OutAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string szFileName);
    }
    
    /// <summary>
    /// IBTHidApi Interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [TypeLibTypeAttribute(4160)]
    [GuidAttribute("00000000-0000-0000-0000-00000000000B")]
    public interface IBTHidApi {
        
        /// <summary>
        /// HidConnect Method of the IBTHidApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void HidConnect([MarshalAsAttribute(UnmanagedType.Struct)] object bda, int lParam);
        
        /// <summary>
        /// HidDisconnect Method of the IBTHidApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        void HidDisconnect([MarshalAsAttribute(UnmanagedType.Struct)] object bda, int lParam);
    }
    
    /// <summary>
    /// IBTLAPApi Interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [TypeLibTypeAttribute(4160)]
    [GuidAttribute("00000000-0000-0000-0000-00000000000C")]
    public interface IBTLAPApi {
        
        /// <summary>
        /// LAPCreateConnection Method of the IBTLAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void LAPCreateConnection([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object guid, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string szServiceName, [InAttribute()] int bServer);
        
        /// <summary>
        /// LAPRemoveConnection Method of the IBTLAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        void LAPRemoveConnection([InAttribute()] int bServer, [InAttribute()] short nComPort);
        
        /// <summary>
        /// LAPDisconnect Method of the IBTLAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        void LAPDisconnect([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda);
    }
    
    /// <summary>
    /// IBTMAPApi Interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [TypeLibTypeAttribute(4160)]
    [GuidAttribute("00000000-0000-0000-0000-00000000000D")]
    public interface IBTMAPApi {
        
        /// <summary>
        /// MAPConnectMessageServer Method of the IBTMAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void MAPConnectMessageServer([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string serviceName);
        
        /// <summary>
        /// MAPDisconnectMessageServer Method of the IBTMAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        void MAPDisconnectMessageServer([InAttribute()] int lHandle);
        
        /// <summary>
        /// MAPSetNotification Method of the IBTMAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        void MAPSetNotification([InAttribute()] int lHandle, [InAttribute()] int bEnable);
        
        /// <summary>
        /// MAPDownloadMessage Method of the IBTMAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        void MAPDownloadMessage([InAttribute()] int lHandle, [InAttribute()] int bUnread);
        
        /// <summary>
        /// MAPReadMessage Method of the IBTMAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        void MAPReadMessage([InAttribute()] int lHandle, [InAttribute()] int lIndex);
        
        /// <summary>
        /// MAPSendMessage Method of the IBTMAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        void MAPSendMessage([InAttribute()] int lHandle, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string recipient, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string textMessage);
        
        /// <summary>
        /// MAPDeleteMessage Method of the IBTMAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        void MAPDeleteMessage([InAttribute()] int lHandle, [InAttribute()] int lIndex, [InAttribute()] int lStatusType, [InAttribute()] int lValue);
        
        /// <summary>
        /// MAPSetFolder Method of the IBTMAPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        void MAPSetFolder([InAttribute()] int lHandle, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Folder);
    }
    
    /// <summary>
    /// IBTMApi Interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [TypeLibTypeAttribute(4160)]
    [GuidAttribute("00000000-0000-0000-0000-00000000000E")]
    public interface IBTMApi {
        
        /// <summary>
        /// DeviceReset Method of the IBTMApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void DeviceReset([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object lpDispatch);
        
        /// <summary>
        /// DeviceUp Method of the IBTMApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        void DeviceUp(out int nFlag);
        
        /// <summary>
        /// Initialize Method of the IBTMApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        void Initialize();
        
        /// <summary>
        /// Terminate Method of the IBTMApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        void Terminate();
        
        /// <summary>
        /// ResetConfiguration Method of the IBTMApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        void ResetConfiguration();
    }
    
    /// <summary>
    /// IBTSPPApi Interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [TypeLibTypeAttribute(4160)]
    [GuidAttribute("00000000-0000-0000-0000-00000000000F")]
    public interface IBTSPPApi {
        
        /// <summary>
        /// SPPCreateConnection Method of the IBTSPPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void SPPCreateConnection([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bda, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object guid, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string szServiceName, [InAttribute()] int IsService);
        
        /// <summary>
        /// SPPRemoveConnection Method of the IBTSPPApi Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        void SPPRemoveConnection([InAttribute()] int bServer, [InAttribute()] short nComPort);
    }
    
    /// <summary>
    /// IBTSecurityCallback Interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [TypeLibTypeAttribute(4160)]
    [GuidAttribute("00000000-0000-0000-0000-000000000010")]
    public interface IBTSecurityCallback {
        
        /// <summary>
        /// RegisterSecurity Method of the IBTSecurityCallback Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        void RegisterSecurity([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object lpDispatch);
        
        /// <summary>
        /// UnregisterSecurity Method of the IBTSecurityCallback Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        void UnregisterSecurity([InAttribute()] [MarshalAsAttribute(UnmanagedType.IDispatch)] object lpDispatch);
        
        /// <summary>
        /// BTPINCodeRequestCallback Method of the IBTSecurityCallback Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        void BTPINCodeRequestCallback([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bd_addr, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object dev_class, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bd_name, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object pin_code, [InAttribute()] short pin_code_len, [InAttribute()] uint trusted_mask_low, [InAttribute()] uint trusted_mask_hi, [InAttribute()] int Result);
        
        /// <summary>
        /// BTAuthorizeRequestCallback Method of the IBTSecurityCallback Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        void BTAuthorizeRequestCallback([InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bd_addr, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object dev_class, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Struct)] object bd_name, [InAttribute()] uint trusted_mask_low, [InAttribute()] uint trusted_mask_hi, [InAttribute()] int Result);
        
        /// <summary>
        /// OPP_ServerEventAuthorization Method of the IBTSecurityCallback Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        void OPP_ServerEventAuthorization([InAttribute()] int sessionHandle, [InAttribute()] int @event, [InAttribute()] int authorization, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Name);
        
        /// <summary>
        /// FTP_ServerEventAuthorization Method of the IBTSecurityCallback Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        void FTP_ServerEventAuthorization([InAttribute()] int sessionHandle, [InAttribute()] int @event, [InAttribute()] int authorization, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Name);
        
        /// <summary>
        /// Sync_ServerEventAuthorization Method of the IBTSecurityCallback Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        void Sync_ServerEventAuthorization([InAttribute()] int sessionHandle, [InAttribute()] int @event, [InAttribute()] int authorization, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string Name);
        
        /// <summary>
        /// OAPP_AuthenticateAuthentication Method of the IBTSecurityCallback Interface
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        void OAPP_AuthenticateAuthentication([InAttribute()] int lRefData, [InAttribute()] int @event, [InAttribute()] int authentication, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string userid, [InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string password);
    }
    
    /// <summary>
    /// BTVDPApi coclass interface
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("D149C2CC-F693-4EB0-8730-EB10DA7C3786")]
    [CoClassAttribute(typeof(BTVDPApiClass))]
    public interface BTVDPApi : IBTVDPApi, _IBTVDPApiEvents_Event {
    }
    
    /// <summary>
    /// BTTraceControl coclass interface
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("0912ED20-09BA-11D5-A1FB-0090960218CB")]
    [CoClassAttribute(typeof(BTTraceControlClass))]
    public interface BTTraceControl : IBTTraceControl, _IBTTraceControlEvents_Event {
    }
    
    /// <summary>
    /// BTSecurityCallback coclass interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [GuidAttribute("00000000-0000-0000-0000-000000000010")]
    [CoClassAttribute(typeof(BTSecurityCallbackClass))]
    public interface BTSecurityCallback : IBTSecurityCallback, _IBTSecurityCallbackEvents_Event {
    }
    
    /// <summary>
    /// BTSYNCApi coclass interface
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("97E7FBA8-989B-4114-A783-D7DE2FF20934")]
    [CoClassAttribute(typeof(BTSYNCApiClass))]
    public interface BTSYNCApi : IBTSYNCApi, _IBTSYNCApiEvents_Event {
    }
    
    /// <summary>
    /// BTSYNCDataCallbackApi coclass interface
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("D0B6AF5C-14DC-4126-BC21-6D37862BF001")]
    [CoClassAttribute(typeof(BTSYNCDataCallbackApiClass))]
    public interface BTSYNCDataCallbackApi : IBTSYNCDataCallbackApi, _IBTSYNCDataCallbackEvents_Event {
    }
    
    /// <summary>
    /// BTBUSApi coclass interface
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("6A105A28-093A-4AD0-99F6-4AAE26E9D25C")]
    [CoClassAttribute(typeof(BTBUSApiClass))]
    public interface BTBUSApi : IBTBUSApi, _IBTBUSApiEvents_Event {
    }
    
    /// <summary>
    /// BTDUNApi coclass interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [GuidAttribute("00000000-0000-0000-0000-000000000004")]
    [CoClassAttribute(typeof(BTDUNApiClass))]
    public interface BTDUNApi : IBTDUNApi, _IBTDUNApiEvents_Event {
    }
    
    /// <summary>
    /// BTFTPApi coclass interface
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("B25E8120-4816-492A-B044-7416BB056A85")]
    [CoClassAttribute(typeof(BTFTPApiClass))]
    public interface BTFTPApi : IBTFTPApi, _IBTFTPApiEvents_Event {
    }
    
    /// <summary>
    /// BTFaxApi coclass interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [GuidAttribute("00000000-0000-0000-0000-000000000005")]
    [CoClassAttribute(typeof(BTFaxApiClass))]
    public interface BTFaxApi : IBTFaxApi, _IBTFaxApiEvents_Event {
    }
    
    /// <summary>
    /// BTGAPApi coclass interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [GuidAttribute("00000000-0000-0000-0000-000000000006")]
    [CoClassAttribute(typeof(BTGAPApiClass))]
    public interface BTGAPApi : IBTGAPApi, _IBTGAPEvents_Event {
    }
    
    /// <summary>
    /// BTGNWApi coclass interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [GuidAttribute("00000000-0000-0000-0000-000000000007")]
    [CoClassAttribute(typeof(BTGNWApiClass))]
    public interface BTGNWApi : IBTGNWApi, _IBTGNWApiEvents_Event {
    }
    
    /// <summary>
    /// BTHAGApi coclass interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [GuidAttribute("00000000-0000-0000-0000-000000000008")]
    [CoClassAttribute(typeof(BTHAGApiClass))]
    public interface BTHAGApi : IBTHAGApi, _IBTHAGApiEvents_Event {
    }
    
    /// <summary>
    /// BTHCRPApi coclass interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [GuidAttribute("00000000-0000-0000-0000-000000000009")]
    [CoClassAttribute(typeof(BTHCRPApiClass))]
    public interface BTHCRPApi : IBTHCRPApi, _IBTHCRPApiEvents_Event {
    }
    
    /// <summary>
    /// BTHSPApi coclass interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [GuidAttribute("00000000-0000-0000-0000-00000000000A")]
    [CoClassAttribute(typeof(BTHSPApiClass))]
    public interface BTHSPApi : IBTHSPApi, _IBTHSPApiEvents_Event {
    }
    
    /// <summary>
    /// BTHidApi coclass interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [GuidAttribute("00000000-0000-0000-0000-00000000000B")]
    [CoClassAttribute(typeof(BTHidApiClass))]
    public interface BTHidApi : IBTHidApi, _IBTHidApiEvents_Event {
    }
    
    /// <summary>
    /// BTLAPApi coclass interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [GuidAttribute("00000000-0000-0000-0000-00000000000C")]
    [CoClassAttribute(typeof(BTLAPApiClass))]
    public interface BTLAPApi : IBTLAPApi, _IBTLAPApiEvents_Event {
    }
    
    /// <summary>
    /// BTMAPApi coclass interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [GuidAttribute("00000000-0000-0000-0000-00000000000D")]
    [CoClassAttribute(typeof(BTMAPApiClass))]
    public interface BTMAPApi : IBTMAPApi, _IBTMAPApiEvents_Event {
    }
    
    /// <summary>
    /// BTMApi coclass interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [GuidAttribute("00000000-0000-0000-0000-00000000000E")]
    [CoClassAttribute(typeof(BTMApiClass))]
    public interface BTMApi : IBTMApi, _IBTMApiEvents_Event {
    }
    
    /// <summary>
    /// BTOPPDataCallbackApi coclass interface
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("23423D80-C492-11D4-9185-0080BD080808")]
    [CoClassAttribute(typeof(BTOPPDataCallbackApiClass))]
    public interface BTOPPDataCallbackApi : IBTOPPDataCallbackApi, _IBTOPPDataCallbackEvents_Event {
    }
    
    /// <summary>
    /// BTPBAPApi coclass interface
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("FD43FDB9-F6D9-467F-BBF2-D92846451E52")]
    [CoClassAttribute(typeof(BTPBAPApiClass))]
    public interface BTPBAPApi : IBTPBAPApi, _IBTPBAPApiEvents_Event {
    }
    
    /// <summary>
    /// BTProximity coclass interface
    /// </summary>
    [ComImportAttribute()]
    [GuidAttribute("2FB569F2-776E-475E-B6D6-B5BBEB382EDF")]
    [CoClassAttribute(typeof(BTProximityClass))]
    public interface BTProximity : IBTProximity, _IBTProximityEvents_Event {
    }
    
    /// <summary>
    /// BTSPPApi coclass interface
    /// </summary>
    // Placeholder GUID: the type library's identifier for this type is not known.
    [ComImportAttribute()]
    [GuidAttribute("00000000-0000-0000-0000-00000000000F")]
    [CoClassAttribute(typeof(BTSPPApiClass))]
    public interface BTSPPApi : IBTSPPApi, _IBTSPPApiEvents_Event {
    }
    
    /// <summary>
    /// Events of _IBTVDPApiEvents.
    /// </summary>
    // Nothing in this library tells this source interface's events.
    [TypeLibTypeAttribute(16)]
    [ComVisibleAttribute(false)]
    public interface _IBTVDPApiEvents_Event {
    }
    
    /// <summary>
    /// Events of _IBTTraceControlEvents.
    /// </summary>
    // Nothing in this library tells this source interface's events.
    [TypeLibTypeAttribute(16)]
    [ComVisibleAttribute(false)]
    public interface _IBTTraceControlEvents_Event {
    }
    
    /// <summary>
    /// Events of _IBTSecurityCallbackEvents.
    /// </summary>
    // Nothing in this library tells this source interface's events.
    [TypeLibTypeAttribute(16)]
    [ComVisibleAttribute(false)]
    public interface _IBTSecurityCallbackEvents_Event {
    }
    
    /// <summary>
    /// Events of _IBTSYNCApiEvents.
    /// </summary>
    // Nothing in this library tells this source interface's events.
    [TypeLibTypeAttribute(16)]
    [ComVisibleAttribute(false)]
    public interface _IBTSYNCApiEvents_Event {
    }
    
    /// <summary>
    /// Events of _IBTSYNCDataCallbackEvents.
    /// </summary>
    // Nothing in this library tells this source interface's events.
    [TypeLibTypeAttribute(16)]
    [ComVisibleAttribute(false)]
    public interface _IBTSYNCDataCallbackEvents_Event {
    }
    
    /// <summary>
    /// Events of _IBTBUSApiEvents, wired through _IBTBUSApiEvents_EventProvider.
    /// </summary>
    [ComEventInterfaceAttribute(typeof(_IBTBUSApiEvents), typeof(_IBTBUSApiEvents_EventProvider))]
    [TypeLibTypeAttribute(16)]
    [ComVisibleAttribute(false)]
    public interface _IBTBUSApiEvents_Event {
        
        void add_OnResponse(_IBTBUSApiEvents_OnResponseEventHandler handler);
        
        void remove_OnResponse(_IBTBUSApiEvents_OnResponseEventHandler handler);
        
        void add_OnActiveSyncState(_IBTBUSApiEvents_OnActiveSyncStateEventHandler handler);
        
        void remove_OnActiveSyncState(_IBTBUSApiEvents_OnActiveSyncStateEventHandler handler);
    }
    
    /// <summary>
    /// Events of _IBTDUNApiEvents.
    /// </summary>
    // Nothing in this library tells this source interface's events.
    [TypeLibTypeAttribute(16)]
    [ComVisibleAttribute(false)]
    public interface _IBTDUNApiEvents_Event {
    }
    
    /// <summary>
    /// Events of _IBTFTPApiEvents.
    /// </summary>
    // Nothing in this library tells this source interface's events.
    [TypeLibTypeAttribute(16)]
    [ComVisibleAttribute(false)]
    public interface _IBTFTPApiEvents_Event {
    }
    
    /// <summary>
    /// Events of _IBTFaxApiEvents.
    /// </summary>
    // Nothing in this library tells this source interface's events.
    [TypeLibTypeAttribute(16)]
    [ComVisibleAttribute(false)]
    public interface _IBTFaxApiEvents_Event {
    }
    
    /// <summary>
    /// Events of _IBTGAPEvents.
    /// </summary>
    // Nothing in this library tells this source interface's events.
    [TypeLibTypeAttribute(16)]
    [ComVisibleAttribute(false)]
    public interface _IBTGAPEvents_Event {
    }
    
    /// <summary>
    /// Events of _IBTGNWApiEvents.
    /// </summary>
    // Nothing in this library tells this source interface's events.
    [TypeLibTypeAttribute(16)]
    [ComVisibleAttribute(false)]
    public interface _IBTGNWApiEvents_Event {
    }
    
    /// <summary>
    /// Events of _IBTHAGApiEvents.
    /// </summary>
    // Nothing in this library tells this source interface's events.
    [TypeLibTypeAttribute(16)]
    [ComVisibleAttribute(false)]
    public interface _IBTHAGApiEvents_Event {
    }
    
    /// <summary>
    /// Events of _IBTHCRPApiEvents, wired through _IBTHCRPApiEvents_EventProvider.
    /// </summary>
    [ComEventInterfaceAttribute(typeof(_IBTHCRPApiEvents), typeof(_IBTHCRPApiEvents_EventProvider))]
    [TypeLibTypeAttribute(16)]
    [ComVisibleAttribute(false)]
    public interface _IBTHCRPApiEvents_Event {
        
        void add_StateChange(_IBTHCRPApiEvents_StateChangeEventHandler handler);
        
        void remove_StateChange(_IBTHCRPApiEvents_StateChangeEventHandler handler);
    }
    
    /// <summary>
    /// Events of _IBTHSPApiEvents.
    /// </summary>
    // Nothing in this library tells this source interface's events.
    [TypeLibTypeAttribute(16)]
    [ComVisibleAttribute(false)]
    public interface _IBTHSPApiEvents_Event {
    }
    
    /// <summary>
    /// Events of _IBTHidApiEvents.
    /// </summary>
    // Nothing in this library tells this source interface's events.
    [TypeLibTypeAttribute(16)]
    [ComVisibleAttribute(false)]
    public interface _IBTHidApiEvents_Event {
    }
    
    /// <summary>
    /// Events of _IBTLAPApiEvents.
    /// </summary>
    // _IBTLAPApiEvents has a sink helper but no event provider in this library, so no add/remove is declared.
    [TypeLibTypeAttribute(16)]
    [ComVisibleAttribute(false)]
    public interface _IBTLAPApiEvents_Event {
    }
    
    /// <summary>
    /// Events of _IBTMAPApiEvents, wired through _IBTMAPApiEvents_EventProvider.
    /// </summary>
    [ComEventInterfaceAttribute(typeof(_IBTMAPApiEvents), typeof(_IBTMAPApiEvents_EventProvider))]
    [TypeLibTypeAttribute(16)]
    [ComVisibleAttribute(false)]
    public interface _IBTMAPApiEvents_Event {
        
        void add_StateChange(_IBTMAPApiEvents_StateChangeEventHandler handler);
        
        void remove_StateChange(_IBTMAPApiEvents_StateChangeEventHandler handler);
        
        void add_MessageStatusNotify(_IBTMAPApiEvents_MessageStatusNotifyEventHandler handler);
        
        void remove_MessageStatusNotify(_IBTMAPApiEvents_MessageStatusNotifyEventHandler handler);
        
        void add_ReadMessageComplete(_IBTMAPApiEvents_ReadMessageCompleteEventHandler handler);
        
        void remove_ReadMessageComplete(_IBTMAPApiEvents_ReadMessageCompleteEventHandler handler);
    }
    
    /// <summary>
    /// Events of _IBTMApiEvents.
    /// </summary>
    // Nothing in this library tells this source interface's events.
    [TypeLibTypeAttribute(16)]
    [ComVisibleAttribute(false)]
    public interface _IBTMApiEvents_Event {
    }
    
    /// <summary>
    /// Events of _IBTOPPDataCallbackEvents.
    /// </summary>
    // Nothing in this library tells this source interface's events.
    [TypeLibTypeAttribute(16)]
    [ComVisibleAttribute(false)]
    public interface _IBTOPPDataCallbackEvents_Event {
    }
    
    /// <summary>
    /// Events of _IBTPBAPApiEvents.
    /// </summary>
    // Nothing in this library tells this source interface's events.
    [TypeLibTypeAttribute(16)]
    [ComVisibleAttribute(false)]
    public interface _IBTPBAPApiEvents_Event {
    }
    
    /// <summary>
    /// Events of _IBTProximityEvents.
    /// </summary>
    // Nothing in this library tells this source interface's events.
    [TypeLibTypeAttribute(16)]
    [ComVisibleAttribute(false)]
    public interface _IBTProximityEvents_Event {
    }
    
    /// <summary>
    /// Events of _IBTSPPApiEvents.
    /// </summary>
    // Nothing in this library tells this source interface's events.
    [TypeLibTypeAttribute(16)]
    [ComVisibleAttribute(false)]
    public interface _IBTSPPApiEvents_Event {
    }
}
