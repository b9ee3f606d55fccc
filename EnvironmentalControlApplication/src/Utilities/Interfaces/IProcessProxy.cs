/*
 * Starts a process from a ProcessStartInfo through a replaceable interface.
 */
using System.Diagnostics;

namespace EnvironmentalControlApplication.Utilities.Interfaces
{
    public interface IProcessProxy
    {
        void Start(ProcessStartInfo startInfo);
    }
}
