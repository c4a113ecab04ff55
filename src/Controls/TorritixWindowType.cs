namespace Torritix.Clarity.Controls
{
    public enum TorritixWindowType
    {
        Standard,
        Blue
    }
}
