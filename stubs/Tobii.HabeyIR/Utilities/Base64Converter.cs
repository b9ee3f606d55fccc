// Stand-in for the transmitter driver's Base64 converter; the program only registers it.
namespace Tobii.HabeyIR.Utilities
{
    public interface IBase64Converter
    {
    }

    public class Base64Converter : IBase64Converter
    {
    }
}
