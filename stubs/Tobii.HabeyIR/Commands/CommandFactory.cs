// Stand-in for the transmitter driver's command factory; the program only registers it.
namespace Tobii.HabeyIR.Commands
{
    public interface ICommandFactory
    {
    }

    public class CommandFactory : ICommandFactory
    {
    }
}
