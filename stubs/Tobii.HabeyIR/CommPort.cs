// Stand-in for the transmitter driver's COM port lookup: only the port named by HABEYIR_PORT
// exists, and it is the FTDI port of the unit.
using System.Collections.Generic;

namespace Tobii.HabeyIR
{
    public interface ICommPort
    {
        bool IsFtdiPort(int port);
        IEnumerable<int> GetPortNumbers();
    }

    public class CommPort : ICommPort
    {
        public bool IsFtdiPort(int port)
        {
            return HabeyIrUnit.Port == port;
        }

        public IEnumerable<int> GetPortNumbers()
        {
            var port = HabeyIrUnit.Port;
            return port.HasValue ? new[] { port.Value } : new int[0];
        }
    }
}
