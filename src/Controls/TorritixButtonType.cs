namespace Torritix.Clarity.Controls
{
    public enum TorritixButtonType
    {
        Solid
    }
}
