namespace Torritix.Clarity.Controls
{
    public enum TorritixCheckBoxType
    {
        Standard,
        PillSwitchLarge,
        PillSwitchExtraLarge
    }
}
