/*
 * Contract for the bar that moves between device remotes: brand and name text for the current
 * remote, the brands of the previous and next remotes, commands for moving, adding and minimizing,
 * and a pulsing-animation flag.
 */
using System.Windows.Input;

namespace EnvironmentalControlApplication.ViewModels.Interfaces
{
    public interface INavigationBarViewModel
    {
        string CurrentRemoteDeviceBrand { get; set; }

        string CurrentRemoteDeviceName { get; set; }

        string PreviousRemoteDeviceBrand { get; set; }

        string NextRemoteDeviceBrand { get; set; }

        /// <summary>
        /// Unlike the commands in the other contracts here, these command properties have setters,
        /// so an implementation may replace them after construction.
        /// </summary>
        ICommand PreviousRemoteCommand { get; set; }

        ICommand NextRemoteCommand { get; set; }

        ICommand AddDeviceCommand { get; set; }

        ICommand MinimizeApplicationCommand { get; set; }

        bool PlayPulsingAnimation { get; set; }

        void PreviousRemoteDevice(object args);

        void NextRemoteDevice(object args);

        void MinimizeApplication(object args);

        void AddDevice(object args);

        void EditMode(object args);
    }
}
