// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
using System;

namespace TobiiDynavox.EyeAssist.Client.Settings
{
    /// <summary>The user's eye-control settings; here only the global pause flag.</summary>
    public class SettingsProvider
    {
        private bool _globalPause;

        /// <summary>Raised when <see cref="GlobalPause"/> changes, with the new and the previous value.</summary>
        public event EventHandler<SettingsChangedEventArgs<bool>> GlobalPauseChanged;

        /// <summary>Whether eye control is paused for all applications.</summary>
        public bool GlobalPause
        {
            get
            {
                return _globalPause;
            }

            set
            {
                if (_globalPause == value)
                {
                    return;
                }

                var previousValue = _globalPause;
                _globalPause = value;
                GlobalPauseChanged?.Invoke(this, new SettingsChangedEventArgs<bool>(value, new ChangedSetting(previousValue)));
            }
        }
    }
}
