/*
 * Windows Forms host of the MsRdpClient2NotSafeForScripting remote desktop control, raising its events through
 * AxMsRdpClient2NotSafeForScriptingEventMulticaster.
 */
namespace Microsoft.Virtualization.Client.AxInterop
{
    public class AxMsRdpClient2NotSafeForScripting : AxMsTscAxEventsHost
    {
        public AxMsRdpClient2NotSafeForScripting()
            : base("3523c2fb-4031-44e4-9a3b-f1e94986ee7f")
        {
        }

        protected override void CreateSink()
        {
            ConnectEvents(new AxMsRdpClient2NotSafeForScriptingEventMulticaster(this));
        }
    }
}
