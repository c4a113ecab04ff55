using System.Windows.Controls;

namespace Torritix.Clarity.Controls
{
    /// <summary>
    /// A button of the window header (help, settings, minimize, maximize, restore, close), styled by the header's WindowHeaderButtonStyle
    /// </summary>
    public class Torritix_WindowHeaderButton : Button
    {
    }
}
