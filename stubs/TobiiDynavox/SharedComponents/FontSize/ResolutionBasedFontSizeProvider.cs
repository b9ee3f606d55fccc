// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
namespace TobiiDynavox.SharedComponents.FontSize
{
    /// <summary>Picks font sizes for a screen's resolution; here it only keeps the screen name.</summary>
    public sealed class ResolutionBasedFontSizeProvider
    {
        private static readonly ResolutionBasedFontSizeProvider SingleInstance = new ResolutionBasedFontSizeProvider();

        private ResolutionBasedFontSizeProvider()
        {
        }

        public static ResolutionBasedFontSizeProvider Instance
        {
            get { return SingleInstance; }
        }

        public string ScreenName { get; set; }
    }
}
