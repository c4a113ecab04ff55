/*
 * Extends Window with a themed style, template-drawn resize edges, fitting to the screen, and
 * modal dialogs that shade their owner. Each visible non-modal window registers a stack of windows
 * under its own GUID in a static dictionary. The first such stack becomes the default. ShowDialog
 * pushes the dialog onto its owner's stack, sets the Win32 owner, shows the owner's shade, and
 * after the modal loop ends it hides the shade and pops the dialog if the dialog is still on top.
 * A window procedure hook limits maximizing to the current monitor's work area and re-maximizes
 * after a display change.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Interop;

namespace Torritix.Clarity.Controls
{
    [TemplatePart(Name = "PART_ContentShade", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_ResizeTopEdge", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_ResizeBottomEdge", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_ResizeLeftEdge", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_ResizeRightEdge", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_ResizeTopLeftCorner", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_ResizeTopRightCorner", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_ResizeBottomLeftCorner", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_ResizeBottomRightCorner", Type = typeof(FrameworkElement))]
    public class Torritix_Window : Window
    {
        #region fields

        /// <summary>
        /// Applies to every instance. It is read only in ShowDialog, when a Win32 owner handle is
        /// available.
        /// </summary>
        public static bool ApplyWin10TabletModeDialogBehaviorFix { get; set; } = true;

        public static readonly DependencyProperty GripBrushProperty =
            DependencyProperty.Register("GripBrush",
            typeof(Brush),
            typeof(Torritix_Window),
            new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty AutoShrinkToDisplaySizeProperty =
            DependencyProperty.Register("AutoShrinkToDisplaySize",
            typeof(bool),
            typeof(Torritix_Window),
            new FrameworkPropertyMetadata(true));

        public static readonly DependencyProperty WindowTypeProperty =
            DependencyProperty.Register("WindowType",
            typeof(TorritixWindowType),
            typeof(Torritix_Window),
            new FrameworkPropertyMetadata(TorritixWindowType.Standard, FrameworkPropertyMetadataOptions.AffectsRender, WindowTypeChanged));

        /// <summary>
        /// Maps each registering window's WindowStackId to the stack shared by that window and the
        /// dialogs opened over it. The bottom entry is the registering window, and the top entry is
        /// the dialog currently shown, if any.
        /// </summary>
        private static Dictionary<string, Stack<Torritix_Window>> __windowStacks = new Dictionary<string, Stack<Torritix_Window>>();
        /// <summary>
        /// The first stack registered while none is set. ShowDialog(string) falls back to it when
        /// given an empty id. Closing the window that owns it sets it back to null.
        /// </summary>
        private static Stack<Torritix_Window> __defaultWindowStack = null;

        #endregion

        #region ctor
        static Torritix_Window()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(Torritix_Window), new FrameworkPropertyMetadata(typeof(Torritix_Window)));
        }
        private IntPtr _hwnd = IntPtr.Zero;

        /// <summary>
        /// Each window gets a fresh GUID as its stack id, so two windows never share a stack key
        /// unless a subclass changes WindowStackId.
        /// </summary>
        public Torritix_Window()
            : base()
        {
            ShowInTaskbar = true;
            WindowStackId = Guid.NewGuid().ToString();
            this.SizeChanged += HandleSizeChanged;

            this.IsClosing = false;
            this.IsModal = false;

            // Sets the light style directly, because WindowType starts at its default Standard and
            // WindowTypeChanged never runs for a default value that has not changed.
            this.Style = Application.Current.TryFindResource("ClarityLightWindow") as Style;

            this.IsVisibleChanged += HandleIsVisibleChanged;
        }

        #endregion

        #region properties

        public Brush GripBrush
        {
            get { return (Brush)GetValue(GripBrushProperty); }
            set { SetValue(GripBrushProperty, value); }
        }

        public bool AutoShrinkToDisplaySize
        {
            get { return (bool)GetValue(AutoShrinkToDisplaySizeProperty); }
            set { SetValue(AutoShrinkToDisplaySizeProperty, value); }
        }

        public string WindowStackId
        {
            get;
            protected set;
        }

        /// <summary>
        /// For a non-modal window this is its own registered stack. For a dialog it is the same
        /// object as its owner's stack, so pushes and pops from either side are seen by both.
        /// </summary>
        private Stack<Torritix_Window> _windowStack;

        public TorritixWindowType WindowType
        {
            get { return (TorritixWindowType)GetValue(WindowTypeProperty); }
            set { SetValue(WindowTypeProperty, value); }
        }

        /// <summary>
        /// Swaps the whole Style when WindowType changes. Blue uses the blue resource, and Standard
        /// or any unlisted value uses the light one. If the resource is not found, TryFindResource
        /// returns null and the style is cleared.
        /// </summary>
        private static void WindowTypeChanged(DependencyObject instance, DependencyPropertyChangedEventArgs args)
        {
            Torritix_Window window = instance as Torritix_Window;
            if (window != null)
            {
                switch (window.WindowType)
                {
                    case TorritixWindowType.Standard:
                        window.Style = Application.Current.TryFindResource("ClarityLightWindow") as Style;
                        break;

                    case TorritixWindowType.Blue:
                        window.Style = Application.Current.TryFindResource("ClarityBlueWindow") as Style;
                        break;

                    default:
                        window.Style = Application.Current.TryFindResource("ClarityLightWindow") as Style;
                        break;
                }
            }
        }

        public bool IsClosing
        {
            get;
            protected set;
        }

        public bool IsModal
        {
            get;
            protected set;
        }

        /// <summary>
        /// Set only in ShowDialog(Torritix_Window). Close uses it to hide the owner's shade.
        /// </summary>
        private Torritix_Window _owner;

        /// <summary>
        /// The overlay from the template that ShadeDown shows and ShadeUp collapses. When it is
        /// null, both calls do nothing.
        /// </summary>
        private FrameworkElement _shade;
        #endregion

        #region methods

        /// <summary>
        /// Does nothing if this window already has a stack, so repeated visibility changes or
        /// dialogs never register or push the same window twice. A new stack is created only when
        /// the id is not yet in the dictionary.
        /// </summary>
        private void SetupWindowStack()
        {
            if (String.IsNullOrEmpty(this.WindowStackId))
                return;

            if (_windowStack == null)
            {
                if (__windowStacks.ContainsKey(this.WindowStackId))
                    _windowStack = __windowStacks[this.WindowStackId];
                else
                {
                    _windowStack = new Stack<Torritix_Window>();
                    __windowStacks.Add(this.WindowStackId, _windowStack);

                    if (__defaultWindowStack == null)
                        __defaultWindowStack = _windowStack;
                }
                // The registering window becomes the bottom entry, so Peek returns it until a
                // dialog is pushed on top.
                _windowStack.Push(this);
            }
        }

        /// <summary>
        /// Hides Window.Close rather than overriding it, so a call through a Window-typed reference
        /// skips this bookkeeping. For dialogs, the check after base.ShowDialog covers those
        /// closes.
        /// </summary>
        public new void Close()
        {
            this.IsClosing = true;

            // A non-modal window drops its whole stack from the dictionary by its own id, and
            // clears the default if that stack was the default.
            if (!IsModal)
            {
                if (this._windowStack != null)
                    __windowStacks.Remove(WindowStackId);
                if (this._windowStack == __defaultWindowStack)
                    __defaultWindowStack = null;
            }
            else if (_owner != null && _windowStack.Peek() == this)
            {
                // Only the dialog on top hides the shade and pops. The Peek test after
                // base.ShowDialog then fails, so the dialog is not popped twice.
                _owner.ShadeUp();
                _windowStack.Pop();
            }

            base.Close();
        }

        public new bool? ShowDialog()
        {
            return ShowDialog(string.Empty);
        }

        /// <summary>
        /// An empty id takes the top of the default stack, which is usually the last dialog shown
        /// over the first registered window. An unknown id leaves owner null, and the dialog then
        /// opens with no owner, shade or stack handling.
        /// </summary>
        public bool? ShowDialog(string windowStackId)
        {
            Torritix_Window owner = null;
            if (string.IsNullOrEmpty(windowStackId) && __defaultWindowStack != null)
                owner = __defaultWindowStack.Peek();

            else if (__windowStacks.ContainsKey(windowStackId))
                owner = __windowStacks[windowStackId].Peek();

            return ShowDialog(owner);
        }

        /// <summary>
        /// IsModal is set first so that HandleIsVisibleChanged, which fires while the dialog opens,
        /// does not register the dialog as a stack of its own.
        /// </summary>
        public bool? ShowDialog(Torritix_Window owner)
        {
            this.IsModal = true;

            if (owner != null)
            {
                this._owner = owner;

                // Makes sure the owner has a registered stack before this dialog shares it, for
                // example when the owner has not been made visible yet.
                owner.SetupWindowStack();
                this._windowStack = owner._windowStack;
                // Failures while setting the Win32 owner are swallowed, so the dialog still opens,
                // shaded and stacked, just without an owner handle.
                try
                {
                    WindowInteropHelper helperChild = new WindowInteropHelper(this);
                    IntPtr hWndOwner = new WindowInteropHelper(owner).Handle;

                    if (hWndOwner != IntPtr.Zero)
                    {
                        helperChild.Owner = hWndOwner;

                        // this is done to address the case of the modal being minimized to the taskbar
                        // and the only way to get it back is to use ALT-TAB
                        if (ApplyWin10TabletModeDialogBehaviorFix)
                        {
                            this.ShowInTaskbar = false;
                        }
                    }
                }
                catch (Exception)
                {
                }
                // Shown before the modal loop starts, and hidden again either by Close or by the
                // check after base.ShowDialog returns.
                owner.ShadeDown();

                this._windowStack.Push(this);

                // Shrink the window to fit within the owner window
                if (this.WindowStartupLocation == System.Windows.WindowStartupLocation.CenterOwner)
                {
                    try
                    {
                        // A dialog with no set width, or one as wide as the owner, becomes 150
                        // units narrower than the owner, but never narrower than MinWidth. An
                        // 800-wide owner gives 650. A 200-wide owner with MinWidth 100 gives 50,
                        // which is raised to 100. Height follows the same rule.
                        if (double.IsNaN(Width) || Width >= _owner.ActualWidth)
                        {
                            double ownerWidth = _owner.ActualWidth - 150;
                            Width = ownerWidth >= MinWidth ? ownerWidth : MinWidth;
                        }

                        if (double.IsNaN(Height) || Height >= _owner.ActualHeight)
                        {
                            double ownerHeight = _owner.ActualHeight - 150;
                            Height = ownerHeight >= MinHeight ? ownerHeight : MinHeight;
                        }
                    }
                    catch (Exception e) { System.Diagnostics.Debug.WriteLine(e.ToString()); }
                }
            }

            // Blocks until the dialog closes, whether through this class's Close, DialogResult or
            // the system close button.
            var result = base.ShowDialog();
            // The Peek test pops only if this dialog is still on top, so a dialog already popped
            // by Close, or one whose stack was emptied, leaves the stack alone.
            if (owner != null && this._windowStack.Count > 0 && this._windowStack.Peek() == this)
            {
                owner.ShadeUp();
                this._windowStack.Pop();
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Each resize part that is found gets the same PreviewMouseDown handler.
        /// HandleResizeWindow tells the parts apart by element name, so the template names must
        /// match those strings exactly.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _shade = this.Template.FindName("PART_ContentShade", this) as FrameworkElement;

            var resizeEdges = new List<FrameworkElement>
            {
                this.Template.FindName("PART_ResizeTopEdge", this) as FrameworkElement,
                this.Template.FindName("PART_ResizeBottomEdge", this) as FrameworkElement,
                this.Template.FindName("PART_ResizeLeftEdge", this) as FrameworkElement,
                this.Template.FindName("PART_ResizeRightEdge", this) as FrameworkElement,

                this.Template.FindName("PART_ResizeTopLeftCorner", this) as FrameworkElement,
                this.Template.FindName("PART_ResizeTopRightCorner", this) as FrameworkElement,
                this.Template.FindName("PART_ResizeBottomLeftCorner", this) as FrameworkElement,
                this.Template.FindName("PART_ResizeBottomRightCorner", this) as FrameworkElement,
            };

            foreach (var element in resizeEdges)
                if (element != null)
                    element.PreviewMouseDown += this.HandleResizeWindow;
        }

        /// <summary>
        /// The values 1 to 8 follow the standard WMSZ sizing-edge codes in their Win32 order. Added
        /// to the SC_SIZE command, they start a system resize from that edge, so reordering these
        /// members changes which edge is dragged.
        /// </summary>
        enum ResizeDirectionValue
        {
            Left = 1,
            Right,
            Top,
            TopLeft,
            TopRight,
            Bottom,
            BottomLeft,
            BottomRight
        }

        /// <summary>
        /// The HWND exists only from this point, so the handle used by WndProc and
        /// SendResizeWindowMessage is captured here, and the hook is added here.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            _hwnd = new WindowInteropHelper(this).Handle;

            HwndSource source = HwndSource.FromHwnd(_hwnd);
            source.AddHook(WndProc);
        }

        /// <summary>
        /// Runs on every size change while AutoShrinkToDisplaySize is true, and pulls an oversized
        /// window back inside the screen.
        /// </summary>
        private void HandleSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (AutoShrinkToDisplaySize)
            {
                // Equal primary and virtual sizes means a single monitor, so the window is fitted
                // to the work area without the taskbar. For example, a 1200-high window on a
                // 1040-high work area becomes 1040 high and is moved to the work area's top.
                if (SystemParameters.PrimaryScreenHeight == SystemParameters.VirtualScreenHeight &&
                    SystemParameters.PrimaryScreenWidth == SystemParameters.VirtualScreenWidth)
                {
                    if (SystemParameters.WorkArea.Width < Width)
                    {
                        Width = SystemParameters.WorkArea.Width;
                        Left = SystemParameters.WorkArea.Left;
                    }
                    if (SystemParameters.WorkArea.Height < Height)
                    {
                        Height = SystemParameters.WorkArea.Height;
                        Top = SystemParameters.WorkArea.Top;
                        return;
                    }
                }
                else
                {
                    // With more than one monitor, the window is limited only by the full virtual
                    // desktop spanning all screens.
                    if (SystemParameters.VirtualScreenWidth < Width)
                    {
                        Width = SystemParameters.VirtualScreenWidth;
                        Left = SystemParameters.VirtualScreenLeft;
                    }
                    if (SystemParameters.VirtualScreenHeight < Height)
                    {
                        Height = SystemParameters.VirtualScreenHeight;
                        Top = SystemParameters.VirtualScreenTop;
                    }
                }
            }
        }

        /// <summary>
        /// Registers only non-modal windows when they become visible. Dialogs join their owner's
        /// stack through ShowDialog instead.
        /// </summary>
        private void HandleIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.IsVisible && !this.IsModal)
                this.SetupWindowStack();
        }

        /// <summary>
        /// Only a left-button press starts a resize. The system then runs the drag loop until the
        /// button is released.
        /// </summary>
        private void HandleResizeWindow(object sender, MouseButtonEventArgs ea)
        {
            if (ea.ButtonState == MouseButtonState.Pressed && ea.ChangedButton == MouseButton.Left)
            {
                FrameworkElement element = sender as FrameworkElement;
                if (element != null)
                {
                    switch (element.Name)
                    {
                        case "PART_ResizeTopEdge":
                            this.SendResizeWindowMessage(ResizeDirectionValue.Top);
                            break;
                        case "PART_ResizeBottomEdge":
                            this.SendResizeWindowMessage(ResizeDirectionValue.Bottom);
                            break;
                        case "PART_ResizeLeftEdge":
                            this.SendResizeWindowMessage(ResizeDirectionValue.Left);
                            break;
                        case "PART_ResizeRightEdge":
                            this.SendResizeWindowMessage(ResizeDirectionValue.Right);
                            break;
                        case "PART_ResizeTopLeftCorner":
                            this.SendResizeWindowMessage(ResizeDirectionValue.TopLeft);
                            break;
                        case "PART_ResizeTopRightCorner":
                            this.SendResizeWindowMessage(ResizeDirectionValue.TopRight);
                            break;
                        case "PART_ResizeBottomLeftCorner":
                            this.SendResizeWindowMessage(ResizeDirectionValue.BottomLeft);
                            break;
                        case "PART_ResizeBottomRightCorner":
                            this.SendResizeWindowMessage(ResizeDirectionValue.BottomRight);
                            break;
                    }
                }

            }
        }

        private void SendResizeWindowMessage(ResizeDirectionValue resizeDirection)
        {
            // The command is 0xF000 (SC_SIZE) plus the edge code. For example, BottomRight, which
            // is 8, gives 0xF008.
            WinAPI.SendMessage(this._hwnd, (uint)WM.SYSCOMMAND, (IntPtr)(0xF000 + (int)resizeDirection), IntPtr.Zero);
        }

        /// <summary>
        /// Only messages for this window's own handle are looked at. It always returns zero, and it
        /// sets handled only for the min/max message, where it stays false.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (hwnd == _hwnd)
            {
                switch ((WM)msg)
                {
                    case WM.GETMINMAXINFO:
                        HandleGetMinMaxInfo(wParam, lParam);
                        // Left false, so WPF and the default procedure still process the message
                        // after the maximize bounds in lParam have been changed.
                        handled = false;
                        break;

                    case WM.DISPLAYCHANGE:
                        // Switching to Normal and back makes the window maximize again against the
                        // new display's size and work area.
                        if (WindowState == WindowState.Maximized)
                        {
                            WindowState = WindowState.Normal;
                            WindowState = WindowState.Maximized;
                        }
                        break;

                }
            }

            return IntPtr.Zero;
        }

        /// <summary>
        /// Rewrites the maximize bounds so that a maximized window fills the work area of the
        /// monitor nearest to it, rather than the whole monitor.
        /// </summary>
        private IntPtr HandleGetMinMaxInfo(IntPtr wParam, IntPtr lParam)
        {
            MINMAXINFO mmi = (MINMAXINFO)Marshal.PtrToStructure(lParam, typeof(MINMAXINFO));

            const uint MONITOR_DEFAULTTONEAREST = 0x00000002;
            IntPtr monitor = WinAPI.MonitorFromWindow(_hwnd, MONITOR_DEFAULTTONEAREST);

            if (monitor != IntPtr.Zero)
            {
                MONITORINFO monitorInfo = WinAPI.GetMonitorInfo(monitor);
                RECT workArea = monitorInfo.rcWork;
                RECT monitorArea = monitorInfo.rcMonitor;

                // The position is relative to the monitor's origin. On a 1920×1080 monitor with a
                // 40-pixel taskbar at the top, the work area's top is 40, giving a ptMaxPosition.y
                // of 40 and a ptMaxSize.y of 1040.
                mmi.ptMaxPosition.x = Math.Abs(workArea.Left - monitorArea.Left);
                mmi.ptMaxPosition.y = Math.Abs(workArea.Top - monitorArea.Top);
                mmi.ptMaxSize.x = Math.Abs(workArea.Right - workArea.Left);
                mmi.ptMaxSize.y = Math.Abs(workArea.Bottom - workArea.Top);
            }

            // Copies the changed structure back into the buffer the system passed in, which is how
            // the new limits reach the system.
            Marshal.StructureToPtr(mmi, lParam, true);

            return IntPtr.Zero;
        }

        /// <summary>
        /// Public so that ShowDialog and Close can call it on the owner, since the shade belongs to
        /// the owner's template.
        /// </summary>
        public void ShadeDown()
        {
            if (_shade != null)
                _shade.Visibility = Visibility.Visible;
        }

        public void ShadeUp()
        {
            if (_shade != null)
                _shade.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Closes every window in every registered stack, popping from the top so dialogs close
        /// before the window beneath them.
        /// </summary>
        public static void CloseAll()
        {
            if (__windowStacks.Count == 0)
                return;

            // The keys are copied first because closing a non-modal window removes its entry from
            // __windowStacks, which would break a live enumeration.
            var stackIds = new List<string>(__windowStacks.Keys);
            foreach (var id in stackIds)
            {
                Stack<Torritix_Window> stack = __windowStacks[id];
                // Popping before Close means a closing dialog no longer finds itself on top, so it
                // does not pop a second entry.
                while (stack.Count > 0)
                    stack.Pop().Close();
            }
        }
    }
}
