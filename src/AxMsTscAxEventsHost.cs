/*
 * The part that the six remote desktop host controls share: one .NET event for each callback of
 * the control's event interface, and the Raise methods through which a host's multicaster fires
 * them, with the host as sender. The host connects its multicaster to the control when AxHost
 * creates the sink and disconnects it when AxHost detaches the sink.
 */
using System;
using System.Windows.Forms;
using Microsoft.Virtualization.Client.Interop;

namespace Microsoft.Virtualization.Client.AxInterop
{
    /// <summary>
    /// Each delegate takes the host as sender and an event object whose fields carry the callback's
    /// arguments. This one carries discReason, the integer that the control passes to
    /// OnDisconnected.
    /// </summary>
    public delegate void IMsTscAxEvents_OnDisconnectedEventHandler(object sender, IMsTscAxEvents_OnDisconnectedEvent e);

    /// <summary>
    /// Carries chanName and data, the two strings of OnChannelReceivedData, in that order.
    /// </summary>
    public delegate void IMsTscAxEvents_OnChannelReceivedDataEventHandler(object sender, IMsTscAxEvents_OnChannelReceivedDataEvent e);

    /// <summary>
    /// Carries errorCode, the integer of OnFatalError.
    /// </summary>
    public delegate void IMsTscAxEvents_OnFatalErrorEventHandler(object sender, IMsTscAxEvents_OnFatalErrorEvent e);

    public delegate void IMsTscAxEvents_OnWarningEventHandler(object sender, IMsTscAxEvents_OnWarningEvent e);

    public delegate void IMsTscAxEvents_OnRemoteDesktopSizeChangeEventHandler(object sender, IMsTscAxEvents_OnRemoteDesktopSizeChangeEvent e);

    /// <summary>
    /// This delegate and the next two (ReceivedTSPublicKey and AutoReconnecting) get an event
    /// object with a writable answer field: pfAllowClose, pfContinueLogon or pArcContinueStatus. A
    /// handler answers by setting that field. Neither the handler nor the Raise method returns a
    /// value, so the field is the only way the answer reaches the callback's out parameter.
    /// </summary>
    public delegate void IMsTscAxEvents_OnConfirmCloseEventHandler(object sender, IMsTscAxEvents_OnConfirmCloseEvent e);

    public delegate void IMsTscAxEvents_OnReceivedTSPublicKeyEventHandler(object sender, IMsTscAxEvents_OnReceivedTSPublicKeyEvent e);

    public delegate void IMsTscAxEvents_OnAutoReconnectingEventHandler(object sender, IMsTscAxEvents_OnAutoReconnectingEvent e);

    /// <summary>
    /// Carries bstrRemoteProgram, lError as a RemoteProgramResult rather than a raw integer, and
    /// vbIsExecutable.
    /// </summary>
    public delegate void IMsTscAxEvents_OnRemoteProgramResultEventHandler(object sender, IMsTscAxEvents_OnRemoteProgramResultEvent e);

    /// <summary>
    /// Carries vbDisplayed and uDisplayInformation. The second is unsigned and can exceed
    /// int.MaxValue: the test passes 0x80000001 and expects 2147483649.
    /// </summary>
    public delegate void IMsTscAxEvents_OnRemoteProgramDisplayedEventHandler(object sender, IMsTscAxEvents_OnRemoteProgramDisplayedEvent e);

    public delegate void IMsTscAxEvents_OnLogonErrorEventHandler(object sender, IMsTscAxEvents_OnLogonErrorEvent e);

    public delegate void IMsTscAxEvents_OnFocusReleasedEventHandler(object sender, IMsTscAxEvents_OnFocusReleasedEvent e);

    public delegate void IMsTscAxEvents_OnUserNameAcquiredEventHandler(object sender, IMsTscAxEvents_OnUserNameAcquiredEvent e);

    public delegate void IMsTscAxEvents_OnMouseInputModeChangedEventHandler(object sender, IMsTscAxEvents_OnMouseInputModeChangedEvent e);

    /// <summary>
    /// Base of the host controls; each derived host names its control's CLSID and creates its own
    /// multicaster.
    /// </summary>
    public abstract class AxMsTscAxEventsHost : AxHost
    {
        /// <summary>
        /// The connection of the multicaster to the control; null until the sink is created.
        /// </summary>
        private ConnectionPointCookie cookie;

        /// <summary>
        /// clsid is the control's class ID in string form, handed unchanged to AxHost. Each derived
        /// host supplies its own constant.
        /// </summary>
        protected AxMsTscAxEventsHost(string clsid)
            : base(clsid)
        {
        }

        /// <summary>
        /// Callbacks that take no arguments surface as plain EventHandler events, so their handlers
        /// get an EventArgs object rather than a typed event object.
        /// </summary>
        public event EventHandler OnConnecting;

        public event EventHandler OnConnected;

        public event EventHandler OnLoginComplete;

        /// <summary>
        /// Callbacks with arguments use the typed handlers declared above, one per callback.
        /// </summary>
        public event IMsTscAxEvents_OnDisconnectedEventHandler OnDisconnected;

        public event EventHandler OnEnterFullScreenMode;

        public event EventHandler OnLeaveFullScreenMode;

        public event IMsTscAxEvents_OnChannelReceivedDataEventHandler OnChannelReceivedData;

        public event EventHandler OnRequestGoFullScreen;

        public event EventHandler OnRequestLeaveFullScreen;

        public event IMsTscAxEvents_OnFatalErrorEventHandler OnFatalError;

        public event IMsTscAxEvents_OnWarningEventHandler OnWarning;

        public event IMsTscAxEvents_OnRemoteDesktopSizeChangeEventHandler OnRemoteDesktopSizeChange;

        public event EventHandler OnIdleTimeoutNotification;

        public event EventHandler OnRequestContainerMinimize;

        /// <summary>
        /// When several handlers are attached to an answer event, each runs in subscription order
        /// on the same event object. The last one to write the answer field decides it.
        /// </summary>
        public event IMsTscAxEvents_OnConfirmCloseEventHandler OnConfirmClose;

        public event IMsTscAxEvents_OnReceivedTSPublicKeyEventHandler OnReceivedTSPublicKey;

        public event IMsTscAxEvents_OnAutoReconnectingEventHandler OnAutoReconnecting;

        public event EventHandler OnAuthenticationWarningDisplayed;

        public event EventHandler OnAuthenticationWarningDismissed;

        public event IMsTscAxEvents_OnRemoteProgramResultEventHandler OnRemoteProgramResult;

        public event IMsTscAxEvents_OnRemoteProgramDisplayedEventHandler OnRemoteProgramDisplayed;

        public event IMsTscAxEvents_OnLogonErrorEventHandler OnLogonError;

        public event IMsTscAxEvents_OnFocusReleasedEventHandler OnFocusReleased;

        public event IMsTscAxEvents_OnUserNameAcquiredEventHandler OnUserNameAcquired;

        public event IMsTscAxEvents_OnMouseInputModeChangedEventHandler OnMouseInputModeChanged;

        /// <summary>
        /// Connects the multicaster to the control's event interface; called from CreateSink, which
        /// AxHost runs only once the real control exists.
        /// </summary>
        protected void ConnectEvents(IMsTscAxEvents multicaster)
        {
            // GetOcx returns the live control object, and the cookie advises the multicaster on
            // the control's connection point for IMsTscAxEvents. The field is assigned only after
            // the constructor returns, so if connecting throws, the old value stays. Each call
            // replaces the stored cookie, so DetachSink disconnects only the latest connection.
            cookie = new ConnectionPointCookie(GetOcx(), multicaster, typeof(IMsTscAxEvents));
        }

        protected override void DetachSink()
        {
            // The null check makes this a no-op when CreateSink never connected or the sink was
            // already detached.
            if (cookie != null)
            {
                // Disconnect unadvises the sink, after which the control no longer calls the
                // multicaster. Clearing the field lets a later CreateSink connect afresh and makes
                // a repeated DetachSink harmless.
                cookie.Disconnect();
                cookie = null;
            }
        }

        /// <summary>
        /// Each Raise method forwards sender and e unchanged to the event's handlers. With no
        /// subscribers, the ?. guard skips the call, so any answer field on e keeps the value it
        /// already had. A handler that throws stops the remaining handlers, and the exception
        /// leaves through this method to its caller.
        /// </summary>
        internal void RaiseOnOnConnecting(object sender, EventArgs e)
        {
            OnConnecting?.Invoke(sender, e);
        }

        internal void RaiseOnOnConnected(object sender, EventArgs e)
        {
            OnConnected?.Invoke(sender, e);
        }

        internal void RaiseOnOnLoginComplete(object sender, EventArgs e)
        {
            OnLoginComplete?.Invoke(sender, e);
        }

        /// <summary>
        /// Raise methods for events with arguments take the typed event object that the caller
        /// built from the callback's arguments.
        /// </summary>
        internal void RaiseOnOnDisconnected(object sender, IMsTscAxEvents_OnDisconnectedEvent e)
        {
            OnDisconnected?.Invoke(sender, e);
        }

        internal void RaiseOnOnEnterFullScreenMode(object sender, EventArgs e)
        {
            OnEnterFullScreenMode?.Invoke(sender, e);
        }

        internal void RaiseOnOnLeaveFullScreenMode(object sender, EventArgs e)
        {
            OnLeaveFullScreenMode?.Invoke(sender, e);
        }

        internal void RaiseOnOnChannelReceivedData(object sender, IMsTscAxEvents_OnChannelReceivedDataEvent e)
        {
            OnChannelReceivedData?.Invoke(sender, e);
        }

        internal void RaiseOnOnRequestGoFullScreen(object sender, EventArgs e)
        {
            OnRequestGoFullScreen?.Invoke(sender, e);
        }

        internal void RaiseOnOnRequestLeaveFullScreen(object sender, EventArgs e)
        {
            OnRequestLeaveFullScreen?.Invoke(sender, e);
        }

        internal void RaiseOnOnFatalError(object sender, IMsTscAxEvents_OnFatalErrorEvent e)
        {
            OnFatalError?.Invoke(sender, e);
        }

        internal void RaiseOnOnWarning(object sender, IMsTscAxEvents_OnWarningEvent e)
        {
            OnWarning?.Invoke(sender, e);
        }

        internal void RaiseOnOnRemoteDesktopSizeChange(object sender, IMsTscAxEvents_OnRemoteDesktopSizeChangeEvent e)
        {
            OnRemoteDesktopSizeChange?.Invoke(sender, e);
        }

        internal void RaiseOnOnIdleTimeoutNotification(object sender, EventArgs e)
        {
            OnIdleTimeoutNotification?.Invoke(sender, e);
        }

        internal void RaiseOnOnRequestContainerMinimize(object sender, EventArgs e)
        {
            OnRequestContainerMinimize?.Invoke(sender, e);
        }

        /// <summary>
        /// After this returns, e.pfAllowClose holds what the handlers set. With no handler it is
        /// left untouched, and the no-handler test reads it back as false.
        /// </summary>
        internal void RaiseOnOnConfirmClose(object sender, IMsTscAxEvents_OnConfirmCloseEvent e)
        {
            OnConfirmClose?.Invoke(sender, e);
        }

        internal void RaiseOnOnReceivedTSPublicKey(object sender, IMsTscAxEvents_OnReceivedTSPublicKeyEvent e)
        {
            OnReceivedTSPublicKey?.Invoke(sender, e);
        }

        /// <summary>
        /// After this returns, e.pArcContinueStatus holds the handlers' choice. The no-handler test
        /// gets autoReconnectContinueAutomatic, the enum's zero value.
        /// </summary>
        internal void RaiseOnOnAutoReconnecting(object sender, IMsTscAxEvents_OnAutoReconnectingEvent e)
        {
            OnAutoReconnecting?.Invoke(sender, e);
        }

        internal void RaiseOnOnAuthenticationWarningDisplayed(object sender, EventArgs e)
        {
            OnAuthenticationWarningDisplayed?.Invoke(sender, e);
        }

        internal void RaiseOnOnAuthenticationWarningDismissed(object sender, EventArgs e)
        {
            OnAuthenticationWarningDismissed?.Invoke(sender, e);
        }

        internal void RaiseOnOnRemoteProgramResult(object sender, IMsTscAxEvents_OnRemoteProgramResultEvent e)
        {
            OnRemoteProgramResult?.Invoke(sender, e);
        }

        internal void RaiseOnOnRemoteProgramDisplayed(object sender, IMsTscAxEvents_OnRemoteProgramDisplayedEvent e)
        {
            OnRemoteProgramDisplayed?.Invoke(sender, e);
        }

        internal void RaiseOnOnLogonError(object sender, IMsTscAxEvents_OnLogonErrorEvent e)
        {
            OnLogonError?.Invoke(sender, e);
        }

        internal void RaiseOnOnFocusReleased(object sender, IMsTscAxEvents_OnFocusReleasedEvent e)
        {
            OnFocusReleased?.Invoke(sender, e);
        }

        internal void RaiseOnOnUserNameAcquired(object sender, IMsTscAxEvents_OnUserNameAcquiredEvent e)
        {
            OnUserNameAcquired?.Invoke(sender, e);
        }

        internal void RaiseOnOnMouseInputModeChanged(object sender, IMsTscAxEvents_OnMouseInputModeChangedEvent e)
        {
            // The 25 events and 25 Raise methods follow IMsTscAxEvents one for one and in its
            // order. A callback added to the interface needs, here, a delegate if it has
            // arguments, an event and a Raise method.
            OnMouseInputModeChanged?.Invoke(sender, e);
        }
    }
}
