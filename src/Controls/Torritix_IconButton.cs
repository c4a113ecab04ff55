/*
 * Defines an icon button derived from ExtendedHitAreaButton that exposes properties for its
 * template: a Geometry icon with width, height and Stretch mode, a color choice, and hit-area
 * width and height. Apart from plain stored values it keeps one derived internal flag. Whenever
 * the normal, hover or press state brush changes, StateBrush_Changed sets UseLegacyControlTemplate
 * to true only if all three brushes are set, for the style to read. The disable brush plays no
 * part in that test.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace Torritix.Clarity.Controls
{
    public class Torritix_IconButton : ExtendedHitAreaButton
    {
        #region Dependency Properties

        /// <summary>
        /// A separate registration from the text button's ButtonColor, though it has the same name
        /// and Blue default; setting one never changes the other.
        /// </summary>
        public static readonly DependencyProperty ButtonColorProperty =
          DependencyProperty.Register(
            "ButtonColor",
            typeof(TorritixButtonColor),
            typeof(Torritix_IconButton),
            new PropertyMetadata(TorritixButtonColor.Blue));

        /// <summary>
        /// Null by default. The property is flagged for measure, arrange and render because a new
        /// geometry can change both the desired size and the drawing.
        /// </summary>
        public static readonly DependencyProperty IconProperty =
          DependencyProperty.Register(
            "Icon",
            typeof(Geometry),
            typeof(Torritix_IconButton),
            new FrameworkPropertyMetadata(
              (Geometry)null,
              FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// IconHeight and IconWidth both default to 0, and a new value triggers a measure pass. The
        /// LengthConverter on the wrappers lets XAML give units, so "0.25in" becomes 24
        /// device-independent pixels at 96 per inch.
        /// </summary>
        public static readonly DependencyProperty IconHeightProperty =
          DependencyProperty.Register(
            "IconHeight",
            typeof(double),
            typeof(Torritix_IconButton),
            new FrameworkPropertyMetadata(0D, FrameworkPropertyMetadataOptions.AffectsMeasure));

        public static readonly DependencyProperty IconWidthProperty =
          DependencyProperty.Register(
            "IconWidth",
            typeof(double),
            typeof(Torritix_IconButton),
            new FrameworkPropertyMetadata(0D, FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Defaults to Uniform, which scales while keeping the aspect ratio; the property is
        /// render-only, so a change redraws without a layout pass.
        /// </summary>
        public static readonly DependencyProperty StretchProperty =
          DependencyProperty.Register(
            "Stretch",
            typeof(Stretch),
            typeof(Torritix_IconButton),
            new FrameworkPropertyMetadata(Stretch.Uniform, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// The normal, hover and press brushes share StateBrush_Changed, which works out
        /// UseLegacyControlTemplate again from all three whenever any one of them changes.
        /// </summary>
        [Obsolete("2018: Button State Brushes are no longer in use and will be removed in the future.")]
        public static readonly DependencyProperty NormalStateBrushProperty =
          DependencyProperty.Register(
            "NormalStateBrush",
            typeof(Brush),
            typeof(Torritix_IconButton),
            new FrameworkPropertyMetadata((Brush)null, FrameworkPropertyMetadataOptions.AffectsRender, StateBrush_Changed));

        [Obsolete("2018: Button State Brushes are no longer in use and will be removed in the future.")]
        public static readonly DependencyProperty HoverStateBrushProperty =
          DependencyProperty.Register(
            "HoverStateBrush",
            typeof(Brush),
            typeof(Torritix_IconButton),
            new FrameworkPropertyMetadata((Brush)null, FrameworkPropertyMetadataOptions.AffectsRender, StateBrush_Changed));

        [Obsolete("2018: Button State Brushes are no longer in use and will be removed in the future.")]
        public static readonly DependencyProperty PressStateBrushProperty =
          DependencyProperty.Register(
            "PressStateBrush",
            typeof(Brush),
            typeof(Torritix_IconButton),
            new FrameworkPropertyMetadata((Brush)null, FrameworkPropertyMetadataOptions.AffectsRender, StateBrush_Changed));

        /// <summary>
        /// Unlike the other three state brushes this one has no change callback, so setting it
        /// never changes UseLegacyControlTemplate.
        /// </summary>
        [Obsolete("2018: Button State Brushes are no longer in use and will be removed in the future.")]
        public static readonly DependencyProperty DisableStateBrushProperty =
          DependencyProperty.Register(
            "DisableStateBrush",
            typeof(Brush),
            typeof(Torritix_IconButton),
            new FrameworkPropertyMetadata((Brush)null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Internal, so only code in this assembly can reference the field or wrapper. It defaults
        /// to false, the value StateBrush_Changed computes whenever any of the three brushes is
        /// null.
        /// </summary>
        internal static readonly DependencyProperty UseLegacyControlTemplateProperty =
            DependencyProperty.Register(
                "UseLegacyControlTemplate",
                typeof(bool),
                typeof(Torritix_IconButton),
                new PropertyMetadata(false));

        /// <summary>
        /// Hit-area height and width default to 0 and trigger a measure pass when changed; like the
        /// icon size, their wrappers accept unit strings in XAML through LengthConverter.
        /// </summary>
        public static readonly DependencyProperty HitAreaHeightProperty =
            DependencyProperty.Register(
                "HitAreaHeight",
                typeof(double),
                typeof(Torritix_IconButton),
                new FrameworkPropertyMetadata(0D, FrameworkPropertyMetadataOptions.AffectsMeasure));

        public static readonly DependencyProperty HitAreaWidthProperty =
            DependencyProperty.Register(
                "HitAreaWidth",
                typeof(double),
                typeof(Torritix_IconButton),
                new FrameworkPropertyMetadata(0D, FrameworkPropertyMetadataOptions.AffectsMeasure));

        #endregion

        #region Public Properties

        public TorritixButtonColor ButtonColor
        {
            get { return (TorritixButtonColor)GetValue(ButtonColorProperty); }
            set { SetValue(ButtonColorProperty, value); }
        }

        public Geometry Icon
        {
            get { return (Geometry)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        [TypeConverter(typeof(LengthConverter))]
        public double IconHeight
        {
            get { return (double)GetValue(IconHeightProperty); }
            set { SetValue(IconHeightProperty, value); }
        }

        [TypeConverter(typeof(LengthConverter))]
        public double IconWidth
        {
            get { return (double)GetValue(IconWidthProperty); }
            set { SetValue(IconWidthProperty, value); }
        }

        public Stretch Stretch
        {
            get { return (Stretch)GetValue(StretchProperty); }
            set { SetValue(StretchProperty, value); }
        }

        [Obsolete("2018: Button State Brushes are no longer in use and will be removed in the future.")]
        public Brush NormalStateBrush
        {
            get { return (Brush)GetValue(NormalStateBrushProperty); }
            set { SetValue(NormalStateBrushProperty, value); }
        }

        [Obsolete("2018: Button State Brushes are no longer in use and will be removed in the future.")]
        public Brush HoverStateBrush
        {
            get { return (Brush)GetValue(HoverStateBrushProperty); }
            set { SetValue(HoverStateBrushProperty, value); }
        }

        [Obsolete("2018: Button State Brushes are no longer in use and will be removed in the future.")]
        public Brush PressStateBrush
        {
            get { return (Brush)GetValue(PressStateBrushProperty); }
            set { SetValue(PressStateBrushProperty, value); }
        }

        [Obsolete("2018: Button State Brushes are no longer in use and will be removed in the future.")]
        public Brush DisableStateBrush
        {
            get { return (Brush)GetValue(DisableStateBrushProperty); }
            set { SetValue(DisableStateBrushProperty, value); }
        }

        /// <summary>
        /// Recomputes the flag from the current values of all three brushes, not only the one that
        /// changed. Example: setting Normal and then Hover leaves it false, setting Press turns it
        /// true, and clearing Hover back to null turns it false again.
        /// </summary>
        private static void StateBrush_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Torritix_IconButton obj = d as Torritix_IconButton;
            if (obj != null)
            {
                if (obj.NormalStateBrush != null && obj.HoverStateBrush != null && obj.PressStateBrush != null)
                {
                    obj.UseLegacyControlTemplate = true;
                }
                else
                {
                    obj.UseLegacyControlTemplate = false;
                }
            }
        }

        internal bool UseLegacyControlTemplate
        {
            get { return (bool)GetValue(UseLegacyControlTemplateProperty); }
            set { SetValue(UseLegacyControlTemplateProperty, value); }
        }

        [TypeConverter(typeof(LengthConverter))]
        public double HitAreaHeight
        {
            get { return (double)GetValue(HitAreaHeightProperty); }
            set { SetValue(HitAreaHeightProperty, value); }
        }

        [TypeConverter(typeof(LengthConverter))]
        public double HitAreaWidth
        {
            get { return (double)GetValue(HitAreaWidthProperty); }
            set { SetValue(HitAreaWidthProperty, value); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Makes WPF look up the implicit style for this type instead of the style for the base
        /// button type.
        /// </summary>
        static Torritix_IconButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
              typeof(Torritix_IconButton),
              new FrameworkPropertyMetadata(typeof(Torritix_IconButton)));
        }

        #endregion
    }
}
