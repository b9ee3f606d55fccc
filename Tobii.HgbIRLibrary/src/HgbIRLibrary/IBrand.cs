using System.Collections.Generic;

namespace Tobii.HgbIRLibrary
{
    /// <summary>
    /// Represents a set of predefined signals for a specific brand and device type
    /// i.e "Panasonic TV".
    /// </summary>
    public interface IBrand
    {
        /// <summary>
        /// Name of the brand A-Z
        /// </summary>
        string Name { get; }

        /// <summary>
        /// List of remote control IDs
        /// </summary>
        IList<int> RemoteControlIndexes { get; }

        /// <summary>
        /// DeviceType for which the Brand is intended
        /// </summary>
        DeviceType DeviceType { get; }
    }
}
