namespace Torritix.Clarity.Controls
{
    public enum TorritixSeparatorType
    {
        Light,
        ExtraLight,
        Dark
    }
}
