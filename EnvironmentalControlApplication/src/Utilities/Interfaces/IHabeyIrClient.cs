/*
 * Transmitter client as a disposable service: connection check, hardware version, stoppable signal
 * learning, and single, batch or continuous sending that can be stopped.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EnvironmentalControlApplication.Utilities.Interfaces
{
    /// <summary>
    /// Learning and sending of infrared signals through the transmitter.
    /// </summary>
    public interface IHabeyIrClient : IDisposable
    {
        Task<bool> CheckConnection(bool showMessageView);

        string GetHardwareVersion();

        Task<HabeySignal> LearnSignal();

        void StopLearning();

        Task Send(HabeySignal signal);

        Task Send(IEnumerable<HabeySignal> signals);

        Task SendContinuously(HabeySignal signal);

        Task StopSending();
    }
}
