/*
 * Works out where windows should sit and how large they should be, in device-independent units.
 * When a host manager exists and its eye-tracking host runs the EyeTracking engine, the
 * eye-tracked screen's bounds and device name are used and kept current through a change event,
 * which also moves the main window. Otherwise the primary screen is used, starting at zero.
 * GetWindowSettings passes the computed values to Caliburn window settings, and UpdateMainWindow
 * applies them to the main window directly.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using TobiiDynavox.FrameworkAbstraction.Client;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies;
using TobiiDynavox.FrameworkAbstraction.Client.Proxies.EyeTracking.Configuration;
using TobiiDynavox.SharedComponents.DisplayAreaHandling;
using MessageBox = System.Windows.MessageBox;

namespace EnvironmentalControlApplication.Utilities
{
    public class ScreenProvider
    {
        private readonly DiuConverter _diuConverter;
        /// <summary>
        /// Fixed at construction and false if HostManager was not created, so an eye tracker that
        /// starts later is not picked up by this instance.
        /// </summary>
        private readonly bool _isEyeTrackerInitialized;

        private Rectangle _screenBounds;
        private string _screenName;
        private int _left;
        private int _top;
        private int _width;
        private int _height;

        public ScreenProvider()
        {
            if (HostManager.IsCreated)
            {
                _isEyeTrackerInitialized = HostManager.Instance.EyeTrackingHost.EngineType ==
                                           EngineType.EyeTracking;
            }

            if (_isEyeTrackerInitialized)
            {
                _screenBounds = HostManager.Instance.EyeTrackingHost.Configuration.EyeTrackedScreen.Bounds;
                _screenName = HostManager.Instance.EyeTrackingHost.Configuration.EyeTrackedScreen.DeviceName;

                HostManager.Instance.EyeTrackingHost.Configuration.EyeTrackedScreenChanged +=
                    ConfigurationOnEyeTrackedScreenChanged;
            }

            _diuConverter = new DiuConverter();

            // Pixel bounds pass through ConvertPixelToDiu and are truncated by the int cast, so a
            // converted 1279.9 becomes 1279.
            _left = (int)((_isEyeTrackerInitialized) ? _diuConverter.ConvertPixelToDiu(_screenBounds.X) : 0);
            _top = (int)((_isEyeTrackerInitialized) ? _diuConverter.ConvertPixelToDiu(_screenBounds.Y) : 0);

            // Without eye tracking, the WPF SystemParameters primary-screen sizes are already in
            // device-independent units, so they are used without conversion.
            _width = (int)((_isEyeTrackerInitialized)
                ? _diuConverter.ConvertPixelToDiu(_screenBounds.Width)
                : SystemParameters.PrimaryScreenWidth);

            _height = (int)((_isEyeTrackerInitialized)
                ? _diuConverter.ConvertPixelToDiu(_screenBounds.Height)
                : SystemParameters.PrimaryScreenHeight);
        }

        public int Left
        {
            get { return _left; }
        }

        public int Top
        {
            get { return _top; }
        }

        public int Height
        {
            get { return _height; }
        }

        public int Width
        {
            get { return _width; }
        }

        /// <summary>
        /// Indicates that the eye tracker is initialized and the screen bounds are set accordingly
        /// </summary>
        public bool IsEyeTrackedScreenAvailable
        {
            get { return _isEyeTrackerInitialized; }
        }

        public string ScreenName
        {
            get
            {
                // Falls back to the Windows Forms primary screen's device name, read fresh on
                // every get.
                if (!_isEyeTrackerInitialized)
                    return System.Windows.Forms.Screen.PrimaryScreen.DeviceName;
                return _screenName;
            }
            private set
            {
                _screenName = value;
            }
        }

        /// <summary>
        /// Has an effect only without eye tracking; with it, sizes follow the eye-tracked screen
        /// and these pixel values are ignored. Left and Top are never changed here.
        /// </summary>
        public void UpdateScreenProvider(int width, int height)
        {
            if (!_isEyeTrackerInitialized)
            {
                _width = (int)_diuConverter.ConvertPixelToDiu(width);
                _height = (int)_diuConverter.ConvertPixelToDiu(height);
            }
        }

        /// <summary>
        /// Requires Application.Current and its MainWindow to be set. The Manual startup location
        /// is what makes the window use the Left and Top assigned below.
        /// </summary>
        public void UpdateMainWindow()
        {
            System.Windows.Application.Current.MainWindow.WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;
            System.Windows.Application.Current.MainWindow.Left = Left;
            System.Windows.Application.Current.MainWindow.Top = Top;
            System.Windows.Application.Current.MainWindow.Width = Width;
            System.Windows.Application.Current.MainWindow.Height = Height;

            System.Windows.Application.Current.MainWindow.Activate();
        }

        /// <summary>
        /// Caliburn.Micro's window manager assigns each key to the window property of that name. A
        /// new dictionary is returned on each call, so callers can add keys such as ShowInTaskbar.
        /// </summary>
        public Dictionary<string, object> GetWindowSettings()
        {
            return new Dictionary<string, object>
            {
                {"Left", Left},
                {"Top", Top},
                {"Width", Width},
                {"Height", Height},
                {"WindowState", WindowState.Normal},
                {"WindowStartupLocation", WindowStartupLocation.Manual}
            };

        }

        private void ConfigurationOnEyeTrackedScreenChanged(object sender, ScreenChangedEventArgs screenChangedEventArgs)
        {
            _screenBounds = screenChangedEventArgs.EyeTrackedScreen.Bounds;
            // The name is read from the host configuration, while the bounds come from the event
            // arguments.
            ScreenName = HostManager.Instance.EyeTrackingHost.Configuration.EyeTrackedScreen.DeviceName;

            _left = (int)_diuConverter.ConvertPixelToDiu(_screenBounds.X);
            _top = (int)_diuConverter.ConvertPixelToDiu(_screenBounds.Y);
            _width = (int)_diuConverter.ConvertPixelToDiu(_screenBounds.Width);
            _height = (int)_diuConverter.ConvertPixelToDiu(_screenBounds.Height);

            // Runs for every ScreenProvider built with eye tracking, because each one subscribes
            // in its constructor.
            UpdateMainWindow();
        }
    }
}
