/*
 * Windows Forms host of the MsRdpClient6NotSafeForScripting remote desktop control, raising its events through
 * AxMsRdpClient6NotSafeForScriptingEventMulticaster.
 */
namespace Microsoft.Virtualization.Client.AxInterop
{
    public class AxMsRdpClient6NotSafeForScripting : AxMsTscAxEventsHost
    {
        public AxMsRdpClient6NotSafeForScripting()
            : base("d2ea46a7-c2bf-426b-af24-e19c44456399")
        {
        }

        protected override void CreateSink()
        {
            ConnectEvents(new AxMsRdpClient6NotSafeForScriptingEventMulticaster(this));
        }
    }
}
