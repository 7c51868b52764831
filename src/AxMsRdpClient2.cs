/*
 * Windows Forms host of the MsRdpClient2 remote desktop control, raising its events through
 * AxMsRdpClient2EventMulticaster.
 */
namespace Microsoft.Virtualization.Client.AxInterop
{
    public class AxMsRdpClient2 : AxMsTscAxEventsHost
    {
        public AxMsRdpClient2()
            : base("9059f30f-4eb1-4bd2-9fdc-36f43a218f4a")
        {
        }

        protected override void CreateSink()
        {
            ConnectEvents(new AxMsRdpClient2EventMulticaster(this));
        }
    }
}
