namespace Tobii.HgbIRLibrary
{
    public enum DeviceType
    {
        Audio,  //AUX
        Dvb,    //TV
        Stb,    //STB - SetTopBox
        Atv,    //ATV
        TV,     //CTV
        Dvd,    //DVD
        CableBox,
        Unsupported,
    }
}
