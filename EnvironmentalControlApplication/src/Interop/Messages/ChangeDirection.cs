/*
 * Direction of a device change: back to the previous one or on to the next.
 */
namespace EnvironmentalControlApplication.Interop.Messages
{
    public enum ChangeDirection
    {
        Previous,
        Next
    }
}
