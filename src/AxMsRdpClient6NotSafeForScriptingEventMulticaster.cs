/*
 * Turns each callback of the remote desktop control's event interface into a .NET event on the
 * wrapper control that owns this object. Every method packs its arguments into an event-args
 * object and hands it to the matching Raise method on the stored wrapper, always with the wrapper
 * as sender. For the three callbacks with out parameters (close confirmation, public-key logon and
 * auto-reconnect), the reply goes back to the control only after the Raise call returns. It is
 * read from the args object at that point.
 */
namespace Microsoft.Virtualization.Client.AxInterop
{
    using System;

    /// <summary>
    /// With ClassInterfaceType.None, COM gets no generated class interface, so callers reach this
    /// object only through the event interface it implements.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxMsRdpClient6NotSafeForScriptingEventMulticaster : Microsoft.Virtualization.Client.Interop.IMsTscAxEvents
    {
        /// <summary>
        /// The wrapper is set once in the constructor and used by every callback. If it is null,
        /// the first event fails with a NullReferenceException.
        /// </summary>
        private AxMsRdpClient6NotSafeForScripting parent;

        public AxMsRdpClient6NotSafeForScriptingEventMulticaster(AxMsRdpClient6NotSafeForScripting parent)
        {
            this.parent = parent;
        }

		/// <summary>
		/// The sender is the wrapper, not this object, so subscribers see the control they attached
		/// to. Callbacks with no data use a plain EventArgs.
		/// </summary>
		public virtual void OnConnecting()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnOnConnecting(parent, e);
		}
		public virtual void OnConnected()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnOnConnected(parent, e);
		}
		public virtual void OnLoginComplete()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnOnLoginComplete(parent, e);
		}
		/// <summary>
		/// The disconnect reason code is passed on unchanged inside the args object, with no
		/// mapping.
		/// </summary>
		public virtual void OnDisconnected(int discReason)
		{
			IMsTscAxEvents_OnDisconnectedEvent e = new IMsTscAxEvents_OnDisconnectedEvent(discReason);
			parent.RaiseOnOnDisconnected(parent, e);
		}
		public virtual void OnEnterFullScreenMode()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnOnEnterFullScreenMode(parent, e);
		}
		public virtual void OnLeaveFullScreenMode()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnOnLeaveFullScreenMode(parent, e);
		}
		/// <summary>
		/// The channel name and data strings go to handlers exactly as received.
		/// </summary>
		public virtual void OnChannelReceivedData(string chanName, string data)
		{
			IMsTscAxEvents_OnChannelReceivedDataEvent e = new IMsTscAxEvents_OnChannelReceivedDataEvent(chanName, data);
			parent.RaiseOnOnChannelReceivedData(parent, e);
		}
		public virtual void OnRequestGoFullScreen()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnOnRequestGoFullScreen(parent, e);
		}
		public virtual void OnRequestLeaveFullScreen()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnOnRequestLeaveFullScreen(parent, e);
		}
		public virtual void OnFatalError(int errorCode)
		{
			IMsTscAxEvents_OnFatalErrorEvent e = new IMsTscAxEvents_OnFatalErrorEvent(errorCode);
			parent.RaiseOnOnFatalError(parent, e);
		}
		public virtual void OnWarning(int warningCode)
		{
			IMsTscAxEvents_OnWarningEvent e = new IMsTscAxEvents_OnWarningEvent(warningCode);
			parent.RaiseOnOnWarning(parent, e);
		}
		public virtual void OnRemoteDesktopSizeChange(int width, int height)
		{
			IMsTscAxEvents_OnRemoteDesktopSizeChangeEvent e = new IMsTscAxEvents_OnRemoteDesktopSizeChangeEvent(width, height);
			parent.RaiseOnOnRemoteDesktopSizeChange(parent, e);
		}
		public virtual void OnIdleTimeoutNotification()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnOnIdleTimeoutNotification(parent, e);
		}
		public virtual void OnRequestContainerMinimize()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnOnRequestContainerMinimize(parent, e);
		}
		/// <summary>
		/// The answer given to the control is whatever pfAllowClose holds on the args object after
		/// RaiseOnOnConfirmClose returns. If no handler sets it, the value left by the args
		/// constructor is returned.
		/// </summary>
		public virtual void OnConfirmClose(out bool pfAllowClose)
		{
			IMsTscAxEvents_OnConfirmCloseEvent e = new IMsTscAxEvents_OnConfirmCloseEvent();
			parent.RaiseOnOnConfirmClose(parent, e);
			pfAllowClose = e.pfAllowClose;
		}
		/// <summary>
		/// The public key goes to handlers, and pfContinueLogon is read back after they run. The
		/// control then acts on that value to go on with or stop the logon.
		/// </summary>
		public virtual void OnReceivedTSPublicKey(string publicKey, out bool pfContinueLogon)
		{
			IMsTscAxEvents_OnReceivedTSPublicKeyEvent e = new IMsTscAxEvents_OnReceivedTSPublicKeyEvent(publicKey);
			parent.RaiseOnOnReceivedTSPublicKey(parent, e);
			pfContinueLogon = e.pfContinueLogon;
		}
		/// <summary>
		/// Both the reason and the attempt count are forwarded. The continue status returned to the
		/// control is whatever the args object holds after the Raise call.
		/// </summary>
		public virtual void OnAutoReconnecting(int disconnectReason, int attemptCount, out Microsoft.Virtualization.Client.Interop.AutoReconnectContinueState pArcContinueStatus)
		{
			IMsTscAxEvents_OnAutoReconnectingEvent e = new IMsTscAxEvents_OnAutoReconnectingEvent(disconnectReason, attemptCount);
			parent.RaiseOnOnAutoReconnecting(parent, e);
			pArcContinueStatus = e.pArcContinueStatus;
		}
		public virtual void OnAuthenticationWarningDisplayed()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnOnAuthenticationWarningDisplayed(parent, e);
		}
		public virtual void OnAuthenticationWarningDismissed()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnOnAuthenticationWarningDismissed(parent, e);
		}
		/// <summary>
		/// The program name, result code and executable flag are passed through together in a
		/// single args object.
		/// </summary>
		public virtual void OnRemoteProgramResult(string bstrRemoteProgram, Microsoft.Virtualization.Client.Interop.RemoteProgramResult lError, bool vbIsExecutable)
		{
			IMsTscAxEvents_OnRemoteProgramResultEvent e = new IMsTscAxEvents_OnRemoteProgramResultEvent(bstrRemoteProgram, lError, vbIsExecutable);
			parent.RaiseOnOnRemoteProgramResult(parent, e);
		}
		public virtual void OnRemoteProgramDisplayed(bool vbDisplayed, uint uDisplayInformation)
		{
			IMsTscAxEvents_OnRemoteProgramDisplayedEvent e = new IMsTscAxEvents_OnRemoteProgramDisplayedEvent(vbDisplayed, uDisplayInformation);
			parent.RaiseOnOnRemoteProgramDisplayed(parent, e);
		}
		public virtual void OnLogonError(int lError)
		{
			IMsTscAxEvents_OnLogonErrorEvent e = new IMsTscAxEvents_OnLogonErrorEvent(lError);
			parent.RaiseOnOnLogonError(parent, e);
		}
		public virtual void OnFocusReleased(int iDirection)
		{
			IMsTscAxEvents_OnFocusReleasedEvent e = new IMsTscAxEvents_OnFocusReleasedEvent(iDirection);
			parent.RaiseOnOnFocusReleased(parent, e);
		}
		public virtual void OnUserNameAcquired(string bstrUserName)
		{
			IMsTscAxEvents_OnUserNameAcquiredEvent e = new IMsTscAxEvents_OnUserNameAcquiredEvent(bstrUserName);
			parent.RaiseOnOnUserNameAcquired(parent, e);
		}
		public virtual void OnMouseInputModeChanged(bool fMouseModeRelative)
		{
			IMsTscAxEvents_OnMouseInputModeChangedEvent e = new IMsTscAxEvents_OnMouseInputModeChangedEvent(fMouseModeRelative);
			parent.RaiseOnOnMouseInputModeChanged(parent, e);
		}
	}
}
