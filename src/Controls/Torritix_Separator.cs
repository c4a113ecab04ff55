/*
 * A separator whose look is picked from application styles according to SeparatorType. Changes to
 * SeparatorType and to Orientation both run the same callback, which replaces the control's Style
 * with the matching resource. The static constructor makes WPF look up a theme style for this
 * class as the starting default.
 */
using System.Windows;
using System.Windows.Controls;

namespace Torritix.Clarity.Controls
{
    public class Torritix_Separator : Separator
    {
        //Property
        public static readonly DependencyProperty SeparatorTypeProperty =
            DependencyProperty.Register("SeparatorType", typeof(TorritixSeparatorType), typeof(Torritix_Separator), new FrameworkPropertyMetadata(TorritixSeparatorType.Light, FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(SeparatorTypeChanged)));
        public TorritixSeparatorType SeparatorType
        {
            get { return (TorritixSeparatorType)GetValue(SeparatorTypeProperty); }
            set { SetValue(SeparatorTypeProperty, value); }
        }

        /// <summary>
        /// Shares the SeparatorType callback, so changing the orientation re-applies the style
        /// chosen by SeparatorType. The lookup itself does not consider orientation.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register("Orientation", typeof(Orientation), typeof(Torritix_Separator), new FrameworkPropertyMetadata(Orientation.Horizontal, FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(SeparatorTypeChanged)));
        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        /// <summary>
        /// This runs only when a value changes, so a separator left at its defaults keeps the style
        /// found through the default style key.
        /// </summary>
        private static void SeparatorTypeChanged(DependencyObject instance, DependencyPropertyChangedEventArgs args)
        {
            Torritix_Separator separator = (Torritix_Separator)instance;
            if (separator != null)
            {
                // ExtraLight maps to "SeparatorExtraLight" and Dark to "SeparatorOnDark". Light
                // and any other value map to "SeparatorOnLight". A missing resource gives a null
                // Style.
                switch (separator.SeparatorType)
                {
                    case TorritixSeparatorType.ExtraLight:
                        separator.Style = Application.Current.TryFindResource("SeparatorExtraLight") as Style;
                        break;
                    case TorritixSeparatorType.Dark:
                        separator.Style = Application.Current.TryFindResource("SeparatorOnDark") as Style;
                        break;
                    default:
                        separator.Style = Application.Current.TryFindResource("SeparatorOnLight") as Style;
                        break;
                }
            }
        }


        static Torritix_Separator()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Torritix_Separator), new FrameworkPropertyMetadata(typeof(Torritix_Separator)));
        }
    }
}
