/*
 * Keeps a local copy of the eye-assist engine's global pause setting and passes each change on to
 * one subscriber. The constructor reads the current GlobalPause value and subscribes to
 * GlobalPauseChanged. The handler stores the new value in IsPaused before invoking IsPausedChanged
 * with that value.
 */
using System;
using TobiiDynavox.EyeAssist.Client.Settings;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies.EyeAssist;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies.EyeAssist.Settings;

namespace EnvironmentalControlApplication.Utilities.EyeAssist
{
    public class EyeAssistSettingsHost : EyeAssistSettingsHostBase
    {
        private readonly SettingsProvider _settingsProvider;
        private bool _isPaused;

        public EyeAssistSettingsHost(EyeAssistEngine engine)
        {
            this._settingsProvider = engine.SettingsProvider;
            // Seeding from the provider makes IsPaused correct before any change event arrives.
            this._isPaused = this._settingsProvider.GlobalPause;
            this._settingsProvider.GlobalPauseChanged += new EventHandler<SettingsChangedEventArgs<bool>>(this.SettingsProviderOnGlobalPauseChanged);
        }

        /// <summary>
        /// This is a delegate property, not an event, so assigning it replaces any earlier handler.
        /// </summary>
        public EventHandler<bool> IsPausedChanged { get; set; }

        public bool IsPaused
        {
            get => this._isPaused;
            set => this._isPaused = value;
        }

        private void SettingsProviderOnGlobalPauseChanged(
          object sender,
          SettingsChangedEventArgs<bool> e)
        {
            // IsPaused is updated before the callback, so a handler that reads IsPaused sees the
            // new value.
            this.IsPaused = e.NewValue;
            EventHandler<bool> eventHandler = this.IsPausedChanged;
            if (eventHandler != null)
            {
                if (e.ChangedSetting != null && e.ChangedSetting.PreviousValue != null)
                {
                    bool previousValue = (bool)e.ChangedSetting.PreviousValue;
                }

                eventHandler(this, e.NewValue);
            }
        }
    }
}
