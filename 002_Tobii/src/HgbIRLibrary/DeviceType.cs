namespace Tobii.HgbIRLibrary
{
    public enum DeviceType
    {
        Aux,    //AUX
        Dvb,    //TV
        Stb,    //STB - SetTopBox
        Atv,    //ATV
        Ctv,    //CTV
        Dvd,    //DVD
    }
}
