// Stand-in for the transmitter driver's serial port wrapper; the program only registers it.
namespace Tobii.HabeyIR.SerialPortWrapper
{
    public interface ISerialPortWrapper
    {
    }

    public class SerialPortWrapper : ISerialPortWrapper
    {
    }
}
