/*
 * Lets a process either host the single-instance pipe endpoint or act as a client of the process
 * that already hosts it. TrySetupAsRunningInstance opens a ServiceHost on the shared address and
 * reports false if the address is taken, which the coordinator turns into SecondaryInstance. Calls
 * on the running instance open a fresh client for each call, run one operation and close it.
 */
using System;
using System.ServiceModel;

namespace EnvironmentalControlApplication.Interop.RunningInstance
{
    internal sealed class RunningInstanceService : IDisposable
    {
        internal RunningInstanceService(IRunningInstance runningInstanceDelegate)
        {
            _delegate = runningInstanceDelegate;
        }

        /// <summary>
        /// Abort drops in-flight calls at once instead of waiting; a second call does nothing
        /// because _host is set to null.
        /// </summary>
        public void Dispose()
        {
            _host?.Abort();
            _host = null;
        }

        internal bool TrySetupAsRunningInstance()
        {
            return StartHost();
        }

        internal void BringRunningInstanceToFront()
        {
            InvokeOnRunningInstance(runningInstance => runningInstance.BringToFront());
        }

        internal void CloseApplication()
        {
            InvokeOnRunningInstance(runningInstance => runningInstance.CloseApp());
        }

        /// <summary>
        /// WCF fault, communication and timeout errors are caught and the client is aborted, so
        /// when no instance answers the request simply has no effect.
        /// </summary>
        private void InvokeOnRunningInstance(Action<RunningInstanceClient> todo)
        {
            RunningInstanceClient runningInstance = null;

            try
            {
                runningInstance = ConnectToRunningInstance();
                todo(runningInstance);
                runningInstance.Close();
            }
            catch (Exception exception) when (exception is FaultException
                                              || exception is CommunicationException
                                              || exception is TimeoutException)
            {
                runningInstance?.Abort();
            }
        }

        private bool StartHost()
        {
            try
            {
                _host = new ServiceHost(new RunningInstanceHost(_delegate));
                _host.AddServiceEndpoint(typeof(IRunningInstance), new NetNamedPipeBinding(), RunningInstanceHost.ServiceAddress);
                _host.Open();

                return true;
            }
            catch (AddressAlreadyInUseException)
            {
                return false;
            }
        }

        private RunningInstanceClient ConnectToRunningInstance()
        {
            var client = new RunningInstanceClient();
            client.Open();

            // Only a client in Opened or Opening state is returned; otherwise the result is null.
            return client.State == CommunicationState.Opened ||
                   client.State == CommunicationState.Opening
                       ? client
                       : null;
        }

        private readonly IRunningInstance _delegate;
        private ServiceHost _host;
    }
}
