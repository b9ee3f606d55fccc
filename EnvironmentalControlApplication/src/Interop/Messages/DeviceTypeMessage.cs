/*
 * Carries a single DeviceType as an IRemoteMessage; the property stays settable after
 * construction.
 */
using EnvironmentalControlApplication.Interop.Interfaces;
using Tobii.HgbIRLibrary;

namespace EnvironmentalControlApplication.Interop.Messages
{
    public class DeviceTypeMessage : IRemoteMessage
    {
        public DeviceTypeMessage(DeviceType deviceType)
        {
            DeviceType = deviceType;
        }

        public DeviceType DeviceType { get; set; }
    }
}
