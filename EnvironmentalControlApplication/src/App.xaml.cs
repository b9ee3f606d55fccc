using System.Windows;
using Caliburn.Micro;
using EnvironmentalControlApplication.Interop;
using EnvironmentalControlApplication.Interop.Messages;
using EnvironmentalControlApplication.ViewModels;

namespace EnvironmentalControlApplication
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called when a second start asks the running program to come to the front.
        /// </summary>
        public void BringToFront()
        {
            if (MainWindow.WindowState == WindowState.Minimized)
            {
                MainWindow.WindowState = WindowState.Normal;
            }

            MainWindow.Activate();
        }

        /// <summary>
        /// Called when another start asks the running program to close: it quits instead of
        /// minimizing, through the main window's closing, which saves and disposes.
        /// </summary>
        public void CloseApp()
        {
            ((MainWindowViewModel)MainWindow.DataContext).QuitApplicationOnClosingEvent = true;
            IoC.Get<IEventAggregatorWrapper>().PublishOnUIThread(DialogWindowAction.Terminate);
        }
    }
}
