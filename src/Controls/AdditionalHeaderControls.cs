using System.Windows;
using System.Windows.Controls;

namespace Torritix.Clarity.Controls
{
    /// <summary>
    /// Standard for Clarity Additional Header Controls
    /// </summary>
    public class AdditionalHeaderControls : FreezableCollection<Control>
    {
	public AdditionalHeaderControls()
	{
	}

	/// <summary>
	/// Freezable cloning creates copies through this, so clones keep this derived type.
	/// </summary>
	protected override Freezable CreateInstanceCore()
	{
	    return new AdditionalHeaderControls();
	}
    }
}
