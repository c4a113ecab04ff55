/*
 * Defines a WPF button that takes its look from a style keyed to its own type and adds dependency
 * properties for that style's template to read: a glyph geometry and its position, a corner
 * radius, and type, size and color choices. The glyph is the only property with logic. Its change
 * callback keeps HasGlyph equal to whether a glyph is set, so a template can trigger on a bool
 * instead of testing for null. The other properties only store values, and those registered with
 * layout or render flags make WPF re-measure, re-arrange or redraw the control when they change.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Torritix.Clarity.Controls
{
    /// <summary>
    /// Derives from the stock Button, so clicking, commands and focus behavior come from the base
    /// class; this class only adds properties for the template.
    /// </summary>
    public class Torritix_Button : Button
    {
        #region Dependency Properties

        /// <summary>
        /// The glyph is a vector Geometry, and null, the default, means no glyph. The property
        /// affects measure and arrange, so setting or clearing it makes WPF lay the button out
        /// again, and GlyphChanged then updates HasGlyph.
        /// </summary>
        public static readonly DependencyProperty GlyphProperty =
          DependencyProperty.Register(
            "Glyph",
            typeof(Geometry),
            typeof(Torritix_Button),
            new FrameworkPropertyMetadata(
              (Geometry)null,
              FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender,
              new PropertyChangedCallback(GlyphChanged)));

        /// <summary>
        /// Defaults to false to match Glyph's null default. The change callback runs only when
        /// Glyph actually changes, so this default is what a button that never gets a glyph keeps.
        /// </summary>
        public static readonly DependencyProperty HasGlyphProperty =
          DependencyProperty.Register(
            "HasGlyph",
            typeof(bool),
            typeof(Torritix_Button),
            new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Defaults to Front and is flagged only for render, so a change redraws the control
        /// without a layout pass.
        /// </summary>
        public static readonly DependencyProperty GlyphPositionProperty =
          DependencyProperty.Register(
            "GlyphPosition",
            typeof(GlyphPositionType),
            typeof(Torritix_Button),
            new FrameworkPropertyMetadata(GlyphPositionType.Front, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Each state brush is registered with a null default and AffectsRender, so a change
        /// redraws the control; the Obsolete attribute on the wrappers below makes the compiler
        /// warn at each use in code.
        /// </summary>
        public static readonly DependencyProperty HoverForegroundProperty =
          DependencyProperty.Register(
            "HoverForeground",
            typeof(Brush),
            typeof(Torritix_Button),
            new FrameworkPropertyMetadata((Brush)null, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty HoverBackgroundProperty =
          DependencyProperty.Register(
            "HoverBackground",
            typeof(Brush),
            typeof(Torritix_Button),
            new FrameworkPropertyMetadata((Brush)null, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty PressForegroundProperty =
          DependencyProperty.Register(
            "PressForeground",
            typeof(Brush),
            typeof(Torritix_Button),
            new FrameworkPropertyMetadata((Brush)null, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty PressBackgroundProperty =
          DependencyProperty.Register(
            "PressBackground",
            typeof(Brush),
            typeof(Torritix_Button),
            new FrameworkPropertyMetadata((Brush)null, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty DisableForegroundProperty =
          DependencyProperty.Register(
            "DisableForeground",
            typeof(Brush),
            typeof(Torritix_Button),
            new FrameworkPropertyMetadata((Brush)null, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty DisableBackgroundProperty =
          DependencyProperty.Register(
            "DisableBackground",
            typeof(Brush),
            typeof(Torritix_Button),
            new FrameworkPropertyMetadata((Brush)null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Plain PropertyMetadata with a radius of 2 on all four corners and no layout or render
        /// flags, so the value reaches the visuals only through template elements bound to it.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
          DependencyProperty.Register(
            "CornerRadius",
            typeof(CornerRadius),
            typeof(Torritix_Button),
            new PropertyMetadata(new CornerRadius(2)));

        /// <summary>
        /// Defaults to Solid. Like ButtonSize and ButtonColor below it has no flags or callback, so
        /// a choice takes effect only through style triggers or template bindings that read it.
        /// </summary>
        public static readonly DependencyProperty ButtonTypeProperty =
          DependencyProperty.Register(
            "ButtonType",
            typeof(TorritixButtonType),
            typeof(Torritix_Button),
            new FrameworkPropertyMetadata(TorritixButtonType.Solid));

        public static readonly DependencyProperty ButtonSizeProperty =
          DependencyProperty.Register(
            "ButtonSize",
            typeof(TorritixButtonSize),
            typeof(Torritix_Button),
            new PropertyMetadata(TorritixButtonSize.Normal));

        public static readonly DependencyProperty ButtonColorProperty =
          DependencyProperty.Register(
            "ButtonColor",
            typeof(TorritixButtonColor),
            typeof(Torritix_Button),
            new PropertyMetadata(TorritixButtonColor.Blue));

        #endregion

        #region Public Properties

        public Geometry Glyph
        {
            get { return (Geometry)GetValue(GlyphProperty); }
            set { SetValue(GlyphProperty, value); }
        }

        /// <summary>
        /// Static callback shared by all instances; the instance arrives as a DependencyObject and
        /// is cast back. Example: setting Glyph to a geometry sets HasGlyph to true, and setting it
        /// to null, or clearing the local value so it falls back to null, sets it to false again.
        /// </summary>
        static void GlyphChanged(DependencyObject instance, DependencyPropertyChangedEventArgs args)
        {
            Torritix_Button button = instance as Torritix_Button;
            if (button != null)
            {
                button.HasGlyph = button.Glyph != null;
            }
        }

        /// <summary>
        /// The setter is private, so through this wrapper only GlyphChanged writes the flag;
        /// templates and bindings use the getter.
        /// </summary>
        public bool HasGlyph
        {
            get { return (bool)GetValue(HasGlyphProperty); }
            private set { SetValue(HasGlyphProperty, value); }
        }

        public GlyphPositionType GlyphPosition
        {
            get { return (GlyphPositionType)GetValue(GlyphPositionProperty); }
            set { SetValue(GlyphPositionProperty, value); }
        }

        [Obsolete("2018: Button State Brushes are no longer in use and will be removed in the future.")]
        public Brush HoverForeground
        {
            get { return (Brush)GetValue(HoverForegroundProperty); }
            set { SetValue(HoverForegroundProperty, value); }
        }

        [Obsolete("2018: Button State Brushes are no longer in use and will be removed in the future.")]
        public Brush HoverBackground
        {
            get { return (Brush)GetValue(HoverBackgroundProperty); }
            set { SetValue(HoverBackgroundProperty, value); }
        }

        [Obsolete("2018: Button State Brushes are no longer in use and will be removed in the future.")]
        public Brush PressForeground
        {
            get { return (Brush)GetValue(PressForegroundProperty); }
            set { SetValue(PressForegroundProperty, value); }
        }

        [Obsolete("2018: Button State Brushes are no longer in use and will be removed in the future.")]
        public Brush PressBackground
        {
            get { return (Brush)GetValue(PressBackgroundProperty); }
            set { SetValue(PressBackgroundProperty, value); }
        }

        [Obsolete("2018: Button State Brushes are no longer in use and will be removed in the future.")]
        public Brush DisableForeground
        {
            get { return (Brush)GetValue(DisableForegroundProperty); }
            set { SetValue(DisableForegroundProperty, value); }
        }

        [Obsolete("2018: Button State Brushes are no longer in use and will be removed in the future.")]
        public Brush DisableBackground
        {
            get { return (Brush)GetValue(DisableBackgroundProperty); }
            set { SetValue(DisableBackgroundProperty, value); }
        }

        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        public TorritixButtonType ButtonType
        {
            get { return (TorritixButtonType)GetValue(ButtonTypeProperty); }
            set { SetValue(ButtonTypeProperty, value); }
        }

        public TorritixButtonSize ButtonSize
        {
            get { return (TorritixButtonSize)GetValue(ButtonSizeProperty); }
            set { SetValue(ButtonSizeProperty, value); }
        }

        public TorritixButtonColor ButtonColor
        {
            get { return (TorritixButtonColor)GetValue(ButtonColorProperty); }
            set { SetValue(ButtonColorProperty, value); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Overriding the default style key makes WPF look up the implicit theme style for this
        /// type instead of the base Button style; without it the control looks like a plain Button
        /// unless a style is set explicitly.
        /// </summary>
        static Torritix_Button()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
              typeof(Torritix_Button),
              new FrameworkPropertyMetadata(typeof(Torritix_Button)));
        }

        #endregion
    }
}
