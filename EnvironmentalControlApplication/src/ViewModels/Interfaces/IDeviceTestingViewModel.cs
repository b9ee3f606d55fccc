/*
 * Contract for the signal-testing screen: four commands, each paired with an action method,
 * get-only visibility flags and text for the view, and a handler that receives a
 * DeviceTestingMessage.
 */
using System.Windows.Input;
using EnvironmentalControlApplication.Interop.Messages;

namespace EnvironmentalControlApplication.ViewModels.Interfaces
{
    public interface IDeviceTestingViewModel
    {
        ICommand TestNextSignalCommand { get; }

        ICommand MapButtonsCommand { get; }

        ICommand SkipCommand { get; }

        ICommand DeviceNotInLibraryCommand { get; }

        /// <summary>
        /// Both visibility flags are get-only, so only the implementation decides when the circle
        /// or the buttons show.
        /// </summary>
        bool CircleVisible { get; }

        bool ButtonsVisible { get; }

        string Instructions { get; }

        string TestingHeader { get; }

        string RemotesToTest { get; }

        void Handle(DeviceTestingMessage message);

        void TestNextSignal();

        void MapButtons();

        void Skip();

        void DeviceNotInLibrary();
    }
}
