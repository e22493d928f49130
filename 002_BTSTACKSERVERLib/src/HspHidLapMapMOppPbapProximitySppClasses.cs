/*
 * Declares managed wrappers for a set of COM classes, one class per API area, each tied to its COM
 * class by the GUID attribute. Calling new on one of these classes makes the runtime create the
 * COM object for that GUID. Every method is extern with InternalCall, so the runtime forwards each
 * call to the same-named member of the COM interface the class implements. Strings cross as BSTRs,
 * most object parameters as VARIANTs, and results come back only through out parameters, since
 * every method returns void. The classes hold no fields of their own, so they impose no order of
 * calls on their users.
 */
namespace BTSTACKSERVERLib
{
    /// <summary>
    /// The attributes make this a COM import class. The GUID is the CLSID used when new is called,
    /// TypeLibType 2 is the FCanCreate flag, and ClassInterface 0 means no class interface is
    /// generated. ComSourceInterfaces names the one event interface in a null-separated list that
    /// ends with a double null character. Each class below repeats this attribute pattern with its
    /// own GUID and event interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("8C054332-823C-4775-BB6E-87CFF1199E14")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBTHSPApiEvents\0\0")]
    public class BTHSPApiClass : global::BTSTACKSERVERLib.IBTHSPApi, global::BTSTACKSERVERLib.BTHSPApi, global::BTSTACKSERVERLib._IBTHSPApiEvents_Event
    {
        
        /// <summary>
        /// Takes no arguments and returns nothing, so it does not hand back the int lHandle that
        /// HSPRemoveServerConnection expects; the caller has to obtain that value some other way.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HSPCreateServerConnection();
        /// <summary>
        /// The handle is passed by value and marked In, so nothing is written back to the caller.
        /// As with every method here, a failing HRESULT from the COM server surfaces as an
        /// exception rather than a return code.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HSPRemoveServerConnection([global::System.Runtime.InteropServices.In()] int lHandle);
        /// <summary>
        /// bda is marshaled as a VARIANT (UnmanagedType.Struct), so the managed value passed is
        /// converted to the matching VARIANT type. serviceName is copied into a BSTR, and a null
        /// string goes across as a null BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HSPConnectGateway([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string serviceName);
        /// <summary>
        /// Takes both the device value and a handle, whereas HSPRemoveServerConnection takes only a
        /// handle, so the caller must keep both values to use this call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HSPDisconnectGateway([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, [global::System.Runtime.InteropServices.InAttribute()] int lHandle);
        /// <summary>
        /// lStatus is a plain 32-bit int passed by value; the marshaler applies no range check, so
        /// any int value reaches the server unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HSPConnectConfirm([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, [global::System.Runtime.InteropServices.InAttribute()] int lStatus);
        /// <summary>
        /// Has the same first two parameters as HSPConnectGateway plus a 32-bit int Uuid, and it is
        /// reached through DispId 6 by late-bound callers.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HSPConnectGatewayUuid([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string serviceName, [global::System.Runtime.InteropServices.InAttribute()] int Uuid);
        /// <summary>
        /// phone_number is copied into a newly allocated BSTR for the duration of the call, so
        /// later changes to the caller's string have no effect on the server.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HSPDial([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string phone_number);
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HSPRedial();
        /// <summary>
        /// lCallId is the same int type that HSPHold, HSPHangup, HSPPrivacy and the caller lookups
        /// below take, so one call id can be reused across all of them.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HSPAnswer([global::System.Runtime.InteropServices.InAttribute()] int lCallId);
        /// <summary>
        /// bOnOff is an int rather than a bool, so no bool marshaling happens and the caller passes
        /// the integer the server expects. HSPPrivacy has the same shape.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HSPHold([global::System.Runtime.InteropServices.InAttribute()] int lCallId, [global::System.Runtime.InteropServices.InAttribute()] int bOnOff);
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HSPHangup([global::System.Runtime.InteropServices.InAttribute()] int lCallId);
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HSPPrivacy([global::System.Runtime.InteropServices.InAttribute()] int lCallId, [global::System.Runtime.InteropServices.InAttribute()] int bOnOff);
        /// <summary>
        /// Takes a single int by value and nothing else.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HSPDtmf([global::System.Runtime.InteropServices.InAttribute()] int iNum);
        /// <summary>
        /// This method and the two after it share one shape, an int call id followed by a BSTR
        /// string parameter, with DispIds 14 to 16.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HSPGetCallerID([global::System.Runtime.InteropServices.InAttribute()] int lCallId, [global::System.Runtime.InteropServices.OutAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string szCallerID);
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HSPGetCallerName([global::System.Runtime.InteropServices.InAttribute()] int lCallId, [global::System.Runtime.InteropServices.OutAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string szCallerName);
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HSPGetCallerPicture([global::System.Runtime.InteropServices.InAttribute()] int lCallId, [global::System.Runtime.InteropServices.OutAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string szFileName);
    }
    
    /// <summary>
    /// Wrapper for the Hid API; as with the class above, new creates the COM object named by this
    /// GUID.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("B9F3599E-72F8-48B5-8E59-F6252969B52A")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBTHidApiEvents\0\0")]
    public class BTHidApiClass : global::BTSTACKSERVERLib.IBTHidApi, global::BTSTACKSERVERLib.BTHidApi, global::BTSTACKSERVERLib._IBTHidApiEvents_Event
    {
        
        /// <summary>
        /// These parameters carry no In attribute, but by-value parameters are in-only by default,
        /// so marshaling matches the HSP methods: bda as a VARIANT and lParam as a 32-bit int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HidConnect([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, int lParam);
        /// <summary>
        /// Mirrors HidConnect with DispId 2 and takes the same device value and lParam pair.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HidDisconnect([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, int lParam);
    }
    
    /// <summary>
    /// Wrapper for the LAP API. Its connect call takes a device value and a guid, while its remove
    /// call takes a server value and a port number.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("46DD1EA7-6E5A-4014-A366-DC264FFD482E")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBTLAPApiEvents\0\0")]
    public class BTLAPApiClass : global::BTSTACKSERVERLib.IBTLAPApi, global::BTSTACKSERVERLib.BTLAPApi, global::BTSTACKSERVERLib._IBTLAPApiEvents_Event
    {
        
        /// <summary>
        /// bda and guid are both marshaled as VARIANTs, so each argument must be a value the
        /// marshaler can turn into a VARIANT. szServiceName goes as a BSTR and bServer as an int.
        /// SPPCreateConnection has the same parameter layout.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LAPCreateConnection([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object guid, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string szServiceName, [global::System.Runtime.InteropServices.InAttribute()] int bServer);
        /// <summary>
        /// nComPort is a C# short, so it crosses as a 16-bit value. For example, 3 passes
        /// unchanged, while a number above 32767 does not fit the parameter type and will not
        /// compile as a constant argument.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LAPRemoveConnection([global::System.Runtime.InteropServices.InAttribute()] int bServer, [global::System.Runtime.InteropServices.InAttribute()] short nComPort);
        /// <summary>
        /// Takes only the device value, whereas LAPRemoveConnection identifies its target by
        /// bServer and port, so the two calls address a connection in different ways.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LAPDisconnect([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object bda);
    }
    
    /// <summary>
    /// Besides its dispatch methods, this wrapper declares the add_ and remove_ accessors for three
    /// events of its event interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("EA69DB98-C711-4D29-818D-0276E25B43B1")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBTMAPApiEvents\0\0")]
    public class BTMAPApiClass : global::BTSTACKSERVERLib.IBTMAPApi, global::BTSTACKSERVERLib.BTMAPApi, global::BTSTACKSERVERLib._IBTMAPApiEvents_Event
    {
        
        /// <summary>
        /// Returns nothing, so the lHandle that every later MAP method takes as its first argument
        /// does not come from this call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MAPConnectMessageServer([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string serviceName);
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MAPDisconnectMessageServer([global::System.Runtime.InteropServices.InAttribute()] int lHandle);
        /// <summary>
        /// bEnable is an int passed by value, like the other flag-style parameters in these
        /// classes.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MAPSetNotification([global::System.Runtime.InteropServices.InAttribute()] int lHandle, [global::System.Runtime.InteropServices.InAttribute()] int bEnable);
        /// <summary>
        /// bUnread is a 32-bit int; it follows lHandle, as the first argument does in each
        /// handle-based MAP method.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MAPDownloadMessage([global::System.Runtime.InteropServices.InAttribute()] int lHandle, [global::System.Runtime.InteropServices.InAttribute()] int bUnread);
        /// <summary>
        /// lIndex is an int passed by value after the handle.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MAPReadMessage([global::System.Runtime.InteropServices.InAttribute()] int lHandle, [global::System.Runtime.InteropServices.InAttribute()] int lIndex);
        /// <summary>
        /// recipient and textMessage are separate BSTRs of the same type, so swapping them still
        /// compiles; the argument order has to be kept by hand.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MAPSendMessage([global::System.Runtime.InteropServices.InAttribute()] int lHandle, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string recipient, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string textMessage);
        /// <summary>
        /// Takes four ints in a fixed order: handle, index, status type and value. Because all four
        /// share one type, transposing any two still compiles.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MAPDeleteMessage([global::System.Runtime.InteropServices.InAttribute()] int lHandle, [global::System.Runtime.InteropServices.InAttribute()] int lIndex, [global::System.Runtime.InteropServices.InAttribute()] int lStatusType, [global::System.Runtime.InteropServices.InAttribute()] int lValue);
        /// <summary>
        /// Folder is copied into a BSTR for the call; a null string goes across as a null BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MAPSetFolder([global::System.Runtime.InteropServices.InAttribute()] int lHandle, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Folder);
        /// <summary>
        /// Event accessor reached when a handler is attached to StateChange through the event
        /// interface. It has no DispId because it is not a dispatch member, and the runtime
        /// supplies its body.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void add_StateChange(global::BTSTACKSERVERLib._IBTMAPApiEvents_StateChangeEventHandler handler);
        /// <summary>
        /// Counterpart of add_StateChange, reached when a handler is removed from StateChange.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void remove_StateChange(global::BTSTACKSERVERLib._IBTMAPApiEvents_StateChangeEventHandler handler);
        /// <summary>
        /// Attach accessor for MessageStatusNotify; it follows the same pattern as add_StateChange
        /// with its own delegate type.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void add_MessageStatusNotify(global::BTSTACKSERVERLib._IBTMAPApiEvents_MessageStatusNotifyEventHandler handler);
        /// <summary>
        /// Detach accessor paired with add_MessageStatusNotify.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void remove_MessageStatusNotify(global::BTSTACKSERVERLib._IBTMAPApiEvents_MessageStatusNotifyEventHandler handler);
        /// <summary>
        /// Attach accessor for ReadMessageComplete, the third event this class exposes through
        /// accessors.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void add_ReadMessageComplete(global::BTSTACKSERVERLib._IBTMAPApiEvents_ReadMessageCompleteEventHandler handler);
        /// <summary>
        /// Detach accessor paired with add_ReadMessageComplete.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void remove_ReadMessageComplete(global::BTSTACKSERVERLib._IBTMAPApiEvents_ReadMessageCompleteEventHandler handler);
    }
    
    /// <summary>
    /// Device-level wrapper with five dispatch methods and no event accessors of its own.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("51FA2736-5DEE-11D4-98E8-006008BF430C")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBTMApiEvents\0\0")]
    public class BTMApiClass : global::BTSTACKSERVERLib.IBTMApi, global::BTSTACKSERVERLib.BTMApi, global::BTSTACKSERVERLib._IBTMApiEvents_Event
    {
        
        /// <summary>
        /// lpDispatch is marshaled as an IDispatch pointer rather than a VARIANT, so the argument
        /// must be a COM-visible object that can expose IDispatch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DeviceReset([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)] object lpDispatch);
        /// <summary>
        /// nFlag is an out int: the caller declares the variable without initializing it and reads
        /// whatever the server writes, as in int up; api.DeviceUp(out up);
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DeviceUp(out int nFlag);
        /// <summary>
        /// Initialize and Terminate take no arguments, and the wrapper keeps no flag of its own, so
        /// it imposes no order between them.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Initialize();
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Terminate();
        /// <summary>
        /// Takes no arguments and is reached through DispId 5.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResetConfiguration();
    }
    
    /// <summary>
    /// Wrapper whose one dispatch method answers a request identified by a handle.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("23423D82-C492-11D4-9185-0080BD080808")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBTOPPDataCallbackEvents\0\0")]
    public class BTOPPDataCallbackApiClass : global::BTSTACKSERVERLib.IBTOPPDataCallbackApi, global::BTSTACKSERVERLib.BTOPPDataCallbackApi, global::BTSTACKSERVERLib._IBTOPPDataCallbackEvents_Event
    {
        
        /// <summary>
        /// lHandle identifies the request and bAccept is an int; both are in-only, so nothing is
        /// written back.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void OPP_AcceptRequest([global::System.Runtime.InteropServices.InAttribute()] int lHandle, [global::System.Runtime.InteropServices.InAttribute()] int bAccept);
    }
    
    /// <summary>
    /// Wrapper for the PBAP API. It connects by device value, and its lookups work on int indexes.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("89F9C419-7C4F-4F49-AFBD-7818E8F2DADE")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBTPBAPApiEvents\0\0")]
    public class BTPBAPApiClass : global::BTSTACKSERVERLib.IBTPBAPApi, global::BTSTACKSERVERLib.BTPBAPApi, global::BTSTACKSERVERLib._IBTPBAPApiEvents_Event
    {
        
        /// <summary>
        /// bda goes as a VARIANT and serviceName as a BSTR, the same shape as HSPConnectGateway and
        /// MAPConnectMessageServer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PBAPConnectPbapServer([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string serviceName);
        /// <summary>
        /// Takes both the device value and a handle, matching the shape of HSPDisconnectGateway.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PBAPDisconnectPbapServer([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, [global::System.Runtime.InteropServices.InAttribute()] int lHandle);
        /// <summary>
        /// lOption is passed as a 32-bit int by value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PBAPDownloadPhonebook([global::System.Runtime.InteropServices.InAttribute()] int lOption);
        /// <summary>
        /// lIndex has the same int type as the out value of the two Find methods below, so an index
        /// found by name or by number can be passed straight in.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PBAPReadPhonebookEntry([global::System.Runtime.InteropServices.InAttribute()] int lIndex);
        /// <summary>
        /// Name goes in as a BSTR and the index comes back through the out int, which the caller
        /// must declare but need not initialize.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PBAPFindPhonebookEntryByName([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, out int lIndex);
        /// <summary>
        /// Uses the same pattern as PBAPFindPhonebookEntryByName but takes phoneNumber as the
        /// search value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PBAPFindPhonebookEntryByNumber([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string phoneNumber, out int lIndex);
    }
    
    /// <summary>
    /// Wrapper for the Proximity API. Unlike the other classes, it passes device addresses as
    /// 64-bit integers instead of VARIANT objects.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("CD02263E-2CE5-4395-99D2-866595350073")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBTProximityEvents\0\0")]
    public class BTProximityClass : global::BTSTACKSERVERLib.IBTProximity, global::BTSTACKSERVERLib.BTProximity, global::BTSTACKSERVERLib._IBTProximityEvents_Event
    {
        
        /// <summary>
        /// pMode is an out int written by the server; the caller reads it after the call returns.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ProximityGetMode(out int pMode);
        /// <summary>
        /// prox_dev_addr is a C# long, a 64-bit integer, so the address is passed as one number
        /// rather than as the VARIANT used by the bda parameters elsewhere.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ProximityEnable([global::System.Runtime.InteropServices.InAttribute()] long prox_dev_addr);
        /// <summary>
        /// Takes no arguments, unlike ProximityEnable, which needs an address.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ProximityDisable();
        /// <summary>
        /// The parameters mix directions: out state, out bda, then the in remote_bda, then out
        /// fSupported. The caller supplies the in value third, as in ProximityIsEnabled(out s, out
        /// a, remote, out f).
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ProximityIsEnabled(out int pCurrentState, out long bda, [global::System.Runtime.InteropServices.InAttribute()] long remote_bda, out int fSupported);
        /// <summary>
        /// Takes a 64-bit address and writes the lock value into an out double.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ProximityGetRSSILock([global::System.Runtime.InteropServices.InAttribute()] long addr, out double pnRSSILock);
        /// <summary>
        /// Setter counterpart of ProximityGetRSSILock; both take the same long address first and a
        /// double second.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ProximitySetRSSILock([global::System.Runtime.InteropServices.InAttribute()] long addr, [global::System.Runtime.InteropServices.InAttribute()] double nRSSILock);
    }
    
    /// <summary>
    /// Wrapper for the SPP API, with connect and remove calls shaped like the LAP ones.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("2EB66C5C-35C5-4FDA-8E49-49A8218D9238")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(2)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("BTSTACKSERVERLib._IBTSPPApiEvents\0\0")]
    public class BTSPPApiClass : global::BTSTACKSERVERLib.IBTSPPApi, global::BTSTACKSERVERLib.BTSPPApi, global::BTSTACKSERVERLib._IBTSPPApiEvents_Event
    {
        
        /// <summary>
        /// Has the same parameter layout as LAPCreateConnection: two VARIANTs, a BSTR and an int,
        /// except that the final int is named IsService rather than bServer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SPPCreateConnection([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object bda, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object guid, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string szServiceName, [global::System.Runtime.InteropServices.InAttribute()] int IsService);
        /// <summary>
        /// Has the same (int, short) layout as LAPRemoveConnection, so nComPort crosses as a 16-bit
        /// value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SPPRemoveConnection([global::System.Runtime.InteropServices.InAttribute()] int bServer, [global::System.Runtime.InteropServices.InAttribute()] short nComPort);
    }
}
