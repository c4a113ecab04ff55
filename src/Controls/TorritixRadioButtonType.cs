namespace Torritix.Clarity.Controls
{
    public enum TorritixRadioButtonType
    {
        Standard
    }
}
