// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
using System;

namespace TobiiDynavox.EyeAssist.Client.Settings
{
    /// <summary>Carries the new value of a setting and the change that led to it.</summary>
    public class SettingsChangedEventArgs<T> : EventArgs
    {
        public SettingsChangedEventArgs(T newValue, ChangedSetting changedSetting)
        {
            NewValue = newValue;
            ChangedSetting = changedSetting;
        }

        public T NewValue { get; }

        /// <summary>The change, or null when it is not known.</summary>
        public ChangedSetting ChangedSetting { get; }
    }
}
