/*
 * Reuses DeviceBrandMessage as is, carrying the same Brand but told apart by its type.
 */
using Tobii.HgbIRLibrary;

namespace EnvironmentalControlApplication.Interop.Messages {
    public class DeviceTestingMessage : DeviceBrandMessage {
        public DeviceTestingMessage(IBrand brand) : base(brand) {
        }
    }
}
