/*
 * Plays the Remote Desktop control's part: with no COM here, this program calls the multicaster of
 * an AxMsRdpClient6NotSafeForScripting host as the control would during one session, and prints
 * what the host's handlers receive and the answers that come back out of the callbacks.
 * Arguments, all optional: width height channel data warningCode publicKey attemptCount discReason.
 */
using System;
using Microsoft.Virtualization.Client.AxInterop;
using Microsoft.Virtualization.Client.Interop;

internal static class Program
{
    private static void Main(string[] args)
    {
        string Arg(int index, string fallback) => index < args.Length ? args[index] : fallback;

        var host = new AxMsRdpClient6NotSafeForScripting();
        host.OnConnecting += (s, e) => Console.WriteLine("connecting");
        host.OnConnected += (s, e) => Console.WriteLine("connected");
        host.OnLoginComplete += (s, e) => Console.WriteLine("login complete");
        host.OnRemoteDesktopSizeChange += (s, e) => Console.WriteLine("remote desktop size {0}x{1}", e.width, e.height);
        host.OnChannelReceivedData += (s, e) => Console.WriteLine("channel {0} received {1}", e.chanName, e.data);
        host.OnWarning += (s, e) => Console.WriteLine("warning {0}", e.warningCode);
        host.OnConfirmClose += (s, e) =>
        {
            Console.WriteLine("confirm close: allowing");
            e.pfAllowClose = true;
        };
        host.OnReceivedTSPublicKey += (s, e) =>
        {
            Console.WriteLine("server public key {0}: continuing logon", e.publicKey);
            e.pfContinueLogon = true;
        };
        host.OnAutoReconnecting += (s, e) =>
        {
            Console.WriteLine("auto reconnecting after {0}, attempt {1}: stopping", e.disconnectReason, e.attemptCount);
            e.pArcContinueStatus = AutoReconnectContinueState.autoReconnectContinueStop;
        };
        host.OnDisconnected += (s, e) => Console.WriteLine("disconnected, reason {0}", e.discReason);

        IMsTscAxEvents control = new AxMsRdpClient6NotSafeForScriptingEventMulticaster(host);
        control.OnConnecting();
        control.OnConnected();
        control.OnLoginComplete();
        control.OnRemoteDesktopSizeChange(int.Parse(Arg(0, "1024")), int.Parse(Arg(1, "768")));
        control.OnChannelReceivedData(Arg(2, "cliprdr"), Arg(3, "hello"));
        control.OnWarning(int.Parse(Arg(4, "1")));
        control.OnConfirmClose(out bool allowClose);
        Console.WriteLine("answer to confirm close: {0}", allowClose);
        control.OnReceivedTSPublicKey(Arg(5, "3082010a0282010100"), out bool continueLogon);
        Console.WriteLine("answer to public key: {0}", continueLogon);
        control.OnAutoReconnecting(int.Parse(Arg(7, "264")), int.Parse(Arg(6, "1")), out AutoReconnectContinueState continueState);
        Console.WriteLine("answer to auto reconnecting: {0}", continueState);
        control.OnDisconnected(int.Parse(Arg(7, "264")));
    }
}
