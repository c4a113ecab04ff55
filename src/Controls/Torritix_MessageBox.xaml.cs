/*
 * A modal message dialog built on Torritix_Window. Callers use the static Show overloads, which
 * create an instance and fill in the heading, text, buttons, icon, default button and a fixed
 * size. Show then opens it through ShowDialog, either by window-stack id or by owner, and returns
 * the recorded result. The constructor takes the title, icon and text direction from static
 * settings and the current UI culture. It fills the button captions from static overrides,
 * application resources or literal fallbacks. Each click handler writes the result through a
 * setter that keeps only the first value and also sets DialogResult.
 */
using System.Windows;
using System.Windows.Media;

namespace Torritix.Clarity.Controls
{
    public partial class Torritix_MessageBox : Torritix_Window
    {
        /// <summary>
        /// Starts at None. The setter below accepts a value only while this is still None, so the
        /// first button clicked decides the result.
        /// </summary>
        private MessageBoxResult _result = MessageBoxResult.None;

        public MessageBoxResult MessageBoxResult
        {
            get => _result;
            // Later writes are ignored once a result exists. For example, a Cancel click stores
            // Cancel and sets DialogResult to false, and a following OK click changes nothing.
            private set
            {
                if (_result == MessageBoxResult.None)
                {
                    _result = value;
                    // Cancel and No count as a negative answer. OK, Yes and any other value give a
                    // positive DialogResult.
                    if (_result == MessageBoxResult.Cancel || _result == MessageBoxResult.No)
                    {
                        this.DialogResult = false;
                    }
                    else
                    {
                        this.DialogResult = true;
                    }
                }
            }
        }

        /// <summary>
        /// The button work happens only in the CLR setter below. Assignments that go straight
        /// through SetValue, such as bindings or styles, store the value but leave IsDefault
        /// unchanged.
        /// </summary>
        public static readonly DependencyProperty DefaultResultProperty =
            DependencyProperty.Register("DefaultResult", typeof(MessageBoxResult), typeof(Torritix_MessageBox), new FrameworkPropertyMetadata(MessageBoxResult.None));
        public MessageBoxResult DefaultResult
        {
            get { return (MessageBoxResult)GetValue(DefaultResultProperty); }
            set
            {
                SetValue(DefaultResultProperty, value);

                // Exactly one button ends up with IsDefault, so Enter triggers it. None leaves the
                // flags as MessageBoxButton set them. Only IsDefault changes here, never IsCancel.
                // For example, YesNo with a default of Yes moves Enter to Yes, while Escape stays
                // on No.
                switch (value)
                {
                    case MessageBoxResult.Cancel:
                        this.OkButton.IsDefault = false;
                        this.NoButton.IsDefault = false;
                        this.YesButton.IsDefault = false;
                        this.CancelButton.IsDefault = true;
                        break;
                    case MessageBoxResult.No:
                        this.OkButton.IsDefault = false;
                        this.YesButton.IsDefault = false;
                        this.CancelButton.IsDefault = false;
                        this.NoButton.IsDefault = true;
                        break;
                    case MessageBoxResult.OK:
                        this.NoButton.IsDefault = false;
                        this.YesButton.IsDefault = false;
                        this.CancelButton.IsDefault = false;
                        this.OkButton.IsDefault = true;
                        break;
                    case MessageBoxResult.Yes:
                        this.OkButton.IsDefault = false;
                        this.NoButton.IsDefault = false;
                        this.CancelButton.IsDefault = false;
                        this.YesButton.IsDefault = true;
                        break;
                    default:
                        break;
                }
            }
        }
        public static readonly DependencyProperty HeadingProperty =
            DependencyProperty.Register("Heading", typeof(string), typeof(Torritix_MessageBox), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsRender));
        public string Heading
        {
            get { return (string)GetValue(HeadingProperty); }
            set { SetValue(HeadingProperty, value); }
        }

        public static readonly DependencyProperty MessageProperty =
            DependencyProperty.Register("Message", typeof(string), typeof(Torritix_MessageBox), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsRender));
        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        /// <summary>
        /// As with DefaultResult, the visibility and key handling below run only when this CLR
        /// setter is used.
        /// </summary>
        public static readonly DependencyProperty MessageBoxButtonProperty =
            DependencyProperty.Register("MessageBoxButton", typeof(MessageBoxButton), typeof(Torritix_MessageBox), new FrameworkPropertyMetadata(MessageBoxButton.OK));
        public MessageBoxButton MessageBoxButton
        {
            get { return (MessageBoxButton)GetValue(MessageBoxButtonProperty); }
            set
            {
                SetValue(MessageBoxButtonProperty, value);

                // This only makes buttons visible and never collapses them. A second assignment
                // with another value therefore adds buttons rather than swapping them. In each
                // case Enter and Escape go to the same button: OK alone, Cancel for OKCancel and
                // YesNoCancel, and No for YesNo.
                switch (value)
                {
                    case MessageBoxButton.OK:
                        OkButton.Visibility = Visibility.Visible;
                        OkButton.IsDefault = true;
                        OkButton.IsCancel = true;
                        break;
                    case MessageBoxButton.OKCancel:
                        OkButton.Visibility = Visibility.Visible;
                        CancelButton.Visibility = Visibility.Visible;
                        CancelButton.IsDefault = true;
                        CancelButton.IsCancel = true;
                        break;
                    case MessageBoxButton.YesNo:
                        YesButton.Visibility = Visibility.Visible;
                        NoButton.Visibility = Visibility.Visible;
                        NoButton.IsDefault = true;
                        NoButton.IsCancel = true;
                        break;
                    case MessageBoxButton.YesNoCancel:
                        YesButton.Visibility = Visibility.Visible;
                        NoButton.Visibility = Visibility.Visible;
                        CancelButton.Visibility = Visibility.Visible;
                        CancelButton.IsDefault = true;
                        CancelButton.IsCancel = true;
                        break;
                    default:
                        // A value outside the four known enumerators shows no button here and
                        // turns on HasClose on header instead.
                        header.HasClose = true;
                        break;
                }
            }
        }

        public static readonly DependencyProperty MessageBoxImageProperty =
            DependencyProperty.Register("MessageBoxImage", typeof(MessageBoxImage), typeof(Torritix_MessageBox), new FrameworkPropertyMetadata(MessageBoxImage.None, FrameworkPropertyMetadataOptions.AffectsRender));
        public MessageBoxImage MessageBoxImage
        {
            get { return (MessageBoxImage)GetValue(MessageBoxImageProperty); }
            set { SetValue(MessageBoxImageProperty, value); }
        }

        /// <summary>
        /// The registered default "OK" is replaced by SetupButtons in every constructor.
        /// </summary>
        public static readonly DependencyProperty OkButtonTextProperty =
            DependencyProperty.Register("OkButtonText", typeof(string), typeof(Torritix_MessageBox), new FrameworkPropertyMetadata("OK", FrameworkPropertyMetadataOptions.AffectsRender));
        public string OkButtonText
        {
            get { return (string)GetValue(OkButtonTextProperty); }
            set { SetValue(OkButtonTextProperty, value); }
        }
        /// <summary>
        /// Each new instance reads this in its constructor, and Show then appends the heading. For
        /// example, "App" with heading "Error" gives "App - Error", and an empty value gives just
        /// "Error".
        /// </summary>
        public static string DefaultTitle { get; set; }
        public static ImageSource DefaultIcon { get; set; }
        /// <summary>
        /// When null or empty, the OK caption comes from the "localOK" resource, or from "OK" if
        /// that resource is missing. OkText, CancelText, YesText and NoText apply to every box
        /// created after they are set.
        /// </summary>
        public static string OkText { get; set; }

        public static readonly DependencyProperty CancelButtonTextProperty =
            DependencyProperty.Register("CancelButtonText", typeof(string), typeof(Torritix_MessageBox), new FrameworkPropertyMetadata("Cancel", FrameworkPropertyMetadataOptions.AffectsRender));
        public string CancelButtonText
        {
            get { return (string)GetValue(CancelButtonTextProperty); }
            set { SetValue(CancelButtonTextProperty, value); }
        }
        /// <summary>
        /// If CancelText is empty and no "localCancel" resource exists, the caption becomes
        /// "CANCEL". That differs from the registered default "Cancel", and the same holds for Yes
        /// and No.
        /// </summary>
        public static string CancelText { get; set; }

        public static readonly DependencyProperty YesButtonTextProperty =
            DependencyProperty.Register("YesButtonText", typeof(string), typeof(Torritix_MessageBox), new FrameworkPropertyMetadata("Yes", FrameworkPropertyMetadataOptions.AffectsRender));
        public string YesButtonText
        {
            get { return (string)GetValue(YesButtonTextProperty); }
            set { SetValue(YesButtonTextProperty, value); }
        }
        public static string YesText { get; set; }

        public static readonly DependencyProperty NoButtonTextProperty =
            DependencyProperty.Register("NoButtonText", typeof(string), typeof(Torritix_MessageBox), new FrameworkPropertyMetadata("No", FrameworkPropertyMetadataOptions.AffectsRender));
        public string NoButtonText
        {
            get { return (string)GetValue(NoButtonTextProperty); }
            set { SetValue(NoButtonTextProperty, value); }
        }
        public static string NoText { get; set; }

        /// <summary>
        /// This is a public mutable static, used by the two Show overloads that take no size.
        /// Changing it affects every later call.
        /// </summary>
        public static Size DefaultSize = new Size(400, 200);

        /// <summary>
        /// Starting with an empty title makes Show use the heading alone unless a caller sets
        /// DefaultTitle.
        /// </summary>
        static Torritix_MessageBox()
        {
            DefaultTitle = string.Empty;
        }

        public Torritix_MessageBox()
        {
            InitializeComponent();

            // The current thread's UI culture is read once, at construction. Only header and
            // MessageBoxContent are switched to right-to-left.
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.TextInfo.IsRightToLeft)
            {
                header.FlowDirection = FlowDirection.RightToLeft;
                MessageBoxContent.FlowDirection = FlowDirection.RightToLeft;
            }

            // Show reads this title back and combines it with the heading.
            Title = DefaultTitle;
            // The window keeps its own icon unless a shared icon has been set.
            if (DefaultIcon != null)
            {
                this.Icon = DefaultIcon;
            }
            // This also attaches the click handlers. Because it runs once per instance, each
            // handler is attached once.
            SetupButtons();
        }

        /// <summary>
        /// Each caption is chosen in the same order: the static override, then the application
        /// resource, then a literal. Because the lookup goes through Application.Current, an
        /// Application object must exist whenever an override is empty.
        /// </summary>
        private void SetupButtons()
        {
            string resourceText = string.Empty;
            if (string.IsNullOrEmpty(OkText))
            {
                // The "as string" cast gives null when the resource is missing or is not a string,
                // and that falls through to the literal.
                resourceText = Application.Current.TryFindResource("localOK") as string;
                if (!string.IsNullOrEmpty(resourceText))
                {
                    OkButtonText = resourceText;
                }
                else
                {
                    OkButtonText = "OK";
                }
            }
            else
            {
                OkButtonText = OkText;
            }
            this.OkButton.Click += new RoutedEventHandler(Ok_Click);

            if (string.IsNullOrEmpty(CancelText))
            {
                resourceText = Application.Current.TryFindResource("localCancel") as string;
                if (!string.IsNullOrEmpty(resourceText))
                {
                    CancelButtonText = resourceText;
                }
                else
                {
                    CancelButtonText = "CANCEL";
                }
            }
            else
            {
                CancelButtonText = CancelText;
            }
            this.CancelButton.Click += new RoutedEventHandler(Cancel_Click);

            if (string.IsNullOrEmpty(YesText))
            {
                resourceText = Application.Current.TryFindResource("localYes") as string;
                if (!string.IsNullOrEmpty(resourceText))
                {
                    YesButtonText = resourceText;
                }
                else
                {
                    YesButtonText = "YES";
                }
            }
            else
            {
                YesButtonText = YesText;
            }
            this.YesButton.Click += new RoutedEventHandler(Yes_Click);

            if (string.IsNullOrEmpty(NoText))
            {
                resourceText = Application.Current.TryFindResource("localNo") as string;
                if (!string.IsNullOrEmpty(resourceText))
                {
                    NoButtonText = resourceText;
                }
                else
                {
                    NoButtonText = "NO";
                }
            }
            else
            {
                NoButtonText = NoText;
            }
            this.NoButton.Click += new RoutedEventHandler(No_Click);
        }

        /// <summary>
        /// Passes an empty window-stack id and DefaultSize, so callers get the fixed 400 by 200
        /// box.
        /// </summary>
        public static MessageBoxResult Show(string heading, string text, MessageBoxButton button, MessageBoxImage icon,
            MessageBoxResult defaultResult = MessageBoxResult.None,
            bool topmost = false)
        {
            return Show(string.Empty, heading, text, button, icon, defaultResult, topmost, DefaultSize);
        }

        public static MessageBoxResult Show(Torritix_Window owner, string heading, string text, MessageBoxButton button, MessageBoxImage icon,
            MessageBoxResult defaultResult = MessageBoxResult.None,
            bool topmost = false)
        {
            return Show(owner, heading, text, button, icon, defaultResult, topmost, DefaultSize);
        }

        /// <summary>
        /// All settings are applied before the dialog opens. MessageBoxButton must come before
        /// DefaultResult, because the DefaultResult setter overrides the IsDefault choice made by
        /// MessageBoxButton.
        /// </summary>
        public static MessageBoxResult Show(string windowStackId, string heading, string text, MessageBoxButton button, MessageBoxImage icon,
            MessageBoxResult defaultResult, bool topmost, Size size)
        {
            Torritix_MessageBox msgBox = new Torritix_MessageBox();

            if (!string.IsNullOrEmpty(msgBox.Title))
            {
                msgBox.Title = msgBox.Title + " - " + heading;
            }
            else
            {
                msgBox.Title = heading;
            }

            msgBox.Message = text;
            msgBox.Heading = heading;
            msgBox.MessageBoxButton = button;
            msgBox.MessageBoxImage = icon;
            msgBox.DefaultResult = defaultResult;
            // Setting the minimum, maximum and actual value to the same number pins the window to
            // exactly the given size in both directions.
            msgBox.MinWidth = size.Width;
            msgBox.MaxWidth = size.Width;
            msgBox.Width = size.Width;
            msgBox.MinHeight = size.Height;
            msgBox.MaxHeight = size.Height;
            msgBox.Height = size.Height;
            msgBox.Topmost = topmost;

            // The result is read after this call returns. If the dialog closes without any button
            // click, MessageBoxResult is still None.
            msgBox.ShowDialog(windowStackId);

            return msgBox.MessageBoxResult;
        }

        /// <summary>
        /// The same sequence as the window-stack overload, except that the dialog is tied to an
        /// owner window.
        /// </summary>
        public static MessageBoxResult Show(Torritix_Window owner, string heading, string text, MessageBoxButton button, MessageBoxImage icon,
            MessageBoxResult defaultResult, bool topmost, Size size)
        {
            Torritix_MessageBox msgBox = new Torritix_MessageBox();

            if (!string.IsNullOrEmpty(msgBox.Title))
            {
                msgBox.Title = msgBox.Title + " - " + heading;
            }
            else
            {
                msgBox.Title = heading;
            }

            msgBox.Message = text;
            msgBox.Heading = heading;
            msgBox.MessageBoxButton = button;
            msgBox.MessageBoxImage = icon;
            msgBox.DefaultResult = defaultResult;
            msgBox.MinWidth = size.Width;
            msgBox.MaxWidth = size.Width;
            msgBox.Width = size.Width;
            msgBox.MinHeight = size.Height;
            msgBox.MaxHeight = size.Height;
            msgBox.Height = size.Height;
            msgBox.Topmost = topmost;

            msgBox.ShowDialog(owner);

            return msgBox.MessageBoxResult;
        }

        /// <summary>
        /// Marking the event handled stops the Click routed event from going any further up the
        /// element tree.
        /// </summary>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult = MessageBoxResult.Cancel;
            e.Handled = true;
        }

        private void No_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult = MessageBoxResult.No;
            e.Handled = true;
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult = MessageBoxResult.OK;
            e.Handled = true;
        }

        private void Yes_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult = MessageBoxResult.Yes;
            e.Handled = true;
        }
    }
}
