/*
 * Turns each callback of the remote-desktop control's COM event interface into a call on the
 * owning host control, so Windows Forms code sees ordinary events. Each method builds an argument
 * object and passes it, with the parent as sender, to the parent's matching Raise method. The
 * argument object is either a plain EventArgs or one of the small field-holder classes below. The
 * only shared state is the parent reference set at construction. Three callbacks carry replies:
 * after the Raise call returns, they read an output field back from the argument object, which is
 * how the host's answer reaches the control.
 */
#pragma warning disable 1591

namespace Microsoft.Virtualization.Client.AxInterop
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is exposed to COM, so the control can reach
    /// this object only through the interfaces it implements, here IMsTscAxEvents.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxMsTscAxNotSafeForScriptingEventMulticaster : Microsoft.Virtualization.Client.Interop.IMsTscAxEvents
    {
        /// <summary>
        /// Target of every forwarded event and the sender that handlers receive; set once by the
        /// constructor and never replaced, so one multicaster serves one control.
        /// </summary>
        private AxMsTscAxNotSafeForScripting parent;

        /// <summary>
        /// The parent is stored without a check; if it is null, each callback throws
        /// NullReferenceException at its Raise call rather than here.
        /// </summary>
        public AxMsTscAxNotSafeForScriptingEventMulticaster(AxMsTscAxNotSafeForScripting parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Callbacks without data create a fresh EventArgs on each call instead of sharing
        /// EventArgs.Empty; handlers get no payload either way.
        /// </summary>
        public virtual void OnConnecting()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnConnecting(parent, e);
        }

        public virtual void OnConnected()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnConnected(parent, e);
        }

        public virtual void OnLoginComplete()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnLoginComplete(parent, e);
        }

        /// <summary>
        /// The reason code is passed on unchanged; this layer neither interprets nor filters it, so
        /// handlers must decode it themselves.
        /// </summary>
        public virtual void OnDisconnected(int discReason)
        {
            IMsTscAxEvents_OnDisconnectedEvent e = new IMsTscAxEvents_OnDisconnectedEvent(discReason);
            parent.RaiseOnOnDisconnected(parent, e);
        }

        public virtual void OnEnterFullScreenMode()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnEnterFullScreenMode(parent, e);
        }

        public virtual void OnLeaveFullScreenMode()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnLeaveFullScreenMode(parent, e);
        }

        /// <summary>
        /// Both strings go to handlers exactly as the interop layer delivers them, with no length
        /// or content check.
        /// </summary>
        public virtual void OnChannelReceivedData(string chanName, string data)
        {
            IMsTscAxEvents_OnChannelReceivedDataEvent e =
                new IMsTscAxEvents_OnChannelReceivedDataEvent(chanName, data);
            parent.RaiseOnOnChannelReceivedData(parent, e);
        }

        public virtual void OnRequestGoFullScreen()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnRequestGoFullScreen(parent, e);
        }

        public virtual void OnRequestLeaveFullScreen()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnRequestLeaveFullScreen(parent, e);
        }

        /// <summary>
        /// Like the warning and logon-error callbacks, the code is a raw int handed through without
        /// mapping to any enum.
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
        /// Width and height are forwarded as given; nothing here checks for zero or negative sizes
        /// or resizes the host.
        /// </summary>
        public virtual void OnRemoteDesktopSizeChange(int width, int height)
        {
            IMsTscAxEvents_OnRemoteDesktopSizeChangeEvent e =
                new IMsTscAxEvents_OnRemoteDesktopSizeChangeEvent(width, height);
            parent.RaiseOnOnRemoteDesktopSizeChange(parent, e);
        }

        public virtual void OnIdleTimeoutNotification()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnIdleTimeoutNotification(parent, e);
        }

        public virtual void OnRequestContainerMinimize()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnRequestContainerMinimize(parent, e);
        }

        /// <summary>
        /// The argument object starts with pfAllowClose false and is read only after
        /// RaiseOnOnConfirmClose returns. The control therefore receives whatever was last assigned
        /// during the raise, or false if nothing assigned it.
        /// </summary>
        public virtual void OnConfirmClose(out bool pfAllowClose)
        {
            IMsTscAxEvents_OnConfirmCloseEvent e = new IMsTscAxEvents_OnConfirmCloseEvent();
            parent.RaiseOnOnConfirmClose(parent, e);
            pfAllowClose = e.pfAllowClose;
        }

        /// <summary>
        /// Same reply pattern: the key goes in, and pfContinueLogon comes back as the answer to
        /// whether logon proceeds. It stays false unless set during the raise.
        /// </summary>
        public virtual void OnReceivedTSPublicKey(string publicKey, out bool pfContinueLogon)
        {
            IMsTscAxEvents_OnReceivedTSPublicKeyEvent e = new IMsTscAxEvents_OnReceivedTSPublicKeyEvent(publicKey);
            parent.RaiseOnOnReceivedTSPublicKey(parent, e);
            pfContinueLogon = e.pfContinueLogon;
        }

        /// <summary>
        /// The reply is an enum field that the constructor never sets, so unless something assigns
        /// it during the raise, the control receives the enum's zero value. This happens on every
        /// attempt, whatever attemptCount is.
        /// </summary>
        public virtual void OnAutoReconnecting(int disconnectReason, int attemptCount,
            out Microsoft.Virtualization.Client.Interop.AutoReconnectContinueState pArcContinueStatus)
        {
            IMsTscAxEvents_OnAutoReconnectingEvent e =
                new IMsTscAxEvents_OnAutoReconnectingEvent(disconnectReason, attemptCount);
            parent.RaiseOnOnAutoReconnecting(parent, e);
            pArcContinueStatus = e.pArcContinueStatus;
        }

        public virtual void OnAuthenticationWarningDisplayed()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnAuthenticationWarningDisplayed(parent, e);
        }

        public virtual void OnAuthenticationWarningDismissed()
        {
            System.EventArgs e = new System.EventArgs();
            parent.RaiseOnOnAuthenticationWarningDismissed(parent, e);
        }

        /// <summary>
        /// All three values are forwarded; lError already arrives as the typed RemoteProgramResult
        /// enum rather than a raw integer.
        /// </summary>
        public virtual void OnRemoteProgramResult(string bstrRemoteProgram,
            Microsoft.Virtualization.Client.Interop.RemoteProgramResult lError, bool vbIsExecutable)
        {
            IMsTscAxEvents_OnRemoteProgramResultEvent e =
                new IMsTscAxEvents_OnRemoteProgramResultEvent(bstrRemoteProgram, lError, vbIsExecutable);
            parent.RaiseOnOnRemoteProgramResult(parent, e);
        }

        /// <summary>
        /// uDisplayInformation stays unsigned end to end, so values above int.MaxValue reach
        /// handlers without a sign change.
        /// </summary>
        public virtual void OnRemoteProgramDisplayed(bool vbDisplayed, uint uDisplayInformation)
        {
            IMsTscAxEvents_OnRemoteProgramDisplayedEvent e =
                new IMsTscAxEvents_OnRemoteProgramDisplayedEvent(vbDisplayed, uDisplayInformation);
            parent.RaiseOnOnRemoteProgramDisplayed(parent, e);
        }

        public virtual void OnLogonError(int lError)
        {
            IMsTscAxEvents_OnLogonErrorEvent e = new IMsTscAxEvents_OnLogonErrorEvent(lError);
            parent.RaiseOnOnLogonError(parent, e);
        }

        /// <summary>
        /// The direction is a raw int; mapping it to a focus direction is left to handlers.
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
        /// Only the new mode flag is passed; this class keeps no record of the previous mode.
        /// </summary>
        public virtual void OnMouseInputModeChanged(bool fMouseModeRelative)
        {
            IMsTscAxEvents_OnMouseInputModeChangedEvent e =
                new IMsTscAxEvents_OnMouseInputModeChangedEvent(fMouseModeRelative);
            parent.RaiseOnOnMouseInputModeChanged(parent, e);
        }
    }

    /// <summary>
    /// The argument classes below derive from object, not EventArgs, and expose public mutable
    /// fields that only their constructors fill. Handlers may overwrite any field, but only the
    /// reply fields are ever read back.
    /// </summary>
    public class IMsTscAxEvents_OnDisconnectedEvent
    {
        public int discReason;

        public IMsTscAxEvents_OnDisconnectedEvent(int discReason)
        {
            this.discReason = discReason;
        }
    }

    public class IMsTscAxEvents_OnChannelReceivedDataEvent
    {
        public string chanName;

        public string data;

        public IMsTscAxEvents_OnChannelReceivedDataEvent(string chanName, string data)
        {
            this.chanName = chanName;
            this.data = data;
        }
    }

    public class IMsTscAxEvents_OnFatalErrorEvent
    {
        public int errorCode;

        public IMsTscAxEvents_OnFatalErrorEvent(int errorCode)
        {
            this.errorCode = errorCode;
        }
    }

    public class IMsTscAxEvents_OnWarningEvent
    {
        public int warningCode;

        public IMsTscAxEvents_OnWarningEvent(int warningCode)
        {
            this.warningCode = warningCode;
        }
    }

    public class IMsTscAxEvents_OnRemoteDesktopSizeChangeEvent
    {
        public int width;

        public int height;

        public IMsTscAxEvents_OnRemoteDesktopSizeChangeEvent(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>
    /// Carries no input; its single field exists only to take the handler's answer back to
    /// OnConfirmClose.
    /// </summary>
    public class IMsTscAxEvents_OnConfirmCloseEvent
    {
        public bool pfAllowClose;

        public IMsTscAxEvents_OnConfirmCloseEvent()
        {
        }
    }

    public class IMsTscAxEvents_OnReceivedTSPublicKeyEvent
    {
        public string publicKey;

        /// <summary>
        /// Output field, not set by the constructor, so it starts false; OnReceivedTSPublicKey
        /// reads it after the raise.
        /// </summary>
        public bool pfContinueLogon;

        public IMsTscAxEvents_OnReceivedTSPublicKeyEvent(string publicKey)
        {
            this.publicKey = publicKey;
        }
    }

    public class IMsTscAxEvents_OnAutoReconnectingEvent
    {
        public int disconnectReason;

        public int attemptCount;

        /// <summary>
        /// Output field, left at its default until something assigns it; OnAutoReconnecting copies
        /// it into its out parameter.
        /// </summary>
        public Microsoft.Virtualization.Client.Interop.AutoReconnectContinueState pArcContinueStatus;

        public IMsTscAxEvents_OnAutoReconnectingEvent(int disconnectReason, int attemptCount)
        {
            this.disconnectReason = disconnectReason;
            this.attemptCount = attemptCount;
        }
    }

    public class IMsTscAxEvents_OnRemoteProgramResultEvent
    {
        public string bstrRemoteProgram;

        public Microsoft.Virtualization.Client.Interop.RemoteProgramResult lError;

        public bool vbIsExecutable;

        public IMsTscAxEvents_OnRemoteProgramResultEvent(string bstrRemoteProgram,
            Microsoft.Virtualization.Client.Interop.RemoteProgramResult lError, bool vbIsExecutable)
        {
            this.bstrRemoteProgram = bstrRemoteProgram;
            this.lError = lError;
            this.vbIsExecutable = vbIsExecutable;
        }
    }

    public class IMsTscAxEvents_OnRemoteProgramDisplayedEvent
    {
        public bool vbDisplayed;

        public uint uDisplayInformation;

        public IMsTscAxEvents_OnRemoteProgramDisplayedEvent(bool vbDisplayed, uint uDisplayInformation)
        {
            this.vbDisplayed = vbDisplayed;
            this.uDisplayInformation = uDisplayInformation;
        }
    }

    public class IMsTscAxEvents_OnLogonErrorEvent
    {
        public int lError;

        public IMsTscAxEvents_OnLogonErrorEvent(int lError)
        {
            this.lError = lError;
        }
    }

    public class IMsTscAxEvents_OnFocusReleasedEvent
    {
        public int iDirection;

        public IMsTscAxEvents_OnFocusReleasedEvent(int iDirection)
        {
            this.iDirection = iDirection;
        }
    }

    public class IMsTscAxEvents_OnUserNameAcquiredEvent
    {
        /// <summary>
        /// Holds the user name string as the control reported it; nothing here trims or validates
        /// it.
        /// </summary>
        public string bstrUserName;

        public IMsTscAxEvents_OnUserNameAcquiredEvent(string bstrUserName)
        {
            this.bstrUserName = bstrUserName;
        }
    }

    public class IMsTscAxEvents_OnMouseInputModeChangedEvent
    {
        public bool fMouseModeRelative;

        public IMsTscAxEvents_OnMouseInputModeChangedEvent(bool fMouseModeRelative)
        {
            this.fMouseModeRelative = fMouseModeRelative;
        }
    }
}

#pragma warning restore 1591
