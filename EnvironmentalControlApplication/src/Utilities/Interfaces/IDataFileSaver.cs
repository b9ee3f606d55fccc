/*
 * Save returns a Task, though DataFileSaver finishes writing before returning it.
 */
using System.Threading.Tasks;

namespace EnvironmentalControlApplication.Utilities.Interfaces
{
    public interface IDataFileSaver
    {
        Task Save();
    }
}
