/*
 * Message about programming a button: the pad, pad position and button it concerns, whether the
 * eye tracker is running at that moment, and whether the button is being reprogrammed rather than
 * programmed for the first time.
 */
using EnvironmentalControlApplication.Interop.Interfaces;
using VirtualRemote.Models.Enums;
using VirtualRemote.Models.Interfaces;

namespace EnvironmentalControlApplication.Interop.Messages
{
    public class ProgramButtonMessage : IRemoteMessage
    {
        public ProgramButtonMessage(PadName padName, PadPosition padPosition, IRemoteButton remoteButton, bool eyeTrackerRunning, bool reprogramming)
        {
            PadName = padName;
            PadPosition = padPosition;
            RemoteButton = remoteButton;
            EyeTrackerRunning = eyeTrackerRunning;
            Reprogramming = reprogramming;
        }

        public PadName PadName { get; private set; }

        public PadPosition PadPosition { get; private set; }

        public IRemoteButton RemoteButton { get; private set; }

        public bool EyeTrackerRunning { get; private set; }

        public bool Reprogramming { get; private set; }
    }
}
