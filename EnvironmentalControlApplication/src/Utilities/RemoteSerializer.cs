using System.IO;
using System.Threading.Tasks;
using VirtualRemote.Models;
using VirtualRemote.Models.Interfaces;
using EnvironmentalControlApplication.Utilities.Interfaces;

namespace EnvironmentalControlApplication.Utilities
{
    /// <summary>
    /// Class for saving and loading the collections and settings in <see cref="IRemote"/>
    /// </summary>
    public class RemoteSerializer : IRemoteSerializer
    {
        private readonly IDataFileSaver _dataFileSaver;
        private readonly IDataFileLoader _dataFileLoader;

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteSerializer"/> class.
        /// </summary>
        /// <param name="dataFileSaver">The data saver.</param>
        /// <param name="dataFileLoader">The data loader.</param>
        public RemoteSerializer(IDataFileSaver dataFileSaver, IDataFileLoader dataFileLoader)
        {
            string path = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
                                               AppSettings.VirtualRemoteAppDataFolder);

            DataFilePath = Path.Combine(path, AppSettings.AppDataFileName);

            _dataFileLoader = dataFileLoader;
            _dataFileSaver = dataFileSaver;
        }
        /// <summary>
        /// Gets or sets the data file path.
        /// </summary>
        public string DataFilePath { get; set; }


        /// <summary>
        /// Saves this configuration object to the file specified by the DataFilePath property.
        /// </summary>
        /// <returns>The task.</returns>
        public Task Save()
        {
            return _dataFileSaver.Save();
        }

        /// <summary>
        /// Loads current configuration file. 
        /// </summary>
        public void Load()
        {
            _dataFileLoader.Load();
        }
    }
}
