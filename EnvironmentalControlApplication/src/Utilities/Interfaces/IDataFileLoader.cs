/*
 * Loads the saved remotes into the remote-controller collection.
 */
namespace EnvironmentalControlApplication.Utilities.Interfaces
{
    public interface IDataFileLoader
    {
        void Load();
    }
}
