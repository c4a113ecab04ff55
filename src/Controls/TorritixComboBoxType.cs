namespace Torritix.Clarity.Controls
{
    public enum TorritixComboBoxType
    {
        Standard
    }
}
