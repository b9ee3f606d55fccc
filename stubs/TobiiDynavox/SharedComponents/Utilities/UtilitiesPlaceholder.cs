// Stand-in for the device maker's eye-tracking and shared-components SDK, which no package registry serves.
namespace TobiiDynavox.SharedComponents.Utilities
{
    /// <summary>Keeps this namespace, which the program imports without using any of its types.</summary>
    public static class UtilitiesPlaceholder
    {
    }
}
