using System.Windows;

namespace Torritix.Clarity.Example
{
    public partial class App : Application
    {
    }
}
