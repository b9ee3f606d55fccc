/*
 * Contract for one remote button: its display data, stored signal, programmed state and library
 * command index, which SetIndex fills in from the button's id for a given device type.
 */
using System.Windows.Media;
using Tobii.HgbIRLibrary;
using VirtualRemote.Models.Enums;

namespace VirtualRemote.Models.Interfaces
{
    public interface IRemoteButton
    {
        string Label { get; set; }

        string IconName { get; set; }

        Geometry IconGeometry { get; set; }

        string Signal { get; set; }

        SignalLength SignalLength { get; set; }

        int ButtonIndex { get; set; }

        IButtonId ButtonId { get; set; }

        ButtonType ButtonType { get; set; }

        bool HasIcon { get; set; }

        bool SignalRemoved { get; set; }

        ButtonState IsProgrammed { get; set; }

        void SetIndex(DeviceType deviceType);
    }
}
