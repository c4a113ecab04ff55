namespace Torritix.Clarity.Controls
{
    public enum TorritixButtonSize
    {
        Normal
    }
}
