/*
 * Wraps an IBrand as an IRemoteMessage; Brand has a public setter, so any receiver can replace it.
 */
using EnvironmentalControlApplication.Interop.Interfaces;
using Tobii.HgbIRLibrary;

namespace EnvironmentalControlApplication.Interop.Messages
{
    public class DeviceBrandMessage : IRemoteMessage
    {
        public DeviceBrandMessage(IBrand brand)
        {
            Brand = brand;
        }

        public IBrand Brand { get; set; }
    }
}
