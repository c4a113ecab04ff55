namespace Torritix.Clarity.Controls
{
    public enum TorritixButtonColor
    {
        Blue
    }
}
