using System.Windows;
using System.Windows.Controls;

namespace Torritix.Clarity.Controls
{
  /// <summary>
  /// ListBox that adds a ListBoxType property, defaulting to Standard; changing it triggers a
  /// re-render because the property is registered with AffectsRender.
  /// </summary>
  public class Torritix_ListBox : ListBox
  {
    /// <summary>
    /// Identifies the ListBoxType dependency property.
    /// </summary>
    public static readonly DependencyProperty ListBoxTypeProperty = DependencyProperty.Register("ListBoxType", typeof(TorritixListBoxType), typeof(Torritix_ListBox), new FrameworkPropertyMetadata(TorritixListBoxType.Standard, FrameworkPropertyMetadataOptions.AffectsRender));

    /// <summary>
    /// Gets or sets the type of list box.
    /// </summary>
    /// <value>
    /// The type of the list box.
    /// </value>
    public TorritixListBoxType ListBoxType
    {
      get
      {
        return (TorritixListBoxType)this.GetValue(ListBoxTypeProperty);
      }
      set
      {
        // XAML and bindings call SetValue directly and skip this setter, so logic added here would
        // not always run.
        this.SetValue(ListBoxTypeProperty, value);
      }
    }
  }
}
