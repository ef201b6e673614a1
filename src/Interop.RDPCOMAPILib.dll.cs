/*
 * Declares the managed COM interop bindings for the native RDPCOMAPILib type library: enums that
 * mirror its constants, interfaces for a sharing session, a viewer, invitations, attendees,
 * windows, frame buffer, input and transport streams, and ComImport classes that let new create
 * the native objects. A host starts from RDPSession, whose interface carries the version-2 session
 * members; the older members such as Invitations and Attendees are reached by casting to
 * IRDPSRAPISharingSession. A viewer starts from RDPViewer. Every extern member is forwarded by the
 * runtime to the native object, by vtable slot for dual and IUnknown interfaces, so member order,
 * GUIDs and DispIds must match the native type library. Collections are walked with foreach
 * through the _NewEnum enumerator marshaler, and a failing HRESULT becomes an exception except
 * where PreserveSig is set.
 */
namespace RDPCOMAPILib {
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Control levels passed to RequestControl and SendControlLevelChangeResponse. The enum is
    /// marshaled as a 32-bit int, so an integer cast to it outside 0 to 3 is not rejected in
    /// managed code; it reaches the native side unchanged.
    /// </summary>
    public enum CTRL_LEVEL : int {
        CTRL_LEVEL_INVALID = 0,
        CTRL_LEVEL_NONE = 1,
        CTRL_LEVEL_VIEW = 2,
        CTRL_LEVEL_INTERACTIVE = 3,
    }

    /// <summary>
    /// The enumerable interfaces here all follow one pattern: they derive from IEnumerable and
    /// expose the COM _NewEnum member, DispId -4, through a custom marshaler.
    /// </summary>
    [ComImport]
    [Guid("E14A61C7-CC86-4F0C-8FF7-8689F147F3D5")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRDPSRAPIApplicationList : IEnumerable {
        /// <summary>
        /// Redeclared with new so that foreach binds to the native member at DispId -4 rather than
        /// the inherited slot. EnumeratorToEnumVariantMarshaler wraps the returned IEnumVARIANT as
        /// an IEnumerator whose Current is a plain object, so each item must be cast by the caller.
        /// FRestricted only hides the member from late-bound clients.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Items yielded by the attendee enumerator can be cast to this interface, or to its coclass
    /// form RDPSRAPIAttendee, to call TerminateConnection.
    /// </summary>
    [ComImport]
    [Guid("948890CC-DD9D-456F-822E-01703A6B5AB7")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRDPSRAPIAttendee {
        /// <summary>
        /// No PreserveSig here, so a failing HRESULT from the native call is thrown by the runtime
        /// as a COMException or a mapped exception type instead of being returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        void TerminateConnection();
    }

    /// <summary>
    /// Reached through IRDPSRAPISharingSession.Attendees. Only enumeration is declared, so
    /// attendees are found by iterating and casting each item.
    /// </summary>
    [ComImport]
    [Guid("6E3756F2-4A68-43A9-82A1-445203C3B36F")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRDPSRAPIAttendeeManager : IEnumerable {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Obtained from the FrameBuffer property of the version-2 session; it has no members other
    /// than the bit read below.
    /// </summary>
    [ComImport]
    [Guid("D7BBFCA8-5C57-4C93-B2BB-ACE8E1A601A7")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRDPSRAPIFrameBuffer {
        /// <summary>
        /// The native SAFEARRAY comes back as System.Array, so its element type and rank are known
        /// only at run time and the caller must inspect or cast it. The four ints are passed as
        /// given, with no managed check against the shared area.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(149)]
        Array GetFrameBufferBits([In] int x, [In] int y, [In] int width, [In] int Heigth);
    }

    /// <summary>
    /// Reached through IRDPSRAPISharingSession.Invitations; besides enumerating existing
    /// invitations it can create new ones.
    /// </summary>
    [ComImport]
    [Guid("D88F5E11-D8E4-4D2F-BC2D-087DED4F9337")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRDPSRAPIInvitationManager : IEnumerable {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Each string is marshaled as a BSTR, and a null string becomes a null BSTR. AttendeeLimit
        /// goes across as a plain int. The returned RCW exposes the resulting ConnectionString.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        [return: MarshalAs(UnmanagedType.Interface)]
        RDPSRAPIInvitation CreateInvitation([In] [MarshalAs(UnmanagedType.BStr)] string bstrAuthString, [In] [MarshalAs(UnmanagedType.BStr)] string bstrGroupName, [In] [MarshalAs(UnmanagedType.BStr)] string bstrPassword, [In] int AttendeeLimit);
    }

    /// <summary>
    /// Version-1 session interface. Members are bound by vtable position in declaration order, so
    /// inserting or reordering one sends every later call to the wrong native method. colordepth,
    /// Properties, Attendees, Invitations, ApplicationFilter and VirtualChannelManager exist only
    /// here and have no counterpart in IRDPSRAPISharingSession2.
    /// </summary>
    [ComImport]
    [Guid("CFB90F5F-F2E6-4E3F-9B3B-563A71F0B4E9")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRDPSRAPISharingSession {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        void Open();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        void Close();
        /// <summary>
        /// The name is lower-case as declared. There is no managed backing field, so each get and
        /// each set is a separate call into the native object.
        /// </summary>
        int colordepth {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        /// <summary>
        /// Each getter returns an RCW for a native object. Holding the RCW keeps that object
        /// referenced until it is released or collected.
        /// </summary>
        RDPSRAPISessionProperties Properties {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        RDPSRAPIAttendeeManager Attendees {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        RDPSRAPIInvitationManager Invitations {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        RDPSRAPIApplicationFilter ApplicationFilter {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Typed as IRDPSRAPIVirtualChannelManager itself rather than a coclass interface. That
        /// interface declares no members, so callers can only hold or pass the reference.
        /// </summary>
        IRDPSRAPIVirtualChannelManager VirtualChannelManager {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        void Pause();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        void Resume();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(117)]
        void ConnectToClient([In] [MarshalAs(UnmanagedType.BStr)] string bstrConnectionString);
        /// <summary>
        /// Takes edges rather than a size. An 800 by 600 region whose corner is at 100,50 is passed
        /// as 100, 50, 900, 650.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        void SetDesktopSharedRect([In] int left, [In] int top, [In] int right, [In] int bottom);
        /// <summary>
        /// Returns the four edges through out parameters in the same left, top, right, bottom order
        /// that SetDesktopSharedRect takes them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        void GetDesktopSharedRect(out int pleft, out int ptop, out int pright, out int pbottom);
    }

    /// <summary>
    /// Version-2 session interface. It repeats Open through GetDesktopSharedRect with the same
    /// DispIds as version 1 and adds transport-stream connection, FrameBuffer and control-level
    /// responses. It does not derive from IRDPSRAPISharingSession; the two are unrelated managed
    /// types, so reaching one from the other needs a cast, which performs QueryInterface.
    /// </summary>
    [ComImport]
    [Guid("A5067EBA-ED69-42F8-8EA9-E11992578F56")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRDPSRAPISharingSession2 {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        void Open();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        void Close();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        void Pause();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        void Resume();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(117)]
        void ConnectToClient([In] [MarshalAs(UnmanagedType.BStr)] string bstrConnectionString);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        void SetDesktopSharedRect([In] int left, [In] int top, [In] int right, [In] int bottom);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        void GetDesktopSharedRect(out int pleft, out int ptop, out int pright, out int pbottom);
        /// <summary>
        /// Connects over a caller-supplied IRDPSRAPITransportStream instead of a connection string.
        /// The stream is marshaled as a COM interface pointer, so a managed implementation is
        /// handed to native code through a COM callable wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(127)]
        void ConnectUsingTransportStream([In] [MarshalAs(UnmanagedType.Interface)] IRDPSRAPITransportStream pStream, [In] [MarshalAs(UnmanagedType.BStr)] string bstrGroup, [In] [MarshalAs(UnmanagedType.BStr)] string bstrAuthenticatedAttendeeName);
        /// <summary>
        /// Declared only on version 2. Each read calls into the native session and returns an RCW
        /// for its frame buffer.
        /// </summary>
        RDPSRAPIFrameBuffer FrameBuffer {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// pAttendee crosses as a COM interface pointer. RequestedLevel travels as the int value of
        /// CTRL_LEVEL, and ReasonCode is passed through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(148)]
        void SendControlLevelChangeResponse([In] [MarshalAs(UnmanagedType.Interface)] RDPSRAPIAttendee pAttendee, [In] [ComAliasName("RDPCOMAPILib.CTRL_LEVEL")] CTRL_LEVEL RequestedLevel, [In] int ReasonCode);
    }

    /// <summary>
    /// A managed class can implement this interface to supply its own transport to
    /// ConnectUsingTransportStream.
    /// </summary>
    [ComImport]
    [Guid("DE68CA30-0E76-4CAB-8EF0-B2004DF5CD32")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRDPSRAPITransportStream {
        /// <summary>
        /// Receives the RDPTransportStreamEvents sink declared below. A managed stream implementing
        /// this interface gets it as an RCW and can call its three completion methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Open([In] [MarshalAs(UnmanagedType.Interface)] RDPTransportStreamEvents pCallbacks);
    }

    /// <summary>
    /// Callback interface carried by RDPTransportStreamEvents and implemented natively by
    /// RDPTransportStreamEventsClass.
    /// </summary>
    [ComImport]
    [Guid("D4A916AC-8BF9-41B4-8751-FA8C638E20BB")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRDPSRAPITransportStreamEvents {
        /// <summary>
        /// PreserveSig with a void return means the runtime does not turn a native failure code
        /// into an exception, so a call on this sink reports no error to the managed caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnWriteCompleted([In] [MarshalAs(UnmanagedType.Interface)] RDPTransportStreamBuffer pBuffer);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnReadCompleted([In] [MarshalAs(UnmanagedType.Interface)] RDPTransportStreamBuffer pBuffer);
        /// <summary>
        /// UnmanagedType.Error marshals hrReason as an HRESULT. It stays a raw int, so callers
        /// compare it numerically or pass it to Marshal.GetExceptionForHR.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnStreamClosed([In] [MarshalAs(UnmanagedType.Error)] int hrReason);
    }

    /// <summary>
    /// Viewer-side interface. RDPViewer shares its GUID and adds the coclass binding, so new
    /// RDPViewer() yields an object of this type.
    /// </summary>
    [ComImport]
    [Guid("E734244F-3F54-4272-A094-81BACC9321A9")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRDPSRAPIViewer {
        /// <summary>
        /// All three strings cross as BSTRs, with null becoming a null BSTR. A rejection by the
        /// native side arrives as an exception from this call, not as a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        void Connect([In] [MarshalAs(UnmanagedType.BStr)] string bstrConnectionString, [In] [MarshalAs(UnmanagedType.BStr)] string bstrName, [In] [MarshalAs(UnmanagedType.BStr)] string bstrPassword);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        void Disconnect();
        /// <summary>
        /// CtrlLevel is passed as its int value, so CTRL_LEVEL_INVALID (0) is sent like any other
        /// level.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        void RequestControl([In] [ComAliasName("RDPCOMAPILib.CTRL_LEVEL")] CTRL_LEVEL CtrlLevel);
        /// <summary>
        /// Bpp is a plain int and is not validated in managed code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(115)]
        void RequestColorDepthChange([In] int Bpp);
        /// <summary>
        /// The runtime converts the returned BSTR to a managed string and frees it; a null BSTR
        /// becomes null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string StartReverseConnectListener([In] [MarshalAs(UnmanagedType.BStr)] string bstrConnectionString, [In] [MarshalAs(UnmanagedType.BStr)] string bstrUserName, [In] [MarshalAs(UnmanagedType.BStr)] string bstrPassword);
    }

    /// <summary>
    /// Declares no members, so through this type a caller can only hold the reference or pass it
    /// on.
    /// </summary>
    [ComImport]
    [Guid("73C14C2F-7DD9-4EB9-AA4B-C76037627833")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRDPSRAPIVirtualChannelManager {
    }

    /// <summary>
    /// Show is the only member declared; window objects come from the Windows list of
    /// RDPSRAPIApplicationFilter.
    /// </summary>
    [ComImport]
    [Guid("F222FED0-E55E-48FF-90BB-63AA8319FBB7")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRDPSRAPIWindow {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(114)]
        void Show();
    }

    /// <summary>
    /// Enumerates windows through the same _NewEnum marshaler; items are plain objects to be cast,
    /// for example to RDPSRAPIWindow.
    /// </summary>
    [ComImport]
    [Guid("62F5A02F-5E02-4AA1-AE43-C864260886D3")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRDPSRAPIWindowList : IEnumerable {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    /// <summary>
    /// InterfaceIsIUnknown gives this interface no IDispatch side. Calls go only through the vtable
    /// in declaration order and cannot be made late-bound. Coordinates are unsigned, so a negative
    /// int position must be narrowed by the caller: under an unchecked cast, -1 becomes 4294967295.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("BB590853-A6C5-4A7B-8DD4-76B69EEA12D5")]
    public interface IRDPViewerInputSink {
        /// <summary>
        /// buttonType travels as the int value of RDPSRAPI_MOUSE_BUTTON_TYPE, from 0 to 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SendMouseButtonEvent([In] [ComAliasName("RDPCOMAPILib.RDPSRAPI_MOUSE_BUTTON_TYPE")] RDPSRAPI_MOUSE_BUTTON_TYPE buttonType, [In] bool vbButtonDown, [In] uint xPos, [In] uint yPos);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SendMouseMoveEvent([In] uint xPos, [In] uint yPos);
        /// <summary>
        /// wheelRotation is an unsigned 16-bit value. An unchecked cast of an int delta of -120
        /// gives 65416, and a checked cast throws OverflowException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SendMouseWheelEvent([In] ushort wheelRotation);
        /// <summary>
        /// codeType is sent as RDPSRAPI_KBD_CODE_TYPE's int value next to the 16-bit keycode. The
        /// three bool flags use default interop bool marshaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SendKeyboardEvent([In] [ComAliasName("RDPCOMAPILib.RDPSRAPI_KBD_CODE_TYPE")] RDPSRAPI_KBD_CODE_TYPE codeType, [In] ushort keycode, [In] bool vbKeyUp, [In] bool vbRepeat, [In] bool vbExtended);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SendSyncEvent([In] uint syncFlags);
        /// <summary>
        /// Nothing here enforces pairing of BeginTouchFrame, AddTouchInput and EndTouchFrame; the
        /// native object receives them in whatever order the caller makes them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void BeginTouchFrame();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddTouchInput([In] uint contactId, [In] uint @event, [In] int x, [In] int y);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void EndTouchFrame();
    }

    /// <summary>
    /// Also vtable-only (IUnknown). It has a single method that hands a native surface and its size
    /// to the viewer.
    /// </summary>
    [ComImport]
    [Guid("56BFCE32-83E9-414D-82E8-F31D01C62CB5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRDPViewerRenderingSurface {
        /// <summary>
        /// pRenderingSurface is typed object and marshaled as IUnknown, so any RCW or COM-visible
        /// object can be passed. Width and height are plain ints with no managed check.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetRenderingSurface([In] [MarshalAs(UnmanagedType.IUnknown)] object pRenderingSurface, [In] int surfaceWidth, [In] int surfaceHeight);
    }

    /// <summary>
    /// A single flag with value 1 and no Flags attribute. An int with other bits set still casts to
    /// it, but ToString then prints the number.
    /// </summary>
    public enum RDPENCOMAPI_ATTENDEE_FLAGS : int {
        ATTENDEE_FLAGS_LOCAL = 1,
    }

    /// <summary>
    /// Named limits and special ids shared with the native library.
    /// </summary>
    public enum RDPENCOMAPI_CONSTANTS : int {
        CONST_MAX_CHANNEL_MESSAGE_SIZE = 1024,
        CONST_MAX_CHANNEL_NAME_LEN = 8,
        CONST_MAX_LEGACY_CHANNEL_MESSAGE_SIZE = 409600,
        /// <summary>
        /// CONST_ATTENDEE_ID_EVERYONE and CONST_ATTENDEE_ID_DEFAULT both equal -1, so they compare
        /// equal, and ToString or Enum.GetName on -1 may return either name.
        /// </summary>
        CONST_ATTENDEE_ID_EVERYONE = -1,
        CONST_ATTENDEE_ID_HOST = 0,
        CONST_CONN_INTERVAL = 50,
        CONST_ATTENDEE_ID_DEFAULT = -1,
    }

    /// <summary>
    /// Has no CoClass attribute, so it cannot be created with new; it is obtained from
    /// IRDPSRAPISharingSession.ApplicationFilter.
    /// </summary>
    [ComImport]
    [Guid("4D3B8AEE-7F61-4EEC-8CBA-0692A1E69CC3")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface RDPSRAPIApplicationFilter {
        /// <summary>
        /// Returns the coclass-interface form, so the result can be enumerated directly with
        /// foreach.
        /// </summary>
        RDPSRAPIApplicationList Applications {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        RDPSRAPIWindowList Windows {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Shares its GUID with IRDPSRAPIApplicationList and adds nothing. The CoClass attribute makes
    /// new RDPSRAPIApplicationList() create RDPSRAPIApplicationListClass. The interfaces named
    /// RDPSRAPIAttendee, RDPSRAPIAttendeeManager, RDPSRAPIFrameBuffer, RDPSRAPIInvitationManager,
    /// RDPSRAPIWindow, RDPSRAPIWindowList, RDPTransportStreamEvents, RDPSession and RDPViewer
    /// repeat this pattern.
    /// </summary>
    [ComImport]
    [Guid("E14A61C7-CC86-4F0C-8FF7-8689F147F3D5")]
    [CoClass(typeof(RDPSRAPIApplicationListClass))]
    public interface RDPSRAPIApplicationList : IRDPSRAPIApplicationList {
    }

    /// <summary>
    /// A ComImport class: constructing it calls CoCreateInstance with this GUID as the CLSID.
    /// ClassInterfaceType.None means it exposes only the listed interfaces, and its extern members
    /// forward to the native object with the same marshaling as the interface.
    /// </summary>
    [ComImport]
    [Guid("9E31C815-7433-4876-97FB-ED59FE2BAA22")]
    [ClassInterface(ClassInterfaceType.None)]
    public class RDPSRAPIApplicationListClass : IRDPSRAPIApplicationList, RDPSRAPIApplicationList, IEnumerable {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }

    [ComImport]
    [Guid("948890CC-DD9D-456F-822E-01703A6B5AB7")]
    [CoClass(typeof(RDPSRAPIAttendeeClass))]
    public interface RDPSRAPIAttendee : IRDPSRAPIAttendee {
    }

    /// <summary>
    /// Native attendee class. TerminateConnection is the same DispId 106 member as on
    /// IRDPSRAPIAttendee.
    /// </summary>
    [ComImport]
    [Guid("74F93BB5-755F-488E-8A29-2390108AEF55")]
    [ClassInterface(ClassInterfaceType.None)]
    public class RDPSRAPIAttendeeClass : IRDPSRAPIAttendee, RDPSRAPIAttendee {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        public virtual extern void TerminateConnection();
    }

    [ComImport]
    [Guid("6E3756F2-4A68-43A9-82A1-445203C3B36F")]
    [CoClass(typeof(RDPSRAPIAttendeeManagerClass))]
    public interface RDPSRAPIAttendeeManager : IRDPSRAPIAttendeeManager {
    }

    /// <summary>
    /// Native attendee manager class. Only enumeration is forwarded.
    /// </summary>
    [ComImport]
    [Guid("D7B13A01-F7D4-42A6-8595-12FC8C24E851")]
    [ClassInterface(ClassInterfaceType.None)]
    public class RDPSRAPIAttendeeManagerClass : IRDPSRAPIAttendeeManager, RDPSRAPIAttendeeManager, IEnumerable {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }

    [ComImport]
    [Guid("D7BBFCA8-5C57-4C93-B2BB-ACE8E1A601A7")]
    [CoClass(typeof(RDPSRAPIFrameBufferClass))]
    public interface RDPSRAPIFrameBuffer : IRDPSRAPIFrameBuffer {
    }

    /// <summary>
    /// Native frame buffer class. GetFrameBufferBits forwards with the same Array return
    /// marshaling.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("A4F66BCC-538E-4101-951D-30847ADB5101")]
    public class RDPSRAPIFrameBufferClass : IRDPSRAPIFrameBuffer, RDPSRAPIFrameBuffer {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(149)]
        public virtual extern Array GetFrameBufferBits([In] int x, [In] int y, [In] int width, [In] int Heigth);
    }

    /// <summary>
    /// No CoClass, so instances come only from CreateInvitation or from enumerating the invitation
    /// manager.
    /// </summary>
    [ComImport]
    [Guid("372894E0-D09E-4CC5-940D-031270BB4BBD")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface RDPSRAPIInvitation {
        /// <summary>
        /// Read-only. The BSTR is converted to a managed string and freed on each read.
        /// </summary>
        string ConnectionString {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }

    [ComImport]
    [Guid("D88F5E11-D8E4-4D2F-BC2D-087DED4F9337")]
    [CoClass(typeof(RDPSRAPIInvitationManagerClass))]
    public interface RDPSRAPIInvitationManager : IRDPSRAPIInvitationManager {
    }

    /// <summary>
    /// Native invitation manager class. It exposes both enumeration and CreateInvitation as public
    /// virtual externs.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("53D9C9DB-75AB-4271-948A-4C4EB36A8F2B")]
    public class RDPSRAPIInvitationManagerClass : IRDPSRAPIInvitationManager, RDPSRAPIInvitationManager, IEnumerable {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern RDPSRAPIInvitation CreateInvitation([In] [MarshalAs(UnmanagedType.BStr)] string bstrAuthString, [In] [MarshalAs(UnmanagedType.BStr)] string bstrGroupName, [In] [MarshalAs(UnmanagedType.BStr)] string bstrPassword, [In] int AttendeeLimit);
    }

    /// <summary>
    /// Declares no members; it is returned by IRDPSRAPISharingSession.Properties and can only be
    /// held or passed on.
    /// </summary>
    [ComImport]
    [Guid("CEBEB0BD-1D73-494E-BCF5-0D8E832C92C7")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface RDPSRAPISessionProperties {
    }

    [ComImport]
    [Guid("F222FED0-E55E-48FF-90BB-63AA8319FBB7")]
    [CoClass(typeof(RDPSRAPIWindowClass))]
    public interface RDPSRAPIWindow : IRDPSRAPIWindow {
    }

    /// <summary>
    /// Native window class. Show forwards to DispId 114.
    /// </summary>
    [ComImport]
    [Guid("03CF46DB-CE45-4D36-86ED-ED28B74398BF")]
    [ClassInterface(ClassInterfaceType.None)]
    public class RDPSRAPIWindowClass : IRDPSRAPIWindow, RDPSRAPIWindow {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(114)]
        public virtual extern void Show();
    }

    [ComImport]
    [Guid("62F5A02F-5E02-4AA1-AE43-C864260886D3")]
    [CoClass(typeof(RDPSRAPIWindowListClass))]
    public interface RDPSRAPIWindowList : IRDPSRAPIWindowList {
    }

    /// <summary>
    /// Native window list class. Only enumeration is forwarded.
    /// </summary>
    [ComImport]
    [Guid("9C21E2B8-5DD4-42CC-81BA-1C099852E6FA")]
    [ClassInterface(ClassInterfaceType.None)]
    public class RDPSRAPIWindowListClass : IRDPSRAPIWindowList, RDPSRAPIWindowList, IEnumerable {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Single flag with value 1; the same ToString behavior as RDPENCOMAPI_ATTENDEE_FLAGS applies
    /// to unnamed values.
    /// </summary>
    public enum RDPSRAPI_APP_FLAGS : int {
        APP_FLAG_PRIVILEGED = 1,
    }

    /// <summary>
    /// Used as SendKeyboardEvent's codeType alongside its 16-bit keycode.
    /// </summary>
    public enum RDPSRAPI_KBD_CODE_TYPE : int {
        RDPSRAPI_KBD_CODE_SCANCODE = 0,
        RDPSRAPI_KBD_CODE_UNICODE = 1,
    }

    /// <summary>
    /// Used as SendMouseButtonEvent's buttonType. Values run 0 to 5 and are sent as ints.
    /// </summary>
    public enum RDPSRAPI_MOUSE_BUTTON_TYPE : int {
        RDPSRAPI_MOUSE_BUTTON_BUTTON1 = 0,
        RDPSRAPI_MOUSE_BUTTON_BUTTON2 = 1,
        RDPSRAPI_MOUSE_BUTTON_BUTTON3 = 2,
        RDPSRAPI_MOUSE_BUTTON_XBUTTON1 = 3,
        RDPSRAPI_MOUSE_BUTTON_XBUTTON2 = 4,
        RDPSRAPI_MOUSE_BUTTON_XBUTTON3 = 5,
    }

    /// <summary>
    /// Single flag with value 1 and no Flags attribute.
    /// </summary>
    public enum RDPSRAPI_WND_FLAGS : int {
        WND_FLAG_PRIVILEGED = 1,
    }

    /// <summary>
    /// Combines IRDPSRAPISharingSession2 with the event interface, so a variable of this type sees
    /// only version-2 members. Casting it to IRDPSRAPISharingSession reaches Invitations, Attendees
    /// and the other version-1 properties.
    /// </summary>
    [ComImport]
    [Guid("A5067EBA-ED69-42F8-8EA9-E11992578F56")]
    [CoClass(typeof(RDPSessionClass))]
    public interface RDPSession : IRDPSRAPISharingSession2, _IRDPSessionEvents_Event {
    }

    /// <summary>
    /// Creatable native session class. ComSourceInterfaces names _IRDPSessionEvents as its outgoing
    /// event interface. The version-2 members are public, while the version-1 members are
    /// implemented explicitly, so they are callable only through an IRDPSRAPISharingSession
    /// reference.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("RDPCOMAPILib._IRDPSessionEvents\0\0")]
    [Guid("9B78F0E6-3E05-4A5B-B2E8-E743A8956B65")]
    public class RDPSessionClass : IRDPSRAPISharingSession2, RDPSession, _IRDPSessionEvents_Event, IRDPSRAPISharingSession {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        public virtual extern void Open();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        public virtual extern void Close();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        public virtual extern void Pause();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        public virtual extern void Resume();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(117)]
        public virtual extern void ConnectToClient([In] [MarshalAs(UnmanagedType.BStr)] string bstrConnectionString);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        public virtual extern void SetDesktopSharedRect([In] int left, [In] int top, [In] int right, [In] int bottom);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        public virtual extern void GetDesktopSharedRect(out int pleft, out int ptop, out int pright, out int pbottom);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(127)]
        public virtual extern void ConnectUsingTransportStream([In] [MarshalAs(UnmanagedType.Interface)] IRDPSRAPITransportStream pStream, [In] [MarshalAs(UnmanagedType.BStr)] string bstrGroup, [In] [MarshalAs(UnmanagedType.BStr)] string bstrAuthenticatedAttendeeName);
        /// <summary>
        /// An extern property forwarded to the native getter; each read returns a fresh call result
        /// rather than a cached field.
        /// </summary>
        public virtual extern RDPSRAPIFrameBuffer FrameBuffer {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(148)]
        public virtual extern void SendControlLevelChangeResponse([In] [MarshalAs(UnmanagedType.Interface)] RDPSRAPIAttendee pAttendee, [In] [ComAliasName("RDPCOMAPILib.CTRL_LEVEL")] CTRL_LEVEL RequestedLevel, [In] int ReasonCode);
        /// <summary>
        /// Explicit implementations bind the version-1 vtable slots separately from the public
        /// version-2 methods. Open through GetDesktopSharedRect therefore exist twice and reach
        /// native code through whichever interface the caller holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IRDPSRAPISharingSession.Open();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IRDPSRAPISharingSession.Close();
        /// <summary>
        /// Reachable only after casting to IRDPSRAPISharingSession, for example
        /// ((IRDPSRAPISharingSession)session).colordepth = 24.
        /// </summary>
        extern int IRDPSRAPISharingSession.colordepth {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        extern RDPSRAPISessionProperties IRDPSRAPISharingSession.Properties {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern RDPSRAPIAttendeeManager IRDPSRAPISharingSession.Attendees {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern RDPSRAPIInvitationManager IRDPSRAPISharingSession.Invitations {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern RDPSRAPIApplicationFilter IRDPSRAPISharingSession.ApplicationFilter {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        extern IRDPSRAPIVirtualChannelManager IRDPSRAPISharingSession.VirtualChannelManager {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IRDPSRAPISharingSession.Pause();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IRDPSRAPISharingSession.Resume();
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IRDPSRAPISharingSession.ConnectToClient([In] [MarshalAs(UnmanagedType.BStr)] string bstrConnectionString);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IRDPSRAPISharingSession.SetDesktopSharedRect([In] int left, [In] int top, [In] int right, [In] int bottom);
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IRDPSRAPISharingSession.GetDesktopSharedRect(out int pleft, out int ptop, out int pright, out int pbottom);
    }

    /// <summary>
    /// No members and no CoClass. Buffers arrive only as arguments to the completion callbacks.
    /// </summary>
    [ComImport]
    [Guid("92A9BB47-1229-46D2-A7D2-9D4D9F1958DB")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface RDPTransportStreamBuffer {
    }

    [ComImport]
    [Guid("D4A916AC-8BF9-41B4-8751-FA8C638E20BB")]
    [CoClass(typeof(RDPTransportStreamEventsClass))]
    public interface RDPTransportStreamEvents : IRDPSRAPITransportStreamEvents {
    }

    /// <summary>
    /// Native implementation of the transport-stream callbacks. Its members keep PreserveSig, so
    /// they raise no managed exception on failure.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("31E3AB20-5350-483F-9DC6-6748665EFDEB")]
    public class RDPTransportStreamEventsClass : IRDPSRAPITransportStreamEvents, RDPTransportStreamEvents {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void OnWriteCompleted([In] [MarshalAs(UnmanagedType.Interface)] RDPTransportStreamBuffer pBuffer);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void OnReadCompleted([In] [MarshalAs(UnmanagedType.Interface)] RDPTransportStreamBuffer pBuffer);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void OnStreamClosed([In] [MarshalAs(UnmanagedType.Error)] int hrReason);
    }

    /// <summary>
    /// The viewer counterpart of RDPSession. new RDPViewer() creates RDPViewerClass through the
    /// CoClass attribute.
    /// </summary>
    [ComImport]
    [Guid("E734244F-3F54-4272-A094-81BACC9321A9")]
    [CoClass(typeof(RDPViewerClass))]
    public interface RDPViewer : IRDPSRAPIViewer, _IRDPSessionEvents_Event {
    }

    /// <summary>
    /// Creatable native viewer class with the same event source declaration as RDPSessionClass. All
    /// its members are public and forward to the IRDPSRAPIViewer DispIds.
    /// </summary>
    [ComImport]
    [ComSourceInterfaces("RDPCOMAPILib._IRDPSessionEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("32BE5ED2-5C86-480F-A914-0FF8885A1B3F")]
    public class RDPViewerClass : IRDPSRAPIViewer, RDPViewer, _IRDPSessionEvents_Event {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        public virtual extern void Connect([In] [MarshalAs(UnmanagedType.BStr)] string bstrConnectionString, [In] [MarshalAs(UnmanagedType.BStr)] string bstrName, [In] [MarshalAs(UnmanagedType.BStr)] string bstrPassword);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        public virtual extern void Disconnect();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        public virtual extern void RequestControl([In] [ComAliasName("RDPCOMAPILib.CTRL_LEVEL")] CTRL_LEVEL CtrlLevel);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(115)]
        public virtual extern void RequestColorDepthChange([In] int Bpp);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string StartReverseConnectListener([In] [MarshalAs(UnmanagedType.BStr)] string bstrConnectionString, [In] [MarshalAs(UnmanagedType.BStr)] string bstrUserName, [In] [MarshalAs(UnmanagedType.BStr)] string bstrPassword);
    }

    /// <summary>
    /// IDispatch-only outgoing interface named by ComSourceInterfaces. It declares no methods, so
    /// no events are bound through it.
    /// </summary>
    [ComImport]
    [Guid("F86B1E6A-F74D-4736-8BFC-1E9493F503C6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IRDPSessionEvents {
    }

    /// <summary>
    /// ComVisible(false) keeps this managed-only event interface out of COM. It declares no events,
    /// so RDPSession and RDPViewer gain no event members from it.
    /// </summary>
    [ComVisible(false)]
    public interface _IRDPSessionEvents_Event {
    }
}
