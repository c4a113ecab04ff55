/*
 * A spinner control that reports its state to its template as one of two visual states, "Active"
 * or "Inactive". The state is evaluated when the template is applied and again whenever IsActive
 * changes, so the template's storyboards decide what each state looks like.
 */
using System.Windows;
using System.Windows.Controls;

namespace Torritix.Clarity.Controls
{
    public class Torritix_ProgressRing : Control
    {
        // IsActive
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register("IsActive", typeof(bool), typeof(Torritix_ProgressRing), new PropertyMetadata(false, IsActive_Changed));
        public bool IsActive
        {
            get { return (bool)this.GetValue(IsActiveProperty); }
            set { this.SetValue(IsActiveProperty, value); }
        }
        private static void IsActive_Changed(DependencyObject instance, DependencyPropertyChangedEventArgs args)
        {
            // Skips work when the old and new values compare equal.
            if (args.NewValue.Equals(args.OldValue)) return;

            // The safe cast leaves the callback doing nothing if the instance is not a
            // Torritix_ProgressRing.
            Torritix_ProgressRing progressCtl = instance as Torritix_ProgressRing;

            if (progressCtl != null)
                progressCtl.EvalVisualState();
        }

        // ProgressColor
        public static readonly DependencyProperty ProgressColorProperty =
            DependencyProperty.Register("ProgressColor", typeof(TorritixProgressColor), typeof(Torritix_ProgressRing), new PropertyMetadata(TorritixProgressColor.Blue));
        public TorritixProgressColor ProgressColor
        {
            get { return (TorritixProgressColor)GetValue(ProgressColorProperty); }
            set { SetValue(ProgressColorProperty, value); }
        }

        // INIT EVENTS
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Before a template exists there are no states to go to, so the current IsActive value
            // is applied again here to set the initial state.
            EvalVisualState();
        }

        // INIT STATE
        private void EvalVisualState()
        {
            // Passing true lets the template play any transitions it defines between the two
            // states.
            if (IsActive)
                VisualStateManager.GoToState(this, "Active", true);
            else
                VisualStateManager.GoToState(this, "Inactive", true);
        }
    }
}
