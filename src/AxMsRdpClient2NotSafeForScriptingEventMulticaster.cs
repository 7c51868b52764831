/*
 * Relays callbacks from the native remote desktop control's event interface to its managed wrapper
 * control. The native control calls each method here through IMsTscAxEvents. Each method packs its
 * arguments into an event-argument object and hands it to the matching RaiseOnOn method of the
 * parent, with the parent as sender, so handlers attached to the wrapper see the wrapper as the
 * source. Methods with out parameters raise the event first and then read the answer back from the
 * same argument object, so handlers answer by setting a field on it. The only state is the parent
 * reference, set once in the constructor.
 */
using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Virtualization.Client.Interop;

namespace Microsoft.Virtualization.Client.AxInterop
{
    /// <summary>
    /// Multicaster used for adding RDP events on the not safe for scripting ActiveX control.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxMsRdpClient2NotSafeForScriptingEventMulticaster : IMsTscAxEvents
    {
        /// <summary>
        /// The parent control
        /// </summary>
        private AxMsRdpClient2NotSafeForScripting parent;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">The parent control.</param>
        public AxMsRdpClient2NotSafeForScriptingEventMulticaster(AxMsRdpClient2NotSafeForScripting parent)
        {
            // The parent is stored without a null check, and every callback dereferences it. A
            // null parent would therefore throw NullReferenceException back into the native caller
            // on the first event.
            this.parent = parent;
        }

        /// <summary>
        /// Raised by the native COM controller when the control is connecting.
        /// </summary>
        public virtual void OnConnecting()
        {
            // A fresh EventArgs is made on each call even though it carries no data. Parameterless
            // callbacks below follow the same shape.
            EventArgs e = new EventArgs();

            // Passing parent rather than this as sender keeps the relay out of handlers' view, and
            // every method below does the same.
            parent.RaiseOnOnConnecting(parent, e);
        }

        /// <summary>
        /// Raised by the native COM controller when the control is connected.
        /// </summary>
        public virtual void OnConnected()
        {
            EventArgs e = new EventArgs();

            parent.RaiseOnOnConnected(parent, e);
        }

        /// <summary>
        /// Raised by the native COM controller when login is complete.
        /// </summary>
        public virtual void OnLoginComplete()
        {
            EventArgs e = new EventArgs();

            parent.RaiseOnOnLoginComplete(parent, e);
        }

        /// <summary>
        /// Raised by the native COM controller when the control is disconnected.
        /// </summary>
        /// <param name="discReason">An <see cref="System.Int32"/> representing the disconnect reason.</param>
        public virtual void OnDisconnected(int discReason)
        {
            // The reason code is forwarded unchanged, and this relay gives it no meaning.
            IMsTscAxEvents_OnDisconnectedEvent e = new IMsTscAxEvents_OnDisconnectedEvent(discReason);

            parent.RaiseOnOnDisconnected(parent, e);
        }

        /// <summary>
        /// Raised by the native COM controller when the control enters full screen mode.
        /// </summary>
        public virtual void OnEnterFullScreenMode()
        {
            EventArgs e = new EventArgs();

            parent.RaiseOnOnEnterFullScreenMode(parent, e);
        }

        /// <summary>
        /// Raised by the native COM controller when the control leaves full screen mode.
        /// </summary>
        public virtual void OnLeaveFullScreenMode()
        {
            EventArgs e = new EventArgs();

            parent.RaiseOnOnLeaveFullScreenMode(parent, e);
        }

        /// <summary>
        /// Raised by the native COM controller when the control receives data over a channel.
        /// </summary>
        /// <param name="chanName">A <see cref="System.String"/> representing the name of the channel.</param>
        /// <param name="data">A <see cref="System.String"/> representing the data received.</param>
        public virtual void OnChannelReceivedData(string chanName, string data)
        {
            // Both the channel name and the data reach handlers as they arrived, with no check
            // here.
            IMsTscAxEvents_OnChannelReceivedDataEvent e = new IMsTscAxEvents_OnChannelReceivedDataEvent(chanName, data);

            parent.RaiseOnOnChannelReceivedData(parent, e);
        }

        /// <summary>
        /// Raised by the native COM controller when the control requests to go full screen.
        /// </summary>
        public virtual void OnRequestGoFullScreen()
        {
            EventArgs e = new EventArgs();

            parent.RaiseOnOnRequestGoFullScreen(parent, e);
        }

        /// <summary>
        /// Raised by the native COM controller when the control requests to leave full screen mode.
        /// </summary>
        public virtual void OnRequestLeaveFullScreen()
        {
            EventArgs e = new EventArgs();

            parent.RaiseOnOnRequestLeaveFullScreen(parent, e);
        }

        /// <summary>
        /// Raised by the native COM controller when the control reports a fatal error.
        /// </summary>
        /// <param name="errorCode">An <see cref="System.Int32"/> representing the error code.</param>
        public virtual void OnFatalError(int errorCode)
        {
            // Fatal errors and warnings use separate argument types and raise methods, so a
            // handler for one never receives the other.
            IMsTscAxEvents_OnFatalErrorEvent e = new IMsTscAxEvents_OnFatalErrorEvent(errorCode);

            parent.RaiseOnOnFatalError(parent, e);
        }

        /// <summary>
        /// Raised by the native COM controller when the control reports a warning.
        /// </summary>
        /// <param name="warningCode">An <see cref="System.Int32"/> representing the warning code.</param>
        public virtual void OnWarning(int warningCode)
        {
            IMsTscAxEvents_OnWarningEvent e = new IMsTscAxEvents_OnWarningEvent(warningCode);

            parent.RaiseOnOnWarning(parent, e);
        }

        /// <summary>
        /// Raised by the native COM controller when the remote desktop size changes.
        /// </summary>
        /// <param name="width">An <see cref="System.Int32"/> representing the new width.</param>
        /// <param name="height">An <see cref="System.Int32"/> representing the new height.</param>
        public virtual void OnRemoteDesktopSizeChange(int width, int height)
        {
            // Width and height travel in one argument object, so a change to 1024 by 768 reaches
            // handlers as a single event carrying both values rather than two.
            IMsTscAxEvents_OnRemoteDesktopSizeChangeEvent e = new IMsTscAxEvents_OnRemoteDesktopSizeChangeEvent(width, height);

            parent.RaiseOnOnRemoteDesktopSizeChange(parent, e);
        }

        /// <summary>
        /// Raised by the native COM controller when the control has been idle for too long and the idle timeout has been reached.
        /// </summary>
        public virtual void OnIdleTimeoutNotification()
        {
            EventArgs e = new EventArgs();

            parent.RaiseOnOnIdleTimeoutNotification(parent, e);
        }

        /// <summary>
        /// Raised by the native COM controller when the control needs to be minimized.
        /// </summary>
        public virtual void OnRequestContainerMinimize()
        {
            EventArgs e = new EventArgs();

            parent.RaiseOnOnRequestContainerMinimize(parent, e);
        }

        /// <summary>
        /// Raised by the native COM controller when the control is about to be closed.
        /// </summary>
        /// <param name="pfAllowClose"><code>true</code> to allow close; <code>false</code> otherwise.</param>
        public virtual void OnConfirmClose(out bool pfAllowClose)
        {
            // The object is built with no arguments. The pfAllowClose value read back afterwards
            // is whatever it holds once handlers are done, so with no handlers it is the object's
            // initial value.
            IMsTscAxEvents_OnConfirmCloseEvent e = new IMsTscAxEvents_OnConfirmCloseEvent();

            // The answer is read only after this call returns, so handlers must set pfAllowClose
            // on e before returning. If several handlers write it, the last write is the one sent
            // back.
            parent.RaiseOnOnConfirmClose(parent, e);

            // Copying into the out parameter is what delivers the host's answer to the native
            // control. It is assigned once, after the event has been raised.
            pfAllowClose = e.pfAllowClose;
        }

        /// <summary>
        /// Raised by the native COM controller when the control has been connected to the server and has received the public key.
        /// </summary>
        /// <param name="publicKey">A <see cref="System.String"/> representing the public key.</param>
        /// <param name="pfContinueLogon"><code>true</code> to continue logon; <code>false</code> otherwise.</param>
        public virtual void OnReceivedTSPublicKey(string publicKey, out bool pfContinueLogon)
        {
            // The public key is offered to handlers. Whether logon goes on depends only on the
            // value they leave in pfContinueLogon.
            IMsTscAxEvents_OnReceivedTSPublicKeyEvent e = new IMsTscAxEvents_OnReceivedTSPublicKeyEvent(publicKey);

            parent.RaiseOnOnReceivedTSPublicKey(parent, e);

            // This reads back the handlers' decision in the same way as OnConfirmClose.
            pfContinueLogon = e.pfContinueLogon;
        }

        /// <summary>
        /// Raised by the native COM controller when the control is about to auto reconnect.
        /// </summary>
        /// <param name="disconnectReason">An <see cref="System.Int32"/> representing the disconnect reason.</param>
        /// <param name="attemptCount">An <see cref="System.Int32"/> representing the attempt count.</param>
        /// <param name="pArcContinueStatus">Enum value of type <see cref="AutoReconnectContinueState"/> indicating action required.</param>
        public virtual void OnAutoReconnecting(int disconnectReason, int attemptCount, out AutoReconnectContinueState pArcContinueStatus)
        {
            // On, say, the third attempt after a drop, attemptCount 3 and the disconnect reason
            // reach handlers together on this object.
            IMsTscAxEvents_OnAutoReconnectingEvent e = new IMsTscAxEvents_OnAutoReconnectingEvent(disconnectReason, attemptCount);

            parent.RaiseOnOnAutoReconnecting(parent, e);

            // The AutoReconnectContinueState that handlers leave on e is what the native control
            // receives as its instruction.
            pArcContinueStatus = e.pArcContinueStatus;
        }

        /// <summary>
        /// This callback carries no data from the native control, so a plain EventArgs is raised,
        /// as for the other parameterless callbacks.
        /// </summary>
        public virtual void OnAuthenticationWarningDisplayed()
        {
            EventArgs e = new EventArgs();

            parent.RaiseOnOnAuthenticationWarningDisplayed(parent, e);
        }

        /// <summary>
        /// This is the parameterless counterpart of OnAuthenticationWarningDisplayed and is relayed
        /// the same way.
        /// </summary>
        public virtual void OnAuthenticationWarningDismissed()
        {
            EventArgs e = new EventArgs();

            parent.RaiseOnOnAuthenticationWarningDismissed(parent, e);
        }

        /// <summary>
        /// The program name, its RemoteProgramResult value and the executable flag go to handlers
        /// together in one argument object, with no checks here.
        /// </summary>
        public virtual void OnRemoteProgramResult(string bstrRemoteProgram, RemoteProgramResult lError, bool vbIsExecutable)
        {
            IMsTscAxEvents_OnRemoteProgramResultEvent e = new IMsTscAxEvents_OnRemoteProgramResultEvent(bstrRemoteProgram, lError, vbIsExecutable);

            parent.RaiseOnOnRemoteProgramResult(parent, e);
        }

        /// <summary>
        /// The display flag and the unsigned display information are passed through as they are.
        /// </summary>
        public virtual void OnRemoteProgramDisplayed(bool vbDisplayed, uint uDisplayInformation)
        {
            IMsTscAxEvents_OnRemoteProgramDisplayedEvent e = new IMsTscAxEvents_OnRemoteProgramDisplayedEvent(vbDisplayed, uDisplayInformation);

            parent.RaiseOnOnRemoteProgramDisplayed(parent, e);
        }

        /// <summary>
        /// The logon error code is forwarded unchanged through its own argument type and raise
        /// method.
        /// </summary>
        public virtual void OnLogonError(int lError)
        {
            IMsTscAxEvents_OnLogonErrorEvent e = new IMsTscAxEvents_OnLogonErrorEvent(lError);

            parent.RaiseOnOnLogonError(parent, e);
        }

        /// <summary>
        /// iDirection is forwarded as a raw integer, and this relay assigns it no meaning.
        /// </summary>
        public virtual void OnFocusReleased(int iDirection)
        {
            IMsTscAxEvents_OnFocusReleasedEvent e = new IMsTscAxEvents_OnFocusReleasedEvent(iDirection);

            parent.RaiseOnOnFocusReleased(parent, e);
        }

        /// <summary>
        /// The acquired user name string reaches handlers unchanged.
        /// </summary>
        public virtual void OnUserNameAcquired(string bstrUserName)
        {
            IMsTscAxEvents_OnUserNameAcquiredEvent e = new IMsTscAxEvents_OnUserNameAcquiredEvent(bstrUserName);

            parent.RaiseOnOnUserNameAcquired(parent, e);
        }

        /// <summary>
        /// The single mouse-mode flag is wrapped so that handlers receive it through the same
        /// sender-and-arguments shape as every other event.
        /// </summary>
        public virtual void OnMouseInputModeChanged(bool fMouseModeRelative)
        {
            IMsTscAxEvents_OnMouseInputModeChangedEvent e = new IMsTscAxEvents_OnMouseInputModeChangedEvent(fMouseModeRelative);

            parent.RaiseOnOnMouseInputModeChanged(parent, e);
        }
    }
}
