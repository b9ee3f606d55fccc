/*
 * Describes a reprogrammed button with the same eight values as a click: button id, index and
 * type, device type, brand and index, and pad name and position.
 */
namespace EnvironmentalControlApplication.Interop.StatisticsMessages
{
    public class ButtonReprogrammed
    {
        /// <summary>
        /// Arguments are copied straight into the properties with no validation, and only this
        /// constructor can set them, so an instance never changes once built.
        /// </summary>
        public ButtonReprogrammed(string buttonId, int buttonIndex, string buttonType, string deviceType, string deviceBrand, int deviceIndex, string padName, string padPosition)
        {
            ButtonId = buttonId;
            ButtonIndex = buttonIndex;
            ButtonType = buttonType;
            DeviceType = deviceType;
            DeviceBrand = deviceBrand;
            DeviceIndex = deviceIndex;
            PadName = padName;
            PadPosition = padPosition;
        }

        public string ButtonId { get; private set; }

        public int ButtonIndex { get; private set; }

        public string ButtonType { get; private set; }

        public string DeviceType { get; private set; }

        public string DeviceBrand { get; private set; }

        public int DeviceIndex { get; private set; }

        public string PadName { get; private set; }

        public string PadPosition { get; private set; }
    }
}
