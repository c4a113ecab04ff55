namespace Torritix.Clarity.Controls
{
    public enum TorritixToolTipType
    {
        Standard
    }
}
