namespace EnvironmentalControlApplication.Interop
{
    /// <summary>
    /// Offsets passed as nIndex to <see cref="NativeMethods.GetWindowLong"/>.
    /// </summary>
    public enum GWLParameter
    {
        GWL_STYLE = -16
    }
}
