namespace Torritix.Clarity.Controls
{
    public enum TorritixProgressColor
    {
        Blue
    }
}
