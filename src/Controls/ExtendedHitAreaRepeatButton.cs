using System.Windows.Controls.Primitives;

namespace Torritix.Clarity.Controls
{
  /// <summary>
  /// Base of the icon repeat buttons: a repeat button whose clickable area may be larger than what it draws.
  /// The derived buttons hold HitAreaWidth and HitAreaHeight; their templates give the area.
  /// </summary>
  public class ExtendedHitAreaRepeatButton : RepeatButton
  {
  }
}
