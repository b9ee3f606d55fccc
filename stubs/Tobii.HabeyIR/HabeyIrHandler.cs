// Stand-in for the transmitter driver's handler: connection, one-shot and continuous sending,
// signal learning and the unit version. Every send and stop is written as one Trace line.
using System;
using System.Diagnostics;
using Tobii.HabeyIR.SignalLearning;

namespace Tobii.HabeyIR
{
    public interface IHabeyIrHandler : IDisposable
    {
        ConnectionHandler ConnectionHandler { get; }
        SignalSender SignalSender { get; }
        ContinuousSignalSender ContinuousSignalSender { get; }
        ISignalLearner SignalLearner { get; }
        string GetHabeyIrUnitVersion();
    }

    public class HabeyIrHandler : IHabeyIrHandler
    {
        private const string UnitVersion = "1 0 6";

        public HabeyIrHandler()
        {
            ConnectionHandler = new ConnectionHandler();
            SignalSender = new SignalSender();
            ContinuousSignalSender = new ContinuousSignalSender();
            SignalLearner = new SignalLearner();
        }

        public ConnectionHandler ConnectionHandler { get; }
        public SignalSender SignalSender { get; }
        public ContinuousSignalSender ContinuousSignalSender { get; }
        public ISignalLearner SignalLearner { get; }

        /// <summary>The unit's version while connected; "" when no unit answers. Never null.</summary>
        public string GetHabeyIrUnitVersion()
        {
            return ConnectionHandler.IsConnected() ? UnitVersion : string.Empty;
        }

        public void Dispose()
        {
            SignalLearner.StopSignalLearning();
            ConnectionHandler.Disconnect();
        }
    }

    public class ConnectionHandler
    {
        private readonly object _lock = new object();
        private bool _connected;

        internal ConnectionHandler()
        {
        }

        public bool IsConnected()
        {
            lock (_lock)
            {
                return _connected;
            }
        }

        /// <summary>Connects only when the unit is attached at that port.</summary>
        public bool ConnectAtPort(int port)
        {
            lock (_lock)
            {
                _connected = HabeyIrUnit.Port == port;
                return _connected;
            }
        }

        public void Disconnect()
        {
            lock (_lock)
            {
                _connected = false;
            }
        }
    }

    public class SignalSender
    {
        private const int DefaultSignalLengthMs = 200;

        internal SignalSender()
        {
        }

        public void SendSignalAtIndex(int remoteControlIndex, int buttonIndex, int deviceGroupIndex)
        {
            SendSignalAtIndex(remoteControlIndex, buttonIndex, deviceGroupIndex, DefaultSignalLengthMs);
        }

        public void SendSignalAtIndex(int remoteControlIndex, int buttonIndex, int deviceGroupIndex, int signalLengthMs)
        {
            Trace.WriteLine($"HabeyIR send remote={remoteControlIndex} button={buttonIndex} group={deviceGroupIndex} length={signalLengthMs}");
        }

        public void SendSignal(string rawSignal)
        {
            SendSignal(rawSignal, DefaultSignalLengthMs);
        }

        public void SendSignal(string rawSignal, int signalLengthMs)
        {
            Trace.WriteLine($"HabeyIR send raw={rawSignal} length={signalLengthMs}");
        }
    }

    public class ContinuousSignalSender
    {
        internal ContinuousSignalSender()
        {
        }

        public void StartSendSignal(int remoteControlIndex, int buttonIndex, int deviceGroupIndex)
        {
            Trace.WriteLine($"HabeyIR start continuous remote={remoteControlIndex} button={buttonIndex} group={deviceGroupIndex}");
        }

        public void StartSendSignal(string rawSignal)
        {
            Trace.WriteLine($"HabeyIR start continuous raw={rawSignal}");
        }

        public void StopContinuousSending()
        {
            Trace.WriteLine("HabeyIR stop continuous");
        }
    }
}
