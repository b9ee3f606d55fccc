/*
 * Wraps System.Diagnostics.Process behind IProcessProxy. It copies a process's id and name when
 * one is given, starts processes and looks them up by name as new wrappers, and kills the wrapped
 * process.
 */
using System.Diagnostics;
using System.Linq;
using EnvironmentalControlApplication.Utilities.Interfaces;
using System.Collections.Generic;

namespace EnvironmentalControlApplication.Utilities
{
    public class ProcessProxy : IProcessProxy
    {
        /// <summary>
        /// With a null process, Id stays 0 and ProcessName and Process stay null.
        /// </summary>
        public ProcessProxy(Process process)
        {
            if (process != null)
            {
                Process = process;
                Id = process.Id;
                ProcessName = process.ProcessName;
            }
        }

        public int Id { get; set; }
        public string ProcessName { get; set; }
        public Process Process { get; set; }

        public void Start(ProcessStartInfo startInfo)
        {
            // This calls the static Process.Start overload, so it works even when the Process
            // property is null.
            Process.Start(startInfo)?.Dispose();
        }

        public List<IProcessProxy> GetProcessesByName(string processName)
        {
            var result = new List<IProcessProxy>();
            var processes = Process.GetProcessesByName(processName).ToList();
            processes.ForEach(p => result.Add(new ProcessProxy(p)));
            return result;
        }

        public void Kill()
        {
            // Unlike Start, this needs a wrapped process, so it cannot be used on an instance
            // built with null.
            Process.Kill();
        }
    }
}
