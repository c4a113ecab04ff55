using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation.Peers;

namespace Torritix.Clarity.Controls
{
    /// <summary>
    /// Automation peer that hands UI automation the element's children less those that are off screen
    /// </summary>
    public class NoOffscreenChildrenAutomationPeer : FrameworkElementAutomationPeer
    {
	public NoOffscreenChildrenAutomationPeer(FrameworkElement owner)
	    : base(owner)
	{
	}

	protected override List<AutomationPeer> GetChildrenCore()
	{
	    List<AutomationPeer> children = base.GetChildrenCore();
	    if (children != null)
	    {
		children.RemoveAll(child => child.IsOffscreen());
	    }
	    return children;
	}
    }
}
