using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using System.Windows.Input;

namespace Torritix.Clarity.Controls
{

    /// <summary>
    /// Standard for Clarity Window headers
    /// </summary>
    [StyleTypedProperty(Property = "WindowHeaderButtonStyle", StyleTargetType = typeof(Torritix_WindowHeaderButton))]
    [TemplatePart(Name = "PART_MaximizeButton", Type = typeof(Button))]
    [TemplatePart(Name = "PART_RestoreButton", Type = typeof(Button))]
    public class Torritix_WindowHeader : ContentControl
    {

	/// <summary>
	/// This cooldown interval determines how long the header must wait after we being a double-click operation before we allow initiating a drag-move operation to accommodate different click rates for the user.
	/// </summary>
	private const int DOUBLECLICK_MOVE_COOLDOWN_INTERVAL_MS = 125;

	/// <summary>
	/// The tick count of the last double-click on the header
	/// </summary>
	private int _lastDoubleClickTickCount;


	/// <summary>
	/// The backing control for the Icon property
	/// </summary>
	public static readonly DependencyProperty IconProperty = DependencyProperty.Register(
		"Icon",
		typeof(UIElement),
		typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata(null));

	/// <summary>
	/// The backing control for the TitleSeparator property
	/// </summary>
	public static readonly DependencyProperty TitleSeparatorProperty = DependencyProperty.Register(
		"TitleSeparator",
		typeof(UIElement),
		typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata(null));

	/// <summary>
	/// The backing property for the Title property
	/// </summary>
	public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
		"Title",
		typeof(string),
		typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata("")
	);

	/// <summary>
	/// The backing property for the SecondaryText property
	/// </summary>
	public static readonly DependencyProperty SecondaryTextProperty = DependencyProperty.Register(
		"SecondaryText",
		typeof(string),
		typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata("")
	);

	/// <summary>
	/// The backing control for the ControlsSeparator property
	/// </summary>
	public static readonly DependencyProperty ControlsSeparatorProperty = DependencyProperty.Register(
		"ControlsSeparator",
		typeof(UIElement),
		typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata(null));

	/// <summary>
	/// The backing control for the HasMaximize property
	/// </summary>
	public static readonly DependencyProperty HasMaximizeProperty = DependencyProperty.Register(
		"HasMaximize",
		typeof(bool),
		typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata(true)
	);

	/// <summary>
	/// The backing control for the MaximizeTooltip property
	/// </summary>
	public static readonly DependencyProperty MaximizeTooltipProperty = DependencyProperty.Register(
		"MaximizeTooltip",
		typeof(string),
		typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata("")
	);

	/// <summary>
	/// The backing control for the RestoreTooltip property
	/// </summary>
	public static readonly DependencyProperty RestoreTooltipProperty = DependencyProperty.Register(
		"RestoreTooltip",
		typeof(string),
		typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata("")
	);

	/// <summary>
	/// The backing control for the IsMaximizeEnabled property
	/// </summary>
	public static readonly DependencyProperty IsMaximizeEnabledProperty = DependencyProperty.Register(
		"IsMaximizeEnabled",
		typeof(bool),
		typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata(true, OnIsEnabledChanged)
	);

	/// <summary>
	/// The backing control for the HasMinimize property
	/// </summary>
	public static readonly DependencyProperty HasMinimizeProperty = DependencyProperty.Register(
		"HasMinimize",
		typeof(bool),
		typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata(true)
	);

	/// <summary>
	/// The backing control for the MinimizeTooltip property
	/// </summary>
	public static readonly DependencyProperty MinimizeTooltipProperty = DependencyProperty.Register(
		"MinimizeTooltip",
		typeof(string),
		typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata("")
	);

	/// <summary>
	/// The backing control for the IsMinimizeEnabled property
	/// </summary>
		public static readonly DependencyProperty IsMinimizeEnabledProperty = DependencyProperty.Register(
		"IsMinimizeEnabled",
		typeof(bool),
		typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata(true, OnIsEnabledChanged)
	);

	/// <summary>
	/// The backing control for the HasHelp property
	/// </summary>
	public static readonly DependencyProperty HasHelpProperty = DependencyProperty.Register(
		"HasHelp",
		typeof(bool),
		typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata(true)
	);

	/// <summary>
	/// The backing control for the HelpTooltip property
	/// </summary>
	public static readonly DependencyProperty HelpTooltipProperty = DependencyProperty.Register(
		"HelpTooltip",
		typeof(string),
		typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata("")
	);

	/// <summary>
	/// The backing control for the HasSettings property
	/// </summary>
	public static readonly DependencyProperty HasSettingsProperty = DependencyProperty.Register(
		"HasSettings",
		typeof(bool),
		typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata(true)
	);

	/// <summary>
	/// The backing control for the SettingsTooltip property
	/// </summary>
	public static readonly DependencyProperty SettingsTooltipProperty = DependencyProperty.Register(
		"SettingsTooltip",
		typeof(string),
		typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata("")
	);

	/// <summary>
	/// The backing control for the HasClose property
	/// </summary>
	public static readonly DependencyProperty HasCloseProperty = DependencyProperty.Register(
		"HasClose",
		typeof(bool),
		typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata(true)
	);

	/// <summary>
	/// The backing control for the CloseTooltip property
	/// </summary>
	public static readonly DependencyProperty CloseTooltipProperty = DependencyProperty.Register(
		"CloseTooltip",
		typeof(string),
		typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata("")
	);

	/// <summary>
	/// The backing control for the IsCloseEnabled property
	/// </summary>
	public static readonly DependencyProperty IsCloseEnabledProperty = DependencyProperty.Register(
		"IsCloseEnabled",
		typeof(bool),
		typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata(true, OnIsEnabledChanged)
	);

	/// <summary>
	/// The backing control for the WindowHeaderType property
	/// </summary>
	public static readonly DependencyProperty WindowHeaderTypeProperty = DependencyProperty.Register(
		"WindowHeaderType",
		typeof(TorritixWindowHeaderType),
		typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata(TorritixWindowHeaderType.Light, FrameworkPropertyMetadataOptions.AffectsRender, OnWindowHeaderTypeChanged)
	);


	/// <summary>
	/// Applies the style matching the header type when the header type changes
	/// </summary>
	/// <param name="instance"></param>
	/// <param name="args"></param>
	private static void OnWindowHeaderTypeChanged(DependencyObject instance, DependencyPropertyChangedEventArgs args)
	{
	    Torritix_WindowHeader windowHeader = instance as Torritix_WindowHeader;
	    if (windowHeader != null)
	    {
		// This runs only on a change of value. A header left at the default Light never passes
		// through here, so its initial style must come from elsewhere.
		switch (windowHeader.WindowHeaderType)
		{
		    case TorritixWindowHeaderType.Blue:
			// TryFindResource returns null when the key is missing, which leaves the header with
			// no explicit style.
			windowHeader.Style = Application.Current.TryFindResource("ClarityBlueWindowHeader") as Style;
			break;
		    default:
			windowHeader.Style = Application.Current.TryFindResource("ClarityLightWindowHeader") as Style;
			break;
		}
	    }
	}

	/// <summary>
	/// Re-query the commands when one of the enabled flags changes
	/// </summary>
	private static void OnIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
	    // CanExecute handlers below read these flags. Changing a dependency property does not make
	    // WPF re-query commands by itself, so buttons bound to the commands would keep their old
	    // enabled state.
	    CommandManager.InvalidateRequerySuggested();
	}

	/// <summary>
	/// The event triggered when the CloseClick updates
	/// </summary>
	public event RoutedEventHandler CloseClick
	{
	    // The instance event is a wrapper over the bubbling CloseClick routed event. A handler
	    // that sets Handled cancels the close.
	    add { AddHandler(CloseClickEvent, value); }
	    remove { RemoveHandler(CloseClickEvent, value); }
	}

	/// <summary>
	/// This is an attached-style accessor so XAML can attach CloseClick on any element. Objects
	/// that are not a UIElement are ignored without error.
	/// </summary>
	public static void AddCloseClickHandler(DependencyObject d, RoutedEventHandler handler)
	{
	    UIElement uie = d as UIElement;
	    if (uie != null)
	    {
		uie.AddHandler(CloseClickEvent, handler);
	    }
	}

	/// <summary>
	/// The same rule as adding applies: removal is ignored for objects that are not a UIElement.
	/// </summary>
	public static void RemoveCloseClickHandler(DependencyObject d, RoutedEventHandler handler)
	{
	    UIElement uie = d as UIElement;
	    if (uie != null)
	    {
		uie.RemoveHandler(CloseClickEvent, handler);
	    }
	}

	/// <summary>
	/// The backing control for the AdditionalControls property
	/// </summary>
	public static readonly DependencyProperty AdditionalControlsProperty =
		DependencyProperty.Register("AdditionalControls", typeof(AdditionalHeaderControls), typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));

	/// <summary>
	/// The backing control for the WindowHeaderButtonStyle property
	/// </summary>
	public static readonly DependencyProperty WindowHeaderButtonStyleProperty =
		DependencyProperty.Register("WindowHeaderButtonStyle", typeof(Style), typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

	/// <summary>
	/// The backing control for the HasSettingsEnabled property
	/// </summary>
	public static readonly DependencyProperty HasSettingsEnabledProperty = DependencyProperty.Register(
		"HasSettingsEnabled",
		typeof(bool),
		typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata(true)
	);

	/// <summary>
	/// The event triggered when CloseClick updates
	/// </summary>
	public static readonly RoutedEvent CloseClickEvent =
		EventManager.RegisterRoutedEvent("CloseClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(Torritix_WindowHeader));


	#region Templated Parts

	/// <summary>
	/// The _window that the header is in
	/// </summary>
	private Torritix_Window _window = null;

	/// <summary>
	/// The maximize button
	/// </summary>
	private Button _maximize = null;

	/// <summary>
	/// The restore button for the header
	/// </summary>
	private Button _restore = null;

	#endregion

	/// <summary>
	/// The backing control for the HelpButtonCommand property
	/// </summary>
	public static readonly DependencyProperty HelpButtonCommandProperty =
		DependencyProperty.Register("HelpButtonCommand", typeof(ICommand), typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata(null));

	/// <summary>
	/// The backing control for the HelpButtonCommandParameter property
	/// </summary>
	public static readonly DependencyProperty HelpButtonCommandParameterProperty =
		DependencyProperty.Register("HelpButtonCommandParameter", typeof(object), typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata(null));

	/// <summary>
	/// The backing control for the SettingsButtonCommand property
	/// </summary>
	public static readonly DependencyProperty SettingsButtonCommandProperty =
		DependencyProperty.Register("SettingsButtonCommand", typeof(ICommand), typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata(null));

	/// <summary>
	/// The backing control for the SettingsButtonCommandParameter property
	/// </summary>
	public static readonly DependencyProperty SettingsButtonCommandParameterProperty =
		DependencyProperty.Register("SettingsButtonCommandParameter", typeof(object), typeof(Torritix_WindowHeader),
		new FrameworkPropertyMetadata(null));

	#region Public Properties

	/// <summary>
	/// The icon for the header
	/// </summary>
	public UIElement Icon
	{
	    get { return (UIElement)GetValue(IconProperty); }
	    set { SetValue(IconProperty, value); }
	}

	/// <summary>
	/// The title separator for the header
	/// </summary>
	public UIElement TitleSeparator
	{
	    get { return (UIElement)GetValue(TitleSeparatorProperty); }
	    set { SetValue(TitleSeparatorProperty, value); }
	}

	/// <summary>
	/// The header title
	/// </summary>
	public string Title
	{
	    get { return (string)GetValue(TitleProperty); }
	    set { SetValue(TitleProperty, value); }
	}

	/// <summary>
	/// The header seconday text
	/// </summary>
	public string SecondaryText
	{
	    get { return (string)GetValue(SecondaryTextProperty); }
	    set { SetValue(SecondaryTextProperty, value); }
	}

	/// <summary>
	/// The controls separator for the header
	/// </summary>
	public UIElement ControlsSeparator
	{
	    get { return (UIElement)GetValue(ControlsSeparatorProperty); }
	    set { SetValue(ControlsSeparatorProperty, value); }
	}

	/// <summary>
	/// Flag for if the maximize button is enabled
	/// </summary>
	public bool HasMaximize
	{
	    get { return (bool)GetValue(HasMaximizeProperty); }
	    set { SetValue(HasMaximizeProperty, value); }
	}

	/// <summary>
	/// The maximize button tooltip
	/// </summary>
	public string MaximizeTooltip
	{
	    get { return (string)GetValue(MaximizeTooltipProperty); }
	    set { SetValue(MaximizeTooltipProperty, value); }
	}

	/// <summary>
	/// The restore button tooltip
	/// </summary>
	public string RestoreTooltip
	{
	    get { return (string)GetValue(RestoreTooltipProperty); }
	    set { SetValue(RestoreTooltipProperty, value); }
	}

	/// <summary>
	/// Flag for if the maximize button can be clicked
	/// </summary>
	public bool IsMaximizeEnabled
	{
	    get { return (bool)GetValue(IsMaximizeEnabledProperty); }
	    set { SetValue(IsMaximizeEnabledProperty, value); }
	}

	/// <summary>
	/// Flag for if the header has a minimize button
	/// </summary>
	public bool HasMinimize
	{
	    get { return (bool)GetValue(HasMinimizeProperty); }
	    set { SetValue(HasMinimizeProperty, value); }
	}

	/// <summary>
	/// The tooltip for the minimize button
	/// </summary>
	public string MinimizeTooltip
	{
	    get { return (string)GetValue(MinimizeTooltipProperty); }
	    set { SetValue(MinimizeTooltipProperty, value); }
	}

	/// <summary>
	/// Flag for if the minimize button can be clicked
	/// </summary>
	public bool IsMinimizeEnabled
	{
	    get { return (bool)GetValue(IsMinimizeEnabledProperty); }
	    set { SetValue(IsMinimizeEnabledProperty, value); }
	}

	/// <summary>
	/// Flag for if the header has a help button
	/// </summary>
	public bool HasHelp
	{
	    get { return (bool)GetValue(HasHelpProperty); }
	    set { SetValue(HasHelpProperty, value); }
	}

	/// <summary>
	/// The tooltip for the help button
	/// </summary>
	public string HelpTooltip
	{
	    get { return (string)GetValue(HelpTooltipProperty); }
	    set { SetValue(HelpTooltipProperty, value); }
	}

	/// <summary>
	/// Flag for if the header has a settings button
	/// </summary>
	public bool HasSettings
	{
	    get { return (bool)GetValue(HasSettingsProperty); }
	    set { SetValue(HasSettingsProperty, value); }
	}

	/// <summary>
	/// The tooltip for the settings button
	/// </summary>
	public string SettingsTooltip
	{
	    get { return (string)GetValue(SettingsTooltipProperty); }
	    set { SetValue(SettingsTooltipProperty, value); }
	}

	/// <summary>
	/// Flag for if the header has a close button
	/// </summary>
	public bool HasClose
	{
	    get { return (bool)GetValue(HasCloseProperty); }
	    set { SetValue(HasCloseProperty, value); }
	}

	/// <summary>
	/// The tooltip for the close button
	/// </summary>
	public string CloseTooltip
	{
	    get { return (string)GetValue(CloseTooltipProperty); }
	    set { SetValue(CloseTooltipProperty, value); }
	}

	/// <summary>
	/// Flag for if the close button can be clicked
	/// </summary>
	public bool IsCloseEnabled
	{
	    get { return (bool)GetValue(IsCloseEnabledProperty); }
	    set { SetValue(IsCloseEnabledProperty, value); }
	}

	/// <summary>
	/// The type of header
	/// </summary>
	public TorritixWindowHeaderType WindowHeaderType
	{
	    get { return (TorritixWindowHeaderType)GetValue(WindowHeaderTypeProperty); }
	    set { SetValue(WindowHeaderTypeProperty, value); }
	}

	/// <summary>
	/// The list of additional controls to use for the header
	/// </summary>
	public AdditionalHeaderControls AdditionalControls
	{
	    get { return (AdditionalHeaderControls)GetValue(AdditionalControlsProperty); }
	    set { SetValue(AdditionalControlsProperty, value); }
	}

	/// <summary>
	/// Style of the window header buttons
	/// </summary>
	public Style WindowHeaderButtonStyle
	{
	    get { return (Style)GetValue(WindowHeaderButtonStyleProperty); }
	    set { SetValue(WindowHeaderButtonStyleProperty, value); }
	}

	/// <summary>
	/// Flag for if the settings button is enabled
	/// </summary>
	public bool HasSettingsEnabled
	{
	    get { return (bool)GetValue(HasSettingsEnabledProperty); }
	    set { SetValue(HasSettingsEnabledProperty, value); }
	}


	/// <summary>
	/// The command for the help button
	/// </summary>
	public ICommand HelpButtonCommand
	{
	    get { return (ICommand)GetValue(HelpButtonCommandProperty); }
	    set { SetValue(HelpButtonCommandProperty, value); }
	}
	/// <summary>
	/// The command parameter for the help button
	/// </summary>
	public object HelpButtonCommandParameter
	{
	    get { return GetValue(HelpButtonCommandParameterProperty); }
	    set { SetValue(HelpButtonCommandParameterProperty, value); }
	}
	/// <summary>
	/// The command for the settings button
	/// </summary>
	public ICommand SettingsButtonCommand
	{
	    get { return (ICommand)GetValue(SettingsButtonCommandProperty); }
	    set { SetValue(SettingsButtonCommandProperty, value); }
	}

	/// <summary>
	/// The command parameter for the settings button
	/// </summary>
	public object SettingsButtonCommandParameter
	{
	    get { return GetValue(SettingsButtonCommandParameterProperty); }
	    set { SetValue(SettingsButtonCommandParameterProperty, value); }
	}

	#endregion


	/// <summary>
	/// Standard constructor for Torritix_WindowHeader, bind events, give ourself a default value for AdditionalControls.
	/// </summary>
	public Torritix_WindowHeader()
	    : base()
	{
	    MouseMove += Header_MouseMove;
	    MouseDoubleClick += Header_MouseDoubleClick;
	    Loaded += Header_Loaded;
	    Unloaded += Header_Unloaded;
	    // The bindings sit on the header, so only commands routed through the header's element
	    // tree reach these handlers.
	    CommandBindings.Add(new CommandBinding(
		 WindowCommands.CloseCommand,
		 Close_Executed,
		 Close_CanExecute));
	    CommandBindings.Add(new CommandBinding(
		 WindowCommands.MinimizeCommand,
		 Min_Executed,
		 Min_CanExecute));
	    CommandBindings.Add(new CommandBinding(
		 WindowCommands.MaximizeCommand,
		 Max_Executed,
		 Max_CanExecute));

	    // A new collection is assigned per instance here instead of as the metadata default. A
	    // metadata default would be one object shared by every header. Because this is a local
	    // value, style setters for AdditionalControls will not override it.
	    AdditionalControls = new AdditionalHeaderControls();
	}

	public override void OnApplyTemplate()
	{
	    base.OnApplyTemplate();

	    // The parts are optional. A template without them yields null here, and visibility
	    // switching is then skipped.
	    _maximize = Template.FindName("PART_MaximizeButton", this) as Button;
	    _restore = Template.FindName("PART_RestoreButton", this) as Button;
	}

	protected override AutomationPeer OnCreateAutomationPeer()
	{
	    // The header supplies its own automation peer type in place of the default ContentControl
	    // peer.
	    return new NoOffscreenChildrenAutomationPeer(this);
	}

	/// <summary>
	/// On header loaded, save window reference, evaluate maximize/restore button visibility
	/// </summary>
	private void Header_Loaded(object sender, RoutedEventArgs e)
	{
	    // This is null when the header is not in a window or its window is not a Torritix_Window.
	    // In that case, close and minimize leave their commands unhandled, and maximize does
	    // nothing.
	    _window = Window.GetWindow(this) as Torritix_Window;
	    if (_window != null)
	    {
		EvalMaximizeRestoreVisibility();
		// StateChanged is subscribed only when a window was found. EvalMaximizeRestoreVisibility
		// relies on this, because it reads _window without a null check.
		_window.StateChanged += new System.EventHandler(Header_Window_StateChanged);
	    }
	}

	/// <summary>
	/// On header unloaded, stop handling the window's state changes until the header is loaded again
	/// </summary>
	private void Header_Unloaded(object sender, RoutedEventArgs e)
	{
	    // Detaching on unload keeps the window from holding the header and avoids a second
	    // subscription when Loaded fires again.
	    if (_window != null)
		_window.StateChanged -= Header_Window_StateChanged;
	}


	/// <summary>
	/// On header's window state changed, re-evaluate the maximize and restore button visibility
	/// </summary>
	private void Header_Window_StateChanged(object sender, System.EventArgs e)
	{
	    EvalMaximizeRestoreVisibility();
	}

	/// <summary>
	/// When window state changed, re-evaluate whether to show the maximize or restore button
	/// </summary>
	private void EvalMaximizeRestoreVisibility()
	{
	    // Both template parts must exist. If either is missing, the buttons are left as the
	    // template set them.
	    if (_maximize != null && _restore != null)
	    {
		// Only Maximized shows the restore button. Normal and Minimized both show maximize.
		if (_window.WindowState == WindowState.Maximized)
		{
		    _maximize.Visibility = Visibility.Collapsed;
		    _restore.Visibility = Visibility.Visible;
		}
		else
		{
		    _maximize.Visibility = Visibility.Visible;
		    _restore.Visibility = Visibility.Collapsed;
		}
	    }
	}

	/// <summary>
	/// Handle double click for header
	/// </summary>
	private void Header_MouseDoubleClick(object sender, MouseButtonEventArgs e)
	{
	    // Double-click follows the same flag as the maximize command. When IsMaximizeEnabled is
	    // false, the event is left for others.
	    if (IsMaximizeEnabled)
	    {
		// The tick count is recorded before toggling so that mouse moves in the next 125 ms do not
		// start a drag.
		_lastDoubleClickTickCount = System.Environment.TickCount;
		DoMaximizeRestoreWindow();
		// Marking the event handled keeps the double-click from bubbling to ancestors once it has
		// toggled the window.
		e.Handled = true;
	    }
	}

	/// <summary>
	/// Handle mouse moved for header
	/// </summary>
	private void Header_MouseMove(object sender, MouseEventArgs e)
	{
	    // The subtraction stays correct when Environment.TickCount wraps to negative, as long as
	    // the code runs unchecked. For example, a double-click at 1000 and a move at 1100 gives
	    // 100, which is not above 125, so no drag starts. Without this cooldown, the pointer
	    // moving during the second click would start DragMove right after the maximize/restore
	    // toggle.
	    if ((e.LeftButton == MouseButtonState.Pressed) && (System.Environment.TickCount - _lastDoubleClickTickCount > DOUBLECLICK_MOVE_COOLDOWN_INTERVAL_MS) && _window != null)
	    {
		//If user is clicking and dragging across the header area, and window is maximized, restore it and then perform drag operation.
		if (_window.WindowState == WindowState.Maximized)
		{
		    // Top is set while the window is still maximized, before it returns to Normal, so the
		    // restored window is placed at the top edge near the pointer before DragMove starts.
		    _window.Top = 0;
		    _window.WindowState = WindowState.Normal;
		}
		// DragMove only works while the left button is down, which the condition above already
		// checks. It returns only when the drag ends.
		_window.DragMove();
	    }
	}

	/// <summary>
	/// Handles when the Win7 close command is executed.
	/// First checks if people outside Clarity handled the click event, then closes if they did not.
	/// </summary>
	private void Close_Executed(object o, ExecutedRoutedEventArgs e)
	{
	    // CloseClick is raised before closing so that handlers outside Clarity can cancel the
	    // close by marking the event handled.
	    RoutedEventArgs args = new RoutedEventArgs(CloseClickEvent, this);
	    RaiseEvent(args);
	    // The command is only marked handled when the window actually closes. With no
	    // Torritix_Window, it keeps routing to outer bindings.
	    if (!args.Handled && _window != null)
	    {
		_window.Close();
		e.Handled = true;
	    }
	}

	/// <summary>
	/// Enable close button as long as IsCloseEnabled is true.
	/// </summary>
	private void Close_CanExecute(object o, CanExecuteRoutedEventArgs e)
	{
	    // WPF calls this on every command re-query, which OnIsEnabledChanged triggers when the
	    // flag changes.
	    e.CanExecute = IsCloseEnabled;
	}

	/// <summary>
	/// Set window state to minimized in response to user minimize action.
	/// </summary>
	private void Min_Executed(object o, ExecutedRoutedEventArgs e)
	{
	    // Leaving the command unhandled when there is no window lets it continue routing.
	    if (_window != null)
	    {
		_window.WindowState = WindowState.Minimized;
		e.Handled = true;
	    }
	}

	/// <summary>
	/// Allow Minimize command to be executed as long as IsMinimizeEnabled is true.
	/// </summary>
	private void Min_CanExecute(object o, CanExecuteRoutedEventArgs e)
	{
	    e.CanExecute = IsMinimizeEnabled;
	}

	/// <summary>
	/// Maximize the window in response to user maximize action.
	/// </summary>
	private void Max_Executed(object o, ExecutedRoutedEventArgs e)
	{
	    // This is marked handled even when no window is attached. IsMaximizeEnabled is enforced
	    // only through Max_CanExecute.
	    DoMaximizeRestoreWindow();
	    e.Handled = true;
	}

	/// <summary>
	/// Allow Maximize command to be executed as long as IsMaximizeEnabled is true.
	/// </summary>
	private void Max_CanExecute(object o, CanExecuteRoutedEventArgs e)
	{
	    e.CanExecute = IsMaximizeEnabled;
	}

	/// <summary>
	/// Toggles maximize/restore state for window.
	/// </summary>
	private void DoMaximizeRestoreWindow()
	{
	    // The toggle itself checks no flag. Callers gate it with IsMaximizeEnabled.
	    if (_window != null)
	    {
		if (_window.WindowState == WindowState.Maximized)
		{
		    _window.WindowState = WindowState.Normal;
		}
		else
		{
		    // Minimized also maps to Maximized here, since any state other than Maximized is
		    // treated as not maximized.
		    _window.WindowState = WindowState.Maximized;
		}
	    }
	}
    }
}
