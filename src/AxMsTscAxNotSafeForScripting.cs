/*
 * Windows Forms host of the MsTscAxNotSafeForScripting remote desktop control, raising its events through
 * AxMsTscAxNotSafeForScriptingEventMulticaster.
 */
namespace Microsoft.Virtualization.Client.AxInterop
{
    public class AxMsTscAxNotSafeForScripting : AxMsTscAxEventsHost
    {
        public AxMsTscAxNotSafeForScripting()
            : base("a41a4187-5a86-4e26-b40a-856f9035d9cb")
        {
        }

        protected override void CreateSink()
        {
            ConnectEvents(new AxMsTscAxNotSafeForScriptingEventMulticaster(this));
        }
    }
}
