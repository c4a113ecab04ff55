/*
 * A standard slider with a stored SliderType value for styles to key on. The static constructor
 * makes WPF look up a theme style for this class instead of the base Slider.
 */
using System.Windows;
using System.Windows.Controls;

namespace Torritix.Clarity.Controls
{
    public class Torritix_Slider : Slider
    {
        // SliderType
        public static readonly DependencyProperty SliderTypeProperty =
            DependencyProperty.Register("SliderType", typeof(TorritixSliderType), typeof(Torritix_Slider), new FrameworkPropertyMetadata(TorritixSliderType.Standard));
        public TorritixSliderType SliderType
        {
            get { return (TorritixSliderType)GetValue(SliderTypeProperty); }
            set { SetValue(SliderTypeProperty, value); }
        }

        static Torritix_Slider()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(Torritix_Slider), new FrameworkPropertyMetadata(typeof(Torritix_Slider)));
        }
    }
}
