/*
 * Message describing a remote device to be named: its name, device type, model index and whether
 * it is branded, plus, for a remote found by trying library codes, how many codes were tried out
 * of the library's total.
 */
using EnvironmentalControlApplication.Interop.Interfaces;
using Tobii.HgbIRLibrary;

namespace EnvironmentalControlApplication.Interop.Messages
{
    public class NameDeviceMessage : IRemoteMessage
    {
        /// <summary>
        /// For a remote that was not found by trying library codes: NrOfTries and TotalNrInLibrary stay 0.
        /// </summary>
        public NameDeviceMessage(string name, DeviceType deviceType, int modelIndex, bool branded)
            : this(name, deviceType, 0, 0, modelIndex, branded)
        {
        }

        /// <summary>
        /// Full constructor that the shorter one forwards to with both counts 0; numOfTries comes
        /// before totalNrInLibrary in the parameter list.
        /// </summary>
        public NameDeviceMessage(string name, DeviceType deviceType, int numOfTries, int totalNrInLibrary, int modelIndex, bool branded)
        {
            Name = name;
            DeviceType = deviceType;
            ModelIndex = modelIndex;
            Branded = branded;
            NrOfTries = numOfTries;
            TotalNrInLibrary = totalNrInLibrary;
        }

        public string Name { get; set; }

        public DeviceType DeviceType { get; set; }

        public int ModelIndex { get; set; }

        public bool Branded { get; set; }

        public int NrOfTries { get; set; }

        public int TotalNrInLibrary { get; set; }
    }
}
