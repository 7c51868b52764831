/*
 * Forwards each callback of the remote desktop control's event interface to the parent
 * AxMsRdpClient5 by wrapping the callback's arguments in an event-args object and calling the
 * parent's matching RaiseOnOn method, always passing the parent as sender. The only shared state
 * is the parent reference fixed at construction. Callbacks with no arguments send a fresh
 * EventArgs, while the others build a typed event object from their arguments. The three callbacks
 * with out parameters read the answer back from that event object after the raise call returns and
 * hand it to the control.
 */
namespace Microsoft.Virtualization.Client.AxInterop
{
	using System;
    using System.Runtime.InteropServices;
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.Virtualization.Client.Interop;

    [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1401:FieldsMustBePrivate", Justification = "AxHosting relies on these members, so can't make them private")]
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1649:FileMustMatchFirstType", Justification = "Don't care about file name.")]
    [ClassInterface(ClassInterfaceType.None)]
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Entails significant doc tracking.")]
    public class AxMsRdpClient5EventMulticaster : Microsoft.Virtualization.Client.Interop.IMsTscAxEvents
    {
        /// <summary>
        /// Set once by the constructor and used both as the dispatch target and as the sender of
        /// every event; nothing checks it for null, so a null parent makes each callback throw a
        /// NullReferenceException.
        /// </summary>
        private AxMsRdpClient5 parent;
        
        public AxMsRdpClient5EventMulticaster(AxMsRdpClient5 parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Every call builds a new EventArgs, so no argument object is shared between two
        /// notifications.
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
        /// The disconnect reason code reaches the parent unchanged; it is not mapped or checked
        /// here.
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
        /// The channel name and data strings go into the event object as given, with no copying or
        /// decoding.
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
        /// <summary>
        /// The error code is passed through as a raw int, just as the warning and logon error
        /// callbacks do.
        /// </summary>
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
        /// <summary>
        /// Width and height travel together in a single event object, so handlers see both new
        /// dimensions at once.
        /// </summary>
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
        /// The answer is read only after RaiseOnOnConfirmClose returns, so the control receives
        /// whatever value handlers last left in e.pfAllowClose; reading it before the raise would
        /// return the value the event object started with.
        /// </summary>
        public virtual void OnConfirmClose(out bool pfAllowClose)
        {
            IMsTscAxEvents_OnConfirmCloseEvent e = new IMsTscAxEvents_OnConfirmCloseEvent();
            parent.RaiseOnOnConfirmClose(parent, e);
            pfAllowClose = e.pfAllowClose;
        }

        /// <summary>
        /// The public key string goes to handlers, and their decision in e.pfContinueLogon is
        /// copied to the out parameter once the raise has finished.
        /// </summary>
        public virtual void OnReceivedTSPublicKey(string publicKey, out bool pfContinueLogon)
        {
            IMsTscAxEvents_OnReceivedTSPublicKeyEvent e = new IMsTscAxEvents_OnReceivedTSPublicKeyEvent(publicKey);
            parent.RaiseOnOnReceivedTSPublicKey(parent, e);
            pfContinueLogon = e.pfContinueLogon;
        }

        /// <summary>
        /// Both numbers reach handlers as given; for example, on a third attempt attemptCount is 3.
        /// The continue state the handlers set is then returned to the control.
        /// </summary>
        public virtual void OnAutoReconnecting(int disconnectReason, int attemptCount, out AutoReconnectContinueState pArcContinueStatus)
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
        /// lError is already typed as the RemoteProgramResult enum, so it is passed on without
        /// conversion alongside the program string and executable flag.
        /// </summary>
        public virtual void OnRemoteProgramResult(string bstrRemoteProgram, RemoteProgramResult lError, bool vbIsExecutable)
        {
            IMsTscAxEvents_OnRemoteProgramResultEvent e = new IMsTscAxEvents_OnRemoteProgramResultEvent(bstrRemoteProgram, lError, vbIsExecutable);
            parent.RaiseOnOnRemoteProgramResult(parent, e);
        }

        /// <summary>
        /// The unsigned display information value is passed through without being cast to a signed
        /// type.
        /// </summary>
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

        /// <summary>
        /// The direction code stays a raw int, with no range checks or mapping.
        /// </summary>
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

        /// <summary>
        /// The flag passes straight to handlers; when true, the mouse mode is relative.
        /// </summary>
        public virtual void OnMouseInputModeChanged(bool fMouseModeRelative)
        {
            IMsTscAxEvents_OnMouseInputModeChangedEvent e = new IMsTscAxEvents_OnMouseInputModeChangedEvent(fMouseModeRelative);
            parent.RaiseOnOnMouseInputModeChanged(parent, e);
        }
    }
}
