/*
 * Windows Forms host of the MsRdpClient5 remote desktop control, raising its events through
 * AxMsRdpClient5EventMulticaster.
 */
namespace Microsoft.Virtualization.Client.AxInterop
{
    public class AxMsRdpClient5 : AxMsTscAxEventsHost
    {
        public AxMsRdpClient5()
            : base("4eb89ff4-7f78-4a0f-8b8d-2bf02e94e4b2")
        {
        }

        protected override void CreateSink()
        {
            ConnectEvents(new AxMsRdpClient5EventMulticaster(this));
        }
    }
}
