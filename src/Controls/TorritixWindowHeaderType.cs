namespace Torritix.Clarity.Controls
{
    public enum TorritixWindowHeaderType
    {
	Light,
	Blue
    }
}
