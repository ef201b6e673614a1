// A plain stand-in of the sharing server for Mono, not the server: Linux has no COM server to create the
// library's classes, so the example and the tests call SharingHost.Start, and `new RDPSession()` and
// `new RDPViewer()` then reach these classes through Mono's COM marshalling. Calls whose result a caller
// cannot read write one line to SharingHost.Log.
namespace RDPCOMAPILib.Stubs {
    using System;
    using System.Collections;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;

    public static class SharingHost {
        public static TextWriter Log = Console.Out;
        internal static string[] Titles = new string[0];

        public static void Start(params string[] windows) {
            Titles = windows;
            // Mono asks this table before it calls CoCreateInstance, which Linux lacks.
            var factories = (Hashtable)typeof(ExtensibleClassFactory).GetField("hashtable", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            factories[typeof(RDPSessionClass)] = new ObjectCreationDelegate(outer => Marshal.GetIUnknownForObject(new Session()));
            factories[typeof(RDPViewerClass)] = new ObjectCreationDelegate(outer => Marshal.GetIUnknownForObject(new Viewer()));
        }

        internal static void Write(params object[] values) {
            Log.WriteLine(string.Join(" ", values));
        }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Session : IRDPSRAPISharingSession2, IRDPSRAPISharingSession {
        internal int Left, Top, Right, Bottom;
        readonly AttendeeList attendees = new AttendeeList();
        readonly InvitationList invitations = new InvitationList();

        public int colordepth { get; set; } = 24;
        public RDPSRAPISessionProperties Properties => new Properties();
        public RDPSRAPIAttendeeManager Attendees => attendees;
        public RDPSRAPIInvitationManager Invitations => invitations;
        public RDPSRAPIApplicationFilter ApplicationFilter => new ApplicationFilter();
        public IRDPSRAPIVirtualChannelManager VirtualChannelManager => new VirtualChannelManager();
        public RDPSRAPIFrameBuffer FrameBuffer => new FrameBuffer { Session = this };

        public void Open() => SharingHost.Write("Open");
        public void Close() => SharingHost.Write("Close");
        public void Pause() => SharingHost.Write("Pause");
        public void Resume() => SharingHost.Write("Resume");

        public void SetDesktopSharedRect(int left, int top, int right, int bottom) {
            if (right <= left || bottom <= top) {
                throw new ArgumentException("The shared rect is empty or inverted.");
            }
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public void GetDesktopSharedRect(out int pleft, out int ptop, out int pright, out int pbottom) {
            pleft = Left;
            ptop = Top;
            pright = Right;
            pbottom = Bottom;
        }

        public void ConnectToClient(string bstrConnectionString) {
            // Unlike the real session, which connects to the listening viewer, this stub only adds
            // an attendee, named by the text after user=. If the string lacks user=, IndexOf gives
            // -1, and the name then starts at the fifth character.
            attendees.Items.Add(new Attendee { Name = bstrConnectionString.Substring(bstrConnectionString.IndexOf("user=") + 5), List = attendees });
        }

        public void ConnectUsingTransportStream(IRDPSRAPITransportStream pStream, string bstrGroup, string bstrAuthenticatedAttendeeName) {
            var attendee = new Attendee { Name = bstrAuthenticatedAttendeeName, List = attendees };
            pStream.Open(new TransportStreamEvents { Attendee = attendee });
            attendees.Items.Add(attendee);
        }

        public void SendControlLevelChangeResponse(RDPSRAPIAttendee pAttendee, CTRL_LEVEL RequestedLevel, int ReasonCode) {
            SharingHost.Write("SendControlLevelChangeResponse", ((Attendee)pAttendee).Name, RequestedLevel, ReasonCode);
        }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Properties : RDPSRAPISessionProperties {
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class VirtualChannelManager : IRDPSRAPIVirtualChannelManager {
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ItemList : IEnumerable {
        internal readonly ArrayList Items = new ArrayList();

        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class AttendeeList : ItemList, RDPSRAPIAttendeeManager {
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class InvitationList : ItemList, RDPSRAPIInvitationManager {
        public RDPSRAPIInvitation CreateInvitation(string bstrAuthString, string bstrGroupName, string bstrPassword, int AttendeeLimit) {
            // Windows Desktop Sharing gives an XML connection string here. This stub builds the
            // plain text group=<group>;auth=<auth> and leaves out the password and the attendee
            // limit.
            var invitation = new Invitation { ConnectionString = "group=" + bstrGroupName + ";auth=" + bstrAuthString, AttendeeLimit = AttendeeLimit };
            Items.Add(invitation);
            return invitation;
        }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Invitation : RDPSRAPIInvitation {
        internal int AttendeeLimit;

        public string ConnectionString { get; internal set; }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Attendee : RDPSRAPIAttendee {
        internal string Name;
        internal AttendeeList List;

        public void TerminateConnection() {
            List.Items.Remove(this);
            SharingHost.Write("TerminateConnection", Name);
        }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class TransportStreamEvents : RDPTransportStreamEvents {
        internal Attendee Attendee;

        public void OnWriteCompleted(RDPTransportStreamBuffer pBuffer) => SharingHost.Write("OnWriteCompleted", Attendee.Name);
        public void OnReadCompleted(RDPTransportStreamBuffer pBuffer) => SharingHost.Write("OnReadCompleted", Attendee.Name);

        public void OnStreamClosed(int hrReason) {
            SharingHost.Write("OnStreamClosed", Attendee.Name, hrReason.ToString("X8"));
            Attendee.List.Items.Remove(Attendee);
        }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class FrameBuffer : RDPSRAPIFrameBuffer {
        internal Session Session;

        public Array GetFrameBufferBits(int x, int y, int width, int Heigth) {
            if (x < Session.Left || y < Session.Top || x + width > Session.Right || y + Heigth > Session.Bottom) {
                throw new ArgumentException("The region lies outside the shared rect.");
            }
            // The real frame buffer returns the region's pixels. This stub returns zeroed bytes,
            // width * height * colordepth / 8 of them; for example, 100 x 50 at 24 gives 15000.
            return new byte[width * Heigth * Session.colordepth / 8];
        }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ApplicationFilter : RDPSRAPIApplicationFilter {
        public RDPSRAPIApplicationList Applications {
            get {
                var list = new ApplicationList();
                list.Items.AddRange(SharingHost.Titles.Select(title => new Application { Title = title }).ToArray());
                return list;
            }
        }

        public RDPSRAPIWindowList Windows {
            get {
                var list = new WindowList();
                list.Items.AddRange(SharingHost.Titles.Select(title => new Window { Title = title }).ToArray());
                return list;
            }
        }
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class ApplicationList : ItemList, RDPSRAPIApplicationList {
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class WindowList : ItemList, RDPSRAPIWindowList {
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Application {
        internal string Title;
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Window : RDPSRAPIWindow {
        internal string Title;

        public void Show() => SharingHost.Write("Show", Title);
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class Viewer : IRDPSRAPIViewer, IRDPViewerInputSink, IRDPViewerRenderingSurface {
        public void Connect(string bstrConnectionString, string bstrName, string bstrPassword) => SharingHost.Write("Connect", bstrConnectionString, bstrName, bstrPassword);
        public void Disconnect() => SharingHost.Write("Disconnect");
        public void RequestControl(CTRL_LEVEL CtrlLevel) => SharingHost.Write("RequestControl", CtrlLevel);
        public void RequestColorDepthChange(int Bpp) => SharingHost.Write("RequestColorDepthChange", Bpp);
        /// <summary>
        /// The real listener returns a connection string that lets the sharer reach this viewer.
        /// This stub ignores the connection string and password and returns listener;user= plus the
        /// user name, which ConnectToClient reads back.
        /// </summary>
        public string StartReverseConnectListener(string bstrConnectionString, string bstrUserName, string bstrPassword) => "listener;user=" + bstrUserName;

        public void SendMouseButtonEvent(RDPSRAPI_MOUSE_BUTTON_TYPE buttonType, bool vbButtonDown, uint xPos, uint yPos) => SharingHost.Write("SendMouseButtonEvent", buttonType, vbButtonDown, xPos, yPos);
        public void SendMouseMoveEvent(uint xPos, uint yPos) => SharingHost.Write("SendMouseMoveEvent", xPos, yPos);
        public void SendMouseWheelEvent(ushort wheelRotation) => SharingHost.Write("SendMouseWheelEvent", wheelRotation);
        public void SendKeyboardEvent(RDPSRAPI_KBD_CODE_TYPE codeType, ushort keycode, bool vbKeyUp, bool vbRepeat, bool vbExtended) => SharingHost.Write("SendKeyboardEvent", codeType, keycode, vbKeyUp, vbRepeat, vbExtended);
        public void SendSyncEvent(uint syncFlags) => SharingHost.Write("SendSyncEvent", syncFlags);
        public void BeginTouchFrame() => SharingHost.Write("BeginTouchFrame");
        public void AddTouchInput(uint contactId, uint @event, int x, int y) => SharingHost.Write("AddTouchInput", contactId, @event, x, y);
        public void EndTouchFrame() => SharingHost.Write("EndTouchFrame");

        public void SetRenderingSurface(object pRenderingSurface, int surfaceWidth, int surfaceHeight) => SharingHost.Write("SetRenderingSurface", pRenderingSurface, surfaceWidth, surfaceHeight);
    }
}
