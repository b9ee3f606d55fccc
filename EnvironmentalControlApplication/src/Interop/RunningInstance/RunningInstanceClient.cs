/*
 * WCF client proxy that reaches the running instance over a named pipe at
 * RunningInstanceHost.ServiceAddress and forwards both IRunningInstance calls through Channel.
 */
using System.ServiceModel;

namespace EnvironmentalControlApplication.Interop.RunningInstance
{
    internal class RunningInstanceClient : ClientBase<IRunningInstance>, IRunningInstance
    {
        internal RunningInstanceClient()
            : base(new NetNamedPipeBinding(), 
                     new EndpointAddress(RunningInstanceHost.ServiceAddress))
        {
        }

        public void BringToFront()
        {
            Channel.BringToFront();
        }

        public void CloseApp()
        {
            Channel.CloseApp();
        }
    }
}
