using System;
using System.IO;
using System.Linq;
using RDPCOMAPILib;
using RDPCOMAPILib.Stubs;
using Xunit;

public class SharingTests {
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own writer. Pointing the
    /// static Log at it in the constructor keeps earlier tests' lines out of this test's Lines.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    public SharingTests() {
        SharingHost.Start("Editor", "Terminal");
        SharingHost.Log = log;
    }

    /// <summary>
    /// Splitting on the newline and dropping empty entries removes the empty piece after the final
    /// WriteLine.
    /// </summary>
    string[] Lines => log.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

    /// <summary>
    /// Keeps the events object that the session passes to Open, so the test can later fire
    /// OnStreamClosed as if the stream had closed.
    /// </summary>
    class TransportStream : IRDPSRAPITransportStream {
        public RDPTransportStreamEvents Events;

        public void Open(RDPTransportStreamEvents pCallbacks) => Events = pCallbacks;
    }

    [Fact]
    public void ShareOpensPausesResumesAndClosesThroughBothInterfaces() {
        var session = new RDPSession();
        var sharing = (IRDPSRAPISharingSession)session;
        session.Open();
        session.Pause();
        session.Resume();
        session.Close();
        sharing.Open();
        sharing.Pause();
        sharing.Resume();
        sharing.Close();
        Assert.Equal(new[] { "Open", "Pause", "Resume", "Close", "Open", "Pause", "Resume", "Close" }, Lines);
    }

    [Fact]
    public void SharedRectComesBackEdgeForEdgeAndAnInvertedOneThrows() {
        var session = new RDPSession();
        session.SetDesktopSharedRect(10, 20, 810, 620);
        ((IRDPSRAPISharingSession)session).GetDesktopSharedRect(out int left, out int top, out int right, out int bottom);
        Assert.Equal(new[] { 10, 20, 810, 620 }, new[] { left, top, right, bottom });
        // With the edges swapped, right 10 is not greater than left 810, so the check throws.
        Assert.Throws<ArgumentException>(() => session.SetDesktopSharedRect(810, 620, 10, 20));
    }

    [Fact]
    public void ColorDepthIsKept() {
        var sharing = (IRDPSRAPISharingSession)new RDPSession();
        Assert.Equal(24, sharing.colordepth);
        sharing.colordepth = 16;
        Assert.Equal(16, sharing.colordepth);
    }

    [Fact]
    public void InvitationCarriesAuthAndGroupAndIsListed() {
        var invitations = ((IRDPSRAPISharingSession)new RDPSession()).Invitations;
        var invitation = invitations.CreateInvitation("ticket", "team", "secret", 2);
        Assert.Contains("ticket", invitation.ConnectionString);
        Assert.Contains("team", invitation.ConnectionString);
        Assert.Same(invitation, Assert.Single(invitations.Cast<RDPSRAPIInvitation>()));
    }

    [Fact]
    public void AttendeesJoinGetControlAndLeave() {
        var session = new RDPSession();
        var attendees = ((IRDPSRAPISharingSession)session).Attendees;
        // The listener string is listener;user=bob, and the empty connection string is ignored.
        // Bob is added first, so First() below returns him.
        session.ConnectToClient(new RDPViewer().StartReverseConnectListener("", "bob", "secret"));
        var stream = new TransportStream();
        session.ConnectUsingTransportStream(stream, "team", "carol");
        var bob = attendees.Cast<RDPSRAPIAttendee>().First();
        Assert.Equal(2, attendees.Cast<RDPSRAPIAttendee>().Count());
        session.SendControlLevelChangeResponse(bob, CTRL_LEVEL.CTRL_LEVEL_INTERACTIVE, 7);
        bob.TerminateConnection();
        // 0x80004005 does not fit an int and becomes negative under unchecked. X8 formats it back
        // as 80004005, and closing removes carol, which leaves the list empty.
        stream.Events.OnStreamClosed(unchecked((int)0x80004005));
        Assert.Empty(attendees);
        Assert.Equal(new[] { "SendControlLevelChangeResponse bob CTRL_LEVEL_INTERACTIVE 7", "TerminateConnection bob", "OnStreamClosed carol 80004005" }, Lines);
    }

    [Fact]
    public void FrameBufferRegionIsOriginPlusSizeInsideTheSharedRect() {
        var session = new RDPSession();
        session.SetDesktopSharedRect(0, 0, 800, 600);
        // 700 + 100 equals Right (800) and 550 + 50 equals Bottom (600), so the region fits. At
        // depth 24 it yields 100 * 50 * 24 / 8 = 15000 bytes. Width 101 reaches 801 and throws.
        Assert.Equal(100 * 50 * 3, session.FrameBuffer.GetFrameBufferBits(700, 550, 100, 50).Length);
        Assert.Throws<ArgumentException>(() => session.FrameBuffer.GetFrameBufferBits(700, 550, 101, 50));
    }

    [Fact]
    public void ApplicationsAndWindowsAreListedAndWindowsShow() {
        var filter = ((IRDPSRAPISharingSession)new RDPSession()).ApplicationFilter;
        // Each read of Applications builds a new list from the two titles given to Start.
        Assert.Equal(2, filter.Applications.Cast<object>().Count());
        foreach (RDPSRAPIWindow window in filter.Windows) {
            window.Show();
        }
        Assert.Equal(new[] { "Show Editor", "Show Terminal" }, Lines);
    }

    [Fact]
    public void ViewerCallsArriveWithTheirValues() {
        var viewer = new RDPViewer();
        viewer.Connect("group=team;auth=ticket", "alice", "secret");
        viewer.RequestControl(CTRL_LEVEL.CTRL_LEVEL_VIEW);
        viewer.RequestColorDepthChange(16);
        viewer.Disconnect();
        Assert.Equal(new[] { "Connect group=team;auth=ticket alice secret", "RequestControl CTRL_LEVEL_VIEW", "RequestColorDepthChange 16", "Disconnect" }, Lines);
    }

    [Fact]
    public void InputArrivesThroughTheViewersInputSink() {
        var sink = (IRDPViewerInputSink)new RDPViewer();
        // -120 cast to ushort wraps to 65536 - 120 = 65416, which is the value logged.
        sink.SendMouseWheelEvent(unchecked((ushort)-120));
        sink.SendMouseButtonEvent(RDPSRAPI_MOUSE_BUTTON_TYPE.RDPSRAPI_MOUSE_BUTTON_BUTTON1, true, 10, 20);
        sink.SendMouseButtonEvent(RDPSRAPI_MOUSE_BUTTON_TYPE.RDPSRAPI_MOUSE_BUTTON_BUTTON1, false, 10, 20);
        // The char 'é' is U+00E9, so it arrives as keycode 233.
        sink.SendKeyboardEvent(RDPSRAPI_KBD_CODE_TYPE.RDPSRAPI_KBD_CODE_UNICODE, 'é', false, false, false);
        sink.BeginTouchFrame();
        sink.AddTouchInput(1, 2, 30, 40);
        sink.EndTouchFrame();
        Assert.Equal(new[] {
            "SendMouseWheelEvent 65416",
            "SendMouseButtonEvent RDPSRAPI_MOUSE_BUTTON_BUTTON1 True 10 20",
            "SendMouseButtonEvent RDPSRAPI_MOUSE_BUTTON_BUTTON1 False 10 20",
            "SendKeyboardEvent RDPSRAPI_KBD_CODE_UNICODE 233 False False False",
            "BeginTouchFrame",
            "AddTouchInput 1 2 30 40",
            "EndTouchFrame",
        }, Lines);
    }

    [Fact]
    public void RenderingSurfaceArrivesWithItsSize() {
        ((IRDPViewerRenderingSurface)new RDPViewer()).SetRenderingSurface(new Version(6, 4), 640, 480);
        // string.Join calls ToString on the Version, which gives 6.4.
        Assert.Equal(new[] { "SetRenderingSurface 6.4 640 480" }, Lines);
    }
}
