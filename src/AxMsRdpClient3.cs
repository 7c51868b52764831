/*
 * Windows Forms host of the MsRdpClient3 remote desktop control, raising its events through
 * AxMsRdpClient3EventMulticaster.
 */
namespace Microsoft.Virtualization.Client.AxInterop
{
    public class AxMsRdpClient3 : AxMsTscAxEventsHost
    {
        public AxMsRdpClient3()
            : base("7584c670-2274-4efb-b00b-d6aaba6d3850")
        {
        }

        protected override void CreateSink()
        {
            ConnectEvents(new AxMsRdpClient3EventMulticaster(this));
        }
    }
}
