/*
 * Turns the callbacks of the remote desktop control's COM event interface into .NET events on the
 * hosting AxMsRdpClient3. Each callback wraps its arguments in an event-args object, or a plain
 * EventArgs when there are none, and hands it to the matching RaiseOn method on the parent stored
 * at construction. Three callbacks return a decision to the control through an out parameter. Each
 * of these reads that value from its args object after the raise call returns, so whatever a
 * handler stored there becomes the reply.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Virtualization.Client.Interop;
using System.Windows.Forms;

namespace Microsoft.Virtualization.Client.AxInterop
{
    /// <summary>
    /// With ClassInterfaceType.None, no class interface is generated, so COM reaches this object
    /// only through the interfaces it implements, here IMsTscAxEvents.
    /// </summary>
    [
        System.Runtime.InteropServices.ClassInterface(ClassInterfaceType.None)
    ]
    public class AxMsRdpClient3EventMulticaster : IMsTscAxEvents
    {
        /// <summary>
        /// This is the only state, assigned once in the constructor and never changed. Every
        /// callback forwards to it and also passes it as the sender, so handlers see the hosting
        /// control rather than this multicaster.
        /// </summary>
        private AxMsRdpClient3 parent;

        public AxMsRdpClient3EventMulticaster(AxMsRdpClient3 parent)
        {
            // The argument is stored without a null check, so a null parent makes every later
            // callback throw a NullReferenceException.
            this.parent = parent;
        }

        public virtual void OnConnecting()
        {
            EventArgs e = new EventArgs();
            // A new EventArgs is made for each notification, so nothing is shared between calls.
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
            // The reason code is copied unchanged into the args; nothing here interprets it.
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

            // The channel name and data are passed on as received, with no check for null or empty
            // strings.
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

        public virtual void OnConfirmClose(out bool pfAllowClose)
        {
            IMsTscAxEvents_OnConfirmCloseEvent e = new IMsTscAxEvents_OnConfirmCloseEvent();
            // Handlers can set pfAllowClose on e during this call. The value is read only after
            // the raise returns, so reading it earlier would miss their answer. If no handler sets
            // it, the reply is whatever the args object was built with.
            parent.RaiseOnOnConfirmClose(parent, e);
            pfAllowClose = e.pfAllowClose;
        }

        public virtual void OnReceivedTSPublicKey(string publicKey, out bool pfContinueLogon)
        {
            IMsTscAxEvents_OnReceivedTSPublicKeyEvent e = new IMsTscAxEvents_OnReceivedTSPublicKeyEvent(publicKey);
            parent.RaiseOnOnReceivedTSPublicKey(parent, e);
            // This follows the same reply pattern. publicKey goes out to handlers, and their
            // choice comes back to the control as pfContinueLogon.
            pfContinueLogon = e.pfContinueLogon;
        }

        public virtual void OnAutoReconnecting(int disconnectReason, int attemptCount,
             out AutoReconnectContinueState pArcContinueStatus)
        {
            // Both counts go out unchanged. For example, with attemptCount 3, a handler sees 3 and
            // can choose whether reconnection goes on.
            IMsTscAxEvents_OnAutoReconnectingEvent e = new IMsTscAxEvents_OnAutoReconnectingEvent(disconnectReason, attemptCount);
            parent.RaiseOnOnAutoReconnecting(parent, e);
            // The continue state a handler stored in e is returned to the control.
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

        public virtual void OnRemoteProgramResult(string bstrRemoteProgram, RemoteProgramResult lError, bool vbIsExecutable)
        {
            // lError arrives already typed as RemoteProgramResult and is passed through without
            // mapping.
            IMsTscAxEvents_OnRemoteProgramResultEvent e = new IMsTscAxEvents_OnRemoteProgramResultEvent(bstrRemoteProgram, lError, vbIsExecutable);
            parent.RaiseOnOnRemoteProgramResult(parent, e);
        }

        public virtual void OnRemoteProgramDisplayed(bool vbDisplayed, uint uDisplayInformation)
        {
            // uDisplayInformation is passed through as a raw uint and is not decoded.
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
            // This is the last callback and follows the same wrap-and-raise pattern with no reply
            // value.
            IMsTscAxEvents_OnMouseInputModeChangedEvent e = new IMsTscAxEvents_OnMouseInputModeChangedEvent(fMouseModeRelative);
            parent.RaiseOnOnMouseInputModeChanged(parent, e);
        }
    }
}
