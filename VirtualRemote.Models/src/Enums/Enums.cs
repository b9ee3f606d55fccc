/*
 * Enums naming the pads, pad positions, buttons and signal lengths of the virtual remote.
 */
namespace VirtualRemote.Models.Enums
{
    public enum PadName
    {
        Number,
        Direction,
        CableBoxMiddle,
        CableBoxVolume,
        VolumeChannel,
        PlayPause,
        PlayPauseStereo,
        Generic1,
        Generic2,
        Generic3
    }
    
    public enum PadPosition
    {
        Left,
        Middle,
        Right
    }

    /// <summary>
    /// Member names are what matters: ButtonId stores them as strings, RemoteButton derives labels
    /// from them and ButtonMapper parses them as library command names, so renaming a member
    /// changes both its label and its mapping.
    /// </summary>
    public enum PadButton
    {
        Key1, Key2, Key3, Key4, Key5, Key6, Key7, Key8, Key9, Clear, Key0, Enter, Power,
        Up, Input, Left, Ok, Right, DirectionGhost0, Down, DirectionGhost1, DirectionGhost2, DirectionGhost3,
        DirectionGhost4, Chup, Chdn, Info, Mute, Volup, Voldn, VolumeGhost1, VolumeGhost2, Rew, Play, KeyFf, Pgdn,
        Pause, Pgup, Subtitles, Shuffle, Stop, Record, PlayPauseGhost0, PlayPauseGhost1, PlayPauseGhost2, Menu, Guide,
        Exit, Generic1, Generic2, Generic3, Generic4, Generic5, Generic6, Generic7, Generic8, Generic9, Generic10,
        Generic11, Generic12, IconButton, None
    }

    /// <summary>
    /// Values are explicit, so a cast or stored number keeps its meaning even if members are
    /// reordered; RemoteButton's constructor defaults to Normal.
    /// </summary>
    public enum SignalLength
    {
        Continuous = 0,
        Normal = 200,
        Long = 1000,
        ExtraLong = 2000
    }
}
