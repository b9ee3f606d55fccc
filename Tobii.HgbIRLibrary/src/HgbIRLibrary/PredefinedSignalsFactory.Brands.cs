/*
 * Fills the factory's brand list with a fixed table, grouped by device type: TV first, then Audio,
 * then Dvd. Each Brand is built from an uppercase name, a list of remote control indexes and a
 * DeviceType. Names repeat across groups, so a brand is identified only by its name and device
 * type together. Dvb, Stb, Atv, CableBox and Unsupported have no entries, so any lookup for those
 * types finds no brand in this table.
 */
namespace Tobii.HgbIRLibrary
{
    using System.Collections.Generic;

    /// <summary>
    /// The brand table: for each brand and device type, the indexes of that brand's
    /// remote controls in the transmitter's code library.
    /// </summary>
    public partial class PredefinedSignalsFactory
    {
        /// <summary>
        /// Each construction builds new lists, so factory instances share no table and changing one
        /// instance's brands leaves the others untouched.
        /// </summary>
        public PredefinedSignalsFactory()
        {
            // Within each device type the indexes run without gaps or repeats: TV covers 1 to 36,
            // Audio 1 to 29 and Dvd 1 to 25. Numbering restarts for each type, so index 1 belongs
            // to SAMSUNG in all three groups and an index means nothing without its DeviceType.
            _brands = new List<IBrand>
            {
                new Brand("SAMSUNG", new List<int> { 1, 2, 3, 4, 5, 6, 7 }, DeviceType.TV),
                new Brand("LG", new List<int> { 8, 9, 10 }, DeviceType.TV),
                new Brand("SONY", new List<int> { 11, 12, 13, 14 }, DeviceType.TV),
                new Brand("PANASONIC", new List<int> { 15, 16, 17 }, DeviceType.TV),
                new Brand("PHILIPS", new List<int> { 18, 19, 20, 21, 22, 23 }, DeviceType.TV),
                new Brand("TOSHIBA", new List<int> { 24, 25 }, DeviceType.TV),
                new Brand("SHARP", new List<int> { 26, 27 }, DeviceType.TV),
                new Brand("HITACHI", new List<int> { 28 }, DeviceType.TV),
                new Brand("JVC", new List<int> { 29, 30 }, DeviceType.TV),
                new Brand("PIONEER", new List<int> { 31 }, DeviceType.TV),
                new Brand("GRUNDIG", new List<int> { 32, 33 }, DeviceType.TV),
                new Brand("LOEWE", new List<int> { 34 }, DeviceType.TV),
                new Brand("THOMSON", new List<int> { 35, 36 }, DeviceType.TV),

                new Brand("SAMSUNG", new List<int> { 1, 2 }, DeviceType.Audio),
                new Brand("LG", new List<int> { 3 }, DeviceType.Audio),
                new Brand("SONY", new List<int> { 4, 5, 6, 7, 8, 9 }, DeviceType.Audio),
                new Brand("PANASONIC", new List<int> { 10, 11 }, DeviceType.Audio),
                new Brand("PHILIPS", new List<int> { 12, 13, 14 }, DeviceType.Audio),
                new Brand("TOSHIBA", new List<int> { 15 }, DeviceType.Audio),
                new Brand("SHARP", new List<int> { 16 }, DeviceType.Audio),
                new Brand("HITACHI", new List<int> { 17 }, DeviceType.Audio),
                new Brand("JVC", new List<int> { 18, 19 }, DeviceType.Audio),
                new Brand("PIONEER", new List<int> { 20, 21, 22 }, DeviceType.Audio),
                new Brand("GRUNDIG", new List<int> { 23 }, DeviceType.Audio),
                new Brand("YAMAHA", new List<int> { 24, 25, 26 }, DeviceType.Audio),
                new Brand("DENON", new List<int> { 27, 28 }, DeviceType.Audio),
                new Brand("ONKYO", new List<int> { 29 }, DeviceType.Audio),

                new Brand("SAMSUNG", new List<int> { 1, 2, 3 }, DeviceType.Dvd),
                new Brand("LG", new List<int> { 4, 5 }, DeviceType.Dvd),
                new Brand("SONY", new List<int> { 6, 7, 8, 9, 10, 11 }, DeviceType.Dvd),
                new Brand("PANASONIC", new List<int> { 12, 13, 14 }, DeviceType.Dvd),
                new Brand("PHILIPS", new List<int> { 15, 16 }, DeviceType.Dvd),
                new Brand("TOSHIBA", new List<int> { 17 }, DeviceType.Dvd),
                new Brand("SHARP", new List<int> { 18 }, DeviceType.Dvd),
                new Brand("HITACHI", new List<int> { 19 }, DeviceType.Dvd),
                new Brand("JVC", new List<int> { 20 }, DeviceType.Dvd),
                new Brand("PIONEER", new List<int> { 21, 22 }, DeviceType.Dvd),
                new Brand("GRUNDIG", new List<int> { 23 }, DeviceType.Dvd),
                new Brand("DENON", new List<int> { 24 }, DeviceType.Dvd),
                new Brand("YAMAHA", new List<int> { 25 }, DeviceType.Dvd),
            };
        }
    }
}
