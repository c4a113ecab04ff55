namespace Torritix.Clarity.Controls
{
    public enum TorritixProgressBarType
    {
        Standard
    }
}
