/*
 * Defines an Expander that uses its own theme style and adds dependency properties for the
 * template: horizontal and vertical header alignment, and a margin and type for a separator. All
 * four are flagged AffectsArrange, so changing one makes WPF re-arrange the control. None sets
 * AffectsMeasure, so a change alone triggers no new measure pass.
 */
using System.Windows;
using System.Windows.Controls;

namespace Torritix.Clarity.Controls
{
    public class Torritix_Expander : Expander
    {
        #region Dependency Properties

        /// <summary>
        /// Both header alignments default to Stretch, so a template that binds to them lets the
        /// header fill its slot unless told otherwise.
        /// </summary>
        public static readonly DependencyProperty HorizontalHeaderAlignmentProperty =
            DependencyProperty.Register(
                "HorizontalHeaderAlignment",
                typeof(HorizontalAlignment),
                typeof(Torritix_Expander),
                new FrameworkPropertyMetadata(
                    HorizontalAlignment.Stretch,
                    FrameworkPropertyMetadataOptions.AffectsArrange));

        public static readonly DependencyProperty VerticalHeaderAlignmentProperty =
            DependencyProperty.Register(
                "VerticalHeaderAlignment",
                typeof(VerticalAlignment),
                typeof(Torritix_Expander),
                new FrameworkPropertyMetadata(
                    VerticalAlignment.Stretch,
                    FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Defaults to zero on every side; Thickness is a struct, so no instance can change another
        /// instance's default through it.
        /// </summary>
        public static readonly DependencyProperty SeparatorMarginProperty =
            DependencyProperty.Register(
                "SeparatorMargin",
                typeof(Thickness),
                typeof(Torritix_Expander),
                new FrameworkPropertyMetadata(
                    new Thickness(0, 0, 0, 0),
                    FrameworkPropertyMetadataOptions.AffectsArrange));

        /// <summary>
        /// Defaults to Light; the control has no logic for it, so its effect comes entirely from
        /// the style and template that read it.
        /// </summary>
        public static readonly DependencyProperty SeparatorTypeProperty =
            DependencyProperty.Register(
                "SeparatorType",
                typeof(TorritixSeparatorType),
                typeof(Torritix_Expander),
                new FrameworkPropertyMetadata(
                    TorritixSeparatorType.Light,
                    FrameworkPropertyMetadataOptions.AffectsArrange));

        #endregion

        #region Public Properties

        public HorizontalAlignment HorizontalHeaderAlignment
        {
            get { return (HorizontalAlignment)GetValue(HorizontalHeaderAlignmentProperty); }
            set { SetValue(HorizontalHeaderAlignmentProperty, value); }
        }

        public VerticalAlignment VerticalHeaderAlignment
        {
            get { return (VerticalAlignment)GetValue(VerticalHeaderAlignmentProperty); }
            set { SetValue(VerticalHeaderAlignmentProperty, value); }
        }

        public Thickness SeparatorMargin
        {
            get { return (Thickness)GetValue(SeparatorMarginProperty); }
            set { SetValue(SeparatorMarginProperty, value); }
        }

        public TorritixSeparatorType SeparatorType
        {
            get { return (TorritixSeparatorType)GetValue(SeparatorTypeProperty); }
            set { SetValue(SeparatorTypeProperty, value); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Makes WPF use the implicit style for this type instead of the stock Expander style,
        /// which does not read these properties.
        /// </summary>
        static Torritix_Expander()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(Torritix_Expander),
                new FrameworkPropertyMetadata(typeof(Torritix_Expander)));
        }

        #endregion
    }
}
