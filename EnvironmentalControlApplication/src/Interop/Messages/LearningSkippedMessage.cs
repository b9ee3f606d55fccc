/*
 * Holds the same six values and constructor signature as DeviceNotInLibraryMessage, but is a
 * separate type with no shared base, so receivers tell the two apart by type. numOfTries lands in
 * NrOfTries, and all properties have public setters.
 */
using EnvironmentalControlApplication.Interop.Interfaces;
using Tobii.HgbIRLibrary;

namespace EnvironmentalControlApplication.Interop.Messages
{
    public class LearningSkippedMessage : IRemoteMessage
    {
        public LearningSkippedMessage(string name, DeviceType deviceType, int numOfTries, int totalNrInLibrary, int modelIndex, bool branded)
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
