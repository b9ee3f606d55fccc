// Stand-in for the USB infrared transmitter unit itself: the one unit attached at the COM port
// number named by the environment variable HABEYIR_PORT (none when unset).
using System;

namespace Tobii.HabeyIR
{
    internal static class HabeyIrUnit
    {
        public const string PortVariable = "HABEYIR_PORT";

        /// <summary>Read on every call, so a test can change the variable at any time.</summary>
        public static int? Port
        {
            get
            {
                var value = Environment.GetEnvironmentVariable(PortVariable);
                if (string.IsNullOrWhiteSpace(value))
                {
                    return null;
                }

                value = value.Trim();
                if (value.StartsWith("COM", StringComparison.OrdinalIgnoreCase))
                {
                    value = value.Substring(3);
                }

                return int.TryParse(value, out var port) ? port : (int?)null;
            }
        }
    }
}
