// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
using System;

namespace TobiiDynavox.FrameworkAbstraction.Client
{
    /// <summary>Thrown when a requested engine cannot be started or is not supported.</summary>
    public class EngineUnavailableException : Exception
    {
        public EngineUnavailableException(string message)
            : base(message)
        {
        }
    }
}
