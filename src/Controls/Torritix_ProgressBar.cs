/*
 * A standard WPF progress bar with added properties for bar type, colour and a deprecated
 * animation flag. These properties carry no logic here and are only stored, so any visual effect
 * comes from whatever style targets this type. The static constructor points the default style key
 * at this class, so WPF looks up a theme style for Torritix_ProgressBar rather than the base
 * ProgressBar.
 */
using System;
using System.Windows;

namespace Torritix.Clarity.Controls
{
    public class Torritix_ProgressBar : System.Windows.Controls.ProgressBar
    {
        // ProgressBarType
        public static readonly DependencyProperty ProgressBarTypeProperty =
            DependencyProperty.Register("ProgressBarType", typeof(TorritixProgressBarType), typeof(Torritix_ProgressBar), new FrameworkPropertyMetadata(TorritixProgressBarType.Standard, FrameworkPropertyMetadataOptions.AffectsRender));
        /// <summary>
        /// AffectsRender makes a change trigger a new render pass.
        /// </summary>
        public TorritixProgressBarType ProgressBarType
        {
            get { return (TorritixProgressBarType)GetValue(ProgressBarTypeProperty); }
            set { SetValue(ProgressBarTypeProperty, value); }
        }

        // IsAnimated
        [Obsolete("2018: IsAnimated is deprecated and will be removed in the future. See Clarity progressbar guidence for replacement patterns. (https://www.uikit.example/#/components/progress)")]
        public static readonly DependencyProperty IsAnimatedProperty =
            DependencyProperty.Register("IsAnimated", typeof(bool), typeof(Torritix_ProgressBar), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// The attribute makes any use of this property produce a compiler warning. The value is
        /// stored but nothing in this class reads it.
        /// </summary>
        [Obsolete("2018: IsAnimated is deprecated and will be removed in the future. See Clarity progressbar guidence for replacement patterns. (https://www.uikit.example/#/components/progress)")]
        public bool IsAnimated
        {
            get { return (bool)GetValue(IsAnimatedProperty); }
            set { SetValue(IsAnimatedProperty, value); }
        }

        // ProgressColor
        public static readonly DependencyProperty ProgressColorProperty =
            DependencyProperty.Register("ProgressColor", typeof(TorritixProgressColor), typeof(Torritix_ProgressBar), new PropertyMetadata(TorritixProgressColor.Blue));
        public TorritixProgressColor ProgressColor
        {
            get { return (TorritixProgressColor)GetValue(ProgressColorProperty); }
            set { SetValue(ProgressColorProperty, value); }
        }

        /// <summary>
        /// Without this override the control would take the plain ProgressBar style and ignore its
        /// own template.
        /// </summary>
        static Torritix_ProgressBar()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(Torritix_ProgressBar), new FrameworkPropertyMetadata(typeof(Torritix_ProgressBar)));
        }
    }
}
