using System.Windows.Controls;

namespace Torritix.Clarity.Controls
{
    /// <summary>
    /// Base of the icon buttons: a button whose clickable area may be larger than what it draws.
    /// The derived buttons hold HitAreaWidth and HitAreaHeight; their templates give the area.
    /// </summary>
    public class ExtendedHitAreaButton : Button
    {
    }
}
