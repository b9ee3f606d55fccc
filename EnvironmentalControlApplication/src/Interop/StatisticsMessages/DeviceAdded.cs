/*
 * Holds five values about an added device: its type, brand, model index, a try count and a library
 * count, each fixed at construction.
 */
namespace EnvironmentalControlApplication.Interop.StatisticsMessages
{
    public class DeviceAdded
    {
        /// <summary>
        /// numOfTries and numInLibrary are stored unchecked in NrOfTries and NrInLibrary.
        /// </summary>
        public DeviceAdded(string deviceType, string deviceBrand, int modelIndex, int numOfTries, int numInLibrary)
        {
            DeviceType = deviceType;
            DeviceBrand = deviceBrand;
            ModelIndex = modelIndex;
            NrOfTries = numOfTries;
            NrInLibrary = numInLibrary;
        }

        public string DeviceType { get; private set; }

        public string DeviceBrand { get; private set; }

        public int ModelIndex { get; private set; }

        public int NrOfTries { get; private set; }

        public int NrInLibrary { get; private set; }
    }
}
