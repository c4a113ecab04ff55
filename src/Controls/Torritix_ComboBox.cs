/*
 * Defines a ComboBox with its own theme style, a type choice, a watermark string and a style
 * property, all kept as dependency properties that redraw the control when they change. Each time
 * a template is applied, it looks up the drop-down popup by name. When the system reports
 * left-aligned menu drops, it mirrors the popup's horizontal offset.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Torritix.Clarity.Controls
{
    [TemplatePart(Name = "PART_Box", Type = typeof(FrameworkElement))]
    public class Torritix_ComboBox : ComboBox
    {
        #region Dependency Properties

        public static readonly DependencyProperty ComboBoxTypeProperty =
        DependencyProperty.Register(
          "ComboBoxType",
          typeof(TorritixComboBoxType),
          typeof(Torritix_ComboBox),
          new FrameworkPropertyMetadata(TorritixComboBoxType.Standard, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Defaults to an empty string rather than null, so bindings and template triggers see
        /// empty text when no watermark is set.
        /// </summary>
        public static readonly DependencyProperty WatermarkProperty =
            DependencyProperty.Register(
                "Watermark",
                typeof(string),
                typeof(Torritix_ComboBox),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsRender));

        [Obsolete("2018: EditableTextBoxStyle property is no longer used and will be removed in the future.")]
        public static readonly DependencyProperty EditableTextBoxStyleProperty =
            DependencyProperty.Register(
                "EditableTextBoxStyle",
                typeof(Style),
                typeof(Torritix_ComboBox),
                new FrameworkPropertyMetadata(
                    null,
                    FrameworkPropertyMetadataOptions.AffectsRender));

        #endregion

        #region Public Properties

        public TorritixComboBoxType ComboBoxType
        {
            get { return (TorritixComboBoxType)GetValue(ComboBoxTypeProperty); }
            set { SetValue(ComboBoxTypeProperty, value); }
        }

        public string Watermark
        {
            get { return (string)GetValue(WatermarkProperty); }
            set { SetValue(WatermarkProperty, value); }
        }

        [Obsolete("2018: EditableTextBoxStyle property is no longer used and will be removed in the future.")]
        public Style EditableTextBoxStyle
        {
            get { return (Style)GetValue(EditableTextBoxStyleProperty); }
            set { SetValue(EditableTextBoxStyleProperty, value); }
        }

        #endregion

        #region Overridden Methods

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The base call comes first so the new template's visual tree exists before FindName
            // searches it. The as-cast gives null when the template has no Popup by that name, and
            // the adjustment is then skipped.
            Popup popup = Template.FindName("PART_Popup", this) as Popup;
            // MenuDropAlignment is false when the system aligns drop-down menus to the left, and
            // only then is the offset negated: a template offset of 4 becomes -4, and 0 stays 0.
            // Each applied template creates a new popup, so the sign flips once per template
            // instance.
            if (popup != null && !SystemParameters.MenuDropAlignment)
            {
                popup.HorizontalOffset *= -1;
            }
        }

        #endregion

        #region Constructors

        static Torritix_ComboBox()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(Torritix_ComboBox), new FrameworkPropertyMetadata(typeof(Torritix_ComboBox)));
        }

        #endregion
    }
}
