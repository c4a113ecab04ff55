namespace Torritix.Clarity.Controls
{
    public enum TorritixScrollBarType
    {
        Light
    }
}
