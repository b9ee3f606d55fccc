/*
 * Message carrying a brand from the infrared library; its public setter lets a handler replace the
 * brand.
 */
using EnvironmentalControlApplication.Interop.Interfaces;
using Tobii.HgbIRLibrary;

namespace EnvironmentalControlApplication.Interop.Messages
{
    public class UnknownBrandMessage : IRemoteMessage
    {
        public UnknownBrandMessage(IBrand brand)
        {
            Brand = brand;
        }

        public IBrand Brand { get; set; }
    }
}
