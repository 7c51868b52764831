/*
 * The interop types of the remote desktop control that the multicasters and their hosts use: the
 * control's event interface, through which it calls each multicaster, and the two enums that its
 * callbacks carry.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Virtualization.Client.Interop
{
    /// <summary>
    /// The control's event dispinterface. A multicaster implements it, and the control calls it
    /// through the connection point that its host connects.
    /// </summary>
    [ComImport]
    [Guid("336D5562-EFA8-482E-8CB3-C5C0FC7A7DB6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IMsTscAxEvents
    {
        void OnConnecting();

        void OnConnected();

        void OnLoginComplete();

        void OnDisconnected(int discReason);

        void OnEnterFullScreenMode();

        void OnLeaveFullScreenMode();

        void OnChannelReceivedData(string chanName, string data);

        void OnRequestGoFullScreen();

        void OnRequestLeaveFullScreen();

        void OnFatalError(int errorCode);

        void OnWarning(int warningCode);

        void OnRemoteDesktopSizeChange(int width, int height);

        void OnIdleTimeoutNotification();

        void OnRequestContainerMinimize();

        void OnConfirmClose(out bool pfAllowClose);

        void OnReceivedTSPublicKey(string publicKey, out bool pfContinueLogon);

        void OnAutoReconnecting(int disconnectReason, int attemptCount, out AutoReconnectContinueState pArcContinueStatus);

        void OnAuthenticationWarningDisplayed();

        void OnAuthenticationWarningDismissed();

        void OnRemoteProgramResult(string bstrRemoteProgram, RemoteProgramResult lError, bool vbIsExecutable);

        void OnRemoteProgramDisplayed(bool vbDisplayed, uint uDisplayInformation);

        void OnLogonError(int lError);

        void OnFocusReleased(int iDirection);

        void OnUserNameAcquired(string bstrUserName);

        void OnMouseInputModeChanged(bool fMouseModeRelative);
    }

    /// <summary>
    /// What the control does next when it is about to reconnect on its own.
    /// </summary>
    public enum AutoReconnectContinueState
    {
        autoReconnectContinueAutomatic = 0,
        autoReconnectContinueStop = 1,
        autoReconnectContinueManual = 2,
    }

    /// <summary>
    /// The outcome of starting a remote program.
    /// </summary>
    public enum RemoteProgramResult
    {
        remoteAppResultOk = 0,
        remoteAppResultLocked = 1,
        remoteAppResultProtocolError = 2,
        remoteAppResultNotInWhitelist = 3,
        remoteAppResultNetworkPathDenied = 4,
        remoteAppResultFileNotFound = 5,
        remoteAppResultFailure = 6,
        remoteAppResultHookNotLoaded = 7,
    }
}
