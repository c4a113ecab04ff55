/*
 * Draws a tooltip whose body carries a small pointer, or "tail", aimed at the element it
 * describes. OnApplyTemplate looks up the body and four tail parts from the template, and OnOpened
 * uses them each time the popup opens. OnOpened works out where the placement target's origin
 * falls relative to the tooltip, shows only the tail on the side facing the target, slides that
 * tail along its edge, and shifts the popup by half the gap between its own size and the body's
 * size. OnClosed clears those offsets so each opening starts again from zero.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Torritix.Clarity.Controls
{
    [TemplatePart(Name = "PART_Top_Tail", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_Bottom_Tail", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_Left_Tail", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_Right_Tail", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_Body", Type = typeof(FrameworkElement))]
    public class Torritix_ToolTip : ToolTip
    {
        #region fields

        /// <summary>
        /// The four tails are used only as a set: OnOpened skips all tail work and offset changes
        /// unless every one of them was found in the template.
        /// </summary>
        private FrameworkElement _topTail;
        private FrameworkElement _bottomTail;
        private FrameworkElement _leftTail;
        private FrameworkElement _rightTail;
        /// <summary>
        /// If the body part is missing, OnOpened changes nothing, because every clamp and offset is
        /// measured against the body's actual size.
        /// </summary>
        private FrameworkElement _body;

        public static readonly DependencyProperty ToolTipTypeProperty = DependencyProperty.Register(
            "ToolTipType",
            typeof(TorritixToolTipType),
            typeof(Torritix_ToolTip),
            new FrameworkPropertyMetadata(TorritixToolTipType.Standard));

        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
            "Title",
            typeof(String),
            typeof(Torritix_ToolTip),
            new FrameworkPropertyMetadata(""));

        public static readonly DependencyProperty TitleBrushProperty = DependencyProperty.Register(
            "TitleBrush",
            typeof(Brush),
            typeof(Torritix_ToolTip),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        #endregion

        #region ctor

        /// <summary>
        /// Points the default style key at this type so the control picks up its own theme style
        /// rather than the plain ToolTip one.
        /// </summary>
        static Torritix_ToolTip()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(Torritix_ToolTip), new FrameworkPropertyMetadata(typeof(Torritix_ToolTip)));
        }

        #endregion

        #region properties

        public TorritixToolTipType ToolTipType
        {
            get { return (TorritixToolTipType)GetValue(ToolTipTypeProperty); }
            set { SetValue(ToolTipTypeProperty, value); }
        }

        public String Title
        {
            get { return (String)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public Brush TitleBrush
        {
            get { return (Brush)GetValue(TitleBrushProperty); }
            set { SetValue(TitleBrushProperty, value); }
        }

        #endregion

        #region methods

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The "as" cast leaves a field null when the part is missing or is not a
            // FrameworkElement, and OnOpened checks these fields for null before using them.
            _body = this.Template.FindName("PART_Body", this) as FrameworkElement;

            _topTail = this.Template.FindName("PART_Top_Tail", this) as FrameworkElement;
            _bottomTail = this.Template.FindName("PART_Bottom_Tail", this) as FrameworkElement;

            _leftTail = this.Template.FindName("PART_Left_Tail", this) as FrameworkElement;
            _rightTail = this.Template.FindName("PART_Right_Tail", this) as FrameworkElement;
        }

        /// <summary>
        /// A shared (0,0) point, so each opening measures the target's top-left corner without
        /// building a new Point.
        /// </summary>
        private static readonly Point __origin = new Point(0, 0);

        /// <summary>
        /// Runs after the popup is placed, so ActualWidth, ActualHeight and the template parts are
        /// already measured. Left and Right placements pick a side tail and set VerticalOffset.
        /// Every other placement picks the top or bottom tail and sets HorizontalOffset.
        /// </summary>
        protected override void OnOpened(RoutedEventArgs e)
        {
            base.OnOpened(e);

            if (this.PlacementTarget != null && _body != null)
            {
                // Gives the target's top-left corner in tooltip coordinates. A negative X means
                // the target starts left of the tooltip, and a negative Y means it starts above
                // it.
                Point pt = this.PlacementTarget.TranslatePoint(__origin, this);

                // Half the space between the popup and its body, for example (220 - 200) / 2 = 10.
                // It is applied as a positive or negative offset below.
                double horizontalOffset = ((this.ActualWidth - _body.ActualWidth) / 2);
                double verticalOffset = ((this.ActualHeight - _body.ActualHeight) / 2);

                // For Left or Right placement with a missing tail, control falls through to the
                // next block, but that block needs the same four tails, so nothing is changed.
                if (Placement == PlacementMode.Left || Placement == PlacementMode.Right)
                {
                    if (_leftTail != null && _rightTail != null && _topTail != null && _bottomTail != null)
                    {
                        // The target begins left of the tooltip, so the tooltip sits to its right,
                        // and the left tail is the one that faces it.
                        if (pt.X < 0)
                        {
                            _topTail.Visibility = _bottomTail.Visibility = _rightTail.Visibility = Visibility.Hidden;
                            _leftTail.Visibility = Visibility.Visible;

                            // Lines the tail up with the target's top, kept inside the body. With
                            // a body height of 100 and a tail height of 10, pt.Y = 95 gives 90,
                            // and pt.Y = -20 gives -20, which the next check raises to 0.
                            double top = pt.Y + _leftTail.ActualHeight > _body.ActualHeight ? _body.ActualHeight - _leftTail.ActualHeight : pt.Y;
                            if (top < 0.0)
                                top = 0;

                            _leftTail.RenderTransform = new TranslateTransform(0, top);
                        }
                        else
                        {
                            _topTail.Visibility = _bottomTail.Visibility = _leftTail.Visibility = Visibility.Hidden;
                            _rightTail.Visibility = Visibility.Visible;

                            double top = pt.Y + _rightTail.ActualHeight > _body.ActualHeight ? _body.ActualHeight - _rightTail.ActualHeight : pt.Y;
                            if (top < 0)
                                top = 0;

                            _rightTail.RenderTransform = new TranslateTransform(0, top);
                        }

                        // Shifts the popup by half the height gap, down when the target's top is
                        // below the tooltip's top and up otherwise.
                        if (pt.Y > 0)
                            this.VerticalOffset = verticalOffset;

                        else
                            this.VerticalOffset = 0 - verticalOffset;

                        // Returns early so the top/bottom tail logic below does not undo the side
                        // tail just chosen.
                        return;
                    }
                }

                // Reached for every placement other than Left and Right. It applies the same
                // scheme on the other axis.
                if (_topTail != null && _bottomTail != null && _leftTail != null && _rightTail != null)
                {
                    // The target starts above the tooltip, so the tooltip is below it and the top
                    // tail points up at it.
                    if (pt.Y < 0)
                    {
                        _bottomTail.Visibility = _leftTail.Visibility = _rightTail.Visibility = Visibility.Hidden;
                        _topTail.Visibility = Visibility.Visible;

                        // Same clamp as the side tails, but along the width. With a body width of
                        // 200 and a tail width of 16, pt.X = 190 gives 184, and a negative X gives
                        // 0.
                        double left = pt.X + _topTail.ActualWidth > _body.ActualWidth ? _body.ActualWidth - _topTail.ActualWidth : pt.X;
                        if (left < 0)
                            left = 0;

                        _topTail.RenderTransform = new TranslateTransform(left, 0);
                    }
                    else
                    {
                        _topTail.Visibility = _leftTail.Visibility = _rightTail.Visibility = Visibility.Hidden;
                        _bottomTail.Visibility = Visibility.Visible;

                        double left = pt.X + _bottomTail.ActualWidth > _body.ActualWidth ? _body.ActualWidth - _bottomTail.ActualWidth : pt.X;
                        if (left < 0)
                            left = 0;

                        _bottomTail.RenderTransform = new TranslateTransform(left, 0);
                    }

                    // A positive X means the target starts right of the tooltip's left edge, so
                    // the popup is shifted right by half the width gap. Otherwise it is shifted
                    // left.
                    if (pt.X > 0)
                        this.HorizontalOffset = horizontalOffset;
                    else
                        this.HorizontalOffset = 0 - horizontalOffset;
                }
            }
        }

        /// <summary>
        /// Resets both offsets so the shift from this opening is not carried into the placement of
        /// the next one.
        /// </summary>
        protected override void OnClosed(RoutedEventArgs e)
        {
            base.OnClosed(e);
            this.HorizontalOffset = 0;
            this.VerticalOffset = 0;
        }
        #endregion
    }
}
