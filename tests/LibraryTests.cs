/*
 * Checks the signal library and the button mapper against their fixed data: which brands each
 * device type offers, and which command index each button has for a device type.
 */
using System.Linq;
using Tobii.HgbIRLibrary;
using VirtualRemote.Models;
using VirtualRemote.Models.Enums;
using Xunit;

namespace EnvironmentalControlApplication.Tests
{
    public class LibraryTests
    {
        // The brands that the brand grid of DeviceBrandView offers.
        public static readonly string[] GridBrands =
        {
            "SAMSUNG", "LG", "SONY", "PANASONIC", "PHILIPS", "TOSHIBA", "SHARP", "HITACHI", "JVC", "PIONEER", "GRUNDIG"
        };

        [Theory]
        [InlineData(DeviceType.TV)]
        [InlineData(DeviceType.Audio)]
        [InlineData(DeviceType.Dvd)]
        public void SignalLibraryGivesTheBrandsOfOneDeviceTypeWithEveryGridBrand(DeviceType type)
        {
            var brands = new SignalLibrary().GetBrands(type);

            Assert.All(brands, b => Assert.Equal(type, b.DeviceType));
            // Every brand name must be all upper case, so grid names match with ordinal equality.
            Assert.All(brands, b => Assert.Equal(b.Name.ToUpper(), b.Name));
            // Each grid brand must appear exactly once for the type: a missing brand and a
            // duplicate both fail.
            Assert.All(GridBrands, name => Assert.Single(brands, b => b.Name == name));
            Assert.Contains(brands, b => b.RemoteControlIndexes.Count > 5);
        }

        [Fact]
        public void TypesWithoutLibraryGroupHaveNoBrands()
        {
            // CableBox and Unsupported are expected to give an empty result rather than fail.
            Assert.Empty(new SignalLibrary().GetBrands(DeviceType.CableBox));
            Assert.Empty(new SignalLibrary().GetBrands(DeviceType.Unsupported));
        }

        /// <summary>
        /// Index 0 is expected both for a button with no library command (Generic1 on a TV) and for
        /// a device type with no table (CableBox).
        /// </summary>
        [Theory]
        [InlineData(DeviceType.TV, PadButton.Power, 2)]
        [InlineData(DeviceType.Audio, PadButton.Volup, 12)]
        [InlineData(DeviceType.Dvd, PadButton.Play, 21)]
        [InlineData(DeviceType.TV, PadButton.Key1, 24)]
        [InlineData(DeviceType.Dvd, PadButton.Enter, 33)]
        [InlineData(DeviceType.TV, PadButton.Generic1, 0)]
        [InlineData(DeviceType.CableBox, PadButton.Power, 0)]
        public void ButtonMapperGivesTheCommandIndexOfTheDeviceTypesTable(DeviceType type, PadButton id, int index)
        {
            Assert.Equal(index, new ButtonMapper().GetIndex(type, new ButtonId(id)));
        }
    }
}
