// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
namespace TobiiDynavox.EyeAssist.Client.Settings
{
    /// <summary>A change of a setting: the boxed value it had before.</summary>
    public class ChangedSetting
    {
        public ChangedSetting(object previousValue)
        {
            PreviousValue = previousValue;
        }

        public object PreviousValue { get; }
    }
}
