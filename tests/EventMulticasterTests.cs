/*
 * Plays the remote desktop control's part: calls each host's multicaster as the control would and
 * checks what the handlers on the host receive and what answers come back.
 */
using System.Collections.Generic;
using Microsoft.Virtualization.Client.AxInterop;
using Microsoft.Virtualization.Client.Interop;
using Xunit;

public class EventMulticasterTests
{
    /// <summary>
    /// Yields six rows, one per host type. Each row pairs a new host with a multicaster built on
    /// that same instance, so the sender check can hold. The multicaster is called directly, with
    /// no control or connection point involved.
    /// </summary>
    public static IEnumerable<object[]> Hosts()
    {
        var client2 = new AxMsRdpClient2();
        yield return new object[] { client2, new AxMsRdpClient2EventMulticaster(client2) };
        var client2NotSafe = new AxMsRdpClient2NotSafeForScripting();
        yield return new object[] { client2NotSafe, new AxMsRdpClient2NotSafeForScriptingEventMulticaster(client2NotSafe) };
        var client3 = new AxMsRdpClient3();
        yield return new object[] { client3, new AxMsRdpClient3EventMulticaster(client3) };
        var client5 = new AxMsRdpClient5();
        yield return new object[] { client5, new AxMsRdpClient5EventMulticaster(client5) };
        var client6NotSafe = new AxMsRdpClient6NotSafeForScripting();
        yield return new object[] { client6NotSafe, new AxMsRdpClient6NotSafeForScriptingEventMulticaster(client6NotSafe) };
        var tscNotSafe = new AxMsTscAxNotSafeForScripting();
        yield return new object[] { tscNotSafe, new AxMsTscAxNotSafeForScriptingEventMulticaster(tscNotSafe) };
    }

    /// <summary>
    /// Calls all 25 callbacks once, in the interface's order, and returns the three answers.
    /// </summary>
    private static string CallEveryCallback(IMsTscAxEvents control)
    {
        // The calls follow the interface's order because the test compares the handler log as an
        // ordered sequence. Reordering these calls means reordering the expected list too.
        control.OnConnecting();
        control.OnConnected();
        control.OnLoginComplete();
        // Every argument value differs from the others, so a value routed to the wrong field shows
        // up in the log; for example, 4 here against 10 and 11 below.
        control.OnDisconnected(4);
        control.OnEnterFullScreenMode();
        control.OnLeaveFullScreenMode();
        control.OnChannelReceivedData("chan", "data");
        control.OnRequestGoFullScreen();
        control.OnRequestLeaveFullScreen();
        control.OnFatalError(10);
        control.OnWarning(11);
        control.OnRemoteDesktopSizeChange(1024, 768);
        control.OnIdleTimeoutNotification();
        control.OnRequestContainerMinimize();
        control.OnConfirmClose(out bool allowClose);
        control.OnReceivedTSPublicKey("key", out bool continueLogon);
        // disconnectReason 5 and attemptCount 3 differ, so swapped arguments would log
        // "AutoReconnecting 3 5" and fail.
        control.OnAutoReconnecting(5, 3, out AutoReconnectContinueState continueState);
        control.OnAuthenticationWarningDisplayed();
        control.OnAuthenticationWarningDismissed();
        control.OnRemoteProgramResult("notepad", RemoteProgramResult.remoteAppResultLocked, true);
        // 0x80000001 is 2147483649, above int.MaxValue. The expected log holds that unsigned
        // value, so a pass through int on the way would print -2147483647 and fail.
        control.OnRemoteProgramDisplayed(true, 0x80000001u);
        // A negative lError checks that the sign survives the trip to the handler.
        control.OnLogonError(-2);
        control.OnFocusReleased(1);
        control.OnUserNameAcquired("user");
        control.OnMouseInputModeChanged(true);
        // bool prints as True or False and the enum by its member name, giving strings such as
        // "True True autoReconnectContinueStop".
        return allowClose + " " + continueLogon + " " + continueState;
    }

    /// <summary>
    /// xUnit runs this once for each row of Hosts, six runs in all.
    /// </summary>
    [Theory]
    [MemberData(nameof(Hosts))]
    public void EachCallbackRaisesItsOwnEventOnItsHostAndTheAnswersComeBack(AxMsTscAxEventsHost host, IMsTscAxEvents multicaster)
    {
        var seen = new List<string>();
        // Assert.Same requires the very host instance as sender, not the multicaster. The non-null
        // check applies to the EventArgs events as well as to the typed ones.
        void Log(object sender, object e, string what)
        {
            Assert.Same(host, sender);
            Assert.NotNull(e);
            seen.Add(what);
        }

        host.OnConnecting += (s, e) => Log(s, e, "Connecting");
        host.OnConnected += (s, e) => Log(s, e, "Connected");
        host.OnLoginComplete += (s, e) => Log(s, e, "LoginComplete");
        host.OnDisconnected += (s, e) => Log(s, e, "Disconnected " + e.discReason);
        host.OnEnterFullScreenMode += (s, e) => Log(s, e, "EnterFullScreenMode");
        host.OnLeaveFullScreenMode += (s, e) => Log(s, e, "LeaveFullScreenMode");
        host.OnChannelReceivedData += (s, e) => Log(s, e, "ChannelReceivedData " + e.chanName + " " + e.data);
        host.OnRequestGoFullScreen += (s, e) => Log(s, e, "RequestGoFullScreen");
        host.OnRequestLeaveFullScreen += (s, e) => Log(s, e, "RequestLeaveFullScreen");
        host.OnFatalError += (s, e) => Log(s, e, "FatalError " + e.errorCode);
        host.OnWarning += (s, e) => Log(s, e, "Warning " + e.warningCode);
        host.OnRemoteDesktopSizeChange += (s, e) => Log(s, e, "RemoteDesktopSizeChange " + e.width + " " + e.height);
        host.OnIdleTimeoutNotification += (s, e) => Log(s, e, "IdleTimeoutNotification");
        host.OnRequestContainerMinimize += (s, e) => Log(s, e, "RequestContainerMinimize");
        // These three handlers write answers on e, and those values must reappear in the out
        // parameters read by CallEveryCallback.
        host.OnConfirmClose += (s, e) =>
        {
            Log(s, e, "ConfirmClose");
            e.pfAllowClose = true;
        };
        host.OnReceivedTSPublicKey += (s, e) =>
        {
            Log(s, e, "ReceivedTSPublicKey " + e.publicKey);
            e.pfContinueLogon = true;
        };
        host.OnAutoReconnecting += (s, e) =>
        {
            Log(s, e, "AutoReconnecting " + e.disconnectReason + " " + e.attemptCount);
            e.pArcContinueStatus = AutoReconnectContinueState.autoReconnectContinueStop;
        };
        host.OnAuthenticationWarningDisplayed += (s, e) => Log(s, e, "AuthenticationWarningDisplayed");
        host.OnAuthenticationWarningDismissed += (s, e) => Log(s, e, "AuthenticationWarningDismissed");
        host.OnRemoteProgramResult += (s, e) => Log(s, e, "RemoteProgramResult " + e.bstrRemoteProgram + " " + e.lError + " " + e.vbIsExecutable);
        host.OnRemoteProgramDisplayed += (s, e) => Log(s, e, "RemoteProgramDisplayed " + e.vbDisplayed + " " + e.uDisplayInformation);
        host.OnLogonError += (s, e) => Log(s, e, "LogonError " + e.lError);
        host.OnFocusReleased += (s, e) => Log(s, e, "FocusReleased " + e.iDirection);
        host.OnUserNameAcquired += (s, e) => Log(s, e, "UserNameAcquired " + e.bstrUserName);
        host.OnMouseInputModeChanged += (s, e) => Log(s, e, "MouseInputModeChanged " + e.fMouseModeRelative);

        string answers = CallEveryCallback(multicaster);

        // The expected list has 25 entries, one per callback. A callback that raised no event, the
        // wrong event or an event twice would change the sequence.
        Assert.Equal(
            new[]
            {
                "Connecting", "Connected", "LoginComplete", "Disconnected 4", "EnterFullScreenMode",
                "LeaveFullScreenMode", "ChannelReceivedData chan data", "RequestGoFullScreen",
                "RequestLeaveFullScreen", "FatalError 10", "Warning 11", "RemoteDesktopSizeChange 1024 768",
                "IdleTimeoutNotification", "RequestContainerMinimize", "ConfirmClose", "ReceivedTSPublicKey key",
                "AutoReconnecting 5 3", "AuthenticationWarningDisplayed", "AuthenticationWarningDismissed",
                "RemoteProgramResult notepad remoteAppResultLocked True", "RemoteProgramDisplayed True 2147483649",
                "LogonError -2", "FocusReleased 1", "UserNameAcquired user", "MouseInputModeChanged True",
            },
            seen);
        // Both bools came back true and the reconnect answer is Stop, each set by a handler above.
        Assert.Equal("True True autoReconnectContinueStop", answers);
    }

    [Fact]
    public void WithNoHandlerEveryCallbackPassesAndTheAnswersStayAtTheirDefaults()
    {
        // Only this one host type is checked without handlers.
        var host = new AxMsTscAxNotSafeForScripting();

        // With no handler attached, the answers are false, false and
        // autoReconnectContinueAutomatic: the default bool and the enum's zero member. Every call
        // must also complete without throwing.
        Assert.Equal("False False autoReconnectContinueAutomatic", CallEveryCallback(new AxMsTscAxNotSafeForScriptingEventMulticaster(host)));
    }
}
