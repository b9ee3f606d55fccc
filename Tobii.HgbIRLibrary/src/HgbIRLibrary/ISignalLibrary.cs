using System.Collections.Generic;

namespace Tobii.HgbIRLibrary
{
    public interface ISignalLibrary
    {
        /// <summary>
        /// Gets a list of Brands from the library based on device type
        /// </summary>
        /// <param name="deviceType">Intended device type</param>
        /// <returns>Returns a list of Brands from the library to be presented to the user </returns>
        List<IBrand> GetBrands(DeviceType deviceType);
    }
}
