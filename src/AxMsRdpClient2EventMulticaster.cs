/*
 * Relays each callback that the remote desktop control delivers through IMsTscAxEvents to the
 * AxMsRdpClient2 host. Every method packs its arguments into an event-args object, or a plain
 * EventArgs when there are none, and calls the host's matching RaiseOn method with the host itself
 * as sender. Handlers run synchronously inside that call. For the confirm-close, public-key and
 * auto-reconnect callbacks, the method reads the answer the handlers left in the event args after
 * the raise returns and passes it back through an out parameter. The only state is the host
 * reference fixed at construction.
 */
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Virtualization.Client.AxInterop {
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM reaches this object
    /// only through the event interface it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxMsRdpClient2EventMulticaster : Microsoft.Virtualization.Client.Interop.IMsTscAxEvents
    {
        /// <summary>
        /// Target of every raised event and the sender given to its handlers; every method
        /// dereferences it, so it must be non-null before the first callback arrives.
        /// </summary>
        private AxMsRdpClient2 parent;
        public AxMsRdpClient2EventMulticaster(AxMsRdpClient2 parent)
        {
            this.parent = parent;
        }
    
        /// <summary>
        /// The methods are virtual, so a subclass can act on a callback before forwarding it, or
        /// instead of forwarding it.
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
    
        public virtual void OnDisconnected(int discReason)
        {
            // The disconnect reason code is carried unchanged in the event args; nothing here
            // interprets it.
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
    
        public virtual void OnChannelReceivedData(string chanName, string data)
        {
            // Channel name and data are forwarded exactly as the control supplied them, raising
            // one event per callback.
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
            // Width and height pass through as given, with no check or scaling.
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
    
        public virtual void OnConfirmClose(out bool pfAllowClose)
        {
            // Built with no inputs; handlers give their answer by setting pfAllowClose on this
            // object.
            IMsTscAxEvents_OnConfirmCloseEvent e = new IMsTscAxEvents_OnConfirmCloseEvent();
            parent.RaiseOnOnConfirmClose(parent, e);
            // Read only after the raise returns, so the value left by the last handler to set the
            // field decides whether the close goes ahead.
            pfAllowClose = e.pfAllowClose;
        }
    
        public virtual void OnReceivedTSPublicKey(string publicKey, out bool pfContinueLogon)
        {
            // The server public key string is handed to handlers so they can decide whether logon
            // proceeds.
            IMsTscAxEvents_OnReceivedTSPublicKeyEvent e = new IMsTscAxEvents_OnReceivedTSPublicKeyEvent(publicKey);
            parent.RaiseOnOnReceivedTSPublicKey(parent, e);
            // The same reply pattern: pfContinueLogon holds whatever the handlers stored during
            // the raise.
            pfContinueLogon = e.pfContinueLogon;
        }
    
        public virtual void OnAutoReconnecting(int disconnectReason, int attemptCount, out Microsoft.Virtualization.Client.Interop.AutoReconnectContinueState pArcContinueStatus)
        {
            // Both counts reach handlers, so a handler can, for example, stop retrying once
            // attemptCount passes a limit of its own.
            IMsTscAxEvents_OnAutoReconnectingEvent e = new IMsTscAxEvents_OnAutoReconnectingEvent(disconnectReason, attemptCount);
            parent.RaiseOnOnAutoReconnecting(parent, e);
            // The continue state chosen by the handlers is returned to the control through the out
            // parameter.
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
    
        public virtual void OnRemoteProgramResult(string bstrRemoteProgram, Microsoft.Virtualization.Client.Interop.RemoteProgramResult lError, bool vbIsExecutable)
        {
            // The program name, result and executable flag travel together in one args object.
            IMsTscAxEvents_OnRemoteProgramResultEvent e = new IMsTscAxEvents_OnRemoteProgramResultEvent(bstrRemoteProgram, lError, vbIsExecutable);
            parent.RaiseOnOnRemoteProgramResult(parent, e);
        }
    
        public virtual void OnRemoteProgramDisplayed(bool vbDisplayed, uint uDisplayInformation)
        {
            // The unsigned display information is stored without any conversion.
            IMsTscAxEvents_OnRemoteProgramDisplayedEvent e = new IMsTscAxEvents_OnRemoteProgramDisplayedEvent(vbDisplayed, uDisplayInformation);
            parent.RaiseOnOnRemoteProgramDisplayed(parent, e);
        }
    
        public virtual void OnLogonError(int lError)
        {
            IMsTscAxEvents_OnLogonErrorEvent e = new IMsTscAxEvents_OnLogonErrorEvent(lError);
            parent.RaiseOnOnLogonError(parent, e);
        }
    
        //OnFocusReleased
        public virtual void OnFocusReleased(int iDirection)
        {
            // The direction value is forwarded as an int, unchanged.
            IMsTscAxEvents_OnFocusReleasedEvent e = new IMsTscAxEvents_OnFocusReleasedEvent(iDirection);
            parent.RaiseOnOnFocusReleased(parent, e);
        }
    
        public virtual void OnUserNameAcquired(string bstrUserName)            
        {
            // The acquired user name is passed to handlers as received.
            IMsTscAxEvents_OnUserNameAcquiredEvent e = new IMsTscAxEvents_OnUserNameAcquiredEvent(bstrUserName);
            parent.RaiseOnOnUserNameAcquired(parent, e);
        }

        public virtual void OnMouseInputModeChanged(bool fMouseModeRelative)
        {
            // The flag tells handlers whether the mouse is now in relative mode.
            IMsTscAxEvents_OnMouseInputModeChangedEvent e = new IMsTscAxEvents_OnMouseInputModeChangedEvent(fMouseModeRelative);
            parent.RaiseOnOnMouseInputModeChanged(parent, e);
        }
    }
}
