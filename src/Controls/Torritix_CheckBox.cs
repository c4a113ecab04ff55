/*
 * Defines a CheckBox that takes its theme style by its own type and adds a type choice whose
 * change callback derives a pill-switch size from it. The large type gives 53, the extra-large
 * type gives 70, and every other type gives 35.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Torritix.Clarity.Controls
{
    public class Torritix_CheckBox : CheckBox
    {
        #region Dependency Properties

        /// <summary>
        /// Defaults to Standard. The callback runs only on a real value change, so a new control
        /// keeps the registered PillSwitchSize default of 35, which matches what the callback
        /// assigns for Standard.
        /// </summary>
        public static readonly DependencyProperty CheckBoxTypeProperty =
          DependencyProperty.Register(
            "CheckBoxType",
            typeof(TorritixCheckBoxType),
            typeof(Torritix_CheckBox),
            new FrameworkPropertyMetadata(
              TorritixCheckBoxType.Standard,
              new PropertyChangedCallback(CheckBoxTypeChanged)));

        [Obsolete("2018: PillSwitchSize is deprecated and will be removed in the future. Leave default value.")]
        public static readonly DependencyProperty PillSwitchSizeProperty =
          DependencyProperty.Register(
            "PillSwitchSize",
            typeof(double),
            typeof(Torritix_CheckBox),
            new FrameworkPropertyMetadata(35D));

        #endregion

        #region Public Properties

        public TorritixCheckBoxType CheckBoxType
        {
            get { return (TorritixCheckBoxType)GetValue(CheckBoxTypeProperty); }
            set { SetValue(CheckBoxTypeProperty, value); }
        }

        /// <summary>
        /// Example: switching from PillSwitchLarge back to Standard takes the default branch and
        /// restores 35. Every type change writes the size, so a value set earlier through the
        /// protected setter is replaced.
        /// </summary>
        private static void CheckBoxTypeChanged(DependencyObject instance, DependencyPropertyChangedEventArgs args)
        {
            Torritix_CheckBox checkBox = instance as Torritix_CheckBox;
            if (checkBox != null)
            {
                switch (checkBox.CheckBoxType)
                {
                    case TorritixCheckBoxType.PillSwitchLarge:
                        checkBox.PillSwitchSize = 53D;
                        break;
                    case TorritixCheckBoxType.PillSwitchExtraLarge:
                        checkBox.PillSwitchSize = 70D;
                        break;
                    default:
                        checkBox.PillSwitchSize = 35D;
                        break;
                }
            }
        }

        [Obsolete("2018: PillSwitchSize is deprecated and will be removed in the future. Leave default value.")]
        public double PillSwitchSize
        {
            get { return (double)GetValue(PillSwitchSizeProperty); }
            protected set { SetValue(PillSwitchSizeProperty, value); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Makes WPF resolve the implicit style for this type instead of the base CheckBox style.
        /// </summary>
        static Torritix_CheckBox()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(Torritix_CheckBox), 
                new FrameworkPropertyMetadata(typeof(Torritix_CheckBox)));
        }

        #endregion
    }
}
