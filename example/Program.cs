// Runs a sharing session and a viewer against the plain stand-in of the sharing server in stubs/; the stand-in's
// own lines (calls that return nothing) print beside what the calls give back.
using System;
using System.Linq;
using RDPCOMAPILib;
using RDPCOMAPILib.Stubs;

class Program {
    static void Main() {
        // SharingHost.Start has to run before the first new RDPSession() or new RDPViewer(),
        // because it registers the factories that build them. Its two titles become the two
        // windows listed further down.
        SharingHost.Start("Editor", "Terminal");

        var session = new RDPSession();
        // The cast gives the same session object through IRDPSRAPISharingSession. Invitations,
        // Attendees and ApplicationFilter are read through it below.
        var sharing = (IRDPSRAPISharingSession)session;
        session.Open();
        // This rect has to be set before the frame buffer read. Until then the stub's edges are
        // all 0, and any region with a nonzero size would throw.
        session.SetDesktopSharedRect(0, 0, 800, 600);
        session.GetDesktopSharedRect(out int left, out int top, out int right, out int bottom);
        Console.WriteLine($"shared rect: {left}, {top}, {right}, {bottom}");

        var invitation = sharing.Invitations.CreateInvitation("ticket", "team", "secret", 2);
        Console.WriteLine("invitation: " + invitation.ConnectionString);
        var viewer = new RDPViewer();
        viewer.Connect(invitation.ConnectionString, "alice", "secret");
        viewer.RequestControl(CTRL_LEVEL.CTRL_LEVEL_INTERACTIVE);

        // A second viewer's listener string ends in user=bob, so ConnectToClient adds one attendee
        // named bob. Alice's Connect only logs and adds none, so the count is 1 and attendees[0]
        // is bob.
        var listener = new RDPViewer().StartReverseConnectListener(invitation.ConnectionString, "bob", "secret");
        Console.WriteLine("listener: " + listener);
        session.ConnectToClient(listener);
        var attendees = sharing.Attendees.Cast<RDPSRAPIAttendee>().ToArray();
        Console.WriteLine("attendees: " + attendees.Length);
        session.SendControlLevelChangeResponse(attendees[0], CTRL_LEVEL.CTRL_LEVEL_INTERACTIVE, 0);

        var input = (IRDPViewerInputSink)viewer;
        input.SendMouseButtonEvent(RDPSRAPI_MOUSE_BUTTON_TYPE.RDPSRAPI_MOUSE_BUTTON_BUTTON1, true, 100, 200);
        input.SendMouseButtonEvent(RDPSRAPI_MOUSE_BUTTON_TYPE.RDPSRAPI_MOUSE_BUTTON_BUTTON1, false, 100, 200);
        input.SendKeyboardEvent(RDPSRAPI_KBD_CODE_TYPE.RDPSRAPI_KBD_CODE_UNICODE, 'a', false, false, false);
        input.SendKeyboardEvent(RDPSRAPI_KBD_CODE_TYPE.RDPSRAPI_KBD_CODE_UNICODE, 'a', true, false, false);

        // At the default colour depth of 24, 64 * 32 * 24 / 8 gives 6144 bytes.
        Console.WriteLine("frame buffer bytes for 64 x 32: " + session.FrameBuffer.GetFrameBufferBits(0, 0, 64, 32).Length);
        var windows = sharing.ApplicationFilter.Windows.Cast<RDPSRAPIWindow>().ToArray();
        Console.WriteLine("windows: " + windows.Length);
        foreach (var window in windows) {
            window.Show();
        }

        session.Pause();
        session.Resume();
        attendees[0].TerminateConnection();
        // TerminateConnection removed bob from the list, so this prints 0.
        Console.WriteLine("attendees: " + sharing.Attendees.Cast<RDPSRAPIAttendee>().Count());
        viewer.Disconnect();
        session.Close();
    }
}
