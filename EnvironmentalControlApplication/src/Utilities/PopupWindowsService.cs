/*
 * Shows toast messages through a single shared view model. It sets the header and text on that
 * view model and then shows it as a modal dialog through the window manager, sized to cover the
 * primary screen from its top-left corner and kept out of the taskbar.
 */
using Caliburn.Micro;
using EnvironmentalControlApplication.Utilities.Interfaces;
using System.Dynamic;
using System.Windows;
using EnvironmentalControlApplication.ViewModels;
using EnvironmentalControlApplication.ViewModels.Interfaces;

namespace EnvironmentalControlApplication.Utilities
{
    public class PopupWindowsService : IWindowService
    {
        private readonly IWindowManager _windowManager;
        private readonly IToastMessageViewModel _toastMessageViewModel;

        public PopupWindowsService(IToastMessageViewModel toastMessageViewModel, IWindowManager windowManager)
        {
            _toastMessageViewModel = toastMessageViewModel as ToastMessageViewModel;
            _windowManager = windowManager;
        }

        /// <summary>
        /// The view model is reused, so each call overwrites the text of the previous toast.
        /// </summary>
        public void ShowToastMessage(string header, string text)
        {
            _toastMessageViewModel.Header = header;
            _toastMessageViewModel.Text = text;
            ShowWindow();
        }

        private void ShowWindow()
        {
            // The ExpandoObject's members are handed to the window manager as window property
            // settings.
            dynamic popupProperties = new ExpandoObject();
            popupProperties.WindowStartupLocation = WindowStartupLocation.Manual;
            popupProperties.Top = 0;
            popupProperties.Left = 0;
            popupProperties.Height = SystemParameters.PrimaryScreenHeight;
            popupProperties.Width = SystemParameters.PrimaryScreenWidth;
            popupProperties.ShowInTaskbar = false;
            
            _windowManager.ShowDialog(_toastMessageViewModel, null, popupProperties);
        }
    }
}
