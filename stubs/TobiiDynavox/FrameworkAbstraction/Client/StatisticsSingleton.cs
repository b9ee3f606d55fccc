// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
using System;

namespace TobiiDynavox.FrameworkAbstraction.Client
{
    /// <summary>The maker's usage statistics. Nothing is collected here; only the switch is kept.</summary>
    public sealed class StatisticsSingleton : IDisposable
    {
        private static readonly StatisticsSingleton SingleInstance = new StatisticsSingleton();

        private StatisticsSingleton()
        {
        }

        public static StatisticsSingleton Instance
        {
            get { return SingleInstance; }
        }

        public bool IsCollectionEnabled { get; private set; }

        public void EnableStatisticsCollection()
        {
            IsCollectionEnabled = true;
        }

        public void DisableStatisticsCollection()
        {
            IsCollectionEnabled = false;
        }

        public void Dispose()
        {
            IsCollectionEnabled = false;
        }
    }
}
