using System.Windows.Input;

namespace Torritix.Clarity.Controls
{
    /// <summary>
    /// The commands of the window header's buttons, handled by Torritix_WindowHeader
    /// </summary>
    public static class WindowCommands
    {
	/// <summary>
	/// Closes the header's window
	/// </summary>
	public static readonly RoutedCommand CloseCommand = new RoutedCommand("Close", typeof(WindowCommands));

	/// <summary>
	/// Minimizes the header's window
	/// </summary>
	public static readonly RoutedCommand MinimizeCommand = new RoutedCommand("Minimize", typeof(WindowCommands));

	/// <summary>
	/// Maximizes or restores the header's window
	/// </summary>
	public static readonly RoutedCommand MaximizeCommand = new RoutedCommand("Maximize", typeof(WindowCommands));
    }
}
