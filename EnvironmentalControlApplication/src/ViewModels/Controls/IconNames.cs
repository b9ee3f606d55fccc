/*
 * Icon resource keys as string constants equal to their own names; a button's IconName, as saved
 * in the data file, holds one of them, so changing a value breaks the match with names already
 * saved.
 */
namespace EnvironmentalControlApplication.ViewModels.Controls
{
    /// <summary>
    /// Resource keys of the icon geometries used by the pads.
    /// </summary>
    public static class IconNames
    {
        public const string PowerIcon = "PowerIcon";
        public const string SourceIcon = "SourceIcon";
        public const string ArrowUpRemoteIcon = "ArrowUpRemoteIcon";
        public const string ArrowLeftRemoteIcon = "ArrowLeftRemoteIcon";
        public const string ArrowRightRemoteIcon = "ArrowRightRemoteIcon";
        public const string ArrowDownRemoteIcon = "ArrowDownRemoteIcon";
        public const string PlayIcon = "PlayIcon";
        public const string MenuIcon = "MenuIcon";
        public const string StopIcon = "StopIcon";
    }
}
