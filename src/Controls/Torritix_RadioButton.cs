/*
 * A standard radio button with a stored RadioButtonType value for styles to key on. The static
 * constructor makes WPF look up a theme style for this class instead of the base RadioButton.
 */
using System.Windows;
using System.Windows.Controls;

namespace Torritix.Clarity.Controls
{
    public class Torritix_RadioButton : RadioButton
    {
        // RadioButtonType
        public static readonly DependencyProperty RadioButtonTypeProperty =
            DependencyProperty.Register("RadioButtonType", typeof(TorritixRadioButtonType), typeof(Torritix_RadioButton), new FrameworkPropertyMetadata(TorritixRadioButtonType.Standard));
        /// <summary>
        /// No code here reads this value, so only styles or triggers give it an effect.
        /// </summary>
        public TorritixRadioButtonType RadioButtonType
        {
            get { return (TorritixRadioButtonType)GetValue(RadioButtonTypeProperty); }
            set { SetValue(RadioButtonTypeProperty, value); }
        }

        static Torritix_RadioButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(Torritix_RadioButton), new FrameworkPropertyMetadata(typeof(Torritix_RadioButton)));
        }
    }
}
