namespace Torritix.Clarity.Controls
{
    public enum TorritixSliderType
    {
        Standard
    }
}
