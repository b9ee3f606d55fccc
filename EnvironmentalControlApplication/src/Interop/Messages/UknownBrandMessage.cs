using EnvironmentalControlApplication.Interop.Interfaces;
using Tobii.HgbIRLibrary;

namespace EnvironmentalControlApplication.Interop.Messages
{
    public class UknownBrandMessage : IRemoteMessage
    {
        public UknownBrandMessage(IBrand brand)
        {
            Brand = brand;
        }

        public IBrand Brand { get; set; }
    }
}
