/*
 * Contract for saving data at DataFilePath asynchronously and loading it synchronously.
 */
using System.Threading.Tasks;

namespace VirtualRemote.Models.Interfaces
{
    public interface IRemoteSerializer
    {
        string DataFilePath { get; }
        Task Save();
        void Load();
    }
}
