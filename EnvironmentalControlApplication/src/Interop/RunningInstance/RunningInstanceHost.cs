/*
 * Service object the running instance exposes on the named pipe, forwarding each incoming call to
 * the delegate it was built with.
 */
using System;
using System.ServiceModel;

namespace EnvironmentalControlApplication.Interop.RunningInstance
{
    /// <summary>
    /// Single mode is what lets ServiceHost be built around this one existing instance, so all
    /// calls share one delegate.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    internal class RunningInstanceHost : IRunningInstance
    {
        internal const string LocalPipe = "net.pipe://localhost/";
        internal const string ServiceName = "VirtualRemoteSingleInstance";
        /// <summary>
        /// Client and host both use this address, which is how a second process finds the first.
        /// </summary>
        internal const string ServiceAddress = LocalPipe + ServiceName;

        public RunningInstanceHost(IRunningInstance runningInstanceDelegate)
        {
            _delegate = runningInstanceDelegate;
        }

        public void BringToFront()
        {
            _delegate.BringToFront();
        }

        public void CloseApp()
        {
            _delegate.CloseApp();
        }

        private readonly IRunningInstance _delegate;
    }
}
