/*
 * A scroll viewer marked obsolete, with a ScrollBarType property. Changing that property replaces
 * the control's Style with an application resource looked up by key. The static constructor makes
 * WPF look up a default theme style for this class.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Torritix.Clarity.Controls
{
    [Obsolete("2018: Torritix_ScrollViewer is deprecated and will be removed in the future. Use the standard WPF ScrollViewer control instead.")]
    public class Torritix_ScrollViewer : ScrollViewer
    {
        //Property
        public static readonly DependencyProperty ScrollBarTypeProperty =
            DependencyProperty.Register("ScrollBarType", typeof(TorritixScrollBarType), typeof(Torritix_ScrollViewer), new FrameworkPropertyMetadata(TorritixScrollBarType.Light, FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(ScrollBarTypeChanged)));
        public TorritixScrollBarType ScrollBarType
        {
            get { return (TorritixScrollBarType)GetValue(ScrollBarTypeProperty); }
            set { SetValue(ScrollBarTypeProperty, value); }
        }
        /// <summary>
        /// This runs only when the value actually changes. A viewer left at the default Light value
        /// never gets its Style assigned here and relies on the default style key. If the resource
        /// is missing, the "as" cast gives null and Style is set to null.
        /// </summary>
        private static void ScrollBarTypeChanged(DependencyObject instance, DependencyPropertyChangedEventArgs args)
        {
            // A hard cast, so a wrong type throws InvalidCastException and the null check only
            // catches a null instance.
            Torritix_ScrollViewer scrollViewer = (Torritix_ScrollViewer)instance;
            if (scrollViewer != null)
            {
                if (scrollViewer.ScrollBarType == TorritixScrollBarType.Light)
                    scrollViewer.Style = Application.Current.TryFindResource("LightScrollViewer") as Style;
                else
                    scrollViewer.Style = Application.Current.TryFindResource("LightScrollViewer") as Style;
            }
        }


        static Torritix_ScrollViewer()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Torritix_ScrollViewer), new FrameworkPropertyMetadata(typeof(Torritix_ScrollViewer)));
        }
    }
}
